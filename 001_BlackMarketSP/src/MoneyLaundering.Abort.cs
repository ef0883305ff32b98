/*
 * Cleans up on script abort by deleting every spawned machine prop and map blip that still exists
 * in the world.
 */
using System;
using GTA;
using GTA.Native;

public partial class MoneyLaundering : Script
{
    private void OnAbort(object sender, EventArgs e)
    {
        foreach (var kvp in machineObjects)
        {
            if (kvp.Value.Object != null && kvp.Value.Object.Exists()) kvp.Value.Object.Delete();
        }

        foreach (var kvp in machineBlips)
        {
            if (kvp.Value != null && kvp.Value.Exists()) kvp.Value.Delete();
        }
    }
}
