using GTA;
using GTA.Native;
using GTA.Math;
using GTA.UI;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using NativeUI;
using FridgeReplacerMod;
using System.Linq;

public partial class VHud_Mod : Script
{

    // inside VHud_Mod (adjacent to other private helpers)
    private void ApplyModelIfNeeded()
    {
        // Switches the player to the model hash in respawnModelHash, but only when respawnModelHash is non-zero, passes
        // IsMpFreemodeHash and differs from the current model. Any other case returns without
        // touching the ped.
        var ped = Game.Player.Character;
        if (ped == null || !ped.Exists())
        {
            return;
        }

        if (respawnModelHash == 0)
        {
            return;
        }

        if (!IsMpFreemodeHash(respawnModelHash))
        {
            return;
        }

        if (ped.Model.Hash == respawnModelHash)
        {
            return;
        }

        var m = new GTA.Model(respawnModelHash);
        // If the model does not load, the method returns before SET_PLAYER_MODEL, so the current
        // ped and its outfit stay as they are.
        RequestModelBlocking(m);
        if (!m.IsLoaded || !m.IsValid)
        {
            // DO NOT touch outfits
            return;
        }

        Function.Call(Hash.SET_PLAYER_MODEL, Game.Player, (uint)respawnModelHash);
        // SET_PLAYER_MODEL swaps the player ped, so the old reference is read again after this
        // short wait.
        Script.Wait(100);

        ped = Game.Player.Character;
        if (ped != null && ped.Exists())
        {
            // The new model starts from its default components rather than a partly applied
            // outfit.
            Function.Call(Hash.SET_PED_DEFAULT_COMPONENT_VARIATION, ped);
            ped.IsInvincible = false;
            // These only raise floors and never lower a value. MaxHealth 150 becomes 200, and
            // Health 100 becomes 150, while Health 180 stays 180.
            ped.MaxHealth = Math.Max(ped.MaxHealth, 200);
            ped.Health = Math.Max(ped.Health, 150);
        }

        // appliedModelHash is updated only after a successful switch, so a failed load leaves it unchanged.
        appliedModelHash = respawnModelHash;
        m.MarkAsNoLongerNeeded();
    }




    /// <summary>
    /// Revives the player at safeSpotPosition facing safeSpotHeading. The scene is loaded first so there is ground under the
    /// ped when it appears.
    /// </summary>
    private void SoftTeleportToSafeSpot()
    {
        Ped player = Game.Player.Character;
        if (player == null) return;

        Vector3 safeCoords = safeSpotPosition;
        float safeHeading = safeSpotHeading;

        // load the scene so you don’t fall
        Function.Call(Hash.LOAD_SCENE,
            safeCoords.X, safeCoords.Y, safeCoords.Z);

        Function.Call(Hash.LOAD_ALL_OBJECTS_NOW);

        Script.Wait(500);

        // Resurrect at the stored coordinates. The ped is then read again and placed a second
        // time, because resurrection may replace it.
        Function.Call(Hash.NETWORK_RESURRECT_LOCAL_PLAYER,
            safeCoords.X, safeCoords.Y, safeCoords.Z, safeHeading, false, false);

        player = Game.Player.Character;
        if (player != null)
        {
            player.PositionNoOffset = safeCoords;
            player.Heading = safeHeading;
        }
    }


