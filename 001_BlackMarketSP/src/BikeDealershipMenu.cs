/*
 * Runs a motorcycle dealership inside the game as a per-frame script. A map blip and a ground
 * marker show the vendor spot, and pressing the context control there opens a browsing mode with a
 * scripted orbit camera, a preview bike, a side panel and a bottom card carousel. The catalogue is
 * read once from dealership.txt at construction, and each selection goes through
 * CreateDealershipVehicle, which either reuses the preview bike or starts a model load that OnTick
 * finishes and fades in. OnTick reads cursor, drag, scroll, arrow and click input, routes clicks
 * to the plate box, cards, colour swatches and the test-drive and buy buttons, then redraws the UI
 * while the menu is open. Click hit-testing and drawing each compute the normalized screen layout
 * on their own, so coordinate changes must be made in both. ExitCamera tears down the preview bike
 * and camera whenever the menu is closed.
 */
using GTA;
using GTA.Math;
using GTA.Native;
using GTA.UI;
using System;
using System.Drawing;
using System.IO;
using System.Collections.Generic;

/// <summary>
/// Registered with the script host through the Script base class; all work happens in OnTick, which
/// the constructor subscribes to the Tick event.
/// </summary>
public class BikeDealershipMenu : Script
{
    /// <summary>
    /// Public static copy of isMenuOpen so other scripts can read whether the dealership menu is
    /// showing; OnTick re-syncs it every frame.
    /// </summary>
    public static bool IsMenuOpen { get; private set; } = false;
    /// <summary>
    /// One catalogue entry parsed from dealership.txt; Name also builds the carousel sprite name,
    /// FullName is the displayed title and ModelName is passed to the game's model loader.
    /// </summary>
    public class VehicleData
    {
        public string Name;
        public string FullName;
        public string Category;
        public int Price;
        public string ModelName;
        /// <summary>
        /// Category defaults to "Motorcycles", and LoadVehicles passes that same value explicitly.
        /// </summary>
        public VehicleData(string name, string fullName, string modelName, int price, string category = "Motorcycles")
        {
            Name = name;
            FullName = fullName;
            ModelName = modelName;
            Price = price;
            Category = category;
        }
    }
    /// <summary>
    /// Instance flag that gates the whole browsing branch of OnTick; it is cleared when a test
    /// drive starts or a purchase button is handled.
    /// </summary>
    private bool isMenuOpen = false;
    /// <summary>
    /// currentPlate is the random plate rolled per selection, plateInput is the user's typed text,
    /// and customPlate caches the last text written to the preview bike.
    /// </summary>
    private string currentPlate = "";
    private string customPlate = "";
    private string plateInput = "";
    /// <summary>
    /// When true and plateInput is non-empty, the typed plate overrides currentPlate in the header,
    /// the preview bike and the purchased bike.
    /// </summary>
    private bool isPlateEditing = false;
    private List<VehicleData> availableVehicles = new List<VehicleData>();
    private VehicleData selectedVehicle = null;
    /// <summary>
    /// The bike shown at vehLocation while browsing; it is deleted and set to null whenever the
    /// selection changes model or the camera exits.
    /// </summary>
    private Vehicle dealershipVehicle = null;
    /// <summary>
    /// Fade-in state: OnTick raises vehicleAlpha by 35 per frame until it reaches 255, then clears
    /// isVehicleFading.
    /// </summary>
    private bool isVehicleFading = false;
    /// <summary>
    /// Set while previewModel is streaming; OnTick spawns the preview bike on the first frame the
    /// model reports loaded.
    /// </summary>
    private bool isVehicleLoading = false;
    private int vehicleAlpha = 0;
    private bool isDragging = false;
    private float lastMouseX = 0f;
    /// <summary>
    /// Degrees of heading per full screen width of horizontal drag, since cursor X is normalized
    /// 0..1; dragging half the screen turns the bike 60 degrees.
    /// </summary>
    private float rotationSpeed = 120.0f;
    private Model previewModel = null;
    /// <summary>
    /// Normalized screen layout anchors: the side panel starts at X 0.81 with width 0.175,
    /// mercPriceWidth is used as the carousel's top offset, and the header uses mercColorHeight and
    /// mercDropdownHeight.
    /// </summary>
    private float mercNamePosX = 0.81f;
    private float mercNamePosY = 0.10f;
    private float mercNameWidth = 0.175f;
    private float mercPriceWidth = 0.795f;
    private float mercColorWidth = 0.175f;
    private float mercColorHeight = 0.025f;
    private float mercDropdownHeight = 0.085f;
    /// <summary>
    /// Swatch colours as drawn; this list is parallel to mercRgbPalette, with 15 entries laid out
    /// as three rows of five, so row r column c maps to index r*5+c.
    /// </summary>
    private List<Color> mercColorPalette = new List<Color> {
        Color.FromArgb(0,255,255), Color.White,Color.Black,Color.Red,Color.Blue,Color.FromArgb(138,43,226),
        Color.Yellow,Color.FromArgb(0,255,0),Color.FromArgb(255,165,0),Color.FromArgb(255,105,180),
        Color.FromArgb(255,69,0),Color.FromArgb(0,128,128),Color.FromArgb(148,0,211),Color.FromArgb(34,139,34),
        Color.FromArgb(192,192,192)
    };
    /// <summary>
    /// RGB triples actually applied to vehicles; the click handler picks the same index that DrawUI
    /// used for the swatch at that position.
    /// </summary>
    private List<int[]> mercRgbPalette = new List<int[]> {
        new[]{0,255,255}, new[]{255, 255, 255}, new[]{0, 0, 0}, new[]{255, 0, 0}, new[]{0, 0, 255},
        new[]{138, 43, 226}, new[]{255, 255, 0}, new[]{0, 255, 0}, new[]{255, 165, 0}, new[]{255, 105, 180},
        new[]{255, 69, 0}, new[]{0, 128, 128}, new[]{148, 0, 211}, new[]{34, 139, 34}, new[]{192, 192, 192}
    };
    /// <summary>
    /// Starts equal to the first palette entry, and is replaced by a palette array reference when a
    /// swatch is clicked.
    /// </summary>
    private int[] selectedRgbColor = new[] { 0, 255, 255 };
    /// <summary>
    /// World position and heading where the preview bike is spawned and which the orbit camera
    /// points at.
    /// </summary>
    private Vector3 vehLocation = new Vector3(310.5534f, -1163.112f, 28.8448f);
    private float vehLocationHeading = 211.8436f;
    /// <summary>
    /// Camera pitch and yaw in degrees, used by UpdateCamera to compute the viewing direction.
    /// </summary>
    private Vector3 mercRotation = new Vector3(-2.0f, 0f, 38.0f);
    /// <summary>
    /// Orbit distance from the preview bike; scrolling moves it in 0.75 steps, clamped to the range
    /// 3.5 to 8.0.
    /// </summary>
    private float cameraDist = 3.5f;
    private readonly float minCameraDist = 3.5f;
    private readonly float maxCameraDist = 8.0f;
    /// <summary>
    /// Index of the first catalogue entry shown in the seven-card carousel; ExitCamera resets it to
    /// 0.
    /// </summary>
    private int displayIndex = 0;
    /// <summary>
    /// Seconds left in a test drive, decremented once per 1000 ms of game time tracked by
    /// testDriveTimerNext.
    /// </summary>
    private int testDriveTimer = 60;
    private bool isTestDriving = false;
    private Vehicle testDriveVehicle = null;
    private Camera cam_dealership = null;
    private bool isCameraActive = false;
    private int testDriveTimerNext = 0;
    /// <summary>
    /// Player position and heading saved at test-drive start so EndTestDrive can put the player
    /// back.
    /// </summary>
    private Vector3 returnPosition = Vector3.Zero;
    private float returnHeading = 0f;
    /// <summary>
    /// Converts raw vehicle handling values into display scores, each capped at maxPerf; DrawUI
    /// then divides by 200 to get a 0..100 bar fill.
    /// </summary>
    public static class VehicleStats
    {
        private const float maxPerf = 200.0f;
        public static float GetVehAcceleration(Vehicle veh) { return Math.Min(Function.Call<float>(Hash.GET_VEHICLE_ACCELERATION, veh) * 100 * 4.4f, maxPerf); }
        /// <summary>
        /// Converts the estimated top speed from metres per second to miles per hour, then scales
        /// by 1.9; 40 m/s is about 89.5 mph, which gives 170 and a bar at 85 percent.
        /// </summary>
        public static float GetVehTopSpeed(Vehicle veh) { return Math.Min(Function.Call<float>(Hash.GET_VEHICLE_ESTIMATED_MAX_SPEED, veh) * 3600.0f / 1609.344f * 1.9f, maxPerf); }
        public static float GetVehBraking(Vehicle veh) { return Math.Min(Function.Call<float>(Hash.GET_VEHICLE_MAX_BRAKING, veh) * 70.0f, maxPerf); }
        public static float GetVehTraction(Vehicle veh) { return Math.Min(Function.Call<float>(Hash.GET_VEHICLE_MAX_TRACTION, veh) * 6.5f, maxPerf); }
    }
    /// <summary>
    /// Builds a seven-character plate of three uppercase letters, a space and three digits, for
    /// example "KQZ 407"; Next's upper bound is exclusive, so 65..90 covers A..Z.
    /// </summary>
    private static string RandomPlate()
    {
        Random random = new Random();
        string a = "";
        string b = "";
        for (int index = 0; index < 3; ++index)
            a += ((char)random.Next(65, 91)).ToString();
        for (int index = 0; index < 3; ++index)
            b += random.Next(0, 10).ToString();
        return a + " " + b;
    }
    /// <summary>
    /// Subscribes OnTick, loads the catalogue once and places a short-range red bike blip at the
    /// same vendor point that OnTick draws its marker on.
    /// </summary>
    public BikeDealershipMenu()
    {
        Tick += OnTick;
        LoadVehicles();
        Blip vBlip = World.CreateBlip(new Vector3(286.7419f, -1148.273f, 29.292f));
        vBlip.Sprite = BlipSprite.Bike;
        vBlip.Color = BlipColor.Red;
        vBlip.IsShortRange = true;
        vBlip.Scale = 0.7f;
        vBlip.Name = "Bike Dealership";
    }
    /// <summary>
    /// Reads dealership.txt relative to the working directory, with one "name,full
    /// name,model,price" entry per line; blank lines and lines starting with # or [ are skipped,
    /// and a missing file leaves the list empty after a notification.
    /// </summary>
    private void LoadVehicles()
    {
        availableVehicles.Clear();
        string filePath = "dealership.txt";
        if (!File.Exists(filePath)) { Notification.Show("~r~dealership.txt not found.", false); return; }
        string[] lines = File.ReadAllLines(filePath);
        foreach (string line in lines)
        {
            if (string.IsNullOrWhiteSpace(line) || line.StartsWith("#") || line.StartsWith("["))
                continue;
            // RemoveEmptyEntries drops empty fields, so ",," shifts later fields left; lines with
            // fewer than four fields are ignored, and any fields after the fourth are unused.
            string[] parts = line.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length >= 4)
            {
                string name = parts[0].Trim();
                string fullName = parts[1].Trim();
                string modelName = parts[2].Trim();
                // A non-integer price silently skips the line, so an entry like "Alpha,Alpha
                // Sport,alpha1,15k" never appears.
                if (int.TryParse(parts[3].Trim(), out int price))
                {
                    availableVehicles.Add(new VehicleData(name,fullName,modelName,price,"Motorcycles"));
                }
            }
        }
    }
    /// <summary>
    /// Synchronously loads a model and creates a vehicle, returning null with a notification if the
    /// model is not a known vehicle or fails to load; when col is given, both primary and secondary
    /// custom colours get the same RGB.
    /// </summary>
    private Vehicle SpawnVehicle(string modelName, Vector3 pos, float heading, int[] col = null)
    {
        Model model = new Model(modelName);
        if (!model.IsInCdImage || !model.IsVehicle) { Notification.Show("~r~Invalid vehicle model: " + modelName, false); return null; }
        // Blocks for up to 2000 ms waiting for the model to stream in.
        model.Request(2000);
        if (!model.IsLoaded) { Notification.Show("~r~Failed to load model: " + modelName, false); return null; }
        Vehicle vehicle = World.CreateVehicle(model, pos, heading);
        // Releases the model request once the vehicle exists; the spawned vehicle keeps its own
        // model reference.
        model.MarkAsNoLongerNeeded();
        if (vehicle != null && col != null)
        {
            Function.Call(Hash.SET_VEHICLE_CUSTOM_PRIMARY_COLOUR, vehicle.Handle, col[0], col[1], col[2]);
            Function.Call(Hash.SET_VEHICLE_CUSTOM_SECONDARY_COLOUR, vehicle.Handle, col[0], col[1], col[2]);
        }
        return vehicle;
    }
    /// <summary>
    /// Called whenever the selection changes or the menu opens. It rolls a fresh plate and clears
    /// any typed plate, then either reuses the current preview bike when the model matches or
    /// deletes it and starts an asynchronous load finished in OnTick.
    /// </summary>
    private void CreateDealershipVehicle()
    {
      if (selectedVehicle == null) return;
      Model newModel = new Model(selectedVehicle.ModelName);
      currentPlate = RandomPlate();
      plateInput = "";
      isPlateEditing = false;
      // Same model as the bike already on display, so the bike is only recoloured and given the
      // new plate instead of being respawned.
      if (dealershipVehicle != null && dealershipVehicle.Model.Hash == newModel.Hash)
      {
        UpdateColor();
        UpdatePlate();
        return;
      }
      if (dealershipVehicle != null)
      {
        dealershipVehicle.Delete(); dealershipVehicle = null;
      }
      // Request without a timeout does not wait; OnTick polls IsLoaded each frame and spawns the
      // bike once it is ready.
      previewModel = newModel; previewModel.Request();
      isVehicleLoading = true;
    }
    /// <summary>
    /// Places the camera on a sphere around vehLocation. With yaw 38 and pitch -2 degrees the
    /// direction is about (0.615, 0.788, -0.035), so at distance 3.5 the camera sits about 2.15 and
    /// 2.76 units back on X and Y and 0.12 higher, aimed at the bike.
    /// </summary>
    private void UpdateCamera()
    {
        if (cam_dealership == null) return;
        Vector3 center = vehLocation;
        float yaw = mercRotation.Z * (float)Math.PI / 180f;
        float pitch = mercRotation.X * (float)Math.PI / 180f;
        Vector3 dir = new Vector3((float)(Math.Sin(yaw) * Math.Cos(pitch)), (float)(Math.Cos(yaw) * Math.Cos(pitch)), (float)Math.Sin(pitch));
        cam_dealership.Position = center - dir * cameraDist;
        cam_dealership.PointAt(center);
    }
    /// <summary>
    /// Saves the player's spot, closes the menu, removes the preview camera and bike, then spawns
    /// the selected model in the chosen colour at a fixed point and warps the player in for a
    /// 60-second drive.
    /// </summary>
    private void StartTestDrive()
    {
        if (selectedVehicle == null || isTestDriving) return;
        returnPosition = Game.Player.Character.Position;
        returnHeading = Game.Player.Character.Heading;
        isTestDriving = true;
        isMenuOpen = false;
        testDriveTimer = 60;
        // The first countdown tick happens one second of game time from now.
        testDriveTimerNext = Game.GameTime + 1000;
        ExitCamera();
        Vector3 spawnPos = new Vector3(261.7173f,-1155.746f,28.843f);
        float heading = 88.6347f;
        // Test vehicles get the fixed plate "FREEDRIVE" rather than the preview plate.
        testDriveVehicle = SpawnVehicle(selectedVehicle.ModelName, spawnPos, heading, selectedRgbColor);
        if (testDriveVehicle != null)
        {
            Function.Call(Hash.SET_VEHICLE_NUMBER_PLATE_TEXT, testDriveVehicle.Handle, "FREEDRIVE");
            Function.Call(Hash.SET_VEHICLE_DIRT_LEVEL, testDriveVehicle.Handle, 0f);
            testDriveVehicle.LockStatus = VehicleLockStatus.Unlocked;
            Game.Player.Character.Task.WarpIntoVehicle(testDriveVehicle, VehicleSeat.Driver);
        }
        else
        {
            Notification.Show("~r~Test Drive: Could not create vehicle.", false);
            // isTestDriving is already true here, so EndTestDrive runs fully and returns the
            // player to the saved position.
            EndTestDrive();
        }
    }
    /// <summary>
    /// Deletes the test vehicle, teleports the player back to the saved spot and heading, and
    /// clears the test-drive state; it does nothing if no test drive is active.
    /// </summary>
    private void EndTestDrive()
    {
        if (!isTestDriving) return;
        if (testDriveVehicle != null) { testDriveVehicle.Delete(); testDriveVehicle = null; }
        Game.Player.Character.Position = returnPosition;
        Game.Player.Character.Heading = returnHeading;
        isTestDriving = false;
        testDriveTimer = 0;
        Notification.Show("~g~Test Drive Ended", false);
    }
    /// <summary>
    /// Writes the effective plate (typed text if editing, otherwise the random one) to the preview
    /// bike, skipping the native call when it matches the cached customPlate so per-frame calls
    /// stay cheap.
    /// </summary>
    private void UpdatePlate()
    {
        if (dealershipVehicle == null) return;
        string plateToUse = isPlateEditing && !string.IsNullOrEmpty(plateInput) ? plateInput : currentPlate;
        if (plateToUse == customPlate) return;
        Function.Call(Hash.SET_VEHICLE_NUMBER_PLATE_TEXT, dealershipVehicle.Handle, plateToUse);
        customPlate = plateToUse;
    }
    /// <summary>
    /// Per-frame driver. It draws the vendor marker, handles the open/close toggle, runs the
    /// test-drive countdown when active, and otherwise processes browsing input, finishes any
    /// pending preview spawn and fade, and redraws the UI.
    /// </summary>
    private void OnTick(object sender, EventArgs e)
    {
        Vector3 vendor = new Vector3(286.7419f,-1148.273f,29.292f);
        World.DrawMarker(MarkerType.MotorcycleSymbol, vendor, Vector3.Zero, Vector3.Zero, new Vector3(0.78f, 0.78f, 0.78f), Color.FromArgb(180, 255, 0, 0));
        Vector3 playerPos = Game.Player.Character.Position;
        // The menu toggle and help text only work within 1.5 units of the vendor point.
        if (playerPos.DistanceTo(vendor) <= 1.5f)
        {
            Screen.ShowHelpTextThisFrame("Press ~INPUT_CONTEXT~ to browse bikes");
            // Toggling is ignored during a test drive, so the menu cannot be opened while driving.
            if (Game.IsControlJustPressed(GTA.Control.Context) && !isTestDriving)
            {
                isMenuOpen = !isMenuOpen;
                IsMenuOpen = isMenuOpen;
                if (isMenuOpen)
                {
                    // On first open the first catalogue entry is selected, and an empty catalogue
                    // leaves selectedVehicle null, so CreateDealershipVehicle returns at once.
                    if (selectedVehicle == null && availableVehicles.Count > 0)
                    {
                        selectedVehicle = availableVehicles[0];
                    }
                    CreateDealershipVehicle();
                    if (!isCameraActive)
                    {
                        // The camera is created at a placeholder position and then moved at once
                        // by UpdateCamera to orbit the preview bike at the minimum distance.
                        if (cam_dealership == null)
                            cam_dealership = World.CreateCamera(new Vector3(305, -1170, 32), mercRotation, 55f);
                        World.RenderingCamera = cam_dealership;
                        cameraDist = 3.5f;
                        UpdateCamera();
                        isCameraActive = true;
                    }
                }
                else ExitCamera();
            }
        }
        // Keeps the public static flag in step even on frames where the toggle was not pressed,
        // for example after a purchase closed the menu.
        IsMenuOpen = isMenuOpen;
        // When neither browsing nor test driving, ExitCamera runs every frame; it deletes any
        // preview bike and resets displayIndex, so nothing from the menu persists.
        if (!isMenuOpen && !isTestDriving) { ExitCamera(); return; }
        if (isTestDriving)
        {
            // Counts down one second per 1000 ms of game time and ends the drive when the counter
            // reaches zero.
            if (Game.GameTime > testDriveTimerNext)
            {
                testDriveTimerNext = Game.GameTime + 1000;
                testDriveTimer--;
                if (testDriveTimer <= 0) EndTestDrive();
            }
            Screen.ShowHelpTextThisFrame(string.Format("~y~Test Driving ~w~the ~b~{0}~w~! Time remaining: ~r~{1}s", selectedVehicle.Name, testDriveTimer));
            return;
        }
        // All game controls are disabled while browsing, then the cursor, click, scroll and arrow
        // controls read below are enabled again.
        Function.Call(Hash.DISABLE_ALL_CONTROL_ACTIONS, 0);
        Function.Call(Hash.ENABLE_CONTROL_ACTION, 0, (int)GTA.Control.CursorX, true);
        Function.Call(Hash.ENABLE_CONTROL_ACTION, 0, (int)GTA.Control.CursorY, true);
        Function.Call(Hash.ENABLE_CONTROL_ACTION, 0, (int)GTA.Control.Attack, true);
        Function.Call(Hash.ENABLE_CONTROL_ACTION, 0, (int)GTA.Control.PhoneLeft, true);
        Function.Call(Hash.ENABLE_CONTROL_ACTION, 0, (int)GTA.Control.PhoneRight, true);
        Function.Call(Hash.ENABLE_CONTROL_ACTION, 0, (int)GTA.Control.CursorScrollUp, true);
        Function.Call(Hash.ENABLE_CONTROL_ACTION, 0, (int)GTA.Control.CursorScrollDown, true);
        // Shows the mouse cursor this frame, because the disable call above would otherwise leave
        // no pointer on screen.
        Function.Call(Hash.SET_MOUSE_CURSOR_THIS_FRAME);
        // The texture dictionary is requested every frame, so drawing code can test
        // HAS_STREAMED_TEXTURE_DICT_LOADED and skip sprites until it is ready.
        Function.Call(Hash.REQUEST_STREAMED_TEXTURE_DICT, "DellMenu2", false);
        // Cursor coordinates are normalized to 0..1 across the screen, matching the coordinates
        // used by DRAW_RECT and DRAW_SPRITE below.
        float mouseX = Function.Call<float>(Hash.GET_CONTROL_NORMAL, 0, (int)GTA.Control.CursorX);
        float mouseY = Function.Call<float>(Hash.GET_CONTROL_NORMAL, 0, (int)GTA.Control.CursorY);
        // The plate box is hit-tested first, so a click on it never reaches the drag, carousel or
        // button handlers on the same frame.
        if (Game.IsControlJustPressed(GTA.Control.Attack))
        {
            float panelPosY = mercDropdownHeight + mercColorHeight + 0.010f;
            float inputBoxWidth = 0.14f, inputBoxHeight = 0.035f;
            // With the header values the box centre is at Y 0.138, giving a hit area of X
            // 0.43..0.57 and Y 0.1205..0.1555, the same rectangle DrawHeader draws.
            float tbY = panelPosY + 0.018f, tbXMin = 0.5f - inputBoxWidth / 2f, tbXMax = 0.5f + inputBoxWidth/2f, tbYMin = tbY - inputBoxHeight/2f, tbYMax = tbY+inputBoxHeight/2f;
            // Opens the game's text-entry prompt with the current effective plate filled in and an
            // 8-character limit; an empty or cancelled result leaves the plate unchanged.
            if (mouseX > tbXMin && mouseX < tbXMax && mouseY > tbYMin && mouseY < tbYMax) { string current = isPlateEditing && !string.IsNullOrEmpty(plateInput) ? plateInput : currentPlate; string input = Game.GetUserInput(GTA.WindowTitle.EnterMessage20, current, 8);
                if (!string.IsNullOrEmpty(input)) { input = input.ToUpper().Trim(); plateInput = input; isPlateEditing = true; UpdatePlate(); }
                return; // prevent rest of handling when plate editing
            }
        }
        // The bike-view area spans X 0.3..0.7 and Y 0.15..0.70; only clicks starting there begin a
        // rotation drag.
        float vw = 0.3f, vh = 0.15f, vwid = 0.4f, vht = 0.55f;
        bool inView = mouseX > vw && mouseX < vw + vwid && mouseY > vh && mouseY < vh + vht;
        if (Game.IsControlJustPressed(GTA.Control.Attack) && inView)
        {
            isDragging = true;
            lastMouseX = Function.Call<float>(Hash.GET_CONTROL_NORMAL, 0, (int)GTA.Control.CursorX);
        }
        if (Game.IsControlJustReleased(GTA.Control.Attack))
            isDragging = false;
        if (isDragging && dealershipVehicle != null)
        {
            float curX = Function.Call<float>(Hash.GET_CONTROL_NORMAL, 0, (int)GTA.Control.CursorX);
            float deltaX = curX - lastMouseX;
            // Subtracting the delta turns the bike opposite to the cursor's horizontal movement,
            // scaled by rotationSpeed degrees per screen width.
            dealershipVehicle.Heading -= deltaX * rotationSpeed;
            lastMouseX = curX;
        }
        if (Game.IsControlJustPressed(GTA.Control.CursorScrollUp) || Game.IsControlJustPressed(GTA.Control.CursorScrollDown))
        {
            // Scroll up moves the camera closer; from 3.5, two scroll-downs give 5.0, and the
            // clamp holds it within 3.5..8.0.
            float sdelta = Game.IsControlJustPressed(GTA.Control.CursorScrollUp)?-0.75f:0.75f;
            cameraDist = Math.Max(minCameraDist,Math.Min(maxCameraDist,cameraDist+sdelta));
            UpdateCamera();
        }
        if (availableVehicles.Count > 0)
        {
            // An index of -1 (selection not in the list) falls back to 0, and the arrows stop at
            // both ends instead of wrapping.
            int index = selectedVehicle != null ? availableVehicles.IndexOf(selectedVehicle) : 0;
            if (index == -1) index = 0;
            bool changed = false;
            if (Game.IsControlJustPressed(GTA.Control.PhoneLeft) && index > 0)
            {
                selectedVehicle = availableVehicles[index - 1];
                changed = true;
            }
            if (Game.IsControlJustPressed(GTA.Control.PhoneRight) && index < availableVehicles.Count - 1)
            {
                selectedVehicle = availableVehicles[index + 1];
                changed = true;
            }
            if (changed)
            {
                CreateDealershipVehicle();
                // Slides the seven-card window just far enough to keep the selection visible. With
                // 10 entries and displayIndex 0, moving to index 7 gives 7-7+1 = 1, and the clamp
                // to Count-7 = 3 keeps it at 1.
                int carouselSize = 7;
                int newIndex = availableVehicles.IndexOf(selectedVehicle);
                if (newIndex < displayIndex) displayIndex = newIndex;
                else if (newIndex >= displayIndex + carouselSize) displayIndex = newIndex - carouselSize + 1;
                // For lists shorter than seven, Count-7 is negative and Max brings displayIndex
                // back to 0.
                displayIndex = Math.Max(0, Math.Min(displayIndex, availableVehicles.Count - carouselSize));
            }
        }
        // Carousel cards are tested before the side panel; each handler returns on its first hit,
        // and the two regions do not overlap on screen.
        if (Game.IsControlJustPressed(GTA.Control.Attack))
        {
            HandleVehicleClick(mouseX, mouseY);
            HandleUIInteraction(mouseX, mouseY);
        }
        // Finishes the load started by CreateDealershipVehicle on the first frame the model is
        // ready, then configures the bike as an invulnerable, locked display piece.
        if (isVehicleLoading && previewModel != null && previewModel.IsLoaded)
        {
            dealershipVehicle = World.CreateVehicle(previewModel, vehLocation, vehLocationHeading);
            previewModel.MarkAsNoLongerNeeded();
            isVehicleLoading = false;
            previewModel = null;
            if (dealershipVehicle != null)
            {
                dealershipVehicle.IsInvincible = true;
                dealershipVehicle.LockStatus = VehicleLockStatus.Locked;
                dealershipVehicle.IsEngineRunning = false;
                dealershipVehicle.IsCollisionEnabled = true;
                UpdateColor();
                UpdatePlate();
                // The bike starts fully transparent and the block below raises opacity by 35 per
                // frame, reaching 255 on the eighth frame (245 then 280 clamped).
                dealershipVehicle.Opacity = 0;
                vehicleAlpha = 0;
                isVehicleFading = true;
                Function.Call(Hash.SET_VEHICLE_ON_GROUND_PROPERLY, dealershipVehicle.Handle);
            }
        }
        if (isVehicleFading && dealershipVehicle != null)
        {
            vehicleAlpha += 35;
            if (vehicleAlpha >= 255) { vehicleAlpha = 255; isVehicleFading = false; }
            dealershipVehicle.Opacity = vehicleAlpha;
        }
        // Re-applied every frame so distance changes and any camera drift are corrected
        // continuously.
        if (isMenuOpen && isCameraActive)
            UpdateCamera();
        // Draw order puts the header, side panel and carousel on screen each frame; native draw
        // calls only last one frame, so they must be repeated.
        DrawHeader();
        DrawUI();
        DrawVehicleRequirements();
        // Catches plate changes, such as after typed input, once the preview bike exists; the
        // cache in UpdatePlate avoids repeated native calls.
        if (dealershipVehicle != null)
            UpdatePlate();
    }
    /// <summary>
    /// Deletes the preview bike, restores gameplay rendering and destroys the scripted camera if
    /// active, and resets the carousel window; it is safe to call repeatedly because each step
    /// checks its state first.
    /// </summary>
    private void ExitCamera()
    {
        if (dealershipVehicle != null)
        {
            dealershipVehicle.Delete();
            dealershipVehicle = null;
        }
        if (isCameraActive)
        {
            World.RenderingCamera = null;
            if (cam_dealership != null)
            {
                cam_dealership.Delete();
                cam_dealership = null;
            }
            isCameraActive = false;
        }
        displayIndex = 0;
    }
    /// <summary>
    /// Applies selectedRgbColor as both primary and secondary custom colour on the preview bike; it
    /// does nothing before the bike has spawned.
    /// </summary>
    private void UpdateColor()
    {
        if (dealershipVehicle == null) return;
        Function.Call(Hash.SET_VEHICLE_CUSTOM_PRIMARY_COLOUR, dealershipVehicle.Handle, selectedRgbColor[0], selectedRgbColor[1], selectedRgbColor[2]);
        Function.Call(Hash.SET_VEHICLE_CUSTOM_SECONDARY_COLOUR, dealershipVehicle.Handle, selectedRgbColor[0], selectedRgbColor[1], selectedRgbColor[2]);
    }
    /// <summary>
    /// Hit-tests the seven visible carousel cards with the same geometry DrawVehicleRequirements
    /// uses, selecting the card under the cursor; slots past the end of the list are never hit.
    /// </summary>
    private void HandleVehicleClick(float mouseX, float mouseY)
    {
        var vehicles = availableVehicles;
        const int carouselSize = 7;
        int index = displayIndex;
        const float cardWidth = 0.105f;
        const float cardHeight = 0.17f;
        const float spacing = 0.012f;
        // Seven cards of 0.105 plus six gaps of 0.012 give 0.807, so the row starts at X 0.0965
        // and cards span Y 0.817..0.987.
        const float totalWidth = carouselSize * cardWidth + (carouselSize - 1) * spacing;
        float startX = 0.5f - totalWidth / 2f;
        float carouselY = mercPriceWidth + 0.022f;
        for (int i = 0; i < carouselSize; i++)
        {
            int vIndex = index + i;
            if (vIndex >= vehicles.Count) break;
            var vehData = vehicles[vIndex];
            float cardX = startX + i * (cardWidth + spacing);
            if (mouseX > cardX && mouseX < cardX + cardWidth &&
                mouseY > carouselY && mouseY < carouselY + cardHeight)
            {
                selectedVehicle = vehData;
                CreateDealershipVehicle();
                return;
            }
        }
    }
    /// <summary>
    /// Hit-tests the colour swatches and the two buttons by recomputing the side-panel layout
    /// DrawUI builds, including the 0.18 stat-bar block that only exists once the preview bike has
    /// spawned.
    /// </summary>
    private void HandleUIInteraction(float mouseX, float mouseY)
    {
        if (selectedVehicle == null) return;
        float spawnHeightOffset = dealershipVehicle != null ? 0.18f : 0f;
        // With the bike present this gives 0.46, the same Y DrawUI reaches after four 0.045 stat
        // bars, so swatch rows start at 0.50, 0.535 and 0.57.
        float colorY = mercNamePosY + 0.02f + 0.04f + 0.1f + spawnHeightOffset + 0.02f;
        float colorSize = 0.023f, colorSpacing = 0.006f;
        float totalColorWidth = 5 * colorSize + 4 * colorSpacing;
        float colorStartX = mercNamePosX + (mercNameWidth - totalColorWidth) / 2f;
        float colorY1 = colorY + 0.04f;
        float colorY2 = colorY1 + 0.035f;
        float colorY3 = colorY2 + 0.035f;
        // Swatch columns start at X 0.828 (0.81 plus half of 0.175 minus the 0.139 row width) and
        // step by 0.029; each row maps to palette indices 0..4, 5..9 and 10..14.
        for (int i = 0; i < 5; i++)
        {
            float cx = colorStartX + i * (colorSize + colorSpacing);
            if (mouseX > cx && mouseX < cx + colorSize && mouseY > colorY1 && mouseY < colorY1 + colorSize)
            {
                selectedRgbColor = mercRgbPalette[i];
                UpdateColor();
                return;
            }
        }
        for (int i = 0; i < 5; i++)
        {
            float cx = colorStartX + i * (colorSize + colorSpacing);
            if (mouseX > cx && mouseX < cx + colorSize && mouseY > colorY2 && mouseY < colorY2 + colorSize)
            {
                selectedRgbColor = mercRgbPalette[5 + i];
                UpdateColor();
                return;
            }
        }
        for (int i = 0; i < 5; i++)
        {
            float cx = colorStartX + i * (colorSize + colorSpacing);
            if (mouseX > cx && mouseX < cx + colorSize && mouseY > colorY3 && mouseY < colorY3 + colorSize)
            {
                selectedRgbColor = mercRgbPalette[10 + i];
                UpdateColor();
                return;
            }
        }
        // Buttons are 85 percent of the panel width, 0.14875, centred so the left edge is at about
        // 0.8231.
        float btnWidth = mercNameWidth * 0.85f;
        float btnHeight = 0.055f;
        float btnX = mercNamePosX + (mercNameWidth - btnWidth) / 2f;
        float testDriveY = mercNamePosY + 0.02f;
        testDriveY += 0.04f;
        testDriveY += 0.1f;
        if (dealershipVehicle != null)
            testDriveY += 0.18f;
        // With the bike present the test-drive button spans Y 0.63..0.685 and the buy button
        // starts 0.01 below it at 0.695.
        testDriveY += 0.19f;
        float buyButtonY = testDriveY + btnHeight + 0.01f;
        if (mouseX > btnX && mouseX < btnX + btnWidth && mouseY > testDriveY && mouseY < testDriveY + btnHeight)
        {
            StartTestDrive();
        }
        else if (mouseX > btnX && mouseX < btnX + btnWidth && mouseY > buyButtonY && mouseY < buyButtonY + btnHeight)
        {
            // Purchasing deducts the price first, then spawns the bike at a fixed lot position in
            // the chosen colour with the effective plate and warps the player in.
            if (Game.Player.Money >= selectedVehicle.Price)
            {
                Game.Player.Money -= selectedVehicle.Price;
                Vector3 spawnPos = new Vector3(380.0f, -1185.0f, 28.5f);
                float heading = 180.0f;
                Vehicle spawnedVeh = SpawnVehicle(selectedVehicle.ModelName, spawnPos, heading, selectedRgbColor);
                if (spawnedVeh != null)
                {
                    Function.Call(Hash.SET_VEHICLE_NUMBER_PLATE_TEXT, spawnedVeh.Handle, isPlateEditing && !string.IsNullOrEmpty(plateInput) ? plateInput : currentPlate);
                    Function.Call(Hash.SET_VEHICLE_DIRT_LEVEL, spawnedVeh.Handle, 0f);
                    Game.Player.Character.Task.WarpIntoVehicle(spawnedVeh, VehicleSeat.Driver);
                    // Yields frames for up to 1000 ms of game time until the warp has seated the
                    // player, because the warp task does not finish within this call.
                    int t = Game.GameTime + 1000;
                    while (Game.Player.Character.CurrentVehicle != spawnedVeh && Game.GameTime < t)
                    {
                        Script.Wait(0);
                    }
                    if (Game.Player.Character.CurrentVehicle == spawnedVeh)
                    {
                        // The save call runs only if the player actually ended up in the new bike
                        // within the wait.
                        VHud.VHud.AutoSaveVehicle(spawnedVeh);
                    }
                }
                Notification.Show("~g~Purchased: ~w~" + selectedVehicle.Name + "~g~ for $" + selectedVehicle.Price.ToString("N0"), false);
            }
            else
            {
                Notification.Show("~r~Not enough money!", false);
            }
            // The menu closes after either outcome, whether bought or refused for lack of money.
            isMenuOpen = false;
            ExitCamera();
        }
    }
    /// <summary>
    /// DRAW_RECT takes the rectangle's centre in normalized screen coordinates, so callers pass
    /// centre points rather than corners.
    /// </summary>
    private void DrawRect(float x, float y, float w, float h, Color color) { Function.Call(Hash.DRAW_RECT, x, y, w, h, color.R, color.G, color.B, color.A); }
    /// <summary>
    /// Draws centred single-line text at the given point; the STRING command with a player-name
    /// substring is the standard way to show arbitrary text.
    /// </summary>
    private void DrawText(string text, float x, float y, float scale, Color color)
    {
        Function.Call(Hash.SET_TEXT_FONT, 0);
        Function.Call(Hash.SET_TEXT_SCALE, scale, scale);
        Function.Call(Hash.SET_TEXT_COLOUR, color.R, color.G, color.B, color.A);
        Function.Call(Hash.SET_TEXT_CENTRE, true);
        Function.Call(Hash.BEGIN_TEXT_COMMAND_DISPLAY_TEXT, "STRING");
        Function.Call(Hash.ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME, text);
        Function.Call(Hash.END_TEXT_COMMAND_DISPLAY_TEXT, x, y);
    }
    /// <summary>
    /// Same as DrawText but left-justified, so x is the left edge of the text.
    /// </summary>
    private void DrawTextLeft(string text, float x, float y, float scale, Color color)
    {
        Function.Call(Hash.SET_TEXT_FONT, 0);
        Function.Call(Hash.SET_TEXT_SCALE, scale, scale);
        Function.Call(Hash.SET_TEXT_COLOUR, color.R, color.G, color.B, color.A);
        Function.Call(Hash.SET_TEXT_JUSTIFICATION, 1);
        Function.Call(Hash.SET_TEXT_CENTRE, false);
        Function.Call(Hash.BEGIN_TEXT_COMMAND_DISPLAY_TEXT, "STRING");
        Function.Call(Hash.ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME, text);
        Function.Call(Hash.END_TEXT_COMMAND_DISPLAY_TEXT, x, y);
    }
    /// <summary>
    /// Draws a labelled horizontal bar and advances posY by 0.045. barInfo holds bar centre X, bar
    /// width, label X and bar height, and val is a 0..100 fill percentage.
    /// </summary>
    private void DrawVerticalStatBar(string name, float val, ref float posY, ref float[] barInfo)
    {
        DrawTextLeft(name, barInfo[2], posY - 0.02f, 0.32f, Color.White);
        DrawRect(barInfo[0] , posY+0.01f, barInfo[1], barInfo[3], Color.FromArgb(160,70,70,70));
        // The fill's centre sits at left edge plus half the filled width, so it grows from the
        // left; at val 50 with width 0.1365 the fill is 0.06825 wide, centred about 0.8634.
        DrawRect(barInfo[0] - barInfo[1]/2f + (barInfo[1])*val / 100f/2, posY+0.01f, barInfo[1] * val / 100f, barInfo[3], Color.FromArgb(255,102,102));
        posY += 0.045f;
    }
    /// <summary>
    /// Draws the title strip and the plate label above a grey box; that box is the plate-edit click
    /// target OnTick tests.
    /// </summary>
    private void DrawHeader()
    {
        DrawRect(0.5f, mercColorHeight + mercDropdownHeight / 2f, 0.3f, mercDropdownHeight, Color.FromArgb(180, 10, 10, 10));
        DrawText("Bike Dealership", 0.5f, mercColorHeight + 0.012f, 0.85f, Color.FromArgb(255, 102, 102));
        float panelPosY = mercColorHeight + mercDropdownHeight + 0.010f;
        string plate = isPlateEditing && !string.IsNullOrEmpty(plateInput) ? plateInput : currentPlate;
        DrawText("PLATE: " + plate, 0.5f, panelPosY + 0.0035f, 0.35f, Color.White);
        float inputBoxWidth = 0.14f, inputBoxHeight = 0.035f;
        DrawRect(0.5f, panelPosY + 0.018f, inputBoxWidth, inputBoxHeight, Color.FromArgb(180, 60, 60, 60));
    }
    /// <summary>
    /// Draws the right-hand panel for the selected entry: title and price, four stat bars once the
    /// preview bike exists, three rows of colour swatches, and the test-drive and buy buttons
    /// below.
    /// </summary>
    private void DrawUI()
    {
        if (selectedVehicle == null) return;
        float panelPosY = mercNamePosY;
        float panelHeight = 0.68f;
        // The panel background sprite is skipped until its texture dictionary, requested in
        // DrawVehicleRequirements, has streamed in.
        if (Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, "DellMenu1"))
        {
            Function.Call(Hash.DRAW_SPRITE, "DellMenu1", "MenuBG",
                mercNamePosX + mercNameWidth / 2f,
                panelPosY + panelHeight / 2f,
                mercNameWidth,
                panelHeight,
                0f, 180, 255, 255, 255
            );
        }
        float currY = panelPosY + 0.02f;
        DrawText(selectedVehicle.FullName, mercNamePosX + mercNameWidth / 2f, currY+0.02f, 0.47f, Color.White);
        currY += 0.04f;
        DrawText("SELLER: " + selectedVehicle.Price.ToString("N0"), mercNamePosX + mercNameWidth / 2f, currY+0.02f, 0.5f, Color.FromArgb(255,102,102));
        currY += 0.1f;
        if (dealershipVehicle != null)
        {
            // Layout passed to DrawVerticalStatBar: bar centre X, bar width (78 percent of the
            // panel), label X and bar height.
            var BarLayout = new[]
            {
                mercNamePosX + mercNameWidth / 2f,
                mercNameWidth * 0.78f,
                mercNamePosX + 0.018f,
                0.016f
            };
            // Each capped score out of 200 becomes a 0..100 percentage; an acceleration score of
            // 132 draws a 66 percent bar.
            float topSpeed = VehicleStats.GetVehTopSpeed(dealershipVehicle) / 200f * 100f;
            float acceleration = VehicleStats.GetVehAcceleration(dealershipVehicle) / 200f * 100f;
            float braking = VehicleStats.GetVehBraking(dealershipVehicle) / 200f * 100f;
            float traction = VehicleStats.GetVehTraction(dealershipVehicle) / 200f * 100f;
            // Text justification is switched to left around the bars and restored to centred
            // afterwards for the rest of the panel.
            Function.Call(Hash.SET_TEXT_JUSTIFICATION, 1);
            Function.Call(Hash.SET_TEXT_CENTRE, false);
            DrawVerticalStatBar("TOP SPEED", topSpeed,  ref currY,ref BarLayout);
            DrawVerticalStatBar("ACCELERATION", acceleration,  ref currY,ref BarLayout);
            DrawVerticalStatBar("BRAKING", braking,  ref currY,ref BarLayout);
            DrawVerticalStatBar("TRACTION", traction,  ref currY,ref BarLayout);
            Function.Call(Hash.SET_TEXT_JUSTIFICATION, 0);
            Function.Call(Hash.SET_TEXT_CENTRE, true);
        }
        // Without the preview bike, currY skips the 0.18 stat block, so the swatches and buttons
        // sit higher; HandleUIInteraction applies the same offset.
        float backgroundY = currY + 0.02f;
        DrawText("COLOR SELECTION", mercNamePosX + mercNameWidth / 2f, backgroundY, 0.38f, Color.White);
        float colorSize = 0.023f, colorSpacing = 0.006f;
        float totalColorWidth = 5 * colorSize + 4 * colorSpacing;
        float colorStartX = mercNamePosX + (mercNameWidth - totalColorWidth) / 2f;
        float colorY1 = backgroundY + 0.04f, colorY2 = colorY1 + 0.035f, colorY3 = colorY2 + 0.035f;
        for (int i = 0; i < 5; i++)
        {
            float cx = colorStartX + i * (colorSize + colorSpacing);
            DrawRect(cx + colorSize / 2, colorY1 + colorSize / 2, colorSize, colorSize, mercColorPalette[i]);
        }
        for (int i = 0; i < 5; i++)
        {
            float cx = colorStartX + i * (colorSize + colorSpacing);
            DrawRect(cx + colorSize / 2, colorY2 + colorSize / 2, colorSize, colorSize, mercColorPalette[5 + i]);
        }
        for (int i = 0; i < 5; i++)
        {
            float cx = colorStartX + i * (colorSize + colorSpacing);
            DrawRect(cx + colorSize / 2, colorY3 + colorSize / 2, colorSize, colorSize, mercColorPalette[10 + i]);
        }
        // Buttons start 0.035 below the last swatch row; the second button is placed one height
        // plus 0.015 lower.
        currY = colorY3 + colorSize + 0.035f;
        float btnWidth = mercNameWidth * 0.85f;
        float btnHeight = 0.055f;
        // btnX here is the button centre, because DrawRect and DrawText take centre coordinates.
        float btnX = mercNamePosX + mercNameWidth / 2f;
        DrawRect(btnX, currY+btnHeight/2, btnWidth, btnHeight, Color.FromArgb(220,255,102,102));
        DrawText("TEST DRIVE", btnX, currY+0.013f, 0.39f, Color.White);
        currY += btnHeight + 0.015f;
        DrawRect(btnX, currY + btnHeight / 2, btnWidth, btnHeight, Color.FromArgb(255,102,102));
        DrawText("BUY", btnX, currY + 0.013f, 0.39f, Color.Black);
    }
    /// <summary>
    /// Draws the bottom carousel of up to seven cards from displayIndex, using the geometry
    /// HandleVehicleClick hit-tests, plus scroll arrows when the catalogue has more than seven
    /// entries.
    /// </summary>
    private void DrawVehicleRequirements()
    {
        var vehicles = availableVehicles;
        int index = displayIndex;
        int carouselSize = 7;
        float cardWidth = 0.105f;
        float cardHeight = 0.17f;
        float spacing = 0.012f;
        float totalWidth = carouselSize * cardWidth + (carouselSize - 1) * spacing;
        float startX = 0.5f - totalWidth / 2f;
        float carouselY = mercPriceWidth + 0.022f;
        // The panel and card background dictionary is requested here each frame; DrawUI relies on
        // this request before drawing its background.
        Function.Call(Hash.REQUEST_STREAMED_TEXTURE_DICT, "DellMenu1", false);
        for (int i = 0; i < carouselSize; i++)
        {
            int vIndex = index + i;
            if (vIndex >= vehicles.Count) break;
            var vInfo = vehicles[vIndex];
            float cardX = startX + i * (cardWidth + spacing) + cardWidth / 2;
            // The selected entry is matched by reference and gets a different background sprite
            // from the other cards.
            string typeSprite = ReferenceEquals(vInfo, selectedVehicle) ? "DellMenu8" : "DellMenu2";
            if (Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, "DellMenu1"))
            {
                Function.Call(Hash.DRAW_SPRITE, "DellMenu1", typeSprite, cardX, carouselY + cardHeight / 2, cardWidth, cardHeight, 0f, 180, 255, 255, 255);
            }
            // The bike picture's sprite name is Name lowercased with spaces removed, so "Alpha
            // Sport" looks up "alphasport".
            string modelLabel = vInfo.Name.ToLower().Replace(" ", "");
            if (Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, "DellMenu2"))
            {
                Function.Call(Hash.DRAW_SPRITE, "DellMenu2", modelLabel, cardX, carouselY + cardHeight * 0.38f,
                    cardWidth * 0.82f, cardHeight * 0.52f, 0f, 255, 255, 255, 255);
            }
            // A dark strip across the bottom of each card, 0.026 above its lower edge, holds the
            // FullName caption.
            float plateY = carouselY + cardHeight - 0.026f;
            float plateHeight = 0.028f;
            float plateWidth = cardWidth * 0.95f;
            DrawRect(cardX, plateY + plateHeight / 2f - 0.001f, plateWidth, plateHeight, Color.FromArgb(220, 0, 0, 0));
            DrawRect(cardX, plateY - 0.003f, plateWidth, 0.003f, Color.FromArgb(255, 10, 10, 10));
            DrawText(vInfo.FullName, cardX, plateY + 0.002f, 0.24f, Color.White);
        }
        // Arrows only appear when the catalogue overflows the seven slots; each falls back to a
        // text chevron while its texture is not loaded.
        if (vehicles.Count > carouselSize)
        {
            float arrowY = carouselY + cardHeight / 2 - 0.008f;
            float arrowSize = 0.035f;
            if (displayIndex > 0)
            {
                float leftArrowX = startX - 0.025f;
                Function.Call(Hash.REQUEST_STREAMED_TEXTURE_DICT, "DellMenu2", false);
                if (Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, "DellMenu2"))
                {
                    Function.Call(Hash.DRAW_SPRITE, "DellMenu2", "leftarrow", leftArrowX, arrowY, arrowSize, arrowSize, 0f, 255, 255, 255, 255);
                }
                else
                DrawText("<", leftArrowX, arrowY - 0.015f, 0.55f, Color.White);
            }
            // The right arrow shows while entries remain past the window; with 10 entries and
            // displayIndex 3 the window ends exactly at the list end and the arrow hides.
            if (index + carouselSize < vehicles.Count)
            {
                float rightArrowX = startX + carouselSize * (cardWidth + spacing) + 0.025f;
                Function.Call(Hash.REQUEST_STREAMED_TEXTURE_DICT, "DellMenu2", false);
                if (Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, "DellMenu2"))
                {
                    Function.Call(Hash.DRAW_SPRITE, "DellMenu2", "rightarrow", rightArrowX, arrowY, arrowSize, arrowSize, 0f, 255, 255, 255, 255);
                }
                else
                DrawText(">", rightArrowX, arrowY - 0.015f, 0.55f, Color.White);
            }
        }
    }
    }
