/*
 * Runs a face-editing shop for the player's ped. A blip and a ground marker mark each entry in
 * SurgeryConfig.Stores, and pressing Context within 1.5 units opens a mouse-driven panel with an
 * orbiting camera. Panel edits go to the working copy componentsTemp, each change preceded by a
 * snapshot on undoStack, and ModifyComponent pushes values onto the ped as eye colour, face
 * features, head overlays or head blend. currentComponents holds the committed state and
 * preMenuComponents the state on entry; buying charges the summed category prices and saves
 * per-profile values through ScriptSettings, while cancelling or walking away replays the entry
 * state. OnTick also watches for a new ped handle or model, a respawn and the end of an arrest,
 * and after a short tick countdown reloads the saved values through LoadSkinForCurrentPed.
 */
using System;
using System.IO;
using System.Linq;
using System.Drawing;
using System.Collections.Generic;
using GTA;
using GTA.Math;
using GTA.Native;
using System.Windows.Forms;

/// <summary>
/// A Script subclass, so the game's script host constructs it; all later work is driven from the
/// Tick handler subscribed in the constructor.
/// </summary>
public class SurgeryShop : Script
{
    /// <summary>
    /// Counted in ticks, not seconds. reapplyStage drops by one per OnTick, so the reload after a
    /// respawn runs on the 15th tick after IsDead clears. Handle, model and arrest triggers use 10
    /// instead.
    /// </summary>
    private const int ReapplyDelayAfterRespawn = 15;

    /// <summary>
    /// ScriptSettings.Load reads this path afresh in LoadPriceConfig, LoadSkinForCurrentPed and
    /// SaveComponentPreferences, so each call sees the file as it is at that moment.
    /// </summary>
    private string configPath = pa.qs.EX();
    /// <summary>
    /// Cleared at the end of the first OnTick that gets past every early return while
    /// globalLiveActive is false. That tick performs the one-time load of saved values for a
    /// freemode ped.
    /// </summary>
    private bool initialLoadPending = true;

    /// <summary>
    /// Mutable record for one category. Item and Texture are the current selection. DefaultItem and
    /// DefaultTexture are the fallbacks LoadSkinForCurrentPed uses when the settings file has no
    /// entry. Because it is a reference type, every copy between state dictionaries builds new
    /// instances; a shallow copy would let edits to componentsTemp leak into currentComponents.
    /// </summary>
    public class ComponentData
    {
        public int Item { get; set; }
        public int Texture { get; set; }
        public int DefaultItem { get; set; }
        public int DefaultTexture { get; set; }
    }

    /// <summary>
    /// Key indexes clothingSlots, componentsTemp and categoryPrices. CameraKey indexes
    /// categoryTargets and categoryZoom, so several rows can share one camera framing.
    /// </summary>
    private class MenuCategory
    {
        public string Label;
        public string Key;
        public string CameraKey;

        public MenuCategory(string label, string key, string cameraKey)
        {
            Label = label;
            Key = key;
            CameraKey = cameraKey;
        }
    }

    /// <summary>
    /// Orbit radius in world units between camPointAt and the camera. It is reset from categoryZoom
    /// on entry and on category change, unless the user has scrolled the wheel.
    /// </summary>
    private float cameraDistance = 1.5f;
    /// <summary>
    /// Smoothed look-at point: MoveImmersiveCamera moves it 10% of the way toward camPointAt each
    /// tick, so the camera glides between category targets instead of snapping.
    /// </summary>
    private Vector3 lastLookAt = Vector3.Zero;
    /// <summary>
    /// Unsmoothed target, equal to the ped position plus the category offset from categoryTargets.
    /// </summary>
    private Vector3 camPointAt = Vector3.Zero;

    /// <summary>
    /// Static, so it is shared by every instance and set from other code through SetExternalBlock.
    /// While true, OnTick skips model tracking, everything after the player-exists check, and the
    /// initial load.
    /// </summary>
    private static bool globalLiveActive = false;
    public static void SetExternalBlock(bool blocked) { globalLiveActive = blocked; }

    /// <summary>
    /// Three model hashes computed once when the type initialises. IsPlayerAnimal compares the
    /// ped's model against these, and a match hides the blips and makes OnTick return early.
    /// </summary>
    private static readonly int[] animalHashes = new int[]
    {
        GTA.Game.GenerateHash(pa.qs.Y()),
        GTA.Game.GenerateHash(pa.qs.y()),
        GTA.Game.GenerateHash(pa.qs.Z()),
    };

    // 相机环绕轨道状态变量
    private GTA.Camera myCustomCamera;
    /// <summary>
    /// Orbit angle in degrees around the ped, fed to Sin for X and Cos for Y. It starts at heading
    /// + 180 on entry and is changed by mouse drag and the left/right keys. It is not wrapped,
    /// since Sin and Cos accept any value.
    /// </summary>
    private float arcRotationAngle;
    /// <summary>
    /// Set and cleared together with isMenuOpen. It decides whether ModifyComponent edits
    /// componentsTemp (with undo snapshots) or currentComponents (without).
    /// </summary>
    private bool immersiveMode = false;
    /// <summary>
    /// True while CursorAccept is held. The first held tick only records dragStartX; rotation
    /// starts on the next tick.
    /// </summary>
    private bool isDragging = false;
    private float dragStartX;
    /// <summary>
    /// Once the wheel has been used, UpdateCameraPointAt keeps cameraDistance on a category change
    /// instead of loading that category's default. EnterImmersiveMode clears it again.
    /// </summary>
    private bool isZoomUserAdjusted = false;
    /// <summary>
    /// Suffix of the settings section and a guard in ReapplyAllComponents. Values are applied only
    /// while HeritageHelper.BuildProfileKey for the current ped still equals this key.
    /// </summary>
    private string currentProfileKey = pa.qs.M();

    // 菜单系统变量
    private bool isMenuOpen = false;
    /// <summary>
    /// Index into the single category list. It is kept within 0..Count-1 by the
    /// FrontendUp/FrontendDown clamps and set directly by row clicks.
    /// </summary>
    private int selectedCategoryIndex = 0;
    /// <summary>
    /// Scroll offset in screen-height units, clamped to 0..(total list height − visible height) by
    /// DrawMenu and snapped to whole rows by AdjustScroll.
    /// </summary>
    private float categoryScroll;
    /// <summary>
    /// While true, OnTick draws the confirm dialog over the panel, and PhoneCancel does not reopen
    /// it.
    /// </summary>
    private bool confirmExitOpen = false;

    // 状态保存与撤销记录
    private Dictionary<string, ComponentData> currentComponents = new Dictionary<string, ComponentData>();
    /// <summary>
    /// Working copy used while the panel is open. It is filled from currentComponents on entry and
    /// becomes the committed state on purchase.
    /// </summary>
    private Dictionary<string, ComponentData> componentsTemp = new Dictionary<string, ComponentData>();
    /// <summary>
    /// Holds full deep copies of componentsTemp taken before each panel edit, so an undo restores
    /// every category at once. It is cleared whenever the panel closes.
    /// </summary>
    private Stack<Dictionary<string, ComponentData>> undoStack = new Stack<Dictionary<string, ComponentData>>();
    /// <summary>
    /// Deep copy of currentComponents taken on entry. DrawMenu compares rows against it for the
    /// price tag, and ExitImmersiveMode(true) replays it to revert.
    /// </summary>
    private Dictionary<string, ComponentData> preMenuComponents;

    /// <summary>
    /// Model hash for which ResetHeadBlend last wrote the neutral blend. Further calls for the same
    /// model do nothing, so the reset runs once per model change and does not wipe heritage applied
    /// afterwards. The starting 0 makes the first call write.
    /// </summary>
    private int lastHeadBlendModel = 0;
    /// <summary>
    /// 0 means no ped has been seen yet. OnTick's first pass only records the handle and model
    /// without scheduling a reload.
    /// </summary>
    private int lastPlayerHandle = 0;
    private int lastPlayerModelHash = 0;
    /// <summary>
    /// Edge flag: set when the ped is seen dead and cleared on the first tick it is alive again,
    /// which starts the respawn reload.
    /// </summary>
    private bool wasDead = false;
    private bool wasBeingArrested = false;
    /// <summary>
    /// Countdown in ticks before the pending reapplyMode runs. It fires only on the tick it reaches
    /// 0 with the panel closed.
    /// </summary>
    private int reapplyStage = 0;

    /// <summary>
    /// All reloads saved values through LoadSkinForCurrentPed. Components replays currentComponents
    /// through ReapplyAllComponents without reading the file. None means nothing is pending.
    /// </summary>
    private enum ReapplyMode
    {
        None,
        Components,
        All,
    }
    private ReapplyMode reapplyMode = ReapplyMode.None;

    /// <summary>
    /// Assigned in the constructor, so Instance returns the most recently constructed script.
    /// </summary>
    private static SurgeryShop instance;
    public static SurgeryShop Instance
    {
        get { return instance; }
        private set { instance = value; }
    }

