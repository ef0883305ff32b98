/*
 * Tracks a level and an XP count for each skill of the player character, grouped by a category
 * chosen from the ped's type or model, and keeps them in a sectioned key=value text file. Entries
 * live in a static dictionary keyed by category, separator and skill name, so the public static
 * UpdateXP and GetSkillLevel calls share one store across instances. When a key is missing, they
 * pull that category's section from the file. Every UpdateXP call and script abort rewrites the
 * whole file through SaveSkillsData. Each tick, OnTick toggles a panel with F5; while it is open,
 * DrawCalendarInterface lays it out, handles closing and scrolling, and calls DrawStat for each
 * visible skill.
 */
using GTA;
using GTA.Math;
using GTA.Native;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

public class LevelingSystem : Script
{
    /// <summary>
    /// Static, so it outlives one script instance. It uses the default comparer, so direct key
    /// lookups are case-sensitive, while the prefix scans elsewhere ignore case.
    /// </summary>
    private static Dictionary<string, Skill> skillsData = new Dictionary<string, Skill>();
    /// <summary>
    /// Holds the most recent single gain per full key, for display only. It is never written to the
    /// file.
    /// </summary>
    private static readonly Dictionary<string, int> lastXpGains = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
    /// <summary>
    /// Resolved once, when the type is first used.
    /// </summary>
    private static string levelsFilePath = sollatix.bct.ahx();

    private bool showNotification = false;
    private const float boxX = 0.06f;
    private const float boxY = 0.02f;
    private const float margin = 0.02f;
    private const float statsSpacing = 0.17f;
    /// <summary>
    /// Number of skill rows shown at once. statsSpacing is the vertical step between rows, in
    /// screen-normalized units.
    /// </summary>
    private const int visibleStatsCount = 2;
    /// <summary>
    /// Index in the sorted skill list of the first row shown. lastScrollTime and scrollDelay limit
    /// scrolling to one step per 150 ms of game time.
    /// </summary>
    private int statsScrollOffset = 0;
    private int lastScrollTime = 0;
    private const int scrollDelay = 150;
    private PointF boxPosition = new PointF(0.5f, 0.5f);
    /// <summary>
    /// Only the width stays fixed. The height is recomputed on every draw from the number of
    /// visible rows.
    /// </summary>
    private SizeF boxSize = new SizeF(0.4f, 0.3f);
    private PointF closeButtonPosition = new PointF(0.65f, 0.4f);
    private SizeF closeButtonSize = new SizeF(0.02f, 0.02f);

    /// <summary>
    /// The file is read only while the static store is empty, so later instances keep the values
    /// already in memory.
    /// </summary>
    public LevelingSystem()
    {
        Tick += OnTick;
        Aborted += OnAbort;
        if (skillsData.Count == 0)
        {
            LoadSkillsData();
        }

        string category = GetPedCategory();
        // Makes sure the two fixed skills exist for the current category, at level 1 with 0 XP, so
        // the panel always has rows to show.
        foreach (string alwaysSkill in new[] { sollatix.bct.ahK(), sollatix.bct.um() })
        {
            if (!skillsData.ContainsKey(category + sollatix.bct.ahs() + alwaysSkill))
            {
                skillsData[category + sollatix.bct.ahs() + alwaysSkill] = new Skill { Level = 1, XP = 0 };
            }
        }
    }

    private void OnAbort(object sender, EventArgs e)
    {
        SaveSkillsData();
    }

