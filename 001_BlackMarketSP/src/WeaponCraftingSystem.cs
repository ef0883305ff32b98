/*
 * Runs a crafting bench as a script: each tick it spawns two decor props once their models load,
 * draws a marker at the bench and opens a full-screen menu when the player stands within 1.2 units
 * and presses the context key. While the menu is open, DrawSprite paints the level bar, the item
 * cards and the detail panel, and DrawMenu handles keyboard and mouse selection. Crafting checks
 * and deducts inventory resources, blocks through a timed loading bar, adds the result to the
 * inventory and grants two reputation points. The reputation level lives in currentLevel and is
 * written to a text file after each craft and when the script is aborted.
 */
using GTA;
using GTA.Math;
using GTA.Native;
using GTA.UI;
using NativeUI;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Screen = GTA.UI.Screen;

public class WeaponCraftingSystem : Script
{
    /// <summary>
    /// Relative path, so File and Directory calls resolve it against the process's current
    /// directory; the file holds only the level as plain integer text.
    /// </summary>
    private string playerLevelFile = "VHud/Data/Craft/playerLevel.csv";
    private readonly Vector3 benchPosition = new Vector3(2196.1328f, 5594.232f, 52.7818f);
    private Dictionary<string, CraftingItem> craftingItems = new Dictionary<string, CraftingItem>();
    /// <summary>
    /// Index into cardItems, not into craftingItems; -1 means no card is selected, and opening the
    /// menu resets it to 0.
    /// </summary>
    private int selectedItemIndex = -1;
    /// <summary>
    /// Static, so other scripts can read WeaponCraftingSystem.IsMenuOpen; the private setter means
    /// only this class changes it, and OnTick copies interact into it every frame the menu is open.
    /// </summary>
    private static bool _isMenuOpen;
    public static bool IsMenuOpen
    {
        get => _isMenuOpen;
        private set => _isMenuOpen = value;
    }
    private string textureDict = "pixlhud";
    /// <summary>
    /// Reputation points: ten points make one displayed level, and each successful craft adds two.
    /// </summary>
    private int currentLevel = 0;
    private Blip benchBlip;
    /// <summary>
    /// Fixed list copy of the dictionary values so cards can be addressed by position for grid
    /// layout and arrow-key navigation.
    /// </summary>
    private List<CraftingItem> cardItems;
    /// <summary>
    /// interact is true while the menu is open; dict latches true once the streamed texture
    /// dictionary has loaded.
    /// </summary>
    private bool interact = false, dict = false;
    private Prop bottleProp;
    private bool isLampPropSpawned = false;
    private Prop lampProp;
    private bool isBottlePropSpawned = false;

    /// <summary>
    /// Strips all of the player's weapons when the script starts, then builds the recipes before
    /// copying them into cardItems, since the copy would be empty otherwise. The texture dictionary
    /// request is asynchronous, and OnTick polls for it.
    /// </summary>
    public WeaponCraftingSystem()
    {
        Game.Player.Character.Weapons.RemoveAll();
        InitializeCraftingItems();
        cardItems = new List<CraftingItem>(craftingItems.Values);
        LoadPlayerLevel();
        Tick += OnTick;
        Aborted += OnAborted;
        benchBlip = World.CreateBlip(benchPosition);
        benchBlip.Sprite = BlipSprite.SonicMissionRoller;
        benchBlip.Color = BlipColor.Red;
        benchBlip.Name = "Atelier";
        benchBlip.IsShortRange = true;
        Function.Call(Hash.REQUEST_STREAMED_TEXTURE_DICT, textureDict, true);
    }