    /// <summary>
    /// Offset from the ped's position to the camera's look-at point, keyed by CameraKey. A key
    /// missing here falls back to a 0.5 lift in EnterImmersiveMode and MoveImmersiveCamera, and
    /// UpdateCameraPointAt leaves the camera unchanged.
    /// </summary>
    private Dictionary<string, Vector3> categoryTargets = new Dictionary<string, Vector3>()
    {
        { pa.qs.B(), new Vector3(0.0f, 0.0f, 0.65f) },
        { pa.qs.fp(), new Vector3(0.0f, 0.0f, 0.65f) },
        { pa.qs.fQ(), new Vector3(0.0f, 0.0f, 0.65f) },
        { pa.qs.fq(), new Vector3(0.0f, 0.0f, 0.65f) },
        { pa.qs.fR(), new Vector3(0.0f, 0.0f, 0.65f) },
        { pa.qs.fr(), new Vector3(0.0f, 0.0f, 0.65f) },
        { pa.qs.fS(), new Vector3(0.0f, 0.0f, 0.65f) },
        { pa.qs.dH(), new Vector3(0.0f, 0.0f, 0.65f) },
        { pa.qs.fs(), new Vector3(0.0f, 0.0f, 0.65f) },
    };
    /// <summary>
    /// Base orbit distance per CameraKey, with 1.5 used for missing keys. Wheel zoom is limited to
    /// half to double this base; a base of 1.5 allows 0.75 to 3.0.
    /// </summary>
    private Dictionary<string, float> categoryZoom = new Dictionary<string, float>()
    {
        { pa.qs.B(), 1.0f },
        { pa.qs.fp(), 1.0f },
        { pa.qs.fQ(), 1.0f },
        { pa.qs.fq(), 1.0f },
        { pa.qs.fR(), 1.5f },
        { pa.qs.fr(), 1.2f },
        { pa.qs.fS(), 1.5f },
        { pa.qs.dH(), 1.5f },
        { pa.qs.fs(), 1.5f }
    };
    /// <summary>
    /// Filled by LoadPriceConfig with one price per clothingSlots key. GetTotalCost and the row
    /// price tags read it.
    /// </summary>
    private readonly Dictionary<string, int> categoryPrices = new Dictionary<string, int>();

    // 分类项定义 (Key: 内部标识符, Value: (部件类型, 槽位索引))
    private Dictionary<string, Tuple<string, int>> clothingSlots = new Dictionary<string, Tuple<string, int>>()
    {
        { pa.qs.fT(), Tuple.Create<string, int>(pa.qs.fT(), 0) },
        { pa.qs.ft(), Tuple.Create<string, int>(pa.qs.c(), 9) },
        { pa.qs.FD(), Tuple.Create<string, int>(pa.qs.fU(), 0) },
        { pa.qs.Fd(), Tuple.Create<string, int>(pa.qs.fU(), 1) },
        { pa.qs.FE(), Tuple.Create<string, int>(pa.qs.fU(), 2) },
        { pa.qs.Fe(), Tuple.Create<string, int>(pa.qs.fU(), 3) },
        { pa.qs.FF(), Tuple.Create<string, int>(pa.qs.fU(), 4) },
        { pa.qs.Ff(), Tuple.Create<string, int>(pa.qs.fU(), 5) },
        { pa.qs.FH(), Tuple.Create<string, int>(pa.qs.fU(), 8) },
        { pa.qs.Fh(), Tuple.Create<string, int>(pa.qs.fU(), 9) },
        { pa.qs.FI(), Tuple.Create<string, int>(pa.qs.fU(), 10) },
        { pa.qs.Fi(), Tuple.Create<string, int>(pa.qs.fU(), 11) },
        { pa.qs.FJ(), Tuple.Create<string, int>(pa.qs.fU(), 12) },
        { pa.qs.Fj(), Tuple.Create<string, int>(pa.qs.fU(), 13) },
        { pa.qs.FK(), Tuple.Create<string, int>(pa.qs.fU(), 14) },
        { pa.qs.FG(), Tuple.Create<string, int>(pa.qs.fU(), 6) },
        { pa.qs.Fg(), Tuple.Create<string, int>(pa.qs.fU(), 7) },
        { pa.qs.Fk(), Tuple.Create<string, int>(pa.qs.fU(), 15) },
        { pa.qs.FL(), Tuple.Create<string, int>(pa.qs.fU(), 16) },
        { pa.qs.Fl(), Tuple.Create<string, int>(pa.qs.fU(), 17) },
        { pa.qs.FM(), Tuple.Create<string, int>(pa.qs.fU(), 18) },
        { pa.qs.Fm(), Tuple.Create<string, int>(pa.qs.fU(), 19) },
        { pa.qs.fu(), Tuple.Create<string, int>(pa.qs.fV(), 0) },
        { pa.qs.fv(), Tuple.Create<string, int>(pa.qs.fV(), 1) },
        { pa.qs.fW(), Tuple.Create<string, int>(pa.qs.fV(), 2) },
        { pa.qs.fw(), Tuple.Create<string, int>(pa.qs.fV(), 3) },
    };

    /// <summary>
    /// Blips created once in the constructor. OnTick sets their alpha each tick instead of removing
    /// them.
    /// </summary>
    private List<GTA.Blip> storeBlips = new List<GTA.Blip>();

    /// <summary>
    /// A single list under one key. Its order is the row order on screen and the meaning of
    /// selectedCategoryIndex. Each entry's Key must also exist in clothingSlots and componentsTemp,
    /// or DrawMenu skips the row's controls.
    /// </summary>
    private Dictionary<string, List<MenuCategory>> menuCategories = new Dictionary<string, List<MenuCategory>>()
    {
        {
            pa.qs.fX(), new List<MenuCategory>()
            {
                new MenuCategory(pa.qs.fx(), pa.qs.fu(), pa.qs.B()),
                new MenuCategory(pa.qs.fY(), pa.qs.fv(), pa.qs.B()),
                new MenuCategory(pa.qs.cw(), pa.qs.fW(), pa.qs.B()),
                new MenuCategory(pa.qs.cx(), pa.qs.fw(), pa.qs.B()),
                new MenuCategory(pa.qs.EM(), pa.qs.fT(), pa.qs.fp()),
                new MenuCategory(pa.qs.fy(), pa.qs.ft(), pa.qs.B()),
                new MenuCategory(pa.qs.cZ(), pa.qs.FD(), pa.qs.fq()),
                new MenuCategory(pa.qs.fZ(), pa.qs.Fd(), pa.qs.fq()),
                new MenuCategory(pa.qs.fz(), pa.qs.FE(), pa.qs.fq()),
                new MenuCategory(pa.qs.GA(), pa.qs.Fe(), pa.qs.fq()),
                new MenuCategory(pa.qs.Ga(), pa.qs.FF(), pa.qs.fq()),
                new MenuCategory(pa.qs.GB(), pa.qs.Ff(), pa.qs.fq()),
                new MenuCategory(pa.qs.Gb(), pa.qs.FG(), pa.qs.fQ()),
                new MenuCategory(pa.qs.GC(), pa.qs.Fg(), pa.qs.fQ()),
                new MenuCategory(pa.qs.Gc(), pa.qs.FH(), pa.qs.fR()),
                new MenuCategory(pa.qs.GD(), pa.qs.Fh(), pa.qs.fR()),
                new MenuCategory(pa.qs.Dd(), pa.qs.FI(), pa.qs.fR()),
                new MenuCategory(pa.qs.De(), pa.qs.Fi(), pa.qs.fp()),
                new MenuCategory(pa.qs.DF(), pa.qs.FJ(), pa.qs.fr()),
                new MenuCategory(pa.qs.Gd(), pa.qs.Fj(), pa.qs.fS()),
                new MenuCategory(pa.qs.GE(), pa.qs.FK(), pa.qs.fS()),
                new MenuCategory(pa.qs.Dg(), pa.qs.Fk(), pa.qs.dH()),
                new MenuCategory(pa.qs.Ge(), pa.qs.FL(), pa.qs.dH()),
                new MenuCategory(pa.qs.Dh(), pa.qs.Fl(), pa.qs.dH()),
                new MenuCategory(pa.qs.GF(), pa.qs.FM(), pa.qs.dH()),
                new MenuCategory(pa.qs.Di(), pa.qs.Fm(), pa.qs.fs()),
            }
        }
    };

    /// <summary>
    /// Returns false for a null or despawned ped, so callers treat a missing ped as not an animal.
    /// </summary>
    private bool IsPlayerAnimal(Ped playerChar)
    {
        if (playerChar == null || !playerChar.Exists()) return false;
        int modelHash = playerChar.Model.Hash;
        return modelHash == animalHashes[0] || modelHash == animalHashes[1] || modelHash == animalHashes[2];
    }

    /// <summary>
    /// Hooks the handlers and builds the default state and prices before any tick can use them.
    /// Blips are created here once for the whole session.
    /// </summary>
    public SurgeryShop()
    {
        instance = this;

        Tick += OnTick;
        KeyDown += OnKeyDown;

        InitializeComponents();
        LoadPriceConfig();
        InitializeStoreBlips();

        lastPlayerModelHash = 0;
    }

    /// <summary>
    /// Reads one price per clothingSlots key from the A() section of the settings file, falling
    /// back to 100 when an entry is missing. With no file at all, every category costs 100.
    /// </summary>
    private void LoadPriceConfig()
    {
        ScriptSettings config = ScriptSettings.Load(configPath);
        foreach (string key in clothingSlots.Keys)
        {
            int defaultPrice = 100;
            int price = config.GetValue<int>(pa.qs.A(), key, defaultPrice);
            categoryPrices[key] = price;
        }
    }

