/*
 * Runs a seated tattoo shop each frame through OnTick. OnTick first skips the tick while the
 * player is busy or on a mission. It loads shop data once, and when the player model changes it
 * clears decorations and reloads. Outside the menu it draws markers near every chair and seats the
 * player on a Context press, which goes through EnterChair. EnterChair saves clothing, dresses the
 * ped, sets up a camera and sets isActive. While isActive, DrawUI then HandleInput run every frame
 * on shared state (selectedZoneIndex, selectedIndex, scrollOffset, isPreviewOn), and ApplyTattoo
 * buys or removes. CloseMenu undoes the camera, chair and clothing changes. DrawUI and HandleInput
 * each recompute the same layout numbers, so a change to one must be mirrored in the other.
 */
using GTA;
using GTA.Math;
using GTA.Native;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

public partial class TattooShopMod : Script
{
    /// <summary>
    /// Rebuilds tattoosByZone from scratch, grouping every tattoo across all collections under the
    /// key ClassifyFec returns for its Zone. A zone with no tattoos gets no key, and DrawUI and
    /// HandleInput then show an empty list for it.
    /// </summary>
    private void PrepareTattoosByZone()
    {
        tattoosByZone = new Dictionary<string, List<Tattoo>>();

        foreach (var kvp in tattoos)
        {
            foreach (var tattoo in kvp.Value)
            {
                // Within a zone, tattoos keep the order of the source lists, but both menu methods
                // re-sort by Name before indexing.
                string zone = ClassifyFec(tattoo.Zone);
                if (!tattoosByZone.ContainsKey(zone))
                {
                    tattoosByZone[zone] = new List<Tattoo>();
                }
                tattoosByZone[zone].Add(tattoo);
            }
        }
    }

