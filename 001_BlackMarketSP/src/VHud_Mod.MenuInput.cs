/*
 * Draws and handles input for the charging, refuel, shop, pharmacy and bank menus, all through
 * native draw calls and cursor positions given as 0–1 screen fractions. The methods share
 * partial-class state such as isChargingMenuOpen, chargeUnits, isCharging, fuelUnits,
 * isFuelFilling and the player's money. Input is read with just-pressed checks and the charge
 * timer advances by frame time, so these methods only behave as intended when called every frame
 * while a menu is open. A purchase takes the money, calls SaveCash, sets a busy flag and removes
 * player control. DrawChargingMenu later stores the new charge and gives control back once its
 * timer runs out. Every hit test goes through IsPointInRect, which takes left, top, right and
 * bottom edges.
 */
using GTA;
using GTA.Math;
using GTA.Native;
using GTA.UI;
using System;
using System.Drawing;

#pragma warning disable
#pragma warning restore CS8602, CS8604

public partial class VHud_Mod : Script
{
    /// <summary>
    /// Drawing and the charging timer share this method, so it must run every frame while isChargingMenuOpen is
    /// set.
    /// </summary>
    private void DrawChargingMenu()
    {
        if (!isChargingMenuOpen) return;
        // Returning here also skips the timer further down, so a running charge does not advance
        // while the vehicle is missing, gone or not electric.
        if (chargerVehicle == null || !chargerVehicle.Exists() || !IsElectricVehicle(chargerVehicle)) return;

        Vehicle chargingVeh = chargerVehicle;
        // A vehicle with no entry in batteryLevels is treated as fully charged.
        float currentCharge = batteryLevels.ContainsKey(chargingVeh.Handle) ? batteryLevels[chargingVeh.Handle] : 1f;
        // Each unit adds 5% of capacity, so chargeUnits 4 adds 0.2. The result is capped at full.
        float chargePerUnit = chargeUnits * 0.05f;
        float newCharge = Math.Min(currentCharge + chargePerUnit, 1f);
        // One unit of money per charge unit, the same price HandleChargingMenuInput and
        // HandleChargingMenuMouseInput charge on purchase.
        int costThisAmount = chargeUnits;

        // The layout is in normalised screen units, with the panel centred at (0.88, 0.5). The
        // button geometry below matches the hit box in HandleChargingMenuMouseInput, so the two
        // must change together.
        float menuWidth = 0.16f;
        float menuHeight = 0.355f;
        float innerX = 0.88f;
        float innerY = 0.5f;

        // Outer panel background
        Function.Call(Hash.DRAW_RECT, innerX, innerY, menuWidth + 0.01f, menuHeight + 0.02f, 120, 120, 120, 80, false);

        // Panel background
        if (Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, sollatix.bct.q()))
        {
            Function.Call(Hash.DRAW_SPRITE, sollatix.bct.q(), sollatix.bct.bD(), innerX, innerY, menuWidth, menuHeight, 0f, 255, 255, 255, 255);
        }
        else
        {
            // The texture request is repeated each frame until the dictionary loads, and a dark
            // rectangle is drawn in place of the sprite meanwhile.
            Function.Call(Hash.REQUEST_STREAMED_TEXTURE_DICT, sollatix.bct.q(), false);
            Function.Call(Hash.DRAW_RECT, innerX, innerY, menuWidth, menuHeight, 0, 0, 0, 200, false);
        }

        // Header
        float headerHeight = 0.047f;
        // The header centre is the panel top plus half the header height: 0.5 - 0.1775 + 0.0235 +
        // 0.0005 = 0.3465.
        Function.Call(Hash.DRAW_SPRITE, sollatix.bct.k(), sollatix.bct.aHM(), innerX + 0.0003f, innerY - menuHeight / 2 + headerHeight / 2 + 0.0005f, menuWidth, headerHeight, 0f, 255, 255, 255, 255);

