/*
 * Runs every frame to let the player search nearby trash props in a timing minigame. Every 300 ms
 * of game time it finds the nearest prop whose model is in trashModels and floats a prompt above
 * it. A fresh press of the interact key starts the minigame, and from then on each tick goes only
 * to UpdateMinigame. A hit runs CollectTrash, which plays a looping animation for searchDuration
 * ms, rolls loot into VHud_Mod's inventory, and then starts a global cooldown and a cooldown for
 * that bin.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GTA;
using GTA.Math;
using GTA.Native;
using GTA.UI;

public class TrashCollect : Script
{
    /// <summary>
    /// Nearest matching prop from the last scan, or null. It is kept between scans so the prompt
    /// stays up for up to 300 ms.
    /// </summary>
    private Prop    targetProp;
    private int     lastScanTime;
    private bool    isCollecting;
    /// <summary>
    /// Cursor moves in bar units from 0 to 1, with direction set to +1 or -1.
    /// </summary>
    private float   cursorDirection       = 1.0f;
    private float   cursorPosition;
    /// <summary>
    /// Bar widths per second, so one pass from edge to edge takes about 2.2 s.
    /// </summary>
    private float   cursorSpeed    = 0.45f;
    /// <summary>
    /// These defaults are overwritten by StartMinigame before the bar is ever drawn.
    /// </summary>
    private float   zoneStart  = 0.40f;
    private float   zoneEnd     = 0.60f;
    private float   barFade;
    private float   pulseTime;
    private Prop    minigameProp;
    private bool    minigameActive   = false;
    /// <summary>
    /// Key state from the previous tick, used to detect a fresh press.
    /// </summary>
    private bool    interactKeyWasDown;
    private bool    interactKeyJustPressed;
    private Random  random = new Random();
    private readonly string[] trashModels = new[]
    {
        sollatix.bct.aPa(), sollatix.bct.aPB(), sollatix.bct.aPb(), sollatix.bct.aPC(), sollatix.bct.aPc(),
        sollatix.bct.aPD(), sollatix.bct.aPd(), sollatix.bct.aPE(), sollatix.bct.aPe(), sollatix.bct.aPF(),
        sollatix.bct.aPf(), sollatix.bct.aPG(), sollatix.bct.aPg(), sollatix.bct.aPH(), sollatix.bct.aPh(),
        sollatix.bct.aPI(), sollatix.bct.aPi(), sollatix.bct.aPJ(), sollatix.bct.aPj(), sollatix.bct.aPK(),
        sollatix.bct.aPk(), sollatix.bct.aPL()
    };
    private readonly string[] lootItems = new[]
    {
        sollatix.bct.Yb(), sollatix.bct.Ya(), sollatix.bct.Yc(), sollatix.bct.xx(), sollatix.bct.ZE(),
        sollatix.bct.ZF(), sollatix.bct.aBd(), sollatix.bct.xz(), sollatix.bct.ZG(), sollatix.bct.ZH()
    };
    private Keys  interactKey = Keys.E;
    private float interactDistance  = 2f;
    private int   searchDuration   = 5000;
    /// <summary>
    /// Percentages passed to RollChance.
    /// </summary>
    private int   lootChance      = 70;
    private int   itemChance    = 60;
    /// <summary>
    /// Inclusive range for the number of item rolls.
    /// </summary>
    private int   minRolls      = 1;
    private int   maxRolls      = 3;
    private bool  cooldownEnabled     = true;
    private int   globalCooldownSeconds  = 30;
    private int   binCooldownSeconds   = 60;
    /// <summary>
    /// MinValue means no global cooldown at startup.
    /// </summary>
    private DateTime cooldownUntil = DateTime.MinValue;
    /// <summary>
    /// Keyed by GetBinKey, so a bin is identified by its rounded position rather than by the prop
    /// object.
    /// </summary>
    private Dictionary<string, DateTime> binCooldowns = new Dictionary<string, DateTime>();
    
    public TrashCollect()
    {
        Tick += OnTick;
        // An interval of 0 runs the tick every frame, which the moving bar needs.
        Interval = 0;
    }

    void DrawText(string text, float x, float y, float scale)
    {
        Function.Call(Hash.SET_TEXT_SCALE, scale, scale);
        Function.Call(Hash.SET_TEXT_FONT, 4);
        Function.Call(Hash.SET_TEXT_PROPORTIONAL, true);
        Function.Call(Hash.SET_TEXT_COLOUR, 255, 255, 255, 220);
        Function.Call(Hash.SET_TEXT_CENTRE, true);
        Function.Call(Hash.SET_TEXT_ENTRY, sollatix.bct.T());
        Function.Call(Hash.ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME, text);
        Function.Call(Hash.DRAW_TEXT, x, y);
    }

    void DrawText3D(Vector3 pos, string text)
    {
        OutputArgument a = new OutputArgument();
        OutputArgument b = new OutputArgument();
        // The call returns false when the point is off screen, and then nothing is drawn.
        if (!Function.Call<bool>(Hash.WORLD3D_TO_SCREEN2D, pos.X, pos.Y, pos.Z, a, b)) return;
        float x = a.GetResult<float>();
        float y = b.GetResult<float>();
        Function.Call(Hash.SET_TEXT_SCALE, 0.35f, 0.35f);
        Function.Call(Hash.SET_TEXT_FONT, 4);
        Function.Call(Hash.SET_TEXT_PROPORTIONAL, true);
        Function.Call(Hash.SET_TEXT_COLOUR, 255, 255, 255, 215);
        Function.Call(Hash.SET_TEXT_CENTRE, true);
        Function.Call(Hash.SET_TEXT_ENTRY, sollatix.bct.T());
        Function.Call(Hash.ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME, text);
        Function.Call(Hash.DRAW_TEXT, x, y);
    }

    void OnTick(object sender, EventArgs e)
    {
        bool interactKeyDown = Game.IsKeyPressed(interactKey);
        // Computed before the minigame branch so UpdateMinigame sees the same edge-triggered
        // press.
        interactKeyJustPressed = interactKeyDown && !interactKeyWasDown;
        interactKeyWasDown = interactKeyDown;

        if (minigameActive) { UpdateMinigame(); return; }

        Ped player = Game.Player.Character;
        if (player == null || player.IsDead) return;
        // Skips prompting while CollectTrash is running.
        if (isCollecting) return;

        Vector3 pp = player.Position;
        // Throttles the prop scan. With lastScanTime at 1000, the next scan runs once GameTime
        // passes 1300.
        if (Game.GameTime - lastScanTime > 300)
        {
            lastScanTime = Game.GameTime;
            // cd tracks the nearest distance so far. The strict comparison keeps the first prop
            // found on a tie.
            float cd = float.MaxValue;
            targetProp = null;
            foreach (Prop p in World.GetAllProps())
            {
                if (!Array.Exists(trashModels, mh => p.Model == new Model(mh))) continue;
                float d = pp.DistanceTo(p.Position);
                if (d < interactDistance && d < cd) { cd = d; targetProp = p; }
            }
        }

        if (targetProp != null && targetProp.Exists())
        {
            string od = sollatix.bct.aPl();
            // The global cooldown message takes precedence over the bin message.
            if (cooldownEnabled && IsOnCooldown())
            {
                // Seconds + 1 rounds up, so 4.3 s left shows as 5.
                TimeSpan ri = cooldownUntil - DateTime.UtcNow;
                if (ri.TotalSeconds > 0)
                    od = string.Format(sollatix.bct.aPM(), ri.Seconds + 1);
            }
            else if (cooldownEnabled && IsBinOnCooldown(targetProp))
                od = sollatix.bct.aPm();

            DrawText3D(targetProp.Position + new Vector3(0f, 0f, 1.2f), od);

            // Both the control and the raw key are checked on a fresh press only.
            if (Game.IsControlJustPressed(GTA.Control.Context) || interactKeyJustPressed)
            {
                if (cooldownEnabled)
                {
                    // Returning here leaves the minigame unstarted and the prompt still shown.
                    if (IsOnCooldown()) { Notification.Show(sollatix.bct.aPN()); return; }
                    if (IsBinOnCooldown(targetProp)) { Notification.Show(sollatix.bct.aPn()); return; }
                }
                StartMinigame(targetProp);
            }
        }
    }

    void StartMinigame(Prop p)
    {
        minigameActive = true;
        minigameProp = p;
        // Random start position and direction, so the timing differs each attempt.
        cursorPosition = (float)random.NextDouble();
        cursorDirection = random.Next(2) == 0 ? 1.0f : -1.0f;
        // Zone width is 0.12 to 0.20 of the bar, and the start is scaled so zoneEnd stays at or
        // below 1. For example, width 0.15 with a roll of 0.5 gives a zone from 0.425 to 0.575.
        float wk = 0.12f + (float)random.NextDouble() * 0.08f;
        zoneStart = (float)random.NextDouble() * (1.0f - wk);
        zoneEnd = zoneStart + wk;
        barFade = 0f;
        pulseTime = 0f;
    }

    void UpdateMinigame()
    {
        float dt = Game.LastFrameTime;
        cursorPosition += cursorDirection * cursorSpeed * dt;
        // Overshoot is reflected: a cursor at 1.03 becomes 0.97 and starts moving left.
        if (cursorPosition >= 1.0f) { cursorPosition = 1.0f - (cursorPosition - 1.0f); cursorDirection = -1.0f; }
        else if (cursorPosition <= 0f) { cursorPosition = -cursorPosition; cursorDirection = 1.0f; }
        // The bar fades in over about a third of a second. pulseTime drives the sine pulse on the
        // zone.
        barFade = Math.Min(barFade + dt * 3f, 1.0f);
        pulseTime += dt * 6f;
        DrawMinigameBar();
        if (Game.IsControlJustPressed(GTA.Control.Context) || interactKeyJustPressed)
        {
            // Zone bounds are inclusive.
            if (cursorPosition >= zoneStart && cursorPosition <= zoneEnd)
            {
                Notification.Show(sollatix.bct.aPO());
                // Cleared before CollectTrash, which blocks for the whole search.
                minigameActive = false;
                CollectTrash(minigameProp);
            }
            else
            {
                Notification.Show(sollatix.bct.aPo());
                minigameActive = false;
            }
        }
    }

    void CollectTrash(Prop p)
    {
        isCollecting = true;
        Ped player = Game.Player.Character;
        player.Task.PlayAnimation(sollatix.bct.aPP(), sollatix.bct.Ti(), 1.0f, -1,
            AnimationFlags.Loop);
        // Adds each frame's time in whole milliseconds until searchDuration is reached, and
        // Wait(0) yields one frame per pass. Truncation counts a 16.7 ms frame as 16, so the
        // search runs slightly longer than 5 s.
        for (int elapsed = 0; elapsed < searchDuration; elapsed += (int)(Game.LastFrameTime * 1000)) Script.Wait(0);
        player.Task.ClearAllImmediately();
        List<(string name, int count)> rewards = RollLoot();
        if (rewards.Count > 0)
        {
            string s = string.Join(sollatix.bct.VG(), rewards.Select(i => string.Format(sollatix.bct.ayB(), i.count, i.name)));
            Notification.Show(sollatix.bct.aPp() + s);
            foreach (var i in rewards)
                VHud_Mod.Instance.Inventory.AddItem(i.name, i.count);
            VHud_Mod.Instance.LoadInventoryItems();
        }
        else
            Notification.Show(sollatix.bct.aPQ());
        // Cooldowns start only after the search ends, using the prop chosen when the minigame
        // began.
        if (cooldownEnabled)
        {
            cooldownUntil = DateTime.UtcNow.AddSeconds(globalCooldownSeconds);
            SetBinCooldown(p);
        }
        isCollecting = false;
    }

    
    void DrawMinigameBar()
    {
        float barX        = 0.5f;
        float barY        = 0.88f;
        float barWidth    = 0.28f;
        float barHeight   = 0.035f;
        // Fade value 0 to 1 scales to alpha 0 to 200. The outer border below is always drawn at
        // alpha 220.
        int   barAlpha    = (int)(barFade * 200f);

        Function.Call(Hash.DRAW_RECT, barX, barY, barWidth + 0.010f, barHeight + 0.015f, 0, 0, 0, 220);
        Function.Call(Hash.DRAW_RECT, barX, barY, barWidth,          barHeight,           15, 15, 15, barAlpha);
        Function.Call(Hash.DRAW_RECT, barX, barY, barWidth * 0.98f,  barHeight * 0.6f,    25, 25, 25, barAlpha);

        float greenZoneCenter = zoneStart + (zoneEnd - zoneStart) / 2f;
        float greenZoneWidth  = zoneEnd - zoneStart;
        // Maps a 0 to 1 bar position to screen X. The left edge is 0.5 - 0.14 = 0.36, so a zone
        // center of 0.5 lands at 0.5.
        float greenZoneBarX   = barX - barWidth / 2f + (greenZoneCenter * barWidth);
        // Alpha oscillates between 100 and 200.
        int   greenA  = (int)(150 + Math.Sin(pulseTime) * 50);

        Function.Call(Hash.DRAW_RECT, greenZoneBarX, barY,
            (greenZoneWidth * barWidth), barHeight * 0.65f,
            255, 20, 120, greenA);

        // Same mapping as the zone, drawn as a wide glow with a thin line on top.
        float cursorX = barX - barWidth / 2f + (cursorPosition * barWidth);
        Function.Call(Hash.DRAW_RECT, cursorX, barY, 0.015f, barHeight + 0.015f, 255, 50, 150, 120);
        Function.Call(Hash.DRAW_RECT, cursorX, barY, 0.006f, barHeight + 0.005f, 255, 80, 180, 255);

        DrawText(sollatix.bct.aPq(), 0.5f, 0.83f, 0.35f);
    }

    List<(string name, int count)> RollLoot()
    {
        List<(string, int)> drops = new List<(string, int)>();
        // A single lootChance gate decides whether anything drops at all, so with the defaults the
        // chance of nothing is at least 30%.
        if (!RollChance(lootChance)) return drops;
        // Next's upper bound is exclusive, hence the + 1.
        int rolls = random.Next(minRolls, maxRolls + 1);
        HashSet<string> got = new HashSet<string>();
        for (int i = 0; i < rolls; i++)
        {
            // Each roll succeeds at itemChance. A duplicate pick is dropped, so every item appears
            // at most once with a count of 1.
            if (RollChance(itemChance))
            {
                string item = lootItems[random.Next(lootItems.Length)];
                if (!got.Contains(item))
                {
                    got.Add(item);
                    drops.Add((item, 1));
                }
            }
        }
        return drops;
    }

    /// <summary>
    /// Next(100) yields 0 to 99, so 70 passes on 70 of the 100 values. A value of 0 never passes
    /// and 100 always does.
    /// </summary>
    bool RollChance(int ph) => random.Next(100) < ph;

    bool IsOnCooldown() => DateTime.UtcNow < cooldownUntil;

    string GetBinKey(Prop i)
    {
        Vector3 position = i.Position;
        // Coordinates are truncated toward zero, so (12.7, -3.4, 30.9) gives 12, -3, 30. Props
        // sharing those integers share a cooldown.
        return string.Format(sollatix.bct.aPR(), (int)position.X, (int)position.Y, (int)position.Z);
    }

    void SetBinCooldown(Prop i)
    {
        string on = GetBinKey(i);
        binCooldowns[on] = DateTime.UtcNow.AddSeconds(binCooldownSeconds);
    }

    bool IsBinOnCooldown(Prop i)
    {
        string on = GetBinKey(i);
        if (binCooldowns.TryGetValue(on, out DateTime expiry))
        {
            if (DateTime.UtcNow < expiry) return true;
            // Expired entries are removed lazily, only when checked.
            binCooldowns.Remove(on);
        }
        return false;
    }
}
