/*
 * Holds the shared state of the VHud_Mod class. This covers vitals and their drain rates,
 * per-vehicle fuel and battery levels, menu and zone flags, inventory, shop, bank and fish-market
 * layout, config paths, key bindings and tick bookkeeping. The declarations only give starting
 * values, and nothing here changes them afterwards; the methods that read these fields make every
 * update. Three read-only properties combine private flags into pump, charger and menu state.
 * HungerThirstDrainMultiplier returns a constant 1.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GTA;
using GTA.Math;

// Fields the other VHud_Mod files use that no file declared, each under the one name its callers use.
public partial class VHud_Mod : Script
{
    // Vitals: health, armour, hunger, thirst (1 is full) and stress (0 is calm).
    private float healthLevel = 1f;
    /// <summary>
    /// Armour starts empty at 0, while health, hunger and thirst start full at 1 and stress starts
    /// calm at 0.
    /// </summary>
    private float armourLevel = 0f;
    private float hungerLevel = 1f;
    private float thirstLevel = 1f;
    private float stressLevel = 0f;
    private float currentengine = 1f;
    private float currentbodyhealth = 1f;
    private bool ischangesignalon;
    private bool isMainEnabled = true;
    // Sprint drain and refill per second, refill delay; lung drain, health drain underwater, lung refill.
    private float sprintDrainRate = 0.1f;
    private float sprintRefillRate = 0.2f;
    private float sprintRefillDelay;
    private float lungDrainRate = 0.1f;
    private float drowningDamageRate = 5f;
    private float lungRefillRate = 0.2f;
    // GymMod skill bases for the lung and sprint reductions.
    private float lungDrainReductionBase = 0.1f;
    private float sprintDrainReductionBase = 0.1f;
    // Hunger and thirst fall per tick (0.0001 per tick is 0.006 per second at 60 fps).
    private float hungerDrainRate = 0.0001f;
    private float thirstDrainRate = 0.0001f;
    private bool isStarving;
    private bool isDehydrated;
    /// <summary>
    /// Field initialisers run when the script object is constructed, so this timestamp and the
    /// others set to DateTime.Now measure from script start instead of from DateTime.MinValue,
    /// whose gap would look like years.
    /// </summary>
    private DateTime lastHungerThirstDamageTime = DateTime.Now;
    private Dictionary<int, float> lungCapacities = new Dictionary<int, float>();
    private Dictionary<int, float> pendingDrowningDamage = new Dictionary<int, float>();
    private bool _playerExhausted;
    private bool _playerExhaustedLung;
    private DateTime _lastHealthDecrease = DateTime.Now;
    private int _lastPlayerHealth;
    private int previousHealth;
    // Weak-walk state.
    private bool isWeakWalkActive;
    private bool isInjuredWalk;
    private bool isHungryWalk;
    private bool isThirstyWalk;
    private string currentWalkAnimSet;
    private int lastWeakWalkCheckTime;
    /// <summary>
    /// This and the other relative paths below resolve against the process's current directory, the
    /// same base PlaySound uses.
    /// </summary>
    private string statsIniPath = "scripts/V_Hud/stats.ini";
    private bool isStressEffectActive;

    // Fuel and battery: level per vehicle handle and the level of the current vehicle.
    private Dictionary<int, float> fuelLevels = new Dictionary<int, float>();
    /// <summary>
    /// The current vehicle's fuel and battery both start at 1, matching the full scale used for the
    /// vitals.
    /// </summary>
    private float currentVehicleFuel = 1f;
    private bool isOutOfFuel;
    private bool showFuelBar = true;
    private Dictionary<int, float> batteryLevels = new Dictionary<int, float>();
    private float currentVehicleBattery = 1f;
    private List<Model> electricVehicles = new List<Model>();
    private float consumptionRateElectric;
    private float consumptionRateElectricFast;
    private float consumptionRateFlammable;
    private float consumptionRateFlammable2;
    private float consumptionRateFlammable2Current;
    private float consumptionRateFlammable3;
    private float consumptionRateFlammable3M;
    private float consumptionRateFlammable3MM;
    private float consumptionRateFlammable3B;
    private float consumptionRateFlammable3BB;
    private float consumptionRateGasolineMod;
    private float consumptionRateGasolineModCurrent;
    private float consumptionRateGasolineModSlow;
    private string consumptionRateConfigPath = "scripts/V_Hud/consumption_rate.ini";
    private string electricConfigPath = "scripts/V_Hud/electric.ini";
    private bool _lowFuelWarning;
    private bool _isTransitioningVehicle;
    private bool _isHeliBodyBarHidden;
    private Vehicle _lastVehicleInstance;
    private Vehicle _lastInVehicleVehicle;
    private int _vehicleEnterTick;
    private List<Vector3> _gasStationPumpPositions = new List<Vector3>();
    private List<Vector3> _refuelingBarrelPositions = new List<Vector3>();
    private List<Vector3> _superChargerPositions = new List<Vector3>();
    // The game's own fuel pump props.
    private List<Model> _nonethanolModels = new List<Model> { "prop_gas_pump_1a", "prop_gas_pump_1b", "prop_gas_pump_1c", "prop_gas_pump_1d", "prop_gas_pump_old2", "prop_gas_pump_old3", "prop_vintage_pump" };
    private List<Vector4> pumpSpawnCoords = new List<Vector4>();
    private List<Vector4> superChargerSpawnCoords = new List<Vector4>();
    private bool _superChargerSpawnPending;
    private bool _buttonPressedfuel;
    private bool _buttonPressedgaz;
    private bool _buttonPressedrefuelbarrel;
    private bool _buttonPressedcharger;
    private bool _fuelButtonDown;
    // For FuelSystemSP: the player is at a pump (or barrel) or a charger, where the prompts show, and a refuel or
    // charging menu is open.
    internal bool IsAtPump => _buttonPressedgaz || _buttonPressedfuel || _buttonPressedrefuelbarrel;
    internal bool IsAtCharger => _buttonPressedcharger;
    /// <summary>
    /// Includes the charging menu, so callers see true while any one of the three menus is open.
    /// </summary>
    internal bool IsRefuelMenuOpen => isFuelMenuOpen || isMethanolMenuOpen || isChargingMenuOpen;

    // Refuel menus (petrol or diesel; methanol for aircraft and boats) and the charging menu.
    private bool isNozzleAttached;
    private Vehicle nozzleVehicle;
    private bool isMethanolMenuOpen;
    private bool isFuelMenuOpen;
    private bool isFuelFilling;
    private int fuelUnits;
    private float fuelFillElapsed;
    private float fuelLevelAtPurchase;
    private float repairKitButtonX;
    private float repairKitButtonY;
    private float repairKitButtonWidth = 0.04f;
    private float repairKitButtonHeight = 0.04f;
    private bool isChargerAttached;
    private bool isChargingMenuOpen;
    private bool isCharging;
    private Vehicle chargerVehicle;
    private int chargeUnits;
    private float chargeElapsed;

    // Jerry can.
    private bool isRefueling;
    private float refuelProgress;
    private Vehicle refuelVehicle;

    // Inventory view.
    private int selectedInventoryIndex;
    private int inventoryScrollRow;
    /// <summary>
    /// The inventory, fish-market and shop slot sizes all default to the same 100 by 100.
    /// </summary>
    private Size inventorySlotSize = new Size(100, 100);
    private Point inventoryMenuPos;
    private bool isDraggingItem;
    /// <summary>
    /// A value of -1 lies outside every list index, so this and dragHoverIndex start out pointing
    /// at no slot.
    /// </summary>
    private int draggedSlotIndex = -1;
    private Point dragGrabOffset;
    private int dragHoverIndex = -1;
    /// <summary>
    /// Color.FromArgb takes alpha first: 200 of 255 is about 78 percent opaque, and 255 is fully
    /// opaque.
    /// </summary>
    private Color slotBackgroundColor = Color.FromArgb(200, 30, 30, 30);
    private Color itemTextColor = Color.FromArgb(200, 20, 20, 20);
    private Color selectedSlotColor = Color.FromArgb(200, 80, 80, 80);
    private Color inventoryTrackColor = Color.FromArgb(200, 60, 60, 60);
    private Color scrollbarThumbColor = Color.FromArgb(255, 255, 255, 255);
    private Color capacityFillColor = Color.FromArgb(200, 40, 40, 40);
    private float maxInventorySize = 100f;
    private Dictionary<string, float> itemSizes = new Dictionary<string, float>();
    private bool isSelectionBoxOpen;
    private InventoryItem selectionBoxItem;
    private int selectedBoxOption;
    private string[] selectionBoxOptions = { "Store in Fridge", "Consume" };
    private List<string> foodAndDrinkItems = new List<string>();
    private bool useConsumeScenario;
    private string consumeScenarioName = "WORLD_HUMAN_DRINKING";

    // Shop and pharmacy.
    private bool isInStoreZone;
    private bool isInFruitStandZone;
    private bool isInPharmacyZone;
    private float shopZoneRadius = 2f;
    private bool isShopMenuOpen;
    private bool isPharmacyMenuOpen;
    /// <summary>
    /// Items are plain strings, so any lookup by name has to match them exactly, including the
    /// space in "Jerry Can".
    /// </summary>
    private List<string> shopItems = new List<string> { "Alcohol1", "Alcohol2", "Alcohol3", "Fertilizer", "GreenBottle1", "GreenBottle2", "Axe", "Hammer", "KnockOut", "FullMedkit", "Cellphone", "Jerry Can" };
    private List<string> pharmacyItems = new List<string> { "Medkit", "Painkillers1", "Painkillers2", "Adrenaline" };
    private int selectedShopIndex;
    private int shopScrollRow;
    private int selectedPharmacyIndex;
    private int pharmacyScrollRow;
    /// <summary>
    /// Maps a string key to an int count and starts empty.
    /// </summary>
    private Dictionary<string, int> checkoutCart = new Dictionary<string, int>();
    private int checkoutScrollOffset;
    private Size fishMarketSlotSize = new Size(100, 100);
    private Point shop_menu_pos;
    private Size shop_menu_ChildSize = new Size(100, 100);
    private Point shop_menu_buy_pos;
    private Size shop_menu_buy_ChildSize = new Size(100, 100);
    private Point pharmacy_menu_pos;
    private Size pharmacy_menu_ChildSize = new Size(100, 100);
    private Color btnColorNormal = Color.FromArgb(200, 40, 40, 40);
    private Color btnColorSelect = Color.FromArgb(255, 255, 255, 255);

    // Bank, ATM, loans.
    private bool isInBankZone;
    private bool isNearanyATM;
    private bool hasBankBlueprint;
    private bool isBankMenuOpen;
    private bool isAtmMenuOpen;
    private bool isLoanMenuOpen;
    private int bankBalance;
    private int withdraw = 1000;
    private int deposit = 1000;
    private bool isBankInputPending;
    private bool isTransactionPending;
    private int headshotHandle = -1;
    private string headshotTextureDict;
    private Color bankButtonColor = Color.FromArgb(200, 40, 40, 40);
    private Color bankButtonHoverColor = Color.FromArgb(200, 80, 80, 80);
    private Color atmButtonColor = Color.FromArgb(200, 40, 40, 40);
    private Color atmButtonHoverColor = Color.FromArgb(200, 80, 80, 80);
    private Color bankButtonTextColor = Color.White;
    private List<Model> atmModels = new List<Model> { "prop_atm_01", "prop_atm_02", "prop_atm_03", "prop_fleeca_atm" };
    private string bankConfigPath = "scripts/V_Hud/bank.ini";
    private string loanConfigPath = "scripts/V_Hud/loans.ini";
    private string configFilePath = "scripts/V_Hud/cash.ini";
    private string formattedCashValue;

    // Fish market.
    private bool isFishMarketOpen;
    private Dictionary<string, int> fishSaleQuantities = new Dictionary<string, int>();
    private int fishMarketSelectedIndex;
    private int fishMarketScrollRow;
    private float fishSellButtonLeft;
    private float fishSellButtonRight;
    private float fishSellButtonTop;
    private float fishSellButtonBottom;
    private Point fishMarketMenuPos;
    private Color fishSlotSelectedBorderColor = Color.White;

    // Config, keys and HUD.
    private string hudConfigPath = "scripts/V_Hud/config.ini";
    private Keys inventoryMenuKey = Keys.I;
    private Keys settingsMenuKey = Keys.F12;
    private Keys seatBeltToggleKey = Keys.B;
    private Keys csq;
    private bool csn;
    private bool isDrawingDisabled;
    private float mileageHeaderPosX = 0.5f;
    private float mileageHeaderPosY = 0.05f;
    private float mileageHeaderScale = 0.3f;
    private bool isMileageHeaderApplied;
    private float IsExpand;
    private float HorizontalDisplay;
    private float VerticalDisplay;
    private bool isScaleform;
    private bool isEnabled;
    private bool mileageSaveCooldown;
    private float smoothedSpeedPercentage;
    private float progressCircleRadius = 0.02f;
    private int progressCircleSegments = 32;
    private string lungIconTexture = "lung_icon";
    /// <summary>
    /// Relative WAV paths, in the form PlaySound resolves against the current directory.
    /// </summary>
    private string _seatBeltClickSound = "scripts/V_Hud/seatbelt_on.wav";
    private string _seatBeltUnclickSound = "scripts/V_Hud/seatbelt_off.wav";
    // The cash board's X and Y gaps (the settings menu's text and cash positions).
    public float boardPosX;
    public float boardPosY;
    private bool _ejectTriggered;
    private int _seatbeltTimestamp;

    // Tick state: reload, death, arrest and model tracking.
    private bool isReloadPending;
    private bool isReloadCheckWindowOpen;
    private bool isHandlingDeath;
    private bool isHandlingArrest;
    private int respawnModelHash;
    private int appliedModelHash;
    private Vector3 safeSpotPosition;
    private float safeSpotHeading;
    private int _lastPedModel;
    private int _lastFreemodePedHash;
    // The last model seen by the death and arrest check (its own tracker: the tick's reload watches _lastPedModel).
    private int lastSeenModelHash;
    private int lastFreemodeModelHash;
    private int _lastWeaponHash;
    private int _lastSaveTime;
    /// <summary>
    /// Starts at construction time like the other DateTime.Now fields above.
    /// </summary>
    private DateTime _lastBlipInterior = DateTime.Now;
    /// <summary>
    /// Starts true, while every other tick flag in this group starts false.
    /// </summary>
    private bool _firstLoad = true;
    private bool _isInitialized;
    private bool _speedometerPresetApplied;
    private bool _useInputActive;

    /// <summary>
    /// Returns 1, so multiplying a drain rate by it leaves the rate unchanged: 0.0001 × 1 stays
    /// 0.0001 per tick.
    /// </summary>
    private float HungerThirstDrainMultiplier() => 1f;
}