        // Vertical bar
        float barWidth = 0.02f;
        float barHeight = 0.15f;
        float barX = innerX - 0.04f;
        float barY = innerY;
        Function.Call(Hash.DRAW_RECT, barX, barY, barWidth, barHeight, 50, 50, 50, 200, false);
        // The fill grows upward from a fixed bottom edge at barY + 0.075. With charge 0.5 the fill
        // is 0.075 tall and centred at barY + 0.0375.
        float barFill = barHeight * currentCharge;
        Function.Call(Hash.DRAW_RECT, barX, barY + (barHeight / 2f - barFill / 2f), barWidth, barFill, 0, 128, 255, 255, false);
        if (chargeUnits > 0)
        {
            // Only the part actually added is drawn, so the preview is shorter than chargeUnits *
            // 0.05 when the cap at full cuts it off.
            float newFill = barHeight * (newCharge - currentCharge);
            // The purchase preview is stacked directly above the current fill at alpha 150. With
            // charge 0.5 and chargeUnits 4 it is 0.03 tall and centred at barY - 0.015.
            Function.Call(Hash.DRAW_RECT, barX, barY + (barHeight / 2f - (barFill + newFill / 2f)), barWidth, newFill, 0, 128, 255, 150, false);
        }

        // Texts
        DrawText(sollatix.bct.aHi(), new PointF((innerX - 0.01f) * 1280, (innerY - 0.06f) * 720), 0.3f, System.Drawing.Color.White);
        // DrawText takes positions in a 1280x720 pixel space, so normalised values are scaled. For
        // example, innerX - 0.01 = 0.87 gives x 1113.6.
        string amountText = string.Format(sollatix.bct.aHm(), chargeUnits);
        DrawText(amountText, new PointF((innerX - 0.01f) * 1280, (innerY - 0.03f) * 720), 0.4f, System.Drawing.Color.White);
        DrawText(sollatix.bct.agz(), new PointF((innerX - 0.01f) * 1280, (innerY + 0.01f) * 720), 0.3f, System.Drawing.Color.White);
        DrawText(string.Format(sollatix.bct.aHc(), costThisAmount), new PointF((innerX - 0.01f) * 1280, (innerY + 0.04f) * 720), 0.4f, System.Drawing.Color.White);

        float btnWidth = 0.1f;
        float btnHeight = 0.04f;
        float btnX = innerX;
        // The button centre is 0.5 + 0.1775 - 0.02 - 0.015 = 0.6425, which puts its bottom edge at
        // 0.6625, just inside the panel bottom at 0.6775.
        float btnY = innerY + (menuHeight / 2) - (btnHeight / 2) - 0.015f;
        // GET_CONTROL_NORMAL on CursorX and CursorY gives the cursor as a 0–1 screen fraction, the
        // same units as the DRAW_RECT layout, so no conversion is needed.
        float mouseX = Function.Call<float>(Hash.GET_CONTROL_NORMAL, 0, (int)GTA.Control.CursorX);
        float mouseY = Function.Call<float>(Hash.GET_CONTROL_NORMAL, 0, (int)GTA.Control.CursorY);
        float btnLeft = btnX - btnWidth / 2, btnRight = btnX + btnWidth / 2, btnTop = btnY - btnHeight / 2, btnBottom = btnY + btnHeight / 2;
        bool isHovered = IsPointInRect(mouseX, mouseY, btnLeft, btnTop, btnRight, btnBottom);
        // Hovering only changes the button colour here. The click itself is handled by
        // HandleChargingMenuMouseInput.
        System.Drawing.Color btnColor = isHovered ? System.Drawing.Color.FromArgb(200, 255, 255, 255) : System.Drawing.Color.FromArgb(200, 100, 100, 100);
        Function.Call(Hash.DRAW_RECT, btnX, btnY, btnWidth, btnHeight, btnColor.R, btnColor.G, btnColor.B, btnColor.A, false);
        DrawText(sollatix.bct.aHN(), new PointF((btnX) * 1280, btnY * 720 - 9), 0.3f, System.Drawing.Color.Black, true);

