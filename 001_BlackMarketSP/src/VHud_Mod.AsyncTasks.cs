/*
 * Reads typed amounts for bank deposits, withdrawals and loans, runs a hold-to-refuel jerry can
 * interaction, and plays a timed stress blackout. Each Request method goes through GetUserInput,
 * which takes control from the player, shows an empty menu from the shared _menuPool and reads the
 * on-screen keyboard. The Request method then parses the text, passes a valid amount to the
 * transaction or loan handler, clears its pending and open flags, and re-enables controls.
 * HandleJerryCanRefuel depends on being called every frame, because refuelProgress, isRefueling
 * and refuelVehicle carry over between calls. CheckStressBlackout waits through
 * WaitOnScriptThread, so its native calls resume on a script Tick.
 */
using System;
using System.Drawing;
using System.Threading.Tasks;
using GTA;
using GTA.Math;
using GTA.Native;
using GTA.UI;
using NativeUI;

public partial class VHud_Mod : Script
{
    // Waits without blocking the script thread
    private async Task Delay(int milliseconds)
    {
        // A zero or negative delay gives an end time that has already passed, so the loop never
        // runs and the task completes at once.
        DateTime endTime = DateTime.Now + TimeSpan.FromMilliseconds(milliseconds);

        while (DateTime.Now < endTime)
        {
            // This polls in 10 ms steps, so the wait can run past the end time by about one step
            // plus scheduling delay.
            await Task.Delay(10);
        }
    }

    // Completes from a Tick of this script, so the awaiting code resumes on the script thread
    private Task WaitOnScriptThread(int milliseconds)
    {
        TaskCompletionSource<bool> tcs = new TaskCompletionSource<bool>();
        DateTime endTime = DateTime.Now + TimeSpan.FromMilliseconds(milliseconds);
        // The handler starts as null so the lambda can refer to itself and unsubscribe.
        EventHandler handler = null;
        handler = (sender, e) =>
        {
            // The check runs once per Tick, so the task completes on the first Tick at or after
            // the end time rather than at that exact moment.
            if (DateTime.Now >= endTime)
            {
                // The handler unsubscribes before SetResult, so it cannot fire again and call
                // SetResult a second time, which would throw.
                Tick -= handler;
                tcs.SetResult(true);
            }
        };
        Tick += handler;
        return tcs.Task;
    }

    private async Task<string> GetUserInput(GTA.WindowTitle windowTitle, string defaultText = "", int maxInputLength = 20)
    {
        // Prevent the player from moving while entering text
        Game.Player.CanControlCharacter = false;

        // Only CanControlCharacter is restored in this method; the callers re-enable the control
        // actions afterwards.
        Function.Call(Hash.DISABLE_ALL_CONTROL_ACTIONS, 0);

        UIMenu menu = new UIMenu(" ", " ");
        _menuPool.Add(menu);
        menu.Visible = true;

        // Wait until the menu is shown before asking for the user input
        while (!menu.Visible)
        {
            await Delay(0);
        }

        string userInput = GTA.Game.GetUserInput(windowTitle, defaultText, maxInputLength);

        menu.Visible = false;
        _menuPool.CloseAllMenus();

        // Return the player control
        Game.Player.CanControlCharacter = true;

        return userInput;
    }

    private async void RequestDepositAmount()
    {
        string input = await GetUserInput(GTA.WindowTitle.CELL_EMASH_SOD, "", 10);

        // TryParse fails on null, empty, non-numeric or out-of-range text, and the check rejects
        // zero and negatives, so "-5" or "" shows the invalid message.
        if (int.TryParse(input, out int amount) && amount > 0)
        {
            ProcessTransaction(amount, true);
        }
        else
        {
            GTA.UI.Notification.Show("Invalid amount.", false);
        }

        // These flags are cleared on both branches, so the bank menu can open again after any
        // input.
        isBankInputPending = false;
        isBankMenuOpen = false;
        isTransactionPending = false;
        GTA.Game.Player.CanControlCharacter = true;
        Function.Call(Hash.ENABLE_ALL_CONTROL_ACTIONS, 0);
    }

