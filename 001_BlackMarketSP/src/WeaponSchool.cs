/*
 * Runs a weapon-licence school at a fixed map spot in two stages: a paid, timed multiple-choice
 * theory exam and then a paid shooting practice. OnTick drives everything each frame. It first
 * advances any running practice, then either draws and reads input for the open exam, or shows the
 * marker and prompt near the school and starts the next stage on the Context control. Progress is
 * stored only through WeaponLicenseManager's code and licence flags, so the theory stage has to
 * pass before practice can be bought. Practice temporarily overrides the wanted level and the
 * practice weapon's ammo, and FinishPractice puts both back.
 */
using GTA;
using GTA.Math;
using GTA.Native;
using GTA.UI;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Control = GTA.Control;

public class WeaponSchool : Script
{
    /// <summary>
    /// None means no exam is open; Intro is the start screen, where the timer does not run; Quiz is
    /// the question screen.
    /// </summary>
    private enum TheoryUIState { None, Intro, Quiz }
    private readonly SchoolConfig config;
    /// <summary>
    /// Questions asked in the exam, in list order, every one of them; filled from settings or from
    /// the built-in defaults.
    /// </summary>
    private readonly List<TheoryQuestion> theoryPool;
    private readonly List<TheoryQuestion> defaultTheoryQuestions;
    private TheoryUIState theoryState = TheoryUIState.None;
    private int theoryIndex;
    /// <summary>
    /// Highlighted button: 0-3 are the answers, and 4 is the next button, which can only be reached
    /// after answering.
    /// </summary>
    private int theorySelected;
    private int theoryScore;
    private bool theoryAnswered;
    /// <summary>
    /// Index of the answer given to the current question, or -1 while it is unanswered.
    /// </summary>
    private int theoryChosenIdx = -1;
    /// <summary>
    /// Seconds for the whole quiz, not for each question.
    /// </summary>
    private const float THEORY_TIME = 90f;
    private float theoryTimer;
    /// <summary>
    /// Guards the blur and position freeze so that they are applied and removed once per exam.
    /// </summary>
    private bool theoryControlsLocked = false;
    private bool practiceStarted = false;
    private bool targetActive = false;
    private int practiceTargetCount;
    private int targetsSpawned;
    private int targetsHit;
    /// <summary>
    /// Row of target spots used for the whole session, picked at random from 1 to 4 when practice
    /// starts.
    /// </summary>
    private int practiceRow = 1;
    /// <summary>
    /// Live practice targets; since a new one spawns only when targetActive is false, it holds at
    /// most one at a time.
    /// </summary>
    private readonly List<Ped> enemyPool = new List<Ped>();
    private int practiceStartAmmo;
    /// <summary>
    /// Whether the player owned the practice weapon before the session, which decides if
    /// FinishPractice trims its ammo or removes it.
    /// </summary>
    private bool practiceHadWeapon;
    private int practicePriorAmmo;
    private readonly Random rng = new Random();
    /// <summary>
    /// Wanted settings read when practice starts and written back when it ends, as long as
    /// wantedOverridden is set.
    /// </summary>
    private int savedMaxWantedLevel = 5;
    private int savedWantedLevel;
    private bool wantedOverridden;

    private bool HasTheory { get { return WeaponLicenseManager.HasWeaponCode; } }

    private bool HasLicence { get { return WeaponLicenseManager.HasWeaponLicence; } }

    public WeaponSchool()
    {
        config = new SchoolConfig();
        theoryPool = new List<TheoryQuestion>();
        // The defaults are built before LoadTheoryQuestions runs, because it falls back on this
        // list when the settings give too few questions.
        List<TheoryQuestion> l = new List<TheoryQuestion>();
        l.Add(new TheoryQuestion { Question = sollatix.bct.aqw(), Answers = new string[] { sollatix.bct.aqX(), sollatix.bct.aqx(), sollatix.bct.aqY(), sollatix.bct.aqy() }, Correct = 1 });
        l.Add(new TheoryQuestion { Question = sollatix.bct.aqZ(), Answers = new string[] { sollatix.bct.aqz(), sollatix.bct.aRA(), sollatix.bct.aRa(), sollatix.bct.aRB() }, Correct = 1 });
        l.Add(new TheoryQuestion { Question = sollatix.bct.aRb(), Answers = new string[] { sollatix.bct.aRC(), sollatix.bct.aRc(), sollatix.bct.aRD(), sollatix.bct.aRd() }, Correct = 1 });
        l.Add(new TheoryQuestion { Question = sollatix.bct.aRE(), Answers = new string[] { sollatix.bct.aRe(), sollatix.bct.aRF(), sollatix.bct.aRf(), sollatix.bct.aRG() }, Correct = 1 });
        l.Add(new TheoryQuestion { Question = sollatix.bct.aRg(), Answers = new string[] { sollatix.bct.aRH(), sollatix.bct.aRh(), sollatix.bct.aRI(), sollatix.bct.aRi() }, Correct = 0 });
        defaultTheoryQuestions = l;

        // An interval of zero makes OnTick run every frame, which the per-frame drawing and
        // control disabling depend on.
        Interval = 0;
        Tick += OnTick;
        KeyDown += OnKeyDown;

        ScriptSettings settings = ScriptSettings.Load(sollatix.bct.aRJ());
        LoadTheoryQuestions(settings);

        CreateBlip();
    }

