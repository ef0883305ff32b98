/*
 * Adds a custom HUD and survival systems to the game through ScriptHookVDotNet natives and
 * NativeUI menus. It draws bars, icons, cash and a speedometer, and runs hunger, thirst, stamina,
 * stress, per-vehicle fuel, a seatbelt toggle, shops, a pharmacy, refuelling, an inventory and
 * rentable motel rooms. The constructor reads config.ini and consumption_rate.ini into fields,
 * builds the menus into one MenuPool and hooks OnTick and OnKeyDown. Each tick, OnTick updates
 * zones, meters, doors and fuel, then draws through DrawUI, while OnKeyDown opens menus and flips
 * toggles. Slider callbacks write straight into the layout fields the draw methods read, so a
 * change shows on the next frame. Layout is saved to config.ini, items to inventory.ini and
 * rentals to motel.ini.
 */
using GTA;
using System;
using System.Drawing;
using System.Media;
using System.Windows.Forms;
using System.Collections.Generic; // Add this for List<T>
using System.IO;  // Add this for File and Path
using System.Text;
using GTA.Math;
using NativeUI;
using GTA.Native;
using System.Diagnostics;
using System.Threading.Tasks;
using System.Linq; // Add this for LINQ methods (e.g., Select)


public class VHud : Script
{
    /// <summary>
    /// The menu fields are assigned by their Initialize or Create methods. Several of those methods
    /// run again when a menu is opened, which puts a new UIMenu in the field and adds it to
    /// menuPool.
    /// </summary>
    private UIMenu mainMenu;
    private UIMenu shopMenu;
    private UIMenu inventoryMenu;
    private UIMenu refuelMenu;
    private UIMenu pharmacyMenu;
    private UIMenu presetMenu;

    // Consumption rates
    private float hungerDecreaseRate;
    /// <summary>
    /// Together with hungerDecreaseRate, this is subtracted from its meter once per tick and is not
    /// scaled by frame time, so the drain per real second depends on the frame rate. Both rates
    /// come from consumption_rate.ini alone and stay 0 if the file or key is missing.
    /// </summary>
    private float thirstDecreaseRate;
    /// <summary>
    /// Fuel lost per tick is vehicle speed in m/s times this rate. For example, at 20 m/s with a
    /// rate of 0.00001, each tick takes 0.0002 from a full tank of 1.
    /// </summary>
    private float fuelConsumptionRate;
    /// <summary>
    /// Added to the stress meter once each time the in-game clock moves from hour 23 to hour 0,
    /// capped at 1.
    /// </summary>
    private float stressIncrement;
    /// <summary>
    /// Stamina drained per second while sprinting; staminaRegenRate below is stamina regained per
    /// second after the cooldown. Both are multiplied by Game.LastFrameTime.
    /// </summary>
    private float staminaDrainRate;
    private float staminaRegenRate;
    /// <summary>
    /// These are set to F12, F10 and B only when config.ini is absent. If the file exists but lacks
    /// a parsable [Controls] entry, the key stays at Keys.None.
    /// </summary>
    private Keys toggleMenuKey;
    private Keys toggleHudKey;
    private Keys seatBeltKey;
    /// <summary>
    /// Health seen on the previous CalculateDamage call. Starting at 0 makes the first call's
    /// difference negative, which clamps to 0, so no damage is reported on the first tick.
    /// </summary>
    private int lastHealth = 0;
    /// <summary>
    /// Holds every UIMenu; ProcessMenus on it draws and drives whichever menu is open, and
    /// OnKeyDown asks it whether any menu is open.
    /// </summary>
    private MenuPool menuPool;
    /// <summary>
    /// Bar sizes and positions are fractions of the screen from 0 to 1. PosX/PosY are the bar
    /// centre handed to DRAW_RECT. They are set by LoadConfig, the presets or the sliders.
    /// </summary>
    private float healthBarWidth;
    private float healthBarHeight;
    private float healthBarPosX;
    private float healthBarPosY;
    private float armourBarWidth;
    private float armourBarHeight;
    private float armourBarPosX;
    private float armourBarPosY;
    /// <summary>
    /// Scale for the speed digits' SET_TEXT_SCALE call, and the point at which that text is drawn;
    /// unitScale and unitPos* do the same for the unit label.
    /// </summary>
    private float speedNumberScale;
    private float speedNumberPosX;
    private float speedNumberPosY;
    private float unitScale;
    private float unitPosX;
    private float unitPosY;
    private float hungerBarWidth;
    private float hungerBarHeight;
    private float hungerBarPosX;
    private float hungerBarPosY;
    private float thirstBarWidth;
    private float thirstBarHeight;
    private float thirstBarPosX;
    private float thirstBarPosY;
    private float fuelBarWidth;
    private float fuelBarHeight;
    private float fuelBarPosX;
    private float fuelBarPosY;
    private float seatBeltBarWidth;
    private float seatBeltBarHeight;
    private float seatBeltBarPosX;
    private float seatBeltBarPosY;
    /// <summary>
    /// Fuel of the vehicle the player is in, 0 for empty up to maxFuel. HandleFuelConsumption
    /// reloads it every tick from vehicleFuelLevels, which holds each vehicle's lasting value.
    /// </summary>
    private float currentFuel = 1f; // Default to full fuel
    /// <summary>
    /// A full tank is 1, so fuel values and fuelPackages amounts read directly as fractions of a
    /// tank.
    /// </summary>
    private const float maxFuel = 1f;
    /// <summary>
    /// Set each tick by OnTick: it copies isFuelBarVisible while in a vehicle and is false on foot.
    /// DrawUI and DisplayFuelBar both check it.
    /// </summary>
    private bool showFuelBar = false;
    private bool isOutOfFuel = false;
    /// <summary>
    /// Fuel per vehicle, keyed by entity Handle. The first time a handle is seen, it gets a random
    /// level from 0.3 up to 1. This map lives only in memory and is not written to any file.
    /// </summary>
    private Dictionary<int, float> vehicleFuelLevels = new Dictionary<int, float>();
    /// <summary>
    /// Seconds that stamina regeneration waits after the bar reaches 0.
    /// </summary>
    private const float STAMINA_COOLDOWN_DURATION = 5f;
    Random random = new Random();
    /// <summary>
    /// These flags limit the shop and pharmacy prompts to one ShowHelpTextThisFrame call per
    /// approach. Both are cleared only when the player is away from every entry in storeLocations.
    /// </summary>
    private bool hasShownShopHelpText = false;
    private bool hasShownPharmacyHelpText = false;

    //GasPump
    private bool shouldSpawnGasPumps = true;

    //refuel
    private bool isRefuelMenuVisible = false;
    /// <summary>
    /// Maps the label to (fraction of a tank added, price). The fraction also sets the refuel time
    /// at 15 seconds per full tank: 0.05 takes 0.75 s, 0.25 takes 3.75 s and 0.5 takes 7.5 s.
    /// </summary>
    private Dictionary<string, Tuple<float, int>> fuelPackages = new Dictionary<string, Tuple<float, int>>
{
    { "1 Liter", Tuple.Create(0.05f, 20) },
    { "5 Liters", Tuple.Create(0.25f, 50) },
    { "10 Liters", Tuple.Create(0.5f, 100) }
};

    //GasPump
    private List<Vector4> gasPumpLocations = new List<Vector4>
{
    new Vector4(1690.14f, 4927.96f, 41.2435f, -125.257103f), //Grapeseed Liquor Store
    new Vector4(1684.60461f, 4931.749f, 41.2435f, -125.257103f)   // Grapeseed Liquor Store
};
    /// <summary>
    /// Step between neighbouring slider options. A 0.01 to 0.1 range yields about 113 options, and
    /// a 0 to 1 range about 1250.
    /// </summary>
    private const float adjustmentAmount = 0.0008f;
    /// <summary>
    /// Coarser step for the speedometer sliders. A 0.1 to 2.0 scale range yields about 238 options.
    /// </summary>
    private const float meteradjustmentAmount = 0.008f; //ONLY FOR SPEEDOMETER

    private float hungerBarValue { get; set; } = 1f;
    private float thirstBarValue { get; set; } = 1f;
    private float FuelBarValue { get; set; } = 1f;

    /// <summary>
    /// Each flag both hides its element and switches its mechanic off. For example, a hidden hunger
    /// bar pins hunger at full, and a hidden fuel bar stops consumption and treats the tank as
    /// full. All are saved under [Visibility].
    /// </summary>
    private bool isHealthBarVisible;
    private bool isArmourBarVisible;
    private bool isHungerBarVisible;
    private bool isThirstBarVisible;
    private bool isFuelBarVisible;
    private bool isSeatBeltVisible;
    private bool isSpeedometerVisible;
    private bool isSpeedometerBarVisible;
    // for speedbar
    private float speedBarWidth = 0.15f;
    private float speedBarHeight = 0.02f;
    private float speedBarPosX = 0.5f;
    private float speedBarPosY = 0.85f;
    /// <summary>
    /// End colours for the speed bar fill, blended by speed fraction in LerpColor; both can be
    /// overridden by LowColor/HighColor in [SpeedometerBar] as A,R,G,B.
    /// </summary>
    private Color speedBarLowColor = Color.FromArgb(200, 255, 255, 255);
    private Color speedBarHighColor = Color.FromArgb(200, 225, 225, 225);
    /// <summary>
    /// Smoothed speed fraction for the bar fill. Each drawn frame moves it 10% of the remaining gap
    /// toward the real fraction, so the fill trails sudden speed changes.
    /// </summary>
    private float animatedSpeedBarWidth = 0f;
    /// <summary>
    /// Relative paths, resolved against the process's current directory; the other ini files use
    /// the same scripts/VHud folder.
    /// </summary>
    private readonly string configFilePath = "scripts/VHud/config.ini";
    private readonly string consumptionRateFilePath = "scripts/VHud/consumption_rate.ini";

    private bool isInventoryVisible = false;
    /// <summary>
    /// Maps a store position to a banner texture dictionary and name. The keys also act as the shop
    /// zones in CheckPlayerInStoreZone, while the shop prompt uses storeLocations from config, so
    /// the two sets of positions need to match for prompt and key to agree. Lookups by exact
    /// Vector3 key are not used; positions are compared by distance.
    /// </summary>
    private Dictionary<Vector3, Tuple<string, string>> storeBackgroundSprites = new Dictionary<Vector3, Tuple<string, string>>
{
    { new Vector3(374.199f, 327.709f, 103.566f), Tuple.Create("shopui_title_conveniencestore", "shopui_title_conveniencestore") },
    { new Vector3(1162.95f, -322.688f, 69.205f), Tuple.Create("shopui_title_gasstation", "shopui_title_gasstation") },
    { new Vector3(1136.379f, -982.544f, 46.416f), Tuple.Create("shopui_title_liquorstore2", "shopui_title_liquorstore2") },
    { new Vector3(-47.869f, -1756.273f, 29.421f), Tuple.Create("shopui_title_gasstation", "shopui_title_gasstation") },
    { new Vector3(-1222.934f, -906.467f, 12.326f), Tuple.Create("shopui_title_liquorstore2", "shopui_title_liquorstore2") },
    { new Vector3(-1488.066f, -379.020f, 40.163f), Tuple.Create("shopui_title_liquorstore2", "shopui_title_liquorstore2") },
    { new Vector3(2555.309f, 382.790f, 108.623f), Tuple.Create("shopui_title_conveniencestore", "shopui_title_conveniencestore") },
    { new Vector3(-3041.425f, 585.833f, 7.909f), Tuple.Create("shopui_title_conveniencestore", "shopui_title_conveniencestore") },
    { new Vector3(-3243.856f, 1002.134f, 12.831f), Tuple.Create("shopui_title_conveniencestore", "shopui_title_conveniencestore") },
    { new Vector3(2677.322f, 3281.901f, 55.241f), Tuple.Create("shopui_title_conveniencestore", "shopui_title_conveniencestore") },
    { new Vector3(1960.757f, 3742.551f, 32.344f), Tuple.Create("shopui_title_conveniencestore", "shopui_title_conveniencestore") },
    { new Vector3(1730.389f, 6416.114f, 35.037f), Tuple.Create("shopui_title_conveniencestore", "shopui_title_conveniencestore") }
};
    // Store locations (loaded from config)
    private List<Vector3> storeLocations = new List<Vector3>();

    // List to hold blips
    private List<Vector3> gasStations = new List<Vector3>();

    //Talk
    private float interactionRadius = 1.5f; // Radius to trigger prompt and text display
    /// <summary>
    /// Recomputed at the start of every tick by the zone checks; OnKeyDown reads them to decide
    /// whether E opens the shop or pharmacy.
    /// </summary>
    private bool isInStoreZone = false;
    private bool isInPharmacyZone = false;
    /// <summary>
    /// Filled only from the [PharmacyBlips] section of config.ini and written back by SaveConfig.
    /// </summary>
    private List<Vector3> pharmacyLocations = new List<Vector3>();

    /// <summary>
    /// In-memory item counts; InitializeInventoryMenu replaces its contents from inventory.ini each
    /// time the inventory menu opens.
    /// </summary>
    private PlayerInventory playerInventory = new PlayerInventory();

    // Add a dictionary to store item effects
    private Dictionary<string, (float hunger, float thirst)> itemEffects = new Dictionary<string, (float hunger, float thirst)>
{
    { "Meteorite", (0.1f, 0f) },    //prop_choc_meto
    { "EgoChaser", (0.1f, 0f) },   //prop_choc_ego
    { "PsQs", (0.1f, 0f) },       //prop_choc_pq
    { "Burger", (0.4f, 0f) },      //prop_cs_burger_01 
    { "Donut", (0.3f, 0f) },       //prop_amb_donut
    { "Sandwich", (0.2f, 0f) },    //prop_sandwich_01
    { "Hotdog", (0.3f, 0f) },      //prop_cs_hotdog_01
    { "Sprunk Soda", (0f, 0.2f) },    //prop_ld_can_01
    { "Energy Drink", (0f, 0.5f) }, //prop_energy_drink
    { "E-Cola", (0f, 0.2f) },       //prop_ecola_can
    { "Water", (0f, 0.4f) },        //vw_prop_casino_water_bottle_01a
    { "Canned Liquor", (-0.05f, 0f) }, //ba_prop_club_tonic_bottle
    { "Medkit", (0.8f, 0f) }      //prop_ld_can_01b
};

    /// <summary>
    /// Item name to count store. GetItems hands out the live dictionary, so ConsumeItem decrements
    /// counts and removes entries on it directly.
    /// </summary>
    private class PlayerInventory
    {
        private Dictionary<string, int> inventoryItems;

        public PlayerInventory()
        {
            inventoryItems = new Dictionary<string, int>();
        }

        /// <summary>
        /// A name not yet present starts at 1; otherwise its count goes up by one. Names are
        /// case-sensitive keys.
        /// </summary>
        public void AddItem(string itemName)
        {
            if (inventoryItems.ContainsKey(itemName))
            {
                inventoryItems[itemName]++;
            }
            else
            {
                inventoryItems[itemName] = 1;
            }
        }

        public Dictionary<string, int> GetItems()
        {
            return inventoryItems;
        }

        /// <summary>
        /// Used before loading from file, so that loaded counts replace the old ones rather than
        /// adding to them.
        /// </summary>
        public void ClearInventory()
        {
            inventoryItems.Clear();
        }
    }
    /// <summary>
    /// Matches the $100 written into the rent prompt text in CheckMotelDoorInteractions; a price
    /// change needs both.
    /// </summary>
    private const int MOTEL_RENT_PRICE = 100;

    /// <summary>
    /// One rentable door. DoorHash identifies the door to the native door system and in motel.ini.
    /// DoorEntity is the prop found near Position at start-up and may be null.
    /// </summary>
    public class MotelDoor
    {
        public Vector3 Position { get; set; }      // Door position
        public Vector3 RestPosition { get; set; }  // Rest position
        public float RestHeading { get; set; }     // Player heading after resting
        public float Heading { get; set; }         // Door heading in degrees
        public bool IsRented { get; set; }         // Locked/unlocked state
        public uint DoorHash { get; set; }         // Unique door identifier
        public Prop DoorEntity { get; set; }
        /// <summary>
        /// Unit vector in the X/Z plane built from Heading in degrees. For example, Heading 90
        /// gives about (1, 0, 0) and Heading 0 gives (0, 0, 1).
        /// </summary>
        public Vector3 ForwardVector => Vector3.Normalize(
            new Vector3(
                (float)Math.Sin(Math.PI * Heading / 180),
                0f,
                (float)Math.Cos(Math.PI * Heading / 180)
            )
        );
    }

    /// <summary>
    /// Filled by InitializeMotelDoors; CheckMotelDoorInteractions walks it every tick.
    /// </summary>
    private List<MotelDoor> motelDoors = new List<MotelDoor>();
    /// <summary>
    /// Time of day from the last UpdateStress call. TimeSpan.Zero marks "not seen yet", so the
    /// first call cannot count a midnight.
    /// </summary>
    private TimeSpan previousTime = TimeSpan.Zero;

    /// <summary>
    /// Each value maps to one Apply...Preset method through ApplyPreset.
    /// </summary>
    private enum PresetType
    {
        PreOne,
        PreTwo,
        PreThree
    }

    /// <summary>
    /// Points that end a rental when the player stands within 0.1 of one, checked each tick in
    /// HasPlayerExitedMotel.
    /// </summary>
    private List<Vector3> exitLocations = new List<Vector3>
{
    new Vector3(371.9063f, -1791.2080f, 29.09558f),
    new Vector3(367.2001f, -1802.5360f, 29.07684f),
    new Vector3(378.8667f, -1812.3600f, 29.05728f),
    new Vector3(380.4137f, -1813.6090f, 29.05542f),
    new Vector3(401.3962f, -1795.3800f, 29.15571f),
    new Vector3(398.5946f, -1789.2950f, 29.15419f)
};
    
    /// <summary>
    /// Called from the U key. Only the flag changes; DrawSpeedometer picks its label from
    /// isUnitKmph on every frame, so the change shows at once and is saved here.
    /// </summary>
    private void ToggleSpeedUnit()
    {
        isUnitKmph = !isUnitKmph;
        SaveConfig();
    }

    /// <summary>
    /// Order matters. Config must load before the menus are built, because each slider picks its
    /// starting option from the current field value. InitializeMotelDoors has to find the door
    /// props before it applies saved rentals.
    /// </summary>
    public VHud()
    {
        // Load configuration
        LoadConfig();
        // Load consumption rates
        LoadConsumptionRates();

        // Register event handlers
        this.Tick += OnTick;
        this.KeyDown += OnKeyDown;

        // Add blips for stores and fuel stations
        AddBlips();
        

        // Initialize menus
        menuPool = new MenuPool();
        InitializeMenus(); // Call this method to initialize the mainMenu
        InitializeShopMenu(); // Call this method to initialize the shopMenu
        InitializeRefuelMenu();
        InitializeInventoryMenu(); // Initialize the inventory menu
        InitializePharmacyMenu();
        // Finds the door props, then applies motel.ini, so saved rentals unlock the matching doors
        // in the world.
        InitializeMotelDoors();

        // Load the texture dictionaries
        LoadTextureDicts();

    }
    /// <summary>
    /// Builds the main menu and every settings submenu at once, because each Create method runs
    /// while the categories array is built. Calling it again from OnKeyDown builds a fresh tree
    /// whose sliders start at the current values.
    /// </summary>
    private void InitializeMenus()
    {
        mainMenu = new UIMenu("Hud Menu", "Control hud size and position");
        menuPool.Add(mainMenu);

        // Set the banner
        Sprite customBanner = new Sprite("vhud", "vhud_bg", new Point(0, 0), new System.Drawing.Size(431, 107));
        mainMenu.SetBannerType(customBanner);

        // Main category buttons
        var categories = new[]
        {
            ("Presets", CreatePresetsMenu()),
            ("Change Size", CreateSizeMenu()),
            ("Change Position", CreatePositionMenu()),
            ("Speedometer", CreateSpeedometerMenu()),
            ("Visibility", CreateVisibilityMenu()),
        };

        // BindMenuToItem makes selecting the button open its submenu; the arrow label only marks
        // such items.
        foreach (var (label, submenu) in categories)
        {
            var btn = new UIMenuItem(label);
            btn.SetRightLabel("→");
            mainMenu.AddItem(btn);
            mainMenu.BindMenuToItem(submenu, btn);
        }
    }
    /// <summary>
    /// Each item applies one preset when activated; ApplyPreset saves the result and shows a
    /// notice.
    /// </summary>
    private UIMenu CreatePresetsMenu()
    {
        UIMenu presetsMenu = new UIMenu("Presets", "Select a HUD Style Preset");
        menuPool.Add(presetsMenu);

        // Set the banner
        Sprite customBanner = new Sprite("vhud", "vhud_bg", new Point(0, 0), new System.Drawing.Size(431, 107));
        presetsMenu.SetBannerType(customBanner);

        var presets = new[]
        {
        ("PreOne", new Action(() => ApplyPreset(PresetType.PreOne))),
        ("PreTwo", new Action(() => ApplyPreset(PresetType.PreTwo))),
        ("PreThree", new Action(() => ApplyPreset(PresetType.PreThree))),
    };

        foreach (var preset in presets)
        {
            var menuItem = new UIMenuItem(preset.Item1);
            // preset is the foreach variable, which C# gives a fresh copy per iteration, so each
            // item calls its own preset.
            menuItem.Activated += (s, e) => preset.Item2();
            presetsMenu.AddItem(menuItem);
        }

        return presetsMenu;
    }