    /// <summary>
    /// Blocking death/arrest recovery that uses Script.Wait throughout. isHandlingDeath and
    /// isHandlingArrest guard each sequence and are cleared at the end, so every later death or
    /// arrest is handled again.
    /// </summary>
    private void HandleDeathAndBusted()
    {
        // Make sure desired is initialized (in case this drew before Update called it)
        EnsureDesiredModelInitialized();
        CacheModelIfUserChanged();

        Ped player = Game.Player.Character;
        if (player == null) return;

        // ============================
        // Death handling (auto-respawn)
        // ============================
        if (!isHandlingDeath && player.IsDead)
        {
            // Set before any waiting so the death sequence cannot start twice. It is cleared only
            // at the end.
            isHandlingDeath = true;

            if (isWeakWalkActive)
                ResetWalkAnimation();

            // Fade out over death screen
            SafeFadeOut(700);

            // Clear any wanted level
            Function.Call(Hash.CLEAR_PLAYER_WANTED_LEVEL, Game.Player);
            player.Task.ClearAllImmediately(); // cancel animations/dialogs

            // Wait until we can see the game has respawned us somewhere
            const int MaxWaitMs = 10000;
            // Polls every 50 ms for at most 10000 ms, which is 200 polls. The ped is read again on
            // each pass because respawning can give a new one.
            int waitedMs = 0;

            while ((player == null || !player.Exists() || player.IsDead) && waitedMs < MaxWaitMs)
            {
                Script.Wait(50);
                waitedMs += 50;
                player = Game.Player.Character;
            }

            // If GTA still didn't give us a living ped, soft-teleport to your safe spot
            if (player == null || !player.Exists() || player.IsDead)
            {
                // Reached only if the game has not produced a living ped within the 10 s limit.
                SoftTeleportToSafeSpot();
                player = Game.Player.Character;
            }

            // Re-apply the desired model only when it is an MP freemode model.
            if (IsMpFreemodeHash(respawnModelHash))
            {
                // ApplyModelIfNeeded checks IsMpFreemodeHash itself, so this outer check only
                // skips the call. The arrest path below calls it unguarded with the same result.
                ApplyModelIfNeeded();
                player = Game.Player.Character;
            }

            // Re-apply your existing cleanup + style reset
            CleanPed(player);
            // The same resets are repeated in the arrest path. Keep both lists in step.
            hungerLevel = 1.0f;
            thirstLevel = 1.0f;
            isStarving = false;
            isDehydrated = false;

            RestorePlayerBasics();

            SafeFadeIn(700);

            // Reset so this can run next life too
            isHandlingDeath = false;
            // Returning here means death and arrest are never both handled in one call.
            return;
        }


        // ============================
        // Busted handling (Trevor vs arrest)
        // ============================
        if (!isHandlingArrest && IsPlayerBeingArrested())
        {
            isHandlingArrest = true;

            SafeFadeOut(700);

            if (isWeakWalkActive)
                ResetWalkAnimation();

            // Waits up to 8000 ms, which is 160 polls of 50 ms, for the arrest state to end.
            const int MaxBustedWaitMs = 8000;
            int waitedMs = 0;

            while (IsPlayerBeingArrested() && waitedMs < MaxBustedWaitMs)
            {
                Script.Wait(50);
                waitedMs += 50;
            }

            // Clear any wanted level left from the arrest
            Function.Call(Hash.CLEAR_PLAYER_WANTED_LEVEL, Game.Player);

            player = Game.Player.Character;

            // If somehow still dead/invalid, soft-teleport to your safe spot
            if (player == null || !player.Exists() || player.IsDead)
            {
                SoftTeleportToSafeSpot();
                player = Game.Player.Character;
            }

            // ✅ Re-apply (whitelisted only). If 0 or not whitelisted -> no change.
            ApplyModelIfNeeded();
            player = Game.Player.Character;

            CleanPed(player);
            hungerLevel = 1.0f;
            thirstLevel = 1.0f;
            isStarving = false;
            isDehydrated = false;

            RestorePlayerBasics();

            SafeFadeIn(700);

            isHandlingArrest = false;
        }
    }



    // ----------------------------------------
    //  Public Properties for External Access
    // ----------------------------------------
    public float MaxInventorySize => maxInventorySize;
    /// <summary>
    /// Returns the dictionary itself, so changes made through this property affect every size
    /// calculation here.
    /// </summary>
    public Dictionary<string, float> ItemSizes => itemSizes;

    // ----------------------------------------
    //  Helper: Get Item Name From Index
    // ----------------------------------------
    private string GetItemName(int index)
    {

        // Return the corresponding names from the localized list
        string[] itemNames = new[]
        {
            sollatix.bct.va(), sollatix.bct.vB(), sollatix.bct.vb(), sollatix.bct.vC(), sollatix.bct.vc(), sollatix.bct.vD(), sollatix.bct.vd(), sollatix.bct.vf(), sollatix.bct.vG(), sollatix.bct.vg(), sollatix.bct.vH(), sollatix.bct.vh(),
            sollatix.bct.vI(), sollatix.bct.vi(), sollatix.bct.vJ(), sollatix.bct.vj(), sollatix.bct.vK(), sollatix.bct.vk(), sollatix.bct.vL(), sollatix.bct.vl(), sollatix.bct.vM(), sollatix.bct.vm(), sollatix.bct.vN(), sollatix.bct.vO(),
            sollatix.bct.vP(), sollatix.bct.vn(), sollatix.bct.vv()
        };

        // Only 27 localized names exist. Higher indexes get a formatted name using index + 1, so
        // index 30 shows 31.
        if (index < itemNames.Length)
            return itemNames[index];

        return string.Format(sollatix.bct.agR(), index + 1);
    }

    // ----------------------------------------
    //  Helper: Calculate Total Inventory Size
    // ----------------------------------------
    private float GetTotalSize()
    {
        // Items with no entry in ItemSizes add nothing. Quantity 3 at size 0.5 adds 1.5.
        float sum = 0f;
        foreach (var item in _items)
        {
            if (ItemSizes.TryGetValue(item.Name, out float size))
                sum += item.CurrentQuantity * size;
        }
        return sum;
    }

    /// <summary>
    /// Keys are item names and values are quantities, totalled the same way as GetTotalSize.
    /// </summary>
    private float GetCheckoutSize(Dictionary<string, int> checkout)
    {
        float sum = 0f;
        foreach (var item in checkout)
        {
            if (ItemSizes.TryGetValue(item.Key, out float size))
                sum += item.Value * size;
        }
        return sum;
    }


