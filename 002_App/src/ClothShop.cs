/*
 * Runs an in-game clothing store: near a store marker the player opens a cursor-driven menu that
 * steps through the ped's component and prop variations under a script camera. Changes are priced
 * with per-weekday discounts and charged on checkout, bought pieces are recorded, and the look and
 * named outfits are kept in ScriptSettings files keyed by the player's model hash. Three
 * dictionaries of ComponentData carry the look: componentData is the committed look,
 * m_previewSelections the look being tried in the menu, and componentsInitialized a copy taken
 * when the menu opens. ApplyComponent is the single write path: m_pedEnabled decides which
 * dictionary it changes, and it then sends the values to the ped through natives. The constructor
 * loads the menu mappings before pricing and outfits, since both read componentMappings; after
 * that OnTick drives everything once per frame.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GTA;
using GTA.Math;
using GTA.Native;
using pa;

/// <summary>
/// Its handlers are hooked up in the constructor: OnTick, run every frame, does store detection,
/// menu drawing and camera work, and OnAborted writes the look and owned items out when the script
/// stops.
/// </summary>
public class ClothShop : Script
{
    /// <summary>
    /// Hashes computed once when the type loads; IsAdultMale compares the player's model with these
    /// three, and on a match OnTick makes the store blips transparent and skips all other work for
    /// that frame.
    /// </summary>
    private static readonly int PoliceModelHash = Game.GenerateHash(qs.Y());
    private static readonly int GangsterModelHash = Game.GenerateHash(qs.y());
    private static readonly int MilitaryModelHash = Game.GenerateHash(qs.Z());

    /// <summary>
    /// Path handed to ScriptSettings.Load for the menu entries, prices, discounts, saved looks and
    /// outfits; owned items use the separate path qs.aO().
    /// </summary>
    private string DataDir = qs.aR();

    /// <summary>
    /// Created in OpenMenu and destroyed in CloseMenu; UpdateCamera does nothing while it is null.
    /// </summary>
    private Camera m_cinematicCamera = null;
    /// <summary>
    /// Distance from the player to the camera; the mouse wheel moves it in 0.1 steps clamped to 1
    /// to 4, and the value is kept from one menu session to the next.
    /// </summary>
    private float m_cameraDistance = 1.9f;
    /// <summary>
    /// Horizontal unit direction from the player to the camera, fixed in OpenMenu as the opposite
    /// of the player's facing at that moment; turning the ped later does not move it, so the camera
    /// stays put while the ped spins.
    /// </summary>
    private Vector3 m_cameraOffset = Vector3.Zero;

    /// <summary>
    /// The look-at point eases toward m_targetFocus by 10% of the gap each tick: a gap of 1.0 is
    /// 0.9 after one tick and about 0.35 after ten.
    /// </summary>
    private Vector3 m_currentFocus = Vector3.Zero;
    private Vector3 m_targetFocus = Vector3.Zero;

    /// <summary>
    /// Added to the player's Z to place the camera; OpenMenu sets it to 0.
    /// </summary>
    private float m_cameraHeight = 0.0f;


    /// <summary>
    /// True while the menu is open: ApplyComponent then edits m_previewSelections with undo instead
    /// of componentData with saving, OnTick runs UpdateCamera, and the outside-change check in
    /// OnTick is skipped.
    /// </summary>
    private bool m_pedEnabled;
    /// <summary>
    /// Cursor X from the previous frame of a drag; UpdateCamera turns the ped by the difference.
    /// </summary>
    private float m_lastMouseX;
    /// <summary>
    /// Set on the first frame the cursor button is held, so that frame only records the start point
    /// instead of turning the ped.
    /// </summary>
    private bool m_isRotating;

    /// <summary>
    /// Shows the payment popup; purchaseAmount is the total copied when checkout was clicked, so
    /// the charge does not follow later changes while the popup is open.
    /// </summary>
    private bool purchaseMenuEnabled;
    private int purchaseAmount;
    /// <summary>
    /// While true, ApplyComponent with the menu closed does not call SaveToJson; the bulk re-apply
    /// paths set it so their many calls do not each rewrite the settings file.
    /// </summary>
    private bool ignoreValueChange;
    /// <summary>
    /// Model hash from the last tick; 0 means no tick has run yet, and a difference starts the
    /// save-old, load-new sequence in OnTick.
    /// </summary>
    private int previousPlayerModel;
    /// <summary>
    /// Previous-frame states; OnTick reapplies the whole look on the frame a respawn or the end of
    /// a parachute state is seen.
    /// </summary>
    private bool wasDead;
    private bool wasParachuting;
    /// <summary>
    /// Copy of componentData taken in OpenMenu: menu price labels compare against it,
    /// CloseMenu(true) restores it, and CheckForComponentChange marks pieces that differ from it as
    /// owned. It stays null until the menu is first opened.
    /// </summary>
    private Dictionary<string, ComponentData> componentsInitialized;
    private bool menuEnabled;
    /// <summary>
    /// Manage-outfits panel toggle; selectedOutfitName is the last outfit picked there and gets a
    /// green highlight.
    /// </summary>
    private bool isManageOutfitOpen;
    private string selectedOutfitName;
    /// <summary>
    /// Exit confirmation popup; set by the cancel control or the exit button and cleared by either
    /// popup button.
    /// </summary>
    private bool exitConfirmOpen;
    /// <summary>
    /// True when an outfit entry was hovered on the last frame, so RestorePreviewLook runs once
    /// when the hover ends.
    /// </summary>
    private bool outfitPreviewActive;

    /// <summary>
    /// Each entry is a full deep copy of m_previewSelections taken just before a preview edit that
    /// changes a value. Example: a piece at item 3, texture 2 stepped to item 4 pushes {3,2} and
    /// sets the item, then the texture reset pushes {4,2} and sets 0; one undo gives 4/2 and a
    /// second gives 3/2. CloseMenu empties the stack.
    /// </summary>
    private Stack<Dictionary<string, ComponentData>> m_undoStack = new Stack<Dictionary<string, ComponentData>>();

    /// <summary>
    /// Look being tried in the menu, keyed by category id; DrawRltMenu shows its values and
    /// GetTotalPrice compares it with componentData.
    /// </summary>
    private Dictionary<string, ComponentData> m_previewSelections = new Dictionary<string, ComponentData>();

    /// <summary>
    /// Camera target offsets keyed by a MenuCategory's FocusPoint; they are added to the player's
    /// position in world axes, not turned with the heading. A focus point without an entry falls
    /// back to zero in OpenMenu and UpdateCamera.
    /// </summary>
    private Dictionary<string, Vector3> m_cameraPointOffsets = new Dictionary<string, Vector3>
    {
        { qs.B(), new Vector3(0.06f, -0.04f, 0.6f) },
        { qs.aH(), new Vector3(0.04f, -0.02f, 0.1f) },
        { qs.ac(), new Vector3(0.04f, -0.04f, 0f) },
        { qs.ak(), new Vector3(0.04f, 0.04f, -0.6f) },
        { qs.al(), new Vector3(0.04f, 0.0f, -0.9f) },
        { qs.aK(), new Vector3(0.0f, 0.0f, 0.0f) },
        { qs.ai(), new Vector3(0.02f, -0.22f, 0.08f) }
    };

    /// <summary>
    /// Starting prices per category id; LoadPricing overwrites the entry for every mapping key, so
    /// only ids absent from componentMappings keep these values.
    /// </summary>
    private readonly Dictionary<string, int> componentPrices = new Dictionary<string, int>
    {
        { qs.ad(), 150 }, // Headgear
        { qs.ae(), 250 }, // Masks
        { qs.af(), 400 }, // Tops
        { qs.ag(), 200 },  // Undershirts
        { qs.aI(), 300 },  // Body Armor
        { qs.aj(), 300 }, // Jackets
        { qs.aL(), 300 }, // Accessory
        { qs.aM(), 200 }  // Decals / Emblems
    };

    /// <summary>
    /// Category id to (type, slot); a type equal to qs.aN() sends values to the ped's component
    /// slot and one equal to qs.am() to a prop slot. Filled only by LoadClothingMenuFromFile.
    /// </summary>
    private Dictionary<string, Tuple<string, int>> componentMappings = new Dictionary<string, Tuple<string, int>>();
    /// <summary>
    /// Weekday to category id to percent off; days with no value in the file are absent and give no
    /// discount.
    /// </summary>
    private Dictionary<DayOfWeek, Dictionary<string, int>> discountSchedule = new Dictionary<DayOfWeek, Dictionary<string, int>>();

    /// <summary>
    /// Owned (drawable, texture) pairs per slot number for the current model, loaded from and saved
    /// to sections named after the model hash; components use slots 0-11, props 0-9.
    /// </summary>
    private readonly Dictionary<int, HashSet<(int, int)>> ownedComponents = new Dictionary<int, HashSet<(int, int)>>();
    private readonly Dictionary<int, HashSet<(int, int)>> ownedProps = new Dictionary<int, HashSet<(int, int)>>();

    public class Outfit
    {
        public string Name;
        public Dictionary<int, (int, int)> Components = new Dictionary<int, (int, int)>();
        public Dictionary<int, (int, int)> Props = new Dictionary<int, (int, int)>();
    }


    /// <summary>
    /// Item and Texture are the live values; the Default pair is the fallback when no value is
    /// saved, and a DefaultItem of -1 also lets the menu step the item down to -1.
    /// </summary>
    public class ComponentData
    {
        public int Item { get; set; }
        public int Texture { get; set; }

        // Store the default state
        public int DefaultItem { get; set; }
        public int DefaultTexture { get; set; }
    }

    /// <summary>
    /// Committed look per category id; SaveToJson writes it and ApplyAllComponents puts it back on
    /// the ped.
    /// </summary>
    private Dictionary<string, ComponentData> componentData = new Dictionary<string, ComponentData>();
    /// <summary>
    /// One blip per entry of ClothConfig.Stores; OnTick sets their alpha every frame.
    /// </summary>
    private List<Blip> storeBlips = new List<Blip>();
    /// <summary>
    /// Index of the selected row; the arrow controls move it one step within 0 to count - 1, and a
    /// row click sets it directly.
    /// </summary>
    private int currentCategory;
    /// <summary>
    /// One menu row: DisplayName is drawn, Identifier is the category id used as key in the
    /// dictionaries above, and FocusPoint picks the camera offset.
    /// </summary>
    private class MenuCategory
    {
        public string DisplayName;
        public string Identifier;
        public string FocusPoint;

        public MenuCategory(string displayName, string identifier, string focusPoint)
        {
            DisplayName = displayName;
            Identifier = identifier;
            FocusPoint = focusPoint;
        }
    }

    /// <summary>
    /// Only the qs.aB() key is ever read; LoadClothingMenuFromFile clears or replaces its list in
    /// the constructor, so this initial list does not reach the menu.
    /// </summary>
    private Dictionary<string, List<MenuCategory>> clothingMenuData = new Dictionary<string, List<MenuCategory>>
{
    {
        qs.aB(), new List<MenuCategory>
        {
            new MenuCategory(qs.aD(), qs.ad(), qs.B()),
            new MenuCategory(qs.aE(),  qs.ae(), qs.ac()),
            new MenuCategory(qs.aF(),   qs.af(), qs.ac()),
            new MenuCategory(qs.aJ(),     qs.aj(), qs.aK()),
            new MenuCategory(qs.ak(), qs.aL(), qs.ak()),
            new MenuCategory(qs.al(),    qs.aM(), qs.al())
        }
    },
};

    /// <summary>
    /// Scroll position of the list in screen units; ScrollToCurrent snaps it to whole 0.12 rows and
    /// DrawRltMenu clamps it each frame.
    /// </summary>
    private float menuScrollOffset = 0f;
    /// <summary>
    /// Layout in screen fractions, the 0-1 units DRAW_RECT and text drawing take; the menu is 0.227
    /// wide and starts 0.01 from the left edge.
    /// </summary>
    const float MENU_X = 0.01f;
    const float MENU_TOP_MARGIN = 0.01f;
    const float MENU_WIDTH = 0.227f;
    const float HEADER_HEIGHT = 0.04f;
    const float FOOTER_HEIGHT = 0.07f;
    const float ROW_HEIGHT = 0.03f;
    const float MIN_MENU_USABLE = 0.03f;
    const float ROW_SPACING = 0.005f;

    /// <summary>
    /// LoadClothingMenuFromFile fills componentMappings, which LoadPricing and LoadAllOutfits
    /// iterate, so it runs first. InitializeDefaultComponents then replaces the entries for its
    /// eight ids with fresh defaults, and LoadOwnedItems reads the current model's purchases, which
    /// SaveOwnedItems writes straight back, creating the directory if needed. The saved look is put
    /// on the ped only when the starting model passes IsMaleModel.
    /// </summary>
    public ClothShop()
    {
        Tick += OnTick;
        KeyDown += OnKeyDown;
        Aborted += OnAborted;

        LoadClothingMenuFromFile();
        InitializeDefaultComponents();
        LoadPricing();
        LoadDiscountsFromFile();
        LoadAllOutfits();
        CreateStoreBlips();
        LoadOwnedItems();
        SaveOwnedItems();

        if (IsMaleModel(Game.Player.Character))
        {
            PerformInitialChecks();
            RestoreOutfit();
        }
    }

    /// <summary>
    /// Writes the committed look and the ped's current slots, then the owned items, when the script
    /// stops.
    /// </summary>
    private void OnAborted(object sender, EventArgs e)
    {
        SaveToJson();
        SaveOwnedItems();
    }

    /// <summary>
    /// Both keys are the model hash as decimal text, e.g. a hash of 12345 gives "12345"; saved
    /// looks, outfits and owned items use it to keep each model apart.
    /// </summary>
    private string GetCurrentCharacterKey()
    {
        return Game.Player.Character.Model.Hash.ToString();
    }

    private string GetPedKey()
    {
        return Game.Player.Character.Model.Hash.ToString();
    }

    /// <summary>
    /// Puts every committed piece back on the ped without file writes. The earlier
    /// ignoreValueChange is restored rather than cleared, so a caller that had it set keeps it set.
    /// With the menu closed each ApplyComponent call writes the same value back into componentData
    /// and sends the full item/texture pair.
    /// </summary>
    private void ApplyAllComponents()
    {
        bool previousState = ignoreValueChange;
        ignoreValueChange = true;

        foreach (var kvp in componentData)
        {
            ApplyComponent(kvp.Key, qs.H(), kvp.Value.Item);
            ApplyComponent(kvp.Key, qs.h(), kvp.Value.Texture);
        }

        ignoreValueChange = previousState   ;
    }

    private void RestoreOutfit()
    {
        ApplyAllComponents();
    }

    /// <summary>
    /// True only for two model hashes; this gates the startup restore, SaveToJson, and the
    /// model-change, respawn and sync handling in OnTick. A null or missing ped gives false.
    /// </summary>
    bool IsMaleModel(Ped ped)
    {
        if (ped == null || !ped.Exists()) return false;

        int model = ped.Model.Hash;
        return model == Game.GenerateHash(qs.I()) || model == Game.GenerateHash(qs.i());
    }

    /// <summary>
    /// Category id to slot number, read only by IsOwned and MarkOwned; the table is fixed and
    /// separate from componentMappings read from the file. For an id in neither this table nor
    /// propSlots, MarkOwned does nothing and IsOwned is false for any item of 0 or more, so
    /// GetTotalPrice charges every change to it that has a price.
    /// </summary>
    private static readonly Dictionary<string, int> componentSlots = new Dictionary<string, int>
{
    { qs.ae(),8 }, // Masks
    { qs.af(), 11 }, // Top
    { qs.ag(), 3 }, // Undershirt
    { qs.aI(), 5 }, // Body Armor
    { qs.aj(), 7 }, // Jacket
    { qs.aL(), 4 }, // Accessory
    { qs.aM(), 6 }, // Decals / Emblems
};
    /// <summary>
    /// The only prop tracked for ownership: qs.ad() in prop slot 0.
    /// </summary>
    private static readonly Dictionary<string, int> propSlots = new Dictionary<string, int>
{
    { qs.ad() , 0}
};

    /// <summary>
    /// A null or missing ped counts as no match.
    /// </summary>
    bool IsAdultMale(Ped ped)
    {
        if (ped == null || !ped.Exists()) return false;

        int model = ped.Model.Hash;
        return model == PoliceModelHash || model == GangsterModelHash || model == MilitaryModelHash; // Police, gangster or army
    }

    private bool CanApplyComponent(string categoryId)
    {
        return true;
    }

    /// <summary>
    /// Calls a native by raw hash with the player and true and returns its bool; OnTick only acts
    /// on the change from true to false.
    /// </summary>
    private bool IsPlayerParachuting()
    {
        return Function.Call<bool>((Hash)0x388A47C51ABDAC8E, Game.Player, true);
    }

    void OnKeyDown(object sender, KeyEventArgs e)
    {
    }

    /// <summary>
    /// Opens the on-screen keyboard and loops on Script.Yield until its status turns non-zero, so
    /// the calling tick, and the menu drawing in it, waits until the keyboard closes. A status of 1
    /// returns the typed text; any other non-zero status returns null, which callers treat as no
    /// input.
    /// </summary>
    string ShowTextInput(string title, string initialText = "", int maxLength = 20)
    {
        Function.Call(Hash.DISPLAY_ONSCREEN_KEYBOARD, 1, qs.ar(), qs.M(), initialText, qs.M(), qs.M(), qs.M(), maxLength);
        while (Function.Call<int>(Hash.UPDATE_ONSCREEN_KEYBOARD) == 0) // Wait until something is happening on kb
        {
            Script.Yield();
        }
        if (Function.Call<int>(Hash.UPDATE_ONSCREEN_KEYBOARD) == 1)
            return Function.Call<string>(Hash.GET_ONSCREEN_KEYBOARD_RESULT);
        return null;
    }

    /// <summary>
    /// Defaults for eight category ids, replacing any entries made earlier. qs.ae() starts at item
    /// 1 and qs.ad() at -1, which lets the menu go down to -1 and makes ApplyComponent clear that
    /// prop; qs.aM() starts at 0 but falls back to 1 when no saved value exists.
    /// </summary>
    private void InitializeDefaultComponents()
    {
        componentData[qs.ae()] = new ComponentData { Item = 1, Texture = 0, DefaultItem = 1, DefaultTexture = 0 };
        componentData[qs.af()] = new ComponentData { Item = 0, Texture = 0, DefaultItem = 0, DefaultTexture = 0 };
        componentData[qs.ag()] = new ComponentData { Item = 0, Texture = 0, DefaultItem = 0, DefaultTexture = 0 };
        componentData[qs.aI()] = new ComponentData { Item = 0, Texture = 0, DefaultItem = 0, DefaultTexture = 0 };
        componentData[qs.aL()] = new ComponentData { Item = 0, Texture = 0, DefaultItem = 0, DefaultTexture = 0 };
        componentData[qs.aM()] = new ComponentData { Item = 0, Texture = 0, DefaultItem = 1, DefaultTexture = 0 };
        componentData[qs.aj()] = new ComponentData { Item = 0, Texture = 0, DefaultItem = 0, DefaultTexture = 0 };
        componentData[qs.ad()] = new ComponentData { Item = -1, Texture = 0, DefaultItem = -1, DefaultTexture = 0 };
    }

    /// <summary>
    /// Each store gets a short-range clothes blip at 0.7 scale, and its DiscountPercent is reset to
    /// 0; the discounts in this class come from discountSchedule instead.
    /// </summary>
    private void CreateStoreBlips()
    {
        foreach (ClothConfig.Store store in ClothConfig.Stores)
        {
            Blip blip = World.CreateBlip(store.Coords);
            blip.IsShortRange = true;
            blip.Sprite = BlipSprite.Clothes;
            blip.Scale = 0.7f;
            blip.Name = qs.aS();
            store.DiscountPercent = 0;
            storeBlips.Add(blip);
        }
    }

    /// <summary>
    /// Rebuilds the menu rows and componentMappings from up to 50 settings values; each is
    /// comma-separated as id, display name, type, slot and an optional focus point. Example:
    /// "X,A,T,0" adds a row labelled A mapped to (T, 0) with focus qs.ac(). Values with fewer than
    /// four parts or a non-numeric slot are skipped; a repeated id overwrites its mapping but adds
    /// a second row. It ends with InitializeComponentData so every mapped id has data.
    /// </summary>
    private void LoadClothingMenuFromFile()
{
    ScriptSettings settings = ScriptSettings.Load(DataDir);

    if (!clothingMenuData.ContainsKey(qs.aB()))
    {
        clothingMenuData[qs.aB()] = new List<MenuCategory>();
    }
    else
    {
        clothingMenuData[qs.aB()].Clear();
    }

    componentMappings.Clear();


    // The range is fixed, so a 51st value is never read, and gaps in numbering are skipped rather
    // than ending the scan.
    for (int i = 1; i <= 50; i++)
    {
        string value = settings.GetValue(qs.ab(), string.Format(qs.aC(), i), qs.M());

        if (string.IsNullOrWhiteSpace(value))
            continue;

        string[] parts = value.Split(',');
        if (parts.Length < 4) continue;

        string mappingKey = parts[0].Trim();
        string displayName = parts[1].Trim();
        string typeName = parts[2].Trim();

        if (!int.TryParse(parts[3].Trim(), out int mappingIndex))
            continue;

        componentMappings[mappingKey] = Tuple.Create(typeName, mappingIndex);

        string focusPoint = parts.Length >= 5 ? parts[4].Trim() : qs.ac();

        clothingMenuData[qs.aB()].Add(
            new MenuCategory(
                displayName: displayName,
                identifier: mappingKey,
                focusPoint: focusPoint
            ));
    }

    // The built-in rows and mappings are used only when no row was read; if the file gives any
    // rows, only its mappings exist, and ApplyComponent ignores ids it leaves out.
    if (clothingMenuData[qs.aB()].Count == 0)
    {
        clothingMenuData[qs.aB()] = new List<MenuCategory>
        {
            new MenuCategory(qs.aD(),  qs.ad(), qs.B()),
            new MenuCategory(qs.aE(),   qs.ae(),qs.ac()),
            new MenuCategory(qs.aF(),    qs.af(),qs.ac()),
            new MenuCategory(qs.aG(),   qs.ag(),qs.aH()),
            new MenuCategory(qs.ah(),    qs.aI(),qs.ai()),
            new MenuCategory(qs.aJ(),      qs.aj(),qs.aK()),
            new MenuCategory(qs.ak(), qs.aL(),qs.ak()),
            new MenuCategory(qs.al(),    qs.aM(), qs.al())
        };

        // fallback mappings only if the file has no entries
        componentMappings[qs.ad()] = Tuple.Create(qs.am(), 0);
        componentMappings[qs.ae()] = Tuple.Create(qs.aN(), 8);
        componentMappings[qs.af()] = Tuple.Create(qs.aN(), 11);
        componentMappings[qs.ag()] = Tuple.Create(qs.aN(), 3);
        componentMappings[qs.aI()] = Tuple.Create(qs.aN(), 5);
        componentMappings[qs.aj()] = Tuple.Create(qs.aN(), 7);
        componentMappings[qs.aL()] = Tuple.Create(qs.aN(), 4);
        componentMappings[qs.aM()] = Tuple.Create(qs.aN(), 6);
    }
    InitializeComponentData();

}
    /// <summary>
    /// Reads one value per weekday, keyed by the enum name such as "Monday", as "id:percent" pairs
    /// joined by commas. Example: "X:20, Y:10" gives X 20 and Y 10; ids are trimmed, and
    /// int.TryParse accepts the space before 10. Pairs without exactly one colon or with a
    /// non-number are dropped, and a later pair with the same id wins.
    /// </summary>
    private void LoadDiscountsFromFile()
    {
        ScriptSettings settings = ScriptSettings.Load(DataDir);
        discountSchedule.Clear();

        DayOfWeek[] days = (DayOfWeek[])Enum.GetValues(typeof(DayOfWeek));

        foreach (DayOfWeek day in days)
        {
            string value = settings.GetValue(qs.an(), day.ToString(), qs.M());

            if (!string.IsNullOrWhiteSpace(value))
            {
                var dayDiscounts = new Dictionary<string, int>();

                var entries = value.Split(',');
                foreach (var entry in entries)
                {
                    var splitEntry = entry.Split(':');
                    if (splitEntry.Length == 2 && int.TryParse(splitEntry[1], out int percentage))
                    {
                        dayDiscounts[splitEntry[0].Trim()] = percentage;
                    }
                }
                discountSchedule[day] = dayDiscounts;
            }
        }
    }

    private DayOfWeek GetCurrentGameDay()
    {
        // Game day comes from the in-game clock's day of the week, with 0 mapped to Sunday by
        // the DayOfWeek enum. Example: 2 is Tuesday.
        int totalDaysPlayed = Function.Call<int>(Hash.GET_CLOCK_DAY_OF_WEEK);
        return (DayOfWeek)(totalDaysPlayed % 7);
    }

    /// <summary>
    /// Percent off for the category on today's in-game weekday, or 0 when the day or the id has no
    /// entry.
    /// </summary>
    private int GetDiscountForCategory(string categoryIdentifier)
    {
        DayOfWeek today = GetCurrentGameDay();

        if (discountSchedule.TryGetValue(today, out var daySchedule))
        {
            if (daySchedule.TryGetValue(categoryIdentifier, out int discount))
            {
                return discount;
            }
        }
        return 0; // Default no discount
    }

    /// <summary>
    /// Reads a price for every mapped id with 100 as the default, so a category the file gives no
    /// price costs 100 rather than its starting value in componentPrices.
    /// </summary>
    private void LoadPricing()
    {
        ScriptSettings settings = ScriptSettings.Load(DataDir);
        foreach (string identifier in componentMappings.Keys)
        {
            int defaultPrice = 100;

            int loadedPrice = settings.GetValue(qs.A(), identifier, defaultPrice);

            componentPrices[identifier] = loadedPrice;

        }
    }

    /// <summary>
    /// Replaces the owned sets with those stored for the current model, reading component slots
    /// 0-11 and prop slots 0-9. Entries with a negative item are dropped, matching IsOwned, where a
    /// negative item always counts as owned. Any exception is swallowed, leaving whatever was read
    /// up to that point.
    /// </summary>
    private void LoadOwnedItems()
    {
        try
        {
            ownedComponents.Clear();
            ownedProps.Clear();

            ScriptSettings settings = ScriptSettings.Load(qs.aO());
            string componentSection = qs.ao() + GetPedKey();
            string propSection = qs.aP() + GetPedKey();

            for (int slot = 0; slot < 12; slot++)
            {
                string value = settings.GetValue(componentSection, string.Format(qs.ap(), slot), null);
                if (string.IsNullOrWhiteSpace(value))
                    continue;

                foreach (var entry in ParseOwnedEntries(value))
                {
                    if (entry.Item1 < 0)
                        continue;

                    if (!ownedComponents.ContainsKey(slot))
                        ownedComponents[slot] = new HashSet<(int, int)>();
                    ownedComponents[slot].Add(entry);
                }
            }

            for (int slot = 0; slot < 10; slot++)
            {
                string value = settings.GetValue(propSection, string.Format(qs.aQ(), slot), null);
                if (string.IsNullOrWhiteSpace(value))
                    continue;

                foreach (var entry in ParseOwnedEntries(value))
                {
                    if (entry.Item1 < 0)
                        continue;

                    if (!ownedProps.ContainsKey(slot))
                        ownedProps[slot] = new HashSet<(int, int)>();
                    ownedProps[slot].Add(entry);
                }
            }
        }
        catch
        {
        }
    }

    /// <summary>
    /// Writes the owned sets to the sections of the model current at the time of the call, creating
    /// the file's directory first. Pairs are sorted by item then texture, so the same set always
    /// produces the same text. A slot with no owned pairs is not written, so any older value
    /// already in the file for it stays. Errors are swallowed.
    /// </summary>
    private void SaveOwnedItems()
    {
        try
        {
            string directory = Path.GetDirectoryName(qs.aO());
            if (!string.IsNullOrEmpty(directory))
            {
                Directory.CreateDirectory(directory);
            }

            ScriptSettings settings = ScriptSettings.Load(qs.aO());
            string componentSection = qs.ao() + GetPedKey();
            string propSection = qs.aP() + GetPedKey();

            for (int slot = 0; slot < 12; slot++)
            {
                HashSet<(int, int)> owned;
                if (ownedComponents.TryGetValue(slot, out owned) && owned.Count > 0)
                {
                    string joined = string.Join(qs.aq(), owned.OrderBy(t => t.Item1).ThenBy(t => t.Item2).Select(t => string.Format(qs.PD(), t.Item1, t.Item2)));
                    settings.SetValue(componentSection, string.Format(qs.ap(), slot), joined);
                }
            }

            for (int slot = 0; slot < 10; slot++)
            {
                HashSet<(int, int)> owned;
                if (ownedProps.TryGetValue(slot, out owned) && owned.Count > 0)
                {
                    string joined = string.Join(qs.aq(), owned.OrderBy(t => t.Item1).ThenBy(t => t.Item2).Select(t => string.Format(qs.PD(), t.Item1, t.Item2)));
                    settings.SetValue(propSection, string.Format(qs.aQ(), slot), joined);
                }
            }

            settings.Save();
        }
        catch
        {
        }
    }

    /// <summary>
    /// Lazily yields (item, texture) from text of ';'-separated "item,texture" pairs; empty pieces
    /// and malformed pairs are skipped. Example: "3,0;5,1;;x" yields (3,0) and (5,1).
    /// </summary>
    private IEnumerable<(int, int)> ParseOwnedEntries(string value)
    {
        foreach (string entry in value.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
        {
            string[] parts = entry.Split(',');
            int item, texture;
            if (parts.Length == 2 && int.TryParse(parts[0], out item) && int.TryParse(parts[1], out texture))
            {
                yield return (item, texture);
            }
        }
    }

    /// <summary>
    /// A negative item always counts as owned and so costs nothing. Otherwise the id is looked up
    /// as a component slot first, then as a prop slot; ids in neither table are never owned.
    /// </summary>
    private bool IsOwned(string categoryId, int item, int texture)
    {
        if (item < 0)
            return true;

        int slot;
        HashSet<(int, int)> owned;
        if (componentSlots.TryGetValue(categoryId, out slot))
        {
            return ownedComponents.TryGetValue(slot, out owned) && owned.Contains((item, texture));
        }

        return propSlots.TryGetValue(categoryId, out slot) && ownedProps.TryGetValue(slot, out owned) && owned.Contains((item, texture));
    }

    /// <summary>
    /// Negative items are not stored, matching IsOwned; ids in neither slot table are ignored.
    /// </summary>
    private void MarkOwned(string categoryId, int item, int texture)
    {
        if (item < 0)
            return;

        int slot;
        if (componentSlots.TryGetValue(categoryId, out slot))
        {
            if (!ownedComponents.ContainsKey(slot))
                ownedComponents[slot] = new HashSet<(int, int)>();
            ownedComponents[slot].Add((item, texture));
            return;
        }

        if (propSlots.TryGetValue(categoryId, out slot))
        {
            if (!ownedProps.ContainsKey(slot))
                ownedProps[slot] = new HashSet<(int, int)>();
            ownedProps[slot].Add((item, texture));
        }
    }

    /// <summary>
    /// Single path for changing one field of one category: field equal to qs.H() sets Item, qs.h()
    /// sets Texture. With the menu open it edits m_previewSelections, returning before any undo
    /// push or native call when the value is unchanged; with the menu closed it edits componentData
    /// and saves unless ignoreValueChange is set. It then sends the edited dictionary's item and
    /// texture to the ped. Ids without a mapping are ignored entirely.
    /// </summary>
    private void ApplyComponent(string categoryId, string field, int value)
    {
        Tuple<string, int> mapping;
        if (!componentMappings.TryGetValue(categoryId, out mapping))
            return;

        if (m_pedEnabled)
        {
            if (!m_previewSelections.ContainsKey(categoryId))
            {
                m_previewSelections[categoryId] = new ComponentData { Item = 0, Texture = 0, DefaultItem = 0, DefaultTexture = 0 };
            }

            if (field == qs.H() && m_previewSelections[categoryId].Item == value)
                return;
            if (field == qs.h() && m_previewSelections[categoryId].Texture == value)
                return;

            // The copy is deep, with new ComponentData objects, so later edits to the live preview
            // cannot change a stored snapshot.
            m_undoStack.Push(m_previewSelections.ToDictionary(
                entry => entry.Key,
                entry => new ComponentData { Item = entry.Value.Item, Texture = entry.Value.Texture, DefaultItem = entry.Value.DefaultItem, DefaultTexture = entry.Value.DefaultTexture }
            ));

            if (field == qs.H())
                m_previewSelections[categoryId].Item = value;
            else if (field == qs.h())
                m_previewSelections[categoryId].Texture = value;
        }
        else
        {
            if (!componentData.ContainsKey(categoryId))
            {
                componentData[categoryId] = new ComponentData { Item = 0, Texture = 0, DefaultItem = 0, DefaultTexture = 0 };
            }

            if (field == qs.H())
                componentData[categoryId].Item = value;
            else if (field == qs.h())
                componentData[categoryId].Texture = value;

            // Each committed change rewrites the settings file, including every slot read back
            // from the ped; bulk paths set ignoreValueChange to avoid one write per call.
            if (!ignoreValueChange)
            {
                ignoreValueChange = true;
                SaveToJson();
                ignoreValueChange = false;
            }
        }

        if (!CanApplyComponent(categoryId))
            return;

        string type = mapping.Item1;
        int slot = mapping.Item2;
        int ped = Game.Player.Character.Handle;
        // Both values come from the dictionary, so a texture call also resends the current item
        // and an item call the current texture.
        int item = m_pedEnabled ? m_previewSelections[categoryId].Item : componentData[categoryId].Item;
        int texture = m_pedEnabled ? m_previewSelections[categoryId].Texture : componentData[categoryId].Texture;

        // Components go through SET_PED_COMPONENT_VARIATION with palette 0; for props a negative
        // item clears the slot instead. A type matching neither string changes only the data.
        if (type == qs.aN())
        {
            Function.Call(Hash.SET_PED_COMPONENT_VARIATION, ped, slot, item, texture, 0);
            return;
        }

        if (type == qs.am())
        {
            if (item < 0)
            {
                Function.Call(Hash.CLEAR_PED_PROP, ped, slot);
                return;
            }
            Function.Call(Hash.SET_PED_PROP_INDEX, ped, slot, item, texture, true);
        }
    }

    /// <summary>
    /// Per-frame driver, in this order: blip visibility, early exits for the three excluded models
    /// and for missions, outfit reload, model-change, respawn and sync handling for male models,
    /// store proximity with menu open and close, menu drawing and input while open, and the camera
    /// last.
    /// </summary>
    void OnTick(object sender, EventArgs e)
    {
        Ped player = Game.Player.Character;
        if (player == null || !player.Exists())
            return;

        bool hiddenModel = IsAdultMale(player);

        // Alpha 0 hides the blips for the excluded models; 255 shows them.
        foreach (Blip blip in storeBlips)
        {
            int hide = hiddenModel ? 0 : 255;

            Function.Call(Hash.SET_BLIP_ALPHA, blip.Handle, hide);
        }
        if (hiddenModel)
            return;



        // During a mission the rest of the frame is skipped, menu drawing and camera update
        // included.
        if (Game.MissionFlag)
        {
            return;
        }



        // Rebuilds ClothConfig.Outfits from the settings file every frame, for the current model.
        LoadAllOutfits();

        // Check if player model changed
        if (previousPlayerModel == 0)
        {
            // Seeds the tracker on the first tick so startup is not taken as a model change.
            previousPlayerModel = player.Model.Hash;
        }

        if (IsMaleModel(player))
        {
            // On a model switch an open menu is closed with its changes reverted, the committed
            // look is written under the old hash, the new model's look and owned items are loaded,
            // and the tracker moves on.
            if (player.Model.Hash != previousPlayerModel)
            {
                if (menuEnabled || m_pedEnabled)
                {
                    CloseMenu(true);
                }

                string oldName = previousPlayerModel.ToString();
                // By now the player is the new model, so SaveToJson(oldName) sees the hash
                // mismatch and writes only the category values, not the ped's slots.
                SaveToJson(oldName);

                string newName = player.Model.Hash.ToString();
                LoadJsonForPed(newName);
                LoadOwnedItems();

                previousPlayerModel = player.Model.Hash;
                LoadAllOutfits();

            }

            bool isDead = player.IsDead;

            // A dead-to-alive change is a respawn; the whole committed look goes back on the ped.
            if (wasDead && !isDead)
            {
                ApplyAllComponents();
            }

            wasDead = isDead;

            bool isParachuting = IsPlayerParachuting();
            if (wasParachuting && !isParachuting && !player.IsDead)
            {
                ApplyAllComponents();
            }
            wasParachuting = isParachuting;

            // Outside the menu, slots 11 and 3 of the ped, the slots the built-in mapping gives
            // qs.af() and qs.ag(), are compared with the committed values for those ids. If either
            // differs, the ped's values are taken into componentData and saved, so a change made
            // elsewhere becomes the committed look. Example: committed 4/0 for slot 11 and the ped
            // showing 15/2 makes componentData 15/2.
            if (!m_pedEnabled && !isDead)
            {
                int pedHandle = player.Handle;
                int currentPackDraw = Function.Call<int>(Hash.GET_PED_DRAWABLE_VARIATION, pedHandle, 11);
                int currentPackTex = Function.Call<int>(Hash.GET_PED_TEXTURE_VARIATION, pedHandle, 11);
                int currentVestDraw = Function.Call<int>(Hash.GET_PED_DRAWABLE_VARIATION, pedHandle, 3);
                int currentVestTex = Function.Call<int>(Hash.GET_PED_TEXTURE_VARIATION, pedHandle, 3);

                int expectedPackDraw = componentData.ContainsKey(qs.af()) ? componentData[qs.af()].Item : currentPackDraw;
                int expectedPackTex = componentData.ContainsKey(qs.af()) ? componentData[qs.af()].Texture : currentPackTex;
                int expectedVestDraw = componentData.ContainsKey(qs.ag()) ? componentData[qs.ag()].Item : currentVestDraw;
                int expectedVestTex = componentData.ContainsKey(qs.ag()) ? componentData[qs.ag()].Texture : currentVestTex;

                bool expectedBackChanged = (currentPackDraw != expectedPackDraw || currentPackTex != expectedPackTex);
                bool expectedVestChanged = (currentVestDraw != expectedVestDraw || currentVestTex != expectedVestTex);

                if (expectedBackChanged || expectedVestChanged)
                {
                    if (componentData.ContainsKey(qs.af()))
                    {
                        componentData[qs.af()].Item = currentPackDraw;
                        componentData[qs.af()].Texture = currentPackTex;
                    }

                    if (componentData.ContainsKey(qs.ag()))
                    {
                        componentData[qs.ag()].Item = currentVestDraw;
                        componentData[qs.ag()].Texture = currentVestTex;
                    }

                    SaveToJson();
                }
            }
        }

        else
        {
            // For other models the trackers still follow the ped, so a later switch back to a male
            // model is handled as a model change on that tick.
            previousPlayerModel = player.Model.Hash;
            wasDead = player.IsDead;
            wasParachuting = IsPlayerParachuting();
        }

        {
            // Each store draws a faint marker within 35 units and offers the menu within 1.5
            // units, where the context control opens it.
            Vector3 playerPos = player.Position;
            bool atAnyStore = false;

            // Check for stores
            foreach (var store in ClothConfig.Stores)
            {
                float dist = playerPos.DistanceTo(store.Coords);

                // Draw minimum marker
                if (dist < 35.0f && !hiddenModel)
                {
                    World.DrawMarker(MarkerType.VerticalCylinder, store.Coords, Vector3.Zero, Vector3.Zero, new Vector3(3.0f, 3.0f, 1.0f), System.Drawing.Color.FromArgb(50, 255, 255, 255));
                }

                if (dist < 1.5f && !hiddenModel) // Trigger radius
                {
                    atAnyStore = true;
                    if (!menuEnabled)
                    {
                        UI.ShowHelpMessage(qs.@as());

                        if (Game.IsControlJustPressed(0, GTA.Control.Context)) // E key
                        {
                            OpenMenu();
                        }
                    }
                }
            }

            // Leaving every trigger radius with the menu open closes it and reverts the unpaid
            // changes.
            if (menuEnabled && !atAnyStore)
            {
                CloseMenu(true); // close menu
            }
        }

        if (menuEnabled)
        {
            // All controls are disabled for the frame and only looking and frontend up/down are
            // enabled again, so the ped cannot move or act while shopping.
            Function.Call(Hash.HIDE_HUD_AND_RADAR_THIS_FRAME);
            Function.Call(Hash.DISABLE_ALL_CONTROL_ACTIONS, 0);
            Game.EnableControlThisFrame(0, GTA.Control.LookLeftRight);
            Game.EnableControlThisFrame(0, GTA.Control.LookUpDown);
            Function.Call(Hash._SHOW_CURSOR_THIS_FRAME);

            // Give the cursor controls to the menu only
            Function.Call((Hash)0xEDE476E5EE29EDB1, 2, (int)GTA.Control.CursorX);
            Function.Call((Hash)0xEDE476E5EE29EDB1, 2, (int)GTA.Control.CursorY);
            Function.Call((Hash)0xEDE476E5EE29EDB1, 2, (int)GTA.Control.CursorScrollUp);
            Function.Call((Hash)0xEDE476E5EE29EDB1, 2, (int)GTA.Control.CursorScrollDown);

            // Cursor position in 0-1 screen fractions, the units of the menu layout, so it is
            // compared with rectangles directly.
            float leftValue = Function.Call<float>(Hash.GET_CONTROL_NORMAL, 2, (int)GTA.Control.CursorX);
            float topValue = Function.Call<float>(Hash.GET_CONTROL_NORMAL, 2, (int)GTA.Control.CursorY);

            Game.EnableControlThisFrame(0, GTA.Control.FrontendUp);
            Game.EnableControlThisFrame(0, GTA.Control.FrontendDown);

            List<MenuCategory> currentMenu = clothingMenuData[qs.aB()];
            int totalCategories = currentMenu.Count;
            // Previous Category
            if (Game.IsControlJustReleased(0, GTA.Control.FrontendUp))
            {
                // Clamped, not wrapped: moving up from the first row stays on it.
                currentCategory = Math.Max(0, currentCategory - 1);
                ScrollToCurrent();
                OnCategoryChanged(currentMenu[currentCategory].FocusPoint);
            }

            // Next Category
            if (Game.IsControlJustReleased(0, GTA.Control.FrontendDown))
            {
                // Limit is Total - 1
                currentCategory = Math.Min(totalCategories - 1, currentCategory + 1);
                // ScrollToCurrent keeps the new row in view and OnCategoryChanged retargets the
                // camera.
                ScrollToCurrent();
                OnCategoryChanged(currentMenu[currentCategory].FocusPoint);
            }
            // Computed before drawing so the header text and the checkout button use the same
            // number this frame.
            int total = GetTotalPrice();

            DrawRltMenu(leftValue, topValue, total);

            // The confirmation is drawn to the right of the menu, in the same area as the payment
            // popup and the manage panel.
            if (Game.IsControlJustPressed(0, GTA.Control.PhoneCancel) && !exitConfirmOpen)
            {
                exitConfirmOpen = true;
            }

            if (exitConfirmOpen)
            {
                float menuX = MENU_X + MENU_WIDTH + 0.01f;
                float menuY = 0.01f;
                float menuWidth = 0.2f;
                float menuHeight = 0.1f;

                // Background
                Function.Call(Hash.DRAW_RECT, menuX + (menuWidth / 2), menuY + (menuHeight / 2), menuWidth, menuHeight, 0, 0, 0, 220);

                // Title
                DrawText(qs.j(), menuX + (menuWidth / 2), menuY + 0.01f, 0.35f, 255, 255, 255, 255, true);

                // Yes closes with revert through OnExitConfirmed; No only hides the popup.
                DrawMenuButton(qs.K(), menuX, menuY + 0.05f, menuWidth / 2 - 0.005f, 0.04f, leftValue, topValue, OnExitConfirmed);
                DrawMenuButton(qs.k(), menuX + menuWidth / 2 + 0.005f, menuY + 0.05f, menuWidth / 2 - 0.005f, 0.04f, leftValue, topValue, OnExitCancelled);
            }
        }

        // Runs after the menu, so a close made this frame is seen: the flag is then false and the
        // camera gone.
        if (m_pedEnabled)
        {
            UpdateCamera();
        }
    }

    /// <summary>
    /// Brings the selected 0.12-high row into view, clamps the offset, then snaps it down to a
    /// whole row. Example with 8 rows: content 0.96, visible 0.8 - 0.04 = 0.76; selecting row 7
    /// gives a bottom of 0.96, so the offset becomes 0.20, within the 0.20 maximum, and the snap
    /// turns it into 0.12.
    /// </summary>
    private void ScrollToCurrent()
    {
        float rowHeight = 0.12f;
        float contentHeight = clothingMenuData[qs.aB()].Count * rowHeight;
        float visibleHeight = GetMenuHeight() - HEADER_HEIGHT;
        float rowTop = currentCategory * rowHeight;
        float rowBottom = rowTop + rowHeight;

        if (rowTop < menuScrollOffset)
        {
            menuScrollOffset = rowTop;
        }
        else if (rowBottom > menuScrollOffset + visibleHeight)
        {
            menuScrollOffset = rowBottom - visibleHeight;
        }

        float maxScroll = Math.Max(0f, contentHeight - visibleHeight);
        menuScrollOffset = Math.Max(0f, Math.Min(menuScrollOffset, maxScroll));
        menuScrollOffset = (float)Math.Floor(menuScrollOffset / rowHeight) * rowHeight;
    }

    /// <summary>
    /// List plus header height, capped at 0.8: 3 rows give 0.36 + 0.04 = 0.40, 8 rows give 1.00 and
    /// so 0.8.
    /// </summary>
    private float GetMenuHeight()
    {
        int count = clothingMenuData[qs.aB()].Count;
        float rowHeight = 0.12f;
        return Math.Min(count * rowHeight + HEADER_HEIGHT, 0.8f);
    }

    /// <summary>
    /// Adds entries for mapped ids that lack them: a zero entry in componentData and a copy of the
    /// committed entry in m_previewSelections. Existing entries are left as they are.
    /// </summary>
    private void InitializeComponentData()
    {
        foreach (var id in componentMappings.Keys)
        {
            if (!componentData.ContainsKey(id))
            {
                componentData[id] = new ComponentData { Item = 0, Texture = 0, DefaultItem = 0, DefaultTexture = 0 };
            }

            if (!m_previewSelections.ContainsKey(id))
            {
                m_previewSelections[id] = new ComponentData { Item = componentData[id].Item, Texture = componentData[id].Texture, DefaultItem = componentData[id].DefaultItem, DefaultTexture = componentData[id].DefaultTexture };
            }
        }
    }

    /// <summary>
    /// Draws the whole menu for one frame and handles its clicks in the same pass, so a click
    /// changes values that later rows in the same frame show. Each row has its name with a price
    /// for changed pieces, item and texture counters, and previous/value/next controls for both;
    /// buttons and popups follow, and the manage panel comes last and returns early when this model
    /// has no outfits.
    /// </summary>
    private void DrawRltMenu(float mouseX, float mouseY, int total)
    {
        string headerName = qs.aT();
        float menuHeight = GetMenuHeight();
        float listHeight = menuHeight - HEADER_HEIGHT;
        float listTop = MENU_TOP_MARGIN + HEADER_HEIGHT;

        // List background
        Function.Call(Hash.DRAW_RECT, 0.1235f, listTop + listHeight / 2, MENU_WIDTH, listHeight, 68, 68, 68, 180);

        List<MenuCategory> categories = clothingMenuData[qs.aB()];
        int count = categories.Count;
        float rowHeight = 0.12f;
        float contentHeight = count * rowHeight;
        bool needsScroll = contentHeight > listHeight;
        // With content shorter than the list the upper bound is negative, and the outer Max brings
        // the offset to 0.
        menuScrollOffset = Math.Max(0f, Math.Min(menuScrollOffset, contentHeight - listHeight));
        float startY = listTop - menuScrollOffset;

        int ped = Game.Player.Character.Handle;
        float subRowHeight = rowHeight / 3;
        float padding = ROW_SPACING;
        float controlsLift = 0.013f;

        // Running total
        DrawText(string.Format(qs.l(), total), 0.132f, 0.017f, 0.33f, 255, 255, 255, 255, false);

        for (int i = 0; i < count; i++)
        {
            // Rows wholly above the list or below the menu are skipped; partly visible rows are
            // drawn, and the header drawn after the loop covers the part above the list.
            float rowY = startY + i * rowHeight;
            if (rowY + rowHeight <= listTop || rowY >= MENU_TOP_MARGIN + menuHeight)
                continue;

            MenuCategory category = categories[i];
            string id = category.Identifier;
            bool isSelected = i == currentCategory;

            Function.Call(Hash.DRAW_RECT, 0.1235f, rowY + rowHeight / 2, MENU_WIDTH, rowHeight, 0, 0, 0, 180);

            bool rowHovered = mouseX > MENU_X && mouseX < MENU_X + MENU_WIDTH && mouseY > rowY && mouseY < rowY + rowHeight;
            if (rowHovered)
            {
                Function.Call(Hash.DRAW_RECT, 0.1235f, rowY + rowHeight / 2, MENU_WIDTH, rowHeight, 255, 255, 255, 30);
            }
            if (isSelected)
            {
                Function.Call(Hash.DRAW_RECT, 0.1235f, rowY + rowHeight / 2, MENU_WIDTH, rowHeight, 255, 255, 255, 50);
            }

            // A click anywhere on a row selects it; the same click also reaches whichever control
            // of that row is under the cursor.
            if (rowHovered && Game.IsControlJustPressed(2, GTA.Control.CursorAccept))
            {
                currentCategory = i;
                OnCategoryChanged(category.FocusPoint);
            }

            Tuple<string, int> mapping;
            if (!componentMappings.TryGetValue(id, out mapping))
                continue;

            string type = mapping.Item1;
            int slot = mapping.Item2;
            int item = m_previewSelections[id].Item;
            int texture = m_previewSelections[id].Texture;
            // Only a category whose DefaultItem is -1 can be stepped below 0, and then only to -1.
            int minItem = m_previewSelections[id].DefaultItem == -1 ? -1 : 0;
            int maxItem = 0;
            int minTexture = 0;
            int maxTexture = 0;
            bool hasTextures = true;

            if (type == qs.aN())
            {
                // Native counts become highest indexes; the texture count is queried for the
                // clamped item, so an item of -1 or past the end still gives a valid query. If the
                // ped reports no variations, the maximum falls back to minItem and the texture
                // maximum to 0.
                maxItem = Function.Call<int>(Hash.GET_NUMBER_OF_PED_DRAWABLE_VARIATIONS, ped, slot) - 1;
                maxTexture = Function.Call<int>(Hash.GET_NUMBER_OF_PED_TEXTURE_VARIATIONS, ped, slot, ClampIndex(item, minItem, maxItem)) - 1;
            }
            else if (type == qs.am())
            {
                maxItem = Function.Call<int>(Hash.GET_NUMBER_OF_PED_PROP_DRAWABLE_VARIATIONS, ped, slot) - 1;
                maxTexture = Function.Call<int>(Hash.GET_NUMBER_OF_PED_PROP_TEXTURE_VARIATIONS, ped, slot, ClampIndex(item, minItem, maxItem)) - 1;
            }

            maxItem = Math.Max(maxItem, minItem);
            maxTexture = Math.Max(maxTexture, 0);

            // Price label, shown only for changed pieces
            string priceText = qs.M();
            int price;
            // The label shows only when the preview differs from the copy taken at opening, and
            // unlike GetTotalPrice it does not check ownership. Example: price 250 with 15% off
            // gives (int)(250 × 0.85) = 212, shown together with the percent.
            if (componentPrices.TryGetValue(id, out price))
            {
                if (m_previewSelections[id].Item != componentsInitialized[id].Item || m_previewSelections[id].Texture != componentsInitialized[id].Texture)
                {
                    int discount = GetDiscountForCategory(id);
                    if (discount > 0)
                    {
                        int discountedPrice = (int)(price * (1f - discount / 100f));
                        priceText = string.Format(qs.at(), discountedPrice, discount);
                    }
                    else
                    {
                        priceText = string.Format(qs.m(), price);
                    }
                }
            }

            float titleY = rowY + padding;
            DrawText(category.DisplayName + priceText, 0.019f, titleY, 0.38f, 255, 255, 255, 255, false);

            // Each 0.12 row is split into three 0.04 bands for title, counters and controls;
            // controlsLift moves the controls up by 0.013.
            float infoY = rowY - 0.008f + subRowHeight + padding;
            DrawText(qs.N() + item.ToString() + qs.O() + maxItem.ToString(), 0.018f, infoY, 0.3f, 200, 200, 200, 255, false);
            if (hasTextures)
            {
                DrawText(qs.o() + texture.ToString() + qs.O() + maxTexture.ToString(), 0.1298f, infoY, 0.3f, 200, 200, 200, 255, false);
            }

            // Drawable controls: previous, value, next
            float controlsY = rowY - 0.008f + subRowHeight * 2 + padding - controlsLift;
            float prevX = 0.02f;
            float valueX = prevX + 0.03f;
            float nextX = valueX + 0.03f;

            Function.Call(Hash.DRAW_RECT, prevX + 0.015f, controlsY + subRowHeight / 2, 0.03f, subRowHeight - padding, 255, 0, 132, 255);
            DrawSprite(qs.P(), qs.p(), prevX + 0.015f, controlsY + subRowHeight / 2, 0.03f * 0.6f, subRowHeight * 0.6f, 255, 255, 255, 255);
            Function.Call(Hash.DRAW_RECT, valueX + 0.015f, controlsY + subRowHeight / 2, 0.03f, subRowHeight - padding, 0, 0, 0, 255);
            DrawText(item.ToString(), valueX + 0.015f, controlsY + 0.0065f, 0.31f, 255, 255, 255, 255, true);
            Function.Call(Hash.DRAW_RECT, nextX + 0.015f, controlsY + subRowHeight / 2, 0.03f, subRowHeight - padding, 255, 0, 132, 255);
            DrawSprite(qs.P(), qs.Q(), nextX + 0.015f, controlsY + subRowHeight / 2, 0.03f * 0.6f, subRowHeight * 0.6f, 255, 255, 255, 255);

            // The hit boxes are 0.03 square from the button's left edge and the controls' top,
            // while the drawn rectangles share that left edge and are 0.035 high, starting 0.0025
            // lower.
            if (MouseCursorCollision(prevX, controlsY, 0.03f, 0.03f, mouseX, mouseY) && Game.IsControlJustPressed(2, GTA.Control.CursorAccept))
            {
                // Stepping the item resets the texture to 0, since the texture range is queried
                // per item; each step goes through ApplyComponent and so onto the undo stack.
                int newItem = item - 1;
                if (newItem >= minItem)
                {
                    ApplyComponent(id, qs.H(), newItem);
                    if (hasTextures)
                        ApplyComponent(id, qs.h(), 0);
                    OnCategoryChanged(category.FocusPoint);
                }
            }

            if (MouseCursorCollision(nextX, controlsY, 0.03f, 0.03f, mouseX, mouseY) && Game.IsControlJustPressed(2, GTA.Control.CursorAccept))
            {
                int newItem = item + 1;
                if (newItem <= maxItem)
                {
                    ApplyComponent(id, qs.H(), newItem);
                    if (hasTextures)
                        ApplyComponent(id, qs.h(), 0);
                    OnCategoryChanged(category.FocusPoint);
                }
            }

            // Hovering redraws the value box darker over the one drawn above.
            bool valueHovered = MouseCursorCollision(valueX, controlsY, 0.03f, 0.03f, mouseX, mouseY);
            if (valueHovered)
            {
                Function.Call(Hash.DRAW_RECT, valueX + 0.015f, controlsY + subRowHeight / 2, 0.03f, subRowHeight - padding, 50, 50, 50, 255);
                DrawText(item.ToString(), valueX + 0.015f, controlsY + 0.0065f, 0.31f, 255, 255, 255, 255, true);
            }

            if (valueHovered && Game.IsControlJustPressed(2, GTA.Control.CursorAccept))
            {
                int typedItem;
                // Input is limited to 5 characters and clamped to the range: 99 with a maximum of
                // 15 gives 15, -4 with a minimum of 0 gives 0. Cancel or non-numeric text shows a
                // subtitle instead.
                if (int.TryParse(ShowTextInput(qs.aU(), item.ToString(), 5), out typedItem))
                {
                    typedItem = ClampIndex(typedItem, minItem, maxItem);
                    ApplyComponent(id, qs.H(), typedItem);
                    if (hasTextures)
                        ApplyComponent(id, qs.h(), 0);
                    OnCategoryChanged(category.FocusPoint);
                }
                else
                {
                    UI.ShowSubtitle(qs.au(), 3000);
                }
            }

            // Texture controls
            if (hasTextures)
            {
                // Texture buttons change only the texture and stay within 0 to maxTexture; the
                // item is left as it is.
                float texPrevX = nextX + 0.05f;
                float texValueX = texPrevX + 0.03f;
                float texNextX = texValueX + 0.03f;

                Function.Call(Hash.DRAW_RECT, texPrevX + 0.015f, controlsY + subRowHeight / 2, 0.03f, subRowHeight - padding, 255, 0, 132, 255);
                DrawSprite(qs.P(), qs.p(), texPrevX + 0.015f, controlsY + subRowHeight / 2, 0.03f * 0.6f, subRowHeight * 0.6f, 255, 255, 255, 255);
                Function.Call(Hash.DRAW_RECT, texValueX + 0.015f, controlsY + subRowHeight / 2, 0.03f, subRowHeight - padding, 0, 0, 0, 255);
                DrawText(texture.ToString(), texValueX + 0.015f, controlsY + 0.0065f, 0.31f, 255, 255, 255, 255, true);
                Function.Call(Hash.DRAW_RECT, texNextX + 0.015f, controlsY + subRowHeight / 2, 0.03f, subRowHeight - padding, 255, 0, 132, 255);
                DrawSprite(qs.P(), qs.Q(), texNextX + 0.015f, controlsY + subRowHeight / 2, 0.03f * 0.6f, subRowHeight * 0.6f, 255, 255, 255, 255);

                if (MouseCursorCollision(texPrevX, controlsY, 0.03f, 0.03f, mouseX, mouseY) && Game.IsControlJustPressed(2, GTA.Control.CursorAccept))
                {
                    int newTexture = texture - 1;
                    if (newTexture >= minTexture)
                    {
                        ApplyComponent(id, qs.h(), newTexture);
                        OnCategoryChanged(category.FocusPoint);
                    }
                }

                if (MouseCursorCollision(texNextX, controlsY, 0.03f, 0.03f, mouseX, mouseY) && Game.IsControlJustPressed(2, GTA.Control.CursorAccept))
                {
                    int newTexture = texture + 1;
                    if (newTexture <= maxTexture)
                    {
                        ApplyComponent(id, qs.h(), newTexture);
                        OnCategoryChanged(category.FocusPoint);
                    }
                }
            }

            // A thin separator goes at the bottom edge of every row but the last.
            if (i < count - 1)
            {
                float separatorY = rowY + rowHeight;
                Function.Call(Hash.DRAW_RECT, 0.1235f, separatorY, MENU_WIDTH, 0.01f, 40, 40, 40, 200);
            }
        }

        if (needsScroll)
        {
            float scrollbarX = MENU_X + MENU_WIDTH - ROW_SPACING;
            Function.Call(Hash.DRAW_RECT, scrollbarX + 0.0025f, listTop + listHeight / 2, 0.005f, listHeight, 40, 40, 40, 255);

            // Thumb size is the visible share of the content and its position the scrolled share
            // of the free track. Example: list 0.76 and content 0.96 give a thumb of about 0.60;
            // an offset of 0.12 puts its top 0.125 × 0.16 ≈ 0.02 below the list top.
            float thumbHeight = listHeight * (listHeight / contentHeight);
            float thumbY = listTop + menuScrollOffset / contentHeight * (listHeight - thumbHeight);
            Function.Call(Hash.DRAW_RECT, scrollbarX + 0.0025f, thumbY + thumbHeight / 2, 0.005f, thumbHeight, 255, 255, 255, 100);
        }

        // Header
        Function.Call(Hash.DRAW_RECT, 0.1235f, 0.03f, 0.227f, 0.04f, 68, 68, 68, 255);
        // The header is drawn after the rows so that rows scrolled up under it are hidden.
        DrawText(headerName, 0.02f, 0.015f, 0.4f, 255, 255, 255, 255, false);
        DrawSprite(qs.P(), qs.aV(), 0.222f, 0.03f, 0.025f, 0.03f, 255, 255, 255, 50);

        // Buttons
        float btnHeight = 0.04f;
        float margin = 0.005f;
        // Buttons sit 0.093 below the menu: three on the first line, each (0.227 - 0.01) / 3 ≈
        // 0.072 wide, and two halves on the next.
        float currentY = 0.01f + menuHeight + 0.093f;

        float btnWidth = (0.227f - (2 * margin)) / 3;
        DrawMenuButton(qs.R(), 0.01f, currentY, btnWidth, btnHeight, mouseX, mouseY, () => OnCheckoutClicked(total));

        // Drawn between the first two buttons; its Yes and No callbacks run in the same frame as
        // the click.
        if (purchaseMenuEnabled)
        {
            float menuX = MENU_X + MENU_WIDTH + 0.01f;
            float menuY = 0.01f;
            float width = 0.25f;
            float boxHeight = 0.14f;

            Function.Call(Hash.DRAW_RECT, menuX + width / 2, menuY + boxHeight / 2, width, boxHeight, 0, 0, 0, 220);
            DrawText(qs.av(), menuX + width / 2, menuY + 0.01f, 0.4f, 255, 255, 255, 255, true);
            DrawText(string.Format(qs.aW(), purchaseAmount), menuX + width / 2, menuY + 0.035f, 0.35f, 255, 255, 255, 255, true);

            int currentPlayerMoney = Game.Player.Money;
            // One of two colour values is picked depending on whether the player's money covers
            // purchaseAmount.
            string balanceColor = (currentPlayerMoney >= purchaseAmount) ? qs.aX() : qs.aw();
            DrawText(string.Format(qs.ax(), balanceColor, currentPlayerMoney), menuX + width / 2, menuY + 0.06f, 0.25f, 255, 255, 255, 255, true);

            DrawMenuButton(qs.K(), menuX, menuY + 0.08f, width / 2 - 0.005f, 0.04f, mouseX, mouseY, OnPaidClicked);
            DrawMenuButton(qs.k(), menuX + width / 2 + 0.005f, menuY + 0.08f, width / 2 - 0.005f, 0.04f, mouseX, mouseY, OnCancelPurchase);
        }

        DrawMenuButton(qs.r(), 0.01f + btnWidth + margin, currentY, btnWidth, btnHeight, mouseX, mouseY, OnExitClicked);
        DrawMenuButton(qs.S(), 0.01f + (2 * (btnWidth + margin)), currentY, btnWidth, btnHeight, mouseX, mouseY, OnUndoClicked);

        currentY += btnHeight + margin;

        // Save & Manage Buttons
        float halfWidth = (0.227f - margin) / 2;
        DrawMenuButton(qs.aY(), 0.01f, currentY, halfWidth, btnHeight, mouseX, mouseY, OnSaveClicked);
        DrawMenuButton(qs.ay(), 0.01f + halfWidth + margin, currentY, halfWidth, btnHeight, mouseX, mouseY, OnManageClicked);

        // Lists this model's saved outfits. Hovering an entry puts that outfit on the ped every
        // frame as a preview, and ending the hover puts the preview look back; a click applies it,
        // the delete control removes it and the right control renames it.
        if (isManageOutfitOpen)
        {
            float panelX = MENU_X + MENU_WIDTH + 0.01f;
            float panelWidth = 0.2f;
            float panelY = 0.01f;
            float panelHeight = menuHeight - 0.01f;

            Function.Call(Hash.DRAW_RECT, panelX + panelWidth / 2, panelY + panelHeight / 2, panelWidth, panelHeight, 0, 0, 0, 220);

            string characterKey = GetCurrentCharacterKey();
            List<ClothConfig.Outfit> outfits = ClothConfig.Outfits.Where(o => o.CharacterKey == characterKey).ToList();

            if (outfits.Count == 0)
            {
                DrawText(qs.aZ(), panelX + panelWidth / 2, panelY + 0.02f, 0.35f, 255, 255, 255, 255, true);
                if (outfitPreviewActive)
                    RestorePreviewLook();
                outfitPreviewActive = false;
                return;
            }

            float entryHeight = 0.035f;
            float topPadding = 0.01f;
            bool anyHovered = false;
            for (int j = 0; j < outfits.Count; j++)
            {
                float entryY = panelY + topPadding + j * (entryHeight + 0.005f);
                bool hovered = mouseX > panelX && mouseX < panelX + panelWidth && mouseY > entryY && mouseY < entryY + entryHeight;

                if (hovered)
                {
                    ApplyOutfit(outfits[j]);
                    anyHovered = true;
                    Function.Call(Hash.DRAW_RECT, panelX + panelWidth / 2, entryY + entryHeight / 2, panelWidth, entryHeight, 255, 255, 255, 40);
                }

                DrawText(outfits[j].Name, panelX + 0.01f, entryY + 0.005f, 0.32f, 255, 255, 255, 255, false);

                if (hovered)
                {
                    DrawText(qs.az(), panelX + panelWidth - 0.015f, entryY + 0.005f, 0.25f, 255, 255, 255, 255, false);
                }

                if (outfits[j].Name == selectedOutfitName)
                {
                    float inset = 0.005f;
                    Function.Call(Hash.DRAW_RECT, panelX + panelWidth / 2, entryY + entryHeight / 2, panelWidth - inset * 2, entryHeight, 0, 255, 0, 60);
                }

                if (hovered && Game.IsControlJustPressed(2, GTA.Control.CursorAccept))
                {
                    // Besides dressing the ped, the outfit's values are written into
                    // componentData, m_previewSelections and componentsInitialized for every
                    // mapped id it covers, so it adds nothing to the price and survives a
                    // reverting close.
                    ApplyOutfitSlot(outfits[j]);
                    foreach (var mapping in componentMappings)
                    {
                        (int, int) worn;
                        // Each mapping looks in the outfit's props or components by its slot; ids
                        // whose slot the outfit lacks are left unchanged.
                        Dictionary<int, (int, int)> source = mapping.Value.Item1 == qs.am() ? outfits[j].Props : outfits[j].Components;
                        if (!source.TryGetValue(mapping.Value.Item2, out worn))
                            continue;
                        foreach (var set in new[] { componentData, m_previewSelections, componentsInitialized })
                        {
                            if (set != null && set.ContainsKey(mapping.Key))
                            {
                                set[mapping.Key].Item = worn.Item1;
                                set[mapping.Key].Texture = worn.Item2;
                            }
                        }
                    }
                    SaveToJson();
                    UI.ShowSubtitle(qs.BA() + outfits[j].Name, 3000);
                    isManageOutfitOpen = false;
                }

                if (hovered && Game.IsControlJustPressed(2, GTA.Control.FrontendDelete))
                {
                    // The outfit is removed from the shared list and the file rewritten; the local
                    // list still holds it for the rest of this frame's loop.
                    ClothConfig.Outfits.Remove(outfits[j]);
                    SaveAllOutfits();
                    UI.ShowSubtitle(qs.Ba(), 3000);
                }

                if (hovered && Game.IsControlJustPressed(2, GTA.Control.FrontendRight))
                {
                    string newName = ShowTextInput(qs.BB(), outfits[j].Name, 20);
                    // The duplicate check covers only this model's outfits; cancel gives null and
                    // changes nothing.
                    if (!string.IsNullOrEmpty(newName) && !outfits.Any(o => o.Name == newName))
                    {
                        outfits[j].Name = newName;
                        SaveAllOutfits();
                        UI.ShowSubtitle(qs.Bb() + newName, 3000);
                    }
                    else if (!string.IsNullOrEmpty(newName))
                    {
                        UI.ShowSubtitle(qs.BC(), 3000);
                    }
                }
            }

            // The preview look is restored once when the hover ends; while any entry is hovered
            // the flag stays set.
            if (!anyHovered && outfitPreviewActive)
                RestorePreviewLook();
            outfitPreviewActive = anyHovered;
        }
    }

    /// <summary>
    /// A zero total shows a subtitle instead of the payment popup.
    /// </summary>
    private void OnCheckoutClicked(int total)
    {
        if (total > 0)
        {
            purchaseMenuEnabled = true;
            purchaseAmount = total;
            return;
        }
        UI.ShowSubtitle(qs.Pd(), 3000);
    }

    /// <summary>
    /// Ownership is recorded from the preview against the opening copy before CloseMenu(false)
    /// commits the preview into componentData. If the player cannot pay, only a subtitle is shown;
    /// the popup closes either way.
    /// </summary>
    private void OnPaidClicked()
    {
        if (Game.Player.Money >= purchaseAmount)
        {
            Game.Player.Money -= purchaseAmount;
            CheckForComponentChange();
            SaveOwnedItems();
            SaveToJson();
            CloseMenu(false);
            SaveOwnedItems();
            UI.ShowSubtitle(string.Format(qs.PB(), purchaseAmount), 3000);
        }
        else
        {
            UI.ShowSubtitle(qs.Pb(), 3000);
        }
        purchaseMenuEnabled = false;
    }

    private void OnCancelPurchase()
    {
        purchaseMenuEnabled = false;
    }

    private void OnExitClicked()
    {
        exitConfirmOpen = true;
    }

    /// <summary>
    /// Restores the preview dictionary from the top snapshot. The ApplyComponent calls find every
    /// value already equal to the snapshot and return before pushing or touching the ped, so
    /// RestorePreviewLook is what sends the undone look to the ped.
    /// </summary>
    private void OnUndoClicked()
    {
        if (m_undoStack.Count > 0)
        {
            m_previewSelections = m_undoStack.Pop();
            foreach (var kvp in m_previewSelections)
            {
                ApplyComponent(kvp.Key, qs.H(), kvp.Value.Item);
                ApplyComponent(kvp.Key, qs.h(), kvp.Value.Texture);
            }
            RestorePreviewLook();
            UI.ShowSubtitle(qs.PC(), 3000);
            return;
        }
        UI.ShowSubtitle(qs.Pc(), 3000);
    }

    /// <summary>
    /// Cancel or an empty name aborts and an existing name is refused. The outfit is built from
    /// componentData, the committed look, not from the preview.
    /// </summary>
    private void OnSaveClicked()
    {
        string name = ShowTextInput(qs.PE(), qs.M(), 20);
        if (string.IsNullOrEmpty(name))
            return;

        if (ClothConfig.Outfits.Any(o => o.Name == name))
        {
            UI.ShowSubtitle(qs.Pe(), 3000);
            return;
        }

        SaveCurrentOutfit(name);
        UI.ShowSubtitle(qs.PF() + name + qs.Pf(), 3000);
    }

    private void OnManageClicked()
    {
        isManageOutfitOpen = !isManageOutfitOpen;
    }

    private void OnExitConfirmed()
    {
        CloseMenu(true);
        exitConfirmOpen = false;
    }

    private void OnExitCancelled()
    {
        exitConfirmOpen = false;
    }

    /// <summary>
    /// Marks every preview piece that differs from the opening copy as owned. An id missing from
    /// the copy is compared with -999, so any value counts as changed; negative items are skipped.
    /// Nothing happens before the menu has been opened once.
    /// </summary>
    private void CheckForComponentChange()
{
    if (componentsInitialized == null)
    {
        return;
    }

    foreach (var kvp in m_previewSelections)
    {
        var categoryId = kvp.Key;
        var newData = kvp.Value;

        ComponentData oldData;
        if (!componentsInitialized.TryGetValue(categoryId, out oldData))
        {
            oldData = new ComponentData { Item = -999, Texture = -999 };
        }

        bool itemChanged = (newData.Item != oldData.Item || newData.Texture != oldData.Texture);

        if (itemChanged && newData.Item >= 0 && !IsOwned(categoryId, newData.Item, newData.Texture))
        {
            MarkOwned(categoryId, newData.Item, newData.Texture);
        }
    }
}

    /// <summary>
    /// Hover preview only: sends the outfit's pieces to the ped, with palette 2 for components, and
    /// changes no stored data.
    /// </summary>
    private void ApplyOutfit(ClothConfig.Outfit outfit)
    {
        foreach (var component in outfit.Components)
        {
            int id = component.Key;
            int draw = component.Value.Item1;
            int tex = component.Value.Item2;
            Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character.Handle, id, draw, tex, 2);
        }

        foreach (var prop in outfit.Props)
        {
            int id = prop.Key;
            int draw = prop.Value.Item1;
            int tex = prop.Value.Item2;
            if (draw == -1)
            {
                Function.Call(Hash.CLEAR_PED_PROP, Game.Player.Character.Handle, id);
            }
            else
            {
                Function.Call(Hash.SET_PED_PROP_INDEX, Game.Player.Character.Handle, id, draw, tex, true);
            }
        }
    }

    

    /// <summary>
    /// Sends every preview piece straight to the ped, bypassing ApplyComponent so no undo entry or
    /// save happens; used after an outfit hover ends and after undo.
    /// </summary>
    private void RestorePreviewLook()
    {
        int ped = Game.Player.Character.Handle;
        foreach (var kvp in m_previewSelections)
        {
            Tuple<string, int> mapping;
            if (!componentMappings.TryGetValue(kvp.Key, out mapping))
                continue;
            if (mapping.Item1 == qs.aN())
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, ped, mapping.Item2, kvp.Value.Item, kvp.Value.Texture, 0);
            else if (mapping.Item1 == qs.am() && kvp.Value.Item < 0)
                Function.Call(Hash.CLEAR_PED_PROP, ped, mapping.Item2);
            else if (mapping.Item1 == qs.am())
                Function.Call(Hash.SET_PED_PROP_INDEX, ped, mapping.Item2, kvp.Value.Item, kvp.Value.Texture, true);
        }
    }

    /// <summary>
    /// Draws the button and fires its callback on a cursor click in the same call, so the callback
    /// runs in the middle of drawing and its changes show for the rest of the frame.
    /// </summary>
    private void DrawMenuButton(string label, float x, float y, float width, float height, float mouseX, float mouseY, Action clickCallback)
    {
        bool isHovering = mouseX > x && mouseX < (x + width) && mouseY > y && mouseY < (y + height);

        Function.Call(Hash.DRAW_RECT,
            x + width / 2, y + height / 2, width, height,
            isHovering ? 120 : 60,
            isHovering ? 120 : 60,
            isHovering ? 120 : 60, 200);

        DrawText(label, x + width / 2, y + 0.005f, 0.35f, 255, 255, 255, 255, true);

        if (isHovering && Game.IsControlJustPressed(2, GTA.Control.CursorAccept))
        {
            clickCallback?.Invoke();
        }
    }

    /// <summary>
    /// Requests the texture dictionary when it is not loaded yet and issues the draw on every call
    /// regardless.
    /// </summary>
    private void DrawSprite(string textureDict, string textureName, float x, float y, float width, float height, int r, int g, int b, int a)
    {
        if (!Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, textureDict))
        {
            Function.Call(Hash.REQUEST_STREAMED_TEXTURE_DICT, textureDict, true);
        }

        Function.Call(Hash.DRAW_SPRITE, textureDict, textureName, x, y, width, height, 0f, r, g, b, a);
    }

    /// <summary>
    /// The box is anchored at its top-left corner, and its edges do not count as inside.
    /// </summary>
    private bool MouseCursorCollision(float boxX, float boxY, float boxWidth, float boxHeight, float mouseX, float mouseY)
    {
        return mouseX > boxX && mouseX < boxX + boxWidth && mouseY > boxY && mouseY < boxY + boxHeight;
    }

    /// <summary>
    /// Sums discounted prices of preview pieces that differ from componentData and are not owned.
    /// Example: a changed piece at 400 with no discount and one at 250 with 15% off give 400 + 212
    /// = 612. Ids missing from componentData or componentPrices add nothing.
    /// </summary>
    private int GetTotalPrice()
    {
        int total = 0;
        foreach (var kvp in m_previewSelections)
        {
            if (componentData.ContainsKey(kvp.Key) && (kvp.Value.Item != componentData[kvp.Key].Item || kvp.Value.Texture != componentData[kvp.Key].Texture))
            {
                if (!ShouldBlockComponentChange(kvp.Key, kvp.Value.Item, kvp.Value.Texture)) // owned pieces are free
                {
                    int price;
                    if (componentPrices.TryGetValue(kvp.Key, out price))
                        total += (int)(price * (1f - GetDiscountForCategory(kvp.Key) / 100f));
                }

            }
        }
        return total;
    }

    private bool ShouldBlockComponentChange(string categoryId, int newComponentIndex, int newTextureIndex)
    {
        return IsOwned(categoryId, newComponentIndex, newTextureIndex);
    }

    /// <summary>
    /// Sets every style value before each draw; center true makes x the middle of the text, false
    /// its left edge.
    /// </summary>
    private void DrawText(string text, float x, float y, float size, int r, int g, int b, int a, bool center)
    {
        Function.Call(Hash.SET_TEXT_FONT, 0);
        Function.Call(Hash.SET_TEXT_SCALE, size, size);
        Function.Call(Hash.SET_TEXT_COLOUR, r, g, b, a);
        Function.Call(Hash.SET_TEXT_WRAP, 0f, 1f);
        Function.Call(Hash.SET_TEXT_CENTRE, center);
        Function.Call(Hash.SET_TEXT_DROPSHADOW, 0, 0, 0, 0, 0);
        Function.Call(Hash.SET_TEXT_OUTLINE);
        Function.Call(Hash._SET_TEXT_ENTRY, qs.s());
        Function.Call(Hash._ADD_TEXT_COMPONENT_STRING, text);
        Function.Call(Hash._DRAW_TEXT, x, y);
    }

    /// <summary>
    /// Example: ClampIndex(-3, -1, 15) is -1 and ClampIndex(20, -1, 15) is 15.
    /// </summary>
    private int ClampIndex(int index, int minIndex, int maxIndex)
    {
        if (index < minIndex) return minIndex;
        if (index > maxIndex) return maxIndex;
        return index;
    }

    /// <summary>
    /// Takes two independent deep copies of componentData, one kept as the baseline and one to
    /// edit, then switches to preview mode at the first row. The camera is placed at the player's
    /// position plus m_cameraOffset times the distance, on the side opposite the player's flattened
    /// facing, and its roll is forced to 0 after PointAt. Player control stays off until CloseMenu.
    /// </summary>
    private void OpenMenu()
    {
        componentsInitialized = componentData.ToDictionary(
            entry => entry.Key,
            entry => new ComponentData { Item = entry.Value.Item, Texture = entry.Value.Texture , DefaultItem = entry.Value.DefaultItem, DefaultTexture = entry.Value.DefaultTexture }
        );

        m_previewSelections = componentData.ToDictionary(
            entry => entry.Key,
            entry => new ComponentData { Item = entry.Value.Item, Texture = entry.Value.Texture, DefaultItem = entry.Value.DefaultItem, DefaultTexture = entry.Value.DefaultTexture }
        );

        menuEnabled = true;
        m_pedEnabled = true;

        Ped player = Game.Player.Character;
        currentCategory = 0;
        menuScrollOffset = 0;

        Vector3 offset;
        string focusPoint = clothingMenuData[qs.aB()][currentCategory].FocusPoint;

        if (!m_cameraPointOffsets.TryGetValue(focusPoint, out offset))
            offset = Vector3.Zero;

        m_currentFocus = player.Position + offset;
        m_targetFocus = m_currentFocus;

        Vector3 playerPosition = player.Position;
        Vector3 forward = player.ForwardVector;
        // A near-zero facing vector cannot be normalised, so a fixed direction along +Y is used
        // instead.
        if (forward.LengthSquared() < 0.0001f)
            forward = new Vector3(0f, 1f, 0f);

        forward.Z = 0;//keep horizontal
        forward.Normalize();

        m_cameraOffset = -forward;// Front view
        m_cameraHeight = 0;

        Vector3 initialPos = playerPosition + (m_cameraOffset * m_cameraDistance);
        initialPos.Z = playerPosition.Z + m_cameraHeight;

        m_cinematicCamera = World.CreateCamera(initialPos, new Vector3(0f, 0f, 0f), 50f);
        m_cinematicCamera.PointAt(m_currentFocus);

        Vector3 camRot = m_cinematicCamera.Rotation;
        m_cinematicCamera.Rotation = new Vector3(camRot.X, 0f, camRot.Z);

        World.RenderingCamera = m_cinematicCamera;
        Game.Player.CanControlCharacter = false;
        InitializeComponentData();
    }

    /// <summary>
    /// Leaves preview mode and hands back camera and control. With revertChanges the opening copy
    /// goes back onto the ped and into componentData; otherwise the preview becomes the committed
    /// look and is saved. The undo stack is emptied either way.
    /// </summary>
    private void CloseMenu(bool revertChanges = false)
    {
        menuEnabled = false;
        m_pedEnabled = false;
        World.RenderingCamera = null;

        if (m_cinematicCamera != null)
        {
            m_cinematicCamera.Destroy();
            m_cinematicCamera = null;
        }

        Game.Player.CanControlCharacter = true;

        if (revertChanges && componentsInitialized != null)
        {
            // m_pedEnabled is already false here, so each ApplyComponent call edits componentData
            // and saves unless ignoreValueChange is set.
            foreach (var kvp in componentsInitialized)
            {
                ApplyComponent(kvp.Key, qs.H(), kvp.Value.Item);
                ApplyComponent(kvp.Key, qs.h(), kvp.Value.Texture);
                componentData[kvp.Key].Item = kvp.Value.Item;
                componentData[kvp.Key].Texture = kvp.Value.Texture;
            }
        }
        else
        {
            // A new dictionary holding the same ComponentData objects: componentData and
            // m_previewSelections share entries until OpenMenu builds fresh copies.
            componentData = m_previewSelections.ToDictionary(
                entry => entry.Key,
                entry => entry.Value
            );

            SaveToJson();
        }

        
        m_undoStack.Clear();
    }

    /// <summary>
    /// UpdateCamera recomputes m_targetFocus from currentCategory every tick, so this only moves
    /// the target until the next camera update; an unknown focus point leaves it unchanged.
    /// </summary>
    private void OnCategoryChanged(string focusPoint)
    {
        Vector3 offset;
        if (m_cameraPointOffsets.TryGetValue(focusPoint, out offset) && m_cinematicCamera != null)
        {
            Ped player = Game.Player.Character;
            m_targetFocus = player.Position + offset;
        }
    }

    /// <summary>
    /// Runs each tick while the menu is open. A cursor drag turns the ped by 200 degrees per screen
    /// width, so moving 0.1 to the right lowers the heading by 20. The left and right move controls
    /// turn it 2.5 degrees per tick and the wheel zooms in 0.1 steps; the camera keeps its fixed
    /// direction and follows the ped's position.
    /// </summary>
    private void UpdateCamera()
    {
        if (m_cinematicCamera == null)
            return;

        Ped player = Game.Player.Character;
        Vector3 playerPos = player.Position;
        float mouseX = Function.Call<float>(Hash.GET_CONTROL_NORMAL, 2, (int)GTA.Control.CursorX);

        // Drag with the cursor to turn the character
        if (Game.IsControlPressed(2, GTA.Control.CursorAccept))
        {
            if (!m_isRotating)
            {
                m_isRotating = true;
                m_lastMouseX = mouseX;
            }
            else
            {
                float delta = (mouseX - m_lastMouseX) * 200f;
                player.Heading = player.Heading - delta;
                m_lastMouseX = mouseX;
            }
        }
        else
        {
            m_isRotating = false;
        }

        if (Game.IsControlPressed(0, GTA.Control.MoveLeftOnly))
        {
            player.Heading -= 2.5f;
        }
        if (Game.IsControlPressed(0, GTA.Control.MoveRightOnly))
        {
            player.Heading += 2.5f;
        }

        // Zoom with the mouse wheel
        float zoomStep = 0.1f;
        if (Game.IsControlPressed(0, GTA.Control.CursorScrollUp))
        {
            m_cameraDistance = Math.Max(1f, m_cameraDistance - zoomStep);
        }
        if (Game.IsControlPressed(0, GTA.Control.CursorScrollDown))
        {
            m_cameraDistance = Math.Min(4f, m_cameraDistance + zoomStep);
        }

        Vector3 camPos = playerPos + (m_cameraOffset * m_cameraDistance);
        camPos.Z = playerPos.Z + m_cameraHeight;
        m_cinematicCamera.Position = camPos;

        Vector3 offset;
        string focusPoint = clothingMenuData[qs.aB()][currentCategory].FocusPoint;
        if (!m_cameraPointOffsets.TryGetValue(focusPoint, out offset))
            offset = Vector3.Zero;

        m_targetFocus = playerPos + offset;
        m_currentFocus = Vector3.Lerp(m_currentFocus, m_targetFocus, 0.1f);
        m_cinematicCamera.PointAt(m_currentFocus);

        Vector3 camRot = m_cinematicCamera.Rotation;
        // Roll is reset after every PointAt so the view stays level.
        m_cinematicCamera.Rotation = new Vector3(camRot.X, 0f, camRot.Z);
    }

    /// <summary>
    /// Replaces any outfit of the same name for this model, then rewrites all of this model's
    /// outfits.
    /// </summary>
    public void SaveCurrentOutfit(string name)
    {
        string characterKey = GetCurrentCharacterKey();
        ClothConfig.Outfit existing = ClothConfig.Outfits.FirstOrDefault(o => o.CharacterKey == characterKey && o.Name == name);
        if (existing != null)
        {
            ClothConfig.Outfits.Remove(existing);
        }

        ClothConfig.Outfits.Add(CreateOutfitFromCurrent(name));
        SaveAllOutfits();
    }

    /// <summary>
    /// Each mapped category lands in Components or Props under its slot; when two categories share
    /// a slot, the one iterated later wins.
    /// </summary>
    private ClothConfig.Outfit CreateOutfitFromCurrent(string name)
    {
        ClothConfig.Outfit outfit = new ClothConfig.Outfit
        {
            Name = name,
            CharacterKey = GetCurrentCharacterKey(),
            Components = new Dictionary<int, (int, int)>(),
            Props = new Dictionary<int, (int, int)>()
        };

        foreach (var kvp in componentData)
        {
            Tuple<string, int> mapping;
            if (componentMappings.TryGetValue(kvp.Key, out mapping))
            {
                string type = mapping.Item1;
                int id = mapping.Item2;

                if (type == qs.aN())
                {
                    outfit.Components[id] = (kvp.Value.Item, kvp.Value.Texture);
                }
                else if (type == qs.am())
                {
                    outfit.Props[id] = (kvp.Value.Item, kvp.Value.Texture);
                }
            }
        }

        return outfit;
    }

    /// <summary>
    /// Loads each category's saved values, defaulting to DefaultItem and DefaultTexture, and
    /// applies them; ignoreValueChange is false here, so each call also runs SaveToJson. The saved
    /// per-slot layers go on last, so they win on any slot a category also covers; LoadJsonForPed
    /// uses the opposite order.
    /// </summary>
    void PerformInitialChecks()
    {
        if (!IsMaleModel(Game.Player.Character))
        {
            return;
        }

        ScriptSettings settings = ScriptSettings.Load(DataDir);
        string playerprefix = qs.Bc() + GetCurrentCharacterKey();



        foreach (var id in componentData.Keys.ToList())
        {
            if (!componentData.ContainsKey(id))
            {
                componentData[id] = new ComponentData { Item = 0, Texture = 0, DefaultItem = 0, DefaultTexture = 0 };
            }

            componentData[id].Item = settings.GetValue<int>(playerprefix, id + qs.v(), componentData[id].DefaultItem );
            componentData[id].Texture = settings.GetValue<int>(playerprefix, id + qs.W(), componentData[id].DefaultTexture );


            ApplyComponent(id, qs.H(), componentData[id].Item);
            ApplyComponent(id, qs.h(), componentData[id].Texture);
        }

        LoadLayersOfProps(settings, playerprefix);


    }

    /// <summary>
    /// For components 0-11 a saved index of -1, the read default, means nothing stored, and values
    /// beyond the ped's drawable or texture counts are skipped: a saved drawable 5 on a ped with 4
    /// drawables is ignored. Props 0-9 get the same checks, -2 clears the slot, and other negatives
    /// are ignored.
    /// </summary>
    private void LoadLayersOfProps(ScriptSettings settings, string playerprefix)
    {
        int ped = Game.Player.Character.Handle;

        for (int i = 0; i < 12; i++) // Max 12 drawable slots (default is 0-11)
        {
            string idxKey = string.Format(qs.BD(), i);
            string texKey = string.Format(qs.Bd(), i);

            int savedIdx = settings.GetValue<int>(playerprefix, idxKey, -1);
            int savedTex = settings.GetValue<int>(playerprefix, texKey, 0);

            if (savedIdx >= 0) // Only apply if a valid variation was saved
            {
                int maxKitItems = Function.Call<int>(Hash.GET_NUMBER_OF_PED_DRAWABLE_VARIATIONS, ped, i);
                if (savedIdx < maxKitItems)
                {
                    int maxTexItems = Function.Call<int>(Hash.GET_NUMBER_OF_PED_TEXTURE_VARIATIONS, ped, i, savedIdx);
                    if (savedTex < maxTexItems)
                    {
                        Function.Call(Hash.SET_PED_COMPONENT_VARIATION, ped, i, savedIdx, savedTex, 0);
                    }
                }
            }
        }
        // Load Prop Indices 
        for (int i = 0; i < 10; i++) // Max 10 prop slots (hats, watches, glasses, etc.)
        {
            string idxKey = string.Format(qs.BE(), i);
            string texKey = string.Format(qs.Be(), i);

            int savedIdx = settings.GetValue<int>(playerprefix, idxKey, -1);
            int savedTex = settings.GetValue<int>(playerprefix, texKey, 0);

            if (savedIdx >= 0)
            {
                int maxProps = Function.Call<int>(Hash.GET_NUMBER_OF_PED_PROP_DRAWABLE_VARIATIONS, ped, i);
                if (savedIdx < maxProps)
                {
                    int maxPropTex = Function.Call<int>(Hash.GET_NUMBER_OF_PED_PROP_TEXTURE_VARIATIONS, ped, i, savedIdx);
                    if (savedTex < maxPropTex)
                    {
                        Function.Call(Hash.SET_PED_PROP_INDEX, ped, i, savedIdx, savedTex, true);
                    }
                }
            }
            else if (savedIdx == -2) // -2 indicates cleared prop
            {
                Function.Call(Hash.CLEAR_PED_PROP, ped, i);
            }
        }
    }

    

    /// <summary>
    /// For male models only: writes each category's item and texture, then the ped's current
    /// drawable and texture for every slot and prop, and saves the file. Slot values are read from
    /// the ped, so whatever it wears at that moment, preview included, is what gets stored.
    /// </summary>
    private void SaveToJson()
    {

        if (!IsMaleModel(Game.Player.Character))
        {
            return;
        }

        ScriptSettings settings = ScriptSettings.Load(DataDir);
        string playerprefix = qs.Bc() + GetCurrentCharacterKey();
        int ped = Game.Player.Character.Handle;


        foreach (var kvp in componentData)
        {
            settings.SetValue(playerprefix, kvp.Key + qs.v(), kvp.Value.Item);
            settings.SetValue(playerprefix, kvp.Key + qs.W(), kvp.Value.Texture);
        }

        SaveLayersOfProps(settings, ped, playerprefix);

        settings.Save();
    }

    /// <summary>
    /// A prop slot without a prop is stored as -2 with texture 0, the marker LoadLayersOfProps
    /// turns into a clear.
    /// </summary>
    private void SaveLayersOfProps(ScriptSettings settings, int ped, string playerprefix)
    {
        for (int i = 0; i < 12; i++) // Save layers (components)
        {
            int drawable = Function.Call<int>(Hash.GET_PED_DRAWABLE_VARIATION, ped , i);
            int texture = Function.Call<int>(Hash.GET_PED_TEXTURE_VARIATION, ped, i);
            settings.SetValue(playerprefix, string.Format(qs.BD(), i), drawable);
            settings.SetValue(playerprefix, string.Format(qs.Bd(), i), texture);
        }

        for (int i = 0; i < 10; i++) // Save props
        {
            int propIndex = Function.Call<int>(Hash.GET_PED_PROP_INDEX, ped, i);
            int propTexture = 0;
            if (propIndex >= 0)
            {
                propTexture = Function.Call<int>(Hash.GET_PED_PROP_TEXTURE_INDEX, ped, i);
            }
            else
            {
                propIndex = -2;
            }
            settings.SetValue(playerprefix, string.Format(qs.BE(), i), propIndex);
            settings.SetValue(playerprefix, string.Format(qs.Be(), i), propTexture);
        }
    }

    /// <summary>
    /// Writes the committed category values under the section of the named model, used at a model
    /// change; no model check is made here. The ped's slots are stored only while the current model
    /// still matches the name, and at a model change it no longer does, so the save stops after the
    /// category values.
    /// </summary>
    private void SaveToJson(string oldName)
    {
        ScriptSettings settings = ScriptSettings.Load(DataDir);
        string playerprefix = qs.Bc() + oldName;


        foreach (var kvp in componentData)
        {
            settings.SetValue(playerprefix, kvp.Key + qs.v(), kvp.Value.Item);
            settings.SetValue(playerprefix, kvp.Key + qs.W(), kvp.Value.Texture);
        }

        if (Game.Player.Character.Model.Hash.ToString() != oldName)
        {
            settings.Save();
            return;
        }

        int ped = Game.Player.Character.Handle;
        for (int i = 0; i < 12; i++) // Save layers (components)
        {
            int Draw = Function.Call<int>(Hash.GET_PED_DRAWABLE_VARIATION, ped, i);
            int tex = Function.Call<int>(Hash.GET_PED_TEXTURE_VARIATION, ped, i);
            settings.SetValue(playerprefix, string.Format(qs.BD(), i), Draw);
            settings.SetValue(playerprefix, string.Format(qs.Bd(), i), tex);
        }

        for (int i = 0; i < 10; i++) // prop indices
        {
            int propIndex = Function.Call<int>(Hash.GET_PED_PROP_INDEX, ped, i);
            int propTexture = propIndex >= 0 ? Function.Call<int>(Hash.GET_PED_PROP_TEXTURE_INDEX, ped, i) : 0;
            if (propIndex < 0) propIndex = -2; // Mark as cleared if no prop is worn
            settings.SetValue(playerprefix, string.Format(qs.BE(), i), propIndex);
            settings.SetValue(playerprefix,string.Format(qs.Be(), i), propTexture);
        }


        settings.Save();
    }

    /// <summary>
    /// Loads category values for the named model, defaulting each to its DefaultItem and
    /// DefaultTexture, then applies them with saving suppressed.
    /// </summary>
    private void LoadJsonForPed(string name)
    {
        ScriptSettings settings = ScriptSettings.Load(DataDir);
        string playerPrefix = qs.Bc() + name;

        foreach (var key in componentData.Keys.ToList())
        {
            componentData[key].Item = settings.GetValue<int>(playerPrefix, key + qs.v(), componentData[key].DefaultItem);
            componentData[key].Texture = settings.GetValue<int>(playerPrefix, key + qs.W(), componentData[key].DefaultTexture);
        }

        // Layers go on first: at a model change they were saved from the new ped, so the saved
        // pieces are put on over them.
        LoadLayersOfProps(settings,playerPrefix);

        bool wasFlagSet = ignoreValueChange;
        ignoreValueChange = true;
        foreach (var kvp in componentData)
        {
            ApplyComponent(kvp.Key, qs.H(), kvp.Value.Item);
            ApplyComponent(kvp.Key, qs.h(), kvp.Value.Texture);
        }
        ignoreValueChange = wasFlagSet;
    }


    /// <summary>
    /// Rebuilds ClothConfig.Outfits with the current model's outfits. With a stored count, sections
    /// 1 to count are read and any without a name skipped; without one, sections are read from 1
    /// until the first missing name.
    /// </summary>
    private void LoadAllOutfits()
    {
        ScriptSettings settings = ScriptSettings.Load(DataDir);
        string prefix = GetCurrentCharacterKey();

        ClothConfig.Outfits.Clear();

        // Load count
        int count = settings.GetValue<int>(qs.Bf() + prefix, qs.BG(), -1);

        if (count >= 0)
        {
            for (int i = 1; i <= count; i++)
            {
                string section = string.Format(qs.Bg(), prefix, i);
                string name = settings.GetValue(section, qs.BH(), null);

                if (name != null)
                {
                    ClothConfig.Outfit outfit = new ClothConfig.Outfit { Name = name, CharacterKey = prefix, Components = new Dictionary<int, (int, int)>(), Props = new Dictionary<int, (int, int)>() };

                    // Loop through all known components/props
                    foreach (var mapping in componentMappings)
                    {
                        // The key is the mapping's type followed by its slot, e.g. type T with
                        // slot 11 gives "T11"; SaveAllOutfits writes keys with qs.aN() or qs.am(),
                        // so a value is found only for mappings of those types. The first value
                        // per slot is kept.
                        string key = mapping.Value.Item1 + mapping.Value.Item2.ToString();
                        string value = settings.GetValue(section, key, qs.Bh());
                        var (draw, tex) = ParseDrawTexture(value);

                        if (mapping.Value.Item1 == qs.am())
                        {
                            if (!outfit.Props.ContainsKey(mapping.Value.Item2))
                                outfit.Props.Add(mapping.Value.Item2, (draw, tex));
                        }
                        else
                        {
                            if (!outfit.Components.ContainsKey(mapping.Value.Item2))
                                outfit.Components.Add(mapping.Value.Item2, (draw, tex));
                        }
                    }

                    ClothConfig.Outfits.Add(outfit);
                }
            }
        }
        else
        {
            // Legacy fallback
            int id = 1;
            while (true)
            {
                string section = string.Format(qs.Bg(), prefix, id);
                string name = settings.GetValue(section, qs.BH(), null);
                if (name == null) break;

                ClothConfig.Outfit outfit = new ClothConfig.Outfit { Name = name, CharacterKey = prefix, Components = new Dictionary<int, (int, int)>(), Props = new Dictionary<int, (int, int)>() };

                foreach (var mapping in componentMappings)
                {
                    string key = mapping.Value.Item1 + mapping.Value.Item2.ToString();
                    string value = settings.GetValue(section, key, qs.Bh());
                    var (draw, tex) = ParseDrawTexture(value);

                    if (mapping.Value.Item1 == qs.am())
                    {
                        if (!outfit.Props.ContainsKey(mapping.Value.Item2))
                            outfit.Props.Add(mapping.Value.Item2, (draw, tex));
                    }
                    else
                    {
                        if (!outfit.Components.ContainsKey(mapping.Value.Item2))
                            outfit.Components.Add(mapping.Value.Item2, (draw, tex));
                    }
                }

                ClothConfig.Outfits.Add(outfit);
                id++;
            }
        }
    }

    /// <summary>
    /// Dresses the ped in the outfit with palette 0 and records its name for the green highlight.
    /// </summary>
    private void ApplyOutfitSlot(ClothConfig.Outfit outfit)
    {
        selectedOutfitName = outfit.Name;

        foreach (var component in outfit.Components)
        {
            Function.Call(Hash.SET_PED_COMPONENT_VARIATION,
                Game.Player.Character.Handle,
                component.Key,
                component.Value.Item1,
                component.Value.Item2, 0);
        }

        // Props are applied as stored; a negative item clears the slot.
        foreach (var prop in outfit.Props)
        {
            if (prop.Value.Item1 < 0)
            {
                Function.Call(Hash.CLEAR_PED_PROP, Game.Player.Character.Handle, prop.Key);
                continue;
            }
            Function.Call(Hash.SET_PED_PROP_INDEX,
                Game.Player.Character.Handle,
                prop.Key,
                prop.Value.Item1,
                prop.Value.Item2,
                true);
        }
    }

    /// <summary>
    /// Exactly two comma parts are required, otherwise (0, 0); a part that does not parse becomes
    /// 0, so "5,x" gives (5, 0) and "5" gives (0, 0).
    /// </summary>
    private (int, int) ParseDrawTexture(string value)
    {
        var split = value.Split(',');
        if (split.Length == 2)
        {
            int drawable, texture;
            int.TryParse(split[0], out drawable);
            int.TryParse(split[1], out texture);
            return (drawable, texture);
        }
        return (0, 0);
    }

    /// <summary>
    /// Writes the count and sections 1 to n for this model's outfits. Sections past n from an
    /// earlier, larger save stay in the file, but with the count written LoadAllOutfits reads only
    /// the first n.
    /// </summary>
    private void SaveAllOutfits()
    {
        ScriptSettings settings = ScriptSettings.Load(DataDir);
        string prefix = GetCurrentCharacterKey();


        List<ClothConfig.Outfit> outfitsToSave = ClothConfig.Outfits.Where(o => o.CharacterKey == prefix).ToList();
        settings.SetValue<int>(qs.Bf() + prefix, qs.BG(), outfitsToSave.Count);

        for (int i = 0; i < outfitsToSave.Count; i++)
        {
            var outfit = outfitsToSave[i];
            string section = string.Format(qs.Bg(), prefix, i + 1);
            settings.SetValue(section, qs.BH(), outfit.Name);

            foreach (var comp in outfit.Components)
            {
                settings.SetValue(section, qs.aN() + comp.Key.ToString(), comp.Value.Item1 + qs.BI() + comp.Value.Item2);
            }
            foreach (var prop in outfit.Props)
            {
                settings.SetValue(section, qs.am() + prop.Key.ToString(), prop.Value.Item1 + qs.BI() + prop.Value.Item2);
            }
        }

        settings.Save();
    }
}