    private void LoadTheoryQuestions(ScriptSettings settings)
    {
        // Reads numbered question sections in order, stopping at the first one with empty question
        // text. A section is kept only when all four answers are present and the correct index is
        // 0-3. For example, sections 1-6 with section 4 missing an answer yield five questions,
        // and 1-3 are then dropped because five are required.
        theoryPool.Clear();
        for(int i=1;i<=100;i++)
        {
            string section = string.Format(sollatix.bct.aRj(), i);
            string text = settings.GetValue(section, sollatix.bct.sb(), sollatix.bct.A());
            if(String.IsNullOrEmpty(text)) break;
            string aural = settings.GetValue(section, sollatix.bct.aRK(), sollatix.bct.A());
            string azimut = settings.GetValue(section, sollatix.bct.aRk(), sollatix.bct.A());
            string cu = settings.GetValue(section, sollatix.bct.aRL(), sollatix.bct.A());
            string cw = settings.GetValue(section, sollatix.bct.aRl(), sollatix.bct.A());
            int cv = settings.GetValue(section, sollatix.bct.bc(), -1);
            if(!String.IsNullOrEmpty(aural)&&!String.IsNullOrEmpty(azimut)&&!String.IsNullOrEmpty(cu)&&!String.IsNullOrEmpty(cw)&&cv>=0&&cv<=3) theoryPool.Add(new TheoryQuestion { Question = text, Answers = new string[] { aural, azimut, cu, cw }, Correct = cv });
        }
        // With fewer than five valid questions the loaded ones are discarded and the defaults are
        // used, so the quiz always has at least five questions.
        if(theoryPool.Count<5) { theoryPool.Clear(); theoryPool.AddRange(defaultTheoryQuestions); }
    }

    private void StartTheory()
    {
        // Opens on the intro screen with scores reset; the full timer only starts counting once
        // the quiz screen is entered.
        theoryState = TheoryUIState.Intro;
        theoryIndex = theorySelected = theoryScore = 0;
        theoryAnswered = false;
        theoryChosenIdx = -1;
        theoryTimer = THEORY_TIME;
        if(!theoryControlsLocked)
        {
            theoryControlsLocked = true;
            SetBackgroundBlur(true);
            Ped ped = Game.Player.Character;
            // Freezing the character keeps the player in place while the exam screen covers the
            // game.
            if(ped != null && ped.Exists()) ped.IsPositionFrozen = true;
        }
    }

    private void EndTheory()
    {
        theoryState = TheoryUIState.None;
        if(theoryControlsLocked)
        {
            theoryControlsLocked = false;
            SetBackgroundBlur(false);
            Ped ped = Game.Player.Character;
            if(ped != null && ped.Exists()) ped.IsPositionFrozen = false;
        }
    }

    private void FailTheory(string reason)
    {
        // The reason is appended after a separator only when it is non-empty.
        Notify(sollatix.bct.aRM()+(string.IsNullOrEmpty(reason)?sollatix.bct.A():sollatix.bct.B()+reason));
        EndTheory();
    }

    private void PassTheory()
    {
        // Setting this flag makes the school prompt offer practice from the next visit onward.
        WeaponLicenseManager.HasWeaponCode = true;
        Notify(sollatix.bct.aRm());
        Notify(sollatix.bct.aRN());
        EndTheory();
    }

