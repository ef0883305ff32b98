/*
 * Adds a close-range interaction system to a single-player game script. While the player aims at a
 * living, on-foot human within reach, a five-row menu lets them rob, gesture at, exchange with or
 * dismiss that ped; near a dead ped, a key press starts either a timed exchange or a carry. OnTick
 * runs every frame: it reloads INI settings about once a second, runs queued voice resets, then
 * handles an active carry first, an open menu second, and a new aim target third, before clearing
 * targeting. The tick, the key handler and the actions all read and clear shared fields such as
 * targetedNPC, isNPCInteracting, isGrabbed and isChallengingWeapon. Robbing, the exchange
 * countdown and grab setup block inside Wait loops until they finish, and money rewards go to the
 * PlayerCompanion wallet.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using GTA;
using GTA.Math;
using GTA.Native;
using GTA.UI;

public class NPCInteract : Script
{
    /// <summary>
    /// Set in the constructor, so it refers to the most recently constructed instance of this
    /// script.
    /// </summary>
    public static NPCInteract Instance { get; private set; }

    // Toggle to enable/disable the interaction system
    public bool isNPCInteractEnabled = true;

    /// <summary>
    /// Game.GameTime in milliseconds at the last settings reload. Starting at 0 makes the first
    /// reload happen as soon as game time passes 1000 ms.
    /// </summary>
    private double lastNPCInteractLoadTime = 0;
    /// <summary>
    /// The ped the menu is open for. The key handler also sets it to a chosen corpse before an
    /// exchange or grab, because those methods read it. ResetNPCLook clears it.
    /// </summary>
    private Ped targetedNPC;
    /// <summary>
    /// Set together with isGrabbed by InitAttachedCorpseGrab and cleared by ReleaseGrab. OnTick
    /// checks both before treating a carry as active.
    /// </summary>
    private Ped grabbedPed;
    /// <summary>
    /// Set when a new living target is taken. OnTick's reset path only runs while this and
    /// targetedNPC are both set.
    /// </summary>
    private bool lookAtNPC;
    /// <summary>
    /// True while the menu for targetedNPC stays on screen without aiming. ExecuteAction clears it
    /// for every option except index 3, and some actions set it back to keep the menu open.
    /// </summary>
    private bool isNPCInteracting;
    private bool isGrabbed;
    /// <summary>
    /// True during the TriggerWeaponExchange countdown. While it is set, the key handler ignores
    /// input and the grab hint is hidden.
    /// </summary>
    private bool isChallengingWeapon;
    /// <summary>
    /// Row index from 0 to menuOptions.Count - 1. HandleMenuInput wraps it at both ends.
    /// </summary>
    private int menuSelection;
    /// <summary>
    /// Stops RobNPC from starting again while its progress loop is still running.
    /// </summary>
    private bool isRobbing;
    /// <summary>
    /// A dead ped remembered from aiming or from a fatal gesture, so the key handler can act on it
    /// after targetedNPC moves on.
    /// </summary>
    private Ped lastTargetedCorpse;

    /// <summary>
    /// The row order must match the cases 0 to 4 in ExecuteAction, since the selected index is
    /// passed there directly.
    /// </summary>
    private List<string> menuOptions = new List<string> { sollatix.bct.ahY(), sollatix.bct.ahy(), sollatix.bct.ahZ(), sollatix.bct.ahz(), sollatix.bct.aIA() };
    /// <summary>
    /// Normalized screen coordinates (0 to 1). DrawMenu scales them by 1280 x 720 to place the
    /// sprites.
    /// </summary>
    private float menuCenterX = 0.65f;
    private float menuCenterY = 0.4f;
    /// <summary>
    /// Checked with IsKeyPressed, which is true for as long as the key is down. The Attack control
    /// is only true on the frame it is pressed.
    /// </summary>
    private System.Windows.Forms.Keys interactMenuKey = System.Windows.Forms.Keys.E;
    private System.Windows.Forms.Keys cancelMenuKey = System.Windows.Forms.Keys.X;
    /// <summary>
    /// OnTick uses this with a strict less-than test. Other distance checks use literal values
    /// (3.0f, 1.5f), so changing this field does not move them.
    /// </summary>
    private float MAX_INTERACT_DISTANCE = 3f;
    /// <summary>
    /// Length of the rob progress loop. GRAB_CONFIRM_TIMEOUT_MS below sets the length of the corpse
    /// exchange countdown.
    /// </summary>
    private int ROB_TOTAL_MS = 6000;
    private int GRAB_CONFIRM_TIMEOUT_MS = 15000;
    /// <summary>
    /// Both cooldowns are compared with DateTime.Now minus the last-use time.
    /// </summary>
    private int ROB_COOLDOWN_MS = 120000;
    private int CHALLENGE_COOLDOWN_MS = 60000;
    private int INTERACT_TIMEOUT_MS = 15000;
    private float MAX_SCAN_DISTANCE = 300f;
    /// <summary>
    /// DateTime.MinValue makes the first difference huge, so the first rob and the first exchange
    /// are never blocked by a cooldown.
    /// </summary>
    private DateTime lastRobTime = DateTime.MinValue;
    private DateTime lastChallengeTime = DateTime.MinValue;
    /// <summary>
    /// Handles of corpses already used for an exchange. An entry is removed when its ped is
    /// resurrected for a grab or killed by a gesture.
    /// </summary>
    private HashSet<int> knownAmbientRecipients = new HashSet<int>();
    /// <summary>
    /// Handles of witnesses that have already reacted during the current carry. Cleared when a new
    /// carry starts.
    /// </summary>
    private HashSet<int> alertedWitnesses = new HashSet<int>();
    /// <summary>
    /// Pairs of a ped and the Game.GameTime (ms) at which its voice is reset. ProcessVoiceResets
    /// drains the list each tick.
    /// </summary>
    private List<Tuple<Ped, int>> pendingVoiceResets = new List<Tuple<Ped, int>>();

    /// <summary>
    /// Each tuple holds an animation dictionary and a clip name. The dictionary is loaded with
    /// PlayAndWaitForAnim before the clip is played.
    /// </summary>
    private readonly Tuple<string, string> menacingPoint = Tuple.Create(sollatix.bct.aIa(), sollatix.bct.aIB());
    private readonly string menacingSound = sollatix.bct.tJ();
    /// <summary>
    /// Dictionary and clip for the carried body, followed by the dictionary and clip for the
    /// player's carry pose.
    /// </summary>
    private readonly string grabCarryDict = sollatix.bct.aIb();
    private readonly string grabCarryCorpse = sollatix.bct.aIC();
    private readonly string playerCarryDict = sollatix.bct.aIc();
    private readonly string playerCarryPlayer = sollatix.bct.aID();
    private readonly Tuple<string, string> pointWristChallenge = Tuple.Create(sollatix.bct.aId(), sollatix.bct.aIE());
    private readonly string challengeSound = sollatix.bct.aIe();

    /// <summary>
    /// RequestWeaponExchange picks one of these dictionary and clip pairs uniformly at random.
    /// </summary>
    private readonly List<Tuple<string, string>> menacingHandoverAnims = new List<Tuple<string, string>>
    {
        Tuple.Create(sollatix.bct.aIF(), sollatix.bct.aIf()),
        Tuple.Create(sollatix.bct.aIG(), sollatix.bct.aIg()),
        Tuple.Create(sollatix.bct.aIH(), sollatix.bct.aIE()),
        Tuple.Create(sollatix.bct.aIh(), sollatix.bct.aII()),
        Tuple.Create(sollatix.bct.aIi(), sollatix.bct.aIJ()),
        Tuple.Create(sollatix.bct.aIi(), sollatix.bct.aIj()),
        Tuple.Create(sollatix.bct.aIi(), sollatix.bct.aIK()),
        Tuple.Create(sollatix.bct.aIi(), sollatix.bct.aIk())
    };

    // Speech line and voice pairs spoken by the player
    private readonly List<Tuple<string, string>> playerSpeechLines = new List<Tuple<string, string>>
    {
        Tuple.Create(sollatix.bct.aIL(), sollatix.bct.aIl()),
        Tuple.Create(sollatix.bct.aIL(), sollatix.bct.aIM()),
        Tuple.Create(sollatix.bct.aIL(), sollatix.bct.aIm()),
        Tuple.Create(sollatix.bct.aIL(), sollatix.bct.aIN()),
        Tuple.Create(sollatix.bct.aIL(), sollatix.bct.aIn()),
        Tuple.Create(sollatix.bct.aIL(), sollatix.bct.aIO()),
        Tuple.Create(sollatix.bct.aIL(), sollatix.bct.aIo()),
        Tuple.Create(sollatix.bct.aIL(), sollatix.bct.aIP()),
        Tuple.Create(sollatix.bct.aIL(), sollatix.bct.aIp()),
        Tuple.Create(sollatix.bct.aIQ(), sollatix.bct.aIP()),
        Tuple.Create(sollatix.bct.aIQ(), sollatix.bct.aIq()),
        Tuple.Create(sollatix.bct.aIQ(), sollatix.bct.aIM()),
        Tuple.Create(sollatix.bct.aIQ(), sollatix.bct.aIp()),
        Tuple.Create(sollatix.bct.aIQ(), sollatix.bct.aIm()),
        Tuple.Create(sollatix.bct.aIQ(), sollatix.bct.aIN()),
        Tuple.Create(sollatix.bct.aIQ(), sollatix.bct.aIn()),
        Tuple.Create(sollatix.bct.aIQ(), sollatix.bct.aIo()),
        Tuple.Create(sollatix.bct.aIQ(), sollatix.bct.aIO()),
        Tuple.Create(sollatix.bct.aIR(), sollatix.bct.aIp()),
        Tuple.Create(sollatix.bct.aIR(), sollatix.bct.aIq()),
        Tuple.Create(sollatix.bct.aIR(), sollatix.bct.aIP())
    };

    /// <summary>
    /// PlayNPCVoice draws from this list for every ped that is not Gender.Female.
    /// </summary>
    private readonly List<string> maleVoices = new List<string>
    {
        sollatix.bct.aIr(), sollatix.bct.aIS(), sollatix.bct.aIs(), sollatix.bct.aIT(), sollatix.bct.aIt(), sollatix.bct.aIU(),
        sollatix.bct.aIu(), sollatix.bct.aIV(), sollatix.bct.aIv(), sollatix.bct.aIW(), sollatix.bct.aIw(), sollatix.bct.aIX()
    };

    private readonly List<string> femaleVoices = new List<string>
    {
        sollatix.bct.aIx(), sollatix.bct.aIY(), sollatix.bct.aIy(), sollatix.bct.aIZ(), sollatix.bct.aIz(), sollatix.bct.aiA(),
        sollatix.bct.aia(), sollatix.bct.aiB()
    };

    /// <summary>
    /// Model hashes built from the INI blacklist. LoadIniConfig only adds entries, so a name
    /// removed from the file stays blacklisted until the script is constructed again.
    /// </summary>
    private List<int> blacklistedModels = new List<int>();

    /// <summary>
    /// Loads the settings before the event handlers are attached, so the first tick already has the
    /// enabled flag and the blacklist.
    /// </summary>
    public NPCInteract()
    {
        Instance = this;
        LoadIniConfig();
        Tick += OnTick;
        KeyDown += OnKeyDown;
        // An Interval of 0 runs OnTick every frame. The menu sprites, text and hints are drawn per
        // frame and only stay visible if redrawn each time.
        Interval = 0;
    }

    /// <summary>
    /// Loads settings from the Settings.ini file using INI format.
    /// </summary>
    public void LoadIniConfig()
    {
        // Forced to true before parsing, so a file with no valid enabled line leaves the system
        // on.
        string iniPath = sollatix.bct.aET();
        isNPCInteractEnabled = true;
        if (System.IO.File.Exists(iniPath))
        {
            try
            {
                string[] lines = System.IO.File.ReadAllLines(iniPath);
                // Each recognised header turns its own flag on and the other off. Any other header
                // changes neither flag, so the lines after it still count as part of the previous
                // section.
                bool inNPCInteractBlacklist = false;
                bool inMainSection = false;
                foreach (string rawLine in lines)
                {
                    string line = rawLine.Trim();

                    // Detect section headers
                    if (line.StartsWith(sollatix.bct.nY()))
                    {
                        inMainSection = true;
                        inNPCInteractBlacklist = false;
                        continue;
                    }
                    if (line.StartsWith(sollatix.bct.aib()))
                    {
                        inNPCInteractBlacklist = true;
                        inMainSection = false;
                        continue;
                    }

                    // Parse enabled setting
                    if (inMainSection && line.StartsWith(sollatix.bct.aEt()))
                    {
                        // A matching key line without '=' makes parts[1] throw. The outer catch
                        // swallows that and stops parsing the rest of the file.
                        var parts = line.Split('=');
                        if (bool.TryParse(parts[1].Trim(), out bool enabled))
                        {
                            isNPCInteractEnabled = enabled;
                        }
                    }

                    // Parse NPCInteract blacklist models
                    if (inNPCInteractBlacklist && !string.IsNullOrEmpty(line) && !line.StartsWith(sollatix.bct.c()))
                    {
                        // Commas and spaces both separate names, and empty pieces are dropped, so
                        // "a, b  c" gives "a", "b" and "c".
                        var models = line.Split(new[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries);
                        foreach (var model in models)
                        {
                            string modelName = model.Trim();
                            if (!string.IsNullOrEmpty(modelName))
                            {
                                // GET_HASH_KEY gives the same value that Model.Hash holds, which
                                // is what IsBlacklisted compares. Names that are already present
                                // are not added again.
                                int hash = Function.Call<int>(Hash.GET_HASH_KEY, modelName);
                                if (!blacklistedModels.Contains(hash))
                                {
                                    blacklistedModels.Add(hash);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                // silent - fall back to defaults
            }
        }
        else
        {
            // Create default file if none exists
            try
            {
                // A missing file is created with this default text but not parsed on this call.
                // Values come from the field defaults until the next reload reads the new file.
                string defaultIni = sollatix.bct.aiC();
                System.IO.File.WriteAllText(iniPath, defaultIni);
            }
            catch { }
        }
    }

    /// <summary>
    /// A null or removed ped counts as not blacklisted.
    /// </summary>
    private bool IsBlacklisted(Ped ped)
    {
        if (ped == null || !ped.Exists())
            return false;
        return blacklistedModels.Contains(ped.Model.Hash);
    }

    private void OnTick(object sender, EventArgs e)
    {
        // Game.GameTime is in milliseconds, so the settings file is re-read from disk about once a
        // second while the script runs.
        if (Game.GameTime - lastNPCInteractLoadTime > 1000) // Check INI every 1s for real-time updates
        {
            LoadIniConfig();
            lastNPCInteractLoadTime = Game.GameTime;
        }

        // Runs before the enabled and mission checks, so queued voice resets still finish while
        // the system is off or a mission is active.
        ProcessVoiceResets();

        if (!isNPCInteractEnabled)
            return;

        // Disable in missions or cutscenes
        if (Game.IsMissionActive || Game.IsCutsceneActive)
            return;

        try
        {
            var player = Game.Player.Character;

            // Handle grab logic first
            CheckGrabbedPed();
            // A carry takes priority: no menu or aim targeting runs until Context or
            // CellphoneCancel drops the body.
            if (isGrabbed && grabbedPed != null && grabbedPed.Exists())
            {
                // Monitor input to release grab
                if (Game.IsControlJustPressed(GTA.Control.Context) || Game.IsControlJustPressed(GTA.Control.CellphoneCancel))
                {
                    ReleaseGrab();
                }
                return;
            }

            // Check if player is near a body to show the grab hint
            CheckGrabTarget(player);

            // Once the menu is open it stays up without aiming. It ends on cancel, on an action
            // that clears isNPCInteracting, or on the NPC's death.
            if (isNPCInteracting && targetedNPC != null && targetedNPC.Exists())
            {
                // Stop interacting if the NPC died
                if (targetedNPC.IsDead)
                {
                    // Clears the player's aim or look task that FacePlayerTowardsNPC started.
                    isNPCInteracting = false;
                    Game.Player.Character.Task.ClearAll();
                    GTA.UI.Screen.ShowHelpTextThisFrame(sollatix.bct.aic());
                    return;
                }

                // Keep the player facing the NPC
                FacePlayerTowardsNPC(player, targetedNPC);

                if (targetedNPC.IsDead)
                {
                    GTA.UI.Screen.ShowHelpTextThisFrame(sollatix.bct.aic());
                    return;
                }

                // Drawing comes before input, so the frame that changes the selection still shows
                // the old highlight.
                DrawMenu();
                HandleMenuInput();
                return;
            }

            // Determine currently targeted entity (NPC or Corpse)
            if (Game.Player.IsAiming)
            {
                // Casts 100 units from the gameplay camera along its direction and only reports
                // peds.
                RaycastResult raycast = World.Raycast(GameplayCamera.Position,
                    GameplayCamera.Position + GameplayCamera.Direction * 100f, IntersectFlags.Peds);
                if (raycast.DidHit && raycast.HitEntity is Ped ped && ped != player && ped.IsHuman)
                {
                    if (!ped.IsInVehicle()) // Only proceed if ped is on foot
                    {
                        float dist = player.Position.DistanceTo(ped.Position);

                        // Strict comparison: with a limit of 3, a ped exactly 3 units away is
                        // ignored.
                        if (dist < MAX_INTERACT_DISTANCE)
                        {
                            if (!IsBlacklisted(ped))
                            {
                                // Setup only runs for a different ped. Aiming again at the same
                                // ped does not freeze it again or reset the selection.
                                if (ped != targetedNPC)
                                {
                                    targetedNPC = ped;
                                    if (ped.IsAlive)
                                    {
                                        lookAtNPC = true;
                                        isNPCInteracting = true;
                                        menuSelection = 0;

                                        // Keep the ped in place and calm while the menu is open
                                        ped.BlockPermanentEvents = true;
                                        ped.AlwaysKeepTask = true;
                                        ped.IsPositionFrozen = true;

                                        Function.Call(Hash.SET_PED_DROPS_WEAPONS_WHEN_DEAD, ped, false);
                                        Function.Call(Hash.SET_PED_COMBAT_ATTRIBUTES, ped, 17, true);
                                        Function.Call(Hash.SET_PED_FLEE_ATTRIBUTES, ped, 0, false);
                                        Function.Call(Hash.SET_PED_SEEING_RANGE, ped, 0f);
                                        Function.Call(Hash.SET_PED_HEARING_RANGE, ped, 0f);
                                        Function.Call(Hash.SET_PED_ALERTNESS, ped, 0);
                                        Function.Call(Hash.SET_PED_CONFIG_FLAG, ped, 301, true);

                                        // The dictionary must be loaded before the looped idle
                                        // clip can play on the ped.
                                        PlayAndWaitForAnim(sollatix.bct.aiD());
                                        ped.Task.PlayAnimation(sollatix.bct.aiD(), sollatix.bct.aid(), 8.0f, -1, AnimationFlags.Loop);

                                        Game.Player.CanControlCharacter = true;
                                    }
                                }

                                // A dead ped only gets the hint. It is remembered so a later key
                                // press can act on it without aiming again.
                                if (ped.IsDead)
                                {
                                    lastTargetedCorpse = ped;
                                    GTA.UI.Screen.ShowHelpTextThisFrame(sollatix.bct.aic());
                                }
                                else
                                {
                                    // Also reached each frame the player keeps aiming at the same
                                    // living ped after its setup has run.
                                    FacePlayerTowardsNPC(player, ped);
                                    DrawMenu();
                                    HandleMenuInput();
                                }
                                return;
                            }
                        }
                    }
                }
            }

            // Reset tracking if target lost
            if (targetedNPC != null && lookAtNPC)
            {
                if (!targetedNPC.IsDead || targetedNPC != lastTargetedCorpse)
                {
                    ResetNPCLook(false);
                    targetedNPC = null;
                }
            }

            // Reached only when no menu returned earlier this tick, so both flags drop as soon as
            // the aim leaves the target.
            lookAtNPC = false;
            isNPCInteracting = false;
        }
        catch (Exception) { }
    }

    /// <summary>
    /// Runs every tick during a carry and lets at most one new witness react per tick.
    /// </summary>
    private void CheckGrabbedPed()
    {
        if (!isGrabbed || grabbedPed == null || !grabbedPed.Exists())
        {
            return;
        }

        Ped player = Game.Player.Character;

        // Find a nearby ped of the watched group that can see the player
        foreach (var p in World.GetNearbyPeds(player.Position, 20.0f))
        {
            // The group hash is regenerated for every nearby ped. Only the first matching witness
            // with line of sight reacts each tick, and each witness reacts once per carry.
            if (p.Exists() && !p.IsDead && !alertedWitnesses.Contains(p.Handle) && p.RelationshipGroup == (RelationshipGroup)Game.GenerateHash(sollatix.bct.aiE()) && Function.Call<bool>(Hash.HAS_ENTITY_CLEAR_LOS_TO_ENTITY, p.Handle, player.Handle, 17))
            {
                // Recorded before the reaction, so the same ped never reacts twice during one
                // carry.
                alertedWitnesses.Add(p.Handle);
                LoopNPCSignalSuggest(p);
                break;
            }
        }
    }

    /// <summary>
    /// The witness speaks, aims at the player for 5000 ms, and the player gets a notification.
    /// </summary>
    private void LoopNPCSignalSuggest(Ped npc)
    {
        Ped player = Game.Player.Character;

        // Witness calls out
        Function.Call(Hash.PLAY_PED_AMBIENT_SPEECH_NATIVE, npc.Handle, sollatix.bct.aie(), sollatix.bct.aiF(), 0);

        npc.Task.AimAt(player, 5000);

        // Maintain wanted level condition
        if (Game.Player.WantedLevel < 2)
        {
            Game.Player.WantedLevel = 2;
        }

        ShowNotification(sollatix.bct.aif(), true);
    }

    /// <summary>
    /// Shows the hint for the first dead, human, non-blacklisted ped within 1.5 units. Stops after
    /// that ped whether or not the hint was shown.
    /// </summary>
    private void CheckGrabTarget(Ped player)
    {
        foreach (var ped in World.GetNearbyPeds(player.Position, 1.5f))
        {
            if (ped != player && ped.IsDead && ped.IsHuman && !IsBlacklisted(ped))
            {
                if (isGrabbed || isChallengingWeapon)
                {
                    return;
                }

                GTA.UI.Screen.ShowHelpTextThisFrame(sollatix.bct.aic());
                return;
            }
        }
    }

    /// <summary>
    /// Any key triggers this handler. The action is picked by polling the CellphoneSelect and
    /// Context controls, so the key only serves as the moment to check.
    /// </summary>
    private void OnKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    {
        // Ignore if we are already carrying or challenging
        if (isGrabbed || isChallengingWeapon)
        {
            return;
        }

        var player = Game.Player.Character;

        // Find nearest dead human ped
        Ped attachedCorpse = targetedNPC;
        if (attachedCorpse == null || !attachedCorpse.IsDead)
        {
            attachedCorpse = lastTargetedCorpse;
            if (attachedCorpse == null || !attachedCorpse.Exists() || !attachedCorpse.IsDead)
            {
                foreach (var ped in World.GetNearbyPeds(player.Position, 3.0f))
                {
                    if (ped != player && ped.IsDead && ped.IsHuman && !IsBlacklisted(ped))
                    {
                        attachedCorpse = ped;
                        break;
                    }
                }
            }
        }

        if (attachedCorpse != null && attachedCorpse.Exists() && attachedCorpse.IsDead)
        {
            if (!IsBlacklisted(attachedCorpse))
            {
                // The corpse scan reaches 3 units but acting needs less than 1.5. A corpse found
                // at 2 units is picked but nothing happens.
                if (player.Position.DistanceTo(attachedCorpse.Position) < 1.5f)
                {
                    // Weapon Exchange Key
                    if (Game.IsControlJustPressed(GTA.Control.CellphoneSelect))
                    {
                        targetedNPC = attachedCorpse;
                        TriggerWeaponExchange();
                        return;
                    }

                    // Grab key
                    if (Game.IsControlJustPressed(GTA.Control.Context))
                    {
                        targetedNPC = attachedCorpse;
                        InitAttachedCorpseGrab();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Does nothing while the player aims, so free aiming is not overridden.
    /// </summary>
    private void FacePlayerTowardsNPC(Ped player, Ped npc)
    {
        if (player.IsAiming) return;

        // With a current weapon, both the wrapper aim task and the native aim task are given with
        // a -1 duration. Otherwise the player only looks at the NPC.
        if (player.Weapons.Current != null)
        {
            player.Task.AimAt(npc, -1);
            Function.Call(Hash.TASK_AIM_GUN_AT_ENTITY, player, npc, -1, true);
        }
        else
        {
            player.Task.LookAt(npc, -1);
        }
    }

    /// <summary>
    /// Stacks one row per option downward from menuCenterY in 0.035 steps. Each row has a 52 px
    /// background sprite, a 38 px border sprite and a label.
    /// </summary>
    private void DrawMenu()
    {
        float rowHeight = 0.035f; // uniform row height
        float startY = menuCenterY;

        for (int i = 0; i < menuOptions.Count; i++)
        {
            string option = menuOptions[i];
            float boxSize = 52f;
            // Sprite centres are converted to 1280 x 720 pixels and shifted by half the sprite
            // size. For row 0: x = 0.585 gives 748.8 - 26 = 722.8, and y = 0.4175 gives 300.6 - 26
            // = 274.6.
            float x = menuCenterX - 0.065f;
            float y = startY + rowHeight / 2f;

            // Draw dark background box for row
            Color bgColor = (i == menuSelection) ? Color.FromArgb(255, 100, 180, 255) : Color.FromArgb(220, 40, 40, 40);
            var bg = new GTA.UI.Sprite(sollatix.bct.q(), sollatix.bct.aiG(),
                new SizeF(boxSize, boxSize),
                new PointF(x * 1280f - boxSize / 2f,
                          y * 720f - boxSize / 2f),
                bgColor, 0f);
            bg.Draw();

            // Draw outer circular border
            float borderSize = 38f;
            Color borderColor = (i == menuSelection) ? Color.FromArgb(255, 200, 220, 255) : Color.FromArgb(180, 100, 100, 100);
            var borderSprite = new GTA.UI.Sprite(sollatix.bct.q(), sollatix.bct.aiG(),
                new SizeF(borderSize, borderSize),
                new PointF(x * 1280f - borderSize / 2f,
                          y * 720f - borderSize / 2f),
                borderColor, 0f);
            borderSprite.Draw();

            // Text label
            Color col = i == menuSelection ? Color.White : Color.LightGray;
            // Labels use normalized coordinates directly, placed right of the sprite centre and
            // raised by 0.013 to line up with the row.
            DrawText(option, menuCenterX - 0.05f, y - 0.013f, 0.36f, col, false);

            startY += rowHeight;
        }
    }

    private void HandleMenuInput()
    {
        if (Game.IsControlJustPressed(GTA.Control.FrontendUp))
        {
            // Adding Count before the modulo keeps the result non-negative. With 5 options, up
            // from 0 gives (0 - 1 + 5) % 5 = 4, and down from 4 gives (4 + 1) % 5 = 0.
            menuSelection = (menuSelection - 1 + menuOptions.Count) % menuOptions.Count;
            PlayNavigateSound();
        }
        if (Game.IsControlJustPressed(GTA.Control.FrontendDown))
        {
            menuSelection = (menuSelection + 1) % menuOptions.Count;
            PlayNavigateSound();
        }

        // Select action
        if (Game.IsControlJustPressed(GTA.Control.Attack) || Game.IsKeyPressed(interactMenuKey))
        {
            // If the NPC is more than 3 units away, selection is refused with a sound and notice,
            // and the menu stays open.
            if (Game.Player.Character.Position.DistanceTo(targetedNPC.Position) > 3.0f)
            {
                PlayBackSound();
                ShowNotification(sollatix.bct.aig(), true);
                return;
            }

            PlayNavigateSound();
            ExecuteAction(menuSelection);
        }

        // Cancel action
        if (Game.IsControlJustPressed(GTA.Control.FrontendCancel) || Game.IsKeyPressed(cancelMenuKey))
        {
            PlayCancelSound();
            ResetNPCLook(true);
        }
    }

    /// <summary>
    /// Maps the row index to an action. Index 1 only shows a notification.
    /// </summary>
    private void ExecuteAction(int index)
    {
        if (targetedNPC == null) return;

        // The weapon exchange keeps the interaction running
        if (index != 3)
        {
            isNPCInteracting = false;
        }

        switch (index)
        {
            case 0: RobNPC(); break;
            case 1: Notification.Show(sollatix.bct.aiH(), false); break;
            case 2: PerformMenacingGesture(); break;
            case 3: RequestWeaponExchange(); break;
            case 4: ResetNPCLook(true); break;
        }
    }

    /// <summary>
    /// Freezes the NPC, plays the rob animation, sound and speech, runs a ROB_TOTAL_MS progress
    /// loop, then pays out and makes the NPC flee. The finally block always clears the rob state
    /// and player tasks.
    /// </summary>
    private void RobNPC()
    {
        if (targetedNPC == null || !targetedNPC.Exists() || isRobbing) return;

        // Blacklisted models cannot be robbed
        if (IsBlacklisted(targetedNPC))
        {
            ShowNotification(sollatix.bct.aih(), true);
            ResetNPCLook(false);
            return;
        }

        // Anti-spam cooldown between robberies
        if ((DateTime.Now - lastRobTime).TotalMilliseconds < ROB_COOLDOWN_MS)
        {
            ShowNotification(sollatix.bct.aiI(), true);
            isNPCInteracting = true;
            return;
        }

        Ped npc = targetedNPC;
        isRobbing = true; // lock the cycle, don't reset targetedNPC to null
        try
        {
            // 1. Clear any running animations
            npc.Task.ClearAllImmediately();
            npc.IsPositionFrozen = true;
            npc.Task.StandStill(-1);

            // 2. Rob animation
            PlayAndWaitForAnim(sollatix.bct.aii());
            Game.Player.Character.Task.PlayAnimation(sollatix.bct.aii(), sollatix.bct.aaF(), 1.0f, -1, AnimationFlags.Loop | AnimationFlags.UpperBodyOnly | AnimationFlags.AllowRotation);

            PlayAudioAsset(sollatix.bct.aiJ());

            // 3. Player speech line
            PlayPlayerSpeech();

            // Leaves a gap between the player's speech line and the NPC's voice line.
            Wait(800);

            PlayNPCVoice(npc);

            // 4. Progress loop
            DateTime robStartTime = DateTime.Now;
            float elapsed = 0f;

            // Elapsed time comes from the wall clock, so the loop lasts about ROB_TOTAL_MS
            // regardless of frame rate. Each pass draws the bar and yields one frame.
            while (elapsed < ROB_TOTAL_MS)
            {
                elapsed = (float)(DateTime.Now - robStartTime).TotalMilliseconds;
                // The final pass can overshoot the total, so the displayed value is clamped.
                float displayElapsed = Math.Min(elapsed, ROB_TOTAL_MS);

                // Draw progress bar layout
                DrawProgressBarEnhanced(
                    new Vector2(0.5f, 0.8f),
                    0.200f,
                    0.037f,
                    displayElapsed,
                    ROB_TOTAL_MS,
                    Color.FromArgb(1, 0, 0, 0),
                    Color.FromArgb(150, 0, 0, 0),
                    sollatix.bct.aij()
                );

                // Returning here still runs the finally block, and lastRobTime is not updated, so
                // an aborted rob starts no cooldown.
                if (!npc.Exists() || npc.IsDead)
                {
                    ShowNotification(sollatix.bct.aiK(), true);
                    Game.Player.Character.Task.ClearAll();
                    isRobbing = false;
                    return;
                }

                Wait(0);
            }

            // 5. Robbed successfully
            int moneyFound = new System.Random().Next(150, 650);
            try
            {
                // A null wallet adds no money and shows no message. An exception while crediting
                // shows the error notice.
                if (PlayerCompanion.Companion.Wallet != null)
                {
                    PlayerCompanion.Companion.Wallet.Money += moneyFound;
                    ShowNotification(string.Format(sollatix.bct.aik(), moneyFound), false);
                }
            }
            catch
            {
                ShowNotification(sollatix.bct.aiL(), true);
            }

            // 6. Release frozen NPC and let them flee
            npc.IsPositionFrozen = false;
            Function.Call(Hash.SET_PED_CONFIG_FLAG, npc, 301, false);
            npc.Task.ReactAndFlee(Game.Player.Character);
            // Only a completed rob starts the cooldown.
            lastRobTime = DateTime.Now;
        }
        finally
        {
            isRobbing = false;
            Game.Player.Character.Task.ClearAll();
            isNPCInteracting = false;
            StopNativeSound();
        }
    }

    /// <summary>
    /// Plays a 1200 ms point clip, a sound and a gender-matched NPC speech, then removes 50 health
    /// and applies a damage pack.
    /// </summary>
    private void PerformMenacingGesture()
    {
        if (targetedNPC == null || !targetedNPC.Exists() || targetedNPC.IsDead) return;

        // Blacklist check
        if (IsBlacklisted(targetedNPC))
        {
            ShowNotification(sollatix.bct.aih(), true);
            ResetNPCLook(false);
            return;
        }

        Ped player = Game.Player.Character;
        Ped npc = targetedNPC;
        // Point animation
        PlayAndWaitForAnim(menacingPoint.Item1);
        player.Task.PlayAnimation(menacingPoint.Item1, menacingPoint.Item2, 8.0f, 1.0f, 1200, AnimationFlags.None, 0f);
        Wait(500);
        PlayAudioAsset(menacingSound);

        // NPC reaction speech
        if (npc.Gender == Gender.Female)
        {
            Function.Call(Hash.PLAY_PED_AMBIENT_SPEECH_NATIVE, npc.Handle, sollatix.bct.ail(), sollatix.bct.aiM(), sollatix.bct.aiF(), 0);
        }
        else
        {
            Function.Call(Hash.PLAY_PED_AMBIENT_SPEECH_NATIVE, npc.Handle, sollatix.bct.aim(), sollatix.bct.aiN(), sollatix.bct.aiF(), 0);
        }

        Wait(700);

        // Injure
        npc.Health -= 50;
        Function.Call(Hash.APPLY_PED_DAMAGE_PACK, npc.Handle, sollatix.bct.ain(), 100.0f, 100.0f);

        player.Task.ClearAll();

        // A killed NPC becomes the remembered corpse and is removed from the exchanged set, so it
        // can be exchanged or grabbed. A survivor keeps the menu open.
        if (npc.IsDead)
        {
            isNPCInteracting = false;
            lastTargetedCorpse = npc;
            knownAmbientRecipients.Remove(npc.Handle);
        }
        else
        {
            isNPCInteracting = true;
        }
    }

    /// <summary>
    /// Turns targetedNPC, a dead ped within 3 units, into a carried body attached to the player.
    /// Each step depends on the one before it: control, mission entity, resurrection, task clear,
    /// flags, animation load, then attach.
    /// </summary>
    private void InitAttachedCorpseGrab()
    {
        if (targetedNPC == null || !targetedNPC.IsDead || isGrabbed)
        {
            return;
        }

        // Blacklist check
        if (IsBlacklisted(targetedNPC))
        {
            ShowNotification(sollatix.bct.aiO(), true);
            return;
        }

        Ped player = Game.Player.Character;
        if (player.Position.DistanceTo(targetedNPC.Position) > 3.0f)
        {
            return;
        }

        grabbedPed = targetedNPC;
        isGrabbed = true;
        // A new carry starts with no witnesses recorded, so peds that reacted during an earlier
        // carry can react again.
        alertedWitnesses.Clear();
        lastTargetedCorpse = null;

        // Take control of the body
        Function.Call(Hash.NETWORK_REQUEST_CONTROL_OF_ENTITY, grabbedPed.Handle);

        // Waits frame by frame with no timeout until control is reported.
        while (!Function.Call<bool>(Hash.NETWORK_HAS_CONTROL_OF_ENTITY, grabbedPed.Handle))
        {
            Wait(0);
        }

        Function.Call(Hash.SET_ENTITY_AS_MISSION_ENTITY, grabbedPed.Handle, true, true);

        // The body is revived at 1 health and made invincible before its carry clip plays.
        // ReleaseGrab sets health back to 0.
        if (grabbedPed.IsDead)
        {
            Function.Call(Hash.RESURRECT_PED, grabbedPed.Handle);
            grabbedPed.Health = 1;
            grabbedPed.IsInvincible = true;
            knownAmbientRecipients.Remove(grabbedPed.Handle);
        }

        // The position is captured before the immediate task clear and written back afterwards, so
        // the body stays where it was picked up.
        Vector3 currentPos = grabbedPed.Position;
        Function.Call(Hash.CLEAR_PED_TASKS_IMMEDIATELY, grabbedPed.Handle);
        grabbedPed.Position = currentPos;

        Function.Call(Hash.SET_PED_CAN_PLAY_AMBIENT_ANIMS, grabbedPed.Handle, false);
        Function.Call(Hash.SET_PED_CAN_PLAY_AMBIENT_BASE_ANIMS, grabbedPed.Handle, false);
        Function.Call(Hash.SET_PED_CAN_BE_TARGETTED, grabbedPed.Handle, false);
        Function.Call(Hash.SET_PED_SUFFERS_CRITICAL_HITS, grabbedPed.Handle, false);
        Function.Call(Hash.SET_PED_CONFIG_FLAG, grabbedPed.Handle, 281, true);
        Function.Call(Hash.SET_PED_CONFIG_FLAG, grabbedPed.Handle, 292, true);
        Function.Call(Hash.STOP_PED_SPEAKING, grabbedPed.Handle, true);
        Function.Call(Hash.SET_PED_CONFIG_FLAG, grabbedPed.Handle, 301, true);

        Wait(300);

        // Both dictionaries must be loaded before the two TASK_PLAY_ANIM calls below.
        PlayAndWaitForAnim(grabCarryDict);
        PlayAndWaitForAnim(playerCarryDict);

        Function.Call(Hash.TASK_PLAY_ANIM, grabbedPed.Handle, grabCarryDict, grabCarryCorpse, 8.0f, -1.0f, -1, 1, 1.0f, false, false, false);
        Function.Call(Hash.TASK_PLAY_ANIM, Game.Player.Character.Handle, playerCarryDict, playerCarryPlayer, 1.0f, -1.0f, -1, 50, 0.0f, false, false, false);
        // Attaches the body to the player's bone 40269 with the fixed offset and rotation given
        // here.
        Function.Call(Hash.ATTACH_ENTITY_TO_ENTITY, grabbedPed.Handle, Game.Player.Character.Handle, Function.Call<int>(Hash.GET_PED_BONE_INDEX, Game.Player.Character.Handle, 40269), -0.1f, 0.0f, 0.1f, 25.0f, -290.0f, -150.0f, true, true, false, true, 0, true);
    }

    /// <summary>
    /// Detaches the body, ends the carry poses, returns it to 0 health, and places it 1 unit ahead
    /// of the player and 0.5 below.
    /// </summary>
    private void ReleaseGrab()
    {
        if (!isGrabbed || grabbedPed == null || !grabbedPed.Exists()) return;

        Function.Call(Hash.DETACH_ENTITY, grabbedPed.Handle, true, false);
        grabbedPed.Task.ClearAllImmediately();
        Game.Player.Character.Task.ClearAll();

        grabbedPed.Health = 0;
        grabbedPed.IsPositionFrozen = false;
        Function.Call(Hash.SET_PED_CONFIG_FLAG, grabbedPed.Handle, 301, false);

        Vector3 playerPos = Game.Player.Character.Position;
        Vector3 forward = Game.Player.Character.ForwardVector;
        // For a player at (10, 20, 30) facing +Y, the body is placed at (10, 21, 29.5).
        Vector3 dropPos = playerPos + forward * 1.0f + new Vector3(0, 0, -0.5f);
        grabbedPed.Position = dropPos;

        grabbedPed.IsPersistent = false;
        isGrabbed = false;
        grabbedPed = null;
    }

    /// <summary>
    /// Exchange on a dead targetedNPC. It is refused for blacklisted models, for corpses already
    /// used, and during the 60000 ms cooldown.
    /// </summary>
    private void TriggerWeaponExchange()
    {
        if (targetedNPC == null || !targetedNPC.IsDead || isChallengingWeapon) return;

        // Blacklist check
        if (IsBlacklisted(targetedNPC))
        {
            ShowNotification(sollatix.bct.aih(), true);
            ResetNPCLook(false);
            return;
        }

        if (knownAmbientRecipients.Contains(targetedNPC.Handle))
        {
            ShowNotification(sollatix.bct.aio(), true);
            return;
        }

        if ((DateTime.Now - lastChallengeTime).TotalMilliseconds < CHALLENGE_COOLDOWN_MS)
        {
            ShowNotification(sollatix.bct.aiP(), true);
            return;
        }

        isChallengingWeapon = true;
        Ped player = Game.Player.Character;
        Ped receiverNPC = targetedNPC;

        // Simple wrist gesture
        PlayAndWaitForAnim(pointWristChallenge.Item1);
        player.Task.PlayAnimation(pointWristChallenge.Item1, pointWristChallenge.Item2, 8.0f, -1, AnimationFlags.Loop);
        PlayAudioAsset(challengeSound);

        // Wait for the timer or for the player to walk away
        DateTime startTicks = DateTime.Now;
        float elapsed = 0f;
        while (elapsed < GRAB_CONFIRM_TIMEOUT_MS && isChallengingWeapon)
        {
            elapsed = (float)(DateTime.Now - startTicks).TotalMilliseconds;
            float displayElapsed = Math.Min(elapsed, GRAB_CONFIRM_TIMEOUT_MS);

            DrawProgressBarEnhanced(
                new Vector2(0.5f, 0.8f),
                0.200f,
                0.037f,
                displayElapsed,
                GRAB_CONFIRM_TIMEOUT_MS,
                Color.FromArgb(1, 0, 0, 0),
                Color.FromArgb(150, 0, 0, 0),
                sollatix.bct.aip()
            );

            if (player.Position.DistanceTo(receiverNPC.Position) > 3.0f)
            {
                ShowNotification(sollatix.bct.aiQ(), true);
                isChallengingWeapon = false;
                player.Task.ClearAll();
                return;
            }

            if (!receiverNPC.Exists())
            {
                ShowNotification(sollatix.bct.aiq(), true);
                isChallengingWeapon = false;
                player.Task.ClearAll();
                return;
            }

            Wait(0);
        }

        if (isChallengingWeapon)
        {
            // Success/Rejection
            Random rnd = new Random();
            // The dice value runs from 1 to 10. Values 2 to 10 pay 50 to 100, which is 9 chances
            // in 10. A 1 only shows a message.
            int dice = rnd.Next(1, 11);
            int reward = 0;

            knownAmbientRecipients.Add(targetedNPC.Handle); // Prevent repeat exchange on same corpse

            // The reward is only credited when the wallet is non-null.
            if (dice >= 2)
            {
                reward = rnd.Next(50, 101);
                if (PlayerCompanion.Companion.Wallet != null)
                {
                    PlayerCompanion.Companion.Wallet.Money += reward;
                    ShowNotification(string.Format(sollatix.bct.aiR(), reward), false);
                }
            }
            else
            {
                ShowNotification(sollatix.bct.air(), false);
            }

            player.Task.ClearAll();
            // The cooldown starts only after a completed countdown, whatever the dice result.
            lastChallengeTime = DateTime.Now;
        }
        isChallengingWeapon = false;
    }

    /// <summary>
    /// Menu option 3 on a living NPC plays a random handover clip for 2000 ms, then the player's
    /// speech and the NPC's voice. No reward is given.
    /// </summary>
    private void RequestWeaponExchange()
    {
        if (targetedNPC == null || !targetedNPC.Exists()) return;

        Ped player = Game.Player.Character;
        var handover = menacingHandoverAnims[new System.Random().Next(menacingHandoverAnims.Count)];

        PlayAndWaitForAnim(handover.Item1);
        player.Task.PlayAnimation(handover.Item1, handover.Item2, 2.0f, 0.6f, 2000, AnimationFlags.None, 0f);

        PlayPlayerSpeech();

        Wait(800); // wait for mid-anim hand extension

        PlayNPCVoice(targetedNPC);

        // Returns the NPC to the looped idle clip used when the menu opened. Setting
        // isNPCInteracting keeps the menu up.
        targetedNPC.Task.PlayAnimation(sollatix.bct.aiD(), sollatix.bct.aid(), 8.0f, -1, AnimationFlags.Loop);

        isNPCInteracting = true;
    }

    /// <summary>
    /// Gives the NPC a random voice for its gender, plays a speech line and restores the voice after 4 seconds.
    /// </summary>
    private void PlayNPCVoice(Ped npc)
    {
        if (!npc.Exists()) return;

        // Female peds draw from femaleVoices and every other ped from maleVoices.
        var voices = npc.Gender == Gender.Female ? femaleVoices : maleVoices;
        if (voices.Count == 0) return;

        string voice = voices[new System.Random().Next(voices.Count)];
        Function.Call(Hash.SET_AMBIENT_VOICE_NAME, npc.Handle, voice);
        Function.Call(Hash.PLAY_PED_AMBIENT_SPEECH_WITH_VOICE_NATIVE, npc.Handle, sollatix.bct.aiS(), voice, sollatix.bct.ais(), 0);

        // The voice reset is queued for about 4000 ms later and runs on the script tick. The
        // Exists check is the only guard.
        ScheduleVoiceReset(npc, 4000);
    }

    /// <summary>
    /// Any queued entry for the same handle is removed first, so only the latest due time counts.
    /// Scheduling at GameTime 10000 with 4000 gives 14000, and a new call at 12000 replaces it with
    /// 16000.
    /// </summary>
    private void ScheduleVoiceReset(Ped ped, int delayMs)
    {
        pendingVoiceResets.RemoveAll(r => r.Item1.Handle == ped.Handle);
        pendingVoiceResets.Add(Tuple.Create(ped, Game.GameTime + delayMs));
    }

    private void ProcessVoiceResets()
    {
        // Iterates backwards so RemoveAt does not shift entries that have not been checked yet.
        for (int i = pendingVoiceResets.Count - 1; i >= 0; i--)
        {
            var entry = pendingVoiceResets[i];
            if (Game.GameTime < entry.Item2) continue;
            if (entry.Item1.Exists())
            {
                Function.Call(Hash.SET_AMBIENT_VOICE_NAME, entry.Item1.Handle, sollatix.bct.ae());
            }
            // The entry is removed once due, even when the ped no longer exists and its voice is
            // not reset.
            pendingVoiceResets.RemoveAt(i);
        }
    }

    /// <summary>
    /// Plays a random speech line on the player and restores the voice after 3 seconds.
    /// </summary>
    private void PlayPlayerSpeech()
    {
        // Picks one speech name and voice pair at random. The voice is set on the player before
        // the speech plays.
        var line = playerSpeechLines[new System.Random().Next(playerSpeechLines.Count)];
        string speechName = line.Item1;
        string voiceName = line.Item2;
        Ped player = Game.Player.Character;
        Function.Call(Hash.SET_AMBIENT_VOICE_NAME, player.Handle, voiceName);
        Function.Call(Hash.PLAY_PED_AMBIENT_SPEECH_NATIVE, player.Handle, speechName, sollatix.bct.ais());

        // This is the same pattern as PlayNPCVoice, with a 3000 ms delay. A second speech within 3
        // s replaces the queued reset.
        ScheduleVoiceReset(player, 3000);
    }

    /// <summary>
    /// Releases the target from the menu state and sends it fleeing. A null or removed ped returns
    /// immediately, leaving targetedNPC and the flags as they were.
    /// </summary>
    private void ResetNPCLook(bool showMessage)
    {
        if (targetedNPC == null || !targetedNPC.Exists()) return;

        Ped targetNPCRef = targetedNPC;

        if (showMessage)
        {
            ShowSubtitle(sollatix.bct.aiT(), 3000);
        }

        // Release frozen AI
        targetNPCRef.BlockPermanentEvents = false;
        targetNPCRef.AlwaysKeepTask = false;
        targetNPCRef.IsPositionFrozen = false;
        Function.Call(Hash.SET_PED_FLEE_ATTRIBUTES, targetNPCRef, 0, true);
        Function.Call(Hash.SET_PED_SEEING_RANGE, targetNPCRef, 50f);
        Function.Call(Hash.SET_PED_HEARING_RANGE, targetNPCRef, 50f);
        Function.Call(Hash.SET_PED_ALERTNESS, targetNPCRef, 2);
        Function.Call(Hash.SET_PED_CONFIG_FLAG, targetNPCRef, 301, false);
        // Tasks are cleared immediately so the looped idle clip stops before the flee task starts.
        targetNPCRef.Task.ClearAllImmediately();

        targetNPCRef.Task.ReactAndFlee(Game.Player.Character);
        targetNPCRef.IsPersistent = false;

        // Clear player tasks
        Game.Player.Character.Task.ClearAll();

        // Clearing these makes the next tick fall through to aim targeting.
        targetedNPC = null;
        lookAtNPC = false;
        isNPCInteracting = false;
    }

    /// <summary>
    /// Only requests the dictionary and polls every 5 ms until it is loaded, with no timeout.
    /// Callers play the clip themselves afterwards.
    /// </summary>
    private void PlayAndWaitForAnim(string animDict)
    {
        Function.Call(Hash.REQUEST_ANIM_DICT, animDict);
        while (!Function.Call<bool>(Hash.HAS_ANIM_DICT_LOADED, animDict))
        {
            Wait(5);
        }
    }

    private void NativePlaySound(string soundFile)
    {
        try
        {
            // Builds the path from the application base directory, two folder parts and the file
            // name.
            string fullPath = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, sollatix.bct.Cd(), sollatix.bct.ait(), soundFile);
            // A missing file shows a notice with the full path and plays nothing.
            if (!System.IO.File.Exists(fullPath))
            {
                ShowNotification(sollatix.bct.aiU() + soundFile + sollatix.bct.aiu() + fullPath, true);
                return;
            }
            StopNativeSound();
            // Any earlier sound is stopped first. The file check uses the full name, while the
            // sound name has the text that PlayAudioAsset appended replaced before the call.
            Function.Call(Hash.PLAY_SOUND_FRONTEND, -1, soundFile.Replace(sollatix.bct.aiV(), sollatix.bct.A()), sollatix.bct.aCN(), true);
        }
        catch (Exception) { }
    }

    private void StopNativeSound()
    {
        // Both calls use sound id -1, the same id the PLAY_SOUND_FRONTEND calls pass.
        Function.Call(Hash.STOP_SOUND, -1);
        Function.Call(Hash.RELEASE_SOUND_ID, -1);
    }

    /// <summary>
    /// Appends the text from sollatix.bct.aiV() to the name, which NativePlaySound uses to look up
    /// the file.
    /// </summary>
    private void PlayAudioAsset(string name)
    {
        NativePlaySound(name + sollatix.bct.aiV());
    }

    private void DrawText(string text, float x, float y, float scale, Color color, bool centre = false)
    {
        // The text state calls must come before BEGIN_TEXT_COMMAND_DISPLAY_TEXT and be repeated on
        // every call, because each draw uses the state set just before it.
        Function.Call(Hash.SET_TEXT_FONT, 4);
        Function.Call(Hash.SET_TEXT_SCALE, scale, scale);
        Function.Call(Hash.SET_TEXT_COLOUR, color.R, color.G, color.B, color.A);
        Function.Call(Hash.SET_TEXT_CENTRE, centre);
        Function.Call(Hash.SET_TEXT_DROPSHADOW, 2, 0, 0, 0, 255);
        Function.Call(Hash.SET_TEXT_OUTLINE);
        Function.Call(Hash.BEGIN_TEXT_COMMAND_DISPLAY_TEXT, sollatix.bct.T());
        Function.Call(Hash.ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME, text);
        Function.Call(Hash.END_TEXT_COMMAND_DISPLAY_TEXT, x, y);
    }

    private void ShowSubtitle(string text, int duration)
    {
        // Shows the text as a subtitle for duration milliseconds.
        Function.Call(Hash.BEGIN_TEXT_COMMAND_PRINT, sollatix.bct.T());
        Function.Call(Hash.ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME, text);
        Function.Call(Hash.END_TEXT_COMMAND_PRINT, duration, 1);
    }

    private void ShowNotification(string text, bool isError)
    {
        // The prefix is chosen by isError, and both cases show the notification without blinking.
        if (isError)
        {
            Notification.Show(sollatix.bct.bY() + text, false);
            return;
        }
        Notification.Show(sollatix.bct.kY() + text, false);
    }

    // Frontend sound helpers
    private void PlayNavigateSound()
    {
        // All three helpers play a frontend sound on id -1 from the same sound set.
        Function.Call(Hash.PLAY_SOUND_FRONTEND, -1, sollatix.bct.aiv(), sollatix.bct.aCN(), true);
    }

    private void PlayBackSound()
    {
        Function.Call(Hash.PLAY_SOUND_FRONTEND, -1, sollatix.bct.aiW(), sollatix.bct.aCN(), true);
    }

    private void PlayCancelSound()
    {
        Function.Call(Hash.PLAY_SOUND_FRONTEND, -1, sollatix.bct.aiw(), sollatix.bct.aCN(), true);
    }

    /// <summary>
    /// Draws a progress bar with a subtle grey outer border
    /// and a centered label.
    /// </summary>
    private void DrawProgressBarEnhanced(Vector2 pos, float barWidth, float barHeight, float duration, float maxDuration,
        Color bgColor, Color barColor, string text)
    {
        const float strokeWidth = 0.001f;
        const float innerGreyWidth = 0.0002f;
        Color greyColor = Color.FromArgb(50, 244, 244, 244);

        // Outer grey box dimensions
        float outerWidth = barWidth + (innerGreyWidth * 2) + (strokeWidth * 2);
        float outerHeight = barHeight + (innerGreyWidth * 2) + (strokeWidth * 2);
        float hOuter = outerWidth / 2f;
        float vOuter = outerHeight / 2f;

        // 1. Draw grey border box strokes (4 sides)
        Function.Call(Hash.DRAW_RECT, pos.X, pos.Y - vOuter + (strokeWidth / 2f), outerWidth, strokeWidth, greyColor.R, greyColor.G, greyColor.B, greyColor.A);
        Function.Call(Hash.DRAW_RECT, pos.X, pos.Y + vOuter - (strokeWidth / 2f), outerWidth, strokeWidth, greyColor.R, greyColor.G, greyColor.B, greyColor.A);
        Function.Call(Hash.DRAW_RECT, pos.X - hOuter + (strokeWidth / 2f), pos.Y, strokeWidth, outerHeight, greyColor.R, greyColor.G, greyColor.B, greyColor.A);
        Function.Call(Hash.DRAW_RECT, pos.X + hOuter - (strokeWidth / 2f), pos.Y, strokeWidth, outerHeight, greyColor.R, greyColor.G, greyColor.B, greyColor.A);

        // 2. Draw background
        Function.Call(Hash.DRAW_RECT, pos.X, pos.Y, barWidth, barHeight, bgColor.R, bgColor.G, bgColor.B, bgColor.A);

        // 3. Draw progress fill
        float progressPct = Math.Max(0f, Math.Min(1f, duration / maxDuration));
        float fillWidth = progressPct * barWidth;
        // The fill is left-aligned. At 3000 of 6000 ms with pos.X 0.5 and width 0.2, fillWidth is
        // 0.1 centred at 0.45, covering 0.4 to 0.5.
        Function.Call(Hash.DRAW_RECT, pos.X - (barWidth / 2f) + (fillWidth / 2f), pos.Y, fillWidth, barHeight, barColor.R, barColor.G, barColor.B, barColor.A);

        // 4. Draw label text centered on the bar
        Function.Call(Hash.SET_TEXT_SCALE, 0.35f, 0.35f);
        Function.Call(Hash.SET_TEXT_COLOUR, 255, 255, 255, 255);
        Function.Call(Hash.SET_TEXT_DROP_SHADOW, 0, 0, 0);
        Function.Call(Hash.SET_TEXT_CENTRE, true);
        Function.Call(Hash.BEGIN_TEXT_COMMAND_DISPLAY_TEXT, sollatix.bct.T());
        Function.Call(Hash.ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME, text);
        // Moves the label up by barHeight / 2.5 so it sits roughly centred on the bar.
        Function.Call(Hash.END_TEXT_COMMAND_DISPLAY_TEXT, pos.X, pos.Y - (barHeight / 2.5f));
    }
}
