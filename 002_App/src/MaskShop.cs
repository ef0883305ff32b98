/*
 * Runs a mask shop. Store blips and markers come from MaskConfig.Stores, and standing at a store
 * opens a fixed camera with a menu of configurable clothing slots. Slot entries, prices, weekly
 * discounts and saved outfits are read from the INI file at construction, and each entry's chosen
 * item and texture live in ComponentData records keyed by entry name. Entering the shop snapshots
 * currentComponents into originalComponents and into a working copy, shopComponents; CatapultName
 * edits that copy and pushes undo snapshots for it. Leaving either restores the snapshot or adopts
 * the working copy, and a purchase charges for changed, unowned entries and records bought slot-1
 * pairs in a second INI file. Appearance is saved per ped model and reapplied when the player
 * stops being dead or being arrested, or when the player ped's handle changes.
 */
using GTA;
using GTA.Math;
using GTA.Native;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

public class MaskShop : Script
{
    private const int INI_VERSION = 1;
    /// <summary>
    /// Relative path of a second INI file, separate from iniFile, that holds only the owned mask
    /// pairs; SaveOwnedMasks creates its directory before writing.
    /// </summary>
    private const string APPEARANCE_INI = @"scripts\VHud\norletro\owned\ownedmasks.ini";

    public class Outfit
    {
        public string Name;
        public Dictionary<int, (int Item, int Texture)> Components = new Dictionary<int, (int, int)>();
        public Dictionary<int, (int Item, int Texture)> Props = new Dictionary<int, (int, int)>();
    }

    private Camera shopCamera;
    private float savedPedHeading;
    /// <summary>
    /// Main settings file: categories, prices, weekly discounts, outfits and the per-model
    /// appearance sections are all read from and written to it.
    /// </summary>
    private string iniFile = MaskConfig.IniFile;
    private bool isInShop = false;
    private float mouseLastX = 0f;
    private bool mouseDragging = false;
    /// <summary>
    /// pendingPurchasePrice is set only when the Purchase button opens the popup, so the popup
    /// shows and charges that amount even if the running total changes while it is open.
    /// </summary>
    private bool showPurchasePopup = false;
    private int pendingPurchasePrice = 0;
    /// <summary>
    /// (item, texture) pairs bought for component slot 1, for the current ped model only;
    /// LoadOwnedMasks clears and refills the set from that model's section.
    /// </summary>
    private readonly HashSet<(int, int)> ownedMasks = new HashSet<(int, int)>();
    /// <summary>
    /// Starts true so the first tick loads the saved appearance and applies it once, after which
    /// OnTick clears it.
    /// </summary>
    private bool ownedMasksLoaded = true;

    // camera settings
    readonly Vector3 camOffset = new Vector3(0f, 2.4f, 0.1f); // slightly above and farther
    /// <summary>
    /// Camera field of view in degrees; UpdateOutfitSelection moves it 1.5 per tick on scroll input
    /// within 35 to 90, and it is not reset between shop visits.
    /// </summary>
    float fov = 50f;

    // ownership check
    private static readonly int model_mp_m_freemode_01 = Game.GenerateHash("mp_m_freemode_01");
    private static readonly int model_mp_f_freemode_01 = Game.GenerateHash("mp_f_freemode_01");
    private static readonly int model_a_m_y_stwhi_01 = Game.GenerateHash("a_m_y_stwhi_01");
    /// <summary>
    /// True for the two freemode models and for a_m_y_stwhi_01; OnTick hides the blips and skips
    /// all shop logic for these models. A null or non-existent ped gives false.
    /// </summary>
    private bool IsFreemodePed(Ped p)
    {
        if (p == null || !p.Exists()) return false;
        int h = p.Model.Hash;
        return h == model_mp_m_freemode_01 || h == model_mp_f_freemode_01 || h == model_a_m_y_stwhi_01;
    }

    /// <summary>
    /// Model hash as decimal text, used to name the per-model section of the owned-masks file, such
    /// as "mpmasks" followed by the hash.
    /// </summary>
    private string GetCurrentPedHash() => Game.Player.Character.Model.Hash.ToString();

    // trackers
    private bool wasInGTA = false;
    /// <summary>
    /// wasInGTA holds the previous tick's dead flag and wasOutOfControl the previous arrest flag;
    /// componentCheckWindow counts ticks down to a delayed appearance reload; recentPlayerHandle is
    /// the player ped handle from the previous tick.
    /// </summary>
    private bool wasOutOfControl = false;
    private int componentCheckWindow = 0;
    private int recentPlayerHandle = 0;

    /// <summary>
    /// Third-field values of a category line, the separator for category lines, and the entry name
    /// and camera key used when nothing else is given. CatapultName also reuses the two type
    /// strings to choose whether it sets the item or the texture.
    /// </summary>
    private const string COMPONENT_TYPE = "component";
    private const string PROP_TYPE = "prop";
    private const string CATEGORY_DELIMITER = ",";
    private const string DEFAULT_POSITION = "center";

    // pos string ("x,y,z") to Vector3
    private Dictionary<string, Vector3> categoryCamPositions = new Dictionary<string, Vector3>() { { DEFAULT_POSITION, new Vector3(0.06f, -0.04f, 0.6f) } };

    // base price per entry
    private readonly Dictionary<string, int> MIN_COMPONENT_PRICES = new Dictionary<string, int>() { { DEFAULT_POSITION, 100 } };

    // name entry list and hash tuple
    private Dictionary<string, Tuple<string, int>> componentTypeHashes = new Dictionary<string, Tuple<string, int>>();

    // DayOfWeek and then by component name, with the corresponding discount percent
    private Dictionary<DayOfWeek, Dictionary<string, int>> weeklyDiscounts = new Dictionary<DayOfWeek, Dictionary<string, int>>();

    // applied item and texture per entry
    private Dictionary<string, ComponentData> currentComponents = new Dictionary<string, ComponentData>();

    // snapshot taken when the shop opens
    private Dictionary<string, ComponentData> originalComponents;

    // working copy edited inside the shop
    private Dictionary<string, ComponentData> shopComponents = new Dictionary<string, ComponentData>();

    // undo history of the working copy
    private Stack<Dictionary<string, ComponentData>> componentHistory = new Stack<Dictionary<string, ComponentData>>();

    // tracker for mask blips
    private List<Blip> bandanaBlips = new List<Blip>();
    /// <summary>
    /// Offset from lockedPedPos to the camera, set once in EnterShopCamera; UpdateOutfitSelection
    /// adds it to lockedPedPos every tick, so turning the ped never moves the camera.
    /// </summary>
    private Vector3 camLastPos = Vector3.Zero;

    // current and target look-at points of the camera
    private Vector3 camPos = Vector3.Zero;
    /// <summary>
    /// camPos is the point the camera looks at; it eases toward camTarget by 15 percent of the
    /// remaining distance each tick, and ChangeStoreView sets camTarget.
    /// </summary>
    private Vector3 camTarget = Vector3.Zero;

    // last ped pos
    private Vector3 lockedPedPos = Vector3.Zero;
    /// <summary>
    /// While true, UpdateOutfitSelection pulls the ped back to lockedPedPos, and ExitShopCamera
    /// unfreezes it.
    /// </summary>
    private bool applyPedFreeze = false;
    /// <summary>
    /// Name of the outfit last worn through ApplyOutfit; its row in the outfit list gets a green
    /// highlight.
    /// </summary>
    private string revertName;

    // controls and stuff
    private bool isMenuOpen = false;
    /// <summary>
    /// Index into menuItems[lastEntryName]; EnterShopCamera resets it to 0 on each visit.
    /// </summary>
    private int currentCategoryIndex = 0;       // which item is highlighted
    /// <summary>
    /// Measured in screen-height units and kept a whole multiple of the 0.12 row height by
    /// AdjustMenuScroll.
    /// </summary>
    private float menuScrollOffset = 0f;        // vertical scroll position (0 = top)

    // menu layout
    private const float MENU_LEFT = 0.01f;
    private const float MENU_TOP = 0.01f;
    private const float MENU_WIDTH = 0.227f;
    private const float HEADER_HEIGHT = 0.04f;
    private const float ENTRY_MIN_HEIGHT = 0.07f;
    private const float ARROW_WIDTH = 0.03f;
    private const float ARROW_HEIGHT = 0.03f;
    private const float ENTRY_PADDING = 0.005f;

    private const int MASK_SHOP_BLIP_SPRITE = 362;

    /// <summary>
    /// The outfit list is drawn at the end of DrawWheelMenu while its flag is set, and the save
    /// confirmation is drawn by OnTick while the menu is open.
    /// </summary>
    private bool showOutfitsPopup = false;
    private int selectedOutfitIndex;
    private bool showSavePopup = false;

    // menu entries per menu key
    private Dictionary<string, List<MenuCategory>> menuItems = new Dictionary<string, List<MenuCategory>>();
    /// <summary>
    /// Key into menuItems for the list being shown; LoadShopCategories fills only the
    /// DEFAULT_POSITION list, so this stays on it.
    /// </summary>
    private string lastEntryName = DEFAULT_POSITION;
    /// <summary>
    /// One menu row: displayName is drawn, entryName keys componentTypeHashes, shopComponents and
    /// the price table, and camPositionKey is passed to ChangeStoreView when the row is picked.
    /// </summary>
    private class MenuCategory
    {
        public string displayName;
        public string entryName;
        public string camPositionKey;

        public MenuCategory(string DisplayName, string EntryName, string CamPositionKey)
        {
            displayName = DisplayName;
            entryName = EntryName;
            camPositionKey = CamPositionKey;
        }
    }

    /// <summary>
    /// Order matters: categories must be loaded before the default components, prices and outfits,
    /// which all walk componentTypeHashes. Owned masks are read for the current model, and the
    /// starting ped handle seeds the switch detection in OnTick.
    /// </summary>
    public MaskShop()
    {
        Tick += OnTick;
        KeyDown += OnKeyDown;
        LoadShopCategories();
        CreateDefaultComponents();
        LoadConfig();
        LoadWeeklyDiscounts();
        LoadOutfits();
        CreateBlips();
        LoadOwnedMasks();
        recentPlayerHandle = Game.Player.Character.Handle;
    }