    /// <summary>
    /// Three visible rows, each slot height plus a 2 px gap, plus 130 px for header and footer.
    /// With a height of 80 that is 3 * 82 + 130 = 376.
    /// </summary>
    private int CalculateMenuHeight()
    {
        return 3 * (inventorySlotSize.Height + 2) + 110 + 20;
    }

    /// <summary>
    /// Grid layout in a 1280x720 space: 4 columns, 2 px gaps, and the first row 54 px (30 + 4 + 20)
    /// below the menu top, returned as 0..1 fractions. Index 5 is row 1, col 1.
    /// </summary>
    private RectangleF GetSlotScreenRect(int absoluteIndex)
    {
        int row = absoluteIndex / 4;
        int col = absoluteIndex % 4;

        int slotX = inventoryMenuPos.X + col * (inventorySlotSize.Width + 2) + 10;
        int slotY = inventoryMenuPos.Y + 30 + 4 + 20 + row * (inventorySlotSize.Height + 2);

        float screenScaleWidth = 1280f;
        float screenScaleHeight = 720f;

        float normX = slotX / screenScaleWidth;
        float normY = slotY / screenScaleHeight;
        float normWidth = inventorySlotSize.Width / screenScaleWidth;
        float normHeight = inventorySlotSize.Height / screenScaleHeight;

        return new RectangleF(normX, normY, normWidth, normHeight);
    }


    /// <summary>
    /// Hit-tests only the 3 visible rows and adds the scroll row inventoryScrollRow to get an absolute index. With
    /// inventoryScrollRow 2, visible row 1 and col 3 give (2 + 1) * 4 + 3 = 15. Returns -1 outside the grid, in a
    /// gap between slots, or past _items.Count.
    /// </summary>
    private int GetInventorySlotIndexFromScreenPos(float cursorNormX, float cursorNormY)
    {
        int rawX = (int)(cursorNormX * 1280f);
        int rawY = (int)(cursorNormY * 720f);

        for (int row = 0; row < 3; row++)
        {
            for (int col = 0; col < 4; col++)
            {
                int slotX = inventoryMenuPos.X + col * (inventorySlotSize.Width + 2) + 10;
                int slotY = inventoryMenuPos.Y + 30 + 4 + 20 + row * (inventorySlotSize.Height + 2);

                bool inside = (rawX >= slotX && rawX <= slotX + inventorySlotSize.Width &&
                               rawY >= slotY && rawY <= slotY + inventorySlotSize.Height);

                if (inside)
                {
                    int absoluteIndex = (inventoryScrollRow + row) * 4 + col;
                    if (absoluteIndex < _items.Count)
                        return absoluteIndex;
                }
            }
        }
        return -1;
    }



