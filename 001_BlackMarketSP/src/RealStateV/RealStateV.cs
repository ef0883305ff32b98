/*
 * Runs a property market as a ScriptHookVDotNet script: listings are bought, rented or mortgaged
 * from a mouse menu opened at an office marker, and held listings get map blips and entrance
 * markers that teleport the player into interiors. The constructor builds the catalogue, then
 * loads each listing's saved state from VHud.Properties.ini. Every later change goes back through
 * SaveProperty, which also recomputes the shared blips dictionary. Listen_KeyDown runs every frame
 * in a fixed order: upkeep every 5 s, the TV, the HUD key, daily multipliers, rent, the menu,
 * mortgages every 60 s, then entrances.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using GTA;
using GTA.UI;
using GTA.Math;
using GTA.Native;
using System.Linq;

namespace RealStateV
{
    /// <summary>
    /// Holdings are keyed by the player ped's model hash, not by a save slot, so switching to
    /// another playable character shows and charges only that character's listings. The TV fields
    /// are static; everything else is per instance and is read and written by the two Tick
    /// handlers.
    /// </summary>
    public class RealStateV : Script
    {
        // --------- Variables --------- //
        public static List<Model> TVModels = new List<Model>
        {
            new Model(1036195894),
            new Model(777010715),
            new Model(-1073182005),
            new Model(1653710254),
            new Model(170618079),
            new Model(-897601557),
            new Model(-1546399138),
            new Model(-1223496606),
            new Model(-1820646534),
            new Model(608950395),
        };

        /// <summary>
        /// Render target ids for the named targets "tvscreen" and "tvscreen_ex", filled in by
        /// TurnOnTV; Listen_KeyDown skips drawing to a target whose id is still -1.
        /// </summary>
        public static int TV_RenderTargetId = -1;
        public static int TV_RenderTargetIdEx = -1;
        /// <summary>
        /// True from the Context press that turns a TV on until the press that turns it off; while
        /// true, Listen_KeyDown redraws the channel on every frame the player stands within 2 m of
        /// a TV model.
        /// </summary>
        public static bool TVOn = false;
        /// <summary>
        /// Passed to SET_TV_VOLUME when a TV is turned on; this class never changes it from 0.
        /// </summary>
        public static int TV_Volume = 0;
        public static List<int> TVChannelList = new List<int> { 0, 1 };
        /// <summary>
        /// Starts at 0 and is flipped between 0 and 1 by the radio-wheel control; the last value is
        /// reused the next time a TV is turned on.
        /// </summary>
        public static int TV_Channel;
        /// <summary>
        /// Flipped by the Jump control while the TV is on and sent to ENABLE_MOVIE_SUBTITLES;
        /// TurnOnTV switches subtitles off without resetting this flag.
        /// </summary>
        public static bool SubtitleOn = false;
        public static Camera TVCamera;
        public int TVtype = 1;

        /// <summary>
        /// Set from the game clock when the type is first used; Listen_KeyDown compares it with the
        /// current game day on every frame and rerolls every listing's Multiplier when the two
        /// differ.
        /// </summary>
        private static int _lastDay = Function.Call<int>(Hash.GET_CLOCK_DAY_OF_MONTH);
        /// <summary>
        /// Unseeded, so the multipliers it produces differ between sessions, unlike
        /// GetDailyMultiplier.
        /// </summary>
        private static System.Random _rng = new System.Random();

        /// <summary>
        /// A listing's Type picks its menu tab and whether its interior exit returns to a saved
        /// point. It also picks which entity sets DisableRealEstateMarkers activates.
        /// </summary>
        private const string TYPE_FOR_SALE = "ps_for_sale";
        private const string TYPE_FOR_RENT = "ps_for_rent";
        /// <summary>
        /// Used by listings 22 to 38 of the catalogue; each has its own interior position, so their
        /// exits lead straight back to their own entrance.
        /// </summary>
        private const string TYPE_REAL_ESTATE_INTERIOR = "ps_rent_ty";
        /// <summary>
        /// No listing in the constructor uses this type. It is left out of the entrance loop, and a
        /// listing of this type would show only the Buy button.
        /// </summary>
        private const string TYPE_AMMU_NATION = "ps_ammu_nation";
        /// <summary>
        /// Sort modes for the menu list. SORT_NONE keeps catalogue order but is only the starting
        /// value, because the two sort buttons set ASCENDING or DESCENDING.
        /// </summary>
        private const string SORT_NONE = "none";
        private const string ASCENDING = "asc";
        private const string DESCENDING = "desc";

        private const float Epsilon = 0.0001f;
        /// <summary>
        /// 300 m squared (300 × 300), compared with DistanceToSquared so no square root is taken;
        /// it bounds marker drawing and the Handle methods' upkeep.
        /// </summary>
        private const float MarkerDrawDistanceSquared = 90000f;
        /// <summary>
        /// Plain distance in metres, not squared, from the office marker within which the menu
        /// prompt appears.
        /// </summary>
        private const float MenuInteractDistance = 1.5f;
        /// <summary>
        /// In milliseconds; _menuAnimationProgress counts up to this value, so an open or close
        /// animation lasts half a second of frame time.
        /// </summary>
        private const float MenuAnimationDuration = 500f;
        /// <summary>
        /// Player position for the current frame. It is refreshed every tick, either directly or
        /// through UpdateOwnedInteriors, and again right after each teleport so later checks in the
        /// same frame see the new spot.
        /// </summary>
        private Vector3 _lastPlayerPosition;
        private Ped _playerPed;
        private bool _isOnMission;
        private bool _canControl;
        private uint _reservedHash;
        /// <summary>
        /// Set when UsePoint teleports the player in and cleared on exit or by
        /// DisableApartmentInteriors; while it is set, Listen_KeyDown looks for a nearby TV.
        /// </summary>
        private bool _isInsideProperty;
        /// <summary>
        /// Game time of the last 5-second upkeep pass. It starts at 0, so the first pass runs as
        /// soon as game time exceeds 5000 ms.
        /// </summary>
        private int _lastGameTime;
        /// <summary>
        /// Game time of the last mortgage pass; starting from 0, the first pass runs once game time
        /// reaches 60000 ms.
        /// </summary>
        private int _lastMortgageGameTime;
        /// <summary>
        /// Virtual-key code of the HUD toggle, cast to System.Windows.Forms.Keys; 114 is Keys.F3
        /// and equals the ini default "0x72".
        /// </summary>
        private uint VT_JOIN = 114;
        /// <summary>
        /// Key state seen on the previous frame.
        /// </summary>
        private bool _joinKeyWasDown;
        /// <summary>
        /// When false, UpdateBlipsDisplay draws nothing and RefreshBlipsDisplay only removes blips;
        /// the VT_JOIN key toggles it.
        /// </summary>
        private bool VT_HUD = true;
        private bool VT_REALSTATEV;
        private bool VT_REALSTATEVMARKERS = true;
        private bool VT_REALSTATE_OFFICE = true;
        /// <summary>
        /// Master switch for DisableRealEstateMarkers: when false, no entrance markers, teleports
        /// or interior entity sets are handled at all.
        /// </summary>
        private bool VT_SHOW_ENTRANCES = true;
        private bool VT_UNLOCK_BACK_ALLEY;
        private bool VT_UNLOCK_REAL_ESTATE;
        private bool VT_UNLOCK_TECH_WORKSHOP;
        private bool VT_UNLOCK_TREVOR_HOUSE;
        /// <summary>
        /// Per-type overrides read from the ini; when one is set, every listing of that type gets a
        /// usable entrance, owned or not.
        /// </summary>
        private bool VT_ALL_FOR_SALE_ENTRANCES;
        private bool VT_ALL_FOR_RENT_ENTRANCES;
        private bool VT_ALL_INTERIOR_ENTRANCES;
        /// <summary>
        /// Interior X and Z and the game time of the last interior ring drawn. Many listings share
        /// one interior position, and UsePoint uses these to draw that ring once per frame.
        /// </summary>
        private float _lastMarkerX;
        private float _lastMarkerZ;
        private int _lastMarkerGameTime;
        /// <summary>
        /// Where a shared interior exits to. UsePoint overwrites these with the raised entrance
        /// used to go in; until then they hold listing 19's entrance and heading-out.
        /// </summary>
        private float _returnX = 3.3769f;
        private float _returnY = 36.5695f;
        private float _returnZ = 70.5354f;
        private float _returnHeading = 170f;
        private bool menuDetach;
        /// <summary>
        /// Listing shown in the right-hand detail card; it is set by clicking a list card and
        /// cleared on a tab or sort change.
        /// </summary>
        private Property selectedProperty;
        /// <summary>
        /// The catalogue in constructor order. SectionOf depends on this order, so reordering
        /// listings that share a name changes which ini section each one reads and writes.
        /// </summary>
        private List<Property> _properties;
        /// <summary>
        /// Set once OnTick sees the "menu" texture dictionary loaded; NUI_Render draws nothing
        /// until then.
        /// </summary>
        private bool _textureDictLoaded;
        /// <summary>
        /// Index of the first list card drawn; HandleInput keeps it between 0 and TotalItems -
        /// MaxVisibleItems.
        /// </summary>
        private int CurrentCarouselScroll;
        /// <summary>
        /// Both are recomputed by NUI_Render every frame and read by HandleInput later in the same
        /// frame.
        /// </summary>
        private int MaxVisibleItems;
        private int TotalItems;
        /// <summary>
        /// Map blip for the office. It is created once in the constructor and kept apart from the
        /// blips dictionary, so RemoveAllBlips and the HUD key leave it in place.
        /// </summary>
        private Blip property_blip;
        /// <summary>
        /// Menu lifecycle: Closed, Opening, Open, Closing, then Closed again; only Open accepts
        /// clicks.
        /// </summary>
        private MenuState _menuState;
        private float _menuAnimationProgress;
        private bool _menuRegistered = false;
        /// <summary>
        /// Filtered and sorted view of _properties for the active tab. NUI_Render rebuilds it every
        /// frame and HandleInput rebuilds it on tab or sort clicks; card clicks index into it.
        /// </summary>
        private List<Property> currentProperties = new List<Property>();
        /// <summary>
        /// One CustomBlip per key, selected by a listing's BlipKey. Several listings share a key,
        /// for example the four Stairs Hollywood listings use ps_gas_station. Such a blip shows
        /// while any of them qualifies and is placed at the first one's entrance.
        /// </summary>
        private readonly Dictionary<string, CustomBlip> blips = new Dictionary<string, CustomBlip>
        {
            { "ps_mount_chiliad", new CustomBlip() },
            { "ps_for_sale", new CustomBlip() },
            { "ps_twin_oaks", new CustomBlip() },
            { "ps_mount_tongva", new CustomBlip() },
            { "ps_twin_oaks_interior", new CustomBlip() },
            { "ps_lc_n", new CustomBlip() },
            { "ps_mount_chiliad_interior", new CustomBlip() },
            { "ps_twin_oaks_ceo_office", new CustomBlip() },
            { "ps_mount_tongva_interior", new CustomBlip() },
            { "ps_twin_oaks_ceo_office_interior", new CustomBlip() },
            { "ps_lc_n_interior", new CustomBlip() },
            { "ps_for_rent", new CustomBlip() },
            { "ps_twin_oaks_interior_2", new CustomBlip() },
            { "ps_mount_chiliad_interior_2", new CustomBlip() },
            { "ps_lc_n_interior_2", new CustomBlip() },
            { "ps_twin_oaks_2", new CustomBlip() },
            { "ps_weapon_engineering_interior", new CustomBlip() },
            { "ps_tor_tech", new CustomBlip() },
            { "ps_last", new CustomBlip() },
            { "ps_yoga_class", new CustomBlip() },
            { "ps_twin_oaks_ceo_office_interior_2", new CustomBlip() },
            { "ps_lc_n_interior_3", new CustomBlip() },
            { "ps_gas_station", new CustomBlip() },
            { "ps_burger_shot", new CustomBlip() },
            { "ps_for_rent_2", new CustomBlip() },
            { "ps_yoga_class_2", new CustomBlip() },
            { "ps_tower_roof", new CustomBlip() },
            { "ps_weapon_engineering", new CustomBlip() },
            { "ps_premium_apt", new CustomBlip() },
            { "ps_little_clucker", new CustomBlip() },
            { "ps_lcn_ceo_office", new CustomBlip() },
            { "ps_tor_tech_server_room", new CustomBlip() },
            { "ps_real_estate_interior", new CustomBlip() },
        };
        /// <summary>
        /// Active tab; the menu opens on the for-sale listings.
        /// </summary>
        private string currentType = TYPE_FOR_SALE;
        private string currentSortOrder = SORT_NONE;
        /// <summary>
        /// Menu layout in normalised screen units, 0 to 1 across and down. The panel's top-left
        /// corner rests at (0.2, 0.15), and the panel is 0.62 wide and 0.8 tall.
        /// </summary>
        private float NUIPositionX = 0.2f;
        private float NUIPositionY = 0.15f;
        private float NUIWidth = 0.62f;
        private float NUIHeight = 0.8f;
        /// <summary>
        /// The left column holds the list cards and the right column the detail card. HandleInput
        /// builds its hit boxes from these same values, so changing them moves both the drawing and
        /// the clicks.
        /// </summary>
        private float LeftColumnWidth = 0.2f;
        private float RightColumnWidth = 0.35f;
        private float ColumnDividerWidth = 0.005f;
        /// <summary>
        /// Texture dictionary for every sprite the menu draws, listing thumbnails included.
        /// </summary>
        private string MenuTXN = "menu";

        /// <summary>
        /// Filled in the constructor from each listing's EntrancePosition. The indexer assignment
        /// lets a later listing with an identical position replace an earlier one instead of
        /// throwing.
        /// </summary>
        private Dictionary<GTA.Math.Vector3, Property> EntranceInteriorMap = new Dictionary<GTA.Math.Vector3, Property>();
        /// <summary>
        /// Position of the office map blip; the menu marker and prompt use a separate point about 7
        /// m away.
        /// </summary>
        private GTA.Math.Vector3 _realEstateOfficePos = new GTA.Math.Vector3(-698.1661f, 271.4103f, 83.1088f);

        public RealStateV()
        {
            // Listen_KeyDown is subscribed first and OnTick last, so on each frame the main logic
            // runs before the texture-loading handler; Interval 0 asks for a tick every frame.
            Tick += Listen_KeyDown;
            Interval = 0;

            // 39 listings, indices 0 to 38. The ninth argument is the Type: 0–8 are ps_for_sale
            // and share one interior position, 9–21 are ps_for_rent and share another, and 22–38
            // are ps_rent_ty, each with its own interior. The last argument matches a key of the
            // blips dictionary.
            List<Property> list = new List<Property>();

            // TIPO 0
            list.Add(new Property(
                "Shack in the Mojave",
                "What a shit hole...",
                "ps_for_sale",
                121000,
                "Shack in the Mojave",
                "rst_shack_in_the_mojave",
                new string[] { "Shack in the Mojave", "Garage / Workshop", "Backyard", "Living room" },
                new GTA.Math.Vector3(1900.1719f, 3772.9207f, 31.8744f),
                "ps_for_sale",
                new GTA.Math.Vector3(265.1292f, -1000.95f, -100.0086f),
                0f,
                -150f,
                "ps_mount_chiliad"
            ));

            // TIPO 1
            list.Add(new Property(
                "Chumash Nice Home",
                "Close/behind the restaurant",
                "ps_for_sale",
                120000,
                "Chumash Nice Home",
                "rst_chumash_nice_home",
                new string[] { "Chumash Nice Home", "Garage / Workshop", "Backyard", "Living room" },
                new GTA.Math.Vector3(1662.783f, 4776.2407f, 41.0076f),
                "ps_for_sale",
                new GTA.Math.Vector3(265.1292f, -1000.95f, -100.0086f),
                0f,
                -80f,
                "ps_for_sale"
            ));

            // TIPO 2
            list.Add(new Property(
                "Villa House",
                "Closer to the beach mansion",
                "ps_for_sale",
                118000,
                "Villa House",
                "rst_villa_house",
                new string[] { "Villa House", "Garage / Workshop", "Backyard", "Living room" },
                new GTA.Math.Vector3(-42.0982f, -58.3112f, 62.4603f),
                "ps_for_sale",
                new GTA.Math.Vector3(265.1292f, -1000.95f, -100.0086f),
                0f,
                80f,
                "ps_twin_oaks"
            ));

            // TIPO 3
            list.Add(new Property(
                "Nice House",
                "Must see",
                "ps_for_sale",
                112000,
                "Nice House",
                "rst_nice_house",
                new string[] { "Nice House", "Garage / Workshop", "Backyard", "Living room" },
                new GTA.Math.Vector3(-1533.477f, -326.7305f, 46.9113f),
                "ps_for_sale",
                new GTA.Math.Vector3(265.1292f, -1000.95f, -100.0086f),
                0f,
                45f,
                "ps_mount_tongva"
            ));

            // TIPO 4
            list.Add(new Property(
                "Nice House 2",
                "Must see 2",
                "ps_for_sale",
                105000,
                "Nice House 2",
                "rst_nice_house_2",
                new string[] { "Nice House 2", "Garage / Workshop", "Backyard", "Living room" },
                new GTA.Math.Vector3(-1564.138f, -406.5406f, 41.389f),
                "ps_for_sale",
                new GTA.Math.Vector3(265.1292f, -1000.95f, -100.0086f),
                0f,
                -130f,
                "ps_twin_oaks_interior"
            ));

            // TIPO 5
            list.Add(new Property(
                "City House",
                "Close to downtown",
                "ps_for_sale",
                99000,
                "City House",
                "rst_city_house",
                new string[] { "City House", "Garage / Workshop", "Backyard", "Living room" },
                new GTA.Math.Vector3(-201.4327f, 186.2523f, 79.3276f),
                "ps_for_sale",
                new GTA.Math.Vector3(265.1292f, -1000.95f, -100.0086f),
                0f,
                90f,
                "ps_lc_n"
            ));

            // TIPO 6
            list.Add(new Property(
                "Nice House 3",
                "Very nice house",
                "ps_for_sale",
                93000,
                "Nice House 3",
                "rst_nice_house_3",
                new string[] { "Nice House 3", "Garage / Workshop", "Backyard", "Living room" },
                new GTA.Math.Vector3(-1606.642f, -432.2548f, 39.4367f),
                "ps_for_sale",
                new GTA.Math.Vector3(265.1292f, -1000.95f, -100.0086f),
                0f,
                50f,
                "ps_mount_chiliad_interior"
            ));

            // TIPO 7
            list.Add(new Property(
                "Picture House",
                "Pay attention to this gorgeous home",
                "ps_for_sale",
                87000,
                "Picture House",
                "rst_picture_house",
                new string[] { "Picture House", "Garage / Workshop", "Backyard", "Living room" },
                new GTA.Math.Vector3(-662.4279f, -853.6377f, 23.4586f),
                "ps_for_sale",
                new GTA.Math.Vector3(265.1292f, -1000.95f, -100.0086f),
                0f,
                0f,
                "ps_twin_oaks_ceo_office"
            ));

            // TIPO 8
            list.Add(new Property(
                "Twin Oaks House 2",
                "Must see 2",
                "ps_for_sale",
                80000,
                "Twin Oaks House 2",
                "rst_twin_oaks_house_2",
                new string[] { "Twin Oaks House 2", "Garage / Workshop", "Backyard", "Living room" },
                new GTA.Math.Vector3(-813.2224f, -980.939f, 13.1482f),
                "ps_for_sale",
                new GTA.Math.Vector3(265.1292f, -1000.95f, -100.0086f),
                0f,
                130f,
                "ps_mount_tongva_interior"
            ));

            // TIPO 9
            list.Add(new Property(
                "House of Stairs",
                "Hollywood!",
                "ps_for_sale",
                175000,
                "House of Stairs",
                "rst_house_of_stairs",
                new string[] { "House of Stairs", "Backyard", "pool", "Living room" },
                new GTA.Math.Vector3(-1406.0433f, 526.8655f, 122.8362f),
                "ps_for_rent",
                new GTA.Math.Vector3(346.505f, -1002.471f, -100.2062f),
                0f,
                90f,
                "ps_twin_oaks_ceo_office_interior"
            ));

            // TIPO 10
            list.Add(new Property(
                "Chumash House",
                "Chumash != Tongva XD",
                "ps_for_sale",
                165000,
                "Chumash House",
                "rst_chumash_house",
                new string[] { "Chumash House", "Backyard", "pool", "Living room" },
                new GTA.Math.Vector3(-302.4685f, 6327.2275f, 31.892f),
                "ps_for_rent",
                new GTA.Math.Vector3(346.505f, -1002.471f, -100.2062f),
                0f,
                40f,
                "ps_lc_n_interior"
            ));

            // TIPO 11
            list.Add(new Property(
                "Bungalow House",
                "Bugalow",
                "ps_for_sale",
                155000,
                "Bungalow House",
                "rst_bungalow_house",
                new string[] { "Bungalow House", "Backyard", "pool", "Living room" },
                new GTA.Math.Vector3(-105.3389f, 6528.853f, 29.1719f),
                "ps_for_rent",
                new GTA.Math.Vector3(346.505f, -1002.471f, -100.2062f),
                0f,
                -50f,
                "ps_for_rent"
            ));

            // TIPO 12
            list.Add(new Property(
                "Cap's House",
                "Captain Cutlass",
                "ps_for_sale",
                150000,
                "Cap's House",
                "rst_caps_house",
                new string[] { "Cap's House", "Backyard", "pool", "Living room" },
                new GTA.Math.Vector3(-969.9915f, -1431.375f, 6.6792f),
                "ps_for_rent",
                new GTA.Math.Vector3(346.505f, -1002.471f, -100.2062f),
                0f,
                100f,
                "ps_twin_oaks_interior_2"
            ));

            // TIPO 13
            list.Add(new Property(
                "Trevor's House",
                "Trevor",
                "ps_for_sale",
                146000,
                "Trevor's House",
                "rst_trevor_s_house",
                new string[] { "Trevor's House", "Backyard", "pool", "Living room" },
                new GTA.Math.Vector3(-511.7271f, 108.56f, 62.8006f),
                "ps_for_rent",
                new GTA.Math.Vector3(346.505f, -1002.471f, -100.2062f),
                0f,
                10f,
                "ps_mount_chiliad_interior_2"
            ));

            // TIPO 14
            list.Add(new Property(
                "Nice Apartment",
                "Its great",
                "ps_for_sale",
                143000,
                "Nice Apartment",
                "rst_nice_apartment",
                new string[] { "Nice Apartment", "Backyard", "pool", "Living room" },
                new GTA.Math.Vector3(1342.2675f, -1578.931f, 53.0533f),
                "ps_for_rent",
                new GTA.Math.Vector3(346.505f, -1002.471f, -100.2062f),
                0f,
                -150f,
                "ps_lc_n_interior_2"
            ));

            // TIPO 15
            list.Add(new Property(
                "Nice Apartment 2",
                "Its great 2",
                "ps_for_sale",
                141000,
                "Nice Apartment 2",
                "rst_nice_apartment_2",
                new string[] { "Nice Apartment 2", "Backyard", "pool", "Living room" },
                new GTA.Math.Vector3(-628.2673f, 169.7025f, 60.1525f),
                "ps_for_rent",
                new GTA.Math.Vector3(346.505f, -1002.471f, -100.2062f),
                0f,
                90f,
                "ps_twin_oaks_2"
            ));

            // TIPO 16
            list.Add(new Property(
                "Weapon Engineering",
                "Best weapons upgrade shop in GTAV",
                "ps_for_sale",
                137000,
                "Weapon Engineering",
                "rst_weapon_engineering",
                new string[] { "Weapon Engineering", "Backyard", "pool", "Living room" },
                new GTA.Math.Vector3(-831.4262f, -862.1733f, 19.6947f),
                "ps_for_rent",
                new GTA.Math.Vector3(346.505f, -1002.471f, -100.2062f),
                0f,
                0f,
                "ps_weapon_engineering_interior"
            ));

            // TIPO 17
            list.Add(new Property(
                "Tor Tech BUS",
                "Workshop",
                "ps_for_sale",
                134000,
                "Tor Tech BUS",
                "rst_tor_tech_bus",
                new string[] { "Tor Tech BUS", "Backyard", "pool", "Living room" },
                new GTA.Math.Vector3(-762.9729f, -753.79f, 26.8736f),
                "ps_for_rent",
                new GTA.Math.Vector3(346.505f, -1002.471f, -100.2062f),
                0f,
                -90f,
                "ps_tor_tech"
            ));

            // TIPO 18
            list.Add(new Property(
                "Homeless Camping",
                "Cool, sleep for free",
                "ps_for_sale",
                130000,
                "Homeless Camping",
                "rst_low_homeless_camping",
                new string[] { "Homeless Camping", "Backyard", "pool", "Living room" },
                new GTA.Math.Vector3(285.64f, -160.2583f, 63.6221f),
                "ps_for_rent",
                new GTA.Math.Vector3(346.505f, -1002.471f, -100.2062f),
                0f,
                60f,
                "ps_last"
            ));

            // TIPO 19
            list.Add(new Property(
                "Members Club Europe",
                "Nice gym and relax",
                "ps_for_sale",
                128000,
                "Members Club Europe",
                "rst_members_club_europe",
                new string[] { "Members Club Europe", "Backyard", "pool", "Living room" },
                new GTA.Math.Vector3(3.3769f, 36.5695f, 70.5354f),
                "ps_for_rent",
                new GTA.Math.Vector3(346.505f, -1002.471f, -100.2062f),
                0f,
                170f,
                "ps_yoga_class"
            ));

            // TIPO 20
            list.Add(new Property(
                "Yard Europe House",
                "Europe vacation",
                "ps_for_sale",
                126000,
                "Yard Europe House",
                "rst_yard_europe_house",
                new string[] { "Yard Europe House", "Backyard", "pool", "Living room" },
                new GTA.Math.Vector3(9.6973f, 81.8959f, 77.4352f),
                "ps_for_rent",
                new GTA.Math.Vector3(346.505f, -1002.471f, -100.2062f),
                0f,
                -25f,
                "ps_twin_oaks_ceo_office_interior_2"
            ));

            // TIPO 21
            list.Add(new Property(
                "Farmer House",
                "Help the farmer with work",
                "ps_for_sale",
                125000,
                "Farmer House",
                "rst_farmer_house",
                new string[] { "Farmer House", "Backyard", "pool", "Living room" },
                new GTA.Math.Vector3(-197.6927f, 86.0134f, 68.7562f),
                "ps_for_rent",
                new GTA.Math.Vector3(346.505f, -1002.471f, -100.2062f),
                0f,
                -5f,
                "ps_lc_n_interior_3"
            ));

            // TIPO 22
            list.Add(new Property(
                "Stairs Hollywood",
                "Hollywood!",
                "ps_for_sale",
                400000,
                "Stairs Hollywood",
                "rst_stairs_hollywood",
                new string[] { "Stairs Hollywood", "Eclipse Towers #31-18", "Unique Sky Villa", "Back door" },
                new GTA.Math.Vector3(-777.3174f, 312.8665f, 84.6982f),
                "ps_rent_ty",
                new GTA.Math.Vector3(-774.173f, 333.5828f, 206.6216f),
                0f,
                180f,
                "ps_gas_station"
            ));

            // TIPO 23
            list.Add(new Property(
                "Stairs Hollywood",
                "Hollywood!",
                "ps_for_sale",
                391000,
                "Stairs Hollywood",
                "rst_stairs_hollywood",
                new string[] { "Stairs Hollywood", "Eclipse Towers #31-18", "Unique Sky Villa", "Back door" },
                new GTA.Math.Vector3(-775.0563f, 312.8823f, 84.6982f),
                "ps_rent_ty",
                new GTA.Math.Vector3(-781.9239f, 323.6453f, 222.2577f),
                -180f,
                180f,
                "ps_gas_station"
            ));

            // TIPO 24
            list.Add(new Property(
                "Stairs Hollywood",
                "Hollywood!",
                "ps_for_sale",
                382000,
                "Stairs Hollywood",
                "rst_stairs_hollywood",
                new string[] { "Stairs Hollywood", "Eclipse Towers #31-18", "Unique Sky Villa", "Back door" },
                new GTA.Math.Vector3(-772.7392f, 312.8988f, 84.6982f),
                "ps_rent_ty",
                new GTA.Math.Vector3(-774.6435f, 334.0733f, 159.0025f),
                0f,
                180f,
                "ps_gas_station"
            ));

            // TIPO 25
            list.Add(new Property(
                "Stairs Hollywood",
                "Hollywood!",
                "ps_for_sale",
                373000,
                "Stairs Hollywood",
                "rst_stairs_hollywood",
                new string[] { "Stairs Hollywood", "Eclipse Towers #31-18", "Unique Sky Villa", "Back door" },
                new GTA.Math.Vector3(-770.5235f, 312.8487f, 84.6982f),
                "ps_rent_ty",
                new GTA.Math.Vector3(-781.8421f, 323.5967f, 175.7937f),
                -180f,
                180f,
                "ps_gas_station"
            ));

            // TIPO 26
            list.Add(new Property(
                "7/11 Barbecue Station",
                "Time to go to eat something",
                "ps_for_sale",
                335000,
                "7/11 Barbecue Station",
                "rst_7_11_barbecue_station",
                new string[] { "7/11 Barbecue Station", "Eclipse Towers #31-18", "Unique Sky Villa", "Back door" },
                new GTA.Math.Vector3(-916.5256f, -450.6372f, 38.5999f),
                "ps_rent_ty",
                new GTA.Math.Vector3(-906.4988f, -455.8776f, 125.5245f),
                -150f,
                115f,
                "ps_burger_shot"
            ));

            // TIPO 27
            list.Add(new Property(
                "7/11 Barbecue Station",
                "Time to go to eat something",
                "ps_for_sale",
                319000,
                "7/11 Barbecue Station",
                "rst_7_11_barbecue_station",
                new string[] { "7/11 Barbecue Station", "Eclipse Towers #31-18", "Unique Sky Villa", "Back door" },
                new GTA.Math.Vector3(-915.377f, -452.9363f, 38.5999f),
                "ps_rent_ty",
                new GTA.Math.Vector3(-891.8675f, -434.3725f, 120.6071f),
                25f,
                115f,
                "ps_burger_shot"
            ));

            // TIPO 28
            list.Add(new Property(
                "7/11 Barbecue Station",
                "Time to go to eat something",
                "ps_for_sale",
                304000,
                "7/11 Barbecue Station",
                "rst_7_11_barbecue_station",
                new string[] { "7/11 Barbecue Station", "Eclipse Towers #31-18", "Unique Sky Villa", "Back door" },
                new GTA.Math.Vector3(-914.2271f, -455.1444f, 38.5999f),
                "ps_rent_ty",
                new GTA.Math.Vector3(-888.4596f, -451.694f, 94.4611f),
                -70f,
                115f,
                "ps_burger_shot"
            ));

            // TIPO 29
            list.Add(new Property(
                "Marina Boat House",
                "Boat",
                "ps_for_sale",
                286000,
                "Marina Boat House",
                "rst_marina_boat_house",
                new string[] { "Marina Boat House", "Eclipse Towers #31-18", "Unique Sky Villa", "Back door" },
                new GTA.Math.Vector3(-616.9627f, 37.405f, 42.587f),
                "ps_rent_ty",
                new GTA.Math.Vector3(-604.9368f, 48.5689f, 92.6262f),
                180f,
                -180f,
                "ps_for_rent_2"
            ));

            // TIPO 30
            list.Add(new Property(
                "Marina Boat House",
                "Boat",
                "ps_for_sale",
                270000,
                "Marina Boat House",
                "rst_marina_boat_house",
                new string[] { "Marina Boat House", "Eclipse Towers #31-18", "Unique Sky Villa", "Back door" },
                new GTA.Math.Vector3(-619.2788f, 37.3939f, 42.5871f),
                "ps_rent_ty",
                new GTA.Math.Vector3(-596.4171f, 58.8616f, 107.0271f),
                0f,
                -180f,
                "ps_for_rent_2"
            ));

            // TIPO 31
            list.Add(new Property(
                "Halloween Leapool",
                "Pool Exclusive",
                "ps_for_sale",
                253000,
                "Halloween Leapool",
                "rst_halloween_leapool",
                new string[] { "Halloween Leapool", "Eclipse Towers #31-18", "Unique Sky Villa", "Back door" },
                new GTA.Math.Vector3(-937.5001f, -376.282f, 37.9613f),
                "ps_rent_ty",
                new GTA.Math.Vector3(-908.3109f, -370.2491f, 108.4403f),
                35f,
                115f,
                "ps_yoga_class_2"
            ));

            // TIPO 32
            list.Add(new Property(
                "Halloween Leapool",
                "Pool Exclusive",
                "ps_for_sale",
                241000,
                "Halloween Leapool",
                "rst_halloween_leapool",
                new string[] { "Halloween Leapool", "Eclipse Towers #31-18", "Unique Sky Villa", "Back door" },
                new GTA.Math.Vector3(-934.8232f, -381.5349f, 37.9613f),
                "ps_rent_ty",
                new GTA.Math.Vector3(-921.7794f, -380.9352f, 84.4805f),
                -150f,
                115f,
                "ps_yoga_class_2"
            ));

            // TIPO 33
            list.Add(new Property(
                "Back Alley",
                "Back alley house - 1",
                "ps_for_sale",
                247000,
                "Back Alley",
                "rst_back_alley",
                new string[] { "Back Alley", "Eclipse Towers #31-18", "Unique Sky Villa", "Back door" },
                new GTA.Math.Vector3(-47.0121f, -584.5853f, 36.958f),
                "ps_rent_ty",
                new GTA.Math.Vector3(-22.9808f, -608.2526f, 99.2329f),
                -110f,
                70f,
                "ps_tower_roof"
            ));

            // TIPO 34
            list.Add(new Property(
                "Back Alley",
                "Back alley house - 2",
                "ps_for_sale",
                235000,
                "Back Alley",
                "rst_back_alley",
                new string[] { "Back Alley", "Eclipse Towers #31-18", "Unique Sky Villa", "Back door" },
                new GTA.Math.Vector3(-47.9679f, -587.2177f, 36.958f),
                "ps_rent_ty",
                new GTA.Math.Vector3(-17.5179f, -588.9467f, 89.1149f),
                -25f,
                70f,
                "ps_tower_roof"
            ));

            // TIPO 35
            list.Add(new Property(
                "Vacation Unit",
                "Unit - 1",
                "ps_for_sale",
                223000,
                "Vacation Unit",
                "rst_vacation_unit",
                new string[] { "Vacation Unit", "Eclipse Towers #31-18", "Unique Sky Villa", "Back door" },
                new GTA.Math.Vector3(-262.5153f, -971.1097f, 30.2198f),
                "ps_rent_ty",
                new GTA.Math.Vector3(-272.4795f, -940.1398f, 91.5109f),
                70f,
                -170f,
                "ps_weapon_engineering"
            ));

            // TIPO 36
            list.Add(new Property(
                "Vacation Unit",
                "Unit - 2",
                "ps_for_sale",
                217000,
                "Vacation Unit",
                "rst_vacation_unit",
                new string[] { "Vacation Unit", "Eclipse Towers #31-18", "Unique Sky Villa", "Back door" },
                new GTA.Math.Vector3(-260.8047f, -970.395f, 30.22f),
                "ps_rent_ty",
                new GTA.Math.Vector3(-270.7699f, -968.1721f, 76.2314f),
                -110f,
                -145f,
                "ps_weapon_engineering"
            ));

            // TIPO 37
            list.Add(new Property(
                "Maintenance",
                "Room - 1",
                "ps_for_sale",
                205000,
                "Maintenance",
                "rst_maintenance_room",
                new string[] { "Maintenance", "Eclipse Towers #31-18", "Unique Sky Villa", "Back door" },
                new GTA.Math.Vector3(-1443.0387f, -545.7762f, 33.7418f),
                "ps_rent_ty",
                new GTA.Math.Vector3(-1451.538f, -523.63f, 68.5566f),
                40f,
                -150f,
                "ps_premium_apt"
            ));

            // TIPO 38
            list.Add(new Property(
                "Maintenance",
                "Room - 2",
                "ps_for_sale",
                200000,
                "Maintenance",
                "rst_maintenance_room",
                new string[] { "Maintenance", "Eclipse Towers #31-18", "Unique Sky Villa", "Back door" },
                new GTA.Math.Vector3(-1442.0504f, -545.08f, 33.7418f),
                "ps_rent_ty",
                new GTA.Math.Vector3(-1451.538f, -523.63f, 55.929f),
                40f,
                -150f,
                "ps_premium_apt"
            ));

            // Every multiplier starts at 1 and changes only when the game day changes.
            _properties = list;
            foreach (Property p in _properties)
            {
                p.Multiplier = 1f;
            }

            // Construimos el diccionario cacheado
            foreach (var p in _properties)
            {
                // Keyed by Vector3 value equality, so a lookup must pass exactly the stored
                // coordinates.
                EntranceInteriorMap[p.EntrancePosition] = p;
            }

            // Must run after _properties is assigned, because loading walks the list and SectionOf
            // needs every listing in place to number same-name listings.
            LoadLocationOwnersAndRentersAndMortgages();

            // Short-range, so it appears on the minimap only near the office, whatever VT_HUD is.
            property_blip = World.CreateBlip(_realEstateOfficePos);
            property_blip.Sprite = BlipSprite.Office;
            property_blip.Name = "Real State Office";
            property_blip.Scale = 0.7f;
            property_blip.IsShortRange = true;

            // OnTick removes itself once the menu textures have loaded; Aborted clears the listing
            // blips when the script stops.
            Tick += OnTick;
            Aborted += Script_Aborted;
        }

        /// <summary>
        /// Prepares a TV prop to show a channel and returns the render id of the named target,
        /// which RenderTV later draws into. Registering and linking are skipped when already done,
        /// so the method can be called for two target names on the same TV.
        /// </summary>
        public static int TurnOnTV(Prop tv, string tvscreen, int channel, float vol)
        {
            int renderTargetId = 0;
            // Routes TV audio to this prop so the sound comes from the set.
            Function.Call(Hash.ATTACH_TV_AUDIO_TO_ENTITY, tv);
            if (!Function.Call<bool>(Hash.IS_NAMED_RENDERTARGET_REGISTERED, tvscreen))
            {
                Function.Call(Hash.REGISTER_NAMED_RENDERTARGET, tvscreen, false);
            }
            // The model is linked once; the render id is fetched on every call, so a TV turned
            // on again draws to its screen too.
            if (!Function.Call<bool>(Hash.IS_NAMED_RENDERTARGET_LINKED, tv.Model))
            {
                Function.Call(Hash.LINK_NAMED_RENDERTARGET, tv.Model);
            }
            renderTargetId = Function.Call<int>(Hash.GET_NAMED_RENDERTARGET_RENDER_ID, tvscreen);
            // Channel and volume are global TV settings rather than per target, so both targets
            // show the same channel.
            Function.Call(Hash.SET_TV_CHANNEL, channel);
            Function.Call(Hash.SET_TV_VOLUME, vol);
            Function.Call(Hash.ENABLE_MOVIE_SUBTITLES, false);
            return renderTargetId;
        }

        /// <summary>
        /// Switches the global TV channel to 2, pauses this script for 500 ms, then releases the
        /// render target if it is registered.
        /// </summary>
        public static void TurnOffTV(string tvscreen)
        {
            Function.Call(Hash.SET_TV_CHANNEL, 2);
            Script.Wait(500);
            if (Function.Call<bool>(Hash.IS_NAMED_RENDERTARGET_REGISTERED, tvscreen))
            {
                Function.Call(Hash.RELEASE_NAMED_RENDERTARGET, tvscreen);
            }
        }

        /// <summary>
        /// Draws the current TV channel across the whole render target: centre 0.5, 0.5, size 1 ×
        /// 1, white and opaque. The default script render target is restored afterwards so that
        /// later HUD drawing this frame, the menu included, goes to the screen.
        /// </summary>
        public static void RenderTV(int rtid)
        {
            Function.Call(Hash.SET_TEXT_RENDER_ID, rtid);
            Function.Call(Hash.DRAW_TV_CHANNEL, 0.5f, 0.5f, 1f, 1f, 0f, 255, 255, 255, 255);
            Function.Call(Hash.SET_TEXT_RENDER_ID, Function.Call<int>(Hash.GET_DEFAULT_SCRIPT_RENDERTARGET_RENDER_ID));
        }

        /// <summary>
        /// Compares the interior id at the player with the one at listing 22's entrance. If neither
        /// point lies in a loaded interior, both ids are 0 and the method returns true.
        /// </summary>
        private bool IsPlayerInHighRiseLobby()
        {
            Vector3 position = Game.Player.Character.Position;
            return Function.Call<int>(Hash.GET_INTERIOR_AT_COORDS, position.X, position.Y, position.Z) == Function.Call<int>(Hash.GET_INTERIOR_AT_COORDS, -777.3174f, 312.8665f, 84.6982f);
        }

        /// <summary>
        /// Same comparison against a fixed point 1.5 m from the for-sale listings' shared interior
        /// position; two 0 ids also compare equal here.
        /// </summary>
        private bool IsPlayerInLowEndApartment()
        {
            Vector3 position = Game.Player.Character.Position;
            return Function.Call<int>(Hash.GET_INTERIOR_AT_COORDS, position.X, position.Y, position.Z) == Function.Call<int>(Hash.GET_INTERIOR_AT_COORDS, 265.1292f, -1002.471f, -100.2062f);
        }

        /// <summary>
        /// Main per-frame handler. _playerPed and _lastPlayerPosition are set first because the TV
        /// search, rent, menu, mortgage and entrance code below all read them.
        /// </summary>
        private void Listen_KeyDown(object sender, EventArgs e)
        {
            if (!_menuRegistered)
            {
                _menuRegistered = true;
            }

            _playerPed = Game.Player.Character;

            _isOnMission = Function.Call<bool>(Hash.GET_MISSION_FLAG);
            if (Game.Player.CanControlCharacter && !Function.Call<bool>(Hash.IS_CUTSCENE_ACTIVE))
            {
                _canControl = true;
            }
            else
            {
                _canControl = false;
            }

            // Checked only after the mission and control flags are computed; without a ped, none
            // of the rest of the frame's logic runs.
            if (_playerPed == null)
            {
                return;
            }

            // Every 5 s of game time, this reapplies the owned-interior setup, recomputes which
            // blips the current character should see, and redraws them. UpdateOwnedInteriors also
            // refreshes _lastPlayerPosition, which the else branch does on the other frames.
            if (Game.GameTime - _lastGameTime > 5000)
            {
                _lastGameTime = Game.GameTime;
                UpdateOwnedInteriors();
                UpdatePlayerPositionChange();
                UpdateBlipsDisplay();
            }
            else
            {
                _lastPlayerPosition = _playerPed.Position;
            }

            // The TV only works while inside a property entered through UsePoint.
            if (_isInsideProperty)
            {
                Prop tv = null;
                // Only TVs closer than 2 m qualify, and the loop keeps the nearest one across all
                // listed models.
                float minDistance = 2f;

                foreach (Model tvModel in TVModels)
                {
                    // GetAllProps runs once per model on every frame the player is inside, so each
                    // of the ten TVModels entries costs one world scan.
                    foreach (Prop prop in World.GetAllProps(new Model[] { tvModel }))
                    {
                        float dist = _lastPlayerPosition.DistanceTo(prop.Position);
                        if (dist < minDistance)
                        {
                            minDistance = dist;
                            tv = prop;
                        }
                    }
                }

                if (tv != null)
                {
                    if (!TVOn)
                    {
                        GTA.UI.Screen.ShowHelpText("Press ~INPUT_CONTEXT~ to turn on the TV.", -1, true, false);
                        if (Game.IsControlJustPressed(GTA.Control.Context))
                        {
                            // Two named targets are prepared on the same prop, and both receive
                            // the same global channel and volume.
                            TV_RenderTargetId = TurnOnTV(tv, "tvscreen", TV_Channel, TV_Volume);
                            TV_RenderTargetIdEx = TurnOnTV(tv, "tvscreen_ex", TV_Channel, TV_Volume);
                            // Yields one frame before marking the TV on, so drawing starts on the
                            // tick after the render targets exist.
                            Script.Yield();
                            TVOn = true;
                        }
                    }
                    else
                    {
                        // Both targets are drawn every frame because DRAW_TV_CHANNEL only lasts
                        // for the frame it is called in.
                        if (TV_RenderTargetId != -1)
                        {
                            RenderTV(TV_RenderTargetId);
                        }

                        if (TV_RenderTargetIdEx != -1)
                        {
                            RenderTV(TV_RenderTargetIdEx);
                        }

                        GTA.UI.Screen.ShowHelpText("Press ~INPUT_CONTEXT~ to turn off the TV, ~INPUT_VEH_RADIO_WHEEL~ to change channel, ~INPUT_JUMP~ for subtitles.", -1, true, false);

                        if (Game.IsControlJustPressed(GTA.Control.Context))
                        {
                            // Each call waits 500 ms, so turning the TV off stalls this script for
                            // about a second.
                            TurnOffTV("tvscreen");
                            TurnOffTV("tvscreen_ex");
                            TVOn = false;
                        }
                        else if (Game.IsControlJustPressed(GTA.Control.VehicleRadioWheel))
                        {
                            // Toggles between channels 0 and 1 and applies the change at once; the
                            // TV stays on.
                            TV_Channel = TV_Channel == 0 ? 1 : 0;
                            Function.Call(Hash.SET_TV_CHANNEL, TV_Channel);
                            TVOn = true;
                        }
                        else if (Game.IsControlJustPressed(GTA.Control.Jump))
                        {
                            SubtitleOn = !SubtitleOn;
                            Function.Call(Hash.ENABLE_MOVIE_SUBTITLES, SubtitleOn);
                        }
                    }
                }
            }

            // The toggle acts once per press, on the tick the key goes down.
            bool joinKeyDown = IsKeyDown((Keys)(int)VT_JOIN);
            if (joinKeyDown && !_joinKeyWasDown)
            {
                // With the HUD on, the key hides every listing blip. With it off, the key turns
                // the HUD back on and rebuilds the blips for the current character.
                if (VT_HUD)
                {
                    DisableVanillaHUD();
                }
                else
                {
                    VT_HUD = true;
                    UpdatePlayerPositionChange();
                    UpdateBlipsDisplay();
                }
            }
            _joinKeyWasDown = joinKeyDown;

            // Uses the game's day of month, not a real date. When it changes, each Multiplier
            // becomes 0.8 + r × 0.8 with r in [0, 1), so from 0.8 up to just under 1.6; for
            // example, r = 0.5 gives 1.2.
            int currentDay = Function.Call<int>(Hash.GET_CLOCK_DAY_OF_MONTH);
            if (currentDay != _lastDay)
            {
                foreach (var prop in _properties)
                    prop.Multiplier = 0.8f + (float)_rng.NextDouble() * 0.8f;
                _lastDay = currentDay;
            }

            // The current character's model hash, against which every owner and renter field is
            // compared.
            uint currentModelHash = (uint)_playerPed.Model.Hash;
            int year = Function.Call<int>(Hash.GET_CLOCK_YEAR);
            // GET_CLOCK_MONTH is 0-based, 0 for January through 11 for December, which is why due
            // months wrap once they pass 11.
            int month = Function.Call<int>(Hash.GET_CLOCK_MONTH);

            // Rent is collected only for listings the current character rents; other characters'
            // leases wait until that character is played.
            foreach (Property location in _properties.Where(p => p.RenterHash == currentModelHash))
            {
                // Loops until the due date lies in the future, so missed months are paid in one
                // go. With rent due in month 3 and the clock at month 5 of the same year, three
                // payments run (months 3, 4 and 5) and the due month ends at 6.
                while (year > location.RentDueYear
                     || (year == location.RentDueYear && month >= location.RentDueMonth))
                {
                    if (Game.Player.Money >= location.RentPrice)
                    {
                        Game.Player.Money -= location.RentPrice;
                        Notification.Show(string.Format("Rent paid for {0}: ${1}",
                            location.Name, location.RentPrice), false);

                        // Advances one month; month 11 plus one wraps to month 0 of the next year.
                        location.RentDueMonth += 1;
                        if (location.RentDueMonth > 11)
                        {
                            location.RentDueMonth -= 12;
                            location.RentDueYear += 1;
                        }
                        SaveProperty(location);
                    }
                    else
                    {
                        Notification.Show("Could not pay the rent for " +
                            location.Name + ", the lease has ended.", false);

                        // Failing to pay ends the lease: the due date and renter are cleared and
                        // saved, and the break stops further attempts for this listing.
                        location.RentDueMonth = 0;
                        location.RentDueYear = 0;
                        location.RenterHash = 0;
                        SaveProperty(location);

                        if (blips.ContainsKey(location.BlipKey))
                        {
                            // SaveProperty already recomputed blips for the current character.
                            // This line then makes the key visible if any character still owns or
                            // rents a listing with it, and this is the value that gets drawn.
                            blips[location.BlipKey].enable =
                                _properties.Any(p =>
                                    p.BlipKey == location.BlipKey &&
                                    (p.OwnerHash != 0u || p.RenterHash != 0u)
                                );
                            RefreshBlipsDisplay();
                        }
                        break;
                    }
                }
            }

            Vector3 playerPosition = _playerPed.Position;
            // The office menu spot is marked every frame, at any distance.
            World.DrawMarker(
                MarkerType.ChevronUpx1,
                new Vector3(-704.3737f, 267.8156f, 82.9774f),
                Vector3.Zero,
                Vector3.Zero,
                new Vector3(0.7f, 0.7f, 0.7f),
                Color.FromArgb(150, 255, 255, 255),
                false,
                false,
                false,
                null,
                null,
                false
            );

            // Plain 1.5 m distance check. The prompt shows whenever the player is in range, but
            // the press only opens the menu while it is Closed.
            if (playerPosition.DistanceTo(new Vector3(-704.3737f, 267.8156f, 82.9774f)) <= MenuInteractDistance)
            {
                GTA.UI.Screen.ShowHelpText("Press ~INPUT_CONTEXT~ to open the real estate menu.", -1, true, false);
                if (Game.IsControlJustPressed(GTA.Control.Context) && _menuState == MenuState.Closed)
                {
                    _menuState = MenuState.Opening;
                    _menuAnimationProgress = 0;
                    // Requested again because closing the menu releases the dictionary. Until it
                    // reloads, NUI_Render draws a plain rectangle in place of the background
                    // texture.
                    if (!Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, MenuTXN))
                    {
                        Function.Call(Hash.REQUEST_STREAMED_TEXTURE_DICT, MenuTXN);
                    }
                }
            }
            if (_menuState == MenuState.Opening || _menuState == MenuState.Closing)
            {
                // Frame time in seconds × 1000 gives milliseconds. At 60 frames per second about
                // 16.7 ms is added per frame, so the 500 ms animation takes about 30 frames.
                // Progress is clamped at 500 so NUI_Render's fraction never exceeds 1.
                _menuAnimationProgress += Game.LastFrameTime * 1000;
                if (_menuAnimationProgress >= MenuAnimationDuration)
                {
                    _menuAnimationProgress = MenuAnimationDuration;
                    if (_menuState == MenuState.Opening)
                    {
                        _menuState = MenuState.Open;
                    }
                    else if (_menuState == MenuState.Closing)
                    {
                        _menuState = MenuState.Closed;
                    }
                }
            }
            if (_menuState != MenuState.Closed)
            {
                // Weapon selection, camera look and Attack are disabled while the menu is on
                // screen, so the mouse drives the menu rather than the player.
                Function.Call(Hash.DISABLE_CONTROL_ACTION, 0, (int)GTA.Control.SelectWeapon, true);

                // Rendering runs before input because it rebuilds currentProperties, TotalItems
                // and MaxVisibleItems, which HandleInput hit-tests against.
                NUI_Render();

                if (_menuState == MenuState.Open)
                {
                    // Clicks are ignored during the open and close animations, while the panel is
                    // away from the rest position that the hit boxes assume.
                    HandleInput();
                }

                // The cursor is shown for this frame only, so it is requested on every frame the
                // menu is visible.
                Function.Call(Hash.SET_MOUSE_CURSOR_THIS_FRAME);
                Function.Call(Hash.DISABLE_CONTROL_ACTION, 0, (int)GTA.Control.LookLeftRight, true);
                Function.Call(Hash.DISABLE_CONTROL_ACTION, 0, (int)GTA.Control.LookUpDown, true);
                Function.Call(Hash.DISABLE_CONTROL_ACTION, 0, (int)GTA.Control.Attack, true);
            }

            // Runs once each 60000 ms of game time.
            if (Game.GameTime - _lastMortgageGameTime >= 60000)
            {
                _lastMortgageGameTime = Game.GameTime;
                // Only the current character's mortgages are paid from its money, as rent is.
                foreach (var property in _properties
                    .Where(x => x.IsMortgaged && x.IsOwned && x.OwnerHash == currentModelHash))
                {
                    // A balance at or below 0 ends the mortgage on the next pass after the last
                    // payment, with a notice and a save.
                    if (property.RemainingBalance <= 0)
                    {
                        property.IsMortgaged = false;
                        Notification.Show(
                            $"Property {property.Name} has been fully paid off and is no longer mortgaged.", false);
                        SaveProperty(property);
                    }
                    else
                    {
                        // MonthlyInstallment was fixed when the mortgage was taken; the funds
                        // check compares int money with this float.
                        float monthlyPayment = property.MonthlyInstallment;

                        if (Game.Player.Money >= monthlyPayment)
                        {
                            // The player is charged the installment truncated to whole dollars,
                            // while the balance drops by the full float. An installment of
                            // 10500.75 takes 10500 from the player and 10500.75 from the balance.
                            Game.Player.Money -= (int)monthlyPayment;
                            property.RemainingBalance -= monthlyPayment;
                            Notification.Show(
                                string.Format("Mortgage payment of ${0} made for {1}. Remaining balance: ${2}", monthlyPayment, property.Name, property.RemainingBalance), false);
                            SaveProperty(property);
                        }
                        else
                        {
                            // Below three misses, the count changes only in memory; SaveProperty
                            // runs in this branch only on foreclosure.
                            property.MissedPayments++;
                            Notification.Show(
                                string.Format("Missed the mortgage payment for {0}. Missed payments: {1}", property.Name, property.MissedPayments), false);

                            // On the third miss the listing is repossessed: ownership, mortgage,
                            // balance and the miss count are cleared and saved. Its blip key stays
                            // visible only if another listing with that key is still held by
                            // anyone.
                            if (property.MissedPayments >= 3)
                            {
                                property.IsOwned = false;
                                property.OwnerHash = 0u;
                                property.IsMortgaged = false;
                                property.RemainingBalance = 0f;
                                property.MissedPayments = 0;

                                Notification.Show(
                                    "The property " + property.Name + " is no longer owned because it has defaulted.", false);

                                SaveProperty(property);

                                if (blips.ContainsKey(property.BlipKey))
                                {
                                    string blipKey = property.BlipKey;

                                    blips[blipKey].enable = _properties.Any(p =>
                                        p.BlipKey == blipKey &&
                                        (p.OwnerHash != 0u || p.RenterHash != 0u)
                                    );

                                    RefreshBlipsDisplay();
                                }
                            }
                        }
                    }
                }
            }

            // Entrance handling runs last, so teleports use the position and holdings updated
            // above.
            DisableRealEstateMarkers();
            // During a fade-in, keeps the player frozen until the interior under them is ready.
            WaitForInteriorOnFadeIn();
        }

        /// <summary>
        /// Requests an IPL only when it is not already active, so the repeated 5-second upkeep does
        /// not repeat the native call.
        /// </summary>
        private void RequestIpl(string name)
        {
            if (!Function.Call<bool>(Hash.IS_IPL_ACTIVE, name))
            {
                Function.Call(Hash.REQUEST_IPL, name);
            }
        }

        /// <summary>
        /// Removes an IPL only when it is active.
        /// </summary>
        private void RemoveIpl(string name)
        {
            if (Function.Call<bool>(Hash.IS_IPL_ACTIVE, name))
            {
                Function.Call(Hash.REMOVE_IPL, name);
            }
        }

        /// <summary>
        /// Acts only when the interior is disabled or capped: it is pinned and activated, then
        /// whichever of the two flags was set is cleared. An invalid handle, such as 0 when no
        /// interior is at the coordinates, is ignored.
        /// </summary>
        private void EnableInterior(int interior)
        {
            if (!Function.Call<bool>(Hash.IS_VALID_INTERIOR, interior))
            {
                return;
            }
            bool isDisabled = Function.Call<bool>(Hash.IS_INTERIOR_DISABLED, interior);
            bool isCapped = Function.Call<bool>(Hash.IS_INTERIOR_CAPPED, interior);
            if (isDisabled || isCapped)
            {
                Function.Call(Hash.PIN_INTERIOR_IN_MEMORY, interior);
                Function.Call(Hash.SET_INTERIOR_ACTIVE, interior, true);
                if (isDisabled)
                {
                    Function.Call(Hash.DISABLE_INTERIOR, interior, false);
                }
                if (isCapped)
                {
                    Function.Call(Hash.CAP_INTERIOR, interior, false);
                }
            }
        }

        /// <summary>
        /// The reverse of EnableInterior: deactivates, unpins, caps and disables an interior that
        /// is not already disabled, so calling it on a disabled interior does nothing.
        /// </summary>
        private void DisableInterior(int interior)
        {
            if (!Function.Call<bool>(Hash.IS_VALID_INTERIOR, interior))
            {
                return;
            }
            if (!Function.Call<bool>(Hash.IS_INTERIOR_DISABLED, interior))
            {
                Function.Call(Hash.SET_INTERIOR_ACTIVE, interior, false);
                Function.Call(Hash.UNPIN_INTERIOR, interior);
                Function.Call(Hash.CAP_INTERIOR, interior, true);
                Function.Call(Hash.DISABLE_INTERIOR, interior, true);
            }
        }

        /// <summary>
        /// Sets a door through the door system only when its hash is registered and its state
        /// differs, so it is cheap to call on every upkeep pass; unregistered hashes are skipped.
        /// </summary>
        private void SetDoorState(uint doorHash, int state, bool requestDoor, bool forceUpdate)
        {
            if (!Function.Call<bool>(Hash.IS_DOOR_REGISTERED_WITH_SYSTEM, doorHash) || Function.Call<int>(Hash.DOOR_SYSTEM_GET_DOOR_STATE, doorHash) == state)
            {
                return;
            }
            Function.Call(Hash.DOOR_SYSTEM_SET_DOOR_STATE, doorHash, state, requestDoor, forceUpdate);
        }

        /// <summary>
        /// Polls the key on every frame; the caller keeps the previous state to detect a press.
        /// </summary>
        private bool IsKeyDown(Keys key)
        {
            return Game.IsKeyPressed(key);
        }

        /// <summary>
        /// True only when the ped is on foot and is not ragdolled, getting up, falling, jumping, in
        /// melee, in cover, shooting or taking off a helmet. A teleport is refused otherwise.
        /// </summary>
        private bool CheckIPC(Ped ped)
        {
            return !ped.IsRagdoll
                && !ped.IsGettingUp
                && !ped.IsFalling
                && !ped.IsJumping
                && !ped.IsInMeleeCombat
                && !ped.IsInCover
                && !ped.IsShooting
                && ped.IsOnFoot
                && !Function.Call<bool>(Hash.IS_PED_TAKING_OFF_HELMET, ped);
        }

        /// <summary>
        /// Draws one listing's entrance and interior rings and moves the player between them on the
        /// Enter control. With useSavedExit, the entrance used to go in is stored in the _return
        /// fields and the interior exit leads there, so several listings sharing one interior each
        /// lead back outside. Returns true only when the player is in the entrance circle without
        /// triggering a teleport.
        /// </summary>
        private bool UsePoint(float interiorX, float interiorY, float interiorZ, float headingIn, float headingOut, float entranceX, float entranceY, float entranceZ, int r, int g, int b, int a, string enterText, string exitText, bool useSavedExit)
        {
            // Distances are squared and measured from _lastPlayerPosition, which a teleport by an
            // earlier listing in the same frame may already have moved.
            float distanceToEntrance = _lastPlayerPosition.DistanceToSquared(new Vector3(entranceX, entranceY, entranceZ));
            float distanceToInterior = _lastPlayerPosition.DistanceToSquared(new Vector3(interiorX, interiorY, interiorZ));

            // Rings show within 300 m; the small Z offset lifts the ring off the ground.
            if (distanceToEntrance < MarkerDrawDistanceSquared)
            {
                World.DrawMarker(
                    MarkerType.HorizontalCircleSkinny,
                    new Vector3(entranceX, entranceY, entranceZ + 0.06f),
                    Vector3.Zero,
                    Vector3.Zero,
                    new Vector3(0.75f, 0.75f, 0.75f),
                    Color.FromArgb(200, 255, 178, 102),
                    false,
                    false,
                    false,
                    null,
                    null,
                    false
                );
            }

            if (distanceToInterior < MarkerDrawDistanceSquared)
            {
                // Draws the interior ring unless one was already drawn at this game time at the
                // same X and Z; only X and Z are compared.
                if (_lastMarkerGameTime != Game.GameTime || (_lastMarkerGameTime == Game.GameTime && (interiorX != _lastMarkerX || interiorZ != _lastMarkerZ)))
                {
                    World.DrawMarker(
                        MarkerType.HorizontalCircleSkinny,
                        new Vector3(interiorX, interiorY, interiorZ + 0.02f),
                        Vector3.Zero,
                        Vector3.Zero,
                        new Vector3(0.75f, 0.75f, 0.75f),
                        Color.FromArgb(200, 255, 178, 102),
                        false,
                        false,
                        false,
                        null,
                        null,
                        false
                    );
                    _lastMarkerX = interiorX;
                    _lastMarkerZ = interiorZ;
                    _lastMarkerGameTime = Game.GameTime;
                }
            }

            // Teleport targets are 1 m above the given points, while the rings and distance checks
            // above use the given heights.
            interiorZ += 1f;
            entranceZ += 1f;

            // 1.5625 is 1.25 squared, so the prompt and the teleport need the player within 1.25 m
            // of the point.
            if (distanceToEntrance < 1.5625f)
            {
                GTA.UI.Screen.ShowHelpText(enterText, -1, true, false);
                // A press is refused while the screen is fading in or fully faded out, so a new
                // teleport cannot start during another transition.
                if (Game.IsControlJustPressed(GTA.Control.Enter) && CheckIPC(_playerPed) && !Function.Call<bool>(Hash.IS_SCREEN_FADING_IN) && !Function.Call<bool>(Hash.IS_SCREEN_FADED_OUT))
                {
                    // Listings without a saved exit (ps_rent_ty) have their interior forced active
                    // before the fade.
                    if (!useSavedExit)
                    {
                        RefreshInterior(interiorX, interiorY, interiorZ);
                    }
                    _isInsideProperty = true;

                    // The ped is frozen through the fade so it cannot walk off the ring, and this
                    // loop yields frames until the screen is black.
                    _playerPed.IsPositionFrozen = true;
                    Function.Call(Hash.DO_SCREEN_FADE_OUT, 300);

                    while (!Function.Call<bool>(Hash.IS_SCREEN_FADED_OUT))
                    {
                        Script.Wait(0);
                    }

                    // PositionNoOffset puts the ped at the exact coordinates, and
                    // _lastPlayerPosition is updated at once so later checks in this frame see the
                    // new place.
                    _playerPed.PositionNoOffset = new Vector3(interiorX, interiorY, interiorZ);
                    _lastPlayerPosition = _playerPed.Position;

                    _playerPed.Heading = headingIn;
                    // Resets the gameplay camera behind the ped after the heading change.
                    Function.Call(Hash.SET_GAMEPLAY_CAM_RELATIVE_HEADING, 0f);
                    Function.Call(Hash.SET_GAMEPLAY_CAM_RELATIVE_PITCH, 0f, 0f);
                    // DisableApartmentInteriors runs with _isInsideProperty already true, so it
                    // does nothing if the ped is already reported inside an interior.
                    UpdateOwnedInteriors();
                    DisableApartmentInteriors();

                    // Waits up to 10000 ms of game time for the interior to stream, pinning and
                    // activating it again on each frame; after the timeout the entry continues
                    // anyway.
                    int handle = Function.Call<int>(Hash.GET_INTERIOR_AT_COORDS, interiorX, interiorY, interiorZ);
                    if (handle != 0)
                    {
                        int gameTime = Game.GameTime;
                        while (!Function.Call<bool>(Hash.IS_INTERIOR_READY, handle))
                        {
                            Function.Call(Hash.PIN_INTERIOR_IN_MEMORY, handle);
                            Function.Call(Hash.SET_INTERIOR_ACTIVE, handle, true);
                            Script.Wait(0);
                            if (Game.GameTime - gameTime > 10000)
                            {
                                break;
                            }
                        }
                        // Only ps_rent_ty interiors get these three entity sets here; the shared
                        // interiors get theirs from DisableRealEstateMarkers on every frame.
                        if (!useSavedExit)
                        {
                            Function.Call(Hash.ACTIVATE_INTERIOR_ENTITY_SET, handle, "living_room");
                            Function.Call(Hash.ACTIVATE_INTERIOR_ENTITY_SET, handle, "empty_room");
                            Function.Call(Hash.ACTIVATE_INTERIOR_ENTITY_SET, handle, "ps_entity_set");
                        }
                    }
                    Function.Call(Hash.LOAD_SCENE, interiorX, interiorY, interiorZ);
                    _playerPed.IsPositionFrozen = false;
                    Function.Call(Hash.DO_SCREEN_FADE_IN, 300);

                    // Records the entrance that was used, already raised 1 m, with its outward
                    // heading, for the later exit from the shared interior.
                    if (useSavedExit)
                    {
                        _returnX = entranceX;
                        _returnY = entranceY;
                        _returnZ = entranceZ;
                        _returnHeading = headingOut;
                    }
                }
                else
                {
                    // Reached while standing in the entrance circle without a valid press;
                    // returning here skips the exit check for this call.
                    return true;
                }
            }

            // distanceToInterior was measured before any teleport above, and entrance and interior
            // points are far apart, so this exit branch does not fire in the same call as an
            // entry.
            if (distanceToInterior < 1.5625f)
            {
                GTA.UI.Screen.ShowHelpText(exitText, -1, true, false);
                if (Game.IsControlJustPressed(GTA.Control.Enter) && CheckIPC(_playerPed) && !Function.Call<bool>(Hash.IS_SCREEN_FADING_IN) && !Function.Call<bool>(Hash.IS_SCREEN_FADED_OUT))
                {
                    // For shared interiors the passed entrance is replaced by the saved return
                    // point, so leaving takes the player back to where they came in, whichever
                    // listing's call handles the press.
                    if (useSavedExit)
                    {
                        entranceX = _returnX;
                        entranceY = _returnY;
                        entranceZ = _returnZ;
                        headingOut = _returnHeading;
                    }
                    // Cleared before the fade so the TV search stops as soon as the player leaves.
                    _isInsideProperty = false;

                    _playerPed.IsPositionFrozen = true;
                    Function.Call(Hash.DO_SCREEN_FADE_OUT, 300);

                    while (!Function.Call<bool>(Hash.IS_SCREEN_FADED_OUT))
                    {
                        Script.Wait(0);
                    }

                    _playerPed.PositionNoOffset = new Vector3(entranceX, entranceY, entranceZ);
                    _lastPlayerPosition = _playerPed.Position;

                    _playerPed.Heading = headingOut;
                    Function.Call(Hash.SET_GAMEPLAY_CAM_RELATIVE_HEADING, 0f);
                    Function.Call(Hash.SET_GAMEPLAY_CAM_RELATIVE_PITCH, 0f, 0f);
                    UpdateOwnedInteriors();

                    // Waits with no timeout for the interior at the destination to stream, except
                    // when it is the interior at the back-alley entrance or at the second fixed
                    // point; the IS_VALID_INTERIOR check also ends the wait if the handle turns
                    // invalid.
                    int handle6 = Function.Call<int>(Hash.GET_INTERIOR_AT_COORDS, entranceX, entranceY, entranceZ);
                    if (handle6 != 0 && handle6 != Function.Call<int>(Hash.GET_INTERIOR_AT_COORDS, -47.0121f, -584.5853f, 36.958f) && handle6 != Function.Call<int>(Hash.GET_INTERIOR_AT_COORDS, 10.3384f, -671.1154f, 32.4495f))
                    {
                        while (Function.Call<bool>(Hash.IS_VALID_INTERIOR, handle6) && !Function.Call<bool>(Hash.IS_INTERIOR_READY, handle6))
                        {
                            Script.Wait(0);
                        }
                    }

                    Function.Call(Hash.LOAD_SCENE, entranceX, entranceY, entranceZ);
                    _playerPed.IsPositionFrozen = false;
                    Function.Call(Hash.DO_SCREEN_FADE_IN, 300);
                }
            }
            // Also returned after a completed entry or exit.
            return false;
        }

        /// <summary>
        /// Recomputes blip visibility only. A key is enabled when any listing with that key is
        /// owned or rented under the current character's model hash. Nothing is drawn here;
        /// UpdateBlipsDisplay or RefreshBlipsDisplay must follow.
        /// </summary>
        private void UpdatePlayerPositionChange()
        {
            uint playerModelHash = (uint)Game.Player.Character.Model.Hash;

            foreach (var blip in blips)
            {
                bool any = _properties.Any(p =>
                    p.BlipKey == blip.Key &&
                    (p.OwnerHash == playerModelHash || p.RenterHash == playerModelHash)
                );
                blip.Value.enable = any;
            }
        }

        /// <summary>
        /// Redraws every listing blip from its enable flag, and returns at once while the HUD is
        /// hidden.
        /// </summary>
        private void UpdateBlipsDisplay()
        {
            if (!VT_HUD)
            {
                return;
            }

            foreach (var item in blips)
            {
                CustomBlip blip = item.Value;

                if (blip.enable)
                {
                    // Removed first because AddBlip does nothing while a blip exists, so this
                    // recreates it at the listing's entrance.
                    blip.RemoveBlip();

                    // For a shared key the blip goes at the first listing with that key in
                    // catalogue order; a key that no listing uses gets no blip even when enabled.
                    Property location = _properties.FirstOrDefault(p => p.BlipKey == item.Key);
                    if (location != null)
                    {
                        string title = "Property";
                        // Labelled "Property" with sprite id 40 and the short-range, 0.7-scale
                        // settings from AddBlip.
                        blip.AddBlip(location.EntrancePosition.X, location.EntrancePosition.Y, location.EntrancePosition.Z, title, 40);
                    }
                }
                else
                {
                    blip.RemoveBlip();
                }
            }
        }

        /// <summary>
        /// Hides listing blips only; the office blip stays.
        /// </summary>
        private void DisableVanillaHUD()
        {
            VT_HUD = false;
            RemoveAllBlips();
        }

        /// <summary>
        /// Reads settings and per-listing state from VHud.Properties.ini in the scripts folder
        /// under the application base directory. When the file does not exist, nothing is read:
        /// fields keep their defaults and every listing stays unheld until the first SaveProperty
        /// creates the file.
        /// </summary>
        private void LoadLocationOwnersAndRentersAndMortgages()
        {
            string filePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "scripts", "VHud.Properties.ini");
            Directory.CreateDirectory(Path.GetDirectoryName(filePath));

            if (!File.Exists(filePath))
            {
                return;
            }

            ScriptSettings scriptSettings = ScriptSettings.Load(filePath);
            // Accepts the key in hex, with or without a 0x prefix: "0x72" becomes "72" and parses
            // to 114. A value that is not valid hex makes uint.Parse throw, and the constructor
            // with it.
            string hexString = scriptSettings.GetValue<string>("General", "VT_JOIN", "0x72");
            if (hexString.StartsWith("0x", StringComparison.OrdinalIgnoreCase)) hexString = hexString.Substring(2);
            VT_JOIN = uint.Parse(hexString, System.Globalization.NumberStyles.HexNumber);

            // Each field is read from the section and key given in its call, not from its own
            // name; for example, VT_SHOW_ENTRANCES comes from key VT_RENTTV in section General.
            VT_HUD = scriptSettings.GetValue<bool>("General", "VT_HUD", true);
            VT_REALSTATEV = scriptSettings.GetValue<bool>("General", "VT_REALSTATEV", false);
            VT_REALSTATEVMARKERS = scriptSettings.GetValue<bool>("General", "VT_REALSTATEVMARKERS", true);
            VT_REALSTATE_OFFICE = scriptSettings.GetValue<bool>("General", "Real State Office", true);
            VT_SHOW_ENTRANCES = scriptSettings.GetValue<bool>("General", "VT_RENTTV", true);
            VT_UNLOCK_BACK_ALLEY = scriptSettings.GetValue<bool>("Real State Office", "VT_ENABLE_MORTGAGE", false);
            VT_UNLOCK_REAL_ESTATE = scriptSettings.GetValue<bool>("Real State Office", "VT_ENABLE_UNMORTGAGE", false);
            VT_UNLOCK_TECH_WORKSHOP = scriptSettings.GetValue<bool>("Real State Office", "VT_ENABLE_MT_OWN_INTERIOR", false);
            VT_UNLOCK_TREVOR_HOUSE = scriptSettings.GetValue<bool>("Real State Office", "VT_ENABLE_TW_OWN_INTERIOR", false);
            VT_ALL_FOR_SALE_ENTRANCES = scriptSettings.GetValue<bool>("VT_RENTTV", "VT_ENABLE_LC_OWN_INTERIOR", false);
            VT_ALL_FOR_RENT_ENTRANCES = scriptSettings.GetValue<bool>("VT_RENTTV", "VT_ENABLE_GAS_STATION", false);
            VT_ALL_INTERIOR_ENTRANCES = scriptSettings.GetValue<bool>("VT_RENTTV", "VT_ENABLE_BURGER_SHOT", false);

            foreach (var location in _properties)
            {
                // Each listing reads its own section, so of the listings sharing a name only the
                // one bought or rented loads as such.
                string section = SectionOf(location);
                // Missing keys read as 0 or false, so a listing without a section loads unheld and
                // without a mortgage.
                location.OwnerHash = scriptSettings.GetValue<uint>(section, "Owner", 0u);
                location.RenterHash = scriptSettings.GetValue<uint>(section, "Renter", 0u);
                location.IsMortgaged = scriptSettings.GetValue<bool>(section, "Mortgage", false);
                location.IsOwned = scriptSettings.GetValue<bool>(section, "Owned", false);

                // MORTGAGE VALUES
                location.RemainingBalance = scriptSettings.GetValue<float>(section, "RemainingBalance", 0f);
                location.MonthlyInstallment = scriptSettings.GetValue<float>(section, "MonthlyInstallment", 0f);
                location.MissedPayments = scriptSettings.GetValue<int>(section, "MissedPayments", 0);
                location.PurchasePrice = scriptSettings.GetValue<float>(section, "PurchasePrice", 0f);

                // RENT VALUES
                if (location.RenterHash != 0u)
                {
                    // Only rented listings read a due date; a missing one defaults to the month
                    // after the current game month.
                    location.RentDueYear = scriptSettings.GetValue<int>(section, "RentDueYear", Function.Call<int>(Hash.GET_CLOCK_YEAR));
                    location.RentDueMonth = scriptSettings.GetValue<int>(section, "RentDueMonth", Function.Call<int>(Hash.GET_CLOCK_MONTH) + 1);
                    // Normalises month 12, which is December plus one, to month 0 of the next
                    // year; months of 11 or less are kept.
                    if (location.RentDueMonth > 11)
                    {
                        location.RentDueMonth -= 12;
                        location.RentDueYear += 1;
                    }
                }
            }
            // Blip visibility is computed here but not drawn; the first 5-second pass in
            // Listen_KeyDown draws it.
            UpdatePlayerPositionChange();
        }

        /// <summary>
        /// A property's ini section: its name, and for the second and later listings of one name
        /// also their place among them, e.g. "Stairs Hollywood 2".
        /// </summary>
        private string SectionOf(Property property)
        {
            // Names compare exactly and case-sensitively, in catalogue order. Of the four Stairs
            // Hollywood listings, listing 22 keeps the bare name, and 23, 24 and 25 get the
            // suffixes 2, 3 and 4.
            int place = _properties.Where(p => p.Name == property.Name).ToList().IndexOf(property);
            return place == 0 ? property.Name : property.Name + " " + (place + 1);
        }

        /// <summary>
        /// Writes one listing's state to its own ini section. The file is reloaded first, so
        /// sections of other listings already on disk are kept; blips are then recomputed and
        /// redrawn.
        /// </summary>
        private void SaveProperty(Property data)
        {
            string filePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "scripts", "VHud.Properties.ini");
            // Creates the scripts folder so the save can write the file on first use.
            Directory.CreateDirectory(Path.GetDirectoryName(filePath));

            ScriptSettings scriptSettings = ScriptSettings.Load(filePath);

            // Each listing has its own section, so saving one of a shared-name group leaves the
            // others as they are.
            string section = SectionOf(data);
            scriptSettings.SetValue<uint>(section, "Owner", data.OwnerHash);
            scriptSettings.SetValue<uint>(section, "Renter", data.RenterHash);
            // A listing with no renter stores 0 for both due fields, matching the reset done when
            // a lease ends.
            if (data.RenterHash != 0u)
            {
                scriptSettings.SetValue<int>(section, "RentDueYear", data.RentDueYear);
                scriptSettings.SetValue<int>(section, "RentDueMonth", data.RentDueMonth);
            }
            else
            {
                // Limpa quando não há mais inquilino
                scriptSettings.SetValue<int>(section, "RentDueYear", 0);
                scriptSettings.SetValue<int>(section, "RentDueMonth", 0);
            }

            scriptSettings.SetValue<bool>(section, "Mortgage", data.IsMortgaged);
            scriptSettings.SetValue<bool>(section, "Owned", data.IsOwned);

            scriptSettings.SetValue<float>(section, "RemainingBalance", data.RemainingBalance);
            scriptSettings.SetValue<float>(section, "MonthlyInstallment", data.MonthlyInstallment);
            scriptSettings.SetValue<int>(section, "MissedPayments", data.MissedPayments);
            scriptSettings.SetValue<float>(section, "PurchasePrice", data.PurchasePrice);

            scriptSettings.Save();
            // Blips are recomputed here for the current character; callers that set enable
            // themselves afterwards replace this result.
            UpdatePlayerPositionChange();
            RefreshBlipsDisplay();
        }

        /// <summary>
        /// Applies world changes for four specific holdings when the player owns them or the
        /// matching VT_UNLOCK flag is set. Each lookup is by name with FirstOrDefault, so only the
        /// first listing of a shared name counts; owning the second Back Alley or a later Stairs
        /// Hollywood does not trigger its method. No listing is named "Real Estate Interior", so
        /// HandleRealEstate depends on its flag alone.
        /// </summary>
        private void UpdateOwnedInteriors()
        {
            // Refreshes _lastPlayerPosition, which every Handle method below measures from.
            _lastPlayerPosition = _playerPed.Position;
            uint playerModelHash = (uint)_playerPed.Model.Hash;

            Property backAlley = _properties.FirstOrDefault(p => p.Name == "Back Alley");
            if (VT_UNLOCK_BACK_ALLEY || (backAlley != null && backAlley.OwnerHash == playerModelHash))
            {
                HandleBackAlley();
            }

            Property realEstate = _properties.FirstOrDefault(p => p.Name == "Real Estate Interior");
            if (VT_UNLOCK_REAL_ESTATE || (realEstate != null && realEstate.OwnerHash == playerModelHash))
            {
                HandleRealEstate();
            }

            Property techWorkshop = _properties.FirstOrDefault(p => p.Name == "Tor Tech BUS");
            if (VT_UNLOCK_TECH_WORKSHOP || (techWorkshop != null && techWorkshop.OwnerHash == playerModelHash))
            {
                HandleTechWorkshop();
            }

            Property trevorHouse = _properties.FirstOrDefault(p => p.Name == "Stairs Hollywood");
            if (VT_UNLOCK_TREVOR_HOUSE || (trevorHouse != null && trevorHouse.OwnerHash == playerModelHash))
            {
                HandleTrevorHouse();
            }
        }

        /// <summary>
        /// Runs every frame. Each listing the current character may use is passed to UsePoint, and
        /// its interior is kept prepared. Access comes from the per-type VT_ALL flag or from owning
        /// or renting the listing.
        /// </summary>
        private void DisableRealEstateMarkers()
        {
            if (!VT_SHOW_ENTRANCES)
            {
                return;
            }

            uint playerModelHash = (uint)_playerPed.Model.Hash;

            // Listings are visited in catalogue order, so for a shared interior the first
            // qualifying listing sees the exit press first.
            foreach (var property in _properties.Where(p => p.Type != TYPE_AMMU_NATION))
            {
                bool anyRenterBlipEnabled = false;

                if (property.Type == TYPE_FOR_SALE)
                {
                    anyRenterBlipEnabled = VT_ALL_FOR_SALE_ENTRANCES;
                }
                else if (property.Type == TYPE_FOR_RENT)
                {
                    anyRenterBlipEnabled = VT_ALL_FOR_RENT_ENTRANCES;
                }
                else if (property.Type == TYPE_REAL_ESTATE_INTERIOR)
                {
                    anyRenterBlipEnabled = VT_ALL_INTERIOR_ENTRANCES;
                }

                if (anyRenterBlipEnabled || property.OwnerHash == playerModelHash || property.RenterHash == playerModelHash)
                {
                    // Shared-interior types use the saved exit; ps_rent_ty listings exit straight
                    // to their own entrance.
                    bool useSavedExit = property.Type != TYPE_REAL_ESTATE_INTERIOR;
                    // The exit text carries no listing name because several listings may share the
                    // interior.
                    UsePoint(property.InteriorPosition.X, property.InteriorPosition.Y, property.InteriorPosition.Z, property.HeadingIn, property.HeadingOut, property.EntrancePosition.X, property.EntrancePosition.Y, property.EntrancePosition.Z, 240, 200, 80, 150, "Enter in: " + property.Name, "Exit: ", useSavedExit);

                    // For the shared interiors, the interior is enabled and three entity sets
                    // chosen by type are activated on every frame.
                    if (property.Type == TYPE_FOR_SALE || property.Type == TYPE_FOR_RENT)
                    {
                        int handle = Function.Call<int>(Hash.GET_INTERIOR_AT_COORDS, property.InteriorPosition.X, property.InteriorPosition.Y, property.InteriorPosition.Z);
                        EnableInterior(handle);
                        string entityToRetain = property.Type == TYPE_FOR_SALE ? "mp_number_1" : "mp_number_18";
                        string attemptToRetain = property.Type == TYPE_FOR_SALE ? "mp_number_1_attempt_" : "mp_number_18_attempt_";
                        string reserve = property.Type == TYPE_FOR_SALE ? "mp_waiting_area" : "mp_reserved_area";
                        Function.Call(Hash.ACTIVATE_INTERIOR_ENTITY_SET, handle, entityToRetain);
                        Function.Call(Hash.ACTIVATE_INTERIOR_ENTITY_SET, handle, attemptToRetain);
                        Function.Call(Hash.ACTIVATE_INTERIOR_ENTITY_SET, handle, reserve);
                    }
                    else if (property.Type == TYPE_REAL_ESTATE_INTERIOR)
                    {
                        // ps_rent_ty interiors are forced active on every frame while their
                        // entrance is available.
                        RefreshInterior(property.InteriorPosition.X, property.InteriorPosition.Y, property.InteriorPosition.Z);
                    }
                }
            }
        }

        /// <summary>
        /// Pins, activates, un-disables and un-caps the interior at the point without first
        /// checking its state, unlike EnableInterior. Invalid handles are ignored.
        /// </summary>
        private void RefreshInterior(float x, float y, float z)
        {
            int handle = Function.Call<int>(Hash.GET_INTERIOR_AT_COORDS, x, y, z);
            if (!Function.Call<bool>(Hash.IS_VALID_INTERIOR, handle))
            {
                return;
            }
            Function.Call(Hash.PIN_INTERIOR_IN_MEMORY, handle);
            Function.Call(Hash.SET_INTERIOR_ACTIVE, handle, true);
            Function.Call(Hash.DISABLE_INTERIOR, handle, false);
            Function.Call(Hash.CAP_INTERIOR, handle, false);
        }

        /// <summary>
        /// Acts only during a screen fade-in. It checks the player's position against three
        /// interior types and, for the first valid one, enables it and freezes the ped until it is
        /// ready, with no timeout.
        /// </summary>
        private void WaitForInteriorOnFadeIn()
        {
            if (!Function.Call<bool>(Hash.IS_SCREEN_FADING_IN))
            {
                return;
            }

            GTA.Math.Vector3 playerCoords = _playerPed.Position;

            int[] interiors = new int[]
            {
                Function.Call<int>(Hash.GET_INTERIOR_AT_COORDS_WITH_TYPE, playerCoords.X, playerCoords.Y, playerCoords.Z, "ps_interior_type_1"),
                Function.Call<int>(Hash.GET_INTERIOR_AT_COORDS_WITH_TYPE, playerCoords.X, playerCoords.Y, playerCoords.Z, "ps_interior_type_2"),
                Function.Call<int>(Hash.GET_INTERIOR_AT_COORDS_WITH_TYPE, playerCoords.X, playerCoords.Y, playerCoords.Z, "ps_interior_type_3")
            };

            foreach (int interior in interiors)
            {
                if (Function.Call<bool>(Hash.IS_VALID_INTERIOR, interior))
                {
                    EnableInterior(interior);
                    // The freeze is applied inside the loop on each frame and lifted once the
                    // interior is ready; the method then returns without checking the remaining
                    // types.
                    while (!Function.Call<bool>(Hash.IS_INTERIOR_READY, interior))
                    {
                        _playerPed.IsPositionFrozen = true;
                        Script.Wait(0);
                    }
                    _playerPed.IsPositionFrozen = false;
                    return;
                }
            }
        }

        // --------- Utilities V --------- //
        private void HandleBackAlley()
        {
            // Within 300 m of this point, loads the ps_bkhouse IPL and sets two doors to state 0,
            // unlocked; one door hash is computed from its name.
            if (_lastPlayerPosition.DistanceToSquared(new Vector3(-15f, -1441f, 31f)) < MarkerDrawDistanceSquared)
            {
                RequestIpl("ps_bkhouse");
                SetDoorState(613961892u, 0, false, false);
                SetDoorState(HashUtil.Joaat("ps_bkhouse_metal_out"), 0, false, false);
            }
        }

        /// <summary>
        /// Within 300 m, loads the ps_mpa IPL, enables the interior at a fixed point, and swaps the
        /// outside CCTV entity set for the inside one. It also unlocks one door and sets a door of
        /// one model at a fixed spot unlocked even while unstreamed.
        /// </summary>
        private void HandleRealEstate()
        {
            if (_lastPlayerPosition.DistanceToSquared(new Vector3(8f, 540f, 176f)) < MarkerDrawDistanceSquared)
            {
                int handle = Function.Call<int>(Hash.GET_INTERIOR_AT_COORDS, 7.3f, 531.3f, 175.9f);
                RequestIpl("ps_mpa");
                EnableInterior(handle);
                Function.Call(Hash.DEACTIVATE_INTERIOR_ENTITY_SET, handle, "ps_mpa_cctv_camera_out");
                Function.Call(Hash.ACTIVATE_INTERIOR_ENTITY_SET, handle, "ps_mpa_cctv_camera_in");
                SetDoorState(1201219326u, 0, false, false);
                Function.Call(Hash.SET_LOCKED_UNSTREAMED_IN_DOOR_OF_TYPE, 2052512905, 18.65038f, 546.3401f, 176.3448f, false, 0f, 0f, 0f);
            }
        }

        /// <summary>
        /// Loads two IPLs, adds the ps_rc_coke_scene entity set if it is missing, puts nine
        /// door-system hashes into state 0 through SetDoorState, then makes sure the workshop prop
        /// exists.
        /// </summary>
        private void HandleTechWorkshop()
        {
            if (_lastPlayerPosition.DistanceToSquared(new Vector3(-820f, 165f, 70f)) < MarkerDrawDistanceSquared)
            {
                int handle = Function.Call<int>(Hash.GET_INTERIOR_AT_COORDS, -809.2f, 180.7f, 73.2f);
                RequestIpl("ps_sm_07");
                RequestIpl("ps_rc_coke_scene");
                if (!Function.Call<bool>(Hash.IS_INTERIOR_ENTITY_SET_ACTIVE, handle, "ps_rc_coke_scene"))
                {
                    Function.Call(Hash.ACTIVATE_INTERIOR_ENTITY_SET, handle, "ps_rc_coke_scene");
                }
                SetDoorState(HashUtil.Joaat("ps_sm_07_lights"), 0, false, false);
                SetDoorState(HashUtil.Joaat("ps_sm_07_details"), 0, false, false);
                SetDoorState(HashUtil.Joaat("ps_sm_07_coke_lab"), 0, false, false);
                SetDoorState(HashUtil.Joaat("ps_sm_07_walls"), 0, false, false);
                SetDoorState(HashUtil.Joaat("ps_sm_07_door"), 0, false, false);
                SetDoorState(776026812u, 0, false, false);
                SetDoorState(698422331u, 0, false, false);
                SetDoorState(535076355u, 0, false, false);
                SetDoorState(474675599u, 0, false, false);
                PlaceWorkshopProp();
            }
        }

        /// <summary>
        /// Looks for the prop model within 0.15 m of a fixed point. If none is found, a frozen one
        /// is created; otherwise its heading follows the rain level, -160 when raining and 0 when
        /// not. A newly created prop keeps its default heading until a later pass finds it.
        /// </summary>
        private void PlaceWorkshopProp()
        {
            uint modelHash = 1019527301u;
            GTA.Math.Vector3 coord = new GTA.Math.Vector3(-801.9f, 167.7f, 77.58f);
            GTA.Entity entity = Function.Call<GTA.Entity>(Hash.GET_CLOSEST_OBJECT_OF_TYPE, coord.X, coord.Y, coord.Z, 0.15f, modelHash, false, true, true);
            if (entity == null)
            {
                entity = World.CreateProp(new Model((int)modelHash), coord, false, false);
                entity.IsPositionFrozen = true;
                return;
            }
            entity.Heading = Function.Call<float>(Hash.GET_RAIN_LEVEL) > 0f ? -160f : 0f;
        }

        /// <summary>
        /// Within 300 m, swaps the trailer IPLs unless trevorstrailertidy is already active, then
        /// unlocks two doors.
        /// </summary>
        private void HandleTrevorHouse()
        {
            if (_lastPlayerPosition.DistanceToSquared(new Vector3(1973f, 3815f, 34f)) < MarkerDrawDistanceSquared)
            {
                if (!Function.Call<bool>(Hash.IS_IPL_ACTIVE, "trevorstrailertidy"))
                {
                    RemoveIpl("trevorstrailer");
                    RequestIpl("V_41_Trevor_Booze");
                }
                SetDoorState(1736361794u, 0, false, false);
                SetDoorState(1113956670u, 0, false, false);
            }
        }

        /// <summary>
        /// Called right after an entry teleport. If _isInsideProperty is set and the ped is
        /// reported inside an interior, nothing happens. Otherwise _isInsideProperty is cleared,
        /// and for each ps_rent_ty entrance group within 300 m of _lastPlayerPosition, the
        /// interiors at the listed points are disabled.
        /// </summary>
        private void DisableApartmentInteriors()
        {
            int playerInterior = Function.Call<int>(Hash.GET_INTERIOR_FROM_ENTITY, _playerPed);
            if (_isInsideProperty && playerInterior != 0)
            {
                return;
            }

            _isInsideProperty = false;
            if (_lastPlayerPosition.DistanceToSquared(new Vector3(-777.3174f, 312.8665f, 84.6982f)) < MarkerDrawDistanceSquared)
            {
                RemoveInteriorByCoords(-797.5f, 335.31f, 207.29f);
                RemoveInteriorByCoords(-755.5f, 318.52f, 222.61f);

                RemoveInteriorByCoords(-801.29f, 336.86f, 159.42f);
                RemoveInteriorByCoords(-758.99f, 319.74f, 175.97f);
            }
            if (_lastPlayerPosition.DistanceToSquared(new Vector3(-916.5256f, -450.6372f, 38.5999f)) < MarkerDrawDistanceSquared)
            {
                RemoveInteriorByCoords(-889.31f, -450.9f, 126.21f);
                RemoveInteriorByCoords(-906.66f, -439.15f, 121.21f);
                RemoveInteriorByCoords(-891.68f, -434.44f, 95.98f);
            }
            if (_lastPlayerPosition.DistanceToSquared(new Vector3(-616.9627f, 37.405f, 42.587f)) < MarkerDrawDistanceSquared)
            {
                RemoveInteriorByCoords(-586.9371f, 46.5519f, 92.2204f);
                RemoveInteriorByCoords(-617.609f, 63.024f, 106.6243f);
            }
            if (_lastPlayerPosition.DistanceToSquared(new Vector3(-937.5001f, -376.282f, 37.9613f)) < MarkerDrawDistanceSquared)
            {
                RemoveInteriorByCoords(-929.0226f, -379.9931f, 108.03774f);
                RemoveInteriorByCoords(-905.5511f, -375.1243f, 84.0079f);
            }
            if (_lastPlayerPosition.DistanceToSquared(new Vector3(-47.9679f, -587.2177f, 36.958f)) < MarkerDrawDistanceSquared)
            {
                RemoveInteriorByCoords(-15.0248f, -590.8832f, 98.8302f);
                RemoveInteriorByCoords(-36.1545f, -581.2134f, 88.7091f);
            }
            if (_lastPlayerPosition.DistanceToSquared(new Vector3(-262.5153f, -971.1097f, 30.2198f)) < MarkerDrawDistanceSquared)
            {
                RemoveInteriorByCoords(-272.4795f, -940.1398f, 91.5109f);
                RemoveInteriorByCoords(-270.7699f, -968.1721f, 76.2314f);
            }
            if (_lastPlayerPosition.DistanceToSquared(new Vector3(-1442.0504f, -545.08f, 33.7418f)) < MarkerDrawDistanceSquared)
            {
                RemoveInteriorByCoords(-1451.538f, -523.63f, 68.5566f);
                RemoveInteriorByCoords(-1451.538f, -523.63f, 55.929f);
            }
        }

        /// <summary>
        /// Resolves the interior at the point and disables it; DisableInterior ignores an invalid
        /// handle.
        /// </summary>
        private void RemoveInteriorByCoords(float x, float y, float z)
        {
            DisableInterior(Function.Call<int>(Hash.GET_INTERIOR_AT_COORDS, x, y, z));
        }

        /// <summary>
        /// Requests the menu texture dictionary on every frame until it reports loaded, then
        /// unsubscribes itself. The flag it sets stays true even after closing the menu releases
        /// the dictionary.
        /// </summary>
        private void OnTick(object sender, EventArgs e)
        {
            if (!_textureDictLoaded)
            {
                Function.Call(Hash.REQUEST_STREAMED_TEXTURE_DICT, MenuTXN, false);
                if (Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, MenuTXN))
                {
                    _textureDictLoaded = true;
                    Tick -= OnTick;
                }
            }
        }

        /// <summary>
        /// Deletes the listing blips when the script stops; the office blip is not in the
        /// dictionary.
        /// </summary>
        private void Script_Aborted(object sender, EventArgs e)
        {
            foreach (var blip in blips.Values)
            {
                blip.RemoveBlip();
            }
        }

        #region utilities
        /// <summary>
        /// Seeded with the real-world day of year, so every call on the same calendar day returns
        /// the same value, apart from the game clock that drives the per-listing multipliers.
        /// </summary>
        public static float GetDailyMultiplier()
        {
            // Generate a deterministic multiplier based on the current day of the year
            System.Random random = new System.Random(DateTime.Now.DayOfYear);
            return 0.8f + (float)random.NextDouble() * 0.8f; // Range from 0.8 to 1.6
        }

        /// <summary>
        /// Wraps one optional map blip with an enable flag. Callers set enable, and AddBlip creates
        /// a blip only when enabled and none exists.
        /// </summary>
        public class CustomBlip
        {
            public                           Blip            blip          =           null;
            public                           bool            enable        =           false;
            public void                      AddBlip                       (             float           x,
                                                                               float           y,
                                                                               float           z,
                                                                               string          title,
                                                                               int             id
                                                                           )
            {
                // Returns without moving an existing blip, which is why UpdateBlipsDisplay removes
                // it first.
                if (!enable || blip != null)
                {
                    return;
                }
                blip = World.CreateBlip(new Vector3(x, y, z));
                blip.Sprite = (BlipSprite)id;
                blip.Scale = 0.7f;
                blip.IsShortRange = true;
                blip.Name = title;
            }

            /// <summary>
            /// Deletes and forgets the blip, so a second call does nothing.
            /// </summary>
            public void                      RemoveBlip                    (                                                           )
            {
                if (blip != null)
                {
                    blip.Delete();
                    blip = null;
                }
            }
        }
        #endregion

        #region Menu
        // --------- Enums --------- //
        private enum MenuState
        {
            /// <summary>
            /// Opening and Closing advance by frame time in Listen_KeyDown and switch to Open or
            /// Closed after 500 ms.
            /// </summary>
            Closed, Opening, Open, Closing
        }

        // --------- Render Method --------- //
        private void NUI_Render()
        {
            // Nothing is drawn until OnTick has seen the texture dictionary load once.
            if (!_textureDictLoaded)
            {
                return;
            }

            if (_menuState == MenuState.Closed)
            {
                return;
            }

            // Fraction of the animation, from 0 to 1; it stays 1 while Open because progress was
            // clamped at 500.
            float progress = _menuAnimationProgress / MenuAnimationDuration;

            // Opening fades in with progress, Closing fades out with 1 - progress, and Open stays
            // at full strength.
            float scaleFactor = _menuState == MenuState.Opening
                ? progress
                : (_menuState == MenuState.Closing ? 1.0f - progress : 1.0f);

            // Panel alpha peaks at 220, so halfway through opening it is 110. The slide uses 1 -
            // progress in both directions: at progress 0.5 the left edge is 0.2 - 0.62 × 0.5 =
            // -0.11, and at 1 it rests at 0.2.
            int alpha = (int)(220 * scaleFactor);

            // Menu panel with the slide animation
            float animatedX = NUIPositionX - NUIWidth * (1.0f - progress);

            // Main menu panel
            if (Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, MenuTXN))
            {
                // Textured background only while the dictionary is loaded; after a close releases
                // it, the else branch draws a plain rectangle instead.
                DrawTexture_Alt(MenuTXN, "menu_bg", animatedX, NUIPositionY, NUIWidth, NUIHeight, 0, 255, 255, 255, alpha);

                // Logo "V"
                float wI = 0.057f;
                float hI = 0.06f;
                // The logo is anchored 0.0135 in from the panel's right edge and 0.015 up from its
                // bottom.
                float cXI = animatedX + NUIWidth - wI - 0.0135f;
                float cYI = NUIPositionY + NUIHeight - hI - 0.015f;

                DrawTexture_Alt(MenuTXN, "v_logo", cXI, cYI, wI, hI, 0, 220, 255, 255, alpha);
            }
            else
            {
                NUI_DrawRectangle(animatedX, NUIPositionY, NUIWidth, NUIHeight, 255, 255, 255, alpha);
                // Logo "V"
                float wF = 0.057f;
                float hF = 0.06f;
                float cXF = animatedX + NUIWidth - wF - 0.0135f;
                float cYF = NUIPositionY + NUIHeight - hF - 0.015f;

                DrawTexture_Alt(MenuTXN, "v_logo", cXF, cYF, wF, hF, 0, 220, 255, 255, alpha);
            }

            // =========================================
            // TABS (Horizontal)
            // =========================================
            float tabButtonW = 0.1f;
            // Tabs span y 0.10 to 0.15, each 0.1 wide with 0.01 gaps, starting 0.01 in from the
            // panel edge; HandleInput repeats these numbers for its hit boxes.
            float tabButtonH = 0.05f;
            float tabPadding = 0.01f;

            float tabY = NUIPositionY - 0.05f;
            float tabStartX = animatedX + 0.01f;

            // Three tabs are drawn; HandleInput also hit-tests a fourth slot for TYPE_AMMU_NATION
            // to the right of them.
            string[] tabs = { TYPE_FOR_SALE, TYPE_FOR_RENT, TYPE_REAL_ESTATE_INTERIOR };
            string[] tabLabels = { "For Sale", "For Rent", "Interiors" };

            for (int i = 0; i < tabs.Length; i++)
            {
                float btnX = tabStartX + i * (tabButtonW + tabPadding);
                bool isActive = (currentType == tabs[i]);

                // The active button is red and the others grey; labels stay white and opaque
                // because DrawHUDText always uses alpha 255.
                int r = isActive ? 255 : 100;
                int g = isActive ? 0 : 100;
                int b = isActive ? 0 : 100;

                NUI_DrawRectangle(btnX, tabY, tabButtonW, tabButtonH, r, g, b, alpha);
                DrawHUDText(tabLabels[i], btnX + (tabButtonW / 2f), tabY + (tabButtonH / 2f) - 0.013f, 0.3f, 255, 255, 255, true, 0);
            }

            // =========================================
            // SORT BUTTONS (ASC / DESC) - Below tabs
            // =========================================
            float sortTabY = tabY - 0.06f;
            // The sort buttons sit 0.06 higher on screen than the tab row, at y 0.04 to 0.09, in
            // the first two tab columns.
            string[] sortLabels = { "Asc", "Desc" };
            string[] sortValues = { ASCENDING, DESCENDING };

            for (int i = 0; i < sortLabels.Length; i++)
            {
                float btnX = tabStartX + i * (tabButtonW + tabPadding);
                bool isActive = (currentSortOrder == sortValues[i]);

                int r = isActive ? 255 : 100;
                int g = isActive ? 0 : 100;
                int b = isActive ? 0 : 100;

                NUI_DrawRectangle(btnX, sortTabY, tabButtonW, tabButtonH, r, g, b, alpha);
                DrawHUDText(sortLabels[i], btnX + tabButtonW / 2f, sortTabY + tabButtonH / 2f - 0.013f, 0.3f, 255, 255, 255, true, 0);
            }

            // =========================================
            // COLUMN DIVIDER
            // =========================================
            float carouselX = animatedX + LeftColumnWidth;
            // Gold divider on the left column's right edge, inset 0.01 from the panel top.
            NUI_DrawRectangle(carouselX, NUIPositionY + 0.01f, ColumnDividerWidth, NUIHeight - 0.022f, 216, 163, 31, alpha);

            // =========================================
            // ITEMS (Scrollable "carousel")
            // =========================================
            float itemH = 0.25f;
            // Cards are 0.25 tall with a 0.001 gap. 0.78 / 0.251 floors to 3 visible cards, drawn
            // at y 0.18, 0.431 and 0.682.
            float itemGap = 0.001f;
            float listHeight = NUIHeight - 0.02f;
            MaxVisibleItems = (int)(listHeight / (itemH + itemGap));

            // Rebuilt from _properties every frame, so ownership changes and the sort choice show
            // at once; OrderBy is stable, so equal prices keep catalogue order.
            currentProperties = _properties.Where(x => x.Type == currentType).ToList();
            if (currentSortOrder == ASCENDING)
            {
                currentProperties = currentProperties.OrderBy(x => x.Price).ToList();
            }
            else if (currentSortOrder == DESCENDING)
            {
                currentProperties = currentProperties.OrderByDescending(x => x.Price).ToList();
            }

            TotalItems = currentProperties.Count;

            float currentY = NUIPositionY + 0.03f;

            // Draws up to MaxVisibleItems cards from the scroll offset; the height check also
            // stops any card that would cross the panel bottom at 0.95.
            for (int i = CurrentCarouselScroll; i < CurrentCarouselScroll + MaxVisibleItems && i < TotalItems; i++)
            {
                if (currentY + itemH > NUIPositionY + NUIHeight) break;

                Property item = currentProperties[i];
                NUI_RenderProperty(item, animatedX + 0.01f, currentY, LeftColumnWidth - 0.02f, itemH - 0.01f, alpha);

                // Same 0.251 row pitch that HandleInput uses for the card hit boxes.
                currentY += itemH + 0.001f;
            }

            // Scrollbar
            if (TotalItems > MaxVisibleItems)
            {
                // Drawn only when the list overflows, which also keeps TotalItems -
                // MaxVisibleItems above 0 for the division below.
                float sbW = 0.0099f;
                float sbX = animatedX + LeftColumnWidth - sbW - 0.005f;
                float sbTop = NUIPositionY + 0.01f;
                float barHeight = NUIHeight - 0.02f;
                NUI_DrawRectangle(sbX, sbTop, sbW, barHeight, 100, 100, 100, alpha);
                // Thumb height is the visible share of the bar. Nine for-sale listings with 3
                // visible give 0.78 × 3 / 9 = 0.26, which slides over the remaining 0.52 as the
                // scroll goes from 0 to 6.
                float sbH = barHeight * ((float)MaxVisibleItems / TotalItems);
                float sbY = sbTop + (barHeight - sbH) * ((float)CurrentCarouselScroll / (TotalItems - MaxVisibleItems));
                NUI_DrawRectangle(sbX, sbY, sbW, sbH, 200, 200, 200, alpha);
            }

            // =========================================
            // SELECTED PROPERTY CARD
            // =========================================
            if (selectedProperty != null)
            {
                // The detail card starts 0.01 right of the divider, which is x 0.415 when the
                // panel is at rest.
                float cardX = animatedX + LeftColumnWidth + ColumnDividerWidth + 0.01f;
                NUI_RenderPropertyDetail(selectedProperty, cardX, NUIPositionY + 0.01f, RightColumnWidth - 0.02f, NUIHeight - 0.02f, alpha);
            }

            // =========================================
            // CLOSE BUTTON (X)
            // =========================================
            float closeBtnSize = 0.025f;
            // At rest the drawn close button spans x 0.788 to 0.813 and y 0.157 to 0.182;
            // HandleInput tests its own box built from separate constants.
            float closeBtnX = animatedX + NUIWidth - closeBtnSize - 0.007f;
            float closeBtnY = NUIPositionY + 0.007f;
            NUI_DrawRectangle(closeBtnX, closeBtnY, closeBtnSize, closeBtnSize, 255, 0, 0, alpha);
            DrawHUDText("X", closeBtnX + closeBtnSize / 2f, closeBtnY + closeBtnSize / 2f - 0.013f, 0.3f, 255, 255, 255, true, 0);
        }

        /// <summary>
        /// One list card: background, centred thumbnail from the menu dictionary, a check mark when
        /// anyone owns or rents the listing, the name with its location, and the price.
        /// </summary>
        private void NUI_RenderProperty(Property item, float x, float y, float width, float height, int alpha)
        {
            // Item background
            if (Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, MenuTXN))
            {
                // When textured, the background is narrowed by 0.0195 and shifted 0.005 right; the
                // fallback rectangle uses the full card size.
                DrawTexture_Alt(MenuTXN, "card_bg", x + 0.005f, y, width - 0.0195f, height, 0, 255, 255, 255, alpha);
            }
            else
            {
                NUI_DrawRectangle(x, y, width, height, 255, 255, 255, alpha);
            }

            float thumbW = 0.145f;
            float thumbH = 0.145f;
            // The thumbnail is 0.145 square, centred across the card and nudged 0.005 left.
            float thumbX = x + (width - thumbW) / 2f - 0.005f;
            float thumbY = y + 0.01f;
            DrawTexture_Alt(MenuTXN, item.Thumbnail, thumbX, thumbY, thumbW, thumbH, 0, 255, 255, 255, alpha);

            // Owned check mark
            if (item.OwnerHash != 0u || item.RenterHash != 0u)
            {
                // Shown for holdings of any character, not only the current one.
                DrawTexture_Alt(MenuTXN, "check_mark", thumbX + thumbW - 0.01f, thumbY - 0.014f, 0.024f, 0.034f, 0, 255, 255, 255, 230);
            }

            // Text
            float textY = y + thumbH + 0.01f;
            float textX = x + 0.01f;
            DrawHUDText(item.Name + " at " + item.Location, textX + 0.001f, textY + 0.005f, 0.25f, 0, 0, 0, false, 0);

            textY += 0.04f;
            // Plain Price after a $ sign, with no thousands separators.
            DrawHUDText("$" + item.Price.ToString(), textX, textY + 0.002f, 0.35f, 0, 255, 0, false, 0);
        }

        /// <summary>
        /// Greedy word wrap: words are added to a line while its measured screen width stays within
        /// maxWidth, then a new line starts. A single word wider than maxWidth still gets a line of
        /// its own. Empty text or a width of 0 or less yields one empty line.
        /// </summary>
        private List<string> NUI_WrapText(string text, float maxWidth, float scale)
        {
            if (string.IsNullOrEmpty(text) || maxWidth <= 0)
                return new List<string> { "" };

            Function.Call(Hash.SET_TEXT_FONT, 0);
            Function.Call(Hash.SET_TEXT_SCALE, scale, scale);
            // Font and scale are set before measuring because the width command measures with the
            // current text settings.
            Function.Call(Hash.SET_TEXT_WRAP, 0f, maxWidth);

            // Splitting on spaces with empty entries removed collapses runs of spaces into one.
            string[] words = text.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            List<string> lines = new List<string>();
            var currentLine = new System.Text.StringBuilder();

            foreach (var word in words)
            {
                var testLine = new System.Text.StringBuilder(currentLine.ToString());
                if (testLine.Length > 0) testLine.Append(" ");
                testLine.Append(word);

                // Measures the candidate line, the new word included, as displayed screen width.
                Function.Call(Hash.BEGIN_TEXT_COMMAND_GET_SCREEN_WIDTH_OF_DISPLAY_TEXT, "STRING");
                Function.Call(Hash.ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME, testLine.ToString());
                float lineWidth = Function.Call<float>(Hash.END_TEXT_COMMAND_GET_SCREEN_WIDTH_OF_DISPLAY_TEXT, true);

                if (lineWidth > maxWidth)
                {
                    if (currentLine.Length > 0) lines.Add(currentLine.ToString());
                    currentLine.Clear();
                    currentLine.Append(word);
                }
                else
                {
                    currentLine = testLine;
                }
            }

            // The last line is added after the loop because it never overflowed.
            if (currentLine.Length > 0) lines.Add(currentLine.ToString());

            // Restores full-screen wrapping so later text is not clipped to this width.
            Function.Call(Hash.SET_TEXT_WRAP, 0f, 1.0f);

            return lines;
        }

        /// <summary>
        /// Right-hand card for the selected listing: large image, wrapped description, preview
        /// thumbnails, then the current character's action buttons. HandleInput mirrors this layout
        /// with fixed numbers, so a position changed here must be changed there too.
        /// </summary>
        private void NUI_RenderPropertyDetail(Property item, float x, float y, float width, float height, int alpha)
        {
            // The image is 0.028 wider than the card.
            float largeImgW = width + 0.028f;
            float largeImgH = 0.34f;
            DrawTexture_Alt(MenuTXN, item.CurrentLargeImage, x + 0.01f, y + 0.03f, largeImgW, largeImgH, 0, 255, 255, 255, alpha);

            // The description starts 0.05 below the image, at y 0.55 when the panel is at rest.
            float descriptionStart = y + largeImgH + 0.05f;
            float descriptionPaddingX = 0.01f;
            float descriptionX = x + descriptionPaddingX;
            // The text area is the card width + 0.0299 wide, so 0.3599 on the 0.33 card.
            float descriptionRight = x + width + descriptionPaddingX + 0.03f - 0.0001f;
            float descriptionMaxWidth = descriptionRight - descriptionX;

            List<string> descriptionLines = NUI_WrapText(item.Description, descriptionMaxWidth, 0.3f);
            float lineHeight = 0.025f;

            Function.Call(Hash.SET_TEXT_FONT, 0);
            Function.Call(Hash.SET_TEXT_SCALE, 0.3f, 0.3f);
            Function.Call(Hash.SET_TEXT_COLOUR, 0, 0, 0, 255);
            Function.Call(Hash.SET_TEXT_WRAP, descriptionX, descriptionRight);

            for (int i = 0; i < descriptionLines.Count; i++)
            {
                float lineY = descriptionStart + (i * lineHeight);

                if (lineY + lineHeight > y + height - 0.15f)
                {
                    DrawHUDText("...", descriptionX, lineY, 0.3f, 0, 0, 0, false, 0);
                    break;
                }

                // Font, scale and colour are set again before each line is drawn.
                Function.Call(Hash.SET_TEXT_FONT, 0);
                Function.Call(Hash.SET_TEXT_SCALE, 0.3f, 0.3f);
                Function.Call(Hash.SET_TEXT_COLOUR, 0, 0, 0, 255);

                Function.Call(Hash.BEGIN_TEXT_COMMAND_DISPLAY_TEXT, "STRING");
                Function.Call(Hash.ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME, descriptionLines[i]);
                Function.Call(Hash.END_TEXT_COMMAND_DISPLAY_TEXT, descriptionX, lineY);
            }
            Function.Call(Hash.SET_TEXT_WRAP, 0f, 1.0f);

            float previewW = 0.08f;
            float previewH = 0.06f;
            float previewY = descriptionStart + 0.125f;
            // The preview row is centred: four previews give 4 × 0.08 + 3 × 0.01 = 0.35, so on a
            // 0.33 card the row starts at x + 0.022 - 0.01 = x + 0.012.
            float totalPreviewWidth = item.PreviewImages.Length * previewW + (item.PreviewImages.Length - 1) * 0.01f;
            float startX = x + 0.022f + (width - totalPreviewWidth) / 2f;

            for (int i = 0; i < item.PreviewImages.Length; i++)
            {
                float previewX = startX + i * (previewW + 0.01f);
                DrawTexture_Alt(MenuTXN, item.PreviewImages[i], previewX, previewY, previewW, previewH, 0, 255, 255, 255, alpha);
            }

            float btnY = previewY + previewH + 0.04f;
            float btnH = 0.04f;
            float btnW = 0.06f;
            // Buttons depend on the current character: the owner sees Sell, the renter sees Leave,
            // an unheld listing offers Buy, Rent and Mortgage, and a listing held by another
            // character shows Not available.
            uint playerModelHash = (uint)Game.Player.Character.Model.Hash;

            if (item.OwnerHash == playerModelHash)
            {
                float ownBtnX = x + 0.03f + (width - btnW) / 2f;
                NUI_DrawRectangle(ownBtnX, btnY, btnW, btnH, 255, 0, 0, alpha);
                DrawHUDText("Sell", ownBtnX + btnW / 2f, btnY + btnH / 2f - 0.013f, 0.3f, 255, 255, 255, true, 0);
                return;
            }

            if (item.RenterHash == playerModelHash)
            {
                float ownBtnX = x + 0.03f + (width - btnW) / 2f;
                NUI_DrawRectangle(ownBtnX, btnY, btnW, btnH, 0, 0, 255, alpha);
                DrawHUDText("Leave", ownBtnX + btnW / 2f, btnY + btnH / 2f - 0.013f, 0.3f, 255, 255, 255, true, 0);
                return;
            }

            if (item.OwnerHash == 0u && item.RenterHash == 0u)
            {
                // Botón Comprar
                float buyW = btnW * 0.8f;
                // Buy and Rent are 0.048 wide and Mortgage 0.072, with 0.01 gaps, 0.188 in total.
                // The row therefore starts at x + 0.03 + (0.33 - 0.188) / 2 = x + 0.101.
                float rentW = btnW * 0.8f;
                float morW = btnW * 1.2f;
                float padX = 0.01f; // padding between buttons

                float totalBtnW;
                if (item.Type != TYPE_AMMU_NATION)
                {
                    totalBtnW = buyW + rentW + morW + (2 * padX);
                }
                else
                {
                    totalBtnW = buyW;
                }

                // Alinear al centro de la card
                float buttonX = x + 0.03f + (width - totalBtnW) / 2f;

                // Comprar
                NUI_DrawRectangle(buttonX, btnY, buyW, btnH, 18, 125, 12, alpha);
                DrawHUDText("Buy", buttonX + buyW / 2f, btnY + btnH / 2f - 0.013f, 0.3f, 255, 255, 255, true, 0);
                buttonX += buyW + padX;

                if (item.Type != TYPE_AMMU_NATION)
                {
                    // Alugar
                    NUI_DrawRectangle(buttonX, btnY, rentW, btnH, 0, 0, 255, alpha);
                    DrawHUDText("Rent", buttonX + rentW / 2f, btnY + btnH / 2f - 0.013f, 0.3f, 255, 255, 255, true, 0);
                    buttonX += rentW + padX;

                    // Hipotecar
                    NUI_DrawRectangle(buttonX, btnY, morW, btnH, 255, 165, 0, alpha);
                    DrawHUDText("Mortgage", buttonX + morW / 2f, btnY + btnH / 2f - 0.013f, 0.3f, 255, 255, 255, true, 0);
                }
            }
            else
            {
                // Held under another character's model hash.
                float ownBtnX = x + 0.03f + (width - btnW) / 2f;
                NUI_DrawRectangle(ownBtnX, btnY, btnW, btnH, 100, 100, 100, alpha);
                DrawHUDText("Not available", ownBtnX + btnW / 2f, btnY + btnH / 2f - 0.013f, 0.3f, 255, 255, 255, true, 0);
            }
        }
        #endregion

        #region Input Handling

        /// <summary>
        /// Hit-tests the cursor against boxes built from the same constants as NUI_Render, but from
        /// NUIPositionX rather than the animated X. This matches because input runs only while
        /// Open, when the slide offset is 0. Several separate tests run on one click, in order:
        /// close, tabs, sort, list cards, previews, action buttons.
        /// </summary>
        private void HandleInput()
        {
            // Normalised cursor position from 0 to 1; the disabled-control reads are used because
            // Listen_KeyDown disables the camera and attack controls while the menu is up.
            float cursorX = Function.Call<float>(Hash.GET_DISABLED_CONTROL_NORMAL, 0, (int)GTA.Control.CursorX);
            float cursorY = Function.Call<float>(Hash.GET_DISABLED_CONTROL_NORMAL, 0, (int)GTA.Control.CursorY);

            // Mouse wheel scroll for the carousel
            if (Function.Call<bool>(Hash.IS_DISABLED_CONTROL_JUST_PRESSED, 0, (int)GTA.Control.CursorScrollUp))
            { // ScrollUp
                // Scroll is clamped at 0 at the top and at TotalItems - MaxVisibleItems at the
                // bottom; when every card fits, scrolling down does nothing.
                if (CurrentCarouselScroll > 0) CurrentCarouselScroll--;
            }
            else if (Function.Call<bool>(Hash.IS_DISABLED_CONTROL_JUST_PRESSED, 0, (int)GTA.Control.CursorScrollDown))
            { // ScrollDown
                if (CurrentCarouselScroll < TotalItems - MaxVisibleItems) CurrentCarouselScroll++;
            }

            if (Function.Call<bool>(Hash.IS_DISABLED_CONTROL_JUST_PRESSED, 0, (int)GTA.Control.Attack))
            { // Mouse Click
                // Click close button (X)
                float closeBtnSize = 0.028f;
                // The close hit box spans x 0.784 to 0.812 and y 0.16 to 0.188. Closing also
                // releases the texture dictionary and returns, so nothing else handles this click.
                float closeBtnX = NUIPositionX + NUIWidth - closeBtnSize - 0.008f;
                float closeBtnY = NUIPositionY + 0.01f;
                if (cursorX >= closeBtnX && cursorX <= closeBtnX + closeBtnSize && cursorY >= closeBtnY && cursorY <= closeBtnY + closeBtnSize)
                {
                    _menuState = MenuState.Closing;
                    _menuAnimationProgress = 0;
                    Function.Call(Hash.SET_STREAMED_TEXTURE_DICT_AS_NO_LONGER_NEEDED, MenuTXN);
                    return;
                }

                // Click tabs
                float tabButtonH = 0.05f, tabButtonW = 0.1f, tabPadding = 0.01f;
                float tabY = NUIPositionY - 0.05f;
                float tabStartX = NUIPositionX + 0.01f;
                // The fourth entry, TYPE_AMMU_NATION, covers x 0.54 to 0.64, where NUI_Render
                // draws no tab; selecting it lists no catalogue entries.
                string[] tabs = { TYPE_FOR_SALE, TYPE_FOR_RENT, TYPE_REAL_ESTATE_INTERIOR, TYPE_AMMU_NATION };

                for (int i = 0; i < tabs.Length; i++)
                {
                    float btnX = tabStartX + i * (tabButtonW + tabPadding);
                    if (cursorX >= btnX && cursorX <= btnX + tabButtonW && cursorY >= tabY && cursorY <= tabY + tabButtonH)
                    {
                        // Switching tab resets scroll and selection and rebuilds the list at once,
                        // so the card test below uses the new list on the same click.
                        if (currentType != tabs[i])
                        {
                            currentType = tabs[i];
                            CurrentCarouselScroll = 0;
                            selectedProperty = null; // clear detail view on tab change
                            currentProperties = _properties.Where(x => x.Type == currentType).ToList();
                            if (currentSortOrder == ASCENDING)
                            {
                                currentProperties = currentProperties.OrderBy(x => x.Price).ToList();
                            }
                            else if (currentSortOrder == DESCENDING)
                            {
                                currentProperties = currentProperties.OrderByDescending(x => x.Price).ToList();
                            }
                            TotalItems = currentProperties.Count;
                        }
                        break;
                    }
                }

                // Click Sort buttons (Ascending / Descending) - Below tabs
                float sortTabY = tabY - 0.06f;
                string[] sortValues = { ASCENDING, DESCENDING };

                for (int i = 0; i < sortValues.Length; i++)
                {
                    float btnX = tabStartX + i * (tabButtonW + tabPadding);
                    if (cursorX >= btnX && cursorX <= btnX + tabButtonW && cursorY >= sortTabY && cursorY <= sortTabY + tabButtonH)
                    {
                        // Only a change of order resets scroll and selection; clicking the sort
                        // button already active does nothing.
                        if (currentSortOrder != sortValues[i])
                        {
                            currentSortOrder = sortValues[i];
                            currentProperties = _properties.Where(x => x.Type == currentType).ToList();
                            if (currentSortOrder == ASCENDING)
                            {
                                currentProperties = currentProperties.OrderBy(x => x.Price).ToList();
                            }
                            else if (currentSortOrder == DESCENDING)
                            {
                                currentProperties = currentProperties.OrderByDescending(x => x.Price).ToList();
                            }

                            TotalItems = currentProperties.Count;
                            CurrentCarouselScroll = 0;
                            selectedProperty = null;
                        }
                        break;
                    }
                }

                // Click property cards in the left column
                TotalItems = currentProperties.Count;
                // Card rows use pitch 0.251 starting at y 0.18 and are 0.18 wide starting at x
                // 0.21, matching the drawn cards.
                for (int i = CurrentCarouselScroll; i < CurrentCarouselScroll + MaxVisibleItems && i < TotalItems; i++)
                {
                    float itemX = NUIPositionX + 0.01f;
                    // i - CurrentCarouselScroll gives the row on screen, while i itself indexes
                    // currentProperties.
                    float itemY = NUIPositionY + 0.03f + ((i - CurrentCarouselScroll) * 0.251f);
                    float itemW = (LeftColumnWidth - 0.02f);
                    float itemH = 0.25f;
                    if (cursorX >= itemX && cursorX <= itemX + itemW && cursorY >= itemY && cursorY <= itemY + itemH)
                    {
                        Property item = currentProperties[i];
                        selectedProperty = item; // update selected property details
                        break;
                    }
                }

                // Click Own / Rent / Buy / Mortgage buttons on the right column
                if (selectedProperty != null)
                {
                    float cardX = NUIPositionX + LeftColumnWidth + ColumnDividerWidth + 0.01f;
                    // Rebuilt from NUI_RenderPropertyDetail's offsets: 0.16 + 0.34 + 0.05 + 0.125
                    // = 0.675 for the preview row, which puts the buttons at 0.775.
                    float previewY = NUIPositionY + 0.01f + 0.34f + 0.05f + 0.125f;
                    float previewH = 0.06f;
                    float btnY = previewY + previewH + 0.04f;
                    float btnH = 0.04f;
                    float btnW = 0.06f;
                    float cardW = (RightColumnWidth - 0.02f);

                    Property selectedItem = selectedProperty;
                    uint playerModelHash = (uint)Game.Player.Character.Model.Hash;

                    // Image swap preview
                    float previewW = 0.08f;
                    // Same centring as the drawn preview row.
                    float totalPreviewW = selectedItem.PreviewImages.Length * previewW + (selectedItem.PreviewImages.Length - 1) * 0.01f;
                    float imgBaseX = cardX + 0.022f + (cardW - totalPreviewW) / 2f;

                    for (int i = 0; i < selectedItem.PreviewImages.Length; i++)
                    {
                        float thumbX = imgBaseX + i * (previewW + 0.01f);
                        if (cursorX >= thumbX && cursorX <= thumbX + previewW && cursorY >= previewY && cursorY <= previewY + previewH)
                        {
                            // Clicking a preview makes it the card's large image.
                            selectedProperty.CurrentLargeImage = selectedProperty.PreviewImages[i];
                            break;
                        }
                    }

                    // The branch is chosen by who holds the listing, in the same order as the
                    // drawn buttons, so a click only reaches the button that is shown.
                    if (selectedItem.OwnerHash == playerModelHash)
                    {
                        float sellBtnX = cardX + 0.03f + (cardW - btnW) / 2f;
                        if (cursorX >= sellBtnX && cursorX <= sellBtnX + btnW && cursorY >= btnY && cursorY <= btnY + btnH)
                        {
                            // ResalePrice is truncated to whole dollars. Selling clears owner and
                            // mortgage state, any unpaid balance included, without charging that
                            // balance.
                            int sellPrice = (int)(selectedItem.ResalePrice);
                            Game.Player.Money += sellPrice;
                            selectedItem.OwnerHash = 0u;
                            selectedItem.IsMortgaged = false;
                            selectedItem.RemainingBalance = 0;
                            SaveProperty(selectedItem);
                            if (blips.ContainsKey(selectedItem.BlipKey))
                            {
                                blips[selectedItem.BlipKey].enable = _properties.Any(p => p.BlipKey == selectedItem.BlipKey && (p.OwnerHash != 0u || p.RenterHash != 0u));
                                RefreshBlipsDisplay();
                            }
                            Notification.Show(string.Format("You sold {0} for ${1}", selectedItem.Name, sellPrice), false);
                            return;
                        }
                    }
                    else if (selectedItem.RenterHash == playerModelHash)
                    {
                        float sellBtnX = cardX + 0.03f + (cardW - btnW) / 2f;
                        if (cursorX >= sellBtnX && cursorX <= sellBtnX + btnW && cursorY >= btnY && cursorY <= btnY + btnH)
                        {
                            // Leaving refunds nothing and clears the due date, so the rent loop
                            // stops charging.
                            selectedItem.RenterHash = 0u;
                            selectedItem.RentDueYear = 0;
                            selectedItem.RentDueMonth = 0;
                            SaveProperty(selectedItem);
                            if (blips.ContainsKey(selectedItem.BlipKey))
                            {
                                blips[selectedItem.BlipKey].enable = _properties.Any(p => p.BlipKey == selectedItem.BlipKey && (p.OwnerHash != 0u || p.RenterHash != 0u));
                                RefreshBlipsDisplay();
                            }
                            Notification.Show("You left " + selectedItem.Name, false);
                            return;
                        }
                    }
                    else if (selectedItem.OwnerHash == 0u && selectedItem.RenterHash == 0u)
                    {
                        // Same widths as the drawn row. With cardX 0.415, Buy spans 0.516 to
                        // 0.564, Rent 0.574 to 0.622 and Mortgage 0.632 to 0.704.
                        float buyW = btnW * 0.8f;
                        float rentW = btnW * 0.8f;
                        float morW = btnW * 1.2f;
                        float padX = 0.01f;

                        float totalBtnW;
                        if (selectedItem.Type != TYPE_AMMU_NATION)
                        {
                            totalBtnW = buyW + rentW + morW + (2 * padX);
                        }
                        else
                        {
                            totalBtnW = buyW;
                        }

                        float startX = cardX + 0.03f + (cardW - totalBtnW) / 2f;

                        if (cursorX >= startX && cursorX <= startX + buyW && cursorY >= btnY && cursorY <= btnY + btnH)
                        {
                            // Buying charges the full Price at once and records it as
                            // PurchasePrice.
                            if (Game.Player.Money >= selectedItem.Price)
                            {
                                Game.Player.Money -= selectedItem.Price;
                                selectedItem.PurchasePrice = selectedItem.Price;
                                selectedItem.OwnerHash = playerModelHash;
                                SaveProperty(selectedItem);
                                if (blips.ContainsKey(selectedItem.BlipKey))
                                {
                                    // Set after SaveProperty, replacing the per-character result
                                    // it computed.
                                    blips[selectedItem.BlipKey].enable = true;
                                    RefreshBlipsDisplay();
                                }
                                Notification.Show("You bought " + selectedItem.Name, false);
                            }
                            else
                            {
                                Notification.Show("Insufficient funds", false);
                            }
                        }

                        startX += buyW + padX;

                        if (selectedItem.Type != TYPE_AMMU_NATION)
                        {
                            if (cursorX >= startX && cursorX <= startX + rentW && cursorY >= btnY && cursorY <= btnY + btnH)
                            {
                                // The first month's rent is paid now. The due date is the next
                                // game month, when Listen_KeyDown starts charging.
                                int rentCost = selectedItem.RentPrice;
                                if (Game.Player.Money >= rentCost)
                                {
                                    Game.Player.Money -= rentCost;
                                    selectedItem.RenterHash = playerModelHash;
                                    int currentYear = Function.Call<int>(Hash.GET_CLOCK_YEAR);
                                    int currentMonth = Function.Call<int>(Hash.GET_CLOCK_MONTH);
                                    selectedItem.RentDueYear = currentYear;
                                    // Renting in month 11 gives 12, which wraps to month 0 of the
                                    // next year.
                                    selectedItem.RentDueMonth = currentMonth + 1;
                                    if (selectedItem.RentDueMonth > 11)
                                    {
                                        selectedItem.RentDueMonth -= 12;
                                        selectedItem.RentDueYear += 1;
                                    }
                                    SaveProperty(selectedItem);
                                    if (blips.ContainsKey(selectedItem.BlipKey))
                                    {
                                        blips[selectedItem.BlipKey].enable = true;
                                        RefreshBlipsDisplay();
                                    }
                                    Notification.Show("You rented " + selectedItem.Name, false);
                                }
                                else
                                {
                                    Notification.Show("Insufficient funds", false);
                                }
                            }

                            startX += rentW + padX;

                            if (cursorX >= startX && cursorX <= startX + morW && cursorY >= btnY && cursorY <= btnY + btnH)
                            {
                                // A mortgage needs no money up front. The listing is owned at
                                // once, the whole Price becomes the balance, and the mortgage pass
                                // charges the installment every 60 s of game time.
                                selectedItem.OwnerHash = playerModelHash;
                                selectedItem.PurchasePrice = selectedItem.Price;
                                selectedItem.IsOwned = true;
                                selectedItem.IsMortgaged = true;
                                selectedItem.RemainingBalance = selectedItem.Price;
                                // The installment is Price / 12 × (1 + InterestRate). With Price
                                // 120000 and a rate of 0.1 it is 11000; after 11 payments the
                                // balance is -1000, and the next pass ends the mortgage, so 121000
                                // is paid in all.
                                selectedItem.MonthlyInstallment = selectedItem.Price / 12f * (1f + selectedItem.InterestRate);
                                SaveProperty(selectedItem);
                                if (blips.ContainsKey(selectedItem.BlipKey))
                                {
                                    blips[selectedItem.BlipKey].enable = true;
                                    RefreshBlipsDisplay();
                                }
                                Notification.Show(string.Format("{0} mortgaged. Monthly installment: ${1}", selectedItem.Name, selectedItem.MonthlyInstallment), false);
                                return;
                            }
                        }
                    }
                    else
                    {
                        // Held by another character; the click only shows a notice.
                        float unavailableBtnX = cardX + (cardW - btnW) / 2f;
                        if (cursorX >= unavailableBtnX && cursorX <= unavailableBtnX + btnW && cursorY >= btnY && cursorY <= btnY + btnH)
                        {
                            Notification.Show("The property " + selectedItem.Name + " is not available.", false);
                        }
                    }
                }
            }
        }
        #endregion

        #region Other Methods
        /// <summary>
        /// Deletes the listing blips but leaves their enable flags, so RefreshBlipsDisplay can
        /// rebuild them.
        /// </summary>
        private void RemoveAllBlips()
        {
            foreach (var blip in blips.Values)
            {
                blip.RemoveBlip();
            }
        }

        /// <summary>
        /// Removes all listing blips, then redraws them from their enable flags only when the HUD
        /// is on; with the HUD off they stay removed.
        /// </summary>
        private void RefreshBlipsDisplay()
        {
            // Remove existing blips
            RemoveAllBlips();

            // Recreate blips if HUD is enabled
            if (VT_HUD)
            {
                UpdateBlipsDisplay();
            }
        }

        /// <summary>
        /// DRAW_RECT takes a centre point, so the layout's top-left x and y are shifted by half the
        /// size; a panel at x 0.2 with width 0.62 is centred at 0.51.
        /// </summary>
        private void NUI_DrawRectangle(float x, float y, float width, float height, int r, int g, int b, int a)
        {
            Function.Call(Hash.DRAW_RECT, x + width / 2f, y + height / 2f, width, height, r, g, b, a);
        }

        /// <summary>
        /// Same top-left to centre conversion for DRAW_SPRITE; heading is in degrees, and the menu
        /// always passes 0.
        /// </summary>
        private void DrawTexture_Alt(string dict, string name, float x, float y, float width, float height, float heading, int r, int g, int b, int a)
        {
            Function.Call(Hash.DRAW_SPRITE, dict, name, x + width / 2f, y + height / 2f, width, height, heading, r, g, b, a);
        }

        /// <summary>
        /// Draws one string at x, y; with center true, x is the text's horizontal centre, which is
        /// why button labels pass the button's midpoint.
        /// </summary>
        private void DrawHUDText(string text, float x, float y, float scale, int r, int g, int b, bool center, int font)
        {
            Function.Call(Hash.SET_TEXT_FONT, font);
            Function.Call(Hash.SET_TEXT_SCALE, scale, scale);
            // Alpha is always 255, so labels stay opaque while the panel fades.
            Function.Call(Hash.SET_TEXT_COLOUR, r, g, b, 255);
            if (center)
            {
                Function.Call(Hash.SET_TEXT_CENTRE, true);
            }
            Function.Call(Hash.BEGIN_TEXT_COMMAND_DISPLAY_TEXT, "STRING");
            Function.Call(Hash.ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME, text);
            Function.Call(Hash.END_TEXT_COMMAND_DISPLAY_TEXT, x, y);
        }
        #endregion
    }

}