    /// <summary>
    /// Seeds every category with defaults that also become DefaultItem/DefaultTexture. ft starts at
    /// -1, which ModifyComponent turns into overlay value 255. fW and fw start at 5, which
    /// ApplyHeritage turns into a 0.5 mix.
    /// </summary>
    private void InitializeComponents()
    {
        currentComponents[pa.qs.fT()] = new ComponentData { Item = 0, Texture = 0, DefaultItem = 0, DefaultTexture = 0 };
        currentComponents[pa.qs.ft()] = new ComponentData { Item = -1, Texture = 0, DefaultItem = -1, DefaultTexture = 0 };
        currentComponents[pa.qs.FD()] = new ComponentData { Item = 0, Texture = 0, DefaultItem = 0, DefaultTexture = 0 };
        currentComponents[pa.qs.Fd()] = new ComponentData { Item = 0, Texture = 0, DefaultItem = 0, DefaultTexture = 0 };
        currentComponents[pa.qs.FE()] = new ComponentData { Item = 0, Texture = 0, DefaultItem = 0, DefaultTexture = 0 };
        currentComponents[pa.qs.Fe()] = new ComponentData { Item = 0, Texture = 0, DefaultItem = 0, DefaultTexture = 0 };
        currentComponents[pa.qs.FF()] = new ComponentData { Item = 0, Texture = 0, DefaultItem = 0, DefaultTexture = 0 };
        currentComponents[pa.qs.Ff()] = new ComponentData { Item = 0, Texture = 0, DefaultItem = 0, DefaultTexture = 0 };
        currentComponents[pa.qs.FH()] = new ComponentData { Item = 0, Texture = 0, DefaultItem = 0, DefaultTexture = 0 };
        currentComponents[pa.qs.Fh()] = new ComponentData { Item = 0, Texture = 0, DefaultItem = 0, DefaultTexture = 0 };
        currentComponents[pa.qs.FI()] = new ComponentData { Item = 0, Texture = 0, DefaultItem = 0, DefaultTexture = 0 };
        currentComponents[pa.qs.Fi()] = new ComponentData { Item = 0, Texture = 0, DefaultItem = 0, DefaultTexture = 0 };
        currentComponents[pa.qs.FJ()] = new ComponentData { Item = 0, Texture = 0, DefaultItem = 0, DefaultTexture = 0 };
        currentComponents[pa.qs.Fj()] = new ComponentData { Item = 0, Texture = 0, DefaultItem = 0, DefaultTexture = 0 };
        currentComponents[pa.qs.FG()] = new ComponentData { Item = 0, Texture = 0, DefaultItem = 0, DefaultTexture = 0 };
        currentComponents[pa.qs.Fg()] = new ComponentData { Item = 0, Texture = 0, DefaultItem = 0, DefaultTexture = 0 };
        currentComponents[pa.qs.FK()] = new ComponentData { Item = 0, Texture = 0, DefaultItem = 0, DefaultTexture = 0 };
        currentComponents[pa.qs.Fk()] = new ComponentData { Item = 0, Texture = 0, DefaultItem = 0, DefaultTexture = 0 };
        currentComponents[pa.qs.FL()] = new ComponentData { Item = 0, Texture = 0, DefaultItem = 0, DefaultTexture = 0 };
        currentComponents[pa.qs.Fl()] = new ComponentData { Item = 0, Texture = 0, DefaultItem = 0, DefaultTexture = 0 };
        currentComponents[pa.qs.FM()] = new ComponentData { Item = 0, Texture = 0, DefaultItem = 0, DefaultTexture = 0 };
        currentComponents[pa.qs.Fm()] = new ComponentData { Item = 0, Texture = 0, DefaultItem = 0, DefaultTexture = 0 };
        currentComponents[pa.qs.fu()] = new ComponentData { Item = 0, Texture = 0, DefaultItem = 0, DefaultTexture = 0 };
        currentComponents[pa.qs.fv()] = new ComponentData { Item = 0, Texture = 0, DefaultItem = 0, DefaultTexture = 0 };
        currentComponents[pa.qs.fW()] = new ComponentData { Item = 5, Texture = 0, DefaultItem = 5, DefaultTexture = 0 };
        currentComponents[pa.qs.fw()] = new ComponentData { Item = 5, Texture = 0, DefaultItem = 5, DefaultTexture = 0 };
    }

    /// <summary>
    /// One short-range blip per configured store, all sharing the same sprite, scale and label.
    /// </summary>
    private void InitializeStoreBlips()
    {
        foreach (var store in SurgeryConfig.Stores)
        {
            var blip = World.CreateBlip(store.Coords);
            blip.IsShortRange = true;
            blip.Sprite = BlipSprite.ComedyClub;
            blip.Scale = 0.7f;
            blip.Name = pa.qs.Gf();
            storeBlips.Add(blip);
        }
    }

    /// <summary>
    /// Central write path. It stores Item or Texture (chosen by type) in the active state, then
    /// pushes the category's full value to the ped according to its component kind from
    /// clothingSlots. Replay loops in ReapplyAllComponents, UndoLastChange and ExitImmersiveMode
    /// reuse it.
    /// </summary>
    private void ModifyComponent(string categoryKey, string type, int targetIndex)
    {
        // Keys not in clothingSlots are ignored before anything is stored or pushed.
        if (!clothingSlots.ContainsKey(categoryKey)) return;
        // Outside the panel this edits currentComponents directly, with no undo snapshot.
        var state = immersiveMode ? componentsTemp : currentComponents;
        if (state == null || !state.ContainsKey(categoryKey)) return;

        // In the menu a request that matches the stored value returns before anything is pushed,
        // so clicking an arrow that cannot change the value never adds an empty undo step.
        if (immersiveMode && type == pa.qs.H() && state[categoryKey].Item == targetIndex) return;
        if (immersiveMode && type == pa.qs.h() && state[categoryKey].Texture == targetIndex) return;

        if (immersiveMode)
        {
            // The snapshot is a deep copy of componentsTemp taken before the write, so popping it
            // restores the value seen just before this change.
            undoStack.Push(componentsTemp.ToDictionary(k => k.Key, v => new ComponentData { Item = v.Value.Item, Texture = v.Value.Texture, DefaultItem = v.Value.DefaultItem, DefaultTexture = v.Value.DefaultTexture }));
        }

        // A type matching neither H() nor h() stores nothing but still reapplies the current
        // values below.
        if (type == pa.qs.H()) state[categoryKey].Item = targetIndex;
        else if (type == pa.qs.h()) state[categoryKey].Texture = targetIndex;

        if (!IsCategoryEnabled(categoryKey)) return;

        var mapping = clothingSlots[categoryKey];
        string component = mapping.Item1;
        int slotIndex = mapping.Item2;
        // The new value stays stored even when the ped is missing; only the in-game change is
        // skipped.
        Ped playerPed = GTA.Game.Player.Character;
        if (playerPed == null || !playerPed.Exists()) return;
        int handle = playerPed.Handle;

        int itemIdx = state[categoryKey].Item;
        int texIdx = state[categoryKey].Texture;

        // Runs before every in-game write but only acts once per model, through
        // lastHeadBlendModel.
        ResetHeadBlend(playerPed);

        // Item is passed straight through as the colour index; DrawMenu limits it to 0..31.
        if (component == pa.qs.fT())
        {
            // SET_PED_EYE_COLOR
            Function.Call((Hash)0x50B56988B170AFDF, handle, itemIdx);
            Function.Call((Hash)0x50B56988B170AFDF, handle, itemIdx);
            return;
        }

        if (component == pa.qs.fU())
        {
            // Item is stored in tenths. DrawMenu's range -10..10 maps to -1.0..1.0, so item 7
            // becomes 0.7.
            float scale = itemIdx / 10f;
            // SET_PED_FACE_FEATURE
            Function.Call((Hash)0x71A5C1DBA060049E, handle, slotIndex, scale);
            return;
        }

        if (component == pa.qs.c())
        {
            // Only the ft category uses Texture as opacity in tenths: texture 4 gives 0.4, clamped
            // to 0..1. Other overlays are drawn at full opacity.
            float opacity = (categoryKey == pa.qs.ft()) ? Math.Max(0f, Math.Min(1f, texIdx / 10f)) : 1f;
            int val = (itemIdx >= 0) ? itemIdx : 255; // -1 转 255 关闭
            Function.Call(Hash.SET_PED_HEAD_OVERLAY, handle, slotIndex, val, opacity);
            Function.Call(Hash.SET_PED_HEAD_OVERLAY, handle, slotIndex, val, opacity);
            return;
        }

        if (component == pa.qs.fV())
        {
            var catData = state[categoryKey];
            // fu and fv are clamped to 0..45 and the mix categories to 0..10. The clamped value is
            // written back into state, so the stored value matches what is applied.
            if (categoryKey == pa.qs.fu() || categoryKey == pa.qs.fv())
                catData.Item = Math.Max(0, Math.Min(45, catData.Item));
            else
                catData.Item = Math.Max(0, Math.Min(10, catData.Item));
            state[categoryKey] = catData;
            // Heritage is applied from all four heritage entries of state at once, not only from
            // the category just edited.
            ApplyHeritage(state);
        }
    }

    private bool IsCategoryEnabled(string categoryKey)
    {
        return true;
    }

    /// <summary>
    /// Builds the head blend from the four heritage entries, using 0, 0, 5 and 5 when an entry is
    /// missing. Mixes are stored in tenths, so 3 becomes 0.3, clamped to 0..1. The same shape and
    /// skin index go to both parent slots, with the third parent and third mix at 0. It returns for
    /// animals and for any model other than the two listed.
    /// </summary>
    private void ApplyHeritage(Dictionary<string, ComponentData> stateDict)
    {
        Ped playerPed = GTA.Game.Player.Character;
        if (playerPed == null || !playerPed.Exists()) return;
        if (IsPlayerAnimal(playerPed)) return;

        int modelHash = playerPed.Model.Hash;
        if (modelHash != new Model(pa.qs.I()).Hash && modelHash != new Model(pa.qs.i()).Hash) return;

        ComponentData data;
        int shapeIndex = stateDict.TryGetValue(pa.qs.fu(), out data) ? data.Item : 0;
        int skinIndex = stateDict.TryGetValue(pa.qs.fv(), out data) ? data.Item : 0;
        int shapeMixItem = stateDict.TryGetValue(pa.qs.fW(), out data) ? data.Item : 5;
        int skinMixItem = stateDict.TryGetValue(pa.qs.fw(), out data) ? data.Item : 5;

        float shapeMix = shapeMixItem / 10f;
        float skinMix = skinMixItem / 10f;

        shapeMix = Math.Max(0f, Math.Min(1f, shapeMix));
        skinMix = Math.Max(0f, Math.Min(1f, skinMix));

        Function.Call(Hash.SET_PED_HEAD_BLEND_DATA, playerPed.Handle,
            shapeIndex, skinIndex, 0,
            shapeIndex, skinIndex, 0,
            shapeMix, skinMix, 0.0f, true);
    }