    /// <summary>
    /// Reads Category1 to Category20. Each line needs at least four comma fields, with the third
    /// the slot type (component or prop) and the fourth the numeric slot. An optional fifth field
    /// is the camera key.
    /// Gaps in the numbering are skipped.
    /// </summary>
    private void LoadShopCategories()
    {
        var ini = ScriptSettings.Load(iniFile);
        componentTypeHashes.Clear();
        menuItems[DEFAULT_POSITION] = new List<MenuCategory>();

        for (int i = 1; i <= 20; i++)
        {
            string line = ini.GetValue("Categories", string.Format("Category{0}", i), "");
            if (string.IsNullOrWhiteSpace(line)) continue;

            // Example: "mask,Masks,component,1,center" gives entry mask shown as Masks, component
            // slot 1, camera key center. A line whose third field is neither type, or whose fourth
            // field is missing or not an integer, adds nothing.
            string[] parts = line.Split(CATEGORY_DELIMITER[0]);
            if (parts.Length >= 3 && (parts[2].Trim() == COMPONENT_TYPE || parts[2].Trim() == PROP_TYPE))
            {
                string entryName = parts[0].Trim();
                string displayName = parts[1].Trim();
                string type = parts[2].Trim();

                if (parts.Length >= 4 && int.TryParse(parts[3], out int slot))
                {
                    // A repeated entry name overwrites its slot here but still adds a second menu
                    // row.
                    componentTypeHashes[entryName] = Tuple.Create(type, slot);
                    string camKey = parts.Length >= 5 ? parts[4].Trim() : DEFAULT_POSITION;
                    menuItems[DEFAULT_POSITION].Add(new MenuCategory(displayName, entryName, camKey));
                }
            }
        }

        // With no usable line, one fallback row is made, with entry and camera key both
        // DEFAULT_POSITION and mapped to component slot 1, so the menu always has a row to index.
        if (menuItems[DEFAULT_POSITION].Count == 0)
        {
            menuItems[DEFAULT_POSITION] = new List<MenuCategory>
            {
                new MenuCategory("Blank Mask", DEFAULT_POSITION, DEFAULT_POSITION)
            };
            componentTypeHashes[DEFAULT_POSITION] = Tuple.Create(COMPONENT_TYPE, 1);
        }
    }

    /// <summary>
    /// Reads one key per weekday name from [WeeklyDiscounts]; for example Monday=mask:25,hat:10
    /// gives {mask: 25, hat: 10} for that day. Pieces without exactly one colon or with a
    /// non-numeric percent are dropped, and days with no value get no entry.
    /// </summary>
    private void LoadWeeklyDiscounts()
    {
        var ini = ScriptSettings.Load(iniFile);
        weeklyDiscounts.Clear();

        foreach (DayOfWeek day in Enum.GetValues(typeof(DayOfWeek)))
        {
            string value = ini.GetValue("WeeklyDiscounts", day.ToString(), "");
            if (string.IsNullOrWhiteSpace(value)) continue;

            var discounts = new Dictionary<string, int>();
            foreach (string entry in value.Split(','))
            {
                string[] pair = entry.Split(':');
                if (pair.Length == 2 && int.TryParse(pair[1], out int percent))
                    discounts[pair[0].Trim()] = percent;
            }
            weeklyDiscounts[day] = discounts;
        }
    }

    /// <summary>
    /// The game clock's day number is cast straight to DayOfWeek, where 0 is Sunday, so discounts
    /// follow the in-game day, not the system date.
    /// </summary>
    private DayOfWeek GetCurrentDayOfWeek()
    {
        return (DayOfWeek)Function.Call<int>(Hash.GET_CLOCK_DAY_OF_WEEK);
    }

    /// <summary>
    /// Percent off for an entry on the current in-game day, or 0 when that day or entry has no
    /// discount; callers apply it only when it is above 0.
    /// </summary>
    private int GetDiscountForComponent(string name)
    {
        DayOfWeek day = GetCurrentDayOfWeek();
        if (weeklyDiscounts.TryGetValue(day, out var discounts) && discounts.TryGetValue(name, out int percent))
            return percent;
        return 0;
    }

    /// <summary>
    /// Reads a price for each configured entry from [Prices], keyed by entry name and defaulting to
    /// 100. It must run after LoadShopCategories, since it walks the entries that method found.
    /// </summary>
    private void LoadConfig()
    {
        var ini = ScriptSettings.Load(iniFile);
        foreach (string key in componentTypeHashes.Keys)
        {
            int defaultPrice = 100;
            int price = ini.GetValue<int>("Prices", key, defaultPrice);
            MIN_COMPONENT_PRICES[key] = price;
        }
    }

    /// <summary>
    /// Shows the game's on-screen keyboard and blocks this script, yielding each frame, while the
    /// keyboard still reports editing. Returns the typed text when it finishes, or null for any
    /// other final status such as a cancel.
    /// </summary>
    private string ReadTextInput(string title, string defaultValue = "", int maxLength = 20)
    {
        // blocking text entry
        Function.Call(Hash.DISPLAY_ONSCREEN_KEYBOARD, 1, "FMMC_KEY_TIP8", "", defaultValue, "", "", "", maxLength);
        while (Function.Call<int>(Hash.UPDATE_ONSCREEN_KEYBOARD) == 0)
            Yield();
        if (Function.Call<int>(Hash.UPDATE_ONSCREEN_KEYBOARD) == 1)
            return Function.Call<string>(Hash.GET_ONSCREEN_KEYBOARD_RESULT);
        return null;
    }

    /// <summary>
    /// Gives every configured entry a record with item -1 and texture 0, and the same as defaults.
    /// A DefaultItem of -1 lets the menu step down to -1 and is the fallback when no appearance is
    /// saved.
    /// </summary>
    private void CreateDefaultComponents()
    {
        // One entry per category, which is the fallback entry when no category is configured.
        foreach (string key in componentTypeHashes.Keys)
            currentComponents[key] = new ComponentData
            {
                Item = -1,
                Texture = 0,
                DefaultItem = -1,
                DefaultTexture = 0,
            };
    }

    /// <summary>
    /// One short-range blip per configured store, kept in bandanaBlips so OnTick can hide them for
    /// freemode models.
    /// </summary>
    private void CreateBlips()
    {
        foreach (var store in MaskConfig.Stores)
        {
            var blip = World.CreateBlip(store.Coords);         // store coords must be Vector3
            blip.IsShortRange = true;
            blip.Sprite = (BlipSprite)MASK_SHOP_BLIP_SPRITE;
            blip.Scale = 0.7f;
            blip.Name = "Mask Shop";
            store.DiscountPercent = 0;                          // reset
            bandanaBlips.Add(blip);
        }
    }

    /// <summary>
    /// Sets one value of an entry and dresses the ped with it. The key argument picks the field:
    /// COMPONENT_TYPE sets Item and PROP_TYPE sets Texture, whatever the entry's own slot type. In
    /// the shop it edits shopComponents, returns early when the value is unchanged and otherwise
    /// pushes a copy of the whole working copy for undo; outside it edits currentComponents with no
    /// history. The name must exist in the edited dictionary and in componentTypeHashes, or the
    /// indexer throws.
    /// </summary>
    private void CatapultName(string name, string key, int ItemNum)
    {
        if (isInShop)
        {
            if (key == COMPONENT_TYPE && shopComponents[name].Item == ItemNum)
                return;
            if (key == PROP_TYPE && shopComponents[name].Texture == ItemNum)
                return;
            // Each ComponentData is copied, since edits change these objects in place and a
            // snapshot holding the same objects would change with them.
            componentHistory.Push(shopComponents.ToDictionary(kv => kv.Key, kv => new ComponentData
            {
                Item = kv.Value.Item,
                Texture = kv.Value.Texture,
                DefaultItem = kv.Value.DefaultItem,
                DefaultTexture = kv.Value.DefaultTexture
            }));

            if (key == COMPONENT_TYPE)
                shopComponents[name].Item = ItemNum;
            else if (key == PROP_TYPE)
                shopComponents[name].Texture = ItemNum;
        }
        // not in menu
        else
        {
            if (key == COMPONENT_TYPE)
                currentComponents[name].Item = ItemNum;
            else if (key == PROP_TYPE)
                currentComponents[name].Texture = ItemNum;
        }

        if (!IsEntryCompatibleWithPed(name)) return;

        Tuple<string, int> hashes_list = componentTypeHashes[name];
        string type = hashes_list.Item1;
        int Num = hashes_list.Item2;
        int playerHandle = Game.Player.Character.Handle;
        // Both stored values are read back, so the ped gets the full item and texture pair even
        // though only one of them changed.
        int item = isInShop ? shopComponents[name].Item : currentComponents[name].Item;
        int texture = isInShop ? shopComponents[name].Texture : currentComponents[name].Texture;

        if (type == COMPONENT_TYPE)
        {
            Function.Call(Hash.SET_PED_COMPONENT_VARIATION, playerHandle, Num, item, texture, 0);
            return;
        }
        if (type == PROP_TYPE)
        {
            if (item < 0)
            {
                Function.Call(Hash.CLEAR_PED_PROP, playerHandle, Num);
                return;
            }
            Function.Call(Hash.SET_PED_PROP_INDEX, playerHandle, Num, item, texture, true);
        }
    }

    private bool LocalPedCheck()
    {
        return Game.Player.Character.Model.Hash == new Model("a_m_y_stwhi_01").Hash;
    }

    private bool IsEntryCompatibleWithPed(string entryName)
    {
        return true;
    }