    private void InitializeCraftingItems()
    {
        // Each recipe's ingredient tuples are (display name, inventory key, count); weaponName is
        // the inventory key of the crafted result and the text shown on cards.
        craftingItems["Gun"] = new CraftingItem
        {
            name = "Gun",
            weaponName = "weapon_pistol",
            requiredLevel = 0,
            craftTimeMs = 1000,
            isRare = false,
            requiredItems = new List<(string displayName, string internalName, int required)>
            {
                ("alum", "alum", 2),
                ("plastic", "plastic", 5),
                ("metalscrap", "metalscrap", 1)
            }
        };

        // This recipe lists plastic twice; CraftItem sums entries that share a key, so it needs 8
        // plastic in total and removes 5 and then 3.
        craftingItems["Advanced Door Lock Card"] = new CraftingItem
        {
            name = "Advanced Door Lock Card",
            weaponName = "doorcode",
            requiredLevel = 0,
            craftTimeMs = 2000,
            isRare = true,
            requiredItems = new List<(string displayName, string internalName, int required)>
        {
            ("graphite", "graphite", 1),
            ("plastic", "plastic", 5),
            ("plastic", "plastic", 3)
        }
        };

        craftingItems["Compact Pistol"] = new CraftingItem
        {
            name = "Compact Pistol",
            weaponName = "weapon_pistol_mk2",
            requiredLevel = 0,
            craftTimeMs = 1000,
            isRare = false,
            requiredItems = new List<(string displayName, string internalName, int required)>
        {
            ("alum",  "alum", 10),
            ("plastic", "plastic", 8),
            ("metalscrap", "metalscrap", 5)
        }
        };

        craftingItems["Advanced Weapon Permit"] = new CraftingItem
        {
            name = "Advanced Weapon Permit",
            weaponName = "Code",
            requiredLevel = 0,
            craftTimeMs = 10000,
            isRare = true,
            requiredItems = new List<(string displayName, string internalName, int required)>
        {
            ("silicon", "silicon", 1),
            ("graphene", "graphene", 1),
            ("sulfate", "sulfate", 1),
            ("plastic", "plastic", 10),
            ("plastic", "plastic", 5)
        }
        };
    }

    /// <summary>
    /// Runs every frame; the prop blocks retry Model.Request on each tick until the model is
    /// loaded, and their flags ensure each prop is created only once.
    /// </summary>
    private void OnTick(object sender, EventArgs e)
    {
        if (!isBottlePropSpawned)
        {
            Model model = new Model("prop_ld_flow_bottle");
            model.Request();
            if (model.IsLoaded)
            {
                Vector3 pos = new Vector3(2196.9443f, 5593.988f, 52.7983f);
                Vector3 rot = new Vector3(0f, 0f, -103.4552f);
                bottleProp = World.CreateProp(model, pos, rot, false, false);
                model.MarkAsNoLongerNeeded();
                isBottlePropSpawned = true;
            }
        }

        if (!isLampPropSpawned)
        {
            Model model = new Model("xm_prop_lab_lamps_stand_01a");
            model.Request();
            if (model.IsLoaded)
            {
                Vector3 pos = new Vector3(2195.959f, 5591.6445f, 56.4144f);
                Vector3 rot = new Vector3(0.0f, -0f, 164.4855f);
                lampProp = World.CreateProp(model, pos, rot, false, false);
                model.MarkAsNoLongerNeeded();
                isLampPropSpawned = true;
            }
        }

        // Polls until the texture dictionary is loaded; until then the menu opens with no sprites
        // drawn, although input is still handled.
        if (!dict && Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, textureDict))
        {
            dict = true;
        }

        World.DrawMarker(MarkerType.HorizontalCircleFat,
        benchPosition, Vector3.Zero, Vector3.Zero, new Vector3(0.770f, 0.770f, 0.770f), Color.FromArgb(150, 255, 0, 0), false);

        // Opening only sets state; the drawing below starts on this same frame because interact is
        // checked afterwards.
        if (Game.Player.Character.Position.DistanceTo(benchPosition) < 1.2f)
        {
            Screen.ShowHelpTextThisFrame("Appuyez sur [E] pour ouvrir le menu ");
            if (Game.IsControlJustPressed(GTA.Control.Context))
            {
                interact = true;
                selectedItemIndex = 0;
                IsMenuOpen = interact; // <--- mettre a jour la property
            }
        }

