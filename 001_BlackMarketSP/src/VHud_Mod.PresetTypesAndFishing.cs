/*
 * Runs an inventory-gated fishing minigame as a game script, and declares the preset and shape
 * enums used by the partial VHud_Mod class. Each tick, OnTick refreshes the player, shows a start
 * prompt near water or while aiming, and toggles fishing through HandleFishing, which the
 * configured key can also reach from OnKeyDown. StartFishing attaches a rod prop and resets the
 * minigame fields. DisplayProgressBar then moves a marker on a sine wave and a catch zone from
 * cursor input until a timer fills, and ends in HandleSuccessScenario or HandleFailureScenario.
 * Both paths finish in StopFishing, which clears the rod, runs the single action queued through
 * PostActionQueue, and may use up a rod.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;
using GTA;
using GTA.Math;
using GTA.Native;
using GTA.UI;
using Control = GTA.Control;
using Screen = GTA.UI.Screen;
using System.Threading.Tasks;

//A script aimed at bringing more liveliness to the vehicle managment and extending the hud's functionality

public partial class VHud_Mod : Script
{
    /// <summary>
    /// Members have no explicit values, so each takes its position from zero, and inserting a
    /// member renumbers every member after it.
    /// </summary>
    public enum PresetType
    {
        PreOne,       //Stand-Alone Preset 1
        PreTwo,       //Preset 2 Based
        PreThree,     //Preset 3 Based
        PreFour,      //Preset 4 Based
        PreFive,      //Preset 5 Based
        PreSix,       //Preset 6 Based

        CircularOne,  //Circular Preset 1 Based
        CircularTwo,  //Circular Preset 2 Based
        CircularThree //Circular Preset 3 Based
    }

    public enum CashPresetType
    {
        PreCashOne,
        PreCashTwo,
        PreCashCombined
    }

    public enum BarShapeType
    {
        Rectangular,
        Circular,
    }

    public enum SpeedometerPresetType
    {
        SpeedometerPreOne,
        SpeedometerPreTwo,
        SpeedometerPreThree,
        SpeedometerPreFour,
    }
}

public class FishingScript : Script
{
    /// <summary>
    /// Bone id passed to GET_PED_BONE_INDEX in StartFishing to find where the rod prop is attached
    /// on the player ped.
    /// </summary>
    private const int RodBoneId = 18905;
    private Keys _fishingKey;
    private int _fishingControl;
    private Prop _rod;
    private LocationHelper _locationHelper;
    private bool _isFishing = false;
    private Fish[] _fishes;
    private Ped _player;
    private List<Entity> _bodies;
    private float _directionChangeTimer = 0f;
    private System.Random _random;
    private static Action resultAction;
    /// <summary>
    /// Raw native hashes cast to Hash in DrawInstructionalButton: the first looks up a control's
    /// button text, and the other two wrap the text-width measurement in its local MeasureText.
    /// </summary>
    private const ulong GetControlInstructionalButtonHash = 331533201183454215UL;
    private const ulong BeginTextWidthHash = 6110974342664948907UL;
    private const ulong EndTextWidthHash = 9651321592079003495UL;
    /// <summary>
    /// This field and the three below start with these defaults, and LoadSettings replaces them
    /// from the ini file, passing the same numbers as its fallbacks.
    /// </summary>
    private bool _autoPutAway = true;
    private int _customConditionProb = 5;
    /// <summary>
    /// Chance out of 100 that StopFishing removes one rod: rnd.Next(100) yields 0 to 99, so with 4
    /// only the values 0 to 3 trigger it, a 4 in 100 chance.
    /// </summary>
    private int _unequipProb = 4;
    private int _fishingSkillModifier = 5;

    #region Vars
    /// <summary>
    /// Set only after StartFishing has attached the rod and reset the minigame values, so OnTick
    /// never draws the bar with stale state.
    /// </summary>
    private bool _didInitialize = false;
    /// <summary>
    /// Vertical screen position of the moving marker, which DisplayProgressBar sets from game time
    /// on every frame.
    /// </summary>
    private float _displayValue;
    /// <summary>
    /// Vertical centre of the catch zone the player steers with cursor Y input.
    /// </summary>
    private float _movementDirection;
    /// <summary>
    /// Timer progress from 0 to 1; reaching 1 ends the attempt and also sets how much of the timer
    /// bar is filled.
    /// </summary>
    private float _elapsedTime;
    /// <summary>
    /// Frame time is divided by this, so the timer takes 10 seconds of frame time to fill; at about
    /// 60 frames per second each frame adds roughly 0.00167.
    /// </summary>
    private const float DirectionChangeSpeed = 10f;
    /// <summary>
    /// Screen fractions, with positions as rectangle centres, so the bar spans 0.5 ± 0.2, that is
    /// from 0.3 to 0.7 vertically.
    /// </summary>
    private const float ProgressX = 0.9f;
    private const float ProgressY = 0.5f;
    private const float ProgressWidth = 0.02f;
    private const float ProgressHeight = 0.4f;
    private const float MarkerWidth = 0.015f;
    private const float MarkerHeight = 0.028f;
    private const float CatchZoneHeight = 0.05f;
    private const float TimerX = 0.92f;
    private const float TimerWidth = 0.01f;
    #endregion

    /// <summary>
    /// Settings and the fish table are built and all helpers created before the Tick and KeyDown
    /// handlers are attached, so no handler runs against a null field.
    /// </summary>
    public FishingScript()
    {
        Setup();
        LoadSettings();
        _random = new System.Random();
        _bodies = new List<Entity>();
        _locationHelper = new LocationHelper();

        Tick += OnTick;
        KeyDown += OnKeyDown;
    }

    /// <summary>
    /// Runs every frame: it refreshes the cached player, gates everything on the player being
    /// usable, and while fishing keeps the minigame drawing and checking each frame.
    /// </summary>
    private void OnTick(object o, EventArgs e)
    {
        // _player is refreshed here each tick, so StartFishing relies on at least one tick having
        // run first and checks it for null before use.
        _player = Game.Player.Character;
        var player = Game.Player;

        if (!IsPlayerAvailable(player))
        {
            return;
        }

        // The configured control id is the pad path into the same toggle that OnKeyDown uses for
        // the keyboard key.
        if (Game.IsControlJustPressed((GTA.Control)_fishingControl))
        {
            HandleFishing();
        }

        if (_locationHelper.IsCloseToWater(_player) || _locationHelper.IsAiming(player))
        {
            // The prompt appears only when not already fishing and the gamer tag flag read from
            // the ini is off; holding a rod picks the button prompt, otherwise a help text says
            // none was found.
            if (!_isFishing && !Globals.IsGamerTagPresent)
            {
                var items = VHud_Mod.Instance.Inventory.GetItems();
                if (items.TryGetValue(Language.FishingRod.GetString(), out var rodCount) && rodCount > 0)
                {
                    DrawInstructionalButton(Language.StartFishingBtn.GetString(), Control.Context);
                }
                else
                {
                    Screen.ShowHelpTextThisFrame(Language.NoRodFound.GetString());
                }
            }
        }

        if (_isFishing)
        {
            // Cursor axes are enabled again each frame because DisplayProgressBar reads CursorY to
            // move the catch zone.
            Game.EnableControlThisFrame(Control.CursorY);
            Game.EnableControlThisFrame(Control.CursorX);

            if (_didInitialize)
            {
                DisplayProgressBar();
            }
        }
    }

    private void OnKeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == _fishingKey)
        {
            HandleFishing();
        }
    }

    /// <summary>
    /// Shared toggle for key and control input: it bails out without an inventory or with no rod,
    /// and toggles only when the player is near water or aiming and can control the character, so
    /// stopping needs the same conditions as starting.
    /// </summary>
    private void HandleFishing()
    {
        if (VHud_Mod.Instance == null || VHud_Mod.Instance.Inventory == null)
        {
            return;
        }

        var items = VHud_Mod.Instance.Inventory.GetItems();
        if (!items.TryGetValue(Language.FishingRod.GetString(), out var rodCount) || rodCount <= 0)
        {
            return;
        }

        var player = Game.Player;
        if ((_locationHelper.IsCloseToWater(Game.Player.Character) || _locationHelper.IsAiming(player)) && IsPlayerAvailable(player))
        {
            if (_isFishing)
            {
                StopFishing();
            }
            else
            {
                StartFishing();
            }
        }
    }

    /// <summary>
    /// Ends a session from any path, including the asset-error exits in StartFishing: it clears
    /// tasks, removes the rod prop, resets both flags, then runs and drops the queued action so it
    /// fires at most once.
    /// </summary>
    private void StopFishing()
    {
        _player.Task.ClearAllImmediately();
        if (_rod != null && _rod.Exists())
        {
            _rod.Detach();
            _rod.Delete();
        }
        _isFishing = false;
        _didInitialize = false;
        resultAction?.Invoke();
        resultAction = null;
        
        var rnd = new System.Random();
        // Each stop draws a new Random, and a roll below _unequipProb removes one rod from the
        // inventory and tells the player.
        if(rnd.Next(100) < _unequipProb)
        {
            Notification.Show(Language.AutoUnequipMsg.GetString(), false);
            VHud_Mod.Instance.Inventory.RemoveQuantity(Language.FishingRod.GetString(), 1);
        }
    }

    /// <summary>
    /// Plays the animation, creates the rod prop and attaches it, and only when every step succeeds
    /// sets the flags and the starting minigame values; each failure shows a message and calls
    /// StopFishing.
    /// </summary>
    private void StartFishing()
    {
        if (_player == null || !_player.Exists())
        {
            Notification.Show(Language.PlayerNotFoundErr.GetString(), false);
            return;
        }
        _player.Task.ClearAllImmediately();
        _player.Task.PlayAnimation(Language.FishingSceanrioType.GetString(), Language.FishingSceanrio.GetString(), 3.0f, 3.0f, -1, AnimationFlags.UpperBodyOnly, 0);
        // A rod left over from an earlier session is removed so only one prop is ever attached.
        if (_rod != null && _rod.Exists())
        {
            _rod.Detach();
            _rod.Delete();
        }
        Model fishingRodModel = new Model(Language.FishingRodProp.GetString());
        // The model must be valid and present in the game's assets before it is requested, or
        // creation cannot succeed.
        if (!fishingRodModel.IsValid || !fishingRodModel.IsInCdImage)
        {
            Notification.Show(Language.InvalidAssetErr.GetString(), false);
            StopFishing();
            return;
        }
        // Requests the model with a 1000 ms limit, then checks IsLoaded, since the request may
        // time out.
        fishingRodModel.Request(1000);
        if (!fishingRodModel.IsLoaded)
        {
            Notification.Show(Language.AssetFailErr.GetString(), false);
            StopFishing();
            return;
        }
        _rod = World.CreateProp(fishingRodModel, _player.Position, false, false);
        if (_rod == null || !_rod.Exists())
        {
            Notification.Show(Language.ObjectFailErr.GetString(), false);
            fishingRodModel.MarkAsNoLongerNeeded();
            StopFishing();
            return;
        }
        // Attaches the prop to the ped bone found from RodBoneId, with a fixed position offset and
        // rotation so the rod sits in the hand.
        Function.Call(Hash.ATTACH_ENTITY_TO_ENTITY, _rod.Handle, _player.Handle, Function.Call<int>(Hash.GET_PED_BONE_INDEX, _player.Handle, RodBoneId), 0.1f, 0.05f, 0f, 70f, 120f, 160f, true, true, false, true, 1, true);
        // The model is released once the prop exists; the attached prop itself stays in the world.
        fishingRodModel.MarkAsNoLongerNeeded();
        _isFishing = true;
        _didInitialize = true;

        _directionChangeTimer = 0f;
        // 0.3075 equals 0.5 - 0.1925, the lowest point of the sine path in DisplayProgressBar, and
        // the timer restarts at zero.
        _displayValue = 0.3075f;
        _movementDirection = 0.5f;
        _elapsedTime = 0f;

        Screen.ShowSubtitle(Language.FishingStartMsg.GetString(), 2500);
    }

    /// <summary>
    /// Per-frame minigame step: it moves the marker, moves the clamped catch zone, advances the
    /// timer, and once the timer reaches 1 settles the catch instead of drawing.
    /// </summary>
    private void DisplayProgressBar()
    {
        float time = Game.GameTime / 1000f;
        // Marker follows game time on a sine wave: 0.5 + sin(t) × (0.4 - 0.015) / 2 = 0.5 ±
        // 0.1925, so it sweeps between 0.3075 and 0.6925 with a period of about 6.28 seconds.
        _displayValue = ProgressY + (float)Math.Sin(time) * ((ProgressHeight - MarkerWidth) / 2f);

        // Get analog input for vertical movement
        float analogY = Function.Call<float>(Hash.GET_CONTROL_NORMAL, 0, (int)GTA.Control.CursorY);

        // Maps cursor input onto the zone centre: an input of 0.5 gives 0.3 + 0.2 = 0.5, the
        // middle of the bar.
        _movementDirection = 0.3f + (analogY * 0.4f);

        // Clamps the zone so it stays inside the bar: 0.5 ± (0.4 - 0.05) / 2 gives the range 0.325
        // to 0.675, so an input of 0 (0.3) becomes 0.325.
        _movementDirection = Math.Max(_movementDirection, ProgressY - (ProgressHeight - CatchZoneHeight) / 2f);
        _movementDirection = Math.Min(_movementDirection, ProgressY + (ProgressHeight - CatchZoneHeight) / 2f);

        _elapsedTime += Game.LastFrameTime / DirectionChangeSpeed;
        // The catch is decided once, when the timer fills: a zone at 0.5 covers 0.475 to 0.525, so
        // a marker at 0.51 succeeds and one at 0.53 fails.
        if (_elapsedTime >= 1.0f)
        {
            float checkArea1 = _movementDirection + CatchZoneHeight / 2f;
            float checkArea2 = _movementDirection - CatchZoneHeight / 2f;
            if(_displayValue>= checkArea2 && _displayValue <= checkArea1)
            {
                HandleSuccessScenario();
                return;
            }
            HandleFailureScenario();
            return;
        }

        // Reached only before the timer fills, so the frame that settles the catch draws nothing.
        DrawProgressSlider();
    }

    /// <summary>
    /// Draws the bar and marker as sprites when the texture dictionary is loaded and as plain
    /// rectangles otherwise, then the catch zone, the timer background and the timer fill.
    /// </summary>
    private void DrawProgressSlider()
    {
        // Draw bars
        if (Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, Language.TextureDictionary.GetString()))
        {
            Function.Call(Hash.DRAW_SPRITE, Language.TextureDictionary.GetString(), Language.FishingBarSprite.GetString(), ProgressX, ProgressY, ProgressWidth, ProgressHeight, 0f, 255, 255, 255, 255);
        }
        else
        {
            Function.Call(Hash.DRAW_RECT, ProgressX, ProgressY, ProgressWidth, ProgressHeight, 93, 201, 240, 150);
        }
        // The dictionary is requested on every frame after the first check, so the earliest frames
        // fall back to rectangles until it finishes loading.
        Function.Call(Hash.REQUEST_STREAMED_TEXTURE_DICT, Language.TextureDictionary.GetString(), false);

        if (Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, Language.TextureDictionary.GetString()))
        {
            Function.Call(Hash.DRAW_SPRITE, Language.TextureDictionary.GetString(), Language.FishingMarkerSprite.GetString(), ProgressX, _displayValue, MarkerWidth, MarkerHeight, 0f, 255, 255, 255, 255);
        }
        else
        {
            Function.Call(Hash.DRAW_RECT, ProgressX, _displayValue, MarkerWidth, MarkerHeight, 0, 255, 0, 255);
        }
        //The Catch Zone
        Function.Call(Hash.DRAW_RECT, ProgressX,  _movementDirection, .019f, CatchZoneHeight, 255, 255, 255,180);
        //Timer background
        Function.Call(Hash.DRAW_RECT, TimerX, ProgressY, TimerWidth, ProgressHeight, 24, 52, 61, 150);

        // The fill's bottom edge is fixed at 0.7, the bottom of the bar, so it grows upward: at
        // _elapsedTime 0.5 it is 0.2 tall, centred at 0.6, spanning 0.5 to 0.7.
        float deflectionAmount = ProgressHeight * _elapsedTime;
        float deflectionOrigin = 0.7f - deflectionAmount / 2;
        //Timer fill
        Function.Call(Hash.DRAW_RECT, TimerX, deflectionOrigin, TimerWidth, deflectionAmount, 247, 174, 90, 200);
    }

    /// <summary>
    /// Rewards a catch by adding a random fish allowed by the skill level to the inventory,
    /// awarding fishing XP, spawning the fish entity, and ending the session last so the queued
    /// action runs after the reward.
    /// </summary>
    private void HandleSuccessScenario()
    {
        int detectedLvl = LevelingSystem.GetSkillLevel(Language.FishingLvlName.GetString());

        // Only fish whose MinLevel is at or below the current skill level are offered: at level 0
        // that is only Sardine, while level 1 adds Herring, Salmon, Conchfish, Soles, Mahimahi and
        // Mackerel.
        var randomlyObtainedFish = ItemPicker.PickFromFishes(_fishes.Where(fish => fish.MinLevel <= detectedLvl).ToArray());
        
        VHud_Mod.Instance.Inventory.AddItem(randomlyObtainedFish.Name, 1);
        // The inventory display is reloaded before the count is read back, so the subtitle shows
        // the total including this catch.
        VHud_Mod.Instance.LoadInventoryItems();
        
        // Get updated count after adding
        int totalCount = VHud_Mod.Instance.Inventory.GetItems().TryGetValue(randomlyObtainedFish.Name, out var count) ? count : 0;
        
        Screen.ShowSubtitle(string.Format(Language.FishSaleMsg.GetString(), randomlyObtainedFish.Name, randomlyObtainedFish.Price, totalCount) , 2500);

        // A fixed 10 XP per catch, with the level compared before and after so the level-up notice
        // appears only when the level actually rises.
        int xpGain = 10;
        int oldSkillLevel = LevelingSystem.GetSkillLevel(Language.FishingLvlName.GetString());
        LevelingSystem.UpdateXP(Language.FishingLvlName.GetString(), xpGain);

        int newSkillLevel = LevelingSystem.GetSkillLevel(Language.FishingLvlName.GetString());
        if (newSkillLevel > oldSkillLevel)
        {
            Notification.Show(string.Format(Language.FishingLvlUpMsg.GetString(), newSkillLevel), false);
        }

        // A spawned fish entity is kept in _bodies so CleanupBodies can remove it later.
        var fish = randomlyObtainedFish.Spawn();
        if (fish != null)
        {
            _bodies.Add(fish);
        }

        StopFishing();
    }

    /// <summary>
    /// A miss only shows a message and ends the session, which still runs the queued action and the
    /// rod-loss roll in StopFishing.
    /// </summary>
    private void HandleFailureScenario()
    {
        Screen.ShowSubtitle(Language.FishMissingMsg.GetString(), 2500);
        StopFishing();
    }

    /// <summary>
    /// Builds the catchable fish table with prices indexed from FishPrices, which is initialized as
    /// a static field before any instance exists; a name missing from FishPrices throws
    /// KeyNotFoundException here.
    /// </summary>
    private void Setup()
    {
        _fishes = new Fish[]
        {
            new Fish(Language.Sardine.GetString(), FishPrices[Language.Sardine.GetString()], Rarity.Common, 0),
            new Fish(Language.Herring.GetString(), FishPrices[Language.Herring.GetString()], Rarity.Common, 1),
            new Fish(Language.Anchovy.GetString(), FishPrices[Language.Anchovy.GetString()], Rarity.Common, 2),
            new Fish(Language.Cisco.GetString(), FishPrices[Language.Cisco.GetString()], Rarity.Common, 5),
            new Fish(Language.Blowfish.GetString(), FishPrices[Language.Blowfish.GetString()], Rarity.Rare, 9),
            new Fish(Language.Swordfish.GetString(), FishPrices[Language.Swordfish.GetString()], Rarity.Rare, 11),
            new Fish(Language.Barracuda.GetString(), FishPrices[Language.Barracuda.GetString()], Rarity.Unique, 13),
            new Fish(Language.Manta.GetString(), FishPrices[Language.Manta.GetString()], Rarity.Unique, 15),
            new Fish(Language.Dolphin.GetString(), FishPrices[Language.Dolphin.GetString()], Rarity.Legendary, 18),
            new Fish(Language.Sharkywhite.GetString(), FishPrices[Language.Sharkywhite.GetString()], Rarity.Legendary, 20),
            new Fish(Language.Salmon.GetString(), FishPrices[Language.Salmon.GetString()], Rarity.Rare, 1),
            new Fish(Language.Conchfish.GetString(), FishPrices[Language.Conchfish.GetString()], Rarity.Rare, 1),
            new Fish(Language.Soles.GetString(), FishPrices[Language.Soles.GetString()], Rarity.Unique, 1),
            new Fish(Language.Mahimahi.GetString(), FishPrices[Language.Mahimahi.GetString()], Rarity.Legendary, 1),
            new Fish(Language.Mackerel.GetString(), FishPrices[Language.Mackerel.GetString()], Rarity.Rare, 1)
        };
    }

    /// <summary>
    /// Reads the fishing section of the ini file; every value falls back to the given default when
    /// its entry is absent.
    /// </summary>
    private void LoadSettings()
    {
        ScriptSettings settings = ScriptSettings.Load("./DrameMex/V_Hud.ini");
        // The key name is parsed case-insensitively, and Enum.Parse throws if the text is not a
        // Keys member name.
        _fishingKey = (Keys)Enum.Parse(
            typeof(Keys),
            settings.GetValue<string>(Language.FishingSection.GetString(), Language.FishingKey.GetString(), Language.DefaultFishingKey.GetString()),
            true
        );
        _fishingControl = settings.GetValue<int>(Language.FishingSection.GetString(), Language.FishingControl.GetString(), 69);
        Globals.IsGamerTagPresent = settings.GetValue<bool>(Language.FishingSection.GetString(), Language.GamerTagToggle.GetString(), false);

        _autoPutAway = settings.GetValue<bool>(Language.FishingSection.GetString(), Language.FishingAutoPutAway.GetString(), true);
        _customConditionProb = settings.GetValue<int>(Language.FishingSection.GetString(), Language.FishingCustomCondProb.GetString(), 5);
        _unequipProb = settings.GetValue<int>(Language.FishingSection.GetString(), Language.FishingUnequipProb.GetString(), 4);
        _fishingSkillModifier = settings.GetValue<int>(Language.FishingSection.GetString(), Language.FishingSkillMod.GetString(), 5);
    }

    /// <summary>
    /// Deletes tracked fish entities that still exist and are close to water, then clears the whole
    /// list, so entities that were skipped are no longer tracked either.
    /// </summary>
    private void CleanupBodies()
    {
        foreach (var body in _bodies)
        {
            if (body != null && body.Exists() && _locationHelper.IsCloseToWater(body))
            {
                body.Delete();
            }
        }

        _bodies.Clear();
    }

    /// <summary>
    /// The player counts as usable only when alive, able to control the character, and on foot; a
    /// null player or character makes it false.
    /// </summary>
    private bool IsPlayerAvailable(Player player)
    {
        return player != null && player.CanControlCharacter && player.IsAlive && player.Character != null && !player.Character.IsInVehicle();
    }

    /// <summary>
    /// Holds a single action in a static slot shared by every instance: a second call before the
    /// next StopFishing replaces the first, and StopFishing runs it once and then clears it.
    /// </summary>
    public static void PostActionQueue(Action action)
    {
        resultAction = action;
    }

    /// <summary>
    /// Draws a custom prompt at the top left: a dark background sized from the measured widths of
    /// three strings, then an instruction label, a white box with the button text in black, and the
    /// action text, laid out left to right.
    /// </summary>
    private void DrawInstructionalButton(string text, Control button)
    {
        // Determine the button text
        string buttonText;
        // For Context the key name from the language data is shown instead of querying the game
        // for the button text; a null lookup result falls back to the unknown-button string.
        if (button != Control.Context)
        {
            buttonText = Function.Call<string>((Hash)GetControlInstructionalButtonHash, 0, (int)button, 1) ?? Language.UnknownBtn.GetString();
        }
        else
        {
            buttonText = Language.DefaultFishingKey.GetString();
        }

        // Prepare labels
        string instructionLabel = Language.InstructionalButton.GetString();
        string desiredText = Language.FishingPromptPrefix.GetString() + text;

        float scale = 0.45f;
        int font = 0;

        // Initialize rendering context
        Function.Call(Hash.SET_TEXT_FONT, font);
        Function.Call(Hash.SET_TEXT_SCALE, scale, scale);
        Function.Call(Hash.SET_TEXT_DROP_SHADOW);
        Function.Call(Hash.SET_TEXT_EDGE, 1, 0, 0, 0, 205);

        // Layout
        const float spacing = 0.005f;
        float instructionWidth = MeasureText(instructionLabel);
        float buttonWidth = MeasureText(buttonText);
        float desiredWidth = MeasureText(desiredText);
        // Total width is the three measured text widths plus two gaps of 0.005 between them.
        float contentWidth = instructionWidth + buttonWidth + desiredWidth + spacing * 2f;
        float contentHeight = scale * 0.045f + spacing * 2f;

        float backgroundX = 0.08f;
        float backgroundY = 0.05f;
        float backgroundWidth = contentWidth + 0.002f;
        float backgroundHeight = contentHeight + 0.02f;

        // Draw background rectangle
        Function.Call(Hash.DRAW_RECT, backgroundX, backgroundY, backgroundWidth, backgroundHeight, 0, 0, 0, 200);

        // DRAW_RECT takes centre coordinates, so the text starts half the content width left of
        // the background centre at 0.08, plus a small inset.
        float textX = backgroundX - contentWidth / 2f + 0.003f;
        float textY = backgroundY - contentHeight / 2f - 0.0009f;

        // Draw instruction label
        Function.Call(Hash.SET_TEXT_COLOUR, 255, 255, 255, 255);
        Function.Call(Hash.SET_TEXT_SCALE, 0.4f, 0.4f);
        Function.Call(Hash.BEGIN_TEXT_COMMAND_DISPLAY_TEXT, Language.STRING.GetString());
        Function.Call(Hash.ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME, instructionLabel);
        Function.Call(Hash.END_TEXT_COMMAND_DISPLAY_TEXT, textX, textY);

        // Draw button box
        float keyX = textX + instructionWidth + spacing / 2f + 0.008f;
        float keyY = backgroundY + 0.001f;
        float keyWidth = buttonWidth + 0.002f + spacing;
        float keyHeight = scale * 0.045f + spacing;
        Function.Call(Hash.DRAW_RECT, keyX, keyY, keyWidth, keyHeight, 255, 255, 255, 255);

        // Draw button label
        Function.Call(Hash.SET_TEXT_COLOUR, 0, 0, 0, 255);
        Function.Call(Hash.SET_TEXT_SCALE, 0.45f, 0.45f);
        Function.Call(Hash.BEGIN_TEXT_COMMAND_DISPLAY_TEXT, Language.STRING.GetString());
        Function.Call(Hash.ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME, buttonText);
        Function.Call(Hash.END_TEXT_COMMAND_DISPLAY_TEXT, textX + instructionWidth + spacing, textY);

        // Draw action label
        Function.Call(Hash.SET_TEXT_COLOUR, 255, 255, 255, 255);
        Function.Call(Hash.SET_TEXT_SCALE, 0.4f, 0.4f);
        Function.Call(Hash.BEGIN_TEXT_COMMAND_DISPLAY_TEXT, Language.STRING.GetString());
        Function.Call(Hash.ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME, desiredText);
        Function.Call(Hash.END_TEXT_COMMAND_DISPLAY_TEXT, textX + instructionWidth + buttonWidth + spacing * 2f, textY);

        // Sets font and scale again before each measurement because the width native measures with
        // the current text settings; it captures font and scale from the enclosing method.
        float MeasureText(string value)
        {
            Function.Call(Hash.SET_TEXT_FONT, font);
            Function.Call(Hash.SET_TEXT_SCALE, scale, scale);
            Function.Call((Hash)BeginTextWidthHash, Language.STRING.GetString());
            Function.Call(Hash.ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME, value);
            return Function.Call<float>((Hash)EndTextWidthHash, true);
        }
    }

    #region Vars
    /// <summary>
    /// Price table keyed by localized fish name and read by Setup; the collection initializer calls
    /// Add, so two names resolving to the same string would throw when the class initializes.
    /// </summary>
    public static Dictionary<string, int> FishPrices = new Dictionary<string, int>()
    {
        { Language.Sardine.GetString(), 40 },
        { Language.Herring.GetString(), 60 },
        { Language.Anchovy.GetString(), 80 },
        { Language.Cisco.GetString(), 100 },
        { Language.Blowfish.GetString(), 120 },
        { Language.Swordfish.GetString(), 140 },
        { Language.Barracuda.GetString(), 160 },
        { Language.Manta.GetString(), 220 },
        { Language.Dolphin.GetString(), 250 },
        { Language.Sharkywhite.GetString(), 300 },
        { Language.Salmon.GetString(), 200 },
        { Language.Conchfish.GetString(), 270 },
        { Language.Soles.GetString(), 340 },
        { Language.Mahimahi.GetString(), 480 },
        { Language.Mackerel.GetString(), 410 }
    };
    #endregion
}

public static class ItemActions
{
    /// <summary>
    /// Restores the player's health to its maximum; the entity argument is not used.
    /// </summary>
    public static void HealPlayer(Entity ent)
    {
        Game.Player.Character.Health = Game.Player.Character.MaxHealth;
    }
}

/// <summary>
/// A catchable item that adds a sale price and a minimum skill level to FishItem and keeps the
/// entity from its latest spawn.
/// </summary>
public class Fish : FishItem
{
    public Entity Entity { get; private set; }
    public int Price { get; private set; }
    public int MinLevel { get; private set; }

    /// <summary>
    /// Chains down to the full constructor with the single Fish ped model and no action.
    /// </summary>
    public Fish(string name, int price, Rarity rarity, int minLevel) : this(name, price, new PedHash[] { PedHash.Fish }, rarity, minLevel, null)
    {
    }

    /// <summary>
    /// Supplies the default velocity multiplier (34, 34, 7) before passing everything to the base
    /// constructor.
    /// </summary>
    public Fish(string name, int price, PedHash[] pedHashes, Rarity rarity, int minLevel, ItemAction action) : this(name, price, pedHashes, rarity, new Vector3(34, 34, 7), minLevel, action)
    {
    }

    public Fish(string name, int price, PedHash[] pedHashes, Rarity rarity, Vector3 velocityMultiplier, int minLevel, ItemAction action) : base(name, pedHashes, rarity, velocityMultiplier, action)
    {
        Price = price;
        MinLevel = minLevel;
    }

    /// <summary>
    /// Stores whatever the base spawn returns, including null, so Entity always reflects the most
    /// recent spawn.
    /// </summary>
    public override Entity Spawn()
    {
        Entity = base.Spawn();
        return Entity;
    }
}
