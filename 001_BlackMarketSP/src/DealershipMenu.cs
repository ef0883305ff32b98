/*
 * Runs a vehicle dealership for a Script Hook V .NET script. A marker and help text sit at a fixed
 * spot, and pressing the context control there opens a mouse-driven menu with a scripted camera
 * orbiting a preview vehicle. The constructor loads the catalogue from one text file per category.
 * Each tick, OnTick reads input, advances the preview swap (stream the model, spawn a hidden
 * vehicle, fade the old preview out and the new one in), then draws the top banner, left category
 * and palette panel, right info panel and bottom carousel. Buying charges the player and spawns
 * the car, and a test drive spawns a separate car under a 60-second countdown. The Click methods
 * compute their hit rectangles apart from the Draw methods, from the same panel fields, so a
 * layout change must be made in both places.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.IO;
using GTA;
using GTA.Math;
using GTA.Native;
using GTA.UI;

/// <summary>
/// A single script instance holds all menu, preview, camera and test-drive state in instance
/// fields. OnTick is the only entry point, and every other method is reached from it or from the
/// constructor.
/// </summary>
public class DealershipMenu : Script
{
    /// <summary>
    /// Static mirror of _isMenuOpen, exposed through IsMenuOpen so that code outside this instance
    /// can read whether the menu is open. OnTick copies the instance flag into it when toggling and
    /// clears it when the instance flag has gone false.
    /// </summary>
    private static bool _menuOpen = false;
    public static bool IsMenuOpen { get { return _menuOpen; } private set { _menuOpen = value; } }
    /// <summary>
    /// Instance open flag that drives the tick logic. It is set false directly by a purchase and by
    /// the start of a test drive.
    /// </summary>
    private bool _isMenuOpen = false;
    /// <summary>
    /// One catalogue entry read from a category file. FullName is what the panels show. Name is
    /// used in notifications, in the test-drive help text and to build the thumbnail sprite name.
    /// ModelName is the game model to spawn, and Category equals the file's entry in
    /// _categoryOrder.
    /// </summary>
    public class VehicleData
    {
        public string Name;
        public string FullName;
        public string Category;
        public int Price;
        public string ModelName;

        public VehicleData(string name, string fullName, string modelName, int price, string category = "Sedan")
        {
            Name = name;
            FullName = fullName;
            ModelName = modelName;
            Price = price;
            Category = category;
        }
    }
    /// <summary>
    /// Turns native handling readings into scores on a 0 to 200 scale, each capped at MAX_STAT.
    /// DrawVehicleButtons then divides each score by 200 to get the percentage fill of its bar.
    /// </summary>
    public static class VehicleStats
    {
        private const float MAX_STAT = 200f;

        public static float GetVehAcceleration(Vehicle veh)
        {
            // Example: a native reading of 0.3 gives 0.3 * 100 * 4.4 = 132. Any reading above
            // about 0.4545 hits the 200 cap.
            return Math.Min(Function.Call<float>(Hash.GET_VEHICLE_ACCELERATION, veh) * 100f * 4.4f, MAX_STAT);
        }

        public static float GetVehTopSpeed(Vehicle veh)
        {
            // The 3600 / 1609.344 factor turns metres per second into miles per hour before the
            // 1.9 scale. Example: 50 gives about 111.85, times 1.9 is about 212.5, which is capped
            // to 200.
            return Math.Min(Function.Call<float>(Hash.GET_VEHICLE_ESTIMATED_MAX_SPEED, veh) * 3600f / 1609.344f * 1.9f, MAX_STAT);
        }

        public static float GetVehBraking(Vehicle veh)
        {
            // Example: a reading of 1.0 scores 70, and readings above about 2.857 are capped at
            // 200.
            return Math.Min(Function.Call<float>(Hash.GET_VEHICLE_MAX_BRAKING, veh) * 70f, MAX_STAT);
        }

        public static float GetVehTraction(Vehicle veh)
        {
            // Example: a reading of 2.5 scores 16.25. Only readings above about 30.77 reach the
            // cap.
            return Math.Min(Function.Call<float>(Hash.GET_VEHICLE_MAX_TRACTION, veh) * 6.5f, MAX_STAT);
        }
    }

    /// <summary>
    /// Last text written to the preview's plate, used by UpdateVehiclePlate to skip repeat native
    /// calls. It is reset to "" when a new preview takes over, so that vehicle gets its plate
    /// written.
    /// </summary>
    private string _lastPlate = "";

    // Stockage des véhicules
    private List<VehicleData> _vehiclesData = new List<VehicleData>();
    /// <summary>
    /// The selected catalogue entry. It stays null until the menu is first opened with data loaded.
    /// An empty category never clears it, so it can belong to a category other than
    /// _currentCategory.
    /// </summary>
    private VehicleData _currentVehicleData = null;

    // Catégories
    private List<string> _categoryOrder = new List<string>() { "Sedan", "Coupé", "SUV", "Sport", "Muscle", "Super", "Van", "Pickup", "Moto", "Tout" };
    /// <summary>
    /// Must match an entry of _categoryOrder. That list gives the up/down order, the file names
    /// under DealershipCategories, and the rows of the left panel; with 10 entries and 7 visible
    /// rows, the category scroll index ranges from 0 to 3.
    /// </summary>
    private string _currentCategory = "Sedan";

    /// <summary>
    /// Open or closed flag per door button, indexed in parallel with _modificationNames (true means
    /// open). The flags are not tied to a particular vehicle, so they carry over when the preview
    /// changes.
    /// </summary>
    private bool[] _doorStates = new bool[6];

    // Portes
    private string[] _modificationNames = { "Hood", "Trunk", "Door_L", "Door_R", "Door_L_Rear", "Door_R_Rear" };

    // Caméra Dealership
    private Camera _cameraMenu = null;
    /// <summary>
    /// True while the menu camera is rendering. ResetTestDrive clears it and deletes the camera, so
    /// the next opening creates a fresh camera.
    /// </summary>
    private bool _firstCamera = false;
    /// <summary>
    /// Orbit distance from the pivot, changed by mouse-wheel zoom in steps of 0.75 and clamped to
    /// the range below. Each menu opening sets it back to 5.8.
    /// </summary>
    private float _cameraDistance = 5.8f;
    private readonly float _cameraMinDistance = 3.5f;
    private readonly float _cameraMaxDistance = 13.0f;

    // Boutons des portes
    private float doorButtonSize = 0.08f;
    /// <summary>
    /// Door buttons are drawn on a grid of 2 columns by 3 rows, using these sizes and the gap.
    /// </summary>
    private float doorButtonHeight = 0.038f;
    private float buttonGap = 0.005f;

    // Panneaux
    private float _leftPanelX = 0.015f;
    /// <summary>
    /// Panel positions and sizes are normalised screen fractions from 0 to 1, the unit DRAW_RECT,
    /// DRAW_SPRITE and the cursor readings all use.
    /// </summary>
    private float _leftPanelY = 0.1f;
    private float _leftPanelWidth = 0.175f;
    private float _rightPanelX = 0.81f;
    private float _rightPanelY = 0.1f;
    private float _rightPanelWidth = 0.175f;
    private float _carouselY = 0.795f;
    private float _topMenuY = 0.025f;
    private float _topMenuHeight = 0.085f;

    // Plaque personnalisée
    private string _currentSearch = "";
    /// <summary>
    /// Set once the player has typed a plate. While it is set and _currentSearch is non-empty, that
    /// text replaces the generated _vehPlate on the preview, in the banner and on a bought car.
    /// StartBuyVehicle clears both fields.
    /// </summary>
    private bool _isSearching = false;

    // Plaque générée
    private string _vehPlate = "";

    // Défilement des listes
    private int _categoryScrollIndex = 0;
    /// <summary>
    /// First visible carousel index. It is kept so the selected vehicle stays inside the 7 visible
    /// tiles.
    /// </summary>
    private int _vehicleScrollIndex = 0;

    // Rotation du véhicule à la souris
    private bool _isRotatingVehicle = false;
    /// <summary>
    /// Holds the cursor X reading from the previous frame of a drag. The per-frame difference is
    /// what turns the preview.
    /// </summary>
    private float _oldPitch = 0f;
    /// <summary>
    /// Degrees of heading per full screen width of cursor travel. A drag across 5% of the screen
    /// turns the car 6 degrees.
    /// </summary>
    private float rotationModMultiplier = 120f;

    // Couleurs
    private List<Color> _colorList = new List<Color>()
        {
            Color.FromArgb(0, 255, 255), // Cyan
            Color.White, Color.Black,
            Color.Red, Color.Blue, Color.BlueViolet, Color.Yellow,
            Color.Lime, Color.Orange, Color.HotPink, Color.FromArgb(255, 69, 0), // OrangeRed
            Color.Teal, Color.DarkViolet, Color.ForestGreen, Color.Silver
        };

    /// <summary>
    /// RGB triples parallel to _colorList, one per palette square. The palette is 3 rows of 5, so
    /// square (row, k) uses index row * 5 + k, and both lists must stay the same length and order.
    /// </summary>
    private List<int[]> _rgbValues = new List<int[]>()
        {
            new int[] { 0, 255, 255 },
            new int[] { 255, 255, 255 },
            new int[] { 0, 0, 0 }, // Black
            new int[] { 255, 0, 0 },
            new int[] { 0, 0, 255 },
            new int[] { 138, 43, 226 },
            new int[] { 255, 255, 0 },
            new int[] { 0, 255, 0 },
            new int[] { 255, 165, 0 },
            new int[] { 255, 105, 180 },
            new int[] { 255, 69, 0 },
            new int[] { 0, 128, 128 }, // Teal
            new int[] { 148, 0, 211 }, // DarkViolet
            new int[] { 34, 139, 34 }, // ForestGreen
            new int[] { 192, 192, 192 } // Silver
        };

    // Couleur actuelle
    private int[] _currentColor = new int[] { 0, 255, 255 };

    // Caméra
    private Vector3 _cameraSwitchPos = new Vector3(-51.4908f, -1092.503f, 25.7592f);
    /// <summary>
    /// Heading given to every preview vehicle when it is placed at _cameraSwitchPos, which is both
    /// the preview spot and the camera's orbit pivot.
    /// </summary>
    private float _previewHeading = 112.3922f;
    /// <summary>
    /// Initial placement for the created camera. UpdateCamera reads _cameraRotation as orbit angles
    /// and immediately repositions the camera.
    /// </summary>
    private Vector3 _cameraPosition = new Vector3(-53.8f, -1100.2f, 23.5f);
    private Vector3 _cameraRotation = new Vector3(-6.0f, 0.0f, 38.0f);

    // Test drive
    private Vehicle _testDriveVehicle = null;
    /// <summary>
    /// True from the start of a test drive until EndTestDrive. While true, OnTick only runs the
    /// countdown, and the context key cannot reopen the menu.
    /// </summary>
    private bool _isTestDriving = false;
    private int _testDriveTimeLeft = 60;
    /// <summary>
    /// Game time in milliseconds at which the countdown next drops by one second.
    /// </summary>
    private int _testDriveNextSecond = 0;
    /// <summary>
    /// Where the player stood when the test drive began; EndTestDrive teleports the player back
    /// there.
    /// </summary>
    private Vector3 _testDriveSavedPos;
    private float _testDriveSavedHeading;

    /// <summary>
    /// Subscribes the tick handler, loads the catalogue once, and adds a short-range red sports-car
    /// blip at the dealership. The catalogue files are not read again later.
    /// </summary>
    public DealershipMenu()
    {
        Tick += OnTick;

        InitializeVehicleData();

        Blip b = World.CreateBlip(new Vector3(-49.60213f, -1102.368f, 26.42233f));
        b.Sprite = BlipSprite.SportsCar;
        b.Color = BlipColor.Red;
        b.IsShortRange = true;
        b.Scale = 0.7f;
        b.Name = "V Vehicules";
    }

    /// <summary>
    /// Builds a plate of three random uppercase letters, a dash and three digits, in the form
    /// "ABC-123". The upper bound 'Z' + 1 is exclusive, so Z can be drawn.
    /// </summary>
    string GenerateFrPlate()
    {
        var rnd = new System.Random();
        string p1 = "";
        string p2 = "";

        for (int i = 0; i < 3; i++)
            p1 += ((char)rnd.Next('A', 'Z' + 1)).ToString();

        for (int i = 0; i < 3; i++)
            p2 += rnd.Next(0, 10).ToString();

        return p1 + "-" + p2;
    }

    // ---------------------------------------------------
    // Charger les infos de véhicule
    // ---------------------------------------------------
    private void InitializeVehicleData()
    {
        // Clearing first means a second call rebuilds the list instead of appending duplicates.
        _vehiclesData.Clear();

        // Un fichier par catégorie
        foreach (var category in _categoryOrder)
        {
            // The path is relative to the game's working directory. A category without a file is
            // skipped and simply shows no vehicles.
            string filePath = "Scripts/VHud_Data/DealershipCategories/" + category + ".txt";

            if (!System.IO.File.Exists(filePath))
                continue;

            var lines = System.IO.File.ReadAllLines(filePath);
            foreach (var line in lines)
            {
                if (string.IsNullOrWhiteSpace(line) ||
                    line.StartsWith("#") ||
                    line.StartsWith("//"))
                    continue;

                // Expected line: name, full name, model, price, such as "sedan1, Sedan One,
                // sedan1, 12000". Because empty entries are removed, an empty field shifts the
                // later ones left. Fields after the fourth are ignored.
                var parts = line.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length < 4)
                    continue;

                string name      = parts[0].Trim();
                string fullName  = parts[1].Trim();
                string modelName = parts[2].Trim();

                int price;
                // A price that is not an integer drops the whole line instead of adding an entry
                // with price 0.
                if (!int.TryParse(parts[3].Trim(), out price))
                    continue;

                _vehiclesData.Add(
                    new VehicleData(name, fullName, modelName, price, category)
                );
            }
        }
    }

    /// <summary>
    /// Shared by purchase and test drive. It checks that the model exists and is a vehicle, waits
    /// up to 1000 ms for it to stream, creates the car and paints both colours. It returns null,
    /// after a notification, when the model is invalid or did not load.
    /// </summary>
    private Vehicle SpawnVehicle(string modelName, Vector3 position, float heading, int[] color = null)
    {
        Model vehModel = new Model(modelName);
        if (!vehModel.IsInCdImage || !vehModel.IsVehicle)
        {
            Notification.Show("Modèle invalide : " + modelName, false);
            return null;
        }

        vehModel.Request(1000);
        if (!vehModel.IsLoaded)
        {
            Notification.Show("Échec de chargement du modèle : " + modelName, false);
            return null;
        }

        Vehicle veh = World.CreateVehicle(vehModel, position, heading);
        // The created vehicle no longer needs this script's model request, so the request is
        // released right away.
        vehModel.MarkAsNoLongerNeeded();

        if (veh != null && color != null)
        {
            Function.Call(Hash.SET_VEHICLE_CUSTOM_PRIMARY_COLOUR, veh.Handle, color[0], color[1], color[2]);
            Function.Call(Hash.SET_VEHICLE_CUSTOM_SECONDARY_COLOUR, veh.Handle, color[0], color[1], color[2]);
        }

        return veh;
    }

    /// <summary>
    /// Vehicle currently shown in the showroom. Only the swap code at the end of OnTick sets it,
    /// and ResetTestDrive or a finished fade-out deletes it.
    /// </summary>
    private Vehicle _selectedVehicle = null;
    private bool _openingVehicle = false;
    /// <summary>
    /// Fade-in alpha from 0 to 255, stepped by 25 per tick while _openingVehicle is true.
    /// </summary>
    private int _vehicleOpacity = 0;

    private bool _previewVehicle = false;

    // Véhicule d'aperçu en cours de remplacement
    private Model _selectedVehicleNextModel = default(Model);
    /// <summary>
    /// Swap flags, in the order they are used: _isReplacingSelectedVehicle waits for the model to
    /// load, _useTempVehicle marks a spawned replacement, and _adjustingOpacity fades the old
    /// preview out before the replacement takes over.
    /// </summary>
    private bool _isReplacingSelectedVehicle = false;
    private Vehicle _tempVehicle = null;
    private bool _useTempVehicle = false;
    private bool _adjustingOpacity = false;

    /// <summary>
    /// Queues a new preview for the current vehicle. If the shown preview already has the same
    /// model, only the colour is reapplied and no swap starts. It does nothing while a swap is in
    /// progress, so a second request cannot orphan the temporary vehicle; the swap's end starts
    /// the preview of a selection made meanwhile.
    /// </summary>
    private void StartBuyVehicle()
    {
        if (_currentVehicleData == null || _useTempVehicle)
            return;

        Model finalModel = new Model(_currentVehicleData.ModelName);

        // Each new preview gets a fresh random plate, and any custom plate typed earlier is
        // discarded.
        _vehPlate = GenerateFrPlate();
        _currentSearch = "";
        _isSearching = false;

        // This writes the new plate onto the current preview right away. On the same-model path
        // below, that preview stays, so only its colour is refreshed.
        UpdateVehiclePlate();

        if (_selectedVehicle != null)
        {
            if (_selectedVehicle.Model.Hash == finalModel.Hash)
            {
                Function.Call(Hash.SET_VEHICLE_CUSTOM_PRIMARY_COLOUR,
                    _selectedVehicle.Handle,
                    _currentColor[0],
                    _currentColor[1],
                    _currentColor[2]);

                Function.Call(Hash.SET_VEHICLE_CUSTOM_SECONDARY_COLOUR,
                    _selectedVehicle.Handle,
                    _currentColor[0],
                    _currentColor[1],
                    _currentColor[2]);

                return;
            }
        }

        _selectedVehicleNextModel = finalModel;
        // The request does not wait. OnTick checks IsLoaded every tick and spawns the replacement
        // once streaming finishes.
        _selectedVehicleNextModel.Request();
        _isReplacingSelectedVehicle = true;
    }

    /// <summary>
    /// Places the camera on a sphere around _cameraSwitchPos at _cameraDistance and aims it at the
    /// pivot. _cameraRotation.Z is the horizontal angle and .X the vertical one, and no method here
    /// changes _cameraRotation, so zoom is the only thing that moves the camera.
    /// </summary>
    private void UpdateCamera()
    {
        if (_cameraMenu == null) return;

        // Point de pivot de la caméra
        Vector3 center = _cameraSwitchPos;

        // Convertir angles en vecteur
        float pitchRad = _cameraRotation.Z * (float)Math.PI / 180.0f;
        // Example with Z = 38 and X = -6: the direction is about (0.612, 0.784, -0.105). At
        // distance 5.8, the camera sits about 3.55 and 4.55 units back on X and Y and 0.61 above
        // the pivot.
        float yawRad = _cameraRotation.X * (float)Math.PI / 180.0f;

        Vector3 direction = new Vector3(
            (float)(Math.Sin(pitchRad) * Math.Cos(yawRad)),
            (float)(Math.Cos(pitchRad) * Math.Cos(yawRad)),
            (float)(Math.Sin(yawRad))
        );

        _cameraMenu.Position = center - (direction * _cameraDistance);
        _cameraMenu.PointAt(center);
    }

    /// <summary>
    /// Called every frame, whether or not the menu is open. It handles the marker, opening and
    /// closing, the test-drive countdown, menu input, clicks, the preview swap and fade, and
    /// drawing, in that order.
    /// </summary>
    private void OnTick(object sender, EventArgs e)
    {
        // --- boutique véhicules ---
        Vector3 dealershipPos = new Vector3(-32.9032f, -1102.204f, 26.1503f);
        // The marker is drawn every tick, open or not. Its alpha is 180.
        World.DrawMarker(MarkerType.CarSymbol, dealershipPos, Vector3.Zero, Vector3.Zero, new Vector3(0.75f, 0.75f, 0.75f), Color.FromArgb(180, 255, 0, 0));

        // The player must stand within 1.5 units of the marker to open or close the menu.
        if (Game.Player.Character.Position.DistanceTo(dealershipPos) <= 1.5f)
        {
            Screen.ShowHelpTextThisFrame("Appuyez sur ~INPUT_CONTEXT~ pour acheter des véhicules.");
            // The same press toggles the menu. A second press inside the radius closes it, and
            // ResetTestDrive then removes the preview and camera.
            if (Game.IsControlJustPressed(GTA.Control.Context) && !_isTestDriving)
            {
                _isMenuOpen = !_isMenuOpen;
                IsMenuOpen = _isMenuOpen;
                if (_isMenuOpen)
                {
                    // On the first opening, selects the first vehicle of the first category, or
                    // the first loaded vehicle if that category is empty. With no data loaded,
                    // nothing is selected and the side panel is not drawn. Each opening spawns
                    // the preview of the selection again.
                    if (_currentVehicleData == null && _vehiclesData.Count > 0)
                    {
                        // With data loaded but nothing yet selected, the first category's first
                        // vehicle is chosen; if that category is empty, the first loaded vehicle
                        // is used.
                        _currentCategory = _categoryOrder[0];
                        VehicleData firstVeh = _vehiclesData.FirstOrDefault(v => v.Category == _categoryOrder[0]) ?? _vehiclesData[0];
                        _currentVehicleData = firstVeh;
                    }
                    // After a close, the preview was deleted, so every reopening passes the null
                    // check and queues a fresh preview.
                    if (_currentVehicleData != null && !_previewVehicle)
                    {
                        // COMPARER MODELE HASH
                        if (_selectedVehicle == null || _selectedVehicle.Model.Hash != new Model(_currentVehicleData.ModelName).Hash)
                            StartBuyVehicle();
                    }

                    // Activation de la caméra
                    if (!_firstCamera)
                    {
                        // The camera is created only when none exists, with a 55 degree field of
                        // view, and is made the active render camera.
                        if (_cameraMenu == null)
                            _cameraMenu = World.CreateCamera(_cameraPosition, _cameraRotation, 55.0f);
                        World.RenderingCamera = _cameraMenu;

                        _cameraDistance = 5.8f;
                        UpdateCamera();

                        _firstCamera = true;
                    }
                }
                else
                {
                    ResetTestDrive();
                }
            }
        }

        // While closed and not test driving, the teardown repeats every tick. Its null and flag
        // checks make later passes do nothing but reset the category scroll, and the return skips
        // all menu work.
        if (!_isMenuOpen && !_isTestDriving)
        {
            ResetTestDrive();
            return;
        }

        // Starting a test drive clears only the instance flag, so this clears the static mirror on
        // the next tick.
        if (!_isMenuOpen && IsMenuOpen)
            IsMenuOpen = false;

        // --- TEST DRIVE ---
        if (_isTestDriving)
        {
            // One second comes off each time game time passes the stored mark, so 60 starts end
            // the drive after about a minute. The help text then shows the selected vehicle's
            // short name and the seconds left.
            if (Game.GameTime > _testDriveNextSecond)
            {
                _testDriveNextSecond = Game.GameTime + 1000;
                _testDriveTimeLeft--;
                if (_testDriveTimeLeft <= 0)
                    EndTestDrive();
            }
            Screen.ShowHelpTextThisFrame(string.Format("~c~{0} ~c~- {1} sec", _currentVehicleData.Name, _testDriveTimeLeft));
            // Returning here skips menu input, the preview swap and all menu drawing during a test
            // drive.
            return;
        }

        // désactiver tous les contrôles sauf souris et navigation
        Function.Call(Hash.DISABLE_ALL_CONTROL_ACTIONS, 0);
        // All controls are disabled first so the game ignores input. Only cursor, click, arrow
        // (phone) and wheel controls are enabled again, which are the ones the menu reads below.
        Function.Call(Hash.ENABLE_CONTROL_ACTION, 0, (int)GTA.Control.CursorX, true);
        Function.Call(Hash.ENABLE_CONTROL_ACTION, 0, (int)GTA.Control.CursorY, true);
        Function.Call(Hash.ENABLE_CONTROL_ACTION, 0, (int)GTA.Control.Attack, true);
        Function.Call(Hash.ENABLE_CONTROL_ACTION, 0, (int)GTA.Control.PhoneLeft, true);
        Function.Call(Hash.ENABLE_CONTROL_ACTION, 0, (int)GTA.Control.PhoneRight, true);
        Function.Call(Hash.ENABLE_CONTROL_ACTION, 0, (int)GTA.Control.PhoneUp, true);
        Function.Call(Hash.ENABLE_CONTROL_ACTION, 0, (int)GTA.Control.PhoneDown, true);
        Function.Call(Hash.ENABLE_CONTROL_ACTION, 0, (int)GTA.Control.CursorScrollUp, true);
        Function.Call(Hash.ENABLE_CONTROL_ACTION, 0, (int)GTA.Control.CursorScrollDown, true);
        Function.Call(Hash.SET_MOUSE_CURSOR_THIS_FRAME);
        // Requests the texture dictionary holding the carousel thumbnails. DrawVehicleCarousel
        // draws only once it reports loaded.
        Function.Call(Hash.REQUEST_STREAMED_TEXTURE_DICT, "0", false);

        // Gestion mouvements multiples:
        float mouseX = Function.Call<float>(Hash.GET_DISABLED_CONTROL_NORMAL, 0, (int)GTA.Control.CursorX);
        // Cursor readings are normalised from 0 to 1 across the screen, the same unit as every
        // layout field.
        float mouseY = Function.Call<float>(Hash.GET_DISABLED_CONTROL_NORMAL, 0, (int)GTA.Control.CursorY);
        // One click reading is taken per tick and passed to every hit test, so one click can match
        // several of them.
        bool checkTest = Game.IsControlJustPressed(GTA.Control.Attack);

        // Central screen region where pressing the mouse starts a drag that rotates the preview.
        float rectX = 0.3f;
        float rectY = 0.15f;
        float rectWidth = 0.4f;
        float rectHeight = 0.55f;

        bool isMouseOverMenu = ((mouseX > rectX && mouseX < (rectX + rectWidth)) &&
                                 (mouseY > rectY && mouseY < (rectY + rectHeight)));
        // Region of the left panel's category list, 0.46 high to match the list background drawn
        // in DrawVehiclchlistMenu.
        bool isMouseOverVehicleMenu = (mouseX > _leftPanelX && mouseX < _leftPanelX + _leftPanelWidth) &&
                                 (mouseY > _leftPanelY && mouseY < (_leftPanelY + 0.46f));

        // Déplacement par la souris à l'intérieur ou à l'extérieur du menu
        if (Game.IsControlJustPressed(GTA.Control.CursorScrollUp) || Game.IsControlJustPressed(GTA.Control.CursorScrollDown))
        {
            // Over the category list, the wheel scrolls the list from 0 to Count - 7. Anywhere
            // else it zooms: up moves the camera in by 0.75, so 5.8 goes to 5.05, 4.3, 3.55 and is
            // then held at 3.5.
            bool isUp = Game.IsControlJustPressed(GTA.Control.CursorScrollUp);

            if (isMouseOverVehicleMenu)
            {
                // scroll uniquement catégories
                if (isUp && _categoryScrollIndex > 0)
                    _categoryScrollIndex--;
                else if (!isUp && _categoryScrollIndex < _categoryOrder.Count - 7)
                    _categoryScrollIndex++;
            }
            else
            {
                float zoomStep = isUp ? -0.75f : 0.75f;
                _cameraDistance = Math.Max(_cameraMinDistance, Math.Min(_cameraMaxDistance, _cameraDistance + zoomStep));
                UpdateCamera();
            }
        }

        int catIndex = _categoryOrder.IndexOf(_currentCategory);
        bool categoryChanged = false;

        // rotation du véhicule à la souris
        if (Game.IsControlJustPressed(GTA.Control.Attack)
            && isMouseOverMenu)
        {
            // The drag starts from the cursor X at the press. Releasing the button anywhere ends
            // it.
            _isRotatingVehicle = true;
            _oldPitch = Function.Call<float>(Hash.GET_DISABLED_CONTROL_NORMAL, 0, (int)GTA.Control.CursorX);
        }
        if (Game.IsControlJustReleased(GTA.Control.Attack))
        {
            _isRotatingVehicle = false;
        }

        // navigation catégories haut / bas
        if (Game.IsControlJustPressed(GTA.Control.PhoneUp) && catIndex > 0)
        {
            // Arrow keys move one category at a time and stop at the first and last entries.
            _currentCategory = _categoryOrder[catIndex - 1];
            categoryChanged = true;
        }
        if (Game.IsControlJustPressed(GTA.Control.PhoneDown) && catIndex < _categoryOrder.Count - 1)
        {
            _currentCategory = _categoryOrder[catIndex + 1];
            categoryChanged = true;
        }

        // Dragging right lowers the heading. A move from 0.50 to 0.55 gives 0.05 * 120 = 6
        // degrees, so a heading of 112 becomes 106.
        if (_isRotatingVehicle && _selectedVehicle != null)
        {
            float newX = Function.Call<float>(Hash.GET_DISABLED_CONTROL_NORMAL, 0, (int)GTA.Control.CursorX);
            float rotationDelta = (newX - _oldPitch) * rotationModMultiplier;
            _selectedVehicle.Heading = _selectedVehicle.Heading - rotationDelta;
            _oldPitch = newX;
        }

        // Si la catégorie a changé par les flèches, Recentrer seulement la liste et mettre à jour la sélection
        if (categoryChanged)
        {
            // Keeps the selected category inside the 7 visible rows. For example, index 8 with
            // scroll 0 moves the scroll to 2, and the result is clamped to the range 0 to 3.
            int maxVisible = 7;
            catIndex = _categoryOrder.IndexOf(_currentCategory);
            if (catIndex < _categoryScrollIndex)
                _categoryScrollIndex = catIndex;
            else if (catIndex >= _categoryScrollIndex + maxVisible)
                _categoryScrollIndex = catIndex - maxVisible + 1;

            _categoryScrollIndex = Math.Max(0, Math.Min(_categoryScrollIndex, _categoryOrder.Count - maxVisible));

            // Changing category selects its first vehicle and rewinds the carousel. An empty
            // category still rewinds the carousel but leaves the previous selection in place.
            List<VehicleData> newCategoryVehicles = _vehiclesData.FindAll(v => v.Category == _currentCategory);
            if (newCategoryVehicles.Count > 0)
            {
                _currentVehicleData = newCategoryVehicles[0];
                if (!_previewVehicle)
                {
                    // COMPARER MODELE HASH
                    if (_selectedVehicle == null || _selectedVehicle.Model.Hash != new Model(_currentVehicleData.ModelName).Hash)
                        StartBuyVehicle();
                }
            }
            _vehicleScrollIndex = 0;
        }

        // Gestion des véhicules disponibles dans la catégorie
        List<VehicleData> categoryVehicles = _vehiclesData.FindAll(v => v.Category == _currentCategory);

        // The filtered list is rebuilt every tick from _vehiclesData, so its order is file order.
        if (categoryVehicles.Count > 0)
        {
            // When the selection is not in this category, it is treated as index 0, so pressing
            // right then selects the second entry.
            int currentIndex = _currentVehicleData != null ? categoryVehicles.IndexOf(_currentVehicleData) : 0;
            if (currentIndex == -1) currentIndex = 0;

            bool vehicleChanged = false;

            // navigation véhicules gauche / droite
            if (Game.IsControlJustPressed(GTA.Control.PhoneLeft) && currentIndex > 0)
            {
                _currentVehicleData = categoryVehicles[currentIndex - 1];
                vehicleChanged = true;
            }
            if (Game.IsControlJustPressed(GTA.Control.PhoneRight) && currentIndex < categoryVehicles.Count - 1)
            {
                _currentVehicleData = categoryVehicles[currentIndex + 1];
                vehicleChanged = true;
            }

            if (vehicleChanged)
            {
                if (!_previewVehicle)
                {
                    // COMPARER MODELE HASH
                    if (_selectedVehicle == null || _selectedVehicle.Model.Hash != new Model(_currentVehicleData.ModelName).Hash)
                        StartBuyVehicle();
                }

                // Recentrer la liste sur le véhicule sélectionné
                int maxVisible = 7;
                // Scrolls the carousel so the new selection is visible. Index 9 with scroll 0
                // moves the scroll to 3. The Max with 0 keeps lists shorter than 7 at scroll 0,
                // because Count - 7 is negative for them.
                int newIdx = categoryVehicles.IndexOf(_currentVehicleData);
                if (newIdx < _vehicleScrollIndex)
                    _vehicleScrollIndex = newIdx;
                else if (newIdx >= _vehicleScrollIndex + maxVisible)
                    _vehicleScrollIndex = newIdx - maxVisible + 1;

                _vehicleScrollIndex = Math.Max(0, Math.Min(_vehicleScrollIndex, categoryVehicles.Count - maxVisible));
            }
        }

        if (checkTest)
        {
            // Every click is offered to all four handlers. Each one checks only its own rectangles
            // and returns on its own hit.
            ClickOnCategoryAndColorButtons(mouseX, mouseY);
            ClickOnVehicleButtons(mouseX, mouseY);
            ClickBuyButton(mouseX, mouseY);
            ClickOnDoorButton(mouseX, mouseY);

            // Zone clic plaque (même position que le champ du menu principal)
            float plateY = _topMenuY + _topMenuHeight + 0.01f;
            float inputPlateX = 0.5f;
            float inputPlateY = plateY + 0.018f;

            float plateFieldWidth = 0.18f;
            float plateFieldHeight = 0.035f;

            float plateMinX = inputPlateX - (plateFieldWidth / 2f);
            float plateMaxX = inputPlateX + (plateFieldWidth / 2f);
            float plateMinY = inputPlateY - (plateFieldHeight / 2f);
            float plateMaxY = inputPlateY + (plateFieldHeight / 2f);

            if (mouseX > plateMinX && mouseX < plateMaxX && mouseY > plateMinY && mouseY < plateMaxY)
            {
                string existing = _isSearching && !string.IsNullOrEmpty(_currentSearch)
                    ? _currentSearch
                    : _vehPlate;

                // GetUserInput opens the on-screen keyboard and waits for it to close. It is
                // seeded with the plate shown now and limited to 8 characters. An empty result
                // leaves the plate unchanged.
                string result = Game.GetUserInput(WindowTitle.FMMC_KEY_TIP10, existing, 8);

                if (!string.IsNullOrEmpty(result))
                {
                    // Example: "ab-12 c" becomes "AB12 C", since only letters, digits and spaces
                    // are kept.
                    result = result.ToUpper();
                    result = new string(result.Where(c => char.IsLetterOrDigit(c) || c == ' ').ToArray());

                    _currentSearch = result;
                    _isSearching = true;

                    // MAJ plaque véhicule preview
                    UpdateVehiclePlate();
                }
                // The rest of this tick, including the swap steps and all drawing, is skipped
                // after the plate dialog.
                return; // Stoppe le traitement de ce clic
            }
        }

        // Fade-in runs 25, 50 up to 250, then 275 is clamped to 255 on the eleventh tick, which
        // ends the fade.
        if (_openingVehicle && _selectedVehicle != null)
        {
            _vehicleOpacity += 25; // valeur de base 25
            if (_vehicleOpacity >= 255)
            {
                _vehicleOpacity = 255;
                _openingVehicle = false;
            }
            _selectedVehicle.Opacity = _vehicleOpacity;
        }

        // Swap step 1: once the model has streamed, the replacement is spawned 50 units below the
        // pivot, hidden, frozen, locked and painted. If creation fails, the request is still
        // cleared and no swap starts.
        if (_isReplacingSelectedVehicle && _selectedVehicleNextModel != default(Model) && _selectedVehicleNextModel.IsLoaded)
        {
            // The replacement is created 50 units below the pivot rather than on top of the
            // current preview.
            Vector3 tempPos = _cameraSwitchPos + new Vector3(0, 0, -50.0f);
            _tempVehicle = World.CreateVehicle(_selectedVehicleNextModel, tempPos, _previewHeading);
            _selectedVehicleNextModel.MarkAsNoLongerNeeded();
            if (_tempVehicle != null)
            {
                _tempVehicle.IsCollisionEnabled = false;
                _tempVehicle.IsVisible = false;
                _tempVehicle.Velocity = Vector3.Zero;
                _tempVehicle.RotationVelocity = Vector3.Zero;
                _tempVehicle.IsEngineRunning = false;
                _tempVehicle.IsInvincible = true;
                _tempVehicle.LockStatus = VehicleLockStatus.Locked;

                Function.Call(Hash.SET_VEHICLE_CUSTOM_PRIMARY_COLOUR, _tempVehicle.Handle, _currentColor[0], _currentColor[1], _currentColor[2]);
                Function.Call(Hash.SET_VEHICLE_CUSTOM_SECONDARY_COLOUR, _tempVehicle.Handle, _currentColor[0], _currentColor[1], _currentColor[2]);

                _useTempVehicle = true;
            }
            _isReplacingSelectedVehicle = false;
            _selectedVehicleNextModel = default(Model);
        }

        // Swap step 2, on the next tick: the hidden replacement is moved onto the preview spot and
        // shown. From then on, the old preview fades out in the same place.
        if (_useTempVehicle && _tempVehicle != null && !_adjustingOpacity)
        {
            _tempVehicle.IsCollisionEnabled = false;
            _tempVehicle.Position = _cameraSwitchPos;
            _tempVehicle.Heading = _previewHeading;
            _tempVehicle.IsVisible = true;
            _tempVehicle.Velocity = Vector3.Zero;
            _tempVehicle.RotationVelocity = Vector3.Zero;
            _tempVehicle.IsEngineRunning = false;
            _tempVehicle.IsInvincible = true;
            _tempVehicle.LockStatus = VehicleLockStatus.Locked;
            _adjustingOpacity = true;
        }
        else if (_adjustingOpacity)
        {
            // Swap step 3: the old preview loses collision and 25 alpha per tick, and is deleted
            // once its opacity reaches zero or below. When there is no old preview, the
            // replacement takes over on the first pass.
            if (_selectedVehicle != null)
            {
                _selectedVehicle.IsCollisionEnabled = false;
                _selectedVehicle.Opacity -= 25;
                if (_selectedVehicle.Opacity <= 0)
                {
                    _selectedVehicle.Delete();
                    _selectedVehicle = null;
                }
            }

            // Takeover: the replacement becomes the preview. The plate cache is cleared so its
            // plate is written. It is placed on the ground with collision and starts the fade-in
            // from opacity 0.
            if (_selectedVehicle == null)
            {
                _selectedVehicle = _tempVehicle;
                _lastPlate = "";
                UpdateVehiclePlate();

                _selectedVehicle.IsCollisionEnabled = true;

                Function.Call(Hash.SET_VEHICLE_ON_GROUND_PROPERLY, _selectedVehicle.Handle);

                _selectedVehicle.Velocity = Vector3.Zero;
                _selectedVehicle.RotationVelocity = Vector3.Zero;
                _selectedVehicle.IsEngineRunning = false;
                _selectedVehicle.IsInvincible = true;
                _selectedVehicle.LockStatus = VehicleLockStatus.Locked;
                _tempVehicle = null;

                // Opacity is set to 0 just as the fade-in starts, so the new car grows from
                // invisible while the old one is already gone.
                _selectedVehicle.Opacity = 0;
                _vehicleOpacity = 0;
                _openingVehicle = true;

                _useTempVehicle = false;
                _adjustingOpacity = false;

                // A selection made during the swap was not queued, so its preview starts now.
                if (_currentVehicleData != null && _selectedVehicle.Model.Hash != new Model(_currentVehicleData.ModelName).Hash)
                    StartBuyVehicle();
            }
        }

        // The camera position is recomputed every open tick, so a zoom change made through any
        // path shows up at once.
        if (_isMenuOpen && _firstCamera)
        {
            UpdateCamera();
        }

        // Draw order each tick: top banner, left category and palette panel, right info panel,
        // bottom carousel.
        DrawMainMenu();
        DrawVehiclchlistMenu();
        DrawVehicleButtons();
        DrawVehicleCarousel();

        // Màj plaque
        if (_selectedVehicle != null)
        {
            // Runs every tick. UpdateVehiclePlate only calls the native when the shown text
            // differs from _lastPlate.
            UpdateVehiclePlate();
        }
    }

    /// <summary>
    /// Despite its name, it tears down the showroom rather than the test drive. It deletes the
    /// preview, gives rendering back to the gameplay camera and rewinds the category scroll,
    /// leaving _testDriveVehicle and _isTestDriving untouched. It runs on close, after any click on
    /// the buy button, at the start of a test drive, and on every idle tick.
    /// </summary>
    private void ResetTestDrive()
    {
        // Supprimer véhicule aperçu
        if (_selectedVehicle != null)
        {
            _selectedVehicle.Delete();
            _selectedVehicle = null;
        }

        // Supprimer caméra
        if (_firstCamera)
        {
            // Setting the rendering camera to null hands the view back to the game's own camera
            // before the scripted one is deleted.
            World.RenderingCamera = null;
            if (_cameraMenu != null)
            {
                _cameraMenu.Delete();
                _cameraMenu = null;
            }
            _firstCamera = false;
        }

        _categoryScrollIndex = 0;
    }

    // Clic sur les catégories et la palette de couleurs
    private void ClickOnCategoryAndColorButtons(float midX, float midY)
    {
        // Uses the row layout of DrawVehiclchlistMenu. With _leftPanelY at 0.1, the first visible
        // row spans y 0.16 to 0.212 and the next starts at 0.216, a stride of 0.056.
        float panelY = _leftPanelY;
        float catStartY = panelY + 0.06f;
        float catH = 0.052f;
        float catGap = 0.004f;
        int maxCatVisible = 7;
        float currentCatY = catStartY;

        for (int i = 0; i < maxCatVisible; i++)
        {
            int catIdx = _categoryScrollIndex + i;
            if (catIdx >= _categoryOrder.Count) break;

            if (midX > _leftPanelX && midX < _leftPanelX + _leftPanelWidth && midY > currentCatY && midY < currentCatY + catH)
            {
                _currentCategory = _categoryOrder[catIdx];
                _vehicleScrollIndex = 0;
                List<VehicleData> categoryVehicles = _vehiclesData.FindAll(v => v.Category == _currentCategory);
                if (categoryVehicles.Count > 0)
                {
                    _currentVehicleData = categoryVehicles[0];
                    // This path calls StartBuyVehicle without comparing models; StartBuyVehicle
                    // itself only recolours when the model is unchanged. A hit returns before the
                    // palette is tested.
                    StartBuyVehicle();
                }
                return;
            }

            currentCatY += (catH + catGap);
        }

        // Palette de couleurs : 3 lignes de 5
        float paletteY = panelY + 0.46f + 0.012f;
        // Palette squares are 0.023 wide with a stride of 0.029, starting at x 0.033. The first
        // row starts at y 0.662 (0.572 + 0.09), and rows are 0.035 apart.
        float colorSize = 0.023f;
        float colorGap = 0.006f;
        float colorStartX = _leftPanelX + 0.018f;
        float firstRowY = paletteY + 0.09f;

        for (int row = 0; row < 3; row++)
        {
            float rowY = firstRowY + row * 0.035f;
            for (int k = 0; k < 5; k++)
            {
                float xb = colorStartX + k * (colorSize + colorGap);
                if (midX > xb && midX < xb + colorSize && midY > rowY && midY < rowY + colorSize)
                {
                    // The chosen triple becomes the colour for the preview now and for any later
                    // preview, purchase or test-drive car.
                    _currentColor = _rgbValues[row * 5 + k];
                    ApplyCurrentColor();
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Repaints only the showroom preview, in both primary and secondary slots. Cars spawned later
    /// receive _currentColor through SpawnVehicle or the swap code.
    /// </summary>
    private void ApplyCurrentColor()
    {
        if (_selectedVehicle == null)
            return;

        Function.Call(Hash.SET_VEHICLE_CUSTOM_PRIMARY_COLOUR, _selectedVehicle.Handle, _currentColor[0], _currentColor[1], _currentColor[2]);
        Function.Call(Hash.SET_VEHICLE_CUSTOM_SECONDARY_COLOUR, _selectedVehicle.Handle, _currentColor[0], _currentColor[1], _currentColor[2]);
    }

    // Clic sur véhicule dans la liste
    private void ClickOnVehicleButtons(float midX, float midY)
    {
        // Uses the carousel layout of DrawVehicleCarousel: 7 tiles 0.105 wide with 0.012 gaps,
        // 0.807 in total, so the row starts at x 0.0965. Tile i begins at 0.0965 + i * 0.117, over
        // y 0.817 to 0.987.
        List<VehicleData> filteredList = _vehiclesData.FindAll(v => v.Category == _currentCategory);
        int maxButtons = 7;
        int startIndex = _vehicleScrollIndex;
        float btnW = 0.105f;
        float btnH = 0.17f;
        float btnGap = 0.012f;
        float totalW = maxButtons * btnW + (maxButtons - 1) * btnGap;
        float startX = 0.5f - (totalW / 2f);
        float buttonY = _carouselY + 0.022f;

        for (int i = 0; i < maxButtons; i++)
        {
            int listIndex = startIndex + i;
            if (listIndex >= filteredList.Count) break;

            VehicleData veh = filteredList[listIndex];
            float btnMinX = startX + i * (btnW + btnGap);
            float btnMaxX = btnMinX + btnW;

            if (midX > btnMinX && midX < btnMaxX && midY > buttonY && midY < buttonY + btnH)
            {
                _currentVehicleData = veh;
                if (!_previewVehicle)
                {
                    // COMPARER MODELE HASH
                    if (_selectedVehicle == null || _selectedVehicle.Model.Hash != new Model(_currentVehicleData.ModelName).Hash)
                        StartBuyVehicle();
                }
                return;
            }
        }
    }

    /// <summary>
    /// Rebuilds the stacking of DrawVehicleButtons: 0.02 top margin, 0.04 for the name and 0.1 for
    /// the price, plus 0.18 for four 0.045 stat rows when a preview exists. With a preview, Test
    /// Drive spans y 0.44 to 0.495 and Buy 0.505 to 0.56; without one, both are 0.18 higher.
    /// </summary>
    private void ClickBuyButton(float midX, float midY)
    {
        if (_currentVehicleData == null) return;

        float bosWidth = _rightPanelWidth * 0.85f;
        float bosHeight = 0.055f;
        float bosX = _rightPanelX + (_rightPanelWidth - bosWidth) / 2f;

        float currentY = _rightPanelY + 0.02f;
        currentY += 0.04f;  // nom
        currentY += 0.1f;   // prix
        if (_selectedVehicle != null)
            currentY += 0.18f;  // statistiques

        float bosY1 = currentY;               // Test Drive
        float bosY2 = bosY1 + bosHeight + 0.01f; // Acheter

        // Test Drive
        if (midX > bosX && midX < bosX + bosWidth && midY > bosY1 && midY < bosY1 + bosHeight)
        {
            EnterVehDebuttestDrive();
            return;
        }

        // Acheter
        if (midX > bosX && midX < bosX + bosWidth && midY > bosY2 && midY < bosY2 + bosHeight)
        {
            // The money is deducted before the car is spawned.
            if (Game.Player.Money >= _currentVehicleData.Price)
            {
                Game.Player.Money -= _currentVehicleData.Price;
                // The bought car appears at a fixed lot position and heading, painted in the
                // current palette colour.
                Vector3 spawnPos = new Vector3(-48.57599f, -1109.485f, 25.71584f);

                Vehicle purVehSpawn = SpawnVehicle(_currentVehicleData.ModelName, spawnPos, 71.47862f, _currentColor);

                if (purVehSpawn != null)
                {
                    // The plate follows the same rule as the preview: a typed plate wins over the
                    // generated one.
                    string purFinalPlate = _vehPlate;
                    if (_isSearching && !string.IsNullOrEmpty(_currentSearch))
                        purFinalPlate = _currentSearch;

                    Function.Call(Hash.SET_VEHICLE_NUMBER_PLATE_TEXT, purVehSpawn.Handle, purFinalPlate);

                    // Véhicule propre
                    Function.Call(Hash.SET_VEHICLE_DIRT_LEVEL, purVehSpawn.Handle, 0f);

                    // After the warp is requested, the loop yields one frame at a time for up to
                    // 1000 ms of game time, until the player is inside. Only then is the car
                    // passed to VHud.VHud.AutoSaveVehicle.
                    Game.Player.Character.Task.WarpIntoVehicle(purVehSpawn, VehicleSeat.Driver);

                    int _waitTimeout = Game.GameTime + 1000;
                    while (Game.Player.Character.CurrentVehicle != purVehSpawn && Game.GameTime < _waitTimeout)
                        GTA.Script.Wait(0);

                    if (Game.Player.Character.CurrentVehicle == purVehSpawn)
                        VHud.VHud.AutoSaveVehicle(purVehSpawn);
                }

                // "C0" formats the price as currency of the current culture with no decimals.
                Notification.Show("~g~Achat réussi !~s~ " + _currentVehicleData.Name + " acheté pour ~strikethrough~" + _currentVehicleData.Price.ToString("C0"), false);
            }
            else
            {
                Notification.Show("~r~Pas assez d'argent pour acheter ce véhicule.", false);
            }
            // The menu closes whether the purchase succeeded or not, and the showroom is torn down
            // right away.
            _isMenuOpen = false;
            IsMenuOpen = false;
            ResetTestDrive();
        }
    }

    /// <summary>
    /// Treats a bone as present when its lookup gives an index other than -1. Any exception from
    /// the lookup counts as absent.
    /// </summary>
    bool IsBoneAvailable(Vehicle veh, string boneName)
    {
        try { return veh.Bones[boneName].Index != -1; }
        catch { return false; }
    }

    // Estimation du nombre de portes disponibles
    int GetModificationCount()
    {
        // Counts the bonnet, boot and two rear-door bones, so the result ranges from 0 to 4, and
        // is 4 when no preview exists. DrawVehicleButtons enables the rear buttons only at 4, so a
        // car with a bonnet and boot but no rear doors scores 2 and shows them greyed.
        if (_selectedVehicle == null) return 4;
        int count = 0;
        if (IsBoneAvailable(_selectedVehicle, "bonnet")) count += 1;
        if (IsBoneAvailable(_selectedVehicle, "boot")) count += 1;
        if (IsBoneAvailable(_selectedVehicle, "door_dside_r")) count += 1;
        if (IsBoneAvailable(_selectedVehicle, "door_pside_r")) count += 1;

        return count;
    }

    // Application des modifications
    void SetVehMod(Vehicle veh, int doorIndex, bool isOpen)
    {
        // Opens or shuts one door through natives, using the door's index in VehicleDoorIndex. A
        // null vehicle is ignored.
        if (veh == null) return;
        if (isOpen)
        {
            Function.Call(Hash.SET_VEHICLE_DOOR_OPEN, veh.Handle, doorIndex, false, false);
            return;
        }
        Function.Call(Hash.SET_VEHICLE_DOOR_SHUT, veh.Handle, doorIndex, false);
    }

    // Clic sur les boutons de portes
    private void ClickOnDoorButton(float midX, float midY)
    {
        // Any click while a preview exists walks the buttons in order, first re-applying each
        // one's stored state to the car. On the hit button, it toggles that state, opens or closes
        // the door and stops, so later buttons are not re-applied on that click.
        if (_selectedVehicle == null) return;

        // Hit rectangles start at about (0.8175, 0.645). Columns are 0.085 apart (i % 2) and rows
        // 0.043 apart (i / 2), giving 2 columns by 3 rows.
        float buttonY = _rightPanelY + 0.48f + 0.015f + 0.05f;
        float buttonX = _rightPanelX + 0.045f + _rightPanelWidth / 2f - (doorButtonSize * 3 + buttonGap * 2) / 2f;

        for (int i = 0; i < _modificationNames.Length; i++)
        {
            float xb = buttonX + (i % 2) * (doorButtonSize + buttonGap);
            float yb = buttonY + (i / 2) * (doorButtonHeight + buttonGap);

            // Réappliquer l'état actuel de la porte
            switch (_modificationNames[i])
            {
                // Each button name maps to one door index. A name added to _modificationNames
                // without a case here would be ignored by both switches.
                case "Hood":
                    SetVehMod(_selectedVehicle, (int)VehicleDoorIndex.Hood, _doorStates[i]);
                    break;
                case "Trunk":
                    SetVehMod(_selectedVehicle, (int)VehicleDoorIndex.Trunk, _doorStates[i]);
                    break;
                case "Door_L":
                    SetVehMod(_selectedVehicle, (int)VehicleDoorIndex.FrontLeftDoor, _doorStates[i]);
                    break;
                case "Door_R":
                    SetVehMod(_selectedVehicle, (int)VehicleDoorIndex.FrontRightDoor, _doorStates[i]);
                    break;
                case "Door_L_Rear":
                    SetVehMod(_selectedVehicle, (int)VehicleDoorIndex.BackLeftDoor, _doorStates[i]);
                    break;
                case "Door_R_Rear":
                    SetVehMod(_selectedVehicle, (int)VehicleDoorIndex.BackRightDoor, _doorStates[i]);
                    break;
            }

            if (midX > xb && midX < xb + doorButtonSize && midY > yb && midY < yb + doorButtonHeight)
            {
                _doorStates[i] = !_doorStates[i];
                switch (_modificationNames[i])
                {
                    case "Hood":
                        if (_doorStates[i]) _selectedVehicle.Doors[VehicleDoorIndex.Hood].Open(false, false);
                        else _selectedVehicle.Doors[VehicleDoorIndex.Hood].Close(false);
                        break;
                    case "Trunk":
                        if (_doorStates[i]) _selectedVehicle.Doors[VehicleDoorIndex.Trunk].Open(false, false);
                        else _selectedVehicle.Doors[VehicleDoorIndex.Trunk].Close(false);
                        break;
                    case "Door_L":
                        if (_doorStates[i]) _selectedVehicle.Doors[VehicleDoorIndex.FrontLeftDoor].Open(false, false);
                        else _selectedVehicle.Doors[VehicleDoorIndex.FrontLeftDoor].Close(false);
                        break;
                    case "Door_R":
                        if (_doorStates[i]) _selectedVehicle.Doors[VehicleDoorIndex.FrontRightDoor].Open(false, false);
                        else _selectedVehicle.Doors[VehicleDoorIndex.FrontRightDoor].Close(false);
                        break;
                    case "Door_L_Rear":
                        if (_doorStates[i]) _selectedVehicle.Doors[VehicleDoorIndex.BackLeftDoor].Open(false, false);
                        else _selectedVehicle.Doors[VehicleDoorIndex.BackLeftDoor].Close(false);
                        break;
                    case "Door_R_Rear":
                        if (_doorStates[i]) _selectedVehicle.Doors[VehicleDoorIndex.BackRightDoor].Open(false, false);
                        else _selectedVehicle.Doors[VehicleDoorIndex.BackRightDoor].Close(false);
                        break;
                }
                break;
            }
        }
    }

    // Démarrage du test drive
    private void EnterVehDebuttestDrive()
    {
        // Ignored when nothing is selected or a drive is already running.
        if (_currentVehicleData == null || _isTestDriving)
            return;

        // Sauvegarder position/heading exacts
        _testDriveSavedPos = Game.Player.Character.Position;
        // Flags are set before spawning. Clearing _isMenuOpen means the menu is closed when the
        // drive ends, and the tick's idle teardown takes over.
        _testDriveSavedHeading = Game.Player.Character.Heading;

        _isTestDriving = true;
        _isMenuOpen = false;
        _testDriveTimeLeft = 60;
        _testDriveNextSecond = Game.GameTime + 1000;

        // Removes the showroom preview and the scripted camera, so the drive is played from the
        // normal game view.
        ResetTestDrive();

        // The test car spawns at a fixed point outside, unlocked, clean and with a fixed plate,
        // and the player is warped into the driver's seat.
        Vector3 spawnPos = new Vector3(-26.5539f, -1082.248f, 26.5427f);
        float heading = 71.3689f;

        _testDriveVehicle = SpawnVehicle(_currentVehicleData.ModelName, spawnPos, heading, _currentColor);

        if (_testDriveVehicle != null)
        {
            Function.Call(Hash.SET_VEHICLE_NUMBER_PLATE_TEXT, _testDriveVehicle.Handle, "TEST DRIVE");
            Function.Call(Hash.SET_VEHICLE_DIRT_LEVEL, _testDriveVehicle.Handle, 0f);
            _testDriveVehicle.LockStatus = VehicleLockStatus.Unlocked;
            Game.Player.Character.Task.WarpIntoVehicle(_testDriveVehicle, VehicleSeat.Driver);
        }
        else
        {
            Notification.Show("Impossible de créer le véhicule de test", false);
            // When the spawn fails, the drive is ended at once, which teleports the player back
            // and clears the flag.
            EndTestDrive();
        }
    }

    /// <summary>
    /// Finishes a drive, from the countdown or from a failed spawn. It deletes the test car, puts
    /// the player back at the saved position and heading, and zeroes the timer. The guard makes
    /// repeat calls harmless.
    /// </summary>
    private void EndTestDrive()
    {
        if (!_isTestDriving) return;

        if (_testDriveVehicle != null)
        {
            _testDriveVehicle.Delete();
            _testDriveVehicle = null;
        }

        // The player returns to where the drive began, next to the dealership marker.
        Game.Player.Character.Position = _testDriveSavedPos;
        Game.Player.Character.Heading = _testDriveSavedHeading;

        _isTestDriving = false;
        _testDriveTimeLeft = 0;

        Notification.Show("Fin du test drive.", false);
    }

    /// <summary>
    /// Writes the shown plate onto the preview, the typed plate when present and the generated one
    /// otherwise. The comparison with _lastPlate makes the per-tick call cheap.
    /// </summary>
    private void UpdateVehiclePlate()
    {
        if (_selectedVehicle == null) return;

        string plateToShow = _vehPlate;
        if (_isSearching && !string.IsNullOrEmpty(_currentSearch))
            plateToShow = _currentSearch;

        // Cache — évite FFI inutile quand plaque identique
        if (plateToShow == _lastPlate)
            return;

        Function.Call(Hash.SET_VEHICLE_NUMBER_PLATE_TEXT, _selectedVehicle.Handle, plateToShow);
        _lastPlate = plateToShow;
    }

    /// <summary>
    /// Draws the top banner with the title, then below it a label with the current plate and a grey
    /// box 0.14 by 0.035 centred at y about 0.138.
    /// </summary>
    private void DrawMainMenu()
    {
        float midX = 0.5f;

        // === Panneau principal ===
        DrawRect(midX, _topMenuY + _topMenuHeight / 2f, 0.25f, _topMenuHeight, Color.FromArgb(180, 10, 10, 10));

        // --- Titre ---
        DrawText("V Vehicules", midX, _topMenuY + 0.012f, 0.85f, Color.FromArgb(0, 220, 100));

        // --- Champ plaque ---
        float inputY = _topMenuY + _topMenuHeight + 0.01f;
        // Same choice between typed and generated plate as UpdateVehiclePlate, so the label
        // matches the car.
        string inputText = _isSearching && !string.IsNullOrEmpty(_currentSearch)
            ? _currentSearch
            : _vehPlate;
        DrawText("Plaque de l'Immatriculation : " + inputText, 0.5f, inputY + 0.0035f, 0.35f, Color.White);

        float searchWidth = 0.14f;
        float searchHeight = 0.035f;
        DrawRect(0.5f, inputY + 0.018f, searchWidth, searchHeight, Color.FromArgb(180, 60, 60, 60));
    }

    /// <summary>
    /// Left panel: a 0.46-high list background, up to 7 category rows from the scroll index, with
    /// the selected one in green and black text, then a 0.21-high palette section of 15 squares.
    /// Its positions match the hit tests in ClickOnCategoryAndColorButtons.
    /// </summary>
    private void DrawVehiclchlistMenu()
    {
        float menuStartY = _leftPanelY;
        float vW = 0.46f;
        float panelMidX = _leftPanelX + _leftPanelWidth / 2f;

        // Backgrounds are drawn only once "commonmenu" has loaded. DrawVehicleCarousel requests it
        // every tick, so the first frames can lack them.
        if (Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, "commonmenu"))
        {
            Function.Call(Hash.DRAW_SPRITE, "commonmenu", "gradient_bgd", panelMidX, menuStartY + vW / 2f, _leftPanelWidth, vW, 0f, 180, 255, 255, 255);
        }

        // Titre menu véhicules
        DrawText("V Dealership", panelMidX, menuStartY + 0.02f, 0.38f, Color.White);

        // Liste déroulante des catégories
        float catStartY = menuStartY + 0.06f;
        float catH = 0.052f;
        float catGap = 0.004f;
        int maxCatVisible = 7;
        float currentCatY = catStartY;

        for (int i = 0; i < maxCatVisible; i++)
        {
            int catIdx = _categoryScrollIndex + i;
            if (catIdx >= _categoryOrder.Count) break;

            string cat = _categoryOrder[catIdx];
            bool isCatSelected = (cat == _currentCategory);

            Color catColor = isCatSelected ? Color.FromArgb(0, 220, 100) : Color.FromArgb(160, 35, 35, 35);
            Color catTextColor = isCatSelected ? Color.Black : Color.White;

            DrawRect(panelMidX, currentCatY + catH / 2f, _leftPanelWidth - 0.012f, catH, catColor);
            DrawText(cat, panelMidX, currentCatY + 0.012f, 0.34f, catTextColor);

            currentCatY += (catH + catGap);
        }

        // === Section palette de couleurs ===
        float vehSecY = menuStartY + vW + 0.012f;

        // The palette section starts at y 0.572, just under the category list. Its three square
        // rows start at 0.662, 0.697 and 0.732.
        float vehItemHeight = 0.21f;
        if (Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, "commonmenu"))
        {
            Function.Call(Hash.DRAW_SPRITE, "commonmenu", "gradient_bgd", panelMidX, vehSecY + vehItemHeight / 2f, _leftPanelWidth, vehItemHeight, 0f, 180, 255, 255, 255);
        }

        DrawText("Véhicule Actif", panelMidX, vehSecY + 0.018f, 0.35f, Color.White);

        // --- Carrés de couleur ---
        float neoVehH = 0.023f;
        float neoVehGap = 0.006f;
        float neoVehStartX = _leftPanelX + 0.018f;

        float neoB1Y = vehSecY + 0.09f;
        float neoB2Y = neoB1Y + 0.035f;
        float neoB3Y = neoB2Y + 0.035f;

        // Ligne 1 : 5 Couleurs de base carrées
        for (int k = 0; k < 5; k++)
        {
            // Row k reads _colorList at index row * 5 + k, the same index the click handler uses
            // for _rgbValues.
            float xb = neoVehStartX + k * (neoVehH + neoVehGap);
            DrawRect(xb + neoVehH / 2f, neoB1Y + neoVehH / 2f, neoVehH, neoVehH, _colorList[k]);
        }

        // Ligne 2 : 5 Couleurs suivantes carrées
        for (int k = 0; k < 5; k++)
        {
            float xb = neoVehStartX + k * (neoVehH + neoVehGap);
            DrawRect(xb + neoVehH / 2f, neoB2Y + neoVehH / 2f, neoVehH, neoVehH, _colorList[5 + k]);
        }

        // Ligne 3 : 5 Couleurs finales carrées
        for (int k = 0; k < 5; k++)
        {
            float xb = neoVehStartX + k * (neoVehH + neoVehGap);
            DrawRect(xb + neoVehH / 2f, neoB3Y + neoVehH / 2f, neoVehH, neoVehH, _colorList[10 + k]);
        }
    }

    // Détecte si les portes latérales existent
    private void GetLeftRightSideDoorsAvailability(out bool showLeft, out bool showRight)
    {
        // Both outputs stay true for any vehicle or when there is no preview, and become false for
        // bikes, bicycles, boats, helicopters and planes. DrawVehicleButtons uses them to enable
        // the Hood and Trunk buttons.
        showLeft = true;
        showRight = true;
        if (_selectedVehicle == null) return;

        Model model = _selectedVehicle.Model;
        if (model.IsBike || model.IsBicycle)
        {
            showLeft = false;
            showRight = false;
            return;
        }
        if (model.IsBoat || model.IsHelicopter || model.IsPlane)
        {
            showLeft = false;
            showRight = false;
            return;
        }
    }

    /// <summary>
    /// Right panel, drawn only when something is selected: name, price, four stat bars when a
    /// preview exists, the Test Drive and Buy buttons, then the door grid.
    /// </summary>
    private void DrawVehicleButtons()
    {
        if (_currentVehicleData == null) return;

        bool showL; bool showR;
        GetLeftRightSideDoorsAvailability(out showL, out showR);
        int availableDoors = GetModificationCount();

        float menuStartY = _rightPanelY;
        float vehicleListHeight = 0.48f;
        float panelMidX = _rightPanelX + _rightPanelWidth / 2f;

        // Fond noir plein
        if (Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, "commonmenu"))
        {
            Function.Call(Hash.DRAW_SPRITE, "commonmenu", "gradient_bgd", panelMidX, menuStartY + vehicleListHeight / 2f, _rightPanelWidth, vehicleListHeight, 0f, 180, 255, 255, 255);
        }
        float infoY = menuStartY + 0.02f;

        // Nom du véhicule
        DrawText(_currentVehicleData.FullName, panelMidX, infoY + 0.02f, 0.47f, Color.White);
        infoY += 0.04f;

        // Prix
        DrawText("à partir de " + _currentVehicleData.Price.ToString("C0"), panelMidX, infoY + 0.02f, 0.5f, Color.FromArgb(0, 220, 100));
        infoY += 0.1f;

        // === Section Statistiques ===
        if (_selectedVehicle != null)
        {
            // Bars are 0.1365 wide (78% of the panel). Each stat score is divided by 200 and
            // multiplied by 100, so a top-speed score of 150 fills 75%, about 0.102.
            float barWidth = _rightPanelWidth * 0.78f;
            float barHeight = 0.016f;

            const float STAT_MAX = 200f; // Seuil commun
            float speed = VehicleStats.GetVehTopSpeed(_selectedVehicle) / STAT_MAX * 100f;
            float accel = VehicleStats.GetVehAcceleration(_selectedVehicle) / STAT_MAX * 100f;
            float braking = VehicleStats.GetVehBraking(_selectedVehicle) / STAT_MAX * 100f;
            float traction = VehicleStats.GetVehTraction(_selectedVehicle) / STAT_MAX * 100f;

            // Left justification is switched on around the bars and set back to centred
            // afterwards.
            Function.Call(Hash.SET_TEXT_JUSTIFICATION, 1);
            Function.Call(Hash.SET_TEXT_CENTRE, false);

            DrawStatBar("Vitesse Maximale", speed, barWidth, barHeight, ref infoY);
            DrawStatBar("Accélération", accel, barWidth, barHeight, ref infoY);
            DrawStatBar("Freinage", braking, barWidth, barHeight, ref infoY);
            DrawStatBar("Traction", traction, barWidth, barHeight, ref infoY);

            Function.Call(Hash.SET_TEXT_JUSTIFICATION, 0);
            Function.Call(Hash.SET_TEXT_CENTRE, true);
        }

        float bosWidth = _rightPanelWidth * 0.85f;
        float bosHeight = 0.055f;

        // Faire un essai
        DrawRect(panelMidX, infoY + (bosHeight / 2), bosWidth, bosHeight, Color.FromArgb(220, 55, 55, 55));
        DrawText("Faire un essai", panelMidX, infoY + 0.013f, 0.39f, Color.White);
        infoY += (bosHeight + 0.01f);

        // Acheter
        DrawRect(panelMidX, infoY + bosHeight / 2, bosWidth, bosHeight, Color.FromArgb(0, 200, 80));
        DrawText("Acheter", panelMidX, infoY + 0.013f, 0.39f, Color.Black);

        // Gestion des portes
        float doorSectionY = menuStartY + vehicleListHeight + 0.0135f;
        float doorSectionHeight = 0.185f;

        if (Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, "commonmenu"))
        {
            Function.Call(Hash.DRAW_SPRITE, "commonmenu", "gradient_bgd", panelMidX, doorSectionY + doorSectionHeight / 2f, _rightPanelWidth, doorSectionHeight, 0f, 180, 255, 255, 255);
        }
        DrawText("Gestion des Portes", panelMidX, doorSectionY + 0.01f, 0.35f, Color.White);

        float doorsStartY = doorSectionY + 0.05f;
        float doorsStartX = panelMidX - (doorButtonSize * 2 + buttonGap) / 2f;

        for (int i = 0; i < _modificationNames.Length; i++)
        {
            float xb = doorsStartX + (i % 2) * (doorButtonSize + buttonGap);
            float yb = doorsStartY + (i / 2) * (doorButtonHeight + buttonGap);

            // Disponibilité des boutons selon le véhicule
            bool isBtnAvailable = true;
            // Rear buttons need all four counted bones. Hood and Trunk depend on the vehicle-type
            // check, and the front doors are always enabled.
            if (_modificationNames[i] == "Door_L_Rear" || _modificationNames[i] == "Door_R_Rear") isBtnAvailable = (availableDoors >= 4);
            else if (_modificationNames[i] == "Hood") isBtnAvailable = showL;
            else if (_modificationNames[i] == "Trunk") isBtnAvailable = showR;

            // Unavailable buttons are dim grey, open ones green, closed ones solid grey.
            Color btnColor = !isBtnAvailable ? Color.FromArgb(100, 45, 45, 45) : (_doorStates[i] ? Color.FromArgb(0, 200, 80) : Color.FromArgb(60, 60, 60));
            DrawRect(xb + doorButtonSize / 2, yb + doorButtonHeight / 2, doorButtonSize, doorButtonHeight, btnColor);
            DrawText(_modificationNames[i], xb + doorButtonSize / 2, yb + 0.007f, 0.25f, isBtnAvailable ? Color.White : Color.Gray);
        }
    }

    // Bandeau des véhicules de la catégorie
    private void DrawVehicleCarousel()
    {
        // Bottom strip of up to 7 tiles from _vehicleScrollIndex, each with a background, a
        // thumbnail and a name label. Arrows are added when the category has more than 7 vehicles.
        List<VehicleData> filteredList = _vehiclesData.FindAll(v => v.Category == _currentCategory);
        int maxButtons = 7;
        int startIndex = _vehicleScrollIndex;
        float btnW = 0.105f;
        float btnH = 0.17f;
        float btnGap = 0.012f;
        float totalW = maxButtons * btnW + (maxButtons - 1) * btnGap;
        float startX = 0.5f - (totalW / 2f);
        float buttonY = _carouselY + 0.022f;

        // Requested every tick; this request also feeds the panel backgrounds drawn elsewhere.
        Function.Call(Hash.REQUEST_STREAMED_TEXTURE_DICT, "commonmenu", false);

        for (int i = 0; i < maxButtons; i++)
        {
            int listIndex = startIndex + i;
            if (listIndex >= filteredList.Count) break;

            VehicleData veh = filteredList[listIndex];
            float btnMidX = startX + i * (btnW + btnGap) + btnW / 2f;

            // Fond de la vignette
            string tileTexture = veh == _currentVehicleData ? "TILE_SELECTED" : "TILE_DEFAULT";
            // The selected tile is found by reference equality with _currentVehicleData, so only
            // the exact loaded entry is highlighted.
            if (Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, "commonmenu"))
            {
                Function.Call(Hash.DRAW_SPRITE, "commonmenu", tileTexture, btnMidX, buttonY + btnH / 2f, btnW, btnH, 0f, 180, 255, 255, 255);
            }

            // Image du véhicule
            string thumbName = veh.Name.ToLower().Replace("-", "");
            // Sprite names come from Name in lower case with hyphens removed, so "Sedan-1" looks
            // up "sedan1". A missing sprite just leaves the tile without an image.
            if (Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, "0"))
            {
                Function.Call(Hash.DRAW_SPRITE, "0", thumbName, btnMidX, buttonY + btnH * 0.38f, btnW * 0.82f, btnH * 0.52f, 0f, 255, 255, 255, 255);
            }

            // Bandeau du nom
            float labelY = buttonY + btnH - 0.026f;
            float labelH = 0.028f;
            float labelW = btnW * 0.95f;
            DrawRect(btnMidX, labelY + labelH / 2f - 0.001f, labelW, labelH, Color.FromArgb(220, 0, 0, 0));
            DrawRect(btnMidX, labelY - 0.003f, labelW, 0.003f, Color.FromArgb(255, 10, 10, 10));
            DrawText(veh.FullName, btnMidX, labelY + 0.002f, 0.24f, Color.White);
        }

        // Flèches de défilement
        if (filteredList.Count > maxButtons)
        {
            // The left arrow appears when scrolled past the start, at x 0.0715. The right arrow
            // appears when tiles remain past the visible 7, at about x 0.9405. The text PREV and
            // NEXT is drawn while the arrow dictionary is not loaded.
            float arrowY = buttonY + btnH / 2f - 0.008f;
            float arrowSize = 0.035f;

            if (_vehicleScrollIndex > 0)
            {
                float arrowX = startX - 0.025f;
                Function.Call(Hash.REQUEST_STREAMED_TEXTURE_DICT, "ARROW_TXD", false);
                if (Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, "ARROW_TXD"))
                {
                    Function.Call(Hash.DRAW_SPRITE, "ARROW_TXD", "ARROW_LEFT", arrowX, arrowY, arrowSize, arrowSize, 0f, 255, 255, 255, 255);
                }
                else
                {
                    DrawText("PREV", arrowX, arrowY - 0.015f, 0.55f, Color.White);
                }
            }

            if (startIndex + maxButtons < filteredList.Count)
            {
                float arrowX = startX + maxButtons * (btnW + btnGap) + 0.025f;
                Function.Call(Hash.REQUEST_STREAMED_TEXTURE_DICT, "ARROW_TXD", false);
                if (Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, "ARROW_TXD"))
                {
                    Function.Call(Hash.DRAW_SPRITE, "ARROW_TXD", "ARROW_RIGHT", arrowX, arrowY, arrowSize, arrowSize, 0f, 255, 255, 255, 255);
                    return;
                }
                DrawText("NEXT", arrowX, arrowY - 0.015f, 0.55f, Color.White);
            }
        }
    }

    // Méthode utilitaire pour dessiner des rectangles
    private void DrawRect(float x, float y, float w, float h, Color c)
    {
        // DRAW_RECT takes the rectangle's centre plus width and height, so callers add half the
        // size to a left or top edge. Colours made with three arguments are opaque.
        Function.Call(Hash.DRAW_RECT, x, y, w, h, c.R, c.G, c.B, c.A);
    }

    // Texte centré
    private void DrawText(string text, float x, float y, float scale, Color color)
    {
        // Text settings apply only to the next text command, so font, scale, colour and centring
        // are set again on every call. The x value is the centre of the text and y its top.
        Function.Call(Hash.SET_TEXT_FONT, 0);
        Function.Call(Hash.SET_TEXT_SCALE, scale, scale);
        Function.Call(Hash.SET_TEXT_COLOUR, color.R, color.G, color.B, color.A);
        Function.Call(Hash.SET_TEXT_CENTRE, true);
        Function.Call(Hash.BEGIN_TEXT_COMMAND_DISPLAY_TEXT, "STRING");
        Function.Call(Hash.ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME, text);
        Function.Call(Hash.END_TEXT_COMMAND_DISPLAY_TEXT, x, y);
    }

    // Texte aligné à gauche
    private void DrawTextLeft(string text, float x, float y, float scale, Color color)
    {
        // Same as DrawText but left-justified, so x is where the text starts.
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
    /// Draws one labelled bar at infoY and moves infoY down by 0.045 for the next bar, which is the
    /// spacing ClickBuyButton assumes.
    /// </summary>
    private void DrawStatBar(string label, float value, float maxWidth, float barHeight, ref float infoY)
    {
        // Bars are centred on the right panel's middle, at x 0.8975.
        float barCenterX = _rightPanelX + _rightPanelWidth / 2f;
        float labelX = _rightPanelX + 0.018f;

        // Label au-dessus de la barre, aligné à gauche
        DrawTextLeft(label, labelX, infoY - 0.02f, 0.32f, Color.White);

        // Barre de fond (grise)
        float barCenterY = infoY + 0.01f;
        // The fill keeps its left edge on the background's left edge by shifting its centre. At
        // 50% the fill is 0.06825 wide, with its left edge at 0.82925 and its centre at about
        // 0.8634.
        float barFill = maxWidth * value / 100f;

        DrawRect(barCenterX, barCenterY, maxWidth, barHeight, Color.FromArgb(160, 70, 70, 70));
        DrawRect(barCenterX - maxWidth / 2f + barFill / 2f, barCenterY, barFill, barHeight, Color.FromArgb(0, 220, 100));
        infoY += 0.045f;
    }
}
