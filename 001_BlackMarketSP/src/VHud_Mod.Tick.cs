/*
 * Runs once per game tick and drives the mod's frame-by-frame behaviour. It first does one-time
 * setup. When the player section or ped model changes, it swaps the per-character inventory, bank,
 * cash and loan data. It then works out which menus are open, hiding the HUD and locking controls
 * for them. Once a live player ped is confirmed, it throttles zone checks to every 500 ms and cash
 * saves to every 2 s, and detects nearby pumps, barrels, superchargers and INI-listed chargers. It
 * then runs the seatbelt state machine, fuel and low-fuel logic, helicopter bar hiding, and
 * stamina and lung damage, and finally draws the HUD. Most state lives in fields shared with the
 * other partial files, and many of those fields are latches that make a step run once until
 * something resets them.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using GTA;
using GTA.Math;
using GTA.Native;
using GTA.UI;
using NativeUI;

public partial class VHud_Mod : Script
    {
        /// <summary>
        /// Declared async void so it can await CheckPlayerChange. Steps before that await run
        /// inside the tick call. Steps after it run once the awaited task has completed, so if the
        /// task is not already finished they run in a continuation. Script.Wait further down can
        /// also pause the script partway through a tick.
        /// </summary>
        private async void Script_Tick(object sender, EventArgs e)
        {
            // All steps share one try block. An exception from any call abandons the remaining
            // steps of this tick only. The empty catch discards it, and the next tick starts again
            // from the top.
            try
            {
                // One-time latch. The flag is set only after ApplySpeedometerPreset returns, so if
                // that call throws, the flag stays false and the next tick tries again.
                if (!_speedometerPresetApplied)
                {
                    ApplySpeedometerPreset(_speedometerPreset);
                    _speedometerPresetApplied = true;
                }
                // Retried on every tick until isMileageHeaderApplied is true. Nothing in this
                // method sets that flag, so the retries end only when something else sets it. It
                // also waits until MileageV has an instance.
                if (!isMileageHeaderApplied && MileageV.Instance != null)
                {
                    ApplyMileageHeaderSettings();
                }
                // Drag-and-drop input is handled before the dragged item is drawn below. That way
                // the drawn item reflects the input read in this same tick.
                if (_menuVisible)
                {
                    HandleInventoryDragAndDropInput();
                }

                if (_menuVisible)
                {
                    DrawDraggingItem();
                }

                // Reload detection
                CheckForScriptReload();
                // Detection runs before handling, so HandleScriptReload acts on whatever
                // CheckForScriptReload found in this tick.
                HandleScriptReload();
                // _firstLoad is cleared only by the model-change block further down. Until then,
                // the reload state is logged on every tick.
                if (_firstLoad)
                {
                    LogReloadState();
                }
                // A section change counts only when the new name is not blank, not Player_Unknown,
                // and different from the stored one. For example, moving from section A to section
                // B saves A's inventory, bank and loans plus the cash, then loads everything
                // again. Going from Player_Unknown or an empty name to a valid section skips the
                // save, because no valid section exists to write to.
                var current = GetCurrentPlayerSection();
                if (!string.IsNullOrWhiteSpace(current) && current != "Player_Unknown" && current != lastPlayerSection)
                {
                    if (!string.IsNullOrWhiteSpace(lastPlayerSection) && lastPlayerSection != "Player_Unknown")
                    {
                        SaveInventory(lastPlayerSection);
                        SaveBank(lastPlayerSection);
                        SaveLoans(lastPlayerSection);
                        SaveCash();
                    }
                    // lastPlayerSection is assigned before the Load calls, so any of them that
                    // reads this field sees the new section rather than the old one.
                    lastPlayerSection = current;
                    LoadInventory();
                    LoadInventoryItems();
                    LoadBank();
                    LoadCash();
                    LoadLoans();
                }
                // Gas pumps are spawned once. _isInitialized is set only after SpawnGasPumps
                // returns, so a spawn that throws is attempted again on the next tick.
                if (!_isInitialized)
                {
                    SpawnGasPumps();
                    _isInitialized = true;
                }
                // Selection-box input is read only while _useInputActive is set. Otherwise those
                // key presses are left to the rest of the tick.
                if (_useInputActive)
                 {
                     HandleSelectionBoxInput();
                 }
                // Disable NPC auto-interaction only when feature is off
                if (!enableNPCInteract && NPCInteract.Instance != null)
                {
                    // Runs on every tick while the feature is off. Anything that sets
                    // isNPCInteractEnabled back to true is therefore overridden one tick later.
                    NPCInteract.Instance.isNPCInteractEnabled = false;
                }
                else if (enableNPCInteract && NPCInteract.Instance != null)
                {
                    // While the feature is on, LoadIniConfig is called on every tick, not just
                    // once, so the NPC config is re-read continuously.
                    NPCInteract.Instance.LoadIniConfig();
                }

                HandleSpeedometerPreset();
                // Disable vanilla death: keep health very high
                Function.Call(Hash.SET_ENTITY_HEALTH, Game.Player.Character, 99999f);
                // HandleDeathAndBusted runs right after health is raised to 99999 in the same
                // tick, so it always sees the raised value.
                HandleDeathAndBusted();
                // Runs before the ped existence check, so the fuel system updates even on ticks
                // where the rest of the method returns early.
                _fuelSystem.Update();

                Ped playerPed = Game.Player.Character;
                // Everything below needs a live player ped. Returning here skips the menus, zone
                // checks, saves, seatbelt, fuel and HUD drawing for this tick.
                if (playerPed == null || !playerPed.Exists())
                {
                    return;
                }
                // Sampled once, before the possible Script.Wait below. The seatbelt, fuel and
                // helicopter logic all reuse this value, so they agree with each other within the
                // tick.
                bool isInVehicle = playerPed.IsInVehicle();

                // Detectar cambio de arma y actualizar tipo de bala
                int currentWeaponHash = Function.Call<int>(Hash.GET_CURRENT_PED_WEAPON, playerPed);
                // On a weapon change, both ammo-type calls reset the ped's ammo type.
                // Script.Wait(100) then pauses this script for 100 ms, and the remaining steps of
                // the tick run after that pause. The stored hash is updated first, so the reset
                // and the pause happen once per change, not on every tick.
                if (currentWeaponHash != _lastWeaponHash)
                {
                    _lastWeaponHash = currentWeaponHash;
                    // Mantener el tipo de bala por defecto (normal) al cambiar de arma
                    Function.Call(Hash.SET_PED_AMMO_TYPE_FROM_WEAPON, playerPed, 0, 1, true);
                    Function.Call(Hash.SET_PED_AMMO_TYPE_FROM_WEAPON, playerPed, 0, 2, true);
                    Script.Wait(100); // Pequeño retraso para estabilizar el cambio de arma
                }

                // Despite its name, this is true whenever HuntingJobSHVDN3 has an instance and
                // reports any menu open. It adds to the HUD-hiding test below and triggers the
                // extra weapon, scroll and camera-look blocking.
                bool isCasinoGameOpen = HuntingJobSHVDN3.Instance != null && HuntingJobSHVDN3.Instance.IsAnyMenuOpen;

                // Oculta HUD/menús si cualquier menú está abierto
                bool anyMenuHidesHud = WeaponShop.isShopOpen || isShopMenuOpen || isPharmacyMenuOpen || isFuelMenuOpen || isChargingMenuOpen || isFishMarketOpen || isBankMenuOpen || isAtmMenuOpen || _menuVisible || DealershipMenu.IsMenuOpen || BoatDealershipMenu.IsMenuOpen || BikeDealershipMenu.IsMenuOpen || Bicycledealership.IsMenuOpen || LuxuryDealershipMenu.IsMenuOpen || (SnapmaticCamera.Instance != null && SnapmaticCamera.Instance.IsActive) || WeaponCraftingSystem.IsMenuOpen || BlackMarketSP.BlackMarketSP.IsMenuOpen || isCasinoGameOpen;
                // A dead ped forces the HUD back on, even if one of the menu flags is still set.
                if (playerPed == null || !playerPed.Exists() || playerPed.IsDead)
                {
                    anyMenuHidesHud = false;
                }
                // isHudVisible is recomputed from the menu flags on every tick. DrawUI at the end
                // runs only while it is true, and showSpeedometer also depends on it. The
                // model-change block below can force it back to true for the current tick.
                isHudVisible = !anyMenuHidesHud;
                if (anyMenuHidesHud)
                {
                    // Oculta todos los elementos del HUD
                    Function.Call(Hash.HIDE_HUD_AND_RADAR_THIS_FRAME);
                }

                // While this menu is open, the weapon wheel, weapon cycling, both scroll
                // directions and camera look are all blocked. These control disables last for the
                // current frame only, so they are repeated on every tick.
                if (isCasinoGameOpen)
                {
                    Function.Call(Hash.HIDE_HUD_COMPONENT_THIS_FRAME, 19);
                    Function.Call(Hash.DISABLE_CONTROL_ACTION, 0, (int)GTA.Control.SelectWeapon, true);  // INPUT_SELECT_WEAPON
                    Function.Call(Hash.DISABLE_CONTROL_ACTION, 0, (int)GTA.Control.NextWeapon, true);
                    Function.Call(Hash.DISABLE_CONTROL_ACTION, 0, (int)GTA.Control.PrevWeapon, true);
                    Function.Call(Hash.DISABLE_CONTROL_ACTION, 0, 14, true);  // Scroll up
                    Function.Call(Hash.DISABLE_CONTROL_ACTION, 0, 15, true);  // Scroll down
                    Function.Call(Hash.DISABLE_CONTROL_ACTION, 0, (int)GTA.Control.LookLeftRight, true);
                    Function.Call(Hash.DISABLE_CONTROL_ACTION, 0, (int)GTA.Control.LookUpDown, true);
                }

                // If CheckPlayerChange has not finished yet, execution yields here. The assignment
                // of Instance and all the drawing below resume once the task completes.
                await CheckPlayerChange();
                // Instance is set on the first tick that reaches this point, so any code reading
                // VHud_Mod.Instance sees null until then.
                if (Instance == null)
                {
                    Instance = this;
                }

                // ================== DETECTAR CAMBIO DE MODELO ==================
                if (playerPed != null && playerPed.Exists())
                {
                    int currentPedModel = playerPed.Model.Hash;
                    // A model change, such as switching character, reloads all per-character data.
                    // Unlike the section-change path above, it does not save the previous section
                    // first. It also clears _firstLoad, which stops the reload-state logging, and
                    // forces the HUD visible for this tick.
                    if (currentPedModel != _lastPedModel)
                    {
                        _lastPedModel = currentPedModel;
                        // Keeps the most recent freemode model in _lastFreemodePedHash, so the
                        // value survives a later switch to a non-freemode ped.
                        if (IsMpFreemodeHash(_lastPedModel))
                        {
                            _lastFreemodePedHash = _lastPedModel;
                        }
                        lastPlayerSection = GetCurrentPlayerSection();
                        LoadInventory();
                        LoadInventoryItems();
                        LoadBank();
                        LoadCash();
                        LoadLoans();
                        isHudVisible = true;
                        _firstLoad = false;
                        // The fuel system is created, and its nozzle and charger events
                        // subscribed, only while the field is still null. This null check stops
                        // the four handlers being added again on later model changes.
                        if (_fuelSystem == null)
                        {
                            _fuelSystem = new FuelSystemSP(this);
                            _fuelSystem.OnNozzleAttached += HandleNozzleAttached;
                            _fuelSystem.OnNozzleDetached += HandleNozzleDetached;
                            _fuelSystem.OnChargerAttached += HandleChargerAttached;
                            _fuelSystem.OnChargerDetached += HandleChargerDetached;
                        }
                    }
                }
                // ====================================================================

                if ((DateTime.Now - _lastBlipInterior).TotalMilliseconds >= 500)
                {
                    // Zone checks are throttled by wall-clock time. At about 16 ms per tick, the
                    // five checks run roughly once every 32 ticks. The timestamp is stored before
                    // the checks, so if one of them throws, the next attempt still waits the full
                    // 500 ms.
                    _lastBlipInterior = DateTime.Now;
                    CheckPlayerInBankZone(Game.Player.Character.Position);
                    CheckNearATM();
                    CheckPlayerInStoreZone(Game.Player.Character.Position);
                    CheckPlayerInFruitStandZone(Game.Player.Character.Position);
                    CheckPlayerInPharmacyZone(Game.Player.Character.Position);
                }



                if (isBankMenuOpen)
                {
                    // The headshot is registered only while headshotTextureDict is empty. Once it
                    // holds a name, later ticks reuse it instead of registering again.
                    if (isBankMenuOpen && string.IsNullOrEmpty(headshotTextureDict))
                    {
                        RegisterPlayerHeadshot();
                    }

                    // The bank menu is drawn and its input handled first, then every control on
                    // pad 0 is disabled for this frame. The disable calls last for one frame, so
                    // they must repeat on every tick the menu stays open.
                    DrawBankMenu();
                    HandleBankMenuInput();
                                // Deshabilitar controles durante el menú del banco
                    Function.Call(Hash.DISABLE_ALL_CONTROL_ACTIONS, 0);
                    Function.Call(Hash.DISABLE_CONTROL_ACTION, 0, (int)GTA.Control.LookLeftRight, true);
                    Function.Call(Hash.DISABLE_CONTROL_ACTION, 0, (int)GTA.Control.LookUpDown, true);
                    Function.Call(Hash.DISABLE_CONTROL_ACTION, 0, (int)GTA.Control.Attack, true);
                    Function.Call(Hash.HIDE_HUD_AND_RADAR_THIS_FRAME);
                }
                if (isAtmMenuOpen)
                {
                    // The ATM menu follows the same pattern as the bank menu: draw, handle input,
                    // then lock controls and hide the HUD for this frame.
                    DrawATMMenu();
                    HandleATMMenuInput();
                                // Deshabilitar controles durante el menú del cajero
                    Function.Call(Hash.DISABLE_ALL_CONTROL_ACTIONS, 0);
                    Function.Call(Hash.DISABLE_CONTROL_ACTION, 0, (int)GTA.Control.LookLeftRight, true);
                    Function.Call(Hash.DISABLE_CONTROL_ACTION, 0, (int)GTA.Control.LookUpDown, true);
                    Function.Call(Hash.DISABLE_CONTROL_ACTION, 0, (int)GTA.Control.Attack, true);
                    Function.Call(Hash.HIDE_HUD_AND_RADAR_THIS_FRAME);
                }

                // The shop, pharmacy, fuel and charging menus share this control lock. Their
                // drawing and input handling happen further down, after the inventory block.
                if (isShopMenuOpen || isPharmacyMenuOpen || isFuelMenuOpen || isChargingMenuOpen)
                {
                    Function.Call(Hash.DISABLE_ALL_CONTROL_ACTIONS, 0);
                    Function.Call(Hash.DISABLE_CONTROL_ACTION, 0, (int)GTA.Control.Phone, true);  // INPUT_PHONE
                    Function.Call(Hash.DISABLE_CONTROL_ACTION, 0, (int)GTA.Control.LookLeftRight, true);   // mouse look
                    Function.Call(Hash.DISABLE_CONTROL_ACTION, 0, (int)GTA.Control.LookUpDown, true);   // mouse look
                    Function.Call(Hash.DISABLE_CONTROL_ACTION, 0, (int)GTA.Control.Attack, true);
                    Function.Call(Hash.HIDE_HUD_AND_RADAR_THIS_FRAME);
                }

                if (isFishMarketOpen)
                {
                    // The fish market menu draws and reads its own input before the control lock
                    // is applied, like the bank and ATM menus.
                    DrawFishMarketMenu();
                    HandleFishMarketMenuInput();
                    Function.Call(Hash.DISABLE_ALL_CONTROL_ACTIONS, 0);
                    Function.Call(Hash.DISABLE_CONTROL_ACTION, 0, (int)GTA.Control.Phone, true);
                    Function.Call(Hash.DISABLE_CONTROL_ACTION, 0, (int)GTA.Control.LookLeftRight, true);
                    Function.Call(Hash.DISABLE_CONTROL_ACTION, 0, (int)GTA.Control.LookUpDown, true);
                    Function.Call(Hash.DISABLE_CONTROL_ACTION, 0, (int)GTA.Control.Attack, true);
                    Function.Call(Hash.HIDE_HUD_AND_RADAR_THIS_FRAME);
                }

                if (_menuVisible)
                {
                    int heightRatio;
                    int absoluteI;
                    InventoryItem itemToDraw;
                    bool isSelectedThis;
                    // Check carjack panel before processing inventory menu
                    if (MileageV.Instance != null && MileageV.Instance.IsCarJackMenuActive())
                    {
                        // The carjack menu takes priority, so the inventory is closed instead of
                        // drawn. On the next tick, _menuVisible is false, so drag handling and
                        // dragged-item drawing are skipped too.
                        _menuVisible = false;
                    }
                    else
                    {
                        // Disable controls when inventory menu is visible
                        Function.Call(Hash.DISABLE_ALL_CONTROL_ACTIONS, 0);
                        Function.Call(Hash.DISABLE_CONTROL_ACTION, 0, (int)GTA.Control.Attack, true);
                        Function.Call(Hash.DISABLE_CONTROL_ACTION, 0, (int)GTA.Control.LookLeftRight, true);
                        Function.Call(Hash.DISABLE_CONTROL_ACTION, 0, (int)GTA.Control.LookUpDown, true);

                        if (!_menuVisible)
                        {
                            return;
                        }
                        DrawFullscreenOverlay();

                        // The background height is computed first, and the background is drawn
                        // before any slot, so slots render on top of it.
                        heightRatio = CalculateMenuHeight();
                        DrawMenuBackground(heightRatio);
                        // An empty inventory shows only the localized empty-storage text. The
                        // grid, scrollbar and description are all skipped.
                        if (_items.Count == 0)
                        {
                            DrawText(LanguageManager.GetStorageIsEmpty(), new PointF(inventoryMenuPos.X + 10, inventoryMenuPos.Y + 30), 0.5f, Color.White, false, false);
                        }
                        else
                        {
                            // The visible grid is 3 rows by 4 columns, offset by
                            // inventoryScrollRow whole rows. For example, with a scroll row of 2,
                            // the slot at row 1 and column 3 shows item (1 + 2) * 4 + 3 = 15.
                            for (int i = 0; i < 3; i++)
                            {
                                for (int j = 0; j < 4; j++)
                                {
                                    absoluteI = (i+inventoryScrollRow) * 4 + j;

                                    // Slots past the last item stay undrawn, so a partial final
                                    // row shows fewer than four items.
                                    if (absoluteI < _items.Count)
                                    {
                                        itemToDraw = _items[absoluteI];
                                        // selectedInventoryIndex is an absolute item index, so it
                                        // is compared with the absolute index rather than the
                                        // on-screen slot position.
                                        isSelectedThis = (absoluteI == selectedInventoryIndex);

                                        DrawItemSlot(i, j, itemToDraw, isSelectedThis);



                                    }
                                }
                            }

                            // The scrollbar and the selected item's description are drawn only
                            // when at least one item exists.
                            DrawScrollbar();
                            DrawSelectedDescription();
                        }


                    }
                }

                if (isShopMenuOpen)
                {
                    // The shop and pharmacy menus draw first and then read mouse and controller
                    // input. Selection changes made by that input therefore show on the next tick.
                    DrawShopMenu();
                    HandleShopMenuMouseInput();
                    HandleControllerShopInput();
                }
                if (isPharmacyMenuOpen)
                {
                    DrawPharmacyMenu();
                    HandlePharmacyMenuMouseInput();
                    HandleControllerPharmacyInput();
                }
                
                if (isFuelMenuOpen)
                {
                    // The refuel, methanol and charging menus read keyboard or controller input
                    // before drawing, so the drawn selection already reflects this tick's input.
                    // Mouse input is handled after drawing.
                    HandleRefuelMenuInput();
                    DrawRefuelMenu();
                    HandleRefuelMenuMouseInput();
                }

                if (isMethanolMenuOpen)
                {
                    HandleMethanolRefuelMenuInput();
                    DrawMethanolRefuelMenu();
                    HandlemRefuelMenuMouseInput();
                }

                if (isChargingMenuOpen)
                {
                    HandleChargingMenuInput();
                    DrawChargingMenu();
                    HandleChargingMenuMouseInput();
                }

                // Cash is saved every 2000 ms of game time, on its own timer separate from the
                // section-change saves. Game.GameTime is in milliseconds, so at 60 fps a save
                // happens roughly every 120 ticks.
                if ((Game.GameTime - _lastSaveTime) >= 2000)
                {
                    SaveCash();
                    _lastSaveTime = Game.GameTime;
                }

                // A pending supercharger spawn is carried out once and the flag is then cleared.
                // If the spawn throws, the flag stays set and the spawn is retried on the next
                // tick.
                if (_superChargerSpawnPending)
                {
                    SpawnsuperCharger();
                    _superChargerSpawnPending = false;
                }




                if (playerPed != null && playerPed.Exists())
                {
                    Vector3 playerPosition = playerPed.Position;
                    Vehicle playerCurrentVehicle = playerPed.CurrentVehicle;
                    // Compares against the vehicle recorded on an earlier tick. This is true only
                    // on the tick the ped is in a vehicle that differs from _lastVehicleInstance.
                    bool enteredNewVehicle = playerPed.CurrentVehicle != null && playerPed.CurrentVehicle != _lastVehicleInstance;
                    // Refuel with jerry can when outside vehicle
                    if (!playerPed.IsInVehicle() && !IsElectricVehicle(_lastInVehicleVehicle) && playerInventory.GetItems().ContainsKey(Locale.jerrycan))
                    {
                        // Jerry-can refuelling is offered only when all three hold: the ped is on
                        // foot, the last vehicle driven is not electric, and the inventory has an
                        // entry under the Locale.jerrycan key.
                        HandleJerryCanRefuel(playerPed);
                    }
                    if (isCashVisible)
                    {
                        // Hides HUD component 3 on every frame while isCashVisible is set.
                        Function.Call(Hash.HIDE_HUD_COMPONENT_THIS_FRAME, 3);
                    }
                    if (isHealthBarVisible)
                    {
                        // Health regeneration is set to zero on every tick while the health bar is
                        // visible.
                        Function.Call(Hash.SET_PLAYER_HEALTH_RECHARGE_MULTIPLIER, Game.Player.Handle, 0f);
                    }
                    // Update store blip visibility based on distance
                    UpdateStoreBlipVisibility();
                    UpdateFruitStandBlipVisibility();
                    UpdateFuelBlipVisibility();
                    UpdateChargerBlipVisibility();
                    UpdateRunningStamina();
                    UpdateLungCapacity();
                    DrawGroundMarkers();
                    // These five proximity flags start false on every tick. They become true only
                    // when a matching point is found below.
                    bool isNearGasStationPump = false;
                    bool isNearRefuelingBarrelObject = false;
                    bool isNearFuelPump = false;
                    bool isNearSuperCharger = false;
                    bool isnearcharger = false;
                    // The proximity checks below call AddHelpText after this draw step has already
                    // run in the tick. When controlHints is empty, displayedHints is cleared
                    // instead.
                    if (controlHints.Count > 0)
                    {
                        DrawAllHelpTexts();
                        // Limpiar después de mostrar
                        ClearHelpText();
                    }
                    else
                    {
                        displayedHints.Clear();
                    }

                    foreach (Vector3 orePos in _gasStationPumpPositions)
                    {
                        // Only the first pump within 1.8 m counts, because break stops the scan.
                        // The context control is disabled for this frame, and the refuel text is
                        // both shown directly and queued as a hint.
                        if (GTA.Math.Vector3.Distance(playerPosition, orePos) < 1.8f)
                        {
                            isNearGasStationPump = true;
                            Function.Call(Hash.DISABLE_CONTROL_ACTION, 0, (int)GTA.Control.Context, true);
                            // Mostrar el HelpText (por defecto en 0,0 o ajusta la posición si tu versión lo permite)
                            GTA.UI.Screen.ShowHelpTextThisFrame(LanguageManager.GetRefuelText());
                            AddHelpText(LanguageManager.GetRefuelText(), GTA.Control.Context);
                            Function.Call(Hash.HIDE_HUD_COMPONENT_THIS_FRAME, 10);
                            _buttonPressedgaz = true;
                            break;
                        }

                    }
                    foreach (Vector3 barrelPos in _refuelingBarrelPositions)
                    {
                        // Barrels must be within 1 m, inclusive, which is tighter than the pump
                        // radius. Only the first match is used.
                        if (GTA.Math.Vector3.Distance(playerPosition, barrelPos) <= 1f)
                        {
                            isNearRefuelingBarrelObject = true;
                            AddHelpText(LanguageManager.GetConnectrefuelingbarrel(), GTA.Control.Context);
                            _buttonPressedrefuelbarrel = true;
                            break;
                        }
                    }

                    foreach (var superchargerpos in _superChargerPositions)
                    {

                        // The supercharger range is a cylinder: within 2 m horizontally and less
                        // than 2 m vertically. For example, a charger 1.5 m away on the map but 3
                        // m higher does not match.
                        if (playerPosition.DistanceTo2D(superchargerpos) <= 2f && Math.Abs(playerPosition.Z - superchargerpos.Z) < 2f)
                        {
                            isNearSuperCharger = true;
                            AddHelpText(LanguageManager.GetSuperchargerMenu(), GTA.Control.Context);
                            _buttonPressedcharger = true;
                            break;
                        }
                    }


                    // Verificar si el jugador está cerca de una zona de recarga (props específicos)
                    Prop[] nearbyProps = World.GetNearbyProps(playerPosition, 1.5f);
                    // Props within 1.5 m are fetched, then filtered by the models in
                    // _nonethanolModels. The distance is rechecked below, and the first match ends
                    // the scan.
                    foreach (var prop in nearbyProps)
                    {
                        if (_nonethanolModels.Contains(prop.Model))
                        {
                            float distance = prop.Position.DistanceTo(playerPosition);
                            if (distance < 1.5f)
                            {
                                isNearFuelPump = true;

                                // _fuelButtonDown picks the prompt. While it is false, a 2.5 s
                                // subtitle asks the player to start refuelling. Once it is true, a
                                // context help hint is queued instead.
                                if (!_fuelButtonDown)
                                {
                                    Function.Call(Hash.DISABLE_CONTROL_ACTION, 0, (int)GTA.Control.Context, true);
                                    GTA.UI.Screen.ShowSubtitle(LanguageManager.GetPumpStartRefuelMessage(), 2500);
                                }
                                else
                                {
                                    Function.Call(Hash.DISABLE_CONTROL_ACTION, 0, (int)GTA.Control.Context, true);
                                    AddHelpText(LanguageManager.GetRefuelText(), GTA.Control.Context);

                                }
                                Function.Call(Hash.HIDE_HUD_COMPONENT_THIS_FRAME, 10);
                                _buttonPressedfuel = true;
                                break;
                            }
                        }
                    }

                     // Load the INI file
                     ScriptSettings iniFile = ScriptSettings.Load(LanguageManager.Getetypesfile());

                     // The charger list is rebuilt from the INI file on every tick, because
                     // ScriptSettings.Load re-reads the file. Edits to the positions therefore
                     // take effect without reloading the script.
                     var rechargerPositions = new System.Collections.Generic.List<Vector3>();
                     int index = 1;
                     // Keys are read as Position1, Position2 and so on. The loop stops at the
                     // first missing or empty key, so a gap ends the list. For example, if
                     // Position1 and Position3 are set but Position2 is not, only Position1 is
                     // read.
                     while (true)
                     {
                         string key = $"Position{index}";
                         string posString = iniFile.GetValue<string>(LanguageManager.GetFueltankSection(), key, null);
                         if (string.IsNullOrEmpty(posString)) break;

                         // Convert string to Vector3 (assuming format: "X,Y,Z")
                         string[] parts = posString.Split(',').Select(p => p.Trim()).ToArray();
                         // Each entry must be exactly three comma-separated numbers, such as "X,
                         // Y, Z". float.TryParse uses the invariant culture here, so the decimal
                         // separator is a dot whatever the system locale.
                         if (parts.Length == 3 &&
                             float.TryParse(parts[0], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out float x) &&
                             float.TryParse(parts[1], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out float y) &&
                             float.TryParse(parts[2], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out float z))
                         {
                             rechargerPositions.Add(new Vector3(x, y, z));
                         }

                         // The index advances even after a malformed entry, so one unparsable line
                         // is skipped rather than ending the scan.
                         index++;
                     }
                     // Uses a 3D distance with a 20 m radius, much wider than the pump and
                     // supercharger radii. For example, a charger at (10, 20, 30) matches a player
                     // at (10, 35, 30), which is 15 m away, but not one at (10, 55, 30).
                     isnearcharger = rechargerPositions.Any(pos => playerPosition.DistanceTo(pos) < 20f);

                     if (isnearcharger)
                     {
                         AddHelpText(LanguageManager.GetChargingElectricVehicleText(), GTA.Control.Context);
                         _buttonPressedcharger = true;
                     }
                    // The four _buttonPressed flags are cleared only when the player is near none
                    // of the five point types. While the player is near any one of them, flags set
                    // on earlier ticks keep their values.
                    if (!isNearGasStationPump && !isNearFuelPump && !isNearRefuelingBarrelObject && !isNearSuperCharger && !isnearcharger)
                    {
                        _buttonPressedfuel = false;
                        _buttonPressedgaz = false;
                        _buttonPressedrefuelbarrel = false;
                        _buttonPressedcharger = false;
                    }

                    if (enteredNewVehicle)
                    {
                        // The entry time and vehicle are recorded on the tick a different vehicle
                        // is entered. The type 1 auto-buckle timer counts from this time.
                        _vehicleEnterTick = Game.GameTime;
                        _lastVehicleInstance = playerPed.CurrentVehicle;
                    }
                    // With the seatbelt icon hidden, the belt is forced off. The ped can then be
                    // dragged out or thrown through the windscreen, whatever the seatbelt type.
                    if (!isSeatBeltIconVisible)
                    {
                        // Asegúrate de resetear el estado interno si el icono no está visible
                        isSeatBeltOn = false;
                        playerPed.CanBeDraggedOutOfVehicle = true;
                        playerPed.CanFlyThroughWindscreen = true;
                    }
                    else
                    {
                        bool isMotorcycleType = false;
                        if (isInVehicle)
                        {
                            Vehicle currentVeh = playerPed.CurrentVehicle;
                            // Motorcycles, cycles, boats and helicopters never keep a belt. The
                            // state is forced off on every tick while the ped is in one of them.
                            isMotorcycleType = currentVeh.ClassType == VehicleClass.Motorcycles
                                            || currentVeh.ClassType == VehicleClass.Cycles
                                            || currentVeh.ClassType == VehicleClass.Boats
                                            || currentVeh.ClassType == VehicleClass.Helicopters;
                        }

                        if (isMotorcycleType)
                        {
                            isSeatBeltOn = false;
                            playerPed.CanBeDraggedOutOfVehicle = true;
                            playerPed.CanFlyThroughWindscreen = true;
                        }
                        else if (isSeatBeltVisible && seatBeltType == 1)
                        {
                            // Seatbelt type 1 is a timed state machine. After entering a vehicle,
                            // the belt buckles once 2000 ms have passed, unless the exit control
                            // is held. Pressing exit while buckled unbuckles the belt, stamps the
                            // time and starts an eject countdown. For example, pressing exit at
                            // 10000 ms makes the ped leave on the first tick at or after 14000 ms.
                            if (isInVehicle)
                            {
                                // Fallback for when no entry time was recorded. The 2000 ms wait
                                // then starts from this tick.
                                if (_vehicleEnterTick == 0)
                                {
                                    _vehicleEnterTick = Game.GameTime;
                                    isSeatBeltOn = false;
                                }

                                // Auto-abrocharse tras 2 segundos en el vehículo si no se pulsa salir
                                if (!isSeatBeltOn && Game.GameTime - _vehicleEnterTick >= 2000 && !Game.IsControlPressed(GTA.Control.VehicleExit))
                                {
                                    isSeatBeltOn = true;
                                    PlaySound(_seatBeltClickSound);
                                }
                            }
                            else
                            {
                                // On foot, the entry time, the belt, the remembered vehicle and
                                // any pending eject are all reset. The next entry then starts a
                                // fresh 2000 ms wait.
                                _vehicleEnterTick = 0;
                                isSeatBeltOn = false;
                                _lastVehicleInstance = null;
                                _ejectTriggered = false;
                            }

                            // Asegurar que el cinturón permanezca activo mientras esté abrochado
                            if ((isSeatBeltOn || _ejectTriggered) && isInVehicle)
                            {
                                Function.Call(Hash.DISABLE_CONTROL_ACTION, 0, (int)GTA.Control.VehicleExit, true);
                                Function.Call(Hash.DISABLE_CONTROL_ACTION, 0, (int)GTA.Control.VehicleExit, false);
                                playerPed.CanBeDraggedOutOfVehicle = false;
                                playerPed.CanFlyThroughWindscreen = false;
                            }

                            // Desabrochar el cinturón al presionar F
                            if (isSeatBeltOn && isInVehicle && Game.IsControlJustPressed(GTA.Control.VehicleExit))
                            {
                                // Unbuckling does not release the ped at once. _ejectTriggered
                                // keeps the exit locked until the 4000 ms countdown below
                                // finishes.
                                isSeatBeltOn = false;
                                PlaySound(_seatBeltUnclickSound);
                                _seatbeltTimestamp = Game.GameTime;
                                _ejectTriggered = true;
                            }

                            if (_ejectTriggered && isInVehicle && Game.GameTime - _seatbeltTimestamp >= 4000)
                            {
                                // The forced exit runs once, because clearing _ejectTriggered
                                // stops it from repeating and releases the exit lock.
                                playerPed.Task.LeaveVehicle(playerPed.CurrentVehicle, true);
                                _ejectTriggered = false;
                            }
                        }
                        else if (isSeatBeltVisible && seatBeltType == 2)
                        {
                            if (isInVehicle)
                            {
                                // With seatBeltType 2, nothing here buckles the belt. Pressing
                                // exit while buckled shows only a notification, and leaving the
                                // vehicle unbuckles it.
                                if (isSeatBeltOn && Game.IsControlJustPressed(GTA.Control.VehicleExit))
                                {
                                    GTA.UI.Notification.Show(LanguageManager.GetYoureNotSuppoused());
                                }
                            }
                            else
                            {
                                isSeatBeltOn = false;
                            }
                        }

                        if (isInVehicle)
                        {
                            // This final pass applies the lock for both types. The exit control is
                            // blocked, and dragging and windscreen ejection are prevented, while
                            // buckled, or with type 1 during the eject countdown. Otherwise both
                            // protections are switched back on.
                            if ((seatBeltType == 1 && (isSeatBeltOn || _ejectTriggered)) ||
                                (seatBeltType == 2 && isSeatBeltOn))
                            {
                                Function.Call(Hash.DISABLE_CONTROL_ACTION, 0, (int)GTA.Control.VehicleExit, true);
                                playerPed.CanBeDraggedOutOfVehicle = false;
                                playerPed.CanFlyThroughWindscreen = false;
                            }
                            else
                            {
                                playerPed.CanBeDraggedOutOfVehicle = true;
                                playerPed.CanFlyThroughWindscreen = true;
                            }
                        }
                        else
                        {
                            playerPed.CanBeDraggedOutOfVehicle = true;
                            playerPed.CanFlyThroughWindscreen = true;
                        }
                    }

                    // Handle fuel, engine, and body health

                    if (isInVehicle)
                    {
                        // While in a vehicle, _isTransitioningVehicle simply mirrors whether the
                        // fuel bar is shown.
                        _isTransitioningVehicle = isFuelBarVisible;
                        // The speedometer shows only when its own flag is set and the HUD is not
                        // hidden by a menu.
                        showSpeedometer = isSpeedometerVisible && isHudVisible;
                        showSeatBelt = true;


                        // Fuel is consumed and drawn only while the fuel bar is visible. Otherwise
                        // the fuel level is held at full, so the low-fuel warning below cannot
                        // fire.
                        if (isFuelBarVisible)
                        {
                            // Pass the same vehicle instance to avoid re-querying
                            HandleFuelConsumption(playerCurrentVehicle);
                            // currentVehicleFuel is used as a fraction: 1f is full and 0.15f is the
                            // warning threshold.
                            DisplayFuelBar(currentVehicleFuel / 1f);
                        }
                        else
                        {
                            currentVehicleFuel = 1f; // Set fuel level dynamically if needed
                        }


                        // HandleVehicle receives the same vehicle instance captured at the top of
                        // this block.
                        HandleVehicle(playerCurrentVehicle);

                        // Deshabilitar el control de disparo cuando estés en un vehículo
                        Function.Call(Hash.DISABLE_PLAYER_FIRING, true);
                        //Ahora verificamos si está cerca de un punto de refuel eléctrico
                        if (IsPlayerAtGasStation(playerPosition) && playerCurrentVehicle.Speed < 1 && IsElectricVehicle(playerCurrentVehicle))
                        {
                            // Shown only when nearly stopped (speed under 1) in an electric
                            // vehicle at a gas station. The next check covers a non-electric
                            // vehicle at a charging station.
                            Screen.ShowHelpTextThisFrame(LanguageManager.GetElectricrefuelText());
                        }

                        //Ahora verificamos si está cerca de un punto de refuel eléctrico
                        if (IsPlayerAtChargingStation(playerPosition) && playerCurrentVehicle.Speed < 1 && !IsElectricVehicle(playerCurrentVehicle))
                        {
                            Screen.ShowHelpTextThisFrame(LanguageManager.GetsuperchargerText());
                        }
                    }
                    else
                    {
                        _isTransitioningVehicle = false; // Reset when player leaves the vehicle
                        showSeatBelt = false;
                        showSpeedometer = false; // Hide speedometer when not in a vehicle

                        // Firing is disabled on foot as well as in a vehicle, on every tick.
                        Function.Call(Hash.DISABLE_PLAYER_FIRING, true);
                        // Leaving the vehicle while a type 1 belt is buckled plays the unbuckle
                        // sound once, because the flag is cleared in the same step.
                        if (seatBeltType == 1 && isSeatBeltOn)
                        {
                            isSeatBeltOn = false;
                            PlaySound(_seatBeltUnclickSound);
                        }
                        _vehicleEnterTick = 0;
                        _ejectTriggered = false;
                    }
                    // Detect vehicle class (applies in and out of vehicle)
                    Vehicle vehForHealth = playerPed.CurrentVehicle;
                    // Planes count as well as helicopters. Because isInVehicle is tested first,
                    // vehForHealth is never read when the ped is on foot.
                    bool inHeli = isInVehicle && (vehForHealth.ClassType == VehicleClass.Planes || vehForHealth.ClassType == VehicleClass.Helicopters);
                    // This latch hides the vehicle bars once on entry and restores them once on
                    // exit. Visibility changes made while flying are therefore not overwritten on
                    // every tick.
                    if (inHeli && !_isHeliBodyBarHidden)
                    {
                        _isHeliBodyBarHidden = true;

                        // === Helicopter: hide bars using original fields ===
                        isFuelBarVisible = false;
                        isFuelIconVisible = false;
                        isEngineVisible = false;
                        isEngineIconVisible = false;
                        isSeatBeltVisible = false;
                        isSeatBeltIconVisible = false;
                        isBodyHealthVisible = false;
                        isBodyHealthIconVisible = false;
                        isLightVisible = false;
                        isLightIconVisible = false;
                        isMainVisible = false;
                    }
                    else if (!inHeli && _isHeliBodyBarHidden)
                    {
                        // The restore sets each listed flag to true, whatever its value was before
                        // entering the aircraft.
                        _isHeliBodyBarHidden = false;
                        // === Restore original default bar visibility ===
                        isFuelBarVisible = true;
                        isFuelIconVisible = true;
                        isEngineVisible = true;
                        isEngineIconVisible = true;
                        isSeatBeltVisible = true;
                        isSeatBeltIconVisible = true;
                        isBodyHealthVisible = true;
                        isBodyHealthIconVisible = true;
                        isLightVisible = true;
                        isLightIconVisible = true;
                    }

                    // Low-fuel warning & path to nearest station
                    if (isFuelBarVisible && currentVehicleFuel <= 0.15f)
                    {
                        // Warning with hysteresis. At 0.14 fuel, the notification and waypoint
                        // fire once. They stay silent until the fuel rises above 0.15 and then
                        // falls to 0.15 or below again.
                        if (!_lowFuelWarning)
                        {
                            GTA.UI.Notification.Show(LanguageManager.GetsearchstationText());
                            SetWaypointToNearestFuelStation(Game.Player.Character.Position);
                            _lowFuelWarning = true;
                        }
                    }
                    else if (currentVehicleFuel > 0.15f)
                    {
                        // Reset warning once fuel is above 15%
                        _lowFuelWarning = false;
                    }

                    if (isHealthBarVisible && isArmourBarVisible)
                    {
                        // Health and armour are updated only when both bars are visible.
                        UpdateHealthAndArmor(playerPed);
                    }
                    ManagehungerAndthirst();
                    UpdateWeakWalkAnimations();
                    HandleVehicleTransitionForAnimations();
                    // Check if player has exhausted stamina
                    if (runningBarValue <= 0f)
                    {
                        // The stamina and lung exhaustion flags are recomputed on every tick from
                        // the bar values, so refilling a bar above zero clears its flag at once.
                        _playerExhausted = true;
                    }
                    else
                    {
                        _playerExhausted = false;
                    }
                                 // Check if player has exhausted lung
                     if (lungBarValue <= 0f)
                     {
                         _playerExhaustedLung = true;
                     }
                     else
                     {
                         _playerExhaustedLung = false;
                     }


                     // Apply health damage if player is exhausted
                     if (_playerExhausted || _playerExhaustedLung)
                     {
                         // Check if 5 seconds have passed since last health decrease
                         if ((DateTime.Now - _lastHealthDecrease).TotalSeconds >= 5)
                         {
                             // Decrease player health
                             Game.Player.Character.Health = Math.Max(0, Game.Player.Character.Health - 2);
                             // The timestamp changes only when damage is applied. After a long
                             // rested period, the first decrease can therefore happen on the first
                             // exhausted tick. For example, while exhausted, health drops by 2 at
                             // most once every 5 s, and Math.Max keeps it from going below 0.
                             _lastHealthDecrease = DateTime.Now; // Update last decrease time
                             
                             // When both stamina and lung are exhausted, both notifications are
                             // shown, but health still drops by only 2.
                             if (_playerExhausted)
                             {
                                 ShowNotification(LanguageManager.GetYoutiredout());
                             }
                             
                             if (_playerExhaustedLung)
                             {
                                 ShowNotification(LanguageManager.GetYoutiredbreath());
                             }
                             
                             // If health is 0, kill the player and reset stamina and lung capacity
                             if (Game.Player.Character.Health <= 0)
                             {
                                 // After the kill, both bars are reset to full and the flags
                                 // cleared, so exhaustion damage does not resume on the next tick.
                                 Game.Player.Character.Kill();
                                 runningBarValue = 1;
                                 lungBarValue = 1f;
                                 _playerExhausted = false; // Reset exhaustion state
                                 _playerExhaustedLung = false; // Reset exhaustion state
                             }
                         }
                     }
                    // Stress is updated before its input effects and the HUD draw, so both use
                    // this tick's stress value.
                    UpdateStress();
                
                // Handle stress effects on input (must be called every tick for proper input blocking)
                if (isStressBarVisible)
                {
                    // Runs only while the stress bar is visible. When the bar is hidden, no stress
                    // input effects are applied.
                    HandleStressEffects();
                }

                if (isHudVisible)
                {
                    // The HUD is drawn after all state updates in the tick, so it shows this
                    // tick's values. It is skipped whenever a menu has hidden the HUD.
                    DrawUI(playerPed.Heading);
                }
                // Elementos con collision que toca recolocar
                string[] stoveNames =
                {
                    LanguageManager.GetstoveHash1(), LanguageManager.GetstoveHash1vp(), 
                    LanguageManager.GetstoveHash2(), LanguageManager.GetnewVehicle_StoveHash2(),
                    LanguageManager.GetstoveHash3(), LanguageManager.GetstoveHash3vp(),
                    LanguageManager.GetstoveHash4(), LanguageManager.GetstoveHash4vp(),
                    LanguageManager.GetstoveHash5(), LanguageManager.GetstoveHash5vp(), 
                    LanguageManager.GetstoveHash6(), LanguageManager.GetstoveHash6vp()
                };
                foreach (string name in stoveNames)
                {
                    // Each of the twelve names is hashed, and the closest matching prop within 50
                    // m is unfrozen on every tick. Only the closest prop of each model is
                    // affected.
                    int hash = Game.GenerateHash(name);
                    Prop stove = World.GetClosestProp(Game.Player.Character.Position, 50f, (Model)hash);
                    if (stove != null && stove.Exists())
                    {
                        stove.IsPositionFrozen = false;
                    }
                }
                }
            }
      
            catch (Exception)
            {
            }
        }
    }