    private async void HandleJerryCanRefuel(Ped ped)
    {
        // LastVehicle lets this work after the ped has left the car.
        Vehicle vehicle = ped.LastVehicle;

        if (vehicle != null && vehicle.Exists())
        {
            try
            {
                Vector3 fuelCapPosition = vehicle.Bones["petrolcap"].Position;
                Vector3 fuelTankPosition = vehicle.Bones["petroltank"].Position;

                // The prompt appears only within 1 metre of the fuel cap bone or the fuel tank
                // bone.
                if (ped.Position.DistanceTo(fuelCapPosition) < 1f || ped.Position.DistanceTo(fuelTankPosition) < 1f)
                {
                    GTA.UI.Screen.ShowHelpTextThisFrame("Hold ~INPUT_VEH_HORN~ to refuel the vehicle.");

                    if (GTA.Game.IsControlPressed(GTA.Control.VehicleHorn))
                    {
                        // The inventory check, weapon equip and looping animation run only on the
                        // first held frame; later frames skip them.
                        if (!isRefueling)
                        {
                            // isRefueling stays false here, so the notice shows again on every
                            // frame the horn is held without a can.
                            if (!playerInventory.GetItems().ContainsKey("Jerry Can"))
                            {
                                GTA.UI.Notification.Show("You need a jerry can to refuel.", false);
                                return;
                            }

                            isRefueling = true;
                            refuelVehicle = vehicle;
                            Function.Call(Hash.SET_CURRENT_PED_WEAPON, ped, (uint)WeaponHash.PetrolCan, true);
                            ped.Task.PlayAnimation("weapon@w_sp_jerrycan", "fire", 8f, -1, AnimationFlags.Loop);
                        }

                        Function.Call(Hash.SET_CURRENT_PED_WEAPON, ped, (uint)WeaponHash.PetrolCan, true);
                        // LastFrameTime is in seconds, so 5 seconds of holding completes a refuel;
                        // at 60 fps that is about 300 frames adding roughly 0.0167 each.
                        refuelProgress += GTA.Game.LastFrameTime;
                        DrawProgressBar(new Vector2(0.5f, 0.9f), 0.2f, 0.037f, refuelProgress, 5f, Color.FromArgb(150, 0, 0, 0), Color.FromArgb(255, 150, 75, 0), "Refueling");

                        if (refuelProgress >= 5f)
                        {
                            if (fuelLevels.ContainsKey(refuelVehicle.Handle))
                            {
                                // A level of 0.3 becomes min(1.3, 1) = 1. A vehicle with no entry
                                // also gets 1.
                                fuelLevels[refuelVehicle.Handle] = Math.Min(fuelLevels[refuelVehicle.Handle] + 1f, 1f);
                            }
                            else
                            {
                                fuelLevels[refuelVehicle.Handle] = 1f;
                            }

                            // Each completed refuel uses one can and saves the inventory under
                            // lastPlayerSection.
                            playerInventory.RemoveItem("Jerry Can");
                            SaveInventory(lastPlayerSection);
                            isRefueling = false;
                            refuelProgress = 0f;
                            ped.Task.ClearAnimation("weapon@w_sp_jerrycan", "fire");
                            Function.Call(Hash.REMOVE_WEAPON_FROM_PED, ped, (uint)WeaponHash.PetrolCan);
                            Function.Call(Hash.SET_CURRENT_PED_WEAPON, ped, (uint)WeaponHash.Unarmed, true);
                            refuelVehicle = null;
                            GTA.UI.Notification.Show("Vehicle refueled.", false);
                        }
                    }
                    else
                    {
                        // Releasing the horn throws away the partial progress, so the next attempt
                        // starts again from zero.
                        if (isRefueling)
                        {
                            ped.Task.ClearAnimation("weapon@w_sp_jerrycan", "fire");
                            Function.Call(Hash.REMOVE_WEAPON_FROM_PED, ped, (uint)WeaponHash.PetrolCan);
                            Function.Call(Hash.SET_CURRENT_PED_WEAPON, ped, (uint)WeaponHash.Unarmed, true);
                            ped.Task.ClearAll();
                        }

                        isRefueling = false;
                        refuelProgress = 0f;
                        refuelVehicle = null;
                    }
                }
            }
            catch
            {
            }
        }
    }

    private async void RequestLoanAmount()
    {
        string input = await GetUserInput(GTA.WindowTitle.CELL_EMASH_SOD, "", 10);

        if (int.TryParse(input, out int amount) && amount > 0)
        {
            // The limit includes 1000: 1000 goes through, and 1001 is refused.
            if (amount <= 1000)
            {
                ProcessLoanApplication(amount);
            }
            else
            {
                GTA.UI.Notification.Show("Loans are limited to $1000.", false);
            }
        }
        else
        {
            GTA.UI.Notification.Show("Invalid amount.", false);
        }

        isBankInputPending = false;
        isLoanMenuOpen = false;
        GTA.Game.Player.CanControlCharacter = true;
        Function.Call(Hash.ENABLE_ALL_CONTROL_ACTIONS, 0);
    }

    private async void CheckStressBlackout()
    {
        // The active flag stops a second blackout from overlapping a running one. While the stress
        // bar is hidden, no blackout runs.
        if (isStressEffectActive || !isStressBarVisible)
            return;

        if (stressLevel >= 1f)
        {
            isStressEffectActive = true;
            GTA.UI.Notification.Show("~r~You are too stressed and passed out!", false);
            // Three native calls, each taking 2000, are separated by 10-second and 2-second waits.
            // The flag stays set for at least those 12 seconds.
            Function.Call((Hash)0xEFACC8AEF94430D5, 2000);

            await WaitOnScriptThread(10000);

            Function.Call((Hash)0xA328A24AAA6B7FDC, 2000);

            await WaitOnScriptThread(2000);

            Function.Call((Hash)0xDE81239437E8C5A8, 2000);
            // stressLevel is not reset here, so a later call with stress still at or above 1
            // starts the sequence again.
            isStressEffectActive = false;
        }
    }

    private async void RequestWithdrawalAmount()
    {
        string input = await GetUserInput(GTA.WindowTitle.CELL_EMASH_SOD, "", 10);

        if (int.TryParse(input, out int amount) && amount > 0)
        {
            // This is the same flow as the deposit path, but it passes false to ProcessTransaction
            // instead of true.
            ProcessTransaction(amount, false);
        }
        else
        {
            GTA.UI.Notification.Show("Invalid amount.", false);
        }

        isBankInputPending = false;
        isBankMenuOpen = false;
        isTransactionPending = false;
        GTA.Game.Player.CanControlCharacter = true;
        Function.Call(Hash.ENABLE_ALL_CONTROL_ACTIONS, 0);
    }
}