    /// <summary>
    /// XP is stored relative to the current level, and each level-up subtracts that level's cost.
    /// For example, level 1 with 400 XP gaining 700 reaches 1100. Subtracting 500 gives level 2
    /// with 600, which is below the cost of 1000, so the loop stops. A negative gain lowers XP but
    /// never the level.
    /// </summary>
    public static void UpdateXP(string skillName, int xpGained)
    {
        string category = GetPedCategory();
        string fullKey = category + sollatix.bct.ahs() + skillName;
        if (!skillsData.ContainsKey(fullKey))
        {
            // Loads only keys not yet in memory, so progress held in memory wins over the file.
            LoadCategoryFromFile(category);
        }
        if (!skillsData.ContainsKey(fullKey))
        {
            skillsData[fullKey] = new Skill { Level = 1, XP = 0 };
        }
        // Skill is a class, so the changes below act on the dictionary entry itself.
        Skill skill = skillsData[fullKey];
        skill.XP += xpGained;
        lastXpGains[fullKey] = xpGained;
        // A loop rather than a single check, so one large gain can cross several levels.
        while (skill.XP >= RequiredXPForLevel(skill.Level))
        {
            skill.XP -= RequiredXPForLevel(skill.Level);
            skill.Level++;
        }
        SaveSkillsData();
    }

    /// <summary>
    /// Falls back to level 1 when the skill is in neither memory nor the file. It adds no entry.
    /// </summary>
    public static int GetSkillLevel(string skillName)
    {
        string category = GetPedCategory();
        string fullKey = category + sollatix.bct.ahs() + skillName;
        if (!skillsData.ContainsKey(fullKey)) LoadCategoryFromFile(category);
        return skillsData.TryGetValue(fullKey, out Skill skill) ? skill.Level : 1;
    }

    /// <summary>
    /// The cost of leaving level L is L × 500, so level 3 needs 1500 XP.
    /// </summary>
    private static int RequiredXPForLevel(int level)
    {
        return level * 500;
    }

    /// <summary>
    /// Rereads the whole file on every call. A skill is taken only when its level key has a
    /// matching XP key and both values parse as integers; anything else is skipped without notice.
    /// </summary>
    private static void LoadCategoryFromFile(string category)
    {
        Dictionary<string, Dictionary<string, string>> allData = LoadFromFile(levelsFilePath);
        if (!allData.TryGetValue(category, out Dictionary<string, string> rawData)) return;
        foreach (var kvp in rawData)
        {
            if (!kvp.Key.EndsWith(sollatix.bct.aht(), StringComparison.OrdinalIgnoreCase)) continue;
            string name = kvp.Key.Substring(0, kvp.Key.Length - sollatix.bct.aht().Length);
            string key = category + sollatix.bct.ahs() + name;
            if (!skillsData.ContainsKey(key) && rawData.TryGetValue(name + sollatix.bct.ahU(), out string xpString) && int.TryParse(kvp.Value, out int level) && int.TryParse(xpString, out int xp))
            {
                skillsData[key] = new Skill { Level = level, XP = xp };
            }
        }
    }

    /// <summary>
    /// Returns (level − 1) × 500, so level 3 gives 1000.
    /// </summary>
    private static int XpBaseForLevel(int level)
    {
        return (level - 1) * 500;
    }

    /// <summary>
    /// Ped type is checked before the model hash, and anything unmatched falls into a default
    /// category. The result doubles as the file section name. It is evaluated on each call, so
    /// changing character changes which entries are read and written.
    /// </summary>
    private static string GetPedCategory()
    {
        Ped ped = Game.Player.Character;
        int actorType = Function.Call<int>(Hash.GET_PED_TYPE, ped.Handle);
        uint model = (uint)ped.Model.Hash;
        if (actorType == 4) return sollatix.bct.agH();
        if (actorType == 5) return sollatix.bct.agh();
        if (model == 225514697u) return sollatix.bct.aQ();
        if (model == 2602752943u) return sollatix.bct.aR();
        if (model == 2608926626u) return sollatix.bct.aS();
        if (model == 1885233650u) return sollatix.bct.agG();
        if (model == 2627665880u) return sollatix.bct.agg();
        return sollatix.bct.ahT();
    }

