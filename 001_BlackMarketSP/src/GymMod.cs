/*
 * Runs a gym and skill system inside the game as a script: five skills in _skills rise through gym
 * exercises, timed free-training animations, passive activity and bought skill points, and can
 * fall through optional decay. OnTick runs every frame. It syncs stats, applies decay and passive
 * gains, checks whether the player is near an exercise prop or spot, and draws whichever of the
 * three menus is open. Exercises and tasks run as blocking loops that hand frames back with
 * Script.Yield or Script.Wait, so OnTick does not return until they end. Each skill value is
 * clamped to 0–100 and kept in three places that must agree: the Skill object, the
 * CustomStatSystem cache, and a game integer stat written with STAT_SET_INT. Skill points, skill
 * values and the enabled flag are kept in one line-based settings file, which SaveData and
 * SaveConfig rewrite section by section.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using GTA;
using GTA.Native;
using GTA.Math;
using GTA.UI;
using System.Drawing;
using System.IO;
using Control = GTA.Control;

public class GymMod : Script
{
    /// <summary>
    /// Plain four-float value for exercise spots that carry their own facing; ExecuteCustomExercise
    /// copies W straight into the player's heading.
    /// </summary>
    public struct Vector4
    {
        public float X;
        public float Y;
        public float Z;
        public float W; 

        public Vector4(float x, float y, float z, float w)
        {
            X = x;
            Y = y;
            Z = z;
            W = w;
        }
    }

    /// <summary>
    /// Holds either a 3D or a 4D position; each constructor sets exactly one and leaves the other
    /// null, and GetPosition needs at least one of them set.
    /// </summary>
    public struct ExerciseCoord
    {
        public Vector3? Position3D { get; set; }
        public Vector4? Position4D { get; set; }

        public ExerciseCoord(Vector3 position)
        {
            Position3D = position;
            Position4D = null;
        }

        public ExerciseCoord(Vector4 position)
        {
            Position3D = null;
            Position4D = position;
        }

        public Vector3 GetPosition()
        {
            // Prefers the 3D form; otherwise it drops W from the 4D form, so both kinds can be
            // measured with DistanceTo the same way.
            return Position3D ?? new Vector3(Position4D.Value.X, Position4D.Value.Y, Position4D.Value.Z);
        }

        public float GetHeading()
        {
            // Gives 0 for 3D-only coordinates; ExecuteCustomExercise does not use this value in
            // that case and takes CustomExercise.Heading instead.
            return Position4D?.W ?? 0f;
        }
    }

    /// <summary>
    /// Set in the constructor so that the static SetGymEnabled can reach the running script
    /// instance and reset its live state.
    /// </summary>
    private static GymMod _instance;
    /// <summary>
    /// Keyed by each skill's Name; the same dictionary object is handed to CustomStatSystem, so
    /// both see the same Skill instances.
    /// </summary>
    private Dictionary<string, Skill> _skills;
    /// <summary>
    /// Currency earned by UpdateSkillPoints from tasks and spent in DrawTrainingConfirmMenu at
    /// CostPerPoint per skill unit; LoadData restores it and SaveData persists it.
    /// </summary>
    private int _skillPoints;
    /// <summary>
    /// Multiplies gym and free-training bonuses; OnTick sets it back to 1 on any frame where game
    /// time is past _lastExerciseTime.
    /// </summary>
    private int _skillMultiplier;
    private long _lastExerciseTime;
    /// <summary>
    /// True while the event-task list from DrawTaskMenu is shown; while it is set, the
    /// free-training and menu toggles in OnTick are ignored.
    /// </summary>
    private bool _gymMenu = false;
    /// <summary>
    /// Index into Config.Events; it is not reset when the menu closes, so the menu reopens on the
    /// last highlighted task.
    /// </summary>
    private int _selectedTaskIndex = 0;
    /// <summary>
    /// Game-time milliseconds of the last decay pass; it starts at 0, so the first pass can happen
    /// as soon as DecayInterval has elapsed since game start.
    /// </summary>
    private long _lastDecayTime;
    /// <summary>
    /// Game-time milliseconds of the last passive-gain sample, spaced 25 seconds apart in OnTick.
    /// </summary>
    private long _lastPassiveGainTime;
    private Random _random;
    private bool _freeTraining = false;
    /// <summary>
    /// Slot 0–3 in the 2x2 free-training grid: index % 2 is the horizontal position and index / 2
    /// the vertical one, matching the draw order of _trainingKeys.
    /// </summary>
    private int _selectedTrainingIndex = 0;
    private string _textureDict;
    /// <summary>
    /// Four names that serve both as keys into Config.FreeExercises and as texture names inside
    /// _textureDict; array position is the grid slot.
    /// </summary>
    private string[] _trainingKeys;
    /// <summary>
    /// Drives the mouse-driven skill menus; Main means neither SkillSelect nor TrainingConfirm is
    /// drawn.
    /// </summary>
    private MenuState _menuState = MenuState.Main;
    /// <summary>
    /// Key into _skills chosen by a click in SkillSelect; DrawTrainingConfirmMenu indexes _skills
    /// with it, so it must be set before the state becomes TrainingConfirm.
    /// </summary>
    private string _selectedSkill;
    /// <summary>
    /// Number of skill units to buy, kept between 0 and the maxTrainable value worked out each
    /// frame in DrawTrainingConfirmMenu.
    /// </summary>
    private int _trainingSliderValue = 0;
    /// <summary>
    /// Becomes true when a click lands on the slider bar and stays true until the mouse button is
    /// released, so dragging keeps working even after the cursor leaves the bar.
    /// </summary>
    private bool _sliderDragging = false;
    /// <summary>
    /// Set by CheckTextureDictLoaded once the dictionary reports as loaded, and cleared in
    /// OnAborted.
    /// </summary>
    private bool _textureDictLoaded;
    private CustomStatSystem _statSystem;
    /// <summary>
    /// Boost-key state from the previous mini-game frame; comparing it with the current state makes
    /// a held key count as one press. ResetState clears it.
    /// </summary>
    private bool _buttonPressedLastFrame = false;


    /// <summary>
    /// Raised at the end of ExecuteCustomExercise only when at least one rep succeeded.
    /// </summary>
    public static event Action OnExerciseCompleted;
    /// <summary>
    /// Raised by UpdateSkill with the skill name and the clamped new value on every call that
    /// passes its enabled and key checks, even when the value did not change (for example, decay at
    /// 0).
    /// </summary>
    public static event Action<string, float> OnSkillUpdated;

    /// <summary>
    /// Main means no mouse menu is open; SkillSelect lists the skills with buy buttons;
    /// TrainingConfirm buys units for _selectedSkill.
    /// </summary>
    private enum MenuState
    {
        Main,
        SkillSelect,
        TrainingConfirm
    }

    /// <summary>
    /// DrawText maps Center to SET_TEXT_CENTRE and Right to SET_TEXT_RIGHT_JUSTIFY; Left sets
    /// neither flag.
    /// </summary>
    private enum TextJustification
    {
        Left,
        Center,
        Right
    }

    public GymMod()
    {
        // Each skill is keyed by its own Name, so UpdateSkill(skill.Name, …) and lookups by key
        // agree. Property is the stat name that gets hashed for STAT_SET_INT and is the key in
        // CustomStatSystem. A CostPerPoint of 500 means one skill unit costs 500 skill points.
        _skills = new Dictionary<string, Skill>
        {
            [sollatix.bct.nN()] = new Skill
            {
                Name = sollatix.bct.nN(),
                Property = sollatix.bct.nn(),
                Description = sollatix.bct.nO(),
                DisplayName = sollatix.bct.nN(),
                Level = 0,
                CostPerPoint = 500
            },
            [sollatix.bct.no()] = new Skill
            {
                Name = sollatix.bct.no(),
                Property = sollatix.bct.nP(),
                Description = sollatix.bct.np(),
                DisplayName = sollatix.bct.no(),
                Level = 0,
                CostPerPoint = 500
            },
            [sollatix.bct.nQ()] = new Skill
            {
                Name = sollatix.bct.nQ(),
                Property = sollatix.bct.nq(),
                Description = sollatix.bct.nR(),
                DisplayName = sollatix.bct.nQ(),
                Level = 0,
                CostPerPoint = 500
            },
            [sollatix.bct.nr()] = new Skill
            {
                Name = sollatix.bct.nr(),
                Property = sollatix.bct.nS(),
                Description = sollatix.bct.ns(),
                DisplayName = sollatix.bct.nr(),
                Level = 0,
                CostPerPoint = 500
            },
            [sollatix.bct.nT()] = new Skill
            {
                Name = sollatix.bct.nT(),
                Property = sollatix.bct.nt(),
                Description = sollatix.bct.nU(),
                DisplayName = sollatix.bct.nT(),
                Level = 0,
                CostPerPoint = 500
            }
        };

        _skillMultiplier = 1;
        _random = new Random();
        _textureDict = sollatix.bct.nu();
        _trainingKeys = new[] { sollatix.bct.nV(), sollatix.bct.nv(), sollatix.bct.nW(), sollatix.bct.nw() };

        // Assigned before anything else so that the static helpers can find this instance.
        _instance = this;
        // Fills the key bindings and Enabled before the first tick reads them; with no settings
        // file, the defaults apply.
        Config.Load();
        // Overwrites _skillPoints and skill values from the save section. It must run before
        // CustomStatSystem is built, because that constructor copies the values once.
        LoadData();
        // OnTick drives everything per frame; OnAborted saves progress and releases the texture
        // dictionary when the script stops.
        Tick += OnTick;
        Aborted += OnAborted;
        _buttonPressedLastFrame = false;

        // Fixed map blip, drawn at 0.7 scale and marked short-range on the minimap.
        Blip gymBlip = World.CreateBlip(new Vector3(-1200.984f, -1568.24f, 4.611287f));
        gymBlip.Sprite = (BlipSprite)311;
        gymBlip.Name = sollatix.bct.nX();
        gymBlip.Scale = 0.7f;
        gymBlip.IsShortRange = true;
        // Built after LoadData so that its cache starts from the loaded values and not from the
        // zeros in the skill initialisers.
        _statSystem = new CustomStatSystem(_skills);

        // The request is asynchronous. OnTick asks again each free-training frame until
        // HAS_STREAMED_TEXTURE_DICT_LOADED reports true.
        Function.Call(Hash.REQUEST_STREAMED_TEXTURE_DICT, _textureDict, false);
        // Without this step, each TaskConfig.Action stays null.
        if (Config.EnableEvents)
        {
            InitializeEvents();
        }
        // Pushes loaded values to the game stats straight away, rounded to the nearest integer
        // with ties to even: 42.6 becomes 43 and 42.5 becomes 42.
        foreach (var skill in _skills.Values)
        {
            int intValue = (int)Math.Round(skill.Value);
            Function.Call(Hash.STAT_SET_INT, Game.GenerateHash(skill.Property), intValue, true);
            _statSystem.SetStat(skill.Property, skill.Value);
        }
        SetAllPlayerRanks();
        // Only checks once here; if the dictionary is not ready yet, it asks for it again and
        // leaves _textureDictLoaded false.
        CheckTextureDictLoaded();
    }

    public static bool IsGymEnabled()
    {
        return Config.Enabled;
    }

    /// <summary>
    /// Writes the flag to the settings file at once. When disabling, it also closes every menu and
    /// frees the player, so nothing stays frozen or drawn after OnTick starts returning early.
    /// </summary>
    public static void SetGymEnabled(bool enabled)
    {
        Config.Enabled = enabled; 
        SaveConfig();

        if (!enabled && _instance != null)
        {
            _instance.ResetState();
        }
    }

    /// <summary>
    /// Rewrites only the enabled key inside the settings section and keeps every other line of the
    /// shared file, including the save section that SaveData manages.
    /// </summary>
    private static void SaveConfig()
    {
        try
        {
            string configPath = sollatix.bct.nx();
            List<string> lines = File.Exists(configPath) ? File.ReadAllLines(configPath).ToList() : new List<string>();

            // Finds the section header by a case-insensitive exact match on the trimmed line.
            int settingsIndex = lines.FindIndex(l => l.Trim().Equals(sollatix.bct.nY(), StringComparison.OrdinalIgnoreCase));

            // With no settings header at all, the header and key are put at the very top of the
            // file, ahead of any other section.
            if (settingsIndex == -1)
            {
                lines.Insert(0, sollatix.bct.nY());
                lines.Insert(1, $"{sollatix.bct.ny()}{Config.Enabled.ToString().ToLower()}");
            }
            else
            {
                // The section runs up to the next line that starts with the section prefix, or to
                // the end of the file.
                int nextSectionIndex = lines.FindIndex(settingsIndex + 1, l => l.Trim().StartsWith(sollatix.bct.Ce()));
                if (nextSectionIndex == -1) nextSectionIndex = lines.Count;
                
                bool pairFound = false;
                // Only the first matching key line in the section is replaced; the match is a
                // case-insensitive prefix test on the trimmed line.
                for (int i = settingsIndex + 1; i < nextSectionIndex; i++)
                {
                    if (lines[i].Trim().StartsWith(sollatix.bct.ny(), StringComparison.OrdinalIgnoreCase))
                    {
                        lines[i] = $"{sollatix.bct.ny()}{Config.Enabled.ToString().ToLower()}";
                        pairFound = true;
                        break;
                    }
                }
                // When the section exists without the key, the key is inserted right after the
                // header.
                if (!pairFound)
                {
                    lines.Insert(settingsIndex + 1, $"{sollatix.bct.ny()}{Config.Enabled.ToString().ToLower()}");
                }
            }

            // Any IO error is swallowed by the empty catch, so the change stays in memory but is
            // not written to the file.
            File.WriteAllLines(configPath, lines);
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Clears every menu flag first, so the next OnTick draws nothing. Then it stops the player's
    /// tasks, unfreezes the player and removes attached and nearby gym props.
    /// </summary>
    private void ResetState()
    {
        try
        {
            _gymMenu = false;
            _freeTraining = false;
            _menuState = MenuState.Main;
            _selectedSkill = null;
            _trainingSliderValue = 0;
            _sliderDragging = false;
            _buttonPressedLastFrame = false;

            Ped player = Game.Player.Character;
            if (player != null && player.Exists())
            {
                // Stops any running scenario at once, so the player does not stay in an exercise
                // pose after the state is reset.
                Function.Call(Hash.CLEAR_PED_TASKS_IMMEDIATELY, player);
                player.IsPositionFrozen = false;
                DetachPlayerProps(player);
                CleanupGymProps(player.Position);
            }
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Binds by position: Config.Events must hold at least four entries, in the order run, swim,
    /// drive, attack, to match the names and Points shown in DrawTaskMenu.
    /// </summary>
    private void InitializeEvents()
    {
        Config.Events[0].Action = StartRunTask;        
        Config.Events[1].Action = StartSwimTask;        
        Config.Events[2].Action = StartDriveTask;
        Config.Events[3].Action = StartAttackTask;
    }

    private bool IsPlayerExercising(Ped player)
    {
        // Rebuilds the set of scenario names from both exercise tables on every call, which means
        // every frame from OnTick. Union already removes duplicates before Distinct runs.
        string[] possibleExercises = Config.Exercises.Values.Select(e => e.Scenario).Union(Config.CustomExercises.Values.Select(e => e.Scenario)).Distinct().ToArray();
        foreach (var exercise in possibleExercises)
        {
            // Returns at the first scenario the game reports the ped is using, so one match is
            // enough to hide the help text.
            if (Function.Call<bool>(Hash.IS_PED_USING_SCENARIO, player, exercise))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Per-frame driver. Its order is: disabled reset, stat sync, decay and passive gains, menu
    /// toggles, proximity prompts, then whichever menu is open. A toggle acts only while no other
    /// menu is open, and not in free training, because the default toggles are the arrows those
    /// menus move with.
    /// </summary>
    private void OnTick(object sender, EventArgs e)
    {
        // When disabled, the method returns before any stat sync, decay or prompt runs. ResetState
        // runs only once, because it clears the very flags this test checks.
        if (!Config.Enabled)
        {
            if (_gymMenu || _freeTraining || _menuState != MenuState.Main)
            {
                ResetState();
            }
            return;
        }

        Ped player = Game.Player.Character;
        Vector3 playerPos = player.Position;

        // CustomStatSystem throttles itself and writes game stats at most once per second, however
        // often this runs.
        _statSystem.UpdateStats();

        if (Game.GameTime > _lastExerciseTime)
        {
            _skillMultiplier = 1;
        }

        // DecayInterval is in seconds: with 300, every skill loses 0.1 every 300000 ms, clamped at
        // 0. Each UpdateSkill call also saves the file, so one decay pass writes it five times.
        if (Config.EnableDecay && Game.GameTime - _lastDecayTime > Config.DecayInterval * 1000)
        {
            foreach (var skill in _skills.Values)
            {
                UpdateSkill(skill.Name, -0.1f);
            }
            _lastDecayTime = Game.GameTime;
        }

        // Passive gains come from a single snapshot every 25 seconds, taken from the player's
        // state at that instant. Several gains can apply in the same sample, for example shooting
        // while in melee.
        if (Game.GameTime - _lastPassiveGainTime > 25000)
        {
            if (player.IsRunning)
            {
                UpdateSkill(sollatix.bct.nN(), 0.2f);
            }
            if (player.IsInMeleeCombat)
            {
                UpdateSkill(sollatix.bct.no(), 0.5f);
            }
            if (player.IsSwimmingUnderWater) 
            {
                UpdateSkill(sollatix.bct.nT(), 0.5f);
            }
            if (player.IsShooting)
            {
                UpdateSkill(sollatix.bct.nQ(), 0.5f);
            }
            // Vehicle speed is in metres per second, so multiplying by 3.6 gives km/h; the 80 km/h
            // threshold is about 22.2 m/s.
            if (player.IsInVehicle() && (player.CurrentVehicle.Speed * 3.6f) >= 80)
            {
                UpdateSkill(sollatix.bct.nr(), 0.2f);
            }
            _lastPassiveGainTime = Game.GameTime;
        }

        // From Main this opens SkillSelect; from either mouse menu, including TrainingConfirm, it
        // goes straight back to Main.
        if (!_freeTraining && !_gymMenu && Game.IsControlJustPressed(Config.OpenMenuKey))
        {
            if (_menuState == MenuState.Main)
            {
                _menuState = MenuState.SkillSelect;
            }
            else
            {
                _menuState = MenuState.Main;
            }
        }
        // Cancel also jumps from TrainingConfirm straight to Main instead of stepping back to
        // SkillSelect, as the in-menu Cancel button does.
        if (Game.IsControlJustPressed(Control.FrontendCancel) && _menuState != MenuState.Main)
        {
            _menuState = MenuState.Main;
        }

        // The guard allows this only while free training is off, so the toggle always turns it on;
        // the grid opens on slot 0.
        if (!_freeTraining && !_gymMenu && _menuState == MenuState.Main && Game.IsControlJustPressed(Config.FreeTrainingKey))
        {
            _freeTraining = !_freeTraining;
            _selectedTrainingIndex = 0;
        }

        if (!_freeTraining && _menuState == MenuState.Main && Game.IsControlJustPressed(Config.PassiveMenuKey))
        {
            _gymMenu = !_gymMenu;
        }

        // Prompts appear only with no menu open and while the player is not already in a gym
        // scenario.
        bool showHelpText = _freeTraining == false && _gymMenu == false && _menuState == MenuState.Main && !IsPlayerExercising(player);

        // Proximity runs in three passes. Custom spots whose key has the nZ prefix come first and
        // win; prop-based exercises are checked only if none of those is near; other custom spots
        // are checked afterwards regardless.
        bool isNearCustomExercise = false;
        foreach (var exercisePair in Config.CustomExercises)
        {
            // Prefix test on the dictionary key; ExecuteCustomExercise uses the same prefix to
            // lift the player 0.1 when a spot has no stored heading.
            if (exercisePair.Key.StartsWith(sollatix.bct.nZ()))
            {
                foreach (var coord in exercisePair.Value.Positions)
                {
                    Vector3 exercisePos = coord.GetPosition();
                    // The radius is 1.2 m in 3D, so height differences count;
                    // ExecuteCustomExercise uses the same radius to find the spot again.
                    if (playerPos.DistanceTo(exercisePos) <= 1.2f)
                    {
                        isNearCustomExercise = true;
                        World.DrawMarker(MarkerType.ChevronUpx1, exercisePos + new Vector3(0, 0, 0.5f), Vector3.Zero, Vector3.Zero, new Vector3(0.18f, 0.18f, 0.18f), Color.FromArgb(100, 207, 36, 36));
                        if (showHelpText)
                        {
                            GTA.UI.Screen.ShowHelpText(sollatix.bct.nz());
                        }
                        // The interaction press starts a blocking exercise loop, and OnTick does
                        // not go on until that session ends.
                        if (Game.IsControlJustPressed(Control.VehicleExit))
                        {
                            ExecuteCustomExercise(exercisePair.Key, exercisePair.Value, sollatix.bct.OA());
                        }
                        // The first spot in range ends the inner loop, and the outer loop then
                        // stops too, so at most one prefixed spot is handled per frame.
                        break;
                    }
                }
            }
            if (isNearCustomExercise) break;
        }

        if (!isNearCustomExercise)
        {
            foreach (var exercisePair in Config.Exercises)
            {
                // Model names are hashed and compared with each prop's model. GetClosestProp scans
                // every prop in the world once per configured model on every frame.
                Prop exerciseProp = GetClosestProp(playerPos, Game.GenerateHash(exercisePair.Key));
                if (exerciseProp != null && playerPos.DistanceTo(exerciseProp.Position) <= 1.2f)
                {
                    bool isOverlaying = false;
                    // A prop within 2 m of any prefixed custom spot is skipped, so the same
                    // machine does not get both a prop prompt and a coordinate prompt.
                    foreach (var customPair in Config.CustomExercises)
                    {
                        if (customPair.Key.StartsWith(sollatix.bct.nZ()))
                        {
                            foreach (var coord in customPair.Value.Positions)
                            {
                                if (exerciseProp.Position.DistanceTo(coord.GetPosition()) < 2.0f)
                                {
                                    isOverlaying = true;
                                    break;
                                }
                            }
                        }
                        if (isOverlaying) break;
                    }

                    if (!isOverlaying)
                    {
                        World.DrawMarker(MarkerType.ChevronUpx1, exerciseProp.Position + new Vector3(0, 0, 0.3f), Vector3.Zero, Vector3.Zero, new Vector3(0.18f, 0.18f, 0.18f), Color.FromArgb(100, 207, 36, 36));
                        if (showHelpText)
                        {
                            GTA.UI.Screen.ShowHelpText(sollatix.bct.nz());
                        }
                        if (Game.IsControlJustPressed(Control.VehicleExit))
                        {
                            // The dictionary key doubles as the model name, which
                            // ExecuteCustomExercise hashes again to find the prop and place the
                            // player on it.
                            ExecuteCustomExercise(exercisePair.Key, exercisePair.Value, sollatix.bct.Oa());
                        }
                    }
                }
            }
        }

        // This pass has no break, so every custom spot in range draws its own marker, and a press
        // starts the first one reached in dictionary order.
        foreach (var exercisePair in Config.CustomExercises)
        {
            if (!exercisePair.Key.StartsWith(sollatix.bct.nZ()))
            {
                foreach (var coord in exercisePair.Value.Positions)
                {
                    Vector3 exercisePos = coord.GetPosition();
                    if (playerPos.DistanceTo(exercisePos) <= 1.2f)
                    {
                        World.DrawMarker(MarkerType.ChevronUpx1, exercisePos + new Vector3(0, 0, 0.1f), Vector3.Zero, Vector3.Zero, new Vector3(0.18f, 0.18f, 0.18f), Color.FromArgb(100, 207, 36, 36));
                        if (showHelpText)
                        {
                            GTA.UI.Screen.ShowHelpText(sollatix.bct.nz());
                        }
                        if (Game.IsControlJustPressed(Control.VehicleExit))
                        {
                            ExecuteCustomExercise(exercisePair.Key, exercisePair.Value, sollatix.bct.OA());
                        }
                    }
                }
            }
        }

        // While free training is open, the grid is redrawn and all input except the frontend
        // arrows, accept and cancel is blocked, so moving through the grid does not move the
        // player.
        if (_freeTraining)
        {
            if (!Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, _textureDict))
            {
                Function.Call(Hash.REQUEST_STREAMED_TEXTURE_DICT, _textureDict, false);
            }

            Function.Call(Hash.HIDE_HUD_AND_RADAR_THIS_FRAME);
            Game.DisableAllControlsThisFrame();
            Game.EnableControlThisFrame(Control.FrontendLeft);
            Game.EnableControlThisFrame(Control.FrontendRight);
            Game.EnableControlThisFrame(Control.FrontendUp);
            Game.EnableControlThisFrame(Control.FrontendDown);
            Game.EnableControlThisFrame(Control.FrontendAccept);
            Game.EnableControlThisFrame(Control.FrontendCancel);

            // Worked example: slot 3 gives row 1 and col 1; pressing Right gives row (1+1)%2 = 0,
            // so the slot becomes 1*2+0 = 2.
            int row = _selectedTrainingIndex % 2;
            int col = _selectedTrainingIndex / 2;

            if (Game.IsControlJustPressed(Control.FrontendRight))
            {
                row = (row + 1) % 2;
            }
            if (Game.IsControlJustPressed(Control.FrontendLeft))
            {
                // Adding 2 before the modulo keeps the result non-negative: row 0 with Left gives
                // (0-1+2)%2 = 1, which wraps to the other column.
                row = (row - 1 + 2) % 2;
            }
            if (Game.IsControlJustPressed(Control.FrontendDown))
            {
                col = (col + 1) % 2;
            }
            if (Game.IsControlJustPressed(Control.FrontendUp))
            {
                col = (col - 1 + 2) % 2;
            }
            _selectedTrainingIndex = col * 2 + row;
            if (Game.IsControlJustPressed(Control.FrontendCancel))
            {
                _freeTraining = false;
            }
            // Closes the grid before the blocking animation starts, so the grid is not drawn again
            // after the session returns.
            if (Game.IsControlJustPressed(Control.FrontendAccept))
            {
                _freeTraining = false;
                string exerciseKey = _trainingKeys[_selectedTrainingIndex];
                FreeExercise exercise = Config.FreeExercises[exerciseKey];
                Ped trainee = Game.Player.Character;

                Function.Call(Hash.REQUEST_ANIM_DICT, exercise.AnimDict);
                while (!Function.Call<bool>(Hash.HAS_ANIM_DICT_LOADED, exercise.AnimDict)) Script.Yield();
                // A blend speed of 8.0 with a duration of -1 and the Loop flag keeps the clip
                // going until CLEAR_PED_TASKS runs after the timed loop.
                trainee.Task.PlayAnimation(exercise.AnimDict, exercise.AnimName, 8.0f, -1, AnimationFlags.Loop);

                long startTime = Game.GameTime;
                bool exerciseActive = true;
                // Duration is in milliseconds: with 15000, the bar reads 7500/15000 = 0.5, shown
                // as 50%, halfway through.
                while (exerciseActive && Game.GameTime - startTime < exercise.Duration)
                {
                    Script.Yield();
                    float timeProgress = (float)(Game.GameTime - startTime) / exercise.Duration;
                    DrawExerciseProgress(exercise.Name, timeProgress);

                    // The cancel key ends the session early with no bonus. EndExercise clears
                    // tasks, unfreezes the player and removes gym props around the player.
                    if (Game.IsControlJustPressed(Config.MiniGame.CancelKey))
                    {
                        exerciseActive = false;
                        EndExercise(trainee, null);
                    }
                }

                if (exerciseActive)
                {
                    // Free training gives a flat bonus scaled by the multiplier, for example 0.01
                    // * 1 = 0.01 units. UpdateSkill writes the game stat only when the rounded
                    // value changes.
                    float bonus = exercise.BonusValue * _skillMultiplier;
                    UpdateSkill(exercise.SkillProperty, bonus);
                    Notification.Show($"{sollatix.bct.OB()}{bonus}{sollatix.bct.Ob()}{exercise.SkillProperty}{sollatix.bct.OC()}");
                }
                Function.Call(Hash.CLEAR_PED_TASKS, trainee);
            }
            // The four grid cells sit at 0.5/0.555 horizontally and 0.5/0.588 vertically in
            // normalised screen space. DRAW_RECT and DRAW_SPRITE both place by the centre point.
            float buttonX = 0.5f;
            float buttonY = 0.5f;
            float buttonSpacing = 0.055f;
            float buttonWidth = 0.04f;
            float buttonHeight = 0.06f;

            Function.Call(Hash.DRAW_RECT, buttonX, buttonY, buttonWidth + 0.01f, buttonHeight + 0.02f, 0, 0, 0, 255);
            Function.Call(Hash.DRAW_RECT, buttonX + buttonSpacing, buttonY, buttonWidth + 0.01f, buttonHeight + 0.02f, 0, 0, 0, 255);
            Function.Call(Hash.DRAW_RECT, buttonX, buttonY + buttonSpacing + 0.033f, buttonWidth + 0.01f, buttonHeight + 0.02f, 0, 0, 0, 255);
            Function.Call(Hash.DRAW_RECT, buttonX + buttonSpacing, buttonY + buttonSpacing + 0.033f, buttonWidth + 0.01f, buttonHeight + 0.02f, 0, 0, 0, 255);

            DrawSprite(_textureDict, _trainingKeys[0], buttonX, buttonY, buttonWidth, buttonHeight, 0f, 255, 255, 255, 255);
            DrawSprite(_textureDict, _trainingKeys[1], buttonX + buttonSpacing, buttonY, buttonWidth, buttonHeight, 0f, 255, 255, 255, 255);
            DrawSprite(_textureDict, _trainingKeys[2], buttonX, buttonY + buttonSpacing + 0.033f, buttonWidth, buttonHeight, 0f, 255, 255, 255, 255);
            DrawSprite(_textureDict, _trainingKeys[3], buttonX + buttonSpacing, buttonY + buttonSpacing + 0.033f, buttonWidth, buttonHeight, 0f, 255, 255, 255, 255);

            float highlightX = buttonX + (_selectedTrainingIndex % 2) * buttonSpacing;
            // The row offset applies only to the second row: slots 0–1 use buttonY = 0.5, and
            // slots 2–3 use 0.5 + 0.055 + 0.033 = 0.588, matching the cells drawn above.
            float highlightY = buttonY + (_selectedTrainingIndex / 2) * (buttonSpacing + 0.033f * (_selectedTrainingIndex / 2 > 0 ? 1 : 0));

            Function.Call(Hash.DRAW_RECT, highlightX, highlightY, buttonWidth + 0.01f, buttonHeight + 0.02f, 255, 255, 255, 100);
        }

        // The menu is drawn before controls are blocked, and only Up, Down, Accept and Cancel stay
        // live for moving through it.
        if (_gymMenu)
        {
            DrawTaskMenu();
            Function.Call(Hash.HIDE_HUD_AND_RADAR_THIS_FRAME);
            Game.DisableAllControlsThisFrame();
            Game.EnableControlThisFrame(Control.FrontendUp);
            Game.EnableControlThisFrame(Control.FrontendDown);
            Game.EnableControlThisFrame(Control.FrontendAccept);
            Game.EnableControlThisFrame(Control.FrontendCancel);

            // Up and Down stop at the first and last entries; the selection does not wrap round.
            if (Game.IsControlJustPressed(Control.FrontendUp) && _selectedTaskIndex > 0)
            {
                _selectedTaskIndex--;
            }
            if (Game.IsControlJustPressed(Control.FrontendDown) && _selectedTaskIndex < Config.Events.Count - 1)
            {
                _selectedTaskIndex++;
            }
            if (Game.IsControlJustPressed(Control.FrontendAccept))
            {
                // The chosen task runs as a blocking loop inside this call; the menu is closed
                // only after that task returns.
                Config.Events[_selectedTaskIndex].Action();
                _gymMenu = false;
            }
            if (Game.IsControlJustPressed(Control.FrontendCancel))
            {
                _gymMenu = false;
            }
        }

        // Mouse menus block everything except the cursor axes and Attack, which acts as the click.
        // GET_CONTROL_NORMAL on the cursor gives the same 0–1 screen fraction that DRAW_RECT
        // positions use.
        if (_menuState != MenuState.Main)
        {
            Function.Call(Hash.HIDE_HUD_AND_RADAR_THIS_FRAME);
            Function.Call((Hash)0xAAE7CE1D63167423);
            Game.DisableAllControlsThisFrame();
            Game.EnableControlThisFrame(Control.CursorX);
            Game.EnableControlThisFrame(Control.CursorY);
            Game.EnableControlThisFrame(Control.Attack);

            float mX = Function.Call<float>(Hash.GET_CONTROL_NORMAL, 0, (int)Control.CursorX);
            float mY = Function.Call<float>(Hash.GET_CONTROL_NORMAL, 0, (int)Control.CursorY);
            // mPressed fires once per click and is used by the buttons; mDown stays true while
            // held and keeps slider dragging going.
            bool mPressed = Game.IsControlJustPressed(Control.Attack);
            bool mDown = Game.IsControlPressed(Control.Attack);

            if (_menuState == MenuState.SkillSelect)
            {
                DrawSkillSelectMenu(mX, mY, mPressed);
            }
            else if (_menuState == MenuState.TrainingConfirm)
            {
                DrawTrainingConfirmMenu(mX, mY, mPressed, mDown);
            }
        }
    }

    /// <summary>
    /// Lists Config.Events with each task's Points value and highlights _selectedTaskIndex.
    /// </summary>
    private void DrawTaskMenu()
    {
        float menuX = 0.17f;
        float menuY = 0.03f;
        float menuWidth = 0.3f;
        float menuHeight = 0.35f;
        float itemHeight = 0.085f;
        float itemSpacing = 0.065f;

        // DRAW_RECT places by the centre, so adding half the height puts the panel's top edge at
        // menuY = 0.03.
        DrawRectangle(menuX, menuY + menuHeight / 2f, menuWidth, menuHeight, System.Drawing.Color.FromArgb(200, 0, 0, 0));
        DrawText(sollatix.bct.Oc(), menuX, menuY + 0.005f, 0.45f, System.Drawing.Color.White, TextJustification.Center);

        for (int i = 0; i < Config.Events.Count; i++)
        {
            float itemX = menuX;
            // Row centres step by 0.065: row 0 sits at 0.03 + 0.042 + 0.0425 = 0.1145 and row 1 at
            // 0.1795. With a box height of 0.055, that leaves a 0.01 gap between rows.
            float itemY = menuY + 0.042f + i * itemSpacing + itemHeight / 2f;
            float itemWidth = menuWidth - 0.02f;
            float boxHeight = itemHeight - 0.03f;
            System.Drawing.Color itemColor = i == _selectedTaskIndex ? System.Drawing.Color.FromArgb(100, 100, 100, 100) : System.Drawing.Color.FromArgb(75, 75, 75, 75);
            DrawRectangle(itemX, itemY, itemWidth, boxHeight, itemColor);

            float textY = itemY - boxHeight / 4f;
            float textX = itemX - itemWidth / 2f + 0.005f;
            DrawText(Config.Events[i].Name, textX, textY + 0.002f, 0.3f, System.Drawing.Color.White, TextJustification.Left);

            float pointsX = itemX + itemWidth / 2f - 0.06f;
            DrawText(string.Format(sollatix.bct.OD(), Config.Events[i].Points), pointsX, textY + 0.002f, 0.3f, System.Drawing.Color.GreenYellow, TextJustification.Left);
        }
    }

    /// <summary>
    /// Draws one block per skill with a buy button, a description and a value bar; clicking a
    /// button picks that skill and switches the menu to TrainingConfirm.
    /// </summary>
    private void DrawSkillSelectMenu(float mX, float mY, bool mPressed)
    {
        float menuWidth = 0.268f;
        float rowHeight = 0.112f;
        float padding = 0.02f;
        // With five skills the panel is 5 * 0.112 + 0.04 = 0.6 tall.
        float menuHeight = (_skills.Count * rowHeight) + (padding * 2);

        float x = padding;
        float y = padding;

        if (_menuState == MenuState.SkillSelect)
        {
            DrawSprite(_textureDict, sollatix.bct.Od(), x + menuWidth / 2f, y + menuHeight / 2f, menuWidth, menuHeight, 0f, 255, 255, 255, 255);
        }
        else
        {
            DrawRectangle(x + menuWidth / 2f, y + menuHeight / 2f, menuWidth, menuHeight, System.Drawing.Color.FromArgb(200, 0, 0, 0));
        }

        float textX = x + 0.0075f;
        float textY = y + 0.02f;

        foreach (var skillEntry in _skills)
        {
            string name = skillEntry.Key;
            Skill skill = skillEntry.Value;

            DrawText(skill.DisplayName, textX, textY, 0.45f, System.Drawing.Color.White, TextJustification.Left);

            float btnWidth = 0.04f;
            float btnHeight = 0.03f;
            // The button centre works out to 0.02 + 0.268 - 0.1 + 0.072 = 0.26, near the panel's
            // right edge.
            float btnX = x + menuWidth - 0.1f;
            btnX += 0.072f;
            float btnY = textY + 0.020f;

            // Hit testing is an axis-aligned box around the button centre, 0.04 by 0.03, in the
            // same 0–1 space as the cursor values.
            bool isHover = mX > btnX - btnWidth / 2f && mX < btnX + btnWidth / 2f && mY > btnY - btnHeight / 2f && mY < btnY + btnHeight / 2f;
            DrawRectangle(btnX, btnY, btnWidth, btnHeight, isHover ? System.Drawing.Color.IndianRed : System.Drawing.Color.Red);
            DrawText(sollatix.bct.OE(), btnX, textY + 0.007f, 0.25f, System.Drawing.Color.White, TextJustification.Center);
            
            // The state switch takes effect on the next frame; the remaining rows are still drawn
            // by this loop.
            if (isHover && mPressed)
            {
                _selectedSkill = name;
                _trainingSliderValue = 0;
                _menuState = MenuState.TrainingConfirm;
            }

            textY += 0.045f;

            DrawText(skill.Description, textX, textY, 0.3f, System.Drawing.Color.Gray, TextJustification.Left);
            textY += 0.035f;

            // The fill width grows with the value: 50 gives 0.15 * 0.5 = 0.075. It is centred at
            // textX + width/2, so it grows rightwards from textX.
            float barWidth = 0.15f * (skill.Value / 100.0f);
            float barHeight = 0.01f;
            DrawRectangle(textX + 0.127f, textY, 0.25f, barHeight, System.Drawing.Color.Black);
            DrawRectangle(textX + barWidth / 2f, textY, barWidth, barHeight, System.Drawing.Color.Red);
            textY += 0.040f;
        }
    }

    /// <summary>
    /// Lets the player spend skill points on _selectedSkill with a slider, and applies the purchase
    /// directly rather than through UpdateSkill.
    /// </summary>
    private void DrawTrainingConfirmMenu(float mX, float mY, bool mPressed, bool mDown)
    {
        Skill skill = _skills[_selectedSkill];
        int cost = skill.CostPerPoint;
        // The cap is whichever is lower, the room left to 100 or what the points can buy,
        // truncated. For a value of 62.4 with 12000 points at 500 each, min(37.6, 24) gives 24;
        // with 30000 points, min(37.6, 60) truncates to 37.
        int maxTrainable = (int)Math.Min(100 - skill.Value, _skillPoints / cost);
        float menuWidth = 0.4f;
        float menuHeight = 0.35f;
        float menuX = 0.5f;
        float menuY = 0.5f;

        if (_menuState == MenuState.SkillSelect)
        {
            DrawSprite(_textureDict, sollatix.bct.Od(), menuX, menuY, menuWidth, menuHeight, 0f, 255, 255, 255, 255);
        }
        else
        {
            DrawRectangle(menuX, menuY, menuWidth, menuHeight, System.Drawing.Color.FromArgb(200, 0, 0, 0));
        }

        float posY = menuY - menuHeight / 2f + 0.05f;

        DrawText(sollatix.bct.Oe(), menuX, posY, 0.5f, System.Drawing.Color.White, TextJustification.Center);
        posY += 0.05f;

        string detailStr = string.Format(sollatix.bct.OF(), _selectedSkill, _trainingSliderValue, _trainingSliderValue * cost);
        DrawText(detailStr, menuX, posY, 0.3f, System.Drawing.Color.White, TextJustification.Center);
        posY += 0.035f;

        DrawText(sollatix.bct.Of() + _skillPoints, menuX, posY, 0.3f, System.Drawing.Color.Yellow, TextJustification.Center);
        posY += 0.05f;
        
        float barWidth = 0.3f;
        float barHeight = 0.0202f;
        DrawRectangle(menuX, posY, barWidth, barHeight, System.Drawing.Color.Black);

        // The fill fraction is slider / cap: a slider of 12 with a cap of 24 fills half of the
        // 0.3-wide bar.
        float barFillWidth = barWidth * ((float)_trainingSliderValue / maxTrainable);
        DrawRectangle(menuX - barWidth / 2f + barFillWidth / 2f, posY, barFillWidth, barHeight, System.Drawing.Color.Red);

        DrawText(_trainingSliderValue + sollatix.bct.OG(), menuX, posY - 0.012f, 0.27f, System.Drawing.Color.White, TextJustification.Center);

        if (Game.IsControlJustPressed(Control.FrontendLeft))
        {
            // The arrows move in steps of 5, clamped to the range 0 to maxTrainable.
            _trainingSliderValue = Math.Max(0, _trainingSliderValue - 5);
        }
        if (Game.IsControlJustPressed(Control.FrontendRight))
        {
            _trainingSliderValue = Math.Min(maxTrainable, _trainingSliderValue + 5);
        }

        bool overBar = mX > menuX - barWidth / 2f && mX < menuX + barWidth / 2f &&
                      mY > posY - barHeight / 2f && mY < posY + barHeight / 2f;
        if (overBar && mPressed)
        {
            _sliderDragging = true;
        }

        if (_sliderDragging)
        {
            if (mDown)
            {
                // Maps the cursor across the bar, which runs from 0.35 to 0.65: a cursor at 0.5
                // gives 0.5, which becomes 12 with a cap of 24. The clamp stops the value at 0 or
                // the cap when the cursor goes past either end.
                float newValue = (mX - (menuX - barWidth / 2f)) / barWidth;
                _trainingSliderValue = (int)(newValue * maxTrainable);
                _trainingSliderValue = (int)Clamp(_trainingSliderValue, 0, maxTrainable);
            }
            else
            {
                _sliderDragging = false;
            }
        }

        posY += 0.08f;

        float buttonWidth = 0.05f;
        float buttonHeight = 0.04f;
        float buttonGap = 0.01f;

        // Cancel is centred at 0.5 - 0.025 - 0.01 = 0.465 and Confirm at 0.535, leaving a 0.02 gap
        // between the two 0.05-wide buttons.
        float cancelButtonX = menuX - buttonWidth / 2f - buttonGap;
        float cancelButtonY = posY;

        bool overCancelButton = mX > cancelButtonX - buttonWidth / 2f && mX < cancelButtonX + buttonWidth / 2f &&
                              mY > cancelButtonY - buttonHeight / 2f && mY < cancelButtonY + buttonHeight / 2f;
        DrawRectangle(cancelButtonX, cancelButtonY, buttonWidth, buttonHeight, overCancelButton ? System.Drawing.Color.Red : System.Drawing.Color.Black);
        DrawText(sollatix.bct.Bz(), cancelButtonX, cancelButtonY - 0.014f, 0.3f, System.Drawing.Color.White, TextJustification.Center);

        if (overCancelButton && mPressed)
        {
            // Cancel steps back to the skill list and keeps the chosen skill and slider until a
            // new skill is clicked.
            _menuState = MenuState.SkillSelect;
        }

        float confirmButtonX = menuX + buttonWidth / 2f + buttonGap;
        float confirmButtonY = posY;

        bool overConfirmButton = mX > confirmButtonX - buttonWidth / 2f && mX < confirmButtonX + buttonWidth / 2f &&
                               mY > confirmButtonY - buttonHeight / 2f && mY < confirmButtonY + buttonHeight / 2f;
        // A slider of 0 cannot be confirmed, so a purchase always changes the value by at least
        // one unit unless the value is already at 100.
        bool enoughPoints = _trainingSliderValue > 0;
        DrawRectangle(confirmButtonX, confirmButtonY, buttonWidth, buttonHeight, overConfirmButton ? System.Drawing.Color.Green : System.Drawing.Color.Gray);
        DrawText(sollatix.bct.Og(), confirmButtonX, confirmButtonY - 0.014f, 0.3f, System.Drawing.Color.White, TextJustification.Center);

        if (overConfirmButton && mPressed && enoughPoints)
        {
            int toSpend = _trainingSliderValue * cost;
            // Affordability is checked again at the moment of purchase, using the integer cost: 24
            // units at 500 cost 12000.
            if (_skillPoints >= toSpend)
            {
                // Example: 62.4 + 24 gives 86.4, which is stored, cached, written as game stat 86
                // and saved. Because this skips UpdateSkill, OnSkillUpdated is not raised for
                // purchases.
                skill.Value = Math.Min(100.0f, skill.Value + _trainingSliderValue);
                _skillPoints -= toSpend;
                _statSystem.SetStat(skill.Property, skill.Value);
                int intValue = (int)Math.Round(skill.Value);
                Function.Call(Hash.STAT_SET_INT, Game.GenerateHash(skill.Property), intValue, true);
                Notification.Show($"{sollatix.bct.OH()}{_selectedSkill}{sollatix.bct.Oh()}{_trainingSliderValue}{sollatix.bct.OI()}");
                _menuState = MenuState.SkillSelect;
                SaveData();
            }
        }
    }

    /// <summary>
    /// Thin wrapper so menu code can pass a System.Drawing.Color; x and y are the rectangle's
    /// centre.
    /// </summary>
    private void DrawRectangle(float x, float y, float width, float height, System.Drawing.Color color)
    {
        Function.Call(Hash.DRAW_RECT, x, y, width, height, color.R, color.G, color.B, color.A);
    }

    private void DrawSprite(string txd, string texture, float x, float y, float width, float height, float rotation, int r, int g, int b, int a)
    {
        Function.Call(Hash.DRAW_SPRITE, txd, texture, x, y, width, height, rotation, r, g, b, a);
    }

    /// <summary>
    /// Linear scan of all world props for one model hash. It returns null when none exists; if two
    /// props are equally close, the first one found is kept.
    /// </summary>
    private Prop GetClosestProp(Vector3 position, int hash)
    {
        Prop[] props = World.GetAllProps();
        Prop closest = null;
        float closestDistance = float.MaxValue;

        foreach (Prop prop in props)
        {
            if (prop.Model.Hash == hash)
            {
                float distance = position.DistanceTo(prop.Position);
                if (distance < closestDistance)
                {
                    closestDistance = distance;
                    closest = prop;
                }
            }
        }
        return closest;
    }

    /// <summary>
    /// Detaches the player from whatever entity it is attached to and clears both primary and
    /// secondary tasks. Then it deletes any prop still attached at each of three fixed bone ids.
    /// Any exception is swallowed.
    /// </summary>
    private void DetachPlayerProps(Ped player)
    {
        try
        {
            Function.Call(Hash.DETACH_ENTITY, player, true, true);
            Function.Call(Hash.CLEAR_PED_TASKS_IMMEDIATELY, player);
            Function.Call(Hash.CLEAR_PED_SECONDARY_TASK, player);
            int[] boneIds = { 57005, 18905, 39317 };
            foreach (int boneId in boneIds)
            {
                // A handle of 0 means nothing came back for that bone, so it is skipped.
                int propHandle = Function.Call<int>(Hash.GET_ENTITY_ATTACHED_TO, player, boneId);
                if (propHandle != 0)
                {
                    Entity prop = Entity.FromHandle(propHandle);
                    if (prop != null && prop.Exists() && prop is Prop)
                    {
                        prop.Detach();
                        prop.Delete();
                    }
                }
            }
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Deletes props within 2 m of the given point whose model hash is in a fixed list. Other props
    /// nearby are left alone.
    /// </summary>
    private void CleanupGymProps(Vector3 position)
    {
        try
        {
            Prop[] props = World.GetNearbyProps(position, 2.0f);
            foreach (Prop prop in props)
            {
                Model model = prop.Model;
                if (model.Hash == -1555713785 ||
                    model.Hash == -1711403533 ||
                    model.Hash == 1890605111 ||
                    model.Hash == 506081135 ||
                    model.Hash == 506081136)
                {
                    if (prop.Exists())
                    {
                        prop.Detach();
                        prop.Delete();
                    }
                }
            }
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Runs one gym session: places the player on the prop or spot, starts the scenario, then runs
    /// the gauge mini-game loop until a miss, cancel or timeout, and finally cleans up and reports.
    /// </summary>
    private void ExecuteCustomExercise(string propModel, Exercise exercise, string exerciseType)
    {
        if (!Config.Enabled) return;

        Ped player = Game.Player.Character;
        Vector3 playerPos = player.Position;

        int count = 0;
        float totalBonus = 0.0f;
        // The gauge drains by 0.005 per frame at first, so going from full to the 0.2 fail line
        // takes 160 frames.
        float staminaMultiplier = -0.005f;
        int miniCount = 0;

        if (Config.FadeToBlackBeforeExercise)
        {
            // Plays a fixed looping animation for 6 seconds and then waits a further second before
            // the player is positioned.
            FadeToBlackAndBack();
            Script.Wait(1000);
        }

        Prop exerciseProp = null;

        // Only the prop type looks up a prop; the coordinate type always leaves exerciseProp null
        // and takes the branch below.
        if (exerciseType == sollatix.bct.Oa())
        {
            exerciseProp = GetClosestProp(playerPos, Game.GenerateHash(propModel));
        }

        // The player is frozen while being placed and throughout the session, and is unfrozen
        // after the loop.
        player.IsPositionFrozen = true;
        float exerciseHeading = 0f;
        Vector3 exercisePos = player.Position;

        if (exerciseProp != null)
        {
            // Offsets are in the prop's local space. The facing is the prop heading plus the
            // exercise heading: a prop at 90 with Heading 180 gives 270.
            exercisePos = Function.Call<Vector3>(Hash.GET_OFFSET_FROM_ENTITY_IN_WORLD_COORDS, exerciseProp, exercise.OffsetX, exercise.OffsetY, exercise.OffsetZ);
            player.PositionNoOffset = exercisePos;
            exerciseHeading = exerciseProp.Heading + exercise.Heading;
            player.Heading = exerciseHeading;
        }
        else if (exerciseType == sollatix.bct.OA())
        {
            // The cast holds because the coordinate type is only passed with values taken from
            // Config.CustomExercises.
            CustomExercise custom = (CustomExercise)exercise;
            // Finds the first stored spot within 1.2 m, the same radius OnTick used when it showed
            // the prompt.
            ExerciseCoord coord = custom.Positions.FirstOrDefault(p => playerPos.DistanceTo(p.GetPosition()) <= 1.2f);

            if (coord.Position4D.HasValue)
            {
                // A 4D spot supplies both the exact position and the facing, and no height nudge
                // is applied.
                exercisePos = new Vector3(coord.Position4D.Value.X, coord.Position4D.Value.Y, coord.Position4D.Value.Z);
                exerciseHeading = coord.Position4D.Value.W;
            }
            else
            {
                exercisePos = coord.GetPosition();
                // Read through a CustomExercise reference, so this is the hiding Heading declared
                // on CustomExercise and not the base Exercise.Heading.
                exerciseHeading = custom.Heading;
                // Height nudges by key prefix: keys with the nZ prefix go up 0.1, and keys with
                // the Oi prefix go down 0.03.
                if (propModel.StartsWith(sollatix.bct.nZ()))
                {
                    exercisePos.Z += 0.1f;
                }
                if (propModel.StartsWith(sollatix.bct.Oi()))
                {
                    exercisePos.Z -= 0.03f;
                }
            }

            player.PositionNoOffset = exercisePos;
            player.Heading = exerciseHeading;
        }

        Notification.Show($"{sollatix.bct.OJ()}{exercise.SkillProperty}{sollatix.bct.Oj()}"); 
        // The duration of -1 lets the scenario run until tasks are cleared; the exercise's
        // Persistence is passed as the native's last flag.
        Function.Call(Hash.TASK_START_SCENARIO_AT_POSITION, player, exercise.Scenario, exercisePos.X, exercisePos.Y, exercisePos.Z, exerciseHeading, -1, false, exercise.Persistence);
        // Gives the scenario three seconds to start before any gauge input is read.
        Script.Wait(3000);
        
        float gaugeFillProgress = 1.0f;
        bool exerciseOn = true;
        // lastInputTime is not changed inside the loop, so the 120-second cap counts from the
        // start of the session.
        DateTime lastInputTime = DateTime.Now;

        int criticalHits = 0;
        string miniKeyStr = GetControlString(Config.MiniGame.BoostKey);

        while (exerciseOn)
        {
            Script.Yield();

            // At every fifth rep, the drain speeds up by 1% per tier: at count 10, miniCount
            // becomes 2 and the drain is -0.005 * 1.02 = -0.0051.
            if (count >= (miniCount + 1) * 5)
            {
                miniCount = count / 5;
                staminaMultiplier = -0.005f * (1 + (miniCount * 0.01f));

                if (miniCount > 0)
                {
                    Notification.Show(sollatix.bct.OK() + miniCount + sollatix.bct.OG());
                }
            }

            // The default MiniGame.Type equals this value, so the gauge runs unless Type is
            // changed somewhere.
            if (Config.MiniGame.Type == sollatix.bct.Ok())
            {
                gaugeFillProgress += staminaMultiplier;
                // When the pointer drains below 0 it jumps back to full, so letting it run down
                // restarts the sweep instead of ending the session.
                if (gaugeFillProgress < 0)
                {
                    gaugeFillProgress = 1.0f;
                }
                DrawMiniGame(gaugeFillProgress, count, criticalHits, miniKeyStr);

                bool currentlyPressed = Game.IsControlPressed(Config.MiniGame.BoostKey);
                // Acts only on the frame the key goes down, so holding the key does not score
                // again.
                if (currentlyPressed && !_buttonPressedLastFrame)
                {
                    float minThreshold = 0.2f;
                    float naturalMax = 0.80f;
                    float criticalMax = 0.9f;

                    // Zones by gauge level: up to 0.2 fails with its own message, between 0.2 and
                    // 0.8 also ends the session, 0.8 or more scores, and 0.9 or more is a critical
                    // hit.
                    if (gaugeFillProgress <= minThreshold)
                    {
                        Notification.Show(sollatix.bct.OL());
                        exerciseOn = false;
                    }
                    else if (gaugeFillProgress >= naturalMax)
                    {
                        // The base bonus is a random entry from Config.Scores parsed as a float
                        // under the current culture, times the multiplier. It is added to
                        // totalBonus before the critical increase, so the reported total leaves
                        // out the extra 20%.
                        float bonus = float.Parse(Config.Scores[_random.Next(Config.Scores.Length)]) * _skillMultiplier;
                        totalBonus += bonus;

                        if (gaugeFillProgress >= criticalMax)
                        {
                            // A critical hit raises only the applied bonus: a base of 0.5 becomes
                            // 0.6 on the skill, while totalBonus grows by 0.5.
                            bonus *= 1.2f;
                            criticalHits++;
                        }

                        UpdateSkill(exercise.SkillProperty, bonus);
                        count++;

                        Notification.Show($"{sollatix.bct.Ol()}{bonus.ToString(sollatix.bct.OM())}{sollatix.bct.Ob()}{exercise.SkillProperty}");

                        // After a hit the gauge refills, and the next drain gets up to 10% more
                        // speed at random on top of the tier rate.
                        gaugeFillProgress = 1.0f;
                        staminaMultiplier = -0.005f * (1 + (miniCount * 0.01f)) * (1 + ((float)_random.NextDouble() * 0.1f));
                    }
                    else
                    {
                        exerciseOn = false;
                    }
                }
                // Saved on the instance, so the next session starts with the last key state unless
                // ResetState cleared it.
                _buttonPressedLastFrame = currentlyPressed;
            }

            // The loop keeps going while the cancel key is up and the session is under 120
            // seconds; holding cancel on any frame ends it.
            if (!Game.IsControlPressed(Config.MiniGame.CancelKey))
            {
                if ((DateTime.Now - lastInputTime).TotalSeconds > 120) exerciseOn = false;
                continue;
            }
            exerciseOn = false;
        }

        // The same cleanup as EndExercise, but centred on the exercise spot rather than on the
        // player's current position.
        Function.Call(Hash.CLEAR_PED_TASKS, player);
        player.IsPositionFrozen = false;
        DetachPlayerProps(player);
        CleanupGymProps(exercisePos);

        // The summary reports reps, critical hits and the pre-critical total; OnExerciseCompleted
        // fires only when at least one rep scored.
        if (count > 0)
        {
            string exerciseCompletedMsg = $"{sollatix.bct.Om()}{count}{sollatix.bct.ON()}{criticalHits}{sollatix.bct.On()}{totalBonus.ToString(sollatix.bct.OM())}{sollatix.bct.OG()}";
            Notification.Show($"{sollatix.bct.OO()}{exerciseCompletedMsg}");
            OnExerciseCompleted?.Invoke();
        }
        else
        {
            Notification.Show(sollatix.bct.Oo());
        }

        // A second, tighter pass of 1.5 m removes two of the model hashes that CleanupGymProps
        // also covers, without an Exists check; any exception is swallowed.
        try
        {
            Prop[] nearbyProps = World.GetNearbyProps(exercisePos, 1.5f);
            foreach (Prop prop in nearbyProps)
            {
                Model model = prop.Model;
                if (model.Hash == -1555713785 || model.Hash == -1711403533)
                {
                    prop.Delete();
                }
            }
        }
        catch (Exception)
        {
        }

        // Blocks the script for two more seconds before control returns to OnTick.
        Script.Wait(2000);
    }

    /// <summary>
    /// Calls a native by raw hash with pad 0, the control id and false, and returns its string;
    /// DrawMiniGame shows that string as the boost-key label.
    /// </summary>
    private string GetControlString(Control control)
    {
        return Function.Call<string>((Hash)0x0499D7B09FC9B407, 0, (int)control, false);
    }

    /// <summary>
    /// Undoes the session set-up: clears tasks, unfreezes the player and removes attached and
    /// nearby gym props around the player's current position.
    /// </summary>
    private void EndExercise(Ped player, Exercise exercise)
    {
        Function.Call(Hash.CLEAR_PED_TASKS, player);
        player.IsPositionFrozen = false;
        DetachPlayerProps(player);
        CleanupGymProps(player.Position);
    }

    /// <summary>
    /// Draws a vertical gauge at x 0.9, running from y 0.3 down to 0.65. In order from the top, it
    /// has a 20% red band, a 60% dark band, a 15% green band and a 5% gold band.
    /// </summary>
    private void DrawMiniGame(float gaugeFillProgress, int count, int criticalHits, string miniKeyStr)
    {
        float barX = 0.9f;
        float startY = 0.3f;
        float barWidth = 0.025f;
        float barLength = 0.35f;

        float criticalRegionLength = barLength * 0.2f;
        float validRegionLength = barLength * 0.6f;
        float grayRegionLength = barLength * 0.15f; 
        float bluffRegionLength = barLength * 0.05f; 

        float pointerHeight = 0.008f;

        var pointerColor = System.Drawing.Color.FromArgb(255, 255, 255, 255); 

        float bluffStartY = startY + barLength - bluffRegionLength; 
        float bluffY = bluffStartY + (bluffRegionLength / 2);
        Function.Call(Hash.DRAW_RECT, barX, bluffY, barWidth, bluffRegionLength, 255, 215, 0, 255);

        float grayY = bluffStartY - grayRegionLength + (grayRegionLength / 2);
        Function.Call(Hash.DRAW_RECT, barX, grayY, barWidth, grayRegionLength, 0, 255, 0, 180);

        // The dark band spans 20% to 80% of the bar length, which is gauge levels 0.8 down to 0.2.
        float validY = startY + criticalRegionLength + validRegionLength / 2;
        Function.Call(Hash.DRAW_RECT, barX, validY, barWidth, validRegionLength, 0, 0, 0, 200);

        float criticalY = startY + (criticalRegionLength / 2);
        Function.Call(Hash.DRAW_RECT, barX, criticalY, barWidth, criticalRegionLength, 255, 0, 0, 180);

        // The pointer goes down as the gauge drains: level 1.0 sits at 0.3, level 0.8 at 0.3 + 0.2
        // * 0.35 = 0.37 (the bottom of the red band, where scoring starts), and level 0.2 at 0.58.
        float pointerY = startY + ((1 - gaugeFillProgress) * barLength);
        Function.Call(Hash.DRAW_RECT, barX, pointerY, barWidth + 0.005f, pointerHeight + 0.002f, 255, 255, 255, 80);
        Function.Call(Hash.DRAW_RECT, barX, pointerY, barWidth, pointerHeight, pointerColor.R, pointerColor.G, pointerColor.B, pointerColor.A);

        // The key hint box sits 0.035 above the bar, with a label line and the key string from
        // GetControlString.
        float keyHudY = startY - 0.035f;
        float keyHudWidth = barWidth + 0.01f;
        float keyHudHeight = 0.045f;

        float borderThickness = 0.002f;
        Function.Call(Hash.DRAW_RECT, barX, keyHudY, keyHudWidth, keyHudHeight, 40, 40, 40, 220);
        Function.Call(Hash.DRAW_RECT, barX, keyHudY, keyHudWidth, borderThickness, 200, 200, 200, 255);

        DrawText(sollatix.bct.OP(), barX, keyHudY - 0.022f, 0.24f, System.Drawing.Color.LightGray, TextJustification.Center);
        DrawText(miniKeyStr, barX, keyHudY - 0.001f, 0.34f, System.Drawing.Color.White, TextJustification.Center);

        float countY = startY + barLength + 0.016f;
        DrawText(string.Format(sollatix.bct.Op(), count), barX, countY, 0.28f, System.Drawing.Color.White, TextJustification.Center);

        // The critical-hit line is drawn only once at least one critical hit has happened.
        if (criticalHits > 0)
        {
            DrawText(string.Format(sollatix.bct.OQ(), criticalHits), barX, countY + 0.018f, 0.22f, System.Drawing.Color.FromArgb(255, 215, 0), TextJustification.Center);
        }
    }

    /// <summary>
    /// Sets font, scale, colour, wrap and justification before each draw, then prints the text as a
    /// single substring through one text command.
    /// </summary>
    private void DrawText(string text, float x, float y, float scale, System.Drawing.Color color, TextJustification justification = TextJustification.Center)
    {
        Function.Call(Hash.SET_TEXT_FONT, 0);
        Function.Call(Hash.SET_TEXT_SCALE, scale, scale);
        Function.Call(Hash.SET_TEXT_COLOUR, color.R, color.G, color.B, color.A);
        // A wrap of 0 to 1 allows the full screen width, so long text is not cut short by the wrap
        // edge.
        Function.Call(Hash.SET_TEXT_WRAP, 0.0f, 1.0f);
        Function.Call(Hash.SET_TEXT_CENTRE, justification == TextJustification.Center);
        Function.Call(Hash.SET_TEXT_RIGHT_JUSTIFY, justification == TextJustification.Right);
        Function.Call(Hash.SET_TEXT_OUTLINE);
        Function.Call(Hash.BEGIN_TEXT_COMMAND_DISPLAY_TEXT, sollatix.bct.T());
        Function.Call(Hash.ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME, text);
        Function.Call(Hash.END_TEXT_COMMAND_DISPLAY_TEXT, x, y);
    }

    /// <summary>
    /// Left-aligned progress bar from x 0.35 to 0.65; with progress 0.5, the fill is 0.15 wide and
    /// centred at 0.425.
    /// </summary>
    private void DrawExerciseProgress(string message, float timeProgress)
    {
        float textY = 0.85f;
        float barY = 0.88f;
        float barX = 0.35f;
        float progressBarWidth = 0.3f;

        string percentString = string.Format(sollatix.bct.Oq(), (int)(timeProgress * 100));
        DrawText(message, barX, textY, 0.35f, System.Drawing.Color.White, TextJustification.Left);
        DrawText(percentString, barX + progressBarWidth - 0.028f, textY, 0.35f, System.Drawing.Color.White, TextJustification.Left);
        float fillWidth = progressBarWidth * timeProgress;
        Function.Call(Hash.DRAW_RECT, barX + (progressBarWidth / 2), barY + 0.01f, progressBarWidth, 0.008f, 0, 0, 0, 160);
        Function.Call(Hash.DRAW_RECT, barX + (fillWidth / 2), barY + 0.01f, fillWidth, 0.008f, 255, 0, 0, 255);
    }

    /// <summary>
    /// Requests an animation dictionary, loops one clip on the player for six seconds, then clears
    /// the player's tasks at once.
    /// </summary>
    private void FadeToBlackAndBack()
    {
        Ped player = Game.Player.Character;
        Function.Call(Hash.REQUEST_ANIM_DICT, sollatix.bct.OR());
        player.Task.PlayAnimation(sollatix.bct.OR(), sollatix.bct.Or(), 8.0f, -1, AnimationFlags.Loop);
        Script.Wait(6000);
        player.Task.ClearAllImmediately();
    }

    /// <summary>
    /// Every skill change except purchases goes through here: the value is clamped to 0–100 and
    /// updated on the Skill and in the stat cache, and the event is raised. The game stat is
    /// written only when the rounded value changes, and the file is saved on every call.
    /// </summary>
    private void UpdateSkill(string skillName, float amount)
    {
        if (!Config.Enabled) return;

        // Unknown names are ignored silently, so a SkillProperty that does not match a _skills key
        // has no effect.
        if (!_skills.ContainsKey(skillName)) return;
        Skill skill = _skills[skillName];

        float oldValue = skill.Value;

        float newValue = Math.Min(100, Math.Max(0, skill.Value + amount));
        skill.Value = newValue;
        _statSystem.SetStat(skill.Property, newValue);

        OnSkillUpdated?.Invoke(skillName, newValue);

        if (!string.IsNullOrEmpty(skill.Property))
        {
            int oldIntValue = (int)Math.Round(oldValue);
            int newIntValue = (int)Math.Round(skill.Value);

            // 42.4 + 0.2 = 42.6 changes the rounded value from 42 to 43, so the stat is written
            // and a gain of 1 is shown. 43.55 - 0.1 = 43.45 drops it from 44 to 43 and writes the
            // stat without a notification.
            if (oldIntValue != newIntValue)
            {
                Function.Call(Hash.STAT_SET_INT, Game.GenerateHash(skill.Property), newIntValue, true);

                if (newIntValue > oldIntValue)
                {
                    var gainedPoints = newIntValue - oldIntValue;
                    Notification.Show($"{sollatix.bct.OS()}{gainedPoints}{sollatix.bct.Ob()}{skillName}");
                }
            }
        }
        // This rewrites the settings file on every call, including each rep, each passive gain and
        // each skill's decay step.
        SaveData();
    }

    private float Clamp(float value, float min, float max)
    {
        return Math.Max(min, Math.Min(max, value));
    }

    /// <summary>
    /// Adds task rewards, shows a notification and saves; it does nothing while the gym is
    /// disabled.
    /// </summary>
    private void UpdateSkillPoints(int amount)
    {
        if (!Config.Enabled) return;

        _skillPoints += amount;
        Notification.Show($"{sollatix.bct.Os()}{amount}{sollatix.bct.OT()}");
        SaveData();
    }

    private void SetAllPlayerRanks()
    {
        Function.Call((Hash)0x68F01422BE1D838F, 214, 1);
        Function.Call((Hash)0x68F01422BE1D838F, 215, 1);
        Function.Call((Hash)0x68F01422BE1D838F, 216, 1);
        Function.Call((Hash)0x68F01422BE1D838F, 217, 1);
        Function.Call((Hash)0x68F01422BE1D838F, 218, 1);
        Function.Call((Hash)0x68F01422BE1D838F, 219, 1);
        Function.Call((Hash)0x68F01422BE1D838F, 220, 1);
    }

    /// <summary>
    /// A single check: if the dictionary is not loaded yet, it asks for it again and leaves the
    /// flag false.
    /// </summary>
    private void CheckTextureDictLoaded()
    {
        if (!Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, _textureDict))
        {
            Function.Call(Hash.REQUEST_STREAMED_TEXTURE_DICT, _textureDict, false);
            return;
        }
        _textureDictLoaded = true;
    }

    /// <summary>
    /// Removes the whole save section and writes a fresh one at the end of the file, so the section
    /// always ends up last: a file with sections A, Save, B becomes A, B, Save.
    /// </summary>
    private void SaveData()
    {
        try
        {
            string filePath = sollatix.bct.nx();
            List<string> lines = File.Exists(filePath) ? File.ReadAllLines(filePath).ToList() : new List<string>();
            int saveSectionIndex = lines.FindIndex(l => l.Trim().Equals(sollatix.bct.Ot(), StringComparison.OrdinalIgnoreCase));
            
            if (saveSectionIndex != -1)
            {
                // The section runs from its header up to the line before the next line starting
                // with the section prefix, or to the end of the file.
                int nextSectionIndex = lines.FindIndex(saveSectionIndex + 1, l => l.Trim().StartsWith(sollatix.bct.Ce()));
                if (nextSectionIndex == -1) nextSectionIndex = lines.Count;
                lines.RemoveRange(saveSectionIndex, nextSectionIndex - saveSectionIndex);
            }
            
            lines.Add(sollatix.bct.Ot());
            lines.Add(string.Format(sollatix.bct.OU(), _skillPoints));
            foreach (var skill in _skills)
            {
                // One line per skill, written with the OU and Ou format strings; LoadData reads
                // these lines back by splitting each one on '='.
                lines.Add(string.Format(sollatix.bct.Ou(), skill.Key, skill.Value.Value));
            }

            File.WriteAllLines(filePath, lines);
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Reads only the save section. Lines with anything other than exactly one '=' are skipped,
    /// unknown keys are ignored and unparsable numbers leave the current values unchanged.
    /// </summary>
    private void LoadData()
    {
        try
        {
            string filePath = sollatix.bct.nx();
            if (!File.Exists(filePath)) return;
            string[] lines = File.ReadAllLines(filePath);
            bool inSaveSection = false;
            foreach (string line in lines)
            {
                string cleanedLine = line.Trim();
                // The section starts at its header, matched case-insensitively, and ends at the
                // next line starting with the section prefix.
                if (cleanedLine.Equals(sollatix.bct.Ot(), StringComparison.OrdinalIgnoreCase))
                {
                    inSaveSection = true;
                    continue;
                }
                if (inSaveSection)
                {
                    if (cleanedLine.StartsWith(sollatix.bct.Ce()))
                    {
                        break;
                    }

                    string[] parts = cleanedLine.Split('=');
                    if (parts.Length == 2)
                    {
                        string key = parts[0].Trim();
                        string value = parts[1].Trim();

                        if (key.Equals(sollatix.bct.OV(), StringComparison.OrdinalIgnoreCase))
                        {
                            if (int.TryParse(value, out int points))
                            {
                                _skillPoints = points;
                            }
                        }
                        else
                        {
                            // Skill keys must match exactly through the dictionary's default
                            // comparer. Loaded values are not clamped here; they only become
                            // bounded when they later pass through UpdateSkill or SetStat.
                            if (_skills.ContainsKey(key) && float.TryParse(value, out float skillVal))
                            {
                                _skills[key].Value = skillVal;
                            }
                        }
                    }
                }
            }
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Saves progress and releases the texture dictionary when the script host stops the script.
    /// </summary>
    private void OnAborted(object sender, EventArgs e)
    {
        SaveData();
        _textureDictLoaded = false;
        Function.Call(Hash.SET_STREAMED_TEXTURE_DICT_AS_NO_LONGER_NEEDED, _textureDict);
    }

    /// <summary>
    /// Sets a route blip to a fixed point and waits up to 60 seconds for the player to come within
    /// 5 m on foot. Getting into a vehicle fails the task; arriving awards 500 points.
    /// </summary>
    private void StartRunTask()
    {
        Vector3 interactionPos = new Vector3(-1167.111f, -1512.8164f, 4.4188f);
        Blip helpBlip = World.CreateBlip(interactionPos);
        Function.Call(Hash.SET_BLIP_ROUTE, helpBlip, true);
        long startTime = Game.GameTime;
        bool active = true;
        Ped player = Game.Player.Character;

        while (active)
        {
            Script.Yield();
            // Integer division of milliseconds: 59999 ms gives 59, so the limit is reached at
            // exactly 60000 ms.
            if ((Game.GameTime - startTime) / 1000 >= 60)
            {
                Notification.Show(sollatix.bct.Ov() + Locales.Texts[sollatix.bct.OW()]);
                active = false;
                break;
            }
            if (player.IsInVehicle())
            {
                Notification.Show(sollatix.bct.Ow() + Locales.Texts[sollatix.bct.OX()]);
                active = false;
                break;
            }
            if (player.Position.DistanceTo(interactionPos) < 5.0f)
            {
                Notification.Show(sollatix.bct.Ox() + Locales.Texts[sollatix.bct.OY()]);
                UpdateSkillPoints(500);
                active = false;
                break;
            }
        }

        // Every exit path breaks out of the loop, so the blip and the waypoint are always cleaned
        // up here.
        if (helpBlip.Exists())
            helpBlip.Delete();
        Function.Call(Hash.SET_WAYPOINT_OFF);
    }

    /// <summary>
    /// The goal is to stay in water for 30 seconds without a break, within 60 seconds of starting.
    /// The water timer starts at the first frame the player is in water.
    /// </summary>
    private void StartSwimTask()
    {
        int targetTime = 30;
        int maxTime = 60;
        Ped player = Game.Player.Character;
        long startTime = Game.GameTime;
        long waterEntryTime = 0;
        bool inWater = false;

        while (true)
        {
            Script.Yield();
            long currentTime = Game.GameTime;

            if ((currentTime - startTime) / 1000 >= maxTime)
            {
                Notification.Show(sollatix.bct.Ov() + Locales.Texts[sollatix.bct.OW()]);
                return;
            }
            if (player.IsInWater)
            {
                if (!inWater)
                {
                    inWater = true;
                    waterEntryTime = currentTime;
                }
                // Example: entering the water at 20 s succeeds at 50 s, while entering at 35 s
                // cannot reach 30 s before the 60-second limit.
                if ((currentTime - waterEntryTime) / 1000 >= targetTime)
                {
                    Notification.Show(sollatix.bct.Oy() + Locales.Texts[sollatix.bct.OZ()]);
                    UpdateSkillPoints(700);
                    return;
                }
            }
            else if (inWater) break;
        }
        // Reached only by leaving the water after having entered it; running out of time returns
        // earlier with its own message.
        Notification.Show(sollatix.bct.Oz() + Locales.Texts[sollatix.bct.oA()]);
    }

    /// <summary>
    /// Same route and timer as StartRunTask, but the player must be in a vehicle the whole time;
    /// starting on foot fails on the first frame.
    /// </summary>
    private void StartDriveTask()
    {
        Vector3 interactionPos = new Vector3(-1167.111f, -1512.8164f, 4.4188f);
        Blip helpBlip = World.CreateBlip(interactionPos);
        Function.Call(Hash.SET_BLIP_ROUTE, helpBlip, true);
        long startTime = Game.GameTime;
        bool active = true;
        Ped player = Game.Player.Character;

        while (active)
        {
            Script.Yield();
            if ((Game.GameTime - startTime) / 1000 >= 60)
            {
                Notification.Show(sollatix.bct.Ov() + Locales.Texts[sollatix.bct.OW()]);
                active = false;
                break;
            }
            if (!player.IsInVehicle())
            {
                Notification.Show(sollatix.bct.Ow() + Locales.Texts[sollatix.bct.oa()]);
                active = false;
                break;
            }
            if (player.Position.DistanceTo(interactionPos) < 5.0f)
            {
                Notification.Show(sollatix.bct.Ox() + Locales.Texts[sollatix.bct.OY()]);
                UpdateSkillPoints(500);
                active = false;
                break;
            }
        }

        if (helpBlip.Exists())
            helpBlip.Delete();
        Function.Call(Hash.SET_WAYPOINT_OFF);
    }

    /// <summary>
    /// Counts Attack presses, with a one-second wait after each, and awards 300 points for three
    /// presses within 60 seconds.
    /// </summary>
    private void StartAttackTask()
    {
        int count = 0;
        int goal = 3;
        long startTime = Game.GameTime;
        while (count < goal)
        {
            Script.Yield();
            if (Game.IsControlJustPressed(Control.Attack))
            {
                count++;
                // The wait blocks further presses for one second while the 60-second limit keeps
                // counting.
                Script.Wait(1000);
            }
            if ((Game.GameTime - startTime) / 1000 >= 60)
            {
                Notification.Show(sollatix.bct.Ov() + Locales.Texts[sollatix.bct.OW()]);
                break;
            }
        }
        if (count >= goal)
        {
            Notification.Show(sollatix.bct.Oy() + Locales.Texts[sollatix.bct.oB()]);
            UpdateSkillPoints(300);
        }
    }

    /// <summary>
    /// Static defaults shared by all code here; Load replaces the key bindings and Enabled from the
    /// settings file.
    /// </summary>
    private static class Config
    {
        public static bool Enabled = true;
        public static bool FadeToBlackBeforeExercise = false;
        public static bool EnableDecay = false;
        public static int DecayInterval = 300;
        /// <summary>
        /// Parsed with float.Parse on each scoring rep, so every entry must be a number in the
        /// current culture's format.
        /// </summary>
        public static string[] Scores = { sollatix.bct.aXt(), sollatix.bct.aXU(), sollatix.bct.aXu(), sollatix.bct.aXV(), sollatix.bct.aXv() };
        public static Control OpenMenuKey;
        public static Control FreeTrainingKey;
        public static Control PassiveMenuKey;
        public static string Label = sollatix.bct.aXW();
        public static int GxtDetonateCount = 2;
        public static int GxtDetonateTimeout = 60000;
        public static bool EnableEvents = true;
        public static bool SecondaryFlag = false;

        public static class MiniGame
        {
            public static Control BoostKey;
            public static Control CancelKey;
            /// <summary>
            /// Matches the value ExecuteCustomExercise checks, so the gauge mini-game is the
            /// default.
            /// </summary>
            public static string Type = sollatix.bct.Ok();
        }

        /// <summary>
        /// Keys are prop model names, hashed in OnTick to find nearby props. Heading is added to
        /// the prop's heading, and the offsets default to 0, which puts the player at the prop's
        /// origin.
        /// </summary>
        public static Dictionary<string, Exercise> Exercises = new Dictionary<string, Exercise>
        {
            [sollatix.bct.aXw()] = new Exercise { Scenario = sollatix.bct.aXX(), Persistence = false, SkillProperty = sollatix.bct.no(), AnimDict = sollatix.bct.aXx(), Heading = 180f },
            [sollatix.bct.aXY()] = new Exercise { Scenario = sollatix.bct.aXX(), Persistence = false, SkillProperty = sollatix.bct.no(), AnimDict = sollatix.bct.aXx(), Heading = 180f },
            [sollatix.bct.aXy()] = new Exercise { Scenario = sollatix.bct.aXZ(), Persistence = false, SkillProperty = sollatix.bct.no(), AnimDict = sollatix.bct.aXx(), Heading = 360f }
        };

        /// <summary>
        /// Fixed-spot exercises. Keys with the nZ prefix get priority in OnTick and a 0.1 height
        /// nudge. Every entry here stores 3D positions, so the facing always comes from the entry's
        /// own Heading.
        /// </summary>
        public static Dictionary<string, CustomExercise> CustomExercises = new Dictionary<string, CustomExercise>
        {
            [sollatix.bct.aXz()] = new CustomExercise
            {
                Scenario = sollatix.bct.axA(),
                Persistence = false,
                Positions = new List<ExerciseCoord>
                {
                    new ExerciseCoord(new Vector3(-1204.24f, -1557.34f, 4.62f)), 
                    new ExerciseCoord(new Vector3(-1200.85f, -1577.23f, 4.61f)), 
                    new ExerciseCoord(new Vector3(-1197.03f, -1579.31f, 4.61f))
                },
                Heading = 160f,
                SkillProperty = sollatix.bct.no(),
                AnimDict = sollatix.bct.aXx()
            },
            [sollatix.bct.axa()] = new CustomExercise
            {
                Scenario = sollatix.bct.axA(),
                Persistence = false,
                Positions = new List<ExerciseCoord>
                {
                    new ExerciseCoord(new Vector3(-1204.4556f, -1557.5719f, 3.6183f)) 
                },
                Heading = 160f,
                SkillProperty = sollatix.bct.no(),
                AnimDict = sollatix.bct.aXx()
            },
            [sollatix.bct.axB()] = new CustomExercise
            {
                Scenario = sollatix.bct.axb(),
                Persistence = true,
                Positions = new List<ExerciseCoord> { new ExerciseCoord(new Vector3(-1202.58f, -1573.19f, 4.51f)) },
                Heading = 128.01f,
                SkillProperty = sollatix.bct.no(),
                AnimDict = sollatix.bct.aXx()
            },
            [sollatix.bct.axC()] = new CustomExercise
            {
                Scenario = sollatix.bct.axb(),
                Persistence = true,
                Positions = new List<ExerciseCoord> { new ExerciseCoord(new Vector3(-1198.43f, -1565.17f, 4.62f)) },
                Heading = 303.35f,
                SkillProperty = sollatix.bct.no(),
                AnimDict = sollatix.bct.aXx()
            },
            [sollatix.bct.axc()] = new CustomExercise
            {
                Scenario = sollatix.bct.axb(),
                Persistence = true,
                Positions = new List<ExerciseCoord> { new ExerciseCoord(new Vector3(-1209.26f, -1559.2f, 4.61f)) },
                Heading = 49.66f,
                SkillProperty = sollatix.bct.no(),
                AnimDict = sollatix.bct.aXx()
            },
            [sollatix.bct.axD()] = new CustomExercise
            {
                Scenario = sollatix.bct.aXX(),
                Persistence = true,
                Positions = new List<ExerciseCoord> { new ExerciseCoord(new Vector3(-1201.2f, -1575.14f, 4.01f)) },
                Heading = 214f,
                SkillProperty = sollatix.bct.no(),
                AnimDict = sollatix.bct.aXx()
            },
            [sollatix.bct.axd()] = new CustomExercise
            {
                Scenario = sollatix.bct.aXX(),
                Persistence = true,
                Positions = new List<ExerciseCoord> { new ExerciseCoord(new Vector3(-1198.04f, -1568.29f, 4.02f)) },
                Heading = 303.4f,
                SkillProperty = sollatix.bct.no(),
                AnimDict = sollatix.bct.aXx()
            },
            [sollatix.bct.axE()] = new CustomExercise
            {
                Scenario = sollatix.bct.aXX(),
                Persistence = true,
                Positions = new List<ExerciseCoord> { new ExerciseCoord(new Vector3(-1203.08f, -1568.19f, 4.01f)) },
                Heading = 219f,
                SkillProperty = sollatix.bct.no(),
                AnimDict = sollatix.bct.aXx()
            },
            [sollatix.bct.axe()] = new CustomExercise
            {
                Scenario = sollatix.bct.aXX(),
                Persistence = true,
                Positions = new List<ExerciseCoord> { new ExerciseCoord(new Vector3(-1201.15f, -1566.7f, 4.02f)) },
                Heading = 219f,
                SkillProperty = sollatix.bct.no(),
                AnimDict = sollatix.bct.aXx()
            },
            [sollatix.bct.axF()] = new CustomExercise
            {
                Scenario = sollatix.bct.aXX(),
                Persistence = true,
                Positions = new List<ExerciseCoord> { new ExerciseCoord(new Vector3(-1200.72f, -1562.21f, 4.01f)) },
                Heading = 122.52f,
                SkillProperty = sollatix.bct.no(),
                AnimDict = sollatix.bct.aXx()
            },
            [sollatix.bct.axf()] = new CustomExercise
            {
                Scenario = sollatix.bct.aXX(),
                Persistence = true,
                Positions = new List<ExerciseCoord> { new ExerciseCoord(new Vector3(-1207.13f, -1560.87f, 4.02f)) },
                Heading = 215.79f,
                SkillProperty = sollatix.bct.no(),
                AnimDict = sollatix.bct.aXx()
            },
            [sollatix.bct.axG()] = new CustomExercise
            {
                Scenario = sollatix.bct.aXZ(),
                Persistence = false,
                Positions = new List<ExerciseCoord> { new ExerciseCoord(new Vector3(-1204.93f, -1564.12f, 4.62f)) },
                Heading = 212.16f,
                SkillProperty = sollatix.bct.no(),
                AnimDict = sollatix.bct.aXx()
            },
            [sollatix.bct.axg()] = new CustomExercise
            {
                Scenario = sollatix.bct.aXZ(),
                Persistence = false,
                Positions = new List<ExerciseCoord> { new ExerciseCoord(new Vector3(-1199.78f, -1571.36f, 4.61f)) },
                Heading = 35f,
                SkillProperty = sollatix.bct.no(),
                AnimDict = sollatix.bct.aXx()
            },
            [sollatix.bct.axH()] = new CustomExercise
            {
                Scenario = sollatix.bct.axb(),
                Persistence = true,
                Positions = new List<ExerciseCoord> { new ExerciseCoord(new Vector3(-1267.04f, -356.72f, 36.96f)) },
                Heading = 110.25f,
                SkillProperty = sollatix.bct.no(),
                AnimDict = sollatix.bct.aXx()
            },
            [sollatix.bct.axh()] = new CustomExercise
            {
                Scenario = sollatix.bct.axb(),
                Persistence = true,
                Positions = new List<ExerciseCoord> { new ExerciseCoord(new Vector3(-1269.5f, -362.24f, 36.98f)) },
                Heading = 298.22f,
                SkillProperty = sollatix.bct.no(),
                AnimDict = sollatix.bct.aXx()
            },
            [sollatix.bct.axI()] = new CustomExercise
            {
                Scenario = sollatix.bct.axb(),
                Persistence = true,
                Positions = new List<ExerciseCoord> { new ExerciseCoord(new Vector3(-1267.74f, -365.93f, 36.98f)) },
                Heading = 298.22f,
                SkillProperty = sollatix.bct.no(),
                AnimDict = sollatix.bct.aXx()
            },
            [sollatix.bct.axi()] = new CustomExercise
            {
                Scenario = sollatix.bct.axJ(),
                Persistence = false,
                Positions = new List<ExerciseCoord> { new ExerciseCoord(new Vector3(-1257.82f, -366.34f, 37.11f)) },
                Heading = 206.36f,
                SkillProperty = sollatix.bct.nN(),
                AnimDict = sollatix.bct.axj()
            },
            [sollatix.bct.axK()] = new CustomExercise
            {
                Scenario = sollatix.bct.axJ(),
                Persistence = false,
                Positions = new List<ExerciseCoord> { new ExerciseCoord(new Vector3(-1259.28f, -367.11f, 37.11f)) },
                Heading = 206.36f,
                SkillProperty = sollatix.bct.nN(),
                AnimDict = sollatix.bct.axj()
            },
            [sollatix.bct.axk()] = new CustomExercise
            {
                Scenario = sollatix.bct.axJ(),
                Persistence = false,
                Positions = new List<ExerciseCoord> { new ExerciseCoord(new Vector3(-1260.71f, -367.96f, 37.11f)) },
                Heading = 206.36f,
                SkillProperty = sollatix.bct.nN(),
                AnimDict = sollatix.bct.axj()
            },
            [sollatix.bct.axL()] = new CustomExercise
            {
                Scenario = sollatix.bct.axJ(),
                Persistence = false,
                Positions = new List<ExerciseCoord> { new ExerciseCoord(new Vector3(-1262.16f, -368.82f, 37.11f)) },
                Heading = 206.36f,
                SkillProperty = sollatix.bct.nN(),
                AnimDict = sollatix.bct.axj()
            },
            [sollatix.bct.axl()] = new CustomExercise
            {
                Scenario = sollatix.bct.axJ(),
                Persistence = false,
                Positions = new List<ExerciseCoord> { new ExerciseCoord(new Vector3(-1263.46f, -369.67f, 37.11f)) },
                Heading = 206.36f,
                SkillProperty = sollatix.bct.nN(),
                AnimDict = sollatix.bct.axj()
            },
            [sollatix.bct.axM()] = new CustomExercise
            {
                Scenario = sollatix.bct.axJ(),
                Persistence = false,
                Positions = new List<ExerciseCoord> { new ExerciseCoord(new Vector3(-1264.99f, -370.22f, 37.11f)) },
                Heading = 206.36f,
                SkillProperty = sollatix.bct.nN(),
                AnimDict = sollatix.bct.axj()
            }
        };

        /// <summary>
        /// Keys must match _trainingKeys, which sets the grid slot. Duration is in milliseconds,
        /// and each finished session adds BonusValue times the multiplier.
        /// </summary>
        public static Dictionary<string, FreeExercise> FreeExercises = new Dictionary<string, FreeExercise>
        {
            [sollatix.bct.nW()] = new FreeExercise
            {
                AnimName = sollatix.bct.axm(),
                AnimDict = sollatix.bct.axN(),
                Duration = 15000,
                SkillProperty = sollatix.bct.nN(),
                BonusValue = 0.01f,
                Name = sollatix.bct.axn()
            },
            [sollatix.bct.nw()] = new FreeExercise
            {
                AnimName = sollatix.bct.axm(),
                AnimDict = sollatix.bct.axO(),
                Duration = 15000,
                SkillProperty = sollatix.bct.nN(),
                BonusValue = 0.01f,
                Name = sollatix.bct.axo()
            },
            [sollatix.bct.nV()] = new FreeExercise
            {
                AnimName = sollatix.bct.axP(),
                AnimDict = sollatix.bct.axp(),
                Duration = 15000,
                SkillProperty = sollatix.bct.nN(),
                BonusValue = 0.01f,
                Name = sollatix.bct.axQ()
            },
            [sollatix.bct.nv()] = new FreeExercise
            {
                AnimName = sollatix.bct.axq(),
                AnimDict = sollatix.bct.axR(),
                Duration = 15000,
                SkillProperty = sollatix.bct.nN(),
                BonusValue = 0.01f,
                Name = sollatix.bct.axr()
            }
        };

        /// <summary>
        /// Order must match InitializeEvents. DrawTaskMenu shows these Points values, while each
        /// task method passes its own amount to UpdateSkillPoints; those amounts match these.
        /// </summary>
        public static List<TaskConfig> Events = new List<TaskConfig>
        {
            new TaskConfig { Name = sollatix.bct.axS(), Points = 500 },
            new TaskConfig { Name = sollatix.bct.axs(), Points = 700 },
            new TaskConfig { Name = sollatix.bct.axT(), Points = 500 },
            new TaskConfig { Name = sollatix.bct.axt(), Points = 300 }
        };

        public static List<Vector3> DumbbellPositions = new List<Vector3>
        {
            new Vector3(-1195.55f, -1577.49f, 4.01f),
            new Vector3(-1250.31f, -361.59f, 36.02f),
            new Vector3(-1249.14f, -364f, 36.02f)
        };

        public static void SetFreemodeModel()
        {
            Game.Player.ChangeModel(new Model(PedHash.FreemodeMale01));
        }

        /// <summary>
        /// Loads the settings file: lines are grouped into sections by headers that start with Ce
        /// and end with CF. Blank lines and lines starting with either comment prefix are skipped.
        /// </summary>
        public static void Load()
        {
            string filePath = sollatix.bct.nx();
            // Defaults are applied before parsing, so any key absent from the file keeps its
            // default binding.
            CreateDefaultConfig();
            // With no file, the defaults and Enabled = true stand; nothing is created on disk
            // here.
            if (!File.Exists(filePath))
            {
                CreateDefaultConfig();
                Enabled = true;
                return;
            }

            try
            {
                string[] lines = File.ReadAllLines(filePath);
                bool inGymSettingsSection = false;
                bool inWeaponsSection = false;

                foreach (string line in lines)
                {
                    string cleanedLine = line.Trim();

                    if (string.IsNullOrWhiteSpace(cleanedLine) || cleanedLine.StartsWith(sollatix.bct.c()) || cleanedLine.StartsWith(sollatix.bct.aXp()))
                    {
                        continue;
                    }

                    if (cleanedLine.StartsWith(sollatix.bct.Ce()) && cleanedLine.EndsWith(sollatix.bct.CF()))
                    {
                        // Both flags are recalculated at every header, so any other section turns
                        // both off until a matching header appears.
                        inWeaponsSection = cleanedLine.Equals(sollatix.bct.aXQ(), StringComparison.OrdinalIgnoreCase);
                        inGymSettingsSection = cleanedLine.Equals(sollatix.bct.nY(), StringComparison.OrdinalIgnoreCase);
                        continue;
                    }

                    if (inGymSettingsSection && cleanedLine.Contains(sollatix.bct.CG()))
                    {
                        // Splitting into at most two parts keeps any further '=' inside the value.
                        string[] parts = cleanedLine.Split(new[] { '=' }, 2);
                        if (parts.Length == 2)
                        {
                            string key = parts[0].Trim();
                            string value = parts[1].Trim();

                            if (key.Equals(sollatix.bct.aXq(), StringComparison.OrdinalIgnoreCase) && bool.TryParse(value, out bool isEnabled))
                            {
                                Enabled = isEnabled;
                            }
                        }
                    }

                    if (inWeaponsSection && cleanedLine.Contains(sollatix.bct.CG()))
                    {
                        string[] parts = cleanedLine.Split(new[] { '=' }, 2);
                        if (parts.Length == 2)
                        {
                            string keyName = parts[0].Trim();
                            string valueString = parts[1].Trim();
                            
                            // Bindings are integer control ids cast to Control; names that are not
                            // recognised, and values that are not integers, leave the default
                            // binding as it was.
                            if (int.TryParse(valueString, out int controlValue))
                            {
                                if (keyName == sollatix.bct.aXR())
                                {
                                    OpenMenuKey = (Control)controlValue;
                                }
                                else if (keyName == sollatix.bct.aXr())
                                {
                                    MiniGame.BoostKey = (Control)controlValue;
                                }
                                else if (keyName == sollatix.bct.aXS())
                                {
                                    MiniGame.CancelKey = (Control)controlValue;
                                }
                                else if (keyName == sollatix.bct.aXs())
                                {
                                    FreeTrainingKey = (Control)controlValue;
                                }
                                else if (keyName == sollatix.bct.aXT())
                                {
                                    PassiveMenuKey = (Control)controlValue;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Any read or parse error puts the default bindings back and enables the gym,
                // dropping keys parsed before the failure.
                CreateDefaultConfig();
                Enabled = true;
            }
        }

        /// <summary>
        /// Sets only the key bindings; Enabled is left alone, which is why each caller sets it
        /// separately.
        /// </summary>
        private static void CreateDefaultConfig()
        {
            OpenMenuKey = Control.FrontendUp;
            FreeTrainingKey = Control.FrontendLeft;
            PassiveMenuKey = Control.FrontendRight;
            MiniGame.BoostKey = Control.Context;
            MiniGame.CancelKey = Control.FrontendCancel;
        }
    }

    /// <summary>
    /// Message lookup used by the task methods to finish their notifications.
    /// </summary>
    private static class Locales
    {
        public static Dictionary<string, string> Texts = new Dictionary<string, string>
        {
            { sollatix.bct.axU(), sollatix.bct.axu() },
            { sollatix.bct.axV(), sollatix.bct.axv() },
            { sollatix.bct.axW(), sollatix.bct.axw() },
            { sollatix.bct.axX(), sollatix.bct.axx() },
            { sollatix.bct.axY(), sollatix.bct.axy() },
            { sollatix.bct.axZ(), sollatix.bct.axz() },
            { sollatix.bct.aYA(), sollatix.bct.aYa() },
            { sollatix.bct.aYB(), sollatix.bct.aYb() },
            { sollatix.bct.OW(), sollatix.bct.aYC() },
            { sollatix.bct.OY(), sollatix.bct.aYc() },
            { sollatix.bct.OX(), sollatix.bct.aYD() },
            { sollatix.bct.oB(), sollatix.bct.aYd() },
            { sollatix.bct.oA(), sollatix.bct.aYE() },
            { sollatix.bct.OZ(), sollatix.bct.aYe() },
            { sollatix.bct.oa(), sollatix.bct.aYF() },
            { sollatix.bct.aYf(), sollatix.bct.aYG() }
        };
    }

    /// <summary>
    /// Value is the live 0–100 skill amount; Property names both the game stat and the
    /// CustomStatSystem key, and CostPerPoint sets the purchase price per unit.
    /// </summary>
    private class Skill
    {
        public string Name { get; set; }
        public float Value { get; set; }
        public string Property { get; set; }
        public string Description { get; set; }
        public string DisplayName { get; set; }
        public int Level { get; set; }

        public int CostPerPoint { get; set; } = 500; 
    }

    private class Exercise
    {
        public string Scenario { get; set; }
        public bool Persistence { get; set; }
        public string SkillProperty { get; set; }
        public string AnimDict { get; set; }
        public float Heading { get; set; }
        public float OffsetZ { get; set; }
        public float OffsetX { get; set; }
        public float OffsetY { get; set; }
    }

    /// <summary>
    /// Adds fixed spots. The new Heading hides the base one, so code holding an Exercise reference
    /// reads the base Heading, while code holding a CustomExercise reference reads this one.
    /// </summary>
    private class CustomExercise : Exercise
    {
        public List<ExerciseCoord> Positions { get; set; }
        public new float Heading { get; set; }
    }

    private class FreeExercise
    {
        public string AnimName { get; set; }
        public string AnimDict { get; set; }
        public int Duration { get; set; }
        public string SkillProperty { get; set; }
        public float BonusValue { get; set; }
        public string Name { get; set; }
    }

    /// <summary>
    /// Action is null until InitializeEvents assigns it, and DrawTaskMenu calls it directly when
    /// the player accepts.
    /// </summary>
    private class TaskConfig
    {
        public string Name { get; set; }
        public int Points { get; set; }
        public Action Action { get; set; }
    }

    /// <summary>
    /// Holds its own copy of each skill's value by stat name and pushes all of them to game stats
    /// at most once a second. Values reach it only through SetStat, not through the shared Skill
    /// objects.
    /// </summary>
    private class CustomStatSystem
    {
        private Dictionary<string, float> _stats = new Dictionary<string, float>();
        private Dictionary<string, Skill> _skills;
        private long _lastUpdateTime;
        private const int UPDATE_INTERVAL = 1000;

        public CustomStatSystem(Dictionary<string, Skill> skills)
        {
            _skills = skills;
            foreach (var skill in _skills.Values)
            {
                // Only the names captured here can be updated later, because SetStat ignores
                // unknown names.
                _stats[skill.Property] = skill.Value;
            }
        }

        public void SetStat(string statName, float value)
        {
            if (_stats.ContainsKey(statName))
            {
                // Clamped a second time, so the cache stays within 0–100 even if a caller passes a
                // value outside that range.
                _stats[statName] = Math.Max(0f, Math.Min(100f, value));
            }
        }

        public float GetStat(string statName)
        {
            if (!_stats.ContainsKey(statName))
                return 0f;
            return _stats[statName];
        }

        public void UpdateStats()
        {
            // _lastUpdateTime starts at 0, so the first call writes every stat; after that, writes
            // happen at most once every 1000 ms.
            if (Game.GameTime - _lastUpdateTime > UPDATE_INTERVAL)
            {
                foreach (var stat in _stats)
                {
                    int intValue = (int)Math.Round(stat.Value);
                    Function.Call(Hash.STAT_SET_INT, Game.GenerateHash(stat.Key), intValue, true);
                }
                _lastUpdateTime = Game.GameTime;
            }
        }
    }
}
