using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using GTA;
using GTA.Math;
using GTA.UI;
using GTA.Native;

public partial class VHud_Mod : Script
{
    internal void ApplyMileageHeaderSettings()
    {
        // When the mileage system is off, aG is left as it was.
        if (!enableMileageSystem) return;

        if (MileageV.Instance != null)
        {
            MileageV.SetHeaderTextSettings(cqx, cqy, B);
            // aG records whether the header settings reached MileageV.
            aG = true;
        }
        else
        {
            aG = false;
        }
    }

    private void CheckPlayerInStoreZone(Vector3 playerPosition)
    {
        S = false; // Reset at the start of the check
        foreach (var point in atm_list)
        {
            // All three zone checks share the radius cvd. An empty point list leaves the flag
            // false.
            float distance = Vector3.Distance(playerPosition, point);
            if (distance <= cvd)
            {
                S = true;
                break; // Found a zone, no need to check further, just exit the loop
            }
        }
    }
    private void CheckPlayerInFruitStandZone(Vector3 playerPosition)
    {
        s = false; // Reset at the start of the check
        foreach (var point in ammu_list)
        {
            float distance = Vector3.Distance(playerPosition, point);
            if (distance <= cvd)
            {
                s = true;
                break; // Found a zone, no need to check further, just exit the loop
            }
        }
    }


