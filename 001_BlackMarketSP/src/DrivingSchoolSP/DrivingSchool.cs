/*
 * Runs a driving school in the game world: an instructor ped and map blip at a fixed spot, a menu
 * that sells ten-question theory tests and starts on-road driving tests for three vehicle types,
 * and a retry menu after a failed drive. The constructor loads question banks from settings or
 * built-in defaults and builds the checkpoint route and menus. OnFirstTick then spawns the
 * instructor once loading ends and hands over to OnTick, which runs every frame. OnTick draws and
 * reads the theory screen or, during a drive, advances checkpoints, updates task progress and
 * counts mistakes from speeding, vehicle damage and traffic-violation events until EndDrivingTest
 * decides the result. Theory and licence flags shared across these methods decide which menu entry
 * RefreshMenu offers, and inventory items can also set them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using GTA;
using GTA.Math;
using GTA.Native;
using GTA.UI;
using NativeUI;

namespace DrivingSchoolSP
{
    /// <summary>
    /// Runs as a script-host script: nothing happens until the constructor hooks Tick, so all game
    /// work runs in OnFirstTick and then OnTick, while Aborted triggers Cleanup of the spawned peds
    /// and the school blip.
    /// </summary>
    public class DrivingSchool : Script
    {
        /// <summary>
        /// One multiple-choice item. Answers is read as four entries, because HandleTheoryInput
        /// wraps selectedAnswer modulo 4 and ReadQuestions always builds four. CorrectIndex is a
        /// 0-based index into Answers that EvaluateTheoryTest compares with the stored choice.
        /// </summary>
        private class TheoryQuestion
        {
            public string Text { get; set; }
            public string[] Answers { get; set; }
            public int CorrectIndex { get; set; }
            public TheoryQuestion(string text, string[] answers, int correctIndex)
            {
                this.Text = text;
                this.Answers = answers;
                this.CorrectIndex = correctIndex;
            }
        }
        /// <summary>
        /// OnTick branches on these flags. While either is true the instructor prompt is hidden, so
        /// the menu cannot start a second test over a running one.
        /// </summary>
        private bool theoryTestActive = false, drivingTestActive = false;
        /// <summary>
        /// currentQuestion indexes activeQuestions and runs from 0 to 10, where 10 ends the theory
        /// test; selectedAnswer is the highlighted row, kept within 0 to 3.
        /// </summary>
        private int currentQuestion = 0, selectedAnswer = 0, theoryScore = 0;
        /// <summary>
        /// Created by StartDrivingTest and deleted by EndDrivingTest; if it is missing or destroyed
        /// while a test runs, OnTick fails the test.
        /// </summary>
        private Vehicle testVehicle;
        /// <summary>
        /// Marks only the next checkpoint; UpdateRouteBlip deletes and recreates it on every
        /// advance.
        /// </summary>
        private Blip routeBlip;
        /// <summary>
        /// currentCheckpoint indexes checkpoints, and reaching checkpoints.Count means the route is
        /// done; mistakes is the running penalty count shared by the speeding, damage and
        /// traffic-violation checks.
        /// </summary>
        private int currentCheckpoint = 0, mistakes = 0;
        /// <summary>
        /// Latch so that one continuous spell above the limit costs one mistake; it clears once
        /// speed is back at or under the limit, so a later spell counts again.
        /// </summary>
        private bool speedingReported = false;
        /// <summary>
        /// lastDamageTime is the game time in milliseconds of the last damage mistake counted in
        /// OnTick; unfreezeTime is the game time after which a checkpoint-frozen vehicle is
        /// released, with 0 meaning no release is pending.
        /// </summary>
        private uint lastDamageTime = 0, unfreezeTime = 0;
        /// <summary>
        /// Stationary ped the player walks up to; OnTick offers the menu prompt only while it
        /// exists.
        /// </summary>
        private Ped instructor;
        /// <summary>
        /// Passenger ped for the driving test, deleted when the test ends or the script aborts.
        /// </summary>
        private Ped examiner;
        private Blip schoolBlip;
        /// <summary>
        /// In OnTick a test fails once mistakes exceed this value and passes at the route end if
        /// mistakes are at most this value; OnTrafficViolation ends the test when the count reaches
        /// it.
        /// </summary>
        private const int MaxMistakes = 5;
        private const int TheoryTestCost = 1000;
        private const int PassMark = 8;
        private const int DrivingTestCost = 1000;
        private const string InstructorModelName = "ig_fbisuit_01";
        /// <summary>
        /// Question banks, each filled once in the constructor from settings or from the built-in
        /// defaults; StartTheoryTest copies one into activeQuestions, so the banks keep their
        /// order.
        /// </summary>
        private readonly List<TheoryQuestion> carQuestions;
        private readonly List<TheoryQuestion> motorcycleQuestions;
        private readonly List<TheoryQuestion> truckQuestions;
        /// <summary>
        /// Shuffled copy for the theory test in progress; DrawTheoryTest and EvaluateTheoryTest
        /// read indices 0 to 9 of it.
        /// </summary>
        private List<TheoryQuestion> activeQuestions;
        /// <summary>
        /// Ordered route. The test walks it strictly by index, so a checkpoint is only checked once
        /// every earlier one has been reached.
        /// </summary>
        private List<Checkpoint> checkpoints;
        /// <summary>
        /// Both the school menu and the retry menu are added here, so the single ProcessMenus call
        /// in OnTick draws them and routes their input.
        /// </summary>
        private MenuPool menuPool;
        private UIMenu schoolMenu;
        /// <summary>
        /// Per-type progress flags. A passed theory test turns the menu entry into the driving
        /// test, and an obtained licence disables the entry. RefreshMenu also forces both flags on
        /// when the matching inventory item is held, and nothing in this class clears them.
        /// </summary>
        private bool carTheoryPassed = false, carLicenseObtained = false, motorcycleTheoryPassed = false, motorcycleLicenseObtained = false, truckTheoryPassed = false, truckLicenseObtained = false;
        /// <summary>
        /// Type key of the running theory test, compared with sollatix.bct.avM(), avm() and avN()
        /// to decide which theory flag a pass sets.
        /// </summary>
        private string currentTheoryType = "";
        /// <summary>
        /// Type key of the running driving test, used the same way when a pass sets a licence flag
        /// and grants the inventory item.
        /// </summary>
        private string currentDrivingType = "";
        /// <summary>
        /// Two-item menu shown after a failed driving test, offering a restart with the same type
        /// or closing.
        /// </summary>
        private UIMenu retryMenu;
        private bool retryMenuShown = false;
        /// <summary>
        /// Type of the latest driving test started, kept as a fallback for RetryDrivingTest.
        /// </summary>
        private string lastDrivingType = "";

        /// <summary>
        /// Gives a menu the same sprite banner as the school menu, drawn at the 431 by 107 banner
        /// size.
        /// </summary>
        private void ApplyBanner(UIMenu menu)
        {
            NativeUI.Sprite banner = new NativeUI.Sprite(sollatix.bct.q(), sollatix.bct.bD(), new Point(0, 0), new Size(431, 107));
            menu.SetBannerType(banner);
        }
        /// <summary>
        /// Gates DrawTaskPanel in OnTick; StartDrivingTest sets it and EndDrivingTest clears it.
        /// </summary>
        private bool showTaskPanel = true;
        /// <summary>
        /// Task state keyed by ids 1 to 13 and refilled by ResetTaskProgress. Checkpoints point
        /// into it through TaskId. Task 1 has no checkpoint: it completes when the engine starts in
        /// UpdateDrivingTest.
        /// </summary>
        private Dictionary<int, TaskProgress> taskProgress = new Dictionary<int, TaskProgress>();
        /// <summary>
        /// Display labels for the 13 task ids; DrawTaskPanel falls back to a formatted label for
        /// any id missing here.
        /// </summary>
        private Dictionary<int, string> taskNames = new Dictionary<int, string> { { 1, sollatix.bct.aV() }, { 2, sollatix.bct.aUz() }, { 3, sollatix.bct.auA() }, { 4, sollatix.bct.aua() }, { 5, sollatix.bct.auB() }, { 6, sollatix.bct.aub() }, { 7, sollatix.bct.auC() }, { 8, sollatix.bct.auc() }, { 9, sollatix.bct.auD() }, { 10, sollatix.bct.aud() }, { 11, sollatix.bct.auE() }, { 12, sollatix.bct.aue() }, { 13, sollatix.bct.auF() } };
        /// <summary>
        /// Chosen answer per question index, cleared when a theory test starts; an index without an
        /// entry counts as wrong in EvaluateTheoryTest.
        /// </summary>
        private Dictionary<int, int> answers = new Dictionary<int, int>();
        /// <summary>
        /// Key into speedLimits for the current stretch of route; checkpoint actions change it
        /// through SetSpeedZone and StartDrivingTest resets it.
        /// </summary>
        private string currentSpeedZone = sollatix.bct.auf();
        /// <summary>
        /// Baseline for damage detection, compared with the vehicle's health each tick;
        /// StartDrivingTest copies the new vehicle's health in before any comparison.
        /// </summary>
        private float lastVehicleHealth = 1000;
        /// <summary>
        /// Text appended to the notification when a frozen vehicle is released; set by whichever
        /// stop checkpoint froze it.
        /// </summary>
        private string unfreezeMessage = sollatix.bct.A();


        /// <summary>
        /// Limits in km/h, matching the m/s times 3.6 conversion used where speed is checked. Any
        /// zone key not listed here falls back to 50 at both lookup sites.
        /// </summary>
        private readonly Dictionary<string, int> speedLimits = new Dictionary<string, int> { { sollatix.bct.auf(), 50 }, { sollatix.bct.auG(), 80 }, { sollatix.bct.aug(), 120 } };
        /// <summary>
        /// Instructor spawn point, also the centre of the interaction marker drawn every tick.
        /// </summary>
        private readonly Vector3 instructorPosition = new Vector3(240.38f, -1379.77f, 33.74f);
        private readonly float instructorHeading = 140.28f;
        private readonly Vector3 schoolBlipPosition = new Vector3(237.28f, -1383.67f, 33.03f);
        /// <summary>
        /// Where each test vehicle appears; the route's last checkpoint lies close to it, so the
        /// test ends back at the school.
        /// </summary>
        private readonly Vector3 vehicleSpawnPosition = new Vector3(231.36f, -1394.49f, 30.5f);
        private readonly float vehicleSpawnHeading = 239.94f;
        /// <summary>
        /// Builds everything before the first tick: question banks, route, map blip and menus.
        /// Order matters in two places: schoolMenu must exist before RefreshMenu fills it, and Tick
        /// is bound to OnFirstTick rather than OnTick so the instructor is only spawned once the
        /// game has finished loading.
        /// </summary>
        public DrivingSchool()
        {
            // Static event subscription; OnTrafficViolation counts each violation it raises, but
            // only while a driving test is active.
            TrafficControl.OnViolation += OnTrafficViolation;

            // Loaded once and shared by the three bank loads below, each of which reads its own
            // key prefix.
            ScriptSettings settings = ScriptSettings.Load(sollatix.bct.avB());
            // Each bank uses the settings questions when at least one valid entry is found, and
            // otherwise these ten defaults. The test flow always reads ten questions, so a bank
            // needs at least ten entries.
            this.carQuestions = LoadQuestions(settings, sollatix.bct.avb(), new List<TheoryQuestion>
            {
                new TheoryQuestion(sollatix.bct.auH(), new string[] { sollatix.bct.auh(), sollatix.bct.auI(), sollatix.bct.aui(), sollatix.bct.auJ() }, 2),
                new TheoryQuestion(sollatix.bct.auj(), new string[] { sollatix.bct.auK(), sollatix.bct.auk(), sollatix.bct.auL(), sollatix.bct.aul() }, 2),
                new TheoryQuestion(sollatix.bct.auM(), new string[] { sollatix.bct.aum(), sollatix.bct.auN(), sollatix.bct.aun(), sollatix.bct.auO() }, 1),
                new TheoryQuestion(sollatix.bct.auo(), new string[] { sollatix.bct.auP(), sollatix.bct.aup(), sollatix.bct.auQ(), sollatix.bct.auq() }, 3),
                new TheoryQuestion(sollatix.bct.auR(), new string[] { sollatix.bct.aur(), sollatix.bct.auS(), sollatix.bct.aus(), sollatix.bct.auT() }, 2),
                new TheoryQuestion(sollatix.bct.aut(), new string[] { sollatix.bct.auU(), sollatix.bct.auu(), sollatix.bct.auV(), sollatix.bct.auv() }, 3),
                new TheoryQuestion(sollatix.bct.auW(), new string[] { sollatix.bct.auw(), sollatix.bct.auX(), sollatix.bct.aux(), sollatix.bct.auY() }, 3),
                new TheoryQuestion(sollatix.bct.auy(), new string[] { sollatix.bct.auZ(), sollatix.bct.auz(), sollatix.bct.aVA(), sollatix.bct.aVa() }, 2),
                new TheoryQuestion(sollatix.bct.aVB(), new string[] { sollatix.bct.aVb(), sollatix.bct.aVC(), sollatix.bct.aVc(), sollatix.bct.aVD() }, 0),
                new TheoryQuestion(sollatix.bct.aVd(), new string[] { sollatix.bct.aVE(), sollatix.bct.auP(), sollatix.bct.aVe(), sollatix.bct.aVF() }, 3)
            });
            this.motorcycleQuestions = LoadQuestions(settings, sollatix.bct.avC(), new List<TheoryQuestion>
            {
                new TheoryQuestion(sollatix.bct.aVf(), new string[] { sollatix.bct.aVG(), sollatix.bct.aVg(), sollatix.bct.aVH(), sollatix.bct.aVh() }, 1),
                new TheoryQuestion(sollatix.bct.aVI(), new string[] { sollatix.bct.Mk(), sollatix.bct.aVi(), sollatix.bct.mN(), sollatix.bct.mO() }, 2),
                new TheoryQuestion(sollatix.bct.aVJ(), new string[] { sollatix.bct.aum(), sollatix.bct.auN(), sollatix.bct.aun(), sollatix.bct.auO() }, 1),
                new TheoryQuestion(sollatix.bct.aVj(), new string[] { sollatix.bct.auP(), sollatix.bct.aup(), sollatix.bct.auQ(), sollatix.bct.auq() }, 3),
                new TheoryQuestion(sollatix.bct.auR(), new string[] { sollatix.bct.aur(), sollatix.bct.auS(), sollatix.bct.aus(), sollatix.bct.auT() }, 2),
                new TheoryQuestion(sollatix.bct.aVK(), new string[] { sollatix.bct.auU(), sollatix.bct.auu(), sollatix.bct.auV(), sollatix.bct.auv() }, 3),
                new TheoryQuestion(sollatix.bct.aVk(), new string[] { sollatix.bct.aVL(), sollatix.bct.aVl(), sollatix.bct.aVM(), sollatix.bct.aVm() }, 2),
                new TheoryQuestion(sollatix.bct.aVN(), new string[] { sollatix.bct.aVn(), sollatix.bct.aVO(), sollatix.bct.aVo(), sollatix.bct.aVP() }, 0),
                new TheoryQuestion(sollatix.bct.aVp(), new string[] { sollatix.bct.aVb(), sollatix.bct.aVC(), sollatix.bct.aVc(), sollatix.bct.aVD() }, 0),
                new TheoryQuestion(sollatix.bct.aVQ(), new string[] { sollatix.bct.aVE(), sollatix.bct.auP(), sollatix.bct.aVe(), sollatix.bct.aVF() }, 3)
            });
            this.truckQuestions = LoadQuestions(settings, sollatix.bct.avc(), new List<TheoryQuestion>
            {
                new TheoryQuestion(sollatix.bct.aVq(), new string[] { sollatix.bct.aVR(), sollatix.bct.aVr(), sollatix.bct.aVS(), sollatix.bct.aVs() }, 2),
                new TheoryQuestion(sollatix.bct.aVT(), new string[] { sollatix.bct.aVt(), sollatix.bct.aVU(), sollatix.bct.aVu(), sollatix.bct.aVV() }, 1),
                new TheoryQuestion(sollatix.bct.aVv(), new string[] { sollatix.bct.aum(), sollatix.bct.auN(), sollatix.bct.aun(), sollatix.bct.auO() }, 1),
                new TheoryQuestion(sollatix.bct.aVW(), new string[] { sollatix.bct.auP(), sollatix.bct.aup(), sollatix.bct.auQ(), sollatix.bct.auq() }, 3),
                new TheoryQuestion(sollatix.bct.auR(), new string[] { sollatix.bct.aur(), sollatix.bct.auS(), sollatix.bct.aus(), sollatix.bct.auT() }, 2),
                new TheoryQuestion(sollatix.bct.aVw(), new string[] { sollatix.bct.auU(), sollatix.bct.auu(), sollatix.bct.auV(), sollatix.bct.auv() }, 3),
                new TheoryQuestion(sollatix.bct.aVX(), new string[] { sollatix.bct.auw(), sollatix.bct.auX(), sollatix.bct.aux(), sollatix.bct.auY() }, 3),
                new TheoryQuestion(sollatix.bct.aVx(), new string[] { sollatix.bct.aVY(), sollatix.bct.aVy(), sollatix.bct.aVZ(), sollatix.bct.aVz() }, 2),
                new TheoryQuestion(sollatix.bct.avA(), new string[] { sollatix.bct.aVb(), sollatix.bct.aVC(), sollatix.bct.aVc(), sollatix.bct.aVD() }, 0),
                new TheoryQuestion(sollatix.bct.ava(), new string[] { sollatix.bct.aVE(), sollatix.bct.auP(), sollatix.bct.aVe(), sollatix.bct.aVF() }, 3)
            });
            // Built here so the route exists before any menu selection can start a driving test.
            this.CreateCheckpoints();
            // Map blip for the school with sprite 545 and scale 0.7, set short-range so it shows
            // only near the player.
            this.schoolBlip = World.CreateBlip(this.schoolBlipPosition);
            this.schoolBlip.Sprite = (BlipSprite)545;
            this.schoolBlip.Scale = 0.7f;
            this.schoolBlip.IsShortRange = true;
            this.schoolBlip.Name = sollatix.bct.avD();
            // School menu. Its items are not fixed here but rebuilt by RefreshMenu from the
            // licence flags.
            this.menuPool = new MenuPool();
            this.schoolMenu = new UIMenu(sollatix.bct.avD(), sollatix.bct.avd());
            this.menuPool.Add(this.schoolMenu);
            NativeUI.Sprite banner = new NativeUI.Sprite(sollatix.bct.q(), sollatix.bct.bD(), new Point(0, 0), new Size(431, 107));
            this.schoolMenu.SetBannerType(banner);
            this.RefreshMenu();
            // Selections are dispatched by item text, so the labels produced in RefreshMenu must
            // contain the markers OnMenuItemSelect looks for.
            this.schoolMenu.OnItemSelect += this.OnMenuItemSelect;
            // OnFirstTick removes itself and adds OnTick, so the per-frame logic starts only after
            // the instructor has been spawned.
            base.Tick += this.OnFirstTick;
            base.KeyDown += this.OnKeyDown;
            base.Aborted += this.OnAborted;
            // Fills all 13 task entries so DrawTaskPanel and the checkpoint updates always find
            // their keys.
            this.ResetTaskProgress();
            this.retryMenu = new UIMenu(sollatix.bct.BY(), sollatix.bct.By());
            UIMenuItem retryItem = new UIMenuItem(sollatix.bct.BZ());
            UIMenuItem closeItem = new UIMenuItem(sollatix.bct.Bz());
            this.retryMenu.AddItem(retryItem);
            this.retryMenu.AddItem(closeItem);
            this.ApplyBanner(this.retryMenu);
            // Items are matched by reference to the two captured locals, not by text. Closing only
            // hides the menu and leaves the player where EndDrivingTest placed them.
            this.retryMenu.OnItemSelect += (sender, item, index) =>
            {
                if (item == retryItem) this.RetryDrivingTest();
                if (item == closeItem) this.retryMenu.Visible = false;
            };
            this.menuPool.Add(this.retryMenu);
        }

        /// <summary>
        /// All-or-nothing: settings questions replace the defaults entirely when any are found and
        /// are never merged with them.
        /// </summary>
        private List<TheoryQuestion> LoadQuestions(ScriptSettings settings, string section, List<TheoryQuestion> defaults)
        {
            List<TheoryQuestion> loaded = this.ReadQuestions(settings, section);
            if (loaded.Count > 0) return loaded;
            return defaults;
        }

        /// <summary>
        /// Scans keys prefix+1 to prefix+100, each its own settings section holding the question
        /// text, four answers and an answer key. A missing text ends the scan, while an entry with
        /// a bad key or an empty answer is skipped and the scan goes on. For example, with valid 1,
        /// bad-key 2, valid 3 and nothing at 4, the result holds two questions.
        /// </summary>
        private List<TheoryQuestion> ReadQuestions(ScriptSettings settings, string prefix)
        {
            List<TheoryQuestion> result = new List<TheoryQuestion>();
            for (var i = 1; i <= 100; i++)
            {
                string key = prefix + i.ToString();
                // GetValue takes section, key and default; the section here is the numbered key,
                // and the field names come from sollatix.bct.
                string text = settings.GetValue<string>(key, sollatix.bct.bA(), sollatix.bct.A());
                if (string.IsNullOrEmpty(text)) break; // No more questions in this section
                string answerA = settings.GetValue<string>(key, sollatix.bct.ba(), sollatix.bct.A());
                string answerB = settings.GetValue<string>(key, sollatix.bct.bB(), sollatix.bct.A());
                string answerC = settings.GetValue<string>(key, sollatix.bct.bb(), sollatix.bct.A());
                string answerD = settings.GetValue<string>(key, sollatix.bct.bC(), sollatix.bct.A());
                // Upper-cased so the answer key matches case-insensitively. It is compared with
                // the same four strings used above as answer field names, so the key must name one
                // of those fields.
                string answerKey = settings.GetValue<string>(key, sollatix.bct.bc(), sollatix.bct.A()).ToUpper();
                // Stays -1 when the key names none of the four fields, which drops the question.
                var correct = -1;
                if (answerKey == sollatix.bct.ba()) correct = 0;
                else if (answerKey == sollatix.bct.bB()) correct = 1;
                else if (answerKey == sollatix.bct.bb()) correct = 2;
                else if (answerKey == sollatix.bct.bC()) correct = 3;
                // A question is kept only with a valid key and all four answers present, so every
                // stored question has exactly four answers.
                if (correct != -1 && !string.IsNullOrEmpty(answerA) && !string.IsNullOrEmpty(answerB) && !string.IsNullOrEmpty(answerC) && !string.IsNullOrEmpty(answerD))
                {
                    result.Add(new TheoryQuestion(text, new string[] { answerA, answerB, answerC, answerD }, correct));
                }
            }
            return result;
        }

        /// <summary>
        /// Runs each tick until loading has finished. It then unhooks itself first so the spawn
        /// below happens once, waits 750 ms, spawns the instructor and hands per-frame work to
        /// OnTick.
        /// </summary>
        private void OnFirstTick(object sender, EventArgs e)
        {
            if (Game.IsLoading) return;
            Tick -= OnFirstTick;
            Script.Wait(750);
            this.SpawnInstructor();
            base.Tick += this.OnTick;
        }

        /// <summary>
        /// Loads the instructor model by hash, waits for it, finds ground under the configured spot
        /// and creates a persistent, unreactive ped playing an idle scenario. Each failure ends in
        /// a notification, and if no ped results OnTick never offers the menu prompt.
        /// </summary>
        private void SpawnInstructor()
        {
            try
            {
                Model model = new Model(1206185632);
                if (!model.IsValid)
                {
                    Notification.Show(sollatix.bct.avE(), false);
                    model = new Model(1206185632);
                }

                // Request only queues the load; the loop below polls until it completes.
                model.Request();

                // Wait up to 5 seconds for the model
                DateTime startTime = DateTime.UtcNow;
                // Polls every 10 ms for at most 5000 ms of wall-clock time, measured with
                // DateTime.UtcNow rather than game time.
                while (!model.IsLoaded && (DateTime.UtcNow - startTime).TotalMilliseconds < 5000)
                {
                    Script.Wait(10);
                }

                // Gives up after the timeout with a notification, and no ped is created.
                if (!model.IsLoaded)
                {
                    Notification.Show(sollatix.bct.ave(), false);
                    return;
                }

                // Find ground height at the teacher position
                Vector3 teacherPos = instructorPosition;
                // A ground height under 1.0 is treated as a failed probe. The second probe starts
                // 50 units higher in case the first began below the surface, and if that also
                // fails the configured Z of 33.74 is used.
                float groundZ = World.GetGroundHeight(teacherPos);
                if (groundZ < 1.0f)
                {
                    // Retry from higher up
                    groundZ = World.GetGroundHeight(teacherPos + new Vector3(0, 0, 50));
                }
                if (groundZ < 1.0f)
                {
                    groundZ = teacherPos.Z; // Fallback to original Z
                }

                // One unit above the ground so the ped is not created inside it.
                Vector3 spawnPos = new Vector3(teacherPos.X, teacherPos.Y, groundZ + 1.0f);
                this.instructor = World.CreatePed(model, spawnPos, 0);

                if (this.instructor == null || !this.instructor.Exists())
                {
                    Notification.Show(sollatix.bct.avF(), false);
                    return;
                }

                this.instructor.Heading = this.instructorHeading;
                // Persistent so the engine keeps the ped, and BlockPermanentEvents so ambient
                // events do not make it walk off its spot.
                this.instructor.IsPersistent = true;
                this.instructor.BlockPermanentEvents = true;
                this.instructor.CanRagdoll = false;
                this.instructor.IsInvincible = true;
                this.instructor.CanBeTargetted = false;

                // The ped already exists, so the model request can be released.
                model.MarkAsNoLongerNeeded();

                // Play idle scenario
                try
                {
                    Function.Call(Hash.TASK_START_SCENARIO_IN_PLACE, this.instructor.Handle, sollatix.bct.cA(), 0, true);
                }
                catch
                {
                    Function.Call(Hash.TASK_START_SCENARIO_IN_PLACE, this.instructor.Handle, sollatix.bct.avf(), 0, true);
                }
            }
            catch (Exception ex)
            {
                Notification.Show(sollatix.bct.avG()+ ex.Message, false);
            }
        }
        /// <summary>
        /// Does nothing before the retry menu has been built.
        /// </summary>
        private void ShowRetryMenu()
        {
            if (this.retryMenu == null) return;
            this.retryMenu.Visible = true;
        }

        /// <summary>
        /// Deletes the instructor, examiner and school blip if they still exist. The finally block
        /// clears the fields even if a delete throws, so no stale handle is reused.
        /// </summary>
        private void Cleanup()
        {
            try
            {
                if (this.instructor != null && this.instructor.Exists()) this.instructor.Delete();
                if (this.examiner != null && this.examiner.Exists()) this.examiner.Delete();
                if (this.schoolBlip != null && this.schoolBlip.Exists()) this.schoolBlip.Delete();
            }
            catch (Exception) { }
            finally { this.instructor = null; this.examiner = null; this.schoolBlip = null; }
        }

        /// <summary>
        /// Aborted fires when the script stops, so the spawned entities do not outlive it.
        /// </summary>
        private void OnAborted(object sender, EventArgs e) => this.Cleanup();
        private void OnKeyDown(object sender, System.Windows.Forms.KeyEventArgs e) { }

        /// <summary>
        /// Builds the fixed 15-stop route.
        /// </summary>
        private void CreateCheckpoints()
        {
            // Each stop has a position, the task it advances and an action run once on arrival
            // with the player, the test vehicle and a speed-zone setter. Task ids 2, 8 and 10
            // appear twice each, matching their required count of 2. The stops for tasks 3, 4 and
            // 7 freeze the car for a while, and task 4 also switches to the zone limited to 80.
            // Task 9 switches to the 120 zone and task 11 back to the 80 zone. The last stop, task
            // 13, has an empty action.
            this.checkpoints = new List<Checkpoint> {
                new Checkpoint { Position = new Vector3(255.139f, -1400.731f, 29.537f), TaskId = 2, Action = (ped, vehicle, setZone) => { Notification.Show(NotificationIcon.ChatArrow, sollatix.bct.bM(), sollatix.bct.bm(), sollatix.bct.ayg()); } },
                new Checkpoint { Position = new Vector3(271.874f, -1370.574f, 30.932f), TaskId = 2, Action = (ped, vehicle, setZone) => { Notification.Show(NotificationIcon.ChatArrow, sollatix.bct.bM(), sollatix.bct.bm(), sollatix.bct.ayH()); } },
                new Checkpoint { Position = new Vector3(234.907f, -1345.385f, 29.542f), TaskId = 3, Action = this.OnStopCheckpoint },
                new Checkpoint { Position = new Vector3(217.821f, -1410.52f, 28.292f), TaskId = 4, Action = this.OnSpeedZoneCheckpoint },
                new Checkpoint { Position = new Vector3(178.55f, -1401.755f, 27.725f), TaskId = 5, Action = (ped, vehicle, setZone) => { Notification.Show(sollatix.bct.ayh()); } },
                new Checkpoint { Position = new Vector3(113.16f, -1365.276f, 27.725f), TaskId = 6, Action = (ped, vehicle, setZone) => { Notification.Show(sollatix.bct.ayI()); } },
                new Checkpoint { Position = new Vector3(-73.542f, -1364.335f, 27.789f), TaskId = 7, Action = this.OnPauseCheckpoint },
                new Checkpoint { Position = new Vector3(-355.143f, -1420.282f, 27.868f), TaskId = 8, Action = (ped, vehicle, setZone) => { Notification.Show(sollatix.bct.ayI()); } },
                new Checkpoint { Position = new Vector3(-439.148f, -1417.1f, 27.704f), TaskId = 8, Action = (ped, vehicle, setZone) => { Notification.Show(sollatix.bct.ayI()); } },
                new Checkpoint { Position = new Vector3(-453.79f, -1417.1f, 27.704f), TaskId = 9, Action = (ped, vehicle, setZone) => { setZone(sollatix.bct.aug()); Notification.Show(NotificationIcon.ChatArrow, sollatix.bct.bM(), sollatix.bct.bm(), sollatix.bct.ayi()); Function.Call(Hash.PLAY_SOUND_FRONTEND, -1, sollatix.bct.avy(), sollatix.bct.aOT(), false, 0, true); } },
                new Checkpoint { Position = new Vector3(-463.237f, -1592.178f, 37.519f), TaskId = 10, Action = (ped, vehicle, setZone) => { Notification.Show(sollatix.bct.ayI()); } },
                new Checkpoint { Position = new Vector3(-900.647f, -1986.28f, 26.109f), TaskId = 10, Action = (ped, vehicle, setZone) => { Notification.Show(sollatix.bct.ayI()); } },
                new Checkpoint { Position = new Vector3(1225.759f, -1948.792f, 38.718f), TaskId = 11, Action = (ped, vehicle, setZone) => { setZone(sollatix.bct.auG()); Notification.Show(NotificationIcon.ChatArrow, sollatix.bct.bM(), sollatix.bct.bm(), sollatix.bct.ayJ()); } },
                new Checkpoint { Position = new Vector3(1163.603f, -1841.771f, 35.679f), TaskId = 12, Action = (ped, vehicle, setZone) => { Notification.Show(NotificationIcon.ChatArrow, sollatix.bct.bM(), sollatix.bct.bm(), sollatix.bct.ayj()); Function.Call(Hash.PLAY_SOUND_FRONTEND, -1, sollatix.bct.avy(), sollatix.bct.aOT(), false, 0, true); } },
                new Checkpoint { Position = new Vector3(235.283f, -1398.329f, 28.921f), TaskId = 13, Action = (ped, vehicle, setZone) => { } }
            };
        }

        /// <summary>
        /// Per-frame driver. It always processes menus and draws the instructor marker, and offers
        /// the menu when idle. While a theory test is active it runs the theory screen. During a
        /// driving test it checks the vehicle, advances checkpoints, scores speeding and damage,
        /// and releases frozen vehicles.
        /// </summary>
        private void OnTick(object sender, EventArgs e)
        {
            // Must run every frame; without it the menus are neither drawn nor able to take input.
            this.menuPool.ProcessMenus();
            // Drawn 0.95 below the instructor position so the cylinder sits at ground level; it is
            // drawn every frame whether or not the instructor spawned.
            World.DrawMarker(MarkerType.VerticalCylinder, this.instructorPosition - new Vector3(0, 0, 0.95f), Vector3.Zero, Vector3.Zero, new Vector3(1.5f, 1.5f, 1.0f), Color.FromArgb(50, 255, 255, 255));

            // The prompt is offered only while no test runs, so the menu cannot be reopened
            // mid-test.
            if (this.instructor != null && this.instructor.Exists() && !this.theoryTestActive && !this.drivingTestActive)
            {
                float dist = Game.Player.Character.Position.DistanceTo(this.instructor.Position);
                if (dist < 1.5f)
                {
                    GTA.UI.Screen.ShowHelpTextThisFrame(sollatix.bct.avg());
                    // Context toggles the menu. RefreshMenu runs just before it opens so the
                    // labels reflect the latest flags and inventory.
                    if (dist < 3.0f && Game.IsControlJustPressed(GTA.Control.Context))
                    {
                        if (this.schoolMenu.Visible) this.schoolMenu.Visible = false;
                        else { this.RefreshMenu(); this.schoolMenu.Visible = true; }
                    }
                }
            }

            // Phone and attack are disabled for this frame only, so these calls must repeat each
            // tick while the theory screen is up.
            if (this.theoryTestActive)
            {
                Function.Call(Hash.DISABLE_CONTROL_ACTION, 0, (int)GTA.Control.Phone, true);
                Function.Call(Hash.DISABLE_CONTROL_ACTION, 0, (int)GTA.Control.Attack, true);
                this.DrawTheoryTest();
                this.HandleTheoryInput();
            }

            if (this.drivingTestActive)
            {
                // Runs first so the engine-start, damage and death checks apply before route
                // handling this frame.
                this.UpdateDrivingTest();
                if (showTaskPanel)
                {
                    DrawTaskPanel();
                }
                // A missing or destroyed vehicle fails the test and stops this tick's remaining
                // checks.
                if (this.testVehicle == null || !this.testVehicle.Exists() || this.testVehicle.IsDead)
                {
                    this.EndDrivingTest(false);
                    return;
                }
                // Leaving the vehicle fails the test immediately, with a notification.
                if (!Game.Player.Character.IsSittingInVehicle(this.testVehicle))
                {
                    GTA.UI.Notification.Show(NotificationIcon.ChatArrow, sollatix.bct.bM(), sollatix.bct.bm(), sollatix.bct.avH());
                    this.EndDrivingTest(false);
                    return;
                }

                if (this.currentCheckpoint < this.checkpoints.Count)
                {
                    Vector3 targetPos = this.checkpoints[this.currentCheckpoint].Position;
                    float distToTarget = Game.Player.Character.Position.DistanceTo(targetPos);
                    // The target cylinder is only drawn within 100 m; arrival needs the player
                    // within 3 m of the checkpoint position.
                    if (distToTarget <= 100.0f)
                    {
                        World.DrawMarker(MarkerType.VerticalCylinder, targetPos - new Vector3(0, 0, 1), Vector3.Zero, Vector3.Zero, new Vector3(3.0f, 3.0f, 4.0f), Color.FromArgb(100, 255, 255, 255));
                    }
                    if (distToTarget <= 3.0f)
                    {
                        // Update task progress
                        int taskId = this.checkpoints[this.currentCheckpoint].TaskId;
                        // Progress is capped at Required, and tasks already completed are left
                        // alone. For task 2, which needs 2, the first stop gives 1 of 2 and the
                        // second gives 2 of 2 and sets Completed.
                        if (taskId > 0 && this.taskProgress.ContainsKey(taskId) && !this.taskProgress[taskId].Completed)
                        {
                            var progress = this.taskProgress[taskId];
                            progress.Progress = Math.Min(progress.Progress + 1, progress.Required);
                            progress.Completed = progress.Progress >= progress.Required;
                            this.taskProgress[taskId] = progress;
                        }
                        // The action runs before the index moves on, and receives SetSpeedZone so
                        // it can change the active limit.
                        this.checkpoints[this.currentCheckpoint].Action.Invoke(Game.Player.Character, this.testVehicle, this.SetSpeedZone);
                        this.currentCheckpoint++;
                        // Moves the route blip to the new target, or removes it once the last stop
                        // is passed.
                        this.UpdateRouteBlip();
                    }
                }
                else if (this.currentCheckpoint >= this.checkpoints.Count)
                {
                    EndDrivingTest(this.mistakes <= MaxMistakes);
                    return;
                }
                if (Game.Player.Character.IsSittingInVehicle(this.testVehicle))
                {
                    // Speed is in m/s, and times 3.6 gives km/h to compare with speedLimits. For
                    // example, 15 m/s is 54 km/h, which is over a limit of 50.
                    float currentSpeed = this.testVehicle.Speed * 3.6f;
                    int speedLimit = this.speedLimits.ContainsKey(this.currentSpeedZone) ? this.speedLimits[this.currentSpeedZone] : 50;
                    if (currentSpeed > speedLimit)
                    {
                        // Only the first tick of a speeding spell counts. Failure comes with the
                        // sixth mistake, since the test ends when mistakes exceed MaxMistakes.
                        if (!this.speedingReported)
                        {
                            this.mistakes++;
                            this.speedingReported = true;
                            GTA.UI.Notification.Show(NotificationIcon.ChatArrow, sollatix.bct.bM(), sollatix.bct.bm(), sollatix.bct.avh());
                            GTA.UI.Notification.Show(NotificationIcon.ChatArrow, sollatix.bct.bM(), sollatix.bct.bm(), string.Format(sollatix.bct.avI(), this.mistakes, MaxMistakes));
                            if (this.mistakes > MaxMistakes) { this.EndDrivingTest(false); return; }
                        }
                    }
                    else { this.speedingReported = false; }

                    // UpdateDrivingTest ran earlier this tick and moves the baseline after any
                    // drop larger than 5, so such drops are normally already absorbed there. A
                    // mistake here needs more than 1500 ms since the last one counted here, while
                    // the baseline follows every drop. For example, a drop at 10000 ms counts, one
                    // at 10800 ms only moves the baseline, and one at 12000 ms counts again.
                    float currentHealth = this.testVehicle.Health;
                    if (currentHealth < this.lastVehicleHealth)
                    {
                        if (Game.GameTime - this.lastDamageTime > 1500)
                        {
                            this.mistakes++;
                            GTA.UI.Notification.Show(NotificationIcon.ChatArrow, sollatix.bct.bM(), sollatix.bct.bm(), sollatix.bct.avi());
                            GTA.UI.Notification.Show(NotificationIcon.ChatArrow, sollatix.bct.bM(), sollatix.bct.bm(), string.Format(sollatix.bct.avI(), this.mistakes, MaxMistakes));
                            if (this.mistakes > MaxMistakes) { this.EndDrivingTest(false); return; }
                            this.lastDamageTime = (uint)Game.GameTime;
                        }
                        this.lastVehicleHealth = currentHealth;
                    }
                }

                // Handle delayed unfreeze
                if (this.unfreezeTime > 0 && Game.GameTime > this.unfreezeTime)
                {
                    if (this.testVehicle != null && this.testVehicle.Exists())
                    {
                        this.testVehicle.IsPositionFrozen = false;
                    }
                    if (!string.IsNullOrEmpty(unfreezeMessage))
                    {
                        GTA.UI.Notification.Show(sollatix.bct.kY() + unfreezeMessage);
                    }
                    unfreezeMessage = sollatix.bct.A();
                    this.unfreezeTime = 0;
                }
            }
        }
        /// <summary>
        /// Greedy word wrap. Words are split on spaces and appended to the current line while the
        /// measured width stays within maxWidth; a word that would overflow starts the next line.
        /// For example, if "a b" fits but "a b c" does not, "a b" is emitted and "c" begins a new
        /// line. Null or empty text gives an empty list.
        /// </summary>
        private List<string> WrapText(string text, float maxWidth, float scale, int font = 0)
        {
            List<string> lines = new List<string>();
            if (string.IsNullOrEmpty(text)) return lines;
            var words = text.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            var currentLine = sollatix.bct.A();
            // Width depends on font and scale, so these must match the values used when the lines
            // are drawn; DrawTheoryTest passes the same scale it later draws with.
            Function.Call(Hash.SET_TEXT_FONT, font);
            Function.Call(Hash.SET_TEXT_SCALE, scale, scale);
            foreach (var word in words)
            {
                var candidate = string.IsNullOrEmpty(currentLine) ? word : currentLine + sollatix.bct.B() + word;
                // Each measurement is a begin, add, end command sequence, and the end call returns
                // the width in screen units.
                Function.Call(Hash.BEGIN_TEXT_COMMAND_GET_SCREEN_WIDTH_OF_DISPLAY_TEXT, sollatix.bct.T());
                Function.Call(Hash.ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME, candidate);
                if (Function.Call<float>(Hash.END_TEXT_COMMAND_GET_SCREEN_WIDTH_OF_DISPLAY_TEXT, false) > maxWidth)
                {
                    lines.Add(currentLine);
                    currentLine = word;
                }
                else
                {
                    currentLine = candidate;
                }
            }
            if (!string.IsNullOrEmpty(currentLine)) lines.Add(currentLine);
            return lines;
        }

        /// <summary>
        /// Draws the current question as a centred panel. All sizes are normalised screen units
        /// scaled by height over 1080, so at a height of 720 _sz is about 0.667 and the panel is
        /// about 0.373 wide. The layout stacks a title bar, a ten-segment progress bar, up to three
        /// lines of question text and one row per answer, each placed below the one above.
        /// </summary>
        private void DrawTheoryTest()
        {
            // Nothing is drawn once the tenth answer has been given.
            if (this.currentQuestion >= 10) return;
            var question = this.activeQuestions[this.currentQuestion];
            float screenHeight = GTA.UI.Screen.Resolution.Height;
            float _refH = 1080.0f;
            float _sz = screenHeight / _refH;
            float panelWidth = 0.56f * _sz;
            float panelHeight = 0.59f * _sz;
            float panelLeft = 0.5f - (panelWidth / 2f);
            float panelTop = 0.5f - (panelHeight / 2f);
            // Texture dictionaries are requested every frame and only drawn once loaded, so the
            // first frames may show the panel without its background sprites.
            Function.Call(Hash.REQUEST_STREAMED_TEXTURE_DICT, sollatix.bct.q());
            Function.Call(Hash.REQUEST_STREAMED_TEXTURE_DICT, sollatix.bct.avj());
            if (Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, sollatix.bct.q()))
            {
                Function.Call(Hash.DRAW_SPRITE, sollatix.bct.q(), sollatix.bct.bD(), 0.5f, 0.5f, 1f, 1f, 0f, 255, 255, 255, 230, 0);
            }
            if (Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, sollatix.bct.avj()))
            {
                Function.Call(Hash.DRAW_SPRITE, sollatix.bct.avj(), sollatix.bct.avK(), 0.5f, 0.5f, 0.45f, 0.55f, 0f, 100, 255, 255, 100, 0);
            }
            // Title bar
            var _ttlH = 0.068f * _sz;
            DrawRect(0.5f, panelTop + _ttlH / 2f + 0.008f * _sz, panelWidth - 0.02f * _sz, _ttlH, 120, 25, 25, 255);
            SetupText(0.48f * _sz, 0.48f * _sz, 255, 255, 255, 255, 7);
            DrawText(sollatix.bct.avk(), panelLeft + 0.028f * _sz, panelTop + 0.026f * _sz);
            SetupText(0.48f * _sz, 0.48f * _sz, 255, 255, 255, 255, 7);
            // Shown 1-based: index 0 displays as question 1.
            var counterText = string.Format(sollatix.bct.bh(), currentQuestion + 1);
            DrawText(counterText, panelLeft + panelWidth - 0.13f * _sz, panelTop + 0.0245f * _sz);
            // Progress bar (10 segments)
            float _progTop = panelTop + _ttlH + 0.027f * _sz;
            float _progH = 0.014f * _sz;
            float _progW = panelWidth - 0.02f * _sz;
            DrawRect(0.5f, _progTop + _progH / 2f, _progW, _progH, 50, 50, 70, 255);
            // The fill covers answered questions out of ten and is shifted left by half the
            // unfilled width so it grows from the bar's left edge. With width 0.54 and ratio 0.3,
            // the fill is 0.162 wide and centred at 0.311, so its left edge is 0.23, the bar's own
            // left edge.
            float _progFillRatio = currentQuestion / 10f;
            if (_progFillRatio > 0f)
            {
                DrawRect(0.5f - (_progW * (1f - _progFillRatio) / 2f), _progTop + _progH / 2f, _progW * _progFillRatio, _progH, 80, 120, 255, 255);
            }
            // Question text
            var _pad = 0.012f * _sz;
            // Text runs from _right to _left in that order, the bounds SET_TEXT_WRAP takes below;
            // _textW is their difference.
            var _right = panelLeft + _pad + 0.012f;
            var _left = panelLeft + panelWidth - _pad;
            var _textW = _left - _right;
            var _textWrap = 0.42f * _sz;
            var _lines = WrapText(question.Text, _textW, _textWrap);
            float _qWrap;
            List<string> _qLines;
            int _qCount;
            // If the text needs more than three lines at scale 0.42 it is re-wrapped at 0.39. In
            // either case at most three lines are drawn, and any further lines are not shown.
            if (_lines.Count <= 3) { _qLines = _lines; _qWrap = _textWrap; }
            else { var _sw = 0.39f * _sz; _qLines = WrapText(question.Text, _textW, _sw); _qWrap = _sw; }
            _qCount = Math.Min(_qLines.Count, 3);
            var _lineH = 0.033f * _sz;
            // Box height grows with the line count. At a height of 1080 with three lines at scale
            // 0.42: 0.033 × 2 + 0.42 × 0.12 + 0.024 = 0.1404.
            var _qBoxH = _lineH * (_qCount - 1) + _qWrap * 0.12f + 0.024f * _sz;
            var _qBoxTop = _progTop + _progH + 0.018f * _sz;
            DrawRect(0.5f, _qBoxTop + _qBoxH / 2f, panelWidth - 0.02f * _sz, _qBoxH, 35, 35, 50, 100);
            var _qy = _qBoxTop + 0.018f * _sz;
            for (var line = 0; line < _qCount; line++)
            {
                SetupText(_qWrap, _qWrap, 255, 255, 255, 255, 0);
                Function.Call(Hash.SET_TEXT_WRAP, _right, _left);
                DrawText(_qLines[line], _right, _qy);
                _qy += _lineH;
            }
            // Answers
            var _answersTop = _qBoxTop + _qBoxH + 0.037f * _sz;
            Function.Call(Hash.REQUEST_STREAMED_TEXTURE_DICT, sollatix.bct.q());
            var _rH = 0.068f * _sz;
            var _rSp = 0.014f * _sz;
            var _ry = _answersTop;
            // The highlighted row gets alpha 200 instead of 150, a different icon and a brighter
            // tint; rows step down by row height plus spacing.
            for (var answer = 0; answer < question.Answers.Length; answer++)
            {
                var _selected = answer == this.selectedAnswer;
                var _alpha = _selected ? 200 : 150;
                DrawRect(0.5f, _ry + _rH / 2f, panelWidth - 0.02f * _sz, _sz * 0.068f, 40, 40, 55, _alpha);
                if (Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, sollatix.bct.q()))
                {
                    var _icon = _selected ? sollatix.bct.bi() : sollatix.bct.bI();
                    var _iconX = panelLeft + 0.038f * _sz;
                    var _iconY = _ry + _rH / 2f;
                    var _iconW = 0.035f * _sz;
                    var _iconH = 0.042f * _sz;
                    int _iconR = _selected ? 100 : 200, _iconG = _selected ? 255 : 200, _iconB = _selected ? 255 : 200;
                    Function.Call(Hash.DRAW_SPRITE, sollatix.bct.q(), _icon, _iconX, _iconY, _iconW, _iconH, 0.0f, _iconR, _iconG, _iconB, 255, 0);
                }
                int _textR = _selected ? 255 : 230, _textG = _selected ? 255 : 230, _textB = _selected ? 255 : 230;
                SetupText(0.4f * _sz, 0.4f * _sz, _textR, _textG, _textB, 255, 0);
                DrawText(question.Answers[answer], panelLeft + 0.065f * _sz, _ry + 0.017f * _sz);
                _ry += _rH + _rSp;
            }
        }

        /// <summary>
        /// Reads input for one frame. Up and down move the highlight and wrap modulo 4: from 0, up
        /// gives (0 − 1 + 4) % 4 = 3. Accept or Context stores the choice and advances, and after
        /// the tenth answer the test ends and is scored. Cancel abandons the test without scoring
        /// and leaves every pass flag as it was.
        /// </summary>
        private void HandleTheoryInput()
        {
            if (Game.IsControlJustPressed(GTA.Control.PhoneUp)) this.selectedAnswer = (this.selectedAnswer - 1 + 4) % 4;
            if (Game.IsControlJustPressed(GTA.Control.PhoneDown)) this.selectedAnswer = (this.selectedAnswer + 1) % 4;
            if (Game.IsControlJustPressed(GTA.Control.FrontendAccept) || Game.IsControlJustPressed(GTA.Control.Context))
            {
                this.answers[this.currentQuestion] = this.selectedAnswer;
                this.currentQuestion++;
                if (this.currentQuestion >= 10)
                {
                    this.theoryTestActive = false;
                    // Undoes the freeze applied in StartTheoryTest before scoring.
                    Game.Player.Character.IsPositionFrozen = false;
                    this.EvaluateTheoryTest();
                }
                else
                {
                    // Restores a stored choice for the new index if one exists; otherwise the
                    // highlight starts at the first answer.
                    this.selectedAnswer = this.answers.ContainsKey(this.currentQuestion) ? this.answers[this.currentQuestion] : 0;
                }
            }
            if (Game.IsControlJustPressed(GTA.Control.FrontendCancel))
            {
                this.theoryTestActive = false;
                Game.Player.Character.IsPositionFrozen = false;
            }
        }

        /// <summary>
        /// Counts stored answers matching CorrectIndex over indices 0 to 9, and 8 or more passes;
        /// for example, 7 correct fails and the score is shown against 8. A pass sets the theory
        /// flag for currentTheoryType and rebuilds the menu so the entry now offers the driving
        /// test.
        /// </summary>
        private void EvaluateTheoryTest()
        {
            var correct = 0;
            for (var i = 0; i < 10; i++)
            {
                if (this.answers.ContainsKey(i) && this.answers[i] == this.activeQuestions[i].CorrectIndex) correct++;
            }
            if (correct >= 8)
            {
                GTA.UI.Notification.Show(NotificationIcon.ChatArrow, sollatix.bct.bM(), sollatix.bct.avL(), string.Format(sollatix.bct.avl(), correct));
                if (this.currentTheoryType == sollatix.bct.avM()) this.carTheoryPassed = true;
                else if (this.currentTheoryType == sollatix.bct.avm()) this.motorcycleTheoryPassed = true;
                else if (this.currentTheoryType == sollatix.bct.avN()) this.truckTheoryPassed = true;
                RefreshMenu();
            }
            else
            {
                GTA.UI.Notification.Show(NotificationIcon.ChatArrow, sollatix.bct.bM(), sollatix.bct.avn(), string.Format(sollatix.bct.avO(), correct, 8));
            }
        }

        /// <summary>
        /// Sets up and starts a theory test. The bank is copied before Shuffle, so each run gets a
        /// fresh order without reordering the bank. Any type that matches neither the car nor the
        /// motorcycle key uses the truck bank. The player stays frozen until the test ends or is
        /// cancelled in HandleTheoryInput.
        /// </summary>
        private void StartTheoryTest(string type)
        {
            this.theoryTestActive = true;
            this.currentTheoryType = type;
            this.activeQuestions = new List<TheoryQuestion>(type == sollatix.bct.avM() ? this.carQuestions : type == sollatix.bct.avm() ? this.motorcycleQuestions : this.truckQuestions);
            this.activeQuestions.Shuffle();
            this.answers.Clear();
            this.currentQuestion = 0;
            this.selectedAnswer = 0;
            this.theoryScore = 0;
            Game.Player.Character.IsPositionFrozen = true;
        }

        /// <summary>
        /// Resets all per-test state, spawns a clean frozen vehicle with its engine off, seats the
        /// player and adds the examiner as passenger. The route itself starts later, when
        /// UpdateDrivingTest unfreezes the car once the engine is running. drivingTestActive is set
        /// last, after the waits, so the test checks in OnTick only start once the vehicle and
        /// examiner are in place.
        /// </summary>
        private void StartDrivingTest(string type)
        {
            this.lastDrivingType = type;
            this.mistakes = 0;
            this.speedingReported = false;
            this.currentCheckpoint = 0;
            this.currentSpeedZone = sollatix.bct.auf();
            this.unfreezeTime = 0;
            this.unfreezeMessage = sollatix.bct.A();
            this.currentDrivingType = type;
            ResetTaskProgress();
            // Task 1 starts at 0 of 1 and completes when the engine starts.
            this.UpdateTask(1, 0, 1, false);
            // Random.Next excludes its upper bound, so the plate number lies between 1000 and
            // 9998.
            string plate = sollatix.bct.avo() + new Random().Next(1000, 9999);
            // Vehicle model chosen by type key; any unmatched type gets the third model.
            VehicleHash vehicleHash = (VehicleHash)(type == sollatix.bct.avM() ? -344943009 : type == sollatix.bct.avm() ? -909201658 : 904750859);
            this.testVehicle = World.CreateVehicle((Model)vehicleHash, this.vehicleSpawnPosition, this.vehicleSpawnHeading);
            this.testVehicle.PlaceOnGround();
            Function.Call(Hash.SET_VEHICLE_NUMBER_PLATE_TEXT, this.testVehicle, plate);
            Function.Call(Hash.SET_VEHICLE_CUSTOM_PRIMARY_COLOUR, this.testVehicle, 0, 0, 0);
            this.testVehicle.DirtLevel = 0.0f;
            this.testVehicle.IsEngineRunning = false;
            // Frozen with the engine off. UpdateDrivingTest releases it when the engine runs,
            // which also marks the start of the route.
            this.testVehicle.IsPositionFrozen = true;
            // Baseline for the damage checks, taken from the fresh vehicle so its spawn health
            // never counts as damage.
            this.lastVehicleHealth = this.testVehicle.Health;

            // Warping is a task, so the 500 ms wait gives it time to place the player before the
            // examiner is seated.
            Game.Player.Character.Task.WarpIntoVehicle(this.testVehicle, VehicleSeat.Driver);
            Script.Wait(500);

            Model examinerModel = new Model(sollatix.bct.bL());
            examinerModel.Request(3000);
            uint startTime = (uint)Game.GameTime;
            // Waits up to 5000 ms of game time, yielding one frame at a time. If the model still
            // has not loaded, the test runs without an examiner.
            while (!examinerModel.IsLoaded && Game.GameTime - startTime < 5000) { Script.Wait(0); }
            if (examinerModel.IsLoaded)
            {
                // Created 2 units above the vehicle, then warped into the passenger seat.
                this.examiner = World.CreatePed(examinerModel, this.testVehicle.Position + new Vector3(0, 0, 2f));
                if (this.examiner != null && this.examiner.Exists())
                {
                    this.examiner.Task.WarpIntoVehicle(this.testVehicle, VehicleSeat.Passenger);
                    Script.Wait(500);
                    this.examiner.IsInvincible = true;
                    this.examiner.BlockPermanentEvents = true;
                }
                examinerModel.MarkAsNoLongerNeeded();
            }

            GTA.UI.Notification.Show(sollatix.bct.bl(), true);
            this.drivingTestActive = true;
            this.showTaskPanel = true;
        }
        /// <summary>
        /// Hides the retry menu and starts a new test of the same type. EndDrivingTest already
        /// deleted the previous vehicle, so a fresh one is spawned.
        /// </summary>
        private void RetryDrivingTest()
        {
            this.retryMenu.Visible = false;
            var type = this.currentDrivingType ?? this.lastDrivingType ?? sollatix.bct.avM();
            this.StartDrivingTest(type);
        }

        /// <summary>
        /// Start, damage and death checks, run each tick of a driving test. While the route sits at
        /// its first checkpoint and the engine is running, the vehicle is released, task 1
        /// completes, task 2 is set to need 2 and the route blip appears.
        /// </summary>
        private void UpdateDrivingTest()
        {
            if (this.currentCheckpoint == 0 && this.testVehicle.IsEngineRunning)
            {
                this.testVehicle.IsPositionFrozen = false;
                this.currentCheckpoint = 0;
                // Mark Start Test as completed
                if (this.taskProgress.ContainsKey(1) && !this.taskProgress[1].Completed)
                {
                    var startTask = this.taskProgress[1];
                    startTask.Progress = 1;
                    startTask.Completed = true;
                    this.taskProgress[1] = startTask;
                }
                this.UpdateTask(2, 0, 2, false);
                this.UpdateRouteBlip();
            }
            // A health drop of more than 5 points below the baseline costs a mistake and moves the
            // baseline, so the same damage is not counted twice; more than 5 mistakes fails the
            // test.
            if (Game.Player.Character.CurrentVehicle == this.testVehicle)
            {
                float health = this.testVehicle.Health;
                if (health < this.lastVehicleHealth - 5.0f)
                {
                    this.mistakes++;
                    GTA.UI.Notification.Show(NotificationIcon.ChatArrow, sollatix.bct.bM(), sollatix.bct.bm(), string.Format(sollatix.bct.avP(), this.mistakes, 5));
                    if (this.mistakes > 5) { this.EndDrivingTest(false); return; }
                    this.lastVehicleHealth = health;
                }
            }
            // Player death ends the test as a failure.
            if (Game.Player.IsDead) { this.EndDrivingTest(false); return; }
        }

        /// <summary>
        /// Draws the task list panel: a header, a bar filled by completed tasks over all tasks, a
        /// speed and mistakes line, then one row per task id 1 to 13 coloured by state. With 4 of
        /// 13 done the bar is about 31% full. All sizes are multiplied by a 0.7 scale.
        /// </summary>
        private void DrawTaskPanel()
        {
            // Draw Task Progress Panel (VHud)
            if (!this.drivingTestActive) return;
            int completed = 0, total = this.taskProgress.Count;
            foreach (var entry in this.taskProgress)
            {
                if (entry.Value.Completed) completed++;
            }
            var ratio = total > 0 ? (float)completed / total : 0f;
            float scale = 0.7f;
            float panelX = 0.02f;
            float panelY = 0.02f;
            float panelW = 0.265f * scale;
            float headerH = 0.058f * scale;
            float barH = 0.0135f * scale;
            float rowH = 0.0378f * scale;
            float rowCount = this.taskProgress.Count;
            float infoH = 0.0065f * scale + barH + 0.01f * scale + 0.035f * scale;
            float listH = rowCount * rowH;
            float padding = 0.02f * scale;
            // Panel height is the sum of header, info block, one row per task and padding, so it
            // grows with the task count.
            float panelH = headerH + infoH + listH + padding;
            float centerY = panelY + (panelH / 2f);

            // A slightly larger, darker rectangle behind the panel forms a border.
            this.DrawRect(panelX + (panelW / 2), centerY, panelW + 0.004f * scale, panelH + 0.004f * scale, 0, 0, 0, 200);
            this.DrawRect(panelX + (panelW / 2), centerY, panelW, panelH, 0, 0, 0, 165);
            this.DrawRect(panelX + (panelW / 2), panelY + (headerH / 2), panelW, headerH - 0.018f * scale, 25, 25, 120, 255);
            Function.Call(Hash.SET_TEXT_FONT, 7);
            Function.Call(Hash.SET_TEXT_SCALE, 0.45f * scale, 0.45f * scale);
            Function.Call(Hash.SET_TEXT_COLOUR, 255, 255, 255, 255);
            Function.Call(Hash.SET_TEXT_OUTLINE);
            Function.Call(Hash.SET_TEXT_DROP_SHADOW, 2, 2, 0, 0, 0, 255);
            Function.Call(Hash.BEGIN_TEXT_COMMAND_DISPLAY_TEXT, sollatix.bct.T());
            Function.Call(Hash.ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME, sollatix.bct.avp());
            Function.Call(Hash.END_TEXT_COMMAND_DISPLAY_TEXT, panelX + 0.019f * scale, panelY + 0.0162f * scale);

            float barTop = panelY + headerH + 0.0065f * scale;
            float barW = panelW - 0.04f * scale;
            float barLeft = panelX + 0.02f * scale;
            float barY = barTop + (barH / 2);
            this.DrawRect(barLeft + (barW / 2), barY, barW, barH, 50, 50, 70, 255);
            if (ratio > 0f)
            {
                float fillW = barW * ratio;
                if (fillW > barW) fillW = barW;
                if (fillW < 0f) fillW = 0f;
                // The centre is offset by half the fill width so the fill starts at the bar's left
                // edge.
                float fillX = panelX + 0.02f * scale + ((fillW / 2));
                this.DrawRect(fillX, barY, fillW, barH, 0, 195, 255, 255);
            }

            if (this.testVehicle != null && this.testVehicle.Exists())
            {
                float speed = this.testVehicle.Speed * 3.6f;
                int limit = this.speedLimits.ContainsKey(this.currentSpeedZone) ? this.speedLimits[this.currentSpeedZone] : 50;
                // Info line formatted from the current speed in km/h, the active limit, the
                // mistakes and MaxMistakes.
                string info = string.Format(sollatix.bct.avQ(), speed, limit, this.mistakes, MaxMistakes);

                Function.Call(Hash.SET_TEXT_FONT, 0);
                Function.Call(Hash.SET_TEXT_SCALE, 0.34f * scale, 0.34f * scale);
                Function.Call(Hash.SET_TEXT_COLOUR, 255, 255, 255, 255);
                Function.Call(Hash.SET_TEXT_OUTLINE);
                Function.Call(Hash.BEGIN_TEXT_COMMAND_DISPLAY_TEXT, sollatix.bct.T());
                Function.Call(Hash.ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME, info);
                Function.Call(Hash.END_TEXT_COMMAND_DISPLAY_TEXT, panelX + 0.019f * scale, barTop + barH + 0.01f * scale);
            }

            Function.Call(Hash.REQUEST_STREAMED_TEXTURE_DICT, sollatix.bct.q());
            bool iconsLoaded = Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, sollatix.bct.q());
            float rowY = barTop + barH + 0.045f * scale;
            for (int id = 1; id <= 13; id++)
            {
                if (this.taskProgress.ContainsKey(id))
                {
                    var task = this.taskProgress[id];
                    string label = this.taskNames.ContainsKey(id) ? this.taskNames[id] : string.Format(sollatix.bct.avq(), id);
                    // The count suffix appears only on multi-step tasks that have started, such as
                    // 1 of 2 for task 2 after its first stop.
                    if (task.Required > 1 && task.Progress > 0) label += string.Format(sollatix.bct.NY(), task.Progress, task.Required);

                    bool done = task.Completed;
                    bool current = false;
                    // A task counts as current when it is not done and some checkpoint from
                    // currentCheckpoint onward still carries its id.
                    if (this.currentCheckpoint < this.checkpoints.Count)
                    {
                        for (int idx = this.currentCheckpoint; idx < this.checkpoints.Count; idx++)
                        {
                            if (this.checkpoints[idx].TaskId == id)
                            {
                                bool pending = false;
                                for (int next = idx; next < this.checkpoints.Count; next++)
                                {
                                    if (this.checkpoints[next].TaskId == id && next >= this.currentCheckpoint) { pending = true; break; }
                                }
                                current = !done && pending;
                                break;
                            }
                        }
                    }

                    // Colour priority: done is green, current is yellow, started but not current
                    // is orange, and anything else is grey.
                    int r, g, b;
                    if (done)
                    {
                        r = 110; g = 255; b = 110;
                    }
                    else if (current)
                    {
                        r = 255; g = 255; b = 100;
                    }
                    else if (task.Progress > 0)
                    {
                        r = 255; g = 180; b = 100;
                    }
                    else
                    {
                        r = 120; g = 120; b = 120;
                    }

                    Function.Call(Hash.SET_TEXT_FONT, 0);
                    Function.Call(Hash.SET_TEXT_SCALE, 0.34f * scale, 0.34f * scale);
                    Function.Call(Hash.SET_TEXT_COLOUR, r, g, b, 255);
                    Function.Call(Hash.SET_TEXT_OUTLINE);
                    Function.Call(Hash.BEGIN_TEXT_COMMAND_DISPLAY_TEXT, sollatix.bct.T());
                    Function.Call(Hash.ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME, label);
                    Function.Call(Hash.END_TEXT_COMMAND_DISPLAY_TEXT, panelX + 0.019f * scale, rowY + 0.002f * scale);

                    // Icons need the texture dictionary; without it the rows show text only.
                    if (iconsLoaded)
                    {
                        string icon = done ? sollatix.bct.bi() : sollatix.bct.bI();
                        float iconX = panelX + panelW - 0.027f * scale;
                        float iconY = rowY + 0.019f * scale;
                        float iconW = 0.025f * scale;
                        float iconH = 0.038f * scale;
                        int iconR = done ? 100 : 200, iconG = done ? 255 : 200, iconB = done ? 255 : 200;
                        Function.Call(Hash.DRAW_SPRITE, sollatix.bct.q(), icon, iconX, iconY, iconW, iconH, 0.0f, iconR, iconG, iconB, 255, 0);
                    }
                    rowY += rowH;
                }
            }
        }

        /// <summary>
        /// Replaces the route blip with one on the next checkpoint; past the last checkpoint no new
        /// blip is made.
        /// </summary>
        private void UpdateRouteBlip()
        {
            if (this.routeBlip != null && this.routeBlip.Exists()) this.routeBlip.Delete();
            if (this.currentCheckpoint < this.checkpoints.Count)
            {
                this.routeBlip = World.CreateBlip(this.checkpoints[this.currentCheckpoint].Position);
                this.routeBlip.ShowRoute = true;
                this.routeBlip.Color = BlipColor.Yellow;
                this.routeBlip.Scale = 0.8f;
                this.routeBlip.Name = sollatix.bct.by();
            }
        }

        /// <summary>
        /// Ends a driving test either way: clears the active and panel flags, restores player
        /// control and deletes the route blip, vehicle and examiner. A pass sets the licence flag
        /// for currentDrivingType, grants the matching item through VHud_Mod.Instance when it
        /// exists and rebuilds the menu. A failure reports the mistakes, moves the player beside
        /// the school and shows the retry menu.
        /// </summary>
        private void EndDrivingTest(bool passed)
        {
            this.drivingTestActive = false;
            this.showTaskPanel = false;
            Game.Player.CanControlCharacter = true;
            if (this.routeBlip != null && this.routeBlip.Exists()) { this.routeBlip.Delete(); this.routeBlip = null; }
            if (this.testVehicle != null && this.testVehicle.Exists()) { this.testVehicle.Delete(); this.testVehicle = null; }
            if (this.examiner != null && this.examiner.Exists()) { this.examiner.Delete(); this.examiner = null; }
            if (passed)
            {
                if (this.currentDrivingType == sollatix.bct.avM()) this.carLicenseObtained = true;
                else if (this.currentDrivingType == sollatix.bct.avm()) this.motorcycleLicenseObtained = true;
                else if (this.currentDrivingType == sollatix.bct.avN()) this.truckLicenseObtained = true;
                GTA.UI.Notification.Show(NotificationIcon.ChatArrow, sollatix.bct.bM(), sollatix.bct.bm(), sollatix.bct.avR());
                // RefreshMenu later reads the granted item to keep the licence flags set.
                if (VHud_Mod.Instance != null)
                {
                    if (this.currentDrivingType == sollatix.bct.avM())
                        VHud_Mod.Instance.GrantCarLicenceItem();
                    else if (this.currentDrivingType == sollatix.bct.avm())
                        VHud_Mod.Instance.GrantMotorcycleLicenceItem();
                    else if (this.currentDrivingType == sollatix.bct.avN())
                        VHud_Mod.Instance.GrantTruckLicenceItem();
                }
                RefreshMenu();
            }
            else
            {
                GTA.UI.Notification.Show(NotificationIcon.ChatArrow, sollatix.bct.bM(), sollatix.bct.bm(), string.Format(sollatix.bct.avr(), this.mistakes, MaxMistakes));
                // Five units from the instructor spot on the Y axis, facing 320 degrees.
                Game.Player.Character.Position = new Vector3(240.38f, -1384.77f, 33.74f);
                Game.Player.Character.Heading = 320.0f;
                Game.Player.Character.IsPositionFrozen = false;
                this.ShowRetryMenu();
            }
        }

        /// <summary>
        /// Recreates all 13 entries as fresh objects with their required counts, so progress never
        /// carries over between tests.
        /// </summary>
        private void ResetTaskProgress()
        {
            this.taskProgress.Clear();
            for (int id = 1; id <= 13; id++)
            {
                this.taskProgress[id] = new TaskProgress { Progress = 0, Required = this.GetRequiredCount(id), Completed = false };
            }
        }

        /// <summary>
        /// Ids 2, 8 and 10 need 2, matching the two route stops each carries; every other id,
        /// including unknown ones, needs 1.
        /// </summary>
        private int GetRequiredCount(int taskId)
        {
            switch (taskId)
            {
                case 1: return 1;
                case 2: return 2;
                case 3: return 1;
                case 4: return 1;
                case 5: return 1;
                case 6: return 1;
                case 7: return 1;
                case 8: return 2;
                case 9: return 1;
                case 10: return 2;
                case 11: return 1;
                case 12: return 1;
                case 13: return 1;
                default: return 1;
            }
        }

        /// <summary>
        /// Adds amount to progress, overwrites Required when the given value is positive, and marks
        /// completion when forced or when progress reaches Required. For example, UpdateTask(2, 0,
        /// 2, false) leaves task 2 at 0 of 2, not completed. Unknown ids are ignored.
        /// </summary>
        private void UpdateTask(int taskId, int amount, int required, bool completed)
        {
            if (this.taskProgress.ContainsKey(taskId))
            {
                // TaskProgress is a class, so the entry is changed in place.
                this.taskProgress[taskId].Progress += amount;
                if (required > 0) this.taskProgress[taskId].Required = required;
                this.taskProgress[taskId].Completed = completed || this.taskProgress[taskId].Progress >= this.taskProgress[taskId].Required;
            }
        }

        /// <summary>
        /// Rebuilds the three school menu entries. Held inventory items with a count above 0 first
        /// set both flags for their type. Each entry then offers the theory test, the driving test,
        /// or a disabled entry once the licence is obtained. The label text drives dispatch in
        /// OnMenuItemSelect.
        /// </summary>
        private void RefreshMenu()
        {
            this.schoolMenu.MenuItems.Clear();
            if (VHud_Mod.Instance != null)
            {
                var _items = VHud_Mod.Instance.playerInventory.GetItems();
                if (_items.TryGetValue(sollatix.bct.vs(), out int _carCount) && _carCount > 0)
                {
                    this.carTheoryPassed = true;
                    this.carLicenseObtained = true;
                }
                if (_items.TryGetValue(sollatix.bct.vt(), out int _motoCount) && _motoCount > 0)
                {
                    this.motorcycleTheoryPassed = true;
                    this.motorcycleLicenseObtained = true;
                }
                if (_items.TryGetValue(sollatix.bct.vu(), out int _truckCount) && _truckCount > 0)
                {
                    this.truckTheoryPassed = true;
                    this.truckLicenseObtained = true;
                }
            }

            UIMenuItem carItem;
            if (!this.carTheoryPassed) carItem = new UIMenuItem(sollatix.bct.avS());
            else if (!this.carLicenseObtained) carItem = new UIMenuItem(sollatix.bct.avs());
            else { carItem = new UIMenuItem(sollatix.bct.avT()); carItem.Enabled = false; }
            this.schoolMenu.AddItem(carItem);

            UIMenuItem motorcycleItem;
            if (!this.motorcycleTheoryPassed) motorcycleItem = new UIMenuItem(sollatix.bct.avt());
            else if (!this.motorcycleLicenseObtained) motorcycleItem = new UIMenuItem(sollatix.bct.avU());
            else { motorcycleItem = new UIMenuItem(sollatix.bct.avu()); motorcycleItem.Enabled = false; }
            this.schoolMenu.AddItem(motorcycleItem);

            UIMenuItem truckItem;
            if (!this.truckTheoryPassed) truckItem = new UIMenuItem(sollatix.bct.avV());
            else if (!this.truckLicenseObtained) truckItem = new UIMenuItem(sollatix.bct.avv());
            else { truckItem = new UIMenuItem(sollatix.bct.avW()); truckItem.Enabled = false; }
            this.schoolMenu.AddItem(truckItem);
        }

        /// <summary>
        /// Sets the style for the next text command, so it must be called again before each
        /// DrawText.
        /// </summary>
        private void SetupText(float scaleX, float scaleY, int r, int g, int b, int a, int font)
        {
            Function.Call(Hash.SET_TEXT_FONT, font);
            Function.Call(Hash.SET_TEXT_SCALE, scaleX, scaleY);
            Function.Call(Hash.SET_TEXT_COLOUR, r, g, b, a);
            Function.Call(Hash.SET_TEXT_OUTLINE);
            Function.Call(Hash.SET_TEXT_DROP_SHADOW);
        }
        /// <summary>
        /// Adds the string as a player-name component, so it is shown as given.
        /// </summary>
        private void DrawText(string text, float x, float y)
        {
            Function.Call(Hash.BEGIN_TEXT_COMMAND_DISPLAY_TEXT, sollatix.bct.T());
            Function.Call(Hash.ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME, text);
            Function.Call(Hash.END_TEXT_COMMAND_DISPLAY_TEXT, x, y);
        }
        /// <summary>
        /// DRAW_RECT positions by centre in normalised coordinates, which is why callers add half
        /// widths and heights.
        /// </summary>
        private void DrawRect(float x, float y, float width, float height, int r, int g, int b, int a)
        {
            Function.Call(Hash.DRAW_RECT, x, y, width, height, r, g, b, a, false);
        }
        #region Traffic Control Events
        /// <summary>
        /// Handles a violation raised by TrafficControl. It counts only during a driving test while
        /// mistakes are below MaxMistakes, and ends the test as a failure when the count reaches
        /// MaxMistakes.
        /// </summary>
        private void OnTrafficViolation()
        {
            if (this.drivingTestActive && this.mistakes < MaxMistakes)
            {
                this.mistakes++;
                GTA.UI.Notification.Show(NotificationIcon.ChatArrow, sollatix.bct.bM(), sollatix.bct.avw(), string.Format(sollatix.bct.avX(), this.mistakes, MaxMistakes));
                if (this.mistakes >= MaxMistakes) this.EndDrivingTest(false);
            }
        }
        #endregion

        public class Question
        {
            public string QuestionText { get; set; }
            public string A { get; set; }
            public string B { get; set; }
            public string C { get; set; }
            public string D { get; set; }
            public string Correct { get; set; }
        }
        /// <summary>
        /// Mutable reference type, so updates through a dictionary entry change the stored object
        /// directly.
        /// </summary>
        private class TaskProgress
        {
            public int Progress { get; set; }
            public int Required { get; set; }
            public bool Completed { get; set; }
        }
        /// <summary>
        /// One route stop. TaskId picks the taskProgress entry advanced on arrival, and 0 or less
        /// advances none. Action receives the player ped, the test vehicle and a setter for the
        /// speed zone.
        /// </summary>
        public class Checkpoint
        {
            public Vector3 Position { get; set; }
            public int TaskId { get; set; } = 0;
            public Action<Ped, Vehicle, Action<string>> Action { get; set; }
        }
        #region Event Handlers
        /// <summary>
        /// Dispatches by text: labels containing sollatix.bct.nl() start a theory test, and labels
        /// containing nm() start a driving test. The type is chosen by whether the label contains
        /// the car or motorcycle section name used for question loading, otherwise truck. A theory
        /// test needs 1000 money, taken before it starts; a driving test starts with no charge.
        /// </summary>
        private void OnMenuItemSelect(UIMenu sender, UIMenuItem item, int index)
        {
            var text = item.Text;
            if (text.Contains(sollatix.bct.nl()))
            {
                var theoryType = text.Contains(sollatix.bct.avb()) ? sollatix.bct.avM() : text.Contains(sollatix.bct.avC()) ? sollatix.bct.avm() : sollatix.bct.avN();
                if (Game.Player.Money < 1000) { GTA.UI.Notification.Show(sollatix.bct.avx()); return; }
                Game.Player.Money -= 1000;
                this.StartTheoryTest(theoryType);
                this.schoolMenu.Visible = false;
                return;
            }
            if (text.Contains(sollatix.bct.nm()))
            {
                var drivingType = text.Contains(sollatix.bct.avb()) ? sollatix.bct.avM() : text.Contains(sollatix.bct.avC()) ? sollatix.bct.avm() : sollatix.bct.avN();
                this.StartDrivingTest(drivingType);
                this.schoolMenu.Visible = false;
            }
        }
        
        /// <summary>
        /// Stop check: announces it, plays a sound and freezes the vehicle; OnTick releases it 4000
        /// ms later with the message stored here.
        /// </summary>
        private void OnStopCheckpoint(Ped ped, Vehicle vehicle, Action<string> setZone)
        {
            GTA.UI.Notification.Show(NotificationIcon.ChatArrow, sollatix.bct.bM(), sollatix.bct.bm(), sollatix.bct.avY());
            Function.Call(Hash.PLAY_SOUND_FRONTEND, -1, sollatix.bct.avy(), sollatix.bct.aOT(), false, 0, true);
            if (vehicle != null && vehicle.Exists())
            {
                vehicle.IsPositionFrozen = true;
            }
            this.unfreezeTime = (uint)(Game.GameTime + 4000);
            this.unfreezeMessage = sollatix.bct.avZ();
        }

        /// <summary>
        /// Switches to the zone that speedLimits sets at 80, announces it and freezes the vehicle
        /// for 6000 ms; OnTick releases it with the message stored here.
        /// </summary>
        private void OnSpeedZoneCheckpoint(Ped ped, Vehicle vehicle, Action<string> setZone)
        {
            setZone(sollatix.bct.auG());
            GTA.UI.Notification.Show(NotificationIcon.ChatArrow, sollatix.bct.bM(), sollatix.bct.bm(), sollatix.bct.avz());
            Function.Call(Hash.PLAY_SOUND_FRONTEND, -1, sollatix.bct.avy(), sollatix.bct.aOT(), false, 0, true);
            if (vehicle != null && vehicle.Exists()) vehicle.IsPositionFrozen = true;
            this.unfreezeTime = (uint)(Game.GameTime + 6000);
            this.unfreezeMessage = sollatix.bct.aWA();
        }
        
        /// <summary>
        /// Pause stop: freezes the vehicle for 6000 ms, with the same release path through OnTick
        /// as the other stops.
        /// </summary>
        private void OnPauseCheckpoint(Ped ped, Vehicle vehicle, Action<string> setZone)
        {
            GTA.UI.Notification.Show(NotificationIcon.ChatArrow, sollatix.bct.bM(), sollatix.bct.bm(), sollatix.bct.aWa());
            Function.Call(Hash.PLAY_SOUND_FRONTEND, -1, sollatix.bct.avy(), sollatix.bct.aOT(), false, 0, true);
            if (vehicle != null && vehicle.Exists()) vehicle.IsPositionFrozen = true;
            this.unfreezeTime = (uint)(Game.GameTime + 6000);
            this.unfreezeMessage = sollatix.bct.A();
        }

        /// <summary>
        /// Handed to every checkpoint action; a zone with no entry in speedLimits is checked
        /// against 50.
        /// </summary>
        private void SetSpeedZone(string zone)
        {
            this.currentSpeedZone = zone;
        }
        #endregion
    }
}