    private void HandleTheoryInput()
    {
        // Cancel closes the exam at either stage without setting the code flag, and the fee
        // already taken by TryPay stays spent.
        if(Game.IsControlJustPressed(Control.FrontendCancel)){EndTheory();return;}
        if(theoryState==TheoryUIState.Quiz)
        {
            // The timer only runs on the quiz screen and is measured in real frame time. If it
            // reaches zero, the exam fails no matter how many answers are right.
            theoryTimer-=Game.LastFrameTime;
            if(theoryTimer<=0F){FailTheory(sollatix.bct.aRn());return;}
        }
        if(theoryState==TheoryUIState.Intro)
        {
            if(Game.IsControlJustPressed(Control.FrontendAccept)){theoryState=TheoryUIState.Quiz;theorySelected=0;theoryAnswered=false;theoryChosenIdx=-1;}
            return;
        }
        if(theoryState!=TheoryUIState.Quiz) return;
        // Disabling controls lasts a single frame, so this block has to run every quiz frame; only
        // the four front-end controls used below stay live.
        Function.Call(Hash.DISABLE_ALL_CONTROL_ACTIONS,0);
        Function.Call(Hash.ENABLE_CONTROL_ACTION,0,(int)GTA.Control.FrontendAccept);
        Function.Call(Hash.ENABLE_CONTROL_ACTION,0,(int)GTA.Control.FrontendCancel);
        Function.Call(Hash.ENABLE_CONTROL_ACTION,0,(int)GTA.Control.FrontendLeft);
        Function.Call(Hash.ENABLE_CONTROL_ACTION,0,(int)GTA.Control.FrontendRight);
        // Before answering, the selection is clamped to 0-3. Afterwards index 4, the next button,
        // can be reached.
        int max=theoryAnswered?4:3;
        if(Game.IsControlJustPressed(Control.FrontendRight)&&theorySelected<max)theorySelected++;
        if(Game.IsControlJustPressed(Control.FrontendLeft)&&theorySelected>0)theorySelected--;
        if(!Game.IsControlJustPressed(Control.FrontendAccept))return;

        if(!theoryAnswered)
        {
            // Accept on an answer counts only the first choice. After answering, Accept does
            // nothing unless the next button is selected.
            if(theorySelected<=3)
            {
                theoryChosenIdx=theorySelected;
                theoryAnswered=true;
                bool ok=(theoryChosenIdx==theoryPool[theoryIndex].Correct);
                if(ok)theoryScore++;
            }
        }
        else if(theorySelected==4)
        {
            theoryIndex++;
            if(theoryIndex>=theoryPool.Count)
            {
                // Passing allows at most two wrong answers across the whole pool. With five
                // questions and a score of 2, wrong is 3 and the exam fails; a score of 3 passes.
                int total=theoryPool.Count;int wrong=total-theoryScore;

                if(wrong>2)FailTheory(string.Format(sollatix.bct.aRO(), wrong,total));
                else{PassTheory();}
            }
            else {theoryAnswered=false;theoryChosenIdx=-1;theorySelected=0;}
        }
    }