    /// <summary>
    /// Replays every stored Item and Texture onto the ped. It stops unless the ped is freemode and
    /// its profile key still matches currentProfileKey.
    /// </summary>
    private void ReapplyAllComponents(Dictionary<string, ComponentData> stateDict)
    {
        Ped playerPed = GTA.Game.Player.Character;
        if (playerPed == null || !playerPed.Exists()) return;
        if (!PedModelHelper.IsFreemode(playerPed)) return;
        if (HeritageHelper.BuildProfileKey(playerPed) != currentProfileKey) return;

        // ModifyComponent writes entries back into the active state while this loop runs, so the
        // loop walks a copied list instead of the live dictionary.
        foreach (var kvp in stateDict.ToList())
        {
            ModifyComponent(kvp.Key, pa.qs.H(), kvp.Value.Item);
            ModifyComponent(kvp.Key, pa.qs.h(), kvp.Value.Texture);
        }
    }

    /// <summary>
    /// Writes a neutral blend (indices 0, mixes 0.5) once per model hash, giving later overlay and
    /// heritage calls a known base.
    /// </summary>
    private void ResetHeadBlend(Ped playerPed)
    {
        if (playerPed == null || !playerPed.Exists()) return;
        if (IsPlayerAnimal(playerPed)) return;

        int modelHash = playerPed.Model.Hash;
        if (lastHeadBlendModel == modelHash) return;

        Function.Call(Hash.SET_PED_HEAD_BLEND_DATA, playerPed.Handle, 0, 0, 0, 0, 0, 0, 0.5f, 0.5f, 0.0f, true);
        lastHeadBlendModel = modelHash;
    }

    /// <summary>
    /// Seeds lastPlayerModelHash only while it is still 0, so TrackPlayerModelChange has something
    /// to compare against.
    /// </summary>
    private void InitTrackedModelHash()
    {
        Ped playerPed = GTA.Game.Player.Character;
        if (playerPed == null || !playerPed.Exists()) return;

        if (lastPlayerModelHash == 0) lastPlayerModelHash = playerPed.Model.Hash;
    }

    /// <summary>
    /// Per-tick driver. In order, it handles blip visibility, early exits, model, handle, death and
    /// arrest detection, the countdown reload, store proximity, panel input and drawing, the
    /// camera, and the one-time initial load. Any exception is shown as a notification, and the
    /// next tick starts over.
    /// </summary>
    private void OnTick(object sender, EventArgs e)
    {
        try
        {
            Ped playerChar = GTA.Game.Player.Character;
            bool isAnimal = IsPlayerAnimal(playerChar);
            // Alpha is set every tick, so blips reappear as soon as the ped stops being an animal
            // model.
            foreach (var blip in storeBlips)
            {
                int alpha = isAnimal ? 0 : 255;
                Function.Call(Hash.SET_BLIP_ALPHA, blip.Handle, alpha);
            }
            // As an animal nothing else runs, including panel input, so an open panel is not
            // redrawn while the model matches.
            if (isAnimal) return;

            if (Game.MissionFlag) return;
            InitTrackedModelHash();
            // While the panel is open, model changes are left to the handle/model check below
            // instead.
            if (!globalLiveActive && !immersiveMode) TrackPlayerModelChange();
            if (playerChar == null || !playerChar.Exists()) return;

            if (globalLiveActive)
                return;

            // Reapplies heritage from the working copy every tick while the panel is open, so the
            // preview holds even if something else changes the blend.
            if (isMenuOpen && immersiveMode && componentsTemp.Count > 0 && !IsPlayerAnimal(GTA.Game.Player.Character))
                ApplyHeritage(componentsTemp);

            // First ped seen: it records identity and profile key without scheduling a reload.
            if (lastPlayerHandle == 0)
            {
                lastPlayerHandle = playerChar.Handle;
                lastPlayerModelHash = playerChar.Model.Hash;
                currentProfileKey = HeritageHelper.BuildProfileKey(playerChar);
            }
            else if (playerChar.Handle != lastPlayerHandle || playerChar.Model.Hash != lastPlayerModelHash)
            {
                // Because TrackPlayerModelChange has already updated lastPlayerModelHash earlier
                // in this tick when the panel is closed, this branch catches a model change only
                // while the panel is open. A new handle with the same model is caught here either
                // way. It schedules a full reload in 10 ticks.
                ResetHeadBlend(playerChar);
                reapplyStage = 10;
                reapplyMode = ReapplyMode.All;
                lastPlayerHandle = playerChar.Handle;
                lastPlayerModelHash = playerChar.Model.Hash;
                currentProfileKey = HeritageHelper.BuildProfileKey(playerChar);
            }

            // 检测死亡复活
            bool isDead = playerChar.IsDead;
            // The reload waits for the transition back to alive, not the moment of death, so it
            // targets the respawned ped.
            if (!wasDead && isDead) wasDead = true;
            if (wasDead && !isDead)
            {
                ResetHeadBlend(playerChar);
                reapplyStage = ReapplyDelayAfterRespawn;
                reapplyMode = ReapplyMode.All;
                wasDead = false;
            }

            // Same edge pattern as death: the reload is scheduled when IS_PLAYER_BEING_ARRESTED
            // goes from true back to false.
            bool isBeingArrested = Function.Call<bool>(Hash.IS_PLAYER_BEING_ARRESTED, GTA.Game.Player, false);
            if (!wasBeingArrested && isBeingArrested) wasBeingArrested = true;
            if (wasBeingArrested && !isBeingArrested)
            {
                ResetHeadBlend(playerChar);
                reapplyStage = 10;
                reapplyMode = ReapplyMode.All;
                wasBeingArrested = false;
            }

            // If the panel is open on the tick the count reaches 0, nothing runs, and reapplyMode
            // is cleared only when a reload does run.
            if (reapplyStage > 0)
            {
                reapplyStage--;
                if (reapplyStage == 0 && !isMenuOpen && !immersiveMode)
                {
                    if (reapplyMode == ReapplyMode.All)
                    {
                        // The All mode reloads from the settings file, so unsaved edits made
                        // outside the panel are replaced by saved ones.
                        if (PedModelHelper.IsFreemode(GTA.Game.Player.Character))
                            LoadSkinForCurrentPed();
                    }
                    else if (reapplyMode == ReapplyMode.Components)
                    {
                        ReapplyAllComponents(currentComponents);
                    }
                    reapplyMode = ReapplyMode.None;
                }
            }

            Vector3 pedPos = playerChar.Position;

            bool nearStore = false;
            foreach (var store in SurgeryConfig.Stores)
            {
                float dist = pedPos.DistanceTo(store.Coords);
                // The marker is drawn within 35 units of any store, 0.95 below its coordinates so
                // it sits on the ground.
                if (!isAnimal && dist < 35.0f)
                {
                    World.DrawMarker(MarkerType.VerticalCylinder,
                        new Vector3(store.Coords.X, store.Coords.Y, store.Coords.Z - 0.95f),
                        Vector3.Zero, Vector3.Zero,
                        new Vector3(3.0f, 3.0f, 1.0f),
                        Color.FromArgb(50, 255, 255, 255));
                }
                // nearStore becomes true if the ped is within 1.5 of any store, so the panel stays
                // open at whichever store is nearest.
                if (dist < 1.5f)
                {
                    nearStore = true;
                    if (!isMenuOpen)
                    {
                        UI.ShowHelpMessage(pa.qs.GG());
                        if (Game.IsControlJustPressed(0, GTA.Control.Context))
                        {
                            EnterImmersiveMode();
                        }
                    }
                }
            }

            // 离开店铺时自动关闭面板并还原
            if (isMenuOpen && !nearStore)
            {
                ExitImmersiveMode(true);
            }

            if (isMenuOpen)
            {
                // Disables every control this frame and then re-enables only look, cursor click
                // and wheel, strafe keys and menu up/down, so the panel's input does not move the
                // ped.
                Function.Call(Hash.HIDE_HUD_AND_RADAR_THIS_FRAME);
                Function.Call(Hash.DISABLE_ALL_CONTROL_ACTIONS, 0);
                Game.EnableControlThisFrame(0, GTA.Control.LookLeftRight);
                Game.EnableControlThisFrame(0, GTA.Control.LookUpDown);
                Game.EnableControlThisFrame(2, GTA.Control.CursorAccept);
                Game.EnableControlThisFrame(2, GTA.Control.CursorScrollUp);
                Game.EnableControlThisFrame(2, GTA.Control.CursorScrollDown);
                Game.EnableControlThisFrame(0, GTA.Control.MoveLeftOnly);
                Game.EnableControlThisFrame(0, GTA.Control.MoveRightOnly);

                // SHOW_CURSOR_THIS_FRAME
                Function.Call((Hash)0xAAE7CE1D63167423);
                // SET_INPUT_EXCLUSIVE
                Function.Call((Hash)0xEDE476E5EE29EDB1, 2, 239);
                Function.Call((Hash)0xEDE476E5EE29EDB1, 2, 240);
                Function.Call((Hash)0xEDE476E5EE29EDB1, 2, 241);
                Function.Call((Hash)0xEDE476E5EE29EDB1, 2, 242);
                Function.Call((Hash)0xEDE476E5EE29EDB1, 2, 237);

                // Cursor position in normalised screen units, the same space DRAW_RECT and the hit
                // tests use. It is read once and passed to every control drawn this tick.
                float mouseX = Function.Call<float>(Hash.GET_CONTROL_NORMAL, 2, (int)GTA.Control.CursorX);
                float mouseY = Function.Call<float>(Hash.GET_CONTROL_NORMAL, 2, (int)GTA.Control.CursorY);

                Game.EnableControlThisFrame(0, GTA.Control.FrontendUp);
                Game.EnableControlThisFrame(0, GTA.Control.FrontendDown);

                var cats = menuCategories[pa.qs.fX()];
                int total = cats.Count;

                // Arrow keys act on release and are clamped at both ends. Scrolling and camera
                // retargeting follow each move.
                if (Game.IsControlJustReleased(0, GTA.Control.FrontendUp))
                {
                    selectedCategoryIndex = Math.Max(0, selectedCategoryIndex - 1);
                    AdjustScroll();
                    UpdateCameraPointAt(cats[selectedCategoryIndex].CameraKey);
                }
                if (Game.IsControlJustReleased(0, GTA.Control.FrontendDown))
                {
                    selectedCategoryIndex = Math.Min(total - 1, selectedCategoryIndex + 1);
                    AdjustScroll();
                    UpdateCameraPointAt(cats[selectedCategoryIndex].CameraKey);
                }

                // Computed before drawing, and the same value is captured by the Buy button, so
                // the amount charged equals the amount shown this frame.
                int totalCost = GetTotalCost();
                DrawMenu(mouseX, mouseY, totalCost);

                if (Game.IsControlJustPressed(0, GTA.Control.PhoneCancel) && !confirmExitOpen)
                {
                    confirmExitOpen = true;
                }

                // Drawn after DrawMenu, so it sits on top. DRAW_RECT takes a centre point, hence
                // the half-width and half-height offsets. Confirm reverts and closes; the other
                // button only hides the dialog.
                if (confirmExitOpen)
                {
                    float dialogX = 0.24700001f;
                    float dialogY = 0.01f;
                    float dialogW = 0.2f;
                    float dialogH = 0.1f;
                    Function.Call(Hash.DRAW_RECT, dialogX + dialogW / 2f, dialogY + dialogH / 2f, dialogW, dialogH, 0, 0, 0, 220);
                    DisplayMenuText(pa.qs.j(), dialogX + dialogW / 2f, dialogY + 0.01f, 0.35f, 255, 255, 255, 255, true);
                    DrawClickable(pa.qs.K(), dialogX, dialogY + 0.05f, dialogW / 2f - 0.005f, 0.04f, mouseX, mouseY, ConfirmCancel);
                    DrawClickable(pa.qs.k(), dialogX + dialogW / 2f + 0.005f, dialogY + 0.05f, dialogW / 2f - 0.005f, 0.04f, mouseX, mouseY, DismissCancelPrompt);
                }
            }

            if (immersiveMode)
            {
                MoveImmersiveCamera();
            }

            // The one-time load waits until a tick reaches this point, so it is delayed while the
            // ped is an animal, a mission is flagged, or no ped exists.
            if (initialLoadPending && !globalLiveActive)
            {
                ResetHeadBlend(GTA.Game.Player.Character);
                if (PedModelHelper.IsFreemode(GTA.Game.Player.Character))
                    LoadSkinForCurrentPed();
                initialLoadPending = false;
            }
        }
        catch (Exception ex)
        {
            // The message appended is the exception's own, shown in-game; the tick that failed is
            // abandoned.
            UI.Notify(pa.qs.Gg() + ex.Message);
        }
    }