    /// <summary>
    /// Each factory in the array runs inside the loop, so all size submenus exist and sit in
    /// menuPool once this returns.
    /// </summary>
    private UIMenu CreateSizeMenu()
    {
        UIMenu sizeMenu = new UIMenu("Edit Size", "Adjust H/A/F/W size");
        menuPool.Add(sizeMenu);

        // Set the banner
        Sprite customBanner = new Sprite("vhud", "vhud_bg", new Point(0, 0), new System.Drawing.Size(431, 107));
        sizeMenu.SetBannerType(customBanner);

        var submenus = new[]
        {
            ("Cash", (Func<UIMenu>)CreateCashSubMenu),
            ("Health", (Func<UIMenu>)CreateHealthSubMenu),
            ("Armour", (Func<UIMenu>)CreateArmorSubMenu),
            ("Hunger", (Func<UIMenu>)CreatehungerSubMenu),
            ("Thirst", (Func<UIMenu>)CreatethirstSubMenu),
            ("Running", (Func<UIMenu>)CreateRunningSubMenu),
            ("Stress", (Func<UIMenu>)CreateStressSubMenu),
            ("Fuel", (Func<UIMenu>)CreateFuelSubMenu),
            ("SeatBelt", (Func<UIMenu>)CreateSeatBeltSubMenu),
        };

        foreach (var (label, createFunc) in submenus)
        {
            var menuItem = new UIMenuItem(label);
            menuItem.SetRightLabel("→");
            sizeMenu.AddItem(menuItem);
            sizeMenu.BindMenuToItem(createFunc(), menuItem);
        }

        return sizeMenu;
    }
    /// <summary>
    /// The running and stress bars have no default in LoadConfig's missing-file branch; their
    /// sliders start from the field initialisers or loaded values.
    /// </summary>
    private UIMenu CreateRunningSubMenu()
    {
        UIMenu runningMenu = new UIMenu("Edit Running", "Adjust running bar size");
        menuPool.Add(runningMenu);
        AddBanner(runningMenu);

        var widthSlider = CreateDimensionSlider("Width", 0.01f, 0.1f, adjustmentAmount, runningBarWidth);
        var heightSlider = CreateDimensionSlider("Height", 0.01f, 0.1f, adjustmentAmount, runningBarHeight);

        // Items hold boxed floats, so the cast unboxes them. The field changes live, but bar sizes
        // are written to disk only when the main menu closes or something else calls SaveConfig.
        widthSlider.OnListChanged += (s, e) => runningBarWidth = (float)widthSlider.Items[widthSlider.Index];
        heightSlider.OnListChanged += (s, e) => runningBarHeight = (float)heightSlider.Items[heightSlider.Index];

        runningMenu.AddItem(widthSlider);
        runningMenu.AddItem(heightSlider);

        return runningMenu;
    }

    private UIMenu CreateStressSubMenu()
    {
        UIMenu stressMenu = new UIMenu("Edit Stress", "Adjust stress bar size");
        menuPool.Add(stressMenu);
        AddBanner(stressMenu);

        var widthSlider = CreateDimensionSlider("Width", 0.01f, 0.1f, adjustmentAmount, stressBarWidth);
        var heightSlider = CreateDimensionSlider("Height", 0.01f, 0.1f, adjustmentAmount, stressBarHeight);

        widthSlider.OnListChanged += (s, e) => stressBarWidth = (float)widthSlider.Items[widthSlider.Index];
        heightSlider.OnListChanged += (s, e) => stressBarHeight = (float)heightSlider.Items[heightSlider.Index];

        stressMenu.AddItem(widthSlider);
        stressMenu.AddItem(heightSlider);

        return stressMenu;
    }

    /// <summary>
    /// Text scale from 0.1 to 2.0 in steps of 0.01, about 191 options.
    /// </summary>
    private UIMenu CreateCashSubMenu()
    {
        UIMenu cashMenu = new UIMenu("Cash Size", "Adjust cash text size");
        menuPool.Add(cashMenu);
        AddBanner(cashMenu);

        var sizeSlider = CreateDimensionSlider("Text Scale", 0.1f, 2.0f, 0.01f, cashScale);
        sizeSlider.OnListChanged += (s, e) => cashScale = (float)sizeSlider.Items[sizeSlider.Index];

        cashMenu.AddItem(sizeSlider);

        return cashMenu;
    }
    /// <summary>
    /// Same two-slider pattern as the other bar size menus, with the range limits held in locals.
    /// </summary>
    private UIMenu CreateHealthSubMenu()
    {
        UIMenu healthMenu = new UIMenu("Edit Health", "Adjust health bar size");
        menuPool.Add(healthMenu);
        AddBanner(healthMenu);

        float minWidth = 0.01f;
        float maxWidth = 0.1f;
        float minHeight = 0.01f;
        float maxHeight = 0.1f;

        var widthSlider = CreateDimensionSlider("Width", minWidth, maxWidth, adjustmentAmount, healthBarWidth);
        widthSlider.OnListChanged += (sender, args) =>
        {
            healthBarWidth = (float)widthSlider.Items[widthSlider.Index];
        };
        healthMenu.AddItem(widthSlider);

        var heightSlider = CreateDimensionSlider("Height", minHeight, maxHeight, adjustmentAmount, healthBarHeight);
        heightSlider.OnListChanged += (sender, args) =>
        {
            healthBarHeight = (float)heightSlider.Items[heightSlider.Index];
        };
        healthMenu.AddItem(heightSlider);

        return healthMenu;
    }

    private UIMenu CreateArmorSubMenu()
    {
        UIMenu armorMenu = new UIMenu("Edit Armor", "Adjust armour bar size");
        menuPool.Add(armorMenu);
        AddBanner(armorMenu);

        var widthSlider = CreateDimensionSlider("Width", 0.01f, 0.1f, adjustmentAmount, armourBarWidth);
        var heightSlider = CreateDimensionSlider("Height", 0.01f, 0.1f, adjustmentAmount, armourBarHeight);

        widthSlider.OnListChanged += (s, e) => armourBarWidth = (float)widthSlider.Items[widthSlider.Index];
        heightSlider.OnListChanged += (s, e) => armourBarHeight = (float)heightSlider.Items[heightSlider.Index];

        armorMenu.AddItem(widthSlider);
        armorMenu.AddItem(heightSlider);

        return armorMenu;
    }

    private UIMenu CreatehungerSubMenu()
    {
        UIMenu hungerMenu = new UIMenu("Edit Hunger", "Adjust hunger bar size");
        menuPool.Add(hungerMenu);
        AddBanner(hungerMenu);

        var widthSlider = CreateDimensionSlider("Width", 0.01f, 0.1f, adjustmentAmount, hungerBarWidth);
        var heightSlider = CreateDimensionSlider("Height", 0.01f, 0.1f, adjustmentAmount, hungerBarHeight);

        widthSlider.OnListChanged += (s, e) => hungerBarWidth = (float)widthSlider.Items[widthSlider.Index];
        heightSlider.OnListChanged += (s, e) => hungerBarHeight = (float)heightSlider.Items[heightSlider.Index];

        hungerMenu.AddItem(widthSlider);
        hungerMenu.AddItem(heightSlider);

        return hungerMenu;
    }

    private UIMenu CreatethirstSubMenu()
    {
        UIMenu thirstMenu = new UIMenu("Edit Thirst", "Adjust thirst bar size");
        menuPool.Add(thirstMenu);
        AddBanner(thirstMenu);

        var widthSlider = CreateDimensionSlider("Width", 0.01f, 0.1f, adjustmentAmount, thirstBarWidth);
        var heightSlider = CreateDimensionSlider("Height", 0.01f, 0.1f, adjustmentAmount, thirstBarHeight);

        widthSlider.OnListChanged += (s, e) => thirstBarWidth = (float)widthSlider.Items[widthSlider.Index];
        heightSlider.OnListChanged += (s, e) => thirstBarHeight = (float)heightSlider.Items[heightSlider.Index];

        thirstMenu.AddItem(widthSlider);
        thirstMenu.AddItem(heightSlider);

        return thirstMenu;
    }

    private UIMenu CreateFuelSubMenu()
    {
        UIMenu fuelMenu = new UIMenu("Edit Fuel", "Adjust fuel bar size");
        menuPool.Add(fuelMenu);
        AddBanner(fuelMenu);

        var widthSlider = CreateDimensionSlider("Width", 0.01f, 0.1f, adjustmentAmount, fuelBarWidth);
        var heightSlider = CreateDimensionSlider("Height", 0.01f, 0.1f, adjustmentAmount, fuelBarHeight);

        widthSlider.OnListChanged += (s, e) => fuelBarWidth = (float)widthSlider.Items[widthSlider.Index];
        heightSlider.OnListChanged += (s, e) => fuelBarHeight = (float)heightSlider.Items[heightSlider.Index];

        fuelMenu.AddItem(widthSlider);
        fuelMenu.AddItem(heightSlider);

        return fuelMenu;
    }

    private UIMenu CreateSeatBeltSubMenu()
    {
        UIMenu seatBeltMenu = new UIMenu("Edit SeatBelt", "Adjust seatbelt bar size");
        menuPool.Add(seatBeltMenu);
        AddBanner(seatBeltMenu);

        var widthSlider = CreateDimensionSlider("Width", 0.01f, 0.1f, adjustmentAmount, seatBeltBarWidth);
        var heightSlider = CreateDimensionSlider("Height", 0.01f, 0.1f, adjustmentAmount, seatBeltBarHeight);

        widthSlider.OnListChanged += (s, e) => seatBeltBarWidth = (float)widthSlider.Items[widthSlider.Index];
        heightSlider.OnListChanged += (s, e) => seatBeltBarHeight = (float)heightSlider.Items[heightSlider.Index];

        seatBeltMenu.AddItem(widthSlider);
        seatBeltMenu.AddItem(heightSlider);

        return seatBeltMenu;
    }

    /// <summary>
    /// Puts the shared vhud_bg banner on a submenu; the texture dictionary is named "vhud".
    /// </summary>
    private void AddBanner(UIMenu menu)
    {
        Sprite customBanner = new Sprite("vhud", "vhud_bg", new Point(0, 0), new System.Drawing.Size(431, 107));
        menu.SetBannerType(customBanner);
    }

    /// <summary>
    /// Builds options by repeated float addition from min, so values carry rounding drift and the
    /// last option can fall just short of max. For example, 0.01 to 0.1 in steps of 0.0008 runs
    /// 0.01, 0.0108, … up to about 0.0996. The start index is the option nearest currentValue, so a
    /// value outside the range starts at the nearest end.
    /// </summary>
    private UIMenuListItem CreateDimensionSlider(string label, float min, float max, float step, float currentValue)
    {
        List<dynamic> options = new List<dynamic>();
        for (float value = min; value <= max; value += step)
        {
            options.Add(value);
        }

        int currentIndex = GetClosestIndex(options, currentValue);
        var slider = new UIMenuListItem(label, options, currentIndex);
        return slider;
    }

    /// <summary>
    /// Linear scan over every option. Ties keep the earlier index, because only a strictly smaller
    /// difference replaces the best. An empty list returns 0.
    /// </summary>
    private int GetClosestIndex(List<dynamic> options, float currentValue)
    {
        int closestIndex = 0;
        float minDifference = float.MaxValue;

        for (int i = 0; i < options.Count; i++)
        {
            float optionValue = (float)options[i];
            float difference = Math.Abs(optionValue - currentValue);
            if (difference < minDifference)
            {
                minDifference = difference;
                closestIndex = i;
            }
        }

        return closestIndex;
    }
    /// <summary>
    /// Same pattern as CreateSizeMenu, with an extra Icon entry that positions every icon from one
    /// submenu.
    /// </summary>
    private UIMenu CreatePositionMenu()
    {
        UIMenu posMenu = new UIMenu("Edit Position", "Adjust H/A/F/W position");
        menuPool.Add(posMenu);

        // Set the banner
        Sprite customBanner = new Sprite("vhud", "vhud_bg", new Point(0, 0), new System.Drawing.Size(431, 107));
        posMenu.SetBannerType(customBanner);

        var submenus = new[]
        {
            ("Cash", (Func<UIMenu>)CreateCashPositionMenu),
            ("Icon", (Func<UIMenu>)CreateIconPositionMenu),
            ("Health", (Func<UIMenu>)CreateHealthPositionMenu),
            ("Armour", (Func<UIMenu>)CreateArmourPositionMenu),
            ("Hunger", (Func<UIMenu>)CreatehungerPositionMenu),
            ("Thirst", (Func<UIMenu>)CreatethirstPositionMenu),
            ("Running", (Func<UIMenu>)CreateRunningPositionMenu),
            ("Stress", (Func<UIMenu>)CreateStressPositionMenu),
            ("Fuel", (Func<UIMenu>)CreateFuelPositionMenu),
            ("SeatBelt", (Func<UIMenu>)CreateSeatBeltPositionMenu),
        };

        foreach (var (label, createFunc) in submenus)
        {
            var menuItem = new UIMenuItem(label);
            menuItem.SetRightLabel("→");
            posMenu.AddItem(menuItem);
            posMenu.BindMenuToItem(createFunc(), menuItem);
        }

        return posMenu;
    }
    /// <summary>
    /// Position sliders run from 0.01 to 1 in adjustmentAmount steps, about 1238 options each.
    /// </summary>
    private UIMenu CreateStressPositionMenu()
    {
        UIMenu stressMenu = new UIMenu("Edit Stress", "Adjust stress bar position");
        menuPool.Add(stressMenu);
        AddBanner(stressMenu);

        var xSlider = CreatePositionSlider("X Position", 0.01f, 1f, adjustmentAmount, stressBarPosX);
        var ySlider = CreatePositionSlider("Y Position", 0.01f, 1f, adjustmentAmount, stressBarPosY);

        xSlider.OnListChanged += (s, e) => stressBarPosX = (float)xSlider.Items[xSlider.Index];
        ySlider.OnListChanged += (s, e) => stressBarPosY = (float)ySlider.Items[ySlider.Index];

        stressMenu.AddItem(xSlider);
        stressMenu.AddItem(ySlider);

        return stressMenu;
    }
    private UIMenu CreateRunningPositionMenu()
    {
        UIMenu runningMenu = new UIMenu("Edit Running", "Adjust running bar position");
        menuPool.Add(runningMenu);
        AddBanner(runningMenu);

        var xSlider = CreatePositionSlider("X Position", 0.01f, 1f, adjustmentAmount, runningBarPosX);
        var ySlider = CreatePositionSlider("Y Position", 0.01f, 1f, adjustmentAmount, runningBarPosY);

        xSlider.OnListChanged += (s, e) => runningBarPosX = (float)xSlider.Items[xSlider.Index];
        ySlider.OnListChanged += (s, e) => runningBarPosY = (float)ySlider.Items[ySlider.Index];

        runningMenu.AddItem(xSlider);
        runningMenu.AddItem(ySlider);

        return runningMenu;
    }
    /// <summary>
    /// Cash and icon sliders start at 0 instead of 0.01, so an element can sit on the screen edge.
    /// </summary>
    private UIMenu CreateCashPositionMenu()
    {
        UIMenu cashMenu = new UIMenu("Cash Position", "Adjust cash display position");
        menuPool.Add(cashMenu);
        AddBanner(cashMenu);

        var xSlider = CreatePositionSlider("X Position", 0f, 1f, adjustmentAmount, cashPosX);
        var ySlider = CreatePositionSlider("Y Position", 0f, 1f, adjustmentAmount, cashPosY);

        xSlider.OnListChanged += (s, e) => cashPosX = (float)xSlider.Items[xSlider.Index];
        ySlider.OnListChanged += (s, e) => cashPosY = (float)ySlider.Items[ySlider.Index];

        cashMenu.AddItem(xSlider);
        cashMenu.AddItem(ySlider);

        return cashMenu;
    }

    private UIMenu CreateHealthPositionMenu()
    {
        UIMenu healthMenu = new UIMenu("Edit Health", "Adjust health bar position");
        menuPool.Add(healthMenu);
        AddBanner(healthMenu);

        var xSlider = CreatePositionSlider("X Position", 0.01f, 1f, adjustmentAmount, healthBarPosX);
        var ySlider = CreatePositionSlider("Y Position", 0.01f, 1f, adjustmentAmount, healthBarPosY);

        xSlider.OnListChanged += (s, e) => healthBarPosX = (float)xSlider.Items[xSlider.Index];
        ySlider.OnListChanged += (s, e) => healthBarPosY = (float)ySlider.Items[ySlider.Index];

        healthMenu.AddItem(xSlider);
        healthMenu.AddItem(ySlider);

        return healthMenu;
    }
    /// <summary>
    /// Sixteen sliders, an X and Y for each icon. Each writes only its own field, and none saves to
    /// disk until the main menu closes.
    /// </summary>
    private UIMenu CreateIconPositionMenu()
    {
        UIMenu iconMenu = new UIMenu("Icon Position", "Adjust icon position");
        menuPool.Add(iconMenu);
        AddBanner(iconMenu);

        var healthXSlider = CreatePositionSlider("Health-X", 0f, 1f, adjustmentAmount, healthIconPosX);
        var healthYSlider = CreatePositionSlider("Health-Y", 0f, 1f, adjustmentAmount, healthIconPosY);

        var armourXSlider = CreatePositionSlider("Armour-X", 0f, 1f, adjustmentAmount, armourIconPosX);
        var armourYSlider = CreatePositionSlider("Armour-Y", 0f, 1f, adjustmentAmount, armourIconPosY);

        var hungerXSlider = CreatePositionSlider("hunger-X", 0f, 1f, adjustmentAmount, hungerIconPosX);
        var hungerYSlider = CreatePositionSlider("hunger-Y", 0f, 1f, adjustmentAmount, hungerIconPosY);

        var thirstXSlider = CreatePositionSlider("thirst-X", 0f, 1f, adjustmentAmount, thirstIconPosX);
        var thirstYSlider = CreatePositionSlider("thirst-Y", 0f, 1f, adjustmentAmount, thirstIconPosY);

        var runningXSlider = CreatePositionSlider("Running-X", 0f, 1f, adjustmentAmount, runningIconPosX);
        var runningYSlider = CreatePositionSlider("Running-Y", 0f, 1f, adjustmentAmount, runningIconPosY);

        var stressXSlider = CreatePositionSlider("Stress-X", 0f, 1f, adjustmentAmount, stressIconPosX);
        var stressYSlider = CreatePositionSlider("Stress-Y", 0f, 1f, adjustmentAmount, stressIconPosY);

        var fuelXSlider = CreatePositionSlider("Fuel-X", 0f, 1f, adjustmentAmount, fuelIconPosX);
        var fuelYSlider = CreatePositionSlider("Fuel-Y", 0f, 1f, adjustmentAmount, fuelIconPosY);

        var seatXSlider = CreatePositionSlider("Seatbelt-X", 0f, 1f, adjustmentAmount, seatBeltIconPosX);
        var seatYSlider = CreatePositionSlider("Seatbelt-Y", 0f, 1f, adjustmentAmount, seatBeltIconPosY);

        healthXSlider.OnListChanged += (s, e) => healthIconPosX = (float)healthXSlider.Items[healthXSlider.Index];
        healthYSlider.OnListChanged += (s, e) => healthIconPosY = (float)healthYSlider.Items[healthYSlider.Index];

        armourXSlider.OnListChanged += (s, e) => armourIconPosX = (float)armourXSlider.Items[armourXSlider.Index];
        armourYSlider.OnListChanged += (s, e) => armourIconPosY = (float)armourYSlider.Items[armourYSlider.Index];

        hungerXSlider.OnListChanged += (s, e) => hungerIconPosX = (float)hungerXSlider.Items[hungerXSlider.Index];
        hungerYSlider.OnListChanged += (s, e) => hungerIconPosY = (float)hungerYSlider.Items[hungerYSlider.Index];

        thirstXSlider.OnListChanged += (s, e) => thirstIconPosX = (float)thirstXSlider.Items[thirstXSlider.Index];
        thirstYSlider.OnListChanged += (s, e) => thirstIconPosY = (float)thirstYSlider.Items[thirstYSlider.Index];

        runningXSlider.OnListChanged += (s, e) => runningIconPosX = (float)runningXSlider.Items[runningXSlider.Index];
        runningYSlider.OnListChanged += (s, e) => runningIconPosY = (float)runningYSlider.Items[runningYSlider.Index];

        stressXSlider.OnListChanged += (s, e) => stressIconPosX = (float)stressXSlider.Items[stressXSlider.Index];
        stressYSlider.OnListChanged += (s, e) => stressIconPosY = (float)stressYSlider.Items[stressYSlider.Index];

        fuelXSlider.OnListChanged += (s, e) => fuelIconPosX = (float)fuelXSlider.Items[fuelXSlider.Index];
        fuelYSlider.OnListChanged += (s, e) => fuelIconPosY = (float)fuelYSlider.Items[fuelYSlider.Index];

        seatXSlider.OnListChanged += (s, e) => seatBeltIconPosX = (float)seatXSlider.Items[seatXSlider.Index];
        seatYSlider.OnListChanged += (s, e) => seatBeltIconPosY = (float)seatYSlider.Items[seatYSlider.Index];

        iconMenu.AddItem(healthXSlider);
        iconMenu.AddItem(healthYSlider);
        iconMenu.AddItem(armourXSlider);
        iconMenu.AddItem(armourYSlider);
        iconMenu.AddItem(hungerXSlider);
        iconMenu.AddItem(hungerYSlider);
        iconMenu.AddItem(thirstXSlider);
        iconMenu.AddItem(thirstYSlider);
        iconMenu.AddItem(runningXSlider);
        iconMenu.AddItem(runningYSlider);
        iconMenu.AddItem(stressXSlider);
        iconMenu.AddItem(stressYSlider);
        iconMenu.AddItem(fuelXSlider);
        iconMenu.AddItem(fuelYSlider);
        iconMenu.AddItem(seatXSlider);
        iconMenu.AddItem(seatYSlider);

        return iconMenu;
    }

    private UIMenu CreateArmourPositionMenu()
    {
        UIMenu armorMenu = new UIMenu("Edit Armour", "Adjust armour bar position");
        menuPool.Add(armorMenu);
        AddBanner(armorMenu);

        var xSlider = CreatePositionSlider("X Position", 0.01f, 1f, adjustmentAmount, armourBarPosX);
        var ySlider = CreatePositionSlider("Y Position", 0.01f, 1f, adjustmentAmount, armourBarPosY);

        xSlider.OnListChanged += (s, e) => armourBarPosX = (float)xSlider.Items[xSlider.Index];
        ySlider.OnListChanged += (s, e) => armourBarPosY = (float)ySlider.Items[ySlider.Index];

        armorMenu.AddItem(xSlider);
        armorMenu.AddItem(ySlider);

        return armorMenu;
    }

    private UIMenu CreatehungerPositionMenu()
    {
        UIMenu hungerMenu = new UIMenu("Edit Hunger", "Adjust hunger bar position");
        menuPool.Add(hungerMenu);
        AddBanner(hungerMenu);

        var xSlider = CreatePositionSlider("X Position", 0.01f, 1f, adjustmentAmount, hungerBarPosX);
        var ySlider = CreatePositionSlider("Y Position", 0.01f, 1f, adjustmentAmount, hungerBarPosY);

        xSlider.OnListChanged += (s, e) => hungerBarPosX = (float)xSlider.Items[xSlider.Index];
        ySlider.OnListChanged += (s, e) => hungerBarPosY = (float)ySlider.Items[ySlider.Index];

        hungerMenu.AddItem(xSlider);
        hungerMenu.AddItem(ySlider);

        return hungerMenu;
    }