    /// <summary>
    /// Draws the menu in normalized screen coordinates (0 to 1). It shows a title, a close label,
    /// four plus three zone buttons, up to 12 tattoo rows and a scrollbar. It also moves
    /// scrollOffset so selectedIndex stays visible, and OnTick runs it before HandleInput, so the
    /// hit tests use the offset set here this frame.
    /// </summary>
    private void DrawUI()
    {
        // Mostrar menú principal
        float menuX = 0.13f;
        float menuBackgroundWidth = 0.23f;
        float buttonYOffset = 0.04f;
        float horizontalItemHeight = 0.035f;
        float rectYPosition4Cols = 0.096f;
        // These work out to 0.096 + 0.035 + 0.014 = 0.145 for the second button row, and buttonY =
        // 0.145 + 0.035 + 0.02 = 0.2 for the centre of the first list row.
        float rect43ColsYPosition = rectYPosition4Cols + horizontalItemHeight + 0.014f;
        float buttonY = rect43ColsYPosition + horizontalItemHeight + 0.02f;
        float buttonSpacing = 0.04f;

        // Título
        DrawString(pa.qs.@or(), menuX, 0.045f, 0.38f, true);

        // Here closeBtnX is 0.13 + 0.115 - 0.01 = 0.235. HandleInput hit-tests x 0.22 to 0.25 and
        // y 0.045 to 0.075, and this label is drawn at y 0.045.
        float closeBtnX = menuX + menuBackgroundWidth / 2f - 0.01f;
        float menuBackgroundHeight = 0.06f;
        DrawString(pa.qs.oS(), closeBtnX, menuBackgroundHeight - 0.015f, 0.4f, true);

        float cols4Width = 0.048f;
        float cols4Spacing = 0.005f;

        // Four buttons and three gaps span 0.207, so startX4 = 0.13 - 0.1035 = 0.0265 and the row
        // is centred on menuX. DRAW_RECT takes a centre, so half a width is added per button.
        float totalWidth4cols = (4 * cols4Width) + (3 * cols4Spacing);
        float startX4 = menuX - totalWidth4cols / 2;

        for (int i = 0; i < 4; i++)
        {
            bool isSelected = (i == selectedZoneIndex);

            // The selected zone button is drawn dark and opaque, and the others near-white at
            // alpha 200.
            int boxR = isSelected ? 50 : 255;
            int boxG = isSelected ? 50 : 255;
            int boxB = isSelected ? 50 : 255;
            int boxA = isSelected ? 255 : 200;

            float rectX = startX4 + i * (cols4Width + cols4Spacing);

            DrawRect(rectX + cols4Width / 2f,
                rectYPosition4Cols,
                cols4Width, horizontalItemHeight,
                boxR, boxG, boxB, boxA);

            int textColor = isSelected ? 255 : 0;
            Function.Call(Hash.SET_TEXT_COLOUR, textColor, textColor, textColor, 255);

            DrawString(
                fecCategories[i], rectX + cols4Width / 2f,
                rectYPosition4Cols - 0.011f, 0.26f, true
            );

            Function.Call(Hash.SET_TEXT_COLOUR, 255, 255, 255, 255);
        }

        // Segundo grupo: 3 columnas centradas y más abajo
        float cols3Width = 0.05f;
        float cols3Spacing = 0.004f;

        // Three buttons and two gaps span 0.158, so startX3 = 0.051 and this row is also centred
        // on menuX.
        float totalWidth3cols = (3 * cols3Width) + (2 * cols3Spacing);
        float startX3 = menuX - totalWidth3cols / 2;

        for (int i = 4; i < 7; i++)
        {
            bool isSelected = (i == selectedZoneIndex);

            int boxR = isSelected ? 50 : 255;
            int boxG = boxR;
            int boxB = boxR;
            int boxA = isSelected ? 255 : 200;

            int colIndex = i - 4;
            float rectX = startX3 + colIndex * (cols3Width + cols3Spacing);

            DrawRect(rectX + (cols3Width / 2f),
                rect43ColsYPosition,
                cols3Width, horizontalItemHeight,
                boxR, boxG, boxB, boxA);

            int textColor = isSelected ? 255 : 0;
            Function.Call(Hash.SET_TEXT_COLOUR, textColor, textColor, textColor, 255);

            DrawString(
                fecCategories[i], rectX + (cols3Width / 2f),
                rect43ColsYPosition - 0.011f, 0.26f, true
            );

            Function.Call(Hash.SET_TEXT_COLOUR, 255, 255, 255, 255);
        }

        // selectedZoneIndex must be a valid index into fecCategories. The arrow keys in
        // HandleInput wrap it with modulo, and the buttons set it to 0 to 6.
        string currentZone = fecCategories[selectedZoneIndex];

        // Filtrar tatuajes de esa zona
        List<Tattoo> tattoosInZone = new List<Tattoo>();

        // OrderBy is a stable sort, so tattoos with equal names keep their grouped order in both
        // methods and the indices still agree.
        if (tattoosByZone.TryGetValue(currentZone, out List<Tattoo> zoneTattoos))
        {
            // Sorting by name here must match the sort in HandleInput, because selectedIndex and scrollOffset index
            // into this sorted list and not into the stored one.
            tattoosInZone = zoneTattoos.OrderBy(t => t.Name).ToList();
        }

        int totalTattoos = tattoosInZone.Count;
        // The list shows at most 12 rows. An empty zone gives 0, so the clamp yields 0 and no rows
        // or scrollbar are drawn.
        int maxVisibleTattoos = Math.Min(totalTattoos, 12);

        // Clamp the first visible row so a full page always fits. For example, 20 tattoos with 12
        // visible allows a first row of 0 to 8. This keeps scrollOffset + i within the list at line 166.
        scrollOffset = Math.Max(0, Math.Min(scrollOffset, totalTattoos - maxVisibleTattoos));

        // Pulls the window up when the selection is above it, for example when PhoneUp wraps to
        // the top.
        if (selectedIndex < scrollOffset)
            scrollOffset = selectedIndex;

        // Pushes the window down so the selection is the last visible row. With selectedIndex 15
        // and 12 visible, scrollOffset becomes 4 and rows 4 to 15 are shown.
        if (selectedIndex >= scrollOffset + maxVisibleTattoos)
            scrollOffset = selectedIndex - maxVisibleTattoos + 1;

        // Fondo del listado
        float backgroundHeight = buttonY + (maxVisibleTattoos * buttonSpacing) - buttonYOffset + 0.002f;
        // With 12 rows the height is 0.2 + 0.48 - 0.04 + 0.002 = 0.642, centred at 0.361. It spans
        // 0.04 to 0.682 and covers the title, the zone buttons and the last row, which ends at
        // 0.66.
        float backgroundYCenter = buttonYOffset + backgroundHeight / 2f;

        DrawRect(menuX, backgroundYCenter, menuBackgroundWidth, backgroundHeight, 0, 0, 0, 200);

        // Column x positions: names at 0.025, price text at 0.155, remove sprite at priceX 0.201
        // and check sprite at checkX 0.23. HandleInput recomputes priceX and checkX for its click
        // boxes.
        float tattooNameX = menuX - menuBackgroundWidth / 2f + 0.01f;
        float priceMarginRight = menuX + menuBackgroundWidth / 2f - 0.09f;

        float buttonW = 0.035f;
        float buttonMarginRight = priceMarginRight + buttonW;

        float priceW = 0.025f;
        float priceX = buttonMarginRight + 0.011f;

        float checkX = priceX + priceW + 0.004f;

        float removeBoxW = 0.025f;
        float removeBoxH = 0.03f;

        // Dibujar listado visible
        for (int i = 0; i < maxVisibleTattoos; i++)
        {
            // After the clamps above, scrollOffset + i is always below totalTattoos.
            int itemIndex = scrollOffset + i;

            Tattoo tattooItem = tattoosInZone[itemIndex];

            bool isSelectedItem = (itemIndex == selectedIndex);

            // Ownership is matched on the collection and OriginalIndex + 1, the same 1-based key
            // that ApplyTattoo stores.
            bool alreadyHas = playerOwnedRealEntries.Any(a =>
                a.Collection == tattooItem.OverlayCollection &&
                a.Texture == tattooItem.OriginalIndex + 1
            );

            float itemYPos = buttonY + (i * buttonSpacing);

            int bgAlpha = isSelectedItem ? 150 : 100;

            DrawRect(menuX, itemYPos, menuBackgroundWidth, buttonSpacing, 50, 50, 50, bgAlpha);

            DrawString(tattooItem.Name, tattooNameX, itemYPos - 0.015f, 0.35f, false);

            // Owned rows show the removal price and the others the purchase price, both through
            // the same format string.
            string priceText = alreadyHas ? string.Format(pa.qs.os(), tattooItem.RemovePrice) :
                                    string.Format(pa.qs.os(), tattooItem.Price);
            int priceColor = alreadyHas ? 0 : (tattooItem.Price > 500 ? 255 : 0);
            int priceG = alreadyHas ? 255 : (tattooItem.Price > 500 ? 165 : 255);
            int priceB = alreadyHas ? 0 : 0;

            Function.Call(Hash.SET_TEXT_COLOUR, priceColor, priceG, priceB, 255);

            DrawString(priceText, priceMarginRight, itemYPos - 0.013f, 0.3f, false);

            Function.Call(Hash.SET_TEXT_COLOUR, 255, 255, 255, 255);

            // The remove-slot sprite name depends on ownership, while the check slot at checkX
            // always draws the same sprite. Both are skipped until the texture dictionary that
            // OnTick requests has loaded.
            string checkLabel = alreadyHas ? pa.qs.ot() : pa.qs.oT();

            // Dibujar Remove box
            if (Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, pa.qs.P()))
                Function.Call(Hash.DRAW_SPRITE, pa.qs.P(), checkLabel,
                    priceX, itemYPos,
                    removeBoxW - 0.001f, removeBoxH + 0.004f, 0f, 255, 255, 255, 255);

            // Dibujar Check box
            if (Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, pa.qs.P()))
                Function.Call(Hash.DRAW_SPRITE, pa.qs.P(), pa.qs.oU(),
                    checkX, itemYPos,
                    removeBoxW, removeBoxH - 0.001f, 0f, 255, 255, 255, 255);
        }

        // Scrollbar vertical si hay más tatuajes que caben
        if (tattoosInZone.Count > maxVisibleTattoos)
        {
            // The thumb height is the visible share of the list. With 12 of 24 rows visible,
            // listHeight is 0.48 and the thumb is 0.24.
            float listHeight = maxVisibleTattoos * buttonSpacing;
            float scrollBarHeight = listHeight * ((float)maxVisibleTattoos / tattoosInZone.Count);
            // The thumb offset matches the scrolled share. With 24 tattoos and scrollOffset = 12, the thumb
            // starts 0.24 below buttonY.
            float scrollBarY = buttonY + (((float)scrollOffset) / tattoosInZone.Count) * listHeight;
            // The bar sits just past the background's right edge, at 0.245 + 0.005 = 0.25.
            float scrollBarX = menuX + menuBackgroundWidth / 2f + 0.005f;

            DrawRect(scrollBarX, scrollBarY, 0.005f, scrollBarHeight, 255, 255, 255, 150);
        }
    }

    // ------------------ INTERACCIÓN CON MENÚ ------------------

    private void HandleInput()
    {
        // Handles mouse and key input for the menu using the same geometry as DrawUI. A zone
        // change by click or arrow resets selectedIndex and scrollOffset to 0, because the new
        // zone's list may be shorter.
        if (!isActive) return;

        // Cursor axes read as normalized 0 to 1 screen positions, the same space DRAW_RECT uses,
        // so they compare directly with the layout numbers.
        float mouseX = Function.Call<float>(Hash.GET_CONTROL_NORMAL, 0, (int)GTA.Control.CursorX);
        float mouseY = Function.Call<float>(Hash.GET_CONTROL_NORMAL, 0, (int)GTA.Control.CursorY);

        // A just-released check fires once per click, so holding the button does not repeat a
        // purchase.
        bool clicked = Game.IsControlJustReleased(0, GTA.Control.CursorAccept);

        // --- Close button ---
        float menuX = 0.13f;
        float menuBackgroundWidth = 0.23f;
        float closeBtnX = menuX + menuBackgroundWidth / 2f - 0.01f;
        float closeBtnY = 0.06f;

        float cbLeft = closeBtnX - 0.015f;
        float cbRight = closeBtnX + 0.015f;
        float cbTop = closeBtnY - 0.015f;
        float cbBottom = closeBtnY + 0.015f;

        // Returns right after closing so that nothing below runs against the state CloseMenu has
        // cleared.
        if (mouseX > cbLeft && mouseX < cbRight && mouseY > cbTop && mouseY < cbBottom)
        {
            if (clicked)
            {
                CloseMenu(false);
                return;
            }
        }

        // Botones para seleccionar la zona
        float horizontalItemHeight = 0.035f;
        float rectYPosition4Cols = 0.096f;
        float rect43ColsYPosition = rectYPosition4Cols + horizontalItemHeight + 0.014f;
        float cols4Width = 0.048f;
        float cols4Spacing = 0.005f;
        float cols3Width = 0.05f;
        float cols3Spacing = 0.004f;
        float totalWidth4cols = (4 * cols4Width) + (3 * cols4Spacing);
        float startX4 = menuX - totalWidth4cols / 2;
        // The button centre is 0.096, so the hit band runs from 0.0785 to 0.1135 and matches the
        // drawn rectangle.
        float rect4ColsTop = rectYPosition4Cols - horizontalItemHeight / 2f;
        float rect4ColsBottom = rect4ColsTop + horizontalItemHeight;

        for (int i = 0; i < 4; i++)
        {
            float rectX = startX4 + i * (cols4Width + cols4Spacing);

            float boxLeft = rectX;
            float boxRight = rectX + cols4Width;

            if (mouseX > boxLeft && mouseX < boxRight && mouseY > rect4ColsTop && mouseY < rect4ColsBottom)
            {
                if (clicked)
                {
                    // Clicking the already selected zone also resets the list to its top.
                    selectedZoneIndex = i;
                    selectedIndex = 0;
                    scrollOffset = 0;
                }
            }
        }

        // Segundo grupo de 3 elementos (inferiores)
        float totalWidth3cols = (3 * cols3Width) + (2 * cols3Spacing);
        float startX3 = menuX - totalWidth3cols / 2;
        float rect43ColsTop = rect43ColsYPosition - horizontalItemHeight / 2f;
        float rect43ColsBottom = rect43ColsTop + horizontalItemHeight;

        for (int i = 4; i < 7; i++)
        {
            int colIndex = i - 4;
            float rectX = startX3 + colIndex * (cols3Width + cols3Spacing);

            float boxLeft = rectX;
            float boxRight = rectX + cols3Width;

            if (mouseX > boxLeft && mouseX < boxRight && mouseY > rect43ColsTop && mouseY < rect43ColsBottom)
            {
                if (clicked)
                {
                    selectedZoneIndex = i;
                    selectedIndex = 0;
                    scrollOffset = 0;
                }
            }
        }

        // Flechas para cambiar el tipo de cuerpo
        if (Game.IsControlJustReleased(0, GTA.Control.PhoneLeft))
        {
            // Adding Length before the modulo keeps the result non-negative. With a length of 7,
            // index 0 goes to 6.
            selectedZoneIndex = (selectedZoneIndex - 1 + fecCategories.Length) % fecCategories.Length;
            selectedIndex = 0;
            scrollOffset = 0;
        }
        if (Game.IsControlJustReleased(0, GTA.Control.PhoneRight))
        {
            selectedZoneIndex = (selectedZoneIndex + 1) % fecCategories.Length;
            selectedIndex = 0;
            scrollOffset = 0;
        }

        string currentZone = fecCategories[selectedZoneIndex];
        List<Tattoo> tattoosInZone = new List<Tattoo>();

        if (tattoosByZone.TryGetValue(currentZone, out List<Tattoo> zoneTattoos))
        {
            tattoosInZone = zoneTattoos.OrderBy(t => t.Name).ToList();
        }

        // With an empty zone this whole block is skipped, including the preview and
        // ReapplyPermanentTattoos.
        if (tattoosInZone.Count > 0)
        {
            // Scroll arriba y abajo de la lista
            if (Game.IsControlJustReleased(0, GTA.Control.PhoneUp))
            {
                // Wraps from 0 to Count - 1, and DrawUI then scrolls the window to the end on the
                // next frame.
                selectedIndex = (selectedIndex - 1 + tattoosInZone.Count) % tattoosInZone.Count;
            }
            if (Game.IsControlJustReleased(0, GTA.Control.PhoneDown))
            {
                selectedIndex = (selectedIndex + 1) % tattoosInZone.Count;
            }

            float listLeft = menuX - menuBackgroundWidth / 2f;
            float listRight = menuX + menuBackgroundWidth / 2f;
            float buttonY = rect43ColsYPosition + horizontalItemHeight + 0.02f;
            float buttonSpacing = 0.04f;
            int maxVisibleTattoos = Math.Min(tattoosInZone.Count, 12);

            float priceMarginRight = menuX + menuBackgroundWidth / 2f - 0.09f;
            float buttonW = 0.035f;
            float buttonMarginRight = priceMarginRight + buttonW;
            float priceW = 0.025f;
            float priceX = buttonMarginRight + 0.011f;
            float checkX = priceX + priceW + 0.004f;
            float checkW = 0.02f;

            // Rows are hit-tested at the positions DrawUI used this frame, with itemIndex offset
            // by scrollOffset.
            for (int i = 0; i < maxVisibleTattoos; i++)
            {
                int itemIndex = scrollOffset + i;

                float itemYPos = buttonY + (i * buttonSpacing);
                float itemTopY = itemYPos - (buttonSpacing / 2f);
                float itemBottomY = itemYPos + (buttonSpacing / 2f);

                // Hovering over a row selects it even without a click, so while preview is on the
                // hovered tattoo is what gets previewed.
                if (mouseX > listLeft && mouseX < listRight && mouseY > itemTopY && mouseY < itemBottomY)
                {
                    selectedIndex = itemIndex;

                    // The remove box spans priceX ± 0.01 (0.191 to 0.211), and the check box below
                    // spans checkX ± 0.01 (0.22 to 0.24).
                    float priceL = priceX - (checkW / 2f);
                    float priceR = priceX + (checkW / 2f);

                    // Clic en Remove
                    if ((mouseX > priceL && mouseX < priceR && mouseY > itemTopY && mouseY < itemBottomY) && clicked)
                    {
                        Tattoo selectedTattoo = tattoosInZone[itemIndex];
                        // ApplyTattoo decides on its own whether this is a purchase or a removal,
                        // based on ownership.
                        ApplyTattoo(selectedTattoo);
                    }

                    float checkL = checkX - (checkW / 2f);
                    float checkR = checkX + (checkW / 2f);

                    // Clic en Check
                    if ((mouseX > checkL && mouseX < checkR && mouseY > itemTopY && mouseY < itemBottomY) && clicked)
                    {
                        // Turning preview off lets the block below reapply only the owned tattoos
                        // on this same frame.
                        isPreviewOn = !isPreviewOn;
                    }
                }
            }

            // The bounds check guards against selectedIndex being left over from a longer list.
            if (Game.IsControlJustReleased(0, GTA.Control.FrontendAccept) && selectedIndex < tattoosInZone.Count)
            {
                // Enter acts on the keyboard selection in the same way as clicking the remove slot
                // acts on a row.
                Tattoo selectedTattoo = tattoosInZone[selectedIndex];
                ApplyTattoo(selectedTattoo);
            }

            // While preview is on, return before ReapplyPermanentTattoos so the previewed tattoo is
            // not replaced by the owned set.
            if (isPreviewOn && tattoosInZone.Count > 0 && selectedIndex < tattoosInZone.Count)
            {
                // PreviewTattoo clears and reapplies all decorations and moves the camera, and
                // this happens on every frame that preview stays on.
                Tattoo selectedTattoo = tattoosInZone[selectedIndex];
                PreviewTattoo(selectedTattoo);
                return;
            }

            if (!isPreviewOn)
            {
                // While preview is off, the owned set is reapplied every frame the menu is open.
                ReapplyPermanentTattoos();
            }
        }
    }

    /// <summary>
    /// Thin wrapper over DRAW_RECT, where x and y are the rectangle's centre in normalized screen
    /// coordinates.
    /// </summary>
    private void DrawRect(float x, float y, float width, float height, int r, int g, int b, int a)
    {
        Function.Call(Hash.DRAW_RECT, x, y, width, height, r, g, b, a);
    }

    /// <summary>
    /// Sets font, scale, colour, wrap, centring and outline before each draw, so no text setting
    /// carries over from an earlier call. With centre true the text is centred on x, otherwise it
    /// starts at x.
    /// </summary>
    private void DrawString(string text, float x, float y, float scale, bool centre)
    {
        Function.Call(Hash.SET_TEXT_FONT, 0);
        Function.Call(Hash.SET_TEXT_SCALE, scale, scale);
        Function.Call(Hash.SET_TEXT_COLOUR, 255, 255, 255, 255);
        Function.Call(Hash.SET_TEXT_WRAP, 0f, 1f);
        Function.Call(Hash.SET_TEXT_CENTRE, centre);
        Function.Call(Hash.SET_TEXT_OUTLINE, true);
        Function.Call(Hash._SET_TEXT_ENTRY, pa.qs.s());
        Function.Call(Hash.ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME, text);
        Function.Call(Hash._DRAW_TEXT, x, y);
    }

    /// <summary>
    /// Per-frame driver. Its guards run first, then the one-time load, the pending-menu step, the
    /// model-change reset and saving, and finally either the open menu or the chair prompts.
    /// </summary>
    private void OnTick(object sender, EventArgs e)
    {
        // A busy player or an active mission skips the whole tick, including drawing an open menu.
        if (IsPlayerBusy(Game.Player.Character))
            return;

        if (Game.MissionFlag)
            return;

        // Data loads on the first tick that gets past the guards, not when the script starts.
        if (!isDataLoaded)
        {
            LoadPermanentTattoos();
            SetupTattooShop();
            isDataLoaded = true;
        }

        // A pending menu takes over the whole tick until ProcessPendingMenu finishes.
        if (isMenuPending)
        {
            ProcessPendingMenu();
            return;
        }

        Ped player = Game.Player.Character;
        int modelHash = player.Model.Hash;
        bool playerBusy = IsPlayerBusy(player);

        // On a model switch, decorations and owned entries are cleared before the new model's
        // saved tattoos are loaded, so the last model's tattoos do not carry over. lastModelHash
        // is updated afterwards so this runs once per switch.
        if (modelHash != lastModelHash)
        {
            Function.Call(Hash.CLEAR_PED_DECORATIONS, player.Handle);
            playerOwnedRealEntries.Clear();
            LoadPermanentTattoos();
            lastModelHash = modelHash;
        }

        // Re-sync only when the owned list differs from the stored copy in lastSavedEntries.
        if (!SameEntries(playerOwnedRealEntries, lastSavedEntries))
        {
            SaveTattoosForCurrentModel();
        }

        if (isActive)
        {
            // The cursor and HUD hiding are per-frame requests and must be repeated on every tick
            // while the menu is open.
            Function.Call(Hash._SHOW_CURSOR_THIS_FRAME);
            Function.Call(Hash.HIDE_HUD_AND_RADAR_THIS_FRAME);

            DrawUI();
            HandleInput();

            // Input has already been read above. Disabling every control and then re-enabling only
            // the menu's own inputs keeps the player and camera from reacting while those inputs
            // stay readable.
            Game.DisableAllControlsThisFrame(0);
            Game.EnableControlThisFrame(0, GTA.Control.Duck);
            Game.EnableControlThisFrame(0, GTA.Control.PhoneLeft);
            Game.EnableControlThisFrame(0, GTA.Control.PhoneRight);
            Game.EnableControlThisFrame(0, GTA.Control.PhoneUp);
            Game.EnableControlThisFrame(0, GTA.Control.PhoneDown);
            Game.EnableControlThisFrame(0, GTA.Control.FrontendAccept);
            Game.EnableControlThisFrame(0, GTA.Control.CursorX);
            Game.EnableControlThisFrame(0, GTA.Control.CursorY);
            Game.EnableControlThisFrame(0, GTA.Control.CursorAccept);
            Game.EnableControlThisFrame(0, GTA.Control.CursorCancel);

            // The sprite dictionary is requested every frame, and DrawUI draws its sprites only
            // once it reports loaded.
            Function.Call(Hash.REQUEST_STREAMED_TEXTURE_DICT, pa.qs.P(), false);
            return;
        }

        Vector3 playerPos = player.Position;
        bool showHelp = false;
        // helpText only reaches the screen when showHelp is set by a nearby chair.
        string helpText = pa.qs.M();

        for (int shopIndex = 0; shopIndex < tattooShops.Count; shopIndex++)
        {
            TattooShop shop = tattooShops[shopIndex];

            for (int chairIndex = 0; chairIndex < shop.Chairs.Count; chairIndex++)
            {
                Chair chair = shop.Chairs[chairIndex];
                // Markers show within 8 units and take the shop's busy or free colour from the
                // chair's Busy flag.
                float distance = playerPos.DistanceTo(chair.Position);

                if (distance < 8f && !playerBusy)
                {
                    Color markerColor = chair.Busy ? shop.BusyColor : shop.FreeColor;
                    // The chevron is drawn 0.75 above the chair position.
                    World.DrawMarker(MarkerType.ChevronUpx1,
                        new Vector3(chair.Position.X, chair.Position.Y, chair.Position.Z + 0.75f),
                        Vector3.Zero, Vector3.Zero, new Vector3(0.25f, 0.25f, 0.25f),
                        markerColor, true, false, 2, false, null, null, false);
                }

                // Prompt only at the chair itself, and only when the player is not already seated
                // elsewhere (closestChair is null).
                if (distance < 1.1f && closestChair == null && !playerBusy)
                {
                    if (!shop.Business)
                    {
                        helpText = zones[pa.qs.Go()];
                        showHelp = true;
                    }
                    else
                    {
                        helpText = zones[pa.qs.Go()];
                        showHelp = true;
                    }

                    // Claiming a chair records its indices, marks it Busy and sets closestChair.
                    // Because closestChair is then non-null, no chair prompts again until
                    // CloseMenu clears it.
                    if (showHelp && Game.IsControlJustPressed(0, GTA.Control.Context))
                    {
                        selectedShopIndex = shopIndex;
                        selectedChairIndex = chairIndex;
                        closestTattooShop = shop;
                        closestChair = chair;
                        chair.Busy = true;
                        EnterChair(false);
                    }
                }
            }
        }

        // The help message is per-frame and is shown again on every tick while the player stands
        // at a chair.
        if (showHelp)
        {
            UI.ShowHelpMessage(helpText);
        }
    }

    /// <summary>
    /// Seats the player and opens the menu. Wait(0) yields the script until the fade-out finishes,
    /// so the teleport and animation start happen off screen.
    /// </summary>
    private void EnterChair(bool force)
    {
        Ped player = Game.Player.Character;

        Game.FadeScreenOut(100);
        while (!Game.IsScreenFadedOut)
        {
            Wait(0);
        }

        // The chair's X, Y and Z give the seat position and W gives the heading.
        player.Position = new Vector3(closestChair.ChairCoord.X, closestChair.ChairCoord.Y, closestChair.ChairCoord.Z);
        player.Heading = closestChair.ChairCoord.W;

        LoadAnimDict(freemodeWhitelistDlcs[pa.qs.Gl()]);
        player.Task.PlayAnimation(freemodeWhitelistDlcs[pa.qs.Gl()], freemodeWhitelistDlcs[pa.qs.Gm()], 8f, -1, AnimationFlags.Loop);

        // The 400 ms pause lets the looped seated animation start before the 200 ms fade-in.
        Wait(400);
        Game.FadeScreenIn(200);

        // Capture clothing before ApplyTattooOutfit changes it. The isAppearanceSaved guard keeps a second call
        // from overwriting the saved originals.
        StoreOriginalAppearance();
        ApplyTattooOutfit();
        SetupShopCamera();

        // The menu opens on the first zone and row with preview on, so the first tattoo is
        // previewed at once.
        isActive = true;
        DressForTattoo(Game.Player.Character);
        menuWasOpened = true;
        isPreviewOn = true;
        selectedZoneIndex = 0;
        selectedIndex = 0;
        scrollOffset = 0;
    }

    /// <summary>
    /// Saves drawable and texture for components 0 to 11 and props 0 to 7, so
    /// RestoreOriginalAppearance can put them back after the shop outfit.
    /// </summary>
    private void StoreOriginalAppearance()
    {
        // Once saved, keep the first snapshot until RestoreOriginalAppearance clears isAppearanceSaved.
        if (isAppearanceSaved) return;

        Ped ped = Game.Player.Character;

        originalComponents.Clear();
        for (int i = 0; i <= 11; i++)
        {
            int drawableIndex = Function.Call<int>(Hash.GET_PED_DRAWABLE_VARIATION, ped.Handle, i);
            int textureIndex = Function.Call<int>(Hash.GET_PED_TEXTURE_VARIATION, ped.Handle, i);
            originalComponents[i] = Tuple.Create(drawableIndex, textureIndex);
        }

        originalProps.Clear();
        for (int i = 0; i <= 7; i++)
        {
            int propIndex = Function.Call<int>(Hash.GET_PED_PROP_INDEX, ped.Handle, i, true);
            // An empty prop slot is stored as (-1, 0), which RestoreOriginalAppearance turns into
            // CLEAR_PED_PROP.
            if (propIndex >= 0)
            {
                int propTexture = Function.Call<int>(Hash.GET_PED_PROP_TEXTURE_INDEX, ped.Handle, i);
                originalProps[i] = Tuple.Create(propIndex, propTexture);
            }
            else
            {
                originalProps[i] = Tuple.Create(-1, 0);
            }
        }

        isAppearanceSaved = true;
    }

    /// <summary>
    /// Returns one of two strings from pa.qs, picked by IS_PED_MALE, and ApplyTattooOutfit uses it
    /// as the collectionMap key.
    /// </summary>
    private string GetCurrentGender(Ped ped)
    {
        if (!Function.Call<bool>(Hash.IS_PED_MALE, ped.Handle))
            return pa.qs.GO();

        return pa.qs.Gn();
    }

    /// <summary>
    /// Sets each component listed in collectionMap for the ped's gender, then clears all eight prop
    /// slots. If the gender has no entry it returns early, leaving both clothes and props
    /// untouched.
    /// </summary>
    private void ApplyTattooOutfit()
    {
        Ped ped = Game.Player.Character;

        // Get current gender from the ped
        string gender = GetCurrentGender(ped);

        if (!collectionMap.ContainsKey(gender))
            return;

        foreach (var kvp in collectionMap[gender])
        {
            int componentId = kvp.Key;
            int drawableIndex = kvp.Value.Item1;
            int textureIndex = kvp.Value.Item2;

            Function.Call(Hash.SET_PED_COMPONENT_VARIATION, ped.Handle, componentId, drawableIndex, textureIndex, 2);
        }

        for (int propIndex = 0; propIndex <= 7; propIndex++)
        {
            Function.Call(Hash.CLEAR_PED_PROP, ped.Handle, propIndex);
        }
    }

    private void DressForTattoo(Ped ped)
    {
        ApplyTattooOutfit();
    }

    /// <summary>
    /// Puts back the snapshot, clearing props that were empty, and then reapplies the owned
    /// tattoos. After that it drops the snapshot and the flag, so the next EnterChair takes a fresh
    /// one. It does nothing if no snapshot exists.
    /// </summary>
    private void RestoreOriginalAppearance(Ped ped)
    {
        if (!isAppearanceSaved) return;

        foreach (var kvp in originalComponents)
        {
            int componentId = kvp.Key;
            int drawableIndex = kvp.Value.Item1;
            int textureIndex = kvp.Value.Item2;

            Function.Call(Hash.SET_PED_COMPONENT_VARIATION, ped.Handle, componentId, drawableIndex, textureIndex, 2);
        }

        foreach (var kvp in originalProps)
        {
            int propId = kvp.Key;
            int propIndex = kvp.Value.Item1;
            int propTexture = kvp.Value.Item2;

            if (propIndex < 0)
            {
                Function.Call(Hash.CLEAR_PED_PROP, ped.Handle, propId);
            }
            else
            {
                Function.Call(Hash.SET_PED_PROP_INDEX, ped.Handle, propId, propIndex, propTexture, true);
            }
        }

        ReapplyPermanentTattoos();

        originalComponents.Clear();
        originalProps.Clear();
        isAppearanceSaved = false;
    }

    /// <summary>
    /// Leaves the shop: it returns rendering to the gameplay camera before destroying the shop
    /// camera, stops the seated animation, frees the chair, resets selection to -1 and restores
    /// clothing. A second call while inactive does nothing.
    /// </summary>
    private void CloseMenu(bool force)
    {
        if (!isActive) return;

        Ped player = Game.Player.Character;

        isActive = false;
        // isPreviewOn is left true, the same state EnterChair sets on the next visit.
        isPreviewOn = true;

        if (cameraFront != null)
        {
            cameraFront.IsActive = false;
            World.RenderingCamera = null;
            cameraFront.Destroy();
            cameraFront = null;
        }

        player.Task.ClearAll();

        if (closestChair != null)
        {
            // Freeing the chair turns its marker back to the shop's free colour.
            closestChair.Busy = false;
        }

        closestTattooShop = null;
        closestChair = null;
        selectedShopIndex = -1;
        selectedChairIndex = -1;

        RestoreOriginalAppearance(player);
    }

    /// <summary>
    /// Creates cameraFront at DefaultCamOffsets[0] relative to the ped, with a 60 degree field of
    /// view, and makes it the rendering camera. ApplyTattooAccordingToTattoo later moves this same
    /// camera for each tattoo.
    /// </summary>
    private void SetupShopCamera()
    {
        Ped ped = Game.Player.Character;
        // DefaultCamOffsets[0] is the camera position and DefaultCamOffsets[1] the look-at point, both as offsets from the
        // ped.
        Vector3 cameraPos = Function.Call<Vector3>(Hash.GET_OFFSET_FROM_ENTITY_IN_WORLD_COORDS, ped.Handle,
            DefaultCamOffsets[0].X, DefaultCamOffsets[0].Y, DefaultCamOffsets[0].Z);
        cameraFront = World.CreateCamera(cameraPos, Vector3.Zero, 60f);

        Vector3 targetPos = Function.Call<Vector3>(Hash.GET_OFFSET_FROM_ENTITY_IN_WORLD_COORDS, ped.Handle,
            DefaultCamOffsets[1].X, DefaultCamOffsets[1].Y, DefaultCamOffsets[1].Z);
        cameraFront.PointAt(targetPos);
        World.RenderingCamera = cameraFront;
    }

    /// <summary>
    /// Clears all decorations and reapplies each owned entry from tattoos, indexed by Texture - 1
    /// to undo the stored 1-based value. Entries whose collection is unknown or whose index is past
    /// the list are skipped. It then layers the selected tattoo on top and poses the ped.
    /// </summary>
    private void PreviewTattoo(Tattoo selectedTattoo)
    {
        if (!isActive) return;

        Ped ped = Game.Player.Character;

        Function.Call(Hash.CLEAR_PED_DECORATIONS, ped.Handle);

        foreach (var entry in playerOwnedRealEntries)
        {
            if (tattoos.ContainsKey(entry.Collection) &&
                (entry.Texture - 1) < tattoos[entry.Collection].Count)
            {
                Tattoo savedTattoo = tattoos[entry.Collection][entry.Texture - 1];

                // Collection and name strings are turned into game hashes with Game.GenerateHash,
                // as _SET_PED_DECORATION expects.
                uint collectionHash = (uint)Game.GenerateHash(entry.Collection);
                uint nameHash = (uint)Game.GenerateHash(savedTattoo.NameHash);

                Function.Call(Hash._SET_PED_DECORATION, ped.Handle, collectionHash, nameHash);
            }
        }

        uint collectionHashSelected = (uint)Game.GenerateHash(selectedTattoo.OverlayCollection);
        uint nameHashSelected = (uint)Game.GenerateHash(selectedTattoo.NameHash);

        Function.Call(Hash._SET_PED_DECORATION, ped.Handle, collectionHashSelected, nameHashSelected);

        ApplyTattooAccordingToTattoo(selectedTattoo, false);
    }

    /// <summary>
    /// Toggles ownership: an unowned tattoo is bought for Price if the player can afford it, and an
    /// owned one is removed for RemovePrice. Both changes reapply the decorations and save.
    /// </summary>
    private void ApplyTattoo(Tattoo tattoo)
    {
        string collection = tattoo.OverlayCollection;
        // Texture is stored 1-based, and all lookups into playerOwnedRealEntries use this same +1.
        int texture = tattoo.OriginalIndex + 1;

        // Verificar si ya lo tiene aplicado
        bool alreadyHasTattoo =
            playerOwnedRealEntries.Any(x => x.Collection == collection && x.Texture == texture);

        if (!alreadyHasTattoo)
        {
            // The check uses >=, so exact money is enough: with Price 500 and money 500, the
            // player ends at 0.
            if (Game.Player.Money >= tattoo.Price)
            {
                Game.Player.Money -= tattoo.Price;

                playerOwnedRealEntries.Add(new TattooEntry
                {
                    Collection = collection,
                    Texture = texture
                });

                UI.Notify(string.Format(zones[pa.qs.GR()], tattoo.Price));
                Audio.PlaySoundFrontend(pa.qs.ou(), pa.qs.oV());
                ReapplyPermanentTattoos();
                SaveTattoosForCurrentModel();
            }
            else
            {
                UI.Notify(zones[pa.qs.GS()]);
                Audio.PlaySoundFrontend(pa.qs.ov(), pa.qs.oW());
            }
        }
        else if (Game.Player.Money >= tattoo.RemovePrice)
        {
            Game.Player.Money -= tattoo.RemovePrice;

            var tattooToRemove = playerOwnedRealEntries.FirstOrDefault(x =>
                x.Collection == collection &&
                x.Texture == texture);

            // Only the first matching entry is removed.
            if (tattooToRemove != null)
                playerOwnedRealEntries.Remove(tattooToRemove);

            UI.Notify(zones[pa.qs.GU()]);
            ReapplyPermanentTattoos();
            SaveTattoosForCurrentModel();
        }
        else
        {
            UI.Notify(zones[pa.qs.GS()]);
        }

        SaveTattoosForCurrentModel();
    }

    /// <summary>
    /// With no shop, it sets heading 0, plays the default seated loop and leaves the camera alone.
    /// Otherwise the tattoo's Anim value picks the heading and animation, and the camera moves to
    /// the tattoo's offsets. If Anim matches neither value, only the camera moves.
    /// </summary>
    private void ApplyTattooAccordingToTattoo(Tattoo selectedTattoo, bool notify)
    {
        var ped = Game.Player.Character;

        if (closestTattooShop == null)
        {
            ped.Heading = 0.0f;
            LoadAnimDict(freemodeWhitelistDlcs[pa.qs.Gl()]);
            ped.Task.PlayAnimation(freemodeWhitelistDlcs[pa.qs.Gl()], freemodeWhitelistDlcs[pa.qs.Gm()], 3.0f, -1, AnimationFlags.Loop);
            return;
        }

        if (selectedTattoo.Anim == pa.qs.gn())
        {
            ped.Heading = closestTattooShop.PedHeadingToChair;
            LoadAnimDict(freemodeWhitelistDlcs[pa.qs.Gj()]);
            ped.Task.PlayAnimation(freemodeWhitelistDlcs[pa.qs.Gj()], freemodeWhitelistDlcs[pa.qs.Gk()], 3.0f, -1, AnimationFlags.Loop);
        }
        else if (selectedTattoo.Anim == pa.qs.gH())
        {
            ped.Heading = closestTattooShop.PedHeadingToChairBack;
            LoadAnimDict(freemodeWhitelistDlcs[pa.qs.Gl()]);
            ped.Task.PlayAnimation(freemodeWhitelistDlcs[pa.qs.Gl()], freemodeWhitelistDlcs[pa.qs.Gm()], 3.0f, -1, AnimationFlags.Loop);
        }

        // Camera[0] is the position and Camera[1] the look-at point, both offsets from the ped,
        // the same convention as DefaultCamOffsets.
        Vector3 cameraPos = Function.Call<Vector3>(Hash.GET_OFFSET_FROM_ENTITY_IN_WORLD_COORDS, ped.Handle,
            selectedTattoo.Camera[0].X, selectedTattoo.Camera[0].Y, selectedTattoo.Camera[0].Z);
        cameraFront.Position = cameraPos;

        Vector3 lookPos = Function.Call<Vector3>(Hash.GET_OFFSET_FROM_ENTITY_IN_WORLD_COORDS, ped.Handle,
            selectedTattoo.Camera[1].X, selectedTattoo.Camera[1].Y, selectedTattoo.Camera[1].Z);
        cameraFront.PointAt(lookPos);
    }
}