    private void DrawTheory()
    {
        // Full-screen translucent dim behind the panel. The panel is 0.6 by 0.42 of the screen,
        // centred, with ry as its top edge.
        Function.Call(Hash.DRAW_RECT,0.5f,0.5f,1f,1f,0,0,0,160);
        float x0=0.5f,y0=0.5f,w=0.600f,h=0.42f,ry=y0-h/2f;
        DrawRect(x0,y0,w,h,32,32,32,240);
        float hdr=0.07f,yhdr=ry+hdr/2f;
        DrawRect(x0,yhdr,w,hdr,24,24,24,255);
        DrawTextLeft(sollatix.bct.aRo(),x0-w/2+0.02f,yhdr-hdr/2+0.018f,0.6f,Color.White);
        DrawTextRight(sollatix.bct.aRP(),x0+w/2-0.02f,yhdr-hdr/2+0.018f,0.55f,Color.FromArgb(220,220,220));
        float y=yhdr+hdr/2f+0.020f;
        int t=(int)Math.Max(0f,theoryTimer);
        string header=theoryState==TheoryUIState.Intro?sollatix.bct.aRQ():string.Format(sollatix.bct.aRp(),t);
        DrawTextCentered(header,x0,y-0.02f,0.4f,Color.FromArgb(255,230,200,50));
        y+=0.035f;
        float barW=w-0.08f,barH=0.02f;
        DrawRect(x0,y,barW,barH,80,80,80,255);
        if(theoryState==TheoryUIState.Quiz)
        {
            // The bar keeps its left edge fixed and shrinks toward it. At ratio 0.5 with barW
            // 0.52, the fill is 0.26 wide, centred at 0.37, and spans 0.24 to 0.50.
            float ratio=theoryTimer/THEORY_TIME;ratio=Math.Max(0f,Math.Min(1f,ratio));
            if(ratio>0) DrawRect(x0-barW/2f+barW*ratio/2f,y,barW*ratio,barH,80,200,100,255);
        }
        if(theoryState==TheoryUIState.Intro)
        {
            float iy=y+0.06f;
            DrawTextCentered(sollatix.bct.aRq(),x0,iy,0.55f,Color.White);
            DrawTextCentered(sollatix.bct.aRR(),x0,iy+0.035f,0.38f,Color.FromArgb(230,230,230));
            DrawTextCentered(sollatix.bct.aRr(),x0,iy+0.06f,0.38f,Color.FromArgb(230,230,230));
            float btnY=y0+h/2f-0.07f,btnW=0.16f,btnH=0.06f;
            DrawButton(sollatix.bct.aRS(),x0,btnY-0.01f,btnW,btnH,true,Color.FromArgb(255,46,204,113),true);
            DrawTextCentered(sollatix.bct.aRs(),x0,y0+h/2f-0.03f,0.32f,Color.FromArgb(200,200,200));
        }
        else if(theoryState==TheoryUIState.Quiz)
        {
            TheoryQuestion q=theoryPool[theoryIndex];
            float qy=y+0.04f;
            DrawTextCentered(q.Question,x0,qy,0.55f,Color.White);
            float ay=qy+0.09f,aw=0.59f,ah=0.14f,off=0.01f;
            // The first answer centre is 0.5 - 0.295 + 0.07 = 0.275, and each step is 0.15, giving
            // centres 0.275, 0.425, 0.575 and 0.725.
            float ax=x0-aw/2f+ah/2f;
            for(int i=0;i<4;i++)
            {
                float cx=ax+(ah+off)*i;
                TheoryQuestion tq=theoryPool[theoryIndex];
                bool isCurrent=theorySelected==i,isChosen=theoryAnswered&&theoryChosenIdx==i,isCorrect=theoryAnswered&&q.Correct==i;
                Color col; bool interactive;
                // Once answered, a chosen correct answer is bright green, an unchosen correct one
                // darker green, a chosen wrong one grey, and the rest stay red.
                if(!theoryAnswered){col=Color.FromArgb(255,231,76,60);interactive=true;}
                else{interactive=false;if(isCorrect&&isChosen)col=Color.FromArgb(255,46,204,113);else if(isCorrect)col=Color.FromArgb(255,39,174,96);else if(isChosen)col=Color.FromArgb(255,127,140,141);else col=Color.FromArgb(255,231,76,60);}
                bool high=isCurrent||isChosen;
                DrawButton(tq.Answers[i],cx,ay,ah,0.09f,high,col,interactive);
            }
            float cy=y0+h/2f-0.07f,cw=0.5f,ch=0.20f,coff=0.06f;
            bool opened=theoryAnswered,isHigh=theorySelected==4;
            Color coln=opened?Color.FromArgb(255,52,152,219):Color.FromArgb(160,52,152,219);
            // The next button is centred at x 0.5, is 0.2 wide and 0.06 tall, and stays dimmed and
            // non-interactive until the question is answered.
            DrawButton(sollatix.bct.aRT(),cw,cy,ch,coff,isHigh,coln,opened);
            DrawTextCentered(sollatix.bct.aRt(),x0,y0+h/2f-0.035f,0.32f,Color.FromArgb(200,200,200));
        }
    }

    private void StartPractice(int targetCount)
    {
        Ped ped = Game.Player.Character;
        // Without a living player character nothing is set up and the fee already paid is not
        // returned.
        if(ped == null || !ped.Exists())return;
        practiceStarted=true;
        targetActive=false;
        practiceTargetCount=targetCount;
        targetsSpawned=0;
        targetsHit=0;
        enemyPool.Clear();
        practiceRow=rng.Next(1,5);
        savedMaxWantedLevel=Game.MaxWantedLevel;
        savedWantedLevel=Game.Player.WantedLevel;
        // Wanted level is forced off for the session because the player shoots peds;
        // UpdatePractice also clears it again every frame.
        Game.MaxWantedLevel=0;
        Game.Player.WantedLevel=0;
        wantedOverridden=true;
        practiceHadWeapon=ped.Weapons.HasWeapon(config.weaponKey);
        practicePriorAmmo=practiceHadWeapon?ped.Weapons[config.weaponKey].Ammo:0;
        // Adds 100 rounds and equips the weapon. The ammo count is read after this, so it includes
        // any rounds the player already carried.
        Function.Call(Hash.GIVE_WEAPON_TO_PED, ped.Handle, (uint)config.weaponKey, 100, true, true);
        practiceStartAmmo=ped.Weapons[config.weaponKey].Ammo;
    }