    private UIMenu CreatethirstPositionMenu()
    {
        UIMenu thirstMenu = new UIMenu("Edit Thirst", "Adjust thirst bar position");
        menuPool.Add(thirstMenu);
        AddBanner(thirstMenu);

        var xSlider = CreatePositionSlider("X Position", 0.01f, 1f, adjustmentAmount, thirstBarPosX);
        var ySlider = CreatePositionSlider("Y Position", 0.01f, 1f, adjustmentAmount, thirstBarPosY);

        xSlider.OnListChanged += (s, e) => thirstBarPosX = (float)xSlider.Items[xSlider.Index];
        ySlider.OnListChanged += (s, e) => thirstBarPosY = (float)ySlider.Items[ySlider.Index];

        thirstMenu.AddItem(xSlider);
        thirstMenu.AddItem(ySlider);

        return thirstMenu;
    }

    private UIMenu CreateFuelPositionMenu()
    {
        UIMenu fuelMenu = new UIMenu("Edit Fuel", "Adjust fuel bar position");
        menuPool.Add(fuelMenu);
        AddBanner(fuelMenu);

        var xSlider = CreatePositionSlider("X Position", 0.01f, 1f, adjustmentAmount, fuelBarPosX);
        var ySlider = CreatePositionSlider("Y Position", 0.01f, 1f, adjustmentAmount, fuelBarPosY);

        xSlider.OnListChanged += (s, e) => fuelBarPosX = (float)xSlider.Items[xSlider.Index];
        ySlider.OnListChanged += (s, e) => fuelBarPosY = (float)ySlider.Items[ySlider.Index];

        fuelMenu.AddItem(xSlider);
        fuelMenu.AddItem(ySlider);

        return fuelMenu;
    }

    private UIMenu CreateSeatBeltPositionMenu()
    {
        UIMenu seatBeltMenu = new UIMenu("Edit Seatbelt", "Adjust seatbelt bar position");
        menuPool.Add(seatBeltMenu);
        AddBanner(seatBeltMenu);

        var xSlider = CreatePositionSlider("X Position", 0.01f, 1f, adjustmentAmount, seatBeltBarPosX);
        var ySlider = CreatePositionSlider("Y Position", 0.01f, 1f, adjustmentAmount, seatBeltBarPosY);

        xSlider.OnListChanged += (s, e) => seatBeltBarPosX = (float)xSlider.Items[xSlider.Index];
        ySlider.OnListChanged += (s, e) => seatBeltBarPosY = (float)ySlider.Items[ySlider.Index];

        seatBeltMenu.AddItem(xSlider);
        seatBeltMenu.AddItem(ySlider);

        return seatBeltMenu;
    }

    /// <summary>
    /// Same construction as CreateDimensionSlider: options by repeated addition and a start index
    /// from GetClosestIndex.
    /// </summary>
    private UIMenuListItem CreatePositionSlider(string label, float min, float max, float step, float currentValue)
    {
        List<dynamic> options = new List<dynamic>();
        for (float value = min; value <= max; value += step)
        {
            options.Add(value);
        }

        int currentIndex = GetClosestIndex(options, currentValue);
        var slider = new UIMenuListItem(label, options, currentIndex);
        return slider;
    }

    /// <summary>
    /// Unlike the other category menus, the items here are created inside the tuple array and only
    /// get their arrow label and binding in the loop.
    /// </summary>
    private UIMenu CreateSpeedometerMenu()
    {
        UIMenu speedameterMenu = new UIMenu("Edit Speedmeter", "Adjust speedometer settings");
        menuPool.Add(speedameterMenu);

        // Set the banner
        Sprite customBanner = new Sprite("vhud", "vhud_bg", new Point(0, 0), new System.Drawing.Size(431, 107));
        speedameterMenu.SetBannerType(customBanner);

        var submenus = new[]
        {
        (new UIMenuItem("Unit"), (Func<UIMenu>)CreateUnitSubMenu),
        (new UIMenuItem("Number"), (Func<UIMenu>)CreateNumberSubMenu),
        (new UIMenuItem("Speedbar"), (Func<UIMenu>)CreateSpeedbarSubMenu)
    };

        foreach (var (menuItem, createFunc) in submenus)
        {
            menuItem.SetRightLabel("→");
            speedameterMenu.AddItem(menuItem);
            speedameterMenu.BindMenuToItem(createFunc(), menuItem);
        }

        return speedameterMenu;
    }

    /// <summary>
    /// Unlike the bar submenus, every speedometer slider writes config.ini on each change.
    /// </summary>
    private UIMenu CreateUnitSubMenu()
    {
        UIMenu unitMenu = new UIMenu("Unit Settings", "Adjust speedometer unit properties");
        menuPool.Add(unitMenu);
        AddBanner(unitMenu);

        var scaleSlider = CreateDimensionSlider("Unit Scale", 0.1f, 2.0f, meteradjustmentAmount, unitScale);
        scaleSlider.OnListChanged += (sender, args) =>
        {
            unitScale = (float)scaleSlider.Items[scaleSlider.Index];
            SaveConfig();
        };
        unitMenu.AddItem(scaleSlider);

        var xPosSlider = CreatePositionSlider("Unit-X Position", 0f, 1f, meteradjustmentAmount, unitPosX);
        xPosSlider.OnListChanged += (sender, args) =>
        {
            unitPosX = (float)xPosSlider.Items[xPosSlider.Index];
            SaveConfig();
        };
        unitMenu.AddItem(xPosSlider);

        var yPosSlider = CreatePositionSlider("Unit-Y Position", 0f, 1f, meteradjustmentAmount, unitPosY);
        yPosSlider.OnListChanged += (sender, args) =>
        {
            unitPosY = (float)yPosSlider.Items[yPosSlider.Index];
            SaveConfig();
        };
        unitMenu.AddItem(yPosSlider);

        // Option 0 is KM/H and option 1 is MPH, and the start index comes from isUnitKmph. The
        // handler maps the new index back the same way, so the list order and this mapping must
        // match.
        var unitToggleSlider = new UIMenuListItem("Unit Format", new List<dynamic> { "KM/H", "MPH" }, isUnitKmph ? 0 : 1);
        unitToggleSlider.OnListChanged += (sender, index) =>
        {
            isUnitKmph = index == 0;
            speedometerUnit = isUnitKmph ? "KM/H" : "MPH";
            SaveConfig();
        };
        unitMenu.AddItem(unitToggleSlider);

        return unitMenu;
    }

    /// <summary>
    /// Scale 0.1 to 2.0 and positions 0 to 1, all stepped by meteradjustmentAmount.
    /// </summary>
    private UIMenu CreateNumberSubMenu()
    {
        UIMenu numberMenu = new UIMenu("Number Settings", "Adjust speedometer number properties");
        menuPool.Add(numberMenu);
        AddBanner(numberMenu);

        var scaleSlider = CreateDimensionSlider("Number Scale", 0.1f, 2.0f, meteradjustmentAmount, speedNumberScale);
        scaleSlider.OnListChanged += (sender, args) =>
        {
            speedNumberScale = (float)scaleSlider.Items[scaleSlider.Index];
            SaveConfig();
        };
        numberMenu.AddItem(scaleSlider);

        var xPosSlider = CreatePositionSlider("Number-X Position", 0f, 1f, meteradjustmentAmount, speedNumberPosX);
        xPosSlider.OnListChanged += (sender, args) =>
        {
            speedNumberPosX = (float)xPosSlider.Items[xPosSlider.Index];
            SaveConfig();
        };
        numberMenu.AddItem(xPosSlider);

        var yPosSlider = CreatePositionSlider("Number-Y Position", 0f, 1f, meteradjustmentAmount, speedNumberPosY);
        yPosSlider.OnListChanged += (sender, args) =>
        {
            speedNumberPosY = (float)yPosSlider.Items[yPosSlider.Index];
            SaveConfig();
        };
        numberMenu.AddItem(yPosSlider);

        return numberMenu;
    }

    /// <summary>
    /// Finer steps of 0.001: width gives about 300 options, height about 100 and each position
    /// about 1000.
    /// </summary>
    private UIMenu CreateSpeedbarSubMenu()
    {
        UIMenu speedbarMenu = new UIMenu("Speedbar Settings", "Adjust speedbar properties");
        menuPool.Add(speedbarMenu);
        AddBanner(speedbarMenu);

        var widthSlider = CreateDimensionSlider("Width", 0.001f, 0.3f, 0.001f, speedBarWidth);
        widthSlider.OnListChanged += (sender, args) =>
        {
            speedBarWidth = (float)widthSlider.Items[widthSlider.Index];
            SaveConfig();
        };
        speedbarMenu.AddItem(widthSlider);

        var heightSlider = CreateDimensionSlider("Height", 0.001f, 0.1f, 0.001f, speedBarHeight);
        heightSlider.OnListChanged += (sender, args) =>
        {
            speedBarHeight = (float)heightSlider.Items[heightSlider.Index];
            SaveConfig();
        };
        speedbarMenu.AddItem(heightSlider);

        var xPosSlider = CreatePositionSlider("X Position", 0f, 1f, 0.001f, speedBarPosX);
        xPosSlider.OnListChanged += (sender, args) =>
        {
            speedBarPosX = (float)xPosSlider.Items[xPosSlider.Index];
            SaveConfig();
        };
        speedbarMenu.AddItem(xPosSlider);

        var yPosSlider = CreatePositionSlider("Y Position", 0f, 1f, 0.001f, speedBarPosY);
        yPosSlider.OnListChanged += (sender, args) =>
        {
            speedBarPosY = (float)yPosSlider.Items[yPosSlider.Index];
            SaveConfig();
        };
        speedbarMenu.AddItem(yPosSlider);

        return speedbarMenu;
    }

    /// <summary>
    /// Each entry pairs a getter, used to refresh the label, with a toggle. The toggle lambdas pass
    /// the field by ref when they run, so the change lands on the field itself.
    /// </summary>
    private UIMenu CreateVisibilityMenu()
    {
        UIMenu visibilityMenu = new UIMenu("Edit Visibility", "Show or hide display elements");
        menuPool.Add(visibilityMenu);

        // Set the banner
        Sprite customBanner = new Sprite("vhud", "vhud_bg", new Point(0, 0), new System.Drawing.Size(431, 107));
        visibilityMenu.SetBannerType(customBanner);

        var visibilityItems = new[]
        {
        ("Health Bar", (Func<bool>)(() => isHealthBarVisible), (Action)(() => ToggleVisibility(ref isHealthBarVisible))),
        ("Armour Bar", (Func<bool>)(() => isArmourBarVisible), (Action)(() => ToggleVisibility(ref isArmourBarVisible))),
        ("Hunger Bar", (Func<bool>)(() => isHungerBarVisible), (Action)(() => ToggleVisibility(ref isHungerBarVisible))),
        ("Thirst Bar", (Func<bool>)(() => isThirstBarVisible), (Action)(() => ToggleVisibility(ref isThirstBarVisible))),
        ("Running Bar", (Func<bool>)(() => isRunningBarVisible), (Action)(() => ToggleVisibility(ref isRunningBarVisible))),
        ("Stress Bar", (Func<bool>)(() => isStressBarVisible), (Action)(() => ToggleVisibility(ref isStressBarVisible))),
        ("Fuel Bar", (Func<bool>)(() => isFuelBarVisible), (Action)(() => ToggleVisibility(ref isFuelBarVisible))),
        ("SeatBelt Bar", (Func<bool>)(() => isSeatBeltVisible), (Action)(() => ToggleVisibility(ref isSeatBeltVisible))),
        ("Speedometer", (Func<bool>)(() => isSpeedometerVisible), (Action)(() => ToggleVisibility(ref isSpeedometerVisible))),
        ("Speedometer Bar", (Func<bool>)(() => isSpeedometerBarVisible), (Action)(() => ToggleVisibility(ref isSpeedometerBarVisible)))
    };

        foreach (var (label, getVisibilityState, toggleVisibility) in visibilityItems)
        {
            var menuItem = new UIMenuItem(label);
            UpdateVisibilityLabel(menuItem, getVisibilityState());
            // selectedItem is the item that was activated, so the label refresh lands on the same
            // item that was toggled.
            menuItem.Activated += (menu, selectedItem) =>
            {
                toggleVisibility();
                UpdateVisibilityLabel(selectedItem, getVisibilityState());
            };
            visibilityMenu.AddItem(menuItem);
        }

        // Cash visibility is handled outside the array but follows the same toggle, relabel and
        // save steps.
        var cashMenuItem = new UIMenuItem("Cash Display");
        UpdateVisibilityLabel(cashMenuItem, isCashVisible);
        cashMenuItem.Activated += (menu, selectedItem) =>
        {
            isCashVisible = !isCashVisible;
            UpdateVisibilityLabel(selectedItem, isCashVisible);
            SaveConfig();
        };
        visibilityMenu.AddItem(cashMenuItem);

        return visibilityMenu;
    }
    /// <summary>
    /// Writes config.ini on every toggle, so visibility changes persist at once.
    /// </summary>
    private void ToggleVisibility(ref bool visibilityState)
    {
        visibilityState = !visibilityState;
        SaveConfig();
    }

    private void UpdateVisibilityLabel(UIMenuItem item, bool isVisible)
    {
        item.SetRightLabel(isVisible ? "Visible" : "Hidden");
    }

    /// <summary>
    /// Returns the first entry whose position lies within 1.5 of the player. Elsewhere it returns a
    /// "default_texture" pair.
    /// </summary>
    private Tuple<string, string> GetStoreBackgroundSprite(Vector3 playerPosition)
    {
        // Calculate distance to each store's predefined location
        foreach (var store in storeBackgroundSprites)
        {
            if (Vector3.Distance(playerPosition, store.Key) < 1.5f)
            {
                return store.Value;
            }
        }

        // Default if the player is not near any store
        return Tuple.Create("default_texture", "default_texture");
    }

    /// <summary>
    /// Rebuilt each time the shop opens, so the banner matches the store the player stands at.
    /// Prices live here, while hunger and thirst effects come from itemEffects under the same
    /// names.
    /// </summary>
    private void InitializeShopMenu()
    {
        shopMenu = new UIMenu("", "Select an item to purchase");
        menuPool.Add(shopMenu);

        // Get player position
        Vector3 playerPosition = Game.Player.Character.Position;

        // Get the appropriate background sprite based on the player's position
        Tuple<string, string> backgroundSprite = GetStoreBackgroundSprite(playerPosition);

        // Set the banner
        Sprite customBanner = new Sprite(backgroundSprite.Item1, backgroundSprite.Item2, new Point(0, 0), new System.Drawing.Size(431, 107));
        shopMenu.SetBannerType(customBanner);

        // Define store items with their prices
        var items = new Dictionary<string, int>
    {
        { "Meteorite", 10 },
        { "EgoChaser", 12 },
        { "PsQs", 10 },
        { "Burger", 30 },
        { "Donut", 20 },
        { "Sandwich", 20 },
        { "Hotdog", 20 },
        { "Sprunk Soda", 25 },
        { "Energy Drink", 35 },
        { "E-Cola", 15 },
        { "Water", 10 },
        { "Canned Liquor", 50 }
    };

        // Add items to the menu
        foreach (var item in items)
        {
            var menuItem = new UIMenuItem(item.Key);
            // Display price
            menuItem.SetRightLabel($"~g~${item.Value}");
            // item is a per-iteration foreach variable, so each menu entry buys its own name at
            // its own price.
            menuItem.Activated += (sender, args) => PurchaseItem(item.Key, item.Value);
            shopMenu.AddItem(menuItem);
        }
    }
    /// <summary>
    /// Rebuilt from fuelPackages each time the refuel prompt opens it; the banner uses the vhud_fs
    /// sprite.
    /// </summary>
    private void InitializeRefuelMenu()
    {
        refuelMenu = new UIMenu("Gas Station", "Select fuel package to refuel");
        menuPool.Add(refuelMenu);

        // Set the banner
        Sprite customBanner = new Sprite("vhud", "vhud_fs", new Point(0, 0), new System.Drawing.Size(431, 107));
        refuelMenu.SetBannerType(customBanner);

        foreach (var package in fuelPackages)
        {
            var menuItem = new UIMenuItem(package.Key);
            // Display price using `$` for right symbol
            menuItem.SetRightLabel($"~o~${package.Value.Item2}");
            // The tuple's first value is the tank fraction and its second is the price, matching
            // PurchaseFuel's parameter order.
            menuItem.Activated += (sender, args) => PurchaseFuel(package.Value.Item1, package.Value.Item2);
            refuelMenu.AddItem(menuItem);
        }
    }

    /// <summary>
    /// Charges first, then fills over refuelDuration seconds. Each frame it lerps currentFuel from
    /// its start value toward the target, writes the vehicle's entry and draws a progress bar.
    /// Moving out of the pump radius ends the loop early; the target level is then set anyway.
    /// </summary>
    private async void PurchaseFuel(float fuelAmount, int price)
    {
        var vehicle = Game.Player.Character.CurrentVehicle;

        // Refuelling needs a current vehicle; without one, nothing is charged.
        if (vehicle == null || !vehicle.Exists()) return;

        if (GetPlayerMoney() >= price)
        {
            DeductPlayerMoney(price);

            float startFuel = currentFuel;
            // Capped at a full tank, while the full price is still charged. For example, 0.9 plus
            // a 0.25 package gives 1.0, not 1.15.
            float targetFuel = Math.Min(currentFuel + fuelAmount, 1f);
            // 15 seconds per full tank; the 10 Liters package (0.5) takes 7.5 s.
            float refuelDuration = fuelAmount * 15;

            // Disable player control during refueling
            Game.Player.CanControlCharacter = false;

            // Close the refuel menu
            this.refuelMenu.Visible = false;
            // The flag mirrors refuelMenu.Visible for the Escape handling in OnKeyDown, so it is
            // cleared along with hiding the menu.
            isRefuelMenuVisible = false;

            // Timer-based progress
            float progress = 0;
            // Script.Wait(1) yields once per pass, so progress advances by the last frame's
            // duration in seconds on each pass.
            while (progress < refuelDuration)
            {
                // Check if the player has moved too far away from the gas station
                if (!IsPlayerAtGasStation(Game.Player.Character.Position))
                {
                    break; // Exit the refueling loop if the player is too far away
                }

                progress += Game.LastFrameTime;
                float t = progress / refuelDuration;
                currentFuel = Lerp(startFuel, targetFuel, t);
                // The level goes into the vehicle's entry each frame, because
                // HandleFuelConsumption reloads currentFuel from that entry.
                vehicleFuelLevels[vehicle.Handle] = currentFuel;

                // Draw the progress bar with "Refueling..."
                DrawProgressBar(new Vector2(0.5f, 0.8f), 0.2f, 0.037f, progress, refuelDuration,
                    Color.FromArgb(150, 0, 0, 0), // Background color
                    Color.FromArgb(255, 150, 75, 0), // Fill color
                    "Refueling..."); // Display text

                Script.Wait(1);
            }

            // Also applied when the loop ended early; the last lerp step can overshoot slightly,
            // and this puts the exact target in place.
            currentFuel = targetFuel;
            vehicleFuelLevels[vehicle.Handle] = currentFuel;
            // Enable player control after refueling
            Game.Player.CanControlCharacter = true;

        }
        else
        {
            GTA.UI.Notification.Show("~r~Not enough cash for this fuel package!");
        }
    }
    /// <summary>
    /// Rebuilt each time the pharmacy opens; the only entry is the Medkit.
    /// </summary>
    private void InitializePharmacyMenu()
    {
        // Initialize the pharmacy menu
        pharmacyMenu = new UIMenu("", "Select an item to purchase");
        menuPool.Add(pharmacyMenu);

        // Set a custom banner for the pharmacy menu using a local sprite file
        Sprite customBanner = new Sprite("vhud", "vhud_ph", new Point(0, 0), new System.Drawing.Size(431, 107));
        pharmacyMenu.SetBannerType(customBanner);

        // Add items to the pharmacy menu
        var medicalMenuItem = new UIMenuItem("Medkit");
        // The label is display text only; PurchaseMedkit charges its own constant of 50.
        medicalMenuItem.SetRightLabel("$50");
        medicalMenuItem.Activated += (sender, args) => PurchaseMedkit();
        pharmacyMenu.AddItem(medicalMenuItem);
    }

    /// <summary>
    /// The Medkit goes into the inventory and the file is saved at once. Health is restored only
    /// when the item is used through ConsumeItem.
    /// </summary>
    private void PurchaseMedkit()
    {
        int medkitPrice = 50;
        if (GetPlayerMoney() >= medkitPrice)
        {
            DeductPlayerMoney(medkitPrice);
            playerInventory.AddItem("Medkit");
            SaveInventory(); // Save inventory after purchase
            GTA.UI.Notification.Show("~g~Medkit~s~ added to your inventory.");
        }
        else
        {
            GTA.UI.Notification.Show("You do not have enough money to buy ~b~Medkit~s~.");
        }
    }

    /// <summary>
    /// Reloads inventory.ini on every call, so when the menu opens the file's counts replace the
    /// ones in memory.
    /// </summary>
    private void InitializeInventoryMenu()
    {
        LoadInventory(); // Load inventory from file

        inventoryMenu = new UIMenu("Inventory", "Items you have bought");
        menuPool.Add(inventoryMenu);

        // Set a custom banner for the inventory menu using a local sprite file
        Sprite customBanner = new Sprite("vhud", "vhud_inv", new Point(0, 0), new System.Drawing.Size(431, 107));
        inventoryMenu.SetBannerType(customBanner);

        // Add items to the inventory menu
        LoadInventoryItems();
    }

    // Method to get the full path to the inventory file
    private string GetInventoryFilePath()
    {
        // Relative path, like the other ini files, resolved against the current directory.
        return Path.Combine("scripts", "VHud", "inventory.ini");
    }

    // Method to save inventory to file
    private void SaveInventory()
    {
        // Overwrites the file with one Name=Count line per entry, for example "Burger=2".
        string inventoryFile = GetInventoryFilePath();

        using (StreamWriter writer = new StreamWriter(inventoryFile))
        {
            foreach (var item in playerInventory.GetItems())
            {
                writer.WriteLine($"{item.Key}={item.Value}");
            }
        }
    }

