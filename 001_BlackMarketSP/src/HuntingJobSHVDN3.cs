/*
 * Runs a hunting mini-game as a ScriptHookVDotNet script. It enforces poaching rules around a map
 * zone, runs four NPC stores with dialogue and mouse-driven buy or sell menus, spawns animals
 * inside a smaller hunt zone, provides tracker, bait and campfire tools, and pays out item drops
 * when the player skins a kill with a knife. The constructor hooks OnInit to Tick; OnInit waits
 * until the game has loaded, builds the stores, reads per-item values from an ini that replace
 * store prices, defines animals and dialogues, spawns the store clerks and then swaps itself for
 * tickHandler. tickHandler runs every frame and calls menu drawing, legality checks, tool updates,
 * zone spawning and store interaction in a fixed order, then advances any skinning in progress.
 * Items, money and XP flow through the VHud PlayerInventory, Game.Player.Money and LevelingSystem;
 * store item Labels are the inventory keys, while store item Names are the keys used by drops and
 * by the ini.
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
using GTA.UI;
using VHud;
using Control = GTA.Control;
using Screen = GTA.UI.Screen;

public class HuntingJobSHVDN3 : Script
{
    // -------------------- Inventory Persistence & Integration --------------------
    private readonly Dictionary<string, int> inventoryItems = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
    /// <summary>
    /// A relative path, so it resolves against the process working directory; LoadSettings creates
    /// the "scripts/VHud" folder if it is missing before it loads or saves.
    /// </summary>
    private string inventorySavePath = Path.Combine("scripts", "VHud", "inventory_hunting.ini");

    // Keep track of animals we've seen dead to avoid double alert
    private readonly HashSet<int> alertedDeadAnimals = new HashSet<int>();

    // Blip & marker settings for hunting zone
    private Blip huntingZoneBlip;
    /// <summary>
    /// Translucent radius blip drawn around _huntingZoneCenter with huntingAreaRadius, created
    /// through the native radius-blip call and then wrapped in a Blip object.
    /// </summary>
    private Blip huntingAreaBlip;

    /// <summary>
    /// The same point is used as the Center of the "Hunting Reserve" HuntZone in ConfigureStores,
    /// so the legal-hunting circle and the spawning circle share a centre.
    /// </summary>
    private readonly Vector3 _huntingZoneCenter = new Vector3(1125.88f, 4622.2f, 80.08f);
    /// <summary>
    /// Radius of the legal-hunting circle checked by IsInsideHuntingZone, in metres. It is wider
    /// than the 200 m HuntZone used for spawning, so the player can be legal while no animals are
    /// spawned around them.
    /// </summary>
    private const float huntingAreaRadius = 650f;

    private bool huntingLicenseGranted = false;
    /// <summary>
    /// XP toward the next license level; ConfirmStoreTransaction adds one point per sold unit, and
    /// CheckLevelUp spends it down by NextLicenseCost for each level gained.
    /// </summary>
    private int huntingLicenseXp = 0;
    private int huntingLicenseLevel = 1;
    /// <summary>
    /// Gates the "No skin for that animal type" notice in TrySkinTargetedAnimal; ConfigureStores
    /// sets it to false.
    /// </summary>
    private bool animalInitialized = false;

    // Store config validation
    private class ValidationCfg {
        public float AllowedDistanceFromStore = 10f;
        public bool RequireStoreOpen = true;
    }
    /// <summary>
    /// Only AllowedDistanceFromStore is read in this class, by TryGetClosestStore as the 10 m
    /// interaction range; ConfigureStores writes both values again at startup.
    /// </summary>
    private readonly ValidationCfg StoresConfig = new ValidationCfg { AllowedDistanceFromStore = 10f, RequireStoreOpen = true };

    /// <summary>
    /// Keyed by the shop constants below. Each entry holds the store's spawn locations and its
    /// items, keyed by item Name.
    /// </summary>
    private readonly Dictionary<string, StoreCfg> Stores = new Dictionary<string, StoreCfg>(StringComparer.OrdinalIgnoreCase);
    /// <summary>
    /// Keyed by model name. Lookups by entity compare ModelHash values, so IsRegisteredAnimal and
    /// TrySkinTargetedAnimal scan all values linearly.
    /// </summary>
    private readonly Dictionary<string, AnimalCfg> Animals = new Dictionary<string, AnimalCfg>(StringComparer.OrdinalIgnoreCase);
    /// <summary>
    /// Needs one Dialogue per key in Stores, because BeginStoreDialogue and DrawDialogueMenu index
    /// it directly with the store name.
    /// </summary>
    private readonly Dictionary<string, Dialogue> storeDialogues = new Dictionary<string, Dialogue>(StringComparer.OrdinalIgnoreCase);

    private const string HUNTER_SHOP = "HunterShop";
    private const string CAMPING_SHOP = "CampingShop";
    private const string GRAVEDIGGER_SHOP = "GravediggerShop";
    private const string BUTCHER_SHOP = "ButcherShop";
    private const string HUNTING_TITLE = "Hunting";
    private const string TEXTURE_DICT = "multiplayer_info";

    /// <summary>
    /// Re-entry guard for TrySkinTargetedAnimal. It is set together with skinning in StartSkinning
    /// and cleared last in FinishSkinning, so a second skin request cannot begin while one is
    /// running.
    /// </summary>
    private bool skinProc;
    /// <summary>
    /// Leveling XP granted once per completed skin, whatever the drops are.
    /// </summary>
    private const int SKIN_XP = 125;
    /// <summary>
    /// Leveling XP per unit sold; for example, selling 3 units grants 3 * 25 = 75 XP.
    /// </summary>
    private const int SELL_XP_PER_ITEM = 25;

    // Dialogue state
    private bool dialogueOn;
    /// <summary>
    /// Store key of the dialogue being shown. PickDialogueOption uses it to look up the next node,
    /// and DrawDialogueMenu uses it for the title and colour.
    /// </summary>
    private string dialogueStoreName;
    /// <summary>
    /// Location the dialogue was opened from; it is passed on to OpenStoreMenuSurrogate so the
    /// store's opening hours are checked against the same spot.
    /// </summary>
    private Location dialogueStoreLocation;
    private DialogueNode currentDialogNode;
    /// <summary>
    /// Rebuilt each frame by DrawDialogueMenu, one rectangle per option in display order.
    /// </summary>
    private readonly List<RectangleF> dialogueOptionRectangles = new List<RectangleF>();
    /// <summary>
    /// Index of the option under the mouse this frame, or -1 when the cursor is over none; clicks
    /// are ignored at -1.
    /// </summary>
    private int dialogueMenuMouseHoverIndex = -1;
    /// <summary>
    /// Normalised screen units with a top-left origin: x 0.2 to 0.8 and y 0.76 to 1.0, so the panel
    /// sits along the bottom of the screen.
    /// </summary>
    private readonly RectangleF dialoguePanel = new RectangleF(0.2f, 0.76f, 0.6f, 0.24f);
    private readonly RectangleF dialogueHeader = new RectangleF(0.2f, 0.76f, 0.6f, 0.05f);
    private const float DIALOGUE_TEXT_PADDING_X = 0.015f;
    private const float OPTION_HEIGHT = 0.044f;

    // Store menu layout
    private readonly RectangleF table = new RectangleF(0.64f, 0.12f, 0.32f, 0.76f);
    /// <summary>
    /// Header strip at the top of the store table. Item rows start 0.012 below its bottom edge, at
    /// y = 0.12 + 0.08 + 0.012 = 0.212.
    /// </summary>
    private readonly RectangleF headerCenter = new RectangleF(0.64f, 0.12f, 0.32f, 0.08f);
    private const float ITEM_PANEL_PADDING_X = 0.014f;
    private const float ITEM_PANEL_HEIGHT = 0.095f;
    /// <summary>
    /// Hit boxes for the item rows drawn this frame, paired with the row's index into the store's
    /// item list; cleared and refilled on every draw so clicks test only what is visible.
    /// </summary>
    private readonly List<(RectangleF buyR, RectangleF minusR, RectangleF plusR, int itemIndex)> itemRectangles = new List<(RectangleF buyR, RectangleF minusR, RectangleF plusR, int itemIndex)>();
    /// <summary>
    /// Quantity chosen per item Name, clamped to 1..99 by the plus and minus buttons. It is shared
    /// by every store menu and kept between openings, so a chosen quantity reappears the next time
    /// the item is shown.
    /// </summary>
    private readonly Dictionary<string, int> selectedQuantities = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
    /// <summary>
    /// First visible row in the buy and sell menus. It is not reset when a store opens, so the list
    /// resumes at the last scroll position.
    /// </summary>
    private int inventoryScrollIndex;
    private const int VISIBLE_ITEM_COUNT = 6;
    /// <summary>
    /// Set during OnInit once the texture dictionary reports loaded; while it is false the menus
    /// draw grey squares instead of item icons.
    /// </summary>
    private bool texturesLoaded;

    // Store menu state
    private bool storeMenuOpen;
    /// <summary>
    /// Store key of the open menu; it is read every frame by UpdateOpenMenus and
    /// CheckStoresInteraction while storeMenuOpen is true.
    /// </summary>
    private string openStoreName;
    private Location openStoreLocation;
    /// <summary>
    /// Row highlighted in the keyboard-driven text menu; OpenStoreMenuSurrogate resets it to 0 and
    /// CheckStoresInteraction keeps it within 0..count-1.
    /// </summary>
    private int storeSelectedIndex;
    private int storeQuantity = 1;

    // Hunt zones & spawned animals
    private readonly List<HuntZone> huntZones = new List<HuntZone>();
    /// <summary>
    /// Zone the player stood in during the last HuntingAreaCheckAndAlerts call, or null. Comparing
    /// it to the newly found zone detects entering and leaving.
    /// </summary>
    private HuntZone currentHuntArea;
    /// <summary>
    /// Animals spawned by EnsureAnimalSpawnsInZones; the tracker, bait and despawn logic act only
    /// on entries in this list.
    /// </summary>
    private readonly List<WildAnimal> hunterSystemAnimals = new List<WildAnimal>();
    /// <summary>
    /// Kept in step with hunterSystemAnimals: incremented on each spawn, decremented (never below
    /// 0) in RemoveHunterAnimal, and compared with the zone's MaxAnimals.
    /// </summary>
    private int activeHuntAnimalsCount;
    /// <summary>
    /// At most one spawn attempt per second; an attempt can still do nothing because of the chance
    /// roll or a failed model load.
    /// </summary>
    private const int ANIMAL_SPAWN_INTERVAL_MS = 1000;
    /// <summary>
    /// An animal farther than this from the player is deleted by DespawnFarAnimals, even while it
    /// is still inside the zone.
    /// </summary>
    private const float FAR_DESPAWN_DISTANCE = 300f;

    // Tools
    private const string ANIMALTRACKER_ITEM = "Animal Tracker";
    /// <summary>
    /// The track lasts 60 s, after which the 120 s cooldown starts, so the tracker can be used
    /// again 180 s after a successful activation.
    /// </summary>
    private const int TRACK_DURATION_SECONDS = 60;
    private const int TRACK_COOLDOWN_SECONDS = 120;
    /// <summary>
    /// Percent chance that an activation fails after the wait: a roll of 1..20 out of 1..100.
    /// </summary>
    private const int TRACK_FAIL_CHANCE = 20;
    private const string BAIT_ITEM = "Bait";
    /// <summary>
    /// Only a living spawned animal within 100 m of the bait is sent toward it.
    /// </summary>
    private const float BAIT_ATTRACT_RADIUS = 100f;
    /// <summary>
    /// Once the animal is within 2 m, ProcessBaitAttractions treats the bait as eaten.
    /// </summary>
    private const int BAIT_EAT_DISTANCE = 2;
    private const string CAMPFIRE_ITEM = "Campfire Kit";
    /// <summary>
    /// False from a successful track until UpdateTracker sees the restore time pass with no animal
    /// tracked.
    /// </summary>
    private bool trackCooldownOk = true;
    /// <summary>
    /// Game time at which the last track ended, written by UpdateTracker.
    /// </summary>
    private int lastTrackEndTime;

    // Raw item -> cooked item
    private readonly Dictionary<string, string> cookRecipes = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
    {
        { "Raw Venison", "Cooked Venison" },
        { "Raw Boar", "Cooked Boar" },
        { "Raw Coyote", "Cooked Coyote" },
        { "Raw Beef", "Cooked Beef" },
        { "Raw Chicken", "Cooked Chicken" },
        { "Raw Pork", "Cooked Pork" },
        { "Raw Rabbit", "Cooked Rabbit" },
        { "Raw Rat", "Cooked Rat" },
    };

    /// <summary>
    /// Context control used to open store dialogue; ShowStorePrompt refers to the same input in its
    /// help text through ~INPUT_CONTEXT~.
    /// </summary>
    private readonly Control INTERACT_KEY = Control.Context;
    /// <summary>
    /// At most one campfire exists at a time; TryPlaceCampfire refuses while this prop still
    /// exists, and PickupCampfire clears it.
    /// </summary>
    private Prop campfireProp;

    /// <summary>
    /// Corpses being faded out; ProcessFadingCorpses lowers their alpha every tick and deletes each
    /// one when its duration runs out.
    /// </summary>
    private readonly List<FadingCorpse> fadingCorpses = new List<FadingCorpse>();
    /// <summary>
    /// Compared against GET_SELECTED_PED_WEAPON in TrySkinTargetedAnimal, so skinning needs the
    /// knife equipped, not just carried.
    /// </summary>
    private readonly int HUNTER_KNIFE_WEAPON = Game.GenerateHash("WEAPON_KNIFE");

    // Item panel layout
    private float ICON_WIDTH = 0.04f;
    private float ICON_HEIGHT = 0.07f;
    /// <summary>
    /// Inset of the icon from the item panel's top-left corner. It is also used to derive an icon
    /// size from the panel height when ICON_WIDTH or ICON_HEIGHT is not positive.
    /// </summary>
    private float ICON_MARGIN = 0.012f;
    private float ICON_TEXT_GAP = 0.009f;
    private float ITEM_TEXT_PADDING_Y = 0.018f;
    private float PRICE_TEXT_OFFSET_Y = 0.05f;
    private float SMALL_BUTTON_WIDTH = 0.025f;
    private float QTY_BUTTON_WIDTH = 0.035f;
    private float BUY_BUTTON_WIDTH = 0.04f;
    private float BUY_BUTTON_RIGHT_MARGIN = 0.012f;
    private float BUTTON_SPACING_X = 0.005f;
    private float BUTTON_LABEL_OFFSET_X = 0.008f;

    /// <summary>
    /// Set by ArmAnimalSpawns when a zone is entered and cleared when EnsureAnimalSpawnsInZones
    /// runs with no zone; spawning itself depends on currentHuntArea and nextSpawnTick.
    /// </summary>
    private bool animalSpawnArmed;
    /// <summary>
    /// Game time, in ms, of the next allowed spawn attempt; ArmAnimalSpawns sets it to now so the
    /// first attempt runs on the next tick.
    /// </summary>
    private int nextSpawnTick;

    /// <summary>
    /// Animal whose marker is shown until trackExpireTime; null when no track is running, which
    /// UpdateTracker also requires before ending the cooldown.
    /// </summary>
    private WildAnimal currentTrackedAnimal;
    /// <summary>
    /// Game time at which the marker is removed: activation time plus 60000 ms.
    /// </summary>
    private int trackExpireTime;
    /// <summary>
    /// Game time at which the tracker becomes usable again: trackExpireTime plus 120000 ms.
    /// </summary>
    private int trackRestoreTime;
    // Whether the radar was hidden when the track began, so its end restores it as it was.
    private bool radarHiddenBeforeTrack;

    /// <summary>
    /// Baits that have an assigned animal; ProcessBaitAttractions walks this list each tick and
    /// drops entries once eaten, expired or gone.
    /// </summary>
    private readonly List<BaitState> activeBaits = new List<BaitState>();

    // Skinning state
    private bool skinning;
    /// <summary>
    /// Start and end of the current skin in game time (ms); tickHandler uses both to draw the
    /// progress bar and to call FinishSkinning when the end passes.
    /// </summary>
    private int skinStartTime;
    private int skinEndTime;
    private Ped skinTarget;
    private AnimalCfg skinAnimal;
    /// <summary>
    /// Whole seconds times 1000, at least 1000, set by StartSkinning.
    /// </summary>
    private int skinDurationMs;
    /// <summary>
    /// Animation dictionary requested in StartSkinning and removed again in FinishSkinning.
    /// </summary>
    private readonly string skinDict = "amb@medic@standing@kneel@base";
    private readonly string skinClip = "base";

    // Unreadable native hashes, values as used by the game calls below
    private const ulong HUNT_ZONE_TOGGLE_NATIVE = 455909428772601479UL;
    private const ulong BAIT_APPROACH_NATIVE = 16164602603745899285UL;

    // Animal models
    private const string ANIMAL_COUGAR = "a_c_mtlion";
    private const string ANIMAL_PANTHER = "a_c_panther";
    private const string ANIMAL_CHIMP = "a_c_chimp";
    private const string ANIMAL_RHESUS = "a_c_rhesus";
    private const string ANIMAL_SHEPHERD = "a_c_shepherd";
    private const string ANIMAL_HUSKY = "a_c_husky";

    // Models that never spawn on their own inside a hunt zone
    private static readonly HashSet<int> ExcludedSpawnModels = new HashSet<int>
    {
        Game.GenerateHash(ANIMAL_COUGAR),
        Game.GenerateHash(ANIMAL_PANTHER),
        Game.GenerateHash(ANIMAL_CHIMP),
        Game.GenerateHash(ANIMAL_RHESUS),
        Game.GenerateHash(ANIMAL_SHEPHERD),
        Game.GenerateHash(ANIMAL_HUSKY),
    };

    /// <summary>
    /// Public read-only views of the menu state for other scripts; the dialogue and the store menu
    /// are never drawn in the same frame.
    /// </summary>
    public bool IsAnyMenuOpen => dialogueOn || storeMenuOpen;
    public bool IsDialogueOpen => dialogueOn;
    public bool IsStoreOpen => storeMenuOpen;

    /// <summary>
    /// Null when the VHud script has no instance or no inventory; callers either use ?. or check
    /// this first.
    /// </summary>
    private PlayerInventory GetInventory() => VHud_Mod.Instance?.Inventory;
    /// <summary>
    /// Set in the constructor so other scripts can call the public tool and skinning methods on the
    /// running instance.
    /// </summary>
    public static HuntingJobSHVDN3 Instance { get; private set; }

    /// <summary>
    /// Only registers handlers and creates the zone blips here; everything that needs the world
    /// loaded waits for OnInit on a later tick.
    /// </summary>
    public HuntingJobSHVDN3() {
        // An interval of 0 runs Tick every frame, which the per-frame drawing and control
        // disabling rely on.
        Interval = 0;
        Instance = this;
        // OnInit removes itself from Tick after running once and adds tickHandler in its place.
        Tick += OnInit;
        KeyDown += OnMenuOpenKey;
        // Runs before the game may have finished loading; the method only creates blips that do
        // not exist yet, so calling it again later is harmless.
        EnsureHuntingZoneMarkers();
    }

    /// <summary>
    /// Creates the point blip and the radius blip for the legal-hunting circle, each only if the
    /// field is null or the blip no longer exists.
    /// </summary>
    private void EnsureHuntingZoneMarkers()
    {
        // Create or refresh blip on the world map
        if (huntingZoneBlip == null || !huntingZoneBlip.Exists()) {
            huntingZoneBlip = World.CreateBlip(_huntingZoneCenter);
            huntingZoneBlip.Sprite = (BlipSprite)442;
            huntingZoneBlip.Color = BlipColor.Yellow;
            huntingZoneBlip.Scale = 0.9f;
            huntingZoneBlip.IsShortRange = false;
            huntingZoneBlip.Name = "Hunting Zone";
        }

        // Create or refresh an area blip
        if (huntingAreaBlip == null || !huntingAreaBlip.Exists()) {
            // The native takes the centre and radius in world units and returns a handle, which
            // the next line wraps so its properties can be set like any Blip.
            int circleHandle = Function.Call<int>(Hash.ADD_BLIP_FOR_RADIUS,
                _huntingZoneCenter.X, _huntingZoneCenter.Y, _huntingZoneCenter.Z,
                huntingAreaRadius);
            huntingAreaBlip = new Blip(circleHandle);
            huntingAreaBlip.Color = (BlipColor)37;
            huntingAreaBlip.Alpha = 80;
            huntingAreaBlip.IsShortRange = false;
        }
    }

    /// <summary>
    /// Full 3D distance from _huntingZoneCenter, so a large height difference also counts toward
    /// the 650 m limit.
    /// </summary>
    private bool IsInsideHuntingZone(Vector3 pos)
    {
        return pos.DistanceTo(_huntingZoneCenter) <= huntingAreaRadius;
    }

    /// <summary>
    /// True only for an existing ped whose model hash matches an AnimalCfg in Animals; any other
    /// ped, human or animal, counts as unregistered.
    /// </summary>
    private bool IsRegisteredAnimal(Ped p)
    {
        if (p == null || !p.Exists()) return false;
        return Animals.Values.Any(a => a.ModelHash == p.Model.Hash);
    }

    /// <summary>
    /// Scans peds within 120 m each tick for new corpses the player caused and raises the wanted
    /// level to 2 for poaching. Only the player's own position decides whether a kill was inside
    /// the zone.
    /// </summary>
    private void CheckForIllegalKills()
    {
        Ped player = Game.Player.Character;
        if (player == null || !player.Exists()) return;
        Ped[] nearbyPeds = World.GetNearbyPeds(player, 120f);
        foreach (var p in nearbyPeds) {
            if (p == null || !p.Exists()) continue;
            if (!p.IsDead) continue; // deceased nearby
            int handle = p.Handle;
            // Skip deaths already handled; the handle is only recorded after the killer check
            // below, so kills by other sources are examined again each tick.
            if (alertedDeadAnimals.Contains(handle)) continue;
            // The source of death comes back as an entity handle; comparing it with the player
            // ped's handle confirms the player made the kill.
            int killerHandle = Function.Call<int>(Hash.GET_PED_SOURCE_OF_DEATH, p);
            if (killerHandle != player.Handle) continue; // only care about kills by the player
            alertedDeadAnimals.Add(handle);

            bool insideZone = IsInsideHuntingZone(player.Position);
            // A registered animal is legal inside the 650 m circle and raises the wanted level
            // outside it. An unregistered ped raises it wherever it happens.
            if (IsRegisteredAnimal(p)) {
                if (!insideZone) {
                    // The level is only ever raised to 2, never lowered, and the notice appears
                    // only when the level actually changes, so repeated offences at 2 or above
                    // stay silent.
                    if (Game.Player.WantedLevel < 2) {
                        Game.Player.WantedLevel = 2;
                        Notification.Show("~r~You shouldn't be killing protected animals outside the hunting zone.", false);
                    }
                }
            } else {
                if (Game.Player.WantedLevel < 2) {
                    Game.Player.WantedLevel = 2;
                    Notification.Show("~r~You killed a protected animal, so rangers now have you on file.", false);
                }
            }
        }
    }

    /// <summary>
    /// True for a ped that exists, is alive, is not the player and is not a registered animal
    /// model.
    /// </summary>
    private bool IsHuntingCarcass(Ped p)
    {
        if (p == null || !p.Exists()) return false;
        return !p.IsDead && !p.IsPlayer && !IsRegisteredAnimal(p);
    }

    /// <summary>
    /// Returns the ped the player is free-aiming at, or null when not aiming at an entity, when the
    /// handle is 0, or when the entity is not a ped.
    /// </summary>
    private Ped GetPlayerAimingPed()
    {
        OutputArgument resultHandle = new OutputArgument();
        // The native fills the output argument with the entity handle and returns false when there
        // is no target.
        if (!Function.Call<bool>(Hash.GET_ENTITY_PLAYER_IS_FREE_AIMING_AT, Game.Player.Handle, resultHandle)) return null;
        int handle = resultHandle.GetResult<int>();
        if (handle == 0) return null;
        return Entity.FromHandle(handle) as Ped;
    }

    /// <summary>
    /// Runs each tick while the player free-aims. Outside the 650 m circle any aiming raises the
    /// wanted level to 2. Inside it, only aiming at an unregistered ped does.
    /// </summary>
    private void CheckForIllegalPoach()
    {
        Ped player = Game.Player.Character;
        if (player == null || !player.Exists()) return;
        bool aiming = Function.Call<bool>(Hash.IS_PLAYER_FREE_AIMING, Game.Player.Handle);
        if (!aiming) return;
        bool insideZone = IsInsideHuntingZone(player.Position);
        // This branch does not look at the target at all: aiming at nothing outside the circle is
        // penalised the same way.
        if (!insideZone) {
            // Suspicious to point a weapon outside
            if (Game.Player.WantedLevel < 2) {
                Game.Player.WantedLevel = 2;
                Notification.Show("~r~You shouldn't be killing protected animals outside the hunting zone.", false);
            }
            return;
        }
        // Inside the circle, aiming at nothing or at a registered animal is allowed.
        Ped aimed = GetPlayerAimingPed();
        if (aimed == null || !aimed.Exists()) return;
        if (IsRegisteredAnimal(aimed)) return;
        if (Game.Player.WantedLevel < 2) {
            Game.Player.WantedLevel = 2;
            Notification.Show("~r~This animal is not on your SHVDN3 hunting license!!!!", false);
        }
    }

    /// <summary>
    /// XP needed to leave a level: 10 at level 1, then round(10 * 2^((level-1) * 0.8)). For example
    /// level 2 needs round(17.41) = 17, level 3 needs round(30.31) = 30 and level 4 needs
    /// round(52.78) = 53.
    /// </summary>
    private int NextLicenseCost(int level)
    {
        if (level <= 1) return 10;
        return (int)Math.Round(10.0 * Math.Pow(2.0, (level - 1) * 0.8));
    }

    /// <summary>
    /// Spends XP across as many levels as it covers, posting one notification per level. For
    /// example 30 XP at level 1 pays 10 to reach level 2, then 17 to reach level 3, and keeps 3,
    /// which is short of the 30 that level 3 needs.
    /// </summary>
    private void CheckLevelUp()
    {
        while (huntingLicenseXp >= NextLicenseCost(huntingLicenseLevel))
        {
            huntingLicenseXp -= NextLicenseCost(huntingLicenseLevel);
            huntingLicenseLevel++;
            ShowSubtitle("License upgraded", $"You are now at hunting license level {huntingLicenseLevel}!", 3500);
        }
    }

    /// <summary>
    /// Called every frame while a menu is open to block weapon selection, attack, aim and camera
    /// look. Disabling only lasts one frame, so it has to be repeated each tick.
    /// </summary>
    private void DisableMap()
    {
        Function.Call(Hash.DISABLE_CONTROL_ACTION, 0, (int)GTA.Control.SelectWeapon, true); // TAB --> INVENTORY USE
        Function.Call(Hash.DISABLE_CONTROL_ACTION, 0, (int)GTA.Control.SelectWeaponUnarmed, true);
        Function.Call(Hash.DISABLE_CONTROL_ACTION, 0, (int)GTA.Control.SelectWeaponMelee, true);
        Function.Call(Hash.DISABLE_CONTROL_ACTION, 0, (int)GTA.Control.SelectWeaponHandgun, true);
        Function.Call(Hash.DISABLE_CONTROL_ACTION, 0, (int)GTA.Control.SelectWeaponShotgun, true);
        Function.Call(Hash.DISABLE_CONTROL_ACTION, 0, (int)GTA.Control.SelectWeaponSmg, true);
        Function.Call(Hash.DISABLE_CONTROL_ACTION, 0, (int)GTA.Control.SelectWeaponAutoRifle, true);
        Function.Call(Hash.DISABLE_CONTROL_ACTION, 0, (int)GTA.Control.SelectWeaponSniper, true);
        Function.Call(Hash.DISABLE_CONTROL_ACTION, 0, (int)GTA.Control.SelectWeaponHeavy, true);
        Function.Call(Hash.DISABLE_CONTROL_ACTION, 0, (int)GTA.Control.SelectWeaponSpecial, true);
        Function.Call(Hash.DISABLE_CONTROL_ACTION, 0, (int)GTA.Control.NextWeapon, true);
        Function.Call(Hash.DISABLE_CONTROL_ACTION, 0, (int)GTA.Control.PrevWeapon, true);
        Function.Call(Hash.DISABLE_CONTROL_ACTION, 0, 14, true);
        Function.Call(Hash.DISABLE_CONTROL_ACTION, 0, 15, true);
        Function.Call(Hash.DISABLE_CONTROL_ACTION, 0, (int)GTA.Control.Attack, true);
        Function.Call(Hash.DISABLE_CONTROL_ACTION, 0, (int)GTA.Control.Aim, true);
        Function.Call(Hash.DISABLE_CONTROL_ACTION, 0, 263, true);
        Function.Call(Hash.DISABLE_CONTROL_ACTION, 0, 264, true);
        Function.Call(Hash.DISABLE_CONTROL_ACTION, 0, 142, true);
        Function.Call(Hash.DISABLE_CONTROL_ACTION, 0, (int)GTA.Control.LookLeftRight, true);
        Function.Call(Hash.DISABLE_CONTROL_ACTION, 0, (int)GTA.Control.LookUpDown, true);
    }

    // -------------------- Corpse fading --------------------
    private void StartCorpseFade(Ped ped, int durationMs = 4000)
    {
        // Missing peds are ignored; the setup calls below are wrapped so a failure there still
        // lets the fade proceed.
        if (ped == null || !ped.Exists()) return;
        try
        {
            // Marking the corpse persistent and as a mission entity keeps the game from cleaning
            // it up mid-fade. Turning off collision and freezing it keep it in place while it
            // turns transparent.
            ped.IsPersistent = true;
            Function.Call(Hash.SET_ENTITY_AS_MISSION_ENTITY, ped.Handle, true, true);
            Function.Call(Hash.SET_ENTITY_COLLISION, ped.Handle, false, false);
            Function.Call(Hash.FREEZE_ENTITY_POSITION, ped.Handle, true);
        }
        catch { }
        // Durations under 500 ms are raised to 500, which also keeps the division in
        // ProcessFadingCorpses away from zero.
        fadingCorpses.Add(new FadingCorpse { Ped = ped, StartTime = Game.GameTime, Duration = Math.Max(500, durationMs) });
    }

    /// <summary>
    /// Lowers each corpse's alpha in proportion to elapsed time and deletes it at the end.
    /// </summary>
    private void ProcessFadingCorpses()
    {
        if (fadingCorpses.Count == 0) return;
        // Iterates backwards so RemoveAt does not shift entries that have not been visited yet.
        for (int i = fadingCorpses.Count - 1; i >= 0; i--)
        {
            FadingCorpse corpse = fadingCorpses[i];
            if (corpse.Ped == null || !corpse.Ped.Exists())
            {
                fadingCorpses.RemoveAt(i);
                continue;
            }

            // For example 2500 ms into a 5000 ms fade gives progress 0.5 and alpha (int)(255 *
            // 0.5) = 127.
            float progress = (float)(Game.GameTime - corpse.StartTime) / corpse.Duration;
            progress = Math.Max(0f, Math.Min(1f, progress));
            int alpha = (int)(255f * (1f - progress));
            try
            {
                Function.Call(Hash.SET_ENTITY_ALPHA, corpse.Ped.Handle, alpha, false);
            }
            catch { }

            // At full progress the alpha is reset before deletion, and the entry is removed even
            // if deletion throws.
            if (progress >= 1f)
            {
                try
                {
                    if (corpse.Ped.Exists())
                    {
                        Function.Call(Hash.RESET_ENTITY_ALPHA, corpse.Ped.Handle);
                        corpse.Ped.Delete();
                    }
                }
                catch { }
                fadingCorpses.RemoveAt(i);
            }
        }
    }

    // -------------------- Stores & Items Load --------------------
    private void LoadSettings()
    {
        // Any error, such as an unreadable ini, is reported as a notification and leaves
        // inventoryItems as far as it got, so ApplyConfiguredPrices changes only the items that
        // were read.
        try
        {
            // Creates the folder first so that settings.Save further down has somewhere to write
            // the file.
            string dir = Path.GetDirectoryName(inventorySavePath);
            if (!Directory.Exists(dir))
                Directory.CreateDirectory(dir);

            ScriptSettings settings =
                ScriptSettings.Load(inventorySavePath);

            // Clearing first makes a reload replace the earlier values instead of merging with
            // them.
            inventoryItems.Clear();

            // Defaults used when the ini lacks a key, keyed by store item Name. Each default
            // equals the Price that ConfigureStores gives the same item, so an unedited ini leaves
            // every price unchanged.
            var items = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase)
            {
                ["Raw hide"] = 250,
                ["Rabbit hide"] = 750,
                ["Deer hide"] = 10050,
                ["Raw Bacon"] = 100,
                ["Raw Steak"] = 100,
                ["Beef"] = 5000,
                ["Chicken"] = 100,
                ["Rabbit"] = 200,
                ["Knife"] = 10,
                ["SHVDNHun_Hunting_map1"] = 8,
                ["SHVDNHun_Hunting_map2"] = 12,
                ["Hunting Whisle"] = 15,
                ["Sharpening Stone"] = 5,
                ["Fixit tool"] = 15,
                ["Fure Clip"] = 3,
                ["Elasstic Sling1"] = 6,
                ["Elasstic Sling2"] = 20,
                ["Elasstic Sling3"] = 18,
                ["Backpack"] = 25,
                ["Backpack2"] = 30,
                ["Agility Amulet"] = 10,
                ["Stamina Potion"] = 25,
                ["Marksman Stone"] = 8,
                ["Animal Tracker"] = 50,
                ["Bait"] = 40,
                ["Alarm Trap"] = 80,
                ["Camera Trap"] = 70,
                ["Campfire Kit"] = 60,
                ["Saw"] = 50,
                ["Compass"] = 45,
                ["Binocular"] = 35,
                ["Tripod"] = 30,
                ["Common Pelt"] = 25,
            };

            foreach (var item in items)
            {
                int qty = settings.GetValue<int>(
                    "Inventory",
                    item.Key,
                    item.Value
                );

                // Negative values from the ini are clamped to 0; for example -5 becomes 0, which
                // would make that item free.
                inventoryItems[item.Key] = Math.Max(0, qty);
                // Writing every value back means the saved ini ends up listing every item key with
                // its effective value, ready to be edited.
                settings.SetValue<int>(
                    "Inventory",
                    item.Key,
                    inventoryItems[item.Key]
                );
            }

            settings.Save();
        }
        catch (Exception ex)
        {
            // Only the exception message is shown; startup continues with whatever values were
            // loaded.
            Notification.Show(
                "~r~Config load error: " + ex.Message,
                false
            );
        }
    }

    // Prices configured in the ini override the defaults
    private void ApplyConfiguredPrices()
    {
        // Must run after ConfigureStores and LoadSettings, which is the order OnInit uses; item
        // Names without an ini value keep their built-in Price.
        foreach (StoreCfg store in Stores.Values)
        {
            foreach (StoreItem item in store.Items.Values)
            {
                // Matching uses the item Name (the dictionary ignores case), not the display
                // Label.
                if (inventoryItems.TryGetValue(item.Name, out int q))
                    item.Price = q;
            }
        }
    }

    // -------------------- Init (attach after map load) --------------------
    private void OnInit(object sender, EventArgs e)
    {
        // Keeps returning until loading ends, so the setup below never runs against a world that
        // is not ready.
        if (Game.IsLoading) return;

        // Unhooks first so the setup runs once, even though the Wait and Yield calls below hand
        // control back to the game.
        Tick -= OnInit;
        // Short settle delay before spawning peds and blips.
        Script.Wait(750);

        // Order matters: stores must exist before prices are applied and clerks are spawned, and
        // dialogues must exist before tickHandler can open one.
        ConfigureStores();
        LoadSettings();
        ApplyConfiguredPrices();
        ConfigureAnimals();
        ConfigureDialogues();
        CreateInitialBlips();
        // Attached before textures finish loading, so menus opened early draw placeholder squares
        // until texturesLoaded turns true.
        Tick += tickHandler;

        Notification.Show("~w~Hunter ~s~menu-less loaded with ~y~E~s~ for stores.", false);
        // preload item textures and wait briefly
        Function.Call(Hash.REQUEST_STREAMED_TEXTURE_DICT, TEXTURE_DICT, true);
        // Polls for up to 3000 ms of game time, yielding each pass; if the dictionary is still not
        // loaded, texturesLoaded stays false for the whole session.
        int waitStart = Game.GameTime;
        while (!texturesLoaded && Game.GameTime - waitStart < 3000) {
            texturesLoaded = Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, TEXTURE_DICT);
            Script.Yield();
        }
    }

    /// <summary>
    /// Spawns one invulnerable, persistent clerk ped per store location and, when the location asks
    /// for one, a short-range blip on that ped. TryGetClosestStore only offers a store whose clerk
    /// exists, so a location whose ped fails to spawn cannot be used.
    /// </summary>
    private void CreateInitialBlips()
    {
        foreach (var kv in Stores)
        {
            StoreCfg store = kv.Value;
            foreach (Location loc in store.Loc)
            {
                Vector3 pos = loc.Coords.ToV3();
                // A ground height under 1 is taken as a failed probe; the second probe starts 50 m
                // higher, and the coordinate's own Z is the last fallback.
                float groundZ = World.GetGroundHeight(pos);
                if (groundZ < 1f)
                {
                    groundZ = World.GetGroundHeight(pos + new Vector3(0f, 0f, 50f));
                }
                if (groundZ < 1f)
                {
                    groundZ = pos.Z;
                }
                // The clerk is placed 0.5 m above the resolved ground.
                Vector3 storeBasePos = new Vector3(pos.X, pos.Y, groundZ + 0.5f);

                // An invalid model name falls back to a fixed model string.
                Model model = new Model(store.Ped_Model);
                if (!model.IsValid)
                {
                    model = new Model("Bkrpland_catas");
                }

                // After the request, the loop below waits in 10 ms steps until the model loads or
                // about 5000 ms of real time have passed since the timestamp taken on the next
                // line.
                model.Request(5000);
                DateTime deadline = DateTime.UtcNow;
                while (!model.IsLoaded && (DateTime.UtcNow - deadline).TotalMilliseconds < 5000)
                {
                    Wait(10);
                }

                if (model.IsLoaded)
                {
                    // If the model never loaded, no ped is created and the location stays without
                    // a clerk.
                    loc.Ped_Handle = World.CreatePed(model, storeBasePos, 0f);

                    if (loc.Ped_Handle == null || !loc.Ped_Handle.Exists()) {
                        model.MarkAsNoLongerNeeded();
                    } else {
                        // Heading comes from the H component of the location's coordinates.
                        loc.Ped_Handle.Heading = loc.Coords.GetHeading();
                        loc.Ped_Handle.IsPersistent = true;
                        // Blocking permanent events, disabling ragdoll and making the clerk
                        // invincible keep it from reacting, falling or dying.
                        loc.Ped_Handle.BlockPermanentEvents = true;
                        loc.Ped_Handle.CanRagdoll = false;
                        loc.Ped_Handle.IsInvincible = true;
                        // A scenario call that throws falls back to the gardener scenario; an
                        // empty scenario name starts none.
                        try {
                            if (!string.IsNullOrEmpty(store.Ped_Scenario)) Function.Call(Hash.TASK_START_SCENARIO_IN_PLACE, loc.Ped_Handle.Handle, store.Ped_Scenario, 0, true);
                        } catch {
                            Function.Call(Hash.TASK_START_SCENARIO_IN_PLACE, loc.Ped_Handle.Handle, "WORLD_GARDENER_CLIP", 0, true);
                        }
                        model.MarkAsNoLongerNeeded();

                        // The blip is attached to the clerk ped, so it follows the ped and
                        // disappears with it.
                        if (loc.Blip) {
                            Blip b = loc.Ped_Handle.AddBlip();
                            b.Sprite = (BlipSprite)store.Blip_Sprite;
                            b.Color = (BlipColor)store.Blip_Color;
                            b.Scale = store.Blip_Scale;
                            b.Name = store.Blip_Name;
                            b.IsShortRange = true;
                        }
                    }

                }
            }
        }
    }

    // ======================= Stores Definition =======================
    private void ConfigureStores()
    {
        // Reset here so every startup begins with the skinning notice turned off.
        animalInitialized = false;
        // These values are written again here, overriding the field initialiser.
        StoresConfig.AllowedDistanceFromStore = 10f;
        StoresConfig.RequireStoreOpen = true;

        // -------------------- STORE 1: Hunter Shop (sells tools) --------------------
        StoreCfg hunterShop = new StoreCfg
        {
            Type = StoreMode.Buy,
            Blip_Name = "Hunter Shop",
            Blip_Type = HUNTER_SHOP,
            Blip_Sprite = 141,
            Blip_Color = 0, // White
            Blip_Scale = 0.80f,
            Blip_Display = "BUY FROM HERE",
            Ped_Model = "ig_hunter",
            Ped_Scenario = "WORLD_GARDENER_CLIP",
            Open24Hours = false,
            MinDistanceToClose = 2f,
        };
        // Each store has one location whose hours run 10 to 18; see IsStoreOpenSwitch for how the
        // bounds are applied.
        hunterShop.Loc.Add(new Location
        {
            Model = "PLAZA_1",
            Coords = new Vector4(-773.26f, 5597.76f, 33.61f, 174.37f),
            Blip = true,
            OpenHours = new OpeningTimes { Start = 10, End = 18 }
        });
        // Keys and Names are the ini and drop keys; Label is what the menu shows and what is added
        // to the inventory. Buying "Raw hide", for example, adds "Bait" to the inventory.
        hunterShop.Items = new Dictionary<string, StoreItem>(StringComparer.OrdinalIgnoreCase)
        {
            ["Raw hide"] = new StoreItem { Name = "Raw hide", Label = BAIT_ITEM, Tex = "bait.png", Price = 250, Licenses = new List<string> { "Hunting License" } },
            ["Rabbit hide"] = new StoreItem { Name = "Rabbit hide", Label = CAMPFIRE_ITEM, Tex = "campfire_kit.png", Price = 750, Licenses = new List<string> { "Hunting License" } },
            ["Deer hide"] = new StoreItem { Name = "Deer hide", Label = ANIMALTRACKER_ITEM, Tex = "animal_tracker.png", Price = 10050, Licenses = new List<string> { "Tracker License" } },
            ["Raw Bacon"] = new StoreItem { Name = "Raw Bacon", Label = "Paradise Map", Tex = "paradise_map.png", Price = 100, Licenses = new List<string> { "Map License" } },
            ["Raw Steak"] = new StoreItem { Name = "Raw Steak", Label = "Hunter Whisle", Tex = "hunter_whisle.png", Price = 100, Licenses = new List<string> { "Whistle License" } },
            ["Beef"] = new StoreItem { Name = "Beef", Label = "Sharpening Stone", Tex = "sharpening_stone.png", Price = 5000, Licenses = new List<string> { "Stone License" } },
            ["Chicken"] = new StoreItem { Name = "Chicken", Label = "Fixit Guide", Tex = "fixit_guide.png", Price = 100, Licenses = new List<string> { "Tool License" } },
            ["Rabbit"] = new StoreItem { Name = "Rabbit", Label = "Fur Clip", Tex = "fur_clip.png", Price = 200, Licenses = new List<string> { "Tool License" } },
        };
        // Hunter Shop is the only Buy store, and UpdateOpenMenus draws it with the icon buy menu.
        Stores[HUNTER_SHOP] = hunterShop;

        // -------------------- STORE 2: Camping Shop (buys raw meat) --------------------
        StoreCfg campingShop = new StoreCfg
        {
            Type = StoreMode.Sell,
            Blip_Name = "Hunter Camping",
            Blip_Type = CAMPING_SHOP,
            Blip_Sprite = 141,
            Blip_Color = 0, // White
            Blip_Scale = 0.80f,
            Blip_Display = "SELL HERE",
            Ped_Model = "a_m_m_hillbilly_01",
            Ped_Scenario = "WORLD_GARDENER_CLIP",
            Open24Hours = false,
            MinDistanceToClose = 2f,
        };
        campingShop.Loc.Add(new Location
        {
            Model = "PLAZA_2",
            Coords = new Vector4(-42.38f, -1473.82f, 31.81f, 4.12f),
            Blip = true,
            OpenHours = new OpeningTimes { Start = 10, End = 18 }
        });
        // Sell stores take items whose Label the player holds; drops from skinning resolve their
        // Name keys to these Labels through ResolveItemLabel.
        campingShop.Items = new Dictionary<string, StoreItem>(StringComparer.OrdinalIgnoreCase)
        {
            ["Knife"] = new StoreItem { Name = "Knife", Label = "Raw Venison", Tex = "raw_venison.png", Price = 10, Licenses = new List<string> { CAMPING_SHOP } },
            ["SHVDNHun_Hunting_map1"] = new StoreItem { Name = "SHVDNHun_Hunting_map1", Label = "Raw Boar", Tex = "raw_boar.png", Price = 8, Licenses = new List<string> { CAMPING_SHOP } },
            ["SHVDNHun_Hunting_map2"] = new StoreItem { Name = "SHVDNHun_Hunting_map2", Label = "Raw Coyote", Tex = "raw_coyote.png", Price = 12, Licenses = new List<string> { CAMPING_SHOP } },
            ["Hunting Whisle"] = new StoreItem { Name = "Hunting Whisle", Label = "Raw Beef", Tex = "raw_beef.png", Price = 15, Licenses = new List<string> { CAMPING_SHOP } },
            ["Sharpening Stone"] = new StoreItem { Name = "Sharpening Stone", Label = "Raw Chicken", Tex = "raw_chicken.png", Price = 5, Licenses = new List<string> { CAMPING_SHOP } },
            ["Fixit tool"] = new StoreItem { Name = "Fixit tool", Label = "Raw Pork", Tex = "raw_pork.png", Price = 15, Licenses = new List<string> { CAMPING_SHOP } },
            ["Fure Clip"] = new StoreItem { Name = "Fure Clip", Label = "Raw Rabbit", Tex = "raw_rabbit.png", Price = 3, Licenses = new List<string> { CAMPING_SHOP } },
            ["Elasstic Sling1"] = new StoreItem { Name = "Elasstic Sling1", Label = "Raw Rat", Tex = "raw_rat.png", Price = 6, Licenses = new List<string> { CAMPING_SHOP } },
        };
        Stores[CAMPING_SHOP] = campingShop;

        // -------------------- STORE 3: Gravedigger Shop (buys hides) --------------------
        StoreCfg gravediggerShop = new StoreCfg
        {
            Type = StoreMode.Sell,
            Blip_Name = "Gravedigger Shop",
            Blip_Type = GRAVEDIGGER_SHOP,
            Blip_Sprite = 141,
            Blip_Color = 0, // White
            Blip_Scale = 0.80f,
            Blip_Display = "SELL HERE",
            Ped_Model = "a_m_m_hillbilly_01",
            Ped_Scenario = "WORLD_GARDENER_CLIP",
            Open24Hours = false,
            MinDistanceToClose = 2f,
        };
        gravediggerShop.Loc.Add(new Location
        {
            Model = "PLAZA_3",
            Coords = new Vector4(464.65f, -786.75f, 27.36f, 93.47f),
            Blip = true,
            OpenHours = new OpeningTimes { Start = 10, End = 18 }
        });
        gravediggerShop.Items = new Dictionary<string, StoreItem>(StringComparer.OrdinalIgnoreCase)
        {
            ["Elasstic Sling2"] = new StoreItem { Name = "Elasstic Sling2", Label = "Deer Hide", Tex = "deer_hide.png", Price = 20, Licenses = new List<string> { GRAVEDIGGER_SHOP } },
            ["Elasstic Sling3"] = new StoreItem { Name = "Elasstic Sling3", Label = "Boar Hide", Tex = "boar_hide.png", Price = 18, Licenses = new List<string> { GRAVEDIGGER_SHOP } },
            ["Backpack"] = new StoreItem { Name = "Backpack", Label = "Coyote Pelt", Tex = "coyote_pelt.png", Price = 25, Licenses = new List<string> { GRAVEDIGGER_SHOP } },
            ["Backpack2"] = new StoreItem { Name = "Backpack2", Label = "Cow Hide", Tex = "cow_hide.png", Price = 30, Licenses = new List<string> { GRAVEDIGGER_SHOP } },
            ["Agility Amulet"] = new StoreItem { Name = "Agility Amulet", Label = "Feathers", Tex = "feathers.png", Price = 10, Licenses = new List<string> { GRAVEDIGGER_SHOP } },
            ["Stamina Potion"] = new StoreItem { Name = "Stamina Potion", Label = "Pig Skin", Tex = "pig_skin.png", Price = 25, Licenses = new List<string> { GRAVEDIGGER_SHOP } },
            ["Marksman Stone"] = new StoreItem { Name = "Marksman Stone", Label = "Rabbit Fur", Tex = "rabbit_fur.png", Price = 8, Licenses = new List<string> { GRAVEDIGGER_SHOP } },
        };
        Stores[GRAVEDIGGER_SHOP] = gravediggerShop;

        // -------------------- STORE 4: Butcher (buys rare pelts) --------------------
        StoreCfg butcherShop = new StoreCfg
        {
            Type = StoreMode.Sell,
            Blip_Name = "Butcher",
            Blip_Type = BUTCHER_SHOP,
            Blip_Sprite = 141,
            Blip_Color = 1, // Red
            Blip_Scale = 0.80f,
            Blip_Display = "SELL HERE",
            Ped_Model = "s_m_m_linecook",
            Ped_Scenario = "WORLD_HUMAN_STAND_IMPATIENT",
            Open24Hours = false,
            MinDistanceToClose = 2f,
        };
        butcherShop.Loc.Add(new Location {
            Model = "PLAZA_1",
            Coords = new Vector4(1159.22f, -1374.77f, 34.72f, 273.25f),
            Blip = true,
            OpenHours = new OpeningTimes { Start = 10, End = 18 }
        });
        butcherShop.Items = new Dictionary<string, StoreItem>(StringComparer.OrdinalIgnoreCase)
        {
            ["Animal Tracker"] = new StoreItem { Name = "Animal Tracker", Label = "Cougar Pelt", Tex = "cougar_pelt.png", Price = 50, Licenses = new List<string> { BUTCHER_SHOP } },
            ["Bait"] = new StoreItem { Name = "Bait", Label = "Cougar Claw", Tex = "cougar_claw.png", Price = 40, Licenses = new List<string> { BUTCHER_SHOP } },
            ["Alarm Trap"] = new StoreItem { Name = "Alarm Trap", Label = "Primate Fur", Tex = "primate_fur.png", Price = 80, Licenses = new List<string> { BUTCHER_SHOP } },
            ["Camera Trap"] = new StoreItem { Name = "Camera Trap", Label = "Primate Skull", Tex = "primate_skull.png", Price = 70, Licenses = new List<string> { BUTCHER_SHOP } },
            ["Campfire Kit"] = new StoreItem { Name = "Campfire Kit", Label = "Dog Pelt", Tex = "dog_pelt.png", Price = 60, Licenses = new List<string> { BUTCHER_SHOP } },
            ["Saw"] = new StoreItem { Name = "Saw", Label = "Dog Tooth", Tex = "dog_tooth.png", Price = 50, Licenses = new List<string> { BUTCHER_SHOP } },
            ["Compass"] = new StoreItem { Name = "Compass", Label = "Husky Pelt", Tex = "husky_pelt.png", Price = 45, Licenses = new List<string> { BUTCHER_SHOP } },
            ["Binocular"] = new StoreItem { Name = "Binocular", Label = "Husky Tooth", Tex = "husky_tooth.png", Price = 35, Licenses = new List<string> { BUTCHER_SHOP } },
            ["Tripod"] = new StoreItem { Name = "Tripod", Label = "Hawk Feather", Tex = "hawk_feather.png", Price = 30, Licenses = new List<string> { BUTCHER_SHOP } },
            ["Common Pelt"] = new StoreItem { Name = "Common Pelt", Label = "Cormorant Feather", Tex = "cormorant_feather.png", Price = 25, Licenses = new List<string> { BUTCHER_SHOP } },
        };
        Stores[BUTCHER_SHOP] = butcherShop;

        // -------------------- Hunt zone --------------------
        huntZones.Add(new HuntZone
        {
            Name = "Hunting Reserve",
            Center = new Vector3(1125.88f, 4622.2f, 80.08f),
            Radius = 200f,
            MaxAnimals = 5,
            AllowedWeapons = new HashSet<string>(StringComparer.OrdinalIgnoreCase) { "WEAPON_SNIPERRIFLE", "WEAPON_MUSKET" }
        });
    }

    // ======================= Animals Definition =======================
    private void ConfigureAnimals()
    {
        // Arguments are model, rare flag, minimum and maximum skin time in seconds, and drops
        // given as (store item Name, minimum, maximum) units. The first six models are in
        // ExcludedSpawnModels, so they are never spawned by the hunt zone.
        AddAnimal(ANIMAL_COUGAR, true, 10, 20, new (string item, int @base, int max)[] {
            ("Animal Tracker", 1, 6), ("Bait", 1, 3)
        });
        AddAnimal(ANIMAL_PANTHER, true, 10, 20, new (string item, int @base, int max)[] {
            ("Animal Tracker", 1, 6), ("Bait", 1, 3)
        });
        AddAnimal(ANIMAL_CHIMP, true, 15, 30, new (string item, int @base, int max)[] {
            ("Alarm Trap", 1, 8), ("Camera Trap", 1, 8)
        });
        AddAnimal(ANIMAL_RHESUS, true, 15, 30, new (string item, int @base, int max)[] {
            ("Alarm Trap", 1, 11), ("Camera Trap", 1, 11)
        });
        AddAnimal(ANIMAL_SHEPHERD, true, 10, 20, new (string item, int @base, int max)[] {
            ("Campfire Kit", 1, 2), ("Saw", 1, 2)
        });
        AddAnimal(ANIMAL_HUSKY, false, 8, 15, new (string item, int @base, int max)[] {
            ("Compass", 1, 5), ("Binocular", 1, 3)
        });
        // Example: skinning a deer takes 7 to 15 s and yields 1 to 5 "Deer Hide" and 1 to 3 "Raw
        // Venison", because the keys resolve to those Labels.
        AddAnimal("a_c_deer", false, 7, 15, new (string item, int @base, int max)[] {
            ("Elasstic Sling2", 1, 5), ("Knife", 1, 3)
        });
        AddAnimal("a_c_chickenhawk", true, 5, 10, new (string item, int @base, int max)[] {
            ("Tripod", 1, 3)
        });
        AddAnimal("a_c_cormorant", true, 6, 12, new (string item, int @base, int max)[] {
            ("Common Pelt", 1, 3)
        });
        AddAnimal("a_c_rat", false, 5, 9, new (string item, int @base, int max)[] {
            ("Elasstic Sling1", 1, 3)
        });
        AddAnimal("a_c_boar", false, 7, 15, new (string item, int @base, int max)[] {
            ("Elasstic Sling3", 1, 3), ("SHVDNHun_Hunting_map1", 1, 2)
        });
        AddAnimal("a_c_coyote", false, 7, 11, new (string item, int @base, int max)[] {
            ("Backpack", 1, 3), ("SHVDNHun_Hunting_map2", 1, 3)
        });
        AddAnimal("a_c_cow", false, 10, 18, new (string item, int @base, int max)[] {
            ("Backpack2", 1, 2), ("Hunting Whisle", 1, 3)
        });
        AddAnimal("a_c_hen", false, 4, 7, new (string item, int @base, int max)[] {
            ("Agility Amulet", 1, 1), ("Sharpening Stone", 1, 3)
        });
        AddAnimal("a_c_pig", false, 6, 11, new (string item, int @base, int max)[] {
            ("Stamina Potion", 1, 3), ("Fixit tool", 1, 3)
        });
        AddAnimal("a_c_rabbit_01", false, 5, 9, new (string item, int @base, int max)[] {
            ("Marksman Stone", 1, 1), ("Fure Clip", 1, 2)
        });
    }

    // Animals helpers
    private void AddAnimal(string model, bool rare, int minDmg, int maxDmg, (string item, int @base, int max)[] drops)
    {
        // The model hash is computed once here; every later identification of a ped compares
        // Model.Hash against it.
        AnimalCfg cfg = new AnimalCfg
        {
            Rare = rare,
            Mindmg = minDmg,
            Maxdmg = maxDmg,
            Model = model,
            ModelHash = Game.GenerateHash(model)
        };
        foreach (var d in drops)
            cfg.Drops.Add(new AnimalDrop { Item = d.item, Base = d.@base, Max = d.max });
        // A second call with the same model replaces the earlier entry.
        Animals[model] = cfg;
    }

    /// <summary>
    /// Each factory builds its node index, so BeginStoreDialogue can look up node 1 directly.
    /// </summary>
    private void ConfigureDialogues()
    {
        storeDialogues[HUNTER_SHOP] = CreateHunterDialogue();
        storeDialogues[CAMPING_SHOP] = CreateCampingDialogue();
        storeDialogues[GRAVEDIGGER_SHOP] = CreateGravediggerDialogue();
        storeDialogues[BUTCHER_SHOP] = CreateButcherDialogue();
    }

    // -------------------- Tick Handler --------------------
    private void tickHandler(object sender, EventArgs e)
    {
        // An exception in any step skips the rest of that step list for this frame and shows a
        // notification, but the skinning block below still runs.
        try
        {
            // Drawing comes first so that the menu click handling inside it runs before the
            // legality checks and CheckStoresInteraction.
            UpdateOpenMenus();
            // While a menu is open, weapon and look controls are disabled and one HUD component is
            // hidden for this frame.
            if (dialogueOn || storeMenuOpen)
            {
                DisableMap();
                Function.Call(Hash.HIDE_HUD_COMPONENT_THIS_FRAME, 19);
            }
            // Both legality checks run even while a menu is open.
            CheckForIllegalPoach();
            CheckForIllegalKills();
            ProcessFadingCorpses();
            // The "Press to talk" help text is shown only while no menu is open.
            if (!dialogueOn && !storeMenuOpen) ShowStorePrompt();
            UpdateTracker();
            ProcessBaitAttractions();
            EnsureAnimalSpawnsInZones();
            HuntingAreaCheckAndAlerts();
            DespawnFarAnimals();
            // Runs last so that a cancel press closes the menu after this frame's drawing.
            CheckStoresInteraction();
        }
        catch (Exception ex)
        {
            Notification.Show("~r~Hunting error: " + ex.Message, false);
        }

        // Runs outside the try block, so skinning keeps progressing and finishes even if an
        // earlier step throws.
        if (skinning) {
            // block attacking, sprinting and jumping while skinning
            Function.Call(Hash.DISABLE_CONTROL_ACTION, 0, (int)GTA.Control.Attack, true);
            Function.Call(Hash.DISABLE_CONTROL_ACTION, 0, (int)GTA.Control.Aim, true);
            Function.Call(Hash.DISABLE_CONTROL_ACTION, 0, 263, true);
            Function.Call(Hash.DISABLE_CONTROL_ACTION, 0, (int)GTA.Control.Sprint, true);
            Function.Call(Hash.DISABLE_CONTROL_ACTION, 0, (int)GTA.Control.Jump, true);

            // Progress bar
            float elapsed = (Game.GameTime - skinStartTime) / 1000f;
            // Elapsed and total time are in seconds. For example 4.2 s into a 7 s skin gives
            // round(0.6 * 100) = 60 percent.
            float dur = skinDurationMs / 1000f;
            int pct = (int)Math.Round(Math.Min(1f, elapsed / dur) * 100f);

            Vector2 skinBarPos = new Vector2(0.5f, 0.9f);

            // Bar centred at x 0.5, y 0.9, sized 0.3 by 0.018; the label combines the skinning
            // text with the percentage.
            DrawTimerBarBasicSkinning(skinBarPos, 0.3f, 0.018f, elapsed, dur, Color.FromArgb(160, 10, 10, 10), Color.FromArgb(255, 17, 163, 156), string.Format("{0} {1}%", Lang.Skinning, pct));
            // Completion is driven by game time, so it does not depend on the animation still
            // playing.
            if (Game.GameTime >= skinEndTime) {
                FinishSkinning(true);
            }
        }
    }

    /// <summary>
    /// Handles cancel and confirm input for whichever menu is open, and otherwise opens a dialogue
    /// when the interact key is pressed near a store clerk.
    /// </summary>
    private void CheckStoresInteraction()
    {
        // While the dialogue is open only cancel is handled here; options are picked inside
        // DrawDialogueMenu.
        if (dialogueOn)
        {
            if (Game.IsControlJustPressed(Control.FrontendCancel) ||
                Game.IsControlJustPressed(Control.PhoneCancel))
            {
                CloseDialogue();
            }
            return;
        }

        // Either cancel control closes the store menu before any other input is read.
        if (storeMenuOpen)
        {
            if (Game.IsControlJustPressed(Control.FrontendCancel) ||
                Game.IsControlJustPressed(Control.PhoneCancel))
            {
                CloseStoreMenu();
                return;
            }
            // An unknown store name makes the method return without handling input.
            if (!Stores.TryGetValue(openStoreName, out StoreCfg store)) return;

            // Keyboard navigation for stores without a drawn menu
            if (!string.Equals(openStoreName, HUNTER_SHOP, StringComparison.OrdinalIgnoreCase) && store.Type != StoreMode.Sell)
            {
                // Keyboard control applies only to stores that are neither Hunter Shop nor Sell
                // stores. The index is clamped to 0..count-1 and the quantity to 1..100; with an
                // empty list the index can reach -1, which ConfirmStoreTransaction rejects.
                int count = GetItems(openStoreName).Count;
                if (Game.IsControlJustPressed(Control.PhoneUp))
                    storeSelectedIndex = Math.Max(0, storeSelectedIndex - 1);
                if (Game.IsControlJustPressed(Control.PhoneDown))
                    storeSelectedIndex = Math.Min(count - 1, storeSelectedIndex + 1);
                if (Game.IsControlJustPressed(Control.PhoneLeft))
                    storeQuantity = Math.Max(1, storeQuantity - 1);
                if (Game.IsControlJustPressed(Control.PhoneRight))
                    storeQuantity = Math.Min(100, storeQuantity + 1);
                if (Game.IsControlJustPressed(Control.FrontendAccept))
                    ConfirmStoreTransaction();
            }
            return;
        }

        // Only open dialogue if within interaction range of a store NPC
        if (Game.IsControlJustPressed(INTERACT_KEY) && TryGetClosestStore(out string storeName, out Location loc))
        {
            // Hours are checked at the moment of interaction, and again when a store menu is
            // opened from the dialogue.
            if (!IsStoreOpenSwitch(storeName, loc))
            {
                ShowSubtitle(Lang.StoresTitle, "This store is closed at this hour.", 3500);
            }
            else
            {
                BeginStoreDialogue(storeName, loc);
            }
        }
    }

    // -------------------- Key Handler --------------------
    private void OnMenuOpenKey(object sender, KeyEventArgs e)
    {
    }

    /// <summary>
    /// Drops the height component, leaving the horizontal position.
    /// </summary>
    private Vector3 Flatten(Vector3 v) { return new Vector3(v.X, v.Y, 0f); }

    /// <summary>
    /// Returns 0 when the inventory is unavailable or does not contain the item.
    /// </summary>
    private int GetInventoryCount(string itemName)
    {
        var dict = GetInventory()?.GetItems();
        return dict != null && dict.TryGetValue(itemName, out int q) ? q : 0;
    }

    /// <summary>
    /// Finds the first hunt zone that holds the player, reacts to entering or leaving it, and while
    /// inside blocks attack and aim unless the selected weapon is allowed.
    /// </summary>
    private void HuntingAreaCheckAndAlerts()
    {
        Vector3 playerPos = Game.Player.Character.Position;
        HuntZone zone = null;
        // Zones are checked in list order and the first match wins.
        foreach (HuntZone z in huntZones)
        {
            if (playerPos.DistanceTo(z.Center) <= z.Radius)
            {
                zone = z;
                break;
            }
        }

        // Only a change of zone runs the toggle, so spawning is armed once on entry and not on
        // every frame.
        if (zone != currentHuntArea)
        {
            if (zone != null)
            {
                currentHuntArea = zone;
                // The native is called with true on entry and false on exit, its two states
                // following the zone.
                Function.Call((Hash)HUNT_ZONE_TOGGLE_NATIVE, true);
                ArmAnimalSpawns();
            }
            else
            {
                Function.Call((Hash)HUNT_ZONE_TOGGLE_NATIVE, false);
                currentHuntArea = null;
                // Leaving the zone deletes every spawned animal and its blip.
                RemoveAllHuntAnimals();
            }
        }

        // Runs every frame while inside a zone that has a weapon list, so the block and the
        // subtitle hold as long as the wrong weapon is selected.
        if (currentHuntArea?.AllowedWeapons != null)
        {
            // The native returns an unsigned hash; it is cast to int so it can be compared with
            // Game.GenerateHash.
            uint weaponHash = Function.Call<uint>(Hash.GET_SELECTED_PED_WEAPON, Game.Player.Character);
            // Allowed names are hashed on each comparison; unarmed also fails this test, so in the
            // reserve only the listed rifles can attack or aim.
            if (!currentHuntArea.AllowedWeapons.Any(w => Game.GenerateHash(w) == (int)weaponHash))
            {
                // A 1 ms subtitle is refreshed every frame, so it disappears as soon as the
                // condition clears.
                Screen.ShowSubtitle("~r~That weapon is not allowed in this hunting zone.", 1);
                Function.Call(Hash.DISABLE_CONTROL_ACTION, 0, (int)GTA.Control.Attack, true);
                Function.Call(Hash.DISABLE_CONTROL_ACTION, 0, (int)GTA.Control.Aim, true);
            }
        }
    }

    /// <summary>
    /// Shows the help text every frame while a clerk's store is in range, naming the store by its
    /// blip name.
    /// </summary>
    private void ShowStorePrompt()
    {
        if (TryGetClosestStore(out string storeName, out Location loc))
        {
            string name = Stores[storeName].Blip_Name;
            Screen.ShowHelpTextThisFrame("Press ~INPUT_CONTEXT~ to talk to " + name + ".");
        }
    }

    // Store-check helpers
    private bool TryGetClosestStore(out string nearStoreName, out Location nearStoreLocation)
    {
        nearStoreName = null;
        nearStoreLocation = null;
        // Nearest store location within AllowedDistanceFromStore (10 m) whose clerk ped exists.
        float nearest = float.MaxValue;
        Vector3 p = Game.Player.Character.Position;
        foreach (var kv in Stores) {
            foreach (Location loc in kv.Value.Loc) {
                // Distance is taken from the configured coordinates, not from the clerk's current
                // position.
                float d = loc.Coords.ToV3().DistanceTo(p);
                if (d < StoresConfig.AllowedDistanceFromStore && d < nearest && loc.Ped_Handle != null && loc.Ped_Handle.Exists()) {
                    nearest = d;
                    nearStoreName = kv.Key;
                    nearStoreLocation = loc;
                }
            }
        }
        // False, with both outputs null, when no location qualifies.
        return nearStoreName != null;
    }

    /// <summary>
    /// Open when Start &lt;= hour &lt; End, using the in-game hour; with 10 and 18 the store opens
    /// at 10:00 and closes at 18:00. The window does not wrap past midnight, so Start 22 and End 4
    /// would never be open.
    /// </summary>
    private bool IsStoreOpenSwitch(string storeName, Location loc)
    {
        int hour = World.CurrentTimeOfDay.Hours;
        OpeningTimes times = loc.OpenHours;
        return hour >= times.Start && hour < times.End;
    }

    /// <summary>
    /// Entering the dialogue keeps the player still for 5000 ms; while dialogueOn is set,
    /// UpdateOpenMenus draws the dialogue each frame.
    /// </summary>
    private void BeginStoreDialogue(string storeName, Location loc)
    {
        dialogueStoreName = storeName;
        dialogueStoreLocation = loc;

        // Every dialogue built below has a node with Id 1 as its entry; a missing node or a store
        // without a dialogue would throw KeyNotFoundException.
        currentDialogNode = storeDialogues[storeName].Nodes[1];
        dialogueOn = true;

        Game.Player.Character.Task.StandStill(5000);
    }

    private void CloseDialogue()
    {
        dialogueOn = false;
        currentDialogNode = null;
        // Clearing all tasks also ends the stand-still started in BeginStoreDialogue.
        Game.Player.Character.Task.ClearAll();
    }

    /// <summary>
    /// Applies the option at the given index: follows its NextNode if it has one, and if the option
    /// ends the dialogue, opens the store menu named in its parameters before closing.
    /// </summary>
    private void PickDialogueOption(int userInput)
    {
        DialogueNode node = currentDialogNode;
        if (node == null) return;

        // Out-of-range indexes, including the -1 used for no hover, are ignored.
        if (userInput < 0 || userInput >= node.Options.Count) return;

        DialogueOption opt = node.Options[userInput];

        // Moves to the node whose Id matches NextNode; an Id that is not in the index throws.
        if (opt.NextNode != null)
        {
            currentDialogNode = storeDialogues[dialogueStoreName].Nodes[opt.NextNode.Value];
        }

        if (opt.End)
        {
            // Any action containing "StoreMenu" opens a menu; every dialogue in this class uses
            // "OpenStoreMenu" with its own store key.
            if (!string.IsNullOrEmpty(opt.Action) && opt.Action.Contains("StoreMenu"))
            {
                string openStoreName = (string)opt.ActionParams["store"];

                // Uses the location the dialogue was started from, so the hours check runs against
                // it; a store that has just closed shows the closed notice instead.
                OpenStoreMenuSurrogate(openStoreName, dialogueStoreLocation);
            }
            // Runs after the store opens, so in the next frame storeMenuOpen is the only open menu
            // and its drawing takes over.
            CloseDialogue();
        }
    }

    /// <summary>
    /// Draws at most one menu per frame: the dialogue when one is active, otherwise the icon buy
    /// menu for Hunter Shop, the icon sell menu for Sell stores, or a plain-text list for any other
    /// store.
    /// </summary>
    private void UpdateOpenMenus()
    {
        // Return early so the store menu is not drawn in the same frame as the dialogue.
        if (dialogueOn && currentDialogNode != null)
        {
            DrawDialogueMenu();
            return;
        }

        if (storeMenuOpen)
        {
            // Hunter Shop is matched by name, ignoring case, so it gets the buy layout whatever
            // its mode.
            if (string.Equals(openStoreName, HUNTER_SHOP, StringComparison.OrdinalIgnoreCase))
            {
                DrawInventoryMenu_Modern();
                return;
            }

            if (Stores.TryGetValue(openStoreName, out var sellStore) && sellStore.Type == StoreMode.Sell)
            {
                DrawSellMenu_Modern();
                return;
            }

            // Plain text fallback
            StoreCfg store = Stores[openStoreName];
            // Items appear in dictionary enumeration order, the same order GetItems returns for
            // the keyboard index.
            List<StoreItem> items = GetItems(openStoreName);
            List<string> lines = new List<string>();
            // The header line shows the store name, its mode and the hours of the location the
            // menu was opened from.
            lines.Add(string.Format("{0} [{1}] {2}:00 - {3}:00", store.Blip_Name, store.Type, openStoreLocation.OpenHours.Start, openStoreLocation.OpenHours.End));
            lines.Add("----------");
            for (int i = 0; i < items.Count; i++)
            {
                StoreItem it = items[i];
                string marker = i == storeSelectedIndex ? "> " : "  ";
                if (store.Type == StoreMode.Buy)
                    lines.Add(string.Format("{0}Buy {1} - ${2}", marker, it.Label, it.Price));
                else
                    lines.Add(string.Format("{0}Sell {1} - ${2}", marker, it.Label, it.Price));
            }
            lines.Add("----------");
            lines.Add("Up/Down: item  Left/Right: quantity  Enter: confirm");
            // All lines are joined with ": " into one subtitle that lasts 1 ms and is redrawn
            // every frame.
            Screen.ShowSubtitle(string.Join(": ", lines), 1);
        }
    }

    /// <summary>
    /// Builds a new list from the store's item values on each call; an unknown store name throws.
    /// </summary>
    private List<StoreItem> GetItems(string storeName)
    {
        return Stores[storeName].Items.Values.ToList();
    }

    /// <summary>
    /// Opens the store menu if the location is within its hours; it resets the keyboard selection
    /// and quantity, but not the scroll position or the per-item quantities.
    /// </summary>
    private void OpenStoreMenuSurrogate(string storeName, Location loc)
    {
        if (!IsStoreOpenSwitch(storeName, loc))
        {
            ShowSubtitle(Lang.StoresTitle, "This store is closed at this hour.", 3500);
            return;
        }
        openStoreName = storeName;
        openStoreLocation = loc;
        storeMenuOpen = true;
        storeSelectedIndex = 0;
        storeQuantity = 1;
    }

    /// <summary>
    /// Only the flag is cleared; openStoreName and the other menu state stay until the next menu
    /// opens.
    /// </summary>
    private void CloseStoreMenu()
    {
        storeMenuOpen = false;
    }

    /// <summary>
    /// Completes a keyboard transaction for the highlighted item and storeQuantity: a buy takes
    /// money and adds the item's Label to the inventory, a sell removes the Label and pays out.
    /// </summary>
    private void ConfirmStoreTransaction()
    {
        StoreCfg store = Stores[openStoreName];
        List<StoreItem> items = GetItems(openStoreName);
        // Guards against an empty list or a stale index.
        if (storeSelectedIndex < 0 || storeSelectedIndex >= items.Count) return;

        StoreItem item = items[storeSelectedIndex];
        int qty = storeQuantity;
        // For example 3 units at $20 give a total of $60.
        int total = item.Price * qty;

        if (store.Type == StoreMode.Buy)
        {
            // With $320 and a $500 total, the message reports $180 missing.
            if (Game.Player.Money < total)
            {
                ShowSubtitle(HUNTING_TITLE, string.Format(Lang.CannotAfford, total - Game.Player.Money), 3500);
                return;
            }
            Game.Player.Money -= total;
            // The inventory key is the item's Label; with no inventory available the money is
            // still taken.
            GetInventory()?.AddItem(item.Label, qty);
            // Reloads the HUD's view of the inventory after each change.
            VHud_Mod.Instance?.LoadInventoryItems();
            ShowSubtitle(HUNTING_TITLE, string.Format(Lang.Charged, total, string.Format("{0} x{1}", item.Label, qty)), 3500);
            return;
        }

        var owned = GetInventory()?.GetItems();
        // Selling needs at least qty units under the Label; a missing inventory or too few units
        // stop the sale before anything changes.
        if (owned == null || !owned.TryGetValue(item.Label, out int have) || have < qty)
        {
            ShowSubtitle(HUNTING_TITLE, string.Format(Lang.NotEnoughToSell, item.Label), 3500);
            return;
        }
        GetInventory().RemoveQuantity(item.Label, qty);
        Game.Player.Money += total;
        VHud_Mod.Instance?.LoadInventoryItems();
        // Here each unit sold is also worth one point of license XP, which may raise the license
        // level.
        huntingLicenseXp += qty;
        CheckLevelUp();
        // Leveling XP is 25 per unit on top of the license XP.
        LevelingSystem.UpdateXP("Leveling System/Leveling", qty * SELL_XP_PER_ITEM);
        ShowSubtitle(HUNTING_TITLE, string.Format(Lang.Received, total, string.Format("{0} x{1}", item.Label, qty)), 3500);
    }

    // Maps a drop item key to the label used in the player inventory
    private string ResolveItemLabel(string itemName)
    {
        // Store item Names do not repeat across the four stores, so each drop key maps to exactly
        // one Label; for example "Knife" maps to "Raw Venison".
        foreach (StoreCfg store in Stores.Values)
        {
            if (store.Items.TryGetValue(itemName, out StoreItem item))
                return item.Label;
        }
        // A key that no store lists is added to the inventory under its own name.
        return itemName;
    }

    /// <summary>
    /// Public entry point for skinning. It requires the knife to be equipped, a dead ped in front
    /// of the camera near the player, the player as its killer, and a registered model; the skin
    /// time is then drawn from that animal's range.
    /// </summary>
    public void TrySkinTargetedAnimal() {
        // Blocks a second skin while one is running.
        if (skinProc) {
            ShowSubtitle(HUNTING_TITLE, Lang.AlreadySkinning, 3500);
            return;
        }

        Ped player = Game.Player.Character;
        int weaponHash = Function.Call<int>(Hash.GET_SELECTED_PED_WEAPON, player);

        // Only the equipped weapon counts; carrying a knife without selecting it fails.
        if (weaponHash != HUNTER_KNIFE_WEAPON) {
            ShowSubtitle(HUNTING_TITLE, Lang.NeedKnife, 3500);
            return;
        }

        // A 45 degree cone around the camera direction and 2 m of tolerance around a ray hit; a
        // missing or living target makes the method return silently.
        Ped targetPed = LookupClosestPedtoPlayer(player, 45f, 2f);
        if (targetPed == null || !targetPed.Exists() || !targetPed.IsDead)
            return;

        // A source of death of 0 means none is known, which also ends the attempt with the
        // own-kills message.
        int killerHandle = Function.Call<int>(Hash.GET_PED_SOURCE_OF_DEATH, targetPed);
        Entity killer = killerHandle != 0 ? Entity.FromHandle(killerHandle) : null;
        if (killer == null || !killer.Exists() || killer != player) {
            ShowSubtitle(HUNTING_TITLE, Lang.OnlyOwnKills, 3500);
            return;
        }

        int targetModelHash = targetPed.Model.Hash;
        // Picks the first AnimalCfg whose hash matches; the models are all different, so at most
        // one entry can match.
        AnimalCfg info = Animals.Values
            .FirstOrDefault(a => a.ModelHash == targetModelHash);

        if (info == null) {
            if (animalInitialized)
                Notification.Show("~y~No skin for that animal type.", false);
            return;
        }

        // The upper bound is exclusive, so passing Maxdmg + 1 makes the maximum possible; for
        // example a deer gets 7..15 seconds.
        int skinSeconds = GetRandomInt(info.Mindmg, info.Maxdmg + 1);
        StartSkinning(targetPed, info, skinSeconds);
    }

    /// <summary>
    /// Finds a dead ped in front of the camera: first through a 25 m ray, otherwise the nearest
    /// dead ped within 3 m of the player whose direction from the camera is within half of
    /// arcDegrees of the camera's view.
    /// </summary>
    private Ped LookupClosestPedtoPlayer(Ped player, float arcDegrees, float range)
    {
        Vector3 cam = GameplayCamera.Position;
        Vector3 rot = GameplayCamera.Direction;
        // The ray runs from the camera 25 m along its direction and only tests peds.
        Vector3 target = cam + rot * 25f;

        // raytrace first, then fall back to the nearby ped pool
        RaycastResult ray = World.Raycast(cam, target, IntersectFlags.Peds, null);
        // A ray hit is accepted only if it is dead, inside the cone, and its position lies within
        // range of the hit point.
        if (ray.DidHit && ray.HitEntity != null)
        {
            Ped hit = ray.HitEntity as Ped;
            // The angle is measured from the camera position, not from the player.
            if (hit != null && hit.IsDead && ArcAngleBetweenVectors(rot, hit.Position - cam) <= arcDegrees * 0.5f)
            {
                if (hit.Position.DistanceTo(ray.HitPosition) <= range) return hit;
            }
        }

        Ped best = null;
        float bestDist = 9999f;
        // The fallback reads the ped pool within 10 m but keeps only peds closer than 3 m to the
        // player.
        foreach (var p in World.GetNearbyPeds(player, 10f)) {
            if (p == null || !p.Exists()) continue;
            if (!p.IsDead) continue; // must be a corpse

            if (ArcAngleBetweenVectors(rot, p.Position - cam) > arcDegrees * 0.5f) continue;

            float dist = p.Position.DistanceTo(player.Position);
            // The nearest qualifying corpse wins; null when none qualifies.
            if (dist < 3f && dist < bestDist) { bestDist = dist; best = p; }
        }
        return best;
    }

    /// <summary>
    /// Angle in degrees between two vectors, from the arccosine of their normalised dot product;
    /// for example (0,1,0) and (1,1,0) give 45 degrees.
    /// </summary>
    private static float ArcAngleBetweenVectors(Vector3 a, Vector3 b) {
        float lenA = (float)Math.Sqrt(a.X * a.X + a.Y * a.Y + a.Z * a.Z);
        float lenB = (float)Math.Sqrt(b.X * b.X + b.Y * b.Y + b.Z * b.Z);
        // A near-zero vector returns 180, which fails every cone test instead of dividing by zero.
        if (lenA < 0.0001f || lenB < 0.0001f) return 180f;

        float dot = (a.X * b.X + a.Y * b.Y + a.Z * b.Z) / (lenA * lenB);
        // Clamping keeps rounding from pushing the value past ±1, where Math.Acos would return
        // NaN.
        if (dot > 1f) dot = 1f;
        if (dot < -1f) dot = -1f;

        return (float)(Math.Acos(dot) * 57.29577951308232); // RAD2DEG
    }

    /// <summary>
    /// Converts pitch (X) and yaw (Z), treated as radians because they go straight into Math.Sin
    /// and Math.Cos, into a direction; yaw 0 with pitch 0 gives (0,1,0).
    /// </summary>
    private static Vector3 MakeForwardVector(Vector3 rot) {
        float rotZ = rot.Z; // yaw
        float rotX = rot.X; // pitch
        double pitchCos = Math.Abs(Math.Cos(rotX));

        return new Vector3((float)(-Math.Sin(rotZ) * pitchCos), (float)(Math.Cos(rotZ) * pitchCos), (float)(Math.Sin(rotX)));
    }

    /// <summary>
    /// Posts the title and message as a single feed notification of the form "title: msg".
    /// </summary>
    private void ShowSubtitle(string title, string msg, int ms)
    {
        Notification.Show($"{title}: {msg}", false);
    }

    /// <summary>
    /// Returns a value in [a, b), the upper bound excluded like Random.Next.
    /// </summary>
    private int GetRandomInt(int a, int b)
    {
        // Seeding each new Random from a Guid hash gives back-to-back calls unrelated sequences
        // instead of a shared time-based seed.
        return new Random(Guid.NewGuid().GetHashCode()).Next(a, b);
    }

    /// <summary>
    /// Draws the dialogue panel, the current node's text and one hoverable row per option, then
    /// picks the hovered option on a click or accept press.
    /// </summary>
    private void DrawDialogueMenu()
    {
        Color npcColor = GetNpcColor(dialogueStoreName);
        Color panelBg = Color.FromArgb(180, 10, 10, 10);
        Color tabBg = Color.FromArgb(210, npcColor.R, npcColor.G, npcColor.B);

        // Blocks aim, attack, jump and one more control while the dialogue is drawn, so a click
        // picks an option instead of firing.
        Function.Call(Hash.DISABLE_CONTROL_ACTION, 0, (int)GTA.Control.Aim, true);
        Function.Call(Hash.DISABLE_CONTROL_ACTION, 0, (int)GTA.Control.Attack, true);
        Function.Call(Hash.DISABLE_CONTROL_ACTION, 0, 263, true);
        Function.Call(Hash.DISABLE_CONTROL_ACTION, 0, (int)GTA.Control.Jump, true);

        // The header strip is drawn over the top of the panel in the store's colour.
        DrawRect(dialoguePanel, panelBg);
        DrawRect(dialogueHeader, tabBg);

        string dialogueMenuItemTab = storeDialogues[dialogueStoreName].Name;
        DrawText(dialogueMenuItemTab, dialogueHeader.X + DIALOGUE_TEXT_PADDING_X, dialogueHeader.Y + 0.012f, 0.45f, Color.White);

        // Node text
        float yCur = dialogueHeader.Y + dialogueHeader.Height + 0.01f;
        // Node text starts 0.01 below the header, at y 0.82, and the first option 0.03 lower, at y
        // 0.85.
        DrawText(currentDialogNode.Text, dialoguePanel.X + DIALOGUE_TEXT_PADDING_X, yCur, 0.38f, Color.FromArgb(230, 230, 230), false);

        yCur += 0.03f;

        // Options
        dialogueOptionRectangles.Clear();
        // Hover is worked out again every frame from the current cursor position.
        dialogueMenuMouseHoverIndex = -1;
        Vector2 mousePos = GetMousePosition2D();

        // Rows are 0.044 tall and 0.049 apart. Three options start at 0.85, 0.899 and 0.948, so
        // the last ends at 0.992, just inside the panel bottom at 1.0.
        for (int selection = 0; selection < currentDialogNode.Options.Count; selection++)
        {
            // Rows are inset 0.01 from each side of the panel.
            RectangleF rect = new RectangleF(dialoguePanel.X + 0.010f, yCur, dialoguePanel.Width - 0.020f, OPTION_HEIGHT);

            bool hover = PointInRect(rect, mousePos.X, mousePos.Y);
            if (hover) dialogueMenuMouseHoverIndex = selection;

            Color giveColors = hover
                ? Color.FromArgb(220, npcColor.R, npcColor.G, npcColor.B)
                : Color.FromArgb(140, 30, 30, 30);

            DrawRect(rect, giveColors);
            DrawText(currentDialogNode.Options[selection].Display, rect.X + 0.010f, rect.Y + 0.010f, 0.36f, Color.White, false);

            dialogueOptionRectangles.Add(rect);
            yCur += 0.049f;
        }

        DrawMouseCursor(mousePos);

        // Input is read after drawing, so the option picked is the one highlighted in this frame.
        if (Game.IsControlJustPressed(Control.Attack) || Game.IsControlJustPressed(Control.FrontendAccept))
        {
            if (dialogueMenuMouseHoverIndex >= 0)
                PickDialogueOption(dialogueMenuMouseHoverIndex);
        }
    }

    /// <summary>
    /// The rectangle native takes a centre point, so the top-left corner is shifted by half the
    /// width and height.
    /// </summary>
    private static void DrawRect(RectangleF rect, Color col)
    {
        float x = rect.X + rect.Width / 2f;
        float y = rect.Y + rect.Height / 2f;
        Function.Call(Hash.DRAW_RECT, x, y, rect.Width, rect.Height, col.R, col.G, col.B, col.A);
    }

    /// <summary>
    /// Sets font, scale, colour, wrap, centring and outline for one text draw; the settings apply
    /// only to the text command that follows.
    /// </summary>
    private void DrawText(string txt, float x, float y, float scale, Color col, bool center = false)
    {
        Function.Call(Hash.SET_TEXT_FONT, 4);
        Function.Call(Hash.SET_TEXT_SCALE, scale, scale);
        Function.Call(Hash.SET_TEXT_COLOUR, col.R, col.G, col.B, col.A);
        // Wrapping from 0 to 1 lets text use the full screen width.
        Function.Call(Hash.SET_TEXT_WRAP, 0f, 1f);
        Function.Call(Hash.SET_TEXT_CENTRE, center);
        Function.Call(Hash.SET_TEXT_OUTLINE);
        Function.Call(Hash.BEGIN_TEXT_COMMAND_DISPLAY_TEXT, "STRING");
        Function.Call(Hash.ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME, txt);
        Function.Call(Hash.END_TEXT_COMMAND_DISPLAY_TEXT, x, y);
    }

    /// <summary>
    /// Cursor position as normalised screen coordinates from the cursor controls, in the same space
    /// as the menu rectangles.
    /// </summary>
    private Vector2 GetMousePosition2D()
    {
        float x = Function.Call<float>(Hash.GET_CONTROL_NORMAL, 0, (int)GTA.Control.CursorX);
        float y = Function.Call<float>(Hash.GET_CONTROL_NORMAL, 0, (int)GTA.Control.CursorY);
        return new Vector2(x, y);
    }

    /// <summary>
    /// Edges are inclusive; the menus leave a 0.005 gap between buttons, so a point never falls in
    /// two of them.
    /// </summary>
    private static bool PointInRect(RectangleF rect, float px, float py)
    {
        return px >= rect.X && px <= rect.X + rect.Width && py >= rect.Y && py <= rect.Y + rect.Height;
    }

    /// <summary>
    /// Header and hover colour for each of the four stores, with grey for any other name.
    /// </summary>
    private Color GetNpcColor(string storeName)
    {
        if (string.Equals(storeName, HUNTER_SHOP, StringComparison.OrdinalIgnoreCase)) return Color.FromArgb(255, 60, 180, 120);
        if (string.Equals(storeName, CAMPING_SHOP, StringComparison.OrdinalIgnoreCase)) return Color.FromArgb(255, 0, 140, 200);
        if (string.Equals(storeName, GRAVEDIGGER_SHOP, StringComparison.OrdinalIgnoreCase)) return Color.FromArgb(255, 130, 110, 70);
        if (string.Equals(storeName, BUTCHER_SHOP, StringComparison.OrdinalIgnoreCase)) return Color.FromArgb(255, 150, 60, 160);
        return Color.FromArgb(255, 100, 100, 100);
    }

    /// <summary>
    /// Draws a small white rectangle centred on the cursor position as the pointer.
    /// </summary>
    private void DrawMouseCursor(Vector2 pos)
    {
        DrawRect(new RectangleF(pos.X - 0.0025f, pos.Y - 0.004f, 0.005f, 0.008f), Color.FromArgb(220, 255, 255, 255));
    }

    /// <summary>
    /// Chooses the sprite name for an item: the VHud item database entry for the Label if it gives
    /// one, otherwise the Tex file name without its extension, otherwise the Name or Label with any
    /// extension cut, spaces turned into underscores and lower-cased.
    /// </summary>
    private string GetTextureNameForItem(StoreItem item)
    {
        try {
            // Any exception from the lookup is swallowed and the fallbacks are used.
            string safe = ItemDatabase.GetItemTextureName(item.Label);
            if (!string.IsNullOrEmpty(safe)) return safe;
        }
        catch { }

        // For example "bait.png" becomes "bait"; only the last dot is cut.
        if (!string.IsNullOrEmpty(item.Tex)) {
            string t = item.Tex.Trim();
            int dot = t.LastIndexOf('.');
            if (dot >= 0) t = t.Substring(0, dot);
            return t;
        }

        // Used only when Tex is empty; "Raw hide", for example, becomes "raw_hide".
        string s = (item.Name ?? item.Label ?? "unknown").Trim();
        int dot2 = s.LastIndexOf('.');
        if (dot2 >= 0) s = s.Substring(0, dot2);

        return s.Replace(' ', '_').ToLowerInvariant();
    }

    /// <summary>
    /// Like DrawRect, the sprite native takes a centre point, so the rectangle's corner is
    /// converted first.
    /// </summary>
    private void DrawSprite(string textureDict, string textureName, RectangleF rect, Color color)
    {
        float centerX = rect.X + (rect.Width / 2f);
        float centerY = rect.Y + (rect.Height / 2f);
        Function.Call(Hash.DRAW_SPRITE, textureDict, textureName, centerX, centerY, rect.Width, rect.Height, 0f, color.R, color.G, color.B, color.A);
    }

    /// <summary>
    /// Reads the disabled-control state, so the wheel still scrolls while the menus disable other
    /// input.
    /// </summary>
    private bool ScrollUpPressed() => Function.Call<bool>(Hash.IS_DISABLED_CONTROL_JUST_PRESSED, 0, (int)GTA.Control.CursorScrollUp);
    private bool ScrollDownPressed() => Function.Call<bool>(Hash.IS_DISABLED_CONTROL_JUST_PRESSED, 0, (int)GTA.Control.CursorScrollDown);

    // ======================= BUY MENU =======================
    private void DrawInventoryMenu_Modern()
    {
        // Hunter Shop's buy menu: up to six item rows, each with an icon, label, price and minus,
        // quantity, plus and buy controls; clicks on those change quantities or buy.
        StoreCfg hunterStore = Stores[openStoreName];
        List<StoreItem> items = GetItems(openStoreName);

        // Weapon and jump input are disabled and the cursor axes enabled for this frame, so the
        // mouse moves the pointer.
        Function.Call(Hash.DISABLE_CONTROL_ACTION, 0, (int)GTA.Control.Aim, true);
        Function.Call(Hash.DISABLE_CONTROL_ACTION, 0, (int)GTA.Control.Attack, true);
        Function.Call(Hash.DISABLE_CONTROL_ACTION, 0, 263, true);
        Function.Call(Hash.DISABLE_CONTROL_ACTION, 0, (int)GTA.Control.Jump, true);
        Function.Call(Hash.ENABLE_CONTROL_ACTION, 0, (int)GTA.Control.CursorX, true);
        Function.Call(Hash.ENABLE_CONTROL_ACTION, 0, (int)GTA.Control.CursorY, true);

        Color bgColor = Color.FromArgb(205, 18, 18, 18);
        Color headBg = Color.FromArgb(225, 28, 28, 28);
        Color accent = Color.FromArgb(255, 17, 163, 156);

        DrawRect(table, bgColor);
        DrawRect(headerCenter, headBg);

        DrawText(hunterStore.Blip_Name.ToUpperInvariant(), headerCenter.X + 0.014f, headerCenter.Y + 0.015f, 0.64f, Color.White);

        // Scrolling moves one row per notch, between 0 and count - 6; with Hunter Shop's 8 items
        // the first visible row can be 0, 1 or 2.
        if (ScrollUpPressed())
            inventoryScrollIndex = Math.Max(0, inventoryScrollIndex - 1);

        if (ScrollDownPressed())
            inventoryScrollIndex = Math.Min(Math.Max(0, items.Count - VISIBLE_ITEM_COUNT), inventoryScrollIndex + 1);

        // Hit boxes are rebuilt from this frame's layout before the click test below reads them.
        itemRectangles.Clear();

        Vector2 mousePos = GetMousePosition2D();
        float currentY = headerCenter.Y + headerCenter.Height + 0.012f;
        // The visible rows run from the scroll index up to six rows or the end of the list,
        // whichever comes first.
        int endIndex = Math.Min(items.Count, inventoryScrollIndex + VISIBLE_ITEM_COUNT);

        for (int i = inventoryScrollIndex; i < endIndex; i++)
        {
            StoreItem it = items[i];

            // The first time an item is shown its quantity starts at 1.
            if (!selectedQuantities.ContainsKey(it.Name))
                selectedQuantities[it.Name] = 1;

            int qty = selectedQuantities[it.Name];

            // Rows are inset 0.014 inside the table: x from 0.654 with width 0.292, so the right
            // edge is at 0.946.
            RectangleF panel = new RectangleF(
                table.X + ITEM_PANEL_PADDING_X,
                currentY,
                table.Width - 0.028f,
                ITEM_PANEL_HEIGHT
            );

            DrawRect(panel, Color.FromArgb(170, 26, 26, 26));
            // A positive configured size wins; otherwise the icon fills the panel height minus
            // both margins, 0.095 - 0.024 = 0.071.
            float iconWidth = ICON_WIDTH > 0f ? ICON_WIDTH : Math.Max(0f, ITEM_PANEL_HEIGHT - 2f * ICON_MARGIN);
            float iconHeight = ICON_HEIGHT > 0f ? ICON_HEIGHT : Math.Max(0f, ITEM_PANEL_HEIGHT - 2f * ICON_MARGIN);
            RectangleF iconRect = new RectangleF(panel.X + ICON_MARGIN, panel.Y + ICON_MARGIN, iconWidth, iconHeight);
            // Icons are drawn only once the texture dictionary has loaded; before that a grey
            // square stands in.
            if (texturesLoaded) DrawSprite(TEXTURE_DICT, GetTextureNameForItem(it), iconRect, Color.White);
            else DrawRect(iconRect, Color.FromArgb(200, 60, 60, 60));

            float textX = iconRect.X + iconRect.Width + ICON_TEXT_GAP;

            DrawText(it.Label, textX, panel.Y + ITEM_TEXT_PADDING_Y, 0.4f, Color.White);
            DrawText("$" + it.Price, textX, panel.Y + PRICE_TEXT_OFFSET_Y, 0.35f,
                Color.FromArgb(220,200,200,200));

            // Buttons are laid out from the right edge inward. With the default sizes, buy starts
            // at x 0.894, plus at 0.864, the quantity box at 0.824 and minus at 0.794.
            float buyX = panel.X + panel.Width - BUY_BUTTON_RIGHT_MARGIN;
            RectangleF buyRect = new RectangleF(buyX - BUY_BUTTON_WIDTH, panel.Y + 0.022f, BUY_BUTTON_WIDTH, 0.051f);
            RectangleF plusRect = new RectangleF(buyRect.X - BUTTON_SPACING_X - SMALL_BUTTON_WIDTH, buyRect.Y, SMALL_BUTTON_WIDTH, buyRect.Height);
            RectangleF qtyRect = new RectangleF(plusRect.X - BUTTON_SPACING_X - QTY_BUTTON_WIDTH, buyRect.Y, QTY_BUTTON_WIDTH, buyRect.Height);
            RectangleF minusRect = new RectangleF(qtyRect.X - BUTTON_SPACING_X - SMALL_BUTTON_WIDTH, buyRect.Y, SMALL_BUTTON_WIDTH, buyRect.Height);

            bool minusHover = PointInRect(minusRect, mousePos.X, mousePos.Y);
            bool plusHover = PointInRect(plusRect, mousePos.X, mousePos.Y);
            bool buyHover = PointInRect(buyRect, mousePos.X, mousePos.Y);

            DrawRect(minusRect, minusHover ? Color.FromArgb(230,70,70,70) : Color.FromArgb(200,55,55,55));
            DrawRect(qtyRect, Color.FromArgb(200,40,40,40));
            DrawRect(plusRect, plusHover ? Color.FromArgb(230,70,70,70) : Color.FromArgb(200,55,55,55));
            DrawRect(buyRect, buyHover ? Color.FromArgb(255,19,182,174) : accent);

            DrawText("-", minusRect.X + BUTTON_LABEL_OFFSET_X + 0.001f, minusRect.Y + 0.009f, 0.52f, Color.White);
            DrawText(qty.ToString(), qtyRect.X + qtyRect.Width / 2f, qtyRect.Y + 0.011f, 0.41f, Color.White, true);
            DrawText("+", plusRect.X + BUTTON_LABEL_OFFSET_X, plusRect.Y + 0.009f, 0.5f, Color.White);
            DrawText("BUY HERE", buyRect.X + buyRect.Width / 2f, buyRect.Y + 0.01f, 0.45f, Color.White, true);

            // The stored index is into the full item list, not the visible rows, so clicks reach
            // the right item after scrolling.
            itemRectangles.Add((buyRect, minusRect, plusRect, i));
            // Each row steps 0.105 down for a 0.095 tall panel; six rows from 0.212 end at 0.832,
            // inside the table bottom at 0.88.
            currentY += 0.105f;
        }

        // The scroll hint appears only when the list is longer than the six visible rows.
        if (items.Count > VISIBLE_ITEM_COUNT)
            DrawText("Mouse wheel or arrow buttons scrolls the list", table.X + 0.014f, table.Y + table.Height - 0.028f, 0.32f, Color.FromArgb(210,210,210,210));

        DrawMouseCursor(mousePos);

        // ---------- CLICK ----------
        if (Game.IsControlJustPressed(Control.Attack) || Game.IsControlJustPressed(Control.FrontendAccept))
        {
            // Only the first control under the cursor acts, and the method returns right after it,
            // so one click makes one change.
            foreach (var kv in itemRectangles)
            {
                if (PointInRect(kv.minusR, mousePos.X, mousePos.Y))
                {
                    StoreItem it = items[kv.itemIndex];
                    selectedQuantities[it.Name] = Math.Max(1, selectedQuantities[it.Name] - 1);
                    // The quantity never drops below 1 and is capped at 99 by the plus button.
                    return;
                }
                if (PointInRect(kv.plusR, mousePos.X, mousePos.Y))
                {
                    StoreItem it = items[kv.itemIndex];
                    selectedQuantities[it.Name] = Math.Min(99, selectedQuantities[it.Name] + 1);
                    return;
                }
                if (PointInRect(kv.buyR, mousePos.X, mousePos.Y))
                {
                    StoreItem it = items[kv.itemIndex];
                    BuyItem(it, selectedQuantities[it.Name]);
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Buys from the icon menu: charges price times quantity if affordable and adds the item's
    /// Label to the inventory.
    /// </summary>
    private void BuyItem(StoreItem item, int qty)
    {
        // A non-positive quantity is treated as 1.
        if (qty <= 0) qty = 1;
        int total = item.Price * qty;
        if (Game.Player.Money < total)
        {
            // The notice shows the shortfall, total minus current money.
            ShowSubtitle(HUNTING_TITLE, string.Format(Lang.CannotAfford, total - Game.Player.Money), 3500);
            return;
        }
        Game.Player.Money -= total;
        GetInventory()?.AddItem(item.Label, qty);
        VHud_Mod.Instance?.LoadInventoryItems();
        ShowSubtitle(HUNTING_TITLE, string.Format(Lang.Charged, total, string.Format("{0} x{1}", item.Label, qty)), 3500);
    }

    // ======================= SELL MENU =======================
    private void DrawSellMenu_Modern()
    {
        // Same layout and input handling as the buy menu, with a small accent bar under the title
        // and a sell action on the right-hand button.
        StoreCfg sellStore = Stores[openStoreName];
        List<StoreItem> items = GetItems(openStoreName);

        Function.Call(Hash.DISABLE_CONTROL_ACTION, 0, (int)GTA.Control.Aim, true);
        Function.Call(Hash.DISABLE_CONTROL_ACTION, 0, (int)GTA.Control.Attack, true);
        Function.Call(Hash.DISABLE_CONTROL_ACTION, 0, 263, true);
        Function.Call(Hash.DISABLE_CONTROL_ACTION, 0, (int)GTA.Control.Jump, true);
        Function.Call(Hash.ENABLE_CONTROL_ACTION, 0, (int)GTA.Control.CursorX, true);
        Function.Call(Hash.ENABLE_CONTROL_ACTION, 0, (int)GTA.Control.CursorY, true);

        Color bgColor = Color.FromArgb(205, 18, 18, 18);
        Color headBg = Color.FromArgb(225, 28, 28, 28);
        Color accent = Color.FromArgb(255, 17, 163, 156);

        DrawRect(table, bgColor);
        DrawRect(headerCenter, headBg);

        DrawText(sellStore.Blip_Name.ToUpperInvariant(), headerCenter.X + 0.014f, headerCenter.Y + 0.015f, 0.64f, Color.White);
        // Accent bar 0.055 wide drawn 0.07 below the top of the header.
        DrawRect(new RectangleF(headerCenter.X + 0.014f, headerCenter.Y + 0.07f, 0.055f, 0.004f), accent);

        if (ScrollUpPressed())
            inventoryScrollIndex = Math.Max(0, inventoryScrollIndex - 1);

        if (ScrollDownPressed())
            inventoryScrollIndex = Math.Min(Math.Max(0, items.Count - VISIBLE_ITEM_COUNT), inventoryScrollIndex + 1);

        itemRectangles.Clear();

        Vector2 mousePos = GetMousePosition2D();
        float currentY = headerCenter.Y + headerCenter.Height + 0.012f;
        int endIndex = Math.Min(items.Count, inventoryScrollIndex + VISIBLE_ITEM_COUNT);

        // Items in Sell stores are listed whether or not the player holds any; SellItem checks
        // ownership on click.
        for (int i = inventoryScrollIndex; i < endIndex; i++)
        {
            StoreItem it = items[i];

            if (!selectedQuantities.ContainsKey(it.Name))
                selectedQuantities[it.Name] = 1;

            int qty = selectedQuantities[it.Name];

            RectangleF panel = new RectangleF(
                table.X + ITEM_PANEL_PADDING_X,
                currentY,
                table.Width - 0.028f,
                ITEM_PANEL_HEIGHT
            );

            DrawRect(panel, Color.FromArgb(170, 26, 26, 26));
            float iconWidth = ICON_WIDTH > 0f ? ICON_WIDTH : Math.Max(0f, ITEM_PANEL_HEIGHT - 2f * ICON_MARGIN);
            float iconHeight = ICON_HEIGHT > 0f ? ICON_HEIGHT : Math.Max(0f, ITEM_PANEL_HEIGHT - 2f * ICON_MARGIN);
            RectangleF iconRect = new RectangleF(panel.X + ICON_MARGIN, panel.Y + ICON_MARGIN, iconWidth, iconHeight);
            if (texturesLoaded) DrawSprite(TEXTURE_DICT, GetTextureNameForItem(it), iconRect, Color.White);
            else DrawRect(iconRect, Color.FromArgb(200, 60, 60, 60));

            float textX = iconRect.X + iconRect.Width + ICON_TEXT_GAP;

            DrawText(it.Label, textX, panel.Y + ITEM_TEXT_PADDING_Y, 0.4f, Color.White);
            DrawText("$" + it.Price, textX, panel.Y + PRICE_TEXT_OFFSET_Y, 0.35f,
                Color.FromArgb(220,200,200,200));

            float buyX = panel.X + panel.Width - BUY_BUTTON_RIGHT_MARGIN;
            RectangleF buyRect = new RectangleF(buyX - BUY_BUTTON_WIDTH, panel.Y + 0.022f, BUY_BUTTON_WIDTH, 0.051f);
            RectangleF plusRect = new RectangleF(buyRect.X - BUTTON_SPACING_X - SMALL_BUTTON_WIDTH, buyRect.Y, SMALL_BUTTON_WIDTH, buyRect.Height);
            RectangleF qtyRect = new RectangleF(plusRect.X - BUTTON_SPACING_X - QTY_BUTTON_WIDTH, buyRect.Y, QTY_BUTTON_WIDTH, buyRect.Height);
            RectangleF minusRect = new RectangleF(qtyRect.X - BUTTON_SPACING_X - SMALL_BUTTON_WIDTH, buyRect.Y, SMALL_BUTTON_WIDTH, buyRect.Height);

            bool minusHover = PointInRect(minusRect, mousePos.X, mousePos.Y);
            bool plusHover = PointInRect(plusRect, mousePos.X, mousePos.Y);
            bool buyHover = PointInRect(buyRect, mousePos.X, mousePos.Y);

            DrawRect(minusRect, minusHover ? Color.FromArgb(230,70,70,70) : Color.FromArgb(200,55,55,55));
            DrawRect(qtyRect, Color.FromArgb(200,40,40,40));
            DrawRect(plusRect, plusHover ? Color.FromArgb(230,70,70,70) : Color.FromArgb(200,55,55,55));
            DrawRect(buyRect, buyHover ? Color.FromArgb(255,19,182,174) : accent);

            DrawText("-", minusRect.X + BUTTON_LABEL_OFFSET_X + 0.001f, minusRect.Y + 0.009f, 0.52f, Color.White);
            DrawText(qty.ToString(), qtyRect.X + qtyRect.Width / 2f, qtyRect.Y + 0.011f, 0.41f, Color.White, true);
            DrawText("+", plusRect.X + BUTTON_LABEL_OFFSET_X, plusRect.Y + 0.009f, 0.5f, Color.White);
            DrawText("SELL HERE", buyRect.X + buyRect.Width / 2f, buyRect.Y + 0.01f, 0.45f, Color.White, true);

            itemRectangles.Add((buyRect, minusRect, plusRect, i));
            currentY += 0.105f;
        }

        if (items.Count > VISIBLE_ITEM_COUNT)
            DrawText("Mouse wheel or arrow buttons scrolls the list", table.X + 0.014f, table.Y + table.Height - 0.028f, 0.32f, Color.FromArgb(210,210,210,210));

        DrawMouseCursor(mousePos);

        // ---------- CLICK ----------
        if (Game.IsControlJustPressed(Control.Attack) || Game.IsControlJustPressed(Control.FrontendAccept))
        {
            foreach (var kv in itemRectangles)
            {
                if (PointInRect(kv.minusR, mousePos.X, mousePos.Y))
                {
                    StoreItem it = items[kv.itemIndex];
                    selectedQuantities[it.Name] = Math.Max(1, selectedQuantities[it.Name] - 1);
                    return;
                }
                if (PointInRect(kv.plusR, mousePos.X, mousePos.Y))
                {
                    StoreItem it = items[kv.itemIndex];
                    selectedQuantities[it.Name] = Math.Min(99, selectedQuantities[it.Name] + 1);
                    return;
                }
                if (PointInRect(kv.buyR, mousePos.X, mousePos.Y))
                {
                    StoreItem it = items[kv.itemIndex];
                    // Sells the shown quantity, clamped to 1..99 by the buttons.
                    SellItem(it, selectedQuantities[it.Name]);
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Sells from the icon menu: it checks the Label count, removes the units, pays price times
    /// quantity and grants leveling XP. Unlike ConfirmStoreTransaction, it leaves the license XP
    /// unchanged.
    /// </summary>
    private void SellItem(StoreItem item, int qty)
    {
        if (qty <= 0) qty = 1;
        int total = item.Price * qty;
        var owned = GetInventory()?.GetItems();
        // Nothing changes unless the inventory holds at least qty units of the Label.
        if (owned == null || !owned.TryGetValue(item.Label, out int have) || have < qty)
        {
            ShowSubtitle(HUNTING_TITLE, string.Format(Lang.NotEnoughToSell, item.Label), 3500);
            return;
        }
        GetInventory().RemoveQuantity(item.Label, qty);
        Game.Player.Money += total;
        VHud_Mod.Instance?.LoadInventoryItems();
        // For example 4 units sold grant 100 XP.
        LevelingSystem.UpdateXP("Leveling System/Leveling", qty * SELL_XP_PER_ITEM);
        ShowSubtitle(HUNTING_TITLE, string.Format(Lang.Received, total, string.Format("{0} x{1}", item.Label, qty)), 3500);
    }

    // -------------------- Hunt zone animals --------------------
    private void ArmAnimalSpawns()
    {
        animalSpawnArmed = true;
        // Makes the next EnsureAnimalSpawnsInZones call attempt a spawn at once.
        nextSpawnTick = Game.GameTime;
    }

    /// <summary>
    /// While the player is in a hunt zone, at most once per second and only below the zone's
    /// MaxAnimals, picks a random allowed animal, passes an 80 percent roll, and spawns it on the
    /// ground inside the zone with a blip and a wander task.
    /// </summary>
    private void EnsureAnimalSpawnsInZones()
    {
        // Outside every zone nothing spawns and the armed flag is cleared.
        if (currentHuntArea == null)
        {
            animalSpawnArmed = false;
            return;
        }

        // The next attempt is scheduled before the checks below, so a skipped or failed attempt
        // still waits a full second.
        if (Game.GameTime < nextSpawnTick) return;
        nextSpawnTick = Game.GameTime + ANIMAL_SPAWN_INTERVAL_MS;

        // With the reserve's limit of 5, no attempt is made while five spawned animals remain.
        if (activeHuntAnimalsCount >= currentHuntArea.MaxAnimals) return;

        // Of the 16 configured animals, the six in ExcludedSpawnModels are removed, leaving 10
        // candidates from deer to rabbit.
        List<AnimalCfg> candidates = Animals.Values.Where(a => !ExcludedSpawnModels.Contains(a.ModelHash)).ToList();
        if (candidates.Count == 0) return;

        Random rng = new Random();
        AnimalCfg cfg = candidates[rng.Next(candidates.Count)];
        // A roll of 81..100 cancels this attempt, so 20 percent of attempts spawn nothing.
        if (rng.Next(1, 101) > 80) return;

        // Spawns within the zone radius minus 50 m, which is 150 m for the 200 m reserve.
        Vector3 spawnPos = GetRandomSpawnPosition(currentHuntArea.Center, currentHuntArea.Radius - 50f);

        Model m = new Model(cfg.Model);
        m.Request(3000);
        // If the model is not loaded after the request, this attempt is dropped and the next comes
        // a second later.
        if (!m.IsLoaded) return;

        Ped animalPed = World.CreatePed(m, spawnPos, 0f);
        m.MarkAsNoLongerNeeded();

        if (animalPed == null || !animalPed.Exists()) return;

        // Sets the relationship in both directions between the WILD_ANIMAL and PLAYER groups, then
        // puts the new ped in WILD_ANIMAL.
        Function.Call(Hash.SET_RELATIONSHIP_BETWEEN_GROUPS, 5, Game.GenerateHash("WILD_ANIMAL"), Game.GenerateHash("PLAYER"));
        Function.Call(Hash.SET_RELATIONSHIP_BETWEEN_GROUPS, 5, Game.GenerateHash("PLAYER"), Game.GenerateHash("WILD_ANIMAL"));
        Function.Call(Hash.SET_PED_RELATIONSHIP_GROUP_HASH, animalPed.Handle, Game.GenerateHash("WILD_ANIMAL"));
        // Wandering keeps spawned animals moving until a bait or other task replaces it.
        Function.Call(Hash.TASK_WANDER_STANDARD, animalPed.Handle, 0, 0);

        // The ped blip uses the same sprite as the zone blip but is short-range and smaller.
        Blip blip = animalPed.AddBlip();
        blip.Sprite = (BlipSprite)442;
        blip.IsShortRange = true;
        blip.Scale = 0.6f;
        blip.Name = "Hunting Target";

        // Registered here so the tracker, bait and despawn code can find the animal.
        hunterSystemAnimals.Add(new WildAnimal { Handle = animalPed, Blip = blip, TrackMarkedByPlayer = false, Baited = false });
        activeHuntAnimalsCount++;
    }

    /// <summary>
    /// Tries up to 15 random points within the radius; the probe starts 30 m above the centre's
    /// height, and a ground height above 1 is accepted and the point set 0.1 m above it.
    /// </summary>
    private Vector3 GetRandomSpawnPosition(Vector3 center, float radius)
    {
        Random rng = new Random();
        for (int attempt = 0; attempt < 15; attempt++)
        {
            float angle = (float)(rng.NextDouble() * Math.PI * 2.0);
            float dist = (float)(rng.NextDouble() * radius);
            // Angle and distance are drawn independently, so points gather toward the centre
            // rather than spreading evenly over the disc.
            Vector3 probe = new Vector3(center.X + (float)Math.Cos(angle) * dist, center.Y + (float)Math.Sin(angle) * dist, center.Z + 30f);
            float groundZ = World.GetGroundHeight(probe);
            if (groundZ > 1f)
                return new Vector3(probe.X, probe.Y, groundZ + 0.1f);
        }
        // If every probe fails, the animal spawns 1 m above the zone centre.
        return center + new Vector3(0f, 0f, 1f);
    }

    /// <summary>
    /// Removes spawned animals that no longer exist, are over 300 m from the player, or have left
    /// the current zone, and draws a marker under the tracked animal.
    /// </summary>
    private void DespawnFarAnimals()
    {
        if (hunterSystemAnimals.Count == 0) return;
        Vector3 playerPos = Game.Player.Character.Position;

        // Iterates backwards because RemoveHunterAnimal shifts the list.
        for (int i = hunterSystemAnimals.Count - 1; i >= 0; i--) {
            WildAnimal a = hunterSystemAnimals[i];
            if (a == null || a.Handle == null || !a.Handle.Exists()) { RemoveHunterAnimal(i); continue; }
            // The zone test applies only while a zone is active; outside one, only the 300 m rule
            // is checked.
            if (a.Handle.Position.DistanceTo(playerPos) > FAR_DESPAWN_DISTANCE ||
                (currentHuntArea != null && a.Handle.Position.DistanceTo(currentHuntArea.Center) >= currentHuntArea.Radius)) {
                RemoveHunterAnimal(i);
                continue;
            }

            // The marker sits 1 m below the ped's position and is drawn every frame while the
            // track flag is set.
            if (a.TrackMarkedByPlayer) {
                World.DrawMarker(MarkerType.VerticalCylinder, a.Handle.Position - new Vector3(0, 0, 1f), Vector3.Zero, Vector3.Zero, new Vector3(1.2f, 2f, 1f), Color.FromArgb(155, 196, 136, 77), false, false, false, null, null, false);
            }
        }
    }

    /// <summary>
    /// Deletes the blip and the ped if they exist, then removes the entry and lowers the count,
    /// even if a delete throws.
    /// </summary>
    private void RemoveHunterAnimal(int index)
    {
        WildAnimal a = hunterSystemAnimals[index];
        try {
            if (a?.Blip != null && a.Blip.Exists()) a.Blip.Delete();
            if (a?.Handle != null && a.Handle.Exists()) a.Handle.Delete();
        }
        catch { }
        hunterSystemAnimals.RemoveAt(index);
        activeHuntAnimalsCount = Math.Max(0, activeHuntAnimalsCount - 1);
    }

    /// <summary>
    /// Used when the player leaves the zone; it goes from the end so each removal leaves the
    /// earlier indexes valid.
    /// </summary>
    private void RemoveAllHuntAnimals()
    {
        for (int i = hunterSystemAnimals.Count - 1; i >= 0; i--)
            RemoveHunterAnimal(i);
    }

    // -------------------- Tools --------------------
    public void TryTrackNearest() {
        // The tracker item is checked but not removed from the inventory.
        if (GetInventoryCount(ANIMALTRACKER_ITEM) <= 0) {
            Notification.Show("No animal tracker", false);
            return;
        }
        // Refused while a track is running or the cooldown has not ended.
        if (!trackCooldownOk) {
            Notification.Show("Tracker still recharging.", false);
            return;
        }
        // -------- Find closest animal (alive) --------
        int bestIndex = -1;
        float bestDist = 99999f;
        Vector3 playerPos = Game.Player.Character.Position;

        // The target is the living spawned animal nearest the player at the moment of use; the
        // list is not searched again after the wait.
        for (int i = 0; i < hunterSystemAnimals.Count; i++) {
            WildAnimal a = hunterSystemAnimals[i];
            if (a?.Handle == null || !a.Handle.Exists() || a.Handle.IsDead)
                continue;

            float d = a.Handle.Position.DistanceTo(playerPos);
            if (d < bestDist) {
                bestDist = d;
                bestIndex = i;
            }
        }
        // With no living spawned animal, the attempt ends before the wait.
        if (bestIndex < 0) {
            Notification.Show("...", false);
            return;
        }

        Screen.ShowSubtitle("'Black Market' tracker: Activating...", 2500);
        // Pauses the calling script for a random 3.5 to 10 s before the outcome.
        Script.Wait(new Random().Next(3500, 10000));

        // A failed roll leaves the cooldown untouched, so the tracker can be tried again at once.
        if (new Random().Next(1, 101) <= TRACK_FAIL_CHANCE) {
            Notification.Show("...", false);
            return;
        }

        // The flag makes DespawnFarAnimals draw the marker, and the field lets UpdateTracker clear
        // it at expiry.
        hunterSystemAnimals[bestIndex].TrackMarkedByPlayer = true;
        currentTrackedAnimal = hunterSystemAnimals[bestIndex];

        // Cooldown start
        trackCooldownOk = false;
        // Remembers whether the radar was hidden, so UpdateTracker can put it back the same way
        // after showing it for the track.
        radarHiddenBeforeTrack = Function.Call<bool>((Hash)0x157F93B036700462); // IS_RADAR_HIDDEN
        Function.Call(Hash.DISPLAY_RADAR, true);
        Notification.Show("New animal marked on map", false);

        // Expiry is 60000 ms after activation and the cooldown ends 120000 ms after that.
        trackExpireTime = Game.GameTime + TRACK_DURATION_SECONDS * 1000;
        trackRestoreTime = trackExpireTime + TRACK_COOLDOWN_SECONDS * 1000;
    }

    /// <summary>
    /// Ends the track at expiry, restores the radar and later re-enables the tracker once the
    /// restore time has passed.
    /// </summary>
    private void UpdateTracker()
    {
        // The flag is cleared only if the ped still exists; the tracked reference is dropped
        // either way.
        if (currentTrackedAnimal != null && Game.GameTime >= trackExpireTime)
        {
            if (currentTrackedAnimal.Handle != null && currentTrackedAnimal.Handle.Exists())
                currentTrackedAnimal.TrackMarkedByPlayer = false;
            currentTrackedAnimal = null;
            // Shows the radar only if it was visible before the track began.
            Function.Call(Hash.DISPLAY_RADAR, !radarHiddenBeforeTrack);
            lastTrackEndTime = Game.GameTime;
        }
        // Both conditions are needed: no track running and the restore time reached.
        if (!trackCooldownOk && currentTrackedAnimal == null && Game.GameTime >= trackRestoreTime)
            trackCooldownOk = true;
    }

    /// <summary>
    /// Entry point for using an inventory item. It returns true when the name is bait, campfire kit
    /// or tracker, even if that action then fails, and false for anything else so another handler
    /// can take it.
    /// </summary>
    public bool TryHandleInventoryUse(string itemName)
    {
        if (string.IsNullOrEmpty(itemName)) return false;
        if (string.Equals(itemName, BAIT_ITEM, StringComparison.OrdinalIgnoreCase))
        {
            TryPlaceBait();
            return true;
        }
        if (string.Equals(itemName, CAMPFIRE_ITEM, StringComparison.OrdinalIgnoreCase))
        {
            TryPlaceCampfire();
            return true;
        }
        if (string.Equals(itemName, ANIMALTRACKER_ITEM, StringComparison.OrdinalIgnoreCase))
        {
            TryTrackNearest();
            return true;
        }
        return false;
    }

    /// <summary>
    /// Consumes one bait, places a steak prop 0.8 m in front of the player and sends the nearest
    /// living spawned animal within 100 m toward it.
    /// </summary>
    public void TryPlaceBait()
    {
        if (GetInventory() == null)
        {
            Notification.Show("~r~Inventory not available.", false);
            return;
        }
        if (GetInventoryCount(BAIT_ITEM) <= 0)
        {
            Notification.Show("~r~You don't have any bait.", false);
            return;
        }
        // The bait is removed before the prop is placed and before any animal is found.
        GetInventory().RemoveQuantity(BAIT_ITEM, 1);
        VHud_Mod.Instance?.LoadInventoryItems();

        Ped player = Game.Player.Character;
        Vector3 baitPos = player.Position + player.ForwardVector * 0.8f;
        float groundZ = World.GetGroundHeight(baitPos);
        // The ground height replaces Z only when the probe succeeds; otherwise the player's height
        // is kept.
        if (groundZ > 1f) baitPos.Z = groundZ + 0.02f;

        // The prop is also snapped to the ground on the next line.
        Prop baitProp = World.CreateProp(new Model("prop_cs_steak"), baitPos, true, false);
        Function.Call(Hash.PLACE_OBJECT_ON_GROUND_PROPERLY, baitProp.Handle);
        Notification.Show("Bait placed.", false);

        // Closest living animal within range walks to the bait
        WildAnimal closest = null;
        float bestDist = 99999f;
        // Distance is measured from the bait, not from the player.
        for (int i = 0; i < hunterSystemAnimals.Count; i++)
        {
            WildAnimal a = hunterSystemAnimals[i];
            if (a?.Handle == null || !a.Handle.Exists() || a.Handle.IsDead) continue;
            float d = a.Handle.Position.DistanceTo(baitPos);
            if (d <= BAIT_ATTRACT_RADIUS && d < bestDist)
            {
                bestDist = d;
                closest = a;
            }
        }

        if (closest != null)
        {
            // Clearing tasks first stops the wander task so the approach task can start.
            Function.Call(Hash.CLEAR_PED_TASKS, closest.Handle.Handle);
            Function.Call((Hash)BAIT_APPROACH_NATIVE, closest.Handle.Handle, baitPos.X, baitPos.Y, baitPos.Z, 1f, 4, 1f);
            // Only a bait with an assigned animal is tracked; it expires 120000 ms (two minutes)
            // after placement.
            activeBaits.Add(new BaitState { Object = baitProp, Animal = closest, PointedOut = false, ExpireTime = Game.GameTime + 120000 });
        }
    }

    /// <summary>
    /// For each bait: warns once when its animal comes within 20 m, deletes the bait and sets the
    /// animal wandering again once it is within 2 m, and deletes it as spoiled after two minutes.
    /// </summary>
    private void ProcessBaitAttractions()
    {
        // Iterates backwards because finished entries are removed in place.
        for (int i = activeBaits.Count - 1; i >= 0; i--) {
            BaitState b = activeBaits[i];
            bool finished = false;
            // A bait prop that no longer exists ends the entry without any notice.
            if (b.Object == null || !b.Object.Exists())
            {
                finished = true;
            }
            else
            {
                if (b.Animal != null && b.Animal.Handle != null && b.Animal.Handle.Exists())
                {
                    float dist = b.Animal.Handle.Position.DistanceTo(b.Object.Position);
                    // PointedOut makes the approach notice appear only once per bait.
                    if (dist <= 20f && !b.PointedOut)
                    {
                        Notification.Show("An animal is approaching the bait...", false);
                        b.PointedOut = true;
                    }
                    // A distance of 2 m or less counts as eaten; after that the expiry check below
                    // is skipped.
                    if (dist <= BAIT_EAT_DISTANCE)
                    {
                        try { b.Object.Delete(); } catch { }
                        Function.Call(Hash.TASK_WANDER_STANDARD, b.Animal.Handle.Handle, 0, 0);
                        Notification.Show("The animal is eating the bait.", false);
                        finished = true;
                    }
                }
                // Expiry still applies when the animal is gone, so those baits are cleared after
                // two minutes.
                if (!finished && Game.GameTime > b.ExpireTime)
                {
                    try { b.Object.Delete(); } catch { }
                    Notification.Show("The bait has spoiled.", false);
                    finished = true;
                }
            }
            if (finished) activeBaits.RemoveAt(i);
        }
    }

    /// <summary>
    /// Places one campfire 1.8 m ahead of the player, consuming one kit, and refuses while a
    /// campfire already exists or no kit is held.
    /// </summary>
    public void TryPlaceCampfire()
    {
        if (campfireProp != null && campfireProp.Exists())
        {
            Notification.Show("You already have a campfire placed.", false);
            return;
        }
        if (GetInventoryCount(CAMPFIRE_ITEM) <= 0)
        {
            Notification.Show("~r~You don't have a campfire kit.", false);
            return;
        }
        // The kit is taken before the model is loaded and the prop created.
        GetInventory().RemoveQuantity(CAMPFIRE_ITEM, 1);
        VHud_Mod.Instance?.LoadInventoryItems();

        Ped player = Game.Player.Character;
        Vector3 forward = player.ForwardVector;
        Vector3 firePos = player.Position + forward * 1.8f;
        // Ground is probed from 10 m above, then from 30 m above, and the current height is used
        // if both fail.
        float groundZ = World.GetGroundHeight(firePos + new Vector3(0f, 0f, 10f));
        if (groundZ < 1f) groundZ = World.GetGroundHeight(firePos + new Vector3(0f, 0f, 30f));
        if (groundZ < 1f) groundZ = firePos.Z;
        firePos = new Vector3(firePos.X, firePos.Y, groundZ + 0.02f);

        Model model = new Model("prop_beach_fire");
        model.Request(3000);
        if (!model.IsLoaded) return;

        // The created prop replaces campfireProp only here, after the existing-campfire check
        // above.
        campfireProp = World.CreateProp(model, firePos, true, true);
        model.MarkAsNoLongerNeeded();
        if (campfireProp == null || !campfireProp.Exists()) return;

        try
        {
            // Making it a mission entity keeps it from being cleaned up; it is turned to the
            // player's heading, grounded and then frozen.
            Function.Call(Hash.SET_ENTITY_AS_MISSION_ENTITY, campfireProp.Handle, true, true);
            Function.Call(Hash.SET_ENTITY_HEADING, campfireProp.Handle, player.Heading);
            Function.Call(Hash.PLACE_OBJECT_ON_GROUND_PROPERLY, campfireProp.Handle);
            Function.Call(Hash.SET_ENTITY_LOAD_COLLISION_FLAG, campfireProp.Handle, true);
            Function.Call(Hash.FREEZE_ENTITY_POSITION, campfireProp.Handle, true);
        }
        catch { }
        Notification.Show("Campfire placed.", false);
    }

    /// <summary>
    /// Within 3 m of the campfire, shows a cook prompt every frame and cooks when Context is
    /// released.
    /// </summary>
    private void CheckCampfireInteraction()
    {
        if (campfireProp == null || !campfireProp.Exists()) return;
        if (campfireProp.Position.DistanceTo(Game.Player.Character.Position) <= 3f)
        {
            Screen.ShowHelpTextThisFrame("Press ~INPUT_CONTEXT~ to cook.");
            // Reacting on release rather than press separates this from the store interaction,
            // which reads Context as just pressed.
            if (Game.IsControlJustReleased(Control.Context))
                CookAtCampfire();
        }
    }

    /// <summary>
    /// Cooks one unit of the first raw item held that has a recipe, after a 5 s pause, replacing it
    /// with the cooked item.
    /// </summary>
    private void CookAtCampfire()
    {
        List<string> cookable = new List<string>();
        // A missing inventory is treated as empty, which leads to "Nothing to cook".
        foreach (KeyValuePair<string, int> item in GetInventory()?.GetItems() ?? new Dictionary<string, int>())
        {
            if (cookRecipes.ContainsKey(item.Key) && item.Value > 0)
                cookable.Add(item.Key);
        }
        if (cookable.Count == 0)
        {
            Notification.Show("Nothing to cook.", false);
            return;
        }

        // Follows the inventory's enumeration order; only one unit is cooked per interaction.
        string raw = cookable.First();
        string cooked = cookRecipes[raw];
        Screen.ShowSubtitle("Cooking " + raw, 1000);
        // Pauses the calling script for 5 s before the items change.
        Script.Wait(5000);
        GetInventory().RemoveQuantity(raw, 1);
        GetInventory().AddItem(cooked, 1);
        VHud_Mod.Instance?.LoadInventoryItems();
        Notification.Show("Cooked " + raw + " into " + cooked, false);
    }

    /// <summary>
    /// Waits one second, deletes the campfire, clears the field so a new one can be placed, and
    /// returns one kit to the inventory.
    /// </summary>
    private void PickupCampfire()
    {
        if (campfireProp == null || !campfireProp.Exists()) return;
        if (GetInventory() == null) return;
        Screen.ShowSubtitle("Packing up the campfire...", 1000);
        Script.Wait(1000);
        campfireProp.Delete();
        campfireProp = null;
        GetInventory().AddItem(CAMPFIRE_ITEM, 1);
        VHud_Mod.Instance?.LoadInventoryItems();
    }

    // -------------------- Skinning --------------------
    private void DrawTimerBarBasicSkinning(Vector2 center, float width, float height, float elapsed, float duration, Color background, Color fill, string label)
    {
        // The border is four thin lines around an outer box that is larger by gap plus thickness
        // on each side; a 0.3 wide bar gets a 0.3024 wide outer box.
        float borderThickness = 0.001f;
        float borderGap = 0.0002f;
        Color borderColor = Color.FromArgb(60, 255, 255, 255);
        float outerWidth = width + 2f * (borderGap + borderThickness);
        float outerHeight = height + 2f * (borderGap + borderThickness);
        float halfWidth = outerWidth / 2f;
        float halfHeight = outerHeight / 2f;

        // border
        Function.Call(Hash.DRAW_RECT, center.X, center.Y - halfHeight + borderThickness / 2f, outerWidth, borderThickness, borderColor.R, borderColor.G, borderColor.B, borderColor.A);
        // Bottom, left and right border lines, each placed half a thickness inside the outer box
        // edge.
        Function.Call(Hash.DRAW_RECT, center.X, center.Y + halfHeight - borderThickness / 2f, outerWidth, borderThickness, borderColor.R, borderColor.G, borderColor.B, borderColor.A);
        Function.Call(Hash.DRAW_RECT, center.X - halfWidth + borderThickness / 2f, center.Y, borderThickness, outerHeight, borderColor.R, borderColor.G, borderColor.B, borderColor.A);
        Function.Call(Hash.DRAW_RECT, center.X + halfWidth - borderThickness / 2f, center.Y, borderThickness, outerHeight, borderColor.R, borderColor.G, borderColor.B, borderColor.A);

        // background
        Function.Call(Hash.DRAW_RECT, center.X, center.Y, width, height, background.R, background.G, background.B, background.A);

        // fill, fading from white to the fill colour
        float progress = Math.Min(1f, Math.Max(0f, elapsed / duration));
        // Blends from white toward the fill colour as progress rises; at 0.5 with fill
        // (17,163,156) the channels are 136, 209 and 205.
        int r = (int)(fill.R + (255 - fill.R) * (1f - progress));
        int g = (int)(fill.G + (255 - fill.G) * (1f - progress));
        int b = (int)(fill.B + (255 - fill.B) * (1f - progress));
        // The fill keeps its left edge at the bar's left edge: its centre is the left edge plus
        // half the fill width.
        float fillWidth = progress * width;
        Function.Call(Hash.DRAW_RECT, center.X - width / 2f + fillWidth / 2f, center.Y, fillWidth, height, r, g, b, fill.A);

        Function.Call(Hash.SET_TEXT_SCALE, 0.35f, 0.35f);
        Function.Call(Hash.SET_TEXT_COLOUR, 255, 255, 255, 230);
        Function.Call(Hash.SET_TEXT_CENTRE, true);
        Function.Call(Hash.BEGIN_TEXT_COMMAND_DISPLAY_TEXT, "STRING");
        Function.Call(Hash.ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME, label);
        // The label is centred horizontally and drawn slightly above the bar's centre line.
        Function.Call(Hash.END_TEXT_COMMAND_DISPLAY_TEXT, center.X, center.Y - height / 2.7f);
    }

    /// <summary>
    /// Records the target, the drops and the timing, waits up to 2000 ms for the kneel animation,
    /// then freezes the player and loops the animation on the upper body. tickHandler finishes the
    /// skin when the end time passes.
    /// </summary>
    private void StartSkinning(Ped target, AnimalCfg info, int seconds)
    {
        skinTarget = target;
        skinAnimal = info;
        // A value under 1 second is raised to 1, so the end time is always after the start.
        skinDurationMs = Math.Max(1, seconds) * 1000;
        skinStartTime = Game.GameTime;
        skinEndTime = skinStartTime + skinDurationMs;
        skinning = true;
        skinProc = true;

        // The dictionary is requested before the player is frozen; if it is still not loaded after
        // 2000 ms, playback is attempted anyway.
        Function.Call(Hash.REQUEST_ANIM_DICT, skinDict);
        int waitStart = Game.GameTime;
        while (!Function.Call<bool>(Hash.HAS_ANIM_DICT_LOADED, skinDict) && Game.GameTime - waitStart < 2000)
        {
            Script.Yield();
        }

        Ped player = Game.Player.Character;
        // Freezing the position keeps the player in place while the controls stay disabled in
        // tickHandler.
        player.IsPositionFrozen = true;
        player.Task.PlayAnimation(skinDict, skinClip, 8f, -8f, -1, AnimationFlags.Loop | AnimationFlags.UpperBodyOnly, 0f);
    }

    /// <summary>
    /// Ends the skinning animation and freeze. On success, rolls each drop, adds the items under
    /// their resolved Labels, starts a 5 s fade of the corpse, grants 125 XP and reports what was
    /// received.
    /// </summary>
    private void FinishSkinning(bool success)
    {
        skinning = false;
        Ped player = Game.Player.Character;
        // The animation, the freeze and the dictionary are released before the success check, so
        // both outcomes restore player control.
        player.Task.ClearAll();
        player.IsPositionFrozen = false;
        Function.Call(Hash.REMOVE_ANIM_DICT, skinDict);

        // A failed skin clears the state and pays nothing.
        if (!success)
        {
            skinTarget = null;
            skinAnimal = null;
            skinProc = false;
            return;
        }

        if (skinTarget != null && skinAnimal != null)
        {
            List<string> received = new List<string>();
            foreach (AnimalDrop drop in skinAnimal.Drops)
            {
                // Each amount runs from Base to Max inclusive; every configured drop has Base 1,
                // so each drop gives at least one unit.
                int amount = GetRandomInt(drop.Base, drop.Max + 1);
                if (amount > 0)
                {
                    // Drop keys are store item Names; for example "Elasstic Sling2" becomes "Deer
                    // Hide" before it is added.
                    string label = ResolveItemLabel(drop.Item);
                    GetInventory()?.AddItem(label, amount);
                    received.Add(string.Format("{0} x{1}", label, amount));
                }
            }
            VHud_Mod.Instance?.LoadInventoryItems();

            try
            {
                // The skinned corpse fades out over 5000 ms and is then deleted.
                if (skinTarget.Exists())
                    StartCorpseFade(skinTarget, 5000);
            }
            catch { }

            LevelingSystem.UpdateXP("Leveling System/Leveling", SKIN_XP);
            ShowSubtitle(HUNTING_TITLE, Lang.Skinned + " " + string.Join(", ", received), 4500);
        }

        skinTarget = null;
        skinAnimal = null;
        // skinProc is cleared last, so a new skin request is accepted only after the payout.
        skinProc = false;
    }

    // -------------------- Dialogues --------------------
    private static Dialogue CreateHunterDialogue()
    {
        // Two nodes: node 1 greets the player and node 2 gives information; both can open the
        // Hunter Shop menu or end the dialogue.
        Dialogue dialogue = new Dialogue { Name = "Hunter", Description = "Sells hunting tools" };
        // Node 1 is the entry point that BeginStoreDialogue looks up.
        dialogue.NodeList.Add(new DialogueNode
        {
            Id = 1,
            Text = "Welcome, hunter. Need some gear for the hunt?",
            Options = new List<DialogueOption>
            {
                new DialogueOption { Id = "info", Display = "Tell me about hunting.", NextNode = 2, End = false },
                new DialogueOption { Id = "shop", Display = "Show me your gear.", End = true, EventType = "client", Action = "OpenStoreMenu", ActionParams = new Dictionary<string, object> { { "store", HUNTER_SHOP } } },
                new DialogueOption { Id = "bye", Display = "Goodbye.", End = true },
            }
        });
        // The "back" option returns to node 1 without ending the dialogue.
        dialogue.NodeList.Add(new DialogueNode
        {
            Id = 2,
            Text = "Hunt only inside the reserve and only animals on your license. Skin your kills with a knife.",
            Options = new List<DialogueOption>
            {
                new DialogueOption { Id = "back", Display = "Back.", NextNode = 1, End = false },
                new DialogueOption { Id = "shop", Display = "Let's see the gear then.", End = true, EventType = "client", Action = "OpenStoreMenu", ActionParams = new Dictionary<string, object> { { "store", HUNTER_SHOP } } },
                new DialogueOption { Id = "bye", Display = "Thanks, bye.", End = true },
            }
        });
        // Nodes is null until this call, so each factory must call it after adding all nodes; two
        // nodes with the same Id would make ToDictionary throw.
        dialogue.BuildIndex();
        return dialogue;
    }

    /// <summary>
    /// Same two-node layout as the hunter dialogue, with both trade options opening CAMPING_SHOP.
    /// </summary>
    private static Dialogue CreateCampingDialogue()
    {
        Dialogue dialogue = new Dialogue { Name = "Camper", Description = "Buys raw meat" };
        dialogue.NodeList.Add(new DialogueNode
        {
            Id = 1,
            Text = "Got fresh meat from the woods?",
            Options = new List<DialogueOption>
            {
                new DialogueOption { Id = "info", Display = "What do you buy?", NextNode = 2, End = false },
                new DialogueOption { Id = "trade", Display = "I want to sell.", End = true, EventType = "client", Action = "OpenStoreMenu", ActionParams = new Dictionary<string, object> { { "store", CAMPING_SHOP } } },
                new DialogueOption { Id = "bye", Display = "Not now.", End = true },
            }
        });
        dialogue.NodeList.Add(new DialogueNode
        {
            Id = 2,
            Text = "Raw meat from your hunts. The fresher the better.",
            Options = new List<DialogueOption>
            {
                new DialogueOption { Id = "back", Display = "Back.", NextNode = 1, End = false },
                new DialogueOption { Id = "trade", Display = "I want to sell.", End = true, EventType = "client", Action = "OpenStoreMenu", ActionParams = new Dictionary<string, object> { { "store", CAMPING_SHOP } } },
                new DialogueOption { Id = "bye", Display = "Not now.", End = true },
            }
        });
        dialogue.BuildIndex();
        return dialogue;
    }

    /// <summary>
    /// Same two-node layout, with both trade options opening GRAVEDIGGER_SHOP.
    /// </summary>
    private static Dialogue CreateGravediggerDialogue()
    {
        Dialogue dialogue = new Dialogue { Name = "Gravedigger", Description = "Buys hides" };
        dialogue.NodeList.Add(new DialogueNode
        {
            Id = 1,
            Text = "Hides and feathers, that's what I'm after.",
            Options = new List<DialogueOption>
            {
                new DialogueOption { Id = "info", Display = "What do you do with them?", NextNode = 2, End = false },
                new DialogueOption { Id = "trade", Display = "Take a look at what I have.", End = true, EventType = "client", Action = "OpenStoreMenu", ActionParams = new Dictionary<string, object> { { "store", GRAVEDIGGER_SHOP } } },
                new DialogueOption { Id = "bye", Display = "Maybe later.", End = true },
            }
        });
        dialogue.NodeList.Add(new DialogueNode
        {
            Id = 2,
            Text = "Don't ask. Just bring them in good shape.",
            Options = new List<DialogueOption>
            {
                new DialogueOption { Id = "back", Display = "Back.", NextNode = 1, End = false },
                new DialogueOption { Id = "trade", Display = "Take a look at what I have.", End = true, EventType = "client", Action = "OpenStoreMenu", ActionParams = new Dictionary<string, object> { { "store", GRAVEDIGGER_SHOP } } },
                new DialogueOption { Id = "bye", Display = "Maybe later.", End = true },
            }
        });
        dialogue.BuildIndex();
        return dialogue;
    }

    /// <summary>
    /// Same two-node layout, with both trade options opening BUTCHER_SHOP.
    /// </summary>
    private static Dialogue CreateButcherDialogue()
    {
        Dialogue dialogue = new Dialogue { Name = "Butcher", Description = "Buys rare pelts" };
        dialogue.NodeList.Add(new DialogueNode
        {
            Id = 1,
            Text = "Rare pelts fetch a good price here.",
            Options = new List<DialogueOption>
            {
                new DialogueOption { Id = "info", Display = "Which pelts?", NextNode = 2, End = false },
                new DialogueOption { Id = "trade", Display = "Here's what I brought.", End = true, EventType = "client", Action = "OpenStoreMenu", ActionParams = new Dictionary<string, object> { { "store", BUTCHER_SHOP } } },
                new DialogueOption { Id = "bye", Display = "See you.", End = true },
            }
        });
        dialogue.NodeList.Add(new DialogueNode
        {
            Id = 2,
            Text = "Big cats, primates, dogs and birds of prey. No questions asked.",
            Options = new List<DialogueOption>
            {
                new DialogueOption { Id = "back", Display = "Back.", NextNode = 1, End = false },
                new DialogueOption { Id = "trade", Display = "Then let's trade.", End = true, EventType = "client", Action = "OpenStoreMenu", ActionParams = new Dictionary<string, object> { { "store", BUTCHER_SHOP } } },
                new DialogueOption { Id = "bye", Display = "See you.", End = true },
            }
        });
        dialogue.BuildIndex();
        return dialogue;
    }

    // -------------------- Data classes --------------------
    private class OpeningTimes { public int Start; public int End; }
    /// <summary>
    /// One store spot: coordinates with heading, whether to add a blip, opening hours and the clerk
    /// ped created by CreateInitialBlips.
    /// </summary>
    private class Location { public string Model; public Vector4 Coords; public bool Blip; public OpeningTimes OpenHours; public Blip Blip_Handle; public Ped Ped_Handle; }
    /// <summary>
    /// Buy stores take money for items and Sell stores pay money for items; UpdateOpenMenus and
    /// ConfirmStoreTransaction branch on it.
    /// </summary>
    private enum StoreMode { Buy, Sell }
    /// <summary>
    /// Name is the key used by the ini, drops and price overrides; Label is the displayed name and
    /// the inventory key; Tex names the icon file.
    /// </summary>
    private class StoreItem { public string Name; public string Label; public string Tex; public int Price; public List<string> Licenses; }
    /// <summary>
    /// Loc and Items start empty so ConfigureStores can add to them or replace them.
    /// </summary>
    private class StoreCfg { public StoreMode Type; public string Blip_Name; public string Blip_Type; public int Blip_Sprite; public int Blip_Color; public float Blip_Scale; public string Blip_Display; public string Ped_Model; public string Ped_Scenario; public bool Open24Hours; public float MinDistanceToClose; public List<Location> Loc = new List<Location>(); public Dictionary<string, StoreItem> Items = new Dictionary<string, StoreItem>(); }
    /// <summary>
    /// Base and Max are the inclusive range of units rolled for this drop in FinishSkinning.
    /// </summary>
    private class AnimalDrop { public string Item; public int Base; public int Max; }
    /// <summary>
    /// Mindmg and Maxdmg are read as the skin duration range in seconds.
    /// </summary>
    private class AnimalCfg { public bool Rare; public int Mindmg; public int Maxdmg; public int ModelHash; public string Model; public List<AnimalDrop> Drops = new List<AnimalDrop>(); }
    /// <summary>
    /// Inside this class this nested Vector4 replaces GTA.Math's; H carries the heading in degrees
    /// that CreateInitialBlips applies to the clerk.
    /// </summary>
    private class Vector4 { public float X, Y, Z, H; public Vector4(float x, float y, float z, float h) { X = x; Y = y; Z = z; H = h; } public Vector3 ToV3() => new Vector3(X, Y, Z); public float GetHeading() => H; }
    /// <summary>
    /// A case-insensitive item count map that drops an item once its count reaches zero.
    /// </summary>
    private class Inventory {
        private readonly Dictionary<string, int> items = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Absent items count as 0.
        /// </summary>
        public int Get(string item) => items.TryGetValue(item, out var q) ? q : 0;
        /// <summary>
        /// Non-positive amounts are ignored, so counts only grow.
        /// </summary>
        public void Add(string item, int amt)
        {
            if (amt <= 0)
                return;

            if (!items.ContainsKey(item))
                items[item] = 0;

            items[item] += amt;
        }

        /// <summary>
        /// Returns true for a non-positive amount without changes, false when the item is missing
        /// or short, and removes the key when the count reaches zero.
        /// </summary>
        public bool Remove(string item, int amt)
        { if (amt <= 0) return true; if (!items.ContainsKey(item) || items[item] < amt) return false; items[item] -= amt; if (items[item] <= 0) items.Remove(item); return true; }
        /// <summary>
        /// Yields (name, qty) pairs in dictionary order.
        /// </summary>
        public IEnumerable<(string name,int qty)> List() => items.Select(kv=>(kv.Key,kv.Value));
    }

    private class DialogueOption
    {
        public string Id;
        public string Display;
        /// <summary>
        /// Id of the next node, or null to stay on the current node.
        /// </summary>
        public int? NextNode;
        /// <summary>
        /// Ending an option closes the dialogue after any store-menu action has run.
        /// </summary>
        public bool End;
        public string EventType;
        public string Action;
        public Dictionary<string, object> ActionParams;
    }

    /// <summary>
    /// Options are shown in list order, and their index is what PickDialogueOption receives.
    /// </summary>
    private class DialogueNode
    {
        public int Id;
        public string Text;
        public List<DialogueOption> Options = new List<DialogueOption>();
    }

    private class Dialogue
    {
        public string Name;
        public string Description;
        /// <summary>
        /// Lookup of nodes by Id built by BuildIndex; it is null before that call.
        /// </summary>
        public Dictionary<int, DialogueNode> Nodes;
        public List<DialogueNode> NodeList = new List<DialogueNode>();
        /// <summary>
        /// Throws on duplicate node Ids.
        /// </summary>
        public void BuildIndex() { Nodes = NodeList.ToDictionary(n => n.Id); }
    }

    private class HuntZone
    {
        public string Name;
        public Vector3 Center;
        public float Radius;
        public int MaxAnimals;
        /// <summary>
        /// Weapon names checked against the selected weapon's hash; null disables the weapon check
        /// for the zone.
        /// </summary>
        public HashSet<string> AllowedWeapons;
    }

    /// <summary>
    /// A spawned animal with its blip and the flag that draws the tracker marker.
    /// </summary>
    private class WildAnimal
    {
        public Ped Handle;
        public Blip Blip;
        public bool TrackMarkedByPlayer;
        public bool Baited;
    }

    private class FadingCorpse
    {
        public Ped Ped;
        /// <summary>
        /// StartTime is game time in ms and Duration at least 500 ms, both set by StartCorpseFade.
        /// </summary>
        public int StartTime;
        public int Duration;
    }

    private class BaitState
    {
        public Prop Object;
        public WildAnimal Animal;
        public bool PointedOut;
        /// <summary>
        /// Game time in ms after which the bait spoils.
        /// </summary>
        public int ExpireTime;
    }

    private static class Lang
    {
        public const string StoresTitle = "STORES";
        public const string StoreTypeMissing = "Store type missing.";
        public const string InvalidStoreId = "Invalid store ID.";
        public const string MissingLicense = "You do not have the required license to purchase {0}";
        public const string InvalidItemId = "Invalid item ID: {0}";
        /// <summary>
        /// Format strings: {0} takes the shortfall in CannotAfford and the item Label in
        /// NotEnoughToSell, while Charged and Received take the total and an "item xN" text.
        /// </summary>
        public const string CannotAfford = "Cannot afford transaction. Missing funds: ${0}";
        public const string TooFarFromStore = "You are too far from the store to complete the transaction.";
        public const string Charged = "You were charged ${0} for: {1}";
        public const string Received = "You received ${0} for selling: {1}";
        public const string NotEnoughToSell = "You don't have enough {0} to sell right now";
        public const string OnlyOwnKills = "You can only skin animals that you have killed...";
        public const string NeedKnife = "You need a knife to skin animals...";
        public const string Skinning = "SKINNING...";
        public const string Skinned = "You skinned an animal!";
        public const string AlreadySkinning = "You're already skinning.. stop trying to exploit that's naughty...";
    }
}