    private void FinishPractice()
    {
        practiceStarted=false;targetActive=false;
        // Targets are deleted before scoring so that none outlive the session.
        for(int i=enemyPool.Count-1;i>=0;i--)
        {
            Ped target=enemyPool[i];
            if(target!=null && target.Exists()) { target.MarkAsNoLongerNeeded(); target.Delete(); }
        }
        enemyPool.Clear();
        Ped ped=Game.Player.Character;
        // Without a player character it returns before scoring, so neither result message is
        // shown.
        if(ped==null||!ped.Exists())return;
        int ammo=ped.Weapons[config.weaponKey].Ammo;
        // Shots fired are taken from the drop in ammo. If ammo did not drop, used becomes 1 so the
        // division stays defined.
        int used=practiceStartAmmo-ammo;
        if(used<=0)used=1;
        // Accuracy is hits per hundred shots, rounded, and must exceed 55. Ten hits over 17 shots
        // gives 58.8, rounded to 59, which passes; ten over 19 gives 53, which fails.
        if((int)Math.Round((double)(targetsHit*100f/used))>55)
        {
            Notify(sollatix.bct.aRU());
            WeaponLicenseManager.HasWeaponLicence=true;
            Notify(sollatix.bct.aRu());
            VHud_Mod inst=VHud_Mod.Instance;
            // The inventory item is only granted when the HUD instance exists; the licence flag is
            // set either way.
            if(inst!=null) inst.GrantWeaponLicenseItem();
        }
        else
        {
            Notify(sollatix.bct.aRV());
        }
        if(wantedOverridden)
        {
            Game.MaxWantedLevel=savedMaxWantedLevel;
            Game.Player.WantedLevel=savedWantedLevel;
            wantedOverridden=false;
        }
        // The practice weapon is taken away whether the session passed or failed; a weapon the
        // player already owned is kept with no more than its earlier ammo.
        if(practiceHadWeapon) ped.Weapons[config.weaponKey].Ammo=Math.Min(ammo,practicePriorAmmo);
        else Function.Call(Hash.REMOVE_WEAPON_FROM_PED, ped.Handle, (uint)config.weaponKey);
    }

    private void UpdatePractice()
    {
        if(!practiceStarted) return;
        Ped ped = Game.Player.Character;
        if(ped == null || !ped.Exists()) return;
        // Re-zeroed every frame because the game can raise it again while the player shoots.
        if(wantedOverridden) Game.Player.WantedLevel = 0;
        if(!targetActive)
        {
            if(targetsSpawned < practiceTargetCount)
            {
                // Column 1-6 and row 1-4 always match one of the 24 configured spots, so a spot is
                // always found.
                int column = rng.Next(1,7);
                SchoolConfig.PedSpot sp = config.spots.FirstOrDefault(delegate(SchoolConfig.PedSpot f){return f.row==practiceRow&&f.column==column;});
                if(sp!=null)
                {
                    Model model = new Model(config.targetModel);
                    // The request waits up to 1000 ms. If the model is still not valid, this tick
                    // returns without spawning and the next tick tries again with a new column.
                    if(!model.IsLoaded) model.Request(1000);
                    if(model.IsInCdImage&&model.IsValid)
                    {
                        Vector3 spawn = sp.place;
                        float ground = World.GetGroundHeight(spawn);
                        // A ground height of zero or below is treated as a failed probe, and the
                        // configured height is kept.
                        if(ground > 0f) spawn.Z = ground;
                        Ped target = World.CreatePed(model, spawn, 0f);
                        if(target != null && target.Exists())
                        {
                            target.Position = spawn;
                            target.Heading = config.targetHeading;
                            target.IsPersistent = false;
                            target.BlockPermanentEvents = true;
                            target.Task.ClearAllImmediately();
                            target.CanRagdoll = true;
                            // Frozen and shielded from events so the target stands still at its
                            // spot until killed.
                            target.IsPositionFrozen = true;
                            enemyPool.Add(target);
                            targetsSpawned++;
                            targetActive = true;
                        }
                    }
                    model.MarkAsNoLongerNeeded();
                    return;
                }
            }
            else
            {
                // All targets have been spawned and the last one cleared, so the session ends and
                // is scored.
                FinishPractice();
                return;
            }
        }
        else
        {
            for(int i = enemyPool.Count - 1; i >= 0; i--)
            {
                Ped vacant = enemyPool[i];
                // A target counts as hit when it dies or stops existing for any reason, not only
                // when the player's shot kills it.
                if(vacant == null || !vacant.Exists() || vacant.IsDead)
                {
                    if(vacant != null && vacant.Exists()) { vacant.MarkAsNoLongerNeeded(); vacant.Delete(); }
                    enemyPool.RemoveAt(i);
                    targetsHit++;
                    targetActive = false;
                }
            }
        }
    }

    /// <summary>
    /// Takes the amount only when the player can afford all of it; otherwise the money is left
    /// unchanged.
    /// </summary>
    private bool TryPay(int amount)
    {
        int money = Game.Player.Money;
        if(money >= amount)
        {
            Game.Player.Money = money - amount;
            return true;
        }
        return false;
    }

    private void AddMoney(int amount)
    {
        Game.Player.Money += amount;
    }

    private void Notify(string message)
    {
        Notification.Show(message, false);
    }