    /// <summary>
    /// Uses the disabled-control queries so clicks still register while Attack is disabled.
    /// </summary>
    private void HandleInventoryDragAndDropInput()
    {
        // Get cursor pos
        float cursorNormX = Function.Call<float>(Hash.GET_CONTROL_NORMAL, 0, (int)GTA.Control.CursorX);
        float cursorNormY = Function.Call<float>(Hash.GET_CONTROL_NORMAL, 0, (int)GTA.Control.CursorY);

        // On Left Click Over an Item Box => Begin Drag
        bool justClicked = Function.Call<bool>(Hash.IS_DISABLED_CONTROL_JUST_PRESSED, 0, (int)GTA.Control.Attack);
        bool justReleasedLeft = Function.Call<bool>(Hash.IS_DISABLED_CONTROL_JUST_RELEASED, 0, (int)GTA.Control.Attack);

        // If we haven't started dragging and user just pressed left-click
        if (!isDraggingItem && justClicked)
        {
            int slotIndex = GetInventorySlotIndexFromScreenPos(cursorNormX, cursorNormY);
            if (slotIndex != -1 && _items[slotIndex] != null && !_items[slotIndex].IsEmpty)
            {
                isDraggingItem = true;
                draggedSlotIndex = slotIndex;

                // Store offset so the item can move smoothly 
                // (distance between slot's top-left and cursor)
                int slotX = inventoryMenuPos.X + (slotIndex % 4) * (inventorySlotSize.Width + 2) + 10;
                // slotIndex is absolute, so inventoryScrollRow is subtracted to get the on-screen row. dragGrabOffset is the
                // grab point inside the box, which DrawDraggingItem keeps under the cursor.
                int slotY = inventoryMenuPos.Y + 30 + 4 + 20 + (slotIndex / 4 - inventoryScrollRow) * (inventorySlotSize.Height + 2);

                dragGrabOffset = new Point(
                    (int)(cursorNormX * 1280f - slotX),
                    (int)(cursorNormY * 720f - slotY)
                );
            }
        }

        // If currently dragging
        if (isDraggingItem)
        {
            // Identify which slot we are hovering while dragging
            dragHoverIndex = GetInventorySlotIndexFromScreenPos(cursorNormX, cursorNormY);

            // Auto-scroll if near top/bottom edges
            int slotY = (int)(cursorNormY * 720f);
            // Auto-scroll zones are the 30 px just inside the top and bottom of the visible grid.
            int topBoundary = inventoryMenuPos.Y + 30 + 4 + 20;
            int bottomBoundary = topBoundary + 3 * (inventorySlotSize.Height + 2);

            // If cursor is within 30px of the top boundary
            if (slotY < topBoundary + 30f && inventoryScrollRow > 0)
            {
                float deltaTime = GTA.Game.LastFrameTime;
                float scrollAmount = deltaTime * 2f;
                // Ceiling of any positive frame time below 0.5 s is 1, so scrolling moves one row
                // per frame. At 60 fps, 0.0167 * 2 = 0.033 rounds up to 1.
                inventoryScrollRow = Math.Max(0, inventoryScrollRow - (int)Math.Ceiling(scrollAmount));
            }
            // If cursor is within 30px of the bottom boundary
            else if (slotY > bottomBoundary - 30f && inventoryScrollRow < 17)
            {
                float deltaTime = GTA.Game.LastFrameTime;
                float scrollAmount = deltaTime * 2f;
                // 17 is the highest scroll row. 17 + 3 visible rows makes 20 rows, or 80 slots.
                inventoryScrollRow = Math.Min(17, inventoryScrollRow + (int)Math.Ceiling(scrollAmount));
            }

            // On mouse release => drop
            if (justReleasedLeft)
            {
                // Find which slot we’re over
                int dropIndex = GetInventorySlotIndexFromScreenPos(cursorNormX, cursorNormY);
                int rawDropX = (int)(cursorNormX * 1280f);
                int rawDropY = (int)(cursorNormY * 720f);
                bool droppedInsideMenu = rawDropX >= inventoryMenuPos.X && rawDropX <= inventoryMenuPos.X + 4 * inventorySlotSize.Width + 6 + 20 + 5 &&
                                         rawDropY >= inventoryMenuPos.Y && rawDropY <= inventoryMenuPos.Y + CalculateMenuHeight();

                // If dropped off the item list => "Drop" the item
                if (dropIndex == -1 && !droppedInsideMenu)
                {
                    // Mark item as dropped
                    var draggedItem = _items[draggedSlotIndex];
                    if (draggedItem != null && !draggedItem.IsEmpty)
                    {
                        // Removes the full quantity. The name for the notification is taken from
                        // draggedItem before the reload rebuilds _items.
                        playerInventory.RemoveQuantity(draggedItem.Name, draggedItem.CurrentQuantity);
                        _items[draggedSlotIndex] = InventoryItem.Empty;
                        SaveInventory(lastPlayerSection);

                        // Reflect changes
                        LoadInventoryItems();
                        Notification.Show(sollatix.bct.bY() + draggedItem.Name + sollatix.bct.agr(), false);
                    }
                }
                else if (dropIndex != -1 && dropIndex != draggedSlotIndex)
                {
                    // Swap items
                    var draggingItem = _items[draggedSlotIndex];
                    var droppedOverItem = _items[dropIndex];

                    // If the target slot has an item, swap positions; otherwise just place
                    if (droppedOverItem != null && !droppedOverItem.IsEmpty)
                    {
                        _items[draggedSlotIndex] = droppedOverItem;
                        _items[dropIndex] = draggingItem;
                    }
                    else
                    {
                        _items[dropIndex] = draggingItem;
                        _items[draggedSlotIndex] = InventoryItem.Empty;
                    }

                    SaveInventory(lastPlayerSection);
                    LoadInventoryItems();
                }

                // Reset
                isDraggingItem = false;
                draggedSlotIndex = -1;
                dragHoverIndex = -1;
            }
        }
    }

