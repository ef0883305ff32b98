/*
 * Runs a showroom menu from the game's tick event. It draws a marker and a map blip at a fixed
 * spot. When the player stands there and presses the context control, it switches rendering to a
 * scripted camera aimed at a preview vehicle and draws a mouse-driven header, info panel and
 * bottom carousel. The vehicle list is read once from an INI file at construction. OnTick reads
 * input, creates the preview once its model has loaded, fades it in, then draws. The click
 * handlers repeat the draw methods' layout numbers, so the two must change together. Test drive
 * and purchase both close the menu through CloseMenu, and a test drive is timed in OnTick until
 * EndTestDrive runs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using GTA;
using GTA.Math;
using GTA.Native;
using GTA.UI;
using VHud;

public class LuxuryDealershipMenu : Script
{
    /// <summary>
    /// Set only when the player enters a non-empty plate; SelectVehicle clears it. Together with
    /// customPlate it decides which plate string is drawn and applied.
    /// </summary>
    private bool plateCustomized = false;

    /// <summary>
    /// Static backing store for IsMenuOpen, so other scripts can read the menu state without an
    /// instance of this class.
    /// </summary>
    private static bool menuOpenFlag;

    /// <summary>
    /// Instance flag flipped by the context control; each place that writes it also writes
    /// IsMenuOpen to the same value.
    /// </summary>
    private bool menuOpen = false;

    /// <summary>
    /// Null until the menu first opens, then kept across openings. Compared by reference in IndexOf
    /// and in the carousel highlight.
    /// </summary>
    private VehicleData selectedVehicle;

    /// <summary>
    /// Created by OnTick once pendingModel has loaded; deleted by SelectVehicle when the model
    /// changes and by CloseMenu.
    /// </summary>
    private Vehicle previewVehicle;

    /// <summary>
    /// fadingIn and fadeAlpha drive the opacity ramp OnTick applies to a newly created preview
    /// vehicle.
    /// </summary>
    private bool fadingIn;

    private int fadeAlpha;

    /// <summary>
    /// isRotating and lastCursorX track a mouse drag that turns the preview; the drag starts inside
    /// the rotate area and ends when Attack is released.
    /// </summary>
    private bool isRotating;

    private float lastCursorX;

    /// <summary>
    /// Set by SelectVehicle after it requests a model; OnTick polls it each tick, so the game never
    /// blocks while the model loads.
    /// </summary>
    private bool previewModelPending;

    /// <summary>
    /// Index of the first of the seven visible carousel cards; kept so the selected card stays in
    /// view, and reset to 0 by CloseMenu.
    /// </summary>
    private int scrollOffset;

    private Camera previewCamera;

    private bool cameraActive;

    private Vehicle testDriveVehicle;

    private bool isTestDriving;

    /// <summary>
    /// Game time in milliseconds after which the test drive loses one more second.
    /// </summary>
    private int nextCountdownTime;

    /// <summary>
    /// Player position and heading saved by StartTestDrive and restored by EndTestDrive.
    /// </summary>
    private Vector3 returnPosition;

    private float returnHeading;

    public static bool IsMenuOpen
    {
        get
        {
            return menuOpenFlag;
        }
        private set
        {
            menuOpenFlag = value;
        }
    }

    /// <summary>
    /// Last plate string sent to the preview. ApplyPlate runs every tick and skips the native call
    /// while the wanted plate equals this value.
    /// </summary>
    private string appliedPlate = "";

    private string customPlate = "";

    private string randomPlate = "";

    /// <summary>
    /// File order is both carousel order and arrow-key order.
    /// </summary>
    private List<VehicleData> vehicles = new List<VehicleData>();

    /// <summary>
    /// Degrees of heading per unit of cursor X movement: a drag of 0.1 turns the preview 12
    /// degrees.
    /// </summary>
    private float rotationSpeed = 120f;

    private Model pendingModel = (Model)null;

    /// <summary>
    /// Layout values are screen fractions shared by the draw methods and the click tests;
    /// HandleInfoPanelClick and the plate-box test in OnTick rebuild positions from them.
    /// </summary>
    private float infoPanelX = 0.81f;

    private float infoPanelY = 0.1f;

    private float infoPanelWidth = 0.175f;

    private float carouselY = 0.795f;

    private float carouselHeight = 0.175f;

    private float headerY = 0.025f;

    private float headerHeight = 0.085f;

    /// <summary>
    /// Parallel to swatchRgb: the same index is the same colour in both. The 15 entries are drawn
    /// as three rows of five, so entry = row * 5 + column.
    /// </summary>
    private List<Color> swatchColors = new List<Color>
    {
        Color.FromArgb(0, 255, 255),
        Color.White,
        Color.Black,
        Color.Red,
        Color.Blue,
        Color.FromArgb(138, 43, 226),
        Color.Yellow,
        Color.FromArgb(0, 255, 0),
        Color.FromArgb(255, 165, 0),
        Color.FromArgb(255, 105, 180),
        Color.FromArgb(255, 69, 0),
        Color.FromArgb(0, 128, 128),
        Color.FromArgb(148, 0, 211),
        Color.FromArgb(34, 139, 34),
        Color.FromArgb(192, 192, 192)
    };

    private List<int[]> swatchRgb = new List<int[]>
    {
        new int[] { 0, 255, 255 },
        new int[] { 255, 255, 255 },
        new int[] { 0, 0, 0 },
        new int[] { 255, 0, 0 },
        new int[] { 0, 0, 255 },
        new int[] { 138, 43, 226 },
        new int[] { 255, 255, 0 },
        new int[] { 0, 255, 0 },
        new int[] { 255, 165, 0 },
        new int[] { 255, 105, 180 },
        new int[] { 255, 69, 0 },
        new int[] { 0, 128, 128 },
        new int[] { 148, 0, 211 },
        new int[] { 34, 139, 34 },
        new int[] { 192, 192, 192 }
    };

    /// <summary>
    /// Starts as the first swatch; a swatch click replaces it with that swatch's array itself.
    /// </summary>
    private int[] selectedRgb = new int[] { 0, 255, 255 };

    /// <summary>
    /// Spot and heading where the preview is created; UpdateCamera orbits and aims at this point.
    /// </summary>
    private Vector3 previewPosition = new Vector3(-805.2573f, -234.426f, 36.6743f);

    private float previewHeading = 29.3054f;

    private Vector3 testDrivePosition = new Vector3(-763.6646f, -241.9613f, 36.8454f);

    private float spawnHeading = 205.5345f;

    /// <summary>
    /// Trigger point for the menu: the player must be within 1.5 units of it.
    /// </summary>
    private Vector3 markerPosition = new Vector3(-803.1766f, -224.0081f, 37.2248f);

    private Vector3 deliveryPosition = new Vector3(-763.6646f, -241.9613f, 36.8454f);

    /// <summary>
    /// X is pitch and Z is yaw in degrees; UpdateCamera reads only these two.
    /// </summary>
    private Vector3 cameraRotation = new Vector3(-12f, 0f, 140f);

    /// <summary>
    /// Mouse-wheel zoom is clamped to the 5 to 10 range, and each opening resets the distance to
    /// 6.5.
    /// </summary>
    private float cameraDistance = 6.5f;

    private readonly float minCameraDistance = 5f;

    private readonly float maxCameraDistance = 10f;

    private int testDriveSecondsLeft = 60;

    /// <summary>
    /// Hooks OnTick, fills the vehicle list and places the map blip at the marker once, when the
    /// script is constructed.
    /// </summary>
    public LuxuryDealershipMenu()
    {
        base.Tick += OnTick;
        LoadVehicles();
        GTA.Blip blip = GTA.World.CreateBlip(markerPosition);
        blip.Sprite = (GTA.BlipSprite)315;
        blip.Color = (GTA.BlipColor)51;
        blip.IsShortRange = true;
        blip.Scale = 0.7f;
        blip.Name = "Sanchez Computer";
    }

    /// <summary>
    /// Builds three capital letters (char codes 65 to 90, because the upper bound of Next is
    /// exclusive), a dash and three digits, giving a 7-character plate such as "QKD-407".
    /// </summary>
    private string GenerateRandomPlate()
    {
        Random random = new Random();
        string letters = "";
        string digits = "";
        for (int i = 0; i < 3; i++)
        {
            letters += ((char)random.Next(65, 91)).ToString();
        }
        for (int j = 0; j < 3; j++)
        {
            digits += random.Next(0, 10).ToString();
        }
        return letters + "-" + digits;
    }

    /// <summary>
    /// Skips blank lines and lines starting with ';' or '#'. Each remaining line needs at least
    /// four comma fields: short name, full name, model name and an integer price, with extra fields
    /// ignored. A line whose price does not parse is dropped. Empty fields are removed before
    /// indexing, so ",," shifts the later fields left. If the file is missing, the list stays empty
    /// and the menu opens with no selection.
    /// </summary>
    private void LoadVehicles()
    {
        vehicles.Clear();
        string path = "scripts\\GTAV-V_HUD_v1.4.9_by_Selrevio_FINAL\\Luxury_Dealership_By_Ralsavex_LD.ini";
        if (!File.Exists(path))
        {
            Notification.Show("Dealership INI not found!", false);
            return;
        }
        string[] lines = File.ReadAllLines(path);
        foreach (string line in lines)
        {
            if (!string.IsNullOrWhiteSpace(line) && !line.StartsWith(";")
             && !line.StartsWith("#"))
            {
                string[] parts = line.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length >= 4)
                {
                    string name = parts[0].Trim();
                    string fullName = parts[1].Trim();
                    string model = parts[2].Trim();
                    if (int.TryParse(parts[3].Trim(), out int value))
                    {
                        vehicles.Add(new VehicleData(name, fullName, model, value, "Luxury"));
                    }
                }
            }
        }
    }

    /// <summary>
    /// Returns null, after a notification, when the name is not a known vehicle model or does not
    /// load within the 2000 ms request. The model is released once the vehicle exists. When rgb is
    /// given it must hold at least three entries; they go to two native calls together with the
    /// vehicle handle.
    /// </summary>
    private Vehicle SpawnVehicle(string modelName, Vector3 position, float heading, int[] rgb = null)
    {
        Model model = new Model(modelName);
        if (!model.IsInCdImage || !model.IsVehicle)
        {
            GTA.UI.Notification.Show("Invalid vehicle model: " + modelName, false);
            return null;
        }
        model.Request(2000);
        if (!model.IsLoaded)
        {
            GTA.UI.Notification.Show("Failed to load vehicle model: " + modelName, false);
            return null;
        }
        Vehicle vehicle = GTA.World.CreateVehicle(model, position, heading);
        model.MarkAsNoLongerNeeded();
        if (vehicle != null && rgb != null)
        {
            GTA.Native.Function.Call((GTA.Native.Hash)8160934221331913706L, (GTA.Native.InputArgument)vehicle.Handle, (GTA.Native.InputArgument)rgb[0], (GTA.Native.InputArgument)rgb[1], (GTA.Native.InputArgument)rgb[2]);
            GTA.Native.Function.Call((GTA.Native.Hash)3949330575929153364L, (GTA.Native.InputArgument)vehicle.Handle, (GTA.Native.InputArgument)rgb[0], (GTA.Native.InputArgument)rgb[1], (GTA.Native.InputArgument)rgb[2]);
        }
        return vehicle;
    }

    /// <summary>
    /// A new random plate is made and any custom plate is dropped on every call, even when the same
    /// vehicle is chosen again. If the preview already shows this model, only colour and plate are
    /// reapplied. Otherwise the old preview is deleted and the model is only requested here; OnTick
    /// creates the vehicle once the model reports loaded.
    /// </summary>
    private void SelectVehicle()
    {
        if (selectedVehicle == null)
        {
            return;
        }
        Model model = new Model(selectedVehicle.ModelName);
        randomPlate = GenerateRandomPlate();
        customPlate = "";
        plateCustomized = false;
        if (previewVehicle != null)
        {
            if (previewVehicle.Model.Hash == model.Hash)
            {
                ApplyPreviewColor();
                ApplyPlate();
                return;
            }
        }
        if (previewVehicle != null)
        {
            previewVehicle.Delete();
            previewVehicle = null;
        }
        pendingModel = model;
        pendingModel.Request();
        previewModelPending = true;
    }

    /// <summary>
    /// Turns yaw and pitch into radians and builds a unit direction (sin yaw·cos pitch, cos yaw·cos
    /// pitch, sin pitch). The camera goes cameraDistance back along it and is aimed at
    /// previewPosition. Example with yaw 140, pitch -12 and distance 6.5: direction is about
    /// (0.629, -0.749, -0.208), so the camera sits at target + (-4.09, 4.87, 1.35), about 1.35
    /// above the car.
    /// </summary>
    private void UpdateCamera()
    {
        if (previewCamera == null)
        {
            return;
        }
        GTA.Math.Vector3 target = previewPosition;
        float yaw = cameraRotation.Z * (float)Math.PI / 180f;
        float pitch = cameraRotation.X * (float)Math.PI / 180f;
        GTA.Math.Vector3 direction = new GTA.Math.Vector3((float)(Math.Sin(yaw) * Math.Cos(pitch)), (float)(Math.Cos(yaw) * Math.Cos(pitch)), (float)Math.Sin(pitch));
        previewCamera.Position = target - direction * cameraDistance;
        previewCamera.PointAt(target);
    }

    private void OnTick(object sender, EventArgs e)
    {
        // The marker is drawn every tick, whether or not the menu is open.
        GTA.World.DrawMarker((GTA.MarkerType)36, markerPosition, GTA.Math.Vector3.Zero,
            GTA.Math.Vector3.Zero, new GTA.Math.Vector3(0.75f, 0.75f, 0.75f),
            Color.FromArgb(180, 255, 0, 0), false, false, false,
            null, null, false);
        GTA.Math.Vector3 position = Game.Player.Character.Position;
        if (position.DistanceTo(markerPosition) <= 1.5f)
        {
            GTA.UI.Screen.ShowHelpTextThisFrame("Press ~INPUT_CONTEXT~ to open the luxury vehicle dealership.");
            // The toggle is ignored during a test drive, so the menu cannot open over a test
            // drive.
            if (GTA.Game.IsControlJustPressed(GTA.Control.Context) && !isTestDriving)
            {
                menuOpen = !menuOpen;
                IsMenuOpen = menuOpen;
                if (menuOpen)
                {
                    // Only the first time is selectedVehicle null. Later openings keep the last
                    // choice, and SelectVehicle spawns its preview again, since CloseMenu deleted it.
                    if (selectedVehicle == null && vehicles.Count > 0)
                    {
                        selectedVehicle = vehicles[0];
                    }
                    SelectVehicle();
                    // CloseMenu deletes the camera, so an opening normally creates a new one here.
                    // The zoom resets so it does not carry over from the last visit.
                    if (!cameraActive)
                    {
                        if (previewCamera == null)
                        {
                            previewCamera = GTA.World.CreateCamera(previewPosition, cameraRotation, 60f);
                        }
                        GTA.World.RenderingCamera = previewCamera;
                        cameraDistance = 6.5f;
                        UpdateCamera();
                        cameraActive = true;
                    }
                }
                else
                {
                    CloseMenu();
                }
            }
        }
        // With the menu closed and no test drive, CloseMenu runs every tick. Each step in it
        // checks a null or flag first, so repeat calls only reset scrollOffset.
        if (!menuOpen && !isTestDriving)
        {
            CloseMenu();
            return;
        }
        // Each time game time passes the deadline, one second is taken off and the next deadline
        // is set 1000 ms ahead. At zero EndTestDrive runs, and the next tick reaches the
        // closed-menu branch. The early return keeps menu input and drawing off during the drive.
        if (isTestDriving)
        {
            if (GTA.Game.GameTime > nextCountdownTime)
            {
                nextCountdownTime = GTA.Game.GameTime + 1000;
                testDriveSecondsLeft--;
                if (testDriveSecondsLeft <= 0)
                {
                    EndTestDrive();
                }
            }
            GTA.UI.Screen.ShowHelpTextThisFrame(string.Format("Test Driving ~y~{0}~s~... ({1}s remaining)", selectedVehicle.Name, testDriveSecondsLeft));
            return;
        }
        // These native calls run every tick while the menu is open, before any input is read. They
        // pass control ids 239 to 242 and the Attack, PhoneLeft and PhoneRight controls this
        // method reads below, and the "commonmenu" name DrawCarousel checks later.
        Function.Call((GTA.Native.Hash)6866697718202259867L, (GTA.Native.InputArgument)0);
        Function.Call((GTA.Native.Hash)3824154378443735381L, (GTA.Native.InputArgument)0, (GTA.Native.InputArgument)239, (GTA.Native.InputArgument)true);
        Function.Call((GTA.Native.Hash)3824154378443735381L, (GTA.Native.InputArgument)0, (GTA.Native.InputArgument)240, (GTA.Native.InputArgument)true);
        Function.Call((GTA.Native.Hash)3824154378443735381L, (GTA.Native.InputArgument)0, (GTA.Native.InputArgument)(int)GTA.Control.Attack, (GTA.Native.InputArgument)true);
        Function.Call((GTA.Native.Hash)3824154378443735381L, (GTA.Native.InputArgument)0, (GTA.Native.InputArgument)(int)GTA.Control.PhoneLeft, (GTA.Native.InputArgument)true);
        Function.Call((GTA.Native.Hash)3824154378443735381L, (GTA.Native.InputArgument)0, (GTA.Native.InputArgument)(int)GTA.Control.PhoneRight, (GTA.Native.InputArgument)true);
        Function.Call((GTA.Native.Hash)3824154378443735381L, (GTA.Native.InputArgument)0, (GTA.Native.InputArgument)241, (GTA.Native.InputArgument)true);
        Function.Call((GTA.Native.Hash)3824154378443735381L, (GTA.Native.InputArgument)0, (GTA.Native.InputArgument)242, (GTA.Native.InputArgument)true);
        Function.Call(unchecked((GTA.Native.Hash)(-6131705742029851613L)));
        Function.Call(unchecked((GTA.Native.Hash)(-2332038263791780395L)), (GTA.Native.InputArgument)"commonmenu", (GTA.Native.InputArgument)false);
        // The values read with ids 239 and 240 are compared below against the same screen
        // fractions the draw methods use.
        float cursorX = Function.Call<float>(unchecked((GTA.Native.Hash)(-1424092350868114077L)), (GTA.Native.InputArgument)0, (GTA.Native.InputArgument)239);
        float cursorY = Function.Call<float>(unchecked((GTA.Native.Hash)(-1424092350868114077L)), (GTA.Native.InputArgument)0, (GTA.Native.InputArgument)240);
        // Read once, so the plate box, the carousel and the info panel all react to the same
        // press.
        bool clicked = GTA.Game.IsControlJustPressed(GTA.Control.Attack);
        // Same box DrawHeader draws: its top is 0.025 + 0.085 + 0.01 = 0.12 and its centre 0.138,
        // so it spans x 0.43 to 0.57 and y 0.1205 to 0.1555. A click inside returns at once, so no
        // other click handler sees that press.
        if (clicked)
        {
            float plateTop = headerY + headerHeight + 0.01f;
            float plateBoxWidth = 0.14f;
            float plateBoxHeight = 0.035f;
            float plateBoxX = 0.5f;
            float plateBoxY = plateTop + 0.018f;
            float minX = plateBoxX - plateBoxWidth / 2f;
            float maxX = plateBoxX + plateBoxWidth / 2f;
            float minY = plateBoxY - plateBoxHeight / 2f;
            float maxY = plateBoxY + plateBoxHeight / 2f;

            if (cursorX > minX && cursorX < maxX && cursorY > minY && cursorY < maxY)
            {
                string defText = (plateCustomized && !string.IsNullOrEmpty(customPlate)) ? customPlate : randomPlate;
                // Offers the current plate as default text, with a length limit of 8. A cancelled
                // or empty result changes nothing. Input of spaces alone trims to an empty
                // customPlate, and the IsNullOrEmpty checks elsewhere then fall back to
                // randomPlate.
                string input = GTA.Game.GetUserInput((WindowTitle)12, defText, 8);
                if (!string.IsNullOrEmpty(input))
                {
                    input = input.ToUpper().Trim();
                    customPlate = input;
                    plateCustomized = true;
                    ApplyPlate();
                }
                return;
            }
        }

        // Rotate area covers x 0.3 to 0.7 and y 0.15 to 0.70, the middle of the screen between
        // header and carousel.
        float rotateAreaX = 0.3f;
        float rotateAreaY = 0.15f;
        float rotateAreaWidth = 0.4f;
        float rotateAreaHeight = 0.55f;
        bool inRotateArea = cursorX > rotateAreaX && cursorX < rotateAreaX + rotateAreaWidth && cursorY > rotateAreaY && cursorY < rotateAreaY + rotateAreaHeight;
        if (GTA.Game.IsControlJustPressed(GTA.Control.Attack) && inRotateArea)
        {
            isRotating = true;
            lastCursorX = Function.Call<float>(unchecked((GTA.Native.Hash)(-1424092350868114077L)), (GTA.Native.InputArgument)0, (GTA.Native.InputArgument)239);
        }
        // Releasing Attack anywhere ends the drag, even outside the area.
        if (GTA.Game.IsControlJustReleased(GTA.Control.Attack))
        {
            isRotating = false;
        }
        // Moving the cursor right lowers the heading: a move of 0.05 in one tick turns the car 6
        // degrees.
        if (isRotating && previewVehicle != null)
        {
            float currentX = Function.Call<float>(unchecked((GTA.Native.Hash)(-1424092350868114077L)), (GTA.Native.InputArgument)0, (GTA.Native.InputArgument)239);
            float deltaX = currentX - lastCursorX;
            previewVehicle.Heading -= deltaX * rotationSpeed;
            lastCursorX = currentX;
        }
        // Wheel up brings the camera 0.75 closer and wheel down moves it away, clamped to 5 to 10.
        // From 6.5, three steps up give 5.75, then 5.0, then 5.0.
        if (GTA.Game.IsControlJustPressed(GTA.Control.CursorScrollUp) || GTA.Game.IsControlJustPressed(GTA.Control.CursorScrollDown))
        {
            float zoomStep = (GTA.Game.IsControlJustPressed(GTA.Control.CursorScrollUp) ? (-0.75f) : 0.75f);
            cameraDistance = Math.Max(minCameraDistance, Math.Min(maxCameraDistance, cameraDistance + zoomStep));
            UpdateCamera();
        }
        // PhoneLeft and PhoneRight step through the list and stop at either end without wrapping.
        // A selection not found in the list counts as index 0.
        if (vehicles.Count > 0)
        {
            int currentIndex = ((selectedVehicle != null) ? vehicles.IndexOf(selectedVehicle) : 0);
            if (currentIndex == -1)
            {
                currentIndex = 0;
            }
            bool selectionChanged = false;
            if (GTA.Game.IsControlJustPressed(GTA.Control.PhoneLeft) && currentIndex > 0)
            {
                selectedVehicle = vehicles[currentIndex - 1];
                selectionChanged = true;
            }
            if (GTA.Game.IsControlJustPressed(GTA.Control.PhoneRight) && currentIndex < vehicles.Count - 1)
            {
                selectedVehicle = vehicles[currentIndex + 1];
                selectionChanged = true;
            }
            if (selectionChanged)
            {
                SelectVehicle();
                // Keeps the selected card among the seven visible ones. With 10 vehicles and
                // offset 0, moving to index 7 gives offset 7 - 7 + 1 = 1. The final clamp keeps
                // the offset between 0 and Count - 7; with fewer than seven vehicles that bound is
                // negative, and Math.Max makes it 0.
                int visibleCount = 7;
                int index = vehicles.IndexOf(selectedVehicle);
                if (index < scrollOffset)
                {
                    scrollOffset = index;
                }
                else if (index >= scrollOffset + visibleCount)
                {
                    scrollOffset = index - visibleCount + 1;
                }
                scrollOffset = Math.Max(0, Math.Min(scrollOffset, vehicles.Count - visibleCount));
            }
        }
        if (clicked)
        {
            HandleCarouselClick(cursorX, cursorY);
            HandleInfoPanelClick(cursorX, cursorY);
        }
        // The preview appears only once the requested model has loaded. It is locked, invincible
        // and has its engine off, and it starts fully transparent so the fade below can bring it
        // in.
        if (previewModelPending && pendingModel != (Model)null && pendingModel.IsLoaded)
        {
            previewVehicle = GTA.World.CreateVehicle(pendingModel, previewPosition, previewHeading);
            pendingModel.MarkAsNoLongerNeeded();
            previewModelPending = false;
            pendingModel = (Model)null;
            if (previewVehicle != null)
            {
                previewVehicle.IsInvincible = true;
                previewVehicle.LockStatus = GTA.VehicleLockStatus.Locked;
                previewVehicle.IsEngineRunning = false;
                previewVehicle.IsCollisionEnabled = true;
                ApplyPreviewColor();
                ApplyPlate();
                previewVehicle.Opacity = 0;
                fadeAlpha = 0;
                fadingIn = true;
                Function.Call((GTA.Native.Hash)5292642784517372369L, (GTA.Native.InputArgument)previewVehicle.Handle);
            }
        }
        // Adds 35 per tick: 35, 70, … 245, then 280 clamped to 255, so the car is opaque after 8
        // ticks.
        if (fadingIn && previewVehicle != null)
        {
            fadeAlpha += 35;
            if (fadeAlpha >= 255)
            {
                fadeAlpha = 255;
                fadingIn = false;
            }
            previewVehicle.Opacity = fadeAlpha;
        }
        // Repositions the camera every tick, so changes to cameraRotation or cameraDistance take
        // effect at once.
        if (menuOpen && cameraActive)
        {
            UpdateCamera();
        }
        DrawHeader();
        DrawInfoPanel();
        DrawCarousel();
        // Called every tick, but cheap, because ApplyPlate returns early while the plate is
        // unchanged.
        if (previewVehicle != null)
        {
            ApplyPlate();
        }
    }

    /// <summary>
    /// Deletes the preview, gives rendering back from the scripted camera, deletes that camera and
    /// resets the carousel scroll. It leaves menuOpen and IsMenuOpen alone, so callers set those
    /// themselves.
    /// </summary>
    private void CloseMenu()
    {
        if (previewVehicle != null)
        {
            previewVehicle.Delete();
            previewVehicle = null;
        }
        if (cameraActive)
        {
            GTA.World.RenderingCamera = null;
            if (previewCamera != null)
            {
                previewCamera.Delete();
                previewCamera = null;
            }
            cameraActive = false;
        }
        scrollOffset = 0;
    }

    /// <summary>
    /// Sends selectedRgb to the preview through the same two native calls SpawnVehicle uses for a
    /// new car.
    /// </summary>
    private void ApplyPreviewColor()
    {
        if (previewVehicle == null)
        {
            return;
        }
        Function.Call((GTA.Native.Hash)8160934221331913706L, (GTA.Native.InputArgument)previewVehicle.Handle,
            (GTA.Native.InputArgument)selectedRgb[0], (GTA.Native.InputArgument)selectedRgb[1],
            (GTA.Native.InputArgument)selectedRgb[2]);
        Function.Call((GTA.Native.Hash)3949330575929153364L,
            (GTA.Native.InputArgument)previewVehicle.Handle, (GTA.Native.InputArgument)selectedRgb[0],
            (GTA.Native.InputArgument)selectedRgb[1], (GTA.Native.InputArgument)selectedRgb[2]);
    }

    /// <summary>
    /// Must match DrawCarousel's geometry. The row is 7 × 0.105 + 6 × 0.012 = 0.807 wide and starts
    /// at x = 0.0965, and cards span y 0.817 to 0.987. Card i starts at 0.0965 + i × 0.117, so card
    /// 2 covers x 0.3305 to 0.4355. Slots past the list end are not tested.
    /// </summary>
    private void HandleCarouselClick(float cursorX, float cursorY)
    {
        List<VehicleData> list = vehicles;
        int visibleCount = 7;
        int firstIndex = scrollOffset;
        float cardWidth = 0.105f;
        float cardHeight = 0.17f;
        float cardSpacing = 0.012f;
        float totalWidth = visibleCount * cardWidth + (visibleCount - 1) * cardSpacing;
        float startX = 0.5f - totalWidth / 2f;
        float cardTop = carouselY + 0.022f;
        for (int i = 0; i < visibleCount; i++)
        {
            int index = firstIndex + i;
            if (index >= list.Count)
            {
                break;
            }
            VehicleData item = list[index];
            float cardX = startX + i * (cardWidth + cardSpacing);
            if (cursorX > cardX && cursorX < cardX + cardWidth && cursorY > cardTop && cursorY < cardTop + cardHeight)
            {
                selectedVehicle = item;
                SelectVehicle();
                break;
            }
        }
    }

    /// <summary>
    /// Rebuilds DrawInfoPanel's layout to hit-test swatches and buttons. With a preview present the
    /// stats take 0.18, so the colour label sits at 0.46. The swatch rows start at x 0.828 (row
    /// width 0.139) and at y 0.50, 0.535 and 0.57. Without a preview everything moves up by 0.18.
    /// </summary>
    private void HandleInfoPanelClick(float cursorX, float cursorY)
    {
        if (selectedVehicle == null)
        {
            return;
        }
        float statsHeight = ((previewVehicle != null) ? 0.18f : 0f);
        float colorLabelY = infoPanelY + 0.02f + 0.04f + 0.1f + statsHeight + 0.02f;
        float swatchSize = 0.023f;
        float swatchSpacing = 0.006f;
        float rowWidth = 5f * swatchSize + 4f * swatchSpacing;
        float rowX = infoPanelX + (infoPanelWidth - rowWidth) / 2f;
        float row1Y = colorLabelY + 0.04f;
        float row2Y = row1Y + 0.035f;
        float row3Y = row2Y + 0.035f;
        for (int i = 0; i < 5; i++)
        {
            float swatchX = rowX + i * (swatchSize + swatchSpacing);
            if (cursorX > swatchX && cursorX < swatchX + swatchSize && cursorY > row1Y && cursorY < row1Y + swatchSize)
            {
                // The index offset per row matches the draw loops: row two uses entries 5 to 9,
                // row three entries 10 to 14.
                selectedRgb = swatchRgb[i];
                ApplyPreviewColor();
                return;
            }
        }
        for (int j = 0; j < 5; j++)
        {
            float swatchX = rowX + j * (swatchSize + swatchSpacing);
            if (cursorX > swatchX && cursorX < swatchX + swatchSize && cursorY > row2Y && cursorY < row2Y + swatchSize)
            {
                selectedRgb = swatchRgb[5 + j];
                ApplyPreviewColor();
                return;
            }
        }
        for (int k = 0; k < 5; k++)
        {
            float swatchX = rowX + k * (swatchSize + swatchSpacing);
            if (cursorX > swatchX && cursorX < swatchX + swatchSize && cursorY > row3Y && cursorY < row3Y + swatchSize)
            {
                selectedRgb = swatchRgb[10 + k];
                ApplyPreviewColor();
                return;
            }
        }
        // With a preview, the first button's click area is y 0.63 to 0.685 and the second's starts
        // at 0.695. Both span x 0.823 to 0.972, since the width is 0.175 × 0.85.
        float buttonWidth = infoPanelWidth * 0.85f;
        float buttonHeight = 0.055f;
        float buttonX = infoPanelX + (infoPanelWidth - buttonWidth) / 2f;
        float buttonY = infoPanelY + 0.02f;
        buttonY += 0.04f;
        buttonY += 0.1f;
        if (previewVehicle != null)
        {
            buttonY += 0.18f;
        }
        buttonY += 0.19f;
        float firstButtonY = buttonY;
        float secondButtonY = firstButtonY + buttonHeight + 0.01f;
        if (cursorX > buttonX && cursorX < buttonX + buttonWidth && cursorY > firstButtonY && cursorY < firstButtonY + buttonHeight)
        {
            StartTestDrive();
            return;
        }
        if (cursorX > buttonX && cursorX < buttonX + buttonWidth && cursorY > secondButtonY && cursorY < secondButtonY + buttonHeight)
        {
            // The price is taken before the car is spawned. The plate set on the new car is the
            // same custom-or-random choice the header shows.
            if (GTA.Game.Player.Money >= selectedVehicle.Price)
            {
                GTA.Game.Player.Money -= selectedVehicle.Price;
                GTA.Vehicle purchased = SpawnVehicle(selectedVehicle.ModelName, deliveryPosition, spawnHeading, selectedRgb);
                if (purchased != null)
                {
                    GTA.Native.Function.Call(unchecked((GTA.Native.Hash)(-7662717487479465401L)),
                        (GTA.Native.InputArgument)purchased.Handle, (GTA.Native.InputArgument)(plateCustomized && !string.IsNullOrEmpty(customPlate) ? customPlate : randomPlate));
                    GTA.Native.Function.Call((GTA.Native.Hash)8778559758790880907L,
                        (GTA.Native.InputArgument)purchased.Handle, (GTA.Native.InputArgument)0f);
                    GTA.Game.Player.Character.Task.WarpIntoVehicle(purchased, GTA.VehicleSeat.Driver);
                    // Yields with Script.Wait(0) for up to 1000 ms of game time until the player
                    // is seated. The autosave runs only if the player ended up in the purchased
                    // car.
                    int timeout = GTA.Game.GameTime + 1000;
                    while (Game.Player.Character.CurrentVehicle != purchased
                        && GTA.Game.GameTime < timeout)
                    {
                        GTA.Script.Wait(0);
                    }
                    if (Game.Player.Character.CurrentVehicle == purchased)
                    {
                        VHud.VHud.AutoSaveVehicle(purchased);
                    }
                }
                GTA.UI.Notification.Show("Purchased ~y~" + selectedVehicle.Name + "~s~ for ~g~$"
                    + selectedVehicle.Price.ToString("N0"), false);
            }
            else
            {
                GTA.UI.Notification.Show("Not enough money!", false);
            }
            // Every click on this button closes the menu, whether or not the purchase went
            // through.
            menuOpen = false;
            IsMenuOpen = false;
            CloseMenu();
        }
    }

    /// <summary>
    /// Saves where the player stands before closing the menu and spawning the car in the selected
    /// colour. If spawning fails, EndTestDrive still runs; its guard passes because isTestDriving
    /// is already true, so the player is put back and the flag cleared.
    /// </summary>
    private void StartTestDrive()
    {
        if (selectedVehicle == null || isTestDriving)
        {
            return;
        }
        returnPosition = Game.Player.Character.Position;
        returnHeading = Game.Player.Character.Heading;
        isTestDriving = true;
        menuOpen = false;
        IsMenuOpen = false;
        testDriveSecondsLeft = 60;
        // The first second is taken off one second from now; OnTick handles the rest of the
        // countdown.
        nextCountdownTime = GTA.Game.GameTime + 1000;
        CloseMenu();
        testDriveVehicle = SpawnVehicle(selectedVehicle.ModelName, testDrivePosition, spawnHeading, selectedRgb);
        if (testDriveVehicle != null)
        {
            GTA.Native.Function.Call(unchecked((GTA.Native.Hash)(-7662717487479465401L)),
                (GTA.Native.InputArgument)testDriveVehicle.Handle, (GTA.Native.InputArgument)"test");
            GTA.Native.Function.Call((GTA.Native.Hash)8778559758790880907L,
                (GTA.Native.InputArgument)testDriveVehicle.Handle, (GTA.Native.InputArgument)0f);
            testDriveVehicle.LockStatus = GTA.VehicleLockStatus.Unlocked;
            GTA.Game.Player.Character.Task.WarpIntoVehicle(testDriveVehicle, GTA.VehicleSeat.Driver);
        }
        else
        {
            GTA.UI.Notification.Show("~r~Could not load vehicle for test drive.", false);
            EndTestDrive();
        }
    }

    /// <summary>
    /// Deletes the test vehicle, even with the player inside, and teleports the player to the
    /// position saved by StartTestDrive.
    /// </summary>
    private void EndTestDrive()
    {
        if (!isTestDriving)
        {
            return;
        }
        if (testDriveVehicle != null)
        {
            testDriveVehicle.Delete();
            testDriveVehicle = null;
        }
        Game.Player.Character.Position = returnPosition;
        Game.Player.Character.Heading = returnHeading;
        isTestDriving = false;
        testDriveSecondsLeft = 0;
        GTA.UI.Notification.Show("~y~Test drive ended. Returned to dealership.", false);
    }

    /// <summary>
    /// Uses customPlate only when it was set and is non-empty, otherwise randomPlate. The
    /// comparison with appliedPlate avoids resending the same plate every tick.
    /// </summary>
    private void ApplyPlate()
    {
        if (previewVehicle == null)
        {
            return;
        }
        string plate = randomPlate;
        if (plateCustomized && !string.IsNullOrEmpty(customPlate))
        {
            plate = customPlate;
        }
        if (plate == appliedPlate)
        {
            return;
        }
        GTA.Native.Function.Call(unchecked((GTA.Native.Hash)(-7662717487479465401L)),
            (GTA.Native.InputArgument)previewVehicle.Handle, (GTA.Native.InputArgument)plate);
        appliedPlate = plate;
    }

    /// <summary>
    /// Draws the header band centred at y 0.0675, then the plate line and its box. The box geometry
    /// matches the click test in OnTick.
    /// </summary>
    private void DrawHeader()
    {
        DrawRect(0.5f, headerY + headerHeight / 2f, 0.3f, headerHeight, Color.FromArgb(180, 10, 10, 10));
        DrawText("Sanchez Computer", 0.5f, headerY + 0.012f, 0.85f,
            Color.FromArgb(255, 152, 65));
        float yOffset = headerY + headerHeight + 0.01f;
        string plate = plateCustomized && !string.IsNullOrEmpty(customPlate) ? customPlate : randomPlate;
        DrawText("PLATE: ~y~" + plate, 0.5f, yOffset + 0.0035f, 0.35f, Color.White);
        float width = 0.14f;
        float height = 0.035f;
        float centY = yOffset + 0.018f;
        float centX = 0.5f;
        DrawRect(centX, centY, width, height, Color.FromArgb(180, 60, 60, 60));
    }

    /// <summary>
    /// Stacks the panel contents from infoPanelY down with a running y: name, price, optional
    /// stats, colour label, three swatch rows and two buttons. HandleInfoPanelClick repeats these
    /// offsets. The background sprite is drawn only when the check just before it returns true.
    /// </summary>
    private void DrawInfoPanel()
    {
        if (selectedVehicle == null)
        {
            return;
        }
        float panelTop = infoPanelY;
        float panelHeight = 0.68f;
        if (Function.Call<bool>((GTA.Native.Hash)91750494399812324L, (GTA.Native.InputArgument)"luxGenTekV2Texture"))
        {
            Function.Call(unchecked((GTA.Native.Hash)(-1729472009930024816L)), (GTA.Native.InputArgument)"luxGenTekV2Texture",
                (GTA.Native.InputArgument)"gradient_nav", (GTA.Native.InputArgument)(infoPanelX + infoPanelWidth / 2f),
                (GTA.Native.InputArgument)(panelTop + panelHeight / 2f), (GTA.Native.InputArgument)infoPanelWidth,
                (GTA.Native.InputArgument)panelHeight, (GTA.Native.InputArgument)0f, (GTA.Native.InputArgument)180,
                (GTA.Native.InputArgument)255, (GTA.Native.InputArgument)255, (GTA.Native.InputArgument)255);
        }
        float y = panelTop + 0.02f;
        DrawText(selectedVehicle.FullName, infoPanelX + infoPanelWidth / 2f, y + 0.02f, 0.47f, Color.White);
        y += 0.04f;
        DrawText("Price: ~g~$" + selectedVehicle.Price.ToString("N0"), infoPanelX + infoPanelWidth / 2f, y + 0.02f, 0.5f,
            Color.FromArgb(255, 152, 65));
        y += 0.1f;
        if (previewVehicle != null)
        {
            float barWidth = infoPanelWidth * 0.78f;
            float barHeight = 0.016f;
            float barCenterX = infoPanelX + infoPanelWidth / 2f;
            float labelX = infoPanelX + 0.018f;
            // Each stat is already capped at 200, so dividing by 200 and multiplying by 100 gives
            // a 0 to 100 percentage: a capped 200 fills the bar.
            float topSpeed = VehicleStats.GetVehTopSpeed(previewVehicle) / 200f * 100f;
            float acceleration = VehicleStats.GetVehAcceleration(previewVehicle) / 200f * 100f;
            float braking = VehicleStats.GetVehBraking(previewVehicle) / 200f * 100f;
            float traction = VehicleStats.GetVehTraction(previewVehicle) / 200f * 100f;
            // These two calls take 1 and false before the bars and 0 and true after them, so their
            // effect covers only the stat rows.
            Function.Call((GTA.Native.Hash)5623137247512493770L, (GTA.Native.InputArgument)1);
            Function.Call(unchecked((GTA.Native.Hash)(-4598371208749279093L)), (GTA.Native.InputArgument)false);
            DrawStatBar("Top Speed", topSpeed);
            DrawStatBar("Acceleration", acceleration);
            DrawStatBar("Braking", braking);
            DrawStatBar("Handling (Traction)", traction);
            Function.Call((GTA.Native.Hash)5623137247512493770L, (GTA.Native.InputArgument)0);
            Function.Call(unchecked((GTA.Native.Hash)(-4598371208749279093L)), (GTA.Native.InputArgument)true);

            // Captures y from the outer method and moves it down 0.045 per bar, so the four calls
            // stack. The fill keeps its left edge fixed: at 50 percent the fill is 0.06825 wide
            // and centred at 0.82925 + 0.034125 = 0.8634.
            void DrawStatBar(string label, float percent)
            {
                DrawLeftText(label, labelX, y - 0.02f, 0.32f, Color.White);
                DrawRect(barCenterX, y + 0.01f, barWidth, barHeight, Color.FromArgb(160, 70, 70, 70));
                DrawRect(barCenterX - barWidth / 2f + barWidth * percent / 100f / 2f, y + 0.01f, barWidth * percent / 100f, barHeight, Color.FromArgb(255, 152, 65));
                y += 0.045f;
            }
        }
        float colorLabelY = y + 0.02f;
        DrawText("Select Vehicle Color:", infoPanelX + infoPanelWidth / 2f, colorLabelY, 0.38f, Color.White);
        float swatchSize = 0.023f;
        float swatchSpacing = 0.006f;
        float rowWidth = 5f * swatchSize + 4f * swatchSpacing;
        float rowX = infoPanelX + (infoPanelWidth - rowWidth) / 2f;
        float row1Y = colorLabelY + 0.04f;
        float row2Y = row1Y + 0.035f;
        float row3Y = row2Y + 0.035f;
        for (int i = 0; i < 5; i++)
        {
            float swatchX = rowX + i * (swatchSize + swatchSpacing);
            DrawRect(swatchX + swatchSize / 2f, row1Y + swatchSize / 2f, swatchSize, swatchSize, swatchColors[i]);
        }
        for (int j = 0; j < 5; j++)
        {
            float swatchX = rowX + j * (swatchSize + swatchSpacing);
            DrawRect(swatchX + swatchSize / 2f, row2Y + swatchSize / 2f, swatchSize, swatchSize, swatchColors[5 + j]);
        }
        for (int k = 0; k < 5; k++)
        {
            float swatchX = rowX + k * (swatchSize + swatchSpacing);
            DrawRect(swatchX + swatchSize / 2f, row3Y + swatchSize / 2f, swatchSize, swatchSize, swatchColors[10 + k]);
        }
        // Starts the buttons 0.035 below the last swatch row; the second button is placed
        // buttonHeight + 0.015 lower.
        y = row3Y + swatchSize + 0.035f;
        float buttonWidth = infoPanelWidth * 0.85f;
        float buttonHeight = 0.055f;
        float buttonCenterX = infoPanelX + infoPanelWidth / 2f;
        DrawRect(buttonCenterX, y + buttonHeight / 2f, buttonWidth, buttonHeight, Color.FromArgb(220, 255, 152, 65));
        DrawText("TEST DRIVE VEHICLE (60 seconds)", buttonCenterX, y + 0.013f, 0.39f, Color.White);
        y += buttonHeight + 0.015f;
        DrawRect(buttonCenterX, y + buttonHeight / 2f, buttonWidth, buttonHeight, Color.FromArgb(255, 152, 65));
        DrawText("> PURCHASE & DELIVER <", buttonCenterX, y + 0.013f, 0.39f, Color.Black);
    }

    /// <summary>
    /// Draws up to seven cards from scrollOffset. The selected card uses a different frame texture.
    /// Each thumbnail name is the item's Name in lower case with hyphens removed, so "Car-X" looks
    /// up "carx" in "commonmenu". Arrows appear only when there are more than seven vehicles.
    /// </summary>
    private void DrawCarousel()
    {
        List<VehicleData> list = vehicles;
        int visibleCount = 7;
        int firstIndex = scrollOffset;
        float cardWidth = 0.105f;
        float cardHeight = 0.17f;
        float cardSpacing = 0.012f;
        float totalWidth = visibleCount * cardWidth + (visibleCount - 1) * cardSpacing;
        float startX = 0.5f - totalWidth / 2f;
        float cardTop = carouselY + 0.022f;
        Function.Call(unchecked((GTA.Native.Hash)(-2332038263791780395L)), (GTA.Native.InputArgument)"luxGenTekV2Texture", (GTA.Native.InputArgument)false);
        for (int i = 0; i < visibleCount; i++)
        {
            int index = firstIndex + i;
            if (index >= list.Count)
            {
                break;
            }
            VehicleData item = list[index];
            float centerX = startX + i * (cardWidth + cardSpacing) + cardWidth / 2f;
            string text = ((item == selectedVehicle) ? "HighRiskItems_S_2_0" : "HighRiskItems_L_2_0");
            if (Function.Call<bool>((GTA.Native.Hash)91750494399812324L, (GTA.Native.InputArgument)"luxGenTekV2Texture"))
            {
                Function.Call(unchecked((GTA.Native.Hash)(-1729472009930024816L)), (GTA.Native.InputArgument)"luxGenTekV2Texture",
                    (GTA.Native.InputArgument)text, (GTA.Native.InputArgument)centerX,
                    (GTA.Native.InputArgument)(cardTop + cardHeight / 2f), (GTA.Native.InputArgument)cardWidth,
                    (GTA.Native.InputArgument)cardHeight, (GTA.Native.InputArgument)0f, (GTA.Native.InputArgument)180,
                    (GTA.Native.InputArgument)255, (GTA.Native.InputArgument)255, (GTA.Native.InputArgument)255);
            }
            string textureName = item.Name.ToLower().Replace("-", "");
            if (Function.Call<bool>((GTA.Native.Hash)91750494399812324L, (GTA.Native.InputArgument)"commonmenu"))
            {
                Function.Call(unchecked((GTA.Native.Hash)(-1729472009930024816L)), (GTA.Native.InputArgument)"commonmenu",
                    (GTA.Native.InputArgument)textureName, (GTA.Native.InputArgument)centerX,
                    (GTA.Native.InputArgument)(cardTop + cardHeight * 0.38f), (GTA.Native.InputArgument)(cardWidth * 0.82f),
                    (GTA.Native.InputArgument)(cardHeight * 0.52f), (GTA.Native.InputArgument)0f, (GTA.Native.InputArgument)255,
                    (GTA.Native.InputArgument)255, (GTA.Native.InputArgument)255, (GTA.Native.InputArgument)255);
            }
            float labelY = cardTop + cardHeight - 0.026f;
            float labelHeight = 0.028f;
            float width = cardWidth * 0.95f;
            DrawRect(centerX, labelY + labelHeight / 2f - 0.001f, width, labelHeight, Color.FromArgb(220, 0, 0, 0));
            DrawRect(centerX, labelY - 0.003f, width, 0.003f, Color.FromArgb(255, 10, 10, 10));
            DrawText(item.FullName, centerX, labelY + 0.002f, 0.24f, Color.White);
        }
        // Arrows sit at x 0.0715 on the left and 0.9405 on the right. The left one shows when
        // scrollOffset > 0, the right one when items remain past the last visible card. Either
        // falls back to a text character when the sprite check returns false.
        if (list.Count <= visibleCount)
        {
            return;
        }
        float arrowY = cardTop + cardHeight / 2f - 0.008f;
        float arrowSize = 0.035f;
        if (scrollOffset > 0)
        {
            float leftX = startX - 0.025f;
            Function.Call(unchecked((GTA.Native.Hash)(-2332038263791780395L)), (GTA.Native.InputArgument)"mp_menus_common", (GTA.Native.InputArgument)false);
            if (Function.Call<bool>((GTA.Native.Hash)91750494399812324L, (GTA.Native.InputArgument)"mp_menus_common"))
            {
                Function.Call(unchecked((GTA.Native.Hash)(-1729472009930024816L)), (GTA.Native.InputArgument)"mp_menus_common",
                    (GTA.Native.InputArgument)"arrowleft", (GTA.Native.InputArgument)leftX,
                    (GTA.Native.InputArgument)arrowY, (GTA.Native.InputArgument)arrowSize,
                    (GTA.Native.InputArgument)arrowSize, (GTA.Native.InputArgument)0f, (GTA.Native.InputArgument)255,
                    (GTA.Native.InputArgument)255, (GTA.Native.InputArgument)255, (GTA.Native.InputArgument)255);
            }
            else
            {
                DrawText("<", leftX, arrowY - 0.015f, 0.55f, Color.White);
            }
        }
        if (firstIndex + visibleCount < list.Count)
        {
            float rightX = startX + visibleCount * (cardWidth + cardSpacing) + 0.025f;
            Function.Call(unchecked((GTA.Native.Hash)(-2332038263791780395L)), (GTA.Native.InputArgument)"mp_menus_common", (GTA.Native.InputArgument)false);
            if (Function.Call<bool>((GTA.Native.Hash)91750494399812324L, (GTA.Native.InputArgument)"mp_menus_common"))
            {
                Function.Call(unchecked((GTA.Native.Hash)(-1729472009930024816L)), (GTA.Native.InputArgument)"mp_menus_common",
                    (GTA.Native.InputArgument)"arrowright", (GTA.Native.InputArgument)rightX,
                    (GTA.Native.InputArgument)arrowY, (GTA.Native.InputArgument)arrowSize,
                    (GTA.Native.InputArgument)arrowSize, (GTA.Native.InputArgument)0f, (GTA.Native.InputArgument)255,
                    (GTA.Native.InputArgument)255, (GTA.Native.InputArgument)255, (GTA.Native.InputArgument)255);
            }
            else
            {
                DrawText(">", rightX, arrowY - 0.015f, 0.55f, Color.White);
            }
        }
    }

    /// <summary>
    /// Callers pass the rectangle's centre, not its corner, together with its size and a colour
    /// split into R, G, B and A.
    /// </summary>
    private void DrawRect(float x, float y, float width, float height, Color color)
    {
        GTA.Native.Function.Call((GTA.Native.Hash)4206795403398567152L,
            (GTA.Native.InputArgument)x, (GTA.Native.InputArgument)y,
            (GTA.Native.InputArgument)width, (GTA.Native.InputArgument)height,
            (GTA.Native.InputArgument)(int)color.R, (GTA.Native.InputArgument)(int)color.G,
            (GTA.Native.InputArgument)(int)color.B, (GTA.Native.InputArgument)(int)color.A);
    }

    /// <summary>
    /// Callers pass a centre x here. DrawLeftText runs the same sequence but passes 1 and false in
    /// two calls where this method passes true, and its callers pass a left edge instead.
    /// </summary>
    private void DrawText(string text, float x, float y, float scale, Color color)
    {
        GTA.Native.Function.Call((GTA.Native.Hash)7412968334783068634L, (GTA.Native.InputArgument)0);
        GTA.Native.Function.Call((GTA.Native.Hash)560759698880214217L,
            (GTA.Native.InputArgument)scale, (GTA.Native.InputArgument)scale);
        GTA.Native.Function.Call(unchecked((GTA.Native.Hash)(-4725643803099155390L)),
            (GTA.Native.InputArgument)(int)color.R, (GTA.Native.InputArgument)(int)color.G,
            (GTA.Native.InputArgument)(int)color.B, (GTA.Native.InputArgument)(int)color.A);
        GTA.Native.Function.Call(unchecked((GTA.Native.Hash)(-4598371208749279093L)), (GTA.Native.InputArgument)true);
        GTA.Native.Function.Call((GTA.Native.Hash)2736978246810207435L,
            (GTA.Native.InputArgument)"HighRiskItems_J_BlackandYellow_0");
        GTA.Native.Function.Call((GTA.Native.Hash)7789129354908300458L, (GTA.Native.InputArgument)text);
        GTA.Native.Function.Call(unchecked((GTA.Native.Hash)(-3674552073055540649L)),
            (GTA.Native.InputArgument)x, (GTA.Native.InputArgument)y);
    }

    private void DrawLeftText(string text, float x, float y, float scale, Color color)
    {
        Function.Call((GTA.Native.Hash)7412968334783068634L, (GTA.Native.InputArgument)0);
        Function.Call((GTA.Native.Hash)560759698880214217L, (GTA.Native.InputArgument)scale, (GTA.Native.InputArgument)scale);
        Function.Call(unchecked((GTA.Native.Hash)(-4725643803099155390L)), (GTA.Native.InputArgument)(int)color.R, (GTA.Native.InputArgument)(int)color.G, (GTA.Native.InputArgument)(int)color.B, (GTA.Native.InputArgument)(int)color.A);
        Function.Call((GTA.Native.Hash)5623137247512493770L, (GTA.Native.InputArgument)1);
        Function.Call(unchecked((GTA.Native.Hash)(-4598371208749279093L)), (GTA.Native.InputArgument)false);
        Function.Call((GTA.Native.Hash)2736978246810207435L, (GTA.Native.InputArgument)"HighRiskItems_J_BlackandYellow_0");
        Function.Call((GTA.Native.Hash)7789129354908300458L, (GTA.Native.InputArgument)text);
        Function.Call(unchecked((GTA.Native.Hash)(-3674552073055540649L)), (GTA.Native.InputArgument)x, (GTA.Native.InputArgument)y);
    }

    /// <summary>
    /// One INI line. LoadVehicles always passes "Luxury" as the category. Equals is not overridden,
    /// so two identical lines give two separate entries.
    /// </summary>
    public class VehicleData
    {
        public string Name;

        public string FullName;

        public string Category;

        public int Price;

        public string ModelName;

        public VehicleData(string name, string fullName, string modelName, int price, string category = "Luxury")
        {
            Name = name;
            FullName = fullName;
            ModelName = modelName;
            Price = price;
            Category = category;
        }
    }

    /// <summary>
    /// Each getter scales one native reading and caps it at MaxStat. Top speed uses 3600 /
    /// 1609.344, the metres-per-second to miles-per-hour ratio, then 1.9: a reading of 50 gives
    /// about 212.5, capped to 200. Acceleration 0.3 × 440 gives 132; braking 1.0 × 70 gives 70;
    /// traction 2.5 × 6.5 gives 16.25.
    /// </summary>
    public static class VehicleStats
    {
        private const float MaxStat = 200f;

        public static float GetVehAcceleration(Vehicle veh)
            => Math.Min(Function.Call<float>((GTA.Native.Hash)6760849226395965358L, (GTA.Native.InputArgument)veh) * 100f * 4.4f, MaxStat);

        public static float GetVehTopSpeed(Vehicle veh)
            => Math.Min(Function.Call<float>((GTA.Native.Hash)6030207453007825479L, (GTA.Native.InputArgument)veh) * 3600f / 1609.344f * 1.9f, MaxStat);

        public static float GetVehBraking(Vehicle veh)
            => Math.Min(Function.Call<float>(unchecked((GTA.Native.Hash)(-5945167140126353468L)), (GTA.Native.InputArgument)veh) * 70f, MaxStat);

        public static float GetVehTraction(Vehicle veh)
            => Math.Min(Function.Call<float>(unchecked((GTA.Native.Hash)(-6831121348982125136L)), (GTA.Native.InputArgument)veh) * 6.5f, MaxStat);
    }
}