    private void SetBackgroundBlur(bool enabled)
    {
        if(enabled)
        {
            Function.Call(Hash.TRIGGER_SCREENBLUR_FADE_IN, 500);
            return;
        }
        Function.Call(Hash.TRIGGER_SCREENBLUR_FADE_OUT, 500);
    }

    private void ShowHelp(string text)
    {
        Function.Call(Hash.BEGIN_TEXT_COMMAND_DISPLAY_HELP, sollatix.bct.T());
        Function.Call(Hash.ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME, text);
        Function.Call(Hash.END_TEXT_COMMAND_DISPLAY_HELP, 0, false, false, -1);
    }

    private void DrawMarker(Vector3 position)
    {
        Function.Call(Hash.DRAW_MARKER, 22, position.X, position.Y, position.Z, 0f, 0f, 0f, 0, 0f, 0f, 0.45f, 0.45f, 0.45f, 255, 0, 0, 255, false, true, 2, false, false, false, false);
    }

    private void CreateBlip()
    {
        // Created once in the constructor; the script keeps no reference to it.
        Blip blip = World.CreateBlip(config.location);
        blip.Sprite = (BlipSprite)783;
        blip.Scale = 0.6f;
        blip.Color = BlipColor.White;
        blip.IsShortRange = true;
        blip.Name = sollatix.bct.vp();
    }

    private void OnTick(object sender, EventArgs e)
    {
        // Practice advances before the exam check, so it keeps running while any exam screen is
        // open.
        UpdatePractice();
        if(theoryState != TheoryUIState.None)
        {
            DrawTheory();
            HandleTheoryInput();
            return;
        }
        Ped ped = Game.Player.Character;
        if(ped == null || !ped.Exists()) return;
        float distance = ped.Position.DistanceTo(config.location);
        // The marker shows within 10 units and the prompt within 3; both are measured from the
        // config location.
        if(distance <= 10f) DrawMarker(config.location);
        if(distance <= 3f)
        {
            // The prompt follows progress: the theory fee first, then the practice fee, then a
            // message once licensed.
            if(!HasTheory) ShowHelp(string.Format(sollatix.bct.aRv(), config.theoryFee));
            else if(!HasLicence) ShowHelp(string.Format(sollatix.bct.aRW(), config.practiceFee));
            else ShowHelp(sollatix.bct.aRw());
            if(Game.IsControlJustPressed(Control.Context))
            {
                if(HasLicence)
                {
                    Notify(sollatix.bct.aRX());
                    return;
                }
                if(!HasTheory)
                {
                    if(TryPay(config.theoryFee))
                    {
                        StartTheory();
                        return;
                    }
                    Notify(sollatix.bct.aRx());
                    return;
                }
                // Paying again is refused while a session is running, so Context mid-practice does
                // nothing.
                if(!practiceStarted)
                {
                    if(TryPay(config.practiceFee))
                    {
                        Notify(sollatix.bct.aRY());
                        // Each paid session uses ten targets, one at a time.
                        StartPractice(10);
                        return;
                    }
                    Notify(sollatix.bct.aRy());
                }
            }
        }
    }

    private void OnKeyDown(object sender, KeyEventArgs e)
    {
    }

    private void DrawRect(float x, float y, float w, float h, int r, int g, int b, int a)
    {
        Function.Call(Hash.DRAW_RECT, x, y, w, h, r, g, b, a);
    }

    private void DrawTextLeft(string text, float x, float y, float scale, Color color)
    {
        Function.Call(Hash.SET_TEXT_FONT, 0);
        Function.Call(Hash.SET_TEXT_SCALE, 1f, scale);
        Function.Call(Hash.SET_TEXT_COLOUR, color.R, color.G, color.B, color.A);
        Function.Call(Hash.SET_TEXT_WRAP, 0f, 1f);
        Function.Call(Hash.SET_TEXT_CENTRE, false);
        Function.Call(Hash.SET_TEXT_RIGHT_JUSTIFY, false);
        Function.Call(Hash.SET_TEXT_DROPSHADOW, 0, 0, 0, 0, 0);
        Function.Call(Hash.SET_TEXT_OUTLINE);
        Function.Call(Hash.BEGIN_TEXT_COMMAND_DISPLAY_TEXT, sollatix.bct.T());
        Function.Call(Hash.ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME, text);
        Function.Call(Hash.END_TEXT_COMMAND_DISPLAY_TEXT, x, y);
    }