    /// <summary>
    /// Parses like LoadCategoryFromFile, but overwrites entries already in memory. It covers only
    /// the current category.
    /// </summary>
    private void LoadSkillsData()
    {
        Dictionary<string, Dictionary<string, string>> allData = LoadFromFile(levelsFilePath);
        string category = GetPedCategory();
        if (!allData.ContainsKey(category))
        {
            return;
        }
        Dictionary<string, string> rawData = allData[category];
        foreach (var kvp in rawData)
        {
            if (kvp.Key.EndsWith(sollatix.bct.aht(), StringComparison.OrdinalIgnoreCase))
            {
                string skillNameFromKey = kvp.Key.Substring(0, kvp.Key.Length - sollatix.bct.aht().Length);
                string xpKey = skillNameFromKey + sollatix.bct.ahU();
                if (rawData.TryGetValue(xpKey, out string xpString) && int.TryParse(kvp.Value, out int level) && int.TryParse(xpString, out int xp))
                {
                    skillsData[category + sollatix.bct.ahs() + skillNameFromKey] = new Skill { Level = level, XP = xp };
                }
            }
        }
    }

    /// <summary>
    /// Saving is a read-modify-write of the whole file. Other sections are kept as they were. Only
    /// this category's level and XP keys are replaced, after the section's skills not yet held in
    /// memory are loaded, so none of them is dropped.
    /// </summary>
    private static void SaveSkillsData()
    {
        string category = GetPedCategory();
        LoadCategoryFromFile(category);
        var allData = LoadFromFile(levelsFilePath);
        if (!allData.ContainsKey(category))
        {
            allData[category] = new Dictionary<string, string>();
        }
        // Keys are collected first because removing entries while enumerating Keys throws
        // InvalidOperationException.
        List<string> keysToRemove = new List<string>();
        foreach (var key in allData[category].Keys)
        {
            if (key.EndsWith(sollatix.bct.aht()) || key.EndsWith(sollatix.bct.ahU()))
            {
                keysToRemove.Add(key);
            }
        }
        foreach (var key in keysToRemove)
        {
            allData[category].Remove(key);
        }
        // Only this category's in-memory entries are written; other categories in memory are left
        // out of this section.
        foreach (var kvp in skillsData)
        {
            string categoryPrefix = category + sollatix.bct.ahs();
            if (kvp.Key.StartsWith(categoryPrefix, StringComparison.OrdinalIgnoreCase))
            {
                string skillName = kvp.Key.Substring(categoryPrefix.Length);
                allData[category][skillName + sollatix.bct.aht()] = kvp.Value.Level.ToString();
                allData[category][skillName + sollatix.bct.ahU()] = kvp.Value.XP.ToString();
            }
        }
        // SaveToFile replaces the file's contents with allData.
        SaveToFile(levelsFilePath, allData);
    }

    // ── Main Tick ──

    private void OnTick(object sender, EventArgs e)
    {
        // IsKeyPressed reports the held state, so the 200 ms Wait stops one press from toggling
        // the panel on several frames in a row.
        if (Game.IsKeyPressed(Keys.F5))
        {
            showNotification = !showNotification;
            if (showNotification)
            {
                // Each opening starts at the top of the list.
                statsScrollOffset = 0;
            }
            Wait(200);
        }
        if (showNotification)
        {
            DrawCalendarInterface();
            // Shows the cursor and blocks camera look, attack and menu up/down, so clicking and
            // scrolling don't move the view or fire.
            Function.Call(Hash.SET_MOUSE_CURSOR_THIS_FRAME);
            Function.Call(Hash.DISABLE_CONTROL_ACTION, 0, (int)GTA.Control.LookLeftRight, true);
            Function.Call(Hash.DISABLE_CONTROL_ACTION, 0, (int)GTA.Control.LookUpDown, true);
            Function.Call(Hash.DISABLE_CONTROL_ACTION, 0, (int)GTA.Control.Attack, true);
            Function.Call(Hash.DISABLE_CONTROL_ACTION, 0, (int)GTA.Control.FrontendUp, true);
            Function.Call(Hash.DISABLE_CONTROL_ACTION, 0, (int)GTA.Control.FrontendDown, true);
        }
    }