    /// <summary>
    /// On a model change outside the panel it reloads saved values at once and reapplies heritage,
    /// then records the new model so the change is handled only once.
    /// </summary>
    private void TrackPlayerModelChange()
    {
        Ped playerPed = GTA.Game.Player.Character;
        if (playerPed == null || !playerPed.Exists()) return;

        int currentModel = playerPed.Model.Hash;
        if (lastPlayerModelHash == 0)
        {
            lastPlayerModelHash = currentModel;
            return;
        }
        if (currentModel != lastPlayerModelHash)
        {
            LoadSkinForCurrentPed();
            if (!IsPlayerAnimal(playerPed)) ApplyHeritage(currentComponents);
            lastPlayerModelHash = currentModel;
        }
    }

    /// <summary>
    /// Moves categoryScroll just enough to bring the selected row into view, clamps it, then rounds
    /// down to a whole row. With 26 rows of 0.12 and 0.84 visible, the largest scroll is 3.12 −
    /// 0.84 = 2.28, which is 19 rows.
    /// </summary>
    private void AdjustScroll()
    {
        float itemH = 0.12f;
        float totalH = menuCategories[pa.qs.fX()].Count * itemH;
        float visibleH = GetMenuHeight() - 0.04f;
        float itemTop = selectedCategoryIndex * itemH;
        float itemBottom = itemTop + itemH;
        if (itemTop < categoryScroll)
        {
            categoryScroll = itemTop;
        }
        else if (itemBottom > categoryScroll + visibleH)
        {
            categoryScroll = itemBottom - visibleH;
        }
        float maxScroll = Math.Max(0f, totalH - visibleH);
        categoryScroll = Math.Max(0f, Math.Min(categoryScroll, maxScroll));
        categoryScroll = (float)Math.Floor(categoryScroll / itemH) * itemH;
    }

    /// <summary>
    /// With 26 rows the raw height is 26 × 0.12 + 0.04 = 3.16, so the 0.88 cap applies and the list
    /// scrolls.
    /// </summary>
    private float GetMenuHeight()
    {
        // 所有面板最外框的高度
        int totalItems = menuCategories[pa.qs.fX()].Count;
        float itemH = 0.12f;
        return Math.Min(totalItems * itemH + 0.04f, 0.88f);
    }