    private void DrawTextRight(string text, float x, float y, float scale, Color color)
    {
        Function.Call(Hash.SET_TEXT_FONT, 0);
        Function.Call(Hash.SET_TEXT_SCALE, 1f, scale);
        Function.Call(Hash.SET_TEXT_COLOUR, color.R, color.G, color.B, color.A);
        // The wrap range ends at x, so right-justified text ends at x instead of at the screen
        // edge.
        Function.Call(Hash.SET_TEXT_WRAP, 0f, x);
        Function.Call(Hash.SET_TEXT_CENTRE, false);
        Function.Call(Hash.SET_TEXT_RIGHT_JUSTIFY, true);
        Function.Call(Hash.SET_TEXT_DROPSHADOW, 0, 0, 0, 0, 0);
        Function.Call(Hash.SET_TEXT_OUTLINE);
        Function.Call(Hash.BEGIN_TEXT_COMMAND_DISPLAY_TEXT, sollatix.bct.T());
        Function.Call(Hash.ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME, text);
        Function.Call(Hash.END_TEXT_COMMAND_DISPLAY_TEXT, x, y);
        // Right-justify is reset so that later text calls that set no justification are not
        // affected.
        Function.Call(Hash.SET_TEXT_RIGHT_JUSTIFY, false);
    }

    private void DrawTextCentered(string text, float x, float y, float scale, Color color)
    {
        Function.Call(Hash.SET_TEXT_FONT, 0);
        Function.Call(Hash.SET_TEXT_SCALE, 1f, scale);
        Function.Call(Hash.SET_TEXT_COLOUR, color.R, color.G, color.B, color.A);
        Function.Call(Hash.SET_TEXT_WRAP, 0f, 1f);
        Function.Call(Hash.SET_TEXT_CENTRE, true);
        Function.Call(Hash.SET_TEXT_DROPSHADOW, 0, 0, 0, 0, 0);
        Function.Call(Hash.SET_TEXT_OUTLINE);
        Function.Call(Hash.BEGIN_TEXT_COMMAND_DISPLAY_TEXT, sollatix.bct.T());
        Function.Call(Hash.ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME, text);
        Function.Call(Hash.END_TEXT_COMMAND_DISPLAY_TEXT, x, y);
    }

    /// <summary>
    /// Returns the width of the text as a fraction of screen width, using the given font and scale.
    /// </summary>
    private float MeasureText(string text, int font, float scale)
    {
        Function.Call(Hash.SET_TEXT_FONT, font);
        Function.Call(Hash.SET_TEXT_SCALE, 1f, scale);
        Function.Call(Hash.BEGIN_TEXT_COMMAND_GET_SCREEN_WIDTH_OF_DISPLAY_TEXT, sollatix.bct.T());
        Function.Call(Hash.ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME, text);
        return Function.Call<float>(Hash.END_TEXT_COMMAND_GET_SCREEN_WIDTH_OF_DISPLAY_TEXT, 0);
    }

    /// <summary>
    /// Greedy word wrap on spaces. A word too wide for any line is still placed alone on its own
    /// line, so the loop always moves forward. Empty text yields no lines.
    /// </summary>
    private List<string> WrapText(string text, float maxWidth, int font, float scale)
    {
        string[] words = text.Split(new char[] { ' ' });
        List<string> lines = new List<string>();
        string current = string.Empty;
        foreach(string word in words)
        {
            string candidate = string.IsNullOrEmpty(current) ? word : current + sollatix.bct.B() + word;
            if(MeasureText(candidate, font, scale) <= maxWidth || string.IsNullOrEmpty(current))
            {
                current = candidate;
            }
            else
            {
                lines.Add(current);
                current = word;
            }
        }
        if(!string.IsNullOrEmpty(current)) lines.Add(current);
        return lines;
    }

    private void DrawButton(string text, float x, float y, float w, float h, bool highlighted, Color color, bool enabled)
    {
        int r = color.R;
        int g = color.G;
        int b = color.B;
        int alpha = enabled ? 230 : 150;
        if(highlighted)
        {
            // A slightly larger faint white rectangle behind the button serves as the highlight
            // frame. Each colour channel is then raised by 20, capped at 255.
            DrawRect(x, y, w + 0.004f, h + 0.008f, 255, 255, 255, 40);
            r = Math.Min(255, r + 20);
            g = Math.Min(255, g + 20);
            b = Math.Min(255, b + 20);
        }
        DrawRect(x, y, w, h, r, g, b, alpha);
        Color textColor = enabled ? Color.White : Color.FromArgb(200, 200, 200, 200);
        float pad = 0.005f;
        float left = x - w / 2f + pad;
        float maxWidth = x + w / 2f - pad - left;
        List<string> lines = WrapText(text, maxWidth, 0, 0.36f);
        int count = lines.Count;
        if(count < 1) return;
        // Lines sit 0.021 apart, and the block is centred on y with a further 0.014 upward shift.
        // Three lines give a block height of 0.042 and a first line at y - 0.035.
        float blockHeight = (count - 1) * 0.021f;
        float startY = y - blockHeight / 2f - 0.014f;
        for(int i = 0; i < count; i++)
        {
            float lineY = startY + i * 0.021f;
            DrawTextCentered(lines[i], x, lineY, 0.36f, textColor);
        }
    }

