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
    private float I = 1f;
    private float J = 0f;
    private float j = 1f;
    private float K = 1f;
    private float ctm = 0f;
    private float currentengine = 1f;
    private float currentbodyhealth = 1f;
    private bool ischangesignalon;
    private bool isMainEnabled = true;
    // Sprint drain and refill per second, refill delay; lung drain, health drain underwater, lung refill.
    private float H = 0.1f;
    private float h = 0.2f;
    private float k;
    private float d = 0.1f;
    private float e = 5f;
    private float E = 0.2f;
    // GymMod skill bases for the lung (C) and sprint (crp) reductions.
    private float C = 0.1f;
    private float crp = 0.1f;
    // Hunger and thirst fall per tick (0.0001 per tick is 0.006 per second at 60 fps).
    private float csj = 0.0001f;
    private float f = 0.0001f;
    private bool csz;
    private bool cta;
    private DateTime cwf = DateTime.Now;
    private Dictionary<int, float> crq = new Dictionary<int, float>();
    private Dictionary<int, float> crr = new Dictionary<int, float>();
    private bool _playerExhausted;
    private bool _playerExhaustedLung;
    private DateTime _lastHealthDecrease = DateTime.Now;
    private int _lastPlayerHealth;
    private int previousHealth;
    // Weak-walk state.
    private bool ac;
    private bool aB;
    private bool ab;
    private bool aC;
    private string cwr;
    private int cws;
    private string crx = "scripts/V_Hud/stats.ini";
    private bool isStressEffectActive;

    // Fuel and battery: level per vehicle handle and the level of the current vehicle.
    private Dictionary<int, float> cum = new Dictionary<int, float>();
    private float cuf = 1f;
    private bool cuk;
    private bool cuj = true;
    private Dictionary<int, float> cus = new Dictionary<int, float>();
    private float cur = 1f;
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
    internal bool IsRefuelMenuOpen => aI || ai || aj;

    // Refuel menu (petrol aI, diesel or methanol ai) and charging menu (aj).
    private bool z;
    private Vehicle cwo;
    private bool ai;
    private bool aI;
    private bool aJ;
    private int czg;
    private float czj;
    private float cxh;
    private float czl;
    private float czm;
    private float czn = 0.04f;
    private float czo = 0.04f;
    private bool aA;
    private bool aj;
    private bool aK;
    private Vehicle cwp;
    private int czp;
    private float czs;

    // Jerry can.
    private bool isRefueling;
    private float refuelProgress;
    private Vehicle refuelVehicle;

    // Inventory view.
    private int cxr;
    private int cxq;
    private Size cxw = new Size(100, 100);
    private Point cxx;
    private bool aH;
    private int cyx = -1;
    private Point cyy;
    private int cyz = -1;
    private Color cyo = Color.FromArgb(200, 30, 30, 30);
    private Color cyp = Color.FromArgb(200, 20, 20, 20);
    private Color cyq = Color.FromArgb(200, 80, 80, 80);
    private Color cys = Color.FromArgb(200, 60, 60, 60);
    private Color cyt = Color.FromArgb(255, 255, 255, 255);
    private Color cyv = Color.FromArgb(200, 40, 40, 40);
    private float cym = 100f;
    private Dictionary<string, float> cyw = new Dictionary<string, float>();
    private bool ah;
    private InventoryItem czc;
    private int czd;
    private string[] cze = { "Store in Fridge", "Consume" };
    private List<string> czf = new List<string>();
    private bool u;
    private string cvk = "WORLD_HUMAN_DRINKING";

    // Shop (X) and pharmacy (x).
    private bool S;
    private bool s;
    private bool T;
    private float cvd = 2f;
    private bool X;
    private bool x;
    private List<string> cwc = new List<string> { "Alcohol1", "Alcohol2", "Alcohol3", "Fertilizer", "GreenBottle1", "GreenBottle2", "Axe", "Hammer", "KnockOut", "FullMedkit", "Cellphone", "Jerry Can" };
    private List<string> cwd = new List<string> { "Medkit", "Painkillers1", "Painkillers2", "Adrenaline" };
    private int cvy;
    private int cvz;
    private int cwa;
    private int cwb;
    private Dictionary<string, int> cxv = new Dictionary<string, int>();
    private int cxt;
    private Size cxy = new Size(100, 100);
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
    private bool w;
    private bool ak;
    private bool aL;
    private bool isLoanMenuOpen;
    private int cvw;
    private int withdraw = 1000;
    private int deposit = 1000;
    private bool isBankInputPending;
    private bool isTransactionPending;
    private int dai = -1;
    private string daj;
    private Color czv = Color.FromArgb(200, 40, 40, 40);
    private Color czw = Color.FromArgb(200, 80, 80, 80);
    private Color czx = Color.FromArgb(200, 40, 40, 40);
    private Color czy = Color.FromArgb(200, 80, 80, 80);
    private Color czz = Color.White;
    private List<Model> atmModels = new List<Model> { "prop_atm_01", "prop_atm_02", "prop_atm_03", "prop_fleeca_atm" };
    private string bankConfigPath = "scripts/V_Hud/bank.ini";
    private string loanConfigPath = "scripts/V_Hud/loans.ini";
    private string configFilePath = "scripts/V_Hud/cash.ini";
    private string formattedCashValue;

    // Fish market.
    private bool aO;
    private Dictionary<string, int> daq = new Dictionary<string, int>();
    private int dam;
    private int dan;
    private float dat;
    private float dau;
    private float dav;
    private float daw;
    private Point cyc;
    private Color cyr = Color.White;

    // Config, keys and HUD.
    private string crw = "scripts/V_Hud/config.ini";
    private Keys csl = Keys.I;
    private Keys csm = Keys.F12;
    private Keys csp = Keys.B;
    private Keys csq;
    private bool csn;
    private bool csu;
    private float cqx = 0.5f;
    private float cqy = 0.05f;
    private float B = 0.3f;
    private bool aG;
    private float IsExpand;
    private float HorizontalDisplay;
    private float VerticalDisplay;
    private bool isScaleform;
    private bool isEnabled;
    private bool mileageSaveCooldown;
    private float smoothedSpeedPercentage;
    private float cwx = 0.02f;
    private int cwy = 32;
    private string lungIconTexture = "lung_icon";
    private string _seatBeltClickSound = "scripts/V_Hud/seatbelt_on.wav";
    private string _seatBeltUnclickSound = "scripts/V_Hud/seatbelt_off.wav";
    // The cash board's X and Y gaps (the settings menu's text and cash positions).
    public float boardPosX;
    public float boardPosY;
    private bool _ejectTriggered;
    private int _seatbeltTimestamp;

    // Tick state: reload, death, arrest and model tracking.
    private bool aa;
    private bool Z;
    private bool Y;
    private bool y;
    private int cwi;
    private int cwj;
    private Vector3 cwk;
    private float cwl;
    private int _lastPedModel;
    private int _lastFreemodePedHash;
    // The last model seen by the death and arrest check (its own tracker: the tick's reload watches _lastPedModel).
    private int lastSeenModelHash;
    private int lastFreemodeModelHash;
    private int _lastWeaponHash;
    private int _lastSaveTime;
    private DateTime _lastBlipInterior = DateTime.Now;
    private bool _firstLoad = true;
    private bool _isInitialized;
    private bool _speedometerPresetApplied;
    private bool _useInputActive;

    private float A() => 1f;
}