    /// <summary>
    /// Draws the panel and handles its clicks in one pass, since each control tests the cursor as
    /// it is drawn. Row values come from componentsTemp and are compared with preMenuComponents for
    /// price tags. The list sits between y 0.05 and 0.01 + menuHeight, with the title bar above it
    /// and the Buy, cancel and undo buttons below it.
    /// </summary>
    private void DrawMenu(float mouseX, float mouseY, int totalCost)
    {
        string title = pa.qs.Gf();
        float menuHeight = GetMenuHeight();
        float listHeight = menuHeight - 0.04f;
        listHeight = Math.Min(listHeight, 0.84f);
        // The centre x of 0.1235 is 0.01 + 0.227 / 2, so the panel spans x 0.01 to 0.237, which
        // the hover tests reuse.
        Function.Call(Hash.DRAW_RECT, 0.1235f, 0.049999997f + listHeight / 2f, 0.227f, listHeight, 68, 68, 68, 180);

        var categories = menuCategories[pa.qs.fX()];
        int totalItems = categories.Count;
        float itemH = 0.12f;
        float actualTotalH = totalItems * itemH;
        float maxScroll = Math.Max(0f, actualTotalH - listHeight);
        categoryScroll = Math.Max(0f, Math.Min(categoryScroll, maxScroll));
        // Rows are laid out from the list top at 0.05, shifted up by the scroll offset.
        float currentY = 0.049999997f - categoryScroll;

        // Each row is split into thirds: label, value readout, and arrow buttons.
        float rowThird = itemH / 3f;
        float rowPad = 0.005f;
        float buttonLift = 0.013f;

        DisplayMenuText(string.Format(pa.qs.l(), totalCost), 0.132f, 0.017f, 0.33f, 255, 255, 255, 255, false);

        for (int i = 0; i < totalItems; i++)
        {
            float itemY = currentY + i * itemH;
            // Rows wholly above the list top or below its bottom are skipped. 0.01 + menuHeight
            // equals 0.05 + listHeight, the list's lower edge.
            if (itemY + itemH <= 0.049999997f || itemY >= 0.01f + menuHeight) continue;

            var cat = categories[i];
            string catKey = cat.Key;
            bool isSelected = (i == selectedCategoryIndex);

            ComponentData currentData;
            // A row whose key is missing from the working copy draws nothing at all, not even its
            // background.
            if (!componentsTemp.TryGetValue(catKey, out currentData)) continue;

            ComponentData originalData;
            // Falling back to the current data makes the row count as unchanged, so no price tag
            // is shown.
            if (preMenuComponents == null || !preMenuComponents.TryGetValue(catKey, out originalData))
                originalData = currentData;

            int itemIdx = currentData.Item;
            int texIdx = currentData.Texture;
            float visibleH = itemH;
            float visibleTop = itemY;

            // Partly visible rows are trimmed at the top and bottom so their background and hover
            // area stay inside the list.
            if (itemY < 0.049999997f)
            {
                float cutTop = 0.049999997f - itemY;
                visibleH -= cutTop;
                visibleTop = 0.049999997f;
            }
            if (itemY + itemH > 0.01f + menuHeight)
            {
                float cutBottom = itemY + itemH - (0.01f + menuHeight);
                visibleH -= cutBottom;
            }

            float itemCenterY = visibleTop + visibleH / 2f;
            Function.Call(Hash.DRAW_RECT, 0.1235f, itemCenterY, 0.227f, visibleH, 0, 0, 0, 180);

            bool isHovered = mouseX > 0.01f && mouseX < 0.237f && mouseY > visibleTop && mouseY < visibleTop + visibleH;
            if (isHovered)
                Function.Call(Hash.DRAW_RECT, 0.1235f, itemCenterY, 0.227f, visibleH, 255, 255, 255, 30);

            if (isSelected)
                Function.Call(Hash.DRAW_RECT, 0.1235f, itemCenterY, 0.227f, visibleH, 255, 255, 255, 50);

            // Clicking a row selects it and retargets the camera, but does not call AdjustScroll.
            if (isHovered && Game.IsControlJustPressed(2, GTA.Control.CursorAccept))
            {
                selectedCategoryIndex = i;
                UpdateCameraPointAt(cat.CameraKey);
            }

            Tuple<string, int> mapping;
            if (!clothingSlots.TryGetValue(catKey, out mapping)) continue;

            string component = mapping.Item1;
            int slotIndex = mapping.Item2;
            int minItem = 0;
            int maxItem = 0;
            int minTex = 0;
            int maxTex = 0;
            bool hasTextureControl = false;

            // Face features allow -10..10, eye colour 0..31, overlays -1 (off) up to the game's
            // value count minus one with opacity 0..10, and heritage 0..45 for shape and skin or
            // 0..10 for the mixes.
            if (component == pa.qs.fU())
            {
                minItem = -10;
                maxItem = 10;
            }
            else if (component == pa.qs.fT())
            {
                minItem = 0;
                maxItem = 31;
            }
            else if (component == pa.qs.c())
            {
                minItem = -1;
                // GET_NUM_HEAD_OVERLAY_VALUES
                maxItem = Function.Call<int>((Hash)0xCF1CE768BB43480E, slotIndex) - 1;
                minTex = 0;
                maxTex = 10;
                hasTextureControl = true;
            }
            else if (component == pa.qs.fV())
            {
                if (catKey == pa.qs.fu() || catKey == pa.qs.fv())
                {
                    minItem = 0;
                    maxItem = 45;
                }
                else
                {
                    minItem = 0;
                    maxItem = 10;
                }
            }

            // The clamp affects only what is shown and the arrow step base; the stored value is
            // not changed here.
            itemIdx = Math.Max(minItem, Math.Min(maxItem, itemIdx));
            if (hasTextureControl) texIdx = Math.Max(minTex, Math.Min(maxTex, texIdx));

            string priceTag = pa.qs.M();
            int price;
            // The tag uses the category's configured price and appears only when the row differs
            // from the state on entry.
            if (categoryPrices.TryGetValue(catKey, out price))
            {
                if (currentData.Item != originalData.Item || currentData.Texture != originalData.Texture)
                    priceTag = string.Format(pa.qs.m(), price);
            }

            float labelY = itemY + rowPad;
            float valueY = itemY + rowThird + rowPad;
            // buttonLift pulls the arrow row up slightly so it sits closer to the value readout.
            float buttonY = itemY + rowThird * 2f + rowPad - buttonLift;

            if (buttonY + rowThird > 0.049999997f && labelY < 0.01f + menuHeight)
            {
                DisplayMenuText(cat.Label + priceTag, 0.019f, labelY, 0.38f, 255, 255, 255, 255, false);
                DisplayMenuText(pa.qs.N() + itemIdx.ToString() + pa.qs.O() + maxItem.ToString(), 0.018f, valueY, 0.3f, 200, 200, 200, 255, false);
                if (hasTextureControl)
                    DisplayMenuText(pa.qs.o() + texIdx.ToString() + pa.qs.O() + maxTex.ToString(), 0.1298f, valueY, 0.3f, 200, 200, 200, 255, false);

                float itemLeftX = 0.02f;
                float itemValueX = itemLeftX + 0.03f;
                float itemRightX = itemValueX + 0.03f;

                if (buttonY + 0.04f > 0.049999997f && buttonY < 0.01f + menuHeight)
                {
                    Function.Call(Hash.DRAW_RECT, itemLeftX + 0.015f, buttonY + rowThird / 2f, 0.03f, rowThird - rowPad, 255, 105, 105, 105);
                    DrawSprite(pa.qs.P(), pa.qs.p(), itemLeftX + 0.015f, buttonY + rowThird / 2f, 0.018000001f, rowThird * 0.6f, 255, 255, 255, 255);
                    Function.Call(Hash.DRAW_RECT, itemValueX + 0.015f, buttonY + rowThird / 2f, 0.03f, rowThird - rowPad, 0, 0, 0, 255);
                    DisplayMenuText(itemIdx.ToString(), itemValueX + 0.015f, buttonY + 0.0065f, 0.31f, 255, 255, 255, 255, true);
                    Function.Call(Hash.DRAW_RECT, itemRightX + 0.015f, buttonY + rowThird / 2f, 0.03f, rowThird - rowPad, 255, 105, 105, 105);
                    DrawSprite(pa.qs.P(), pa.qs.Q(), itemRightX + 0.015f, buttonY + rowThird / 2f, 0.018000001f, rowThird * 0.6f, 255, 255, 255, 255);

                    // For overlays, the second call resets opacity to 0. If it is already 0 that
                    // call returns early; otherwise it pushes its own snapshot, so undoing such a
                    // step takes two undos.
                    if (IsMouseOver(itemLeftX, buttonY, 0.03f, 0.04f, mouseX, mouseY) && Game.IsControlJustPressed(2, GTA.Control.CursorAccept))
                    {
                        int newItemIndex = itemIdx - 1;
                        // Stepping past the range is refused here; ModifyComponent itself does not
                        // clamp these values, apart from heritage.
                        if (newItemIndex >= minItem)
                        {
                            ModifyComponent(catKey, pa.qs.H(), newItemIndex);
                            if (hasTextureControl) ModifyComponent(catKey, pa.qs.h(), 0);
                        }
                    }
                    if (IsMouseOver(itemRightX, buttonY, 0.03f, 0.04f, mouseX, mouseY) && Game.IsControlJustPressed(2, GTA.Control.CursorAccept))
                    {
                        int newItemIndex = itemIdx + 1;
                        if (newItemIndex <= maxItem)
                        {
                            ModifyComponent(catKey, pa.qs.H(), newItemIndex);
                            if (hasTextureControl) ModifyComponent(catKey, pa.qs.h(), 0);
                        }
                    }

                    // Opacity arrows sit 0.05 to the right of the item arrows and step Texture
                    // within 0..10 without touching Item.
                    if (hasTextureControl)
                    {
                        float texLeftX = itemRightX + 0.05f;
                        float texValueX = texLeftX + 0.03f;
                        float texRightX = texValueX + 0.03f;
                        Function.Call(Hash.DRAW_RECT, texLeftX + 0.015f, buttonY + rowThird / 2f, 0.03f, rowThird - rowPad, 255, 105, 105, 105);
                        DrawSprite(pa.qs.P(), pa.qs.p(), texLeftX + 0.015f, buttonY + rowThird / 2f, 0.018000001f, rowThird * 0.6f, 255, 255, 255, 255);
                        Function.Call(Hash.DRAW_RECT, texValueX + 0.015f, buttonY + rowThird / 2f, 0.03f, rowThird - rowPad, 0, 0, 0, 255);
                        DisplayMenuText(texIdx.ToString(), texValueX + 0.015f, buttonY + 0.0065f, 0.31f, 255, 255, 255, 255, true);
                        Function.Call(Hash.DRAW_RECT, texRightX + 0.015f, buttonY + rowThird / 2f, 0.03f, rowThird - rowPad, 255, 105, 105, 105);
                        DrawSprite(pa.qs.P(), pa.qs.Q(), texRightX + 0.015f, buttonY + rowThird / 2f, 0.018000001f, rowThird * 0.6f, 255, 255, 255, 255);

                        if (IsMouseOver(texLeftX, buttonY, 0.03f, 0.04f, mouseX, mouseY) && Game.IsControlJustPressed(2, GTA.Control.CursorAccept))
                        {
                            int newTexIndex = texIdx - 1;
                            if (newTexIndex >= minTex) ModifyComponent(catKey, pa.qs.h(), newTexIndex);
                        }
                        if (IsMouseOver(texRightX, buttonY, 0.03f, 0.04f, mouseX, mouseY) && Game.IsControlJustPressed(2, GTA.Control.CursorAccept))
                        {
                            int newTexIndex = texIdx + 1;
                            if (newTexIndex <= maxTex) ModifyComponent(catKey, pa.qs.h(), newTexIndex);
                        }
                    }
                }
            }

            // No separator is drawn after the last row.
            if (i < totalItems - 1)
            {
                float separatorY = itemY + itemH;
                if (separatorY < 0.01f + menuHeight && separatorY > 0.049999997f)
                    Function.Call(Hash.DRAW_RECT, 0.1235f, separatorY, 0.227f, 0.01f, 40, 40, 40, 200);
            }
        }

        // 滚动条
        if (actualTotalH > listHeight)
        {
            // The thumb height is the visible fraction of the list: 0.84 × (0.84 / 3.12) is about
            // 0.226 for 26 rows. Its top moves with categoryScroll.
            float trackX = 0.23200001f;
            Function.Call(Hash.DRAW_RECT, trackX + 0.0025f, 0.049999997f + listHeight / 2f, 0.005f, listHeight, 40, 40, 40, 255);
            float thumbH = listHeight * (listHeight / actualTotalH);
            float thumbY = 0.049999997f + categoryScroll / actualTotalH * (listHeight - thumbH);
            Function.Call(Hash.DRAW_RECT, trackX + 0.0025f, thumbY + thumbH / 2f, 0.005f, thumbH, 255, 255, 255, 100);
        }

        // The title bar is drawn after the rows and covers y 0.01 to 0.05, above the list top.
        Function.Call(Hash.DRAW_RECT, 0.1235f, 0.03f, 0.227f, 0.04f, 68, 68, 68, 255);
        DisplayMenuText(title, 0.02f, 0.015f, 0.4f, 255, 255, 255, 255, false);
        DrawSprite(pa.qs.P(), pa.qs.GH(), 0.222f, 0.03f, 0.025f, 0.03f, 255, 255, 255, 255);

        float buttonH = 0.04f;
        float buttonGap = 0.005f;
        float buttonsY = 0.01f + menuHeight + 0.01f;
        // Three equal buttons share the panel width minus two 0.005 gaps, about 0.0723 each,
        // placed 0.01 below the list.
        float buttonW = (0.227f - 2f * buttonGap) / 3f;
        DrawClickable(pa.qs.Gh(), 0.01f, buttonsY, buttonW, buttonH, mouseX, mouseY, () => PurchaseChanges(totalCost));
        DrawClickable(pa.qs.r(), 0.01f + buttonW + buttonGap, buttonsY, buttonW, buttonH, mouseX, mouseY, () => confirmExitOpen = true);
        DrawClickable(pa.qs.S(), 0.01f + 2f * (buttonW + buttonGap), buttonsY, buttonW, buttonH, mouseX, mouseY, UndoLastChange);
    }