    /// <summary>
    /// Fixed school settings: location, fees, the practice weapon, the target model and heading,
    /// and a grid of spawn spots.
    /// </summary>
    private class SchoolConfig
    {
        public Vector3 location = new Vector3(13.34f, -1097.74f, 28.87f);
        public int practiceFee = 100;
        public int theoryFee = 50;
        public WeaponHash weaponKey = WeaponHash.Pistol;
        public string targetModel = sollatix.bct.ayE();
        /// <summary>
        /// Heading every target is given, in degrees.
        /// </summary>
        public float targetHeading = 158.79f;
        public List<PedSpot> spots = new List<PedSpot>();

        /// <summary>
        /// Four rows of six spots. UpdatePractice picks one row per session and then a random
        /// column for each target.
        /// </summary>
        public SchoolConfig()
        {
            spots.Add(new PedSpot { row = 1, column = 1, place = new Vector3(21.6f, -1090.82f, 29.8f) });
            spots.Add(new PedSpot { row = 1, column = 2, place = new Vector3(19.99f, -1090.1f, 29.8f) });
            spots.Add(new PedSpot { row = 1, column = 3, place = new Vector3(17.46f, -1089.14f, 29.8f) });
            spots.Add(new PedSpot { row = 1, column = 4, place = new Vector3(15.51f, -1088.4f, 29.8f) });
            spots.Add(new PedSpot { row = 1, column = 5, place = new Vector3(13.69f, -1087.97f, 29.8f) });
            spots.Add(new PedSpot { row = 1, column = 6, place = new Vector3(11.87f, -1087.13f, 29.8f) });
            spots.Add(new PedSpot { row = 2, column = 1, place = new Vector3(23.37f, -1085.66f, 29.8f) });
            spots.Add(new PedSpot { row = 2, column = 2, place = new Vector3(21.58f, -1084.97f, 29.8f) });
            spots.Add(new PedSpot { row = 2, column = 3, place = new Vector3(19.29f, -1083.84f, 29.8f) });
            spots.Add(new PedSpot { row = 2, column = 4, place = new Vector3(17.6f, -1082.95f, 29.8f) });
            spots.Add(new PedSpot { row = 2, column = 5, place = new Vector3(15.89f, -1082.04f, 29.8f) });
            spots.Add(new PedSpot { row = 2, column = 6, place = new Vector3(13.62f, -1081.12f, 29.8f) });
            spots.Add(new PedSpot { row = 3, column = 1, place = new Vector3(24.67f, -1082.04f, 29.8f) });
            spots.Add(new PedSpot { row = 3, column = 2, place = new Vector3(22.9f, -1081.33f, 29.8f) });
            spots.Add(new PedSpot { row = 3, column = 3, place = new Vector3(21.09f, -1080.82f, 29.8f) });
            spots.Add(new PedSpot { row = 3, column = 4, place = new Vector3(18.97f, -1080.15f, 29.8f) });
            spots.Add(new PedSpot { row = 3, column = 5, place = new Vector3(17.02f, -1079.23f, 29.8f) });
            spots.Add(new PedSpot { row = 3, column = 6, place = new Vector3(15.44f, -1078.72f, 29.8f) });
            spots.Add(new PedSpot { row = 4, column = 1, place = new Vector3(24.67f, -1082.04f, 29.8f) });
            spots.Add(new PedSpot { row = 4, column = 2, place = new Vector3(24.85f, -1074.86f, 29.8f) });
            spots.Add(new PedSpot { row = 4, column = 3, place = new Vector3(23.13f, -1073.99f, 29.8f) });
            spots.Add(new PedSpot { row = 4, column = 4, place = new Vector3(21.16f, -1073.24f, 29.8f) });
            spots.Add(new PedSpot { row = 4, column = 5, place = new Vector3(19.37f, -1072.49f, 29.8f) });
            spots.Add(new PedSpot { row = 4, column = 6, place = new Vector3(17.34f, -1071.6f, 29.8f) });
        }

        /// <summary>
        /// One spawn position, addressed by row and column.
        /// </summary>
        public class PedSpot
        {
            public int row;
            public int column;
            public Vector3 place;
        }
    }

    private class TheoryQuestion
    {
        public string Question;
        public string[] Answers;
        /// <summary>
        /// Index into Answers of the right answer, from 0 to 3; LoadTheoryQuestions enforces this
        /// range for loaded questions.
        /// </summary>
        public int Correct;
    }
}
