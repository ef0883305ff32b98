/*
 * Runs a boat shop as a script. Each tick it draws a marker, and a context press at the marker
 * opens a browsing view. While browsing, the player is hidden and frozen, a scripted camera orbits
 * a preview boat, and a title bar, a stats-and-colour panel and a card carousel are drawn. Mouse
 * clicks and left/right controls change the selection, and a model change is staged through
 * pendingModel, then pendingVehicle, and cross-faded into previewVehicle over later ticks. The
 * panel's buttons start a sixty-second test drive or buy the boat, and both leave through
 * CleanupMenu, which deletes the preview and camera and restores the player. The catalogue is read
 * from an INI file once, in the constructor.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using GTA;
using GTA.Math;
using GTA.Native;
using GTA.UI;
using VHud;

public class BoatDealershipMenu : Script
{
    /// <summary>
    /// Mirrors the private menuOpen flag so it can be read without an instance; OnTick resets it on
    /// the tick after another method clears menuOpen directly.
    /// </summary>
    public static bool IsMenuOpen { get; private set; }

    /// <summary>
    /// One catalogue row from the INI file: Name keys the carousel image texture and appears in
    /// messages, FullName is shown on the panel and cards, and ModelName is the game model that
    /// gets spawned.
    /// </summary>
    public class VehicleData
    {
        public string Name;
        public string FullName;
        public string Category;
        public int Price;
        public string ModelName;

        public VehicleData(string name, string fullName, string modelName, int price, string category = "Boats")
        {
            Name       = name;
            FullName   = fullName;
            ModelName  = modelName;
            Price      = price;
            Category   = category;
        }
    }

    /// <summary>
    /// Turns raw handling natives into display numbers: each getter multiplies the native value by
    /// a fixed factor and caps it at MaxPerfDisplay, and DrawRightPanel then divides by 200 to get
    /// a 0 to 100 bar fill.
    /// </summary>
    public static class VehicleStats
    {
        private const float MaxPerfDisplay = 200f;

        /// <summary>
        /// Example: a native acceleration of 0.3 gives 0.3 × 100 × 4.4 = 132, shown as a 66% bar;
        /// any value from about 0.4545 up hits the 200 cap.
        /// </summary>
        public static float GetVehAcceleration(Vehicle veh) =>
            Math.Min(Function.Call<float>(Hash.GET_VEHICLE_ACCELERATION, veh) * 100f * 4.4f, MaxPerfDisplay);

        /// <summary>
        /// The 3600 / 1609.344 factor equals the metres-per-second to miles-per-hour ratio (about
        /// 2.237), then scaled by 1.9; for example 30 gives about 67.1 × 1.9 ≈ 127.5, a 64% bar.
        /// </summary>
        public static float GetVehTopSpeed(Vehicle veh) =>
            Math.Min(Function.Call<float>(Hash.GET_VEHICLE_ESTIMATED_MAX_SPEED, veh) * 3600f / 1609.344f * 1.9f, MaxPerfDisplay);

        /// <summary>
        /// Example: braking 1.0 gives 70, a 35% bar; anything above about 2.857 is capped at 200.
        /// </summary>
        public static float GetVehBraking(Vehicle veh) =>
            Math.Min(Function.Call<float>(Hash.GET_VEHICLE_MAX_BRAKING, veh) * 70f, MaxPerfDisplay);

        /// <summary>
        /// Example: traction 2.5 gives 16.25, an 8.1% bar; reaching the cap needs a native value
        /// above about 30.8.
        /// </summary>
        public static float GetVehTraction(Vehicle veh) =>
            Math.Min(Function.Call<float>(Hash.GET_VEHICLE_MAX_TRACTION, veh) * 6.5f, MaxPerfDisplay);
    }

    /// <summary>
    /// Layout shared by the four stat bars of one panel draw; DrawRightPanel builds it once and
    /// passes it by ref to DrawStatBar so every bar uses the same label column, centre and width.
    /// </summary>
    private struct VehicleStatBarContext
    {
        public float LabelX;
        public float CenterX;
        public float MaxWidth;
        public float BarH;
    }

    // ---------------------- FIELDS ----------------------
    private bool menuOpen = false;

    // Vehicle list
    private List<VehicleData> vehicleList = new List<VehicleData>();

    /// <summary>
    /// Degrees of heading change per full screen width of cursor drag, since cursor X is normalised
    /// to 0 to 1.
    /// </summary>
    private float boatRotationSpeed = 120f;
    /// <summary>
    /// Entry shown in the panel and highlighted in the carousel; null until the menu first opens
    /// with a non-empty list, and kept across closes, since CleanupMenu does not reset it.
    /// </summary>
    private VehicleData selectedVehicle = null;
    /// <summary>
    /// Boat currently on display; the stat bars, the palette position and the button positions all
    /// depend on whether it exists.
    /// </summary>
    private Vehicle previewVehicle = null;

    /// <summary>
    /// First stage of a preview swap: UpdatePreviewVehicle requests a model here and sets
    /// modelReady, and OnTick spawns from it once it reports loaded, then clears both.
    /// </summary>
    private Model pendingModel = null;
    private bool modelReady    = false;

    /// <summary>
    /// Fade-in state for a newly promoted preview: previewOpacity climbs by 25 per tick while
    /// opacityAnimating is set.
    /// </summary>
    private int previewOpacity       = 0;
    private bool opacityAnimating    = false;
    /// <summary>
    /// True from a click inside the preview window until that button is released; lastMouseXNorm
    /// holds the previous tick's cursor X for the drag delta.
    /// </summary>
    private bool boatRotating        = false;
    private float lastMouseXNorm     = 0f;

    /// <summary>
    /// Second stage of the swap: the spawned replacement waits hidden below the boat until
    /// pendingVehicleReady, then is placed and marked pendingVehicleSwapping while the old preview
    /// fades out.
    /// </summary>
    private Vehicle pendingVehicle       = null;
    private bool pendingVehicleReady     = false;
    private bool pendingVehicleSwapping  = false;

    /// <summary>
    /// testDriveEndTime is the Game.GameTime, in milliseconds, at which the next second of
    /// testDriveDuration is counted off.
    /// </summary>
    private bool testDriving        = false;
    private int  testDriveEndTime   = 0;
    private Vector3 testDrivePlayerPos;
    private float   testDrivePlayerHeading;
    private Vehicle testDriveVehicle     = null;

    /// <summary>
    /// Set while the player is parked at the viewing spot; CleanupMenu uses the saved position and
    /// heading to put them back and then clears it.
    /// </summary>
    private bool playerSpawnedAtDealership = false;
    private Vector3 playerOriginalPos;
    private float   playerOriginalHeading;

    /// <summary>
    /// Colour for preview, test-drive and purchased boats, applied to both primary and secondary
    /// paint; it starts as the first palette entry.
    /// </summary>
    private int[] selectedBoatColorRGB = new int[] { 0, 255, 255 };

    /// <summary>
    /// Fixed world placement of the preview boat; pending vehicles are moved here and the camera
    /// orbits this point.
    /// </summary>
    private Vector3 boatPosition   = new Vector3(-814.06854f, -1427.1179f, 0.11553422f);
    private float   boatHeading    = 178.22661f;
    /// <summary>
    /// cameraPosition only seeds the camera when it is created; UpdateCamera then places it from
    /// cameraRotation (X pitch, Z yaw, in degrees) and cameraDistance, which scrolling keeps
    /// between the two limits below.
    /// </summary>
    private Vector3 cameraPosition = new Vector3(-824.5f, -1437f, 1.0f);
    private Vector3 cameraRotation = new Vector3(-25f, 0f, 45f);
    private float   cameraDistance = 15f;
    private readonly float minCameraDistance = 15f;
    private readonly float maxCameraDistance = 30f;

    /// <summary>
    /// menuCameraEnabled tells CleanupMenu whether rendering must be handed back from this scripted
    /// camera.
    /// </summary>
    private Camera menuCam          = null;
    private bool menuCameraEnabled  = false;

    // Layout (normalised screen units)
    private float panelLeft      = 0.02f;
    /// <summary>
    /// panelLeft, panelTop and panelWidth feed both DrawRightPanel and the hit-tests in
    /// HandleUIClick, so changing them moves the drawing and the clickable areas together.
    /// </summary>
    private float panelTop       = 0.1f;
    private float panelWidth     = 0.175f;
    /// <summary>
    /// Shared the same way by DrawCarousel and HandleVehicleSelection; the cards start 0.022 below
    /// it.
    /// </summary>
    private float carouselTop    = 0.795f;
    /// <summary>
    /// The title band spans topMargin to topMargin + titleBarHeight, that is 0.025 to 0.11.
    /// </summary>
    private float topMargin      = 0.025f;
    private float titleBarHeight = 0.085f;

    // CAROUSEL SCROLL
    private int firstVisibleIndex = 0;
    /// <summary>
    /// Cards shown at once; firstVisibleIndex is kept between 0 and Count − 7, or at 0 when there
    /// are fewer than seven boats.
    /// </summary>
    private const int VehiclesPerPage = 7;

    // Texture dictionaries and textures
    private const string ContainerDict       = "boat_dealership";
    /// <summary>
    /// The panel background and the plain and highlighted card textures all come from
    /// ContainerDict, which DrawCarousel requests every tick.
    /// </summary>
    private const string ContainerTexture    = "panel";
    private const string CardTexture         = "card";
    private const string CardSelectedTexture = "card_selected";
    /// <summary>
    /// Dictionary of per-boat card images; DrawCarousel looks up a texture named by the boat's Name
    /// in lower case with underscores turned into spaces, so Name "Big_Boat" needs a texture "big
    /// boat".
    /// </summary>
    private const string VehicleImageDict    = "Textures/menu_cursor";
    /// <summary>
    /// Arrow sprites are requested only when an arrow is needed; until they load, text arrows are
    /// drawn instead.
    /// </summary>
    private const string ArrowsDict          = "boat_dealership_arrows";
    private const string LeftArrow           = "arrow_left";
    private const string RightArrow          = "arrow_right";

    // COLORS
    private List<Color> vehicleColors = new List<Color>
    {
        Color.Cyan, Color.White, Color.Black, Color.Red, Color.Blue, Color.BlueViolet,
        Color.Yellow, Color.Lime, Color.Orange, Color.HotPink, Color.OrangeRed,
        Color.Teal, Color.DarkViolet, Color.ForestGreen, Color.Silver
    };

    /// <summary>
    /// Paint values applied on click, kept index-aligned with vehicleColors, which only supplies
    /// the swatch colours; both hold 15 entries for three rows of five, so row r, column c uses
    /// index 5r + c.
    /// </summary>
    private List<int[]> vehicleColorsRGB = new List<int[]>
    {
        new[] { 0, 255, 255 }, new[] { 255, 255, 255 }, new[] { 0, 0, 0 }, new[] { 255, 0, 0 }, new[] { 0, 0, 255 },
        new[] { 138, 43, 226 }, new[] { 255, 255, 0 }, new[] { 0, 255, 0 }, new[] { 255, 165, 0 },
        new[] { 255, 105, 180 }, new[] { 255, 69, 0 }, new[] { 0, 128, 128 }, new[] { 148, 0, 211 },
        new[] { 34, 139, 34 }, new[] { 192, 192, 192 }
    };

    // TEST DRIVE
    private int     testDriveDuration = 60;

    // ---------------------- CONSTRUCTOR ----------------------
    public BoatDealershipMenu()
    {
        // All menu logic runs in the tick handler; the list below is loaded once, so later edits
        // to the file are not seen by this instance.
        Tick += OnTick;

        LoadVehiclesFromINI();

        // Map Blip
        Blip mapBlip = World.CreateBlip(new Vector3(391.569f, -1180.221f, 29.3761f));
        // Short-range blip marking the shop on the map.
        mapBlip.Sprite           = BlipSprite.Dinghy;
        mapBlip.Color            = BlipColor.Blue;
        mapBlip.IsShortRange     = true;
        mapBlip.Scale            = 0.75f;
        mapBlip.Name             = "Verona's Marine";
    }

    // ---------------------- DATA LOADERS ----------------------
    private void LoadVehiclesFromINI()
    {
        // Cleared first so a repeated load replaces the list rather than appending to it.
        vehicleList.Clear();

        string configPath = V.VPaths.BoatsIniHUD;
        // With no file the list stays empty; OnTick then never selects a boat, so only the title
        // bar is drawn while the menu is open.
        if (!File.Exists(configPath))
        {
            Notification.Show("Boat dealership config missing.", false);
            return;
        }

        string[] lines = File.ReadAllLines(configPath);
        foreach (string rawLine in lines)
        {
            // Blank lines and lines whose very first character is ; or # are skipped; a comment
            // marker after leading spaces is not treated as one.
            if (string.IsNullOrWhiteSpace(rawLine) || rawLine.StartsWith(";") || rawLine.StartsWith("#")) continue;

            // Fields are name, full name, model and price; RemoveEmptyEntries drops empty fields,
            // so "A,,B,C,900" reads as name A, full name B, model C, price 900, and fields past
            // the fourth are ignored. No field can hold a comma.
            string[] tokens = rawLine.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            if (tokens.Length >= 4)
            {
                string name      = tokens[0].Trim();
                string fullName  = tokens[1].Trim();
                string modelName = tokens[2].Trim();

                int price;
                // A line with a non-integer price is dropped without a message; "A,B,C,1500" adds
                // Name A, FullName B, ModelName C and Price 1500.
                if (int.TryParse(tokens[3].Trim(), out price))
                    vehicleList.Add(new VehicleData(name, fullName, modelName, price, "Boats"));
            }
        }

        if (vehicleList.Count == 0)
            Notification.Show("No vehicle entries were found in BoatsHUD.ini.", false);
    }

    // ---------------------- HELPER CREATE VEHICLE ----------------------
    private Vehicle CreateVehicle(string model, Vector3 position, float heading, int[] color = null)
    {
        // Shared by purchase and test drive: it rejects names that are not vehicle models in the
        // game files, waits up to 1000 ms for loading, and returns null with a notification on
        // either failure, which both callers check.
        Model vehicleModel = new Model(model);
        if (!vehicleModel.IsInCdImage || !vehicleModel.IsVehicle)
        {
            Notification.Show("INVALID MODEL! " + model, false);
            return null;
        }

        vehicleModel.Request(1000);
        if (!vehicleModel.IsLoaded)
        {
            Notification.Show("Model could not be loaded: " + model, false);
            return null;
        }

        Vehicle vehicle = World.CreateVehicle(vehicleModel, position, heading);
        vehicleModel.MarkAsNoLongerNeeded();
        // A null color leaves the model's default paint; otherwise color[0..2] are RGB and both
        // paint layers get the same value.
        if (vehicle != null && color != null)
        {
            Function.Call(Hash.SET_VEHICLE_CUSTOM_PRIMARY_COLOUR,   vehicle.Handle, color[0], color[1], color[2]);
            Function.Call(Hash.SET_VEHICLE_CUSTOM_SECONDARY_COLOUR, vehicle.Handle, color[0], color[1], color[2]);
        }
        return vehicle;
    }

    // ---------------------- UPDATE PREVIEW VEHICLE ----------------------
    private void UpdatePreviewVehicle()
    {
        // Busy while a swap is pending
        if (selectedVehicle == null || pendingVehicleReady) return;

        // Only the hash is compared here; nothing is requested unless the displayed boat really
        // has to change.
        Model newModel = new Model(selectedVehicle.ModelName);

        if (previewVehicle != null)
        {
            // Same model: just re-apply the colour
            if (previewVehicle.Model.Hash == newModel.Hash)
            {
                Function.Call(Hash.SET_VEHICLE_CUSTOM_PRIMARY_COLOUR,   previewVehicle.Handle, selectedBoatColorRGB[0], selectedBoatColorRGB[1], selectedBoatColorRGB[2]);
                Function.Call(Hash.SET_VEHICLE_CUSTOM_SECONDARY_COLOUR, previewVehicle.Handle, selectedBoatColorRGB[0], selectedBoatColorRGB[1], selectedBoatColorRGB[2]);
                return;
            }
        }

        // Requests without waiting: OnTick polls IsLoaded each tick and performs the spawn. A new
        // request made before the previous one loads replaces pendingModel.
        pendingModel = newModel;
        pendingModel.Request();
        modelReady = true;
    }

    // ---------------------- CAMERA ----------------------
    private void UpdateCamera()
    {
        if (menuCam == null) return;
        Vector3 boatPos = boatPosition;
        // Degrees to radians, then a unit forward vector from yaw (about Z) and pitch; for the
        // default rotation (-25, 0, 45) it is about (0.641, 0.641, -0.423).
        float yawRad   = cameraRotation.Z * (float)Math.PI / 180f;
        float pitchRad = cameraRotation.X * (float)Math.PI / 180f;
        Vector3 forward = new Vector3(
            (float)(Math.Sin(yawRad) * Math.Cos(pitchRad)),
            (float)(Math.Cos(yawRad) * Math.Cos(pitchRad)),
            (float)Math.Sin(pitchRad)
        );
        // The camera sits cameraDistance back along that vector: at 15 units the offset is about
        // (-9.6, -9.6, +6.3), above and behind the boat, and PointAt keeps it aimed at the boat.
        menuCam.Position = boatPos - forward * cameraDistance;
        menuCam.PointAt(boatPos);
    }

    // ---------------------- UPDATE (TICK) ----------------------
    private void OnTick(object sender, EventArgs e)
    {
        // Handled before the proximity check because the player has been moved away from the
        // marker while browsing, so this is how the context control closes the menu; returning
        // stops the same press from reopening it further down.
        if (menuOpen && Game.IsControlJustPressed(GTA.Control.Context))
        {
            menuOpen = false;
            IsMenuOpen = false;
            CleanupMenu();
            return;
        }

        // Interaction marker near dealership
        Vector3 dealershipMarker = new Vector3(396.6389f, -1170.721f, 29.3939f);
        // Markers last one frame, so it is drawn every tick, whether or not the menu is open.
        World.DrawMarker(MarkerType.BoatSymbol, dealershipMarker, Vector3.Zero, Vector3.Zero, new Vector3(0.85f, 0.85f, 0.85f), Color.FromArgb(180, 0, 180, 255));

        Vector3 playerPos_tick = Game.Player.Character.Position;
        // Within 1.5 units the prompt shows and the context control toggles the menu, except
        // during a test drive.
        if (playerPos_tick.DistanceTo(dealershipMarker) <= 1.5f)
        {
            Screen.ShowHelpTextThisFrame("Press ~INPUT_CONTEXT~ to browse vessels.");

            if (Game.IsControlJustPressed(GTA.Control.Context) && !testDriving)
            {
                menuOpen = !menuOpen;
                IsMenuOpen = menuOpen;
                if (menuOpen)
                {
                    // Position and heading are saved only on the first open, so reopening before
                    // CleanupMenu never overwrites the real spot with the viewing spot.
                    if (!playerSpawnedAtDealership)
                    {
                        playerOriginalPos = Game.Player.Character.Position;
                        playerOriginalHeading = Game.Player.Character.Heading;

                        // The player stays frozen and invisible at a fixed spot while browsing;
                        // CleanupMenu undoes all four changes.
                        Vector3 dealershipSpawn = new Vector3(-809.0f, -1432.0f, 2.0f);
                        Game.Player.Character.Position = dealershipSpawn;
                        Game.Player.Character.Heading = 90f;
                        Game.Player.Character.IsPositionFrozen = true;
                        Game.Player.Character.IsVisible = false;
                        playerSpawnedAtDealership = true;
                    }

                    // The first open picks the first catalogue entry; later opens keep the
                    // previous choice.
                    if (selectedVehicle == null && vehicleList.Count > 0)
                    {
                        selectedVehicle = vehicleList[0];
                    }
                    if (selectedVehicle != null && !testDriving)
                    {
                        // Only a different model starts a swap, so nothing is requested if the
                        // right boat is already on display.
                        if (previewVehicle == null || previewVehicle.Model.Hash != new Model(selectedVehicle.ModelName).Hash)
                        {
                            UpdatePreviewVehicle();
                        }
                    }

                    if (!menuCameraEnabled)
                    {
                        // The camera is created at cameraPosition and then moved by UpdateCamera
                        // to the orbit position; the distance resets to the minimum on each open.
                        if (menuCam == null)
                            menuCam = World.CreateCamera(cameraPosition, cameraRotation, 55f);
                        World.RenderingCamera = menuCam;
                        cameraDistance = 15f;
                        UpdateCamera();
                        menuCameraEnabled = true;
                    }
                }
                else
                {
                    CleanupMenu();
                }
            }
        }

        // Keeps the static flag in step when StartTestDrive or BuyCurrentVehicle clears menuOpen
        // directly.
        if (!menuOpen && IsMenuOpen) IsMenuOpen = false;

        // Taken every tick while nothing is open; each step in CleanupMenu is guarded, so after
        // the first call it does little beyond resetting firstVisibleIndex.
        if (!menuOpen && !testDriving)
        {
            CleanupMenu();
            return;
        }

        // TEST DRIVE countdown
        if (testDriving)
        {
            // Counts whole seconds against GameTime: each time the deadline passes, it moves one
            // second ahead and testDriveDuration drops by one, so the default 60 ends the drive
            // after about a minute.
            if (Game.GameTime > testDriveEndTime)
            {
                testDriveEndTime = Game.GameTime + 1000;
                testDriveDuration--;
                if (testDriveDuration <= 0)
                    EndTestDrive();
            }

            Screen.ShowHelpTextThisFrame(string.Format("Test drive: {1}s remaining", selectedVehicle.Name, testDriveDuration));
            // Returning skips input handling and all menu drawing while driving.
            return;
        }

        // Disable native controls while browsing
        Function.Call(Hash.DISABLE_ALL_CONTROL_ACTIONS, 0);
        // All controls were just disabled for this frame only, so this block runs every tick and
        // re-enables the cursor, click, phone left/right and scroll inputs the menu reads.
        Function.Call(Hash.ENABLE_CONTROL_ACTION, 0, (int)GTA.Control.CursorX, true);
        Function.Call(Hash.ENABLE_CONTROL_ACTION, 0, (int)GTA.Control.CursorY, true);
        Function.Call(Hash.ENABLE_CONTROL_ACTION, 0, GTA.Control.Attack,     true);
        Function.Call(Hash.ENABLE_CONTROL_ACTION, 0, GTA.Control.PhoneLeft,  true);
        Function.Call(Hash.ENABLE_CONTROL_ACTION, 0, GTA.Control.PhoneRight, true);
        Function.Call(Hash.ENABLE_CONTROL_ACTION, 0, (int)GTA.Control.CursorScrollUp, true);
        Function.Call(Hash.ENABLE_CONTROL_ACTION, 0, (int)GTA.Control.CursorScrollDown, true);
        Function.Call(Hash.SET_MOUSE_CURSOR_THIS_FRAME);

        // Requested each tick so the card images in DrawCarousel appear once they have streamed.
        Function.Call(Hash.REQUEST_STREAMED_TEXTURE_DICT, VehicleImageDict, false);

        // Mouse input / rotation drag
        float mouseX = Function.Call<float>(Hash.GET_CONTROL_NORMAL, 0, (int)GTA.Control.CursorX);
        float mouseY = Function.Call<float>(Hash.GET_CONTROL_NORMAL, 0, (int)GTA.Control.CursorY);
        bool  mouseClicked = Game.IsControlJustPressed(GTA.Control.Attack);

        // The preview window spans x 0.3 to 0.7 and y 0.15 to 0.7; a drag can only start inside
        // it.
        float boxX      = 0.3f;
        float boxY      = 0.15f;
        float boxWidth  = 0.4f;
        float boxHeight = 0.55f;
        bool overBoatWindow = mouseX > boxX && mouseX < boxX + boxWidth && mouseY > boxY && mouseY < boxY + boxHeight;
        if (Game.IsControlJustPressed(GTA.Control.CursorScrollUp) || Game.IsControlJustPressed(GTA.Control.CursorScrollDown))
        {
            // Scroll up moves the camera 0.75 closer and scroll down 0.75 away, clamped to 15..30;
            // at 15, scrolling up leaves it at 15.
            float delta = (Game.IsControlJustPressed(GTA.Control.CursorScrollUp)) ? -0.75f : 0.75f;
            cameraDistance = Math.Max(minCameraDistance, Math.Min(maxCameraDistance, cameraDistance + delta));
            UpdateCamera();
        }

        if (Game.IsControlJustPressed(GTA.Control.Attack) && overBoatWindow)
        {
            boatRotating     = true;
            // Recording the position at the press makes the first drag tick start from a zero
            // delta.
            lastMouseXNorm   = Function.Call<float>(Hash.GET_CONTROL_NORMAL, 0, (int)GTA.Control.CursorX);
        }
        if (Game.IsControlJustReleased(GTA.Control.Attack))
            boatRotating = false;

        if (boatRotating && previewVehicle != null)
        {
            float currentMouseX = Function.Call<float>(Hash.GET_CONTROL_NORMAL, 0, (int)GTA.Control.CursorX);
            // Example: moving the cursor a quarter of the screen to the right gives 0.25 × 120 =
            // 30, so the heading drops by 30 degrees.
            float dragDx        = (currentMouseX - lastMouseXNorm) * boatRotationSpeed;
            previewVehicle.Heading -= dragDx;
            lastMouseXNorm = currentMouseX;
        }

        // LEFT/RIGHT cycles vehicles
        if (vehicleList.Count > 0)
        {
            // An entry no longer in the list gives -1 and is treated as the first.
            int currentIndex = selectedVehicle != null ? vehicleList.IndexOf(selectedVehicle) : 0;
            if (currentIndex == -1) currentIndex = 0;

            bool changed = false;

            // Left and right step one entry and stop at the ends of the list without wrapping.
            if (Game.IsControlJustPressed(GTA.Control.PhoneLeft) && currentIndex > 0)
            {
                selectedVehicle = vehicleList[currentIndex - 1];
                changed = true;
            }

            if (Game.IsControlJustPressed(GTA.Control.PhoneRight) && currentIndex < vehicleList.Count - 1)
            {
                selectedVehicle = vehicleList[currentIndex + 1];
                changed = true;
            }

            if (changed)
            {
                if (!testDriving)
                {
                    if (previewVehicle == null || previewVehicle.Model.Hash != new Model(selectedVehicle.ModelName).Hash)
                    {
                        UpdatePreviewVehicle();
                    }
                }

                // Keep the new selection inside the visible carousel
                int newIndex = vehicleList.IndexOf(selectedVehicle);
                // Scrolls the carousel just enough to show the new card; with 10 boats, selecting
                // index 7 from firstVisibleIndex 0 gives 7 − 7 + 1 = 1, inside the clamp 0..3.
                if (newIndex < firstVisibleIndex) firstVisibleIndex = newIndex;
                else if (newIndex >= firstVisibleIndex + VehiclesPerPage) firstVisibleIndex = newIndex - VehiclesPerPage + 1;
                // Clamping keeps the last page full; with fewer than seven boats, Count − 7 is
                // negative, so Max pins the offset to 0.
                firstVisibleIndex = Math.Max(0, Math.Min(firstVisibleIndex, vehicleList.Count - VehiclesPerPage));
            }
        }

        // Left-click selects a vehicle / color / option button
        if (mouseClicked && !boatRotating)
        {
            // A press inside the preview window has just set boatRotating, so it drags instead of
            // reaching the card and panel hit-tests.
            HandleVehicleSelection(mouseX, mouseY);
            HandleUIClick(mouseX, mouseY);
        }

        // The fade-in goes 0, 25, … 250, and the eleventh step passes 255 and clamps, so it takes
        // eleven ticks.
        if (opacityAnimating && previewVehicle != null)
        {
            previewOpacity += 25;
            if (previewOpacity >= 255) { previewOpacity = 255; opacityAnimating = false; }
            previewVehicle.Opacity = previewOpacity;
        }

        // Swap in the pending preview vehicle once its model has loaded
        if (modelReady && pendingModel != null && pendingModel.IsLoaded)
        {
            // Spawned 50 units under the boat position, hidden, without collision and with zero
            // velocity, so it cannot be seen or disturb the displayed boat before it is placed.
            Vector3 spawnBelowWater = boatPosition + new Vector3(0f, 0f, -50f);
            pendingVehicle = World.CreateVehicle(pendingModel, spawnBelowWater, boatHeading);
            // The request is cleared whether or not the spawn worked; if it failed, no swap
            // follows and the old preview stays.
            pendingModel.MarkAsNoLongerNeeded();
            if (pendingVehicle != null)
            {
                pendingVehicle.IsCollisionEnabled = false;
                pendingVehicle.IsVisible          = false;
                pendingVehicle.Velocity           = Vector3.Zero;
                pendingVehicle.RotationVelocity   = Vector3.Zero;
                pendingVehicle.IsEngineRunning    = false;
                pendingVehicle.IsInvincible       = true;
                pendingVehicle.LockStatus         = VehicleLockStatus.Locked;

                Function.Call(Hash.SET_VEHICLE_CUSTOM_PRIMARY_COLOUR,   pendingVehicle.Handle, selectedBoatColorRGB[0], selectedBoatColorRGB[1], selectedBoatColorRGB[2]);
                Function.Call(Hash.SET_VEHICLE_CUSTOM_SECONDARY_COLOUR, pendingVehicle.Handle, selectedBoatColorRGB[0], selectedBoatColorRGB[1], selectedBoatColorRGB[2]);

                pendingVehicleReady = true;
            }
            modelReady   = false;
            pendingModel = null;
        }

        // Runs in the same tick as the spawn: the replacement is moved onto the boat position and
        // shown, and pendingVehicleSwapping hands the following ticks to the fade-out branch.
        if (pendingVehicleReady && pendingVehicle != null && !pendingVehicleSwapping)
        {
            // First model appears — put it on the boat instantly
            pendingVehicle.IsCollisionEnabled = false;
            pendingVehicle.Position           = boatPosition;
            pendingVehicle.Heading            = boatHeading;
            pendingVehicle.IsVisible          = true;
            pendingVehicle.Velocity           = Vector3.Zero;
            pendingVehicle.RotationVelocity   = Vector3.Zero;
            pendingVehicle.IsEngineRunning    = false;
            pendingVehicle.IsInvincible       = true;
            pendingVehicle.LockStatus         = VehicleLockStatus.Locked;
            pendingVehicleSwapping            = true;
        }
        else if (pendingVehicleSwapping)
        {
            // Fade one out and bring the next in, so only one model is ever on the boat at a time
            if (previewVehicle != null)
            {
                // The old preview loses 25 opacity per tick and is deleted at zero, which takes
                // eleven ticks from 255; with no old preview, the replacement is promoted on the
                // next tick.
                previewVehicle.IsCollisionEnabled = false;
                previewVehicle.Opacity -= 25;
                if (previewVehicle.Opacity <= 0)
                {
                    previewVehicle.Delete();
                    previewVehicle = null;
                }
            }

            // The pending vehicle becomes the preview with collision back on and repaired by
            // SET_VEHICLE_FIXED, restarts at opacity 0 for the fade-in above, and clearing both
            // flags lets UpdatePreviewVehicle accept requests again.
            if (previewVehicle == null)
            {
                previewVehicle = pendingVehicle;
                previewVehicle.IsCollisionEnabled = true;
                Function.Call(Hash.SET_VEHICLE_FIXED, previewVehicle.Handle);
                previewVehicle.Velocity        = Vector3.Zero;
                previewVehicle.RotationVelocity = Vector3.Zero;
                previewVehicle.IsEngineRunning  = false;
                previewVehicle.IsInvincible     = true;
                previewVehicle.LockStatus       = VehicleLockStatus.Locked;

                pendingVehicle     = null;
                previewVehicle.Opacity = 0;
                previewOpacity         = 0;
                opacityAnimating       = true;
                pendingVehicleReady    = false;
                pendingVehicleSwapping = false;
            }
        }

        // Re-placed every tick from the current distance and rotation.
        if (menuOpen && menuCameraEnabled)
        {
            UpdateCamera();
        }

        // HUD drawing lasts one frame, so all three parts are drawn again each tick, after the
        // swap logic has settled which previewVehicle exists.
        DrawTitlebar();
        DrawRightPanel();
        DrawCarousel();
    }

    // ---------------------- CLEANUP ----------------------
    private void CleanupMenu()
    {
        // Undoes what opening the menu did; it runs on close, purchase and test-drive start as
        // well as on idle ticks, so each part checks its state before acting.
        if (previewVehicle != null)
        {
            previewVehicle.Delete();
            previewVehicle = null;
        }
        if (menuCameraEnabled)
        {
            // Clearing RenderingCamera gives the view back to the gameplay camera before the
            // scripted one is deleted.
            World.RenderingCamera = null;
            if (menuCam != null)
            {
                menuCam.Delete();
                menuCam = null;
            }
            menuCameraEnabled = false;
        }
        firstVisibleIndex = 0;
        // For a purchase or test drive, this puts the player back in place, unfrozen and visible,
        // before they are warped into the new boat.
        if (playerSpawnedAtDealership)
        {
            Game.Player.Character.Position = playerOriginalPos;
            Game.Player.Character.Heading  = playerOriginalHeading;
            Game.Player.Character.IsPositionFrozen = false;
            Game.Player.Character.IsVisible = true;
            playerSpawnedAtDealership = false;
        }
    }

    // ---------------------- VEHICLE SELECTION ----------------------
    private void HandleVehicleSelection(float mouseX, float mouseY)
    {
        // Hit-tests the visible cards with the geometry DrawCarousel draws: the row is 7 × 0.105 +
        // 6 × 0.012 = 0.807 wide and starts at x 0.0965, so card i spans 0.0965 + 0.117i to that
        // plus 0.105.
        List<VehicleData> filteredVehicles = vehicleList;

        // Card constants (match DrawCarousel)
        const float cardW   = 0.105f;
        const float cardH   = 0.17f;
        const float cardGap = 0.012f;
        float totalW    = VehiclesPerPage * cardW + (VehiclesPerPage - 1) * cardGap;
        float startX    = 0.5f - totalW / 2f;
        float cardTop   = carouselTop + 0.022f;

        // Only hit-test the cards that are actually visible
        for (int i = 0; i < VehiclesPerPage; i++)
        {
            int vehicleIndex = firstVisibleIndex + i;
            // Stops at the end of the list when the last page is short.
            if (vehicleIndex >= filteredVehicles.Count) break;
            VehicleData vehicle = filteredVehicles[vehicleIndex];

            float cardX      = startX + i * (cardW + cardGap);
            if (mouseX > cardX && mouseX < cardX + cardW &&
                mouseY > cardTop && mouseY < cardTop + cardH)
            {
                // A click selects the card even during a swap; the preview follows only if
                // UpdatePreviewVehicle accepts the request.
                selectedVehicle = vehicle;
                if (!testDriving)
                {
                    if (previewVehicle == null || previewVehicle.Model.Hash != new Model(selectedVehicle.ModelName).Hash)
                    {
                        UpdatePreviewVehicle();
                    }
                }
                break;
            }
        }
    }

    // ---------------------- UI CLICK HANDLING ----------------------
    private void HandleUIClick(float mouseX, float mouseY)
    {
        // Clicks do nothing until a boat is selected, just as DrawRightPanel draws nothing in that
        // case.
        if (selectedVehicle == null) return;

        // COLOR PALETTE
        float previewH        = previewVehicle != null ? 0.18f : 0f;
        // Rebuilds the panel's vertical stacking: title and price take 0.02 + 0.04 + 0.10, the
        // stat bars 0.18 only when a preview exists, then 0.02 to the palette label; this gives
        // paletteY 0.28 without a preview and 0.46 with one.
        float paletteY        = panelTop + 0.02f + 0.04f + 0.10f + previewH + 0.02f;

        const float colorSize = 0.023f;
        const float colorGapX = 0.006f;
        const int   colorsPerRow2 = 5;
        // Each row is 5 × 0.023 + 4 × 0.006 = 0.139 wide and centred in the panel, so it starts at
        // 0.02 + (0.175 − 0.139) / 2 = 0.038.
        float row2TotalWidth  = colorsPerRow2 * colorSize + (colorsPerRow2 - 1) * colorGapX;
        float row2StartX      = panelLeft + (panelWidth - row2TotalWidth) / 2f;

        float row2Y = paletteY + 0.04f;
        float row3Y = row2Y + 0.035f;
        float row4Y = row3Y + 0.035f;

        // Rows are 0.035 apart and map to palette indices 0–4, 5–9 and 10–14; the first hit
        // applies the colour and returns, so the same click never reaches a button.
        for (int i = 0; i < colorsPerRow2; i++)
        {
            float x = row2StartX + i * (colorSize + colorGapX);
            if (mouseX > x && mouseX < x + colorSize &&
                mouseY > row2Y && mouseY < row2Y + colorSize)
            { selectedBoatColorRGB = vehicleColorsRGB[i];      ApplySelectedColor(); return; }
        }
        for (int i = 0; i < colorsPerRow2; i++)
        {
            float x = row2StartX + i * (colorSize + colorGapX);
            if (mouseX > x && mouseX < x + colorSize &&
                mouseY > row3Y && mouseY < row3Y + colorSize)
            { selectedBoatColorRGB = vehicleColorsRGB[5 + i];  ApplySelectedColor(); return; }
        }
        for (int i = 0; i < colorsPerRow2; i++)
        {
            float x = row2StartX + i * (colorSize + colorGapX);
            if (mouseX > x && mouseX < x + colorSize &&
                mouseY > row4Y && mouseY < row4Y + colorSize)
            { selectedBoatColorRGB = vehicleColorsRGB[10 + i]; ApplySelectedColor(); return; }
        }

        // TEST DRIVE / CONFIRM BUTTONS
        float btnW  = panelWidth * 0.85f;
        // btnX here is the left edge; without a preview, TEST DRIVE starts at y 0.1 + 0.02 + 0.14
        // + 0.19 = 0.45 and CONFIRM at 0.45 + 0.055 + 0.01 = 0.515.
        float btnH  = 0.055f;
        float btnX  = panelLeft + (panelWidth - btnW) / 2f;
        float btnY1 = panelTop + 0.02f;
        btnY1 += 0.04f + 0.10f;
        if (previewVehicle != null) btnY1 += 0.18f;
        btnY1 += 0.19f;
        float btnY2 = btnY1 + btnH + 0.01f;

        if (mouseX > btnX && mouseX < btnX + btnW && mouseY > btnY1 && mouseY < btnY1 + btnH)
        {
            StartTestDrive();
            return;
        }
        if (mouseX > btnX && mouseX < btnX + btnW && mouseY > btnY2 && mouseY < btnY2 + btnH)
        {
            BuyCurrentVehicle();
        }
    }

    /// <summary>
    /// Charges the player, closes the menu, spawns the boat in the chosen colour and seats the
    /// player in it.
    /// </summary>
    private void BuyCurrentVehicle()
    {
        if (selectedVehicle == null) return;

        // Money equal to the price is enough; the price is deducted before the boat is spawned.
        if (Game.Player.Money >= selectedVehicle.Price)
        {
            Game.Player.Money -= selectedVehicle.Price;
            // The player leaves the hidden showroom spot first, as for a test drive.
            menuOpen = false;
            CleanupMenu();

            // Bought and test-drive boats appear at the same water spot; a bought boat faces
            // heading 180.
            Vector3 spawnPos   = new Vector3(-804.6895f, -1488.1554f, 0.119543254f);
            float   spawnHead  = 180f;

            Vehicle newVehicle = CreateVehicle(selectedVehicle.ModelName, spawnPos, spawnHead, selectedBoatColorRGB);
            if (newVehicle != null)
            {
                Function.Call(Hash.SET_VEHICLE_DIRT_LEVEL, newVehicle.Handle, 0f);
                Game.Player.Character.Task.WarpIntoVehicle(newVehicle, VehicleSeat.Driver);

                // Polls one frame at a time, for up to one second of game time, until the warp has
                // seated the player; only a boat the player actually sits in is passed to
                // VHud.VHud.AutoSaveVehicle.
                int timer = Game.GameTime + 1000;
                while (Game.Player.Character.CurrentVehicle != newVehicle && Game.GameTime < timer)
                    Script.Wait(0);

                if (Game.Player.Character.CurrentVehicle == newVehicle)
                    VHud.VHud.AutoSaveVehicle(newVehicle);
            }

            Notification.Show("You have bought a new " + selectedVehicle.Name + " for $" + selectedVehicle.Price.ToString("N0"), false);
        }
        else
        {
            Notification.Show("You cannot afford this vessel.", false);
        }

        // Reached on both outcomes, so an unaffordable choice also closes the menu; after a
        // purchase, this second cleanup has nothing left to undo but the carousel offset.
        menuOpen = false;
        CleanupMenu();
    }

    // ---------------------- TEST DRIVE ----------------------
    private void StartTestDrive()
    {
        // Ignored while a drive is running, so a second click cannot spawn another boat.
        if (selectedVehicle == null || testDriving) return;

        testDrivePlayerPos     = Game.Player.Character.Position;
        testDrivePlayerHeading = Game.Player.Character.Heading;

        // The flags are set before CleanupMenu so the next tick takes the countdown path instead
        // of the idle path; the first second is counted from now.
        testDriving            = true;
        menuOpen               = false;
        testDriveDuration      = 60;
        testDriveEndTime       = Game.GameTime + 1000;

        CleanupMenu();

        Vector3 spawnPos  = new Vector3(-804.6895f, -1488.1554f, 0.119543254f);
        float   spawnHead = 111.824524f;

        // Unlike the preview, this boat is unlocked and the player is warped into the driver seat.
        testDriveVehicle = CreateVehicle(selectedVehicle.ModelName, spawnPos, spawnHead, selectedBoatColorRGB);
        if (testDriveVehicle != null)
        {
            Function.Call(Hash.SET_VEHICLE_DIRT_LEVEL, testDriveVehicle.Handle, 0f);
            testDriveVehicle.LockStatus = VehicleLockStatus.Unlocked;
            Game.Player.Character.Task.WarpIntoVehicle(testDriveVehicle, VehicleSeat.Driver);
        }
        else
        {
            Notification.Show("Failed to spawn test drive vehicle.", false);
            // A failed spawn ends the drive at once, which still moves the player to the fixed
            // point by the shop.
            EndTestDrive();
        }
    }

    /// <summary>
    /// Deletes the test boat, returns the player near the shop marker and clears the drive state.
    /// </summary>
    private void EndTestDrive()
    {
        // Does nothing when no drive is running.
        if (!testDriving) return;

        if (testDriveVehicle != null)
        {
            testDriveVehicle.Delete();
            testDriveVehicle = null;
        }

        // The player goes to a fixed point by the shop marker, not to the position saved at the
        // start, and is held frozen briefly.
        Vector3 dealershipMarker = new Vector3(396.7766f, -1166.976f, 29.2919f);
        Game.Player.Character.Position = dealershipMarker + new Vector3(0f, 0f, 0.0f);
        Game.Player.Character.Heading  = 270f;
        Game.Player.Character.IsPositionFrozen = true;

        // Script.Wait pauses this script for 100 ms, so no ticks run while the player is frozen.
        Script.Wait(100);

        Game.Player.Character.IsPositionFrozen = false;

        // Clearing testDriving sends the next tick down the idle path; the next StartTestDrive
        // sets the duration back to 60.
        testDriving        = false;
        testDriveDuration  = 0;
        Notification.Show("Test drive finished.", false);
    }

    // ---------------------- SIMPLE COLOR APPLY ----------------------
    private void ApplySelectedColor()
    {
        // Repaints only the displayed boat; pending, test-drive and purchased boats take
        // selectedBoatColorRGB when they are spawned.
        if (previewVehicle == null) return;
        Function.Call(Hash.SET_VEHICLE_CUSTOM_PRIMARY_COLOUR,   previewVehicle.Handle, selectedBoatColorRGB[0], selectedBoatColorRGB[1], selectedBoatColorRGB[2]);
        Function.Call(Hash.SET_VEHICLE_CUSTOM_SECONDARY_COLOUR, previewVehicle.Handle, selectedBoatColorRGB[0], selectedBoatColorRGB[1], selectedBoatColorRGB[2]);
    }

    // ---------------------- UI DRAWING ----------------------
    private void DrawTitlebar()
    {
        // DRAW_RECT takes a centre, so the band is centred half its height below topMargin; the
        // title text is drawn 0.012 below the band's top.
        DrawRect(0.5f, topMargin + titleBarHeight / 2f, 0.28f, titleBarHeight, Color.FromArgb(180, 10, 10, 10));
        DrawText("VERONA'S MARINE", 0.5f, topMargin + 0.012f, 0.85f, Color.FromArgb(0, 180, 255));
    }

    private void DrawRightPanel()
    {
        if (selectedVehicle == null) return;

        // Draws at panelLeft, stacking sections down from currentY; HandleUIClick repeats these
        // offsets, so a spacing change here must be made there too.
        float leftPanelX = panelLeft;
        float leftPanelW = panelWidth;

        // MAIN CONTAINER
        float containerY = panelTop;
        float containerH = 0.68f;

        // The background appears only after ContainerDict has streamed, which DrawCarousel
        // requests every tick; until then the panel text is drawn without it.
        if (Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, ContainerDict))
        {
            Function.Call(Hash.DRAW_SPRITE,
                ContainerDict, ContainerTexture,
                leftPanelX + leftPanelW / 2f, containerY + containerH / 2f,
                leftPanelW, containerH, 0f,
                180, 255, 255, 255);
        }

        // VEHICLE TITLE
        float currentY = containerY + 0.02f;
        DrawText(selectedVehicle.FullName, leftPanelX + leftPanelW / 2f, currentY + 0.02f, 0.47f, Color.White);
        currentY += 0.04f;

        // PRICE
        DrawText("Price: $" + selectedVehicle.Price.ToString("N0"), leftPanelX + leftPanelW / 2f, currentY + 0.02f, 0.50f, Color.FromArgb(0, 180, 255));
        currentY += 0.10f;

        // STAT BARS
        if (previewVehicle != null)
        {
            var statContext = new VehicleStatBarContext
            {
                MaxWidth = leftPanelW * 0.78f,
                BarH     = 0.016f,
                CenterX  = leftPanelX + leftPanelW / 2f,
                LabelX   = leftPanelX + 0.018f
            };

            // Turns the capped 0–200 stat into the 0–100 percentage DrawStatBar expects.
            float topSpeedVal = VehicleStats.GetVehTopSpeed(previewVehicle) / 200f * 100f;
            float accelVal    = VehicleStats.GetVehAcceleration(previewVehicle) / 200f * 100f;
            float brakeVal    = VehicleStats.GetVehBraking(previewVehicle) / 200f * 100f;
            float tractionVal = VehicleStats.GetVehTraction(previewVehicle) / 200f * 100f;

            // Stat labels are left-justified; centring is switched back on afterwards for the text
            // drawn later.
            Function.Call(Hash.SET_TEXT_JUSTIFICATION, 1);
            Function.Call(Hash.SET_TEXT_CENTRE, false);
            DrawStatBar("Top Speed",    topSpeedVal, ref currentY, ref statContext);
            DrawStatBar("Acceleration", accelVal,    ref currentY, ref statContext);
            DrawStatBar("Braking",      brakeVal,    ref currentY, ref statContext);
            DrawStatBar("Handling",     tractionVal, ref currentY, ref statContext);
            Function.Call(Hash.SET_TEXT_JUSTIFICATION, 0);
            Function.Call(Hash.SET_TEXT_CENTRE, true);
        }

        currentY += 0.02f;

        // COLORS
        DrawText("COLOR PALETTE", leftPanelX + leftPanelW / 2f, currentY, 0.38f, Color.White);
        // The first swatch row starts 0.04 below the palette label.
        currentY += 0.04f;

        const float colorSize = 0.023f;
        const float colorGapX = 0.006f;

        const int colorsPerRow2 = 5;
        float row2TotalWidth    = colorsPerRow2 * colorSize + (colorsPerRow2 - 1) * colorGapX;
        float row2StartX        = leftPanelX + (leftPanelW - row2TotalWidth) / 2f;
        float row2Y             = currentY;
        float row3Y             = row2Y + 0.035f;
        float row4Y             = row3Y + 0.035f;

        // Swatches are drawn from vehicleColors in the same grid HandleUIClick tests; the last row
        // falls back to white for any index past the list's end.
        for (int i = 0; i < colorsPerRow2; i++)
        {
            float curX = row2StartX + i * (colorSize + colorGapX);
            DrawRect(curX + colorSize / 2f, row2Y + colorSize / 2f, colorSize, colorSize, vehicleColors[i]);
        }
        for (int i = 0; i < colorsPerRow2; i++)
        {
            float curR3X = row2StartX + i * (colorSize + colorGapX);
            DrawRect(curR3X + colorSize / 2f, row3Y + colorSize / 2f, colorSize, colorSize, vehicleColors[5 + i]);
        }
        for (int i = 0; i < colorsPerRow2; i++)
        {
            int   idx      = 10 + i;
            float curR4X   = row2StartX + i * (colorSize + colorGapX);
            Color colorVal = (idx < vehicleColors.Count) ? vehicleColors[idx] : Color.White;
            DrawRect(curR4X + colorSize / 2f, row4Y + colorSize / 2f, colorSize, colorSize, colorVal);
        }

        // The buttons start 0.035 below the bottom of the last swatch row.
        currentY = row4Y + colorSize + 0.035f;

        // TEST DRIVE / CONFIRM BUTTONS
        float btnW = leftPanelW * 0.85f, btnH = 0.055f, btnX = leftPanelX + leftPanelW / 2f, btnY1 = currentY;
        // btnX is the button centre here, as DRAW_RECT and centred text expect.
        DrawRect(btnX, btnY1 + btnH / 2f, btnW, btnH, Color.FromArgb(220, 0, 180, 255));
        DrawText("TEST DRIVE", btnX, btnY1 + 0.013f, 0.39f, Color.White);

        currentY = btnY1 + (btnH + 0.015f);
        float btnY2 = currentY;
        // CONFIRM uses a fully opaque fill with black text; TEST DRIVE uses alpha 220 with white
        // text.
        DrawRect(btnX, btnY2 + btnH / 2f, btnW, btnH, Color.FromArgb(0, 180, 255));
        DrawText("CONFIRM", btnX, btnY2 + 0.013f, 0.39f, Color.Black);
    }

    private void DrawCarousel()
    {
        // Shows cards from firstVisibleIndex on, up to seven, each with a frame, a boat image and
        // a name strip; a short last page leaves empty slots.
        List<VehicleData> filteredVehicles = vehicleList;

        // Card dimensions and layout constants
        const float cardW   = 0.105f;
        const float cardH   = 0.17f;
        const float cardGap = 0.012f;
        const int   maxVisible = VehiclesPerPage;

        float totalW    = maxVisible * cardW + (maxVisible - 1) * cardGap;
        float startX    = 0.5f - totalW / 2f;
        float cardTop   = carouselTop + 0.022f;

        // Repeating the request every tick keeps it asked for until it loads, and it also serves
        // the panel background in DrawRightPanel.
        Function.Call(Hash.REQUEST_STREAMED_TEXTURE_DICT, ContainerDict, false);

        for (int j = 0; j < maxVisible; j++)
        {
            int vehicleIndex    = firstVisibleIndex + j;
            if (vehicleIndex >= filteredVehicles.Count) break;
            VehicleData vehicle = filteredVehicles[vehicleIndex];

            // cx is the horizontal centre of card j
            float cx = startX + j * (cardW + cardGap) + cardW / 2f;

            // CARD — highlighted texture for the selected vehicle
            string cardTex = (vehicle == selectedVehicle) ? CardSelectedTexture : CardTexture;
            if (Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, ContainerDict))
                Function.Call(Hash.DRAW_SPRITE, ContainerDict, cardTex, cx, cardTop + cardH / 2f,
                    cardW, cardH, 0f, 180, 255, 255, 255);

            // VEHICLE IMAGE — texture named after the vehicle
            string imageTex = vehicle.Name.ToLower().Replace("_", " ");
            if (Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, VehicleImageDict))
                Function.Call(Hash.DRAW_SPRITE, VehicleImageDict, imageTex, cx, cardTop + cardH * 0.38f,
                    cardW * 0.82f, cardH * 0.52f, 0f, 255, 255, 255, 255);

            // NAME STRIP — pinned to the bottom edge of the card
            float stripY = cardTop + cardH - 0.026f;
            float stripH = 0.028f;
            float stripW = cardW * 0.95f;
            // A dark strip sits at the card's bottom edge, with a thin darker line just above it
            // and the full name centred inside.
            DrawRect(cx, stripY + stripH / 2f - 0.001f, stripW, stripH, Color.FromArgb(220, 0, 0, 0));
            DrawRect(cx, stripY - 0.003f, stripW, 0.003f, Color.FromArgb(255, 10, 10, 10));
            DrawText(vehicle.FullName, cx, stripY + 0.002f, 0.24f, Color.White);
        }

        // NAVIGATION ARROWS — flank the cards, vertically centred on the card row
        float arrowY = cardTop + cardH / 2f - 0.008f;
        // Arrows appear only when the list has more than seven boats: the left one when earlier
        // cards are hidden, the right one when firstVisibleIndex + 7 < Count.
        if (filteredVehicles.Count > maxVisible)
        {
            const float arrowR = 0.035f;

            if (firstVisibleIndex > 0)
            {
                float leftArrowX = startX - 0.025f;

                Function.Call(Hash.REQUEST_STREAMED_TEXTURE_DICT, ArrowsDict, false);
                if (Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, ArrowsDict))
                    Function.Call(Hash.DRAW_SPRITE, ArrowsDict, LeftArrow, leftArrowX, arrowY,
                        arrowR, arrowR, 0f, 255, 255, 255, 255);
                else
                    DrawText("<", leftArrowX, arrowY - 0.015f, 0.55f, Color.White);
            }

            if (firstVisibleIndex + maxVisible < filteredVehicles.Count)
            {
                // Placed seven card pitches plus 0.025 from startX, 0.037 past the last card's
                // right edge; the left arrow sits 0.025 before startX.
                float rightArrowX = startX + maxVisible * (cardW + cardGap) + 0.025f;

                Function.Call(Hash.REQUEST_STREAMED_TEXTURE_DICT, ArrowsDict, false);
                if (Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, ArrowsDict))
                    Function.Call(Hash.DRAW_SPRITE, ArrowsDict, RightArrow, rightArrowX, arrowY,
                        arrowR, arrowR, 0f, 255, 255, 255, 255);
                else
                    DrawText(">", rightArrowX, arrowY - 0.015f, 0.55f, Color.White);
            }
        }
    }

    private void DrawRect(float x, float y, float w, float h, Color color)
    {
        // DRAW_RECT is centre-based and takes colour components as 0–255 integers.
        Function.Call(Hash.DRAW_RECT, x, y, w, h, color.R, color.G, color.B, color.A);
    }

    private void DrawText(string text, float x, float y, float scale, Color color)
    {
        // Text settings apply only to the next display command, so every call sets font, scale,
        // colour and centring again; with centring on, x is the text's horizontal centre.
        Function.Call(Hash.SET_TEXT_FONT,   (int)GTA.UI.Font.ChaletLondon);
        Function.Call(Hash.SET_TEXT_SCALE,  scale, scale);
        Function.Call(Hash.SET_TEXT_COLOUR, color.R, color.G, color.B, color.A);
        Function.Call(Hash.SET_TEXT_CENTRE, true);
        Function.Call(Hash.BEGIN_TEXT_COMMAND_DISPLAY_TEXT, "STRING");
        Function.Call(Hash.ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME, text);
        Function.Call(Hash.END_TEXT_COMMAND_DISPLAY_TEXT, x, y);
    }

    /// <summary>
    /// Same sequence with left justification, so x is where the text starts.
    /// </summary>
    private void DrawTextLeft(string text, float x, float y, float scale, Color color)
    {
        Function.Call(Hash.SET_TEXT_FONT,   (int)GTA.UI.Font.ChaletLondon);
        Function.Call(Hash.SET_TEXT_SCALE,  scale, scale);
        Function.Call(Hash.SET_TEXT_COLOUR, color.R, color.G, color.B, color.A);
        Function.Call(Hash.SET_TEXT_JUSTIFICATION, 1);
        Function.Call(Hash.SET_TEXT_CENTRE, false);
        Function.Call(Hash.BEGIN_TEXT_COMMAND_DISPLAY_TEXT, "STRING");
        Function.Call(Hash.ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME, text);
        Function.Call(Hash.END_TEXT_COMMAND_DISPLAY_TEXT, x, y);
    }

    private void DrawStatBar(string statName, float value, ref float currentY, ref VehicleStatBarContext ctx)
    {
        // Draws the label 0.02 above the row, a grey track, and a fill whose centre is placed so
        // its left edge meets the track's: for value 50 the fill is half MaxWidth wide and centred
        // a quarter of MaxWidth in from the track's left edge.
        DrawTextLeft(statName, ctx.LabelX, currentY - 0.02f, 0.32f, Color.White);
        DrawRect(ctx.CenterX, currentY + 0.01f, ctx.MaxWidth, ctx.BarH, Color.FromArgb(160, 70, 70, 70));
        DrawRect(ctx.CenterX - ctx.MaxWidth / 2f + ctx.MaxWidth * value / 100f / 2f, currentY + 0.01f,
                 ctx.MaxWidth * value / 100f, ctx.BarH, Color.FromArgb(0, 180, 255));
        // Each bar advances currentY by 0.045, so the four bars take the 0.18 that HandleUIClick
        // reserves for them.
        currentY += 0.045f;
    }
}
