/*
 * Runs a barber-shop interaction: it puts map blips and chair markers at fixed shop locations,
 * seats the player at a chair when the context control is pressed nearby, spawns a barber, and
 * opens a mouse-driven menu for stepping through hair and head-overlay values with a price per
 * category. Menu edits go into _working, and each real change first pushes a snapshot onto an undo
 * stack. Paying copies _working into _applied, writes it to the settings file under a per-model
 * section and plays the barber animation before the menu closes; cancelling reapplies the _backup
 * taken on opening. OnTick drives the rest each frame: it hides blips for restricted models,
 * tracks model, ped, death and arrest changes, reapplies _applied every five seconds and loads the
 * saved look ten seconds after a reset. SitDown, SpawnBarber and PlayBarberFinish wait inside the
 * script, so each one spans many frames within a single tick.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using GTA;
using GTA.Native;
using GTA.Math;
using System.Windows.Forms;
using pa;

/// <summary>
/// Derives from Script, so the host calls OnTick every frame once the constructor has subscribed
/// it. Each Script.Wait below pauses this script until a later frame and does not block the game.
/// Shops, the external block flag and the excluded-model set are static; all other state belongs to
/// the instance.
/// </summary>
public class BarberShop : Script
{
    // === Component / overlay slots ===
    private const int HairComponent = 2;
    private const int OverlaySlotOne = 1;
    private const int OverlaySlotTwo = 2;
    private const int OverlaySlotThree = 3;

    /// <summary>
    /// Handle returned by CREATE_CAM in OpenMenu. Zero means no camera exists, which CloseMenu and
    /// FocusCamera both check before they use it.
    /// </summary>
    private int _camera = 0;
    /// <summary>
    /// Orbit angle in degrees around the seated ped. OpenMenu seeds it from the ped heading,
    /// HandleCameraInput changes it by drag and by the move controls, and UpdateCamera converts it
    /// to radians.
    /// </summary>
    private float _cameraAngle;
    /// <summary>
    /// True from OpenMenu until CloseMenu. While it is set, ApplyComponent writes to _working and
    /// pushes undo snapshots instead of writing _applied, and both the periodic restore and
    /// RestoreAppearance stay idle.
    /// </summary>
    private bool _isEditing = false;
    /// <summary>
    /// Cursor X from the previous frame while CursorAccept is held. HandleCameraInput turns the
    /// change since that frame into rotation.
    /// </summary>
    private float _lastMouseX = 0f;
    private bool _isDragging = false;

    // === Backup structs ===
    public class ComponentData
    {
        /// <summary>
        /// Item holds a drawable index for the component category, or an overlay index where -1
        /// means none. Texture holds a colour index. The Default values are only read as fallbacks
        /// when a key is missing from the settings file.
        /// </summary>
        public int Item { get; set; }
        public int Texture { get; set; }
        public int DefaultItem { get; set; }
        public int DefaultTexture { get; set; }
    }
    /// <summary>
    /// Deep copy of _applied taken by OpenMenu. A reverting CloseMenu reapplies it, and DrawMenu
    /// compares against it to decide whether a row shows its price. It stays null until the menu
    /// has opened once.
    /// </summary>
    private Dictionary<string, ComponentData> _backup = null;
    /// <summary>
    /// Each entry is a full deep copy of _working taken just before one change. UNDO pops entries
    /// and CloseMenu clears the whole stack.
    /// </summary>
    private Stack<Dictionary<string, ComponentData>> _undoStack = new Stack<Dictionary<string, ComponentData>>();
    /// <summary>
    /// The values being edited while the menu is open. DrawMenu indexes it by every category tag,
    /// so it must hold a key for each one.
    /// </summary>
    private Dictionary<string, ComponentData> _working = new Dictionary<string, ComponentData>();

    // Restricted models
    private static readonly int _restrictedHashOne = Game.GenerateHash(qs.Y());
    /// <summary>
    /// The three hashes are computed once when the type loads. They come from the same three qs
    /// names that _excludedModels uses, so IsRestrictedModel and IsExcludedModel agree.
    /// </summary>
    private static readonly int _restrictedHashTwo = Game.GenerateHash(qs.y());
    private static readonly int _restrictedHashThree = Game.GenerateHash(qs.Z());

    // Virtual camera
    private Vector3 _cameraPosition = Vector3.Zero;
    private Vector3 _cameraTarget = Vector3.Zero;
    /// <summary>
    /// FocusCamera adds the offset to the player position. Every menu category uses qs.B() as its
    /// camera tag, so this single entry covers all of them.
    /// </summary>
    private Dictionary<string, Vector3> _cameraOffsets = new Dictionary<string, Vector3> {
        { qs.B(), new Vector3(0f, 0f, 0.6f) },
    };

    /// <summary>
    /// The same path is read by LoadPrices and LoadAppearance and rewritten by SaveAppearance. Each
    /// of them loads the file again instead of keeping it open.
    /// </summary>
    private string _settingsPath = qs.a();
    /// <summary>
    /// HandleCameraInput keeps this between 1 and 5, moving it by 0.1 for each frame a zoom control
    /// is held.
    /// </summary>
    private float _zoom = 2.5f;

    // Prices per component
    private readonly Dictionary<string, int> _prices = new Dictionary<string, int>();

    // Color & drawable range info
    private Dictionary<string, Tuple<string, int>> _componentInfo = new Dictionary<string, Tuple<string, int>>
    {
        { qs.b(), Tuple.Create(qs.b(), 2) },
        { qs.C(), Tuple.Create(qs.c(), 2) },
        { qs.D(), Tuple.Create(qs.c(), 1) },
        { qs.d(), Tuple.Create(qs.c(), 3) },
    };

    /// <summary>
    /// Categories listed here get an overlay colour from ApplyComponent and a second +/- pair in
    /// DrawMenu. The value is passed as the colour-type argument of _SET_PED_HEAD_OVERLAY_COLOR.
    /// </summary>
    private Dictionary<string, int> _fadeTypes = new Dictionary<string, int>
    {
        { qs.D(), 1 },
        { qs.C(), 1 }
    };

    /// <summary>
    /// The committed look that RestoreAppearance and SaveAppearance use. It is replaced by a clone
    /// from _savedByModel, or zeroed by InitDefaults, whenever the player model changes.
    /// </summary>
    private Dictionary<string, ComponentData> _applied = new Dictionary<string, ComponentData>();
    /// <summary>
    /// In-memory cache of deep copies keyed by model hash. It is filled after paying, after a
    /// committing CloseMenu and after LoadAppearance, so that switching back to a model restores
    /// its look without reading the file.
    /// </summary>
    private readonly Dictionary<int, Dictionary<string, ComponentData>> _savedByModel = new Dictionary<int, Dictionary<string, ComponentData>>();

    /// <summary>
    /// RestoreAppearance applies nothing unless the player model still equals this hash.
    /// SaveAppearance and LoadAppearance set it from the current ped.
    /// </summary>
    private int _currentModelHash;

    // Blips
    private List<Blip> _blips = new List<Blip>();

    /// <summary>
    /// Controls drawing and input capture in OnTick. PlayBarberFinish clears it on its own, which
    /// hides the menu while _isEditing and the camera stay active.
    /// </summary>
    private bool _menuOpen = false;
    
    // Menu data
    private string _currentMenu = qs.E();
    /// <summary>
    /// Index into the category list. OnTick clamps it to 0..count-1 when the frontend up and down
    /// controls are used.
    /// </summary>
    private int _selectedIndex = 0;
    /// <summary>
    /// Vertical scroll in screen units, kept as a multiple of the 0.12 item height by
    /// EnsureSelectedVisible.
    /// </summary>
    private float _scrollOffset = 0f;
    /// <summary>
    /// Only one list exists, under qs.E(). Each category's tag is the key used in _componentInfo,
    /// _working, _applied and _prices, and its camera tag is looked up in _cameraOffsets.
    /// </summary>
    private Dictionary<string, List<MenuCategory>> _menuCategories = new Dictionary<string, List<MenuCategory>>{
        { qs.E(), new List<MenuCategory> {
            new MenuCategory(qs.e(), qs.b(), qs.B()),
            new MenuCategory(qs.F(), qs.C(), qs.B()),
            new MenuCategory(qs.f(), qs.D(), qs.B()),
            new MenuCategory(qs.G(), qs.d(), qs.B())
        }},
    };

    // -- Public reference for external block --
    private static bool _externalBlock = false;

    /// <summary>
    /// The flag is static, so other scripts can set it without a reference to this instance. While
    /// it is true, OnTick closes an active session with a revert and returns before any other logic
    /// runs.
    /// </summary>
    public static void SetExternalBlock(bool blocked)
    {
        _externalBlock = blocked;
    }

    /// <summary>
    /// Field order matches the 36-byte buffer that TryGetHeadBlendData reads: six 4-byte ints
    /// followed by three 4-byte floats.
    /// </summary>
    public struct HeadBlendData
    {
        public int shapeFirst, shapeSecond, shapeThird;
        public int skinFirst, skinSecond, skinThird;
        public float shapeMix, skinMix, thirdMix;
    }

    /// <summary>
    /// Returns false with an empty struct when the ped is missing or the native fails. On success
    /// it copies each 4-byte slot: the ints at offsets 0 to 20 and the floats at 24, 28 and 32.
    /// </summary>
    private unsafe bool TryGetHeadBlendData(Ped ped, out HeadBlendData data)
    {
        data = new HeadBlendData();
        if (ped == null || !ped.Exists())
            return false;

        // The array is pinned so the native can write to it through the raw pointer without the
        // runtime moving it mid-call.
        fixed (byte* p = new byte[36])
        {
            bool result = Function.Call<bool>(Hash.GET_PED_HEAD_BLEND_DATA, ped.Handle, new InputArgument((IntPtr)p));

            if (result)
            {
                data.shapeFirst = *(int*)p;
                data.shapeSecond = *(int*)(p + 4);
                data.shapeThird = *(int*)(p + 8);
                data.skinFirst = *(int*)(p + 12);
                data.skinSecond = *(int*)(p + 16);
                data.skinThird = *(int*)(p + 20);
                data.shapeMix = *(float*)(p + 24);
                data.skinMix = *(float*)(p + 28);
                data.thirdMix = *(float*)(p + 32);
            }
            return result;
        }
    }
    
    /// <summary>
    /// Returns false for a missing ped. OnTick uses the result to hide every blip and to skip all
    /// shop logic for these models.
    /// </summary>
    private bool IsRestrictedModel(Ped ped)
    {
        if (ped == null || !ped.Exists()) return false;
        int hash = ped.Model.Hash;
        return (hash == _restrictedHashOne || hash == _restrictedHashTwo || hash == _restrictedHashThree);
    }


    // === Shops ===
    public static List<BarberShopConfig> Shops = new List<BarberShopConfig>
    {
        new BarberShopConfig {
            // Each shop's Position is used only for its map blip; all interaction happens per
            // chair. BarberSpawnPos and each Vector4 carry a heading in W.
            Position = new Vector3(136.66f, -1708.4f, 28.29f),
            BarberModel = qs.aA(),
            PedHeadingToChair = 227.49f,
            BarberSpawnPos = new Vector4(141.45f, -1705.82f, 28.29f, 141.47f),
            Chairs = new List<Chair> {
                new Chair {
                    Position = new Vector3(136.8f, -1709.88f, 28.3f),
                    BarberPos = new Vector4(137.68f, -1709.84f, 28.3f, 224.61f),
                    ChairCoord = new Vector4(137.77f, -1710.67f, 28.71f, 229.93f)
                },
                new Chair {
                    Position = new Vector3(137.79f, -1708.71f, 28.3f),
                    BarberPos = new Vector4(138.59f, -1708.64f, 28.3f, 230.57f),
                    ChairCoord = new Vector4(138.72f, -1709.58f, 28.64f, 232.26f)
                },
                new Chair {
                    Position = new Vector3(138.7f, -1707.5f, 28.3f),
                    BarberPos = new Vector4(139.35f, -1707.5f, 28.3f, 223.69f),
                    ChairCoord = new Vector4(139.66f, -1708.47f, 28.64f, 222.14f)
                }
            }
        },
        new BarberShopConfig {
            Position = new Vector3(-1282.39f, -1117.32f, 5.99f),
            BarberModel = qs.aA(),
            PedHeadingToChair = 176.45f,
            BarberSpawnPos = new Vector4(-1278.26f, -1119.28f, 5.99f, 84.21f),
            Chairs = new List<Chair> {
                new Chair {
                    Position = new Vector3(-1284.23f, -1118.27f, 6f),
                    BarberPos = new Vector4(-1283.68f, -1118.88f, 6f, 173.31f),
                    ChairCoord = new Vector4(-1284.29f, -1119.58f, 6.32f, 189.06f)
                },
                new Chair {
                    Position = new Vector3(-1282.81f, -1118.26f, 6f),
                    BarberPos = new Vector4(-1282.18f, -1119.05f, 6f, 168.95f),
                    ChairCoord = new Vector4(-1282.83f, -1119.58f, 6.3f, 182.93f)
                },
                new Chair {
                    Position = new Vector3(-1281.26f, -1118.21f, 6f),
                    BarberPos = new Vector4(-1280.64f, -1118.99f, 6f, 173.96f),
                    ChairCoord = new Vector4(-1281.32f, -1119.56f, 6.34f, 180.99f)
                }
            }
        },
        new BarberShopConfig {
            Position = new Vector3(1213.42f, -472.78f, 65.21f),
            BarberModel = qs.aA(),
            PedHeadingToChair = 151.85f,
            BarberSpawnPos = new Vector4(1216.58f, -476f, 65.21f, 73.17f),
            Chairs = new List<Chair> {
                new Chair {
                    Position = new Vector3(1210.66f, -473.39f, 65.22f),
                    BarberPos = new Vector4(1211.07f, -474.24f, 65.22f, 161.51f),
                    ChairCoord = new Vector4(1210.33f, -474.67f, 65.53f, 163.11f)
                },
                new Chair {
                    Position = new Vector3(1212.04f, -473.8f, 65.22f),
                    BarberPos = new Vector4(1212.56f, -474.56f, 65.22f, 157.56f),
                    ChairCoord = new Vector4(1211.72f, -475.02f, 65.55f, 166.5f)
                },
                new Chair {
                    Position = new Vector3(1213.64f, -474.13f, 65.22f),
                    BarberPos = new Vector4(1213.97f, -475.06f, 65.22f, 162.07f),
                    ChairCoord = new Vector4(1213.18f, -475.36f, 65.63f, 160.01f)
                }
            }
        },
		new BarberShopConfig {
            Position = new Vector3(-277.79f, 6227.79f, 30.7f),
            BarberModel = qs.aA(),
            PedHeadingToChair = 134.17f,
			BarberSpawnPos = new Vector4(-276.25f, 6223.28f, 30.7f, 44.09f),
            Chairs = new List<Chair> {
                new Chair {
                    Position = new Vector3(-280.02f, 6228.49f, 30.71f),
                    BarberPos = new Vector4(-280.08f, 6227.54f, 30.71f, 130.38f),
                    ChairCoord = new Vector4(-280.99f, 6227.58f, 31.02f, 133.88f)
                },
                new Chair {
                    Position = new Vector3(-278.98f, 6227.4f, 30.71f),
                    BarberPos = new Vector4(-279.01f, 6226.51f, 30.71f, 134.92f),
                    ChairCoord = new Vector4(-279.91f, 6226.51f, 31.01f, 137.31f)
                },
                new Chair {
                    Position = new Vector3(-277.87f, 6226.38f, 30.71f),
                    BarberPos = new Vector4(-277.97f, 6225.36f, 30.71f, 128.69f),
                    ChairCoord = new Vector4(-278.88f, 6225.48f, 31.01f, 131.52f)
                }
            }
        },
		new BarberShopConfig {
            Position = new Vector3(1931.31f, 3730.76f, 31.84f),
            BarberModel = qs.aA(),
            PedHeadingToChair = 296.55f,
			BarberSpawnPos = new Vector4(1930.96f, 3735.47f, 31.84f, 206.07f),
            Chairs = new List<Chair> {
                new Chair {
                    Position = new Vector3(1933.38f, 3729.52f, 31.85f),
                    BarberPos = new Vector4(1933.68f, 3730.4f, 31.85f, 290.18f),
                    ChairCoord = new Vector4(1934.5f, 3730.15f, 32.17f, 300.59f)
                },
                new Chair {
                    Position = new Vector3(1932.58f, 3730.84f, 31.85f),
                    BarberPos = new Vector4(1932.93f, 3731.7f, 31.85f, 286.74f),
                    ChairCoord = new Vector4(1933.72f, 3731.43f, 32.21f, 302.9f)
                },
                new Chair {
                    Position = new Vector3(1931.87f, 3732.11f, 31.85f),
                    BarberPos = new Vector4(1932.19f, 3733.02f, 31.85f, 287.76f),
                    ChairCoord = new Vector4(1933.02f, 3732.7f, 32.17f, 295.57f)
                }
            }
        },
		new BarberShopConfig {
            Position = new Vector3(-814.58f, -184.39f, 36.57f),
            BarberModel = qs.aa(),
            PedHeadingToChair = 0f,
			BarberSpawnPos = new Vector4(-808.27f, -179.79f, 36.57f, 124.26f),
            Chairs = new List<Chair> {
                new Chair {
                    // This shop lists four chairs while the others list three, and its barber
                    // model comes from qs.aa() rather than qs.aA().
                    Position = new Vector3(-817.68f, -184.44f, 36.57f),
                    BarberPos = new Vector4(-818.15f, -184.76f, 36.57f, 344.45f),
                    ChairCoord = new Vector4(-818.21f, -183.57f, 36.8f, 27.48f)
                },
                new Chair {
                    Position = new Vector3(-815.9f, -183.45f, 36.57f),
                    BarberPos = new Vector4(-816.43f, -183.68f, 36.57f, 351.06f),
                    ChairCoord = new Vector4(-816.46f, -182.55f, 36.8f, 27.48f)
                },
                new Chair {
                    Position = new Vector3(-814.16f, -182.53f, 36.57f),
                    BarberPos = new Vector4(-814.65f, -182.68f, 36.57f, 355.75f),
                    ChairCoord = new Vector4(-814.69f, -181.53f, 36.8f, 33.27f)
                },
                new Chair {
                    Position = new Vector3(-812.44f, -181.54f, 36.57f),
                    BarberPos = new Vector4(-813.22f, -181.52f, 36.57f, 25.87f),
                    ChairCoord = new Vector4(-812.97f, -180.6f, 36.85f, 33.07f)
                }
            }
        }
    };

    // Chair data
    public class Chair
    {
        /// <summary>
        /// Position is the marker and prompt point and also the first spot the barber walks to.
        /// BarberPos is where the barber stands, and ChairCoord is the seat position with the
        /// player's heading in W.
        /// </summary>
        public Vector3 Position { get; set; }
        public Vector4 BarberPos { get; set; }
        public Vector4 ChairCoord { get; set; }
        /// <summary>
        /// SitDown sets it and CloseMenu clears it. Its only shown effect is the marker colour; a
        /// busy chair can still be entered.
        /// </summary>
        public bool Busy { get; set; }
    }

    // Single generic Barber shop
    public class BarberShopConfig
    {
        public Vector3 Position { get; set; }
        public string BarberModel { get; set; }
        /// <summary>
        /// Heading the barber takes on the first slide, from the spawn point to chair.Position.
        /// </summary>
        public float PedHeadingToChair { get; set; }
        public Vector4 BarberSpawnPos { get; set; }
        /// <summary>
        /// Free chairs get a half-transparent white marker (alpha 125) and busy chairs an opaque
        /// one (alpha 255).
        /// </summary>
        public Color FreeMarkerColor { get; set; } = Color.FromArgb(125, 255, 255, 255);
        public Color BusyMarkerColor { get; set; } = Color.FromArgb(255, 255, 255, 255);
        public List<Chair> Chairs { get; set; } = new List<Chair>();
    }

    /// <summary>
    /// Panel values are normalized screen coordinates from 0 to 1, measured from the top-left
    /// corner. The mouse coordinates read in OnTick use the same scale.
    /// </summary>
    private const float PanelX = 0.01f;
    private const float PanelY = 0.01f;
    private const float PanelWidth = 0.227f;
    private const float HeaderHeight = 0.04f;
    private const float ItemHeight = 0.07f;
    private const float ButtonWidth = 0.03f;
    private const float ButtonHeight = 0.03f;
    private const float Spacing = 0.005f;

    /// <summary>
    /// While set, the save/cancel panel is drawn, PhoneCancel cannot reopen it and the stand-up
    /// prompt is hidden.
    /// </summary>
    private bool _exitPromptOpen = false;
    /// <summary>
    /// False until LoadAppearance has run for the current ped. Model change, respawn, end of arrest
    /// and a new ped handle all reset it, and RestoreAppearance does nothing while it is false.
    /// </summary>
    private bool _appearanceLoaded = false;

    /// <summary>
    /// Edge flags, so that death, respawn and arrest transitions are acted on once rather than on
    /// every frame.
    /// </summary>
    private bool _wasDead = false;
    private bool _wasArrested = false;

    private int _lastModelHash = 0;
    /// <summary>
    /// Absolute game time in ms. SitDown and OpenMenu push it forward so no restore fires straight
    /// after a session starts.
    /// </summary>
    private int _nextRestoreTime = 0;
    private const int RestoreInterval = 5000;

    /// <summary>
    /// Spawned by SpawnBarber and deleted by CloseMenu. While it is null, PlayBarberFinish returns
    /// at once.
    /// </summary>
    private Ped _barber = null;
    
    // Single generic barber shop config in use
    private BarberShopConfig _currentShop = null;
    
    // Single chair in use
    private Chair _currentChair = null;
    
    private bool _seated = false;
    private bool _barberFinishing = false;
    /// <summary>
    /// Game time after which OnTick ends the finish animation and commits the session through
    /// CloseMenu(false).
    /// </summary>
    private int _barberFinishTime = 0;

    private const string AnimDict = "misshair_shop@barbers";
    private const string AnimName = "keeper_idle_b";
    /// <summary>
    /// Distances in world units: markers are drawn within 8 and the prompt and seat key work within
    /// 1.2.
    /// </summary>
    private const float MarkerDistance = 8.0f;
    private const float PromptDistance = 1.2f;

    /// <summary>
    /// Start of the countdown to LoadAppearance, which OnTick runs once GameTime is more than 10000
    /// ms past this value.
    /// </summary>
    private int _loadTimer = 0;

    /// <summary>
    /// Lets OnTick spot a new ped entity that has the same model, for example after the ped is
    /// recreated, and reload its look.
    /// </summary>
    private int _lastPedHandle = 0;

    /// <summary>
    /// _lastModelHash is seeded with the current model, so the first tick does not count as a model
    /// change and the saved look is loaded ten seconds after construction.
    /// </summary>
    public BarberShop()
    {
        this.Tick += OnTick;
        this.KeyDown += OnKeyDown;

        InitDefaults();
        LoadPrices();
        CreateBlips();

        _loadTimer = Game.GameTime;

        _lastPedHandle = Game.Player.Character != null ? Game.Player.Character.Handle : 0;
        _lastModelHash = Game.Player.Character != null ? Game.Player.Character.Model.Hash : 0;
        _currentModelHash = _lastModelHash;
    }

    /// <summary>
    /// Reads one price per _componentInfo key from section qs.A(), with 100 when the key is absent.
    /// With four categories and an empty file, every category costs 100.
    /// </summary>
    private void LoadPrices()
    {
        ScriptSettings settings = ScriptSettings.Load(_settingsPath);
        foreach (string key in _componentInfo.Keys)
        {
            int defaultPrice = 100;
            int price = settings.GetValue(qs.A(), key, defaultPrice);
            _prices[key] = price;
        }
    }

    /// <summary>
    /// Deep copy, so edits to the clone never reach the source entries. The argument must not be
    /// null.
    /// </summary>
    private Dictionary<string, ComponentData> CloneComponents(Dictionary<string, ComponentData> original)
    {
        Dictionary<string, ComponentData> clone = new Dictionary<string, ComponentData>(original.Count);
        foreach (KeyValuePair<string, ComponentData> kvp in original)
        {
            clone[kvp.Key] = new ComponentData
            {
                Item = kvp.Value.Item,
                Texture = kvp.Value.Texture,
                DefaultItem = kvp.Value.DefaultItem,
                DefaultTexture = kvp.Value.DefaultTexture
            };
        }
        return clone;
    }

    // ========================================================================
    //  INITIALIZATION
    // ========================================================================
    private void InitDefaults()
    {
        // Replaces all four entries with new zeroed objects, so nothing still holding an old entry
        // is changed.
        _applied[qs.b()] = new ComponentData { Item = 0, Texture = 0, DefaultItem = 0, DefaultTexture = 0 };
        _applied[qs.C()] = new ComponentData { Item = 0, Texture = 0, DefaultItem = 0, DefaultTexture = 0 };
        _applied[qs.D()] = new ComponentData { Item = 0, Texture = 0, DefaultItem = 0, DefaultTexture = 0 };
        _applied[qs.d()] = new ComponentData { Item = 0, Texture = 0, DefaultItem = 0, DefaultTexture = 0 };
    }

    /// <summary>
    /// One short-range blip per shop, kept in _blips so that OnTick can set their alpha every
    /// frame.
    /// </summary>
    private void CreateBlips()
    {
        // Create a blip for each barber shop
        foreach (var shop in Shops)
        {
            // Add Map Blip
            Blip shopBlip = World.CreateBlip(shop.Position);
            shopBlip.IsShortRange = true;
            shopBlip.Sprite = BlipSprite.Barber;
            shopBlip.Scale = 0.7f;
            shopBlip.Name = qs.g();
            _blips.Add(shopBlip);
        }
    }

    // ========================================================================
    //  APPLY COMPONENT
    // ========================================================================
    private void ApplyComponent(string componentKey,
        string type,
        int newValue)
    {
        // While editing, a value equal to the stored one returns before any snapshot is pushed, so
        // each undo step matches a real change. Otherwise a deep copy of _working is pushed and
        // the field is set. Outside editing the value goes straight into _applied. A type of
        // qs.H() sets Item and qs.h() sets Texture; any other type stores nothing but still
        // reaches the apply steps below.
        if (_isEditing)
        {
            // skip if unchanged
            if (type == qs.H() && _working[componentKey].Item == newValue) return;
            if (type == qs.h() && _working[componentKey].Texture == newValue) return;

            _undoStack.Push(_working.ToDictionary(kv => kv.Key, kv => new ComponentData
            {
                Item = kv.Value.Item,
                Texture = kv.Value.Texture,
                DefaultItem = kv.Value.DefaultItem,
                DefaultTexture = kv.Value.DefaultTexture
            }));

            if (type == qs.H())
                _working[componentKey].Item = newValue;
            else if (type == qs.h())
                _working[componentKey].Texture = newValue;
        }
        else if (type == qs.H())
        {
            _applied[componentKey].Item = newValue;
        }
        else if (type == qs.h())
        {
            _applied[componentKey].Texture = newValue;
        }

        // Unless IsMaleFreemode is true, the qs.D() category is stored but never sent to the ped.
        if (!IsComponentAllowed(componentKey))
            return;

        // Item1 picks the code path (qs.b() for the component branch, qs.c() for overlays) and
        // Item2 is the overlay index passed to the overlay natives.
        var pair = _componentInfo[componentKey];
        string def = pair.Item1;
        int colorType = pair.Item2;

        Ped playerPed = Game.Player.Character;
        if (playerPed == null || !playerPed.Exists()) return;

        if (IsExcludedModel(playerPed)) return;

        int pedHandle = playerPed.Handle;
        // Both values are read back from the active set, so each call resends item and texture
        // even though it changed only one of them.
        int value = (_isEditing ? _working[componentKey].Item : _applied[componentKey].Item);
        int secondVal = (_isEditing ? _working[componentKey].Texture : _applied[componentKey].Texture);

        if (def == qs.b())
        {
            // The component's texture argument is always 0; the stored Texture goes to
            // _SET_PED_HAIR_COLOR with secondary colour 0. The variation is sent twice around a 10
            // ms wait, so every call takes at least one frame.
            Function.Call(Hash.SET_PED_COMPONENT_VARIATION, pedHandle, 2, value, 0, 0);
            Script.Wait(10);
            Function.Call(Hash.SET_PED_COMPONENT_VARIATION, pedHandle, 2, value, 0, 0);
            Function.Call(Hash._SET_PED_HAIR_COLOR, pedHandle, secondVal, 0);
            return;
        }

        if (def == qs.c())
        {
            float opacity = 1.0f;
            // -1 is kept internally to mean no overlay and is sent to the native as 255, which it
            // takes as none.
            int overlayValue = (value == -1) ? 255 : value;
            Function.Call(Hash.SET_PED_HEAD_OVERLAY, pedHandle, colorType, overlayValue, opacity);
            Script.Wait(10);

            // Force re-application again
            Function.Call(Hash.SET_PED_HEAD_OVERLAY, pedHandle, colorType, overlayValue, opacity);

            // If an overlay is selected (value != -1), apply its color
            if (value != -1 && _fadeTypes.ContainsKey(componentKey))
            {
                int fadeType = _fadeTypes[componentKey];
                // A negative stored texture is sent as colour 0.
                int fadeHue = Math.Max(0, secondVal);
                Function.Call(Hash._SET_PED_HEAD_OVERLAY_COLOR, pedHandle, colorType, fadeType, fadeHue, 0);
            }
            return;
        }
    }


    private bool IsMaleFreemode()
    {
        // Compares the player model with qs.I(). RestoreAppearance also accepts this model, along
        // with the one from qs.i().
        return Game.Player.Character.Model.Hash == new Model(qs.I()).Hash;
    }

    private bool IsComponentAllowed(string componentKey)
    {
        if (!IsMaleFreemode() && componentKey == qs.D())
            return false; // Not allowed

        return true;
    }

    // ========================================================================
    //  RESTORE PED STYLE
    // ========================================================================
    private void RestoreAppearance()
    {
        // Each guard returns without applying anything: an active session, a look not yet loaded,
        // a missing or excluded ped, a model other than _currentModelHash, or a model outside the
        // two accepted ones. Any exception is swallowed, so a failed restore waits for the next
        // interval.
        try
        {
            if (_isEditing || _menuOpen || _barberFinishing) // Skip if GUI or Animating
                return;

            if (!_appearanceLoaded)
                return;

            Ped ped = Game.Player.Character;
            if (ped == null || !ped.Exists() || IsExcludedModel(ped))
                return;

            if (!_appearanceLoaded)
                return;

            // Check if character is still selected
            if (ped.Model.Hash != _currentModelHash)
                return; // Character has switched - don't restore

            // Check if it's a valid character
            if (ped.Model.Hash != new Model(qs.I()).Hash && ped.Model.Hash != new Model(qs.i()).Hash)
                return; // Not a valid character - skip restoration

            foreach (var kv in _applied)
            {
                // With _isEditing false these calls write the same values back into _applied and
                // resend them to the ped. Each key costs two ApplyComponent calls and therefore at
                // least two short waits.
                ApplyComponent(kv.Key, qs.H(), kv.Value.Item);
                ApplyComponent(kv.Key, qs.h(), kv.Value.Texture);
            }
        }
        catch
        {
        }
    }

    // ========================================================================
    //  TICK
    // ========================================================================
    private void OnTick(object sender, EventArgs e)
    {
        // Proximity marker/menu for each shop + chair
        Ped playerPed = Game.Player.Character;

        // The blip alpha is refreshed every frame before any early return, so blips reappear as
        // soon as the player leaves a restricted model.
        bool isRestricted = IsRestrictedModel(playerPed);
        Vector3 playerPos;
        bool showPrompt;
        bool isAlive;
        bool isArrested;

        // Update each shop's map blip
        foreach (Blip b in _blips)
        {
            int opacity = (isRestricted) ? 0 : 255;
            Function.Call(Hash.SET_BLIP_ALPHA, b.Handle, opacity);
        }

        if (isRestricted)
        {
            return;
        }

        // During a mission nothing below runs, including menu drawing and the finish timer.
        if (Game.MissionFlag)
            return;

        // External block (for random events or weapon shops)
        if (_externalBlock)
        {
            if (_menuOpen || _seated || _barberFinishing)
                CloseMenu(true);
            return;
        }

        if (IsExcludedModel(playerPed))
        {
            if (_menuOpen || _seated)
                CloseMenu(true);
            return;
        }

        // Vector3.Zero stands in for a missing ped, so distance checks still run against the
        // origin.
        playerPos = playerPed != null ? playerPed.Position : Vector3.Zero;
        showPrompt = false;
        isAlive = playerPed != null && playerPed.Exists() && playerPed.IsAlive;
        isArrested = false;
        try
        {
            // The native call is wrapped so that an exception leaves isArrested false and the
            // frame goes on.
            isArrested = Function.Call<bool>(Hash.IS_PLAYER_BEING_ARRESTED, Game.Player, true);
        }
        catch
        {
        }

        // Check for character change
        if (playerPed != null && playerPed.Exists())
        {
            // On a model change the cached look for that model is loaded, or zeros if none is
            // cached, and the 10 s countdown to a full LoadAppearance restarts.
            int currentModel = playerPed.Model.Hash;
            if (currentModel != _lastModelHash)
            {
                // Character has changed - reset variables
                _lastModelHash = currentModel;
                _currentModelHash = currentModel;

                // Load customizations for new character
                Dictionary<string, ComponentData> savedData;
                if (_savedByModel.TryGetValue(currentModel, out savedData))
                {
                    _applied = CloneComponents(savedData);
                }
                else
                {
                    // No saved data - use defaults
                    InitDefaults();
                }

                // Reset restoration flags
                _appearanceLoaded = false;
                _loadTimer = Game.GameTime;
            }
        }

        // Detect ped death
        if (!_wasDead && !isAlive)
        {
            _wasDead = true;
        }

        // Detect ped respawn
        if (_wasDead && isAlive)
        {
            // Respawn restarts the load countdown and ends any open session with a revert.
            _wasDead = false;
            _appearanceLoaded = false;
            _loadTimer = Game.GameTime;

            if (_menuOpen || _seated)
                CloseMenu(true);
        }

        // Detect arrest start
        if (!_wasArrested && isArrested)
        {
            _wasArrested = true;
        }

        // Detect arrest end while alive
        if (_wasArrested && !isArrested && isAlive)
        {
            _wasArrested = false;
            // RestoreAppearance runs here while _appearanceLoaded is still true, so it reapplies
            // at once; the flags are then reset so LoadAppearance runs again 10 s later.
            RestoreAppearance();
            _appearanceLoaded = false;
            _loadTimer = Game.GameTime;
            if (_menuOpen || _seated)
                CloseMenu(true);
        }

        // Restore ped appearance every 5 seconds (background persistence)
        if (isAlive &&
            Game.GameTime >= _nextRestoreTime &&
           !_isEditing && !_menuOpen &&
           !_barberFinishing)
        {
            // The next slot is booked before RestoreAppearance runs, so a restore that throws or
            // returns early still waits a full 5000 ms before the next try.
            _nextRestoreTime = Game.GameTime + RestoreInterval;
            RestoreAppearance();
        }
        if (playerPed != null && playerPed.Exists() && playerPed.IsAlive)
        {
            // A new ped handle restarts the load countdown even when the model is unchanged.
            if (playerPed.Handle != _lastPedHandle)
            {
                _lastPedHandle = playerPed.Handle;
                _appearanceLoaded = false;
                _loadTimer = Game.GameTime;
            }

            // LoadAppearance runs once per countdown. The flag is set after the call, so a load
            // that returns early is still marked as done.
            if (!_appearanceLoaded && Game.GameTime > _loadTimer + 10000)
            {
                LoadAppearance();
                _appearanceLoaded = true;
            }
        }

        // Every chair of every shop is checked each frame. showPrompt ends up true if any chair is
        // within prompt range.
        foreach (var shop in Shops)
        {
            // Loop over chairs
            foreach (var chair in shop.Chairs)
            {
                float dist = playerPos.DistanceTo(chair.Position);

                if (dist < MarkerDistance && !isRestricted)
                {
                    var c = (chair.Busy ? shop.BusyMarkerColor : shop.FreeMarkerColor);

                    World.DrawMarker(
                        MarkerType.ChevronUpx1,
                        new Vector3(chair.Position.X, chair.Position.Y, chair.Position.Z + 0.75f),
                        Vector3.Zero, Vector3.Zero,
                        new Vector3(0.3f, 0.3f, 0.3f),
                        c,
                        true, false,
                        2, false,
                        null, null,
                        false
                    );
                }

                // The prompt and seat key only work when no session is active. Pressing Context
                // records the shop and chair before SitDown, which marks _currentChair busy.
                if (dist < PromptDistance && !_menuOpen && !_seated && !isRestricted)
                {
                    showPrompt = true;
                    UI.ShowHelpMessage(qs.J());
                    if (Game.IsControlJustPressed(0, GTA.Control.Context))
                    {
                        _currentShop = shop;
                        _currentChair = chair;
                        SitDown(shop, chair);
                    }
                }
            }
        }

        // Auto-close menu if player leaves interaction area
        if (_menuOpen && !showPrompt && !_seated)
            CloseMenu(true);


        // Menu logic if open
        if (_menuOpen)
        {
            // All controls are disabled first, then look and frontend up/down are enabled again
            // and a fixed set of frontend controls in group 2 is made exclusive, so the cursor can
            // drive the menu without moving the ped.
            Function.Call(Hash.HIDE_HUD_AND_RADAR_THIS_FRAME);
            Function.Call(Hash.DISABLE_ALL_CONTROL_ACTIONS, 0);
            Game.EnableControlThisFrame(0, GTA.Control.LookLeftRight);
            Game.EnableControlThisFrame(0, GTA.Control.LookUpDown);
            Function.Call(Hash._SHOW_CURSOR_THIS_FRAME);
            Function.Call(Hash.SET_INPUT_EXCLUSIVE, 2, 239);
            Function.Call(Hash.SET_INPUT_EXCLUSIVE, 2, 240);
            Function.Call(Hash.SET_INPUT_EXCLUSIVE, 2, 241);
            Function.Call(Hash.SET_INPUT_EXCLUSIVE, 2, 242);
            Function.Call(Hash.SET_INPUT_EXCLUSIVE, 2, 237);

            // Cursor position in the same 0..1 screen units as the panel, read from control group
            // 2.
            float mouseX = Function.Call<float>(Hash.GET_CONTROL_NORMAL, 2, (int)GTA.Control.CursorX);
            float mouseY = Function.Call<float>(Hash.GET_CONTROL_NORMAL, 2, (int)GTA.Control.CursorY);

            Game.EnableControlThisFrame(0, GTA.Control.FrontendUp);
            Game.EnableControlThisFrame(0, GTA.Control.FrontendDown);

            var categories = _menuCategories[qs.E()];
            int menuItemCount = categories.Count;

            if (Game.IsControlJustReleased(0, GTA.Control.FrontendUp))
            {
                // Selection stops at the first and last category rather than wrapping, and each
                // move scrolls it into view and refocuses the camera.
                _selectedIndex = Math.Max(0, _selectedIndex - 1);
                EnsureSelectedVisible();
                FocusCamera(categories[_selectedIndex].cameraTag);
            }

            if (Game.IsControlJustReleased(0, GTA.Control.FrontendDown))
            {
                _selectedIndex = Math.Min(menuItemCount - 1, _selectedIndex + 1);
                EnsureSelectedVisible();
                FocusCamera(categories[_selectedIndex].cameraTag);
            }


            // The cost is computed before drawing because the PAY callback inside DrawMenu charges
            // this value.
            int totalCost = GetTotalCost();

            DrawMenu(mouseX, mouseY, totalCost);

            if (Game.IsControlJustPressed(0, GTA.Control.PhoneCancel) && !_exitPromptOpen)
            {
                _exitPromptOpen = true; // open save/cancel
            }

            if (_exitPromptOpen)
            {
                // The prompt sits to the right of the main panel: PanelX 0.01 plus PanelWidth
                // 0.227 is 0.237, and a 0.01 gap gives 0.247.
                float panelX = 0.247f;
                float panelY = 0.01f;
                float panelW = 0.2f; // Tight panel
                float panelH = 0.1f; // Tight panel

                // Background
                Function.Call(Hash.DRAW_RECT,
                    panelX + panelW / 2f,
                    panelY + panelH / 2f,
                    panelW, panelH,
                    0, 0, 0, 220);
                DrawText(qs.j(), panelX + panelW / 2f, panelY + 0.01f, 0.35f,
                    255, 255, 255, 255, true);

                // Each button takes half of the 0.2 panel less the spacing, 0.095 wide, and they
                // sit one spacing apart. Confirm reverts and closes; the other only hides the
                // prompt.
                DrawButton(qs.K(), panelX, panelY + 0.05f, panelW / 2f - Spacing, 0.04f,
                    mouseX, mouseY, ConfirmExit);

                DrawButton(qs.k(), panelX + panelW / 2f + Spacing, panelY + 0.05f, panelW / 2f - Spacing, 0.04f,
                    mouseX, mouseY, CancelExit);
            }
        }

        // Driven by _isEditing rather than _menuOpen, so the camera still responds while
        // PlayBarberFinish runs with the menu hidden.
        if (_isEditing)
            HandleCameraInput();

        // Barber finished => release the menu and keep the new style
        if (_barberFinishing && Game.GameTime > _barberFinishTime)
        {
            // Once the finish time passes, the barber is frozen and CloseMenu(false) commits
            // _working to _applied and saves it.
            _barberFinishing = false;
            if (_barber != null && _barber.Exists())
                _barber.FreezePosition = true;
            CloseMenu(false);
        }

        // Seated in the chair => allow standing up
        if (_seated && _menuOpen && !_barberFinishing && !_exitPromptOpen)
        {
            // Standing up with VehicleDuck reverts to the backup, the same as confirming the exit
            // prompt.
            UI.ShowHelpMessage(qs.L());
            if (Game.IsControlJustPressed(0, GTA.Control.VehicleDuck))
            {
                CloseMenu(true);
            }
        }
    }

    // ========================================================================
    //  MENU LOGIC
    // ========================================================================
    private void EnsureSelectedVisible()
    {
        // Uses a 0.12 item height. Example: four categories give 0.48 of content and a panel of
        // min(0.48 + 0.04, 0.8) = 0.52, so the visible height is 0.48, the maximum scroll is 0 and
        // the offset stays at 0.
        float itemH = 0.12f;
        float totalH = _menuCategories[qs.E()].Count * itemH;
        float maxH = GetPanelHeight() - HeaderHeight; // Exclude header height

        // Ensure the selected item is always visible
        float itemTop = _selectedIndex * itemH;
        float itemBot = itemTop + itemH;

        if (itemTop < _scrollOffset)
            _scrollOffset = itemTop; // Scroll up
        else if (itemBot > (_scrollOffset + maxH))
            _scrollOffset = itemBot - maxH; // Scroll down

        // Limit scrolling within valid range
        float maxScroll = Math.Max(0f, totalH - maxH);
        _scrollOffset = Math.Max(0f, Math.Min(_scrollOffset, maxScroll));

        // Snap scrolling to alignment
        _scrollOffset = (float)Math.Floor(_scrollOffset / itemH) * itemH;
    }


    /// <summary>
    /// Grows with the category count and is capped at 0.8. Seven categories would need 0.88 and get
    /// 0.8, and scrolling then becomes needed.
    /// </summary>
    private float GetPanelHeight()
    {
        int totalItems = _menuCategories[qs.E()].Count;
        float itemH = 0.12f;
        return Math.Min(totalItems * itemH + HeaderHeight, 0.8f); // Auto-adjust panel height
    }

    // Draw the vertical category list with its +/- rows
    private void DrawMenu(float mouseX, float mouseY, int totalCost)
    {
        // Drawn from scratch every frame. Clicks are handled in the same pass that draws each
        // control, so a click can call ApplyComponent and its waits in the middle of drawing.
        const float listTop = PanelY + HeaderHeight;

        string title = qs.g();
        float panelHeight = GetPanelHeight();
        float listHeight = panelHeight - HeaderHeight;

        Function.Call(Hash.DRAW_RECT,
            PanelX + PanelWidth / 2f,
            listTop + listHeight / 2f,
            PanelWidth, listHeight,
            68, 68, 68, 100);

        var tabCategories = _menuCategories[qs.E()];
        int count = tabCategories.Count;
        float itemH = 0.12f;
        float contentHeight = count * itemH;
        bool needsScroll = contentHeight > listHeight;
        // Math.Max is applied last, so when the content is shorter than the list the negative
        // upper bound still yields 0.
        _scrollOffset = Math.Max(0f, Math.Min(_scrollOffset, contentHeight - listHeight));
        float startY = listTop - _scrollOffset;
        int pedHandle = Game.Player.Character.Handle;
        float rowH = itemH / 3f;
        float padding = 0.005f;
        float rowShift = 0.013f;

        DrawText(string.Format(qs.l(), totalCost), 0.132f, 0.017f, 0.33f, 255, 255, 255, 255, false);

        for (int tabIndex = 0; tabIndex < count; tabIndex++)
        {
            float itemTopY = startY + tabIndex * itemH;

            // Rows that are entirely above the list or below the panel are skipped, both for
            // drawing and for clicks.
            if (itemTopY + itemH <= listTop || itemTopY >= PanelY + panelHeight)
                continue;

            var cat = tabCategories[tabIndex];
            string catName = cat.tag;
            bool selected = (tabIndex == _selectedIndex);

            Function.Call(Hash.DRAW_RECT,
                PanelX + PanelWidth / 2f,
                itemTopY + itemH / 2f,
                PanelWidth, itemH,
                0, 0, 0, 180);

            bool hover = mouseX > PanelX && mouseX < PanelX + PanelWidth && mouseY > itemTopY && mouseY < itemTopY + itemH;
            if (hover)
            {
                Function.Call(Hash.DRAW_RECT,
                    PanelX + PanelWidth / 2f,
                    itemTopY + itemH / 2f,
                    PanelWidth, itemH,
                    255, 255, 255, 30);
            }

            if (selected)
            {
                Function.Call(Hash.DRAW_RECT,
                    PanelX + PanelWidth / 2f,
                    itemTopY + itemH / 2f,
                    PanelWidth, itemH,
                    255, 255, 255, 50);
            }

            // Clicking anywhere on a row selects it and refocuses the camera. The +/- buttons
            // inside the row react to the same click as well.
            if (hover && Game.IsControlJustPressed(2, GTA.Control.CursorAccept))
            {
                _selectedIndex = tabIndex;
                FocusCamera(cat.cameraTag);
            }

            Tuple<string, int> comp;
            if (_componentInfo.TryGetValue(catName, out comp))
            {
                string def = comp.Item1;
                int slot = comp.Item2;
                int currentValue = _working[catName].Item;
                int currentTexture = _working[catName].Texture;

                int minVal = 0;
                int maxVal = 0;
                int minTexture = 0;
                int maxTexture = 0;
                bool showTexture = false;
                
                if (def == qs.b())
                {
                    minVal = 0;
                    // The component branch runs from 0 to one less than the number of drawables
                    // the current ped has for component 2.
                    maxVal = Function.Call<int>(Hash.GET_NUMBER_OF_PED_DRAWABLE_VARIATIONS, pedHandle, 2) - 1;

                    // Texture
                    showTexture = true;
                    maxTexture = Function.Call<int>(Hash._GET_NUM_HAIR_COLORS) - 1;
                    // The clamped colour is written back to _working, so an out-of-range colour is
                    // corrected just by drawing the row.
                    currentTexture = Math.Max(0, Math.Min(currentTexture, maxTexture));
                    _working[catName].Texture = currentTexture;
                }
                else if (def == qs.c())
                {
                    // Overlays run from -1, meaning none, to one less than the number of values
                    // for this overlay index. The colour pair only appears for categories in
                    // _fadeTypes with an overlay selected.
                    minVal = -1;
                    maxVal = Function.Call<int>(Hash._GET_NUM_HEAD_OVERLAY_VALUES, slot) - 1;

                    if (_fadeTypes.ContainsKey(catName) && currentValue != -1)
                    {
                        // Texture
                        showTexture = true;
                        maxTexture = Function.Call<int>(Hash._GET_NUM_HAIR_COLORS) - 1;
                        currentTexture = Math.Max(0, Math.Min(currentTexture, maxTexture));
                        _working[catName].Texture = currentTexture;
                    }
                }
                // When a native returns 0 the maximum would fall below the minimum. Example: 0
                // drawables gives maxVal -1, raised here to 0, so the row shows 0 of 0.
                maxVal = Math.Max(maxVal, minVal);
                maxTexture = Math.Max(maxTexture, 0);

                // (1) label with price if changed
                string priceSuffix = qs.M();
                int price;
                if (_prices.TryGetValue(catName, out price))
                {
                    // _backup holds the values _applied had when the menu opened, so the price
                    // appears on exactly the rows GetTotalCost charges for.
                    if (_working[catName].Item != _backup[catName].Item || _working[catName].Texture != _backup[catName].Texture)
                        priceSuffix = string.Format(qs.m(), price);
                }

                float labelY = itemTopY + padding;
                DrawText(cat.label + priceSuffix, 0.019f, labelY, 0.38f, 255, 255, 255, 255, false);

                // With rowH 0.04 and padding 0.005, the text row sits 0.037 below the row top and
                // the button row (row1) sits 0.064 below it.
                float row0 = itemTopY - 0.008f + rowH + padding;
                string rowText = qs.N();
                
                if (def == qs.c() && currentValue == -1)
                {
                    rowText += qs.n();
                }
                else
                {
                    rowText = rowText + currentValue.ToString() + qs.O() + maxVal.ToString();
                }

                DrawText(rowText, 0.018f, row0, 0.3f, 200, 200, 200, 255, false);

                if (showTexture)
                {
                    DrawText(qs.o() + currentTexture.ToString() + qs.O() + maxTexture.ToString(), 0.1298f, row0, 0.3f, 200, 200, 200, 255,
                        false);
                }


                float row1 = itemTopY - 0.008f + rowH * 2f + padding - rowShift;
                // Minus, value and plus boxes start at 0.02, 0.05 and 0.08, each 0.03 wide.
                float barLeft = 0.02f;
                float barCenter = barLeft + ButtonWidth;
                float barRight = barCenter + ButtonWidth;

                // minus background
                Function.Call(Hash.DRAW_RECT,
                    barLeft + ButtonWidth / 2f, row1 + rowH / 2f,
                    ButtonWidth, rowH - padding,
                    255, 255, 172, 28
                );
                DrawSprite(qs.P(), qs.p(), barLeft + ButtonWidth / 2f, row1 + rowH / 2f, ButtonWidth * 0.6f, rowH * 0.6f, 255, 255, 255,
                    255);

                // the center => (currentValue) in black
                Function.Call(Hash.DRAW_RECT,
                    barCenter + ButtonWidth / 2f, row1 + rowH / 2f,
                    ButtonWidth, rowH - padding,
                    0, 0, 0, 255 // Black background
                );
                DrawText(currentValue.ToString(),
                    barCenter + ButtonWidth / 2f, row1 + 0.0065f,
                    0.31f,
                    255, 255, 255, 255,
                    true
                );

                // plus background
                Function.Call(Hash.DRAW_RECT,
                    barRight + ButtonWidth / 2f, row1 + rowH / 2f,
                    ButtonWidth, rowH - padding,
                    255, 255, 172, 28
                );
                DrawSprite(qs.P(), qs.Q(), barRight + ButtonWidth / 2f, row1 + rowH / 2f, ButtonWidth * 0.6f, rowH * 0.6f, 255, 255, 255,
                    255);

                // --- Minus button logic ---
                if (IsMouseOver(barLeft, row1, ButtonWidth, ButtonHeight, mouseX, mouseY) &&
                    Game.IsControlJustPressed(2, GTA.Control.CursorAccept))
                {
                    // Steps stop at minVal and maxVal rather than wrapping; a press beyond a bound
                    // does nothing.
                    int desired = currentValue - 1;
                    if (desired >= minVal)
                    {
                        ApplyComponent(catName, qs.H(), desired);
                    }
                }

                // --- Plus button logic ---
                if (IsMouseOver(barRight, row1, ButtonWidth, ButtonHeight, mouseX, mouseY) &&
                    Game.IsControlJustPressed(2, GTA.Control.CursorAccept))
                {
                    int desired = currentValue + 1;
                    if (desired <= maxVal)
                    {
                        ApplyComponent(catName, qs.H(), desired);
                    }
                }


                if (showTexture)
                {
                    // Another pair of +/– for the texture index
                    float bar2Left = barRight + 0.05f;
                    float bar2Center = bar2Left + ButtonWidth;
                    float bar2Right = bar2Center + ButtonWidth;

                    // minus background
                    Function.Call(Hash.DRAW_RECT,
                        bar2Left + ButtonWidth / 2f, row1 + rowH / 2f,
                        ButtonWidth, rowH - padding,
                        255, 255, 172, 28
                    );
                    DrawSprite(qs.P(), qs.p(), bar2Left + ButtonWidth / 2f, row1 + rowH / 2f, ButtonWidth * 0.6f, rowH * 0.6f, 255, 255, 255,
                        255);

                    // center => texture
                    Function.Call(Hash.DRAW_RECT,
                        bar2Center + ButtonWidth / 2f, row1 + rowH / 2f,
                        ButtonWidth, rowH - padding,
                        0, 0, 0, 255 // Black background
                    );
                    DrawText(currentTexture.ToString(),
                        bar2Center + ButtonWidth / 2f, row1 + 0.0065f,
                        0.31f,
                        255, 255, 255, 255,
                        true
                    );

                    // plus background
                    Function.Call(Hash.DRAW_RECT,
                        bar2Right + ButtonWidth / 2f, row1 + rowH / 2f,
                        ButtonWidth, rowH - padding,
                        255, 255, 172, 28
                    );
                    DrawSprite(qs.P(), qs.Q(), bar2Right + ButtonWidth / 2f, row1 + rowH / 2f, ButtonWidth * 0.6f, rowH * 0.6f, 255, 255, 255,
                        255);

                    // Detect minus:
                    if (IsMouseOver(bar2Left, row1, ButtonWidth, ButtonHeight, mouseX, mouseY) &&
                        Game.IsControlJustPressed(2, GTA.Control.CursorAccept))
                    {
                        int newTexture = currentTexture - 1;
                        // minTexture stays 0, so colour steps stop at 0 and at maxTexture.
                        if (newTexture >= minTexture)
                        {
                            ApplyComponent(catName, qs.h(), newTexture);
                        }
                    }

                    // Detect plus:
                    if (IsMouseOver(bar2Right, row1, ButtonWidth, ButtonHeight, mouseX, mouseY) &&
                        Game.IsControlJustPressed(2, GTA.Control.CursorAccept))
                    {
                        int newTexture = currentTexture + 1;
                        if (newTexture <= maxTexture)
                        {
                            ApplyComponent(catName, qs.h(), newTexture);
                        }
                    }
                }

                // Separator between categories
                if (tabIndex < count - 1)
                {
                    // The separator is drawn at the bottom edge of every row except the last one.
                    float separatorY = itemTopY + itemH;
                    Function.Call(Hash.DRAW_RECT,
                        PanelX + PanelWidth / 2f, separatorY,
                        PanelWidth, 0.01f,
                        40, 40, 40, 200);
                }
            }
        }

        if (needsScroll)
        {
            float scrollBarX = PanelX + PanelWidth - Spacing;

            Function.Call(Hash.DRAW_RECT,
                scrollBarX + 0.0025f,
                listTop + listHeight / 2f,
                0.005f,
                listHeight,
                40, 40, 40, 255
            );

            // Thumb height based on visible portion
            float scrollThumbHeight = listHeight * (listHeight / contentHeight);
            // The thumb scales with the visible share of the content. Example: content 0.96 in a
            // 0.76 list gives a thumb of about 0.60, which moves over the remaining 0.16 as the
            // offset goes from 0 to 0.2.
            float scrollThumbPosY = listTop + _scrollOffset / contentHeight * (listHeight - scrollThumbHeight);

            Function.Call(Hash.DRAW_RECT,
                scrollBarX + 0.0025f,
                scrollThumbPosY + scrollThumbHeight / 2f,
                0.005f,
                scrollThumbHeight,
                255, 255, 255, 100
            );
        }

        // Header
        Function.Call(Hash.DRAW_RECT,
            PanelX + PanelWidth / 2f,
            PanelY + HeaderHeight / 2f,
            PanelWidth, HeaderHeight,
            68, 68, 68, 255);

        DrawText(title, 0.02f, 0.015f, 0.4f, 255, 255, 255, 255, false);
        DrawSprite(qs.P(), qs.q(), 0.222f, 0.03f, 0.025f, 0.03f, 255, 255, 255, 50);

        float optionHeight = 0.04f;
        float spacing = 0.005f;
        // The three buttons sit 0.01 below the panel, each (0.227 - 0.01) / 3, about 0.0723 wide,
        // with 0.005 gaps.
        float buttonsY = PanelY + panelHeight + 0.01f;
        float optionWidth = (PanelWidth - 2f * spacing) / 3f;

        // PAY button (apply changes and let the barber finish)
        DrawButton(qs.R(), PanelX, buttonsY, optionWidth, optionHeight, mouseX, mouseY,
            () => {
                // Charges the total computed this frame, deep-copies _working into _applied, saves
                // it to the file and the model cache, then starts the finish animation. If no
                // barber exists, PlayBarberFinish returns and the menu stays open even though the
                // payment has been made.
                if (Game.Player.Money >= totalCost)
                {
                    Game.Player.Money -= totalCost;
                    _applied = _working.ToDictionary(kv => kv.Key, kv => new ComponentData
                    {
                        Item = kv.Value.Item,
                        Texture = kv.Value.Texture,
                        DefaultItem = kv.Value.DefaultItem,
                        DefaultTexture = kv.Value.DefaultTexture
                    });
                    SaveAppearance();
                    _savedByModel[_currentModelHash] = CloneComponents(_applied);
                    UI.ShowSubtitle(string.Format(qs.PB(), totalCost), 3000);
                    PlayBarberFinish();
                    return;
                }
                UI.ShowSubtitle(qs.Pb(), 3000);
            });

        // CANCEL button (ask for confirmation)
        DrawButton(qs.r(), PanelX + optionWidth + spacing, buttonsY, optionWidth, optionHeight, mouseX, mouseY,
            () => {
                // Only opens the confirmation panel; the actual revert happens in ConfirmExit.
                _exitPromptOpen = true;
            });

        // UNDO button (discard last change)
        DrawButton(qs.S(), PanelX + 2f * (optionWidth + spacing), buttonsY, optionWidth, optionHeight, mouseX, mouseY,
            () => {
                if (_undoStack.Count > 0)
                {
                    // Pop returns the snapshot taken before the last change. Its values are
                    // applied over the current working set so the ped is updated, and any
                    // snapshots those calls push are dropped again.
                    var previous = _undoStack.Pop();
                    int depth = _undoStack.Count;
                    foreach (var kv in previous)
                    {
                        ApplyComponent(kv.Key, qs.H(), kv.Value.Item);
                        ApplyComponent(kv.Key, qs.h(), kv.Value.Texture);
                    }
                    while (_undoStack.Count > depth)
                        _undoStack.Pop();
                    _working = previous;
                    UI.ShowSubtitle(qs.PC(), 3000);
                    return;
                }
                UI.ShowSubtitle(qs.Pc(), 3000);
            });
    }

    /// <summary>
    /// Draws and hit-tests a button in the same call, so its callback runs during the draw. The
    /// hover test uses strict edges, and onClick may be null.
    /// </summary>
    private void DrawButton(
        string txt,   // The caption text
        float rx,     // X position of button rectangle
        float ry,     // Y position
        float rw,     // Width
        float rh,     // Height
        float mx,     // Current mouse X
        float my,     // Current mouse Y
        System.Action onClick
    )
    {
        // Check if mouse is within this rectangle
        bool hover = (mx > rx && mx < (rx + rw) && my > ry && my < (ry + rh));

        // Draw a little background
        Function.Call(Hash.DRAW_RECT,
            rx + rw / 2f, ry + rh / 2f,
            rw, rh,
            hover ? 120 : 60,
            hover ? 120 : 60,
            hover ? 120 : 60,
            200);

        DrawText(txt, rx + rw / 2f, (ry + 0.005f), 0.35f,
            255, 255, 255, 255, true);

        // If we "click" (left mouse) while hovering => call onClick
        if (hover && Game.IsControlJustPressed(2, GTA.Control.CursorAccept))
        {
            onClick?.Invoke();
        }
    }

    // Draw a sprite from a streamed texture dictionary
    private void DrawSprite(
        string textureDict,
        string textureName,
        float x,
        float y,
        float width,
        float height,
        int r,
        int g,
        int b,
        int a)
    {
        // The dictionary request is repeated each frame until it has loaded. The draw call is
        // issued either way, so the sprite appears once loading completes.
        if (!Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, textureDict))
        {
            Function.Call(Hash.REQUEST_STREAMED_TEXTURE_DICT, textureDict, true);
        }

        Function.Call(Hash.DRAW_SPRITE,
            textureDict,
            textureName,
            x,
            y,
            width,
            height,
            0f, // rotation
            r, g, b, a
        );
    }

    /// <summary>
    /// Strict comparisons, so a cursor exactly on an edge counts as outside.
    /// </summary>
    private bool IsMouseOver(float rectX, float rectY, float rectW, float rectH, float mx, float my)
    {
        return (mx > rectX && mx < (rectX + rectW) &&
                my > rectY && my < (rectY + rectH));
    }

    /// <summary>
    /// Charges a category's price once if either its item or its colour differs from _applied.
    /// Example: changing both the drawable and the colour of one category adds a single 100. Keys
    /// missing from _applied or _prices add nothing.
    /// </summary>
    private int GetTotalCost()
    {
        int total = 0;
        foreach (var kv in _working)
        {
            if (_applied.ContainsKey(kv.Key))
            {
                int price;
                if ((kv.Value.Item != _applied[kv.Key].Item || kv.Value.Texture != _applied[kv.Key].Texture) &&
                    !IsUnchanged(kv.Key, kv.Value.Item, kv.Value.Texture) &&
                    _prices.TryGetValue(kv.Key, out price))
                {
                    total += price;
                }
            }
        }
        return total;
    }

    private bool IsUnchanged(string key, int item, int texture)
    {
        if (_applied[key].Item == item && _applied[key].Texture == texture)
            return true;
        return false;
    }

    // Draw simple text
    private void DrawText(string txt, float x, float y, float scale,
        int r, int g, int b, int a, bool centered = false)
    {
        // Text style natives only apply to the next draw, so every call sets the full style again
        // before drawing.
        Function.Call(Hash.SET_TEXT_FONT, 0);
        Function.Call(Hash.SET_TEXT_SCALE, scale, scale);
        Function.Call(Hash.SET_TEXT_COLOUR, r, g, b, a);
        Function.Call(Hash.SET_TEXT_WRAP, 0f, 1f);
        Function.Call(Hash.SET_TEXT_CENTRE, centered);
        Function.Call(Hash.SET_TEXT_DROPSHADOW, 0, 0, 0, 0, 0);
        Function.Call(Hash.SET_TEXT_OUTLINE);

        // The text goes through a text entry from qs.s() with the caption added as a string
        // component.
        Function.Call(Hash._SET_TEXT_ENTRY, qs.s());
        Function.Call(Hash._ADD_TEXT_COMPONENT_STRING, txt);
        Function.Call(Hash._DRAW_TEXT, x, y);
    }

    // ========================================================================
    //  CHAIR / BARBER
    // ========================================================================
    private void SitDown(BarberShopConfig shop, Chair chair)
    {
        // Blocks inside the tick: it waits for the fade-out, then 1300 ms, then SpawnBarber's
        // model load and its six seconds of slides, and only then opens the menu. Excluded models
        // get a subtitle and no session.
        Ped ped = Game.Player.Character;
        if (IsExcludedModel(Game.Player.Character))
        {
            UI.ShowSubtitle(qs.T(), 3000);
            return;
        }

        // Uses _currentChair, which OnTick assigns before calling this method.
        _currentChair.Busy = true;
        // Pushes the periodic restore back so it cannot fire during the session setup.
        _nextRestoreTime = Game.GameTime + RestoreInterval;

        Function.Call(Hash.TASK_PED_SLIDE_TO_COORD, ped.Handle, chair.ChairCoord.X, chair.ChairCoord.Y, chair.ChairCoord.Z, chair.ChairCoord.W, 1f);
        Function.Call(Hash.DO_SCREEN_FADE_OUT, 1000);
        while (!Function.Call<bool>(Hash.IS_SCREEN_FADED_OUT))
        {
            Script.Wait(0);
        }

        // The ped is placed 0.05 below the seat point and turned to the chair heading while the
        // screen is black.
        ped.Position = new Vector3(chair.ChairCoord.X, chair.ChairCoord.Y, chair.ChairCoord.Z - 0.05f);
        ped.Heading = chair.ChairCoord.W;

        // The scenario is started half a unit behind and below the ped, and the ped is then frozen
        // so it stays seated.
        Vector3 scenarioPos = ped.GetOffsetInWorldCoords(new Vector3(0f, -0.5f, -0.5f));
        Function.Call(Hash.TASK_START_SCENARIO_AT_POSITION, ped.Handle, qs.t(), scenarioPos.X, scenarioPos.Y, scenarioPos.Z, ped.Heading, 0, true, false);
        ped.FreezePosition = true;

        Script.Wait(1300);
        Function.Call(Hash.DO_SCREEN_FADE_IN, 5000);

        SpawnBarber(shop, chair);
        OpenMenu();
        _seated = true;
    }

    /// <summary>
    /// If the model is not loaded within 1000 ms, or the ped cannot be created, no barber is
    /// spawned; the menu still opens and PAY later finds no barber to animate.
    /// </summary>
    private void SpawnBarber(BarberShopConfig shop, Chair chair)
    {
        Model model = new Model(shop.BarberModel);
        model.Request(1000);
        if (!model.IsLoaded)
            return;

        _barber = World.CreatePed(model, new Vector3(shop.BarberSpawnPos.X, shop.BarberSpawnPos.Y, shop.BarberSpawnPos.Z), shop.BarberSpawnPos.W);
        if (_barber == null)
            return;

        _barber.IsInvincible = true;
        _barber.BlockPermanentEvents = true;

        // Two slides with fixed waits, then a hard snap to BarberPos, so the barber ends in place
        // even if the walk has not finished.
        Function.Call(Hash.TASK_PED_SLIDE_TO_COORD, _barber.Handle, chair.Position.X, chair.Position.Y, chair.Position.Z, shop.PedHeadingToChair, 1f);
        Script.Wait(5000);

        Function.Call(Hash.TASK_PED_SLIDE_TO_COORD, _barber.Handle, chair.BarberPos.X, chair.BarberPos.Y, chair.BarberPos.Z, chair.BarberPos.W, 1f);
        Script.Wait(1000);

        _barber.Position = new Vector3(chair.BarberPos.X, chair.BarberPos.Y, chair.BarberPos.Z);
        _barber.Heading = chair.BarberPos.W;
        _barber.FreezePosition = true;
    }

    /// <summary>
    /// Hides the menu but leaves _isEditing and _seated set. The animation dictionary is awaited in
    /// a busy loop, and the session is committed 11500 ms later by OnTick even though the animation
    /// runs for 15000 ms.
    /// </summary>
    private void PlayBarberFinish()
    {
        if (_barber == null || !_barber.Exists())
            return;

        _menuOpen = false;
        _barber.FreezePosition = false;

        Function.Call(Hash.REQUEST_ANIM_DICT, qs.U());
        while (!Function.Call<bool>(Hash.HAS_ANIM_DICT_LOADED, qs.U()))
        {
            Script.Wait(0);
        }

        Function.Call(Hash.TASK_PLAY_ANIM, _barber.Handle, qs.U(), qs.u(), 8f, 8f, 15000, 0, 0f, false, false, false);

        _barberFinishing = true;
        _barberFinishTime = Game.GameTime + 11500;
    }

    /// <summary>
    /// _backup and _working are separate deep copies of _applied, so edits never change the backup
    /// that revert restores.
    /// </summary>
    private void OpenMenu()
    {
        _backup = _applied.ToDictionary(kv => kv.Key, kv => new ComponentData
        {
            Item = kv.Value.Item,
            Texture = kv.Value.Texture,
            DefaultItem = kv.Value.DefaultItem,
            DefaultTexture = kv.Value.DefaultTexture
        });
        _working = _applied.ToDictionary(kv => kv.Key, kv => new ComponentData
        {
            Item = kv.Value.Item,
            Texture = kv.Value.Texture,
            DefaultItem = kv.Value.DefaultItem,
            DefaultTexture = kv.Value.DefaultTexture
        });

        _menuOpen = true;
        _isEditing = true;
        _nextRestoreTime = Game.GameTime + RestoreInterval;

        Ped ped = Game.Player.Character;
        Vector3 pedPos = ped.Position;
        // The angle is taken from the ped heading before it is set to 0. Example: a heading of 230
        // gives a camera angle of 5 degrees.
        _cameraAngle = ped.Heading - 225f;

        _camera = Function.Call<int>(Hash.CREATE_CAM, qs.V(), true);
        Function.Call(Hash.SET_CAM_ACTIVE, _camera, true);
        Function.Call(Hash.RENDER_SCRIPT_CAMS, true, true, 500, true, true);

        ped.Heading = 0f;
        UpdateCamera(pedPos);

        Game.Player.CanControlCharacter = false;
    }

    // Re-position camera around the seated ped
    private void UpdateCamera(Vector3 pedPos)
    {
        float angle = _cameraAngle * 3.1415927f / 180f;
        float cos = (float)Math.Cos(angle);
        float sin = (float)Math.Sin(angle);
        float camX = pedPos.X + 0.75f * cos;
        float camY = pedPos.Y + 0.75f * sin;

        float targetAngle = _cameraAngle - 140f;
        // A single wrap into 0..360; sine and cosine give the same result with or without it.
        if (targetAngle > 360f)
            targetAngle -= 360f;
        else if (targetAngle < 0f)
            targetAngle += 360f;
        targetAngle = targetAngle * 3.1415927f / 180f;

        float targetCos = (float)Math.Cos(targetAngle);
        float targetSin = (float)Math.Sin(targetAngle);
        float targetX = pedPos.X + 0.75f * targetCos;
        float targetY = pedPos.Y + 0.75f * targetSin;

        // Shift sideways
        float sideShift = 0.35f;
        float sideX = -sin;
        float sideY = cos;
        camX += sideX * sideShift;
        camY += sideY * sideShift;
        targetX += sideX * sideShift;
        targetY += sideY * sideShift;

        Function.Call(Hash.SET_CAM_COORD, _camera, camX, camY, pedPos.Z + 0.82f);
        Function.Call(Hash.POINT_CAM_AT_COORD, _camera, targetX, targetY, pedPos.Z + 0.95f);
    }

    // ========================================================================
    //  CLOSE MENU
    // ========================================================================
    private void CloseMenu(bool revert = false)
    {
        // Flags and camera are reset first. With revert set, the backup is applied through
        // ApplyComponent, which now writes _applied because _isEditing is false. Otherwise
        // _working is committed: the new dictionary shares its ComponentData objects with
        // _working, and it is then saved to the file and cached.
        _menuOpen = false;
        _isEditing = false;
        _seated = false;
        _barberFinishing = false;
        _exitPromptOpen = false;

        Function.Call(Hash.RENDER_SCRIPT_CAMS, false, true, 500, true, true);

        if (_camera != 0)
        {
            Function.Call(Hash.DESTROY_CAM, _camera, false);
            _camera = 0;
        }

        Game.Player.CanControlCharacter = true;
        
        // _backup is null until the first OpenMenu, so a revert before any session only releases
        // the player.
        if (revert && _backup != null)
        {
            foreach (var kv in _backup)
            {
                ApplyComponent(kv.Key, qs.H(), kv.Value.Item);
                ApplyComponent(kv.Key, qs.h(), kv.Value.Texture);

                _applied[kv.Key].Item = kv.Value.Item;
                _applied[kv.Key].Texture = kv.Value.Texture;
            }
        }
        else
        {
            _applied = _working.ToDictionary(kv => kv.Key, kv => kv.Value);
            SaveAppearance();
            _savedByModel[_currentModelHash] = CloneComponents(_applied);
        }
        
        // The stack is cleared on every close, so undo never reaches into an earlier session.
        _undoStack.Clear();

        if (_currentChair != null) _currentChair.Busy = false;

        if (_barber != null && _barber.Exists())
        {
            _barber.Delete();
            _barber = null;
        }

        // Clears the seated scenario and unfreezes the player on every close path.
        Game.Player.Character.Task.ClearAll();
        Game.Player.Character.FreezePosition = false;
    }


    /// <summary>
    /// Sets _cameraTarget only when a camera exists and the tag has an offset.
    /// </summary>
    private void FocusCamera(string newTag)
    {
        Vector3 offset;
        if (_cameraOffsets.TryGetValue(newTag, out offset) && _camera != 0)
        {
            Ped player = Game.Player.Character;
            _cameraTarget = player.Position + offset;
        }
    }

    /// <summary>
    /// Dragging across the full screen width turns the camera 200 degrees. Each held move control
    /// turns it 2.5 degrees per frame, and the camera is repositioned every frame.
    /// </summary>
    private void HandleCameraInput()
    {
        Vector3 playerPos = Game.Player.Character.Position;

        // --- Mouse drag rotation ---
        float mouseX = Function.Call<float>(Hash.GET_CONTROL_NORMAL, 2, (int)GTA.Control.CursorX);
        if (Game.IsControlPressed(2, GTA.Control.CursorAccept))
        {
            if (!_isDragging)
            {
                _isDragging = true;
                _lastMouseX = mouseX;
            }
            else
            {
                float dragDifference = (mouseX - _lastMouseX) * 200f;
                _cameraAngle += dragDifference;
                _lastMouseX = mouseX;
            }
        }
        else
        {
            _isDragging = false;
        }

        // --- Rotate camera ---
        if (Game.IsControlPressed(0, GTA.Control.MoveLeftOnly))
            _cameraAngle -= 2.5f;

        if (Game.IsControlPressed(0, GTA.Control.MoveRightOnly))
            _cameraAngle += 2.5f;

        // Zoom In/Out
        float zoomSpeed = 0.1f;
        if (Game.IsControlPressed(0, GTA.Control.PhoneUp))
            _zoom = Math.Max(1f, _zoom - zoomSpeed);
        if (Game.IsControlPressed(0, GTA.Control.PhoneDown))
            _zoom = Math.Min(5f, _zoom + zoomSpeed);

        // Update Camera Position
        UpdateCamera(playerPos);
    }

    // ========================================================================
    //  SAVE / LOAD
    // ========================================================================
    private void SaveAppearance()
    {
        // Reloads the file, writes each category's Item and Texture under its key plus the qs.v()
        // and qs.W() suffixes in a section named by GetModelKey, and saves. Excluded models are
        // skipped, and any exception is swallowed.
        try
        {
            ScriptSettings settings = ScriptSettings.Load(_settingsPath);

            Ped playerPed = Game.Player.Character;
            if (playerPed == null || !playerPed.Exists() || IsExcludedModel(playerPed))
                return;

            string model = GetModelKey(playerPed);
            _currentModelHash = playerPed.Model.Hash;

            foreach (var kv in _applied)
            {
                settings.SetValue(model, kv.Key + qs.v(), kv.Value.Item);
                settings.SetValue(model, kv.Key + qs.W(), kv.Value.Texture);
            }

            settings.Save();
        }
        catch (Exception)
        {
        }
    }
    
    /// <summary>
    /// Every category except the one under qs.b() is read, clamped if it is an overlay, stored in
    /// _applied and applied. The qs.b() values are then sent with waits of 20, 20 and 30 ms, and
    /// the result is cached for the model. Any failure ends the load silently.
    /// </summary>
    private void LoadAppearance()
    {
        try
        {
            ScriptSettings settings = ScriptSettings.Load(_settingsPath);
            Ped playerPed = Game.Player.Character;

            // Ensure the player exists before restoring appearance
            if (playerPed == null || !playerPed.Exists() || IsExcludedModel(playerPed))
                return;

            // Update player model to always match current character
            _currentModelHash = playerPed.Model.Hash;

            // **Restore Hair First**
            string model = GetModelKey(playerPed);
            // Hair is read first, under the keys SaveAppearance writes, and applied directly with
            // its own waits, outside ApplyComponent.
            int hairValue = settings.GetValue(model, qs.b() + qs.v(), _applied[qs.b()].DefaultItem);
            int hairColorValue = settings.GetValue(model, qs.b() + qs.W(), _applied[qs.b()].DefaultTexture);

            // Restore Other Components
            foreach (var key in _applied.Keys.ToList())
            {
                if (key == qs.b()) continue; // Skip hair (handled separately)

                if (_applied.ContainsKey(key))
                {
                    int item = settings.GetValue(model, key + qs.v(), _applied[key].DefaultItem);
                    int texture = settings.GetValue(model, key + qs.W(), _applied[key].DefaultTexture);

                    // Ensure valid values for overlays (-1 is valid = none)
                    if (_componentInfo.ContainsKey(key) && _componentInfo[key].Item1 == qs.c())
                    {
                        // Overlays never go below -1, meaning none, and their colour never goes
                        // below 0, even if the file holds smaller values.
                        if (item < -1) item = -1;
                        if (texture < 0) texture = 0; // Prevent negative texture values
                    }

                    // Apply to dictionaries
                    _applied[key].Item = item;
                    _applied[key].Texture = texture;

                    ApplyComponent(key, qs.H(), item);
                    ApplyComponent(key, qs.h(), texture);
                }
            }

            _applied[qs.b()].Item = hairValue;
            _applied[qs.b()].Texture = hairColorValue;

            try
            {
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, playerPed.Handle, 2, hairValue, 0, 0);
                Script.Wait(20);

                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, playerPed.Handle, 2, hairValue, 0, 0);
                Script.Wait(20);
                Function.Call(Hash._SET_PED_HAIR_COLOR, playerPed.Handle, hairColorValue, 0);
            }
            catch
            {
            }

            Script.Wait(30);
            try
            {
                Function.Call(Hash._SET_PED_HAIR_COLOR, playerPed.Handle, hairColorValue, 0);
            }
            catch
            {
            }

            // Store the correct values for the current character
            _savedByModel[_currentModelHash] = CloneComponents(_applied);
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Returns the name for the five known models. For other models it uses the model's string
    /// form, or a name built from the hash if that string is empty or throws, and qs.x() when the
    /// ped is missing.
    /// </summary>
    private string GetModelKey(Ped ped)
    {
        if (ped == null || !ped.Exists())
            return qs.x();  // fallback

        Model m = ped.Model;
        if (m.Hash == Game.GenerateHash(qs.I()))
            return qs.I();
        if (m.Hash == Game.GenerateHash(qs.i()))
            return qs.i();
        if (m.Hash == Game.GenerateHash(qs.Y()))
            return qs.Y();
        if (m.Hash == Game.GenerateHash(qs.y()))
            return qs.y();
        if (m.Hash == Game.GenerateHash(qs.Z()))
            return qs.Z();

        try
        {
            string name = m.ToString();
            if (!string.IsNullOrEmpty(name))
                return name;
            else
                return string.Format(qs.z(), m.Hash);
        }
        catch
        {
            return string.Format(qs.z(), m.Hash);
        }
    }

    /// <summary>
    /// The same three names as the restricted hashes. For these models no menu opens, nothing is
    /// saved or loaded and no component is applied.
    /// </summary>
    private static readonly HashSet<int> _excludedModels = new HashSet<int>
    {
        new Model(qs.Y()).Hash,
        new Model(qs.y()).Hash,
        new Model(qs.Z()).Hash
    };
    
    private bool IsExcludedModel(Ped playerPed)
    {
        if (playerPed != null && playerPed.Exists())
            return _excludedModels.Contains(playerPed.Model.Hash);
        return false;
    }

    // ========================================================================
    //  INPUT HANDLER
    // ========================================================================
    private void OnKeyDown(object sender, KeyEventArgs e)
    {
    }

    /// <summary>
    /// CloseMenu already clears the prompt flag; setting it here again has no further effect.
    /// </summary>
    private void ConfirmExit()
    {
        CloseMenu(true);
        _exitPromptOpen = false;
    }

    private void CancelExit()
    {
        _exitPromptOpen = false;
    }

    // Quick data struct for tab + items
    private class MenuCategory
    {
        /// <summary>
        /// label is the text drawn on the row, tag is the category key shared by the dictionaries,
        /// and cameraTag is looked up in _cameraOffsets.
        /// </summary>
        public string label;
        public string tag;
        public string cameraTag;
        
        public MenuCategory(string label, string tag, string cameraTag)
        {
            this.label = label;
            this.tag = tag;
            this.cameraTag = cameraTag;
        }
    }
}
