/*
 * Handles using an inventory item and draws the on-screen feedback for it. ConsumeItem checks the
 * item name against several categories in a fixed order: weapon, ammo, attachment, vehicle part,
 * hunting, armor, and finally food or drink. Food and drink play an animation, optionally with a
 * prop held in the hand. A blocking per-frame loop then calls DrawCircleProgressUI until the
 * duration elapses, after which ConsumeItem changes hunger, thirst and stress through the clamped
 * Update*bar methods and removes the item. The drawing helpers issue DRAW_RECT, DRAW_SPRITE and
 * text natives each frame and need "GenericTextureDict" loaded. Control hints collect in
 * controlHints, and DrawAllHelpTexts draws them.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GTA;
using GTA.Math;
using GTA.Native;
using GTA.UI;
using NativeUI;

public partial class VHud_Mod : Script
{
    /// <summary>
    /// Only the pistol and the sniper rifle are checked. If the selected one has zero or negative
    /// ammo, the player is switched to unarmed and notified; any other weapon is left alone.
    /// </summary>
    void AutoDequipIfEmpty()
    {
        Ped p = Game.Player.Character;

        // If we are holding something...
        WeaponHash held = (WeaponHash)Function.Call<int>(Hash.GET_SELECTED_PED_WEAPON, p);
        if (held == WeaponHash.Pistol || held == WeaponHash.SniperRifle)
        {
            int ammo = p.Weapons[held].Ammo;
            bool isEmpty = ammo <= 0;

            if (isEmpty)
            {
                Function.Call(Hash.SET_CURRENT_PED_WEAPON, p, (uint)WeaponHash.Unarmed, true);
                Notification.Show("Cue: Weapon equipped is empty.", false);
            }
        }
    }

public void ForceCloseInventory()
    {
        _menuVisible = false;
        // The reset to row 0 is skipped for an empty list, so the selection and scroll indices
        // keep their old values in that case.
        if (_items.Count > 0)  // avoid clamping to -1
        {
            selectedInventoryIndex = 0;
            inventoryScrollRow = 0;
        }
        Function.Call(Hash.ANIMPOSTFX_STOP, true);
    }

    private string FormatTime(float ms)
    {
        // Partial seconds are truncated, so 80999 ms gives 80 s, which is 1 minute and 20 seconds.
        int totalSeconds = (int)(ms / 1000f);
        int minutes = totalSeconds / 60;
        int seconds = totalSeconds % 60;
        return $"{minutes}:{seconds:D2}"; // e.g. 1:20
    }

    /// <summary>
    /// The order of checks decides the handler. Weapon, ammo, attachment, vehicle-part, key,
    /// petrol-can and garbage names are handled before the inventory count is checked, so those
    /// branches run even when the player holds none of the item.
    /// </summary>
    private void ConsumeItem(string itemName)
    {
        // The dictionary is requested, then polled once per frame until it loads or the window
        // runs out. The window is at least 250 ms, so a timeout of 100 still waits up to 250 ms.
        // An empty name returns false without making a request.
        bool TryLoadAnimDict(string dict, int timeoutMs)
        {
            if (string.IsNullOrEmpty(dict)) return false;
            Function.Call(Hash.REQUEST_ANIM_DICT, dict);
            int end = Game.GameTime + Math.Max(250, timeoutMs);
            while (!Function.Call<bool>(Hash.HAS_ANIM_DICT_LOADED, dict) && Game.GameTime < end)
                Script.Wait(0);
            return Function.Call<bool>(Hash.HAS_ANIM_DICT_LOADED, dict);
        }
        // This is a case-insensitive substring test. It is used only to pick the drink or eat
        // fallback animation when the item's own dictionary fails to load.
        bool IsDrinkish(string n)
        {
            if (string.IsNullOrEmpty(n)) return false;
            string s = n.ToLowerInvariant();
            return s.Contains("coffee") || s.Contains("water") || s.Contains("cola") || s.Contains("_water") ||
                   s.Contains("ecola") || s.Contains("beer") || s.Contains("burger") || s.Contains("protein") || s.Contains("shake");
        }

        if (WeaponHashesByName.ContainsKey(itemName))
        {
            ToggleEquipWeapon(itemName);
            return;
        }

        // Check if the item is ammo
        if (AmmoSpecsByName.ContainsKey(itemName))
        {
            LoadAmmoFromInventory(itemName);
            return;
        }
        // Names found in weaponNameToHash are passed to ToggleAttachmentFromInventory rather than
        // consumed.
        if (weaponNameToHash.ContainsKey(itemName))
        {
            ToggleAttachmentFromInventory(itemName);
            return;
        }
        // These four items end the use with no effect and no removal.
        if (itemName == ItemNames.Cannabis || itemName == ItemNames.CannabisJoint || itemName == ItemNames.CocaLeaf || itemName == ItemNames.CokeBaggy)
        {
            return; // don't consume
        }

        // This inventory snapshot is read later by the count check that guards the generic consume
        // path.
        var items = playerInventory.GetItems();

        if (MileageV.Instance != null && MileageV.Instance.IsVehiclePartItem(itemName))
        {
            // A vehicle part leaves the inventory only when the install succeeds; if it fails, the
            // item is kept.
            bool installed = MileageV.Instance.TryInstallFromInventory(itemName);
            if (installed)
            {
                // Remove, reload the menu list, then save: this is the same three-step sequence
                // each consuming branch uses so that the menu and the saved data match the
                // inventory.
                playerInventory.RemoveItem(itemName);
                LoadInventoryItems();
                SaveInventory(lastPlayerSection);
            }
            return;
        }
        // Keys return with no change to the inventory.
        if (itemName == ItemNames.KeyFob ||
            itemName == ItemNames.Keys ||
            itemName == ItemNames.KeyM ||
            itemName == ItemNames.KeyF ||
            itemName == ItemNames.KeyBike ||
            itemName == ItemNames.KeyMotor ||
            itemName == ItemNames.KeyQuad ||
            itemName == ItemNames.KeySUV)
            {
    // don’t “consume”, just show/action the key
                return;
            }
        if (itemName == ItemNames.PetrolCan)
        {
            Ped holder = Game.Player.Character;
            // The petrol can is equipped as the game's petrol-can weapon and removed from the
            // inventory at once, with no animation.
            Function.Call(Hash.SET_CURRENT_PED_WEAPON, holder, (uint)WeaponHash.PetrolCan, true);
            playerInventory.RemoveItem(ItemNames.PetrolCan);
            LoadInventoryItems();
            SaveInventory(lastPlayerSection);
            return;
        }
        if (itemName == ItemNames.Garbage)
        {
            playerInventory.RemoveItem(ItemNames.Garbage);
            LoadInventoryItems();
            SaveInventory(lastPlayerSection);
            return;
        }
        // The generic path runs only when the item is in the snapshot with a count above zero.
        if (items.ContainsKey(itemName) && items[itemName] > 0)
        {   
            // This value may be null. The null check comes after the hunting and armor branches,
            // so those items need no consumption data.
            var consumption = ItemDatabase.GetConsumptionData(itemName);
            // --- Hunting inventory action (Carcass/Hide/Meat/Cooking) ---
       if (HuntingJobSHVDN3.Instance != null &&
       HuntingJobSHVDN3.Instance.TryHandleInventoryUse(itemName))
        {
        // It was a hunting item like Cooking/Carcass/Meat/Hide
        return; // don't run the generic consume progress/animation
        }

            var ARMOR_LIGHT = new[] { ItemNames.ArmorPlateLight, ItemNames.VestLight, ItemNames.BodyarmorLight, ItemNames.UniformSWATLight };
            if (ARMOR_LIGHT.Any(x => x == itemName))
            {
                string a = "WORLD_HUMAN_DRINKING";
                // The switch matches on the lowercased name, so each case label must equal the
                // lowercase form of the matching ItemNames value.
                switch (itemName.ToLowerInvariant())
                {
                    case "armor plate light": a = WeaponShop._ArmorPlateLight; break;
                    case "vest light": a = WeaponShop._VestLight; break;
                    case "bodyarmor light": a = WeaponShop._BodyarmorLight; break;
                    case "uniform swat light": a = WeaponShop._UniformSWATLight; break;
                }
                WeaponShop.GrantArmor(a);
                // Armor removes one unit through RemoveQuantity and returns before any animation
                // or stat change.
                playerInventory.RemoveQuantity(itemName, 1);
                Notification.Show("You equipped " + itemName + ".", false);
                return;
            }

            // Items with no consumption data are refused, and the inventory is left unchanged.
            if (consumption == null)
            {
                Notification.Show("This item cannot be consumed.", false);
                return;
            }

            string animDict = consumption.AnimationDict;
            string animName = consumption.AnimationName;
            var fillColor = consumption.FillColor;
            float animDuration = consumption.AnimationDuration;
            string progressText = consumption.ProgressBarText;
            string propModel = consumption.FoodModel;
            // The tuple is copied into locals, so the adjustment for female characters below
            // changes only this use, not the stored data.
            var (bx, by, bz, brx, bry, brz) = consumption.PropOffsetsAndRotations; // drinks default

            var player = Game.Player.Character;

            // -------- Optional: attach prop (won’t block animation) ----------
            Prop consumable = null;
            // The prop is optional. Request waits up to 1500 ms, and any exception is swallowed,
            // so a missing or failing model never blocks the animation or the consumption.
            if (!string.IsNullOrEmpty(propModel))
            {
                try
                {
                    var ph = new Model(propModel);
                    ph.Request(1500);
                    if (ph.IsInCdImage && ph.IsValid)
                    {
                        consumable = World.CreateProp(ph, player.Position, false, false);
                        if (consumable != null && consumable.Exists())
                        {
                            // Burgershot attaches to a different ped bone index than every other
                            // prop.
                            int hand = (itemName == ItemNames.Burgershot) ? 28422 : 60309;

                            // small tweak for female hand
                            if (player.Gender == GTA.Gender.Female)
                            {
                                // For female characters, the z rotation drops by 10 degrees and
                                // the y offset rises by 0.02.
                                brz -= 10f;
                                by += 0.02f;
                            }

                            Function.Call(
                                Hash.ATTACH_ENTITY_TO_ENTITY,
                                consumable, player,
                                Function.Call<int>(Hash.GET_PED_BONE_INDEX, player, hand),
                                bx, by, bz,
                                brx, bry, brz,
                                false, false, false, false, 2, true
                            );
                        }
                    }
                }
                catch { }
            }

            // -------- Load requested anim; fallback by type -----------------
            if (!TryLoadAnimDict(animDict, 5000))
            {
                // prefer drink vs eat based on name
                if (IsDrinkish(itemName) || (!string.IsNullOrEmpty(animName) && animName.ToLowerInvariant().Contains("_water")))
                {
                    // DRINK FALLBACK
                    string FALLBACK_DRINK_DICT = "mp_player_intdrink";
                    string FALLBACK_DRINK_NAME = "loop_bottle";

                    // If the item's own dictionary did not load within 5 s, the fallback gets up
                    // to 2 s more, so loading can block for about 7 s in total.
                    if (TryLoadAnimDict(FALLBACK_DRINK_DICT, 2000))
                    {
                        animDict = FALLBACK_DRINK_DICT;
                        animName = FALLBACK_DRINK_NAME;
                        Notification.Show("No drink clip for this item — using generic bottle loop.", false);
                    }
                    else
                    {
                        Notification.Show("However, no animation was available.", false);
                        // When no animation can load, the prop is deleted and the item is kept in
                        // the inventory.
                        if (consumable != null && consumable.Exists()) consumable.Delete();
                        return; // do not consume
                    }
                }
                else
                {
                    // EAT FALLBACK
                    string FALLBACK_EAT_DICT = "mp_player_inteat@burger";
                    string FALLBACK_EAT_NAME = "mp_player_int_eat_burger";

                    if (TryLoadAnimDict(FALLBACK_EAT_DICT, 2000))
                    {
                        animDict = FALLBACK_EAT_DICT;
                        animName = FALLBACK_EAT_NAME;
                        Notification.Show("No eat clip for this item — using burger eat loop.", false);
                    }
                    else
                    {
                        Notification.Show("However, no animation was available.", false);
                        if (consumable != null && consumable.Exists()) consumable.Delete();
                        return; // do not consume
                    }
                }
            }
            // -------- Start the animation ----------------
            if (useConsumeScenario)
                player.Task.StartScenarioInPlace(consumeScenarioName, 0, true);
            else
                Function.Call(
                    Hash.TASK_PLAY_ANIM,
                    player,
                    animDict,
                    animName,
                    8.0f,      // blendInSpeed
                    -8.0f,     // blendOutSpeed
                    animDuration,
                    49,        // flags
                    0.0f,
                    false, false, false
                );
            // Timing starts after the animation is issued. The loop below draws the progress UI
            // every frame and yields with Script.Wait(0), which blocks the rest of this method
            // until it ends.
            int startTime = Game.GameTime;
            while (true)
            {
                int elapsed = Game.GameTime - startTime;
                // With a duration of 4000 ms, 1000 ms elapsed gives 0.25, and 4010 ms is capped at
                // 1.
                float prog = Math.Min(1f, elapsed / animDuration);

                // The timer shows the remaining time, so 4000 − 1000 = 3000 ms is displayed as
                // "0:03".
                DrawCircleProgressUI(
                    progress: prog,
                    title: progressText,
                    timeText: FormatTime(animDuration - elapsed),
                    itemName: itemName,
                    textureName: ItemDatabase.GetItemTextureName(itemName)
                );

                // Only elapsed time ends the loop; no input or player state is checked.
                if (elapsed >= animDuration) break;
                Script.Wait(0);
            }
            // -------- Cleanup prop if created ----------
            if (consumable != null && consumable.Exists())
            {
                try { consumable.Delete(); } catch { }
            }



            // -------- Apply effects & consume on success ----------
            // Example extra handling (e.g., coffee)
            if (itemName == ItemNames.Coffee || itemName == ItemNames.InsideTrack)
            {

                // For Coffee and InsideTrack at full health, the animation or scenario is cleared
                // and the method returns early, so no stat changes are applied and the item is
                // kept. Below full health, the player is healed to MaxHealth.
                if (Game.Player.Character.Health >= Game.Player.Character.MaxHealth)
                {
                    Notification.Show("This item must be 100% to use.", false);
                    if (useConsumeScenario)
                    {
                        player.Task.ClearAll();
                        useConsumeScenario = false;
                        consumeScenarioName = "WORLD_HUMAN_DRINKING"; // Reset to default
                    }
                    else
                    {
                        player.Task.ClearAnimation(animDict, animName);
                    }
                    return;
                }
                else
                {
                    Game.Player.Character.Health = Game.Player.Character.MaxHealth;
                }
            }
            else if (itemName == ItemNames.Medikit)
            {
                const int healAmount = 50;
                // The heal is capped at MaxHealth, so 180 of 200 health plus 50 becomes 200.
                Game.Player.Character.Health = Math.Min(Game.Player.Character.Health + healAmount, Game.Player.Character.MaxHealth);
            }
            // Effects are applied only after the full duration has played. Each stat is clamped to
            // the range 0 to 1.
            Updatehungerbar(consumption.HungerEffect);
            Updatethirstbar(consumption.ThirstEffect);
            Updatestressbar(consumption.StressEffect);
                    // Stop current scenario for unarmed
            if (useConsumeScenario)
            {
                // Resetting useConsumeScenario and consumeScenarioName sends the next use back to the TASK_PLAY_ANIM path with the
                // default scenario.
                player.Task.ClearAll();
                useConsumeScenario = false;
                consumeScenarioName = "WORLD_HUMAN_DRINKING"; // Reset to default
            }
            else
            {
                // Only the clip that was played is cleared; other animations on the ped are left
                // running.
                player.Task.ClearAnimation(animDict, animName);
            }

            // Remove the item from inventory (consume on success)
            playerInventory.RemoveItem(itemName);
            LoadInventoryItems();
            SaveInventory(lastPlayerSection);
        }
        else
        {
            // This is reached when the name is absent from the snapshot or its count is zero.
            Notification.Show("The item does not exist in your inventory.", false);
        }
    }

    /// <summary>
    /// All sizes are screen fractions. The fill is the progress/progressDuration ratio, clamped to
    /// 0 to 1. A border of four thin rectangles sits outside the base, separated from it by
    /// borderGap.
    /// </summary>
    private void DrawProgressBar(
    GTA.Math.Vector2 position,
    float width,
    float height,
    float progress,
    float progressDuration,
    System.Drawing.Color backgroundColor,
    System.Drawing.Color fillColor,
    string displayText)
    {
        // Tweak these!
        float borderThickness = 0.001f;   // change only this
        float borderGap = 0.0002f;        // change only this (space between fill and border)

        System.Drawing.Color borderColor = System.Drawing.Color.FromArgb(50, 244, 244, 244);

        // Outer border as 4 thin rectangles
        float outerW = width + 2f * borderGap + 2f * borderThickness;
        // With a width of 0.2, the outer width is 0.2 + 0.0004 + 0.002 = 0.2024.
        float outerH = height + 2f * borderGap + 2f * borderThickness;
        float halfOuterW = outerW / 2f;
        float halfOuterH = outerH / 2f;

        // Top
        Function.Call(Hash.DRAW_RECT,
            position.X, position.Y - halfOuterH + borderThickness / 2f, outerW, borderThickness,
            borderColor.R, borderColor.G, borderColor.B, borderColor.A);
        // Bottom
        Function.Call(Hash.DRAW_RECT,
            position.X, position.Y + halfOuterH - borderThickness / 2f, outerW, borderThickness,
            borderColor.R, borderColor.G, borderColor.B, borderColor.A);
        // Left
        Function.Call(Hash.DRAW_RECT,
            position.X - halfOuterW + borderThickness / 2f, position.Y, borderThickness, outerH,
            borderColor.R, borderColor.G, borderColor.B, borderColor.A);
        // Right
        Function.Call(Hash.DRAW_RECT,
            position.X + halfOuterW - borderThickness / 2f, position.Y, borderThickness, outerH,
            borderColor.R, borderColor.G, borderColor.B, borderColor.A);

        // Draw base (dark/progress area)
        Function.Call(Hash.DRAW_RECT,
            position.X, position.Y, width, height,
            backgroundColor.R, backgroundColor.G, backgroundColor.B, backgroundColor.A);

        // Draw fill
        float fillWidth = System.Math.Max(0, System.Math.Min(progress / progressDuration, 1f)) * width;
        // The fill is centred half its width right of the bar's left edge, so it grows from the
        // left. With width 0.2 and ratio 0.5, the fill is 0.1 wide and centred at X − 0.05.
        Function.Call(Hash.DRAW_RECT,
            position.X - (width / 2f) + (fillWidth / 2f), position.Y, fillWidth, height,
            fillColor.R, fillColor.G, fillColor.B, fillColor.A);

        // Text
        Function.Call(Hash.SET_TEXT_SCALE, 0.35f, 0.35f);
        Function.Call(Hash.SET_TEXT_COLOUR, 255, 255, 255, 255);
        Function.Call(Hash.SET_TEXT_DROP_SHADOW, 0, 0, 0);
        Function.Call(Hash.SET_TEXT_CENTRE, true);
        Function.Call(Hash.BEGIN_TEXT_COMMAND_DISPLAY_TEXT, "STRING");
        Function.Call(Hash.ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME, displayText);
        // The text is drawn above the bar's centre, at Y − height/2.5.
        Function.Call(Hash.END_TEXT_COMMAND_DISPLAY_TEXT, position.X, position.Y - height / 2.5f);
    }
    private void DrawFullCircle(
        float centerX,
        float centerY,
        float radius,
        int segments,
        float progress,
        System.Drawing.Color color
    )
    {
        // Horizontal distances are divided by 16/9 so the ring looks round on a 16:9 screen.
        float aspectRatio = 16f / 9f;
        float segmentSize = radius * 0.4f / aspectRatio;

        float segmentAngle = 360f / segments;
        // The lit count is truncated, so 36 segments at progress 0.5 light 18. Because screen Y
        // grows downward, segments start at the right of the ring and advance clockwise.
        int litSegments = (int)(segments * progress);
        float x_radius = radius / aspectRatio;

        for (int i = 0; i < litSegments; i++)
        {
            float angle = i * segmentAngle;
            float theta = i * segmentAngle * (float)System.Math.PI / 180f;
            float x_pos = (float)System.Math.Cos(theta);
            float y_pos = (float)System.Math.Sin(theta);
            float x = centerX + (x_radius * x_pos);
            float y = centerY + (radius * y_pos);
            float segmentRotation = angle + 90f;

            // Segment length for a visually circular arc
            float widthThickness = radius * segmentAngle * (float)System.Math.PI / 180f * 2.8f / aspectRatio;

            Function.Call(
                Hash.DRAW_RECT,
                x,
                y,
                widthThickness,
                segmentSize,
                color.R,
                color.G,
                color.B,
                color.A,
                segmentRotation
            );
        }
    }

    /// <summary>
    /// The text is left-aligned at (x, y) in font 0 with an outline, and wraps across the full
    /// screen width.
    /// </summary>
    private void DrawTextLeft(string text, float x, float y, float scale, System.Drawing.Color color)
    {
        Function.Call(Hash.SET_TEXT_FONT, 0);
        Function.Call(Hash.SET_TEXT_SCALE, 1f, scale);
        Function.Call(Hash.SET_TEXT_COLOUR, color.R, color.G, color.B, color.A);
        Function.Call(Hash.SET_TEXT_WRAP, 0f, 1f);
        Function.Call(Hash.SET_TEXT_CENTRE, false);      // ← left align
        Function.Call(Hash.SET_TEXT_OUTLINE);
        Function.Call(Hash.BEGIN_TEXT_COMMAND_DISPLAY_TEXT, "STRING");
        Function.Call(Hash.ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME, text);
        Function.Call(Hash.END_TEXT_COMMAND_DISPLAY_TEXT, x, y);
    }

    /// <summary>
    /// The layout is fixed near the bottom centre of the screen. Until "GenericTextureDict" is
    /// loaded, each call only requests it and returns, so the first frames of a consumption may
    /// draw nothing.
    /// </summary>
    public void DrawCircleProgressUI(float progress, string title, string timeText, string itemName = null, string textureName = null)
    {
        float centerX = 0.5f;
        float centerY = 0.8f;
        float width = 0.12f;
        float height = 0.09f;

        // Default background
        string dictName = "GenericTextureDict";
        string backgroundName = "backgroundcircle";

        // --- Special handling for drinks/food ---
        if (!string.IsNullOrEmpty(itemName))
        {
            // This case-sensitive name list picks the food background. The same list at the
            // overlay step picks the food icon, so both lists must change together.
            if (itemName.Contains("Coffee") || itemName.Contains("Sprunk") || itemName.Contains("Water") ||
                itemName.Contains("eCola") || itemName.Contains("Hearts Burger") || itemName.Contains("Tacos") ||
                itemName.Contains("Burger Shot") || itemName.Contains("LCL Sprunk") || itemName.Contains("LCL eCola") ||
                itemName.Contains("LCL Stronzo") || itemName.Contains("Bubble Tea") || itemName.Contains("Shower"))
            {
                backgroundName = "background_food_circle";
            }
        }

        if (!Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, dictName))
        {
            Function.Call(Hash.REQUEST_STREAMED_TEXTURE_DICT, dictName, true);
            return;
        }

        Function.Call(Hash.DRAW_SPRITE, dictName, backgroundName, centerX, centerY, width, height, 0f, 255, 255, 255, 255);

        // Loading rectangles
        float cx = centerX - width / 2f + 0.05f;
        float cy = centerY;
        // A grey ring is drawn at full progress as the track, then a white ring for the current
        // progress is drawn over it at the same centre.
        DrawFullCircle(cx - 0.013f, cy, progressCircleRadius, progressCircleSegments, 1f, System.Drawing.Color.FromArgb(60, 60, 60));
        DrawFullCircle(cx - 0.013f, cy, progressCircleRadius, progressCircleSegments, progress, System.Drawing.Color.White);

        // --- Overdraw: Draw item texture in the center of the circle ---
        if (!string.IsNullOrEmpty(itemName))
        {
            string overTexture = null;

            
            if (itemName.Contains("Coffee") || itemName.Contains("Sprunk") || itemName.Contains("Water") ||
    itemName.Contains("eCola") || itemName.Contains("Hearts Burger") || itemName.Contains("Tacos") ||
    itemName.Contains("Burger Shot") || itemName.Contains("LCL Sprunk") || itemName.Contains("LCL eCola") ||
    itemName.Contains("LCL Stronzo") || itemName.Contains("Bubble Tea") || itemName.Contains("Shower"))
            {
                overTexture = "overdraw_food";
            }
            else
            {
                overTexture = "overdraw_drug";
            }

            if (overTexture != null && Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, dictName))
            {
                // Same x/y coordinates as the circle
                float overX = cx - 0.013f;
                float overY = cy;

                // Set width/height for overdraw
                float overWidth = 0.02f;
                float overHeight = 0.03f;

                // Make sure it's loaded!
                string overTextureDict = "GenericTextureDict"; 
                if (!Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, overTextureDict))
                {
                    Function.Call(Hash.REQUEST_STREAMED_TEXTURE_DICT, overTextureDict, true);
                }
                else
                {
                    Function.Call(Hash.DRAW_SPRITE, overTextureDict, overTexture, overX, overY, overWidth , overHeight, 0f, 255, 255, 255, 255);
                }
            }
        }

        // Then your texts (above)
        DrawTextLeft(title, cx + 0.01f, cy - 0.025f, 0.32f, System.Drawing.Color.Gray);    // Small title
        // Both texts sit to the right of the ring: the title at cy − 0.025 and the timer just
        // below it.
        DrawTextLeft(timeText, cx + 0.01f, cy - 0.005f, 0.42f, System.Drawing.Color.White); // Timer

        // The item preview box is drawn only when both the name and the texture name are given.
        if (!string.IsNullOrEmpty(itemName) && !string.IsNullOrEmpty(textureName))
        {
            DrawConsumedItemGrid(itemName, textureName);
        }
    }
    // Helper function for the grid texture + info
    private void DrawConsumedItemGrid(string itemName, string textureName)
    {
        // inventorySlotSize is measured in 1280x720 pixels and converted to screen fractions: 256x128 becomes
        // 0.2 x 0.178. The preview is drawn at 80% of that.
        float texWidth = inventorySlotSize.Width / 1280f;
        float texHeight = inventorySlotSize.Height / 720f;
        float gridX = 0.5f;
        float gridY = 0.915f;

        // This is a black backing rectangle at alpha 100, drawn whether or not the texture has
        // loaded.
        Function.Call(Hash.DRAW_RECT, gridX, gridY, texWidth, texHeight, 0, 0, 0, 100, false);

        if (Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, "GenericTextureDict"))
        {
            float previewWidth = inventorySlotSize.Width * 0.8f / 1280f;
            float previewHeight = inventorySlotSize.Height * 0.8f / 720f;

            Function.Call(
                Hash.DRAW_SPRITE,
                "GenericTextureDict",
                textureName,
                 gridX, gridY,
                previewWidth, previewHeight,
                0f,
                255, 255, 255, 255
            );
        }

        // Screen Y grows downward, so gridBottom (the smaller Y) is the edge nearer the top of the
        // screen, and gridTop is the lower edge.
        float gridLeft = gridX - texWidth / 2f;
        float gridRight = gridX + texWidth / 2f;
        float gridBottom = gridY - texHeight / 2f;
        float gridTop = gridY + texHeight / 2f;

        float amountX = gridLeft + 0.005f;
        float amountY = gridBottom + 0.006f;
        // The fraction coordinates are scaled back by 1280 and 720 to build the PointF passed to
        // DrawText.
        DrawText("Amount:", new PointF(amountX * 1280, amountY * 720), 0.21f, Color.White);

        float nameRightX = gridRight - 0.008f;
        float nameTopY = gridBottom + 0.008f;
        DrawText("Name:", new PointF(nameRightX * 1280, nameTopY * 720), 0.22f, Color.White, true);

        float itemNameY = gridTop - 0.017f;
        DrawText(itemName, new PointF(gridX * 1280, itemNameY * 720), 0.17f, Color.White, true);
    }

    // Update hunger function
    void Updatehungerbar(float amount)
    {
        // The level is clamped to 0 to 1: 0.9 + 0.25 gives 1, and a negative amount lowers the
        // level but never below 0.
        hungerLevel += amount;
        if (hungerLevel > 1f) hungerLevel = 1f;
        if (hungerLevel < 0f) hungerLevel = 0f;
    }

    // Update thirst function
    void Updatethirstbar(float amount)
    {
        thirstLevel += amount;
        if (thirstLevel > 1f) thirstLevel = 1f;
        if (thirstLevel < 0f) thirstLevel = 0f;
    }

    void Updatestressbar(float amount)
    {
        stressLevel += amount;
        if (stressLevel > 1f) stressLevel = 1f;
        if (stressLevel < 0f) stressLevel = 0f;
    }

    // Linear interpolation function
    private float Lerp(float a, float b, float t)
    {
        // t is not clamped, so a = 0, b = 10 gives 5 at t = 0.5 and 20 at t = 2.
        return a + (b - a) * t;
    }

    public bool IsElectricVehicle(Vehicle vehicle)
    {
        // A null vehicle returns false. Otherwise the match is by model alone.
        return vehicle != null && electricVehicles.Contains(vehicle.Model);
    }

    public void AddHelpText(string actionText, GTA.Control control)
    {
        // A hint is identified by its text alone, so a second add with the same text but a
        // different control is ignored.
        if (controlHints.Any(t => t.Item1 == actionText)) return;
        controlHints.Add((actionText, control));

        // ClearHelpText does not clear displayedHints, so the click sound plays only the first
        // time a given text is ever added.
        if (!displayedHints.Contains(actionText))
        {
            displayedHints.Add(actionText);
            Function.Call(Hash.PLAY_SOUND_FRONTEND, -1, "HUD_MP_INPUT_WHEEL", "MIC_CLICK_DEFAULT", true);
        }
    }

    public void ClearHelpText()
    {
        controlHints.Clear();
    }

    public void DrawAllHelpTexts()
    {
        // Hints stack downward 0.05 apart, so the third hint is drawn at Y = 0.052 + 2 × 0.05 =
        // 0.152.
        float x = 0.082f;
        float startY = 0.052f;
        float lineHeight = 0.050f;

        for (int i = 0; i < controlHints.Count; i++)
        {
            var (text, control) = controlHints[i];
            DrawCustomHelpText(text, control, x, startY + i * lineHeight);
        }
    }
}