    // Method to load inventory from file
    private void LoadInventory()
    {
        // Rebuilds counts by calling AddItem once per unit. Lines without exactly one '=' or with
        // a non-integer count are skipped. A count of 0 or less adds nothing, and a name listed
        // twice accumulates.
        string inventoryFile = GetInventoryFilePath();

        playerInventory.ClearInventory(); // Clear inventory before loading

        if (File.Exists(inventoryFile))
        {
            using (StreamReader reader = new StreamReader(inventoryFile))
            {
                string line;
                int itemCount = 0;

                while ((line = reader.ReadLine()) != null)
                {
                    string[] parts = line.Split('=');
                    if (parts.Length == 2)
                    {
                        string itemName = parts[0];
                        if (int.TryParse(parts[1], out int quantity))
                        {
                            for (int i = 0; i < quantity; i++)
                            {
                                playerInventory.AddItem(itemName);
                            }
                            itemCount++;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Clears and refills the menu from the live dictionary. An empty inventory shows one
    /// placeholder item that does nothing when selected.
    /// </summary>
    private void LoadInventoryItems()
    {
        inventoryMenu.Clear();

        var items = playerInventory.GetItems();
        if (items.Count == 0)
        {
            inventoryMenu.AddItem(new UIMenuItem("Inventory is empty"));
        }
        else
        {
            foreach (var item in items)
            {
                // Create a new item with just the name (no icon)
                var menuItem = new UIMenuItem(item.Key);
                // Display quantity
                menuItem.SetRightLabel($"~b~{item.Value}");
                // Each entry consumes its own item name; the captured item is the foreach variable
                // for that iteration.
                menuItem.Activated += (sender, args) => ConsumeItem(item.Key);
                inventoryMenu.AddItem(menuItem);
            }
        }
    }

    /// <summary>
    /// Returns 0 when the player ped does not exist, which makes every price check fail.
    /// </summary>
    private int GetPlayerMoney()
    {
        var playerPed = Game.Player.Character;
        if (playerPed.Exists())
        {
            return Game.Player.Money;
        }
        return 0;
    }


    /// <summary>
    /// Only names found in itemEffects are charged and stored, so a priced name missing from
    /// itemEffects does nothing even with enough money. The inventory file is written at the end of
    /// every call, including refused purchases.
    /// </summary>
    private void PurchaseItem(string itemName, int price)
    {
        int playerMoney = GetPlayerMoney();
        if (playerMoney >= price)
        {
            // Retrieve the effects of the item
            if (itemEffects.ContainsKey(itemName))
            {
                var effects = itemEffects[itemName];
                hungerBarValue = Clamp(hungerBarValue + effects.hunger, 0f, 1f);
                thirstBarValue = Clamp(thirstBarValue + effects.thirst, 0f, 1f);

                DeductPlayerMoney(price); // Deduct the item price from the player's money

                // Add the item to the inventory
                playerInventory.AddItem(itemName);
                
                // No consumption of the item right away; it will be stored in the inventory
                GTA.UI.Notification.Show($"~g~{itemName}~s~ added to your inventory.");
            }
        }
        else
        {
            GTA.UI.Notification.Show($"You do not have enough money to purchase ~b~{itemName}~s~.");
        }

        OnGameSave();
    }

    /// <summary>
    /// Subtracts only when the balance covers the amount; otherwise it shows a notice and leaves
    /// the money unchanged.
    /// </summary>
    private void DeductPlayerMoney(int amount)
    {
        var playerPed = Game.Player.Character;
        if (playerPed != null && playerPed.Exists())
        {
            int currentMoney = Game.Player.Money;
            if (currentMoney >= amount)
            {
                Game.Player.Money -= amount;
            }
            else
            {
                GTA.UI.Notification.Show("~r~Not enough money");
            }
        }
    }

    // Offsets and rotations of each item prop in the player's hand
    private (float, float, float, float, float, float) GetPropOffsetsAndRotations(string itemName)
    {
        // The defaults apply to any name without a case. The Medkit, for example, gets them but
        // spawns no prop.
        float xOffset = -0.1f;
        float yOffset = 0f;
        float zOffset = 0f;
        float pitch = 0f;
        float roll = 0f;
        float yaw = 0f;

        switch (itemName)
        {
            case "Meteorite":
            case "EgoChaser":
            case "PsQs":
                xOffset = -0.005f; yOffset = 0f; zOffset = -0.01f;
                pitch = 175f; roll = 160f; yaw = 0f;
                break;
            case "Burger":
                xOffset = 0.02f; yOffset = 0.01f; zOffset = -0.01f;
                pitch = 0f; roll = 0f; yaw = 0f;
                break;
            case "Donut":
                xOffset = 0.01f; yOffset = -0.01f; zOffset = -0.01f;
                pitch = 20f; roll = 0f; yaw = 0f;
                break;
            case "Sandwich":
                xOffset = 0.02f; yOffset = 0.02f; zOffset = 0f;
                pitch = 30f; roll = 0f; yaw = 0f;
                break;
            case "Hotdog":
                xOffset = 0.02f; yOffset = 0.01f; zOffset = -0.01f;
                pitch = 0f; roll = 0f; yaw = 90f;
                break;
            case "Sprunk Soda":
            case "E-Cola":
                xOffset = 0f; yOffset = 0.02f; zOffset = 0.06f;
                pitch = 0f; roll = 0f; yaw = 0f;
                break;
            case "Energy Drink":
                xOffset = 0.004f; yOffset = -0.004f; zOffset = -0.009f;
                pitch = 0f; roll = 0f; yaw = 0f;
                break;
            case "Water":
                xOffset = 0.004f; yOffset = -0.004f; zOffset = -0.083f;
                pitch = 0f; roll = 0f; yaw = 0f;
                break;
            case "Canned Liquor":
                xOffset = 0.003f; yOffset = -0.002f; zOffset = -0.181f;
                pitch = 0f; roll = 0f; yaw = 0f;
                break;
        }

        return (xOffset, yOffset, zOffset, pitch, roll, yaw);
    }

    /// <summary>
    /// Door props are looked up once, as the closest prop within 1.0 of each position, and marked
    /// persistent. A door whose prop is not found still gets its door-system state by hash when
    /// motel.ini is applied.
    /// </summary>
    private void InitializeMotelDoors()
    {
        // Initialize door data
        motelDoors.Add(new MotelDoor
        {
            Position = new Vector3(372.9205f, -1791.244f, 29.3838f),
            Heading = -40.0f,
            RestPosition = new Vector3(372.4355f, -1797.510f, 29.2295f),
            RestHeading = 54.66380f,
            IsRented = false,
            DoorHash = 2541640942
        });
        motelDoors.Add(new MotelDoor
        {
            Position = new Vector3(367.3341f, -1801.536f, 29.3836f),
            Heading = 50.0f,
            RestPosition = new Vector3(373.2901f, -1802.281f, 29.2295f),
            RestHeading = 139.4341f,
            IsRented = false,
            DoorHash = 2019241322
        });
        motelDoors.Add(new MotelDoor
        {
            Position = new Vector3(379.0646f, -1811.382f, 29.3851f),
            Heading = 50.0f,
            RestPosition = new Vector3(378.9946f, -1807.810f, 29.2295f),
            RestHeading = 51.37590f,
            IsRented = false,
            DoorHash = 4127566017
        });
        motelDoors.Add(new MotelDoor
        {
            Position = new Vector3(380.4889f, -1812.580f, 29.3830f),
            Heading = 50.0f,
            RestPosition = new Vector3(387.0141f, -1814.128f, 29.2295f),
            RestHeading = 304.9498f,
            IsRented = false,
            DoorHash = 467596403
        });
        motelDoors.Add(new MotelDoor
        {
            Position = new Vector3(405.5718f, -1796.324f, 29.3846f),
            Heading = -129.948f,
            RestPosition = new Vector3(401.2762f, -1795.736f, 29.2295f),
            RestHeading = 55.23060f,
            IsRented = false,
            DoorHash = 180441656
        });
        motelDoors.Add(new MotelDoor
        {
            Position = new Vector3(398.4190f, -1790.323f, 29.3831f),
            Heading = -130.0f,
            RestPosition = new Vector3(391.0677f, -1788.560f, 29.2295f),
            RestHeading = 323.6705f,
            IsRented = false,
            DoorHash = 1099153340
        });
        // Find doors after initialization
        foreach (var door in motelDoors)
        {
            // GetClosestProp picks any prop model within 1.0 of the door position.
            door.DoorEntity = World.GetClosestProp(door.Position, 1.0f);
            if (door.DoorEntity != null && door.DoorEntity.Exists())
            {
                door.DoorEntity.IsPersistent = true;
                UpdateDoorState(door);
            }
        }
        // Load initial states
        LoadMotelDoorStates();
    }

    /// <summary>
    /// Lines have the form HEX=bool. The key is compared with DoorHash formatted as uppercase hex,
    /// which is how SaveMotelDoorStates writes it. bool.Parse accepts true or false in any letter
    /// case.
    /// </summary>
    private void LoadMotelDoorStates()
    {
        // Load rented states from the ini file
        string file = "scripts/VHud/motel.ini"; // Load from the same directory as the script
        if (!File.Exists(file)) return;

        string[] lines = File.ReadAllLines(file);
        foreach (string line in lines)
        {
            string[] parts = line.Split('=');
            if (parts.Length != 2) continue;

            string doorHashPart = parts[0];
            bool isRented = bool.Parse(parts[1]);

            // Find door by DoorHash
            var door = motelDoors.FirstOrDefault(d => d.DoorHash.ToString("X") == doorHashPart);
            if (door != null)
            {
                door.IsRented = isRented;
                UpdateDoorState(door); // Ensure the door state is updated in the game world
            }
        }
    }

    /// <summary>
    /// Writes every door, rented or not. bool's ToString gives "True"/"False", which
    /// LoadMotelDoorStates reads back with bool.Parse.
    /// </summary>
    private void SaveMotelDoorStates()
    {
        var lines = motelDoors.Select(d => $"{d.DoorHash.ToString("X")}={d.IsRented}");
        File.WriteAllLines("scripts/VHud/motel.ini", lines); // Save to the same directory as the script
    }

    /// <summary>
    /// Three checks per door. Within 1.0 of the door, Context rents it. Within 2.0 of RestPosition
    /// while rented, Context starts resting. Standing on an exit point ends the rental, relocks the
    /// door and saves.
    /// </summary>
    private void CheckMotelDoorInteractions()
    {
        var playerPos = Game.Player.Character.Position;

        foreach (var door in motelDoors)
        {
            // Rent a room
            if (playerPos.DistanceTo(door.Position) < 1.0f)
            {
                if (!door.IsRented)
                {
                    // The $100 in the prompt text mirrors MOTEL_RENT_PRICE.
                    GTA.UI.Screen.ShowHelpTextThisFrame("Press ~INPUT_CONTEXT~ to rent this room - ~g~$100~s~");
                    if (Game.IsControlJustPressed(GTA.Control.Context))
                    {
                        if (Game.Player.Money >= MOTEL_RENT_PRICE)
                        {
                            Game.Player.Money -= MOTEL_RENT_PRICE;
                            door.IsRented = true;
                            UpdateDoorState(door);
                            SaveMotelDoorStates();
                            GTA.UI.Notification.Show("~g~Room rented! ~n~~s~Go inside to rest.");
                        }
                        else
                        {
                            GTA.UI.Notification.Show("~r~Not enough cash for room rental.");
                        }
                    }
                }
            }

            // Check if the player is renting and at the rest location
            if (door.IsRented && playerPos.DistanceTo(door.RestPosition) < 2.0f)
            {
                GTA.UI.Screen.ShowHelpTextThisFrame("Press ~INPUT_CONTEXT~ to rest in your room");
                // isResting is set by StartRestSequence before its first await and cleared at its
                // end, so holding position does not start a second sequence.
                if (Game.IsControlJustPressed(GTA.Control.Context) && !isResting)
                {
                    StartRestSequence(door);
                }
            }

            // Check if the player has exited the motel
            if (door.IsRented && HasPlayerExitedMotel(playerPos))
            {
                // Being at any exit point ends the rental of every rented door processed in this
                // loop.
                door.IsRented = false;
                UpdateDoorState(door);
                SaveMotelDoorStates();
            }
        }
    }

    // Helper method to check if the player has exited the motel
    private bool HasPlayerExitedMotel(Vector3 playerPos)
    {
        // 0.1 is a tight radius: the player has to stand almost exactly on one of the exit points.
        foreach (var exitLocation in exitLocations)
        {
            if (playerPos.DistanceTo(exitLocation) < 0.1f) // Small radius for exact position matching
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// An async void method started from the tick, where each await resumes on a later Tick through
    /// Delay. The sequence fades out for 1 s, moves to RestPosition, fades in for 1 s, resets
    /// stress and sets the clock to 06:00. It then fades out for 1 s, glides to the ground over
    /// about 1 s, fades in for 1 s and returns control, about five seconds in all.
    /// </summary>
    private async void StartRestSequence(MotelDoor door)
    {
        isResting = true;
        Game.Player.CanControlCharacter = false;

        // Fade out
        DoScreenFadeOut(1000);
        await Delay(1000);

        // Position player
        Game.Player.Character.Position = door.RestPosition;
        Game.Player.Character.Heading = door.RestHeading;
        Function.Call(Hash.SET_ENTITY_COORDS_NO_OFFSET,
            Game.Player.Character.Handle,
            door.RestPosition.X,
            door.RestPosition.Y,
            door.RestPosition.Z,
            false,
            false,
            true
        );

        // Fade in
        DoScreenFadeIn(1000);
        await Delay(1000);

        // Reset stress and time
        displayedStressPercent = 0f;
        // Jumping the clock straight to 06:00 skips the 23-to-0 step that UpdateStress watches, so
        // resting does not itself add stress.
        World.CurrentTimeOfDay = TimeSpan.FromHours(6); // Skip to 6AM
        lastSleepTime = DateTime.Now;

        // Fade out again
        DoScreenFadeOut(1000);
        await Delay(1000);

        // Wake up at ground position
        Vector3 groundPosition = GetGroundPosition(door.RestPosition);
        await SmoothTransitionToPosition(groundPosition);

        // Faded-in wake up
        DoScreenFadeIn(1000);
        await Delay(1000);

        Game.Player.CanControlCharacter = true;
        isResting = false;
        SaveConfig();
        GTA.UI.Notification.Show("~b~You feel well rested!~n~~s~Stress fully relieved");
    }

    // Helper method to get the ground position at a specific location
    private Vector3 GetGroundPosition(Vector3 position)
    {
        // Asks the native for ground height under the point's X,Y. When none is found, the input
        // position is returned unchanged.
        OutputArgument outputZ = new OutputArgument();
        bool found = Function.Call<bool>(Hash.GET_GROUND_Z_FOR_3D_COORD,
            position.X, position.Y, position.Z, outputZ, false);
        if (found)
        {
            return new Vector3(position.X, position.Y, outputZ.GetResult<float>());
        }
        return position; // Fallback to original position if ground not found
    }

    // Helper method to smoothly transition to a new position
    private async Task SmoothTransitionToPosition(Vector3 targetPosition)
    {
        // Moves the ped in a straight line over about one second, one step per Delay(10). Each
        // step resumes on the next Tick at the earliest. The final call after the loop puts the
        // ped exactly on the target.
        Vector3 startPosition = Game.Player.Character.Position;
        float duration = 1.0f; // Transition duration in seconds
        float elapsed = 0f;

        while (elapsed < duration)
        {
            elapsed += Game.LastFrameTime;
            float t = elapsed / duration;
            Vector3 newPosition = Vector3.Lerp(startPosition, targetPosition, t);
            Function.Call(Hash.SET_ENTITY_COORDS_NO_OFFSET,
                Game.Player.Character.Handle,
                newPosition.X,
                newPosition.Y,
                newPosition.Z,
                false,
                false,
                true
            );
            await Delay(10);
        }

        // Set final position
        Function.Call(Hash.SET_ENTITY_COORDS_NO_OFFSET,
            Game.Player.Character.Handle,
            targetPosition.X,
            targetPosition.Y,
            targetPosition.Z,
            false,
            false,
            true
        );
    }

    /// <summary>
    /// Waits on the wall clock, so the delay is real time, not game time. It completes from a Tick
    /// of this script, so the awaiting code resumes on the script thread.
    /// </summary>
    private Task Delay(int milliseconds)
    {
        TaskCompletionSource<bool> tcs = new TaskCompletionSource<bool>();
        var endTime = DateTime.Now + TimeSpan.FromMilliseconds(milliseconds);
        EventHandler handler = null;
        // The handler checks the wall clock once per Tick, so the delay resolves on the first
        // frame at or after endTime. It unsubscribes before completing, so the task is completed
        // only once.
        handler = (sender, e) =>
        {
            if (DateTime.Now >= endTime)
            {
                Tick -= handler;
                tcs.SetResult(true);
            }
        };
        Tick += handler;
        return tcs.Task;
    }
    /// <summary>
    /// Rented passes 0 and free passes 1 to the door system by hash. When the prop exists, a free
    /// door is also frozen, set to an open ratio of 0 and put back at its stored position with Z
    /// rotation equal to Heading. A rented door is unfrozen.
    /// </summary>
    private void UpdateDoorState(MotelDoor door)
    {
        // Unlock/lock logic
        Function.Call(Hash.DOOR_SYSTEM_SET_DOOR_STATE, door.DoorHash, door.IsRented ? 0 : 1, true, false);

        if (door.DoorEntity != null && door.DoorEntity.Exists())
        {
            // Freeze position when locked
            Function.Call(Hash.FREEZE_ENTITY_POSITION, door.DoorEntity.Handle, !door.IsRented);

            if (!door.IsRented)
            {
                Function.Call(Hash.DOOR_SYSTEM_SET_OPEN_RATIO, door.DoorHash, 0.0f, true);
                door.DoorEntity.Position = door.Position;
                door.DoorEntity.Rotation = new Vector3(0, 0, door.Heading);
            }
        }
    }

    /// <summary>
    /// Sets the layout fields for the chosen preset, then saves so the preset survives a restart.
    /// Sliders built earlier keep their old selected option until the menus are rebuilt. Each
    /// preset turns on most elements but leaves the stress bar and speedometer bar flags as they
    /// were.
    /// </summary>
    private void ApplyPreset(PresetType preset)
    {
        switch (preset)
        {
            case PresetType.PreOne:
                ApplyPreOnePreset();
                break;
            case PresetType.PreTwo:
                ApplyPreTwoPreset();
                break;
            case PresetType.PreThree:
                ApplyPreThreePreset();
                break;
        }

        SaveConfig();
        GTA.UI.Notification.Show($"~b~{preset}~s~ preset applied");
    }

    /// <summary>
    /// Column layout down the upper right: long, thin bars at X about 0.936 from Y 0.09 to 0.28,
    /// icons just left of them, and the vehicle items and speedometer lower right.
    /// </summary>
    private void ApplyPreOnePreset()
    {
        healthIconPosX = 0.8848104f;
        healthIconPosY = 0.0935999f;

        armourIconPosX = 0.8856104f;
        armourIconPosY = 0.1311998f;

        runningIconPosX = 0.8856104f;
        runningIconPosY = 0.2391997f;

        stressIconPosX = 0.8848104f;
        stressIconPosY = 0.2752001f;

        hungerIconPosX = 0.8848104f;
        hungerIconPosY = 0.1639998f;

        thirstIconPosX = 0.8856104f;
        thirstIconPosY = 0.2031997f;

        fuelIconPosX = 0.8760102f;
        fuelIconPosY = 0.8528098f;

        seatBeltIconPosX = 0.8752102f;
        seatBeltIconPosY = 0.804809f;

        cashPosX = 0.9280111f;
        cashPosY = 0.04639998f;

        healthBarPosX = 0.9364113f;
        healthBarPosY = 0.0931999f;

        armourBarPosX = 0.9364113f;
        armourBarPosY = 0.1299998f;

        hungerBarPosX = 0.9356113f;
        hungerBarPosY = 0.1651998f;

        thirstBarPosX = 0.9364113f;
        thirstBarPosY = 0.2035997f;

        fuelBarPosX = 0.9148109f;
        fuelBarPosY = 0.8532099f;

        runningBarPosX = 0.9364113f;
        runningBarPosY = 0.2387997f;

        stressBarPosX = 0.9372113f;
        stressBarPosY = 0.2764001f;

        seatBeltBarPosX = 0.9244111f;
        seatBeltBarPosY = 0.8716102f;

        speedNumberPosX = 0.8880004f;
        speedNumberPosY = 0.7840002f;

        speedBarPosX = 0.9149918f;
        speedBarPosY = 0.8399928f;

        unitPosX = 0.8880004f;
        unitPosY = 0.7680001f;

        cashScale = 0.4699998f;

        healthBarWidth = 0.07799993f;
        healthBarHeight = 0.0116f;
        armourBarWidth = 0.07799993f;
        armourBarHeight = 0.0116f;
        hungerBarWidth = 0.07799993f;
        hungerBarHeight = 0.0116f;
        thirstBarWidth = 0.07799993f;
        thirstBarHeight = 0.0116f;
        fuelBarWidth = 0.04839998f;
        fuelBarHeight = 0.0132f;
        runningBarWidth = 0.07799993f;
        runningBarHeight = 0.0116f;
        stressBarWidth = 0.07799993f;
        stressBarHeight = 0.0116f;
        seatBeltBarWidth = 0.0236f;
        seatBeltBarHeight = 0.0116f;
        speedNumberScale = 1.084001f;

        speedBarWidth = 0.04799997f;
        speedBarHeight = 0.004f;

        unitScale = 0.3159999f;

        isCashVisible = true;
        isHealthBarVisible = true;
        isArmourBarVisible = true;
        isHungerBarVisible = true;
        isThirstBarVisible = true;
        isRunningBarVisible = true;
        isFuelBarVisible = true;
        isSeatBeltVisible = true;
        isArmourBarVisible = true;
        isSpeedometerVisible = true;
    }

    /// <summary>
    /// Row along the bottom centre: near-square bars at Y about 0.969, about 0.03 apart in X, with
    /// each icon on its bar's position and the speedometer to the right.
    /// </summary>
    private void ApplyPreTwoPreset()
    {
        healthIconPosX = 0.4592032f;
        healthIconPosY = 0.9696118f;

        armourIconPosX = 0.4896037f;
        armourIconPosY = 0.9688118f;

        runningIconPosX = 0.5784052f;
        runningIconPosY = 0.9688118f;

        stressIconPosX = 0.4296027f;
        stressIconPosY = 0.9696118f;

        hungerIconPosX = 0.5192042f;
        hungerIconPosY = 0.9688118f;

        thirstIconPosX = 0.5480047f;
        thirstIconPosY = 0.9688118f;

        fuelIconPosX = 0.6072057f;
        fuelIconPosY = 0.9688118f;

        seatBeltIconPosX = 0.6784069f;
        seatBeltIconPosY = 0.9688118f;

        cashPosX = 0.9416113f;
        cashPosY = 0.04639998f;

        healthBarPosX = 0.4591995f;
        healthBarPosY = 0.9688028f;

        armourBarPosX = 0.4892037f;
        armourBarPosY = 0.9688028f;

        hungerBarPosX = 0.5188042f;
        hungerBarPosY = 0.9688028f;

        thirstBarPosX = 0.5484047f;
        thirstBarPosY = 0.9688028f;

        fuelBarPosX = 0.6076057f;
        fuelBarPosY = 0.9688028f;

        runningBarPosX = 0.5780052f;
        runningBarPosY = 0.9688028f;

        stressBarPosX = 0.4300027f;
        stressBarPosY = 0.9688028f;

        seatBeltBarPosX = 0.7060074f;
        seatBeltBarPosY = 0.982812f;

        speedNumberPosX = 0.6239998f;
        speedNumberPosY = 0.9520005f;

        speedBarPosX = 0.6449953f;
        speedBarPosY = 0.9899908f;

        unitPosX = 0.6319999f;
        unitPosY = 0.9360005f;

        cashScale = 0.4299999f;

        healthBarWidth = 0.02480011f;
        healthBarHeight = 0.04560009f;
        armourBarWidth = 0.02480011f;
        armourBarHeight = 0.04560009f;
        hungerBarWidth = 0.02480011f;
        hungerBarHeight = 0.04560009f;
        thirstBarWidth = 0.02480011f;
        thirstBarHeight = 0.04560009f;
        fuelBarWidth = 0.02480011f;
        fuelBarHeight = 0.04560009f;
        runningBarWidth = 0.02480011f;
        runningBarHeight = 0.04560009f;
        stressBarWidth = 0.02480011f;
        stressBarHeight = 0.04560009f;
        seatBeltBarWidth = 0.02480011f;
        seatBeltBarHeight = 0.04560009f;
        speedNumberScale = 0.8600003f;

        speedBarWidth = 0.03699999f;
        speedBarHeight = 0.004f;

        unitScale = 0.3159999f;

        isCashVisible = true;
        isHealthBarVisible = true;
        isArmourBarVisible = true;
        isHungerBarVisible = true;
        isThirstBarVisible = true;
        isRunningBarVisible = true;
        isFuelBarVisible = true;
        isSeatBeltVisible = true;
        isArmourBarVisible = true;
        isSpeedometerVisible = true;
    }

    /// <summary>
    /// Grid in the upper right: small square bars in two rows of three, health, armour and running
    /// at Y 0.09 and hunger, thirst and stress at Y 0.18. The vehicle items and speedometer match
    /// PreOne.
    /// </summary>
    private void ApplyPreThreePreset()
    {
        healthIconPosX = 0.8848104f;
        healthIconPosY = 0.08959991f;

        armourIconPosX = 0.921611f;
        armourIconPosY = 0.08959991f;

        runningIconPosX = 0.9584116f;
        runningIconPosY = 0.08959991f;

        stressIconPosX = 0.9584116f;
        stressIconPosY = 0.1775998f;

        hungerIconPosX = 0.8848104f;
        hungerIconPosY = 0.1791998f;

        thirstIconPosX = 0.922411f;
        thirstIconPosY = 0.1783998f;

        fuelIconPosX = 0.8760102f;
        fuelIconPosY = 0.8528098f;

        seatBeltIconPosX = 0.8752102f;
        seatBeltIconPosY = 0.804809f;

        cashPosX = 0.921611f;
        cashPosY = 0.1223999f;

        healthBarPosX = 0.8828104f;
        healthBarPosY = 0.08999991f;

        armourBarPosX = 0.922411f;
        armourBarPosY = 0.08999991f;

        hungerBarPosX = 0.8844104f;
        hungerBarPosY = 0.1787998f;

        thirstBarPosX = 0.922011f;
        thirstBarPosY = 0.1795998f;

        fuelBarPosX = 0.9148109f;
        fuelBarPosY = 0.8532099f;

        runningBarPosX = 0.9580116f;
        runningBarPosY = 0.08999991f;

        stressBarPosX = 0.9580116f;
        stressBarPosY = 0.1795998f;

        seatBeltBarPosX = 0.9244111f;
        seatBeltBarPosY = 0.8716102f;

        speedNumberPosX = 0.8880004f;
        speedNumberPosY = 0.7840002f;

        speedBarPosX = 0.9149918f;
        speedBarPosY = 0.8399928f;

        unitPosX = 0.8880004f;
        unitPosY = 0.7680001f;

        cashScale = 0.4199999f;

        healthBarWidth = 0.0228f;
        healthBarHeight = 0.038f;
        armourBarWidth = 0.0228f;
        armourBarHeight = 0.038f;
        hungerBarWidth = 0.0228f;
        hungerBarHeight = 0.038f;
        thirstBarWidth = 0.0228f;
        thirstBarHeight = 0.038f;
        fuelBarWidth = 0.04839998f;
        fuelBarHeight = 0.0132f;
        runningBarWidth = 0.0228f;
        runningBarHeight = 0.038f;
        stressBarWidth = 0.0228f;
        stressBarHeight = 0.038f;
        seatBeltBarWidth = 0.0236f;
        seatBeltBarHeight = 0.0116f;
        speedNumberScale = 1.084001f;

        speedBarWidth = 0.04799997f;
        speedBarHeight = 0.004f;

        unitScale = 0.3159999f;

        isCashVisible = true;
        isHealthBarVisible = true;
        isArmourBarVisible = true;
        isHungerBarVisible = true;
        isThirstBarVisible = true;
        isRunningBarVisible = true;
        isFuelBarVisible = true;
        isSeatBeltVisible = true;
        isArmourBarVisible = true;
        isSpeedometerVisible = true;
    }
    /// <summary>
    /// DISABLE_CONTROL_ACTION lasts for the current frame only, so OnTick calls this on every tick.
    /// </summary>
    private void DisableDefaultShopHelpText()
    {
        // Disable the default context control
        Function.Call(Hash.DISABLE_CONTROL_ACTION, 0, 51, true);
    }

    /// <summary>
    /// Runs once per frame. It handles menus, the one-time pump spawn and the zone flags OnKeyDown
    /// needs, then blips, stamina, motel doors, markers and prompts. Vehicle, seatbelt and fuel
    /// handling come next, then health, hunger and thirst, drawing, effects and stress.
    /// </summary>
    private void OnTick(object sender, EventArgs e)
    {
        menuPool.ProcessMenus();

        // Pumps are created on the first tick; the flag limits this to once per script load.
        if (shouldSpawnGasPumps)
        {
            SpawnGasPumps();
            shouldSpawnGasPumps = false;
        }

        var player = Game.Player.Character;
        var playerPosition = player.Position;

        // Check player's zones
        CheckPlayerInStoreZone(playerPosition);
        CheckPlayerInPharmacyZone(playerPosition);


        // Cash Display
        if (isCashVisible)
        {
            // Hide default cash display using native call
            Function.Call(Hash.HIDE_HUD_COMPONENT_THIS_FRAME, 3);
        }

        // Health regeneration
        if (isHealthBarVisible)
        {
            // Disable health regeneration using native call
            Function.Call(Hash.SET_PLAYER_HEALTH_RECHARGE_MULTIPLIER, Game.Player.Handle, 0f);
        }

        // Call the function to update store blip visibility
        UpdateStoreBlipVisibility();
        // Store blips are updated first, then fuel blips, then stamina.
        UpdateFuelBlipVisibility();
        // Stamina reads the sprint state every tick, so a skipped tick would only delay the drain.
        UpdateRunningStamina(); // Ensure stamina updates on every tick
        
        //Motel Rent
        CheckMotelDoorInteractions();
        // Ground markers come from DRAW_MARKER, which lasts one frame, so they are redrawn on
        // every tick.
        DrawGroundMarkers();

        // SHOPPING STORE
        DisableDefaultShopHelpText();

        // Both prompt flags reset only when the player is away from every entry in storeLocations.
        // The pharmacy loop below runs after that reset.
        bool isNearAnyStore = false;

        foreach (var store in storeLocations)
        {
            if (Vector3.Distance(playerPosition, store) <= interactionRadius)
            {
                isNearAnyStore = true;

                // Show the prompt only once
                if (!hasShownShopHelpText)
                {
                    GTA.UI.Screen.ShowHelpTextThisFrame("Press ~INPUT_CONTEXT~ to shop");
                    hasShownShopHelpText = true;
                }
            }
        }

        // Reset the flag if the player is not near any store
        if (!isNearAnyStore)
        {
            hasShownShopHelpText = false;
            hasShownPharmacyHelpText = false;
        }

        // PHARMACY STORE
        foreach (var store in pharmacyLocations)
        {
            if (Vector3.Distance(playerPosition, store) <= interactionRadius)
            {
                isNearAnyStore = true;

                // Show the prompt only once
                if (!hasShownPharmacyHelpText)
                {
                    GTA.UI.Screen.ShowHelpTextThisFrame("Press ~INPUT_CONTEXT~ to open Pharmacy");
                    hasShownPharmacyHelpText = true; // Set the flag to true
                }
            }
        }


        //Seatbelt
        if (player.IsInVehicle())
        {
            // The fuel bar shows in vehicles only when its element is enabled; on foot the else
            // branch clears it.
            showFuelBar = isFuelBarVisible;

            // Another vehicle thing
            var vehicle = player.CurrentVehicle;
            // HandleVehicle hides the radar and draws the speedometer before the DISPLAY_RADAR
            // call below runs.
            HandleVehicle(vehicle);

            // Show radar
            Function.Call(Hash.DISPLAY_RADAR, true);

            // Show speedometer when in the vehicle
            showSpeedometer = true;
            // Read by DrawUI to draw the seatbelt icon while in a vehicle.
            showSeatBelt = true;

            // Disable/Enable Seatbelt
            if (vehicle != null)
            {
                // With the seatbelt element on and buckled, control 75 is disabled for this frame,
                // and the ped can neither be dragged out nor thrown through the windscreen.
                if (isSeatBeltVisible)
                {
                    if (isSeatBeltOn)
                    {
                        Function.Call(Hash.DISABLE_CONTROL_ACTION, 0, 75, true);
                        player.CanBeDraggedOutOfVehicle = false;
                        player.CanFlyThroughWindscreen = false;
                    }
                    else
                    {
                        // Unbuckled, the default ejection and drag-out behaviour is back.
                        player.CanBeDraggedOutOfVehicle = true;
                        player.CanFlyThroughWindscreen = true;
                    }
                }
                else
                {
                    // Hiding the seatbelt element also unbuckles, so the protections do not stay
                    // on without the icon.
                    isSeatBeltOn = false;
                    player.CanBeDraggedOutOfVehicle = true;
                    player.CanFlyThroughWindscreen = true;
                }
            }
            else
            {
                // The seatbelt is also released when the current vehicle cannot be read.
                isSeatBeltOn = false;
            }
        }
        else
        {
            // On foot, neither the fuel bar nor the seatbelt icon is drawn.
            showFuelBar = false;
            showSeatBelt = false;

            // Show radar
            Function.Call(Hash.DISPLAY_RADAR, true);

            // Hide speedometer when not in the vehicle
            showSpeedometer = false;
        }

        // Fuel Consumption per vehicle
        if (player.IsInVehicle())
        {
            // Same vehicle as above; the fuel block is kept separate from the seatbelt block.
            var currentVehicle = player.CurrentVehicle;

            if (isFuelBarVisible)
            {
                // HandleFuelConsumption loads this vehicle's level into currentFuel before
                // DisplayFuelBar reads it.
                HandleFuelConsumption(currentVehicle);
                DisplayFuelBar(currentFuel / maxFuel);
            }
            else
            {
                // A hidden fuel bar treats the tank as full, matching HandleVisibility's reset.
                currentFuel = 1f;
            }

            // Refuel
            if (IsPlayerAtGasStation(playerPosition))
            {
                // Below 1 m/s counts as stopped; the refuel prompt needs the player inside a
                // near-stationary vehicle within 2.0 of a station.
                if (currentVehicle != null && currentVehicle.Speed < 1.0f)
                {
                    GTA.UI.Screen.ShowHelpTextThisFrame("Press ~INPUT_CONTEXT~ to refuel");
                    if (Game.IsControlJustPressed(GTA.Control.Context))
                    {
                        // Context toggles the menu. Opening rebuilds it from fuelPackages first.
                        if (refuelMenu != null && refuelMenu.Visible)
                        {
                            refuelMenu.Visible = false;
                            isRefuelMenuVisible = false;
                        }
                        else
                        {
                            InitializeRefuelMenu();
                            refuelMenu.Visible = true;
                            isRefuelMenuVisible = true;
                        }
                    }
                }
            }
        }

     

        // Health and armour meters update only while both bars are visible.
        if (isHealthBarVisible && isArmourBarVisible)
        {
            UpdateHealthAndArmor(player);
        }

        // Hunger and thirst drain before DrawUI, so the bars show this tick's values.
        ManagehungerAndthirst();
        DrawUI(player.Heading);

        // Trigger the screen fade and effects if starving or exhausted
        if ((isStarving || isExhausted) && !isBlackedOut)
        {
            StartEffects();
        }

        // Stress runs after drawing, so a midnight increase shows on the following frame.
        UpdateStress();
        if (isStressBarVisible)
        {
            HandleStressEffects();
        }

        CheckMotelDoorInteractions();
    }


    private DateTime lastSleepTime = DateTime.Now;

    /// <summary>
    /// Adds stressIncrement once per in-game midnight, seen as the hour going from 23 to 0 between
    /// two calls, and then calls SaveConfig. A hidden stress bar holds stress at 0. For example, an
    /// increment of 0.1 with stress at 0.95 gives min(1.05, 1) = 1.
    /// </summary>
    void UpdateStress()
    {
        if (!isStressBarVisible)
        {
            displayedStressPercent = 0f;
            return;
        }

        TimeSpan currentTime = World.CurrentTimeOfDay;

        // The Zero check skips the first call. A clock jump that lands past hour 0 is not counted
        // as a midnight.
        if (previousTime != TimeSpan.Zero && previousTime.Hours == 23 && currentTime.Hours == 0)
        {
            displayedStressPercent = Math.Min(displayedStressPercent + stressIncrement, 1f);
            SaveConfig();
        }

        previousTime = currentTime;
    }

    #region Stress
    /// <summary>
    /// Stress bar layout defaults, used until LoadConfig or a preset overwrites them.
    /// </summary>
    private bool isStressBarVisible = true;
    private float stressBarWidth = 0.1f;
    private float stressBarHeight = 0.02f;
    private float stressBarPosX = 0.5f;
    private float stressBarPosY = 0.7f;
    private float stressIconPosX = 0.5f;
    private float stressIconPosY = 0.7f;

    /// <summary>
    /// When false, UpdateRunningStamina pins stamina at full and DrawRunningBar draws nothing.
    /// </summary>
    private bool isRunningBarVisible = true;
    
    #endregion
    /// <summary>
    /// Runs each tick while in a vehicle with the fuel bar visible. Consumption per tick is speed
    /// times rate, independent of frame time. Crossing 0 clamps the tank to 0, switches the engine
    /// off and notifies once. Later ticks at 0 switch the engine off again whenever it is running.
    /// </summary>
    private void HandleFuelConsumption(Vehicle vehicle)
    {
        if (!isFuelBarVisible) return;

        if (vehicle != null && vehicle.Exists())
        {
            if (!vehicleFuelLevels.ContainsKey(vehicle.Handle))
            {
                // Add random fuel level for new vehicle
                float randomFuel = (float)(random.NextDouble() * 0.7 + 0.3) * maxFuel;
                // A vehicle seen for the first time gets a random level from 0.3 up to 1. For
                // example, NextDouble 0.5 gives 0.5 × 0.7 + 0.3 = 0.65.
                vehicleFuelLevels[vehicle.Handle] = randomFuel;
                currentFuel = randomFuel;
            }
            else
            {
                currentFuel = vehicleFuelLevels[vehicle.Handle];
            }

            if (currentFuel > 0)
            {
                float fuelDecrease = vehicle.Speed * fuelConsumptionRate;
                currentFuel -= fuelDecrease;
                vehicleFuelLevels[vehicle.Handle] = currentFuel;

                if (currentFuel <= 0)
                {
                    currentFuel = 0f;
                    isOutOfFuel = true;
                    Function.Call(Hash.SET_VEHICLE_ENGINE_ON, vehicle.Handle, false, true, false);
                    GTA.UI.Notification.Show("~r~Out of fuel!~s~");
                }
            }
            else if (vehicle.IsEngineRunning)
            {
                // An empty tank keeps the engine off when it is started again.
                Function.Call(Hash.SET_VEHICLE_ENGINE_ON, vehicle.Handle, false, true, false);
            }
        }
    }

    /// <summary>
    /// Each station's Z is replaced by the ground height before a 2.0 distance test, and stations
    /// whose ground can't be found are skipped. The ground query runs for every station on every
    /// call.
    /// </summary>
    private bool IsPlayerAtGasStation(Vector3 playerPosition)
    {
        foreach (var station in gasStations)
        {
            OutputArgument groundZ = new OutputArgument();
            bool foundGround = Function.Call<bool>(Hash.GET_GROUND_Z_FOR_3D_COORD, station.X, station.Y, station.Z, groundZ, false);

            if (!foundGround) continue;

            Vector3 gasStationPositionWithGroundZ = new Vector3(station.X, station.Y, groundZ.GetResult<float>());

            if (playerPosition.DistanceTo(gasStationPositionWithGroundZ) <= 2.0f)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Both flags must be true; DrawFuelBar then checks isFuelBarVisible once more.
    /// </summary>
    private void DisplayFuelBar(float fuelPercent)
    {
        if (showFuelBar && isFuelBarVisible)
        {
            DrawFuelBar(fuelPercent);
        }
    }

    /// <summary>
    /// Running bar layout defaults, used until LoadConfig or a preset overwrites them.
    /// </summary>
    private float runningBarWidth = 0.1f;
    private float runningBarHeight = 0.02f;
    private float runningBarPosX = 0.5f;
    private float runningBarPosY = 0.75f;
    private float runningIconPosX = 0.5f;
    private float runningIconPosY = 0.75f;

    /// <summary>
    /// Stamina from 0 to 1; drawn by DrawRunningBar and changed only in UpdateRunningStamina and
    /// HandleVisibility.
    /// </summary>
    private float runningBarValue { get; set; } = 1f;


    /// <summary>
    /// While sprinting, stamina drops by staminaDrainRate times frame seconds. A rate of 0.1
    /// empties a full bar in 10 s. At 0, sprint is disabled each frame and a 5 s cooldown starts.
    /// While not sprinting, the cooldown counts down, then stamina refills at staminaRegenRate per
    /// second.
    /// </summary>
    private void UpdateRunningStamina()
    {
        var player = Game.Player.Character;
        // The sprint state is read before the visibility check so that both branches see the same
        // value.
        bool isRunning = Function.Call<bool>(Hash.IS_PED_SPRINTING, player);

        if (!isRunningBarVisible)
        {
            // Ensure stamina is maxed out and no additional logic is executed
            runningBarValue = 1f;
            return;
        }

        if (isRunning && runningBarValue > 0f)
        {
            // Drain stamina while running
            runningBarValue = Math.Max(runningBarValue - staminaDrainRate * Game.LastFrameTime, 0f);
            if (runningBarValue <= 0f)
            {
                GTA.UI.Notification.Show("~r~You are out of stamina!");
                // The cooldown starts only at the moment stamina hits 0 while sprinting.
                staminaCooldown = STAMINA_COOLDOWN_DURATION; // Start cooldown when out of stamina
            }
        }

        // The disable lasts for this frame only, so it repeats every tick until regeneration lifts
        // stamina above 0.
        if (runningBarValue <= 0f)
        {
            // Disable running if stamina is zero
            Function.Call(Hash.DISABLE_CONTROL_ACTION, 0, 21, true); // Sprint control is disabled
        }

        // Handle stamina regeneration
        if (!isRunning && runningBarValue < 1f)
        {
            if (staminaCooldown > 0f)
            {
                staminaCooldown -= Game.LastFrameTime;
            }
            else
            {
                // Regenerate stamina after cooldown period
                runningBarValue = Math.Min(runningBarValue + staminaRegenRate * Game.LastFrameTime, 1f);
            }
        }
    }

    // Player Health and Armour
    private float displayedHealthPercent = 1f;
    /// <summary>
    /// Armour fraction shown on the bar; it starts at 0 and eases toward the real value.
    /// </summary>
    private float displayedArmourPercent = 0f;
    /// <summary>
    /// Health snaps to currentHealth/maxHealth whenever that differs from the truncated displayed
    /// value. Armour eases 10% of the gap per tick toward armour/100, so rising from 0 toward 1
    /// reads 0.1, 0.19, 0.271. HandleDamage then adjusts the health fraction from the drop since
    /// the last tick.
    /// </summary>
    private void UpdateHealthAndArmor(Ped player)
    {
        int maxHealth = Function.Call<int>(Hash.GET_ENTITY_MAX_HEALTH, player);
        int currentHealth = Function.Call<int>(Hash.GET_ENTITY_HEALTH, player);

        if (currentHealth != (int)(displayedHealthPercent * maxHealth))
        {
            displayedHealthPercent = (float)currentHealth / maxHealth;
        }

        int currentArmor = Function.Call<int>(Hash.GET_PED_ARMOUR, player);
        displayedArmourPercent = Lerp(displayedArmourPercent, currentArmor / 100f, 0.1f);

        HandleDamage(currentHealth, currentArmor);
    }
    /// <summary>
    /// Not clamped: a t above 1 lands past b. PurchaseFuel can pass a t slightly over 1 on its last
    /// step and sets the exact target afterwards.
    /// </summary>
    private float Lerp(float a, float b, float t) => a + (b - a) * t;

    /// <summary>
    /// Weapon damage comes off a local copy of armour first, and only the part beyond armour lowers
    /// displayed health. Other damage lowers it by drop/MaxHealth. Example: drop 30, armour 20 and
    /// MaxHealth 200 take armour to -10, so health shows 10/200 = 0.05 less. The armour change
    /// stays in the local copy.
    /// </summary>
    private void HandleDamage(int currentHealth, int currentArmor)
    {
        int damage = CalculateDamage();

        if (damage > 0)
        {
            if (IsGunshotDamage())
            {
                currentArmor -= damage;
                if (currentArmor < 0)
                {
                    displayedHealthPercent += (float)currentArmor / Game.Player.Character.MaxHealth;
                    currentArmor = 0;
                }
            }
            else
            {
                displayedHealthPercent -= (float)damage / Game.Player.Character.MaxHealth;
            }

            displayedHealthPercent = Math.Max(displayedHealthPercent, 0f);
            displayedArmourPercent = Math.Max(displayedArmourPercent, 0f);
        }
    }

    /// <summary>
    /// Queries the native with weapon hash 0 and type 2 for the player ped.
    /// </summary>
    private bool IsGunshotDamage()
    {
        var player = Game.Player.Character;
        return Function.Call<bool>(Hash.HAS_ENTITY_BEEN_DAMAGED_BY_WEAPON, player, 0, 2);
    }

    /// <summary>
    /// Difference from the previous reading, clamped at 0, so healing returns 0. lastHealth updates
    /// on every call, so each drop is reported once.
    /// </summary>
    private int CalculateDamage()
    {
        var player = Game.Player.Character;
        int currentHealth = Function.Call<int>(Hash.GET_ENTITY_HEALTH, player);
        int damageTaken = lastHealth - currentHealth;
        lastHealth = currentHealth;
        return Math.Max(damageTaken, 0);
    }

    /// <summary>
    /// Only an existing vehicle draws the speedometer; its speed is in m/s.
    /// </summary>
    private void HandleVehicle(Vehicle currentVehicle)
    {
        if (currentVehicle != null && currentVehicle.Exists())
        {
            // Hide radar
            Function.Call(Hash.DISPLAY_RADAR, false);

            showSpeedometer = true;
            float speed = currentVehicle.Speed;

            DrawSpeedometer(speed);
        }
    }

    /// <summary>
    /// Set by CheckStarvation and CheckExhaustion each tick; TriggerEffect picks its message from
    /// them.
    /// </summary>
    private bool isStarving = false;
    private bool isExhausted = false;
    private bool isBlackedOut = false;

    /// <summary>
    /// isUnitKmph drives both the conversion and the label in DrawSpeedometer. speedometerUnit is
    /// set by the Unit Format list.
    /// </summary>
    private bool isUnitKmph = true;
    private string speedometerUnit = "KM/H";

    // Cash Display
    private bool isCashVisible = true;
    /// <summary>
    /// Cash text scale and the point passed to END_TEXT_COMMAND_DISPLAY_TEXT.
    /// </summary>
    private float cashScale = 0.4f;
    private float cashPosX = 0.98f;
    private float cashPosY = 0.02f;

    // Menu icon
    private float healthIconPosX = 0.5f;
    /// <summary>
    /// Icon positions in screen fractions, passed to the icon draw calls in the Draw methods.
    /// </summary>
    private float healthIconPosY = 0.8f;
    private float armourIconPosX = 0.5f;
    private float armourIconPosY = 0.8f;
    private float hungerIconPosX = 0.5f;
    private float hungerIconPosY = 0.8f;
    private float thirstIconPosX = 0.5f;
    private float thirstIconPosY = 0.8f;
    private float fuelIconPosX = 0.5f;
    private float fuelIconPosY = 0.8f;
    private float seatBeltIconPosX = 0.5f;
    private float seatBeltIconPosY = 0.8f;

    /// <summary>
    /// Hunger and thirst meters, 1 for full and 0 for empty, drained per tick and raised by
    /// consumed items.
    /// </summary>
    private float displayedhungerPercent = 1f;
    private float displayedthirstPercent = 1f;
    /// <summary>
    /// Seconds left before regeneration resumes; it counts down only while not sprinting and below
    /// full.
    /// </summary>
    private float staminaCooldown = 0f;

    /// <summary>
    /// Drains each visible meter by its rate once per tick and refreshes its flag; a hidden meter
    /// is pinned full with its flag cleared. With a rate of 0.00001 at 60 ticks per second, a full
    /// bar empties in about 1667 s, roughly 28 minutes.
    /// </summary>
    private void ManagehungerAndthirst()
    {
        if (isHungerBarVisible)
        {
            displayedhungerPercent -= hungerDecreaseRate;
            CheckStarvation();
        }
        else
        {
            displayedhungerPercent = 1f;
            isStarving = false;
        }

        if (isThirstBarVisible)
        {
            displayedthirstPercent -= thirstDecreaseRate;
            CheckExhaustion();
        }
        else
        {
            displayedthirstPercent = 1f;
            isExhausted = false;
        }

        CheckHealthEffects();
    }

    //Effects
    private void CheckStarvation()
    {
        // At or below 0 the meter is clamped to 0 and StartEffects is called, which happens on
        // each tick the meter sits at 0.
        if (displayedhungerPercent <= 0f)
        {
            isStarving = true;
            displayedhungerPercent = 0f; // Prevent it from going negative
            StartEffects();
        }
        else
        {
            isStarving = false;
        }
    }
    private void CheckExhaustion()
    {
        // Same rule as CheckStarvation, applied to the thirst meter.
        if (displayedthirstPercent <= 0f)
        {
            isExhausted = true;
            displayedthirstPercent = 0f; // Prevent it from going negative
            StartEffects();
        }
        else
        {
            isExhausted = false;
        }
    }
    /// <summary>
    /// Starts an 8-second fade out and an 8-second fade in from the same call, and shows a message
    /// naming which need is empty.
    /// </summary>
    private void TriggerEffect()
    {
        // Blackout screen
        DoScreenFadeOut(8000); // Fade out the screen over 8 seconds

        if (isStarving && isExhausted)
        {
            GTA.UI.Notification.Show("~r~~h~You are both starving and exhausted! ~h~~s~Find hunger and thirst immediately!");
        }
        else if (isStarving)
        {
            GTA.UI.Notification.Show("~o~~h~You are starving!");
        }
        else if (isExhausted)
        {
            GTA.UI.Notification.Show("~y~~h~You are exhausted!");
        }

        DoScreenFadeIn(8000); // Fade back in over 8 seconds
    }

    /// <summary>
    /// Calls TriggerEffect when either condition holds.
    /// </summary>
    private void StartEffects()
    {
        if (!isBlackedOut)
        {
            isBlackedOut = true;

            // Trigger the effects once; they trigger again on later ticks until conditions are resolved
            if (isStarving || isExhausted)
            {
                TriggerEffect();

            }

            // Reset blackout state after conditions are resolved
            isBlackedOut = false;
        }
    }

    // Native functions for screen effects (GTA V specific)
    private void DoScreenFadeOut(int duration)
    {
        // Native function to fade out the screen
        Function.Call(Hash.DO_SCREEN_FADE_OUT, duration);
    }

    /// <summary>
    /// Duration in milliseconds. The fade runs on its own after the call returns, which is why
    /// StartRestSequence waits with Delay after each fade.
    /// </summary>
    private void DoScreenFadeIn(int duration)
    {
        // Native function to fade in the screen
        Function.Call(Hash.DO_SCREEN_FADE_IN, duration);
    }



    /// <summary>
    /// Formats with the current culture's thousands separator, so 1234567 becomes $1,234,567 in
    /// en-US. The text settings apply to the next text draw only, so they are set before every
    /// draw.
    /// </summary>
    private void DrawCashDisplay()
    {
        // Exit if cash display is hidden
        if (!isCashVisible)
        {
            return;
        }

        int currentMoney = Game.Player.Money;
        string moneyText = $"${currentMoney:N0}";

        // Native calls to draw cash
        Function.Call(Hash.SET_TEXT_FONT, 7);
        Function.Call(Hash.SET_TEXT_DROP_SHADOW, 2, 0, 0, 0, 255);
        Function.Call(Hash.SET_TEXT_OUTLINE, true);
        Function.Call(Hash.SET_TEXT_DROP_SHADOW, 0, 0, 0);
        Function.Call(Hash.SET_TEXT_SCALE, cashScale, cashScale);
        Function.Call(Hash.SET_TEXT_COLOUR, 255, 255, 255, 255);
        Function.Call(Hash.SET_TEXT_JUSTIFICATION, 0);
        Function.Call(Hash.BEGIN_TEXT_COMMAND_DISPLAY_TEXT, "STRING");
        Function.Call(Hash.ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME, moneyText);
        Function.Call(Hash.END_TEXT_COMMAND_DISPLAY_TEXT, cashPosX, cashPosY);
    }

    // DrawUI method
    private void DrawUI(float heading)
    {
        // Draw only if the HUD is visible
        if (isHudVisible)
        {
            // Draw the stress bar
            DrawStressBar(displayedStressPercent);

            // Draw the running bar
            DrawRunningBar(runningBarValue);
            // Draw the primary health bar (green)
            DrawHealthBar(displayedHealthPercent);
            // Draw the armor bar (blue, no red fill)
            DrawArmourBar(displayedArmourPercent);

            // Draw the hunger bar
            DrawhungerBar(displayedhungerPercent);

            // Draw the thirst bar
            DrawthirstBar(displayedthirstPercent);

            // Draw the Fuel bar
            if (showFuelBar)
            {
                // currentFuel is already a tank fraction, because maxFuel is 1.
                DisplayFuelBar(currentFuel); // Display the current fuel level
            }

            // Draw the seatbelt bar
            if (showSeatBelt)
            {
                // The argument is not read by DrawSeatBeltBar, which draws only the icon.
                DrawSeatBeltBar(1f);
            }

            // Cash is drawn with the other HUD items, so the HUD toggle hides it too.
            DrawCashDisplay();
        }
        // Process and display any menus that are open (like the store menu)
        menuPool.ProcessMenus();
    }

    private void CheckHealthEffects()
    {
        Player player = Game.Player;
    }

    #region Draw Position
    private bool showSpeedometer = false;
    /// <summary>
    /// Set each tick by OnTick: true in a vehicle and false on foot.
    /// </summary>
    private bool showSeatBelt = false;

    // Constants for max speed
    private const float MAX_SPEED_KMPH = 200f; // Maximum speed for KM/H
    /// <summary>
    /// Speeds at which the bar is full. 124 mph is about 200 km/h, so the bar fills at the same
    /// road speed in both units.
    /// </summary>
    private const float MAX_SPEED_MPH = 124f;  // Maximum speed for MPH

    /// <summary>
    /// Converts m/s to km/h by multiplying by 3.6, or to mph by multiplying by 2.236936. For
    /// example, 25 m/s is 90 km/h, a fraction of 0.45, shown as "090". The bar fill uses the
    /// smoothed width, and the raw fraction only sets its colour. Turning the speedometer off hides
    /// both text and bar.
    /// </summary>
    private void DrawSpeedometer(float speedMps)
    {
        if (!isSpeedometerVisible) return;

        float speedUnit = isUnitKmph ? speedMps * 3.6f : speedMps * 2.236936f;

        // Maximum speed for the current unit
        float maxSpeed = isUnitKmph ? MAX_SPEED_KMPH : MAX_SPEED_MPH;

        float speedPercentage = Math.Min(speedUnit / maxSpeed, 1.0f); // Normalized value between 0 and 1

        // Smooth the bar width (animate it)
        animatedSpeedBarWidth = Lerp(animatedSpeedBarWidth, speedPercentage, 0.1f);
        // Draw the speed bar with smooth transitions
        DrawSpeedBar(speedPercentage);

        // Display speed text
        string speed = ((int)speedUnit).ToString("D3");
        string unit = isUnitKmph ? "KM/H" : "MPH";

        Function.Call(Hash.SET_TEXT_FONT, 7);
        Function.Call(Hash.SET_TEXT_SCALE, speedNumberScale, speedNumberScale);
        Function.Call(Hash.SET_TEXT_COLOUR, 234, 234, 234, 240);
        Function.Call(Hash.BEGIN_TEXT_COMMAND_DISPLAY_TEXT, "STRING");
        Function.Call(Hash.ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME, speed);
        Function.Call(Hash.END_TEXT_COMMAND_DISPLAY_TEXT, speedNumberPosX, speedNumberPosY);
        // The unit label is a second text draw, so its scale and colour are set again before it.
        Function.Call(Hash.SET_TEXT_SCALE, unitScale, unitScale);
        Function.Call(Hash.SET_TEXT_COLOUR, 0, 128, 255, 240);
        Function.Call(Hash.BEGIN_TEXT_COMMAND_DISPLAY_TEXT, "STRING");
        Function.Call(Hash.ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME, unit);
        Function.Call(Hash.END_TEXT_COMMAND_DISPLAY_TEXT, unitPosX, unitPosY);
    }



    // Helper function to draw the speed bar
    private void DrawSpeedBar(float speedPercentage)
    {
        // Interpolate color based on the speed percentage
        Color speedColor = LerpColor(speedBarLowColor, speedBarHighColor, speedPercentage);

        // Background bar: full width (empty)
        DrawRoundedSquare(speedBarPosX, speedBarPosY, speedBarWidth, speedBarHeight, 0, 0, 0, 100); // Dark background

        // Foreground bar: smoothly updated width based on current speed
        float speedBarWidthAdjusted = speedBarWidth * animatedSpeedBarWidth; // Adjust speed bar width by percentage
        // DRAW_RECT takes a centre, so the fill's centre is the bar's left edge plus half the fill
        // width. This keeps the fill flush left: width 0.2 at X 0.5 with a fill of 0.05 puts its
        // centre at 0.5 − 0.1 + 0.025 = 0.425.
        DrawRoundedSquare(speedBarPosX - speedBarWidth / 2 + speedBarWidthAdjusted / 2, speedBarPosY, speedBarWidthAdjusted, speedBarHeight, speedColor.R, speedColor.G, speedColor.B, speedColor.A); // Bar fill color
    }
    /// <summary>
    /// Clamps t to the 0 to 1 range and blends each ARGB channel, truncating to int. Halfway from
    /// 255 to 225 gives 240.
    /// </summary>
    private Color LerpColor(Color startColor, Color endColor, float t)
    {
        t = Math.Min(1f, Math.Max(0f, t)); // Clamp t between 0 and 1
        int a = (int)(startColor.A + (endColor.A - startColor.A) * t);
        int r = (int)(startColor.R + (endColor.R - startColor.R) * t);
        int g = (int)(startColor.G + (endColor.G - startColor.G) * t);
        int b = (int)(startColor.B + (endColor.B - startColor.B) * t);

        return Color.FromArgb(a, r, g, b);
    }

    /// <summary>
    /// The low and high colours are both yellow, so the fill keeps one colour at every level.
    /// </summary>
    private void DrawRunningBar(float staminaPercent)
    {
        if (!isRunningBarVisible) return;
        DrawBar(runningBarPosX, runningBarPosY, runningBarWidth, runningBarHeight, staminaPercent, Color.Yellow, Color.Yellow, Color.FromArgb(100, 255, 255, 0));
        DrawRunningIcon(runningIconPosX, runningIconPosY, 0.013f, 0.023f);
    }

    /// <summary>
    /// Purple fill over a translucent purple background; the icon is drawn after the bar so it sits
    /// on top.
    /// </summary>
    private void DrawStressBar(float stressPercent)
    {
        if (!isStressBarVisible) return;
        DrawBar(stressBarPosX, stressBarPosY, stressBarWidth, stressBarHeight, stressPercent, Color.Purple, Color.Purple, Color.FromArgb(100, 128, 0, 128));
        DrawStressIcon(stressIconPosX, stressIconPosY, 0.013f, 0.023f);
    }
    /// <summary>
    /// Draws nothing when hidden, though the health meter may still update when both health and
    /// armour are visible.
    /// </summary>
    private void DrawHealthBar(float healthPercent)
    {
        if (!isHealthBarVisible) return;
        // Dark green fill, translucent background
        DrawBar(healthBarPosX, healthBarPosY, healthBarWidth, healthBarHeight, healthPercent, Color.DarkGreen, Color.DarkGreen, Color.FromArgb(100, 6, 64, 43));
        DrawHealthIcon(healthIconPosX, healthIconPosY, 0.012f, 0.02f);
    }
    /// <summary>
    /// Armour fill eases toward the real value through UpdateHealthAndArmor.
    /// </summary>
    private void DrawArmourBar(float armourPercent)
    {
        if (!isArmourBarVisible) return;
        // Dark blue fill, translucent background
        DrawBar(armourBarPosX, armourBarPosY, armourBarWidth, armourBarHeight, armourPercent, Color.DarkBlue, Color.DarkBlue, Color.FromArgb(100, 0, 0, 139));
        DrawArmourIcon(armourIconPosX, armourIconPosY, 0.011f, 0.019f);
    }
    /// <summary>
    /// Orange fill; the meter comes from displayedhungerPercent.
    /// </summary>
    private void DrawhungerBar(float hungerPercent)
    {
        if (!isHungerBarVisible) return;
        // Dark orange fill, translucent background
        DrawBar(hungerBarPosX, hungerBarPosY, hungerBarWidth, hungerBarHeight, hungerPercent, Color.DarkOrange, Color.DarkOrange, Color.FromArgb(100, 255, 140, 0));
        DrawhungerIcon(hungerIconPosX, hungerIconPosY, 0.011f, 0.017f);
    }

    /// <summary>
    /// Cyan fill; the thirst icon is drawn slightly narrower than the others.
    /// </summary>
    private void DrawthirstBar(float thirstPercent)
    {
        if (!isThirstBarVisible) return;
        // Dark cyan fill, translucent background
        DrawBar(thirstBarPosX, thirstBarPosY, thirstBarWidth, thirstBarHeight, thirstPercent, Color.DarkCyan, Color.DarkCyan, Color.FromArgb(100, 0, 139, 139));
        DrawthirstIcon(thirstIconPosX, thirstIconPosY, 0.008f, 0.018f);
    }
    /// <summary>
    /// Expects a 0 to 1 fraction of the tank.
    /// </summary>
    private void DrawFuelBar(float fuelPercent)
    {
        if (!isFuelBarVisible) return;
        // Brown/wood color for fuel bar
        DrawBar(fuelBarPosX, fuelBarPosY, fuelBarWidth, fuelBarHeight, fuelPercent, Color.Brown, Color.Brown, Color.FromArgb(100, 150, 75, 0));
        DrawFuelIcon(fuelIconPosX, fuelIconPosY, 0.013f, 0.02f);
    }

    /// <summary>
    /// Draws the seatbelt icon only, at its icon position and size; no bar rectangle is drawn.
    /// </summary>
    private void DrawSeatBeltBar(float someOtherParam)
    {
        if (!isSeatBeltVisible) return;
        DrawSeatBeltIcon(seatBeltIconPosX, seatBeltIconPosY, 0.022f, 0.042f);
    }

    /// <summary>
    /// Layers three rectangles at one centre: a border 0.0015 larger on each side, a translucent
    /// background, then the fill. The fill is shrunk to width × percent and moved left by half the
    /// missing width, so it stays flush left. Width 0.1 at 40% gives a fill of 0.04 centred at posX
    /// − 0.03.
    /// </summary>
    private void DrawBar(float posX, float posY, float width, float height, float percent, Color lowColor, Color highColor, Color backgroundColor)
    {
        float borderThickness = 0.0015f;
        Color borderColor = Color.FromArgb(50, 0, 0, 0);

        // Draw border
        DrawRoundedSquare(posX, posY, width + borderThickness * 2, height + borderThickness * 2, borderColor.R, borderColor.G, borderColor.B, borderColor.A);

        // Background with actual transparency
        if (backgroundColor.A > 0)
        {
            DrawRoundedSquare(posX, posY, width, height, backgroundColor.R, backgroundColor.G, backgroundColor.B, backgroundColor.A);
        }

        // Fill color (no transparency)
        if (percent > 0 && (lowColor.A > 0 || highColor.A > 0))
        {
            // The colour holds at lowColor up to 35% and blends to highColor above that; 0.675
            // sits halfway.
            float colorFactor = (percent > 0.35f) ? (percent - 0.35f) / (1.0f - 0.35f) : 0f;
            int r = (int)(lowColor.R + (highColor.R - lowColor.R) * colorFactor);
            int g = (int)(lowColor.G + (highColor.G - lowColor.G) * colorFactor);
            int b = (int)(lowColor.B + (highColor.B - lowColor.B) * colorFactor);

            float adjustedWidth = width * percent;
            float startX = (width - adjustedWidth) / 2;

            DrawRoundedSquare(posX - startX, posY, adjustedWidth, height, r, g, b, 255);
        }
    }

    /// <summary>
    /// Draws a plain rectangle centred on (x, y) in screen fractions; it lasts one frame.
    /// </summary>
    private void DrawRoundedSquare(float x, float y, float width, float height, int r, int g, int b, int a)
    {
        Function.Call(Hash.DRAW_RECT, x, y, width, height, r, g, b, a);
    }

    #endregion

    // Method to play sound from file
    #region Seat Belt Sound

    private string soundOnPath = "scripts/VHud/sound/sbon.wav";
    /// <summary>
    /// Paths of the buckle and unbuckle sounds played from OnKeyDown.
    /// </summary>
    private string soundOffPath = "scripts/VHud/sound/sboff.wav";

    #endregion

    #region CHEATS and Controls
    /// <summary>
    /// Position in the V, H, U, D, Enter sequence; any other key resets it to 0.
    /// </summary>
    private int _cheatSequenceIndex = 0;
    private bool _cheatSequenceActive = false;
    /// <summary>
    /// E opens the shop or pharmacy when the matching zone flag is set this tick.
    /// </summary>
    private Keys openShopMenuKey = Keys.E;

    /// <summary>
    /// Toggled by toggleHudKey; DrawUI draws the HUD only when it is true.
    /// </summary>
    private bool isHudVisible = true;
    /// <summary>
    /// Toggled by seatBeltKey; OnTick clears it when the seatbelt element is hidden.
    /// </summary>
    private bool isSeatBeltOn = false;

    private bool isShopMenuVisible = false;

    /// <summary>
    /// Each block checks the key on its own, so one press can match several. For example, Escape
    /// can close the refuel, shop, main and pharmacy menus in one event.
    /// </summary>
    private void OnKeyDown(object sender, KeyEventArgs e)
    {
        // Check for 'U' key press to toggle speed unit
        if (e.KeyCode == Keys.U)
        {
            // U also counts as the third step of the key sequence below.
            ToggleSpeedUnit();
        }

        // Cheatcode detection
        if (e.KeyCode == Keys.V && _cheatSequenceIndex == 0)
        {
            _cheatSequenceIndex = 1;
            _cheatSequenceActive = true;
        }
        else if (e.KeyCode == Keys.H && _cheatSequenceIndex == 1)
        {
            _cheatSequenceIndex = 2;
        }
        else if (e.KeyCode == Keys.U && _cheatSequenceIndex == 2)
        {
            _cheatSequenceIndex = 3;
        }
        else if (e.KeyCode == Keys.D && _cheatSequenceIndex == 3)
        {
            _cheatSequenceIndex = 4;
        }
        else if (e.KeyCode == Keys.Return && _cheatSequenceIndex == 4)
        {
            // Cheatcode detected, open the VHud menu
            if (!mainMenu.Visible)
            {
                // Rebuilds all settings menus before showing them, so the sliders start from the
                // current values.
                InitializeMenus();
                mainMenu.Visible = true;
                isShopMenuVisible = false;
                _cheatSequenceIndex = 0;
            }

        }
        else
        {
            // Reset cheat sequence index if an incorrect key is pressed
            _cheatSequenceIndex = 0;
        }

        // Only drawing is affected; the meters keep updating while the HUD is hidden.
        if (e.KeyCode == toggleHudKey)
        {
            isHudVisible = !isHudVisible; // Toggle HUD visibility

        }
        // The toggle works on foot too, but OnTick applies its effect only in a vehicle.
        if (e.KeyCode == seatBeltKey)
        {
            isSeatBeltOn = !isSeatBeltOn; // Toggle seat belt state

            // Call the appropriate sound based on seatbelt state
            if (isSeatBeltOn)
            {
                PlaySound(soundOnPath); // Play sound for "on" state
            }
            else
            {
                PlaySound(soundOffPath); // Play sound for "off" state
            }
        }
        // Opening through this key reuses the existing menus, so sliders keep the options chosen
        // when they were built.
        if (e.KeyCode == toggleMenuKey)
        {
            if (mainMenu == null)
            {
                InitializeMenus(); // Initialize only if not already done
            }
            mainMenu.Visible = !mainMenu.Visible;

            // If the main menu is opened, make sure the shop menu is hidden
            if (mainMenu.Visible)
            {
                isShopMenuVisible = false;
            }
        }

        if (isRefuelMenuVisible && e.KeyCode == Keys.Escape)
        {
            refuelMenu.Visible = false;
            isRefuelMenuVisible = false;
        }

        // Opening needs no other menu open. Closing with E saves config.ini, which holds the HUD
        // layout; purchases are saved separately.
        if (isInStoreZone)
        {
            if (e.KeyCode == openShopMenuKey)
            {
                if (shopMenu.Visible)
                {
                    // Close the shop menu
                    shopMenu.Visible = false;
                    SaveConfig();
                    GTA.UI.Notification.Show("~b~Hud~s~ Config Saved.");
                }
                else
                {
                    if (!menuPool.IsAnyMenuOpen())
                    {
                        InitializeShopMenu();
                        shopMenu.Visible = true;
                    }

                }
            }
        }

        if (isShopMenuVisible && e.KeyCode == Keys.Escape)
        {
            shopMenu.Visible = false;
            isShopMenuVisible = false;
        }

        // Close the main menu when the Escape key is pressed and save configuration
        if (mainMenu.Visible && (e.KeyCode == Keys.Escape || e.KeyCode == Keys.Back))
        {
            mainMenu.Visible = false;

            SaveConfig();
            GTA.UI.Notification.Show("~b~Hud~s~ Config Saved.");
            e.Handled = true; // Prevent the default behavior

        }


        // Toggle inventory visibility when 'I' is pressed
        if (e.KeyCode == Keys.I)
        {
            // Closing only hides the menu; opening rebuilds it from inventory.ini each time.
            if (inventoryMenu != null && inventoryMenu.Visible)
            {
                // Close inventory menu
                inventoryMenu.Visible = false;
            }
            else
            {
                // Initialize and open inventory menu
                InitializeInventoryMenu();
                inventoryMenu.Visible = true;
                isInventoryVisible = true;
            }
        }

        // The same E key serves both zones; a spot inside both would toggle both menus.
        if (isInPharmacyZone)
        {
            if (e.KeyCode == openShopMenuKey)
            {
                if (pharmacyMenu != null && pharmacyMenu.Visible)
                {
                    // Close the pharmacy menu
                    pharmacyMenu.Visible = false;
                }
                else
                {
                    // Open the pharmacy menu
                    InitializePharmacyMenu();
                    pharmacyMenu.Visible = true;
                }
            }
        }

        // Close the pharmacy menu when the Escape key is pressed
        if (pharmacyMenu != null && pharmacyMenu.Visible && e.KeyCode == Keys.Escape)
        {
            pharmacyMenu.Visible = false;
        }
    }

    /// <summary>
    /// Uses the keys of storeBackgroundSprites as the zones, not storeLocations, and stops at the
    /// first match.
    /// </summary>
    private void CheckPlayerInStoreZone(Vector3 playerPosition)
    {
        isInStoreZone = false;

        // Calculate distance to each store location
        foreach (var store in storeBackgroundSprites)
        {
            float distance = Vector3.Distance(playerPosition, store.Key);
            if (distance <= interactionRadius)
            {
                isInStoreZone = true;
                break;
            }
        }
    }

    /// <summary>
    /// Writes the distance to Debug output for each pharmacy on every tick.
    /// </summary>
    private void CheckPlayerInPharmacyZone(Vector3 playerPosition)
    {
        isInPharmacyZone = false;

        foreach (var store in pharmacyLocations)
        {
            float distance = Vector3.Distance(playerPosition, store);

            // Debugging output for distance
            Debug.WriteLine($"Distance to pharmacy: {distance}");

            if (distance <= interactionRadius) // Use interactionRadius for checking proximity
            {
                isInPharmacyZone = true;
                Debug.WriteLine("Player is in pharmacy zone."); // Debugging output
                break;
            }
        }
    }

    #endregion
    #region Config

    /// <summary>
    /// A simple INI reader. Blank lines are skipped, section names are lowercased, and each line
    /// splits on its first '='. Most keys match in any case, but blip keys need the exact prefixes
    /// Store, FuelStation and Pharmacy. When the file is missing, defaults are set and a new file
    /// is written. An exception is logged to Debug output and ends loading at that line.
    /// </summary>
    private void LoadConfig() 
    {
        try
        {
            if (!File.Exists(configFilePath))
            {
                // Set default values
                healthBarWidth = 0.1f;
                healthBarHeight = 0.1f;
                healthBarPosX = 0.5f;
                healthBarPosY = 0.8f;
                armourBarWidth = 0.1f;
                armourBarHeight = 0.099f;
                armourBarPosX = 0.5f;
                armourBarPosY = 0.8f;
                hungerBarWidth = 0.1f;
                hungerBarHeight = 0.1f;
                hungerBarPosX = 0.5f;
                hungerBarPosY = 0.8f;
                thirstBarWidth = 0.1f;
                thirstBarHeight = 0.099f;
                thirstBarPosX = 0.5f;
                thirstBarPosY = 0.8f;
                fuelBarWidth = 0.1f;
                fuelBarHeight = 0.099f;
                fuelBarPosX = 0.5f;
                fuelBarPosY = 0.8f;
                seatBeltBarWidth = 0.1f;
                seatBeltBarHeight = 0.099f;
                seatBeltBarPosX = 0.5f;
                seatBeltBarPosY = 0.8f;
                speedNumberScale = 0.5f;
                speedNumberPosX = 0.9f;
                speedNumberPosY = 0.8f;
                speedBarLowColor = Color.FromArgb(200, 255, 255, 255);
                speedBarHighColor = Color.FromArgb(200, 225, 225, 225);
                unitScale = 0.3f;
                unitPosX = 0.9f;
                unitPosY = 0.85f;
                isUnitKmph = true;
                toggleMenuKey = Keys.F12;
                seatBeltKey = Keys.B;
                toggleHudKey = Keys.F10;
                isHealthBarVisible = true;
                isArmourBarVisible = true;
                isHungerBarVisible = true;
                isThirstBarVisible = true;
                isFuelBarVisible = true;
                isSeatBeltVisible = true;
                isSpeedometerVisible = true;
                isSpeedometerBarVisible = true;
                // Writes the defaults, so later runs take the file branch.
                SaveConfig();
                return;
            }

            string section = "";
            string[] lines = File.ReadAllLines(configFilePath);

            int storeCount = 1;
            int fuelStationCount = 1;
            int pharmacyCount = 1;
            foreach (string line in lines)
            {
                string trimmedLine = line.Trim();

                if (string.IsNullOrEmpty(trimmedLine)) continue;

                if (trimmedLine.StartsWith("[") && trimmedLine.EndsWith("]"))
                {
                    // The counters are reset per section, and the name is lowercased so section
                    // matching ignores case.
                    section = trimmedLine.Substring(1, trimmedLine.Length - 2).ToLower();
                    storeCount = 1;
                    fuelStationCount = 1;
                    pharmacyCount = 1;
                    continue;
                }

                int separatorIndex = trimmedLine.IndexOf('=');
                // An index of 0 or less drops lines with no '=' and lines that start with '=',
                // which have an empty key.
                if (separatorIndex <= 0) continue;

                string key = trimmedLine.Substring(0, separatorIndex).Trim();
                string value = trimmedLine.Substring(separatorIndex + 1).Trim();


                switch (section)
                {
                    case "cashdisplay":
                        HandleCashDisplay(key, value);
                        break;
                    case "icon":
                        switch (key.ToLower())
                        {
                            case "healthposx": healthIconPosX = ParseFloat(value); break;
                            case "healthposy": healthIconPosY = ParseFloat(value); break;
                            case "armourposx": armourIconPosX = ParseFloat(value); break;
                            case "armourposy": armourIconPosY = ParseFloat(value); break;
                            case "runningposx": runningIconPosX = ParseFloat(value); break;
                            case "runningposy": runningIconPosY = ParseFloat(value); break;
                            case "stressposx": stressIconPosX = ParseFloat(value); break;
                            case "stressposy": stressIconPosY = ParseFloat(value); break;
                            case "hungerposx": hungerIconPosX = ParseFloat(value); break;
                            case "hungerposy": hungerIconPosY = ParseFloat(value); break;
                            case "thirstposx": thirstIconPosX = ParseFloat(value); break;
                            case "thirstposy": thirstIconPosY = ParseFloat(value); break;
                            case "fuelposx": fuelIconPosX = ParseFloat(value); break;
                            case "fuelposy": fuelIconPosY = ParseFloat(value); break;
                            case "seatbeltposx": seatBeltIconPosX = ParseFloat(value); break;
                            case "seatbeltposy": seatBeltIconPosY = ParseFloat(value); break;
                        }
                        break;
                    case "healthbar":
                        HandleHealthBar(key, value);
                        break;
                    case "armourbar":
                        HandleArmourBar(key, value);
                        break;
                    case "runningbar":
                        HandleRunningBar(key, value);
                        break;
                    case "stressbar":
                        HandleStressBar(key, value);
                        break;
                    case "hungerbar":
                        HandlehungerBar(key, value);
                        break;
                    case "thirstbar":
                        HandlethirstBar(key, value);
                        break;
                    case "fuelbar":
                        HandleFuelBar(key, value);
                        break;
                    case "seatbeltbar":
                        HandleSeatBeltBar(key, value);
                        break;
                    case "speedometer":
                        HandleSpeedometer(key, value);
                        break;
                    case "speedometerbar":
                        switch (key.ToLower())
                        {
                            case "width": speedBarWidth = ParseFloat(value); break;
                            case "height": speedBarHeight = ParseFloat(value); break;
                            case "posx": speedBarPosX = ParseFloat(value); break;
                            case "posy": speedBarPosY = ParseFloat(value); break;
                            case "lowcolor": speedBarLowColor = ParseColor(value); break;
                            case "highcolor": speedBarHighColor = ParseColor(value); break;
                        }
                        break;
                    case "speedunit":
                        HandleSpeedUnit(key, value);
                        // IsKmph is handled here because HandleSpeedUnit covers only size and
                        // position. Any value except "true", in any case, means MPH.
                        if (key.ToLower() == "iskmph")
                        {
                            isUnitKmph = value.ToLower() == "true";
                        }
                        break;
                    case "controls":
                        HandleControls(key, value);
                        break;
                    case "visibility":
                        HandleVisibility(key, value);
                        break;

                    // Store, fuel and pharmacy blip locations
                    case "storeblips":
                        // Locations are appended in file order. The text after the prefix must
                        // parse as an int for the line to count, so "Store3" is taken but "StoreA"
                        // is not.
                        if (key.StartsWith("Store") && int.TryParse(key.Substring(5), out storeCount))
                            ParseLocation(value, storeLocations);
                        break;

                    case "fuelblips":
                        if (key.StartsWith("FuelStation") && int.TryParse(key.Substring(11), out fuelStationCount))
                            ParseLocation(value, gasStations);
                        break;

                    case "pharmacyblips":
                        if (key.StartsWith("Pharmacy") && int.TryParse(key.Substring(8), out pharmacyCount))
                            ParseLocation(value, pharmacyLocations);
                        break;
                }
            }
        }
        catch (Exception ex)
        {
            // Fields assigned before the failing line keep their new values; the rest keep their
            // previous ones.
            Debug.WriteLine($"Error loading config: {ex.Message}");
        }
    }
    /// <summary>
    /// Expects four comma-separated integers in A,R,G,B order, as SaveConfig writes them. Fewer
    /// parts, non-numbers or values above 255 throw, and LoadConfig's catch then ends loading.
    /// </summary>
    private Color ParseColor(string value)
    {
        string[] parts = value.Split(',');
        return Color.FromArgb(
            int.Parse(parts[0]), // Alpha
            int.Parse(parts[1]), // Red
            int.Parse(parts[2]), // Green
            int.Parse(parts[3])  // Blue
        );
    }
    /// <summary>
    /// Unknown keys are ignored; bad numbers become 0 through ParseFloat.
    /// </summary>
    private void HandleCashDisplay(string key, string value)
    {
        switch (key.ToLower())
        {
            case "scale": cashScale = ParseFloat(value); break;
            case "posx": cashPosX = ParseFloat(value); break;
            case "posy": cashPosY = ParseFloat(value); break;
        }
    }

    /// <summary>
    /// The same pattern applies to all bar handlers below: width, height and position keys, any
    /// letter case, with unknown keys ignored.
    /// </summary>
    private void HandleHealthBar(string key, string value)
    {
        switch (key.ToLower())
        {
            case "width": healthBarWidth = ParseFloat(value); break;
            case "height": healthBarHeight = ParseFloat(value); break;
            case "posx": healthBarPosX = ParseFloat(value); break;
            case "posy": healthBarPosY = ParseFloat(value); break;
        }
    }

    private void HandleArmourBar(string key, string value)
    {
        switch (key.ToLower())
        {
            case "width": armourBarWidth = ParseFloat(value); break;
            case "height": armourBarHeight = ParseFloat(value); break;
            case "posx": armourBarPosX = ParseFloat(value); break;
            case "posy": armourBarPosY = ParseFloat(value); break;
        }
    }

    private void HandleRunningBar(string key, string value)
    {
        switch (key.ToLower())
        {
            case "width": runningBarWidth = ParseFloat(value); break;
            case "height": runningBarHeight = ParseFloat(value); break;
            case "posx": runningBarPosX = ParseFloat(value); break;
            case "posy": runningBarPosY = ParseFloat(value); break;
        }
    }

    private void HandleStressBar(string key, string value)
    {
        switch (key.ToLower())
        {
            case "width": stressBarWidth = ParseFloat(value); break;
            case "height": stressBarHeight = ParseFloat(value); break;
            case "posx": stressBarPosX = ParseFloat(value); break;
            case "posy": stressBarPosY = ParseFloat(value); break;
        }
    }

    private void HandlehungerBar(string key, string value)
    {
        switch (key.ToLower())
        {
            case "width": hungerBarWidth = ParseFloat(value); break;
            case "height": hungerBarHeight = ParseFloat(value); break;
            case "posx": hungerBarPosX = ParseFloat(value); break;
            case "posy": hungerBarPosY = ParseFloat(value); break;
        }
    }

    private void HandlethirstBar(string key, string value)
    {
        switch (key.ToLower())
        {
            case "width": thirstBarWidth = ParseFloat(value); break;
            case "height": thirstBarHeight = ParseFloat(value); break;
            case "posx": thirstBarPosX = ParseFloat(value); break;
            case "posy": thirstBarPosY = ParseFloat(value); break;
        }
    }

    private void HandleFuelBar(string key, string value)
    {
        switch (key.ToLower())
        {
            case "width": fuelBarWidth = ParseFloat(value); break;
            case "height": fuelBarHeight = ParseFloat(value); break;
            case "posx": fuelBarPosX = ParseFloat(value); break;
            case "posy": fuelBarPosY = ParseFloat(value); break;
        }
    }

    private void HandleSeatBeltBar(string key, string value)
    {
        switch (key.ToLower())
        {
            case "width": seatBeltBarWidth = ParseFloat(value); break;
            case "height": seatBeltBarHeight = ParseFloat(value); break;
            case "posx": seatBeltBarPosX = ParseFloat(value); break;
            case "posy": seatBeltBarPosY = ParseFloat(value); break;
        }
    }

    /// <summary>
    /// FontSize sets the speed digits' text scale.
    /// </summary>
    private void HandleSpeedometer(string key, string value)
    {
        switch (key.ToLower())
        {
            case "fontsize": speedNumberScale = ParseFloat(value); break;
            case "posx": speedNumberPosX = ParseFloat(value); break;
            case "posy": speedNumberPosY = ParseFloat(value); break;
        }
    }

    /// <summary>
    /// Reads only size and position; LoadConfig handles the IsKmph key of this section itself.
    /// </summary>
    private void HandleSpeedUnit(string key, string value)
    {
        switch (key.ToLower())
        {
            case "fontsize": unitScale = ParseFloat(value); break;
            case "posx": unitPosX = ParseFloat(value); break;
            case "posy": unitPosY = ParseFloat(value); break;
        }
    }
    /// <summary>
    /// Names parse case-insensitively against System.Windows.Forms.Keys, so "f12" gives F12. An
    /// unknown name leaves the previous key.
    /// </summary>
    private void HandleControls(string key, string value)
    {
        switch (key.ToLower())
        {
            case "togglemenukey":
                if (Enum.TryParse(value, true, out Keys menuKey)) toggleMenuKey = menuKey;
                break;
            case "seatbeltkey":
                if (Enum.TryParse(value, true, out Keys seatBeltKeyValue)) seatBeltKey = seatBeltKeyValue;
                break;
            case "togglehudkey":
                if (Enum.TryParse(value, true, out Keys hudKey)) toggleHudKey = hudKey;
                break;
        }
    }

    /// <summary>
    /// Hiding an element also resets its meter to a neutral value, matching what the tick methods
    /// do while it stays hidden.
    /// </summary>
    private void HandleVisibility(string key, string value)
    {
        switch (key.ToLower())
        {
            case "cashdisplay": isCashVisible = ParseBool(value); break;
            case "healthbar":
                isHealthBarVisible = ParseBool(value);
                if (!isHealthBarVisible) displayedHealthPercent = 1f;
                break;
            case "armourbar":
                isArmourBarVisible = ParseBool(value);
                if (!isArmourBarVisible) displayedArmourPercent = 0f;
                break;
            case "hungerbar":
                isHungerBarVisible = ParseBool(value);
                if (!isHungerBarVisible) displayedhungerPercent = 1f;
                break;
            case "thirstbar":
                isThirstBarVisible = ParseBool(value);
                if (!isThirstBarVisible) displayedthirstPercent = 1f;
                break;
            case "runningbar":
                isRunningBarVisible = ParseBool(value);
                if (!isRunningBarVisible) runningBarValue = 1f;
                break;
            case "stressbar":
                isStressBarVisible = ParseBool(value);
                if (!isStressBarVisible) displayedStressPercent = 0f;
                break;
            case "fuelbar":
                isFuelBarVisible = ParseBool(value);
                if (!isFuelBarVisible) currentFuel = 1f;
                break;
            case "seatbeltbar":
                isSeatBeltVisible = ParseBool(value);
                if (!isSeatBeltVisible) isSeatBeltOn = false;
                break;
            case "speedometer": isSpeedometerVisible = ParseBool(value); break;
            case "speedometerbar": isSpeedometerBarVisible = ParseBool(value); break;
        }
    }

    /// <summary>
    /// Parses with the current culture, which SaveConfig's interpolated layout values also use, so
    /// values round-trip on the same machine. A failed parse gives 0.
    /// </summary>
    private float ParseFloat(string value)
    {
        if (float.TryParse(value, out float result))
        {
            return result;
        }
        else
        {
            return 0f; // Default fallback
        }
    }
    /// <summary>
    /// Only "true", in any letter case, is true; anything else, including "1", is false.
    /// </summary>
    private bool ParseBool(string value) => value.Equals("true", StringComparison.OrdinalIgnoreCase);
    private void ParseLocation(string value, List<Vector3> list)
    {
        // Locations are written and read in the invariant culture, so the comma only separates
        // the three coordinates.
        string[] parts = value.Split(',');
        // Malformed entries are dropped without notice. "1.5,2,3" adds (1.5, 2, 3), while "1.5,2"
        // adds nothing.
        if (parts.Length == 3 &&
            float.TryParse(parts[0], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var x) &&
            float.TryParse(parts[1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var y) &&
            float.TryParse(parts[2], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var z))
        {
            list.Add(new Vector3(x, y, z));
        }
    }

    /// <summary>
    /// Rebuilds config.ini from the fields and overwrites it in one write, so hand-added keys are
    /// lost. Section headers start with "\n", which leaves a blank line between sections. Blip
    /// locations are written in the invariant culture with 1-based numbers. Errors go to Debug
    /// output.
    /// </summary>
    private void SaveConfig()
    {
        try
        {
            var content = new StringBuilder();

            content.AppendLine("[CashDisplay]");
            content.AppendLine($"Scale={cashScale}");
            content.AppendLine($"PosX={cashPosX}");
            content.AppendLine($"PosY={cashPosY}");

            // Save icon positions
            content.AppendLine("\n[Icon]");
            content.AppendLine($"HealthPosX={healthIconPosX}");
            content.AppendLine($"HealthPosY={healthIconPosY}");
            content.AppendLine($"ArmourPosX={armourIconPosX}");
            content.AppendLine($"ArmourPosY={armourIconPosY}");
            content.AppendLine($"RunningPosX={runningIconPosX}");
            content.AppendLine($"RunningPosY={runningIconPosY}");
            content.AppendLine($"StressPosX={stressIconPosX}");
            content.AppendLine($"StressPosY={stressIconPosY}");
            content.AppendLine($"HungerPosX={hungerIconPosX}");
            content.AppendLine($"HungerPosY={hungerIconPosY}");
            content.AppendLine($"ThirstPosX={thirstIconPosX}");
            content.AppendLine($"ThirstPosY={thirstIconPosY}");
            content.AppendLine($"FuelPosX={fuelIconPosX}");
            content.AppendLine($"FuelPosY={fuelIconPosY}");
            content.AppendLine($"SeatBeltPosX={seatBeltIconPosX}");
            content.AppendLine($"SeatBeltPosY={seatBeltIconPosY}");

            content.AppendLine("\n[HealthBar]");
            content.AppendLine($"Width={healthBarWidth}");
            content.AppendLine($"Height={healthBarHeight}");
            content.AppendLine($"PosX={healthBarPosX}");
            content.AppendLine($"PosY={healthBarPosY}");

            content.AppendLine("\n[ArmourBar]");
            content.AppendLine($"Width={armourBarWidth}");
            content.AppendLine($"Height={armourBarHeight}");
            content.AppendLine($"PosX={armourBarPosX}");
            content.AppendLine($"PosY={armourBarPosY}");

            content.AppendLine("\n[RunningBar]");
            content.AppendLine($"Width={runningBarWidth}");
            content.AppendLine($"Height={runningBarHeight}");
            content.AppendLine($"PosX={runningBarPosX}");
            content.AppendLine($"PosY={runningBarPosY}");

            content.AppendLine("\n[StressBar]");
            content.AppendLine($"Width={stressBarWidth}");
            content.AppendLine($"Height={stressBarHeight}");
            content.AppendLine($"PosX={stressBarPosX}");
            content.AppendLine($"PosY={stressBarPosY}");

            content.AppendLine("\n[HungerBar]");
            content.AppendLine($"Width={hungerBarWidth}");
            content.AppendLine($"Height={hungerBarHeight}");
            content.AppendLine($"PosX={hungerBarPosX}");
            content.AppendLine($"PosY={hungerBarPosY}");

            content.AppendLine("\n[ThirstBar]");
            content.AppendLine($"Width={thirstBarWidth}");
            content.AppendLine($"Height={thirstBarHeight}");
            content.AppendLine($"PosX={thirstBarPosX}");
            content.AppendLine($"PosY={thirstBarPosY}");

            content.AppendLine("\n[FuelBar]");
            content.AppendLine($"Width={fuelBarWidth}");
            content.AppendLine($"Height={fuelBarHeight}");
            content.AppendLine($"PosX={fuelBarPosX}");
            content.AppendLine($"PosY={fuelBarPosY}");

            content.AppendLine("\n[SeatBeltBar]");
            content.AppendLine($"Width={seatBeltBarWidth}");
            content.AppendLine($"Height={seatBeltBarHeight}");
            content.AppendLine($"PosX={seatBeltBarPosX}");
            content.AppendLine($"PosY={seatBeltBarPosY}");

            content.AppendLine("\n[Speedometer]");
            content.AppendLine($"FontSize={speedNumberScale}");
            content.AppendLine($"PosX={speedNumberPosX}");
            content.AppendLine($"PosY={speedNumberPosY}");

            content.AppendLine("\n[SpeedometerBar]");
            content.AppendLine($"Width={speedBarWidth}");
            content.AppendLine($"Height={speedBarHeight}");
            content.AppendLine($"PosX={speedBarPosX}");
            content.AppendLine($"PosY={speedBarPosY}");
            content.AppendLine($"LowColor={speedBarLowColor.A},{speedBarLowColor.R},{speedBarLowColor.G},{speedBarLowColor.B}"); // Save ARGB values
            content.AppendLine($"HighColor={speedBarHighColor.A},{speedBarHighColor.R},{speedBarHighColor.G},{speedBarHighColor.B}");

            content.AppendLine("\n[SpeedUnit]");
            content.AppendLine($"FontSize={unitScale}");
            content.AppendLine($"PosX={unitPosX}");
            content.AppendLine($"PosY={unitPosY}");
            content.AppendLine($"IsKmph=" + isUnitKmph.ToString().ToLower());

            content.AppendLine("\n[Controls]");
            content.AppendLine($"ToggleMenuKey={toggleMenuKey}");
            content.AppendLine($"SeatBeltKey={seatBeltKey}");
            content.AppendLine($"ToggleHudKey={toggleHudKey}");

            content.AppendLine("\n[Visibility]");
            content.AppendLine($"CashDisplay=" + isCashVisible.ToString().ToLower());
            content.AppendLine($"HealthBar=" + isHealthBarVisible.ToString().ToLower());
            content.AppendLine($"ArmourBar=" + isArmourBarVisible.ToString().ToLower());
            content.AppendLine($"hungerBar=" + isHungerBarVisible.ToString().ToLower());
            content.AppendLine($"thirstBar=" + isThirstBarVisible.ToString().ToLower());
            content.AppendLine($"RunningBar=" + isRunningBarVisible.ToString().ToLower());
            content.AppendLine($"StressBar=" + isStressBarVisible.ToString().ToLower());
            content.AppendLine($"FuelBar=" + isFuelBarVisible.ToString().ToLower());
            content.AppendLine($"SeatBeltBar=" + isSeatBeltVisible.ToString().ToLower());
            content.AppendLine($"Speedometer=" + isSpeedometerVisible.ToString().ToLower());
            content.AppendLine($"SpeedometerBar=" + isSpeedometerBarVisible.ToString().ToLower());

            // Save store locations
            content.AppendLine("\n[StoreBlips]");
            for (int i = 0; i < storeLocations.Count; i++)
            {
                var store = storeLocations[i];
                content.AppendLine(FormattableString.Invariant($"Store{i + 1}={store.X},{store.Y},{store.Z}"));
            }

            // Save fuel locations
            content.AppendLine("\n[FuelBlips]");
            for (int i = 0; i < gasStations.Count; i++)
            {
                var fuel = gasStations[i];
                content.AppendLine(FormattableString.Invariant($"FuelStation{i + 1}={fuel.X},{fuel.Y},{fuel.Z}"));
            }

            //Pharmacy
            content.AppendLine("\n[PharmacyBlips]");
            for (int i = 0; i < pharmacyLocations.Count; i++)
            {
                var pharmacy = pharmacyLocations[i];
                content.AppendLine(FormattableString.Invariant($"Pharmacy{i + 1}={pharmacy.X},{pharmacy.Y},{pharmacy.Z}"));
            }

            File.WriteAllText(configFilePath, content.ToString());
            Debug.WriteLine("Config saved successfully.");
        }
        catch (Exception ex)
        {
            Debug.WriteLine($"Error saving config: {ex.Message}");
        }
    }

    /// <summary>
    /// Same INI scheme as LoadConfig, with keys lowercased once at the start. A missing file throws
    /// inside the try, which leaves every rate at 0.
    /// </summary>
    private void LoadConsumptionRates()
    {
        try
        {
            string section = "";
            string[] lines = File.ReadAllLines(consumptionRateFilePath);

            foreach (string line in lines)
            {
                string trimmedLine = line.Trim();

                if (string.IsNullOrEmpty(trimmedLine)) continue;

                if (trimmedLine.StartsWith("[") && trimmedLine.EndsWith("]"))
                {
                    section = trimmedLine.Substring(1, trimmedLine.Length - 2).ToLower();
                    continue;
                }

                int separatorIndex = trimmedLine.IndexOf('=');
                if (separatorIndex <= 0) continue;

                string key = trimmedLine.Substring(0, separatorIndex).Trim().ToLower();
                string value = trimmedLine.Substring(separatorIndex + 1).Trim();

                switch (section)
                {
                    case "hunger":
                        if (key == "decreaserate") hungerDecreaseRate = ParseFloat(value);
                        break;
                    case "thirst":
                        if (key == "decreaserate") thirstDecreaseRate = ParseFloat(value);
                        break;
                    case "fuel":
                        if (key == "consumptionrate") fuelConsumptionRate = ParseFloat(value);
                        break;
                    case "stress":
                        if (key == "increment") stressIncrement = ParseFloat(value);
                        break;
                    case "stamina":
                        if (key == "drainrate") staminaDrainRate = ParseFloat(value);
                        else if (key == "regenrate") staminaRegenRate = ParseFloat(value);
                        break;
                }
            }
        }
        catch (Exception ex)
        {
            Debug.WriteLine($"Error loading consumption rates: {ex.Message}");
        }
    }

    /// <summary>
    /// Saves the inventory only; PurchaseItem calls it after every purchase attempt.
    /// </summary>
    public void OnGameSave()
    {
        SaveInventory();
    }

    /// <summary>
    /// Draws a red marker, 2 × 2 × 0.6 at alpha 150, on the ground at each fuel station.
    /// DRAW_MARKER lasts one frame, and the ground query runs per station on every tick.
    /// </summary>
    private void DrawGroundMarkers()
    {
        foreach (var station in gasStations)
        {
            OutputArgument groundZ = new OutputArgument();
            bool foundGround = Function.Call<bool>(Hash.GET_GROUND_Z_FOR_3D_COORD, station.X, station.Y, station.Z, groundZ, false);

            if (foundGround)
            {
                float groundOffset = groundZ.GetResult<float>();
                Function.Call(Hash.DRAW_MARKER, 27, station.X, station.Y, groundOffset, 0, 0, 0, 0, 0, 0, 2.0f, 2.0f, 0.6f, 255, 0, 0, 150, false, false, 2, false, null, null, false);
            }
        }
    }

    #endregion

    #region SpawnGasPump
    /// <summary>
    /// Each pump uses location.W as its Z rotation and is marked persistent. The model is released
    /// once all pumps are created.
    /// </summary>
    private void SpawnGasPumps()
    {
        Model gasPumpModel = new Model("prop_gas_pump_1a");
        gasPumpModel.Request();

        foreach (var location in gasPumpLocations)
        {
            var gasPump = World.CreateProp(gasPumpModel, new Vector3(location.X, location.Y, location.Z), new Vector3(0f, 0f, location.W), false, false);
            gasPump.IsPersistent = true; // Keeps the prop spawned until manually deleted
            Debug.WriteLine($"Gas pump spawned at {location.X}, {location.Y}, {location.Z}");
        }

        gasPumpModel.MarkAsNoLongerNeeded(); // Model can be unloaded after spawning
    }

    #endregion

    #region Inventory

    /// <summary>
    /// Lowers the count first and applies hunger or thirst straight away. It then plays a looping
    /// animation with the prop held and blocks in 200 progress steps (5000 / 25), one per
    /// Script.Wait(1). Afterwards the prop is deleted, the Medkit action runs, the animation is
    /// cleared, an empty entry is removed, the menu list is rebuilt and the file saved.
    /// </summary>
    private void ConsumeItem(string itemName)
    {
        var items = playerInventory.GetItems();
        if (items.ContainsKey(itemName) && items[itemName] > 0)
        {
            items[itemName]--;

            // Initialize variables for animation and bar setting
            string animDict = "";
            string animName = "";
            // Orange and 5000 are the defaults, used when no case below changes them.
            Color backgroundColor = Color.FromArgb(255, 255, 140, 0); // Default color for animations
            float progressDuration = 5000f; // Default duration
            string displayText = "";

            // Action to set the specific bar or perform specific action after animation ends
            Action postAnimationAction = null;

            // Declare prop variable
            Prop propEntity = null;

            var player = Game.Player.Character;
            string modelName = "";
            // Offsets come back as locals so the adjustment for a female ped can change them
            // before attaching.
            var (xOffset, yOffset, zOffset, pitch, roll, yaw) = GetPropOffsetsAndRotations(itemName);
            switch (itemName)
            {
                case "Meteorite":
                    modelName = "prop_choc_meto";
                    animDict = "mp_player_inteat@pnq";
                    animName = "loop";
                    backgroundColor = Color.FromArgb(255, 255, 140, 0); // Orange for hunger
                    // The effect is applied here, before the animation plays.
                    Updatehungerbar(itemEffects[itemName].hunger);
                    displayText = $"Eating Meteorite...";
                    break;
                case "EgoChaser":
                    modelName = "prop_choc_ego";
                    animDict = "mp_player_inteat@pnq";
                    animName = "loop";
                    backgroundColor = Color.FromArgb(255, 255, 140, 0); // Orange for hunger
                    Updatehungerbar(itemEffects[itemName].hunger);
                    displayText = $"Eating EgoChaser...";
                    break;
                case "PsQs":
                    modelName = "prop_choc_pq";
                    animDict = "mp_player_inteat@pnq";
                    animName = "loop";
                    backgroundColor = Color.FromArgb(255, 255, 140, 0); // Orange for hunger
                    Updatehungerbar(itemEffects[itemName].hunger);
                    displayText = $"Eating PsQs...";
                    break;
                case "Burger":
                    modelName = "prop_cs_burger_01"; // Ensure this is the correct model name for Burger
                    animDict = "mp_player_inteat@burger";
                    animName = "mp_player_int_eat_burger";
                    backgroundColor = Color.FromArgb(255, 255, 140, 0); // Orange for hunger
                    Updatehungerbar(itemEffects[itemName].hunger);
                    displayText = $"Eating Burger...";
                    break;
                case "Donut":
                    modelName = "prop_amb_donut"; // Ensure this is the correct model name for Donut
                    animDict = "mp_player_inteat@burger";
                    animName = "mp_player_int_eat_burger";
                    backgroundColor = Color.FromArgb(255, 255, 140, 0); // Orange for hunger
                    Updatehungerbar(itemEffects[itemName].hunger);
                    displayText = $"Eating Donut...";
                    break;
                case "Sandwich":
                    modelName = "prop_sandwich_01"; // Ensure this is the correct model name for Sandwich
                    animDict = "mp_player_inteat@burger";
                    animName = "mp_player_int_eat_burger";
                    backgroundColor = Color.FromArgb(255, 255, 140, 0); // Orange for hunger
                    Updatehungerbar(itemEffects[itemName].hunger);
                    displayText = $"Eating Sandwich...";
                    break;
                case "Hotdog":
                    modelName = "prop_cs_hotdog_01"; // Ensure this is the correct model name for Hotdog
                    animDict = "mp_player_inteat@burger";
                    animName = "mp_player_int_eat_burger";
                    backgroundColor = Color.FromArgb(255, 255, 140, 0); // Orange for hunger
                    Updatehungerbar(itemEffects[itemName].hunger);
                    displayText = $"Eating Hotdog...";
                    break;
                case "Sprunk Soda":
                    modelName = "prop_ld_can_01";
                    animDict = "mp_player_intdrink";
                    animName = "loop_bottle";
                    backgroundColor = Color.FromArgb(255, 0, 139, 139); // Blue for thirst
                    Updatethirstbar(itemEffects[itemName].thirst);
                    displayText = $"Drinking Sprunk...";
                    break;
                case "Energy Drink":
                    modelName = "prop_energy_drink";
                    animDict = "mp_player_intdrink";
                    animName = "loop_bottle";
                    backgroundColor = Color.FromArgb(255, 0, 139, 139); // Blue for thirst
                    Updatethirstbar(itemEffects[itemName].thirst);
                    displayText = $"Drinking Energy Drink...";
                    break;
                case "E-Cola":
                    modelName = "prop_ecola_can";
                    animDict = "mp_player_intdrink";
                    animName = "loop_bottle";
                    backgroundColor = Color.FromArgb(255, 0, 139, 139); // Blue for thirst
                    Updatethirstbar(itemEffects[itemName].thirst);
                    displayText = $"Drinking E-Cola...";
                    break;
                case "Water":
                    modelName = "vw_prop_casino_water_bottle_01a";
                    animDict = "mp_player_intdrink";
                    animName = "loop_bottle";
                    backgroundColor = Color.FromArgb(255, 0, 139, 139); // Blue for thirst
                    Updatethirstbar(itemEffects[itemName].thirst);
                    displayText = $"Drinking Water...";
                    break;
                case "Canned Liquor":
                    modelName = "ba_prop_club_tonic_bottle";
                    animDict = "mp_player_intdrink";
                    animName = "loop_bottle";
                    backgroundColor = Color.FromArgb(255, 0, 139, 139); // Blue for thirst
                    Updatethirstbar(itemEffects[itemName].thirst);
                    displayText = $"Drinking Liquor...";
                    break;
                // The Medkit spawns no prop; its health change runs only after the progress loop
                // ends.
                case "Medkit":
                    animDict = "missheistfbi3b_ig8_2";
                    animName = "heal_loop_doctor";
                    backgroundColor = Color.FromArgb(255, 6, 64, 43); // Stronger green with higher alpha
                    displayText = $"Using Medkit...";

                    // Health update for Medkit
                    postAnimationAction = () =>
                    {
                        // Updatehealthbar sets health to the displayed fraction, then the next
                        // line sets it to MaxHealth, so the player ends at full health.
                        Updatehealthbar(0.5f); // Restore 50% health
                        Game.Player.Character.Health = Game.Player.Character.MaxHealth; // Restore to max health
                    };
                    break;
            }

            // Attach the prop if applicable
            if (!string.IsNullOrEmpty(modelName))
            {
                // The model name converts to a Model; the prop is created at the player's position
                // and then attached.
                propEntity = World.CreateProp(modelName, player.Position, false, false);

                // Female peds get the prop turned 10 degrees further and moved 0.02 along Y.
                if (player.Gender == Gender.Female)
                {
                    yaw -= 10.0f;
                    yOffset += 0.02f;
                }

                // Attach the prop to the player's hand
                Function.Call(Hash.ATTACH_ENTITY_TO_ENTITY,
                              propEntity.Handle,
                              player.Handle,
                              Function.Call<int>(Hash.GET_PED_BONE_INDEX, player.Handle, 60309), // Right hand bone index
                              xOffset, yOffset, zOffset,  // X, Y, Z offset
                              pitch, roll, yaw, // Pitch, Roll, Yaw
                              0, 0, 0, 0, 2, 1 // Attachment flags
                );
            }

            // Play the eating/drinking/healing animation
            player.Task.PlayAnimation(animDict, animName, 1.0f, -1, AnimationFlags.Loop);

            // Display progress bar
            float progress = 0f;
            while (progress < progressDuration)
            {
                // The step is a fixed 25 per frame, not frame time: 200 frames in all, about 3.3 s
                // at 60 fps.
                progress += 25f; // Increase progress gradually
                DrawProgressBar(new Vector2(0.5f, 0.8f), 0.2f, 0.037f, progress, progressDuration,
                    Color.FromArgb(150, 0, 0, 0), // Background color
                    backgroundColor, // Fill color (change based on action)
                    displayText); // Display text
                Script.Wait(1); // Wait for a short duration to simulate progress
            }

            // Clean up prop if attached
            if (propEntity != null && propEntity.Exists())
            {
                propEntity.Delete();
            }

            // Apply the post-animation action, if any
            postAnimationAction?.Invoke();

            // End the animation
            player.Task.ClearAnimation(animDict, animName);

            // Update Inventory and Save
            if (items[itemName] == 0)
            {
                // An entry at 0 is removed so the rebuilt menu no longer lists it.
                items.Remove(itemName);
            }
            LoadInventoryItems();
            SaveInventory();
        }
        else
        {
            GTA.UI.Notification.Show("No items left to consume.");
        }
    }

    /// <summary>
    /// Uses the same left-anchored fill as DrawSpeedBar, with fill width = progress / duration ×
    /// width. The label is centred and raised by height / 2.5 above the bar's centre: at Y 0.8 with
    /// height 0.037 it sits at 0.7852.
    /// </summary>
    private void DrawProgressBar(Vector2 position, float width, float height, float progress, float progressDuration, Color backgroundColor, Color fillColor, string displayText)
    {
        float borderThickness = 0.001f;
        Color borderColor = Color.FromArgb(50, 244, 244, 244);

        // Draw border
        Function.Call(Hash.DRAW_RECT, position.X, position.Y, width + borderThickness * 2, height + borderThickness * 2, borderColor.R, borderColor.G, borderColor.B, borderColor.A);

        // Background with actual transparency
        Function.Call(Hash.DRAW_RECT, position.X, position.Y, width, height, backgroundColor.R, backgroundColor.G, backgroundColor.B, backgroundColor.A);

        // Fill color (no transparency)
        float fillWidth = (progress / progressDuration) * width;
        Function.Call(Hash.DRAW_RECT, position.X - width / 2 + fillWidth / 2, position.Y, fillWidth, height, fillColor.R, fillColor.G, fillColor.B, fillColor.A);

        // Display text
        Function.Call(Hash.SET_TEXT_SCALE, 0.35f, 0.35f);
        Function.Call(Hash.SET_TEXT_COLOUR, 255, 255, 255, 255);
        Function.Call(Hash.SET_TEXT_DROP_SHADOW, 0, 0, 0);
        Function.Call(Hash.SET_TEXT_CENTRE, true);
        Function.Call(Hash.BEGIN_TEXT_COMMAND_DISPLAY_TEXT, "STRING");
        Function.Call(Hash.ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME, displayText);
        Function.Call(Hash.END_TEXT_COMMAND_DISPLAY_TEXT, position.X, position.Y - height / 2.5f);
    }

    /// <summary>
    /// Raises the displayed fraction, capped at 1, and sets health to that fraction of MaxHealth,
    /// truncated. Starting at 0.3, adding 0.5 with MaxHealth 200 gives 160.
    /// </summary>
    private void Updatehealthbar(float amount)
    {
        // Update health bar value and ensure it doesn't exceed 1
        displayedHealthPercent = Math.Min(displayedHealthPercent + amount, 1f);

        // Update actual player health in the game
        int maxHealth = Game.Player.Character.MaxHealth;
        int newHealth = (int)(maxHealth * displayedHealthPercent);
        Game.Player.Character.Health = newHealth;
    }

    /// <summary>
    /// Keeps the meter between 0 and 1; negative amounts lower it and stop at 0.
    /// </summary>
    private void Updatehungerbar(float amount)
    {
        // Update hunger bar value and ensure it's within bounds
        displayedhungerPercent += amount;
        if (displayedhungerPercent > 1f) displayedhungerPercent = 1f;
        if (displayedhungerPercent < 0f) displayedhungerPercent = 0f;
    }

    /// <summary>
    /// Same bounds as Updatehungerbar, applied to the thirst meter.
    /// </summary>
    private void Updatethirstbar(float amount)
    {
        // Update thirst bar value and ensure it's within bounds
        displayedthirstPercent += amount;
        if (displayedthirstPercent > 1f) displayedthirstPercent = 1f;
        if (displayedthirstPercent < 0f) displayedthirstPercent = 0f;
    }
    #endregion
}
