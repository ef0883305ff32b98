/*
 * Runs a two-track pilot course, helicopter and plane, from one spot in the world. Walking up to
 * that spot opens a menu that first offers a ten-question theory quiz and, once the quiz is
 * passed, a practical flight. The quiz freezes the player, draws its own panel every frame and
 * takes input until FinishTheoryExam scores it. The flight is a stage machine: StartTraining
 * spawns the aircraft and seeds per-task progress, and each tick OnTick calls the mode's Evaluate
 * method, which returns true when its current stage is done so OnTick can advance currentStage
 * until the mode's stage count is reached. Health drops count as errors; too many errors, player
 * death or a spawn failure send the player back to the school with a retry-or-quit menu, and the
 * success and failure paths both end in FinishMission, which deletes spawned entities and clears
 * all stage state.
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

/// <summary>
/// Hooks OnTick and OnKeyDown in the constructor; with Interval set to 0, OnTick runs every frame,
/// which the per-frame drawing of markers, the flight HUD and the quiz panel depends on.
/// </summary>
public class FlightSchoolScript : Script
{
    // --- THEORY DATA (HELICOPTER / PLANE) ---
    private readonly List<TheoryQuestion> helicopterTheory;
    /// <summary>
    /// Built-in ten-question sets (this one and the helicopter one above); they are used as-is
    /// whenever the ini file yields fewer than ten valid questions for a mode.
    /// </summary>
    private readonly List<TheoryQuestion> planeTheory;
    /// <summary>
    /// The sets the exam actually draws from, chosen once in the constructor by LoadQuestionsList;
    /// each holds at least ten questions, which FinishTheoryExam and DrawTheoryExam rely on when
    /// they index positions 0 to 9.
    /// </summary>
    private List<TheoryQuestion> activeHelicopterTheory;
    private List<TheoryQuestion> activePlaneTheory;

    // --- STATE VARIABLES ---
    private DateTime lastTaskUpdate;
    /// <summary>
    /// Progress per task id for the running training. StartTraining fills it with exactly the ids
    /// of the mode's name table, UpdateTask only overwrites ids already present, and FinishMission
    /// empties it, so an empty dictionary means no HUD rows and ignored updates.
    /// </summary>
    private Dictionary<int, TaskProgress> taskProgressDict;
    /// <summary>
    /// Task id to HUD label for the helicopter track. The key set decides which tasks are tracked
    /// and shown; ids are sparse (1, 2, 3, 6, 7, 8, 12, 13, 23) and must match the ids the
    /// evaluator passes to UpdateTask and assigns to activeTaskId.
    /// </summary>
    private Dictionary<int, string> helicopterTaskNames;
    /// <summary>
    /// Plane counterpart of the table above, with its own sparse id set ending at 28.
    /// </summary>
    private Dictionary<int, string> planeTaskNames;
    private MenuPool menuPool;
    private UIMenu mainMenu;
    private Blip schoolBlip;
    /// <summary>
    /// Retry-or-quit menu shown only by HandleFailure; it is added to the same menuPool as
    /// mainMenu, so the single ProcessMenus call in OnTick drives both.
    /// </summary>
    private UIMenu failMenu;
    /// <summary>
    /// Training type that HandleFailure saves before FinishMission clears currentTrainingType, so
    /// the fail menu's retry item knows which training to restart; set back to null once the fail
    /// menu is answered.
    /// </summary>
    private string lastTrainingMode;
    /// <summary>
    /// True while the fail menu is pending; HandleFailure returns early when it is set, so later
    /// failure reports do not rerun cleanup or reopen the menu.
    /// </summary>
    private bool isFailed;
    /// <summary>
    /// Pass flags for both tracks; RefreshMenu turns them into item labels, so a practice flight is
    /// only offered through the menu after the matching theory flag is set.
    /// </summary>
    private bool heliTheoryPassed;
    private bool heliPracticePassed;
    private bool planeTheoryPassed;
    private bool planePracticePassed;
    private Vehicle flightVehicle;
    private Ped instructorPed;
    /// <summary>
    /// Health baseline for error detection in CheckHealth. It starts at 1000, is reset to the
    /// spawned vehicle's health, and is otherwise only lowered, each time a drop is counted.
    /// </summary>
    private float maxHealthSeen;
    /// <summary>
    /// Errors in the current flight; reaching Config.MaxErrors ends the flight as a failure.
    /// </summary>
    private int failCount;
    /// <summary>
    /// Non-null while a training is set up; OnTick uses it to decide whether to draw the HUD, check
    /// health and evaluate stages.
    /// </summary>
    private string currentMission;
    /// <summary>
    /// Either "helicopter" or "plane" during a training; it selects the evaluator, the stage count,
    /// the task name table and the finish blip position.
    /// </summary>
    private string currentTrainingType;
    /// <summary>
    /// Native checkpoint handle, -1 when none is held; ClearCheckpoint and FinishMission test
    /// against -1 before deleting.
    /// </summary>
    private int checkpointHandle;
    /// <summary>
    /// Single navigation blip toward the next target, replaced by SetTaskBlip and removed by
    /// FinishMission.
    /// </summary>
    private Blip taskBlip;
    private Blip finishBlip;
    private List<TaskItem> activeTasks;
    private Dictionary<int, int> helicopterTaskOwners;
    /// <summary>
    /// Task id the HUD highlights as active; the evaluators move it forward as each task's last
    /// stage completes.
    /// </summary>
    private int activeTaskId;
    /// <summary>
    /// Last checkpoint count written by RouteStep; it becomes the task's progress so the HUD can
    /// show n/total.
    /// </summary>
    private int taskCounter;
    /// <summary>
    /// Index of the stage being evaluated. The evaluators map it to work (helicopter 0 to 22, plane
    /// 0 to 25) and OnTick increments it when the evaluator returns true.
    /// </summary>
    private int currentStage;
    private bool isInFlight;
    /// <summary>
    /// Per-stage scratch state indexed by currentStage, sized 30 so the highest stage index (25)
    /// fits. A true entry marks that the stage has done its one-time setup, such as creating a
    /// checkpoint or capturing a start height; FinishMission clears all three arrays.
    /// </summary>
    private bool[] stageInitialized;
    /// <summary>
    /// Altitude captured on a climb stage's first frame; TrackClimb measures the climb relative to
    /// it.
    /// </summary>
    private float[] stageStartHeight;
    /// <summary>
    /// Highest 50 m mark already announced for a climb stage, so each mark is notified at most
    /// once.
    /// </summary>
    private int[] lastReportedHeight;
    // --- THEORY EXAM (10 RANDOM QUESTIONS) ---
    private bool isTheoryActive;
    private string currentTheoryType; // "helicopter" or "plane"
    /// <summary>
    /// Position in currentTheoryQuestions, 0 to 10; reaching 10 ends the exam.
    /// </summary>
    private int currentTheoryIndex;
    /// <summary>
    /// Highlighted answer, kept between 0 and 3 because the input wraps modulo 4.
    /// </summary>
    private int selectedAnswerIndex;
    /// <summary>
    /// Chosen answer per question position, written by the accept input and cleared at the start of
    /// each attempt.
    /// </summary>
    private Dictionary<int, int> userAnswers;
    /// <summary>
    /// Shuffled copy of the active set for the current attempt; only its first ten entries are
    /// shown and scored.
    /// </summary>
    private List<TheoryQuestion> currentTheoryQuestions;

    // Task definitions with target values per training type
    private readonly Dictionary<string, List<TaskItem>> taskDefinitions;

    // --- FLIGHT ROUTES ---
    private static readonly Vector3[] HelicopterRoute =
    {
        new Vector3(1629.28f, 458.26f, 316.58f),
        new Vector3(1381.11f, 851.3f, 341.79f),
        new Vector3(1019.41f, 1081.33f, 422.95f),
        new Vector3(459.18f, 1064.86f, 467.63f),
        new Vector3(-172.72f, 740f, 467.55f),
        new Vector3(-659.26f, 78.28f, 467.23f),
        new Vector3(-1062.23f, -1104.36f, 466.89f),
        new Vector3(-1243.65f, -2236.99f, 330.28f),
        new Vector3(-1204.14f, -2673.27f, 195.58f),
        new Vector3(-1228.37f, -3284.31f, 50.86f)
    };

    /// <summary>
    /// Eleven plane cruise points. Stages 5 to 14 fly points 0 to 9 as counts 1 to 10 of task 6,
    /// each checkpoint aimed at the following point, and point 10 is the parking spot checked in
    /// stage 15.
    /// </summary>
    private static readonly Vector3[] PlaneCruiseRoute =
    {
        new Vector3(-1740.08f, -2907.08f, 38.87f),
        new Vector3(-2118.31f, -2640.74f, 96.57f),
        new Vector3(-1897.77f, -1926.49f, 140.46f),
        new Vector3(-1038.02f, -418.74f, 347.96f),
        new Vector3(-666.63f, 320.61f, 456.81f),
        new Vector3(-215.84f, 1112.23f, 555.94f),
        new Vector3(287.41f, 2293.59f, 359.82f),
        new Vector3(812.76f, 3004.02f, 142.8f),
        new Vector3(1319.54f, 3146.92f, 39.42f),
        new Vector3(1779.83f, 3259.92f, 40.93f),
        new Vector3(1732.02f, 3309.42f, 40.22f)
    };

    /// <summary>
    /// Seven approach points. Stages 18 to 23 fly points 0 to 5 as counts 1 to 6 of task 21, and
    /// stage 24 closes the task on point 6 with count 7 of 7.
    /// </summary>
    private static readonly Vector3[] PlaneApproachRoute =
    {
        new Vector3(1118.35f, 3093.09f, 50.32f),
        new Vector3(951.91f, 3050.51f, 69.14f),
        new Vector3(621.67f, 3137.65f, 138.67f),
        new Vector3(681.22f, 3881.52f, 216.49f),
        new Vector3(1177.27f, 4344.75f, 185f),
        new Vector3(1639.39f, 4574.31f, 90f),
        new Vector3(1970.58f, 4732.77f, 44f)
    };

    /// <summary>
    /// Builds the static data, both menus and the school blip, hooks the tick, and last replaces
    /// the built-in question sets with ini-defined ones when the file supplies enough of them.
    /// StartTheory reads activeHelicopterTheory and activePlaneTheory, so both are assigned here
    /// before any exam can start.
    /// </summary>
    public FlightSchoolScript()
    {
        // Each entry is question text, four options and the zero-based index of the correct
        // option.
        helicopterTheory = new List<TheoryQuestion>
        {
            new TheoryQuestion("The lower absolute limit for a helicopter parallel takeoff is usually:", new[] { "10 m", "25 m", "50 m", "100 m" }, 1),
            new TheoryQuestion("Choppers make hover turns generally with tail wind:", new[] { "Yes, always", "No, minimum drift", "Tail wind is irrelevant", "Not permitted at all" }, 1),
            new TheoryQuestion("What condition limits a cruise heading change?", new[] { "Twist between warp and WP <= 90 deg", "Side drift <= 10 deg", "Flights above 800 kmh/h", "Climb rate higher than 100 m/sec" }, 2),
            new TheoryQuestion("In the classic engine layout, the critical engine is:", new[] { "Right (Starboard)", "Left (Port)", "Neutral", "Doesn't exist" }, 0),
            new TheoryQuestion("Cruise flights start from a minimum height of:", new[] { "50 meters", "100 meters", "500 meters", "1000 meters" }, 1),
            new TheoryQuestion("In steep-turn training, side drift cannot exceed:", new[] { "2 deg", "10 deg", "30 deg", "45 deg" }, 1),
            new TheoryQuestion("Right steep turns start after level cruise is passed:", new[] { "In 45 degree banks", "In 15 degree banks", "In 90 degree banks", "Without banks" }, 1),
            new TheoryQuestion("Cruise flights are prohibited in 4-engine planes below:", new[] { "4000m", "2500m", "500m", "1000m" }, 1),
            new TheoryQuestion("Vertical power recovery line cannot cross:", new[] { "500 meters above terrain", "50 meters", "The airport altitude", "800 meters" }, 1),
            new TheoryQuestion("In a roll, the upper wing banks with:", new[] { "Boys - Girls", "Girls - Boys", "Left - Right", "Climb - Dive" }, 3)
        };

        // Same layout as the helicopter set, with Russian text.
        planeTheory = new List<TheoryQuestion>
        {
            new TheoryQuestion("Нижний предел для вертикального подъема (параллакс) обычно:", new[] { "10 метров", "25 метров", "50 метров", "100 метров" }, 0),
            new TheoryQuestion("На малых высотах вертолеты обычно делают вираж с попутным ветром:", new[] { "Да, всегда", "Нет, минимальный снос", "Не важно", "Категорически запрещено" }, 1),
            new TheoryQuestion("Что ограничивает изменение курса на крейсерском полете?", new[] { "Разворот путь-курс <= 90 град", "Боковой снос <= 10 град", "Скорость больше 800 км/ч", "Крышу выше 100 м/сек" }, 1),
            new TheoryQuestion("В классической схеме двухмоторных самолетов критический двигатель - это:", new[] { "Правый (Starboard)", "Левый (Port)", "Оба одинаковые", "Не существует" }, 1),
            new TheoryQuestion("Крейсерские полеты выполняются с максимальной высоты:", new[] { "50 метров", "100 метров", "500 метров", "1000 метров" }, 1),
            new TheoryQuestion("В упражнении на горизонтальном вираже боковой снос не должен превышать:", new[] { "2 град", "10 град", "30 град", "45 град" }, 1),
            new TheoryQuestion("Правые (правоходовые) виражи начинаются, когда пройден крейсер:", new[] { "В отвесном вираже 45 град", "В обычном вираже 15 град", "В вираже 90 град", "Без виража" }, 2),
            new TheoryQuestion("Поршневые бомбардировщики 4-го класса запрещается крейсер ниже высоты:", new[] { "4000м", "2500м", "500м", "1000м" }, 1),
            new TheoryQuestion("Вертикальная линия вывода на мощность не пересекает высоту:", new[] { "Выше рельефа 500м", "Менее 50м", "Аэропорта", "Менее 800м" }, 1),
            new TheoryQuestion("В перевороте верхнее крыло кренит на:", new[] { "Левое - Правое", "Правое - Левое", "Пик - Пора", "Разгон - Торможение" }, 3)
        };

        lastTaskUpdate = DateTime.Now;
        taskProgressDict = new Dictionary<int, TaskProgress>();

        helicopterTaskNames = new Dictionary<int, string>
        {
            [1] = "PARALLEL TAKEOFF: Spot a place with sufficient width to be used as a takeoff way",
            [2] = "TAXIING: Get on the move at a speed not exceeding 30 km/h",
            [3] = "HOVER TURN: Complete three 360-degree hover turns within 30/60 m off the ground",
            [6] = "PARALLEL LANDING: Two points in 30m force field",
            [7] = "PARALLEL TAKEOFF 2: Take off and climb to 100 meters",
            [8] = "FORWARD FLIGHT: Four-corner circuit on 50-60 meter elevation",
            [12] = "TOUCH & GO: Hover on the airfield, landing and take-off",
            [13] = "STANDARD ROUTE: Three-cornered flight with brief stopovers (10m accuracy)",
            [23] = "FLIGHT COMPLETED: Return to the flight school"
        };

        planeTaskNames = new Dictionary<int, string>
        {
            [1] = "PARALLEL TAKEOFF: Spot a place with sufficient width to be used as a takeoff way",
            [2] = "CLIMB / Набор высоты до 200 метров",
            [3] = "LEVEL CRUISE / Горизонтальный полет",
            [4] = "FIRST TURN / Первый поворот (вираж)",
            [5] = "SECOND TURN / Второй поворот (вираж)",
            [6] = "CRUISE ROUTE: Fly through all route checkpoints",
            [16] = "T-TILTING: Complete the T roll",
            [17] = "U-TILTING: Complete the U roll",
            [18] = "START OF TASK / Выход из цикла набора и переворотов",
            [19] = "FIRST TURN / Первый поворот (вираж)",
            [20] = "SECOND TURN / Второй поворот (вираж)",
            [21] = "CRUISE ROUTE: Fly through all route checkpoints",
            [28] = "END OF FLIGHT / Вернуться в школу"
        };

        // Starting values matching what StartTraining and FinishMission reset to; -1 in
        // checkpointHandle is the no-checkpoint marker.
        maxHealthSeen = 1000f;
        checkpointHandle = -1;
        activeTasks = new List<TaskItem>();
        helicopterTaskOwners = new Dictionary<int, int>();
        activeTaskId = 1;
        // The stage arrays are allocated once and reused across flights; FinishMission clears them
        // instead of reallocating.
        stageInitialized = new bool[30];
        stageStartHeight = new float[30];
        lastReportedHeight = new int[30];
        userAnswers = new Dictionary<int, int>();

        // Per-mode task definitions whose role in this code is to supply target counts through
        // GetTaskSubgoal, so their ids must match the name tables. Ids without an explicit
        // TargetValue get 1 and complete in a single step.
        taskDefinitions = new Dictionary<string, List<TaskItem>>
        {
            ["helicopter"] = new List<TaskItem>
            {
                new TaskItem { Id = 1, Name = "PARALLEL TAKEOFF / Найти место для работ" },
                new TaskItem { Id = 2, Name = "TAXIING / Начать вырулирование (до 30 км/ч)", TargetValue = 200 },
                new TaskItem { Id = 3, Name = "HOVER TURN / Выполнить 360 вираж висение", TargetValue = 3 },
                new TaskItem { Id = 6, Name = "PARALLEL LANDING / Приземление (30м)" },
                new TaskItem { Id = 7, Name = "TAKEOFF TO 100m / Подняться на 100м", TargetValue = 175 },
                new TaskItem { Id = 8, Name = "FOUR-CORNER CIRCUIT / Крейсер 4-хугольник", TargetValue = 4 },
                new TaskItem { Id = 12, Name = "TOUCH & GO / Отрабатка висения" },
                new TaskItem { Id = 13, Name = "THREE-CORNER CIRCUIT / Траверз 3 зоны", TargetValue = 10 },
                new TaskItem { Id = 23, Name = "RETURN TO BASE / Звонок выбьет на главную панель" }
            },
            ["plane"] = new List<TaskItem>
            {
                new TaskItem { Id = 1, Name = "TAKEOFF / Выруливание и взлет" },
                new TaskItem { Id = 2, Name = "CLIMB / Набор высоты до 200 метров" },
                new TaskItem { Id = 3, Name = "LEVEL CRUISE / Горизонтальный полет" },
                new TaskItem { Id = 4, Name = "FIRST TURN / Первый поворот (вираж)" },
                new TaskItem { Id = 5, Name = "SECOND TURN / Второй поворот (вираж)" },
                new TaskItem { Id = 6, Name = "THREE-CORNER CIRCUIT / Траверз 3 зоны", TargetValue = 10 },
                new TaskItem { Id = 16, Name = "T-TILTING / Переворот T" },
                new TaskItem { Id = 17, Name = "U-TILTING / Переворот U", TargetValue = 100 },
                new TaskItem { Id = 18, Name = "START OF TASK / Выход из цикла набора и переворотов" },
                new TaskItem { Id = 19, Name = "FIRST TURN / Первый поворот (вираж)" },
                new TaskItem { Id = 20, Name = "SECOND TURN / Второй поворот (вираж)" },
                new TaskItem { Id = 21, Name = "LANDING APPROACH / Заход на посадку (7 этапов)", TargetValue = 7 },
                new TaskItem { Id = 28, Name = "END OF FLIGHT / Вернуться в школу" }
            }
        };

        // --- UI MENU SETUP ---
        menuPool = new MenuPool();
        // Both menus are created and added to the pool before the tick is hooked, so OnTick always
        // has them to process.
        mainMenu = new UIMenu("Школа полетов", "Выберите цель");
        menuPool.Add(mainMenu);
        RestoreMenuBanner(mainMenu);
        // RefreshMenu must run before any selection, since the select handler dispatches on the
        // item labels it creates.
        RefreshMenu();
        mainMenu.OnItemSelect += MenuItem_OnItemSelect;
        SetupFailMenu();

        // Spawn a static blip strictly at the school location for quick access
        schoolBlip = World.CreateBlip(Config.SchoolPosition);
        schoolBlip.Sprite = BlipSprite.PlaneDrop;
        schoolBlip.Scale = 0.7f;
        schoolBlip.IsShortRange = true;
        schoolBlip.Name = "Школа полетов";

        Tick += OnTick;
        KeyDown += OnKeyDown;
        // A 0 ms interval makes OnTick run every frame.
        Interval = 0;

        // If the file yields fewer than ten valid questions for a mode, that mode keeps its
        // built-in set.
        ScriptSettings settings = ScriptSettings.Load("scripts\\FlightSchool.ini");
        activeHelicopterTheory = LoadQuestionsList(settings, "Helicopter", helicopterTheory);
        activePlaneTheory = LoadQuestionsList(settings, "Plane", planeTheory);
    }

    /// <summary>
    /// Uses the ini questions only when at least ten were valid, because the exam always shows and
    /// scores exactly ten; with nine valid ini questions the whole built-in list is used, not a mix
    /// of both.
    /// </summary>
    private List<TheoryQuestion> LoadQuestionsList(GTA.ScriptSettings settings, string section, List<TheoryQuestion> fallback)
    {
        List<TheoryQuestion> list = LoadQuestions(settings, section);
        if (list.Count < 10) return fallback;
        return list;
    }

    /// <summary>
    /// Reads consecutive sections named by the prefix plus a number, such as Helicopter1,
    /// Helicopter2 and so on, up to 100. Each question needs all four options and an Answer letter
    /// A to D in either case; one missing any of these is skipped, but later sections are still
    /// read. For example, Answer=c maps to index 2.
    /// </summary>
    private List<TheoryQuestion> LoadQuestions(GTA.ScriptSettings settings, string section)
    {
        List<TheoryQuestion> qs = new List<TheoryQuestion>();
        for (int i = 1; i <= 100; i++)
        {
            string key = section + i.ToString();
            string q = settings.GetValue<string>(key, "Question", "");
            // A gap in numbering ends reading: if Plane4 has no question text, Plane5 onward is
            // never read.
            if (string.IsNullOrEmpty(q)) break;

            string a = settings.GetValue<string>(key, "A", "");
            string b = settings.GetValue<string>(key, "B", "");
            string c = settings.GetValue<string>(key, "C", "");
            string d = settings.GetValue<string>(key, "D", "");
            string ans = settings.GetValue<string>(key, "Answer", "").ToUpper();

            int idx = -1;
            switch (ans)
            {
                case "A": idx = 0; break;
                case "B": idx = 1; break;
                case "C": idx = 2; break;
                case "D": idx = 3; break;
            }

            if (idx != -1 && !string.IsNullOrEmpty(a) && !string.IsNullOrEmpty(b) && !string.IsNullOrEmpty(c) && !string.IsNullOrEmpty(d))
            {
                qs.Add(new TheoryQuestion(q, new[] { a, b, c, d }, idx));
            }
        }
        return qs;
    }

    /// <summary>
    /// Sets the commonmenu interaction_bgd sprite, 431 by 107, as the banner; used for both menus.
    /// </summary>
    private void RestoreMenuBanner(UIMenu menu)
    {
        var banner = new NativeUI.Sprite("commonmenu", "interaction_bgd", new Point(0, 0), new Size(431, 107));
        menu.SetBannerType(banner);
    }

    // --- Failure / Termination UI Menu (How do you want to proceed?) ---
    private void SetupFailMenu()
    {
        // Two items whose exact texts are compared in FailMenu_OnItemSelect, so the labels here
        // and there must stay identical. The menu is added hidden and only HandleFailure shows it.
        failMenu = new UIMenu("Школа полетов", "Как продолжим?");
        failMenu.AddItem(new UIMenuItem("Аварийное приземление (Хеликоптер)"));
        failMenu.AddItem(new UIMenuItem("Закончить испытание (Выйти)"));
        failMenu.OnItemSelect += FailMenu_OnItemSelect;
        RestoreMenuBanner(failMenu);
        menuPool.Add(failMenu);
        failMenu.Visible = false;
    }

    /// <summary>
    /// Dispatches on item text. Both branches clean up through FinishMission first, then hide the
    /// menu and clear isFailed and lastTrainingMode; the first restarts the remembered training,
    /// the second moves the player to the school.
    /// </summary>
    private void FailMenu_OnItemSelect(UIMenu sender, UIMenuItem selectedItem, int index)
    {
        if (selectedItem.Text == "Аварийное приземление (Хеликоптер)")
        {
            // Cleanup runs before StartTraining so the new run starts with no leftover entities or
            // stage state.
            FinishMission();
            Game.Player.Character.IsPositionFrozen = false;
            if (!string.IsNullOrEmpty(lastTrainingMode))
                StartTraining(lastTrainingMode);
            failMenu.Visible = false;
            isFailed = false;
            lastTrainingMode = null;
            return;
        }
        if (selectedItem.Text == "Закончить испытание (Выйти)")
        {
            FinishMission();
            Game.Player.Character.Position = Config.SchoolPosition;
            failMenu.Visible = false;
            isFailed = false;
            lastTrainingMode = null;
        }
    }

    /// <summary>
    /// Rebuilds both items from the pass flags. The labels are the contract with
    /// MenuItem_OnItemSelect: "Complete:" starts the theory, text containing "Training" starts the
    /// flight, and "Helicopter" in the text picks the helicopter track. A fully passed track gets a
    /// disabled item.
    /// </summary>
    private void RefreshMenu()
    {
        // Cleared first so repeated calls do not append duplicate items.
        mainMenu.MenuItems.Clear();

        UIMenuItem itemHeli;
        if (!heliTheoryPassed)
            itemHeli = new UIMenuItem("Complete: Helicopter Theory");
        else if (!heliPracticePassed)
            itemHeli = new UIMenuItem("Remaining: Helicopter Training");
        else
        {
            itemHeli = new UIMenuItem("✔ Helicopter Passed");
            itemHeli.Enabled = false;
        }
        mainMenu.AddItem(itemHeli);

        UIMenuItem itemPlane;
        if (!planeTheoryPassed)
            itemPlane = new UIMenuItem("Complete: Plane Theory");
        else if (!planePracticePassed)
            itemPlane = new UIMenuItem("Remaining: Plane Training");
        else
        {
            itemPlane = new UIMenuItem("✔ Plane Passed");
            itemPlane.Enabled = false;
        }
        mainMenu.AddItem(itemPlane);
    }

    // --- THEORY TRAINING QUIZ ---
    private void StartTheory(string type)
    {
        // Starts a quiz attempt: the active set is copied and the copy is handed to
        // Extensions.Shuffle, answers and indices are reset, and the player is frozen with time
        // slowed until the quiz ends or is cancelled.
        isTheoryActive = true;
        currentTheoryType = type;
        currentTheoryQuestions = new List<TheoryQuestion>(type == "helicopter" ? activeHelicopterTheory : activePlaneTheory);
        Extensions.Shuffle(currentTheoryQuestions);
        userAnswers.Clear();
        currentTheoryIndex = 0;
        selectedAnswerIndex = 0;
        Game.Player.Character.IsPositionFrozen = true;
        // Half-speed time while the panel is up; FinishTheoryExam and the cancel input both
        // restore it to 1.
        Game.TimeScale = 0.5f;
    }

    /// <summary>
    /// Scores the ten shown positions against each question's CorrectAnswerIndex; 7 or more correct
    /// sets the mode's theory flag. For example, 7 matches pass, while 6 leave the flag unchanged
    /// so the theory item stays offered. Either way the player is unfrozen, time scale is restored
    /// and the menu is rebuilt.
    /// </summary>
    private void FinishTheoryExam()
    {
        int correctCount = 0;
        for (int i = 0; i < 10; i++)
        {
            // ContainsKey guards positions with no recorded answer; normally all ten are filled,
            // because the exam only ends here after the tenth accept.
            if (userAnswers.ContainsKey(i) && userAnswers[i] == currentTheoryQuestions[i].CorrectAnswerIndex)
                correctCount++;
        }

        if (correctCount >= 7)
        {
            if (currentTheoryType == "helicopter")
            {
                heliTheoryPassed = true;
                Notification.Show(string.Format("Theory passed! Correct answers: {0}/10.", correctCount), false);
            }
            else
            {
                planeTheoryPassed = true;
                Notification.Show(string.Format("Theory passed! Correct answers: {0}/10.", correctCount), false);
            }
        }
        else
        {
            Notification.Show(string.Format("You need 7 correct. You scored {0}.", correctCount), false);
        }

        isTheoryActive = false;
        currentTheoryType = null;
        Game.Player.Character.IsPositionFrozen = false;
        Game.TimeScale = 1f;
        RefreshMenu();
    }

    /// <summary>
    /// Draws the quiz panel in normalized screen coordinates, scaling sizes by screen height
    /// relative to 1080. At 720 pixels high the scale is 0.667, so the 0.56 panel width becomes
    /// about 0.373 of the screen width. It runs every frame while the quiz is active, since native
    /// draws last a single frame.
    /// </summary>
    private void DrawTheoryExam()
    {
        // After the tenth answer the index is 10, which would be past the ten questions shown.
        if (currentTheoryIndex >= 10) return;

        TheoryQuestion currentQ = currentTheoryQuestions[currentTheoryIndex];
        string typeStr = currentTheoryType == "helicopter" ? "Helicopter" : "Plane";

        float sw = GTA.UI.Screen.Resolution.Height;
        float standardHeight = 1080.0f;
        float scale = sw / standardHeight;

        float panelWidth = 0.56f * scale;
        float panelHeight = 0.59f * scale;
        float panelX = 0.5f - (panelWidth / 2.0f);
        float panelY = 0.5f - (panelHeight / 2.0f);

        // Texture dictionaries are requested every frame and each sprite is drawn only once its
        // dictionary reports loaded, so early frames may show only rectangles and text.
        Function.Call(Hash.REQUEST_STREAMED_TEXTURE_DICT, "commonmenu");
        Function.Call(Hash.REQUEST_STREAMED_TEXTURE_DICT, "helicopterhud");
        if (Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, "commonmenu"))
        {
            Function.Call(Hash.DRAW_SPRITE, "commonmenu", "interaction_bgd", 0.5f, 0.5f, 1.0f, 1.0f, 0.0f, 255, 255, 255, 230, 0);
        }
        // If helicopterhud is not loaded, a shape sprite from commonmenu is drawn instead.
        if (Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, "helicopterhud"))
        {
            string shapeName = currentTheoryType == "helicopter" ? "heli_shape.ydr" : "plane_shape.ydr";
            Function.Call(Hash.DRAW_SPRITE, "helicopterhud", shapeName, 0.5f, 0.5f, 0.35f * scale, 0.55f * scale, 0.0f, 255, 255, 255, 255, 0);
        }
        else if (Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, "commonmenu"))
        {
            string fallbackShape = currentTheoryType == "helicopter" ? "heli_shape" : "plane_shape";
            Function.Call(Hash.DRAW_SPRITE, "commonmenu", fallbackShape, 0.5f, 0.5f, 0.4f, 0.4f, 0.0f, 255, 255, 255, 255, 0);
        }

        // 1. Draw Header, Title & Page
        float headerHeight = 0.068f * scale;
        // DrawRect takes the rectangle's center, hence the half-height offsets added to the top
        // positions.
        DrawRect(0.5f, panelY + headerHeight / 2f + 0.008f * scale, panelWidth - 0.02f * scale, headerHeight, 255, 255, 0, 255);
        SetTextStyle(0.48f * scale, 0.48f * scale, 255, 255, 255, 255, 7);
        DrawText("Theory: " + typeStr + " exam", panelX + 0.028f * scale, panelY + 0.026f * scale);
        // Native text settings apply only to the next text draw, so the style is set again before
        // the page label.
        SetTextStyle(0.48f * scale, 0.48f * scale, 255, 255, 255, 255, 7);

        string pageText = string.Format("СТР. {0}/10", currentTheoryIndex + 1);
        DrawText(pageText, panelX + panelWidth - 0.13f * scale, panelY + 0.0245f * scale);

        // 2. Progress Bar
        float progressY = panelY + headerHeight + 0.027f * scale;
        float pbHeight = 0.014f * scale;
        float pbWidth = panelWidth - 0.02f * scale;
        DrawRect(0.5f, progressY + pbHeight / 2, pbWidth, pbHeight, 50, 50, 70, 255);
        // Fraction of questions already answered: on page 4, index 3 gives 0.3.
        float progressRatio = currentTheoryIndex / 10.0f;
        if (progressRatio > 0)
            DrawRect(0.5f - (pbWidth * (1 - progressRatio)) / 2, progressY + pbHeight / 2, pbWidth * progressRatio, pbHeight, 80, 255, 120, 255);

        // 3. Question
        float qY = progressY + pbHeight + 0.018f * scale;
        float qBoxH = 0.09f * scale;
        DrawRect(0.5f, qY + qBoxH / 2, panelWidth - 0.02f * scale, headerHeight + 0.06f, 35, 35, 50, 100);
        SetTextStyle(0.46f * scale, 0.46f * scale, 255, 255, 255, 255, 0);
        DrawText(currentQ.QuestionText, panelX + 0.03f * scale, qY + 0.03f * scale);

        // 4. Answers
        float aY = qY + qBoxH + 0.037f * scale;
        float aBoxH = 0.068f * scale;
        float aGap = 0.014f * scale;

        // Rows stack downward from aY, each aBoxH tall with aGap between them; the selected row
        // gets a stronger background and a different sprite and tint.
        for (int i = 0; i < currentQ.Answers.Length; i++)
        {
            bool isSelected = (i == selectedAnswerIndex);
            int bgAlpha = isSelected ? 200 : 150;

            DrawRect(0.5f, aY + aBoxH / 2, panelWidth - 0.02f * scale, aBoxH, 40, 40, 55, bgAlpha);

            if (Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, "commonmenu"))
            {
                string radioSpriteName = isSelected ? "dsinspection_midrange" : "checkboxunchecked";
                float radioX = panelX + 0.038f * scale;
                float radioY = aY + (aBoxH / 2);
                float rDim = 0.035f * scale;
                float rDimH = 0.042f * scale;
                int radioR = isSelected ? 100 : 200;
                int radioG = isSelected ? 255 : 200;
                int radioB = isSelected ? 100 : 200;
                Function.Call(Hash.DRAW_SPRITE, "commonmenu", radioSpriteName, radioX, radioY, rDim, rDimH, 0.0f, radioR, radioG, radioB, 255, 0);
            }

            int sColor = isSelected ? 255 : 230;
            int sColorG = isSelected ? 255 : 230;
            int sColorB = isSelected ? 255 : 230;
            SetTextStyle(0.44f * scale, 0.44f * scale, sColor, sColorG, sColorB, 255, 0);
            DrawText(currentQ.Answers[i], panelX + 0.065f * scale, aY + 0.017f * scale);

            aY += aBoxH + aGap;
        }
    }

    /// <summary>
    /// Polls one frame of input. Up and down move the highlight with wraparound over four options,
    /// so up from 0 gives 3. Accept or the context control records the highlight for the current
    /// position and advances; after the tenth answer the exam is scored at once. Cancel abandons
    /// the attempt without scoring.
    /// </summary>
    private void HandleTheoryInput()
    {
        if (Game.IsControlJustPressed(GTA.Control.PhoneUp))
        {
            selectedAnswerIndex = (selectedAnswerIndex - 1 + 4) % 4;
        }
        if (Game.IsControlJustPressed(GTA.Control.PhoneDown))
        {
            selectedAnswerIndex = (selectedAnswerIndex + 1) % 4;
        }
        if (Game.IsControlJustPressed(GTA.Control.FrontendAccept) || Game.IsControlJustPressed(GTA.Control.Context))
        {
            userAnswers[currentTheoryIndex] = selectedAnswerIndex;
            currentTheoryIndex++;
            if (currentTheoryIndex >= 10)
                FinishTheoryExam();
            else
                selectedAnswerIndex = userAnswers.ContainsKey(currentTheoryIndex) ? userAnswers[currentTheoryIndex] : 0;
        }
        if (Game.IsControlJustPressed(GTA.Control.FrontendCancel))
        {
            // A cancelled attempt leaves the pass flags untouched; its recorded answers are
            // discarded when StartTheory clears them on the next attempt.
            isTheoryActive = false;
            currentTheoryType = null;
            Game.Player.Character.IsPositionFrozen = false;
            Game.TimeScale = 1f;
        }
    }

    // Helper text style function for theory panel
    private void SetTextStyle(float scaleX, float scaleY, int r, int g, int b, int a, int font)
    {
        // Applies font, scale, colour, outline and shadow for the next native text draw; callers
        // set it again before each DrawText.
        Function.Call(Hash.SET_TEXT_FONT, font);
        Function.Call(Hash.SET_TEXT_SCALE, scaleX, scaleY);
        Function.Call(Hash.SET_TEXT_COLOUR, r, g, b, a);
        Function.Call(Hash.SET_TEXT_OUTLINE);
        Function.Call(Hash.SET_TEXT_DROP_SHADOW);
    }

    private void DrawText(string text, float x, float y)
    {
        // The "STRING" format with a player-name substring component draws the given text as-is at
        // normalized x, y.
        Function.Call(Hash.BEGIN_TEXT_COMMAND_DISPLAY_TEXT, "STRING");
        Function.Call(Hash.ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME, text);
        Function.Call(Hash.END_TEXT_COMMAND_DISPLAY_TEXT, x, y);
    }

    // --- MAIN SCRIPT LOOP ---
    private void OnTick(object sender, EventArgs e)
    {
        // Process Menus
        menuPool.ProcessMenus();

        // While the quiz is up, the phone and attack controls are disabled for this frame so the
        // quiz's navigation keys do not also open the phone or fire.
        if (isTheoryActive)
        {
            Function.Call(Hash.DISABLE_CONTROL_ACTION, 0, (int)GTA.Control.Phone, true);
            Function.Call(Hash.DISABLE_CONTROL_ACTION, 0, (int)GTA.Control.Attack, true);

            DrawTheoryExam();
            HandleTheoryInput();
        }

        // Process Flight HUD and Task Tracking
        if (currentMission != null)
        {
            // Health is checked before evaluation, so a crash that uses up the error budget ends
            // the flight in this same frame before any stage can advance.
            DrawFlightHUD();
            CheckHealth();
        }

        // Mission Evaluation
        if (isInFlight && currentMission != null && failCount < Config.MaxErrors)
        {
            // An evaluator returning true means its current stage is complete.
            bool taskCompleted = false;
            if (currentTrainingType == "helicopter") taskCompleted = EvaluateHelicopterMission();
            else if (currentTrainingType == "plane") taskCompleted = EvaluatePlaneMission();

            // At most one stage advances per frame; the next stage's setup runs on the following
            // tick.
            if (taskCompleted) currentStage++;

            // Helicopter stages run 0 to 22 and plane stages 0 to 25, so completing stage 22 or 25
            // reaches the count and triggers success.
            int totalStages = currentTrainingType == "helicopter" ? 23 : 26;
            if (currentStage >= totalStages)
            {
                isInFlight = false;
                FinalizeSuccess();
            }
        }
        else if (isInFlight)
        {
            // Reached when a flight is still flagged active but the mission was cleared or the
            // error limit reached; the flight is cleaned up without opening the fail menu.
            FinishMission();
        }

        // School Proximity Interaction
        float distToSchool = Vector3.Distance(Game.Player.Character.Position, Config.SchoolPosition);
        // Within 25 m the school marker is drawn; within 2 m, and not during the quiz, the context
        // control toggles the main menu.
        if (distToSchool < 25.0f)
        {
            World.DrawMarker(MarkerType.VerticalCylinder, Config.SchoolPosition - new Vector3(0, 0, 1f), Vector3.Zero, Vector3.Zero, new Vector3(1.5f, 1.5f, 1.0f), System.Drawing.Color.FromArgb(80, 255, 255, 0));
            if (distToSchool < 2.0f && !isTheoryActive)
            {
                GTA.UI.Screen.ShowHelpTextThisFrame("Press ~INPUT_CONTEXT~ for Flight Menu");
                if (Game.IsControlJustPressed(GTA.Control.Context))
                {
                    mainMenu.Visible = !mainMenu.Visible;
                }
            }
        }
    }

    private void OnKeyDown(object sender, KeyEventArgs e)
    {
    }

    #region Reusable Menu Handling
    /// <summary>
    /// Routes by the label text created in RefreshMenu. Theory items start the quiz and close the
    /// menu; training items start the flight; any other label does nothing.
    /// </summary>
    private void MenuItem_OnItemSelect(UIMenu sender, UIMenuItem selectedItem, int index)
    {
        if (selectedItem.Text.Contains("Пройти:") || selectedItem.Text.Contains("Complete:"))
        {
            // Enter Theory Route instead of starting mission directly!
            if (selectedItem.Text.Contains("Helicopter"))
                StartTheory("helicopter");
            else
                StartTheory("plane");
            mainMenu.Visible = false;
            return;
        }
        if (selectedItem.Text.Contains("Training"))
        {
            // Plane is chosen whenever the label does not mention Helicopter.
            string typeKey = selectedItem.Text.Contains("Helicopter") ? "helicopter" : "plane";
            StartTraining(typeKey);
            mainMenu.Visible = false;
        }
    }
    #endregion

    /// <summary>
    /// Sets up a practical flight, holding the script across frames with Script.Wait while models
    /// stream and seats are filled. It resets the run state, seeds one progress entry per task id
    /// of the mode, spawns the aircraft frozen with its engine off, seats the player as driver and,
    /// when configured, adds an invincible instructor as passenger. Stage 0 of the evaluator
    /// releases the vehicle once the engine is started.
    /// </summary>
    private void StartTraining(string type)
    {
        currentTrainingType = type;
        currentMission = "missions/" + type.ToLower();
        failCount = 0;
        maxHealthSeen = 1000f;
        currentStage = 0;
        isInFlight = true;
        activeTaskId = 1;
        taskCounter = 0;

        taskProgressDict.Clear();
        // TargetCount comes from taskDefinitions: for the helicopter, id 3 gets 3 and id 8 gets 4,
        // and ids without a defined target get 1.
        foreach (var entry in (type == "helicopter" ? helicopterTaskNames : planeTaskNames))
        {
            taskProgressDict[entry.Key] = new TaskProgress
            {
                CurrentProgress = 0,
                TargetCount = GetTaskSubgoal(type, entry.Key),
                IsCompleted = false
            };
        }
        // Re-seeds task 1 with 0 of 1 done, the same value the loop gave it.
        UpdateTask(1, 0, 1, false);

        Vector4 spawn = Config.SpawnPoints[type];
        Vector3 pos = new Vector3(spawn.X, spawn.Y, spawn.Z);
        Model model = new Model(Config.VehicleModels[type]);
        // Waits up to about 5000 ms of game time for the model; if it never loads, CreateVehicle
        // is still attempted and the check below handles a failed spawn.
        model.Request(5000);
        uint t0 = (uint)Game.GameTime;
        while (!model.IsLoaded && Game.GameTime - t0 < 5000) Script.Wait(0);

        flightVehicle = World.CreateVehicle(model, pos, spawn.W);
        if (flightVehicle == null || !flightVehicle.Exists())
        {
            Notification.Show("Error! Could not spawn the helicopter.", false);
            // currentTrainingType is already set, so HandleFailure records it and the fail menu
            // can retry this mode.
            HandleFailure("Could not spawn the vehicle");
            return;
        }

        flightVehicle.IsEngineRunning = false;
        // Frozen with the engine off so the aircraft cannot move until stage 0 sees the engine
        // running.
        flightVehicle.IsPositionFrozen = true;
        // Baseline taken from the spawned vehicle's real health rather than the 1000 default, so a
        // vehicle spawned below 1000 is not counted as damaged.
        maxHealthSeen = flightVehicle.HealthFloat;

        // Put the player in the cockpit
        Game.Player.Character.Task.WarpIntoVehicle(flightVehicle, VehicleSeat.Driver);
        Script.Wait(500);

        if (Config.UseInstructor)
        {
            Model pedModel = new Model(Config.InstructorModel);
            pedModel.Request(5000);
            t0 = (uint)Game.GameTime;
            while (!pedModel.IsLoaded && Game.GameTime - t0 < 5000) Script.Wait(0);

            if (pedModel.IsLoaded)
            {
                // Spawned 2 m above the aircraft and warped into the passenger seat, then made
                // invincible and set to block permanent events.
                instructorPed = World.CreatePed(pedModel, flightVehicle.Position + new Vector3(0, 0, 2f), 0f);
                if (instructorPed != null && instructorPed.Exists())
                {
                    instructorPed.Task.WarpIntoVehicle(flightVehicle, VehicleSeat.Passenger);
                    Script.Wait(500);
                    instructorPed.IsInvincible = true;
                    instructorPed.BlockPermanentEvents = true;
                }
                // The model is released once the ped has been handled.
                pedModel.MarkAsNoLongerNeeded();
            }
        }

        Notification.Show("Airbase helicopter is ready for flight training!", true);
        GTA.UI.Screen.ShowSubtitle("PARALLEL TAKEOFF: Spot a place with sufficient width to be used as a takeoff way", 8000);
    }

    /// <summary>
    /// Looks up a task's target count for a mode; Find returns null for an unknown id, which falls
    /// back to 1.
    /// </summary>
    private int GetTaskSubgoal(string mode, int id)
    {
        return taskDefinitions[mode].Find(t => t.Id == id)?.TargetValue ?? 1;
    }

    /// <summary>
    /// Replaces the whole progress entry for a tracked id and stamps lastTaskUpdate; ids not seeded
    /// by StartTraining are ignored, as is every call after FinishMission has cleared the
    /// dictionary.
    /// </summary>
    private void UpdateTask(int id, int progress, int total, bool completed)
    {
        if (taskProgressDict.ContainsKey(id))
        {
            taskProgressDict[id] = new TaskProgress
            {
                CurrentProgress = progress,
                TargetCount = total,
                IsCompleted = completed
            };
            lastTaskUpdate = DateTime.Now;
        }
    }

    // --- FLIGHT HUD & TASK BLIP RENDERING ---
    private void DrawFlightHUD()
    {
        // Draws a top-left panel every frame during a training: a title strip, an overall progress
        // bar, a telemetry line and one row per task of the mode, sorted by id.
        if (currentMission == null) return;

        int completed = 0;
        int total = taskProgressDict.Count;
        foreach (var task in taskProgressDict)
        {
            if (task.Value.IsCompleted) completed++;
        }

        // Overall fraction of completed tasks: with the nine helicopter tasks and three done, a
        // third of the bar is filled.
        float percentage = total > 0 ? (float)completed / total : 0f;
        Dictionary<int, string> taskNames = currentTrainingType == "helicopter" ? helicopterTaskNames : planeTaskNames;

        float scale = 0.7f;
        float baseX = 0.02f, baseY = 0.02f;
        float boxWidth = 0.265f * scale, boxHeight = 0.058f * scale;
        float barHeight = 0.0135f * scale, barPadding = 0.0378f * scale;
        // Panel height grows with the number of task rows, each barPadding tall: nine helicopter
        // rows take 9 x 0.0265, about 0.238 of the screen height.
        int taskCount = taskNames.Count;

        float tasksOffset = 0.0065f * scale + barHeight + 0.010f * scale + (0.035f * scale);
        float tasksHeight = (taskCount * barPadding);
        float statsOffset = 0.020f * scale;
        float totalHeight = boxHeight + tasksOffset + tasksHeight + statsOffset;

        // Header & Progress Bar
        DrawRect(baseX + boxWidth / 2f, baseY + totalHeight / 2f, boxWidth + 0.004f * scale, totalHeight + 0.004f * scale, 0, 0, 0, 200);
        // The first, slightly larger dark rectangle acts as a border around this translucent body.
        DrawRect(baseX + boxWidth / 2f, baseY + totalHeight / 2f, boxWidth, totalHeight, 0, 0, 0, 165);
        DrawRect(baseX + boxWidth / 2f, baseY + boxHeight / 2f, boxWidth, boxHeight - 0.018f * scale, 255, 255, 0, 255);

        // Text Title
        Function.Call(Hash.SET_TEXT_FONT, 7);
        Function.Call(Hash.SET_TEXT_SCALE, 0.45f * scale, 0.45f * scale);
        Function.Call(Hash.SET_TEXT_COLOUR, 255, 255, 255, 255);
        Function.Call(Hash.SET_TEXT_OUTLINE);
        Function.Call(Hash.SET_TEXT_DROP_SHADOW, 2, 2, 0, 0, 0, 255);
        Function.Call(Hash.BEGIN_TEXT_COMMAND_DISPLAY_TEXT, "STRING");
        Function.Call(Hash.ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME, "FLIGHT PROGRESS");
        Function.Call(Hash.END_TEXT_COMMAND_DISPLAY_TEXT, baseX + 0.019f * scale, baseY + 0.0162f * scale);

        // Dark push-back & Light bar
        float yPos = baseY + boxHeight + 0.0065f * scale;
        float barWidth = boxWidth - 0.04f * scale;
        float barX = baseX + 0.02f * scale + barWidth / 2f;
        float curBarY = yPos + barHeight / 2f;

        // Dark background pushback for progress bar
        DrawRect(barX, curBarY, barWidth, barHeight, 50, 50, 70, 255);

        if (percentage > 0f)
        {
            float wProgress = barWidth * percentage;
            // Clamps keep the fill inside the bar even though percentage already lies between 0
            // and 1.
            if (wProgress > barWidth) wProgress = barWidth;
            if (wProgress < 0f) wProgress = 0f;
            // Centered half its own width right of the bar's left edge, so the fill grows
            // rightward.
            float greenX = baseX + 0.02f * scale + wProgress / 2f;
            DrawRect(greenX, curBarY, wProgress, barHeight, 0, 195, 255, 255);
        }

        // Draw Live Telemetry Text (Speed, Alt, Errors)
        if (flightVehicle != null && flightVehicle.Exists())
        {
            // Speed is in metres per second and times 1.944 gives knots; altitude is the world Z
            // coordinate, not height above ground.
            float knots = flightVehicle.Speed * 1.944f;
            float alt = flightVehicle.Position.Z;
            string telemetry = string.Format("Speed: {0:0} kn | Altitude: {1:0} m | Errors: {2}/{3}", knots, alt, failCount, Config.MaxErrors);
            Function.Call(Hash.SET_TEXT_FONT, 0);
            Function.Call(Hash.SET_TEXT_SCALE, 0.34f * scale, 0.34f * scale);
            Function.Call(Hash.SET_TEXT_COLOUR, 255, 255, 255, 255);
            Function.Call(Hash.SET_TEXT_OUTLINE);
            Function.Call(Hash.BEGIN_TEXT_COMMAND_DISPLAY_TEXT, "STRING");
            Function.Call(Hash.ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME, telemetry);
            Function.Call(Hash.END_TEXT_COMMAND_DISPLAY_TEXT, baseX + 0.019f * scale, yPos + barHeight + 0.010f * scale);
        }

        Function.Call(Hash.REQUEST_STREAMED_TEXTURE_DICT, "commonmenu");
        bool dictLoaded = Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, "commonmenu");

        float currentY = yPos + barHeight + 0.045f * scale;
        // Rows are ordered by task id so the list follows stage order.
        var sortedTasks = taskNames.OrderBy(k => k.Key).ToList();

        foreach (var item in sortedTasks)
        {
            int taskIndex = item.Key;
            if (!taskProgressDict.ContainsKey(taskIndex)) continue;

            var progress = taskProgressDict[taskIndex];
            string taskText = item.Value;

            // Counts appear only for multi-step tasks that have started, for example "(100/200)"
            // during the 200 m climb.
            if (progress.TargetCount > 1 && progress.CurrentProgress > 0)
            {
                taskText += string.Format(" ({0}/{1})", progress.CurrentProgress, progress.TargetCount);
            }

            bool isDone = progress.IsCompleted;
            bool isActive = activeTaskId == taskIndex && !isDone;

            // Colour priority: completed green, active yellow, started orange, untouched grey.
            int r, g, b;
            if (isDone) { r = 110; g = 255; b = 110; }
            else if (isActive) { r = 255; g = 255; b = 100; }
            else if (progress.CurrentProgress > 0) { r = 255; g = 180; b = 100; }
            else { r = 120; g = 120; b = 120; }

            Function.Call(Hash.SET_TEXT_FONT, 0);
            Function.Call(Hash.SET_TEXT_SCALE, 0.34f * scale, 0.34f * scale);
            Function.Call(Hash.SET_TEXT_COLOUR, r, g, b, 255);
            Function.Call(Hash.SET_TEXT_OUTLINE);
            Function.Call(Hash.BEGIN_TEXT_COMMAND_DISPLAY_TEXT, "STRING");
            Function.Call(Hash.ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME, taskText);
            Function.Call(Hash.END_TEXT_COMMAND_DISPLAY_TEXT, baseX + 0.019f * scale, currentY + 0.002f * scale);

            if (dictLoaded)
            {
                string checkSprite = isDone ? "dsinspection_midrange" : "checkboxunchecked";
                float cbX = baseX + boxWidth - 0.027f * scale;
                float cbY = currentY + 0.019f * scale;
                float cbW = 0.025f * scale;
                float cbH = 0.038f * scale;
                int cbR = isDone ? 100 : 200;
                int cbG = isDone ? 255 : 200;
                int cbB = isDone ? 255 : 200;
                Function.Call(Hash.DRAW_SPRITE, "commonmenu", checkSprite, cbX, cbY, cbW, cbH, 0.0f, cbR, cbG, cbB, 255, 0);
            }

            currentY += barPadding;
        }
    }

    /// <summary>
    /// Thin wrapper over DRAW_RECT; x and y are the rectangle's center in normalized screen
    /// coordinates.
    /// </summary>
    private void DrawRect(float x, float y, float w, float h, int r, int g, int b, int a)
    {
        Function.Call(Hash.DRAW_RECT, x, y, w, h, r, g, b, a, false);
    }

    /// <summary>
    /// Counts an error whenever vehicle health falls more than 5 below the baseline, then lowers
    /// the baseline to the new health so the same damage is counted once. From 1000, health 994 is
    /// an error and becomes the baseline, while 996 is not. The error that reaches Config.MaxErrors
    /// fails the flight instead, and player death fails it regardless of the vehicle.
    /// </summary>
    private void CheckHealth()
    {
        if (flightVehicle != null && flightVehicle.Exists())
        {
            float currentHealth = flightVehicle.HealthFloat;
            if (currentHealth < maxHealthSeen - 5f) // Crash event (5 points limit)
            {
                failCount++;
                Notification.Show(string.Format("Error #{0}/{1}! Training wrong attempt.", failCount, Config.MaxErrors), false);

                if (failCount >= Config.MaxErrors)
                {
                    HandleFailure("All wrong attempts reached");
                    return;
                }
                // The baseline moves only on a counted error, so small drops add up: 1000 to 997
                // is ignored, but a later 994 is 6 below and counts.
                maxHealthSeen = currentHealth;
            }
        }

        // Player death
        if (Game.Player.Character.IsDead)
        {
            HandleFailure("Flight failed");
            return;
        }
    }

    /// <summary>
    /// Ends a flight as failed. The notification appears on every call, but the rest runs only once
    /// until the fail menu is answered: the mode is saved before FinishMission clears it, the
    /// player is placed 2 m from the school facing heading 150 and unfrozen, and the fail menu
    /// opens.
    /// </summary>
    private void HandleFailure(string reason)
    {
        Notification.Show("Ошибка: " + reason, false);
        if (isFailed) return;

        lastTrainingMode = currentTrainingType;
        FinishMission();

        Game.Player.Character.Position = Config.SchoolPosition + new Vector3(0, 2f, 0);
        Game.Player.Character.Heading = 150f;
        Game.Player.Character.IsPositionFrozen = false;

        failMenu.Visible = true;
        isFailed = true;
    }

    /// <summary>
    /// Marks the practical pass for the current mode, which must happen before FinishMission clears
    /// currentTrainingType, then grants a licence item through VHud_Mod.Instance when that instance
    /// exists, rebuilds the menu so the track shows as passed, and cleans up.
    /// </summary>
    private void FinalizeSuccess()
    {
        Notification.Show("Congratulations! You have successfully completed the training & theory.", false);

        if (currentTrainingType == "helicopter") heliPracticePassed = true;
        else planePracticePassed = true;
        if (VHud_Mod.Instance != null) VHud_Mod.Instance.GrantPilotLicenceItem();

        RefreshMenu();
        FinishMission();
    }

    /// <summary>
    /// Can be called repeatedly, since each deletion checks existence or the -1 handle. It clears
    /// run state and the stage arrays but leaves the pass flags, the fail-menu state, activeTaskId,
    /// taskCounter and the player's frozen flag to the callers and to StartTraining.
    /// </summary>
    private void FinishMission()
    {
        // Cleanup flight resources
        if (flightVehicle != null && flightVehicle.Exists()) flightVehicle.Delete();
        if (instructorPed != null && instructorPed.Exists()) instructorPed.Delete();
        if (checkpointHandle != -1) Function.Call(Hash.DELETE_CHECKPOINT, checkpointHandle);
        if (taskBlip != null && taskBlip.Exists()) taskBlip.Delete();
        if (finishBlip != null && finishBlip.Exists()) finishBlip.Delete();

        currentMission = null;
        currentTrainingType = null;
        checkpointHandle = -1;
        failCount = 0;
        taskProgressDict.Clear();
        isInFlight = false;
        currentStage = 0;
        Array.Clear(stageInitialized, 0, stageInitialized.Length);
        Array.Clear(stageStartHeight, 0, stageStartHeight.Length);
        Array.Clear(lastReportedHeight, 0, lastReportedHeight.Length);
    }

    // --- LIVE MISSION EVALUATION ---
    private bool EvaluateHelicopterMission()
    {
        // Helicopter stage map: 0 engine start, 1 climb 200 m, 2 to 4 three hover-turn
        // checkpoints, 5 precision landing, 6 climb 175 m, 7 to 10 four-corner circuit, 11 stop,
        // 12 to 21 the ten standard-route points, 22 finish. Stages 12 to 20 are handled here
        // before the switch: step 1 to 9 flies HelicopterRoute[step-1], aimed at the next point,
        // as count step of 10 for task 13.
        if (currentStage >= 12 && currentStage <= 20)
        {
            int step = currentStage - 11;
            return RouteStep(HelicopterRoute[step - 1], HelicopterRoute[step], 13, step, 10);
        }

        switch (currentStage)
        {
            case 0:
                // Stage 0 waits for the player to start the engine before the frozen aircraft is
                // released.
                if (flightVehicle.IsEngineRunning)
                {
                    flightVehicle.IsPositionFrozen = false;
                    UpdateTask(1, 1, 1, true);
                    activeTaskId = 2;
                    taskCounter = 0;
                    ShowInstructorMessage("Engine started. Take off and climb to 200 meters.");
                    return true;
                }
                return false;
            case 1:
                // TrackClimb captures the start altitude on this stage's first frame, so the 200 m
                // is measured from where the climb began.
                if (TrackClimb(2, 200, "Climbed {0} m"))
                {
                    UpdateTask(2, 200, 200, true);
                    SetTaskBlip(new Vector3(-1090.09f, -2666.45f, 225.29f));
                    ShowInstructorMessage("Target altitude reached. Fly to the marked checkpoint.");
                    activeTaskId = 3;
                    taskCounter = 0;
                    // Clears this stage's flag after success so its slot starts fresh.
                    stageInitialized[currentStage] = false;
                    return true;
                }
                return false;
            case 2:
                // Points the blip at the first hover checkpoint on first entry; RouteStep then
                // creates the checkpoint and marks the stage initialized.
                if (!stageInitialized[currentStage])
                    SetTaskBlip(new Vector3(-1090.09f, -2666.45f, 225.29f));
                if (RouteStep(new Vector3(-1090.09f, -2666.45f, 225.29f), new Vector3(-842.35f, -2240.37f, 225.29f), 3, 1, 3))
                {
                    Notification.Show("Hover turn 1/3 completed.", false);
                    return true;
                }
                return false;
            case 3:
                if (RouteStep(new Vector3(-842.35f, -2240.37f, 225.29f), new Vector3(-654.5f, -1733.39f, 225.29f), 3, 2, 3))
                {
                    Notification.Show("Hover turn 2/3 completed.", false);
                    return true;
                }
                return false;
            case 4:
                // The last hover checkpoint is aimed at the landing point, and on success the blip
                // moves there.
                if (RouteStep(new Vector3(-654.5f, -1733.39f, 225.29f), new Vector3(-724.76f, -1444.14f, 3f), 3, 3, 3))
                {
                    ShowInstructorMessage("Hover turns completed. Head to the landing zone.");
                    activeTaskId = 6;
                    return true;
                }
                return false;
            case 5:
                {
                    Vector3 landingPoint = new Vector3(-724.76f, -1444.14f, 3f);
                    if (!stageInitialized[currentStage])
                    {
                        // Created directly rather than through CreateCheckpoint so it always uses
                        // the ground type and radius, with a zero vector as the next point; no
                        // earlier checkpoint is held here because stage 4's RouteStep cleared it.
                        checkpointHandle = Function.Call<int>(Hash.CREATE_CHECKPOINT, Config.GroundCheckpointType, landingPoint.X, landingPoint.Y, landingPoint.Z, 0f, 0f, 0f, Config.GroundCheckpointRadius, 0, 255, 0, 175, 0);
                        SetTaskBlip(landingPoint);
                        ShowInstructorMessage("Land precisely inside the marked landing zone.");
                        stageInitialized[currentStage] = true;
                    }
                    float landingDistance = Vector3.Distance(flightVehicle.Position, landingPoint);
                    float heightAboveSpot = flightVehicle.Position.Z - 3f;
                    float landingSpeed = flightVehicle.Speed;
                    // All three must hold on the same frame: within 5.5 m of the spot, under 2 m
                    // above its height of 3, and slower than 2 m/s. Hovering 1 m away at Z 6 gives
                    // a height of 3 and does not count; settling at Z 4 with speed 0.5 does.
                    if (landingDistance < 5.5f && heightAboveSpot < 2f && landingSpeed < 2f)
                    {
                        ClearCheckpoint();
                        PlaySound("CHECKPOINT_NORMAL", "HUD_MINI_GAME_SOUNDSET");
                        UpdateTask(6, 1, 1, true);
                        ShowInstructorMessage("Good landing! Take off again and climb to 175 meters.");
                        activeTaskId = 7;
                        stageInitialized[currentStage] = false;
                        return true;
                    }
                    return false;
                }
            case 6:
                if (TrackClimb(7, 175, "Altitude gained: {0} m"))
                {
                    UpdateTask(7, 175, 175, true);
                    SetTaskBlip(new Vector3(-342.14f, -1009.58f, 325.72f));
                    ShowInstructorMessage("Target altitude reached. Fly to the marked checkpoint.");
                    activeTaskId = 8;
                    taskCounter = 0;
                    stageInitialized[currentStage] = false;
                    return true;
                }
                return false;
            case 7:
                // First corner of the four-corner circuit; its checkpoint is aimed at its own
                // position.
                return RouteStep(new Vector3(-342.14f, -1009.58f, 325.72f), new Vector3(-342.14f, -1009.58f, 325.72f), 8, 1, 4);
            case 8:
                return RouteStep(new Vector3(-342.14f, -1009.58f, 325.72f), new Vector3(272.82f, -311.62f, 377.04f), 8, 2, 4);
            case 9:
                return RouteStep(new Vector3(272.82f, -311.62f, 377.04f), new Vector3(1537.43f, 223.5f, 275.31f), 8, 3, 4);
            case 10:
                // moveBlip is false on the last corner, so the blip stays here until stage 11
                // moves it to the route start.
                if (RouteStep(new Vector3(1537.43f, 223.5f, 275.31f), new Vector3(1537.43f, 223.5f, 275.31f), 8, 4, 4, false))
                {
                    activeTaskId = 12;
                    return true;
                }
                return false;
            case 11:
                if (!stageInitialized[currentStage])
                {
                    ShowInstructorMessage("Touch & go: bring the helicopter to a stop.");
                    // The stage begins in the air at the 275 m checkpoint, so the engine is left
                    // running; the stage completes once speed drops below 2 m/s.
                    stageInitialized[currentStage] = true;
                }
                // The stop test is speed only, with no altitude or position check.
                if (flightVehicle.Speed < 2f)
                {
                    flightVehicle.IsEngineRunning = true;
                    UpdateTask(12, 1, 1, true);
                    activeTaskId = 13;
                    taskCounter = 0;
                    SetTaskBlip(HelicopterRoute[0]);
                    ShowInstructorMessage("Follow the standard route through the checkpoints.");
                    stageInitialized[currentStage] = false;
                    return true;
                }
                return false;
            case 21:
                // Last standard-route point, count 10 of 10 for task 13; the task blip stays put
                // and the finish blip is shown instead.
                if (RouteStep(HelicopterRoute[9], HelicopterRoute[9], 13, 10, 10, false))
                {
                    SetFinishBlip(true);
                    activeTaskId = 23;
                    ShowInstructorMessage("Route completed! Land at the marked finish.");
                    return true;
                }
                return false;
            case 22:
                // Finish radius 7.5 m around the same coordinates as Config.HelicopterFinish,
                // confirmed with the context control.
                return WaitForFinish(new Vector3(-1271.22f, -3380.2f, 12.94f), 7.5f, 23, "Helicopter flight completed!");
            default:
                return false;
        }
    }

    /// <summary>
    /// Plane stage map: 0 engine start, 1 to 4 taxi checkpoints completing tasks 2 to 5, 5 to 14
    /// the cruise route for task 6, 15 parking, 16 and 17 checkpoints for tasks 19 and 20, 18 to 24
    /// the approach route for task 21, 25 finish. Cruise stages 5 to 13 are computed from the step
    /// offset, so stage 5 flies PlaneCruiseRoute[0] as count 1 of 10.
    /// </summary>
    private bool EvaluatePlaneMission()
    {
        if (currentStage >= 5 && currentStage <= 13)
        {
            int step = currentStage - 4;
            return RouteStep(PlaneCruiseRoute[step - 1], PlaneCruiseRoute[step], 6, step, 10);
        }
        // Approach stages 18 to 23 work the same way: stage 18 flies PlaneApproachRoute[0] as
        // count 1 of 7.
        if (currentStage >= 18 && currentStage <= 23)
        {
            int step = currentStage - 17;
            return RouteStep(PlaneApproachRoute[step - 1], PlaneApproachRoute[step], 21, step, 7);
        }

        switch (currentStage)
        {
            case 0:
                if (flightVehicle.IsEngineRunning)
                {
                    flightVehicle.IsPositionFrozen = false;
                    UpdateTask(1, 1, 1, true);
                    activeTaskId = 2;
                    SetTaskBlip(new Vector3(-1612.94f, -3098.39f, 13.94f));
                    ShowInstructorMessage("Engine started. Taxi to the marked point.");
                    return true;
                }
                return false;
            case 1:
                // Each taxi checkpoint is its own task with a total of 1, so a single pass
                // completes it.
                if (RouteStep(new Vector3(-1612.94f, -3098.39f, 13.94f), new Vector3(-1170.51f, -3353.08f, 13.94f), 2, 1, 1))
                {
                    ShowInstructorMessage("Keep taxiing along the marked route.");
                    return true;
                }
                return false;
            case 2:
                return RouteStep(new Vector3(-1170.51f, -3353.08f, 13.94f), new Vector3(-1139.44f, -3272.64f, 12.93f), 3, 1, 1);
            case 3:
                return RouteStep(new Vector3(-1139.44f, -3272.64f, 12.93f), new Vector3(-1412.84f, -3099.3f, 12.94f), 4, 1, 1);
            case 4:
                // The last taxi checkpoint is aimed at the first cruise point and hands the HUD
                // highlight to task 6.
                if (RouteStep(new Vector3(-1412.84f, -3099.3f, 12.94f), PlaneCruiseRoute[0], 5, 1, 1))
                {
                    activeTaskId = 6;
                    taskCounter = 0;
                    return true;
                }
                return false;
            case 14:
                // Final cruise point, count 10 of 10, aimed at the parking spot.
                if (RouteStep(PlaneCruiseRoute[9], PlaneCruiseRoute[10], 6, 10, 10))
                {
                    ShowInstructorMessage("Route completed. Land and park at the marked spot.");
                    return true;
                }
                return false;
            case 15:
                {
                    Vector3 parkingSpot = PlaneCruiseRoute[10];
                    if (!stageInitialized[currentStage])
                    {
                        CreateCheckpoint(parkingSpot, parkingSpot);
                        stageInitialized[currentStage] = true;
                    }
                    // Parking is tested on the player's position, not the vehicle's, with a 2 m
                    // tolerance.
                    if (Vector3.Distance(Game.Player.Character.Position, parkingSpot) < 2f)
                    {
                        ClearCheckpoint();
                        PlaySound("CHECKPOINT_NORMAL", "HUD_MINI_GAME_SOUNDSET");
                        // Completing parking marks task 16 done and highlights task 17.
                        UpdateTask(16, 1, 1, true);
                        activeTaskId = 17;
                        ShowInstructorMessage("Aircraft parked.");
                        stageInitialized[currentStage] = false;
                        return true;
                    }
                    return false;
                }
            case 16:
                // Points the blip at the first post-parking checkpoint on first entry; RouteStep
                // then marks the stage initialized.
                if (!stageInitialized[currentStage])
                    SetTaskBlip(new Vector3(1718.04f, 3254.28f, 40.14f));
                return RouteStep(new Vector3(1718.04f, 3254.28f, 40.14f), new Vector3(1344.54f, 3153.72f, 39.41f), 19, 1, 1);
            case 17:
                if (RouteStep(new Vector3(1344.54f, 3153.72f, 39.41f), PlaneApproachRoute[0], 20, 1, 1))
                {
                    activeTaskId = 21;
                    taskCounter = 0;
                    return true;
                }
                return false;
            case 24:
                // Last approach point, count 7 of 7, after which the finish blip is shown.
                if (RouteStep(PlaneApproachRoute[6], PlaneApproachRoute[6], 21, 7, 7, false))
                {
                    SetFinishBlip(true);
                    activeTaskId = 28;
                    ShowInstructorMessage("Route completed! Land at the marked finish.");
                    return true;
                }
                return false;
            case 25:
                // Finish radius 10.5 m around Config.PlaneFinish.
                return WaitForFinish(Config.PlaneFinish, 10.5f, 28, "Plane flight completed!");
            default:
                return false;
        }
    }

    // Climb tracking with altitude notifications every 50 meters
    private bool TrackClimb(int taskId, int targetHeight, string markFormat)
    {
        // Reports climb progress relative to the altitude at the stage's first frame and returns
        // true once the climb reaches targetHeight; shown progress is clamped to the target and
        // truncated to whole metres. With a start of Z 14 and target 200, at Z 114 the task shows
        // 100/200 and "Climbed 100 m" appears once; at Z 214.5 the climb is 200.5 and the stage
        // completes.
        if (!stageInitialized[currentStage])
        {
            stageStartHeight[currentStage] = flightVehicle.Position.Z;
            lastReportedHeight[currentStage] = 0;
            stageInitialized[currentStage] = true;
        }

        float climbed = flightVehicle.Position.Z - stageStartHeight[currentStage];
        int height = (int)Math.Min(climbed, targetHeight);
        UpdateTask(taskId, height, targetHeight, height >= targetHeight);
        // A mark is announced only on a frame where the truncated climb equals a multiple of 50
        // higher than the last one announced; at or below the start nothing is announced.
        if (height % 50 == 0 && height > lastReportedHeight[currentStage])
        {
            Notification.Show(string.Format(markFormat, height), false);
            lastReportedHeight[currentStage] = height;
        }
        // Completion is tested on the unclamped climb.
        return climbed >= targetHeight;
    }

    // Checkpoint reached within 10 meters: advance the task counter
    private bool RouteStep(Vector3 point, Vector3 next, int taskId, int count, int total, bool moveBlip = true)
    {
        // One checkpoint stage. On the stage's first frame it creates a checkpoint at point, aimed
        // at next; once the vehicle is within 10 m of point it removes the checkpoint, optionally
        // moves the blip to next, plays a sound, records count as the task's progress and marks
        // the task complete when count reaches total. Count 3 of 3 completes a task, count 2 of 4
        // only shows 2/4. The 10 m test is separate from the visible checkpoint radius in Config.
        if (!stageInitialized[currentStage])
        {
            CreateCheckpoint(point, next);
            stageInitialized[currentStage] = true;
        }
        if (Vector3.Distance(flightVehicle.Position, point) < 10f)
        {
            ClearCheckpoint();
            if (moveBlip) SetTaskBlip(next);
            PlaySound("CHECKPOINT_NORMAL", "HUD_MINI_GAME_SOUNDSET");
            taskCounter = count;
            UpdateTask(taskId, taskCounter, total, taskCounter >= total);
            // Resets this stage's flag so its slot is clear.
            stageInitialized[currentStage] = false;
            return true;
        }
        return false;
    }

    /// <summary>
    /// Draws the finish marker every frame; when the player stands within radius and presses the
    /// context control, the task is completed, the message shown and true returned, which lets
    /// OnTick reach the final stage count.
    /// </summary>
    private bool WaitForFinish(Vector3 spot, float radius, int taskId, string message)
    {
        World.DrawMarker(MarkerType.VerticalCylinder, spot, Vector3.Zero, Vector3.Zero, new Vector3(radius, radius, 3.5f), System.Drawing.Color.FromArgb(120, 255, 255, 0));
        if (Vector3.Distance(Game.Player.Character.Position, spot) < radius)
        {
            GTA.UI.Screen.ShowHelpTextThisFrame("Press ~INPUT_CONTEXT~ to finish the flight");
            if (Game.IsControlJustPressed(GTA.Control.Context))
            {
                UpdateTask(taskId, 1, 1, true);
                Notification.Show(message, false);
                return true;
            }
        }
        return false;
    }

    private void ShowInstructorMessage(string message)
    {
        Notification.Show(NotificationIcon.DetonateBomb, "Instructor", "Flight School", message, false, false);
    }

    /// <summary>
    /// Replaces any current checkpoint. The style depends on the vehicle's world altitude when this
    /// runs: above Z 50 the air type and radius, otherwise the ground ones, so the hover
    /// checkpoints created near Z 225 get the air style.
    /// </summary>
    private void CreateCheckpoint(Vector3 point, Vector3 next)
    {
        if (checkpointHandle != -1)
            Function.Call(Hash.DELETE_CHECKPOINT, checkpointHandle);

        int type = flightVehicle.Position.Z > 50f ? Config.AirCheckpointType : Config.GroundCheckpointType;
        float radius = type == Config.AirCheckpointType ? Config.AirCheckpointRadius : Config.GroundCheckpointRadius;
        checkpointHandle = Function.Call<int>(Hash.CREATE_CHECKPOINT, type, point.X, point.Y, point.Z, next.X, next.Y, next.Z, radius, 0, 255, 0, 175, 0);
    }

    /// <summary>
    /// Deletes the checkpoint and sets the handle back to -1 so later deletions skip it.
    /// </summary>
    private void ClearCheckpoint()
    {
        if (checkpointHandle != -1)
        {
            Function.Call(Hash.DELETE_CHECKPOINT, checkpointHandle);
            checkpointHandle = -1;
        }
    }

    /// <summary>
    /// Keeps a single task blip by deleting the previous one before creating the new one at the
    /// given position.
    /// </summary>
    private void SetTaskBlip(Vector3 position)
    {
        if (taskBlip != null && taskBlip.Exists()) taskBlip.Delete();
        taskBlip = World.CreateBlip(position);
        Function.Call(Hash.SET_BLIP_SPRITE, taskBlip.Handle, 270);
        taskBlip.Scale = 1f;
        Function.Call(Hash.SET_BLIP_COLOUR, taskBlip.Handle, 43);
        taskBlip.IsShortRange = true;
        taskBlip.Name = "Checkpoint";
    }

    /// <summary>
    /// With true, replaces the finish blip at the mode's finish coordinates; with false, only
    /// removes it. It reads currentTrainingType, so it must run while a training is active.
    /// </summary>
    private void SetFinishBlip(bool show)
    {
        if (show)
        {
            if (finishBlip != null && finishBlip.Exists()) finishBlip.Delete();
            Vector3 position = currentTrainingType == "helicopter" ? Config.HelicopterFinish : Config.PlaneFinish;
            finishBlip = World.CreateBlip(position);
            Function.Call(Hash.SET_BLIP_SPRITE, finishBlip.Handle, 467);
            finishBlip.Color = BlipColor.Red;
            finishBlip.Scale = 1f;
            finishBlip.Name = "Finish";
            return;
        }
        if (finishBlip != null && finishBlip.Exists()) finishBlip.Delete();
    }

    /// <summary>
    /// Plays a one-shot frontend sound from the given sound set.
    /// </summary>
    private void PlaySound(string soundName, string soundSet)
    {
        Function.Call(Hash.PLAY_SOUND_FRONTEND, -1, soundName, soundSet, 0);
    }

    /// <summary>
    /// Fixed positions, models and tuning values read throughout the script.
    /// </summary>
    private static class Config
    {
        public static readonly Vector3 SchoolPosition = new Vector3(-906.7846f, -2978.5537f, 13.989f);
        /// <summary>
        /// Each Vector4 packs the spawn position in X, Y and Z and the heading in W, which
        /// StartTraining passes to CreateVehicle.
        /// </summary>
        public static readonly Dictionary<string, Vector4> SpawnPoints = new Dictionary<string, Vector4>
        {
            { "helicopter", new Vector4(-1178.32f, -2845.85f, 12.95f, 329.7f) },
            { "plane", new Vector4(-1650.12f, -3139.33f, 12.99f, 335.32f) }
        };
        public static readonly Dictionary<string, string> VehicleModels = new Dictionary<string, string>
        {
            { "helicopter", "atag1su" },
            { "plane", "il2" }
        };
        /// <summary>
        /// Error budget; the eighth counted error fails the flight.
        /// </summary>
        public static readonly int MaxErrors = 8;
        public static readonly bool UseInstructor = true;
        public static readonly string InstructorModel = "s_m_m_pilot_01";
        /// <summary>
        /// Checkpoint types and radii used by CreateCheckpoint, chosen by the vehicle's altitude.
        /// </summary>
        public static readonly int AirCheckpointType = 13;
        public static readonly int GroundCheckpointType = 48;
        public static readonly float AirCheckpointRadius = 20f;
        public static float GroundCheckpointRadius = 11f;
        public static readonly Vector3 HelicopterFinish = new Vector3(-1271.22f, -3380.2f, 12.94f);
        public static readonly Vector3 PlaneFinish = new Vector3(2125.72f, 4805.75f, 40.2f);
    }

    /// <summary>
    /// Definition row for a task; GetTaskSubgoal reads Id and TargetValue, whose default of 1 makes
    /// a task single-step.
    /// </summary>
    private class TaskItem
    {
        public string Name;
        public int Id;
        public int CurrentValue;
        public int TargetValue = 1;
    }

    /// <summary>
    /// CorrectAnswerIndex is zero-based into Answers, which holds four options wherever questions
    /// are built here.
    /// </summary>
    private class TheoryQuestion
    {
        public string QuestionText { get; set; }
        public string[] Answers { get; set; }
        public int CorrectAnswerIndex { get; set; }

        public TheoryQuestion(string questionText, string[] answers, int correctAnswerIndex)
        {
            QuestionText = questionText;
            Answers = answers;
            CorrectAnswerIndex = correctAnswerIndex;
        }
    }

    /// <summary>
    /// Per-task HUD state, replaced whole by UpdateTask; a TargetCount above 1 enables the n/total
    /// suffix.
    /// </summary>
    private class TaskProgress
    {
        public int CurrentProgress { get; set; }
        public int TargetCount { get; set; }
        public bool IsCompleted { get; set; }
    }
}