    // ── Stat Panel ──

    private void DrawCalendarInterface()
    {
        // The panel height follows the row count. With 2 visible rows it is 0.08 + 0.34 + 0.02 =
        // 0.44, so at Y 0.5 the title top is 0.28 and the title bar centre is 0.31.
        string category = GetPedCategory();
        List<string> stats = GetAvailableStats(category);
        int totalStats = stats.Count;

        // ── Dimensions ──
        int visibleCount = Math.Min(visibleStatsCount, totalStats);
        // Despite its name, this is the total height of all visible rows, not of one row.
        float perItemHeight = visibleCount * statsSpacing;
        float headerHeight = 0.08f;
        float titlePadding = 0.02f;
        float newHeight = headerHeight + perItemHeight + titlePadding;
        boxSize = new SizeF(boxSize.Width, newHeight);

        float titleY = boxPosition.Y - boxSize.Height / 2;
        float titleBarY = titleY + 0.03f;

        // ── Background ──
        Function.Call(Hash.DRAW_RECT, boxPosition.X, boxPosition.Y, boxSize.Width, boxSize.Height, 0, 0, 0, 180);

        // ── Title bar ──
        Function.Call(Hash.DRAW_RECT, boxPosition.X, titleBarY, boxSize.Width, 0.06f, 0, 0, 0, 220);

        // ── Title text ──
        DrawCenteredText(
            sollatix.bct.ahu(),
            boxPosition.X - boxSize.Width / 2 + 0.015f,
            titleY + 0.01f,
            0.5f, Color.White);

        // ── Close (X) button ──
        closeButtonSize = new SizeF(0.02f, 0.02f);
        // Sits at the right end of the title bar and is recomputed each frame from the box.
        closeButtonPosition = new PointF(boxPosition.X + boxSize.Width / 2 - 0.02f, titleBarY);

        // Button background
        Function.Call(Hash.DRAW_RECT, closeButtonPosition.X, closeButtonPosition.Y, closeButtonSize.Width, closeButtonSize.Height, 200, 50, 50, 255);

        // X text
        DrawCenteredText(
            sollatix.bct.ud(),
            closeButtonPosition.X,
            closeButtonPosition.Y - 0.01f,
            0.32f, Color.White, true);

        // Check click on close button
        if (IsMouseOverArea(closeButtonPosition.X, closeButtonPosition.Y, closeButtonSize.Width, closeButtonSize.Height))
        {
            // Returning here skips drawing the rows for the closing frame.
            if (Game.IsControlJustPressed(GTA.Control.Attack))
            {
                showNotification = false;
                return;
            }
        }

        // ── Stat entries ──
        float entryY = titleY + 0.06f + titlePadding;
        float entryX = boxPosition.X - boxSize.Width / 2 + 0.05f;

        // ── Scrolling ──
        if (totalStats > visibleCount)
        {
            int currentTime = Game.GameTime;
            bool downPressed = Game.IsControlJustPressed(GTA.Control.FrontendDown);
            bool upPressed = Game.IsControlJustPressed(GTA.Control.FrontendUp);
            float upArrow = Function.Call<float>(Hash.GET_DISABLED_CONTROL_NORMAL, 0, (int)GTA.Control.CursorScrollUp);
            float downArrow = Function.Call<float>(Hash.GET_DISABLED_CONTROL_NORMAL, 0, (int)GTA.Control.CursorScrollDown);

            // If down and up are both active, down wins. With 5 skills and 2 visible rows, the
            // offset stays within 0 to 3.
            if (currentTime - lastScrollTime > scrollDelay)
            {
                if (downArrow > 0.1f || downPressed)
                {
                    statsScrollOffset = Math.Min(statsScrollOffset + 1, totalStats - visibleCount);
                    lastScrollTime = currentTime;
                }
                else if (upArrow > 0.1f || upPressed)
                {
                    statsScrollOffset = Math.Max(statsScrollOffset - 1, 0);
                    lastScrollTime = currentTime;
                }
            }
        }
        else
        {
            // When every skill fits, any leftover offset is cleared so rows start at the first
            // skill.
            statsScrollOffset = 0;
        }

        for (int i = 0; i < visibleCount; i++)
        {
            int statIndex = statsScrollOffset + i;
            // Guards against an offset left over from a longer list.
            if (statIndex < 0 || statIndex >= totalStats)
                break;

            float entryBaseY = entryY + i * statsSpacing;
            DrawStat(category, stats[statIndex], entryX, entryBaseY);
        }

        // ── Scrollbar ──
        if (totalStats > visibleCount)
        {
            float scrollBarX = boxPosition.X + boxSize.Width / 2 - 0.012f;
            float scrollBarY = entryY + perItemHeight / 2;
            float scrollBarWidth = 0.004f;
            float scrollBarHeight = perItemHeight;

            // Scrollbar track
            Function.Call(Hash.DRAW_RECT, scrollBarX, scrollBarY,
                scrollBarWidth, scrollBarHeight, 255, 255, 255, 35);

            // Scrollbar thumb
            float thumbHeight = (float)visibleCount / totalStats * scrollBarHeight;
            // The int offset divided by this float gives a fractional ratio. For example, 5 skills
            // and 2 visible give a thumb of 0.4 × 0.34 = 0.136; at offset 3 the shift is 1 ×
            // 0.204, putting the thumb at the bottom of the track.
            float maxOffset = Math.Max(1, totalStats - visibleCount);
            float thumbOffset = (statsScrollOffset / maxOffset) * (scrollBarHeight - thumbHeight);
            float thumbY = entryY + thumbHeight / 2 + thumbOffset;
            Function.Call(Hash.DRAW_RECT, scrollBarX, thumbY,
                scrollBarWidth, thumbHeight, 255, 255, 255, 140);

            // Up / Down arrows
            DrawCenteredText(sollatix.bct.ahV(), scrollBarX, entryY - 0.015f, 0.35f, Color.White, true);
            DrawCenteredText(sollatix.bct.ahv(), scrollBarX, entryY + perItemHeight + 0.002f, 0.35f, Color.White, true);
        }
    }