        if (interact)
        {
            // These calls last one frame only, so they must repeat on every frame the menu stays
            // open. With all controls disabled, the mouse position is read later through the
            // disabled-control natives.
            Function.Call(Hash.HIDE_HUD_AND_RADAR_THIS_FRAME);
            Function.Call(Hash.DISABLE_ALL_CONTROL_ACTIONS, 0);
            Function.Call(Hash.SET_MOUSE_CURSOR_THIS_FRAME);
            Function.Call(Hash.SET_MOUSE_CURSOR_STYLE, 1);

            if (dict)
            {
                DrawSprite();
            }

            DrawMenu();
            // Runs after DrawMenu so a craft that cleared interact is reflected in IsMenuOpen on
            // the same frame.
            IsMenuOpen = interact;

            if (Game.IsControlJustPressed(GTA.Control.FrontendCancel))
            {
                Function.Call(Hash.ANIMPOSTFX_STOP, "craftingMenu!");
                interact = false;
                selectedItemIndex = -1;
                IsMenuOpen = interact;
            }
        }
    }


    /// <summary>
    /// Draws the menu's visuals in normalized screen coordinates (0 to 1, origin top-left,
    /// rectangles positioned by their centre). It starts the screen effect if it is not running and
    /// covers the whole screen with a translucent grey rectangle.
    /// </summary>
    private void DrawSprite()
    {

        if (!Function.Call<bool>(Hash.ANIMPOSTFX_IS_RUNNING, "craftingMenu!"))
            Function.Call(Hash.ANIMPOSTFX_PLAY, "craftingMenu!", 0, true);

        DrawRect(0.5f, 0.5f, 1.0f, 1.0f, 120, 120, 120, 150);

        float centerX = 0.73f;
        float centerY = 0.45f;
        float pbarWidth = 0.28f;
        float pbarHeight = 0.65f;

        float topY = centerY - pbarHeight / 2;

        // Example: currentLevel 23 gives levelIndex 3 and progressInLevel 0.3.
        int levelIndex = currentLevel / 10 + 1;
        float progressInLevel = (currentLevel % 10) / 10f; // 0.0 à 1.0

        float barWidth = pbarWidth;
        float barHeight = 0.015f;
        float barY = topY - 0.025f;

        // Fond gris
        DrawRect(centerX, barY + 0.01f, barWidth - 0.03f, barHeight, 100, 100, 100, 255);

        // Barre de progression
        float filledWidth = barWidth * progressInLevel;
        // Keeps the filled part anchored to the bar's left edge: at progress 0.3, filledWidth is
        // 0.084 and its centre is 0.73 - 0.14 + 0.042 = 0.632.
        float filledCenterX = centerX - barWidth / 2 + filledWidth / 2;
        DrawRect(filledCenterX, barY + 0.01f, filledWidth - 0.03f, barHeight, 255, 0, 0, 255);

        // Texte a afficher
        string levelText = $"Niveau {levelIndex} Réputation";

        // Affichage
        DrawText(levelText, centerX - barWidth / 2 + 0.013f, barY - 0.035f, 0.35f, 255, 255, 255, 255);





        // Dimensions et espacement
        float cardWidth = 0.105f;
        float cardHeight = 0.2f;
        float spacingX = 0.011f;
        int cardsPerRow = 4;

        // Lays the cards out in a grid of four per row. For example, index 5 lands in column 1,
        // row 1 at x = 0.18 + 0.116 = 0.296 and y = 0.23 + 0.211 = 0.441.
        for (int i = 0; i < cardItems.Count; i++)
        {
            int col = i % cardsPerRow;
            int row = i / cardsPerRow;

            float x = 0.18f + col * (cardWidth + spacingX);
            float y = 0.35f - 0.12f + row * (cardHeight + spacingX);

            // The hover zone is the card shrunk by 0.05 at the top and bottom, the same zone
            // DrawMenu uses for click hit-testing.
            bool hover = IsMouseHovering(x - cardWidth / 2, y - cardHeight / 2 + 0.05f, cardWidth, cardHeight - 0.1f);
            bool selected = i == selectedItemIndex;

            // The texture depends on whether hover and selection agree: a card that is both
            // hovered and selected, or neither, gets "carré_color", while one that is only hovered
            // or only selected gets "banner".
            string borderTexture = hover == selected ? "carré_color" : "banner";

            DrawTexture(textureDict, borderTexture, x, y, cardWidth, cardHeight, 0, 255, 255, 255, 255);

            // Sprite de l'item
            string itemSpriteName = ItemDatabase.GetItemTextureName(cardItems[i].weaponName);
            DrawTexture(textureDict, itemSpriteName, x, y - 0.02f, 0.06f, 0.1f, 0, 255, 255, 255, 255);

            // Nom de l'item
            DrawText(cardItems[i].weaponName, x, y + 0.07f, 0.26f, 255, 255, 255, 255, true);
        }

        // Menu détaillé à droite
        if (selectedItemIndex >= 0 && selectedItemIndex < cardItems.Count)
        {
            var item = cardItems[selectedItemIndex];

            // Boîte de fond du menu détaillé
            DrawTexture(textureDict, "backgroundnotifcation", centerX, centerY + 0.0535f, 0.282f, 0.75f, 0, 255, 255, 255, 245);

            // Nom de l'item
            DrawText(item.weaponName, centerX, centerY - 0.25f, 0.5f, 255, 0, 0, 255, true);

            // Description ou stats
            DrawText(ItemDatabase.GetItemDescription(item.weaponName), centerX, centerY - 0.2f, 0.3f, 255, 255, 255, 255, true);

            DrawText("Besoin pour fabriquer :", centerX, centerY - 0.15f, 0.4f, 255, 255, 255, 255, true);

            // Ressources requises
            var items = VHud_Mod.Instance.Inventory.GetItems();
            float resourceY = centerY - 0.08f;
            // Each entry is checked against the full count on its own, while CraftItem sums
            // entries that share a key; each row sits 0.08 below the previous one.
            foreach (var req in item.requiredItems)
            {
                string itemSpriteName = ItemDatabase.GetItemTextureName(req.internalName);
                DrawTexture(textureDict, itemSpriteName, centerX - 0.09f, resourceY + 0.025f, 0.045f, 0.075f, 0, 255, 255, 255, 255);

                int current = 0;
                items.TryGetValue(req.internalName, out current);
                bool enough = current >= req.required;

                string resText = $"{req.displayName} x{req.required} ({current}/{req.required})";
                float resTextX = centerX - 0.06f;
                DrawText(resText, resTextX, resourceY + 0.02f, 0.3f, enough ? 255 : 255, enough ? 255 : 0, 0, 255, false);
                resourceY += 0.08f;
            }

            // Bouton Craft
            float btnX = centerX;
            // The button rectangle lies at (0.73, 0.845) with size 0.27 × 0.06, matching the
            // hard-coded hit box in DrawMenu.
            float btnY = centerY + 0.395f;
            float btnWidth = 0.27f;
            float btnHeight = 0.06f;
            IsMouseHovering(btnX - btnWidth / 2, btnY - btnHeight / 2, btnWidth, btnHeight);
            DrawRect(btnX, btnY, btnWidth, btnHeight, 255, 60, 60, 1);
            DrawText("FABRIQUER " + item.weaponName.ToUpper(), btnX, btnY - 0.0135f, 0.37f, 255, 255, 255, 255, true);
        }
    }



    /// <summary>
    /// Handles input for the open menu. Arrow keys move the selection, clamped to the list: with
    /// four items, Down from index 1 gives min(5, 3) = 3. Accept crafts the selection and closes
    /// the menu. A mouse click either selects a card or, when a card is already selected, presses
    /// the craft button.
    /// </summary>
    private void DrawMenu()
    {
        const int columns = 4;

        if (Game.IsControlJustPressed(GTA.Control.FrontendRight))
            selectedItemIndex = Math.Min(selectedItemIndex + 1, cardItems.Count - 1);
        if (Game.IsControlJustPressed(GTA.Control.FrontendLeft))
            selectedItemIndex = Math.Max(selectedItemIndex - 1, 0);
        if (Game.IsControlJustPressed(GTA.Control.FrontendDown))
            selectedItemIndex = Math.Min(selectedItemIndex + columns, cardItems.Count - 1);
        if (Game.IsControlJustPressed(GTA.Control.FrontendUp))
            selectedItemIndex = Math.Max(selectedItemIndex - columns, 0);

        // CraftItem blocks until the loading bar finishes, so interact is cleared only after the
        // craft completes; selectedItemIndex keeps its value until the menu is reopened.
        if (Game.IsControlJustPressed(GTA.Control.FrontendAccept) && selectedItemIndex >= 0 && selectedItemIndex < cardItems.Count)
        {
            CraftItem(cardItems[selectedItemIndex]);
            Function.Call(Hash.ANIMPOSTFX_STOP, "craftingMenu!");
            interact = false;
        }

        // The disabled-control variants are needed because OnTick disables all controls while the
        // menu is open.
        float mx = Function.Call<float>(Hash.GET_DISABLED_CONTROL_NORMAL, 0, (int)GTA.Control.CursorX);
        float my = Function.Call<float>(Hash.GET_DISABLED_CONTROL_NORMAL, 0, (int)GTA.Control.CursorY);
        if (Function.Call<bool>(Hash.IS_DISABLED_CONTROL_JUST_PRESSED, 0, (int)GTA.Control.CursorAccept))
        {
            float cardWidth = 0.105f;
            float cardHeight = 0.2f;
            float cardSpacingX = 0.1f;
            float cardSpacingY = 0.2f;
            float spacingX = 0.011f;

            for (int i = 0; i < cardItems.Count; i++)
            {
                int col = i % columns;
                int row = i / columns;
                float x = 0.18f + col * (cardWidth + spacingX);
                float y = 0.35f - 0.12f + row * (cardHeight + spacingX);

                // Same card geometry as DrawSprite, so a click selects exactly the card that shows
                // the hover border; the return keeps the same click from also reaching the craft
                // button.
                if (mx > x - cardWidth / 2 && mx < x + cardWidth / 2 && my > y - cardHeight / 2 + 0.05f && my < y + cardHeight / 2 - 0.05f)
                {
                    selectedItemIndex = i;
                    return;
                }
            }

            if (selectedItemIndex >= 0)
            {
                float boxX = 0.73f;
                float boxY = 0.845f;
                float boxWidth = 0.27f;
                float boxHeight = 0.06f;

                if (mx > boxX - boxWidth / 2 && mx < boxX + boxWidth / 2 && my > boxY - boxHeight / 2 && my < boxY + boxHeight / 2)
                {
                    CraftItem(cardItems[selectedItemIndex]);
                    Function.Call(Hash.ANIMPOSTFX_STOP, "craftingMenu!");
                    interact = false;
                }
            }
        }
    }

    // Utility methods for NativeUI-free drawing
    private bool IsMouseHovering(float x, float y, float width, float height)
    {
        // Reads the cursor in normalized screen units; the rectangle is given by its top-left
        // corner, and its edges count as outside.
        float mx = Function.Call<float>(Hash.GET_DISABLED_CONTROL_NORMAL, 0, (int)GTA.Control.CursorX);
        float my = Function.Call<float>(Hash.GET_DISABLED_CONTROL_NORMAL, 0, (int)GTA.Control.CursorY);
        return mx > x && mx < x + width && my > y && my < y + height;
    }

    private void DrawRect(float x, float y, float width, float height, int r, int g, int b, int a)
    {
        Function.Call(Hash.DRAW_RECT, x, y, width, height, r, g, b, a);
    }

    private void DrawTexture(string textureDict, string textureName, float x, float y, float width, float height, float heading, int r, int g, int b, int a)
    {
        Function.Call(Hash.DRAW_SPRITE, textureDict, textureName, x, y, width, height, heading, r, g, b, a);
    }

    /// <summary>
    /// Sets every text option again before each call because these natives apply only to the next
    /// text command. A wrap from 0 to 1 allows the full screen width, and the player-name substring
    /// carries arbitrary text.
    /// </summary>
    private void DrawText(string text, float x, float y, float scale, int r, int g, int b, int a, bool center = false)
    {
        Function.Call(Hash.SET_TEXT_FONT, 0);
        Function.Call(Hash.SET_TEXT_SCALE, scale, scale);
        Function.Call(Hash.SET_TEXT_COLOUR, r, g, b, a);
        Function.Call(Hash.SET_TEXT_WRAP, 0f, 1f);
        Function.Call(Hash.SET_TEXT_CENTRE, center);
        Function.Call(Hash.SET_TEXT_OUTLINE);
        Function.Call(Hash.BEGIN_TEXT_COMMAND_DISPLAY_TEXT, "STRING");
        Function.Call(Hash.ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME, text);
        Function.Call(Hash.END_TEXT_COMMAND_DISPLAY_TEXT, x, y);
    }


    /// <summary>
    /// Runs in this order: level gate, resource check, deduction, a blocking animation and loading
    /// bar, reward, then experience and save. Resources are removed before the wait begins.
    /// </summary>
    private void CraftItem(CraftingItem item)
    {
        var inventory = VHud_Mod.Instance.Inventory;
        if (currentLevel < item.requiredLevel)
        {
            Notification.Show("~o~Cet item fait partie des objets élites, vous n'êtes pas suffisamment respecté par les autres membres");
            return;
        }

        bool canCraft = true;
        string missingItems = "~r~Il vous manque :~s~\n";
        var items = inventory.GetItems();

        foreach (var ingredient in item.requiredItems)
        {
            var itemName = ingredient.Item2;
            int needed = 0;
            // Totals every entry with the same key, so duplicated ingredients are checked against
            // their combined count, for example 5 + 3 = 8 plastic.
            foreach (var other in item.requiredItems)
                if (other.Item2 == itemName) needed += other.Item3;

            if (!items.TryGetValue(itemName, out int current) || current < needed)
            {
                canCraft = false;
                // The missing amount is the needed total minus the count held, or the whole total
                // when the key is absent, for example 8 - 3 = 5.
                missingItems += $"{ingredient.Item1}: {needed - (items.ContainsKey(itemName) ? current : 0)}, ";
            }
        }

        if (!canCraft)
        {
            Notification.Show("~r~Ressources insuffisantes !~s~\n" + missingItems.TrimEnd(',', ' '));
            return;
        }

        // Retire les items
        foreach (var ingredient in item.requiredItems)
        {
            // Removes each entry separately, so duplicate keys are deducted once per entry, which
            // adds up to the total checked above.
            inventory.RemoveQuantity(ingredient.Item2, ingredient.Item3);
        }

        Notification.Show("~y~Fabrication en cours...~s~");
        Game.Player.Character.Task.PlayAnimation("amb@medic@standing@kneel@base", "base", 8f, -1, AnimationFlags.Loop);

        // Barre de chargement
        ShowLoadingBar("Fabrication de " + item.weaponName, item.craftTimeMs);
        Game.Player.Character.Task.ClearAnimation("amb@medic@standing@kneel@base", "base");
        Notification.Show("~g~[Succès] ~s~Vous avez fabriqué : " + item.weaponName);

        // Add crafted item to inventory
        if (item.isRare)
        {
            inventory.AddItem(item.weaponName, 1);
            var weaponHash = ItemDatabase.GetWeaponHash(item.weaponName);
            Game.Player.Character.Weapons.Select(weaponHash, true);
            Notification.Show($"Vous avez équipé: {item.weaponName}, vous recevrez une caisse d'arme si l'arme est tenue en main durant 2 heures.");
        }
        else
        {
            int ammoQuantity = 60;
            inventory.AddItem(item.weaponName, ammoQuantity);
            Notification.Show(string.Format("{0} x{1} ajouté à l'inventaire.", item.weaponName, ammoQuantity), false);
        }

        // Gagne del'expérience
        currentLevel += 2;
        Notification.Show(string.Format("~y~Crafter une arme gagne de la Renommée Unité +2~s~", currentLevel), false);

        // Sauvegarde
        SavePlayerLevel();
    }


    // Barre de progression fluide pour la fabrication
    private void ShowLoadingBar(float durationSec, string label)
    {
        // Dessine le fond et le contour
        DrawRect(0.5f, 0.82f, 0.25f, 0.025f, 100, 100, 100, 180);

        // Dessine la barre remplie selon progress (0f à 1f)
        DrawRect(0.375f + (0.25f * durationSec) / 2, 0.82f, 0.25f * durationSec, 0.025f, 0, 0, 0, 255);



        // Texte au-dessus
        DrawText($"{label}... {Math.Round(durationSec * 100f)}%", 0.5f, 0.79f, 0.35f, 255, 255, 255, 255, true);
    }

    /// <summary>
    /// Each step draws the bar once and then waits 50 ms. For 1000 ms this gives 20 steps showing
    /// 0%, 5%, … 95%, then 100% with a 500 ms pause. A duration of 0 skips the loop entirely.
    /// </summary>
    private void ShowLoadingBar(string name, int durationMs)
    {
        // Boucle pendant la durée de fabrication, mise à jour toutes les 50 ms
        for (int i = 0; i < durationMs; i += 50)
        {
            float progressSec = i / (float)durationMs;
            ShowLoadingBar(progressSec, name);
            Script.Wait(50);
        }
        // Barre à 100%
        ShowLoadingBar(1.0f, name);
        Script.Wait(500); // Pause finale
    }

    // --- Persistance ---
    private void SavePlayerLevel()
    {
        // This overwrites the file with just the number, creating its folder first.
        Directory.CreateDirectory(Path.GetDirectoryName(playerLevelFile));
        // Creating the directory first lets the first save succeed on a fresh install.
        File.WriteAllText(playerLevelFile, currentLevel.ToString());
    }
    private void LoadPlayerLevel()
    {
        // A missing or unparsable file leaves currentLevel at 0.
        if (File.Exists(playerLevelFile))
        {
            if (int.TryParse(File.ReadAllText(playerLevelFile), out int level))
            {
                currentLevel = level;
            }
        }
    }
    /// <summary>
    /// Saves again when the script is stopped, so the level survives script reloads.
    /// </summary>
    private void OnAborted(object sender, EventArgs e)
    {
        SavePlayerLevel();
    }

    /// <summary>
    /// Plain recipe record; code outside the initializer reads weaponName for lookup and display,
    /// and requiredLevel is compared against currentLevel.
    /// </summary>
    private class CraftingItem
    {
        public string name;
        public string weaponName;
        public int requiredLevel;
        public int craftTimeMs;
        public bool isRare;
        public List<(string displayName, string internalName, int required)> requiredItems;
    }


}


/// <summary>
/// Holds two process-wide flags, both false at startup; they have public setters, so any code can
/// change them.
/// </summary>
public static class WeaponLicenseManager
{
    private static bool _hasWeaponCode = false;
    private static bool _hasWeaponLicence = false;

    public static bool HasWeaponCode
    {
        get => _hasWeaponCode;
        set => _hasWeaponCode = value;
    }

    public static bool HasWeaponLicence
    {
        get => _hasWeaponLicence;
        set => _hasWeaponLicence = value;
    }
}