    /// <summary>
    /// With too little money the panel stays open and nothing is saved. A cost of 0 passes the
    /// check. On success the values are saved while the panel is still open, so the working copy is
    /// what gets stored.
    /// </summary>
    private void PurchaseChanges(int totalCost)
    {
        if (GTA.Game.Player.Money >= totalCost)
        {
            GTA.Game.Player.Money -= totalCost;
            SaveComponentPreferences();
            UI.ShowSubtitle(string.Format(pa.qs.os(), totalCost), 3000);
            ExitImmersiveMode(false);
            return;
        }
        UI.ShowSubtitle(pa.qs.Pb(), 3000);
    }

    private void UndoLastChange()
    {
        if (undoStack.Count > 0)
        {
            // The popped snapshot is applied over the working copy so the ped is updated, and
            // any snapshots those calls push are dropped again.
            var previous = undoStack.Pop();
            int depth = undoStack.Count;
            foreach (var kvp in previous)
            {
                ModifyComponent(kvp.Key, pa.qs.H(), kvp.Value.Item);
                ModifyComponent(kvp.Key, pa.qs.h(), kvp.Value.Texture);
            }
            while (undoStack.Count > depth)
                undoStack.Pop();
            // The snapshot replaces the working copy outright, so every field, including defaults,
            // matches the state before the undone change.
            componentsTemp = previous;
            UI.ShowSubtitle(pa.qs.PC(), 3000);
            return;
        }
        UI.ShowSubtitle(pa.qs.Pc(), 3000);
    }

    /// <summary>
    /// Hit testing and drawing share the same rectangle. The action runs immediately on the click
    /// frame, during drawing, and a null action is ignored.
    /// </summary>
    private void DrawClickable(string text, float x, float y, float w, float h, float mX, float mY, Action action)
    {
        bool isSelected = mX > x && mX < x + w && mY > y && mY < y + h;
        Function.Call(Hash.DRAW_RECT, x + w / 2f, y + h / 2f, w, h, isSelected ? 120 : 60, isSelected ? 120 : 60, isSelected ? 120 : 60, 200);
        DisplayMenuText(text, x + w / 2f, y + 0.005f, 0.35f, 255, 255, 255, 255, true);
        if (isSelected && Game.IsControlJustPressed(2, GTA.Control.CursorAccept) && action != null) action();
    }