    /// <summary>
    /// Draws a translucent copy of the dragged item at the cursor minus the grab offset. The index
    /// is range-checked because _items may have been reloaded with fewer entries.
    /// </summary>
    private void DrawDraggingItem()
    {
        // Only draw if currently dragging
        if (!isDraggingItem || draggedSlotIndex < 0 || draggedSlotIndex >= _items.Count)
            return;

        var draggedItem = _items[draggedSlotIndex];
        if (draggedItem == null || draggedItem.IsEmpty) return;

        // where you compute the final screen position for the dragged item
        float cursorNormX = Function.Call<float>(Hash.GET_CONTROL_NORMAL, 0, (int)GTA.Control.CursorX);
        float cursorNormY = Function.Call<float>(Hash.GET_CONTROL_NORMAL, 0, (int)GTA.Control.CursorY);

        // Convert normalized cursor to actual pixels in your "menu coordinate system"
        float cursorScreenX = cursorNormX * 1280f;
        float cursorScreenY = cursorNormY * 720f;

        // offset so that the item appears anchored where you originally clicked
        float draggedBoxScreenX = cursorScreenX - dragGrabOffset.X;
        float draggedBoxScreenY = cursorScreenY - dragGrabOffset.Y;

        // Now draw (or highlight) that box
        Function.Call(Hash.DRAW_RECT,
            (draggedBoxScreenX + inventorySlotSize.Width / 2f) / 1280f,
            (draggedBoxScreenY + inventorySlotSize.Height / 2f) / 720f,
            inventorySlotSize.Width / 1280f,
            inventorySlotSize.Height / 720f,
            selectedSlotColor.R,
            selectedSlotColor.G,
            selectedSlotColor.B,
            150,  // lower alpha to make it translucent
            false
        );

        // Draw the item's texture (icon) borrowed from DrawItemSlot...
        if (!string.IsNullOrEmpty(draggedItem.TextureName))
        {
            DrawTexture(
                sollatix.bct.k(),
                draggedItem.TextureName,
                (int)draggedBoxScreenX + inventorySlotSize.Width / 2,
                (int)draggedBoxScreenY + inventorySlotSize.Height / 2 - 8,
                60,
                60,
                0f,
                Color.FromArgb(200, 255, 255, 255)
            );
        }

        // Also draw quantity/size if you like
        float slotSizeValue = ItemSizes.ContainsKey(draggedItem.Name) ? ItemSizes[draggedItem.Name] : 0f;
        string quantityText = string.Format(sollatix.bct.agS(), draggedItem.CurrentQuantity);
        string sizeText = slotSizeValue.ToString(sollatix.bct.ags());

        DrawText(quantityText,
            new PointF(draggedBoxScreenX + 5, draggedBoxScreenY + inventorySlotSize.Height - 16),
            0.24f,
            itemTextColor,
            false, false);

        DrawText(sizeText,
            new PointF(draggedBoxScreenX - 8 + inventorySlotSize.Width - 5, draggedBoxScreenY + inventorySlotSize.Height - 16),
            0.24f,
            itemTextColor,
            true, false);
    }
    // ------------------------------------------------
    //  Draws the background of the Inventory "Menu"
    // ------------------------------------------------
    private void DrawMenuBackground(int totalHeight)
    {
        // Move the inventory to the right side:
        int boxTotalWidth = 4 * inventorySlotSize.Width + 6 + 20 + 5;
        int menuX = (int)((1280f - boxTotalWidth) - 20f);                  // 20px from the right edge
        int menuY = (int)((720f - totalHeight) / 2f);                       // centered

        inventoryMenuPos = new Point(menuX, menuY);

        int centerX = menuX + boxTotalWidth / 2;
        int centerY = menuY + totalHeight / 2;

        // Until the texture dictionary loads, it is requested again each frame and a plain dark
        // rectangle is drawn instead.
        if (Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, sollatix.bct.k()))
        {

            Function.Call(Hash.DRAW_SPRITE,
                sollatix.bct.k(),
                sollatix.bct.agT(),
                centerX / 1280f,
                centerY / 720f,
                boxTotalWidth / 1280f,
                totalHeight / 720f,
                0f,
                255, 255, 255, 255);

        }
        else
        {
            Function.Call(Hash.REQUEST_STREAMED_TEXTURE_DICT, sollatix.bct.k(), false);
            Function.Call(Hash.DRAW_RECT,
                centerX / 1280f,
                centerY / 720f,
                boxTotalWidth / 1280f,
                totalHeight / 720f,
                0, 0, 0, 200, false
            );
        }

        // Header
        int headerTextY = menuY + 10 + 5;
        DrawText(sollatix.bct.agt(),
            new PointF(menuX + 10 + 5, headerTextY),
            0.4f, Color.White, false, false);

        float usedSpace = GetTotalSize();
        string subtitle = string.Format(sollatix.bct.agU(),
            usedSpace, MaxInventorySize);

        // The capacity text starts 110 px left of the box's right edge.
        int sizeTextX = menuX + boxTotalWidth - 10 - 100;

        DrawText(subtitle,
            new PointF(sizeTextX, headerTextY),
            0.4f, Color.White, false, false);

        // Bar
        int barY = headerTextY + 4 + 22;
        int barWidth = 4 * inventorySlotSize.Width - 3;
        int barX = menuX + 10 + 5;

        Function.Call(Hash.DRAW_RECT,
            (barX + barWidth / 2f) / 1280f,
            (barY + 2f) / 720f,
            barWidth / 1280f,
            2f / 720f,
            inventoryTrackColor.R, inventoryTrackColor.G, inventoryTrackColor.B, inventoryTrackColor.A,
            false);

