/*
 * Sets up the HUD script's state and starts it running. The field initializers supply defaults for
 * layout, colours, texture names, blip lists, location tables and per-item lookups, and they are
 * all in place before the constructor body runs. The constructor publishes the instance and reads
 * the configuration and save data, which may overwrite those defaults. It then builds the pump,
 * charger and barrel position lists and creates the fuel, menu and speedometer objects, wiring
 * their events to handlers. Finally it registers the tick, key and abort handlers, creates blips
 * and applies the blip visibility flags before recording the player's starting health.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GTA;
using GTA.Math;
using GTA.Native;
using NativeUI;
using System.Drawing;
using GTA.UI;

public partial class VHud_Mod : Script
{
    // Mileage system variables
    public bool enableMileageSystem = true;

    /// <summary>
    /// DateTime.Now is read when the instance is created, so this timer counts from the script's
    /// construction, not from the first tick. lastStressIncreaseTime and lastRandomChangeTime start
    /// the same way.
    /// </summary>
    private DateTime lastAcceleratorChangeTime = DateTime.Now;

    // Minimap border variables
    public string minimapBorderStyle = Assets.MinimapBorderStyleDefault();
    /// <summary>
    /// The list's first entry comes from the same Assets call as minimapBorderStyle's default, so
    /// the default style sits at index 0.
    /// </summary>
    public List<string> minimapBorderStyles = new List<string> { Assets.MinimapBorderStyleDefault(), Assets.MinimapBorderStyleAlternate() };
    private float minimapPosX = 0.5f;
    private float minimapPosY = 0.05f;
    public bool isMinimapBorderVisible = true;
    public float minimapBorderWidth = 0.2f;
    public float minimapBorderHeight = 0.2f;

    /// <summary>
    /// Starts empty and uses the default string comparer, so street-name lookups here are
    /// case-sensitive.
    /// </summary>
    private Dictionary<string, string> streetToDistrictMap = new Dictionary<string, string>();

    // NPC interactive variables
    public bool enableNPCInteract = true;
    /// <summary>
    /// Each entry packs an X, Y, Z position with a fourth value in W. The list holds 18 entries in
    /// a fixed order, and readonly only stops the list from being replaced; entries can still be
    /// added or removed.
    /// </summary>
    private readonly List<Vector4> maintenanceLocations = new List<Vector4>
{
    new Vector4(442.2f, -977.17f, 42.69f, 270.3f),
    new Vector4(362.65f, -592.64f, 73.16f, 71.26f),
    new Vector4(301.12f, -1465.61f, 45.51f, 321.3f),
    new Vector4(-923.12f, -2976.81f, 12.95f, 149.55f),
    new Vector4(-1665.44f, -3104.53f, 12.94f, 329.89f),
    new Vector4(-706.13f, -1464.14f, 4.04f, 320f),
    new Vector4(-764.81f, -1434.32f, 4.06f, 320f),
    new Vector4(-805.9f, -1496.68f, 0.6f, 200f),
    new Vector4(-2148.8f, 3283.99f, 31.81f, 240f),
    new Vector4(-486.22f, 5977.65f, 30.3f, 315.4f),
    new Vector4(2101.82f, 4776.8f, 40.02f, 21.41f),
    new Vector4(1338.13f, 4269.62f, 30.5f, 85f),
    new Vector4(-1089.72f, -830.6f, 36.68f, 129f),
    new Vector4(483.28f, -3382.83f, 5.07f, 0f),
    new Vector4(-1158.29f, -2848.67f, 12.95f, 240f),
    new Vector4(-1125.15f, -2866.97f, 12.95f, 240f),
    new Vector4(1771.81f, 3229.24f, 41.51f, 15f),
    new Vector4(1748.31f, 3297.08f, 40.16f, 15f),
};
    /// <summary>
    /// The field is public and readonly, so other code can change the list's contents but cannot
    /// swap in a different list.
    /// </summary>
    public readonly List<InventoryItem> _items = new List<InventoryItem>();
    /// <summary>
    /// This copies the reference, so this field and FishingScript.FishPrices are one dictionary. A
    /// price change made through either is seen by both.
    /// </summary>
    private Dictionary<string, int> fishPrices = FishingScript.FishPrices;
    /// <summary>
    /// Maps an item name to a positional offset and a rotation, read back through the tuple names
    /// offsetX to rotZ. The collection initializer calls Add, so two Assets calls that return the
    /// same string would throw ArgumentException when the script is constructed. shopTypes includes
    /// ItemName46 and ItemName47, which have no entry here, so a lookup by shop item name can miss
    /// and should use TryGetValue.
    /// </summary>
    private readonly Dictionary<string, (float offsetX, float offsetY, float offsetZ, float rotX, float rotY, float rotZ)> modelOffsetsAndRotations = new Dictionary<string, (float, float, float, float, float, float)>
    {
        { Assets.ItemName01(), (-0.005f, 0.0f, -0.01f, 175.0f, 160f, 0.0f) },
        { Assets.ItemName02(), (-0.005f, 0.0f, -0.01f, 175.0f, 160f, 0.0f) },
        { Assets.ItemName03(), (-0.005f, 0.0f, -0.01f, 175.0f, 160f, 0.0f) },
        { Assets.ItemName04(), (0.01f, -0.01f, -0.01f, 20.0f, 0f, 0f) },
        { Assets.ItemName05(), (0.02f, -0.02f, -0.02f, 105.0f, 70f, -203f) },
        { Assets.ItemName06(), (0.02f, -0.02f, -0.02f, 105.0f, 70f, -203f) },
        { Assets.ItemName07(), (0.02f, -0.02f, -0.02f, 105.0f, 70f, -203f) },
        { Assets.ItemName08(), (0.02f, 0.01f, -0.01f, 0f, 0f, 0f) },
        { Assets.ItemName09(), (0.02f, 0.02f, 0.0f, 30.0f, 0f, 0f) },
        { Assets.ItemName10(), (0.02f, 0.01f, -0.01f, 0f, 0f, 90f) },
        { Assets.ItemName11(), (0f, 0f, -0.05f, 0f, 0f,0f) },
        { Assets.ItemName12(), (0f, 0f, -0.05f,  0f, 0f, 0f) },
        { Assets.ItemName13(),(0f, 0f, -0.05f, 0f, 0f, 0f) },
        { Assets.ItemName14(),(0f, 0f, -0.05f,  0f, 0f, 0f) },
        { Assets.ItemName15(), (0f,0.02f,0.05f,0f,0f,0f) },
        { Assets.ItemName16(),(0f,0.02f,0.05f,0f,0f,0f) },
        { Assets.ItemName17(),(0f,0.02f,0.06f,0f,0f,0f) },
        { Assets.ItemName18(),(0.004f,-0.004f,-0.009f,0f,0f,0f) },
        { Assets.ItemName19(),(0f,0.02f,0.06f,0f,0f,0f) },
        { Assets.ItemName20(),(0.004f,-0.004f,-0.083f,0f,0f,0f) },
        { Assets.ItemName21(),(0.004f,-0.004f,-0.083f,0f,0f,0f) },
        { Assets.ItemName22(),(0.003f,-0.002f,-0.181f,0f,0f,0f) },
        { Assets.ItemName23(),(0.003f,-0.002f,-0.181f,0f,0f,0f) },
        { Assets.ItemName24(),(0.003f,-0.002f,-0.181f,0f,0f,0f) },
        { Assets.ItemName25(),(0.003f,-0.002f,-0.181f,0f,0f,0f) },
        { Assets.ItemName26(),(0.003f,-0.002f,-0.181f,0f,0f,0f) },
        { Assets.ItemName27(),(0f,0f,0f,0f,0f,0f) },
        { Assets.ItemName28(),(0f,0f,0f,0f,0f,0f) },
        { Assets.ItemName29(),(0f,0f,0f,0f,0f,0f) },
        { Assets.ItemName30(),(0.12f,0.03f,0f,-57.0f,90.0f, 0.0f)},
        { Assets.ItemName31(),(0.02f,0.02f,-0.02f,85.0f,70f,-200f) },
        { Assets.ItemName32(),(0.02f,0.02f, -0.02f,85.0f,70f,-200f) },
        { Assets.ItemName33(),(0.02f,0.02f,-0.02f,85.0f,70f,-200f) },
        { Assets.ItemName34(),(0.02f,0.02f,-0.02f,85.0f,70f,-200f) },
        { Assets.ItemName35(),(0.02f,0.02f, -0.02f,85.0f,70f,-200f) },
        { Assets.ItemName36(),(0.02f,0.02f, -0.02f,85.0f,70f,-200f) },
        { Assets.ItemName37(),(0.02f,0.02f, -0.02f,85.0f,70f,-200f) },
        { Assets.ItemName38(),(0.02f,0.02f,-0.02f,85.0f,70f,-200f) },
        { Assets.ItemName39(),(0.02f,0.02f,-0.02f,85.0f,70f,-200f) },
        { Assets.ItemName40(),(0.02f,0.02f,-0.02f,85.0f,70f,-200f) },
        { Assets.ItemName41(),(0f,0f,0f,0f,0f, 0f) },
        { Assets.ItemName42(),(0f,0f,0f,0f,0f, 0f) },
        { Assets.ItemName43(),(0f,0f,0f,0f,0f, 0f) },
        { Assets.ItemName44(),(0f,0f,0f,0f,0f, 0f) },
        { Assets.ItemName45(),(0f,0f,0f,0f,0f, 0f) },
    };
    private int fishingCounter = 1;

    /// <summary>
    /// An alpha of 200 out of 255 makes each bar colour about 78% opaque. The RGB part alone sets
    /// the hue.
    /// </summary>
    public Color healthBarColor = Color.FromArgb(200, 124, 252, 0);
    public Color armourBarColor = Color.FromArgb(200, 30, 144, 255);
    public Color hungerBarColor = Color.FromArgb(200, 255, 165, 0);
    public Color thirstBarColor = Color.FromArgb(200, 0, 191, 255);
    public Color staminaBarColor = Color.FromArgb(200, 255, 255, 0);
    public Color lungBarColor = Color.FromArgb(200, 0, 255, 255);
    public Color stressBarColor = Color.FromArgb(200, 128, 0, 128);
    public Color fuelBarColor = Color.FromArgb(200, 255, 215, 0);
    public Color batteryBarColor = Color.FromArgb(200, 0, 255, 255);
    public float circularRadiusX = 0.0115f;
    public float circularRadiusY = 0.0175f;
    public float circularIconScale = 0.0125f;
    public float circularIconHeight = 0.023f;

    /// <summary>
    /// These readonly location and blip lists start empty, and readonly still allows Add and Clear.
    /// </summary>
    private readonly List<Vector3> motelLocations = new List<Vector3>();
    private List<Blip> motelBlips = new List<Blip>();
    private string motelTextureName = Assets.MotelTextureName();
    private string motelTextureDict = Assets.MotelTextureDict();
    public bool showMotelBlips = true;
    private float exerciseCooldownMinutes = 1f;
    /// <summary>
    /// The int-keyed dictionaries start empty. Reading a missing key through the indexer throws
    /// KeyNotFoundException, so code reading them has to use TryGetValue or ContainsKey.
    /// </summary>
    private Dictionary<int, float> vehicleDisplayValues = new Dictionary<int, float>();
    private Dictionary<int, float> vehicleTargetValues = new Dictionary<int, float>();
    private float exerciseRestMinutes = 0.5f;
    /// <summary>
    /// controlHints keeps pairs in the order they are added and allows repeats. displayedHints is a
    /// set in which adding an existing string returns false and changes nothing.
    /// </summary>
    private List<(string, GTA.Control)> controlHints = new List<(string, GTA.Control)>();
    private HashSet<string> displayedHints = new HashSet<string>();
    private readonly string borderTexture = Assets.BorderTexture();
    private readonly string borderTextureDictionary = Assets.BorderTextureDictionary();
    private readonly string minimapTexture = Assets.MinimapTexture();
    private readonly string minimapTexture2Dictionary = Assets.MinimapTextureDictionary();
    private string frameTexture = Assets.FrameTexture();
    private string frameTextureDictionary = Assets.FrameTextureDictionary();
    private string overlayTexture = string.Empty;
    private string instruments = string.Empty;
    private readonly List<Vector3> pharmacyLocations = new List<Vector3>();
    private readonly List<Vector3> policeLocations = new List<Vector3>();
    private readonly List<Vector3> vehicleLocations = new List<Vector3>();
    private List<Blip> railBlips = new List<Blip>();
    private readonly List<Vector4> studioLocations = new List<Vector4>();

    // Speedometer variables
    public bool isHudVisible = true;
    /// <summary>
    /// These are System.Windows.Forms key codes, compared against the KeyDown events registered in
    /// the constructor.
    /// </summary>
    private Keys toggleHudKey = Keys.H;

    public int seatBeltType = 1;
    private float _healthScale = 1f;
    private float _armourScale = 1f;
    public bool isUnitKmph = true;
    public string speedometerUnit = Assets.SpeedometerUnitDefault();
    public bool isCashVisible = true;
    public bool isBankCashVisible = true;
    public float cashScale = 0.4f;
    public float cashPosX = 0.98f;
    public float cashPosY = 0.02f;
    public float bankcashScale = 0.4f;
    public float bankcashPosX = 0.98f;
    public float bankcashPosY = 0.02f;
    public float gearScale = 0.35f;
    public float gearPosX = 0.98f;
    public float gearPosY = 0.02f;

    // Define customizable variables
    public float healthIconPosX = 0.5f;
    public float healthIconPosY = 0.8f;
    public float armourIconPosX = 0.5f;
    public float armourIconPosY = 0.8f;
    public float hungerIconPosX = 0.5f;
    public float hungerIconPosY = 0.8f;
    public float thirstIconPosX = 0.5f;
    public float thirstIconPosY = 0.8f;
    public float fuelIconPosX = 0.5f;
    public float fuelIconPosY = 0.8f;
    public float seatBeltIconPosX = 0.5f;
    public float seatBeltIconPosY = 0.8f;
    public float engineIconPosX = 0.5f;
    public float engineIconPosY = 0.8f;
    public float bodyhealthIconPosX = 0.5f;
    public float bodyhealthIconPosY = 0.8f;
    public float mainIconPosX = 0.5f;
    public float mainIconPosY = 0.8f;
    public float lightIconPosX = 0.5f;
    public float lightIconPosY = 0.8f;

    // Customizable variables for icon dimensions
    public float healthIconWidth = 0.012f;
    public float healthIconHeight = 0.02f;
    public float armourIconWidth = 0.011f;
    public float armourIconHeight = 0.019f;
    public float hungerIconWidth = 0.011f;
    public float hungerIconHeight = 0.017f;
    public float thirstIconWidth = 0.008f;
    public float thirstIconHeight = 0.018f;
    public float fuelIconWidth = 0.013f;
    public float fuelIconHeight = 0.02f;
    public float seatBeltIconWidth = 0.022f;
    public float seatBeltIconHeight = 0.042f;
    public float engineIconWidth = 0.022f;
    public float engineIconHeight = 0.042f;
    public float bodyhealthIconWidth = 0.022f;
    public float bodyhealthIconHeight = 0.042f;
    public float mainIconWidth = 0.022f;
    public float mainIconHeight = 0.042f;
    public float lightIconWidth = 0.022f;
    public float lightIconHeight = 0.042f;
    public float runningIconWidth = 0.013f;
    public float runningIconHeight = 0.023f;
    public float lungIconWidth = 0.013f;
    public float lungIconHeight = 0.023f;
    public float stressIconWidth = 0.013f;
    public float stressIconHeight = 0.023f;

    // Customizable variables for text properties
    public float healthTextScale = 0.35f;
    public float healthTextPosX = 0.5f;
    public float healthTextPosY = 0.8f;
    public float armourTextScale = 0.35f;
    public float armourTextPosX = 0.5f;
    public float armourTextPosY = 0.8f;
    public float hungerTextScale = 0.35f;
    public float hungerTextPosX = 0.5f;
    public float hungerTextPosY = 0.8f;
    public float thirstTextScale = 0.35f;
    public float thirstTextPosX = 0.5f;
    public float thirstTextPosY = 0.8f;
    public float fuelTextScale = 0.35f;
    public float fuelTextPosX = 0.5f;
    public float fuelTextPosY = 0.8f;
    public float batteryTextScale = 0.35f;
    public float batteryTextPosX = 0.5f;
    public float batteryTextPosY = 0.8f;
    public float runningTextScale = 0.35f;
    public float runningTextPosX = 0.5f;
    public float runningTextPosY = 0.75f;
    public float lungTextScale = 0.35f;
    public float lungTextPosX = 0.5f;
    public float lungTextPosY = 0.75f;
    public float stressTextScale = 0.35f;
    public float stressTextPosX = 0.5f;
    public float stressTextPosY = 0.7f;

    /// <summary>
    /// Both scales start at 1, the same starting value as the health and armour scales above.
    /// </summary>
    private float _foodScale = 1f;
    private float _waterScale = 1f;

    public float runningBarValue = 1f;

    public float runningBarWidth = 0.1f;
    public float runningBarHeight = 0.02f;
    public float runningBarPosX = 0.5f;
    public float runningBarPosY = 0.75f;
    public float runningIconPosX = 0.5f;
    public float runningIconPosY = 0.75f;
    public bool isRunningBarVisible = true;

    public float lungBarValue = 1f;

    public float lungBarWidth = 0.1f;
    public float lungBarHeight = 0.02f;
    public float lungBarPosX = 0.5f;
    public float lungBarPosY = 0.75f;
    public float lungIconPosX = 0.5f;
    public float lungIconPosY = 0.75f;
    public bool isLungBarVisible = true;

    private DateTime lastStressIncreaseTime = DateTime.Now;

    public bool isStressBarVisible = true;

    public float stressBarWidth = 0.1f;
    public float stressBarHeight = 0.02f;
    public float stressBarPosX = 0.5f;
    public float stressBarPosY = 0.7f;
    public float stressIconPosX = 0.5f;
    public float stressIconPosY = 0.7f;

    // Texture names
    private string storeTextureName = Assets.StoreTextureName();
    private string storeTextureDict = Assets.StoreTextureDict();
    private string cashTextureName = Assets.CashTextureName();
    private readonly string cashTextureDict = Assets.CashTextureDict();
    private string bankTextureName = Assets.BankTextureName();
    private string bankTextureDict = Assets.BankTextureDict();
    private string healthIconTextureName = Assets.HealthIconTextureName();
    private string healthIconTextureDict = Assets.HealthIconTextureDict();
    private string armourIconTextureName = Assets.ArmourIconTextureName();
    private string armourIconTextureDict = Assets.ArmourIconTextureDict();
    private string hungerIconTextureName = Assets.HungerIconTextureName();
    private string hungerIconTextureDict = Assets.HungerIconTextureDict();
    private string thirstIconTextureName = Assets.ThirstIconTextureName();
    private string thirstIconTextureDict = Assets.ThirstIconTextureDict();
    private string fuelIconTextureName = Assets.FuelIconTextureName();
    private string fuelIconTextureDict = Assets.FuelIconTextureDict();
    private string seatBeltIconTextureName = Assets.SeatBeltIconTextureName();
    private string seatBeltIconTextureDict = Assets.SeatBeltIconTextureDict();
    private string engineIconTextureName = Assets.EngineIconTextureName();
    private string engineIconTextureDict = Assets.EngineIconTextureDict();
    private string bodyhealthIconTextureName = Assets.BodyhealthIconTextureName();
    private string bodyhealthIconTextureDict = Assets.BodyhealthIconTextureDict();
    public bool showShopBlips = true;
    public bool showFruitStandBlips = true;
    public bool showFuelBlips = true;
    public bool showmFuelBlips = true;
    public bool showPharmacyBlips = true;
    public bool showBankBlips = true;
    /// <summary>
    /// The usage scale and the target scale both start at 1, so they begin equal. Whatever moves
    /// one toward the other at _consumptionLerpSpeed has no gap to close until one of them changes.
    /// </summary>
    private float _consumptionUsageScale = 1f;
    private float _consumptionTargetScale = 1f;
    private float _consumptionLerpSpeed = 1f;
    private Dictionary<int, float> vehicleConsumptionValues = new Dictionary<int, float>();

    /// <summary>
    /// Constructed once and shared, so every random draw in this class comes from one sequence. A
    /// new Random created each time close together could repeat values.
    /// </summary>
    private Random random = new Random();
    private bool isFuelSystemInitialized = true;
    private float fuelUsageRate = 0.0000008f;
    private float consumptionRateMultiplier = 1f;
    private Dictionary<int, float> _healthSmoothingScale = new Dictionary<int, float>();
    public float batteryBarWidth = 0.1f;
    public float batteryBarHeight = 0.02f;
    public float batteryBarPosX = 0.5f;
    public float batteryBarPosY = 0.8f;
    public bool isBatteryBarVisible = true;

    public bool isBatteryIconVisible = true;

    private string batteryTextureName = Assets.BatteryTextureName();
    public float batteryIconWidth = 0.013f;
    public float batteryIconHeight = 0.02f;
    public float batteryIconPosX = 0.5f;
    public float batteryIconPosY = 0.8f;
    public bool showChargerBlips = true;
    /// <summary>
    /// The blip sprite fields start at -1 rather than 0. The same starting value appears in
    /// JobBlipSprite, loanBlipSprite and VehicleBlipSprite.
    /// </summary>
    private int GunShopBlipSprite = -1;
    /// <summary>
    /// Deduplication depends on how Model compares for equality, so two Model values that compare
    /// equal count as one registration.
    /// </summary>
    private readonly HashSet<Model> registeredModels = new HashSet<Model>();
    private List<Blip> jobBlips = new List<Blip>();
    private List<Blip> loanBlips = new List<Blip>();
    private List<Blip> shopBlips = new List<Blip>();
    private List<Blip> GunShopBlips = new List<Blip>();
    private List<Blip> fruitStandBlips = new List<Blip>();

    private readonly List<Vector3> carStoreLocations = new List<Vector3>();
    private readonly List<Vector3> jobLocations = new List<Vector3>();


    // Customizable variables for speed bar
    private float speedBarMaxValue = 1.5f;
    public float speedBarWidth = 0.15f;
    public float speedBarHeight = 0.02f;
    public float speedBarPosX = 0.5f;
    public float speedBarPosY = 0.85f;

    // Colors for speed bar
    private Color speedBarFillColor = Color.FromArgb(200, 255, 255, 255);  // White
    /// <summary>
    /// The background differs from the white fill only by 30 in each RGB channel, at the same alpha
    /// of 200.
    /// </summary>
    private Color speedBarBackgroundColor = Color.FromArgb(200, 225, 225, 225);
    private string pharmacyBlipTexture = Assets.DefaultText();
    /// <summary>
    /// Four models are built from Assets names when the instance is created. The list is not
    /// readonly, so it can be replaced later.
    /// </summary>
    private List<Model> _nascarsModels = new List<Model>
{ new Model(Assets.NascarModel1()), new Model(Assets.NascarModel2()),
    new Model(Assets.NascarModel3()), new Model(Assets.NascarModel4()) };
    private readonly string medicBlipTexture = Assets.MedicBlipTexture();
    private List<Blip> pharmacyBlips = new List<Blip>();
    public string lastPlayerSection = Assets.DefaultText();
    /// <summary>
    /// Also every name here has an entry in itemRateVariations through the same Assets call.
    /// ItemName46 and ItemName47 appear here but not in modelOffsetsAndRotations.
    /// </summary>
    private readonly List<string> shopTypes = new List<string>
{
        Assets.ItemName01(), Assets.ItemName02(), Assets.ItemName03(), Assets.ItemName08(), Assets.ItemName04(), Assets.ItemName09(), Assets.ItemName10(), Assets.ItemName05(),
        Assets.ItemName06(), Assets.ItemName07(), Assets.ItemName15(), Assets.ItemName16(), Assets.ItemName17(), Assets.ItemName18(), Assets.ItemName19(),
        Assets.ItemName20(), Assets.ItemName21(), Assets.ItemName22(), Assets.ItemName27(), Assets.ItemName23(), Assets.ItemName24(), Assets.ItemName25(),
        Assets.ItemName26(), Assets.ItemName46(), Assets.ItemName47(),
};
    /// <summary>
    /// Each of these three names also has an entry in both modelOffsetsAndRotations and
    /// itemRateVariations.
    /// </summary>
    private readonly List<string> otherShopTypes = new List<string>
{
        Assets.ItemName28(), Assets.ItemName29(), Assets.ItemName30()
};
    private DateTime lastRandomChangeTime = DateTime.Now;

    /// <summary>
    /// A fixed world position paired with medicSpawnDistance below. Both are readonly, so neither
    /// can be reassigned after construction.
    /// </summary>
    private readonly Vector3 medicLocation = new Vector3(357.0f, -594.0f, 28.8f);

    private readonly float medicSpawnDistance = 70;

    private bool _consumptionUsageBold = true;

    private bool _consumptionUsageItalic = true;
    private string weaponEffectType = Assets.DefaultText();

    /// <summary>
    /// Instance field initializers cannot reference instance members, so WeaponHashResolver01 to
    /// 10, like the Assets methods, are static. They take a WeaponHash and return a uint. Keys are
    /// matched case-insensitively. Because the indexer syntax is used rather than Add, a repeated
    /// key overwrites the earlier resolver silently instead of throwing. Two keys that differ only
    /// in case also count as a repeat.
    /// </summary>
    private readonly Dictionary<string, Func<WeaponHash, uint>> weaponNameToHash = new Dictionary<string, Func<WeaponHash, uint>>(StringComparer.OrdinalIgnoreCase)
        {
            [Assets.WeaponKey01()] = WeaponHashResolver01,
            [Assets.WeaponKey02()] = WeaponHashResolver02,
            [Assets.WeaponKey03()] = WeaponHashResolver03,
            [Assets.WeaponKey04()] = WeaponHashResolver04,
            [Assets.WeaponKey05()] = WeaponHashResolver05,
            [Assets.WeaponKey06()] = WeaponHashResolver06,
            [Assets.WeaponKey07()] = WeaponHashResolver07,
            [Assets.WeaponKey08()] = WeaponHashResolver08,
            [Assets.WeaponKey09()] = WeaponHashResolver09,
            [Assets.WeaponKey10()] = WeaponHashResolver10,
        };
    private float mapOffsetX = 0.025f;
    private int markerPulseValue = 160;
    private readonly Size markerPulseSize = new Size(85, 90);
    private bool DrawVehicleCountToggle = true;
    private bool DrawWarningSignToggle = true;
    private bool _missingItemsDisplayed = true;
    private string currentLabel = Assets.DefaultLabel();
    private string previousLabel = Assets.DefaultLabel();
    public bool isCashIconVisible = true;
    public bool isBankIconVisible = true;

    public float cashIconWidth = 0.02f;
    public float cashIconHeight = 0.03f;
    public float bankIconWidth = 0.02f;
    public float bankIconHeight = 0.03f;

    public float cashIconPosX = 0.85f;
    public float cashIconPosY = 0.02f;
    public float bankIconPosX = 0.85f;
    public float bankIconPosY = 0.07f;

    public float cashBgWidth = 0.1f;
    public float cashBgHeight = 0.04f;
    public float cashBgOffsetX = -0.04f;
    public float cashBgPosX = 0.98f;
    public float cashBgPosY = 0.02f;

    public float bankBgWidth = 0.1f;
    public float bankBgHeight = 0.04f;
    public float bankBgOffsetX = -0.04f;
    public float bankBgPosX = 0.98f;
    public float bankBgPosY = 0.02f;
    private readonly Dictionary<string, string> modelDisplayNames = new Dictionary<string, string>();
    private Dictionary<string, int> lastClipAmmo = new Dictionary<string, int>();
    private readonly Size scoreboardSize = new Size(90, 95);
    private Point scoreboardPos = new Point(20, 20);
    private readonly Size smallCircleSize = new Size(100, 100);
    private readonly Point smallCircleInitialPos = new Point(217, 115);
    private readonly Size bigCircleSize = new Size(100, 100);
    private readonly Point bigCircleInitialPos = new Point(320, 115);
    private readonly Point bigCirclePos = new Point(320, 115);
    private readonly float directionAngle = 120f;
    private readonly Color circleBackgroundColor = Color.FromArgb(50, 150, 150, 150);  // Semi-transparent gray
    private readonly Color circleBorderColor = Color.White;  // White border
    private readonly Color circleFillColor = Color.FromArgb(100, 50, 50, 50);         // Semi-transparent black
    private readonly Color needleColor = Color.FromArgb(255, 200, 200, 200);
    private readonly Color speedUnitColor = Color.FromArgb(100, 50, 50, 50);         // Semi-transparent black
    private readonly Color speedTextOutlineColor = Color.FromArgb(200, 80, 80, 80);  // Semi-transparent black

    private readonly Color textOutlineColor = Color.FromArgb(0, 0, 0, 0); // Transparent
    private readonly Color textColor = Color.FromArgb(200, 0, 255, 255);  // 半透明青色
    /// <summary>
    /// Every name in shopTypes and otherShopTypes has a rate here, from the same Assets calls,
    /// while ItemName11 to ItemName14 have none. The values range from 0.001 for ItemName50 to 8
    /// for ItemName76. Because this uses Add, a duplicate key throws when the script is
    /// constructed.
    /// </summary>
    private readonly Dictionary<string, float> itemRateVariations = new Dictionary<string, float>{
        {Assets.ItemName01(), 0.2f}, {Assets.ItemName02(), 0.2f}, {Assets.ItemName03(), 0.2f},
        {Assets.ItemName08(), 0.5f}, {Assets.ItemName04(), 0.3f}, {Assets.ItemName09(), 0.3f},
        {Assets.ItemName10(), 0.5f}, {Assets.ItemName05(), 0.2f}, {Assets.ItemName06(), 0.2f},
        {Assets.ItemName07(), 0.2f}, {Assets.ItemName15(), 0.5f}, {Assets.ItemName16(), 0.5f},
        {Assets.ItemName17(), 0.5f}, {Assets.ItemName18(), 0.5f}, {Assets.ItemName19(), 0.5f},
        {Assets.ItemName20(), 0.5f}, {Assets.ItemName21(), 0.5f}, {Assets.ItemName22(), 0.5f},
        {Assets.ItemName27(), 0.1f}, {Assets.ItemName23(), 1f}, {Assets.ItemName24(), 1f},
        {Assets.ItemName25(), 1f}, {Assets.ItemName26(), 0.5f}, {Assets.ItemName28(), 2.5f},
        {Assets.ItemName29(), 0.5f}, {Assets.ItemName30(), 0.2f}, {Assets.ItemName48(), 5f},
        {Assets.ItemName49(), 0.1f}, {Assets.ItemName47(), 0.5f}, {Assets.ItemName46(), 2f},
        {Assets.ItemName31(), 0.2f}, {Assets.ItemName32(), 0.3f}, {Assets.ItemName33(), 0.4f},
        {Assets.ItemName34(), 0.6f}, {Assets.ItemName35(), 0.8f}, {Assets.ItemName36(), 0.7f},
        {Assets.ItemName37(), 0.6f}, {Assets.ItemName38(), 3f}, {Assets.ItemName39(), 1f},
        {Assets.ItemName40(), 4f}, {Assets.ItemName41(), 0.1f}, {Assets.ItemName42(), 0.1f},
        {Assets.ItemName43(), 0.1f}, {Assets.ItemName44(), 0.1f}, {Assets.ItemName45(), 0.1f},
        {Assets.ItemName50(), 0.001f}, {Assets.ItemName51(), 0.1f}, {Assets.ItemName52(), 1f},
        {Assets.ItemName53(), 6f}, {Assets.ItemName54(), 0.2f}, {Assets.ItemName55(), 0.3f},
        {Assets.ItemName56(), 0.5f}, {Assets.ItemName57(), 0.2f}, {Assets.ItemName58(), 1.2f},
        {Assets.ItemName59(), 1f}, {Assets.ItemName60(), 2f}, {Assets.ItemName61(), 2.2f},
        {Assets.ItemName62(), 0.5f}, {Assets.ItemName63(), 2.5f}, {Assets.ItemName64(), 0.3f},
        {Assets.ItemName65(), 0.8f}, {Assets.ItemName66(), 1f}, {Assets.ItemName67(), 0.9f},
        {Assets.ItemName68(), 1.5f}, {Assets.ItemName69(), 1.8f}, {Assets.ItemName70(), 0.4f},
        {Assets.ItemName71(), 1.6f}, {Assets.ItemName72(), 0.2f}, {Assets.ItemName73(), 3f},
        {Assets.ItemName74(), 3.5f}, {Assets.ItemName75(), 6f}, {Assets.ItemName76(), 8f},
        {Assets.ItemName77(), 2f}, {Assets.ItemName78(), 2.5f}, {Assets.ItemName79(), 1.4f},
        {Assets.ItemName80(), 1.6f}, {Assets.ItemName81(), 0.6f}, {Assets.ItemName82(), 0.6f},
        {Assets.ItemName83(), 0.2f}, {Assets.ItemName84(), 1f}, {Assets.ItemName85(), 1f},
        {Assets.ItemName86(), 1f}, {Assets.ItemName87(), 0.5f}, {Assets.ItemName88(), 0.5f},
        {Assets.ItemName89(), 0.8f}, {Assets.ItemName90(), 2.5f}, {Assets.ItemName91(), 1.5f},
        {Assets.ItemName92(), 0.2f}, {Assets.ItemName93(), 0.3f}, {Assets.ItemName94(), 2f},
        {Assets.ItemName95(), 4f}
    };
    private int JobBlipSprite = -1;
    private int loanBlipSprite = -1;
    /// <summary>
    /// A fixed two-element array, so indexing with anything other than 0 or 1 throws
    /// IndexOutOfRangeException.
    /// </summary>
    private readonly string[] texturePaths = { Assets.TexturePath1(), Assets.TexturePath2() };
    /// <summary>
    /// Unlike shopTypes, this array includes ItemName11 to 14 and 31 to 40, and it leaves out
    /// ItemName27, 46 and 47.
    /// </summary>
    private readonly string[] weaponNames = {
        Assets.ItemName01(), Assets.ItemName02(), Assets.ItemName03(), Assets.ItemName08(), Assets.ItemName04(),
        Assets.ItemName09(), Assets.ItemName10(), Assets.ItemName05(), Assets.ItemName06(), Assets.ItemName07(),
        Assets.ItemName15(), Assets.ItemName16(), Assets.ItemName17(), Assets.ItemName18(), Assets.ItemName19(),
        Assets.ItemName20(), Assets.ItemName21(), Assets.ItemName22(),
        Assets.ItemName23(), Assets.ItemName24(), Assets.ItemName25(), Assets.ItemName26(), Assets.ItemName11(),
        Assets.ItemName12(), Assets.ItemName13(), Assets.ItemName14(), Assets.ItemName31(), Assets.ItemName32(),
        Assets.ItemName33(), Assets.ItemName34(), Assets.ItemName35(), Assets.ItemName36(), Assets.ItemName37(),
        Assets.ItemName38(), Assets.ItemName39(), Assets.ItemName40()

};
    private float smallCircleScale = 0.02f;
    private float bigCircleScale = 0.03f;
    private string currentZoneName = Assets.DefaultText();
    private readonly Color positiveColor = Color.FromArgb(255, 38, 143, 58);
    private readonly Color positiveBackgroundColor = Color.FromArgb(230, 38, 143, 58);
    private readonly Color negativeColor = Color.FromArgb(255, 242, 33, 7);
    private readonly Color negativeBackgroundColor = Color.FromArgb(230, 242, 33, 7);
    private readonly Color neutralColor = Color.White;
    private int VehicleBlipSprite = -1;
    private string currentLoanName = Assets.DefaultText();
    /// <summary>
    /// The loans list and the per-name counts start empty and are independent collections. Nothing
    /// here keeps loanCounts in step with loans.
    /// </summary>
    private List<Loan> loans = new List<Loan>();
    private Dictionary<string, int> loanCounts = new Dictionary<string, int>();
    private Vector3 loanLocation = new Vector3(-1847.27f, -1189.992f, 14.4712f);
    /// <summary>
    /// The interaction key defaults to E, alongside toggleHudKey, which defaults to H.
    /// </summary>
    private Keys interactKey = Keys.E;

    /// <summary>
    /// 初始化模組，建立選單、子系統與事件註冊
    /// </summary>
    public VHud_Mod()
    {
        // Set before anything else, so any code reached from the calls below that reads Instance
        // sees this object rather than null or an earlier instance.
        Instance = this;

        // The inventory is created before LoadInventory and LoadInventoryItems further down, so
        // those loaders have an object to fill.
        playerInventory = new PlayerInventory(this);
        // Replaces the field's Assets.DefaultText() default before the config is read.
        lastPlayerSection = GetCurrentPlayerSection();
        // Runs after the field initializers, so any value it loads overwrites the defaults
        // declared above. Everything after this line sees the configured values.
        LoadConfig();
        // The tick looks for pumps at the config's fuel stations, superchargers at its chargers and refuelling barrels
        // at the fuel tanks of the etypes file (Position1, Position2 ... up to the first missing one).
        _gasStationPumpPositions = lt_list;
        // ConvertAll builds a new list and keeps only X, Y and Z from each point. Later changes to
        // headingPoints do not reach _superChargerPositions.
        _superChargerPositions = headingPoints.ConvertAll(p => new Vector3(p.X, p.Y, p.Z));
        // etypes is a separate settings file from the main config, loaded once here and used only
        // by the barrel loop below.
        ScriptSettings etypes = ScriptSettings.Load(LanguageManager.Getetypesfile());
        string fuelTank;
        // The key number comes from the list's current count, so each successful add moves on to
        // the next key. For example, if the section has Position1, Position2 and Position4, the
        // loop reads two positions and stops at the missing Position3. An empty value stops it the
        // same way, because GetValue's null default and an empty string both satisfy
        // IsNullOrEmpty.
        while (!string.IsNullOrEmpty(fuelTank = etypes.GetValue<string>(LanguageManager.GetFueltankSection(), "Position" + (_refuelingBarrelPositions.Count + 1), null)))
            _refuelingBarrelPositions.Add(ParseVector3(fuelTank));
        // Runs after LoadConfig, so it receives whatever enableMileageSystem holds at that point:
        // the field default of true unless the loading steps changed it.
        MileageV.SetSystemEnabled(enableMileageSystem);
        LoadMinimapConfig();
        LoadCash();
        LoadBank();
        LoadConsumptionRates();
        LoadElectricVehicles();
        LoadPedDisplayNames();
        EnsureDesiredModelInitialized();

        // Inventory loading follows the config and cash loaders and comes before the fuel system
        // and menus are built.
        LoadInventory();
        LoadInventoryItems();

        // The handlers are attached only after FuelSystemSP's constructor returns, so no event it
        // might raise while being built reaches them.
        _fuelSystem = new FuelSystemSP(this);
        _fuelSystem.OnNozzleAttached += HandleNozzleAttached;
        _fuelSystem.OnNozzleDetached += HandleNozzleDetached;
        _fuelSystem.OnChargerAttached += HandleChargerAttached;
        _fuelSystem.OnChargerDetached += HandleChargerDetached;

        // One MenuPool is created and handed to HudMenuManager, so the menus it builds share this
        // pool.
        _menuPool = new MenuPool();
        _hudMenuManager = new HudMenuManager(this, _menuPool);

        _speedometer = new HalfCircleSpeedometer();
        // The gym subscriptions are made here without a matching removal, so each constructed
        // instance adds its own handlers.
        GymMod.OnExerciseCompleted += HandleExerciseCompleted;
        GymMod.OnSkillUpdated += HandleSkillUpdated;
        // Tick handlers run in the order they were added. Script_Tick therefore runs before
        // LoadTextures on every tick.
        Tick += Script_Tick;

        // An interval of 0 asks the script host to run the tick handlers as often as it can, with
        // no wait between ticks.
        Interval = 0;
        // The Aborted and KeyDown handlers are attached during construction, so a key press can
        // reach OnKeyDown even before the first tick has run.
        Aborted += OnAborted;
        KeyDown += OnKeyDown;

        Tick += LoadTextures;

        // The visibility updates below come after AddBlips and LoadTextureDicts, so they act on
        // whatever blips were created by then.
        AddBlips();

        LoadTextureDicts();
        // Each update runs once here, so the show flags as they stand after LoadConfig take effect
        // from the start.
        UpdateStoreBlipVisibility();
        UpdateFruitStandBlipVisibility();
        UpdateFuelBlipVisibility();
        UpdatePharmacyBlipVisibility();

        Function.Call((Hash)0xD3BD40951412FEF6, Assets.StartupSetting());
        // Reads the player's health last, after all loading, so later comparisons start from the
        // value at load rather than from whatever _lastPlayerHealth held before.
        _lastPlayerHealth = Game.Player.Character.Health;
    }
}