        if (isCharging)
        {
            // The wait is 2 seconds per unit, measured in the frame-time seconds added to chargeElapsed. chargeUnits
            // 4 takes 8 seconds.
            float displayAmount = chargeUnits * 2f;
            // Game.LastFrameTime is the seconds since the previous frame, so the timer only
            // advances on frames where this method runs.
            chargeElapsed += Game.LastFrameTime;
            DrawProgressBar(new Vector2(0.5f, 0.8f), 0.2f, 0.037f, chargeElapsed, displayAmount,
                System.Drawing.Color.FromArgb(150, 0, 0, 0), System.Drawing.Color.DodgerBlue, sollatix.bct.aHn());

            if (chargeElapsed >= displayAmount)
            {
                // newCharge is recomputed from batteryLevels every frame, so the stored value only changes
                // here, once the timer completes. The reset below re-arms the menu and returns
                // control taken on purchase.
                batteryLevels[chargingVeh.Handle] = newCharge;
                isCharging = false;
                isChargingMenuOpen = false;
                chargeUnits = 0;
                chargeElapsed = 0f;
                Game.Player.CanControlCharacter = true;
            }
        }
    }

    /// <summary>
    /// Keyboard and controller side of the charging menu. PhoneUp and PhoneDown change chargeUnits,
    /// PhoneCancel closes the menu, and FrontendAccept pays and starts the timed charge.
    /// </summary>
    private void HandleChargingMenuInput()
    {
        if (!isChargingMenuOpen) return;
        // The menu closes itself when isChargerAttached is false or no vehicle is set.
        if (!isChargerAttached || chargerVehicle == null) { isChargingMenuOpen = false; return; }

        // The phone control is disabled every frame the menu is open, so pressing the phone
        // buttons read here does not also act as the normal phone control.
        Function.Call(Hash.DISABLE_CONTROL_ACTION, 0, (int)GTA.Control.Phone, true);
        // Once paid, the amount is fixed until DrawChargingMenu finishes the charge.
        if (isCharging) return;

        // Just-pressed checks give one step per press, not one per frame held.
        if (Game.IsControlJustPressed(Control.PhoneUp))
        {
            chargeUnits++;
            float currentCharge = batteryLevels.ContainsKey(chargerVehicle.Handle) ? batteryLevels[chargerVehicle.Handle] : 1f;
            // Stepping up is undone when it would push past full. At 0.9 charge, chargeUnits 2 reaches 1.0
            // and is allowed, while chargeUnits 3 is rejected.
            if (chargeUnits * 0.05f + currentCharge > 1f) chargeUnits--;
        }
        else if (Game.IsControlJustPressed(Control.PhoneDown) && chargeUnits > 0)
        {
            // The chargeUnits > 0 check above keeps the count from going below zero.
            chargeUnits--;
        }

        // Cancel is checked before accept. If both happen on the same frame, chargeUnits is
        // already 0 and nothing is bought.
        if (Game.IsControlJustPressed(Control.PhoneCancel)) { isChargingMenuOpen = false; chargeUnits = 0; }
        if (Game.IsControlJustPressed(Control.FrontendAccept) && chargeUnits > 0)
        {
            int costThisAmount = chargeUnits;
            if (Game.Player.Money >= costThisAmount)
            {
                Game.Player.Money -= costThisAmount;
                // The reduced money is saved at once, before the charge finishes.
                SaveCash();
                isCharging = true;
                Game.Player.CanControlCharacter = false;
            }
            else
            {
                // When the player cannot pay, the selection is reset to 0 instead of being kept.
                GTA.UI.Notification.Show(sollatix.bct.abr());
                chargeUnits = 0;
            }
        }
    }

    /// <summary>
    /// All edges are inclusive. Callers pass edges rather than a centre and size, so they convert
    /// centre/size rectangles first.
    /// </summary>
    private bool IsPointInRect(float px, float py, float left, float top, float right, float bottom)
    {
        return px >= left && px <= right && py >= top && py <= bottom;
    }

    /// <summary>
    /// FrontendY starts checkout, and this method itself checks no menu-open flag.
    /// </summary>
    private void HandleControllerShopInput()
    {
        if (Game.IsControlJustPressed(GTA.Control.FrontendY))
        {
            ProcessCheckout();
        }
    }

    private void HandleShopMenuMouseInput()
    {
        if (!isShopMenuOpen) return;

        float mouseX = Function.Call<float>(Hash.GET_CONTROL_NORMAL, 0, (int)GTA.Control.CursorX);
        float mouseY = Function.Call<float>(Hash.GET_CONTROL_NORMAL, 0, (int)GTA.Control.CursorY);
        // IS_DISABLED_CONTROL_JUST_PRESSED reports the Attack press even while that control is
        // disabled, so clicks are seen over the menu.
        bool leftClick = Function.Call<bool>(Hash.IS_DISABLED_CONTROL_JUST_PRESSED, 0, (int)GTA.Control.Attack);

        // The button rectangle is built in 1280x720 pixels from the grid layout. With fishMarketSlotSize.Width
        // 50, offsetX is 10 + 310 + 5 + 225 + 10 = 560.
        int offsetX = 10 + (6 * shop_menu_buy_ChildSize.Width + 10) + 5 + 225 + 10;
        // Four slot rows spaced 2 pixels apart, plus fixed 50- and 20-pixel margins. With a slot
        // height of 50 this gives 50 + 208 + 20 = 278.
        int offsetY = 50 + 4 * (shop_menu_buy_ChildSize.Height + 2) + 20;
        int btnW = 205;
        // The checkout button's left edge sits 10 pixels inside the right end of the layout, minus
        // its 205-pixel width. Its top edge is 60 pixels above offsetY.
        int checkoutX = shop_menu_buy_pos.X + offsetX - 10 - btnW;
        int checkoutY = shop_menu_buy_pos.Y + offsetY - 60;

        float btnX = checkoutX / 1280.0f;
        float btnY = checkoutY / 720.0f;
        // Despite their names, btnWidth and btnHeight hold the right and bottom edges, 205 and 30
        // pixels from the top-left. Dividing by 1280 and 720 turns them into screen fractions for
        // IsPointInRect.
        float btnWidth = (checkoutX + btnW) / 1280.0f;
        float btnHeight = (checkoutY + 30) / 720.0f;

        if (leftClick && IsPointInRect(mouseX, mouseY, btnX, btnY, btnWidth, btnHeight))
        {
            ProcessCheckout();
        }

        // Controller checkout also works from here, independent of the cursor position.
        if (Game.IsControlJustPressed(Control.FrontendY))
        {
            ProcessCheckout();
        }
    }

    /// <summary>
    /// Controller path for pharmacy checkout. Like HandleControllerShopInput, it checks no
    /// menu-open flag itself.
    /// </summary>
    private void HandleControllerPharmacyInput()
    {
        if (Game.IsControlJustPressed(Control.FrontendY))
        {
            ProcessCheckout();
        }
    }

    private void HandlePharmacyMenuMouseInput()
    {
        if (!isPharmacyMenuOpen) return;

        float mouseX = Function.Call<float>(Hash.GET_CONTROL_NORMAL, 0, (int)GTA.Control.CursorX);
        float mouseY = Function.Call<float>(Hash.GET_CONTROL_NORMAL, 0, (int)GTA.Control.CursorY);
        bool leftClick = Function.Call<bool>(Hash.IS_DISABLED_CONTROL_JUST_PRESSED, 0, (int)GTA.Control.Attack);

        // The pharmacy grid uses four columns and a 6-pixel term. With a slot width of 50 the
        // result is 10 + 206 + 5 + 225 + 10 = 456.
        int offsetX = 10 + (4 * pharmacy_menu_ChildSize.Width + 6) + 5 + 225 + 10;
        int offsetY = 50 + 4 * (pharmacy_menu_ChildSize.Height + 2) + 20;
        int btnW = 205;
        int checkoutX = pharmacy_menu_pos.X + offsetX - 10 - btnW;
        int checkoutY = pharmacy_menu_pos.Y + offsetY - 60;

        float btnX = checkoutX / 1280.0f;
        float btnY = checkoutY / 720.0f;
        float btnWidth = (checkoutX + btnW) / 1280.0f;
        // As in the shop handler, these two values are the right and bottom edges of the button,
        // not its size.
        float btnHeight = (checkoutY + 30) / 720.0f;

        if (leftClick && IsPointInRect(mouseX, mouseY, btnX, btnY, btnWidth, btnHeight))
        {
            ProcessCheckout();
        }
    }

    /// <summary>
    /// Mouse input for the refuel menu: a fuel purchase button and a separate repair-kit button.
    /// </summary>
    private void HandleRefuelMenuMouseInput()
    {
        if (!isFuelMenuOpen) return;

        float mouseX = Function.Call<float>(Hash.GET_CONTROL_NORMAL, 0, (int)GTA.Control.CursorX);
        float mouseY = Function.Call<float>(Hash.GET_CONTROL_NORMAL, 0, (int)GTA.Control.CursorY);
        bool leftClick = Function.Call<bool>(Hash.IS_DISABLED_CONTROL_JUST_PRESSED, 0, (int)GTA.Control.Attack);

        float arrowX = 0.88f;
        float menuY = 0.355f;
        float btnWidth = 0.1f;
        float btnHeight = 0.04f;
        // Uses the same button geometry as the charging menu: centred at (0.88, 0.6425), 0.1 wide
        // and 0.04 tall.
        float btnY = 0.5f + menuY / 2 - btnHeight / 2 - 0.015f;
        float btnX = arrowX;
        float btnLeft = btnX - btnWidth / 2, btnTop = btnY - btnHeight / 2, btnRight = btnX + btnWidth / 2, btnBottom = btnY + btnHeight / 2;

        // isFuelFilling blocks a second purchase while a fill is running, and at least one fuel
        // unit must be selected.
        if (!isFuelFilling && leftClick && IsPointInRect(mouseX, mouseY, btnLeft, btnTop, btnRight, btnBottom) && fuelUnits > 0)
        {
            // Fuel costs 5 per unit, so 4 units cost 20.
            int totalCost = fuelUnits * 5;
            if (Game.Player.Money >= totalCost)
            {
                Game.Player.Money -= totalCost;
                SaveCash();
                isFuelFilling = true;
                Game.Player.CanControlCharacter = false;
            }
            else
            {
                GTA.UI.Notification.Show(sollatix.bct.abr());
                // When the player cannot pay, the fuel selection is cleared, as in the charging
                // menu.
                fuelUnits = 0;
            }
        }

        // The repair-kit button's centre and size come from repairKitButtonX, repairKitButtonY, repairKitButtonWidth and repairKitButtonHeight. It is tested on
        // every left click, independent of the refuel button.
        if (leftClick)
        {
            float repairBtnLeft = repairKitButtonX - repairKitButtonWidth / 2;
            float repairBtnRight = repairKitButtonX + repairKitButtonWidth / 2;
            float repairBtnTop = repairKitButtonY - repairKitButtonHeight / 2;
            float repairBtnBottom = repairKitButtonY + repairKitButtonHeight / 2;
            if (mouseX >= repairBtnLeft && mouseX <= repairBtnRight && mouseY >= repairBtnTop && mouseY <= repairBtnBottom)
            {
                // The repair kit costs a fixed 100 and gives one item.
                int repairCost = 100;
                if (Game.Player.Money >= repairCost)
                {
                    Game.Player.Money -= repairCost;
                    if (playerInventory != null)
                    {
                        playerInventory.AddItem(sollatix.bct.vO(), 1);
                        // Saving under lastPlayerSection and then reloading refreshes the loaded
                        // inventory so it includes the new kit.
                        SaveInventory(lastPlayerSection);
                        LoadInventoryItems();
                        GTA.UI.Notification.Show(sollatix.bct.aHO());
                    }
                    else
                    {
                        GTA.UI.Notification.Show(sollatix.bct.aHo());
                    }
                }
                else
                {
                    GTA.UI.Notification.Show(sollatix.bct.abr());
                }
            }
        }
    }

    private void HandlemRefuelMenuMouseInput()
    {
        // Same refuel purchase as HandleRefuelMenuMouseInput but gated on isMethanolMenuOpen, with no repair-kit
        // button. It still starts the refuel through isFuelFilling.
        if (!isMethanolMenuOpen) return;

        float mouseX = Function.Call<float>(Hash.GET_CONTROL_NORMAL, 0, (int)GTA.Control.CursorX);
        float mouseY = Function.Call<float>(Hash.GET_CONTROL_NORMAL, 0, (int)GTA.Control.CursorY);
        bool leftClick = Function.Call<bool>(Hash.IS_DISABLED_CONTROL_JUST_PRESSED, 0, (int)GTA.Control.Attack);

        float arrowX = 0.88f;
        float menuY = 0.355f;
        float btnWidth = 0.1f;
        float btnHeight = 0.04f;
        float btnY = 0.5f + menuY / 2 - btnHeight / 2 - 0.015f;
        float btnX = arrowX;
        float btnLeft = btnX - btnWidth / 2, btnTop = btnY - btnHeight / 2, btnRight = btnX + btnWidth / 2, btnBottom = btnY + btnHeight / 2;

        if (!isFuelFilling && leftClick && IsPointInRect(mouseX, mouseY, btnLeft, btnTop, btnRight, btnBottom) && fuelUnits > 0)
        {
            // Same 5-per-unit fuel price as the regular refuel menu.
            int totalCost = fuelUnits * 5;
            if (Game.Player.Money >= totalCost)
            {
                Game.Player.Money -= totalCost;
                SaveCash();
                isFuelFilling = true;
                Game.Player.CanControlCharacter = false;
            }
            else
            {
                GTA.UI.Notification.Show(sollatix.bct.abr());
                fuelUnits = 0;
            }
        }
    }

    /// <summary>
    /// Mouse side of the charging purchase. It pays with the same rule as the FrontendAccept path
    /// in HandleChargingMenuInput.
    /// </summary>
    private void HandleChargingMenuMouseInput()
    {
        if (!isChargingMenuOpen) return;

        float mouseX = Function.Call<float>(Hash.GET_CONTROL_NORMAL, 0, (int)GTA.Control.CursorX);
        float mouseY = Function.Call<float>(Hash.GET_CONTROL_NORMAL, 0, (int)GTA.Control.CursorY);
        bool leftClick = Function.Call<bool>(Hash.IS_DISABLED_CONTROL_JUST_PRESSED, 0, (int)GTA.Control.Attack);

        float arrowX = 0.88f;
        float menuY = 0.355f;
        float btnWidth = 0.1f;
        float btnHeight = 0.04f;
        float btnY = 0.5f + menuY / 2 - btnHeight / 2 - 0.015f;
        float btnX = arrowX;
        // These edges match the button DrawChargingMenu draws, centred at (0.88, 0.6425), so the
        // hover highlight and the click area line up.
        float btnLeft = btnX - btnWidth / 2, btnTop = btnY - btnHeight / 2, btnRight = btnX + btnWidth / 2, btnBottom = btnY + btnHeight / 2;

        // isCharging blocks a second purchase while the timer runs, and nothing happens with zero
        // units selected.
        if (!isCharging && leftClick && IsPointInRect(mouseX, mouseY, btnLeft, btnTop, btnRight, btnBottom) && chargeUnits > 0)
        {
            int costThisAmount = chargeUnits;
            if (Game.Player.Money >= costThisAmount)
            {
                Game.Player.Money -= costThisAmount;
                SaveCash();
                isCharging = true;
                Game.Player.CanControlCharacter = false;
            }
            else
            {
                GTA.UI.Notification.Show(sollatix.bct.abr());
                chargeUnits = 0;
            }
        }
    }

    /// <summary>
    /// The effect is started only when not already running, so it is not restarted every frame. The
    /// true argument plays it looped.
    /// </summary>
    private void DrawFullbankscreenOverlay()
    {
        // Start the looped screen effect and draw a faint fullscreen tint
        if (!Function.Call<bool>(Hash.ANIMPOSTFX_IS_RUNNING, sollatix.bct.lG()))
        {
            Function.Call(Hash.ANIMPOSTFX_PLAY, sollatix.bct.lG(), 0, true);
        }
        // A full-screen black rectangle at alpha 10 adds a faint darkening on top of the effect.
        Function.Call(Hash.DRAW_RECT, 0.5f, 0.5f, 1.0f, 1.0f, 0, 0, 0, 10);
    }

    /// <summary>
    /// Registers a fresh headshot of the player ped and stores its texture dictionary name for
    /// DrawBankMenu. A headshotHandle of -1 means no headshot is registered.
    /// </summary>
    private void RegisterPlayerHeadshot()
    {
        Ped player = Game.Player.Character;
        if (player == null || !player.Exists()) return;

        if (headshotHandle != -1)
        {
            // Any earlier registration is released before a new one is made, so only one handle is
            // held at a time.
            Function.Call(Hash.UNREGISTER_PEDHEADSHOT, headshotHandle);
            headshotHandle = -1;
        }

        headshotHandle = Function.Call<int>(Hash.REGISTER_PEDHEADSHOT, player.Handle);

        int timeoutMs = 10000;
        // Polls every 50 ms for at most 10 000 ms, which is 200 checks. Script.Wait pauses this
        // script between checks, so the call can take up to ten seconds to return.
        while (!Function.Call<bool>(Hash.IS_PEDHEADSHOT_READY, headshotHandle) && timeoutMs > 0)
        {
            Script.Wait(50);
            timeoutMs -= 50;
        }

        // If the headshot never became valid, headshotTextureDict falls back to sollatix.bct.A().
        if (Function.Call<bool>(Hash.IS_PEDHEADSHOT_VALID, headshotHandle))
        {
            // DrawBankMenu uses this string as both the dictionary and the texture name.
            headshotTextureDict = Function.Call<string>(Hash.GET_PEDHEADSHOT_TXD_STRING, headshotHandle);
        }
        else
        {
            headshotTextureDict = sollatix.bct.A();
        }
    }

    /// <summary>
    /// Draws the bank card: panel, header strip, current name and balance, a headshot, and a 3x2
    /// grid of options with hover colours. Clicks on the options are not handled here.
    /// </summary>
    private void DrawBankMenu()
    {
        if (!isBankMenuOpen) return;

        // The overlay is drawn first so every later element lies above the tint.
        DrawFullbankscreenOverlay();

        if (Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, sollatix.bct.q()))
        {
            Function.Call(Hash.DRAW_SPRITE, sollatix.bct.q(), sollatix.bct.bD(), 0.5f, 0.5f, 0.35f, 0.45f, 0f, 255, 255, 255, 255);
        }
        else
        {
            Function.Call(Hash.REQUEST_STREAMED_TEXTURE_DICT, sollatix.bct.q(), false);
            Function.Call(Hash.DRAW_RECT, 0.5f, 0.5f, 0.35f, 0.45f, 0, 0, 0, 200, false);
        }

        float headshotSize = 0.05f;
        // The header strip is centred at y 0.3, so its top edge meets the panel top at 0.5 - 0.225
        // = 0.275.
        Function.Call(Hash.DRAW_SPRITE, sollatix.bct.q(), sollatix.bct.bD(), 0.5f, 0.275f + headshotSize / 2f, 0.35f, headshotSize, 0f, 255, 255, 255, 255);
        if (Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, sollatix.bct.q()))
        {
            Function.Call(Hash.DRAW_SPRITE, sollatix.bct.q(), sollatix.bct.aHP(), 0.5f, 0.275f + headshotSize / 2f, 0.35f, headshotSize, 0f, 255, 255, 255, 255);
        }
        else
        {
            Function.Call(Hash.REQUEST_STREAMED_TEXTURE_DICT, sollatix.bct.q(), false);
            Function.Call(Hash.DRAW_RECT, 0.5f, 0.275f + headshotSize / 2f, 0.35f, headshotSize, 255, 255, 255, 255, false);
        }

        // Current ped name & funds (black text on card)
        DrawText(sollatix.bct.aHp(), new System.Drawing.PointF(425f, 205f), 0.4f, System.Drawing.Color.Black);
        string currentName = GetCurrentPedDisplayName();
        string currentNameLabel = sollatix.bct.aHQ() + currentName + sollatix.bct.OC();
        // The balance shown comes from bankBalance, not from Game.Player.Money.
        string currentFunds = string.Format(sollatix.bct.aHq(), bankBalance);
        // These positions are in 1280x720 pixels, as with every DrawText call in this file.
        DrawText(currentNameLabel, new System.Drawing.PointF(668f, 203f), 0.25f, System.Drawing.Color.Black);
        DrawText(currentFunds, new System.Drawing.PointF(668f, 214f), 0.28f, System.Drawing.Color.DarkGreen);

        // Player headshot
        if (!string.IsNullOrEmpty(headshotTextureDict))
        {
            if (!Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, headshotTextureDict))
            {
                Function.Call(Hash.REQUEST_STREAMED_TEXTURE_DICT, headshotTextureDict, false);
                // Returning here also skips the option grid for this frame, so the grid appears
                // only once the headshot dictionary is loaded.
                return;
            }
            else if (Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, headshotTextureDict))
            {
                float headshotX = 0.615f;
                float headshotY = 0.275f + headshotSize / 2f;
                float headshotW = headshotSize - 0.02f;
                float headshotH = headshotSize;
                // A black rectangle 0.005 wider and 0.004 taller sits behind the sprite as a
                // border. The headshot is 0.03 wide, centred at x 0.6575 and y 0.3.
                Function.Call(Hash.DRAW_RECT, headshotX + 0.0425f, headshotY, headshotW + 0.005f, headshotH + 0.004f, 0, 0, 0, 255, false);
                Function.Call(Hash.DRAW_SPRITE, headshotTextureDict, headshotTextureDict,
                    headshotX + 0.0425f, headshotY, headshotW, headshotH, 0f, 255, 255, 255, 255);
            }
        }
        else if (Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, sollatix.bct.aHR()))
        {
            // Unmatched player sections keep sollatix.bct.A(). Drawing is skipped when the chosen name
            // is null or empty.
            string transferPlayerSection = GetCurrentPlayerSection();
            string photoDictName = sollatix.bct.A();
            if (transferPlayerSection == sollatix.bct.aQ()) photoDictName = sollatix.bct.aHr();
            else if (transferPlayerSection == sollatix.bct.aR()) photoDictName = sollatix.bct.aHS();
            else if (transferPlayerSection == sollatix.bct.aS()) photoDictName = sollatix.bct.aHs();

            if (!string.IsNullOrEmpty(photoDictName))
            {
                float headshotX = 0.615f;
                float headshotY = 0.275f + headshotSize / 2f;
                float headshotW = headshotSize - 0.02f;
                float headshotH = headshotSize;
                Function.Call(Hash.DRAW_RECT, headshotX + 0.0425f, headshotY, headshotW + 0.005f, headshotH + 0.004f, 0, 0, 0, 255, false);
                Function.Call(Hash.DRAW_SPRITE, sollatix.bct.aHR(), photoDictName,
                    headshotX + 0.0425f, headshotY, headshotW, headshotH, 0f, 255, 255, 255, 255);
            }
        }
        else
        {
            Function.Call(Hash.REQUEST_STREAMED_TEXTURE_DICT, sollatix.bct.aHR(), false);
        }

        // Menu options
        string toggleText = hasBankBlueprint ? sollatix.bct.aHt() : sollatix.bct.aHT();
        // Six labels in a fixed order. Index 2 is the blueprint toggle, whose text depends on
        // hasBankBlueprint.
        string[] bankOptions = { sollatix.bct.aHU(), sollatix.bct.aHu(), toggleText, sollatix.bct.agL(), sollatix.bct.aHV(), sollatix.bct.aHv() };
        float menuX = 0.423f;
        float menuY = 0.425f;

        float mouseX = Function.Call<float>(Hash.GET_CONTROL_NORMAL, 0, (int)GTA.Control.CursorX);
        float mouseY = Function.Call<float>(Hash.GET_CONTROL_NORMAL, 0, (int)GTA.Control.CursorY);

        for (int row = 0; row < 3; row++)
        {
            for (int col = 0; col < 2; col++)
            {
                // Options fill row by row. For example, row 1, column 1 gives idx 3, centred at
                // (0.573, 0.505).
                int idx = row * 2 + col;
                // This guard ends a row early if fewer than six labels are given.
                if (idx >= bankOptions.Length) break;
                float optionX = menuX + col * 0.15f;
                float optionY = menuY + row * 0.08f;
                // The hover box matches the 0.12 by 0.05 rectangle drawn for each option.
                float oL = optionX - 0.06f, oR = optionX + 0.06f, oT = optionY - 0.025f, oB = optionY + 0.025f;
                bool mouseOver = IsPointInRect(mouseX, mouseY, oL, oT, oR, oB);
                // The toggle shows grey whenever hasBankBlueprint is set, ignoring hover.
                System.Drawing.Color optionBgColor = (idx == 2 && hasBankBlueprint) ? System.Drawing.Color.Gray : (mouseOver ? bankButtonHoverColor : bankButtonColor);
                Function.Call(Hash.DRAW_RECT, optionX, optionY, 0.12f, 0.05f, optionBgColor.R, optionBgColor.G, optionBgColor.B, optionBgColor.A, false);
                // The label is drawn 10 pixels above the option centre, in the 1280x720 pixel
                // space.
                DrawText(bankOptions[idx], new System.Drawing.PointF(optionX * 1280f, optionY * 720f - 10f), 0.3f, bankButtonTextColor, true);
            }
        }
    }
}
