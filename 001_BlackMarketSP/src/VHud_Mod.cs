/*
 * Main game script (a partial class) holding the HUD's shared state: positions, sizes and
 * visibility of status bars, seat-belt, fuel, menu, inventory and speedometer settings, and
 * location lists. External code reaches one running copy through the static Instance and the
 * read-only properties below. Per-vehicle fuel overrides are keyed by entity handle. At start-up a
 * throttled check captures the player's model and may reload the inventory. Weapon attachment
 * items are turned into game component hashes by composing a name and hashing it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Media;
using System.Windows.Forms;

using GTA;
using GTA.Math;
using GTA.Native;
using GTA.UI;

using NativeUI;

using ColorARGB = System.Drawing.Color;

////////////////////////////////////////////////////////////////////////////////////////////////////
// SCRIPT MAIN - V Hud.cs
////////////////////////////////////////////////////////////////////////////////////////////////////

public partial class VHud_Mod : Script
{
    /// <summary>
    /// Position of the minimap border, kept public so other parts of the class and outside code can
    /// read and set it directly.
    /// </summary>
    public float minimapBorderPosX;
    public float minimapBorderPosY;

    /// <summary>
    /// Verbatim string, so the backslashes stay literal; the path is relative, not absolute.
    /// </summary>
    private const string FILE_NAME = @"scripts\VHud\cbjmts\Names.ini";

    private HudMenuManager _hudMenuManager;
    public bool _menuVisible;
    private BarShapeType _barShape;
    private bool _hudStateFlag1;
    private bool _hudStateFlag2;
    private float _hudScaleValue1;
    private float _hudScaleValue2;
    /// <summary>
    /// Neutral scale factor of 1, meaning unscaled.
    /// </summary>
    private const float DefaultHudScale = 1f;
    private float _hudScaleValue3;
    private float _hudScaleValue4;
    private bool _displayFlag1;
    private bool _displayFlag2;
    public bool displaymode;
    public int selectedBarDirection;
    public int selectedfbBarDirection;
    public PlayerInventory playerInventory;
    public bool showTextPercentage;
    private float _barValue1;
    private float _barValue2;
    private float _barValue3;
    private float _barValue4;
    private float _barValue5;
    private DateTime _lastKeyPressTime;
    /// <summary>
    /// The menu toggle key is paired with a modifier key.
    /// </summary>
    private Keys _menuToggleKey;
    private Keys _menuModifierKey;
    public bool isSeatBeltOn;
    private bool _seatBeltFlag1;
    private bool _seatBeltFlag2;
    private Keys _seatBeltKey;
    private long _seatBeltTimestamp1;
    private long _seatBeltTimestamp2;
    private bool _seatBeltFlag3;
    private bool _seatBeltFlag4;
    private float _seatBeltValue;
    private int _seatBeltCounter;
    public bool showSpeedometer;
    public bool showSeatBelt;
    private MenuPool _menuPool;
    public float healthBarWidth;
    /// <summary>
    /// healthBarHeight is the only bar dimension given an initializer here; every other width,
    /// height and position field starts at 0 until assigned.
    /// </summary>
    public float healthBarHeight = 0.3f;
    public float healthBarPosX;
    public float healthBarPosY;
    public float armourBarWidth;
    public float armourBarHeight;
    public float armourBarPosX;
    public float armourBarPosY;
    public float speedNumberScale;
    public float speedNumberPosX;
    public float speedNumberPosY;
    public float unitScale;
    public float unitPosX;
    public float unitPosY;
    public float hungerBarWidth;
    public float hungerBarHeight;
    public float hungerBarPosX;
    public float hungerBarPosY;
    public float thirstBarWidth;
    public float thirstBarHeight;
    public float thirstBarPosX;
    public float thirstBarPosY;
    public float fuelBarWidth;
    public float fuelBarHeight;
    public float fuelBarPosX;
    public float fuelBarPosY;
    public float seatBeltBarWidth;
    public float seatBeltBarHeight;
    public float seatBeltBarPosX;
    public float seatBeltBarPosY;
    public float engineBarWidth;
    public float engineBarHeight;
    public float engineBarPosX;
    public float engineBarPosY;
    public float bodyhealthBarWidth;
    public float bodyhealthBarHeight;
    public float bodyhealthBarPosX;
    public float bodyhealthBarPosY;
    public float lightBarWidth;
    public float lightBarHeight;
    public float lightBarPosX;
    public float lightBarPosY;
    public float mainBarWidth;
    public float mainBarHeight;
    public float mainBarPosX;
    public float mainBarPosY;
    public bool showCombinedCash;
    private bool _cashFlag;
    private float _cashDisplayTimer;
    /// <summary>
    /// Five, a float constant paired with the float _cashDisplayTimer.
    /// </summary>
    private const float CashDisplayDuration = 5f;
    private bool _optionFlag1;
    private bool _optionFlag2;
    private bool _optionFlag3;
    private bool _optionFlag4;
    private bool _optionFlag5;
    /// <summary>
    /// Both axes use the same step; at 0.0008 per step, 1250 steps span a range of 1.0.
    /// </summary>
    private const float AdjustStepX = 0.0008f;
    private const float AdjustStepY = 0.0008f;
    private bool _editFlag1;
    private bool _editFlag2;
    private bool _editFlag3;
    private bool _editFlag4;
    private bool _editFlag5;
    private bool _editFlag6;
    private bool _editFlag7;
    private bool _editFlag8;
    private bool _editFlag9;
    private bool _editFlag10;
    private bool _editFlag11;
    private bool _editFlag12;
    private float _editValue;
    /// <summary>
    /// Health, armour, hunger and thirst bars start visible; every other visibility flag below
    /// starts false by default.
    /// </summary>
    public bool isHealthBarVisible = true;
    public bool isArmourBarVisible = true;
    public bool isHungerBarVisible = true;
    public bool isThirstBarVisible = true;
    public bool isFuelBarVisible;
    public bool isSeatBeltVisible;
    public bool isEngineVisible;
    public bool isLightVisible;
    public bool isMainVisible;
    public bool isBodyHealthVisible;
    public bool isSpeedometerVisible;
    public bool isGearVisible;
    public bool isSpeedometerBarVisible;
    public bool isHealthIconVisible;
    public bool isArmourIconVisible;
    public bool isHungerIconVisible;
    public bool isThirstIconVisible;
    public bool isFuelIconVisible;
    public bool isSeatBeltIconVisible;
    public bool isEngineIconVisible;
    public bool isLightIconVisible;
    public bool isMainIconVisible;
    public bool isBodyHealthIconVisible;
    public bool isRunningIconVisible;
    public bool isLungIconVisible;
    public bool isStressIconVisible;
    private const float DefaultIconScale = 1f;
    private bool _menuFlag1;
    private bool _menuFlag2;
    private bool _menuFlag3;
    private bool _menuFlag4;
    private bool _menuFlag5;
    private bool _menuFlag6;
    public bool isRefuelMenuVisible;
    private bool _refuelFlag1;
    private bool _refuelFlag2;
    private bool _refuelFlag3;
    private bool _refuelFlag4;
    private float _refuelValue;
    private const float LayoutValueA = 200f;
    private const float LayoutValueB = 124f;
    private bool _layoutFlag1;
    private bool _layoutFlag2;
    private int _layoutCounter;
    private bool _layoutFlag3;
    private float _layoutValue1;
    private float _layoutValue2;
    private float _layoutValue3;
    private float _layoutValue4;
    private bool _vehicleFlag1;
    private float _vehicleTimer;
    private const float VehicleTimerLimit = 5f;
    private Vehicle _currentVehicle;
    private Vehicle _previousVehicle;
    private bool _vehicleFlag2;
    private int _vehicleCounter;
    private bool _vehicleFlag3;
    /// <summary>
    /// Interval constant in milliseconds, an int unlike the long UpdateIntervalMs below.
    /// </summary>
    private const int VehicleIntervalMs = 500;
    private bool _vehicleFlag4;
    private bool _vehicleFlag5;
    private bool _vehicleFlag6;
    private int _vehicleState1;
    private int _vehicleState2;
    private int _vehicleState3;
    private int _vehicleState4;
    private long _vehicleTimestamp;
    private const float VehicleLimitValue = 5f;
    private const int VehicleLimitCount = 2;
    private bool _modelFlag1;
    private bool _modelFlag2;
    private int _inventoryPreviousModel;
    private int _desiredModel;
    private long _lastReloadCheck;
    private FuelSystemSP _fuelSystem;
    private bool _fuelFlag1;
    private bool _fuelFlag2;
    private Vehicle _trackedVehicle;
    private Vehicle _lastTrackedVehicle;
    private int _fuelCounter;
    private bool _fuelFlag3;
    private bool _fuelFlag4;
    private bool _fuelFlag5;
    private bool _fuelFlag6;
    private long _lastUpdateTime;
    /// <summary>
    /// Declared as long to match the long timestamp fields such as _lastUpdateTime, so interval
    /// arithmetic stays in long.
    /// </summary>
    private const long UpdateIntervalMs = 1000L;
    /// <summary>
    /// Static and readonly: shared by every instance, and only a static initializer or static
    /// constructor can assign these references.
    /// </summary>
    private static readonly Dictionary<string, WeaponHash> WeaponHashesByName;
    private static readonly Dictionary<string, AmmoSpec> AmmoSpecsByName;
    private const ulong HashValueA = 331533201183454215UL;
    private const ulong HashValueB = 6110974342664948907UL;
    private const ulong HashValueC = 9651321592079003495UL;
    private int _hashCounter;
    private bool _speedometerFlag1;
    private bool _speedometerFlag2;
    private bool _speedometerFlag3;
    private SpeedometerPresetType _speedometerPreset;
    private bool _speedometerFlag4;
    private float _speedometerValue;
    private const int LayoutCount1 = 4;
    private const int LayoutCount2 = 20;
    private const int LayoutCount3 = 6;
    private const int LayoutCount4 = 4;
    private const int LayoutCount5 = 6;
    private const int LayoutCount6 = 3;
    private const int LayoutCount7 = 4;
    private const int LayoutCount8 = 4;
    private int _gridIndex1;
    private int _gridIndex2;
    /// <summary>
    /// Cap of 12 on grid items, separate from the grid index fields around it.
    /// </summary>
    private const int GridMaxItems = 12;
    private int _gridIndex3;
    private bool _gridFlag;
    private const int InventoryLayout1 = 2;
    private const int InventoryLayout2 = 2;
    private const int InventoryLayout3 = 5;
    private const int InventoryLayout4 = 110;
    private const int InventoryLayout5 = 10;
    private const int InventoryLayout6 = 60;
    private const int InventoryLayout7 = 60;
    private const int InventoryLayout8 = 60;
    private const int InventoryLayout9 = 30;
    private const int InventoryLayout10 = 4;
    private bool _inventoryFlag1;
    /// <summary>
    /// System.Drawing.Point, so the cursor is held in integer coordinates.
    /// </summary>
    private Point _cursorPosition;
    private const float InventoryConstA = 30f;
    private const float InventoryConstB = 2f;
    private bool _inventoryFlag2;
    private InventoryItem _selectedItem;
    private int _selectedItemIndex;
    private bool _inventoryFlag3;
    private bool _inventoryFlag4;
    private int _inventoryCounter1;
    private const int InventoryCountLimit1 = 5;
    private const float InventoryStep1 = 0.05f;
    private float _inventoryValue1;
    private const float InventoryLimit1 = 2f;
    private bool _inventoryFlag5;
    private float _inventoryValue2;
    private float _inventoryValue3;
    private bool _inventoryFlag6;
    private int _inventoryCounter2;
    private const int InventoryCountLimit2 = 1;
    private const float InventoryStep2 = 0.05f;
    private float _inventoryValue4;
    private const float InventoryLimit2 = 2f;
    private bool _panelFlag1;
    private bool _panelFlag2;
    private bool _panelFlag3;
    private bool _panelFlag4;
    private bool _panelFlag5;
    private bool _panelFlag6;
    private bool _panelFlag7;
    private bool _panelFlag8;
    private const float PanelValue1 = 0.5f;
    private const float PanelValue2 = 0.5f;
    private const float PanelValue3 = 0.35f;
    private const float PanelValue4 = 0.45f;
    private const float PanelValue5 = 0.12f;
    private const float PanelValue6 = 0.05f;
    private const float PanelValue7 = 0.03f;
    private const float PanelValue8 = 0.03f;
    private const float PanelValue9 = 0.05f;
    private bool _panelFlag9;
    private int _panelIndex1;
    private int _panelIndex2;
    private const int PanelCount1 = 4;
    private const int PanelCount2 = 4;
    private float _panelPos1;
    private float _panelPos2;
    private float _panelPos3;
    private float _panelPos4;

    /// <summary>
    /// Returns Game.LastFrameTime, which is already in seconds.
    /// </summary>
    private float GetFrameDeltaTime() { return Game.LastFrameTime; }
    /// <summary>
    /// Returns the same per-frame seconds as GetFrameDeltaTime, not a running clock of total game
    /// time.
    /// </summary>
    private float GetGameTime() { return Game.LastFrameTime; }
    private HalfCircleSpeedometer _speedometer;

    /// <summary>
    /// Thin wrappers that expose the mileage header position and scale fields under public property
    /// names.
    /// </summary>
    public float MileageHeaderPosX { get => mileageHeaderPosX; set => mileageHeaderPosX = value; }
    public float MileageHeaderPosY { get => mileageHeaderPosY; set => mileageHeaderPosY = value; }
    public float MileageHeaderScale { get => mileageHeaderScale; set => mileageHeaderScale = value; }
    /// <summary>
    /// Read-only from outside; with no setter, only code inside the class can change the 0.035
    /// default.
    /// </summary>
    public float FuelConsumptionRate => _fuelConsumptionRate;
    private float _fuelConsumptionRate = 0.035f;

    /// <summary>燃料レベルを車両ごとに外部から上書きする。</summary>
    public void SetVehicleFuelLevel(Vehicle vehicle, float level01)
    {
        // A null or deleted vehicle is ignored, so no entry is written for a handle that no longer
        // refers to a live entity.
        if (vehicle == null || !vehicle.Exists()) return;
        // Bounds of 0 and 1 match the 0..1 scale named by level01.
        level01 = Clamp(level01, 0f, 1f);
        // Stored under the vehicle's integer Handle, not the Vehicle object, so any wrapper for
        // the same entity reads this level.
        fuelLevels[vehicle.Handle] = level01;
    }

    public bool CurrentVehicleIsDiesel { get => _currentVehicleIsDiesel; set => _currentVehicleIsDiesel = value; }
    private bool _currentVehicleIsDiesel;
    public bool CurrentVehicleIsMethanol { get => _currentVehicleIsMethanol; set => _currentVehicleIsMethanol = value; }
    private bool _currentVehicleIsMethanol;
    /// <summary>
    /// Returns the backing dictionary itself, so changes made through this property affect the
    /// class's own offsets.
    /// </summary>
    public Dictionary<string, (float XOffset, float YOffset, float ZOffset, float XRotation, float YRotation, float ZRotation)> PropOffsets => modelOffsetsAndRotations;
    public (float XOffset, float YOffset, float ZOffset, float XRotation, float YRotation, float ZRotation) GetPropOffsetsAndRotations(string itemName)
    {
        // Unknown item names yield an all-zero tuple instead of throwing; a null itemName still
        // throws, as Dictionary lookups reject null keys.
        return PropOffsets.TryGetValue(itemName, out var values) ? values : (0f, 0f, 0f, 0f, 0f, 0f);
    }
    public BarShapeType CurrentBarShape => _barShape;

    /// <summary>
    /// Only code inside the class can assign Instance; readers must allow for null before it is
    /// set.
    /// </summary>
    public static VHud_Mod Instance { get; private set; }
    public PlayerInventory Inventory => playerInventory;
    /// <summary>
    /// Reports false when no instance exists, so static callers need no null check.
    /// </summary>
    public static bool IsSeatBeltOn => Instance != null && Instance.isSeatBeltOn;
    /// <summary>
    /// This is a start-up window check. It runs only while isReloadCheckWindowOpen is true, at most once per 5000 ms of
    /// game time, and switches itself off after 30 s.
    /// </summary>
    private void CheckForScriptReload()
    {
        if (!isReloadCheckWindowOpen) return;

        // Game.GameTime is in milliseconds and _lastReloadCheck starts at 0. At GameTime 7000 the
        // check runs because 7000 - 0 > 5000; the next run needs GameTime above 12000.
        if (Game.GameTime - _lastReloadCheck > 5000)
        {
            _lastReloadCheck = Game.GameTime;

            var ped = Game.Player.Character;

            if (ped != null && ped.Exists())
            {
                // Model capture happens only while _inventoryPreviousModel is still 0, so later
                // passes through the window skip the reload branch.
                if (_inventoryPreviousModel == 0)
                {
                    _inventoryPreviousModel = ped.Model.Hash;
                    _desiredModel = _inventoryPreviousModel;

                    // The inventory and its items are reloaded, in that order, only when the
                    // current player section differs from lastPlayerSection.
                    if (GetCurrentPlayerSection() != lastPlayerSection)
                    {
                        LoadInventory();
                        LoadInventoryItems();
                    }
                }
            }

            // 30 * 1000 is 30000 ms of game time. After that, isReloadCheckWindowOpen stays false and this method
            // returns immediately on every later call.
            if (Game.GameTime > 30 * 1000)
            {
                isReloadCheckWindowOpen = false;
            }
        }
    }
    /// <summary>
    /// Captures the player's model the first time a live ped exists, then keeps _desiredModel
    /// tracking the current model.
    /// </summary>
    private void EnsureDesiredModelInitialized()
    {
        var ped = Game.Player.Character;
        // With no live player ped, nothing changes and both fields keep their values.
        if (ped == null || !ped.Exists()) return;

        int current = ped.Model.Hash;

        // First capture sets both fields to the same hash. If model A is seen first, both hold A.
        if (_inventoryPreviousModel == 0)
        {
            _inventoryPreviousModel = current;
            _desiredModel = current;
            return;
        }

        // After the first capture, only _desiredModel follows the ped. If the player switches from
        // A to B, _desiredModel becomes B and _inventoryPreviousModel stays A, so the two differ
        // after a switch.
        if (current != _desiredModel)
        {
            _desiredModel = current;
        }
    }


    // The seven location lists LoadConfig fills and SaveConfig writes: stores, fruit stands, fuel stations,
    // chargers (with heading), pharmacies, motels and banks.
    private List<Vector3> atm_list = new List<Vector3>();
    private List<Vector3> ammu_list = new List<Vector3>();
    private List<Vector3> lt_list = new List<Vector3>();
    /// <summary>
    /// The only list holding Vector4, so each entry carries a fourth component beyond x, y and z.
    /// </summary>
    private List<Vector4> headingPoints = new List<Vector4>();
    private List<Vector3> BankPoints = new List<Vector3>();
    private List<Vector3> busStopsList = new List<Vector3>();
    private List<Vector3> BarberShopPoints = new List<Vector3>();
    /// <summary>
    /// Endpoints of the speed colour range: green for the low end and red for the high end.
    /// </summary>
    private Color lowSpeedColor = Color.Green;
    private Color highSpeedColor = Color.Red;
    /// <summary>
    /// Name of the texture dictionary the HUD sprites are drawn from.
    /// </summary>
    private const string VHUD_TEXTURE_DICTIONARY = "vhud";
    private const string CircularBorderTxd = "CircularBorderTxd";

    /// <summary>The weapon component an attachment item fits on a weapon, by its key; 0 for no weapon.</summary>
    private static uint WeaponComponentHash(WeaponHash weapon, string key) =>
        weapon == WeaponHash.Unarmed ? 0u : unchecked((uint)Game.GenerateHash("COMPONENT_" + weapon.ToString().ToUpperInvariant() + "_" + key.ToUpperInvariant()));
    /// <summary>
    /// Each of the ten resolvers pairs WeaponComponentHash with one Assets key getter. For
    /// WeaponHash.Pistol and a key "clip_01", the hashed string is "COMPONENT_PISTOL_CLIP_01",
    /// built from the enum member name and key, both upper-cased. The int hash is reinterpreted as
    /// uint without overflow checks, so a negative hash becomes a large unsigned value.
    /// </summary>
    private static uint WeaponHashResolver01(WeaponHash weapon) => WeaponComponentHash(weapon, Assets.WeaponKey01());
    private static uint WeaponHashResolver02(WeaponHash weapon) => WeaponComponentHash(weapon, Assets.WeaponKey02());
    private static uint WeaponHashResolver03(WeaponHash weapon) => WeaponComponentHash(weapon, Assets.WeaponKey03());
    private static uint WeaponHashResolver04(WeaponHash weapon) => WeaponComponentHash(weapon, Assets.WeaponKey04());
    private static uint WeaponHashResolver05(WeaponHash weapon) => WeaponComponentHash(weapon, Assets.WeaponKey05());
    private static uint WeaponHashResolver06(WeaponHash weapon) => WeaponComponentHash(weapon, Assets.WeaponKey06());
    private static uint WeaponHashResolver07(WeaponHash weapon) => WeaponComponentHash(weapon, Assets.WeaponKey07());
    private static uint WeaponHashResolver08(WeaponHash weapon) => WeaponComponentHash(weapon, Assets.WeaponKey08());
    private static uint WeaponHashResolver09(WeaponHash weapon) => WeaponComponentHash(weapon, Assets.WeaponKey09());
    private static uint WeaponHashResolver10(WeaponHash weapon) => WeaponComponentHash(weapon, Assets.WeaponKey10());
}
