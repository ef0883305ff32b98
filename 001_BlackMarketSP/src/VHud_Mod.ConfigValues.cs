/*
 * Turns text values from settings into HUD state on this partial class. Small parse helpers
 * convert strings into colours, integers, floats, booleans, vectors and key codes. The per-section
 * Handle methods each take one key and value pair, lower-case the key, and write the parsed value
 * into the layout, visibility or control fields that the other parts of the class share. Several
 * sections use the same key names, such as "x" and "cashscale", so which handler gets called
 * decides which field changes. Going the other way, SaveNPCInteractSetting writes the
 * enableNPCInteract flag back into the [Mod] section of settings.ini.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using GTA;
using GTA.Math;
using GTA.UI;

public partial class VHud_Mod : Script
{
    /// <summary>
    /// Needs exactly four comma-separated integers. Each part is read with int.TryParse, which
    /// allows spaces around a number. Three parts, five parts or a part that doesn't parse all give
    /// the fallback colour instead of an error.
    /// </summary>
    private Color ParseColor(string value)
    {
        string[] colorComponents = value.Split(',');
        if (colorComponents.Length == 4 &&
            int.TryParse(colorComponents[0], out int red) &&
            int.TryParse(colorComponents[1], out int green) &&
            int.TryParse(colorComponents[2], out int blue) &&
            int.TryParse(colorComponents[3], out int alpha))
        {
            // Color.FromArgb throws ArgumentException if any component is outside 0 to 255, so
            // "300,0,0,0" passes TryParse but still throws here.
            return Color.FromArgb(red, green, blue, alpha);
        }
        else
        {
            // The fallback is white with alpha 200.
            return Color.FromArgb(200, 255, 255, 255);
        }
    }
    private int ParseInt(string value)
    {
        // Failure returns 0, so a bad value can't be told apart from a real "0".
        return int.TryParse(value, out int result) ? result : 0;
    }

    /// <summary>
    /// Unlike the one-argument overload, this one never throws: null, empty or malformed text gives
    /// back the fallback. The invariant culture is used, and AllowThousands means "1,234.5" reads
    /// as 1234.5.
    /// </summary>
    private float ParseFloat(string s, float fallback)
    {
        if (float.TryParse(
                s, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out float f))
            return f;
        return fallback;
    }

    private void HandleCashDisplay(string key, string value)
    {
        // Lower-casing makes keys case-insensitive. A key that matches no case is ignored and
        // leaves every field as it was.
        switch (key.ToLower())
        {
            case "x":
                // The one-argument ParseFloat throws FormatException on bad text, so one malformed
                // value stops this handler and the exception reaches the caller.
                cashPosX = ParseFloat(value);
                break;
            case "y":
                cashPosY = ParseFloat(value);
                break;
            case "cashscale":
                cashScale = ParseFloat(value);
                break;
            case "cashiconx":
                cashIconPosX = ParseFloat(value);
                break;
            case "cashicony":
                cashIconPosY = ParseFloat(value);
                break;
            case "cashiconwidth":
                cashIconWidth = ParseFloat(value);
                break;
            case "cashiconheight":
                cashIconHeight = ParseFloat(value);
                break;
            case "cashbgx":
                cashBgPosX = ParseFloat(value);
                break;
            case "cashbgy":
                cashBgPosY = ParseFloat(value);
                break;
            case "cashbgwidth":
                cashBgWidth = ParseFloat(value);
                break;
            case "cashbgheight":
                cashBgHeight = ParseFloat(value);
                break;
            case "cashbgoffsetx":
                cashBgOffsetX = ParseFloat(value);
                break;
           case "iscombinedcashenabled":
                // ParseBool treats anything except "true", in any casing, as false, so a typo
                // turns combined cash off instead of leaving it as it was.
                showCombinedCash = ParseBool(value);
                break;
      }
    }

    private void HandleBankCashDisplay(string key, string value)
    {
        // Uses the same key names as the cash section but writes the bank fields. It has no
        // combined-cash key.
        switch (key.ToLower())
        {
            case "x":
                bankcashPosX = ParseFloat(value);
                break;
            case "y":
                bankcashPosY = ParseFloat(value);
                break;
            case "cashscale":
                bankcashScale = ParseFloat(value);
                break;
            case "cashiconx":
                bankIconPosX = ParseFloat(value);
                break;
            case "cashicony":
                bankIconPosY = ParseFloat(value);
                break;
            case "cashiconwidth":
                bankIconWidth = ParseFloat(value);
                break;
            case "cashiconheight":
                bankIconHeight = ParseFloat(value);
                break;
            case "cashbgx":
                bankBgPosX = ParseFloat(value);
                break;
            case "cashbgy":
                bankBgPosY = ParseFloat(value);
                break;
            case "cashbgwidth":
                bankBgWidth = ParseFloat(value);
                break;
            case "cashbgheight":
                bankBgHeight = ParseFloat(value);
                break;
            case "cashbgoffsetx":
                bankBgOffsetX = ParseFloat(value);
                break;
        }
    }
    

    private void HandleHealthBar(string key, string value)
    {
        // The bar handlers from here to HandleLightBar all accept the same four keys: width,
        // height, x and y. Each one writes only its own bar's fields.
        switch (key.ToLower())
        {
            case "width":
                healthBarWidth = ParseFloat(value);
                break;
            case "height":
                healthBarHeight = ParseFloat(value);
                break;
            case "x":
                healthBarPosX = ParseFloat(value);
                break;
            case "y":
                healthBarPosY = ParseFloat(value);
                break;
        }
    }
    private void HandleArmourBar(string key, string value)
    {
        switch (key.ToLower())
        {
            case "width":
                armourBarWidth = ParseFloat(value);
                break;
            case "height":
                armourBarHeight = ParseFloat(value);
                break;
            case "x":
                armourBarPosX = ParseFloat(value);
                break;
            case "y":
                armourBarPosY = ParseFloat(value);
                break;
        }
    }
    private void HandleRunningBar(string key, string value)
    {
        switch (key.ToLower())
        {
            case "width":
                runningBarWidth = ParseFloat(value);
                break;
            case "height":
                runningBarHeight = ParseFloat(value);
                break;
            case "x":
                runningBarPosX = ParseFloat(value);
                break;
            case "y":
                runningBarPosY = ParseFloat(value);
                break;
        }
    }

    private void HandleLungBar(string key, string value)
    {
        switch (key.ToLower())
        {
            case "width":
                lungBarWidth = ParseFloat(value);
                break;
            case "height":
                lungBarHeight = ParseFloat(value);
                break;
            case "x":
                lungBarPosX = ParseFloat(value);
                break;
            case "y":
                lungBarPosY = ParseFloat(value);
                break;
        }
    }
    
    private void HandleStressBar(string key, string value)
    {
        switch (key.ToLower())
        {
            case "width":
                stressBarWidth = ParseFloat(value);
                break;
            case "height":
                stressBarHeight = ParseFloat(value);
                break;
            case "x":
                stressBarPosX = ParseFloat(value);
                break;
            case "y":
                stressBarPosY = ParseFloat(value);
                break;
        }
    }

    private void HandlehungerBar(string key, string value)
    {
        switch (key.ToLower())
        {
            case "width":
                hungerBarWidth = ParseFloat(value);
                break;
            case "height":
                hungerBarHeight = ParseFloat(value);
                break;
            case "x":
                hungerBarPosX = ParseFloat(value);
                break;
            case "y":
                hungerBarPosY = ParseFloat(value);
                break;
        }
    }

    private void HandlethirstBar(string key, string value)
    {
        switch (key.ToLower())
        {
            case "width":
                thirstBarWidth = ParseFloat(value);
                break;
            case "height":
                thirstBarHeight = ParseFloat(value);
                break;
            case "x":
                thirstBarPosX = ParseFloat(value);
                break;
            case "y":
                thirstBarPosY = ParseFloat(value);
                break;
        }
    }

    private void HandleFuelBar(string key, string value)
    {
        switch (key.ToLower())
        {
            case "width":
                fuelBarWidth = ParseFloat(value);
                break;
            case "height":
                fuelBarHeight = ParseFloat(value);
                break;
            case "x":
                fuelBarPosX = ParseFloat(value);
                break;
            case "y":
                fuelBarPosY = ParseFloat(value);
                break;
        }
    }

    private void HandleSeatBeltBar(string key, string value)
    {
        switch (key.ToLower())
        {
            case "width":
                seatBeltBarWidth = ParseFloat(value);
                break;
            case "height":
                seatBeltBarHeight = ParseFloat(value);
                break;
            case "x":
                seatBeltBarPosX = ParseFloat(value);
                break;
            case "y":
                seatBeltBarPosY = ParseFloat(value);
                break;
        }
    }

    private void HandleEngineBar(string key, string value)
    {
        switch (key.ToLower())
        {
            case "width":
                engineBarWidth = ParseFloat(value);
                break;
            case "height":
                engineBarHeight = ParseFloat(value);
                break;
            case "x":
                engineBarPosX = ParseFloat(value);
                break;
            case "y":
                engineBarPosY = ParseFloat(value);
                break;
        }
    }

    private void HandleBodyHealthBar(string key, string value)
    {
        switch (key.ToLower())
        {
            case "width":
                bodyhealthBarWidth = ParseFloat(value);
                break;
            case "height":
                bodyhealthBarHeight = ParseFloat(value);
                break;
            case "x":
                bodyhealthBarPosX = ParseFloat(value);
                break;
            case "y":
                bodyhealthBarPosY = ParseFloat(value);
                break;
        }
    }

    private void HandleMainBar(string key, string value)
    {
        switch (key.ToLower())
        {
            case "width":
                mainBarWidth = ParseFloat(value);
                break;
            case "height":
                mainBarHeight = ParseFloat(value);
                break;
            case "x":
                mainBarPosX = ParseFloat(value);
                break;
            case "y":
                mainBarPosY = ParseFloat(value);
                break;
        }
    }

    private void HandleLightBar(string key, string value)
    {
        switch (key.ToLower())
        {
            case "width":
                lightBarWidth = ParseFloat(value);
                break;
            case "height":
                lightBarHeight = ParseFloat(value);
                break;
            case "x":
                lightBarPosX = ParseFloat(value);
                break;
            case "y":
                lightBarPosY = ParseFloat(value);
                break;
        }
    }

    private void HandleSpeedometer(string key, string value)
    {
        // "speednumberscale" is also the scale key in HandleSpeedUnit. The section being read
        // decides which of the two fields it sets.
        switch (key.ToLower())
        {
            case "speednumberscale":
                speedNumberScale = ParseFloat(value);
                break;
            case "x":
                speedNumberPosX = ParseFloat(value);
                break;
            case "y":
                speedNumberPosY = ParseFloat(value);
                break;
        }
    }

    private void HandleGearDisplay(string key, string value)
    {
        switch (key.ToLower())
        {
            // The key named "cashscale" sets gearScale here, so settings files must use that name
            // under this section.
            case "cashscale":
                gearScale = ParseFloat(value);
                break;
            case "x":
                gearPosX = ParseFloat(value);
                break;
            case "y":
                gearPosY = ParseFloat(value);
                break;
                
        }
    }

    private void HandleSpeedUnit(string key, string value)
    {
        // Shares its key names with HandleSpeedometer but writes the unit fields.
        switch (key.ToLower())
        {
            case "speednumberscale":
                unitScale = ParseFloat(value);
                break;
            case "x":
                unitPosX = ParseFloat(value);
                break;
            case "y":
                unitPosY = ParseFloat(value);
                break;
        }
    }

    /// <summary>
    /// Values are parsed as System.Windows.Forms.Keys names, ignoring case, for example "F5".
    /// Enum.TryParse also accepts a numeric value or a comma-separated list of names. A value that
    /// doesn't parse leaves the key that was already assigned.
    /// </summary>
    private void HandleControls(string key, string value)
    {
        switch (key.ToLower())
        {
            case "speedometer":
                if (Enum.TryParse(value, true, out System.Windows.Forms.Keys speedometerKey))
                    settingsMenuKey = speedometerKey;
                break;
            case "spedometertoggletwo":
                if (Enum.TryParse(value, true, out System.Windows.Forms.Keys Key))
                    inventoryMenuKey = Key;
                break;
            case "keypressmodifier":
                if (Enum.TryParse(value, true, out System.Windows.Forms.Keys modifierKey))
                    seatBeltToggleKey = modifierKey;
                break;
        }
    }

    private void HandleVisibility(string key, string value)
    {
        // Hiding an item can also pin the value behind it. Health, hunger, thirst, running, lung,
        // fuel, battery, engine and body health go to 1f. Armour and stress go to 0f. Light
        // signal, seat belt and main go to false. Showing an item again doesn't undo this.
        switch (key.ToLower())
        {
            case "istextpercentagevisible":
                if (key.Equals("isTextPercentageVisible", StringComparison.OrdinalIgnoreCase))showTextPercentage = ParseBool(value);
                break;
            case "ismoneyvisible":
                isCashVisible = ParseBool(value);
                break;
            case "isbankmoneyvisible":
                isBankCashVisible = ParseBool(value);
                break;
            case "islightvisible":
                isLightVisible = ParseBool(value);
                // A hidden light item also forces the signal flag off.
                if (!isLightVisible) ischangesignalon = false;
                break;
            case "ishealthbarvisible":
                isHealthBarVisible = ParseBool(value);
                // Health is set to full, 1f, when its bar is hidden.
                if (!isHealthBarVisible) healthLevel = 1f;
                break;
            case "isarmourbarvisible":
                isArmourBarVisible = ParseBool(value);
                // Armour goes to 0f rather than 1f when hidden, unlike health.
                if (!isArmourBarVisible) armourLevel = 0f;
                break;
            case "ishungerbarvisible":
                isHungerBarVisible = ParseBool(value);
                if (!isHungerBarVisible) hungerLevel = 1f;
                break;
            case "isthirstbarvisible":
                isThirstBarVisible = ParseBool(value);
                if (!isThirstBarVisible) thirstLevel = 1f;
                break;
            case "isrunningbarvisible":
                isRunningBarVisible = ParseBool(value);
                if (!isRunningBarVisible) runningBarValue = 1f;
                break;
            case "islungbarvisible":
                isLungBarVisible = ParseBool(value);
                if (!isLungBarVisible) lungBarValue = 1f;
                break;
            case "isstressbarvisible":
                isStressBarVisible = ParseBool(value);
                // Stress is likewise zeroed, not filled, when its bar is hidden.
                if (!isStressBarVisible) stressLevel = 0f;
                break;
            case "isfuelbarvisible":
                isFuelBarVisible = ParseBool(value);
                if (!isFuelBarVisible) currentVehicleFuel = 1f;
                break;
            case "isbatterybarvisible":
                isBatteryBarVisible = ParseBool(value);
                if (!isBatteryBarVisible) currentVehicleBattery = 1f;
                break;
            case "isseatbeltvisible":
                isSeatBeltVisible = ParseBool(value);
                // A hidden seat belt item also marks the belt as off.
                if (!isSeatBeltVisible) isSeatBeltOn = false;
                break;
            case "isenginevisible":
                isEngineVisible = ParseBool(value);
                if (!isEngineVisible) currentengine = 1f;
                break;
            case "isbodyhealthvisible":
                isBodyHealthVisible = ParseBool(value);
                if (!isBodyHealthVisible) currentbodyhealth = 1f;
                break;
            case "ismainvisible":
                isMainVisible = ParseBool(value);
                // Hiding the main item also sets isMainEnabled to false.
                if (!isMainVisible) isMainEnabled = false;
                break;
            case "isspeedometervisible":
                // The speedometer, gear and every icon flag below only store the parsed bool. They
                // reset no other value.
                isSpeedometerVisible = ParseBool(value);
                break;
            case "isspeedometerbarvisible":
                isSpeedometerBarVisible = ParseBool(value);
                break;
            case "isgearvisible":
                isGearVisible = ParseBool(value);
                break;
            case "iscashiconvisible":
                isCashIconVisible = ParseBool(value);
                break;
            case "isbankiconvisible":
                isBankIconVisible = ParseBool(value);
                break;
            case "islighticonvisible":
                isLightIconVisible = ParseBool(value);
                break;
            case "ishealthiconvisible":
                isHealthIconVisible = ParseBool(value);
                break;
            case "isarmouriconvisible":
                isArmourIconVisible = ParseBool(value);
                break;
            case "ishungericonvisible":
                isHungerIconVisible = ParseBool(value);
                break;
            case "isthirsticonvisible":
                isThirstIconVisible = ParseBool(value);
                break;
            case "isfueliconvisible":
                isFuelIconVisible = ParseBool(value);
                break;
            case "isbatteryiconvisible":
                isBatteryIconVisible = ParseBool(value);
                break;
            case "isseatbelticonvisible":
                isSeatBeltIconVisible = ParseBool(value);
                break;
            case "isengineiconvisible":
                isEngineIconVisible = ParseBool(value);
                break;
            case "isbodyhealthiconvisible":
                isBodyHealthIconVisible = ParseBool(value);
                break;
            case "ismainiconvisible":
                isMainIconVisible = ParseBool(value);
                break;
            case "isrunningiconvisible":
                isRunningIconVisible = ParseBool(value);
                break;
            case "islungiconvisible":
                isLungIconVisible = ParseBool(value);
                break;
            case "isstressiconvisible":
                isStressIconVisible = ParseBool(value);
                break;
        }
    }
    

    private float ParseFloat(string value)
    {
        // NumberStyles.Any under the invariant culture accepts exponents, thousands separators and
        // parentheses, so "(1.5)" parses as -1.5 and "1e2" as 100.
        if (float.TryParse(value, NumberStyles.Any, CultureInfo.InvariantCulture, out float result))
        {
            return result;
        }
        else
        {
            // Callers don't catch this here, so a bad value ends the Handle method that asked for
            // it.
            throw new FormatException("Invalid float value: " + value);
        }
    }

    private bool ParseBool(string value)
    {
        // The comparison is exact apart from case: " true" with a space, "1" or "yes" all give
        // false. A null value throws NullReferenceException because Equals is called on it.
        return value.Equals("true", StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// float.TryParse is called with the invariant culture, as both ParseFloat overloads are, so
    /// "." is the decimal separator. Spaces around each part are allowed. "10.5, -3,
    /// 72" gives (10.5, -3, 72) where "." is the decimal point. Parts after the third are ignored.
    /// A value that fails is dropped without notice, so the list can end up shorter than the number
    /// of entries read.
    /// </summary>
    private void ParseLocation(string value, List<Vector3> locations)
    {
        string[] parts = value.Split(',');
        // The split on commas runs before TryParse, so thousands separators can never reach it.
        // "1,000.5" becomes two parts here.
        if (parts.Length >= 3 &&
            float.TryParse(parts[0], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out float x) &&
            float.TryParse(parts[1], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out float y) &&
            float.TryParse(parts[2], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out float z))
        {
            locations.Add(new Vector3(x, y, z));
        }
    }

    /// <summary>
    /// Works like ParseLocation but needs at least four parts. The fourth becomes W, and parts
    /// after it are ignored. Input such as "1, 2, 3, 90" adds (1, 2, 3, 90).
    /// </summary>
    private void ParseVector4Location(string value, List<Vector4> locations)
    {
        string[] parts = value.Split(',');
        // If any of the four parts fails to parse, nothing is added and no error is raised, so the
        // list can hold fewer entries than were read.
        if (parts.Length >= 4 &&
            float.TryParse(parts[0], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out float x) &&
            float.TryParse(parts[1], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out float y) &&
            float.TryParse(parts[2], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out float z) &&
            float.TryParse(parts[3], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out float w))
        {
            locations.Add(new Vector4(x, y, z, w));
        }
    }

    /// <summary>
    /// Updates or adds one line in the [Mod] section and keeps every other line as it was. Any
    /// exception, such as a missing Scripts\V_Hud directory or a locked file, is swallowed, and the
    /// method returns without a sign that nothing was saved.
    /// </summary>
    public void SaveNPCInteractSetting()
    {
        try
        {
            // The path is relative, so it resolves against the process's current directory.
            var configFilePath = Path.Combine("Scripts", "V_Hud", "settings.ini");

            // With no file, the list starts empty. The code below then writes a new file holding
            // just "[Mod]" and the key line.
            List<string> lines = File.Exists(configFilePath) ? File.ReadAllLines(configFilePath).ToList() : new List<string>();

            bool inModSection = false;
            bool keyUpdated = false;
            for (int i = 0; i < lines.Count; i++)
            {
                string trimmedLine = lines[i].Trim();

                // The header check is case-sensitive, so "[mod]" isn't treated as this section.
                if (trimmedLine.StartsWith("[Mod]"))
                {
                    inModSection = true;
                    continue;
                }

                // Reaching the next header while inside [Mod] means the key wasn't there. Example:
                // for "[Mod]", "a = 1", "[Other]", the key goes in at the "[Other]" index, just
                // above that header.
                if (trimmedLine.StartsWith("[") && inModSection)
                {
                    if (!keyUpdated)
                    {
                        // bool.ToString gives "True" or "False". Lower-casing writes "true" or
                        // "false", which ParseBool reads back correctly.
                        lines.Insert(i, "enableNPCInteract = " + enableNPCInteract.ToString().ToLower());
                        keyUpdated = true;
                    }
                    break;
                }

                // A match needs this exact prefix, with one space on each side of the equals sign,
                // before the rest of the line is replaced.
                if (inModSection && trimmedLine.StartsWith("enableNPCInteract = "))
                {
                    lines[i] = "enableNPCInteract = " + enableNPCInteract.ToString().ToLower();
                    keyUpdated = true;
                    break;
                }
            }

            // No [Mod] header was found, so the section and key are put at the top of the file,
            // ahead of all existing lines.
            if (!inModSection)
            {
                lines.Insert(0, "[Mod]");
                lines.Insert(1, "enableNPCInteract = " + enableNPCInteract.ToString().ToLower());
            }
            else if (!keyUpdated)
            {
                int modSectionIndex = lines.FindIndex(line => line.Trim().StartsWith("[Mod]"));
                if (modSectionIndex >= 0)
                {
                    lines.Insert(modSectionIndex + 1, "enableNPCInteract = " + enableNPCInteract.ToString().ToLower());
                }
            }
            // The whole file is rewritten from the list. Lines are trimmed only for matching, so
            // untouched lines keep their original spacing.
            File.WriteAllLines(configFilePath, lines);
        }
        catch (Exception)
        {
        }
    }
}
