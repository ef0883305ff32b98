/*
 * Runs a single-player boat licence minigame: a free ten-question theory test at a pickup point,
 * then a paid practical run in a spawned boat. OnTick does all of this each frame. It draws the
 * pickup marker and starts either the theory test or the practical, and while a run is active it
 * calls CheckForCheckpoint, DisplayTaskProgress and the debug printer. The practical moves a
 * single integer, currentCheckpoint, through the checkpoints table, and OnCheckpointReached and
 * CheckTaskProgression map that number onto eight tasks held in playerProgressData for the
 * on-screen panel. Failure goes through QuitBoatSchool, which opens a NativeUI menu for a paid
 * retry. Success grants the licence and blocks new runs from the pickup point.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GTA;
using GTA.Math;
using GTA.Native;
using GTA.UI;
using NativeUI;
using Screen = GTA.UI.Screen;

/// <summary>
/// Boat School Minigame
/// </summary>
public class BoatSchoolSP : Script
{
    // Configuration
    private const int BOAT_SCHOOL_FEE = 3500;
    private const int BOAT_LICENCE_FEE = 17500;
    private const int BUSINESS_DISCOUNT = 1;
    private const bool REQUIRE_THEORY_TEST = true;
    private const string INSTRUCTOR_MODEL = "ig_fbisuit_01";
    private const string TROPHY_MODEL = "tropic2";
    
    // State
    private DateTime lastProgressSave = DateTime.Now;
    /// <summary>
    /// Progress per task, keyed 1 to 8, the same keys as taskNames. InitializeTaskProgress fills it
    /// and SetTaskProgress replaces entries; both panel loops index it 1 to 8 directly, so a
    /// missing key would throw.
    /// </summary>
    private Dictionary<int, TaskProgress> playerProgressData = new Dictionary<int, TaskProgress>();
    /// <summary>
    /// Row labels for the progress panel, keyed like playerProgressData. Subtitles for some tasks
    /// use literal strings instead, so a row label and the subtitle shown for the same task can
    /// differ.
    /// </summary>
    private Dictionary<int, string> taskNames = new Dictionary<int, string>
    {
        { 1, "Boat School Registration" },
        { 2, "Basic Boat Skills" },
        { 3, "Weaving" },
        { 4, "Basic Boat Skills" },
        { 5, "Basic Docking & Mooring" },
        { 6, "Basic Boat Skills" },
        { 7, "Basic Docking & Mooring" },
        { 8, "Theory Exam" }
    };
    /// <summary>
    /// Centre of the pickup point: OnTick draws the cylinder marker here and reacts to the player
    /// within 1.2 units of it.
    /// </summary>
    private readonly Vector3 trafficDepartmentLocation = new Vector3(-332.47f, -2792.8f, 5.00f);
    /// <summary>
    /// Spawn point and heading of the test boat used by StartBoatSchool.
    /// </summary>
    private readonly Vector3 startingPosition = new Vector3(-327.73f, -2802.06f, 0.79f);
    private readonly float startingHeading = 270.23f;
    /// <summary>
    /// Holds the same coordinates as checkpoint 73, the final docking point.
    /// </summary>
    private readonly Vector3 BoatSchoolCompletionPosition = new Vector3(1317.16f, 4233.76f, 30.65f);
    /// <summary>
    /// Walk-to point where the player ends the hand-over stage and receives the licence.
    /// </summary>
    private readonly Vector3 BoatLicenceExitPosition = new Vector3(1319.7f, 4230.75f, 32.92f);
    /// <summary>
    /// Route points keyed 2 to 73 with no gaps, so currentCheckpoint can be incremented and looked
    /// up directly. Keys 2 to 72 are driven through within 8 units, and key 73 is the docking spot,
    /// where the engine must be switched off within 6 units.
    /// </summary>
    private readonly Dictionary<int, Vector3> checkpoints = new Dictionary<int, Vector3>
    {
        { 2, new Vector3(-259.23f, -2809.54f, 0.11f) },
        { 3, new Vector3(-144.05f, -2886.66f, 1.42f) },
        { 4, new Vector3(-153.88f, -3071.06f, 0.42f) },
        { 5, new Vector3(-310.62f, -3289.48f, 0.74f) },
        { 6, new Vector3(-543.76f, -3358.36f, 1.11f) },
        { 7, new Vector3(-626.24f, -3357.77f, 0.23f) },
        { 8, new Vector3(-739.58f, -3486.69f, 0.18f) },
        { 9, new Vector3(-791.01f, -3458.63f, -0.03f) },
        { 10, new Vector3(-683.81f, -3325.99f, 0.65f) },
        { 11, new Vector3(-735.33f, -3296.89f, 0.76f) },
        { 12, new Vector3(-816.90f, -3442.80f, -0.03f) },
        { 13, new Vector3(-905.40f, -3596.00f, 0.07f) },
        { 14, new Vector3(-1047.36f, -3732.67f, 0.01f) },
        { 15, new Vector3(-1289.62f, -3706.73f, 0.06f) },
        { 16, new Vector3(-1564.15f, -3579.65f, 0.62f) },
        { 17, new Vector3(-1921.46f, -3388.83f, 0.79f) },
        { 18, new Vector3(-2099.53f, -3125.16f, 1.12f) },
        { 19, new Vector3(-1968.61f, -2780.43f, 0.46f) },
        { 20, new Vector3(-1880.10f, -2634.65f, 0.62f) },
        { 21, new Vector3(-1699.43f, -2332.16f, 0.28f) },
        { 22, new Vector3(-1537.70f, -2132.03f, -0.01f) },
        { 23, new Vector3(-1265.72f, -1961.36f, -0.19f) },
        { 24, new Vector3(-848.19f, -1550.08f, -0.49f) },
        { 25, new Vector3(-791.52f, -1406.00f, -0.69f) },
        { 26, new Vector3(-811.47f, -1442.40f, -0.68f) },
        { 27, new Vector3(-853.31f, -1411.82f, -0.68f) },
        { 28, new Vector3(-913.15f, -1352.60f, -0.68f) },
        { 29, new Vector3(-989.52f, -1352.79f, -0.69f) },
        { 30, new Vector3(-1054.43f, -1241.37f, -1.15f) },
        { 31, new Vector3(-1199.41f, -989.37f, -1.32f) },
        { 32, new Vector3(-1236.32f, -925.54f, -0.88f) },
        { 33, new Vector3(-1360.50f, -824.64f, -0.63f) },
        { 34, new Vector3(-1628.55f, -908.78f, -0.69f) },
        { 35, new Vector3(-1797.73f, -980.99f, -0.75f) },
        { 36, new Vector3(-1882.88f, -1009.82f, -0.48f) },
        { 37, new Vector3(-2097.94f, -927.49f, -0.60f) },
        { 38, new Vector3(-2369.44f, -741.48f, -0.15f) },
        { 39, new Vector3(-2716.04f, -469.13f, 0.30f) },
        { 40, new Vector3(-3093.81f, -140.18f, 0.67f) },
        { 41, new Vector3(-3246.50f, 145.11f, 0.21f) },
        { 42, new Vector3(-3318.91f, 416.74f, 0.74f) },
        { 43, new Vector3(-3415.59f, 794.16f, 0.60f) },
        { 44, new Vector3(-3461.05f, 1006.31f, 0.24f) },
        { 45, new Vector3(-3374.37f, 1488.44f, 0.03f) },
        { 46, new Vector3(-3291.54f, 1835.92f, 0.08f) },
        { 47, new Vector3(-3154.97f, 2249.11f, 0.12f) },
        { 48, new Vector3(-2924.49f, 2514.64f, 0.55f) },
        { 49, new Vector3(-2827.11f, 2572.84f, -0.20f) },
        { 50, new Vector3(-2670.43f, 2596.56f, -0.01f) },
        { 51, new Vector3(-2414.35f, 2588.10f, -0.40f) },
        { 52, new Vector3(-2126.94f, 2593.89f, -0.59f) },
        { 53, new Vector3(-1954.69f, 2559.75f, -0.65f) },
        { 54, new Vector3(-1694.96f, 2598.23f, -0.66f) },
        { 55, new Vector3(-1458.45f, 2621.88f, -0.93f) },
        { 56, new Vector3(-1199.75f, 2718.97f, -0.94f) },
        { 57, new Vector3(-1063.63f, 2821.28f, 2.32f) },
        { 58, new Vector3(-928.06f, 2810.08f, 8.52f) },
        { 59, new Vector3(-799.10f, 2827.16f, 8.94f) },
        { 60, new Vector3(-582.86f, 2942.02f, 11.6f) },
        { 61, new Vector3(-469.84f, 2910.68f, 12.52f) },
        { 62, new Vector3(-369.24f, 3015.29f, 12.34f) },
        { 63, new Vector3(-265.85f, 3004.12f, 17.81f) },
        { 64, new Vector3(-166.00f, 3070.14f, 17.50f) },
        { 65, new Vector3(-79.15f, 3108.85f, 24.26f) },
        { 66, new Vector3(56.06f, 3168.33f, 24.79f) },
        { 67, new Vector3(114.84f, 3310.98f, 28.67f) },
        { 68, new Vector3(203.28f, 3616.97f, 28.82f) },
        { 69, new Vector3(436.42f, 3849.11f, 29.25f) },
        { 70, new Vector3(834.38f, 3902.88f, 29.39f) },
        { 71, new Vector3(1287.87f, 3993.82f, 29.57f) },
        { 72, new Vector3(1465.94f, 4195.53f, 29.77f) },
        { 73, new Vector3(1317.16f, 4233.76f, 30.65f) },
    };

    // Theory questions runtime state (self-contained, local)
    private Dictionary<int, int> theoryAnswers = new Dictionary<int, int>();
    /// <summary>
    /// The questions for the current theory attempt: a shuffled copy of configuredTheoryQuestions,
    /// of which only indexes 0 to 9 are asked.
    /// </summary>
    private List<TheoryQuestion> theoryQuestions;
    /// <summary>
    /// Index of the question on screen, 0 to 9; reaching 10 ends the test.
    /// </summary>
    private int theoryCurrentQuestion = 0;
    /// <summary>
    /// Highlighted choice, 0 to 3, wrapped by ProcessTheoryTestInput.
    /// </summary>
    private int theoryCurrentSelection = 0;

    // Task state
    private Vehicle boat;
    /// <summary>
    /// Passenger ped, created only if its model loads within the timeout; it can stay null, so the
    /// clean-up code uses null-conditional deletes.
    /// </summary>
    private Ped instructor;
    /// <summary>
    /// Number of damage hits in the current run; reset by StartBoatSchool.
    /// </summary>
    private int hitCount;
    /// <summary>
    /// Boat health baseline. It is set after spawning and compared every frame to detect
    /// collisions.
    /// </summary>
    private int health;
    /// <summary>
    /// Stage counter for the practical: 1 means waiting for the engine, 2 to 72 are route points,
    /// 73 is docking and 74 is the on-foot hand-over.
    /// </summary>
    private int currentCheckpoint;
    private Blip checkpointBlip;
    private Blip boatLicenceExitBlip;
    /// <summary>
    /// Rope handle, with -1 meaning that no rope exists; QuitBoatSchool deletes the rope only when
    /// the value differs from -1.
    /// </summary>
    private int boatRope = -1;
    /// <summary>
    /// Switches the hand-over stage from the rope marker behind the boat to the exit marker.
    /// </summary>
    private bool tutorialPedEscorted = false;
    /// <summary>
    /// Task number, 1 to 8, highlighted in the panel and tested by the progression checks together
    /// with currentCheckpoint.
    /// </summary>
    private int currentTask = 1;
    private int currentTaskCheckpoints = 0;
    private int totalTasksCheckpoints = 0;

    // Questions pool
    private readonly List<TheoryQuestion> allQuestions = new List<TheoryQuestion>
    {
        new TheoryQuestion("How many buoys are there per mile?", new string[]{"Magnum per mile (~70)", "Seven buoys per mile", "Seven buoys per kilometre (72)", "It depends"}, 0),
        new TheoryQuestion("At sea, what side of the channel do cruisers keep to?", new string[]{"Starboard", "Port", "Either", "Back"}, 1),
        new TheoryQuestion("What do you need to do before going on the water?", new string[]{"Check the weather forecast", "Check the tide times", "Make sure to have enough fuel", "All of the above"}, 1),
        new TheoryQuestion("What does the 'Skull and Crossbones' warning symbol mean?", new string[]{"Name and boat type", "Identify the skipper", "Risk of infection", "Risk of injury"}, 1),
        new TheoryQuestion("What is a mooring buoy?", new string[]{"A boat used for rescue", "A marker buoy", "Fixed tether for boats", "A dock"}, 0),
        new TheoryQuestion("Which of the following are NOT warning symbols?", new string[]{"Life preserver", "No life preserver", "Mooring buoy", "Property of the government"}, 1),
        new TheoryQuestion("Do all boats have to stop at nautical level crossings?", new string[]{"Yes, all boats", "No, only sailboats and large boats", "No, cars only", "Only ferries"}, 1),
        new TheoryQuestion("Can you leave or enter a marina at high speed?", new string[]{"Yes, no speed limit", "Yes, relative to boat size", "No, your wake can damage other boats", "No"}, 1),
        new TheoryQuestion("Is it possible to river cruise in bad weather conditions?", new string[]{"Yes, but reduce speed", "Yes, if it's loosening up", "If you're trained, sure", "If it's not raining, sure"}, 1),
        new TheoryQuestion("What does 'tacking' mean?", new string[]{"Changing direction", "Reorganising your cargo", "Manoeuvring", "Helping the captain"}, 1),
    };
    /// <summary>
    /// Question pool for theory attempts, chosen once in the constructor from the ini file or from
    /// the built-in list.
    /// </summary>
    private List<TheoryQuestion> configuredTheoryQuestions;

    private MenuPool boatLicenceMenu;
    private UIMenu boatLicenceUIMenu;
    /// <summary>
    /// While true, OnTick disables every control action so that input goes only to the menu.
    /// </summary>
    private bool boatLicenceMenuOpen;

    // Test state
    private bool boatSchoolOpen = false;
    /// <summary>
    /// Set only on success; afterwards the pickup point refuses to start anything.
    /// </summary>
    private bool boatLicenceIssued = false;
    /// <summary>
    /// Once true, the pickup starts the paid practical instead of the free theory test.
    /// </summary>
    private bool theoryTestPassed = false;
    /// <summary>
    /// Gates the per-frame practical logic and the progress panel in OnTick.
    /// </summary>
    private bool taskInProgress = false;
    
    #region Setup & Initialization

    /// <summary>
    /// Hooks the per-frame and key handlers, places the map blip for the pickup point, builds the
    /// empty progress table, loads the question pool and builds the retry menu.
    /// </summary>
    public BoatSchoolSP()
    {
        Tick += OnTick;
        KeyDown += OnKeyDown;

        // Create pickup blip
        var pickupBlip = World.CreateBlip(trafficDepartmentLocation);
        pickupBlip.Sprite = BlipSprite.Boat;
        pickupBlip.Scale = 0.7f;
        pickupBlip.IsShortRange = true;
        pickupBlip.Name = "Licence to Drive Boat";

        // Initialize task progress
        InitializeTaskProgress();

        // Initialize boat menu
        var config = ScriptSettings.Load("scripts\\VHud.ini");
        // Reads the question pool from scripts\VHud.ini, in sections named Boat1, Boat2 and so on,
        // and falls back to the built-in questions.
        configuredTheoryQuestions = LoadTheoryQuestionsFromSettings(config, "Boat", allQuestions);
        boatLicenceMenu = new MenuPool();
        boatLicenceUIMenu = new UIMenu("Licence to Drive Boat", "SELECT A MENU OPTION");
        var boatLicenceInfoItem = new UIMenuItem("Licence Information");
        var boatLicenceCancelItem = new UIMenuItem("Cancel");
        boatLicenceUIMenu.AddItem(boatLicenceInfoItem);
        boatLicenceUIMenu.AddItem(boatLicenceCancelItem);
        boatLicenceMenu.Add(boatLicenceUIMenu);
        ApplyBoatBanner(boatLicenceUIMenu);
        // Choosing "Licence Information" charges the fee and starts a driving attempt. This menu is shown
        // only by ShowBoatLicenceMenu after a failed attempt.
        boatLicenceUIMenu.OnItemSelect += (sender, item, index) =>
        {
            if (item == boatLicenceInfoItem)
            {
                boatLicenceUIMenu.Visible = false;
                boatLicenceMenuOpen = false;
                // The menu is closed before the money check, so a player who is short of cash
                // still gets the menu dismissed, with only a notification shown.
                if (Game.Player.Money < BOAT_LICENCE_FEE) { Notification.Show("You don't have enough money to take the test!"); return; }
                // The fee is taken before StartBoatSchool runs, and nothing refunds it if the
                // spawn fails.
                Game.Player.Money -= BOAT_LICENCE_FEE;
                StartBoatSchool();
            }
            if (item == boatLicenceCancelItem)
            {
                boatLicenceUIMenu.Visible = false;
                boatLicenceMenuOpen = false;
            }
        };
    }

    /// <summary>
    /// Returns the ini questions only when at least ten valid ones were read, because the theory UI
    /// and the scoring always index exactly ten questions. For example, nine valid entries mean the
    /// built-in list is used.
    /// </summary>
    private List<TheoryQuestion> LoadTheoryQuestionsFromSettings(ScriptSettings config, string section, List<TheoryQuestion> fallback)
    {
        List<TheoryQuestion> list = LoadTheorySection(config, section);
        // With ten or more, the whole list is kept; the shuffle then decides which ten are asked.
        return list.Count >= 10 ? list : fallback;
    }

    /// <summary>
    /// Reads sections &lt;section&gt;1 to &lt;section&gt;100 in order, each with Question, A, B, C,
    /// D and Correct values, and stops at the first section that has no Question.
    /// </summary>
    private List<TheoryQuestion> LoadTheorySection(ScriptSettings config, string section)
    {
        var list = new List<TheoryQuestion>();
        for (int i = 1; i <= 100; i++)
        {
            string key = section + i.ToString();
            string q = config.GetValue<string>(key, "Question", null);
            // An empty or missing Question ends the scan, so numbering must be continuous; Boat5
            // is never read if Boat4 is absent.
            if (string.IsNullOrEmpty(q)) break;
            string c1 = config.GetValue<string>(key, "A", null);
            string c2 = config.GetValue<string>(key, "B", null);
            string c3 = config.GetValue<string>(key, "C", null);
            string c4 = config.GetValue<string>(key, "D", null);
            // Upper-casing lets "b" and "B" both select the second choice.
            string corr = config.GetValue<string>(key, "Correct", null)?.ToUpper();
            int correct = -1;
            // Maps the letters A to D onto choice indexes 0 to 3; any other value leaves -1.
            if (corr == "A") correct = 0; else if (corr == "B") correct = 1; else if (corr == "C") correct = 2; else if (corr == "D") correct = 3;
            // Entries with an invalid Correct letter or any empty choice are skipped, but the scan
            // continues with the next section. Every accepted question therefore has exactly four
            // choices, which the mod 4 selection wrap relies on.
            if (correct != -1 && !string.IsNullOrEmpty(c1) && !string.IsNullOrEmpty(c2) && !string.IsNullOrEmpty(c3) && !string.IsNullOrEmpty(c4))
            {
                list.Add(new TheoryQuestion(q, new string[]{ c1, c2, c3, c4 }, correct));
            }
        }
        return list;
    }

    /// <summary>
    /// Replaces the NativeUI banner with a texture sprite of 431 by 107.
    /// </summary>
    private void ApplyBoatBanner(UIMenu menu)
    {
        var spr = new NativeUI.Sprite("shopui_title_psychicwarehouse", "shopui_title_psychicwarehouse", new Point(0, 0), new Size(431, 107));
        menu.SetBannerType(spr);
    }

    #endregion

    #region Main Loop

    /// <summary>
    /// Runs every frame. It draws the pickup marker, handles the Context key there, advances an
    /// active practical, and draws and reads the theory test. Last, it processes the menu and
    /// blocks game controls while the menu is open.
    /// </summary>
    private void OnTick(object sender, EventArgs e)
    {
        // Draw the enter icon for pickup point
        World.DrawMarker(MarkerType.VerticalCylinder, trafficDepartmentLocation - new Vector3(0f, 0f, 0.95f), Vector3.Zero, Vector3.Zero,
            new Vector3(1.5f, 1.5f, 1.0f), Color.FromArgb(120, 115, 255, 115), false);

        // Player at pickup point
        if (!theoryTestInProgress && Game.Player.Character.Position.DistanceTo(trafficDepartmentLocation) < 1.2f)
        {
            Screen.ShowHelpTextThisFrame("Press ~INPUT_CONTEXT~ to start the test.");

            // The "already issued" check runs first, so after a licence is granted neither the
            // theory test nor the practical can start from here.
            if (Game.IsControlJustReleased(GTA.Control.Context))
            {
                if (boatLicenceIssued)
                {
                    Notification.Show("You need to finishing the current test before starting a new one.");
                    return;
                }
                // The theory test costs nothing; passing it only sets theoryTestPassed, and the
                // next Context press here pays the fee and starts the practical.
                if (!theoryTestPassed)
                {
                    // Free theory test
                    theoryTestInProgress = true;
                    // A copy is shuffled, so configuredTheoryQuestions keeps its order and each
                    // attempt can get a different set and order.
                    theoryQuestions = new List<TheoryQuestion>(configuredTheoryQuestions);
                    Extensions.Shuffle(theoryQuestions);
                    theoryAnswers.Clear();
                    theoryCurrentQuestion = 0;
                    theoryCurrentSelection = 0;
                    Game.Player.Character.IsPositionFrozen = true;
                    // The player is frozen and time is slowed to half speed while the questions
                    // are shown; both are restored when the test finishes or is cancelled.
                    Game.TimeScale = 0.5f;
                    // Returning here keeps the same Context release from reaching
                    // ProcessTheoryTestInput in this frame, where it would count as an answer to
                    // the first question.
                    return;
                }
                else
                {
                    // Paid path: the fee is checked and taken before StartBoatSchool spawns
                    // anything.
                    if (Game.Player.Money < BOAT_LICENCE_FEE)
                    {
                        Notification.Show("You don't have enough money to take the test!");
                        return;
                    }
                    Game.Player.Money -= BOAT_LICENCE_FEE;
                    StartBoatSchool();
                }
            }
        }

        // Order matters: CheckForCheckpoint can end the run through QuitBoatSchool, and the panel
        // then does not draw because of its own guard.
        if (taskInProgress)
        {
            CheckForCheckpoint();
            DisplayTaskProgress();
            DebugPrintCurrentState();
        }

        // Phone and attack inputs are disabled each frame so the up, down and accept presses used
        // by the quiz do not also act in the game.
        if (theoryTestInProgress)
        {
            Function.Call(Hash.DISABLE_CONTROL_ACTION, 0, (int)GTA.Control.Phone, true);
            Function.Call(Hash.DISABLE_CONTROL_ACTION, 0, (int)GTA.Control.Attack, true);
            DrawTheoryQuestionUI();
            ProcessTheoryTestInput();
        }

        // The menu pool is processed every frame, whether or not the menu is visible.
        boatLicenceMenu?.ProcessMenus();
        if (boatLicenceMenuOpen)
        {
            // Blocks all game input while the retry menu is visible; the flag is cleared by either
            // menu item.
            Function.Call(Hash.DISABLE_ALL_CONTROL_ACTIONS, 0);
        }
    }

    /// <summary>
    /// Draws one quiz frame in normalised screen coordinates. Sizes are multiplied by s so the
    /// panel keeps its proportions at other resolutions.
    /// </summary>
    private void DrawTheoryQuestionUI()
    {
        // Guards the index, because the test ends when theoryCurrentQuestion reaches 10 and no
        // question exists there.
        if (theoryCurrentQuestion >= 10) return;
        
        var question = theoryQuestions[theoryCurrentQuestion];
        string questionText = string.Format("Question {0}", theoryCurrentQuestion + 1);
        
        float screenH = Screen.Resolution.Height;
        float refH = 1080f;
        // Scale factor against a 1080-pixel-high reference, for example 720 / 1080 ≈ 0.667 at
        // 720p, which makes panelW ≈ 0.373.
        float s = screenH / refH;

        // Header texture and banner
        Function.Call(Hash.REQUEST_STREAMED_TEXTURE_DICT, "shopui_title_psychicwarehouse");
        Function.Call(Hash.REQUEST_STREAMED_TEXTURE_DICT, "mp_cpaper_msg");
        // Texture dictionaries are requested every frame, and each sprite is drawn only once its
        // dictionary reports loaded, so the first frames can show rectangles and text without
        // sprites.
        if (Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, "shopui_title_psychicwarehouse"))
        {
            Function.Call(Hash.DRAW_SPRITE, "shopui_title_psychicwarehouse", "shopui_title_psychicwarehouse",
                0.5f, 0.5f, 1.0f, 1.0f, 0.0f, 255, 255, 255, 230, 0);
        }

        if (Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, "mp_cpaper_msg"))
        {
            float panelSize = 0.55f * s;
            Function.Call(Hash.DRAW_SPRITE, "mp_cpaper_msg", "paper_bg",
                0.5f, 0.5f, panelSize, panelSize, 0.0f, 100, 255, 255, 100, 0);
        }

        // Panel dimensions scaled uniformly (smaller)
        float panelW = 0.56f * s;
        float panelH = 0.59f * s;
        float xCenter = 0.5f;
        float yCenter = 0.5f;
        // Top-left corner of the panel, derived from a centre fixed at (0.5, 0.5); DRAW_RECT
        // positions are centres, so every rectangle below adds half its height to its top edge.
        float xLeft = xCenter - panelW / 2f;
        float yTop = yCenter - panelH / 2f;

        // Title bar
        float titleBarH = 0.068f * s;
        DrawRect(0.5f, yTop + titleBarH / 2f + 0.008f * s, panelW - 0.02f * s, titleBarH, 25, 120, 25, 255);

        // Title text
        SetTextStyle(0.48f * s, 0.48f * s, 255, 255, 255, 255, 7);
        DrawText("BOAT", xLeft + 0.028f * s, yTop + 0.026f * s);

        // Question number on the right of the title bar
        SetTextStyle(0.48f * s, 0.48f * s, 255, 255, 255, 255, 7);
        string qText = string.Format("Question {0} / 10", theoryCurrentQuestion + 1);
        DrawText(qText, xLeft + panelW - 0.13f * s, yTop + 0.0245f * s);

        // Progress bar background
        float progressBarY = yTop + titleBarH + 0.027f * s;
        float progressBarH = 0.014f * s;
        float progressBarW = panelW - 0.02f * s;

        DrawRect(0.5f, progressBarY + progressBarH / 2f, progressBarW, progressBarH, 50, 50, 70, 255);

        // Progress bar fill
        float progress = (theoryCurrentQuestion) / 10f;
        // The filled part keeps the bar's left edge fixed. Its centre is 0.5 - W*(1-p)/2 and its
        // width is W*p, so the left edge is 0.5 - W/2 for any p. At question 4, p = 3/10 = 0.3 and
        // the fill covers the left 30 % of the bar.
        if (progress > 0f)
        {
            DrawRect(0.5f - (progressBarW * (1f - progress)) / 2f, 
                     progressBarY + progressBarH / 2f, 
                     progressBarW * progress, progressBarH,
                     80, 255, 120, 255);
        }

        // Question section background
        float questionY = progressBarY + progressBarH + 0.018f * s;
        float questionH = 0.09f * s;
        DrawRect(0.5f, questionY + questionH / 2f, panelW - 0.02f * s, titleBarH + 0.06f, 35, 35, 50, 100);

        // Question text
        SetTextStyle(0.46f * s, 0.46f * s, 255, 255, 255, 255, 0);
        DrawText(question.Q, xLeft + 0.03f * s, questionY + 0.03f * s);

        Function.Call(Hash.REQUEST_STREAMED_TEXTURE_DICT, "shopui_title_psychicwarehouse");

        // Choices (highlight selected)
        float optionStartY = questionY + questionH + 0.037f * s;
        float optionH = 0.068f * s;
        float optionSpacing = 0.014f * s;

        // One row per choice, each spaced optionH plus optionSpacing below the previous one; the
        // selected row gets a more opaque background and a different bullet sprite and tint.
        for (int i = 0; i < question.A.Length; i++)
        {
            bool sel = (i == theoryCurrentSelection);
            int bgA = sel ? 200 : 150;
            float optY = optionStartY + i * (optionH + optionSpacing);
            DrawRect(0.5f, optY + optionH / 2f, panelW - 0.02f * s, optionH, 40, 40, 55, bgA);

            // Selection icon
            if (Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, "shopui_title_psychicwarehouse"))
            {
                // Bullet sprite: one name for the highlighted row and another for the others.
                string bulletName = sel ? "gringolet" : "checker_logo";
                float bx = xLeft + 0.038f * s;
                float by = optY + optionH / 2f;
                float bsz = 0.035f * s;
                float bh = 0.042f * s;
                int br = sel ? 100 : 200;
                int bg = sel ? 255 : 200;
                int bb = sel ? 100 : 200;
                Function.Call(Hash.DRAW_SPRITE, "shopui_title_psychicwarehouse", bulletName, bx, by, bsz, bh, 0.0f, br, bg, bb, 255, 0);
            }

            int r = sel ? 255 : 230;
            int g = sel ? 255 : 230;
            int b = sel ? 255 : 230;
            SetTextStyle(0.44f * s, 0.44f * s, r, g, b, 255, 0);
            DrawText(question.A[i], xLeft + 0.065f * s, optY + 0.017f * s);
        }

        // Current task icon bottom-right
        if (Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, "shopui_title_psychicwarehouse"))
        {
            // Fixed decoration near the bottom-right corner of the panel, built from two stacked
            // sprites.
            float taskIconW = 0.068f * s;
            float taskIconH = 0.068f * s;
            float qx = xLeft + panelW - 0.07f * s;
            float qy = yTop + panelH - 0.06f * s;
            Function.Call(Hash.DRAW_SPRITE, "shopui_title_psychicwarehouse", "vol_banner", qx, qy, taskIconW, taskIconH, 0.0f, 100, 255, 100, 255, 0);
            Function.Call(Hash.DRAW_SPRITE, "shopui_title_psychicwarehouse", "vehicle_weapon_ammo", qx, qy, 0.03f * s, 0.048f * s, 0.0f, 255, 255, 255, 255, 0);
        }
    }

    /// <summary>
    /// Reads quiz input once per frame: up and down move the highlight, Accept or a Context release
    /// records the answer and advances, and Cancel aborts without scoring.
    /// </summary>
    private void ProcessTheoryTestInput()
    {
        if (Game.IsControlJustPressed(GTA.Control.FrontendUp))
        {
            // Adding 4 before the modulo keeps the result non-negative: from 0, (0 - 1 + 4) % 4 =
            // 3, so the highlight wraps to the last choice.
            theoryCurrentSelection = (theoryCurrentSelection - 1 + 4) % 4;
        }
        if (Game.IsControlJustPressed(GTA.Control.FrontendDown))
        {
            theoryCurrentSelection = (theoryCurrentSelection + 1) % 4;
        }
        // Each accepted press writes the highlighted index for the current question, overwriting
        // any earlier entry for that index.
        if (Game.IsControlJustPressed(GTA.Control.FrontendAccept) || Game.IsControlJustReleased(GTA.Control.Context))
        {
            // Save answer and advance
            theoryAnswers[theoryCurrentQuestion] = theoryCurrentSelection;
            // After the tenth answer the index becomes 10, which ends the test; the player is
            // unfrozen and normal time restored before scoring.
            theoryCurrentQuestion++;
            // The limit of 10 is fixed, which matches both the ini loader's minimum of ten and the
            // built-in pool of ten.
            if (theoryCurrentQuestion >= 10)
            {
                theoryTestInProgress = false;
                Game.Player.Character.IsPositionFrozen = false;
                Game.TimeScale = 1.0f;
                CalculateTheoryScore();
            }
            else
            {
                // Preselect last answer if exists
                theoryCurrentSelection = theoryAnswers.ContainsKey(theoryCurrentQuestion) ? theoryAnswers[theoryCurrentQuestion] : 0;
            }
        }
        // Cancel ends the test without calling CalculateTheoryScore, so theoryTestPassed is
        // unchanged. The stored answers are cleared the next time a test starts.
        if (Game.IsControlJustPressed(GTA.Control.FrontendCancel))
        {
            theoryTestInProgress = false;
            Game.Player.Character.IsPositionFrozen = false;
            Game.TimeScale = 1.0f;
        }
    }

    /// <summary>
    /// The SET_TEXT_* natives configure only the next text command, so this must run before every
    /// DrawText call.
    /// </summary>
    private void SetTextStyle(float scaleX, float scaleY, int r, int g, int b, int a, int font)
    {
        Function.Call(Hash.SET_TEXT_FONT, font);
        Function.Call(Hash.SET_TEXT_SCALE, scaleX, scaleY);
        Function.Call(Hash.SET_TEXT_COLOUR, r, g, b, a);
        Function.Call(Hash.SET_TEXT_OUTLINE);
        Function.Call(Hash.SET_TEXT_DROP_SHADOW);
    }

    /// <summary>
    /// Draws a literal string at a normalised position, using the style set by the preceding
    /// SetTextStyle.
    /// </summary>
    private void DrawText(string text, float x, float y)
    {
        Function.Call(Hash.BEGIN_TEXT_COMMAND_DISPLAY_TEXT, "STRING");
        Function.Call(Hash.ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME, text);
        Function.Call(Hash.END_TEXT_COMMAND_DISPLAY_TEXT, x, y);
    }

    /// <summary>
    /// Wraps DRAW_RECT, whose x and y give the rectangle's centre, not its corner.
    /// </summary>
    private void DrawRect(float x, float y, float width, float height, int r, int g, int b, int a)
    {
        Function.Call(Hash.DRAW_RECT, x, y, width, height, r, g, b, a, false);
    }

    #endregion

    #region Input & Menus

    private void OnKeyDown(object sender, KeyEventArgs e)
    {
    }

    /// <summary>
    /// Makes the retry menu visible and sets the flag that makes OnTick block game controls; it
    /// does nothing if the menu was never built.
    /// </summary>
    private void ShowBoatLicenceMenu()
    {
        if (boatLicenceUIMenu == null) return;
        boatLicenceUIMenu.Visible = true;
        boatLicenceMenuOpen = true;
    }

    /// <summary>
    /// Counts the answers that match CorrectIndex for questions 0 to 9; a question with no stored
    /// answer scores nothing.
    /// </summary>
    private void CalculateTheoryScore()
    {
        int score = 0;
        for (int i = 0; i < 10; i++)
        {
            if (theoryAnswers.ContainsKey(i) && theoryAnswers[i] == theoryQuestions[i].CorrectIndex)
            {
                score++;
            }
        }
        // The pass mark is 7 of 10: seven correct sets theoryTestPassed, while six only shows the
        // failure notification, and the free test can then be retaken.
        if (score >= 7)
        {
            theoryTestPassed = true;
            Notification.Show(string.Format("You passed the theory test with {0}/10 correct answers.", score));
            return;
        }
        Notification.Show(string.Format("You failed the theory test with {0}/10 correct answers.", score));
    }

    #endregion

    #region Task Lifecycle

    /// <summary>
    /// Resets all run state, spawns the boat and the optional instructor, and sets taskInProgress
    /// last, so the per-frame checks start only after the spawn has finished. Called from the
    /// pickup point and from the retry menu, both after the fee is taken.
    /// </summary>
    private void StartBoatSchool()
    {
        hitCount = 0;
        currentCheckpoint = 1;
        currentTask = 1;
        currentTaskCheckpoints = 0;
        tutorialPedEscorted = false;
        boatRope = -1;
        
        // Reset progress for new attempt
        InitializeTaskProgress();
        
        // Task 1 (engine start) is shown as current with 0 of 1 done.
        SetTaskProgress(1, 0, 1, false);
        
        // Spawn task vehicle
        Model boatModel = new Model("suntrap");
        boatModel.Request(3000);
        uint modelRequestTime = (uint)Game.GameTime;
        // Waits one frame at a time for up to 5000 ms of game time; Script.Wait yields this
        // script, so the game keeps running. If the model is still not loaded, CreateVehicle may
        // fail and the check below ends the run.
        while (!boatModel.IsLoaded && Game.GameTime - modelRequestTime < 5000)
            Script.Wait(0);
        // A failed spawn goes through QuitBoatSchool, which also opens the retry menu.
        boat = World.CreateVehicle(boatModel, startingPosition, startingHeading);
        if (boat == null || !boat.Exists())
        {
            Notification.Show("Failed to spawn boat vehicle.");
            QuitBoatSchool("Failed to spawn boat vehicle.");
            return;
        }

        SetupBoat(boat);
        // Baseline for the damage check, taken after SetupBoat and before the player boards.
        health = boat.Health;
        Game.Player.Character.Task.WarpIntoVehicle(boat, VehicleSeat.Driver);
        // The half-second pause gives the warp task time to run before the instructor is placed.
        Script.Wait(500);

        // Spawn the instructor
        Model instructorModel = new Model("ig_fbisuit_01");
        instructorModel.Request(3000);
        modelRequestTime = (uint)Game.GameTime;
        while (!instructorModel.IsLoaded && Game.GameTime - modelRequestTime < 5000)
            Script.Wait(0);
        // If the instructor model does not load within the timeout, the test continues without
        // one.
        if (instructorModel.IsLoaded)
        {
            // Created 2 units above the boat and then warped into the passenger seat; it is made
            // invincible and set to ignore events so it stays in the seat.
            instructor = World.CreatePed(instructorModel, boat.Position + new Vector3(0, 0, 2), 0f);
            if (instructor != null && instructor.Exists())
            {
                instructor.Task.WarpIntoVehicle(boat, VehicleSeat.Passenger);
                Script.Wait(500);
                instructor.IsInvincible = true;
                instructor.BlockPermanentEvents = true;
            }
            instructorModel.MarkAsNoLongerNeeded();
        }

        Notification.Show("Start your test by switching on the engine", true);
        Screen.ShowSubtitle(taskNames[1], 8000);
        // Shows the blip for checkpoint 2 at once; CheckForCheckpoint creates it again when the
        // engine starts, and the old blip is deleted first.
        CreateBoatLicenceObjBlip(2);

        // Setting these last lets OnTick begin calling CheckForCheckpoint and the progress panel
        // on the next frame.
        taskInProgress = true;
        boatSchoolOpen = true;
    }
    
    /// <summary>
    /// Prepares the spawned boat: engine off and position frozen, so it cannot move until the
    /// player starts the engine, which CheckForCheckpoint detects to unfreeze it. Also sets its
    /// colours, a mod toggle and a raised engine power multiplier.
    /// </summary>
    private void SetupBoat(Vehicle boat)
    {
        Game.Player.Character.Task.WarpIntoVehicle(boat, VehicleSeat.Driver);
        boat.IsEngineRunning = false;
        boat.IsPositionFrozen = true;
        boat.Mods.CustomPrimaryColor = Color.White;
        boat.Mods.CustomSecondaryColor = Color.FromArgb(15, 15, 15);
        Function.Call(Hash.TOGGLE_VEHICLE_MOD, boat.Handle, 18, true);
        boat.EnginePowerMultiplier = 15.0f;
    }

    #endregion

    #region Task Detection (Checkpoints / Docking)

    /// <summary>
    /// Per-frame state machine for the practical. It first checks damage and death, then handles
    /// the stage given by currentCheckpoint: engine start at 1, route points from 2 to 72, docking
    /// at 73 and the on-foot hand-over at 74.
    /// </summary>
    private void CheckForCheckpoint()
    {
        // Damage to the boat fails the test
        if (Game.Player.Character.CurrentVehicle == boat)
        {
            int newHealth = boat.Health;
            // A health drop of more than 5 below the baseline counts as a hit. With a baseline of
            // 1000, a reading of 994 is a hit and 995 is ignored, so minor scrapes pass.
            if (newHealth < (health -5))
            {
                hitCount++;
                Notification.Show(string.Format("You have missed ~o~{0}~s~ checkpoint(s). Don't go above ~r~{1}~s~.", hitCount, 1), true);
                
                // The limit is one hit, so the first counted hit ends the run through
                // QuitBoatSchool.
                if (hitCount >= 1)
                {
                    QuitBoatSchool("you have hit a checkpoint or a wall");
                    return;
                }
                health = newHealth; // Update health to prevent counting the same damage multiple times
            }
        }

        // Player dies - fail
        if (Game.Player.IsDead)
        {
            // Returning right after QuitBoatSchool matters, because the boat field is null from
            // then on and the stages below dereference it.
            QuitBoatSchool("you died");
            return;
        }

        // Task 1: Starting the boat
        if (currentCheckpoint == 1 && boat.IsEngineRunning)
        {
            // Stage 1 ends when the player starts the engine: the boat is unfrozen and the run
            // moves to checkpoint 2 and task 2.
            boat.IsPositionFrozen = false;
            currentCheckpoint = 2;
            currentTask = 2;
            currentTaskCheckpoints = 0;
            // Five points cover checkpoints 2 to 6, matching the count in OnCheckpointReached.
            totalTasksCheckpoints = 5; // Basic Boat Skills has 5 checkpoints
            SetTaskProgress(1, 1, 1, true);
            SetTaskProgress(2, 0, 5, false);
            Screen.ShowSubtitle("Basic Boat Skills", 5000);
            CreateBoatLicenceObjBlip(2);
            return;
        }

        // Checkpoints
        if (currentCheckpoint < 73 && checkpoints.TryGetValue(currentCheckpoint, out var checkpoint))
        {
            // Marks the current route point with a large cylinder lowered by one unit; the point
            // counts as reached once the boat is within 8 units of it.
            World.DrawMarker(MarkerType.VerticalCylinder, checkpoint - new Vector3(0, 0, 1), Vector3.Zero, Vector3.Zero,
                new Vector3(7, 7, 8), Color.FromArgb(175, 0, 255, 0), false);
            if (boat.Position.DistanceTo(checkpoint) < 8f)
            {
                Function.Call(Hash.PLAY_SOUND_FRONTEND, -1, "CHECKPOINT_PERFECT", "HUD_MINI_GAME_SOUNDSET", 0);

                // Runs before the increment, so it sees the number of the checkpoint just reached.
                OnCheckpointReached();

                // Reaching checkpoint 25 during task 5 completes that single-objective task and
                // starts task 6, whose 47 points are checkpoints 26 to 72.
                if (currentCheckpoint == 25 && currentTask == 5)
                {
                    SetTaskProgress(5, 1, 1, true);
                    currentTask = 6;
                    currentTaskCheckpoints = 0;
                    totalTasksCheckpoints = 47;
                    SetTaskProgress(6, 0, 47, false);
                    Screen.ShowSubtitle("Fast Navigation", 5000);
                }
                 // Checkpoint 72 is the last point of task 6, because 72 - 25 = 47. It finishes
                 // that task and opens task 7, the docking step.
                 if (currentCheckpoint == 72 && currentTask == 6)
                 {
                     SetTaskProgress(6, 47, 47, true); // Complete task 6 (47/47 checkpoints)
                     currentTask = 7;
                     SetTaskProgress(7, 0, 1, false);
                     Screen.ShowSubtitle(taskNames[7], 5000);
                 }
                // After the increment, CheckTaskProgression sees the next checkpoint, so its test
                // for 7 means checkpoint 6 has just been reached.
                currentCheckpoint++;

                CheckTaskProgression();
                // Moves the map blip to the new target. At 73 the docking point gets a blip, while
                // at 74 no entry exists and the old blip is only removed.
                CreateBoatLicenceObjBlip(currentCheckpoint);
            }
        }

        // Anchor docking
        if (currentCheckpoint == 73)
        {
            // Docking: within 6 units of checkpoint 73 the player is told to stop, and switching
            // the engine off completes the stage.
            if (boat.Position.DistanceTo(checkpoints[73]) < 6f)
            {
                Screen.ShowHelpTextThisFrame("Bring the boat to a halt.");
                if (!boat.IsEngineRunning)
                {
                    // The boat is frozen and locked once the player has left it, so it stays in
                    // place for the rope hand-over.
                    boat.IsPositionFrozen = true;
                    Game.Player.Character.Task.LeaveVehicle(boat, true);
                    boat.LockStatus = VehicleLockStatus.Locked;
                    // Stage 74 is the on-foot part; task 8 becomes current.
                    currentCheckpoint = 74;
                    currentTask = 8;
                    SetTaskProgress(7, 1, 1, true); // Complete task 7 (1/1 objectives)
                    SetTaskProgress(8, 0, 1, false);
                    Screen.ShowSubtitle(taskNames[8], 5000);
                }
            }
        }

        // Hand-over marker behind the boat
        if (currentCheckpoint == 74)
        {
            // Point about 3.5 units behind the boat's origin and slightly to its left, taken in
            // the boat's own space, so it follows the boat if the boat moves.
            Vector3 leftOffset = boat.GetOffsetPosition(new Vector3(-0.35f, -3.50f, 0f));
            // Two steps: first the marker behind the boat starts the rope animation, then the
            // marker at BoatLicenceExitPosition completes the test.
            if (!tutorialPedEscorted)
            {
                World.DrawMarker(MarkerType.VerticalCylinder, leftOffset - new Vector3(0, 0, 0.35f), Vector3.Zero, Vector3.Zero,
                    new Vector3(0.85f, 0.85f, 0.7f), Color.FromArgb(120, 30, 205, 36), false);
                // Proximity check -> context prompt
                if (Game.Player.Character.Position.DistanceTo(leftOffset) < 1.25f)
                {
                    Screen.ShowHelpTextThisFrame("Press ~INPUT_CONTEXT~ to walk to the boat.");
                    if (Game.IsControlJustReleased(GTA.Control.Context))
                    {
                        // The method blocks this script for about ten seconds; returning
                        // afterwards skips the rest of this frame.
                        StartApproachThenTask(leftOffset);
                        return;
                    }
                }
            }
            else
            {
                // Once the rope is attached, the player walks to the exit marker and presses
                // Context within 1.55 units of it.
                World.DrawMarker(MarkerType.VerticalCylinder, BoatLicenceExitPosition, Vector3.Zero, Vector3.Zero,
                    new Vector3(0.85f, 0.85f, 0.7f), Color.FromArgb(120, 30, 205, 36), false);
                if (Game.Player.Character.Position.DistanceTo(BoatLicenceExitPosition) < 1.55f)
                {
                    Screen.ShowHelpTextThisFrame("Press ~INPUT_CONTEXT~ to complete the test.");
                    if (Game.IsControlJustReleased(GTA.Control.Context))
                    {
                        HandleBoatLicenceCompletion(leftOffset);
                        return;
                    }
                }
            }
        }
    }


    #endregion

    #region Escort Logic

    /// <summary>
    /// Plays a hand-over animation for ten seconds with the player frozen, then ties an 8-unit rope
    /// between the boat and the player. Sets tutorialPedEscorted, which switches CheckForCheckpoint
    /// to the exit-marker step.
    /// </summary>
    private void StartApproachThenTask(Vector3 leftOffset)
    {
        Function.Call(Hash.REQUEST_ANIM_DICT, "mp_common");
        // Waits without a time limit until the animation dictionary loads.
        while (!Function.Call<bool>(Hash.HAS_ANIM_DICT_LOADED, "mp_common")) { Script.Wait(0); }
        Game.Player.Character.Task.PlayAnimation("mp_common", "givetake2_a", 8f, -8f, 10000, AnimationFlags.Loop, 0f);
        Game.Player.Character.IsPositionFrozen = true;
        Function.Call(Hash.PLAY_SOUND_FRONTEND, -1, "PICK_UP", "HUD_FRONTEND_DEFAULT_SOUNDSET", 0);
        // The ten-second wait matches the animation duration passed above, and blocks this
        // script's tick for that time.
        Script.Wait(10000);
        Game.Player.Character.IsPositionFrozen = false;
        Game.Player.Character.Task.ClearAll();

        // Tie the boat to the player with a rope
        boatRope = Function.Call<int>(Hash.ADD_ROPE, leftOffset.X, leftOffset.Y, leftOffset.Z, 0f, 0f, 0f, 8f, 1, 8.0f, 0.1f, 0f, false, false, false, 5.0f, false, 0);
        // Reads the world position of a bone on the player, which is used as the rope's attachment
        // point on the player.
        Vector3 boatFrontOffset = Function.Call<Vector3>(Hash.GET_PED_BONE_COORDS, Game.Player.Character, 18905, 0f, 0f, 0f);
        // The rope handle is kept in boatRope so that both the completion and the quit paths can
        // delete it.
        Function.Call(Hash.ATTACH_ENTITIES_TO_ROPE, boatRope, boat.Handle, Game.Player.Character.Handle, leftOffset.X, leftOffset.Y, leftOffset.Z, boatFrontOffset.X, boatFrontOffset.Y, boatFrontOffset.Z, 10f, false, false, 0, 0);
        tutorialPedEscorted = true;
    }

    

    /// <summary>
    /// Completes the practical: plays the hand-over animation again, then forces the rope length to
    /// the distance between the boat point and the exit. It removes the rope, boat, instructor and
    /// blips, marks the licence as issued and records task 8 as done.
    /// </summary>
    private void HandleBoatLicenceCompletion(Vector3 leftOffset)
    {
        Function.Call(Hash.REQUEST_ANIM_DICT, "mp_common");
        while (!Function.Call<bool>(Hash.HAS_ANIM_DICT_LOADED, "mp_common")) { Script.Wait(0); }
        Game.Player.Character.Task.PlayAnimation("mp_common", "givetake2_a", 8f, -8f, 10000, AnimationFlags.Loop, 0f);
        Game.Player.Character.IsPositionFrozen = true;
        Function.Call(Hash.PLAY_SOUND_FRONTEND, -1, "PICK_UP", "HUD_FRONTEND_DEFAULT_SOUNDSET", 0);
        Script.Wait(10000);
        Game.Player.Character.IsPositionFrozen = false;
        Game.Player.Character.Task.ClearAll();
        // The distance from the stored boat-side point to the exit position, used as the forced
        // rope length before detaching.
        float distanceToTrophy = Vector3.Distance(leftOffset, BoatLicenceExitPosition);
        // The 1.5-second wait lets the forced length take effect before both ends are detached and
        // the rope is deleted.
        Function.Call(Hash.ROPE_FORCE_LENGTH, boatRope, distanceToTrophy);
        Script.Wait(1500);
        Function.Call(Hash.DETACH_ROPE_FROM_ENTITY, boatRope, Game.Player.Character.Handle);
        Function.Call(Hash.DETACH_ROPE_FROM_ENTITY, boatRope, boat.Handle);
        Function.Call(Hash.DELETE_ROPE, boatRope);
        boat.Delete();
        instructor?.Delete();
        RemoveBootBlips();
        taskInProgress = false;
        boatSchoolOpen = false;
        // From here on the pickup point only shows the already-issued notice.
        boatLicenceIssued = true;
        // The licence item is granted through VHud_Mod only when its Instance is non-null;
        // otherwise the licence exists only in this script's flag.
        if (VHud_Mod.Instance != null)
        {
            VHud_Mod.Instance.GrantBoatLicenceItem();
        }
        // Recorded after taskInProgress has been cleared, so the progress panel no longer draws
        // it.
        SetTaskProgress(8, 1, 1, true);
        // The message is chosen by hitCount: 0 gives the success text and any other value gives
        // the retry text.
        Notification.Show(hitCount < 1 ? "Well done! You have received your boat licence." : "Unfortunate.. you can still retry your boat skills.", true);
    }

    #endregion

    #region Quit & Cleanup

    /// <summary>
    /// Shared failure path. It removes the boat, the instructor, any rope and the blips, then moves
    /// the player back beside the pickup point and reopens the menu. Choosing "Licence Information"
    /// there charges the fee again and calls StartBoatSchool.
    /// </summary>
    private void QuitBoatSchool(string reason)
    {
        Notification.Show("Your test has been terminated because " + reason, true);
        taskInProgress = false;
        boatSchoolOpen = false;
        boat?.Delete();
        boat = null;
        instructor?.Delete();
        instructor = null;
        if (boatRope != -1)
        {
            Function.Call(Hash.DELETE_ROPE, boatRope);
            boatRope = -1;
        }
        RemoveBootBlips();
        // About 4 units from the pickup centre (y -2796.8 against -2792.8), which is outside the
        // 1.2-unit trigger, so the pickup prompt does not fire at once.
        Game.Player.Character.Position = new Vector3(-332.47f, -2796.8f, 5.00f);
        Game.Player.Character.Heading = 0f;
        Game.Player.Character.IsPositionFrozen = false;
        // The menu opens on every failure, so a retry is offered right away; its first item
        // charges the fee again.
        ShowBoatLicenceMenu();
    }

    /// <summary>
    /// Keeps at most one checkpoint blip. The old one is deleted first, and a new one is created
    /// only for numbers of 2 or more that exist in checkpoints, so 1 and 74 leave no blip.
    /// </summary>
    private void CreateBoatLicenceObjBlip(int checkpoint)
    {
        checkpointBlip?.Delete();
        if (checkpoint >= 2 && checkpoints.TryGetValue(checkpoint, out var checkpointPos))
        {
            checkpointBlip = World.CreateBlip(checkpointPos);
            checkpointBlip.Sprite = BlipSprite.RaceFinish;
            checkpointBlip.Color = (BlipColor)83;
            checkpointBlip.Name = "Boat Checkpoint";
            checkpointBlip.IsShortRange = true;
        }
    }

    /// <summary>
    /// Deletes both blip fields when they are set; used by the quit path and the completion path.
    /// </summary>
    private void RemoveBootBlips()
    {
        checkpointBlip?.Delete();
        boatLicenceExitBlip?.Delete();
    }

    #endregion

    #region Free Theory Test

    /// <summary>
    /// True while the quiz is on screen. The pickup sets it; answering the tenth question or
    /// pressing Cancel clears it.
    /// </summary>
    private bool theoryTestInProgress = false;

    /// <summary>
    /// One quiz item: question text Q, choices A and CorrectIndex as a 0-based index into A.
    /// </summary>
    private class TheoryQuestion
    {
        public string Q { get; set; }
        public string[] A { get; set; }
        public int CorrectIndex { get; set; }
        public TheoryQuestion(string q, string[] a, int c)
        {
            Q = q; A = a; CorrectIndex = c;
        }
    }

    #endregion

    #region Task Progress

    // Task Progress System
    private class TaskProgress
    {
        /// <summary>
        /// Objectives done so far; the panel sums this field across all tasks for the overall bar.
        /// </summary>
        public int currentObjective { get; set; }
        public int totalObjectives { get; set; }
        public bool isCompleted { get; set; }
    }
    
    /// <summary>
    /// Clears the table and fills tasks 1 to 8 with zero progress. Called at construction and at
    /// the start of every practical run, so an attempt after a failure starts from empty rows.
    /// </summary>
    private void InitializeTaskProgress()
    {
        playerProgressData.Clear();
        
        // Initialize task tracking
        for (int i = 1; i <= 8; i++)
        {
            playerProgressData[i] = new TaskProgress 
            { 
                currentObjective = 0, 
                totalObjectives = GetTotalObjectivesForTask(i), 
                isCompleted = false 
            };
        }
    }
    
    /// <summary>
    /// Objective counts per task; they add up to 1+5+6+12+1+47+1+1 = 74, the divisor used by
    /// DisplayTaskProgress.
    /// </summary>
    private int GetTotalObjectivesForTask(int taskNumber)
    {
        switch (taskNumber)
        {
            case 1: return 1; // Starting the boat
            case 2: return 5; // Basic Boat Skills
            case 3: return 6; // Weaving
            case 4: return 12; // U-Turns
            case 5: return 1; // Basic Docking & Mooring
            case 6: return 47; // Fast Navigation
            case 7: return 1; // Emergency Manoeuvres
            case 8: return 1; // Theory Exam
            // Task numbers outside 1 to 8 fall back to one objective, though only those eight are
            // created.
            default: return 1;
        }
    }
    
    /// <summary>
    /// Replaces the whole entry for an existing task id with the given done and total counts and
    /// completion flag; ids not present in the table are ignored.
    /// </summary>
    private void SetTaskProgress(int taskId, int x, int y, bool wasSuccessful)
    {
        // Only keys created by InitializeTaskProgress are updated, so an unknown id is dropped
        // without an error.
        if (playerProgressData.ContainsKey(taskId))
        {
            playerProgressData[taskId] = new TaskProgress 
            { 
                currentObjective = x, 
                totalObjectives = y, 
                isCompleted = wasSuccessful 
            };
            lastProgressSave = DateTime.Now;
        }
    }
    
    /// <summary>
    /// Draws the task panel in the top-left corner: a title, an overall progress bar and one row
    /// per task with a status sprite. It does nothing unless a practical run is active.
    /// </summary>
    private void DisplayTaskProgress()
    {
        if (!boatSchoolOpen || !taskInProgress) return;

        // Overall progress is the sum of objectives done over the fixed total of 74. With task 1
        // (1) and task 2 (5) done, it is 6/74 ≈ 0.081.
        int totalCompleted = playerProgressData.Values.Sum(t => t.currentObjective);
        float progressValue = totalCompleted / 74f; // 74 total objectives across all tasks

        float panelX = 0.02f;
        float panelY = 0.02f;
        float panelW = 0.268f;

        // Background rect
        float panelH = 0.435f;
        DrawRect(panelX + panelW / 2f, panelY + 0.218f, panelW + 0.008f, panelH, 0, 0, 0, 165);

        // Header rect
        float tH = 0.058f;
        float tW = panelW;
        float tY = panelY + (tH / 2f);
        DrawRect(panelX + panelW / 2f, tY, tW, tH - 0.018f, 25, 120, 25, 255);

        // Title text
        Function.Call(Hash.SET_TEXT_FONT, 7);
        Function.Call(Hash.SET_TEXT_SCALE, 0.45f, 0.45f);
        Function.Call(Hash.SET_TEXT_COLOUR, 255, 255, 255, 255);
        Function.Call(Hash.SET_TEXT_OUTLINE);
        Function.Call(Hash.SET_TEXT_DROP_SHADOW, 2, 2, 0, 0, 0, 255);
        Function.Call(Hash.BEGIN_TEXT_COMMAND_DISPLAY_TEXT, "STRING");
        Function.Call(Hash.ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME, "BOAT TASKS");
        Function.Call(Hash.END_TEXT_COMMAND_DISPLAY_TEXT, panelX + 0.019f, panelY + 0.017f);

        // Progress bar
        const float progressPaddingX = 0.02f;
        float progressY = tY + (tH / 2f) + 0.0065f;
        float progressW = 0.268f;
        float progressH = 0.0135f;
        if (progressValue > 0f)
        {
            // The fill is as wide as the bar minus 0.04 of padding, times the progress. At 0.081
            // that gives ≈ 0.0185, and centring it at panelX + 0.02 + fillW/2 keeps its left edge
            // fixed.
            float fillW = (progressW - 0.040f) * progressValue;
            DrawRect(panelX + progressPaddingX + fillW / 2f, progressY + progressH / 2f, fillW, progressH, 0, 195, 255, 255);
        }

        Function.Call(Hash.REQUEST_STREAMED_TEXTURE_DICT, "shopui_title_psychicwarehouse");

        // List tasks with padding
        float rowH = 0.0378f;
        float contentY = progressY + progressH + 0.016f;
        for (int i = 1; i <= 8; i++)
        {
            var task = playerProgressData[i];
            string text = taskNames[i];
            // Counts appear only for tasks with more than one objective, for example "Weaving
            // (3/6)"; single-step tasks show the name alone.
            if (task.totalObjectives > 1)
                text += $"  ({task.currentObjective}/{task.totalObjectives})";

            bool done = task.isCompleted;
            // Completed tasks are green, the current task white and all others grey; the completed
            // colour takes priority over the current one.
            Color color = done ? Color.FromArgb(110, 255, 110) : (i == currentTask) ? Color.White : Color.FromArgb(185, 185, 185);

            // Task name
            Function.Call(Hash.SET_TEXT_FONT, 0);
            Function.Call(Hash.SET_TEXT_SCALE, 0.34f, 0.34f);
            Function.Call(Hash.SET_TEXT_COLOUR, color.R, color.G, color.B, 255);
            Function.Call(Hash.SET_TEXT_OUTLINE);
            Function.Call(Hash.BEGIN_TEXT_COMMAND_DISPLAY_TEXT, "STRING");
            Function.Call(Hash.ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME, text);
            Function.Call(Hash.END_TEXT_COMMAND_DISPLAY_TEXT, panelX + progressPaddingX - 0.001f, contentY + 0.002f);

            // Status sprite on far right
            if (Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, "shopui_title_psychicwarehouse"))
            {
                // Status sprite: one name for completed tasks and another for the rest, drawn only
                // once the texture dictionary has loaded.
                string sprite = done ? "gringolet" : "checker_logo";
                float rightX = (panelX + panelW) - 0.03f;
                float rightY = contentY + 0.019f;
                float iconW = 0.037f;
                float iconH = 0.038f;
                Function.Call(Hash.DRAW_SPRITE, "shopui_title_psychicwarehouse", sprite, rightX, rightY, iconW, iconH, 0.0f, done ? 255 : 200, done ? 255 : 200, done ? 255 : 200, 255, 0);
            }

            // Rows are spaced by a fixed height, so eight rows fit within the background
            // rectangle.
            contentY += rowH;
        }
    }
    
    /// <summary>
    /// Turns the checkpoint just reached into a count within its task, using fixed ranges: 2 to 6
    /// for task 2, 7 to 12 for task 3, 13 to 24 for task 4 and 26 to 72 for task 6. Checkpoints
    /// outside the range of the current task change nothing.
    /// </summary>
    private void OnCheckpointReached()
    {
        // Update current task progress
        if (currentTask == 2 && currentCheckpoint >= 2 && currentCheckpoint <= 6)
        {
            // Basic Boat Skills
            currentTaskCheckpoints = currentCheckpoint - 1; // Checkpoints 2-6 = 5 total
            // Checkpoint 2 gives 1 of 5, and checkpoint 6 gives 5 of 5 and completes the task.
            bool complete = currentTaskCheckpoints >= 5;
            // The earlier completion flag is read before the update, so the notification fires
            // only on the change from incomplete to complete.
            bool wasCompleted = playerProgressData[2].isCompleted;
            SetTaskProgress(2, currentTaskCheckpoints, 5, complete);
            if (complete && !wasCompleted)
            {
                Notification.Show((NotificationIcon)31, "Boat School", "Test", "Completed checkpoint 5/5");
            }
        }
        else if (currentTask == 3 && currentCheckpoint >= 7 && currentCheckpoint <= 12)
        {
            // Weaving
            currentTaskCheckpoints = currentCheckpoint - 6; // Checkpoints 7-12 = 6 total
            // The offset is 6, so checkpoint 9 gives 3 of 6 and checkpoint 12 completes weaving.
            bool complete = currentTaskCheckpoints >= 6;
            bool wasCompleted = playerProgressData[3].isCompleted;
            SetTaskProgress(3, currentTaskCheckpoints, 6, complete);
            if (complete && !wasCompleted)
            {
                Notification.Show((NotificationIcon)31, "Boat School", "Test", "Completed checkpoint 6/6");
            }
        }
        else if (currentTask == 4 && currentCheckpoint >= 13 && currentCheckpoint <= 24)
        {
            // U-Turns
            currentTaskCheckpoints = currentCheckpoint - 12; // Checkpoints 13-24 = 12 total
            // The offset is 12, so checkpoint 24 gives 12 of 12.
            bool complete = currentTaskCheckpoints >= 12;
            bool wasCompleted = playerProgressData[4].isCompleted;
            SetTaskProgress(4, currentTaskCheckpoints, 12, complete);
            if (complete && !wasCompleted)
            {
                Notification.Show((NotificationIcon)31, "Boat School", "Test", "Completed checkpoint 12/12");
            }
        }
        else if (currentTask == 6 && currentCheckpoint >= 26 && currentCheckpoint <= 72)
        {
            // Fast Navigation
            currentTaskCheckpoints = currentCheckpoint - 25; // Checkpoints 26-72 = 47 total
            // The offset is 25, so checkpoint 26 gives 1 and checkpoint 72 gives 47, completing
            // the task.
            bool complete = currentTaskCheckpoints >= 47;
            bool wasCompleted = playerProgressData[6].isCompleted;
            SetTaskProgress(6, currentTaskCheckpoints, 47, complete);
            if (complete && !wasCompleted)
            {
                Notification.Show((NotificationIcon)31, "Boat School", "Test", "Completed checkpoint 47/47");
            }
        }
    }

    /// <summary>
    /// Runs after currentCheckpoint has been incremented, so each test names the first checkpoint
    /// of the next task. The transitions to tasks 6, 7 and 8 happen in CheckForCheckpoint instead.
    /// </summary>
    private void CheckTaskProgression()
    {
        // Advance through tasks based on checkpoint completion
        if (currentCheckpoint == 7 && currentTask == 2)
        {
            // Checkpoint 7 with task 2 means checkpoint 6 was just reached; weaving starts at 0 of
            // 6.
            currentTask = 3;
            currentTaskCheckpoints = 0;
            totalTasksCheckpoints = 6;
            SetTaskProgress(3, 0, 6, false);
            Screen.ShowSubtitle("Weaving", 5000);
        }
        else if (currentCheckpoint == 13 && currentTask == 3)
        {
            currentTask = 4;
            currentTaskCheckpoints = 0;
            totalTasksCheckpoints = 12;
            SetTaskProgress(4, 0, 12, false);
            Screen.ShowSubtitle("U-Turns", 5000);
        }
        else if (currentCheckpoint == 25 && currentTask == 4)
        {
            // Checkpoint 25 with task 4 moves to the single docking objective, which is completed
            // when checkpoint 25 itself is reached.
            SetTaskProgress(4, 12, 12, true); // Complete task 4 (12/12 checkpoints)
            currentTask = 5;
            SetTaskProgress(5, 0, 1, false);
            Screen.ShowSubtitle(taskNames[5], 5000);
        }
    }
    
    #endregion

    #region Progress Debug
    
    /// <summary>
    /// On a Jump release during a run, shows the current task, the checkpoint, the task count and
    /// every task entry in one notification.
    /// </summary>
    private void DebugPrintCurrentState()
    {
        // Checks the same two flags that gate the call in OnTick, and also requires the key
        // release.
        if (boatSchoolOpen && taskInProgress && Game.IsControlJustReleased(GTA.Control.Jump))
        {
            string debugInfo = string.Format("Task {0}\n", currentTask);
            debugInfo += string.Format("Checkpoint {0}\n", currentCheckpoint);
            debugInfo += string.Format("Progress {0}\n\n", currentTaskCheckpoints);
            for (int i = 1; i <= 8; i++)
            {
                if (playerProgressData.ContainsKey(i))
                {
                    debugInfo += string.Format("Task {0}: {1}/{2} - {3}\n", i, playerProgressData[i].currentObjective, playerProgressData[i].totalObjectives, playerProgressData[i].isCompleted);
                }
            }
            Notification.Show(debugInfo);
        }
    }

    #endregion
}
