/*
 * Runs a shop checkout and two timed refuel menus in a GTA V script. ProcessCheckout buys each
 * cart entry up to what free inventory space and money allow, reports the results, saves and
 * reloads the inventory, and empties the cart. Each refuel menu pairs an input handler with a
 * per-frame draw method. The handler changes fuelUnits and charges the player on accept by setting
 * isFuelFilling. The draw method then advances fuelFillElapsed and, after fuelUnits × 2 seconds,
 * adds the fuel to fuelLevels (keyed by vehicle handle) and closes the menu. Both menus share
 * fuelUnits, isFuelFilling, fuelFillElapsed and nozzleVehicle, so a fill finishes only while its
 * draw method keeps being called.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Xml.XPath;
using GTA;
using GTA.Math;
using GTA.Native;
using GTA.UI;
using NativeUI;

public partial class VHud_Mod : Script
{
    // Process checkout basket purchases
    private void ProcessCheckout()
    {
        // currentSize is a local running total that grows as items are added, so later cart
        // entries see the space used by earlier ones.
        float maxSize = MaxInventorySize;
        float currentSize = playerInventory.GetTotalSize();
        // currentMoney is a local copy reduced alongside each deduction, so later entries are
        // limited by the cash that is left.
        int currentMoney = GetPlayerMoney();
        int totalPurchaseCost = 0;
        // Collects the unbought quantity of each item for the notifications shown after the loop.
        List<(string Item, int Requested)> remainedItems = new List<(string, int)>();

        // This iterates a copy, so changes to checkoutCart while the loop runs can't break the enumerator.
        foreach (var kvp in checkoutCart.ToList())
        {
            string item = kvp.Key;
            int requestedQty = kvp.Value;

            // Items without a price are skipped: nothing is bought, nothing is reported as
            // remaining, and they are still dropped when the cart is cleared.
            if (ItemDatabase.ItemPrices.TryGetValue(item, out int prezzoUnitario))
            {
                // A cart unit is a pack of multiplier items, priced per pack; sizeOfRequest is the
                // size of one pack, and items missing from ItemSizes count as size 0.
                int multiplier = ItemDatabase.ItemMultipliers.ContainsKey(item) ? ItemDatabase.ItemMultipliers[item] : 1;
                float unitSize = ItemSizes.ContainsKey(item) ? ItemSizes[item] : 0.0f;
                float sizeOfRequest = multiplier * unitSize;

                // Counts whole packs that fit in the free space, rounded down; zero-size packs are
                // not limited by space. Example: maxSize 100, currentSize 90, multiplier 5,
                // unitSize 0.5 gives sizeOfRequest 2.5 and maxBySpace 4.
                int maxBySpace = sizeOfRequest > 0 ? (int)Math.Floor((maxSize - currentSize) / sizeOfRequest) : int.MaxValue;
                // Integer division rounds down: 130 money at a price of 40 allows 3 packs.
                int maxByMoney = currentMoney / prezzoUnitario;
                // Takes the smallest of the three limits; with 6 requested, 4 by space and 3 by
                // money, 3 packs are bought.
                int possibleQty = Math.Min(requestedQty, Math.Min(maxBySpace, maxByMoney));

                if (possibleQty > 0)
                {
                    // The inventory stores single items, so packs are multiplied out: 3 packs of 5
                    // add 15 items.
                    int itemsToAdd = possibleQty * multiplier;
                    playerInventory.AddItem(item, itemsToAdd);
                    int costOfPurchase = possibleQty * prezzoUnitario;
                    DeductPlayerMoney(costOfPurchase);
                    currentMoney -= costOfPurchase;
                    totalPurchaseCost += costOfPurchase;
                    // Size is counted per single item: 15 items of 0.5 add 7.5, the same as 3
                    // packs of 2.5.
                    currentSize += itemsToAdd * unitSize;

                    // One notification per item actually bought, formatted with the item name and
                    // the pack count.
                    GTA.UI.Notification.Show(string.Format(sollatix.bct.aHE(), item, possibleQty));
                }

                // Whatever the limits cut off is remembered; in the example above, 6 − 3 leaves 3
                // packs.
                int remaining = requestedQty - possibleQty;
                if (remaining > 0)
                {
                    remainedItems.Add((item, remaining));
                }
            }
        }

        // The total notification appears only when something was bought.
        if (totalPurchaseCost > 0)
        {
            GTA.UI.Notification.Show(string.Format(sollatix.bct.aHe(), totalPurchaseCost));
        }

        foreach (var remaining in remainedItems)
        {
            // The format arguments are the count first, then the item name.
            GTA.UI.Notification.Show(string.Format(sollatix.bct.aHF(), remaining.Requested, remaining.Item));
        }

        // This extra message appears only when nothing at all was bought but something was left
        // over. An empty cart, or a cart holding only unpriced items, shows nothing.
        if (remainedItems.Count > 0 && totalPurchaseCost == 0)
        {
            GTA.UI.Notification.Show(sollatix.bct.aHf());
        }

        // The inventory is saved and reloaded after every checkout, even when nothing was bought.
        // Clearing the cart means unbought quantities are not kept for later.
        SaveInventory(lastPlayerSection);
        LoadInventoryItems();
        checkoutCart.Clear();
    }

    /// <summary>
    /// Removes one unit per call, and deletes the entry once its count reaches 0 or below, so no
    /// zero-count entries stay in the cart. An unknown name only produces a notification built
    /// around that name.
    /// </summary>
    private void RemoveFromCheckout(string itemName)
    {
        if (checkoutCart.ContainsKey(itemName))
        {
            checkoutCart[itemName] -= 1;
            if (checkoutCart[itemName] <= 0)
            {
                checkoutCart.Remove(itemName);
            }
        }
        else
        {
            GTA.UI.Notification.Show(sollatix.bct.aHG() + itemName + sollatix.bct.aHg());
        }
    }

    // Helper: Draw small centered button box with label
    private void DrawSmallButton(float centerX, float centerY, float width, float height, System.Drawing.Color backColor, string label)
    {
        // DRAW_RECT takes a centre point and size in normalized 0..1 screen coordinates plus RGBA.
        Function.Call(Hash.DRAW_RECT, centerX, centerY, width, height, backColor.R, backColor.G, backColor.B, backColor.A, false);
        // These text style settings apply to the next text draw, so they are set again before each
        // BEGIN/END text command pair.
        Function.Call(Hash.SET_TEXT_FONT, 0);
        Function.Call(Hash.SET_TEXT_SCALE, 0.3f, 0.3f);
        Function.Call(Hash.SET_TEXT_COLOUR, 255, 255, 255, 255);
        Function.Call(Hash.SET_TEXT_CENTRE, true);
        Function.Call(Hash.SET_TEXT_OUTLINE);
        Function.Call(Hash.BEGIN_TEXT_COMMAND_DISPLAY_TEXT, sollatix.bct.T());
        Function.Call(Hash.ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME, label);
        // Text is positioned by its top edge, so moving up by 0.48 of the box height roughly
        // centres the line: with height 0.025, textY is centerY − 0.012.
        float textY = centerY - height * 0.48f;
        Function.Call(Hash.END_TEXT_COMMAND_DISPLAY_TEXT, centerX, textY);
    }

    // V3: Refuel menu UI logic with mockup dimensions (Widescreen 16:9 Virtual Coords)
    private void DrawRefuelMenu()
    {
        // Both guards return before anything is drawn; electric vehicles get no panel from this
        // method.
        if (!isFuelMenuOpen) return;
        if (nozzleVehicle == null || !nozzleVehicle.Exists() || IsElectricVehicle(nozzleVehicle)) return;

        GTA.Vehicle g = nozzleVehicle;
        // A vehicle with no entry in fuelLevels counts as full. At 1.0 the PhoneUp check never lets fuelUnits
        // rise above 0.
        float h = fuelLevels.ContainsKey(g.Handle) ? fuelLevels[g.Handle] : 1.0f;
        // Each fuelUnits step adds 0.05 of the tank and costs 5. With h 0.6 and fuelUnits 5, j is 0.85 and l
        // is 25.
        float i = fuelUnits * 0.05f;
        float j = Math.Min(h + i, 1.0f);
        int l = fuelUnits * 5;

        float centerX = 0.88f; // Immer nach sehr weit rechts geschoben (88% Bildschirmbreite)
        float centerY = 0.5f;  // Fest bei 50% Bildschirmhöhe
        float panelWidth = 0.16f;
        float panelHeight = 0.355f;

        // 1. Haupt-Panel (exakte Dimensionen aus dem Mockup)
        Function.Call(Hash.DRAW_RECT, centerX, centerY, panelWidth + 0.01f, panelHeight + 0.02f, 120, 120, 120, 80, false);

        // While the panel texture dictionary is not loaded, it is requested and a dark rectangle
        // is drawn instead. The sprite appears on a later frame once streaming has finished.
        if (Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, sollatix.bct.q()))
        {
            Function.Call(Hash.DRAW_SPRITE, sollatix.bct.q(), sollatix.bct.bD(), centerX, centerY, panelWidth, panelHeight, 0.0f, 255, 255, 255, 255);
        }
        else
        {
            Function.Call(Hash.REQUEST_STREAMED_TEXTURE_DICT, sollatix.bct.q(), false);
            Function.Call(Hash.DRAW_RECT, centerX, centerY, panelWidth, panelHeight, 0, 0, 0, 200, false);
        }

        // 2. Titel innerhalb des Panels
        float titleH = 0.047f;
        Function.Call(Hash.DRAW_SPRITE, sollatix.bct.k(), sollatix.bct.aHH(), centerX + 0.0003f, centerY - (panelHeight / 2.0f) + (titleH / 2.0f) + 0.0005f, panelWidth, titleH, 0.0f, 255, 255, 255, 255);

        // 3. Buttons (Lokalisierte Bezeichnungen: Benzin | Diesel)
        float btnW = 0.07f;
        float btnH = 0.025f;
        // The button row sits 0.02 below the title strip: the panel top is 0.5 − 0.1775 = 0.3225,
        // so btnY is 0.3895.
        float btnY = centerY - (panelHeight / 2.0f) + titleH + 0.02f;

        float dotSize = 0.01f;
        // Each button is offset by half its width plus half of dotSize, which leaves a 0.01 gap
        // between the two buttons.
        float petrolCenterX = centerX - (btnW / 2.0f + dotSize / 2.0f); // Links
        float dieselCenterX = centerX + (btnW / 2.0f + dotSize / 2.0f); // Rechts

        System.Drawing.Color ActiveColor = System.Drawing.Color.FromArgb(200, 0, 200, 0);
        System.Drawing.Color InactiveColor = System.Drawing.Color.FromArgb(20, 200, 200, 200);

        // The highlight only mirrors CurrentVehicleIsDiesel; this method reads no input for these
        // buttons.
        bool isDiesel = CurrentVehicleIsDiesel;

        // Benzin Taste (Links)
        DrawSmallButton(petrolCenterX, btnY, btnW, btnH, isDiesel ? InactiveColor : ActiveColor, sollatix.bct.aHh());
        // Diesel Taste (Rechts)
        DrawSmallButton(dieselCenterX, btnY, btnW, btnH, isDiesel ? ActiveColor : InactiveColor, sollatix.bct.aHI());

        // 4. Zielskala (Empty/Full Balkendarstellung mit halbtransparentem Zielsegment)
        float b_w = 0.02f;
        float b_h = 0.15f;
        float b_x = centerX - 0.04f;
        float b_y = centerY;

        // Hintergrund
        Function.Call(Hash.DRAW_RECT, b_x, b_y, b_w, b_h, 50, 50, 50, 200, false);
        // Balken (aktuelle Tankanzeige)
        float c_h = b_h * h;
        // The bar fills from the bottom: its centre is the bottom edge minus half the fill height.
        // With h 0.6, c_h is 0.09 and the centre is 0.5 + 0.075 − 0.045 = 0.53.
        Function.Call(Hash.DRAW_RECT, b_x, b_y + (b_h / 2.0f) - (c_h / 2.0f), b_w, c_h, 150, 75, 0, 255, false);
        // Halbtransparentes Segment (zeigt angepeilte Auffüllung)
        if (fuelUnits > 0)
        {
            // The target segment is stacked on top of the current fill. With h 0.6 and j 0.85, t_h
            // is 0.0375, centred at 0.575 − (0.09 + 0.01875) = 0.46625.
            float t_h = b_h * (j - h);
            Function.Call(Hash.DRAW_RECT, b_x, (b_y + (b_h / 2.0f) - (c_h + t_h / 2.0f)), b_w, t_h, 150, 75, 0, 150, false);
        }

        // 5. Bekannte Textanzeigen für Literanzahl und Geldkosten
        DrawText(sollatix.bct.aHi(), new System.Drawing.PointF((centerX - 0.01f) * 1280f, (centerY - 0.06f) * 720f), 0.3f, System.Drawing.Color.White);
        // DrawText takes pixel positions on a 1280×720 basis, so normalized positions are scaled:
        // x is 0.87 × 1280 = 1113.6.
        DrawText(string.Format(sollatix.bct.aHJ(), fuelUnits), new System.Drawing.PointF((centerX - 0.01f) * 1280f, (centerY - 0.03f) * 720f), 0.4f, System.Drawing.Color.White);

        DrawText(sollatix.bct.agz(), new System.Drawing.PointF((centerX - 0.01f) * 1280f, (centerY + 0.01f) * 720f), 0.3f, System.Drawing.Color.White);
        DrawText(string.Format(sollatix.bct.aHc(), l), new System.Drawing.PointF((centerX - 0.01f) * 1280f, (centerY + 0.04f) * 720f), 0.4f, System.Drawing.Color.White);

        // 6. Confirm Button unten (Mittig im Panel)
        float confirmW = 0.08f;
        float confirmH = 0.04f;
        float confirmCenterX = centerX;
        float confirmYPos = centerY + (panelHeight / 2.0f) - (confirmH / 2.0f) - 0.03f;

        // The cursor is read as normalized 0..1 values, in the same space as the button. The
        // confirm box spans x 0.84–0.92 and y 0.6075–0.6475 around confirmYPos 0.6275.
        float relX = Function.Call<float>(Hash.GET_CONTROL_NORMAL, 0, (int)GTA.Control.CursorX);
        float relY = Function.Call<float>(Hash.GET_CONTROL_NORMAL, 0, (int)GTA.Control.CursorY);
        float confirmMinX = confirmCenterX - (confirmW / 2.0f);
        float confirmMaxX = confirmCenterX + (confirmW / 2.0f);
        float confirmMinY = confirmYPos - (confirmH / 2.0f);
        float confirmMaxY = confirmYPos + (confirmH / 2.0f);

        // In this method the hover state only selects the button colour.
        bool isConfirmHovered = IsPointInRect(relX, relY, confirmMinX, confirmMinY, confirmMaxX, confirmMaxY);
        System.Drawing.Color ConfirmButtonColor = isConfirmHovered ? System.Drawing.Color.FromArgb(200, 255, 255, 255) : System.Drawing.Color.FromArgb(200, 100, 100, 100);

        Function.Call(Hash.DRAW_RECT, confirmCenterX, confirmYPos, confirmW, confirmH, ConfirmButtonColor.R, ConfirmButtonColor.G, ConfirmButtonColor.B, ConfirmButtonColor.A, false);
        // The 9-pixel upward shift roughly centres the label inside the 0.04-high button.
        DrawText(sollatix.bct.aHj(), new System.Drawing.PointF(confirmCenterX * 1280f, confirmYPos * 720f - 9f), 0.3f, System.Drawing.Color.Black, true);

        // 7. Zusatz-Button rechts neben der Taste
        repairKitButtonX = confirmCenterX + 0.06f;
        repairKitButtonY = confirmYPos;

        // The sprite and its faint backing rectangle are skipped while this dictionary is not
        // loaded; unlike the panel texture, no request is made here.
        if (Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, sollatix.bct.k()))
        {
            Function.Call(Hash.DRAW_RECT, repairKitButtonX - 0.001f, repairKitButtonY + 0.001f, repairKitButtonWidth + 0.0025f, repairKitButtonHeight + 0.0115f, 255, 255, 255, 10, false);
            Function.Call(Hash.DRAW_SPRITE, sollatix.bct.k(), sollatix.bct.Zv(), repairKitButtonX, repairKitButtonY, repairKitButtonWidth, repairKitButtonHeight, 0.0f, 255, 255, 255, 255);
        }

        // 8. Animation Fueling Progress Bar (Zeitanzeige)
        if (isFuelFilling)
        {
            // Filling takes 2 seconds per unit, so 5 units take 10 seconds. Elapsed time grows
            // only on frames when this method runs.
            float totalTime = fuelUnits * 2.0f;
            fuelFillElapsed += Game.LastFrameTime;

            DrawProgressBar(new Vector2(0.5f, 0.8f), 0.2f, 0.037f, fuelFillElapsed, totalTime, System.Drawing.Color.FromArgb(150, 0, 0, 0), System.Drawing.Color.FromArgb(255, 150, 75, 0), sollatix.bct.aHK());

            if (fuelFillElapsed >= totalTime)
            {
                // The level is read again and the sum is clamped to 1.0, so the stored level never
                // exceeds a full tank.
                float e = fuelLevels.ContainsKey(g.Handle) ? fuelLevels[g.Handle] : 1.0f;
                fuelLevels[g.Handle] = Math.Min(e + (fuelUnits * 0.05f), 1.0f);
                // currentVehicleFuel is set to the new stored level.
                currentVehicleFuel = fuelLevels[g.Handle];
                // Reset order matters: the fill was applied using fuelUnits before it is zeroed.
                // Zeroing fuelFillElapsed lets the next fill start from 0, and character control,
                // removed on purchase, is returned.
                isFuelFilling = false;
                isFuelMenuOpen = false;
                fuelUnits = 0;
                fuelFillElapsed = 0.0f;
                Game.Player.CanControlCharacter = true;
            }
        }
    }

    // Methanol refuel menu UI logic with mockup dimensions
    private void DrawMethanolRefuelMenu()
    {
        // Only the vehicle's existence is checked here; there is no electric-vehicle test.
        if (!isMethanolMenuOpen) return;
        if (nozzleVehicle == null || !nozzleVehicle.Exists()) return;

        GTA.Vehicle g = nozzleVehicle;

        float centerX = 0.88f; // Immer nach sehr weit rechts geschoben
        float centerY = 0.5f;
        float panelWidth = 0.16f;
        float panelHeight = 0.355f;

        // 1. Main Panel
        Function.Call(Hash.DRAW_RECT, centerX, centerY, panelWidth + 0.01f, panelHeight + 0.02f, 120, 120, 120, 80, false);

        if (Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, sollatix.bct.q()))
        {
            Function.Call(Hash.DRAW_SPRITE, sollatix.bct.q(), sollatix.bct.bD(), centerX, centerY, panelWidth, panelHeight, 0.0f, 255, 255, 255, 255);
        }
        else
        {
            Function.Call(Hash.REQUEST_STREAMED_TEXTURE_DICT, sollatix.bct.q(), false);
            Function.Call(Hash.DRAW_RECT, centerX, centerY, panelWidth, panelHeight, 0, 0, 0, 200, false);
        }

        // 2. Titel innerhalb des Panels
        float titleH = 0.047f;
        Function.Call(Hash.DRAW_SPRITE, sollatix.bct.k(), sollatix.bct.aHk(), centerX + 0.0003f, centerY - (panelHeight / 2.0f) + (titleH / 2.0f) + 0.0005f, panelWidth, titleH, 0.0f, 255, 255, 255, 255);

        // 3. Button (Hier NUR Methanol, zentriert in der Mitte!)
        float btnW = 0.07f;
        float btnH = 0.025f;
        float btnY = centerY - (panelHeight / 2.0f) + titleH + 0.02f;
        float centerY_BtnX = centerX; // Exakt zentriert!

        System.Drawing.Color ActiveColor = System.Drawing.Color.FromArgb(200, 0, 200, 0);
        DrawSmallButton(centerY_BtnX, btnY, btnW, btnH, ActiveColor, sollatix.bct.aHL());

        // 4. Zielskala (Gelber Balken zeigt den Tankstand, hellgelbes Segment zeigt die Zugabe)
        float currentFuelLevel = fuelLevels.ContainsKey(g.Handle) ? fuelLevels[g.Handle] : 1.0f;
        float i_level = fuelUnits * 0.05f;
        float j_level = Math.Min(currentFuelLevel + i_level, 1.0f);

        float b_w = 0.02f;
        float b_h = 0.15f;
        float b_x = centerX - 0.04f;
        float b_y = centerY;

        Function.Call(Hash.DRAW_RECT, b_x, b_y, b_w, b_h, 50, 50, 50, 200, false);

        float c_h = b_h * currentFuelLevel;
        Function.Call(Hash.DRAW_RECT, b_x, b_y + (b_h / 2.0f) - (c_h / 2.0f), b_w, c_h, 254, 202, 5, 255, false);

        if (fuelUnits > 0)
        {
            float t_h = b_h * (j_level - currentFuelLevel);
            Function.Call(Hash.DRAW_RECT, b_x, (b_y + (b_h / 2.0f) - (c_h + t_h / 2.0f)), b_w, t_h, 254, 202, 5, 150, false);
        }

        // 5. Displayed Labels
        int totalCost = fuelUnits * 5;
        DrawText(sollatix.bct.aHi(), new System.Drawing.PointF((centerX - 0.01f) * 1280f, (centerY - 0.06f) * 720f), 0.3f, System.Drawing.Color.White);
        DrawText(string.Format(sollatix.bct.aHJ(), fuelUnits), new System.Drawing.PointF((centerX - 0.01f) * 1280f, (centerY - 0.03f) * 720f), 0.4f, System.Drawing.Color.White);

        DrawText(sollatix.bct.agz(), new System.Drawing.PointF((centerX - 0.01f) * 1280f, (centerY + 0.01f) * 720f), 0.3f, System.Drawing.Color.White);
        DrawText(string.Format(sollatix.bct.aHc(), totalCost), new System.Drawing.PointF((centerX - 0.01f) * 1280f, (centerY + 0.04f) * 720f), 0.4f, System.Drawing.Color.White);

        // 6. Confirm Button unten (Mittig im Panel)
        float confirmW = 0.08f;
        float confirmH = 0.04f;
        float confirmYPos = centerY + (panelHeight / 2.0f) - (confirmH / 2.0f) - 0.03f;

        float relX = Function.Call<float>(Hash.GET_CONTROL_NORMAL, 0, (int)GTA.Control.CursorX);
        float relY = Function.Call<float>(Hash.GET_CONTROL_NORMAL, 0, (int)GTA.Control.CursorY);

        float confirmMinX = centerX - (confirmW / 2.0f);
        float confirmMaxX = centerX + (confirmW / 2.0f);
        float confirmMinY = confirmYPos - (confirmH / 2.0f);
        float confirmMaxY = confirmYPos + (confirmH / 2.0f);

        bool isConfirmHovered = IsPointInRect(relX, relY, confirmMinX, confirmMinY, confirmMaxX, confirmMaxY);
        System.Drawing.Color ConfirmButtonColor = isConfirmHovered ? System.Drawing.Color.FromArgb(200, 255, 255, 255) : System.Drawing.Color.FromArgb(200, 100, 100, 100);

        Function.Call(Hash.DRAW_RECT, centerX, confirmYPos, confirmW, confirmH, ConfirmButtonColor.R, ConfirmButtonColor.G, ConfirmButtonColor.B, ConfirmButtonColor.A, false);
        DrawText(sollatix.bct.aHj(), new System.Drawing.PointF(centerX * 1280f, confirmYPos * 720f - 9f), 0.3f, System.Drawing.Color.Black, true);

        // 7. Animation Fueling Progress Bar (Zeitanzeige)
        if (isFuelFilling)
        {
            // The timing is the same as in DrawRefuelMenu: 2 seconds per unit, advanced by frame
            // time.
            float totalTime = fuelUnits * 2.0f;
            fuelFillElapsed += Game.LastFrameTime;

            DrawProgressBar(new Vector2(0.5f, 0.8f), 0.2f, 0.037f, fuelFillElapsed, totalTime, System.Drawing.Color.FromArgb(150, 0, 0, 0), System.Drawing.Color.FromArgb(255, 254, 202, 5), sollatix.bct.aHl());

            if (fuelFillElapsed >= totalTime)
            {
                // On completion only fuelLevels is updated, then the shared fill state is reset
                // and control is returned.
                float e = fuelLevels.ContainsKey(g.Handle) ? fuelLevels[g.Handle] : 1.0f;
                fuelLevels[g.Handle] = Math.Min(e + (fuelUnits * 0.05f), 1.0f);
                isFuelFilling = false;
                isMethanolMenuOpen = false;
                fuelUnits = 0;
                fuelFillElapsed = 0.0f;
                Game.Player.CanControlCharacter = true;
            }
        }
    }

    // V2: Refuel menu input handling via keyboard
    private void HandleRefuelMenuInput()
    {
        // Input is read only while the menu is open.
        if (!isFuelMenuOpen) return;
        // If the nozzle is detached or there is no vehicle, the menu closes before any input is
        // read.
        if (!isNozzleAttached || nozzleVehicle == null)
        {
            isFuelMenuOpen = false;
            return;
        }

        // The phone action is disabled on every frame the menu is open, before the isFuelFilling
        // check, so it also stays disabled during the fill.
        Function.Call(Hash.DISABLE_CONTROL_ACTION, 0, (int)GTA.Control.Phone, true);
        // Once paid, the amount is fixed until the timed refuel finishes.
        if (isFuelFilling) return;

        if (Game.IsControlJustPressed(GTA.Control.PhoneUp))
        {
            // The step is added and then undone if it would overfill. So fuelUnits tops out at floor((1
            // - f) / 0.05); with f 0.62 that is 7, since 8 steps would reach 1.02.
            fuelUnits += 1;
            float f = fuelLevels.ContainsKey(nozzleVehicle.Handle) ? fuelLevels[nozzleVehicle.Handle] : 1.0f;
            if (fuelUnits * 0.05f + f > 1.0f)
            {
                fuelUnits -= 1;
            }
        }
        else if (Game.IsControlJustPressed(GTA.Control.PhoneDown) && fuelUnits > 0)
        {
            // The guard keeps fuelUnits from going below 0. Because of else-if, pressing up and down in
            // one frame only counts the up.
            fuelUnits -= 1;
        }

        // Cancel is checked before accept, so pressing both in one frame zeroes fuelUnits and the
        // purchase below is skipped.
        if (Game.IsControlJustPressed(GTA.Control.PhoneCancel))
        {
            isFuelMenuOpen = false;
            fuelUnits = 0;
        }

        // Accept does nothing while no units are selected.
        if (Game.IsControlJustPressed(GTA.Control.FrontendAccept) && fuelUnits > 0)
        {
            GTA.Vehicle g = nozzleVehicle;
            // Records the tank level at the moment of payment, before the fill changes it.
            fuelLevelAtPurchase = fuelLevels.ContainsKey(g.Handle) ? fuelLevels[g.Handle] : 1.0f;
            int totalCost = fuelUnits * 5;

            // Only with enough cash is the money deducted and saved through SaveCash. Setting
            // isFuelFilling then starts the timed fill in DrawRefuelMenu, and the character stays
            // frozen until that fill ends.
            if (Game.Player.Money >= totalCost)
            {
                Game.Player.Money -= totalCost;
                SaveCash();
                isFuelFilling = true;
                Game.Player.CanControlCharacter = false;
            }
            else
            {
                // When the player cannot pay, a notification is shown and the selection drops to
                // 0, but the menu stays open.
                GTA.UI.Notification.Show(sollatix.bct.abr());
                fuelUnits = 0;
            }
        }
    }

    // Methanol refuel menu input handling via keyboard
    private void HandleMethanolRefuelMenuInput()
    {
        // This mirrors HandleRefuelMenuInput for the methanol menu, using isMethanolMenuOpen as
        // its open flag.
        if (!isMethanolMenuOpen) return;
        if (!isNozzleAttached || nozzleVehicle == null)
        {
            isMethanolMenuOpen = false;
            return;
        }

        Function.Call(Hash.DISABLE_CONTROL_ACTION, 0, (int)GTA.Control.Phone, true);
        // Once paid, the amount is fixed until the timed refuel finishes.
        if (isFuelFilling) return;

        // Uses the same add-then-undo clamp, so fuelUnits never takes the stored level past 1.0.
        if (Game.IsControlJustPressed(GTA.Control.PhoneUp))
        {
            fuelUnits += 1;
            float f = fuelLevels.ContainsKey(nozzleVehicle.Handle) ? fuelLevels[nozzleVehicle.Handle] : 1.0f;
            if (fuelUnits * 0.05f + f > 1.0f)
            {
                fuelUnits -= 1;
            }
        }
        else if (Game.IsControlJustPressed(GTA.Control.PhoneDown) && fuelUnits > 0)
        {
            fuelUnits -= 1;
        }

        // Cancel closes the menu and zeroes fuelUnits, which also skips the accept branch in the
        // same frame.
        if (Game.IsControlJustPressed(GTA.Control.PhoneCancel))
        {
            isMethanolMenuOpen = false;
            fuelUnits = 0;
        }

        // Payment starts the timed fill that DrawMethanolRefuelMenu completes; the level at
        // purchase is not recorded here.
        if (Game.IsControlJustPressed(GTA.Control.FrontendAccept) && fuelUnits > 0)
        {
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
}
