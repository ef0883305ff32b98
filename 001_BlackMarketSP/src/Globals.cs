/*
 * Static settings shared across the script, read by FishItem.Spawn and LocationHelper.
 */
using GTA;
using GTA.Math;
using System.Windows.Forms;

internal class Globals
{
    public static bool showFishLabels;
    public static int emojiToUse;
    public static bool disableBoundries;
    public static bool IsGamerTagPresent;
}
