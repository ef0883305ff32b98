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
        // When the mileage system is off, isMileageHeaderApplied is left as it was.
        if (!enableMileageSystem) return;

        if (MileageV.Instance != null)
        {
            MileageV.SetHeaderTextSettings(mileageHeaderPosX, mileageHeaderPosY, mileageHeaderScale);
            // isMileageHeaderApplied records whether the header settings reached MileageV.
            isMileageHeaderApplied = true;
        }
        else
        {
            isMileageHeaderApplied = false;
        }
    }

    private void CheckPlayerInStoreZone(Vector3 playerPosition)
    {
        isInStoreZone = false; // Reset at the start of the check
        foreach (var point in atm_list)
        {
            // All three zone checks share the radius shopZoneRadius. An empty point list leaves the flag
            // false.
            float distance = Vector3.Distance(playerPosition, point);
            if (distance <= shopZoneRadius)
            {
                isInStoreZone = true;
                break; // Found a zone, no need to check further, just exit the loop
            }
        }
    }
    private void CheckPlayerInFruitStandZone(Vector3 playerPosition)
    {
        isInFruitStandZone = false; // Reset at the start of the check
        foreach (var point in ammu_list)
        {
            float distance = Vector3.Distance(playerPosition, point);
            if (distance <= shopZoneRadius)
            {
                isInFruitStandZone = true;
                break; // Found a zone, no need to check further, just exit the loop
            }
        }
    }


    private void CheckPlayerInPharmacyZone(Vector3 playerPosition)
    {
        isInPharmacyZone = false; // Reset at the start of the check
        foreach (var point in BankPoints)
        {
            float distance = Vector3.Distance(playerPosition, point);
            if (distance <= shopZoneRadius)
            {
                isInPharmacyZone = true;
                break; // Found a zone, no need to check further, just exit the loop
            }
        }
    }



    
    private void OnKeyDown(object sender, KeyEventArgs e)
    {
        Vehicle playerVehicle = Game.Player.Character.CurrentVehicle;

        // Check if the specific key is pressed to toggle the HUD menu
        if (e.KeyCode == settingsMenuKey)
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
                    isDrawingDisabled = false;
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

                if (e.KeyCode == seatBeltToggleKey && isSeatBeltIconVisible)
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
            isBankMenuOpen = true;
            RegisterPlayerHeadshot();
            if (!isBankMenuOpen)
            {
                Function.Call(Hash.SET_STREAMED_TEXTURE_DICT_AS_NO_LONGER_NEEDED, VHUD_TEXTURE_DICTIONARY);
            }
        }

        if (isBankMenuOpen)
        {
            // This runs on every key event while isBankMenuOpen is set, not only on the Context press.
            LoadBank();
            UpdateLoanInterest(); // Load bank data and update loan interest
        }

        if (isNearanyATM && Game.IsControlJustPressed(GTA.Control.Context))
        {
            if(hasBankBlueprint)
            {
                isAtmMenuOpen = true;
                if (!isAtmMenuOpen)
                {
                    Function.Call(Hash.SET_STREAMED_TEXTURE_DICT_AS_NO_LONGER_NEEDED, VHUD_TEXTURE_DICTIONARY);
                }
            }
            else
            {
                GTA.UI.Screen.ShowSubtitle(VHud_lng.VHud_error_iFruit_not_installed, 2500);
            }

        }

        if (isAtmMenuOpen)
        {
            LoadBank();
            UpdateLoanInterest(); // Load bank data
        }

        if (isInStoreZone && Game.IsControlJustPressed(GTA.Control.Context)) //Check Context Control
        {
            // Context opens and closes the shop. On close, the texture dictionary is released.
            isShopMenuOpen = !isShopMenuOpen;
            if (!isShopMenuOpen)
            {
                Function.Call(Hash.SET_STREAMED_TEXTURE_DICT_AS_NO_LONGER_NEEDED, VHUD_TEXTURE_DICTIONARY);
            }
        }

        if (isShopMenuOpen)
        {
            if (Game.IsControlJustPressed(GTA.Control.FrontendCancel))
            {
                Function.Call(Hash.SET_STREAMED_TEXTURE_DICT_AS_NO_LONGER_NEEDED, VHUD_TEXTURE_DICTIONARY);
                isShopMenuOpen = false;
                // Cancel discards the whole checkout list, which the shop and pharmacy share.
                checkoutCart.Clear();
                e.Handled = true;
            }
            else if (Game.IsControlJustPressed(GTA.Control.CellphoneDown)) // Down on DPad or Down Arrow Key
            {
                // The shop grid has 6 columns, so Down adds one row and clamps to the last item.
                // With selectedShopIndex = 10 and 14 items, min(16, 13) gives 13. With an empty list this yields
                // -1, which the bounds checks below catch.
                int newIndex = Math.Min(selectedShopIndex + 6, shopItems.Count - 1);
                if (newIndex != selectedShopIndex)
                {
                    selectedShopIndex = newIndex;

                    // Check if we need to scroll
                    int selectedRow = selectedShopIndex / 6;
                    // shopScrollRow is the first visible row, and 3 rows show at once. When the selection
                    // passes the window, it scrolls until the selected row is the last visible
                    // one, capped at 3. For example, selectedShopIndex = 18 gives row 3, and with shopScrollRow = 0 the
                    // new shopScrollRow is min(1, 3) = 1.
                    if (selectedRow >= 3 + shopScrollRow)
                    {
                        shopScrollRow = Math.Min(selectedRow - (3 - 1), 3);
                    }
                }
                e.Handled = true;
            }
            else if (Game.IsControlJustPressed(GTA.Control.CellphoneUp)) // Up on DPad or Up Arrow Key
            {
                int newIndex = Math.Max(selectedShopIndex - 6, 0);
                if (newIndex != selectedShopIndex)
                {
                    selectedShopIndex = newIndex;

                    // Check if we need to scroll
                    int selectedRow = selectedShopIndex / 6;
                    if (selectedRow < shopScrollRow)
                    {
                        shopScrollRow = Math.Max(selectedRow, 0);
                    }
                }
                e.Handled = true;
            }
            else if (Game.IsControlJustPressed(GTA.Control.CellphoneRight)) // Right on DPad or Right Arrow Key
            {
                // Right stays inside the current row (column < 5) and never passes the last item.
                if (selectedShopIndex % 6 < 6 - 1 && selectedShopIndex < shopItems.Count - 1)
                {
                    selectedShopIndex++;
                }
                e.Handled = true;
            }
            else if (Game.IsControlJustPressed(GTA.Control.CellphoneLeft)) // Left on DPad or Left Arrow Key
            {
                if (selectedShopIndex % 6 > 0)
                {
                    selectedShopIndex--;
                }
                e.Handled = true;
            }
            else if (Game.IsControlJustPressed(GTA.Control.FrontendAccept))
            {
                // This guard covers the -1 index an empty list produces.
                if (selectedShopIndex >= 0 && selectedShopIndex < shopItems.Count)
                {
                    var selectedItem = shopItems[selectedShopIndex];
                    AddToCheckout(selectedItem); // Add item to checkout list
                }
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.OemPeriod && checkoutCart.Count > 12) //Secondary checkout scroll up key
            {
                // The checkout shows 12 entries at a time, so the offset is capped at Count - 12.
                // With 15 entries the offset runs 0 to 3.
                checkoutScrollOffset = Math.Min(checkoutScrollOffset + 1, checkoutCart.Count - 12);
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Oemcomma && checkoutCart.Count > 12) //Secondary checkout scroll up key down key
            {
                checkoutScrollOffset = Math.Max(checkoutScrollOffset - 1, 0);
                e.Handled = true;
            }
            else if (Game.IsControlJustPressed(GTA.Control.FrontendX)) // Spacebar on keyboard
            {
                if (selectedShopIndex >= 0 && selectedShopIndex < shopItems.Count)
                {
                    var item = shopItems[selectedShopIndex];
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

        if (isInPharmacyZone && Game.IsControlJustPressed(GTA.Control.Context)) //Check Context Control
        {
            // Context opens and closes the pharmacy, and the texture dictionary is released on
            // close.
            isPharmacyMenuOpen = !isPharmacyMenuOpen;
            if (!isPharmacyMenuOpen)
            {
                Function.Call(Hash.SET_STREAMED_TEXTURE_DICT_AS_NO_LONGER_NEEDED, VHUD_TEXTURE_DICTIONARY);
            }
        }

        // Cancel is checked before the navigation block, so after closing, this event does no
        // navigation.
        if (isPharmacyMenuOpen && Game.IsControlJustPressed(GTA.Control.FrontendCancel))
        {
            Function.Call(Hash.SET_STREAMED_TEXTURE_DICT_AS_NO_LONGER_NEEDED, VHUD_TEXTURE_DICTIONARY);
            isPharmacyMenuOpen = false;
            checkoutCart.Clear();
            e.Handled = true;
        }

        if (isPharmacyMenuOpen)
        {
            if (Game.IsControlJustPressed(GTA.Control.CellphoneDown)) // Down on DPad or Down Arrow Key
            {
                // The pharmacy grid uses 4 columns, with the same 3-row window capped at 3.
                int newIndex = Math.Min(selectedPharmacyIndex + 4, pharmacyItems.Count - 1);
                if (newIndex != selectedPharmacyIndex)
                {
                    selectedPharmacyIndex = newIndex;

                    // Check if we need to scroll
                    int selectedRow = selectedPharmacyIndex / 4;
                    if (selectedRow >= 3 + pharmacyScrollRow)
                    {
                        pharmacyScrollRow = Math.Min(selectedRow - (3 - 1), 3);
                    }
                }
                e.Handled = true;
            }
            else if (Game.IsControlJustPressed(GTA.Control.CellphoneUp)) // Up on DPad or Up Arrow Key
            {
                int newIndex = Math.Max(selectedPharmacyIndex - 4, 0);
                if (newIndex != selectedPharmacyIndex)
                {
                    selectedPharmacyIndex = newIndex;

                    // Check if we need to scroll
                    int selectedRow = selectedPharmacyIndex / 4;
                    if (selectedRow < pharmacyScrollRow)
                    {
                        pharmacyScrollRow = Math.Max(selectedRow, 0);
                    }
                }
                e.Handled = true;
            }
            else if (Game.IsControlJustPressed(GTA.Control.CellphoneRight)) // Right on DPad or Right Arrow Key
            {
                // Right stays within the 4-column row.
                if (selectedPharmacyIndex % 4 < 4 - 1 && selectedPharmacyIndex < pharmacyItems.Count - 1)
                {
                    selectedPharmacyIndex++;
                }
                e.Handled = true;
            }
            else if (Game.IsControlJustPressed(GTA.Control.CellphoneLeft)) // Left on DPad or Left Arrow Key
            {
                if (selectedPharmacyIndex % 4 > 0)
                {
                    selectedPharmacyIndex--;
                }
                e.Handled = true;
            }
            else if (Game.IsControlJustPressed(GTA.Control.FrontendAccept))
            {
                if (selectedPharmacyIndex >= 0 && selectedPharmacyIndex < pharmacyItems.Count)
                {
                    var selectedItem = pharmacyItems[selectedPharmacyIndex];
                    AddToCheckout(selectedItem); // Add item to checkout list
                }
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.OemPeriod && checkoutCart.Count > 12) //Secondary checkout scroll up key
            {
                checkoutScrollOffset = Math.Min(checkoutScrollOffset + 1, checkoutCart.Count - 12);
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Oemcomma && checkoutCart.Count > 12) //Secondary checkout scroll up key down key
            {
                checkoutScrollOffset = Math.Max(checkoutScrollOffset - 1, 0);
                e.Handled = true;
            }
            else if (Game.IsControlJustPressed(GTA.Control.FrontendX)) // Spacebar on keyboard
            {
                if (selectedPharmacyIndex >= 0 && selectedPharmacyIndex < pharmacyItems.Count)
                {
                    var item = pharmacyItems[selectedPharmacyIndex];
                    RemoveFromCheckout(item); // Remove item from checkout list
                }
                e.Handled = true;
            }
        }

        // Check for the inventory menu toggle key
        if (e.KeyCode == inventoryMenuKey)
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
                
                int newIndex = Math.Min(selectedInventoryIndex + 4, _items.Count - 1);
                if (newIndex != selectedInventoryIndex)
                {
                    selectedInventoryIndex = newIndex;

                    // Check if we need to scroll
                    int selectedRow = selectedInventoryIndex / 4;
                    if (selectedRow >= 3 + inventoryScrollRow)
                    {
                        // The inventory window is capped at a first visible row of 17.
                        inventoryScrollRow = Math.Min(selectedRow - (3 - 1), 17);
                    }
                }
                e.Handled = true;
            }
            else if (Game.IsControlJustPressed(GTA.Control.CellphoneUp)) // Up on DPad or Up Arrow Key
            {
                int newIndex = Math.Max(selectedInventoryIndex - 4, 0);
                if (newIndex != selectedInventoryIndex)
                {
                    selectedInventoryIndex = newIndex;

                    // Check if we need to scroll
                    int selectedRow = selectedInventoryIndex / 4;
                    if (selectedRow < inventoryScrollRow)
                    {
                        inventoryScrollRow = Math.Max(selectedRow, 0);
                    }
                }
            }
            else if (Game.IsControlJustPressed(GTA.Control.CellphoneRight)) // Right on DPad or Right Arrow Key
            {
                // Right stays within the 4-column row and never passes the last item.
                if (selectedInventoryIndex % 4 < 4 - 1 && selectedInventoryIndex < _items.Count - 1)
                {
                    selectedInventoryIndex++;
                }
            }
            else if (Game.IsControlJustPressed(GTA.Control.CellphoneLeft)) // Left on DPad or Left Arrow Key
            {
                if (selectedInventoryIndex % 4 > 0)
                {
                    selectedInventoryIndex--;
                }
            }
            else if (e.KeyCode == Keys.PageDown)
            {
                // PageDown jumps 3 rows (12 items) and moves the window 3 rows. With selectedInventoryIndex = 2 and
                // 30 items, it lands on 14.
                int potentialNewIndex = Math.Min(selectedInventoryIndex + (4 * 3), _items.Count - 1);
                if (potentialNewIndex != selectedInventoryIndex)
                {
                    selectedInventoryIndex = potentialNewIndex;
                    inventoryScrollRow = Math.Min(inventoryScrollRow + 3, 17);
                }
            }
            else if (e.KeyCode == Keys.PageUp)
            {
                // PageUp moves back 12 items and 3 window rows, stopping at 0.
                int potentialNewIndex = Math.Max(selectedInventoryIndex - (4 * 3), 0);
                if (potentialNewIndex != selectedInventoryIndex)
                {
                    selectedInventoryIndex = potentialNewIndex;
                    inventoryScrollRow = Math.Max(inventoryScrollRow - 3, 0);
                }
            }
            else if (Game.IsControlJustPressed(GTA.Control.FrontendAccept))
            {
                var index = selectedInventoryIndex;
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
                isFishMarketOpen = !isFishMarketOpen;

                if (isFishMarketOpen)
                {
                    fishSaleQuantities.Clear(); // Clear all played sounds
                }


                if (!isFishMarketOpen) Function.Call(Hash.SET_STREAMED_TEXTURE_DICT_AS_NO_LONGER_NEEDED, VHUD_TEXTURE_DICTIONARY);

                e.Handled = true; // Indicate the event has been handled
            }
        }
    }
}