    private void CheckPlayerInPharmacyZone(Vector3 playerPosition)
    {
        T = false; // Reset at the start of the check
        foreach (var point in BankPoints)
        {
            float distance = Vector3.Distance(playerPosition, point);
            if (distance <= cvd)
            {
                T = true;
                break; // Found a zone, no need to check further, just exit the loop
            }
        }
    }



    
    private void OnKeyDown(object sender, KeyEventArgs e)
    {
        Vehicle playerVehicle = Game.Player.Character.CurrentVehicle;

        // Check if the specific key is pressed to toggle the HUD menu
        if (e.KeyCode == csm)
        {
            // Toggle the HUD settings menu visibility
            if (_hudMenuManager != null)
            {
                // The state is read before toggling, so an open menu means this press closes it
                // and the config is saved.
                bool wasAnyMenuOpen = _hudMenuManager.IsAnyMenuOpen();
                _hudMenuManager.ToggleHudMenu();

                // Save configuration when closing the menu
                if (wasAnyMenuOpen)
                {
                    SaveConfig();
                }

                // Ensure drawing is enabled if any menu is open
                if (_hudMenuManager.IsAnyMenuOpen())
                {
                    csu = false;
                }
            }
            else
            {
                Notification.Show(VHud_lng.VHud_error_no_mod_menu);
            }
            // The settings key is consumed here, and no other handling runs for it.
            e.Handled = true; // Mark the event as handled
            return;
        }

        // Handle key presses for speed unit toggle
        if (e.KeyCode == Keys.U)
        {
            // The speed-unit key is not marked handled, so handling continues below.
            ToggleSpeedUnit();
        }

        if (isSeatBeltVisible)
        {

            // csn toggles in any vehicle, whatever the seatBeltType.
            if (e.KeyCode == csq && Game.Player.Character.IsInVehicle())
            {
                csn = !csn;
            }

            if (seatBeltType == 2 && Game.Player.Character.IsInVehicle())
            {
                // With seatBeltType 2 on a motorcycle or cycle, every key returns here, so the
                // shop, pharmacy, inventory and marker handling below never run while riding.
                if (playerVehicle.ClassType == VehicleClass.Motorcycles || playerVehicle.ClassType == VehicleClass.Cycles)
                {
                    e.Handled = true;
                    return;
                }

                if (e.KeyCode == csp && isSeatBeltIconVisible)
                {
                    isSeatBeltOn = !isSeatBeltOn; // Toggle seat belt state
                    PlaySound(isSeatBeltOn ? _seatBeltClickSound : _seatBeltUnclickSound); //play sounds
                    e.Handled = true; // Mark the event as handled
                    return;
                }
            }
        }

        // Context is read from the game's control state, not from e.KeyCode, so any key event
        // arriving in the same frame as Context can trigger it.
        if (isInBankZone && Game.IsControlJustPressed(GTA.Control.Context)) //Check Context Control
        {
            ak = true;
            RegisterPlayerHeadshot();
            if (!ak)
            {
                Function.Call(Hash.SET_STREAMED_TEXTURE_DICT_AS_NO_LONGER_NEEDED, VHUD_TEXTURE_DICTIONARY);
            }
        }

        if (ak)
        {
            // This runs on every key event while ak is set, not only on the Context press.
            LoadBank();
            UpdateLoanInterest(); // Load bank data and update loan interest
        }

        if (isNearanyATM && Game.IsControlJustPressed(GTA.Control.Context))
        {
            if(w)
            {
                aL = true;
                if (!aL)
                {
                    Function.Call(Hash.SET_STREAMED_TEXTURE_DICT_AS_NO_LONGER_NEEDED, VHUD_TEXTURE_DICTIONARY);
                }
            }
            else
            {
                GTA.UI.Screen.ShowSubtitle(VHud_lng.VHud_error_iFruit_not_installed, 2500);
            }

        }

        if (aL)
        {
            LoadBank();
            UpdateLoanInterest(); // Load bank data
        }

        if (S && Game.IsControlJustPressed(GTA.Control.Context)) //Check Context Control
        {
            // Context opens and closes the shop. On close, the texture dictionary is released.
            X = !X;
            if (!X)
            {
                Function.Call(Hash.SET_STREAMED_TEXTURE_DICT_AS_NO_LONGER_NEEDED, VHUD_TEXTURE_DICTIONARY);
            }
        }

        if (X)
        {
            if (Game.IsControlJustPressed(GTA.Control.FrontendCancel))
            {
                Function.Call(Hash.SET_STREAMED_TEXTURE_DICT_AS_NO_LONGER_NEEDED, VHUD_TEXTURE_DICTIONARY);
                X = false;
                // Cancel discards the whole checkout list, which the shop and pharmacy share.
                cxv.Clear();
                e.Handled = true;
            }
            else if (Game.IsControlJustPressed(GTA.Control.CellphoneDown)) // Down on DPad or Down Arrow Key
            {
                // The shop grid has 6 columns, so Down adds one row and clamps to the last item.
                // With cvy = 10 and 14 items, min(16, 13) gives 13. With an empty list this yields
                // -1, which the bounds checks below catch.
                int newIndex = Math.Min(cvy + 6, cwc.Count - 1);
                if (newIndex != cvy)
                {
                    cvy = newIndex;

                    // Check if we need to scroll
                    int selectedRow = cvy / 6;
                    // cvz is the first visible row, and 3 rows show at once. When the selection
                    // passes the window, it scrolls until the selected row is the last visible
                    // one, capped at 3. For example, cvy = 18 gives row 3, and with cvz = 0 the
                    // new cvz is min(1, 3) = 1.
                    if (selectedRow >= 3 + cvz)
                    {
                        cvz = Math.Min(selectedRow - (3 - 1), 3);
                    }
                }
                e.Handled = true;
            }
            else if (Game.IsControlJustPressed(GTA.Control.CellphoneUp)) // Up on DPad or Up Arrow Key
            {
                int newIndex = Math.Max(cvy - 6, 0);
                if (newIndex != cvy)
                {
                    cvy = newIndex;

                    // Check if we need to scroll
                    int selectedRow = cvy / 6;
                    if (selectedRow < cvz)
                    {
                        cvz = Math.Max(selectedRow, 0);
                    }
                }
                e.Handled = true;
            }
            else if (Game.IsControlJustPressed(GTA.Control.CellphoneRight)) // Right on DPad or Right Arrow Key
            {
                // Right stays inside the current row (column < 5) and never passes the last item.
                if (cvy % 6 < 6 - 1 && cvy < cwc.Count - 1)
                {
                    cvy++;
                }
                e.Handled = true;
            }
            else if (Game.IsControlJustPressed(GTA.Control.CellphoneLeft)) // Left on DPad or Left Arrow Key
            {
                if (cvy % 6 > 0)
                {
                    cvy--;
                }
                e.Handled = true;
            }
            else if (Game.IsControlJustPressed(GTA.Control.FrontendAccept))
            {
                // This guard covers the -1 index an empty list produces.
                if (cvy >= 0 && cvy < cwc.Count)
                {
                    var selectedItem = cwc[cvy];
                    AddToCheckout(selectedItem); // Add item to checkout list
                }
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.OemPeriod && cxv.Count > 12) //Secondary checkout scroll up key
            {
                // The checkout shows 12 entries at a time, so the offset is capped at Count - 12.
                // With 15 entries the offset runs 0 to 3.
                cxt = Math.Min(cxt + 1, cxv.Count - 12);
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Oemcomma && cxv.Count > 12) //Secondary checkout scroll up key down key
            {
                cxt = Math.Max(cxt - 1, 0);
                e.Handled = true;
            }
            else if (Game.IsControlJustPressed(GTA.Control.FrontendX)) // Spacebar on keyboard
            {
                if (cvy >= 0 && cvy < cwc.Count)
                {
                    var item = cwc[cvy];
                    // Space removes the item under the grid cursor, not a checkout row.
                    RemoveFromCheckout(item); // Remove item from checkout list
                }
                e.Handled = true;
            }
        }

        // Close HUD settings menu if it's open and ESC or Backspace is pressed
        if (_hudMenuManager != null && _hudMenuManager.IsAnyMenuOpen())
        {
            // Escape or Back closes the settings menu and saves the config, the same way the menu
            // key does.
            if (e.KeyCode == Keys.Escape || e.KeyCode == Keys.Back)
            {
                _hudMenuManager.ToggleHudMenu();
                SaveConfig();
                Notification.Show(VHud_lng.VHud_settings_closed);
                e.Handled = true;
            }
        }

        // Handle escape or backspace key when the HUD settings menu is not initialized
        if (e.KeyCode == Keys.Escape || e.KeyCode == Keys.Back)
        {
            // Every Escape or Back press shows this notice while there is no settings menu.
            if (_hudMenuManager == null)
            {
                Notification.Show(VHud_lng.VHud_error_no_mod_menu);
            }
        }

        if (T && Game.IsControlJustPressed(GTA.Control.Context)) //Check Context Control
        {
            // Context opens and closes the pharmacy, and the texture dictionary is released on
            // close.
            x = !x;
            if (!x)
            {
                Function.Call(Hash.SET_STREAMED_TEXTURE_DICT_AS_NO_LONGER_NEEDED, VHUD_TEXTURE_DICTIONARY);
            }
        }

        // Cancel is checked before the navigation block, so after closing, this event does no
        // navigation.
        if (x && Game.IsControlJustPressed(GTA.Control.FrontendCancel))
        {
            Function.Call(Hash.SET_STREAMED_TEXTURE_DICT_AS_NO_LONGER_NEEDED, VHUD_TEXTURE_DICTIONARY);
            x = false;
            cxv.Clear();
            e.Handled = true;
        }

        if (x)
        {
            if (Game.IsControlJustPressed(GTA.Control.CellphoneDown)) // Down on DPad or Down Arrow Key
            {
                // The pharmacy grid uses 4 columns, with the same 3-row window capped at 3.
                int newIndex = Math.Min(cwa + 4, cwd.Count - 1);
                if (newIndex != cwa)
                {
                    cwa = newIndex;

                    // Check if we need to scroll
                    int selectedRow = cwa / 4;
                    if (selectedRow >= 3 + cwb)
                    {
                        cwb = Math.Min(selectedRow - (3 - 1), 3);
                    }
                }
                e.Handled = true;
            }
            else if (Game.IsControlJustPressed(GTA.Control.CellphoneUp)) // Up on DPad or Up Arrow Key
            {
                int newIndex = Math.Max(cwa - 4, 0);
                if (newIndex != cwa)
                {
                    cwa = newIndex;

                    // Check if we need to scroll
                    int selectedRow = cwa / 4;
                    if (selectedRow < cwb)
                    {
                        cwb = Math.Max(selectedRow, 0);
                    }
                }
                e.Handled = true;
            }
            else if (Game.IsControlJustPressed(GTA.Control.CellphoneRight)) // Right on DPad or Right Arrow Key
            {
                // Right stays within the 4-column row.
                if (cwa % 4 < 4 - 1 && cwa < cwd.Count - 1)
                {
                    cwa++;
                }
                e.Handled = true;
            }
            else if (Game.IsControlJustPressed(GTA.Control.CellphoneLeft)) // Left on DPad or Left Arrow Key
            {
                if (cwa % 4 > 0)
                {
                    cwa--;
                }
                e.Handled = true;
            }
            else if (Game.IsControlJustPressed(GTA.Control.FrontendAccept))
            {
                if (cwa >= 0 && cwa < cwd.Count)
                {
                    var selectedItem = cwd[cwa];
                    AddToCheckout(selectedItem); // Add item to checkout list
                }
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.OemPeriod && cxv.Count > 12) //Secondary checkout scroll up key
            {
                cxt = Math.Min(cxt + 1, cxv.Count - 12);
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Oemcomma && cxv.Count > 12) //Secondary checkout scroll up key down key
            {
                cxt = Math.Max(cxt - 1, 0);
                e.Handled = true;
            }
            else if (Game.IsControlJustPressed(GTA.Control.FrontendX)) // Spacebar on keyboard
            {
                if (cwa >= 0 && cwa < cwd.Count)
                {
                    var item = cwd[cwa];
                    RemoveFromCheckout(item); // Remove item from checkout list
                }
                e.Handled = true;
            }
        }

        // Check for the inventory menu toggle key
        if (e.KeyCode == csl)
        {
            // Items are reloaded before the toggle, so both opening and closing rebuild _items.
            LoadInventoryItems(); // Load inventory items before showing the menu
            _menuVisible = !_menuVisible;
        }
        else if (_menuVisible)
        {
            // The Phone control is disabled only on key events while the inventory is shown.
            Function.Call(Hash.DISABLE_CONTROL_ACTION, 0, (int)GTA.Control.Phone, true);
            if (Game.IsControlJustPressed(GTA.Control.FrontendCancel))
            {
                Function.Call(Hash.SET_STREAMED_TEXTURE_DICT_AS_NO_LONGER_NEEDED, VHUD_TEXTURE_DICTIONARY);
                _menuVisible = false;
                e.Handled = true;
            }
            else if (Game.IsControlJustPressed(GTA.Control.CellphoneDown)) // Down on DPad or Down Arrow Key
            {
                
                int newIndex = Math.Min(cxr + 4, _items.Count - 1);
                if (newIndex != cxr)
                {
                    cxr = newIndex;

                    // Check if we need to scroll
                    int selectedRow = cxr / 4;
                    if (selectedRow >= 3 + cxq)
                    {
                        // The inventory window is capped at a first visible row of 17.
                        cxq = Math.Min(selectedRow - (3 - 1), 17);
                    }
                }
                e.Handled = true;
            }
            else if (Game.IsControlJustPressed(GTA.Control.CellphoneUp)) // Up on DPad or Up Arrow Key
            {
                int newIndex = Math.Max(cxr - 4, 0);
                if (newIndex != cxr)
                {
                    cxr = newIndex;

                    // Check if we need to scroll
                    int selectedRow = cxr / 4;
                    if (selectedRow < cxq)
                    {
                        cxq = Math.Max(selectedRow, 0);
                    }
                }
            }
            else if (Game.IsControlJustPressed(GTA.Control.CellphoneRight)) // Right on DPad or Right Arrow Key
            {
                // Right stays within the 4-column row and never passes the last item.
                if (cxr % 4 < 4 - 1 && cxr < _items.Count - 1)
                {
                    cxr++;
                }
            }
            else if (Game.IsControlJustPressed(GTA.Control.CellphoneLeft)) // Left on DPad or Left Arrow Key
            {
                if (cxr % 4 > 0)
                {
                    cxr--;
                }
            }
            else if (e.KeyCode == Keys.PageDown)
            {
                // PageDown jumps 3 rows (12 items) and moves the window 3 rows. With cxr = 2 and
                // 30 items, it lands on 14.
                int potentialNewIndex = Math.Min(cxr + (4 * 3), _items.Count - 1);
                if (potentialNewIndex != cxr)
                {
                    cxr = potentialNewIndex;
                    cxq = Math.Min(cxq + 3, 17);
                }
            }
            else if (e.KeyCode == Keys.PageUp)
            {
                // PageUp moves back 12 items and 3 window rows, stopping at 0.
                int potentialNewIndex = Math.Max(cxr - (4 * 3), 0);
                if (potentialNewIndex != cxr)
                {
                    cxr = potentialNewIndex;
                    cxq = Math.Max(cxq - 3, 0);
                }
            }
            else if (Game.IsControlJustPressed(GTA.Control.FrontendAccept))
            {
                var index = cxr;
                if (index >= 0 && index < _items.Count)
                {
                    var selectedItem = _items[index];
                    // Money is never used or stored. The return also skips the marker toggle for
                    // this event.
                    if (selectedItem.Name == VHud_lng.VHud_item_money) return; // Skip "Money"
                    // A consumable item goes into the fridge instead, but only when the fridge mod
                    // is loaded and the player is near one. _items is then rebuilt.
                    if (ItemDatabase.GetConsumptionData(selectedItem.Name) != null && FridgeReplacerMod.FridgeReplacer.Instance != null && FridgeReplacerMod.FridgeReplacer.IsPlayerNearFridge())
                    {
                        FridgeReplacerMod.FridgeReplacer.Instance.AddItemToFridge(selectedItem.Name);
                        LoadInventoryItems();
                    }
                    else
                    {
                        // The menu reads as hidden only while ConsumeItem runs, and it is shown
                        // again afterwards.
                        _menuVisible = false;
                        ConsumeItem(selectedItem.Name);
                        _menuVisible = true;
                    }
                }
            }
        }

        // Check for the toggle HUD key
        if (e.KeyCode == toggleHudKey)
        {
            var settings = ScriptSettings.Load(VHud_lng.VHud_settings_hud_settings);
            List<Vector3> points = new List<Vector3>();
            int customPointIndex = 1;

            // Marker keys are read from index 1 upward, stopping at the first missing or empty
            // value. A gap in the numbering therefore ends the list.
            while (true)
            {
                string customPointKey = string.Format(VHud_lng.VHud_key_custom_vehicle_marker_index, customPointIndex);
                string pointData = settings.GetValue<string>(VHud_lng.VHud_settings_custom_vehicle_marker_positions, customPointKey, null);

                if (string.IsNullOrEmpty(pointData)) break;

                // Entries need exactly three comma-separated floats, such as "1.5, -20, 30".
                // Malformed entries are skipped, but reading continues.
                string[] components = pointData.Split(',').Select(s => s.Trim()).ToArray();
                if (components.Length == 3 &&
                    float.TryParse(components[0], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out float x) &&
                    float.TryParse(components[1], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out float y) &&
                    float.TryParse(components[2], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out float z))
                {
                    points.Add(new Vector3(x, y, z));
                }

                customPointIndex++;
            }

            // Toggle custom point drawing only if there are custom points
            if (points.Any(p => p != Vector3.Zero))
            {
                aO = !aO;

                if (aO)
                {
                    daq.Clear(); // Clear all played sounds
                }


                if (!aO) Function.Call(Hash.SET_STREAMED_TEXTURE_DICT_AS_NO_LONGER_NEEDED, VHUD_TEXTURE_DICTIONARY);

                e.Handled = true; // Indicate the event has been handled
            }
        }
    }
}