        // Fill is proportional to used over maximum space. With a bar width of 317, 25 used of 50
        // gives 158.5 px.
        float fillWidth = barWidth * (usedSpace / MaxInventorySize);
        Function.Call(Hash.DRAW_RECT,
            (barX + fillWidth / 2f) / 1280f,
            (barY + 2f) / 720f,
            fillWidth / 1280f,
            2f / 720f,
            capacityFillColor.R, capacityFillColor.G, capacityFillColor.B, capacityFillColor.A,
            false);
    }

    // ----------------------------------------
    //  Draw Full Screen Overlay
    // ----------------------------------------
    private void DrawFullscreenOverlay()
    {
        Function.Call(Hash.DRAW_RECT,
            0.5f, 0.5f, 1f, 1f, 0, 0, 0, 10, false // Very transparent black overlay
        );
    }


    // ----------------------------------------
    //  Draw an Individual Item Slot
    // ----------------------------------------
    private void DrawItemSlot(int row, int col, InventoryItem item, bool isSelected)
    {
        // row is used as given with no inventoryScrollRow adjustment. The absolute-to-visible conversion for the
        // hover border is done below.
        int slotX = inventoryMenuPos.X + col * (inventorySlotSize.Width + 2) + 10;
        int slotY = inventoryMenuPos.Y + 30 + 4 + 20 + row * (inventorySlotSize.Height + 2);

        if (Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, sollatix.bct.k()))
        {

            string spriteToDraw = isSelected ? sollatix.bct.agV() : sollatix.bct.agu();

            Function.Call(Hash.DRAW_SPRITE,
                sollatix.bct.k(),
                spriteToDraw,
                (float)(slotX + inventorySlotSize.Width / 2f) / 1280f,
                (float)(slotY + inventorySlotSize.Height / 2f) / 720f,
                inventorySlotSize.Width / 1280f,
                inventorySlotSize.Height / 720f,
                0f,
                255, 255, 255, 255
            );

        }
        else
        {

            Color boxColor = isSelected ? selectedSlotColor : slotBackgroundColor;
            Function.Call(Hash.DRAW_RECT,
                (float)(slotX + inventorySlotSize.Width / 2f) / 1280f,
                (float)(slotY + inventorySlotSize.Height / 2f) / 720f,
                inventorySlotSize.Width / 1280f,
                inventorySlotSize.Height / 720f,
                boxColor.R, boxColor.G, boxColor.B, boxColor.A,
                false
            );
        }

        // Compared by reference. The dragged item's icon and text are left out so only the
        // floating copy shows.
        bool isBeingDragged = isDraggingItem && draggedSlotIndex >= 0 && draggedSlotIndex < _items.Count
            && _items[draggedSlotIndex] == item;


        // Read icon from item.TextureName
        if (!isBeingDragged && item != null && !item.IsEmpty)
        {
            if (!string.IsNullOrEmpty(item.TextureName))
            {
                DrawTexture(sollatix.bct.k(), item.TextureName,
                    slotX + inventorySlotSize.Width / 2,
                    slotY + inventorySlotSize.Height / 2 - 8,
                    60, 60, 0f, Color.White);
            }

            float slotSizeValue = ItemSizes.ContainsKey(item.Name) ? ItemSizes[item.Name] : 0f;

            // If the item is water, show only its size in the quantity position
            string quantityText = (item.Name == sollatix.bct.vP()) ?
                sollatix.bct.agv() :
                string.Format(sollatix.bct.agS(), item.CurrentQuantity);

            string sizeText = slotSizeValue.ToString(sollatix.bct.ags());
            DrawText(quantityText,
                new PointF(slotX + 5, slotY + inventorySlotSize.Height - 16),
                0.24f,
                itemTextColor,
                false, false);

            DrawText(sizeText,
                new PointF(slotX - 8 + inventorySlotSize.Width - 5, slotY + inventorySlotSize.Height - 16),
                0.24f,
                itemTextColor,
                true, false);
        }

   
        // The hover index is absolute, so inventoryScrollRow is subtracted. The border is drawn only when that
        // row is one of the 3 visible rows.
        if (isDraggingItem && dragHoverIndex != -1 && dragHoverIndex != draggedSlotIndex)
        {
            int hoverRow = (dragHoverIndex / 4) - inventoryScrollRow;
            int hoverCol = dragHoverIndex % 4;
            if (hoverRow >= 0 && hoverRow < 3)
            {
                int hSlotX = inventoryMenuPos.X + hoverCol * (inventorySlotSize.Width + 2) + 10;
                int hSlotY = inventoryMenuPos.Y + 30 + 4 + 20 + hoverRow * (inventorySlotSize.Height + 2);
                DrawBorder(hSlotX, hSlotY, inventorySlotSize.Width, inventorySlotSize.Height,
                           3, Color.FromArgb(220, 255, 255, 0));
            }
        }


    }

    // ------------------------------------------------
    //  Draws an item's icon from a given TXD/TXN
    // ------------------------------------------------
    private void DrawTexture(string txd, string txn, int x, int y,
                         int width, int height, float rotation, Color color)
    {
        // Convert to normalized coordinates
        float wNorm = width / 1280f;
        // x and y are the sprite centre, since DRAW_SPRITE positions by centre. All values are in
        // the 1280x720 space.
        float hNorm = height / 720f;
        float cxNorm = x / 1280f;
        float cyNorm = y / 720f;

        // IMPORTANT: pass rotation here
        Function.Call(Hash.DRAW_SPRITE,
            txd,            // TXD name
            txn,            // TXN name
            cxNorm,         // normX
            cyNorm,         // normY
            wNorm,          // width
            hNorm,          // height
            rotation,       // rotation
            color.R,
            color.G,
            color.B,
            color.A
        );
    }


        /// <summary>
        /// Each bar is centred half a thickness outside the box edge, so the border sits around the
        /// slot rather than over it. With thickness 3, the top bar spans y - 3 to y.
        /// </summary>
        private void DrawBorder(int x, int y, int width, int height, int thickness, Color color)
    {
        float half = thickness / 2f;

        // Top/bottom
        Function.Call(Hash.DRAW_RECT,
            (x + width / 2f) / 1280f, (y - half) / 720f,
            width / 1280f, thickness / 720f,
            color.R, color.G, color.B, color.A, false);

        Function.Call(Hash.DRAW_RECT,
            (x + width / 2f) / 1280f, (y + height + half) / 720f,
            width / 1280f, thickness / 720f,
            color.R, color.G, color.B, color.A, false);

        // Left/right
        Function.Call(Hash.DRAW_RECT,
            (x - half) / 1280f, (y + height / 2f) / 720f,
            thickness / 1280f, height / 720f,
            color.R, color.G, color.B, color.A, false);

        Function.Call(Hash.DRAW_RECT,
            (x + width + half) / 1280f, (y + height / 2f) / 720f,
            thickness / 1280f, height / 720f,
            color.R, color.G, color.B, color.A, false);
    }

    // ----------------------------------------
    //  Draw the Scrollbar with Visible Progress
    // ----------------------------------------
    private void DrawScrollbar()
    {
        int totalGridHeight = 3 * (inventorySlotSize.Height + 2);
        int columnHeight = 20 * (inventorySlotSize.Height + 2) - 8;
        int scrollbarX = inventoryMenuPos.X + (4 * (inventorySlotSize.Width + 2)) + 10 + 2;
        int scrollbarY = inventoryMenuPos.Y + 30 + 4 + 20;
        // 20 rows always exceed the 3-row grid, so this works out as grid height minus 4.
        int scrollbarHeight = Math.Min(columnHeight, totalGridHeight) - 4; // Slightly shorter than the box

        // Draw the track (background of the scrollbar)
        Function.Call(Hash.DRAW_RECT,
            scrollbarX / 1280f,
            (scrollbarY + scrollbarHeight / 2) / 720f,
            5 / 1280f,
            scrollbarHeight / 720f,
            inventoryTrackColor.R, inventoryTrackColor.G, inventoryTrackColor.B, inventoryTrackColor.A,
            false
        );


        // Calculate the progress indicator's height and position
        float visibleContentFraction = 0.15f; // Dynamic height for realism
        float scrollProgress = inventoryScrollRow / 17f; // Normalize scroll progress
        // The indicator is a fixed 15% of the grid, and its position is linear in inventoryScrollRow / 17. With a
        // height of 80, the grid is 246 and the indicator 36, so at inventoryScrollRow 17 it sits 210 px down.
        int indicatorHeight = (int)(totalGridHeight * visibleContentFraction);
        int indicatorY = scrollbarY + (int)((totalGridHeight - indicatorHeight) * scrollProgress);

        // Clamp indicator height and position within bounds
        if (indicatorHeight > totalGridHeight)
            indicatorHeight = totalGridHeight;
        if (indicatorY < scrollbarY)
            indicatorY = scrollbarY;
        if (indicatorY + indicatorHeight > scrollbarY + totalGridHeight)
            indicatorY = scrollbarY + totalGridHeight - indicatorHeight;

        // Draw the progress indicator (moving part of the scrollbar)
        Function.Call(Hash.DRAW_RECT,
            scrollbarX / 1280f,
            (indicatorY + indicatorHeight / 2) / 720f,
            5 / 1280f,
            indicatorHeight / 720f,
            scrollbarThumbColor.R, scrollbarThumbColor.G, scrollbarThumbColor.B, scrollbarThumbColor.A,
            false
        );
    }

    // ----------------------------------------
    //  Display the Selected Item's
    //  Icon, Name, Description below the menu
    // ----------------------------------------
    private void DrawSelectedDescription()
    {
        // Make sure selected index is valid
        if (selectedInventoryIndex < 0 || selectedInventoryIndex >= _items.Count)
            return;

        var item = _items[selectedInventoryIndex];

        // The menu’s total height (same as in DrawMenuBackground)
        int boxTotalHeight = CalculateMenuHeight();

        int iconSize = 40; // We’ll also treat it as our “width/height” for DrawTexture

        // Slightly shift the icon up from the bottom of the menu
        int iconYShift = 55;
        // The icon sits 41 px above the menu's bottom edge (+14 - 55).
        int iconY = inventoryMenuPos.Y + boxTotalHeight + 10 + 4 - iconYShift;

        // Draw the icon first
        if (!string.IsNullOrEmpty(item.TextureName))
        {
            DrawTexture(
                sollatix.bct.k(),
                item.TextureName,
                inventoryMenuPos.X + 10 + 30,
                iconY,
                iconSize,   // width
                iconSize,   // height
                0f,         // rotation
                Color.White
            );
        }

        // Draw the item name
        DrawText(item.Name,
            new PointF(inventoryMenuPos.X + 10 + 80, iconY - 15),
            0.32f,
            Color.Gold,
            false,
            false
        );

        // Then draw the item description
        DrawText(item.Description,
            new PointF(inventoryMenuPos.X + 10 + 80, iconY + 5),
            0.28f,
            itemTextColor,
            false,
            false
        );

     
    }



    // ----------------------------------------
    //  Check if near a Fridge
    //  (INTEGRATED WITH FRIDGE REPLACER)
    // ----------------------------------------
    private bool IsPlayerNearFridge()
    {
        // When a FridgeReplacer instance exists, only its two range flags decide and the fixed
        // positions are not checked. Any exception ends in false.
        try
        {
            // First check with Fridge Replacer mod
            if (FridgeReplacer.Instance != null)
            {
                return FridgeReplacer.Instance.playerInRange ||
                       FridgeReplacer.Instance.playerInTrevorFridgeRange;
            }

            // Fallback: check original fridge locations
            Vector3 playerPos = Game.Player.Character.Position;

            Vector3[] fridgeLocations = new Vector3[]
            {
            new Vector3(-803.3165f, 185.3234f, 72.6054f), // Large fridge
            new Vector3(1973.0f, 3819.0f, 33.0f), // Trevor's fridge
            };

            foreach (var fridgePos in fridgeLocations)
            {
                // Within 3 units of either fixed position counts as near.
                if (playerPos.DistanceTo(fridgePos) < 3.0f) return true;
            }
        }
        catch (Exception)
        {
        }

        return false;
    }

    // ----------------------------------------
    //  Check if item is food/drink
    // ----------------------------------------
    private bool IsFoodOrDrinkItem(string itemName)
    {
        return foodAndDrinkItems.Contains(itemName);
    }

    // ----------------------------------------
    //  Handle selection box input (Store/Consume)
    // ----------------------------------------
    private void HandleSelectionBoxInput()
    {
        // There are two options, so left and right both just toggle selectedBoxOption between 0 and 1. The
        // else-if chain handles one action per frame.
        if (!isSelectionBoxOpen || selectionBoxItem == null) return;

        // Navigate between options
        if (Game.IsControlJustPressed(GTA.Control.PhoneLeft) || Game.IsControlJustPressed(GTA.Control.PhoneRight)) // Left/Right arrows
        {
            selectedBoxOption = (selectedBoxOption + 1) % 2;
        }
        // Confirm selection
        else if (Game.IsControlJustPressed(GTA.Control.FrontendAccept)) // Enter
        {
            if (selectedBoxOption == 0) // Store in Fridge
            {
                StoreItemToFridge(selectionBoxItem);
            }
            else // Consume
            {
                ConsumeItem(selectionBoxItem.Name);
            }
            // Confirming or cancelling always clears isSelectionBoxOpen and selectionBoxItem, which closes the box.
            isSelectionBoxOpen = false;
            selectionBoxItem = null;
        }
        // Cancel
        else if (Game.IsControlJustPressed(GTA.Control.FrontendCancel)) // Backspace
        {
            isSelectionBoxOpen = false;
            selectionBoxItem = null;
        }
    }

    // ----------------------------------------
    //  Store Item in Fridges Function
    // ----------------------------------------
    private void StoreItemToFridge(InventoryItem item)
    {
        // The fridge script moves one unit from the inventory into the fridge here and shows its
        // own message. Without it loaded, the reload and save are skipped and only the error
        // message shows.
        try
        {
            FridgeReplacer.Instance.AddItemToFridge(item.Name);

            // Reload items
            LoadInventoryItems();
            SaveInventory(lastPlayerSection);
        }
        catch (Exception ex)
        {
            Notification.Show(sollatix.bct.agw() + ex.Message, false);
        }
    }

    // ----------------------------------------
    //  Draw Selection Box UI
    // ----------------------------------------
    private void DrawSelectionBox()
    {
        if (!isSelectionBoxOpen || selectionBoxItem == null) return;

        float boxWidth = 0.2f;
        float boxHeight = 0.08f;
        float centerX = 0.5f;
        float centerY = 0.6f;

        // Draw background
        Function.Call(Hash.DRAW_RECT, centerX, centerY, boxWidth, boxHeight, 0, 0, 0, 200, false);

        // Draw options
        for (int i = 0; i < selectionBoxOptions.Length; i++)
        {
            // Options are spaced 0.03 apart, starting 0.01 above the box centre. Option 0 sits at
            // 0.59 and option 1 at 0.62, then the position is scaled to 1280x720 for DrawText.
            float optionY = centerY - 0.01f + i * 0.03f;
            Color optionColor = (i == selectedBoxOption) ? Color.Yellow : Color.White;
            DrawText(selectionBoxOptions[i], new PointF(centerX * 1280, optionY * 720), 0.3f, optionColor, true, false);
        }

        // Draw help text
        DrawText(sollatix.bct.agX(), new PointF(centerX * 1280, (centerY + 0.04f) * 720), 0.2f, Color.White, true, false);
    }




}