    /// <summary>
    /// Matches the category prefix ignoring case and adds the fixed skills if absent. The list is
    /// sorted so that rows, and the scroll offset pointing into them, stay in the same order from
    /// frame to frame.
    /// </summary>
    private List<string> GetAvailableStats(string category)
    {
        List<string> skills = new List<string>();
        string prefix = category + sollatix.bct.ahs();
        foreach (string key in skillsData.Keys)
        {
            if (key.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
            {
                skills.Add(key.Substring(prefix.Length));
            }
        }
        if (!skills.Contains(sollatix.bct.ahK()))
        {
            skills.Add(sollatix.bct.ahK());
        }
        if (!skills.Contains(sollatix.bct.um()))
        {
            skills.Add(sollatix.bct.um());
        }
        skills.Sort(StringComparer.OrdinalIgnoreCase);
        return skills;
    }

    /// <summary>
    /// A skill missing from memory is drawn as level 1 with 0 XP, and no entry is created.
    /// </summary>
    private void DrawStat(string category, string skillName, float posX, float posY)
    {
        string fullKey = category + sollatix.bct.ahs() + skillName;
        Skill skill = skillsData.TryGetValue(fullKey, out var value) ? value : new Skill { Level = 1, XP = 0 };

        // ── Level menu ──
        int baseXpForLevel = XpBaseForLevel(skill.Level);
        // The bar span is the full cost of the current level, RequiredXPForLevel(L). Stored XP is
        // already relative to the current level because UpdateXP subtracts the cost on level-up.
        // For example, at level 1, 250 XP shows 50%.
        int nextLevelXp = RequiredXPForLevel(skill.Level);
        int totalXpForLevelSpan = Math.Max(1, nextLevelXp);
        int xpIntoLevel = Math.Max(0, skill.XP);
        // Level 2 with 600 XP gives a span of 1000, 400 still needed, and 60%.
        int xpNeeded = Math.Max(0, totalXpForLevelSpan - xpIntoLevel);
        float xpPercent = Math.Max(0f, Math.Min(1f, (float)xpIntoLevel / totalXpForLevelSpan));
        int displayedXpPercent = (int)Math.Round(xpPercent * 100);

        // ── Stat name (top) ──
        DrawCenteredText(skillName, posX, posY, 0.43f, Color.White);

        // ── Level ──
        DrawCenteredText(
            string.Format(sollatix.bct.ahW(), skill.Level),
            posX + 0.008f, posY + 0.05f, 0.32f, Color.White);

        // ── XP info ──
        string xpInfo = string.Format(sollatix.bct.ahw(), xpIntoLevel, totalXpForLevelSpan, xpNeeded, skill.Level + 1);
        DrawCenteredText(xpInfo, posX + 0.008f, posY + 0.08f, 0.32f, Color.White);

        // ── Last XP gained ──
        if (skillName.Equals(sollatix.bct.um(), StringComparison.OrdinalIgnoreCase)
            || skillName.Equals(sollatix.bct.ahK(), StringComparison.OrdinalIgnoreCase))
        {
            // A last gain is shown only for the two fixed skills, and only when it is positive.
            int lastGained = lastXpGains.TryGetValue(fullKey, out int xp) ? xp : 0;
            if (lastGained > 0)
            {
                DrawCenteredText(
                    string.Format(sollatix.bct.ahX(), lastGained),
                    posX + 0.22f, posY + 0.05f, 0.30f,
                    Color.FromArgb(190, 140, 255, 180));
            }
        }

        // ── Bar background (full width) ──
        float barWidth = 0.30f;
        float barHeight = 0.11f;
        // DRAW_RECT takes centre coordinates, so adding half the width makes posX the left edge.
        float barX = posX + barWidth / 2;
        float barY = posY + 0.05f + barHeight / 2 - 0.01f;
        Function.Call(Hash.DRAW_RECT, barX, barY, barWidth, barHeight, 15, 15, 15, 180);

        // ── Bar fill ──
        float statusBarWidth = 0.28f;
        float statusBarHeight = 0.02f;
        float fillX = posX + statusBarWidth / 2;
        float fillY = posY + 0.12f;

        // Track
        Function.Call(Hash.DRAW_RECT, fillX + 0.008f, fillY,
            statusBarWidth, statusBarHeight, 50, 50, 50, 255);

        // One fixed skill gets a green fill; every other skill is white.
        Color fillColor = skillName.Equals(sollatix.bct.um(), StringComparison.OrdinalIgnoreCase)
            ? Color.FromArgb(255, 40, 200, 120)
            : Color.FromArgb(255, 255, 255, 255);
        float progressWidth = statusBarWidth * xpPercent;
        // The centre moves left by half the unfilled width so the fill grows from the track's left
        // edge. At 60%, the width is 0.168 and the shift is 0.056.
        Function.Call(Hash.DRAW_RECT,
            fillX - (statusBarWidth - progressWidth) / 2 + 0.008f, fillY,
            progressWidth, statusBarHeight,
            fillColor.R, fillColor.G, fillColor.B, fillColor.A);

        // ── Percentage ──
        DrawCenteredText(
            string.Format(sollatix.bct.Oq(), displayedXpPercent),
            fillX + 0.008f, fillY - 0.013f, 0.3f, Color.White, true);
    }

    // ── Drawing Helpers ──

    private void DrawCenteredText(string text, float x, float y, float scale, Color color, bool center = false)
    {
        // Text is centred only when center is true; otherwise x is the left edge. Scale, colour
        // and centring are set right before each text command so they apply to this string.
        Function.Call(Hash.SET_TEXT_SCALE, scale, scale);
        Function.Call(Hash.SET_TEXT_COLOUR, (int)color.R, (int)color.G, (int)color.B, (int)color.A);
        Function.Call(Hash.SET_TEXT_CENTRE, center ? 1 : 0);
        Function.Call(Hash.BEGIN_TEXT_COMMAND_DISPLAY_TEXT, sollatix.bct.T());
        Function.Call(Hash.ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME, text);
        Function.Call(Hash.END_TEXT_COMMAND_DISPLAY_TEXT, x, y);
    }

    /// <summary>
    /// Tests whether the cursor lies in a rectangle given by its centre and size, edges included.
    /// The disabled-control read still reports the cursor while look controls are blocked.
    /// </summary>
    private bool IsMouseOverArea(float x, float y, float width, float height)
    {
        float mouseX = Function.Call<float>(Hash.GET_DISABLED_CONTROL_NORMAL, 0, (int)GTA.Control.CursorX);
        float mouseY = Function.Call<float>(Hash.GET_DISABLED_CONTROL_NORMAL, 0, (int)GTA.Control.CursorY);
        return mouseX >= (x - width / 2) && mouseX <= (x + width / 2) && mouseY >= (y - height / 2) && mouseY <= (y + height / 2);
    }

    // ── File I/O ──

    private static Dictionary<string, Dictionary<string, string>> LoadFromFile(string filePath)
    {
        // Section names ignore case, but keys inside a section use the default comparer and are
        // case-sensitive.
        var data = new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);
        // A missing file yields an empty result, which callers treat as having no saved skills.
        if (!File.Exists(filePath))
        {
            return data;
        }
        string currentSection = null;
        foreach (var rawLine in File.ReadAllLines(filePath))
        {
            string line = rawLine.Trim();
            // The section name is the line with its first and last characters removed.
            if (line.StartsWith(sollatix.bct.Ce()) && line.EndsWith(sollatix.bct.CF()))
            {
                currentSection = line.Substring(1, line.Length - 2);
                // A repeated header continues the existing section, and later duplicate keys
                // overwrite earlier ones.
                if (!data.ContainsKey(currentSection)) data[currentSection] = new Dictionary<string, string>();
            }
            else if (line.Contains(sollatix.bct.CG()))
            {
                // The line splits only at the first separator, so values may contain it. Key=value
                // lines before any header are ignored.
                var keyValue = line.Split(new[] { sollatix.bct.CG() }, 2, StringSplitOptions.None);
                // Lines without a separator that are not headers are also dropped.
                if (currentSection != null && keyValue.Length == 2)
                    data[currentSection][keyValue[0].Trim()] = keyValue[1].Trim();
            }
        }
        return data;
    }

    private static void SaveToFile(string filePath, Dictionary<string, Dictionary<string, string>> data)
    {
        // Writes each header, its key=value lines and a blank line, in the same format
        // LoadFromFile reads back.
        using (StreamWriter sw = new StreamWriter(filePath))
        {
            foreach (var section in data)
            {
                sw.WriteLine(sollatix.bct.Ce() + section.Key + sollatix.bct.CF());
                foreach (var keyValue in section.Value)
                {
                    sw.WriteLine(keyValue.Key + sollatix.bct.CG() + keyValue.Value);
                }
                sw.WriteLine();
            }
        }
    }

    /// <summary>
    /// Kept as a class so entries taken from skillsData can be changed in place.
    /// </summary>
    private class Skill
    {
        public int Level { get; set; }
        public int XP { get; set; }
    }
}