    /// <summary>
    /// Applies every stored entry to the ped after clamping it to what the current model has,
    /// writes the clamped values back and saves them. Example: a component slot with 5 drawables
    /// and a stored item 9 gives maxItem 4; if item 4 has 3 textures, a stored texture 7 becomes 2.
    /// </summary>
    private void ApplyCurrentComponents()
    {
        // Don't process anything while the shop is active
        if (isInShop || isMenuOpen) return;

        int playerHandle = Game.Player.Character.Handle;
        // Iterate over a copy of the keys to avoid modifying the collection while iterating
        foreach (var kvp in currentComponents.ToList())
        {
            if (componentTypeHashes.TryGetValue(kvp.Key, out var hashes))
            {
                string hash = hashes.Item1;
                int num = hashes.Item2;
                int item = kvp.Value.Item;
                int texture = kvp.Value.Texture;

                if (hash == COMPONENT_TYPE)
                {
                    // aggressive recalculation: get both indices and clamp properly
                    int maxItem = Function.Call<int>(Hash.GET_NUMBER_OF_PED_DRAWABLE_VARIATIONS, playerHandle, num) - 1;
                    if (maxItem < -1) maxItem = -1; // edge: no items at this component
                    // Components may stay at -1; a slot with no drawables gives maxItem -1, so the
                    // item becomes -1 and the texture 0.
                    int safeItem = Math.Max(-1, Math.Min(item, maxItem));

                    int maxTex = safeItem >= 0 ? Function.Call<int>(Hash.GET_NUMBER_OF_PED_TEXTURE_VARIATIONS, playerHandle, num, safeItem) - 1 : 0;
                    int safeTex = Math.Max(0, Math.Min(texture, Math.Max(maxTex, 0)));

                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, playerHandle, num, safeItem, safeTex, 0);

                    // update stored values to clamped so UI and checks remain consistent
                    kvp.Value.Item = safeItem;
                    kvp.Value.Texture = safeTex;
                }
                else if (hash == PROP_TYPE)
                {
                    if (item < 0)
                    {
                        Function.Call(Hash.CLEAR_PED_PROP, playerHandle, num);
                    }
                    else
                    {
                        // clamp prop indices similarly
                        int maxItem = Function.Call<int>(Hash.GET_NUMBER_OF_PED_PROP_DRAWABLE_VARIATIONS, playerHandle, num) - 1;
                        // Props are clamped to at least 0; a negative stored item never gets here
                        // because that case clears the prop instead.
                        int safeItem = Math.Max(0, Math.Min(item, Math.Max(maxItem, 0)));

                        int maxTex = Function.Call<int>(Hash.GET_NUMBER_OF_PED_PROP_TEXTURE_VARIATIONS, playerHandle, num, safeItem) - 1;
                        int safeTex = Math.Max(0, Math.Min(texture, Math.Max(maxTex, 0)));

                        Function.Call(Hash.SET_PED_PROP_INDEX, playerHandle, num, safeItem, safeTex, true);

                        kvp.Value.Item = safeItem;
                        kvp.Value.Texture = safeTex;
                    }
                }
            }
        }
        // The clamped values are written to the current model's appearance section, so every call
        // also writes the INI file.
        SaveAppearanceINI();
    }

    // tick
    private void OnTick(object sender, EventArgs e)
    {
        // Runs each frame: after the blip update it handles the reload triggers, store markers and
        // prompt, the open menu and popups, the shop camera and the first-tick appearance load, in
        // that order.
        var ped = Game.Player.Character;

        bool isFreemode = IsFreemodePed(ped);

        // Toggle blip visibility based on ped type
        foreach (var blip in bandanaBlips)
        {
            int alpha = isFreemode ? 0 : 255; // hidden for freemode peds
            Function.Call(Hash.SET_BLIP_ALPHA, blip.Handle, alpha);
        }

        if (isFreemode) return;  // skip all logic for freemode peds

        // During a mission the rest of the tick is skipped, including the open menu and the camera
        // updates.
        if (Game.MissionFlag) return;
        int playerHandle = ped.Handle;

        // --- TRIGGERS ---
        bool isDead = Game.Player.IsDead;
        bool isOutOfControl = Function.Call<bool>(Hash.IS_PLAYER_BEING_ARRESTED, Game.Player, true);
        bool isScreenFadedIn = Function.Call<bool>(Hash.IS_SCREEN_FADED_IN);

        // keep original switch detection
        if (recentPlayerHandle != 0 && playerHandle != recentPlayerHandle)
        {
            // A changed ped handle means a different character: owned masks are reread for its
            // model and a 30-tick countdown starts before its appearance is reloaded.
            componentCheckWindow = 30;
            LoadOwnedMasks();
        }
        recentPlayerHandle = playerHandle;

        // only retrigger when the player transitions out of these states
        if (wasInGTA && !isDead) componentCheckWindow = 30;
        // The countdown starts on the first tick after the player is no longer dead.
        wasInGTA = isDead;

        if (wasOutOfControl && !isOutOfControl) componentCheckWindow = 30;
        wasOutOfControl = isOutOfControl;

        // The reload runs only on the tick the countdown reaches 0; if the screen is not faded in
        // or the shop is open then, it is skipped until another trigger restarts the countdown.
        if (componentCheckWindow > 0)
        {
            componentCheckWindow--;
            if (componentCheckWindow == 0 && isScreenFadedIn && !isMenuOpen && !isInShop)
            {
                LoadAppearanceINI();
                ApplyCurrentComponents();
            }
        }

        var playerPos = ped.Position;
        // Set when any store is within 1.2 units; if the menu is open and no store is that close,
        // the shop is closed and the snapshot restored, so moving the ped away reverts the
        // changes.
        bool nearAnyStore = false;

        // in shop menu code
        foreach (var store in MaskConfig.Stores)
        {
            // Markers show within 35 units and the prompt within 1.2; the Context control opens
            // the shop only while the menu is closed.
            float dist = playerPos.DistanceTo(store.Coords);

            // draw marker first
            if (dist < 35.0f && !isFreemode)
            {
                World.DrawMarker(MarkerType.VerticalCylinder, store.Coords,
                                 Vector3.Zero, Vector3.Zero, new Vector3(3f, 3f, 1f),
                                 Color.FromArgb(50, 255, 255, 255));
            }

            // check for interaction
            if (dist < 1.2f && !isFreemode)
            {
                nearAnyStore = true;
                if (!isMenuOpen)
                {
                    UI.ShowHelpMessage("Press ~INPUT_CONTEXT~ to enter the Mask Shop camera");
                    if (Game.IsControlJustPressed(0, GTA.Control.Context))
                        EnterShopCamera();
                }
            }
        }

        // safety revert
        if (isMenuOpen && !nearAnyStore)
            ExitShopCamera(true);

        if (isMenuOpen)
        {
            Game.EnableControlThisFrame(0, GTA.Control.PhoneLeft);
            Game.EnableControlThisFrame(0, GTA.Control.PhoneRight);
            Function.Call(Hash.HIDE_HUD_AND_RADAR_THIS_FRAME);
            // All controls are disabled for the frame and only the listed ones re-enabled; because
            // the cursor axes stay disabled, the mouse position is read through
            // GET_DISABLED_CONTROL_NORMAL, giving 0 to 1 across the screen.
            Function.Call(Hash.DISABLE_ALL_CONTROL_ACTIONS, 0);
            Game.EnableControlThisFrame(0, GTA.Control.LookLeftRight);
            Game.EnableControlThisFrame(0, GTA.Control.LookUpDown);
            Function.Call((Hash)0xAAE7CE1D63167423);
            Function.Call(Hash.SET_INPUT_EXCLUSIVE, 2, 239);
            Function.Call(Hash.SET_INPUT_EXCLUSIVE, 2, 240);
            Function.Call(Hash.SET_INPUT_EXCLUSIVE, 2, 241);
            Function.Call(Hash.SET_INPUT_EXCLUSIVE, 2, 242);
            float mouseX = Function.Call<float>(Hash.GET_DISABLED_CONTROL_NORMAL, 2, (int)GTA.Control.CursorX);
            float mouseY = Function.Call<float>(Hash.GET_DISABLED_CONTROL_NORMAL, 2, (int)GTA.Control.CursorY);
            Game.EnableControlThisFrame(0, GTA.Control.FrontendUp);
            Game.EnableControlThisFrame(0, GTA.Control.FrontendDown);

            // Navigate categories with controller buttons
            var items = menuItems[lastEntryName];
            // Keyboard or pad input steps the highlighted row by one, clamped to the list, and
            // each step also scrolls the list and retargets the camera; the list always has at
            // least one row, so the indexing stays in range.
            int count = items.Count;

            // Select previous item (controller / keyboard)
            if (GTA.Game.IsControlJustReleased(0, GTA.Control.FrontendUp))
            {
                currentCategoryIndex = Math.Max(0, currentCategoryIndex - 1);
                AdjustMenuScroll();
                ChangeStoreView(items[currentCategoryIndex].camPositionKey);
            }

            // Select next item (controller / keyboard)
            if (GTA.Game.IsControlJustReleased(0, GTA.Control.FrontendDown))
            {
                currentCategoryIndex = Math.Min(count - 1, currentCategoryIndex + 1);
                AdjustMenuScroll();
                ChangeStoreView(items[currentCategoryIndex].camPositionKey);
            }

            // The total is recalculated every frame and handed through DrawWheelMenu to the
            // Purchase button's handler.
            int savePrice = CalculateTotalPrice();
            DrawWheelMenu(mouseX, mouseY, savePrice);

            // --- SAVE CONFIRMATION TRIGGER ---
            if (GTA.Game.IsControlJustPressed(0, GTA.Control.PhoneCancel) && !showSavePopup)
            {
                // PhoneCancel, like the Exit button, only opens the confirmation; the popup's
                // buttons then call OnConfirmPressed or OnCancelPressed.
                showSavePopup = true;
            }

            // --- DRAW SAVE CONFIRMATION POPUP ---
            if (showSavePopup)
            {
                // The popup sits just right of the menu, whose right edge is at 0.237, and its two
                // buttons split the width with 0.01 between them.
                float x = 0.247f; // left offset
                float y = 0.01f;
                float width = 0.20f;
                float height = 0.10f;
                GTA.Native.Function.Call(GTA.Native.Hash.DRAW_RECT,
                    x + width / 2f, y + height / 2f,
                    width, height,
                    0, 0, 0, 220);

                DrawScoreboardText("SAVE CHANGES?", x + width / 2f, y + 0.01f, 0.35f, 255, 255, 255, 255, true);

                float boxWidth = width / 2f - 0.005f;
                float boxHeight = 0.04f;
                float yPos = y + 0.05f;

                DrawMenuBox("Confirm", x, yPos, boxWidth, boxHeight, mouseX, mouseY, OnConfirmPressed);
                DrawMenuBox("Cancel", x + width / 2f + 0.005f, yPos, boxWidth, boxHeight, mouseX, mouseY, OnCancelPressed);
            }
        }

        // Ped pinning, rotation, zoom and camera easing run only while inside the shop.
        if (isInShop)
        {
            UpdateOutfitSelection();
        }

        if (ownedMasksLoaded)
        {
            LoadAppearanceINI();
            ApplyCurrentComponents();
            ownedMasksLoaded = false;
        }
    }

    // keep the highlighted entry inside the visible part of the list
    private void AdjustMenuScroll()
    {
        // Rows are 0.12 high and the visible list is the menu height minus the 0.04 header.
        // Example with 10 rows: content 1.2, visible 0.76; selecting row 7 (top 0.84, bottom 0.96)
        // sets the offset to 0.2, which is within the 0.44 maximum and is then snapped down to
        // 0.12.
        float itemHeight = 0.12f;
        float contentHeight = menuItems[DEFAULT_POSITION].Count * itemHeight;
        float visibleHeight = GetMenuHeight() - 0.04f;
        float itemTop = currentCategoryIndex * itemHeight;
        float itemBottom = itemTop + itemHeight;

        if (itemTop < menuScrollOffset)
            menuScrollOffset = itemTop;
        else if (itemBottom > menuScrollOffset + visibleHeight)
            menuScrollOffset = itemBottom - visibleHeight;

        float maxScroll = Math.Max(0f, contentHeight - visibleHeight);
        menuScrollOffset = Math.Max(0f, Math.Min(menuScrollOffset, maxScroll));
        menuScrollOffset = (float)Math.Floor(menuScrollOffset / itemHeight) * itemHeight;
    }

    /// <summary>
    /// Header plus 0.12 per row, capped at 0.8 of the screen height: 3 rows give 0.40, and 7 or
    /// more rows give 0.8.
    /// </summary>
    private float GetMenuHeight()
    {
        int count = menuItems[DEFAULT_POSITION].Count;
        float itemHeight = 0.12f;
        return Math.Min(count * itemHeight + 0.04f, 0.8f);
    }

    /// <summary>
    /// Draws the whole menu every frame and handles its clicks in the same pass: visible rows,
    /// scrollbar, header, footer buttons and popups. Values come from shopComponents and limits
    /// from the ped's current variation counts, so EnterShopCamera must have filled shopComponents
    /// and originalComponents first.
    /// </summary>
    private void DrawWheelMenu(float mouseX, float mouseY, int totalPrice)
    {
        string title = "Blank Mask";
        float menuHeight = GetMenuHeight();
        float listHeight = menuHeight - 0.04f;

        // === DRAW MENU BACKGROUND ===
        GTA.Native.Function.Call(GTA.Native.Hash.DRAW_RECT,
            0.1235f, 0.049999997f + listHeight / 2f,
            0.227f, listHeight,
            68, 68, 68, 180);

        List<MenuCategory> categories = menuItems[lastEntryName];
        int totalItems = categories.Count;
        float itemHeight = 0.12f;
        float contentHeight = totalItems * itemHeight;
        bool needsScroll = contentHeight > listHeight;
        // When the content is shorter than the list the upper bound is negative, so the offset
        // becomes 0.
        menuScrollOffset = Math.Max(0f, Math.Min(menuScrollOffset, contentHeight - listHeight));

        float firstItemTop = 0.049999997f - menuScrollOffset;
        int playerHandle = Game.Player.Character.Handle;
        float rowHeight = itemHeight / 3f;
        float padding = 0.005f;
        float arrowOffset = 0.013f;

        // === ENTRIES ===
        for (int i = 0; i < totalItems; i++)
        {
            // Rows start under the header at 0.05 and move up by the scroll offset; a row is drawn
            // if any part of it overlaps the list area.
            float itemY = firstItemTop + i * itemHeight;

            // skip entries fully outside the visible menu
            if (itemY + itemHeight <= 0.049999997f || itemY >= 0.01f + menuHeight)
                continue;

            MenuCategory item = categories[i];
            string entryName = item.entryName;
            bool isSelected = i == currentCategoryIndex;

            // Draw background
            GTA.Native.Function.Call(GTA.Native.Hash.DRAW_RECT,
                0.1235f, itemY + itemHeight / 2f,
                0.227f, itemHeight,
                0, 0, 0, 180);

            bool isItemHovered = mouseX > 0.01f && mouseX < 0.237f && mouseY > itemY && mouseY < itemY + itemHeight;

            if (isItemHovered)
            {
                GTA.Native.Function.Call(GTA.Native.Hash.DRAW_RECT,
                    0.1235f, itemY + itemHeight / 2f,
                    0.227f, itemHeight,
                    255, 255, 255, 30);
            }

            if (isSelected)
            {
                GTA.Native.Function.Call(GTA.Native.Hash.DRAW_RECT,
                    0.1235f, itemY + itemHeight / 2f,
                    0.227f, itemHeight,
                    255, 255, 255, 50);
            }

            // Clicking a row selects it and moves the camera, but does not call AdjustMenuScroll.
            if (isItemHovered && GTA.Game.IsControlJustPressed(2, GTA.Control.CursorAccept))
            {
                currentCategoryIndex = i;
                ChangeStoreView(item.camPositionKey);
            }

            if (componentTypeHashes.TryGetValue(entryName, out var typeHash))
            {
                string itemType = typeHash.Item1;
                int slot = typeHash.Item2;
                int itemIndex = shopComponents[entryName].Item;
                int textureIndex = shopComponents[entryName].Texture;
                // An entry whose default item is -1 can be stepped down to -1, others stop at 0;
                // entries from CreateDefaultComponents all start at -1.
                int minItem = shopComponents[entryName].DefaultItem == -1 ? -1 : 0;
                int maxItem = 0;
                int minTexture = 0;
                int maxTexture = 0;
                bool showTextureRow = true;

                if (itemType == COMPONENT_TYPE)
                {
                    maxItem = Function.Call<int>(Hash.GET_NUMBER_OF_PED_DRAWABLE_VARIATIONS, playerHandle, slot) - 1;
                    // The texture count is asked for the item clamped into range, so an
                    // out-of-range stored item still gives a valid query.
                    maxTexture = Function.Call<int>(Hash.GET_NUMBER_OF_PED_TEXTURE_VARIATIONS, playerHandle, slot, ClampIndex(itemIndex, minItem, maxItem)) - 1;
                }
                else if (itemType == PROP_TYPE)
                {
                    maxItem = Function.Call<int>(Hash.GET_NUMBER_OF_PED_PROP_DRAWABLE_VARIATIONS, playerHandle, slot) - 1;
                    maxTexture = Function.Call<int>(Hash.GET_NUMBER_OF_PED_PROP_TEXTURE_VARIATIONS, playerHandle, slot, ClampIndex(itemIndex, minItem, maxItem)) - 1;
                }

                // clamp values
                maxItem = Math.Max(maxItem, minItem);
                // Lifting maxItem to minItem and maxTexture to 0 keeps the counters and arrow
                // limits from going below the minimums when the ped has no variations for the
                // slot.
                maxTexture = Math.Max(maxTexture, 0);

                // Price
                string price = "";
                // A price is shown only for entries changed against the shop-entry snapshot.
                // Example: base 200 with a 25 percent discount shows $150 and "(25% OFF)"; the int
                // cast drops any fraction.
                if (MIN_COMPONENT_PRICES.TryGetValue(entryName, out int basePrice))
                {
                    if (shopComponents[entryName].Item != originalComponents[entryName].Item || shopComponents[entryName].Texture != originalComponents[entryName].Texture)
                    {
                        // Check weekly discount
                        int discountPercent = GetDiscountForComponent(entryName);
                        int finalPrice = basePrice;

                        if (discountPercent > 0)
                        {
                            finalPrice = (int)(basePrice * (1f - discountPercent / 100f));
                            price = $"~g~${finalPrice}~w~ ({discountPercent}% OFF)";
                        }
                        else
                        {
                            price = $"~y~${basePrice}~w~";
                        }
                    }
                }

                // Entry name
                float nameY = itemY + padding;
                // Each row is split into three 0.04 bands: name and price, then the counters, then
                // the arrow controls.
                DrawScoreboardText(item.displayName + price, 0.019f, nameY, 0.38f, 255, 255, 255, 255, false);

                // Style and texture counters
                float statsY = itemY - 0.008f + rowHeight + padding;
                DrawScoreboardText("Style: " + itemIndex.ToString() + " / " + maxItem.ToString(), 0.018f, statsY, 0.3f, 200, 200, 200, 255, false);
                if (showTextureRow)
                    DrawScoreboardText("Tx: " + textureIndex.ToString() + " / " + maxTexture.ToString(), 0.1298f, statsY, 0.3f, 200, 200, 200, 255, false);

                // === Item arrows ===
                float controlsY = itemY - 0.008f + rowHeight * 2f + padding - arrowOffset;
                // Arrow boxes are 0.03 wide at x 0.02, 0.05 and 0.08 for style and 0.13, 0.16 and
                // 0.19 for texture, each drawn centred at its left edge plus 0.015. Click tests
                // use the same left edge and a 0.03 by 0.03 area below controlsY.
                float leftX = 0.02f;
                float valueX = leftX + 0.03f;
                float rightX = valueX + 0.03f;

                GTA.Native.Function.Call(GTA.Native.Hash.DRAW_RECT,
                    leftX + 0.015f, controlsY + rowHeight / 2f,
                    0.03f, rowHeight - padding,
                    255, 45, 100, 50);
                DrawSprite("bandana_choices", "arrowleft", leftX + 0.015f, controlsY + rowHeight / 2f, 0.018000001f, rowHeight * 0.6f, 255, 255, 255, 255);

                GTA.Native.Function.Call(GTA.Native.Hash.DRAW_RECT,
                    valueX + 0.015f, controlsY + rowHeight / 2f,
                    0.03f, rowHeight - padding,
                    0, 0, 0, 255);
                DrawScoreboardText(itemIndex.ToString(), valueX + 0.015f, controlsY + 0.0065f, 0.31f, 255, 255, 255, 255, true);

                GTA.Native.Function.Call(GTA.Native.Hash.DRAW_RECT,
                    rightX + 0.015f, controlsY + rowHeight / 2f,
                    0.03f, rowHeight - padding,
                    255, 45, 100, 50);
                DrawSprite("bandana_choices", "arrowright", rightX + 0.015f, controlsY + rowHeight / 2f, 0.018000001f, rowHeight * 0.6f, 255, 255, 255, 255);

                // Click handlers
                if (IsMouseHoveringRect(leftX, controlsY, 0.03f, 0.03f, mouseX, mouseY) && GTA.Game.IsControlJustPressed(2, GTA.Control.CursorAccept))
                {
                    // A style change also sets the texture back to 0, since the new item may have
                    // fewer textures; steps past minItem or maxItem are ignored.
                    int newItem = itemIndex - 1;
                    if (newItem >= minItem)
                    {
                        CatapultName(entryName, COMPONENT_TYPE, newItem);
                        if (showTextureRow)
                        {
                            CatapultName(entryName, PROP_TYPE, 0); // set texture to 0
                        }
                        ChangeStoreView(item.camPositionKey);
                    }
                }

                if (IsMouseHoveringRect(rightX, controlsY, 0.03f, 0.03f, mouseX, mouseY) && GTA.Game.IsControlJustPressed(2, GTA.Control.CursorAccept))
                {
                    int newItem = itemIndex + 1;
                    if (newItem <= maxItem)
                    {
                        CatapultName(entryName, COMPONENT_TYPE, newItem);
                        if (showTextureRow)
                        {
                            CatapultName(entryName, PROP_TYPE, 0); // set texture to 0
                        }
                        ChangeStoreView(item.camPositionKey);
                    }
                }

                if (showTextureRow)
                {
                    float texLeftX = rightX + 0.05f;
                    float texValueX = texLeftX + 0.03f;
                    float texRightX = texValueX + 0.03f;

                    // Left button
                    GTA.Native.Function.Call(GTA.Native.Hash.DRAW_RECT,
                        texLeftX + 0.015f, controlsY + rowHeight / 2f,
                        0.03f, rowHeight - padding,
                        255, 45, 100, 50);
                    DrawSprite("bandana_choices", "arrowleft", texLeftX + 0.015f, controlsY + rowHeight / 2f, 0.018000001f, rowHeight * 0.6f, 255, 255, 255, 255);

                    // Draw current texture value in middle
                    GTA.Native.Function.Call(GTA.Native.Hash.DRAW_RECT,
                        texValueX + 0.015f, controlsY + rowHeight / 2f,
                        0.03f, rowHeight - padding,
                        0, 0, 0, 255);
                    DrawScoreboardText(textureIndex.ToString(), texValueX + 0.015f, controlsY + 0.0065f, 0.31f, 255, 255, 255, 255, true);

                    // Right button
                    GTA.Native.Function.Call(GTA.Native.Hash.DRAW_RECT,
                        texRightX + 0.015f, controlsY + rowHeight / 2f,
                        0.03f, rowHeight - padding,
                        255, 45, 100, 50);
                    DrawSprite("bandana_choices", "arrowright", texRightX + 0.015f, controlsY + rowHeight / 2f, 0.018000001f, rowHeight * 0.6f, 255, 255, 255, 255);

                    // Texture left
                    if (IsMouseHoveringRect(texLeftX, controlsY, 0.03f, 0.03f, mouseX, mouseY) && GTA.Game.IsControlJustPressed(2, GTA.Control.CursorAccept))
                    {
                        int newTex = textureIndex - 1;
                        // Texture steps stay between 0 and the maxTexture counted for the current
                        // item.
                        if (newTex >= minTexture)
                        {
                            CatapultName(entryName, PROP_TYPE, newTex);
                            ChangeStoreView(item.camPositionKey);
                        }
                    }

                    // Texture right
                    if (IsMouseHoveringRect(texRightX, controlsY, 0.03f, 0.03f, mouseX, mouseY) && GTA.Game.IsControlJustPressed(2, GTA.Control.CursorAccept))
                    {
                        int newTex = textureIndex + 1;
                        if (newTex <= maxTexture)
                        {
                            CatapultName(entryName, PROP_TYPE, newTex);
                            ChangeStoreView(item.camPositionKey);
                        }
                    }
                }

                // Separator
                if (i < totalItems - 1)
                {
                    // A thin bar on the row's bottom edge; the last row has none.
                    float separatorY = itemY + itemHeight;
                    GTA.Native.Function.Call(GTA.Native.Hash.DRAW_RECT,
                        0.1235f, separatorY,
                        0.227f, 0.01f,
                        40, 40, 40, 200);
                }
            }
        }

        // Scrollbar
        if (needsScroll)
        {
            // The thumb height is the visible share of the content, and its travel is the rest of
            // the track. Example: list 0.76 and content 1.2 give a thumb of about 0.48; an offset
            // of 0.12 moves it down 0.1 of the remaining 0.28, about 0.028.
            float scrollbarX = 0.23200001f;

            // Background
            GTA.Native.Function.Call(GTA.Native.Hash.DRAW_RECT,
                scrollbarX + 0.0025f, 0.049999997f + listHeight / 2f,
                0.005f, listHeight,
                40, 40, 40, 255);

            // Thumb
            float thumbH = listHeight * (listHeight / contentHeight);
            float thumbY = 0.049999997f + menuScrollOffset / contentHeight * (listHeight - thumbH);

            GTA.Native.Function.Call(GTA.Native.Hash.DRAW_RECT,
                scrollbarX + 0.0025f, thumbY + thumbH / 2f,
                0.005f, thumbH,
                255, 255, 255, 100);
        }

        // === MENU BAR ===
        GTA.Native.Function.Call(GTA.Native.Hash.DRAW_RECT,
            0.1235f, 0.03f,
            0.227f, 0.04f,
            68, 68, 68, 255);

        DrawScoreboardText(title, 0.02f, 0.015f, 0.4f, 255, 255, 255, 255, false);
        DrawSprite("bandana_choices", "bandana_shop", 0.222f, 0.03f, 0.025f, 0.03f, 255, 255, 255, 50);

        // --- Footer buttons ---
        float buttonHeight = 0.04f;
        float buttonGap = 0.005f;
        float footerY = 0.01f + menuHeight + 0.01f;
        float buttonWidth = (0.227f - 2f * buttonGap) / 3f;

        // The lambda captures this frame's total, so the popup price is the total at the moment of
        // the click.
        DrawMenuBox("Purchase", 0.01f, footerY, buttonWidth, buttonHeight, mouseX, mouseY, () => OnPurchasePressed(totalPrice));

        if (showPurchasePopup)
        {
            float popupX = 0.24700001f;
            float popupY = 0.01f;
            float popupW = 0.25f;
            float popupH = 0.14f;
            GTA.Native.Function.Call(GTA.Native.Hash.DRAW_RECT,
                popupX + popupW / 2f, popupY + popupH / 2f,
                popupW, popupH,
                0, 0, 0, 220);

            DrawScoreboardText("CONFIRM PURCHASE", popupX + popupW / 2f, popupY + 0.01f, 0.4f, 255, 255, 255, 255, true);
            DrawScoreboardText(string.Format("Cost: ${0}", pendingPurchasePrice), popupX + popupW / 2f, popupY + 0.035f, 0.35f, 255, 255, 255, 255, true);

            int money = Game.Player.Money;
            // Cash is shown green when it covers the pending price and red otherwise;
            // OnPurchaseConfirmed checks the money again.
            string moneyColor = money >= pendingPurchasePrice ? "~g~" : "~r~";
            DrawScoreboardText(string.Format("{0}Cash: ${1}", moneyColor, money), popupX + popupW / 2f, popupY + 0.06f, 0.25f, 255, 255, 255, 255, true);

            DrawMenuBox("Confirm", popupX, popupY + 0.08f, popupW / 2f - 0.005f, 0.04f, mouseX, mouseY, OnPurchaseConfirmed);
            DrawMenuBox("Cancel", popupX + popupW / 2f + 0.005f, popupY + 0.08f, popupW / 2f - 0.005f, 0.04f, mouseX, mouseY, OnPurchaseCancelled);
        }

        DrawMenuBox("Exit", 0.01f + buttonWidth + buttonGap, footerY, buttonWidth, buttonHeight, mouseX, mouseY, OnExitPressed);
        DrawMenuBox("Undo", 0.01f + 2f * (buttonWidth + buttonGap), footerY, buttonWidth, buttonHeight, mouseX, mouseY, OnUndoPressed);

        if (showOutfitsPopup)
        {
            float listX = 0.24700001f;
            float listW = 0.2f;
            float listY = 0.01f;
            float listH = menuHeight - 0.01f;
            GTA.Native.Function.Call(GTA.Native.Hash.DRAW_RECT,
                listX + listW / 2f, listY + listH / 2f,
                listW, listH,
                0, 0, 0, 220);

            // With no outfits the method returns here; nothing is drawn after this block, so the
            // return skips nothing else.
            if (MaskConfig.Outfits.Count == 0)
            {
                DrawScoreboardText("No saved outfits", listX + listW / 2f, listY + 0.02f, 0.35f, 255, 255, 255, 255, true);
                return;
            }

            float outfitRowHeight = 0.035f;
            float topPadding = 0.01f;
            for (int o = 0; o < MaskConfig.Outfits.Count; o++)
            {
                // Rows are 0.035 high with 0.005 gaps, starting 0.01 below the popup top. Hovering
                // a row dresses the ped in that outfit every frame through PreviewOutfit without
                // touching currentComponents or shopComponents.
                float rowY = listY + topPadding + o * (outfitRowHeight + 0.005f);
                bool rowHovered = mouseX > listX && mouseX < listX + listW && mouseY > rowY && mouseY < rowY + outfitRowHeight;

                if (rowHovered)
                {
                    PreviewOutfit(MaskConfig.Outfits[o]);
                    GTA.Native.Function.Call(GTA.Native.Hash.DRAW_RECT,
                        listX + listW / 2f, rowY + outfitRowHeight / 2f,
                        listW, outfitRowHeight,
                        255, 255, 255, 40);
                    DrawScoreboardText("Click: wear  Del: delete  Right: rename", listX + listW / 2f, rowY + outfitRowHeight + 0.005f, 0.25f, 200, 200, 200, 255, true);
                }

                DrawScoreboardText(MaskConfig.Outfits[o].Name, listX + 0.01f, rowY + 0.005f, 0.32f, 255, 255, 255, 255, false);

                if (rowHovered)
                {
                    DrawScoreboardText("~r~X", listX + listW - 0.015f, rowY + 0.005f, 0.25f, 255, 255, 255, 255, false);
                }

                if (MaskConfig.Outfits[o].Name == revertName)
                {
                    float inset = 0.005f;
                    GTA.Native.Function.Call(GTA.Native.Hash.DRAW_RECT,
                        listX + listW / 2f, rowY + outfitRowHeight / 2f,
                        listW - inset * 2f, outfitRowHeight,
                        0, 255, 0, 60);
                }

                if (rowHovered && GTA.Game.IsControlJustPressed(2, GTA.Control.CursorAccept))
                {
                    ApplyOutfit(MaskConfig.Outfits[o]);
                    UI.ShowSubtitle("Outfit applied: " + MaskConfig.Outfits[o].Name, 3000);
                    showOutfitsPopup = false;
                }

                // Deleting removes the outfit from MaskConfig.Outfits and rewrites every outfit
                // section.
                if (rowHovered && GTA.Game.IsControlJustPressed(2, GTA.Control.FrontendDelete))
                {
                    MaskConfig.Outfits.RemoveAt(o);
                    SaveOutfits();
                    UI.ShowSubtitle("Outfit deleted", 3000);
                }

                // Renaming opens the blocking on-screen keyboard; an empty or cancelled result
                // changes nothing, and a name already used by any outfit, this one included, is
                // refused.
                if (rowHovered && GTA.Game.IsControlJustPressed(2, GTA.Control.FrontendRight))
                {
                    string newName = ReadTextInput("Rename outfit", MaskConfig.Outfits[o].Name, 20);
                    if (!string.IsNullOrEmpty(newName) && !MaskConfig.Outfits.Any(existing => existing.Name == newName))
                    {
                        MaskConfig.Outfits[o].Name = newName;
                        SaveOutfits();
                        UI.ShowSubtitle("Outfit renamed to " + newName, 3000);
                    }
                    else if (!string.IsNullOrEmpty(newName))
                    {
                        UI.ShowSubtitle("An outfit with that name already exists", 3000);
                    }
                }
            }
        }
    }

    // show an outfit on the ped without marking it as applied
    private void PreviewOutfit(MaskConfig.Outfit outfit)
    {
        // Only an item of exactly -1 clears a prop here, while ApplyOutfit clears any negative
        // item.
        foreach (var kvp in outfit.Components)
        {
            int slot = kvp.Key;
            int item = kvp.Value.Item1;
            int texture = kvp.Value.Item2;
            Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character.Handle, slot, item, texture, 2);
        }

        foreach (var kvp in outfit.Props)
        {
            int slot = kvp.Key;
            int item = kvp.Value.Item1;
            int texture = kvp.Value.Item2;
            if (item == -1)
                Function.Call(Hash.CLEAR_PED_PROP, Game.Player.Character.Handle, slot);
            else
                Function.Call(Hash.SET_PED_PROP_INDEX, Game.Player.Character.Handle, slot, item, texture, true);
        }
    }

    /// <summary>
    /// Sums the price of each working-copy entry that differs from currentComponents and is not
    /// owned, applying that day's discount per entry. Example: a changed, unowned mask at 300 with
    /// no discount and a changed hat at 200 with 25 percent off give 450. An entry missing from the
    /// price table adds nothing.
    /// </summary>
    private int CalculateTotalPrice()
    {
        int totalPrice = 0;
        foreach (var kvp in shopComponents)
        {
            if (!currentComponents.ContainsKey(kvp.Key)) continue;

            var currentData = kvp.Value;
            var appliedData = currentComponents[kvp.Key];

            bool isDifferent = (currentData.Item != appliedData.Item || currentData.Texture != appliedData.Texture);

            // Check ownership condition
            bool isOwnedInAAClothing = IsMaskOwnedInAAClothing(kvp.Key, currentData.Item, currentData.Texture);

            if (isDifferent && !isOwnedInAAClothing)
            {
                if (MIN_COMPONENT_PRICES.TryGetValue(kvp.Key, out int minPrice))
                {
                    int discountPercent = GetDiscountForComponent(kvp.Key);
                    if (discountPercent > 0)
                        minPrice = (int)(minPrice * (1f - discountPercent / 100f));
                    totalPrice += minPrice;
                }
            }
        }
        return totalPrice;
    }

    /// <summary>
    /// For a component on slot 1, an item below 0 counts as owned and any other item only if its
    /// pair is in ownedMasks. Every other entry counts as owned only when it equals
    /// currentComponents, which CalculateTotalPrice has already ruled out for entries it would
    /// charge, so those are always charged.
    /// </summary>
    private bool IsMaskOwnedInAAClothing(string name, int itemIndex, int textureIndex)
    {
        // Look up the name mapping based on ped model type
        if (!componentTypeHashes.TryGetValue(name, out var typeHash))
            return false;

        int componentHash = typeHash.Item1 == COMPONENT_TYPE ? typeHash.Item2 : -1;

        // Masks are usually index 1
        if (componentHash == 1)
        {
            if (itemIndex < 0) return true; // Base default mask
            return ownedMasks.Contains((itemIndex, textureIndex));
        }

        // Fallback: if not a mask, use standard base check
        if (currentComponents[name].Item == itemIndex && currentComponents[name].Texture == textureIndex)
            return true;

        return false;
    }

    /// <summary>
    /// Draws one string for the current frame only, so callers repeat it every tick; x and y are
    /// fractions of the screen, like the DRAW_RECT coordinates used beside it.
    /// </summary>
    private void DrawScoreboardText(string text, float x, float y, float scale, int r, int g, int b, int a, bool centered)
    {
        Function.Call((Hash)0x66E0276CC5F44FC7, 0);
        Function.Call((Hash)0x07C837F9A01C34C9, scale, scale);
        Function.Call((Hash)0xBE6B23FFA53FB442, r, g, b, a);
        Function.Call((Hash)0x63145D9C883A1A70, 0f, 1f);
        Function.Call((Hash)0xC02F4DBFB51D988B, centered);
        Function.Call((Hash)0x465C84BC39F1C351, 0, 0, 0, 0, 0);
        Function.Call((Hash)0x2513DFB0FB8400FE);
        Function.Call((Hash)0x25FBB336DF1804CB, "STRING");
        Function.Call((Hash)0x6C188BE134E074AA, text);
        Function.Call((Hash)0xCD015E5BB0D96A57, x, y);
    }

    /// <summary>
    /// Example: (7, -1, 4) gives 4 and (-3, 0, 4) gives 0. The lower bound is checked first, so
    /// when max is below min a large value returns max, which is below min.
    /// </summary>
    private int ClampIndex(int value, int min, int max)
    {
        if (value < min) return min;
        if (value > max) return max;
        return value;
    }

    // helper: check if mouse hovers a rect
    private bool IsMouseHoveringRect(float x, float y, float w, float h, float mouseX, float mouseY)
    {
        // x and y are the top-left corner; the comparisons are strict, so a cursor exactly on an
        // edge counts as outside.
        return mouseX > x && mouseX < x + w && mouseY > y && mouseY < y + h;
    }

    // texture dictionary sprite
    private void DrawSprite(string txd, string lSprite, float x, float y, float width, float height, int r, int g, int b, int a)
    {
        // Load texture dict if not already loaded
        if (!Function.Call<bool>((Hash)0x0145F696AAAAD2E4, txd))
        {
            // The request repeats on every call until the dictionary reports loaded, and the draw
            // call is made either way.
            Function.Call((Hash)0xDFA2EF8E04127DD5, txd, true);
        }

        // Draw sprite
        Function.Call((Hash)0xE7FFAE5EBF23D890, txd, lSprite, x, y, width, height, 0f, r, g, b, a);
    }

    /// <summary>
    /// Draws a button with x and y as its top-left corner, grey 60 normally and 120 when hovered,
    /// and runs onClickAction on the frame the cursor button is pressed over it. Because actions
    /// run mid-draw, a state change such as closing a popup takes effect for the drawing that
    /// follows in the same frame.
    /// </summary>
    private void DrawMenuBox(string text, float x, float y, float width, float height, float mouseX, float mouseY, Action onClickAction)
    {
        bool isHovered = mouseX > x && mouseX < x + width && mouseY > y && mouseY < y + height;
        Function.Call((Hash)0x3A618A217E5154F0, x + width / 2f, y + height / 2f, width, height, (isHovered ? 120 : 60), (isHovered ? 120 : 60), (isHovered ? 120 : 60), 200);
        DrawScoreboardText(text, x + width / 2f, y + 0.005f, 0.35f, 255, 255, 255, 255, true);

        if (isHovered && Game.IsControlJustPressed(2, GTA.Control.CursorAccept) && onClickAction != null)
            onClickAction();
    }

    /// <summary>
    /// Opens the confirmation only when something is to be paid, and fixes the price into
    /// pendingPurchasePrice until the next press.
    /// </summary>
    private void OnPurchasePressed(int totalPrice)
    {
        if (totalPrice > 0)
        {
            showPurchasePopup = true;
            pendingPurchasePrice = totalPrice;
            return;
        }
        UI.ShowSubtitle("Nothing to purchase", 3000);
    }

    /// <summary>
    /// With enough cash it takes the money, adds the bought slot-1 pairs to ownedMasks and saves
    /// them, then leaves the shop keeping the working copy, which copies it into currentComponents
    /// and saves the appearance. Without enough cash the shop stays open and only the popup closes.
    /// </summary>
    private void OnPurchaseConfirmed()
    {
        if (Game.Player.Money >= pendingPurchasePrice)
        {
            Game.Player.Money -= pendingPurchasePrice;
            RecordKnownMasksFromBaseline();
            SaveOwnedMasks();
            SaveAppearanceINI();
            UI.Notify(string.Format("Purchased for ${0}", pendingPurchasePrice));
            ExitShopCamera(false);
        }
        else
        {
            UI.ShowSubtitle("Not enough money", 3000);
        }
        showPurchasePopup = false;
    }

    private void OnPurchaseCancelled()
    {
        showPurchasePopup = false;
    }

    /// <summary>
    /// Exit only opens the save confirmation; nothing is reverted or kept until that popup is
    /// answered.
    /// </summary>
    private void OnExitPressed()
    {
        showSavePopup = true;
    }

    private void OnUndoPressed()
    {
        if (componentHistory.Count > 0)
        {
            // The popped values are set back through CatapultName, which re-dresses the ped; the
            // snapshots those calls push are dropped again.
            var previous = componentHistory.Pop();
            int depth = componentHistory.Count;
            // For entries whose values already match, both calls take CatapultName's early return,
            // so only changed entries redress the ped.
            foreach (var kvp in previous)
            {
                CatapultName(kvp.Key, COMPONENT_TYPE, kvp.Value.Item);
                CatapultName(kvp.Key, PROP_TYPE, kvp.Value.Texture);
            }
            while (componentHistory.Count > depth) componentHistory.Pop();
            UI.ShowSubtitle("Undone", 3000);
            return;
        }
        UI.ShowSubtitle("Nothing to undo", 3000);
    }

    private void OnConfirmPressed()
    {
        ExitShopCamera(true);
        showSavePopup = false;
    }

    private void OnCancelPressed()
    {
        showSavePopup = false;
    }

    // enter camera code
    private void EnterShopCamera()
    {
        // Two separate deep copies are needed: originalComponents must stay fixed for prices and
        // reverting while shopComponents is edited in place.
        originalComponents = currentComponents.ToDictionary(
            kv => kv.Key,
            kv => new ComponentData
            {
                Item = kv.Value.Item,
                Texture = kv.Value.Texture,
                DefaultItem = kv.Value.DefaultItem,
                DefaultTexture = kv.Value.DefaultTexture
            });

        // take a deep copy to edit while in the shop
        shopComponents = currentComponents.ToDictionary(
            kv => kv.Key,
            kv => new ComponentData
            {
                Item = kv.Value.Item,
                Texture = kv.Value.Texture,
                DefaultItem = kv.Value.DefaultItem,
                DefaultTexture = kv.Value.DefaultTexture
            });

        // Both flags are set before any CatapultName call, so later edits go to the working copy.
        isMenuOpen = true;
        isInShop = true;

        var ped = Game.Player.Character;

        // freeze the ped in place
        lockedPedPos = ped.Position;
        // Besides the freeze, UpdateOutfitSelection re-pins the position every tick while
        // applyPedFreeze is set.
        Function.Call(Hash.FREEZE_ENTITY_POSITION, ped.Handle, true);
        applyPedFreeze = true;

        // create a fresh camera near ped with default view
        Vector3 pos = ped.GetOffsetInWorldCoords(camOffset);
        shopCamera = World.CreateCamera(pos, new Vector3(0f, 0f, 0f), fov);
        World.RenderingCamera = shopCamera;

        // face the ped toward the camera
        Vector3 dirToCam = pos - lockedPedPos;
        savedPedHeading = Function.Call<float>(Hash.GET_HEADING_FROM_VECTOR_2D, dirToCam.X, dirToCam.Y);
        ped.Heading = savedPedHeading;

        // Stored as an offset, not a world position, because UpdateOutfitSelection rebuilds the
        // camera position from lockedPedPos every tick.
        camLastPos = dirToCam;

        currentCategoryIndex = 0;
        menuScrollOffset = 0f;

        // look slightly above the ped
        camPos = lockedPedPos + new Vector3(0f, 0f, 0.55f);
        camTarget = camPos;

        shopCamera.PointAt(camPos);

        // Player cannot move while camera active
        Game.Player.CanControlCharacter = false;
    }

    // exit camera code
    private void ExitShopCamera(bool revert = false)
    {
        // The flags are cleared first so that the CatapultName calls below edit currentComponents
        // and dress the ped directly, with no undo snapshots.
        isMenuOpen = false;
        isInShop = false;

        var ped = Game.Player.Character;

        // 1) unfreeze entity
        if (applyPedFreeze)
        {
            Function.Call(Hash.FREEZE_ENTITY_POSITION, ped.Handle, false);
            applyPedFreeze = false;
        }

        // 2) restore scripted/rendering camera
        World.RenderingCamera = null;
        if (shopCamera != null)
        {
            shopCamera.Destroy();
            shopCamera = null;
        }

        // 3) let player move/control normally
        Game.Player.CanControlCharacter = true;

        // With revert set, each snapshot value is stored and worn again; the assignments after the
        // two calls store the same values the calls already set.
        if (revert && originalComponents != null)
        {
            // restore the snapshot taken when the shop opened
            foreach (var kvp in originalComponents)
            {
                CatapultName(kvp.Key, COMPONENT_TYPE, kvp.Value.Item);
                CatapultName(kvp.Key, PROP_TYPE, kvp.Value.Texture);
                currentComponents[kvp.Key].Item = kvp.Value.Item;
                currentComponents[kvp.Key].Texture = kvp.Value.Texture;
            }
        }
        else
        {
            // accept what was chosen in the shop
            currentComponents = shopComponents.ToDictionary(kv => kv.Key, kv => kv.Value);
            // The saved values are the working copy adopted just above; the new dictionary holds
            // the same ComponentData objects as shopComponents.
            SaveAppearanceINI();
        }

        // Undo history covers a single visit.
        componentHistory.Clear();
    }

    /// <summary>
    /// Moves the look-at target to the ped position plus the offset stored for the key; unknown
    /// keys, or no shop camera, leave it unchanged. Only DEFAULT_POSITION has an offset, (0.06,
    /// -0.04, 0.6), and UpdateOutfitSelection eases the camera toward the target.
    /// </summary>
    private void ChangeStoreView(string name)
    {
        // move camera to category position
        if (categoryCamPositions.TryGetValue(name, out var offset) && shopCamera != null)
        {
            var ped = Game.Player.Character;
            camTarget = ped.Position + offset;
        }
    }

    // all smooth movement checks and stuff go here
    private void UpdateOutfitSelection()
    {
        // Runs each tick inside the shop: pins the ped, turns it by mouse drag or the move keys,
        // zooms, and eases the camera.
        var ped = Game.Player.Character;

        // Lock ped position
        if (applyPedFreeze)
        {
            // A squared distance of 0.0001 is 0.01 units; any drift beyond that is snapped back.
            if (ped.Position.DistanceToSquared(lockedPedPos) > 0.0001f)
            {
                ped.Position = lockedPedPos;
            }
        }

        // Rotate by dragging with the mouse
        float axisX = Function.Call<float>(Hash.GET_DISABLED_CONTROL_NORMAL, 2, (int)GTA.Control.CursorX);
        // The first pressed tick only records the cursor; later ticks turn the ped 200 degrees per
        // full screen width. Example: moving the cursor 0.05 right lowers the heading by 10
        // degrees.
        if (Game.IsControlPressed(2, GTA.Control.CursorAccept))
        {
            if (!mouseDragging)
            {
                mouseDragging = true;
                mouseLastX = axisX;
            }
            else
            {
                float delta = (axisX - mouseLastX) * 200f;
                ped.Heading -= delta;
                mouseLastX = axisX;
            }
        }
        else
        {
            mouseDragging = false;
        }

        // Held move keys turn the ped 2.5 degrees per tick.
        if (Game.IsControlPressed(0, GTA.Control.MoveLeftOnly))
        {
            ped.Heading -= 2.5f;
        }
        if (Game.IsControlPressed(0, GTA.Control.MoveRightOnly))
        {
            ped.Heading += 2.5f;
        }

        // FOV / zoom
        if (Game.IsControlPressed(0, GTA.Control.CursorScrollUp))
        {
            fov = Math.Max(35f, fov - 1.5f);
        }
        if (Game.IsControlPressed(0, GTA.Control.CursorScrollDown))
        {
            fov = Math.Min(90f, fov + 1.5f);
        }

        // Smooth camera
        if (shopCamera != null)
        {
            Vector3 worldPos = lockedPedPos + camLastPos;
            shopCamera.Position = worldPos;
            shopCamera.FieldOfView = fov;

            // smooth out the framing
            camPos = Vector3.Lerp(camPos, camTarget, 0.15f);
            shopCamera.PointAt(camPos);
        }
    }

    /// <summary>
    /// Replaces any outfit of the same name, so the saved one moves to the end of the list, then
    /// rewrites all outfit sections. Values come from currentComponents, not from the working copy.
    /// </summary>
    public void SaveCurrentOutfit(string name)
    {
        var existing = MaskConfig.Outfits.FirstOrDefault(o => o.Name == name);
        if (existing != null)
            MaskConfig.Outfits.Remove(existing);

        MaskConfig.Outfits.Add(CreateOutfitFromCurrentPed(name));
        SaveOutfits();
    }

    /// <summary>
    /// Maps entries by slot number into the component or prop table; if two entries share a type
    /// and slot, the one enumerated later wins.
    /// </summary>
    private MaskConfig.Outfit CreateOutfitFromCurrentPed(string name)
    {
        var outfit = new MaskConfig.Outfit
        {
            Name = name,
            Components = new Dictionary<int, (int, int)>(),
            Props = new Dictionary<int, (int, int)>()
        };

        foreach (var kvp in currentComponents)
        {
            if (!componentTypeHashes.TryGetValue(kvp.Key, out var type)) continue;

            string hash = type.Item1;
            int num = type.Item2;

            if (hash == COMPONENT_TYPE)
                outfit.Components[num] = (kvp.Value.Item, kvp.Value.Texture);
            else if (hash == PROP_TYPE)
                outfit.Props[num] = (kvp.Value.Item, kvp.Value.Texture);
        }

        return outfit;
    }

    /// <summary>
    /// Reads sections outfits1, outfits2 and so on, stopping at the first without a Name. For each
    /// configured entry the key is the type plus the slot, such as component1 or prop0, and a
    /// missing key reads as 0,0; when two entries share a slot the first read is kept. Must run
    /// after LoadShopCategories.
    /// </summary>
    private void LoadOutfits() // Loading
    {
        var ini = ScriptSettings.Load(iniFile);
        MaskConfig.Outfits.Clear();

        int outfitIndex = 1;
        while (true)
        {
            string section = $"outfits{outfitIndex}";
            string name = ini.GetValue(section, "Name", null);
            if (string.IsNullOrEmpty(name)) break;

            var outfit = new MaskConfig.Outfit { Name = name };

            foreach (var kvp in componentTypeHashes)
            {
                string key = kvp.Value.Item1 + kvp.Value.Item2.ToString();
                string value = ini.GetValue(section, key, "0,0");
                var tuple = ParseItemTexture(value);

                if (kvp.Value.Item1 == PROP_TYPE)
                {
                    if (!outfit.Props.ContainsKey(kvp.Value.Item2))
                        outfit.Props.Add(kvp.Value.Item2, tuple);
                }
                else
                {
                    if (!outfit.Components.ContainsKey(kvp.Value.Item2))
                        outfit.Components.Add(kvp.Value.Item2, tuple);
                }
            }

            MaskConfig.Outfits.Add(outfit);
            outfitIndex++;
        }
    }

    private void ApplyOutfit(MaskConfig.Outfit outfit)
    {
        // revertName marks the worn outfit in the list. A prop stored as -1 clears the slot.
        revertName = outfit.Name;
        // Unlike CatapultName, this only dresses the ped; currentComponents and shopComponents
        // keep their values.
        foreach (var kvp in outfit.Components)
            Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character.Handle, kvp.Key, kvp.Value.Item1, kvp.Value.Item2, 0);

        foreach (var kvp in outfit.Props)
            if (kvp.Value.Item1 < 0)
                Function.Call(Hash.CLEAR_PED_PROP, Game.Player.Character.Handle, kvp.Key);
            else
                Function.Call(Hash.SET_PED_PROP_INDEX, Game.Player.Character.Handle, kvp.Key, kvp.Value.Item1, kvp.Value.Item2, true);
    }

    // Helper: Parse "item,texture" string into a tuple
    private (int Item, int Texture) ParseItemTexture(string input)
    {
        // Example: "8,2" gives (8, 2), "x,2" gives (0, 2), and "8" or "8,2,1" gives (0, 0).
        string[] parts = input.Split(',');
        if (parts.Length == 2)
        {
            int item = int.TryParse(parts[0], out int i) ? i : 0;
            int texture = int.TryParse(parts[1], out int t) ? t : 0;
            return (item, texture);
        }
        return (0, 0);
    }

    private void SaveOutfits()
    {
        var ini = ScriptSettings.Load(iniFile);
        // An empty name after the last outfit ends loading there, so a deleted outfit's old
        // section is not read back.
        ini.SetValue($"outfits{MaskConfig.Outfits.Count + 1}", "Name", "");

        // Sections are numbered from 1 in list order, so deleting an outfit renumbers all that
        // follow; keys use the same type-plus-slot form that LoadOutfits reads.
        for (int i = 0; i < MaskConfig.Outfits.Count; i++)
        {
            var outfit = MaskConfig.Outfits[i];
            string section = $"outfits{i + 1}";
            ini.SetValue(section, "Name", outfit.Name);

            foreach (var kvp in outfit.Components)
                ini.SetValue(section, COMPONENT_TYPE + kvp.Key.ToString(), kvp.Value.Item1 + "," + kvp.Value.Item2);

            foreach (var kvp in outfit.Props)
                ini.SetValue(section, PROP_TYPE + kvp.Key.ToString(), kvp.Value.Item1 + "," + kvp.Value.Item2);
        }

        ini.Save();
    }

    private void OnKeyDown(object sender, KeyEventArgs e)
    {
    }

    // ===== appearance save & load settings =====
    private string GetCurrentPedKey()
    {
        // Maps the two freemode models and a_m_y_stwhi_01 to fixed names; every other model gets a
        // name ending in its hash, so each model keeps its own appearance section.
        var ped = Game.Player.Character;
        var model = ped.Model;

        if (model.Hash == new Model("mp_m_freemode_01").Hash) return "freemodemale";
        if (model.Hash == new Model("mp_f_freemode_01").Hash) return "freemodefemale";
        if (model.Hash == new Model("a_m_y_stwhi_01").Hash) return "a_m_y_stwhi_01";
        if (model.Hash == new Model("a_m_y_stwhi_01").Hash) return "a_m_y_stwhi_01"; // add more peds if needed

        // Everything else — ped uses their model
        return "uniquepedofmyown" + model.Hash.ToString();
    }

    private void SaveAppearanceINI()
    {
        // Writes each entry's item and texture under the current model's section. Example: entry
        // mask on the freemode male model goes to section cbjContentsfreemodemale as maskitem and
        // masktexture.
        string pedKey = GetCurrentPedKey();
        var ini = ScriptSettings.Load(iniFile);

        string section = "cbjContents" + pedKey;

        foreach (var kvp in currentComponents)
        {
            ini.SetValue<int>(section, kvp.Key + "item", kvp.Value.Item);
            ini.SetValue<int>(section, kvp.Key + "texture", kvp.Value.Texture);
        }

        ini.Save();
    }

    private void LoadAppearanceINI()
    {
        // Reads each entry from the current model's section, falling back to the entry's defaults,
        // then wears it through CatapultName; outside the shop those calls store the same values
        // again and dress the ped.
        string pedKey = GetCurrentPedKey();
        var ini = ScriptSettings.Load(iniFile);

        string section = "cbjContents" + pedKey;

        foreach (var key in currentComponents.Keys.ToList()) // ToList for safety when changing values
        {
            currentComponents[key].Item = ini.GetValue<int>(section, key + "item", currentComponents[key].DefaultItem);
            currentComponents[key].Texture = ini.GetValue<int>(section, key + "texture", currentComponents[key].DefaultTexture);

            // reapply to player
            CatapultName(key, COMPONENT_TYPE, currentComponents[key].Item);
            CatapultName(key, PROP_TYPE, currentComponents[key].Texture);
        }
    }

    /// <summary>
    /// Clears the set, then reads key pair1 from the current model's mpmasks section of the
    /// owned-masks file. Any exception is swallowed, leaving whatever pairs were added before it.
    /// </summary>
    private void LoadOwnedMasks()
    {
        try
        {
            ownedMasks.Clear();
            var ini = ScriptSettings.Load(APPEARANCE_INI);
            string pedKey = "mpmasks" + GetCurrentPedHash();
            string pairs = ini.GetValue(pedKey, "pair1", null);
            if (!string.IsNullOrWhiteSpace(pairs))
            {
                foreach (var p in ParsePairs(pairs))
                    ownedMasks.Add(p);
            }
        }
        catch { }
    }

    /// <summary>
    /// Writes the set sorted by item, then texture; for example {(8,1), (6,0), (8,0)} becomes
    /// 6,0;8,0;8,1. The key is written only when the set has pairs.
    /// </summary>
    private void SaveOwnedMasks()
    {
        try
        {
            // Ensure path directory exists
            string dir = Path.GetDirectoryName(APPEARANCE_INI);
            if (!string.IsNullOrEmpty(dir))
                Directory.CreateDirectory(dir);

            var ini = ScriptSettings.Load(APPEARANCE_INI);
            string pedKey = "mpmasks" + GetCurrentPedHash();

            if (ownedMasks.Count > 0)
            {
                // Combine pairs into "item,texture;item,texture" sorted format
                string combined = string.Join(";", ownedMasks.OrderBy(p => p.Item1).ThenBy(p => p.Item2).Select(p => $"{p.Item1},{p.Item2}"));
                ini.SetValue(pedKey, "pair1", combined);
            }

            ini.Save();
        }
        catch { }
    }

    //  Parse pairs from "8,0;8,1;6,0" format.
    private IEnumerable<(int, int)> ParsePairs(string value)
    {
        // Empty pieces from doubled or trailing semicolons are dropped, and a piece without
        // exactly one comma or with a non-integer part is skipped. The result is lazy, so parsing
        // happens as LoadOwnedMasks enumerates it.
        var tokens = value.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
        foreach (var tok in tokens)
        {
            var parts = tok.Split(',');
            if (parts.Length != 2) continue;
            if (int.TryParse(parts[0], out int item) && int.TryParse(parts[1], out int texture))
                yield return (item, texture);
        }
    }

    /// <summary>
    /// Adds the worn pair of each slot-1 component entry that changed against the shop-entry
    /// snapshot, skipping items below 0; with no snapshot it adds nothing.
    /// </summary>
    private void RecordKnownMasksFromBaseline()
    {
        if (originalComponents == null) return;
        foreach (var kvp in shopComponents)
        {
            string name = kvp.Key;
            ComponentData cd = kvp.Value;
            if (componentTypeHashes.TryGetValue(name, out var typeHash))
            {
                bool baselineDiff = !originalComponents.TryGetValue(name, out var baseCd)
                                  || cd.Item != baseCd.Item || cd.Texture != baseCd.Texture;
                if (typeHash.Item1 == COMPONENT_TYPE && typeHash.Item2 == 1 && baselineDiff && cd.Item >= 0)
                {
                    var pair = (cd.Item, cd.Texture);
                    if (!ownedMasks.Contains(pair))
                        ownedMasks.Add(pair);
                }
            }
        }
    }

    /// <summary>
    /// Mutable per-entry state. Dictionaries share instances unless they are deep-copied, so an
    /// edit through one reference shows in every dictionary holding it. An Item below 0 clears a
    /// prop, and DefaultItem and DefaultTexture are the fallbacks when loading.
    /// </summary>
    public class ComponentData
    {
        public int Item { get; set; }
        public int Texture { get; set; }
        public int DefaultItem { get; set; }
        public int DefaultTexture { get; set; }
    }
}