    private void DrawSprite(string textureDict, string textureName, float x, float y, float width, float height, int r, int g, int b, int a)
    {
        // The dictionary is requested each frame until it reports loaded; the draw call is issued
        // either way.
        if (!Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, textureDict)) Function.Call(Hash.REQUEST_STREAMED_TEXTURE_DICT, textureDict, true);
        Function.Call(Hash.DRAW_SPRITE, textureDict, textureName, x, y, width, height, 0.0f, r, g, b, a);
    }

    /// <summary>
    /// Strict comparisons, so a cursor exactly on an edge is not over the box.
    /// </summary>
    private bool IsMouseOver(float x, float y, float w, float h, float mX, float mY)
    {
        return mX > x && mX < (x + w) && mY > y && mY < (y + h);
    }

    /// <summary>
    /// Charges each category once if its working value differs from the committed value in
    /// currentComponents, no matter how many steps it took. With the default price, two changed
    /// categories cost 200. Categories missing from currentComponents or categoryPrices cost
    /// nothing.
    /// </summary>
    private int GetTotalCost()
    {
        int total = 0;
        foreach (var kvp in componentsTemp)
        {
            ComponentData savedData;
            if (currentComponents.TryGetValue(kvp.Key, out savedData))
            {
                int price;
                if ((kvp.Value.Item != savedData.Item || kvp.Value.Texture != savedData.Texture)
                    && !IsDefaultComponent(kvp.Key, kvp.Value.Item, kvp.Value.Texture)
                    && categoryPrices.TryGetValue(kvp.Key, out price))
                {
                    total += price;
                }
            }
        }
        return total;
    }

    /// <summary>
    /// Compares against the committed entry in currentComponents, not the
    /// DefaultItem/DefaultTexture fields. A missing category returns false.
    /// </summary>
    private bool IsDefaultComponent(string cat, int item, int tex)
    {
        ComponentData def;
        if (!currentComponents.TryGetValue(cat, out def)) return false;
        return def.Item == item && def.Texture == tex;
    }

    /// <summary>
    /// The SET_TEXT_* calls configure the next text command, so they must come before the
    /// begin/add/end sequence below. Scale is applied equally on both axes, and wrapping spans the
    /// whole screen width.
    /// </summary>
    private void DisplayMenuText(string text, float x, float y, float size, int r, int g, int b, int a, bool centered)
    {
        Function.Call(Hash.SET_TEXT_FONT, 0);
        Function.Call(Hash.SET_TEXT_SCALE, size, size);
        Function.Call(Hash.SET_TEXT_COLOUR, r, g, b, a);
        Function.Call(Hash.SET_TEXT_WRAP, 0f, 1f);
        Function.Call(Hash.SET_TEXT_CENTRE, centered);
        Function.Call(Hash.SET_TEXT_DROPSHADOW, 0, 0, 0, 0, 0);
        Function.Call(Hash.SET_TEXT_OUTLINE);
        // BEGIN_TEXT_COMMAND_DISPLAY_TEXT
        Function.Call((Hash)0x25FBB336DF1804CB, pa.qs.s());
        Function.Call(Hash.ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME, text);
        // END_TEXT_COMMAND_DISPLAY_TEXT
        Function.Call((Hash)0xCD015E5BB0D96A57, x, y);
    }

    /// <summary>
    /// Reloads saved values first, so both copies start from the file's state. It then makes
    /// separate deep copies for the revert point and the working copy before turning on the flags
    /// that route edits to componentsTemp.
    /// </summary>
    private void EnterImmersiveMode()
    {
        LoadSkinForCurrentPed();
        preMenuComponents = currentComponents.ToDictionary(k => k.Key, v => new ComponentData { Item = v.Value.Item, Texture = v.Value.Texture, DefaultItem = v.Value.DefaultItem, DefaultTexture = v.Value.DefaultTexture });
        componentsTemp = currentComponents.ToDictionary(k => k.Key, v => new ComponentData { Item = v.Value.Item, Texture = v.Value.Texture, DefaultItem = v.Value.DefaultItem, DefaultTexture = v.Value.DefaultTexture });
        isMenuOpen = true;
        immersiveMode = true;
        isZoomUserAdjusted = false;
        Ped playerPed = GTA.Game.Player.Character;
        selectedCategoryIndex = 0;
        categoryScroll = 0.0f;
        string cameraKey = menuCategories[pa.qs.fX()][selectedCategoryIndex].CameraKey;
        float zoom;
        cameraDistance = categoryZoom.TryGetValue(cameraKey, out zoom) ? zoom : 1.5f;

        // The camera starts in front of the ped and 0.5 higher with a 40 field of view. From the
        // next tick MoveImmersiveCamera eases it onto the orbit position.
        myCustomCamera = World.CreateCamera(playerPed.Position + playerPed.ForwardVector * cameraDistance + new Vector3(0f, 0f, 0.5f), playerPed.Rotation, 40.0f);

        ResetHeadBlend(playerPed);

        Vector3 targetOffset;
        if (!categoryTargets.TryGetValue(cameraKey, out targetOffset))
        {
            targetOffset = new Vector3(0.0f, 0.0f, 0.5f);
        }
        lastLookAt = playerPed.Position + targetOffset;
        camPointAt = lastLookAt;
        myCustomCamera.PointAt(lastLookAt);
        World.RenderingCamera = myCustomCamera;

        // Heading + 180 puts the starting orbit angle opposite the ped's heading in this Sin/Cos
        // layout.
        arcRotationAngle = playerPed.Heading + 180f;
        GTA.Game.Player.CanControlCharacter = false;
    }

    /// <summary>
    /// Flags are cleared first, so the replay calls below write into currentComponents without
    /// pushing undo snapshots. If revert is true but preMenuComponents is null, the else branch
    /// runs and commits the working copy instead.
    /// </summary>
    private void ExitImmersiveMode(bool revert = false)
    {
        isMenuOpen = false;
        immersiveMode = false;
        // Setting null hands rendering back to the game's own camera before the scripted one is
        // destroyed.
        World.RenderingCamera = null;
        if (myCustomCamera != null)
        {
            myCustomCamera.Destroy();
            myCustomCamera = null;
        }
        GTA.Game.Player.CanControlCharacter = true;

        // Reverting replays the entry values onto the ped and into currentComponents, but writes
        // nothing to the settings file.
        if (revert && preMenuComponents != null)
        {
            foreach (var kvp in preMenuComponents)
            {
                ModifyComponent(kvp.Key, pa.qs.H(), kvp.Value.Item);
                ModifyComponent(kvp.Key, pa.qs.h(), kvp.Value.Texture);
                if (currentComponents.ContainsKey(kvp.Key))
                {
                    currentComponents[kvp.Key].Item = kvp.Value.Item;
                    currentComponents[kvp.Key].Texture = kvp.Value.Texture;
                }
            }
            ApplyHeritage(currentComponents);
        }
        else
        {
            // Committing copies the working state, saves it, and reapplies heritage. After a
            // purchase this repeats the save already done in PurchaseChanges.
            currentComponents = componentsTemp.ToDictionary(k => k.Key, v => new ComponentData { Item = v.Value.Item, Texture = v.Value.Texture, DefaultItem = v.Value.DefaultItem, DefaultTexture = v.Value.DefaultTexture });
            SaveComponentPreferences();
            ApplyHeritage(currentComponents);
        }

        undoStack.Clear();
    }

    /// <summary>
    /// Moves the camera at once, without smoothing, to the orbit point for the new category. At
    /// angle 0 the camera sits cameraDistance along +Y from the target, at the target's height.
    /// Nothing happens if the key has no target or no camera exists.
    /// </summary>
    private void UpdateCameraPointAt(string category)
    {
        Vector3 offset;
        if (categoryTargets.TryGetValue(category, out offset) && myCustomCamera != null)
        {
            Ped playerChar = GTA.Game.Player.Character;
            camPointAt = playerChar.Position + offset;

            if (!isZoomUserAdjusted)
            {
                float zoom;
                cameraDistance = categoryZoom.TryGetValue(category, out zoom) ? zoom : 1.5f;
            }

            float angle = (float)(arcRotationAngle * Math.PI / 180.0);
            float x = camPointAt.X + (float)Math.Sin(angle) * cameraDistance;
            float y = camPointAt.Y + (float)Math.Cos(angle) * cameraDistance;
            float z = camPointAt.Z;
            myCustomCamera.Position = new Vector3(x, y, z);
            myCustomCamera.PointAt(camPointAt);
        }
    }

    /// <summary>
    /// Runs each tick while the panel is open. It updates the orbit angle and zoom from input, then
    /// eases the camera 10% of the way toward its orbit point and look target per tick.
    /// </summary>
    private void MoveImmersiveCamera()
    {
        Vector3 pedPos = GTA.Game.Player.Character.Position;

        float mouseX = Function.Call<float>(Hash.GET_CONTROL_NORMAL, 2, (int)GTA.Control.CursorX);

        if (Game.IsControlPressed(2, GTA.Control.CursorAccept))
        {
            if (!isDragging)
            {
                isDragging = true;
                dragStartX = mouseX;
            }
            else
            {
                // Cursor travel is scaled to degrees: moving a quarter of the screen width turns
                // the orbit by 50.
                float dx = (mouseX - dragStartX) * 200f;
                arcRotationAngle += dx;
                dragStartX = mouseX;
            }
        }
        else
        {
            isDragging = false;
        }

        // Holding a strafe key turns the orbit 2.5 degrees per tick.
        if (Game.IsControlPressed(0, GTA.Control.MoveLeftOnly))
        {
            arcRotationAngle -= 2.5f;
        }
        if (Game.IsControlPressed(0, GTA.Control.MoveRightOnly))
        {
            arcRotationAngle += 2.5f;
        }

        string cameraKey = menuCategories[pa.qs.fX()][selectedCategoryIndex].CameraKey;
        float preCategoryZoom;
        float basePreviewDistance = categoryZoom.TryGetValue(cameraKey, out preCategoryZoom) ? preCategoryZoom : 1.5f;

        // Zoom bounds follow the selected category's base distance. Each tick the wheel is held
        // moves 0.05 within half to double that base.
        float minDistance = basePreviewDistance * 0.5f;
        float maxDistance = basePreviewDistance * 2.0f;
        float zoomStep = 0.05f;

        if (Game.IsControlPressed(2, GTA.Control.CursorScrollUp))
        {
            cameraDistance = Math.Max(minDistance, cameraDistance - zoomStep);
            isZoomUserAdjusted = true;
        }
        if (Game.IsControlPressed(2, GTA.Control.CursorScrollDown))
        {
            cameraDistance = Math.Min(maxDistance, cameraDistance + zoomStep);
            isZoomUserAdjusted = true;
        }
        float angle = (float)(arcRotationAngle * Math.PI / 180.0);
        Vector3 targetOffset;
        if (!categoryTargets.TryGetValue(cameraKey, out targetOffset))
        {
            targetOffset = new Vector3(0f, 0f, 0.5f);
        }
        camPointAt = pedPos + targetOffset;

        float x = camPointAt.X + (float)Math.Sin(angle) * cameraDistance;
        float y = camPointAt.Y + (float)Math.Cos(angle) * cameraDistance;
        float z = camPointAt.Z;

        Vector3 targetPos = new Vector3(x, y, z);

        myCustomCamera.Position = Vector3.Lerp(myCustomCamera.Position, targetPos, 0.1f);
        lastLookAt = Vector3.Lerp(lastLookAt, camPointAt, 0.1f);
        myCustomCamera.PointAt(lastLookAt);
    }

    /// <summary>
    /// Reloads the committed state from the settings file for the current profile, then applies it
    /// to the ped. Script.Wait blocks this script for up to 200 × 10 ms while the model loads.
    /// Entries missing from the file fall back to each category's defaults, and it returns early
    /// for non-freemode peds.
    /// </summary>
    public void LoadSkinForCurrentPed()
    {
        Ped playerChar = GTA.Game.Player.Character;
        if (playerChar == null || !playerChar.Exists()) return;

        // 对非通用人物模型禁用
        if (!PedModelHelper.IsFreemode(playerChar)) return;

        Model model = playerChar.Model;
        // 等待模型加载
        model.Request(2000);
        int timeout = 0;
        while (!model.IsLoaded && timeout++ < 200) GTA.Script.Wait(10);
        model.MarkAsNoLongerNeeded();

        currentProfileKey = HeritageHelper.BuildProfileKey(playerChar);

        ScriptSettings config = ScriptSettings.Load(configPath);
        // The section name is the Bc() prefix plus the profile key, so each profile keeps its own
        // values.
        string section = pa.qs.Bc() + currentProfileKey;

        foreach (string key in currentComponents.Keys.ToList())
        {
            // Keys with the Gi() prefix are not read from this section.
            if (key.StartsWith(pa.qs.Gi())) continue;
            int savedItem = config.GetValue<int>(section, key + pa.qs.v(), currentComponents[key].DefaultItem);
            int savedTex = config.GetValue<int>(section, key + pa.qs.W(), currentComponents[key].DefaultTexture);
            currentComponents[key].Item = savedItem;
            currentComponents[key].Texture = savedTex;
        }

        int shapeIndex;
        int skinIndex;
        float shapeMix;
        float skinMix;
        // When HeritageHelper has stored data, mixes come back as fractions and are turned into
        // tenths with Math.Round, which rounds halves to even: 0.25 becomes 2.5 and then 2.
        if (HeritageHelper.LoadHeritage(pa.qs.cL(), playerChar, out shapeIndex, out skinIndex, out shapeMix, out skinMix))
        {
            currentComponents[pa.qs.fu()].Item = shapeIndex;
            currentComponents[pa.qs.fv()].Item = skinIndex;
            currentComponents[pa.qs.fW()].Item = (int)Math.Round(shapeMix * 10f);
            currentComponents[pa.qs.fw()].Item = (int)Math.Round(skinMix * 10f);
        }

        ResetHeadBlend(playerChar);

        // ResetHeadBlend runs first so the replay starts from a neutral blend; the
        // ReapplyAllComponents call is skipped if the profile key no longer matches.
        ReapplyAllComponents(currentComponents);

        if (!IsPlayerAnimal(playerChar)) ApplyHeritage(currentComponents);
    }

    private void OnKeyDown(object sender, KeyEventArgs e) { }

    /// <summary>
    /// Saves heritage only when all four heritage entries exist, converting mixes from tenths to
    /// fractions clamped to 0..1. Errors are shown as a notification instead of ending the tick.
    /// </summary>
    private void SaveHeritageConfig()
    {
        try
        {
            Ped playerChar = GTA.Game.Player.Character;
            if (playerChar == null || !playerChar.Exists()) return;

            if (string.IsNullOrEmpty(currentProfileKey))
                currentProfileKey = HeritageHelper.BuildProfileKey(playerChar);

            ComponentData headShape;
            ComponentData skinTone;
            ComponentData shapeMixData;
            ComponentData skinMixData;
            if (!currentComponents.TryGetValue(pa.qs.fu(), out headShape) ||
                !currentComponents.TryGetValue(pa.qs.fv(), out skinTone) ||
                !currentComponents.TryGetValue(pa.qs.fW(), out shapeMixData) ||
                !currentComponents.TryGetValue(pa.qs.fw(), out skinMixData))
            {
                return;
            }

            float shapeMix = Math.Max(0f, Math.Min(1f, shapeMixData.Item / 10f));
            float skinMix = Math.Max(0f, Math.Min(1f, skinMixData.Item / 10f));

            HeritageHelper.SaveHeritage(pa.qs.cL(), playerChar, headShape.Item, skinTone.Item, shapeMix, skinMix);
        }
        catch (Exception ex)
        {
            UI.Notify(pa.qs.GI() + ex.Message);
        }
    }

    /// <summary>
    /// Saves Item and Texture under two suffixed keys per category, skipping Gi()-prefixed keys. It
    /// then makes the saved state the committed state. SaveHeritageConfig runs last because it
    /// reads currentComponents, which must already hold the new values.
    /// </summary>
    private void SaveComponentPreferences()
    {
        var state = immersiveMode ? componentsTemp : currentComponents;

        if (string.IsNullOrEmpty(currentProfileKey))
            currentProfileKey = HeritageHelper.BuildProfileKey(GTA.Game.Player.Character);

        ScriptSettings config = ScriptSettings.Load(configPath);
        string section = pa.qs.Bc() + currentProfileKey;

        // 保存除血统部件外的所有部件的选择
        foreach (var kvp in state)
        {
            if (!kvp.Key.StartsWith(pa.qs.Gi()))
            {
                config.SetValue<int>(section, kvp.Key + pa.qs.v(), kvp.Value.Item);
                config.SetValue<int>(section, kvp.Key + pa.qs.W(), kvp.Value.Texture);
            }
        }

        // ScriptSettings changes stay in memory until Save writes the file.
        config.Save();

        currentComponents = state.ToDictionary(k => k.Key, v => new ComponentData
        {
            Item = v.Value.Item,
            Texture = v.Value.Texture,
            DefaultItem = v.Value.DefaultItem,
            DefaultTexture = v.Value.DefaultTexture
        });

        SaveHeritageConfig();
    }

    /// <summary>
    /// Reverts and closes the panel, then hides the dialog so it is not shown the next time the
    /// panel opens.
    /// </summary>
    private void ConfirmCancel()
    {
        ExitImmersiveMode(true);
        confirmExitOpen = false;
    }

    private void DismissCancelPrompt()
    {
        confirmExitOpen = false;
    }
}
