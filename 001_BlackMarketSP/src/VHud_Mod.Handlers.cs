/*
 * Runs a game script's handlers for several features. It reads and writes a minimap border config
 * file, tracks fuel nozzle and charger attach state, and saves state on shutdown. It resolves ped
 * display names and swaps walk clipsets when health, hunger, thirst or stamina run low. It cuts
 * drain rates when skills rise and writes them to a stats INI, moves money between cash and bank,
 * and keeps a per-section inventory. playerInventory (item name to count) is the source of truth:
 * grants and ammo loads change it, then call LoadInventoryItems to rebuild the _items slot grid
 * and SaveInventory(lastPlayerSection) to persist it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GTA;
using GTA.UI;
using WindowTitle = GTA.WindowTitle;
using Control = GTA.Control;
using System.IO;
using System.Text;
using GTA.Native;
using NativeUI;
using System.Threading.Tasks;

public partial class VHud_Mod : Script
{
    /// <summary>
    /// A key that is present with a count of zero or less counts as not held, so callers need not
    /// care whether empty entries were removed.
    /// </summary>
    public bool PlayerHasItem(string itemName)
    {
        return playerInventory.GetItems().ContainsKey(itemName) &&
            playerInventory.GetItems()[itemName] > 0;
    }


    public void LoadMinimapConfig()
    {
        // If the file is missing, all minimap fields keep their current values; nothing is created
        // here.
        string filePath = sollatix.bct.aBy();
        if (!File.Exists(filePath))
            return;

        string[] lines = File.ReadAllLines(filePath);
        foreach (string line in lines)
        {
            // Split has no limit, so a line with two '=' signs gives three parts and is skipped,
            // as are lines with no '='.
            string[] parts = line.Split('=');
            if (parts.Length != 2)
                continue;

            // Keys are trimmed and lowercased before comparison, so a match depends on the
            // returned key strings being lowercase. Unknown keys are ignored.
            string key = parts[0].Trim().ToLower();
            string val = parts[1].Trim();

            // Each numeric field passes its own current value to ParseFloat as the second
            // argument. A later duplicate key overwrites an earlier one.
            if (key == sollatix.bct.aBZ())
                minimapBorderPosX = ParseFloat(val, minimapBorderPosX);
            else if (key == sollatix.bct.aBz())
                minimapBorderPosY = ParseFloat(val, minimapBorderPosY);
            else if (key == sollatix.bct.abA())
                minimapBorderWidth = ParseFloat(val, minimapBorderWidth);
            else if (key == sollatix.bct.aba())
                minimapBorderHeight = ParseFloat(val, minimapBorderHeight);
            else if (key == sollatix.bct.abB())
                minimapBorderStyle = val;
            else if (key == sollatix.bct.abb())
                isMinimapBorderVisible = bool.TryParse(val, out bool bVal) ? bVal : isMinimapBorderVisible;
        }
    }

    /// <summary>
    /// Rebuilds the whole file from current fields and overwrites it at the path LoadMinimapConfig
    /// reads, so the two must agree on keys and line shape.
    /// </summary>
    public void SaveMinimapConfig()
    {
        var sb = new StringBuilder();
        sb.AppendLine(string.Format(sollatix.bct.abC(), isMinimapBorderVisible));
        sb.AppendLine(string.Format(sollatix.bct.abc(), minimapBorderPosX));
        sb.AppendLine(string.Format(sollatix.bct.abD(), minimapBorderPosY));
        sb.AppendLine(string.Format(sollatix.bct.abd(), minimapBorderWidth));
        sb.AppendLine(string.Format(sollatix.bct.abE(), minimapBorderHeight));
        // The style string is appended by concatenation, not through a format string, so it is
        // written exactly as stored.
        sb.AppendLine(sollatix.bct.abe() + minimapBorderStyle);

        File.WriteAllText(sollatix.bct.aBy(), sb.ToString());
    }

    private void HandleNozzleAttached(Vehicle vehicle)
    {
        // A vehicle that no longer exists leaves every nozzle field untouched.
        if (!vehicle.Exists()) return;

        isNozzleAttached = true;
        nozzleVehicle = vehicle;

        // Exactly one of isMethanolMenuOpen and isFuelMenuOpen ends up true. Planes, helicopters and boats set isMethanolMenuOpen.
        bool isDiesel = vehicle.ClassType == VehicleClass.Planes ||
                         vehicle.ClassType == VehicleClass.Helicopters ||
                         vehicle.ClassType == VehicleClass.Boats;

        isMethanolMenuOpen = isDiesel;
        isFuelMenuOpen = !isDiesel;
    }

    private void HandleNozzleDetached()
    {
        // Clears all nozzle state and zeroes fuelUnits, so a later attach starts counting from
        // zero.
        isNozzleAttached = false;
        nozzleVehicle = null;
        isFuelMenuOpen = false;
        isMethanolMenuOpen = false;
        fuelUnits = 0;
    }

    private void HandleChargerAttached(Vehicle vehicle)
    {
        // The charger reference is kept until HandleChargerDetached clears it. No existence check
        // is made on the vehicle.
        isChargerAttached = true;
        chargerVehicle = vehicle;
        isChargingMenuOpen = true;
    }

    private void HandleChargerDetached()
    {
        // Mirrors the nozzle detach: the menu closes and chargeUnits returns to zero.
        isChargerAttached = false;
        chargerVehicle = null;
        isChargingMenuOpen = false;
        chargeUnits = 0;
    }

    private void OnAborted(object sender, EventArgs e)
    {
        // The walk is reset first, so the player's clipsets are restored before the script stops.
        if (isWeakWalkActive)
            ResetWalkAnimation();

        // -1 marks that no headshot is registered, so the handle is unregistered at most once.
        if (headshotHandle != -1)
        {
            Function.Call(Hash.UNREGISTER_PEDHEADSHOT, headshotHandle);
            headshotHandle = -1;
        }

        // Everything is saved under lastPlayerSection, the section last loaded, not a freshly
        // computed one.
        SaveCash();
        SaveBank(lastPlayerSection);
        SaveLoans(lastPlayerSection);
        SaveInventory(lastPlayerSection);
        SaveConfig();

        Function.Call(Hash.SET_STREAMED_TEXTURE_DICT_AS_NO_LONGER_NEEDED, sollatix.bct.k());
    }

    private void LoadPedDisplayNames()
    {
        // Cleared first, so a missing file leaves the map empty rather than stale.
        modelDisplayNames.Clear();
        string path = sollatix.bct.abF();
        if (!File.Exists(path)) return;

        string[] lines = File.ReadAllLines(path);
        // The section starts empty, so lines before any header are ignored.
        string currentSection = sollatix.bct.A(); // To store the current INI section

        foreach (string line in lines)
        {
            string trimmedLine = line.Trim();
            if (trimmedLine.StartsWith(sollatix.bct.Ce()) && trimmedLine.EndsWith(sollatix.bct.CF()))
            {
                // Drops the first and last character of the header line to get the section name.
                currentSection = trimmedLine.Substring(1, trimmedLine.Length - 2);
            }
            else if (currentSection.Equals(sollatix.bct.abf(), StringComparison.OrdinalIgnoreCase) && trimmedLine.Contains(sollatix.bct.CG()))
            {
                // A split limit of 2 keeps any further '=' inside the value. A later duplicate key
                // overwrites an earlier one.
                string[] parts = trimmedLine.Split(new[] { '=' }, 2);
                if (parts.Length == 2)
                {
                    string modelHashString = parts[0].Trim();
                    string displayName = parts[1].Trim();
                    modelDisplayNames[modelHashString] = displayName;
                }
            }
        }
    }

    private string GetCurrentPedModelString()
    {
        Ped player = Game.Player.Character;
        // A missing player returns a fixed fallback string, which GetCurrentPedDisplayName then
        // looks up like any model string.
        if (player == null || !player.Exists()) return sollatix.bct.abG();

        Model currentModel = player.Model;
        // Five known model names are checked by hashing each and comparing. The name itself is
        // returned so it can key modelDisplayNames and the checks in GetCurrentPedDisplayName.
        if (currentModel.Hash == Game.GenerateHash(sollatix.bct.Ci())) return sollatix.bct.Ci();
        if (currentModel.Hash == Game.GenerateHash(sollatix.bct.CJ())) return sollatix.bct.CJ();
        if (currentModel.Hash == Game.GenerateHash(sollatix.bct.aQ())) return sollatix.bct.aQ();
        if (currentModel.Hash == Game.GenerateHash(sollatix.bct.aR())) return sollatix.bct.aR();
        if (currentModel.Hash == Game.GenerateHash(sollatix.bct.aS())) return sollatix.bct.aS();

        try
        {
            // For other models, Model.ToString is used. An empty result or an exception falls back
            // to the hash formatted through the same format string.
            string modelString = currentModel.ToString();
            return string.IsNullOrEmpty(modelString) ? string.Format(sollatix.bct.abg(), currentModel.Hash) : modelString;
        }
        catch
        {
            return string.Format(sollatix.bct.abg(), currentModel.Hash);
        }
    }

    private void HandleScriptReload()
    {
        // Runs once per flagged reload, because isReloadPending is cleared at once.
        if (isReloadPending)
        {
            isReloadPending = false;

            Ped player = Game.Player.Character;
            if (player != null && player.Exists())
            {
                int newPedHash = player.Model.Hash;
                // respawnModelHash and appliedModelHash are set only once, from the first ped with a nonzero hash.
                if (respawnModelHash == 0 && newPedHash != 0) // Initialize if it's the first valid ped
                {
                    respawnModelHash = newPedHash;
                    appliedModelHash = newPedHash;
                }

                // The inventory is reloaded only when the player section changes, and
                // lastPlayerSection is updated only after loading. The extra LoadInventoryItems
                // call rebuilds the grid even when LoadInventory returns early.
                string currentPlayerSection = GetCurrentPlayerSection();
                if (currentPlayerSection != lastPlayerSection)
                {
                    LoadInventory();
                    LoadInventoryItems();
                    lastPlayerSection = currentPlayerSection;
                }
            }
            // Display names are reloaded on every pending reload, even when no player ped exists.
            LoadPedDisplayNames();
        }
    }


    public string GetCurrentPedDisplayName()
    {
        string modelString = GetCurrentPedModelString();
        // INI entries are checked first, so the file can override the built-in names below.
        if (modelDisplayNames.TryGetValue(modelString, out string displayName))
        {
            return displayName;
        }
        if (modelString.Equals(sollatix.bct.aQ(), StringComparison.OrdinalIgnoreCase)) return sollatix.bct.abH();
        if (modelString.Equals(sollatix.bct.aR(), StringComparison.OrdinalIgnoreCase)) return sollatix.bct.abh();
        if (modelString.Equals(sollatix.bct.aS(), StringComparison.OrdinalIgnoreCase)) return sollatix.bct.abI();
        // Models matching the prefix get one of two names, picked by whether the second marker
        // string occurs in the model string. Anything else is returned as the raw model string.
        if (modelString.StartsWith(sollatix.bct.abi(), StringComparison.OrdinalIgnoreCase))
        {
            if (!modelString.Contains(sollatix.bct.abJ())) return sollatix.bct.abj();
            else return sollatix.bct.abK();
        }
        return modelString;
    }

    private void CheckAndApplyWeakWalkAnimations()
    {
        // Only check every 1000ms
        if ((Game.GameTime - lastWeakWalkCheckTime) < 1000) return;
        // The timestamp is updated before the ped checks, so even a check that exits early uses up
        // the one-second slot.
        lastWeakWalkCheckTime = Game.GameTime;

        Ped player = Game.Player.Character;
        if (player == null || !player.Exists() || player.IsDead || player.IsInVehicle())
        {
            if (isWeakWalkActive) ResetWalkAnimation();
            return;
        }

        // Thresholds are inclusive: a health value of exactly 0.1 counts as critical, while
        // stamina must reach 0 or below.
        bool isHealthCritical = healthLevel <= 0.1f;
        bool isHungerCritical = hungerLevel <= 0.1f;
        bool isThirstCritical = thirstLevel <= 0.1f;
        bool isStaminaCritical = runningBarValue <= 0;

        string targetAnimationSet = sollatix.bct.A();

        // Determine the correct animation.
        if (isHealthCritical)
        {
            targetAnimationSet = sollatix.bct.abk();
            isInjuredWalk = true; // Set specific limp types
        }
        else if (isHungerCritical)
        {
            targetAnimationSet = sollatix.bct.abL();
            isHungryWalk = true;
        }
        else if (isThirstCritical)
        {
            targetAnimationSet = sollatix.bct.abl();
            isThirstyWalk = true;
        }

        // Apply or reset the animation
        if (isStaminaCritical || isHungerCritical || isThirstCritical || isHealthCritical)
        {
            // Disable sprinting while out of stamina
            if (isStaminaCritical)
            {
                Function.Call(Hash.DISABLE_CONTROL_ACTION, 0, (int)GTA.Control.Sprint, true); // 21 = sprint
            }
            // The set is applied only when it differs from currentWalkAnimSet, so the same clipset
            // is not requested again every second.
            if (!string.IsNullOrEmpty(targetAnimationSet) && targetAnimationSet != currentWalkAnimSet)
            {
                ApplyWeakWalkAnimation(targetAnimationSet);
            }
            else if (string.IsNullOrEmpty(targetAnimationSet) && isWeakWalkActive)
            {
                // If no animation should be playing but we have a weak stat, reset it
                ResetWalkAnimation();
            }
        }
        else // No vital stats are critical
        {
            if (isWeakWalkActive) ResetWalkAnimation();
            isInjuredWalk = false;
            isHungryWalk = false;
            isThirstyWalk = false;
        }
    }

    /// <summary>
    /// Requests the set, then yields one wait at a time until it loads. The calling script is held
    /// inside this method for up to 100 waits.
    /// </summary>
    private void ApplyWeakWalkAnimation(string animationSet)
    {
        Ped player = Game.Player.Character;
        if (player == null || !player.Exists()) return;
        Function.Call(Hash.REQUEST_ANIM_SET, animationSet);
        // Waits at most 100 script ticks. If the set is still not loaded, nothing changes and currentWalkAnimSet
        // keeps its old value, so a later check tries again.
        int maxWaitTime = 100;
        int waitTime = 0;
        while (!Function.Call<bool>(Hash.HAS_ANIM_SET_LOADED, animationSet) && waitTime < maxWaitTime)
        {
            Script.Wait(1);
            waitTime++;
        }
        if (Function.Call<bool>(Hash.HAS_ANIM_SET_LOADED, animationSet))
        {
            // The movement clipset is set with a 0.5 blend, and the state fields are updated only
            // after a confirmed load.
            Function.Call(Hash.SET_PED_MOVEMENT_CLIPSET, player, animationSet, 0.5f);
            currentWalkAnimSet = animationSet;
            isWeakWalkActive = true;

            Function.Call(Hash.SET_PED_STRAFE_CLIPSET, player, animationSet);
        }
    }

    private void ResetWalkAnimation()
    {
        Ped player = Game.Player.Character;
        // With no player ped, this returns before clearing any state, so isWeakWalkActive stays as
        // it was.
        if (player == null || !player.Exists()) return;

        // Movement, strafe and weapon-movement clipsets are all reset, although
        // ApplyWeakWalkAnimation sets only the first two.
        Function.Call(Hash.RESET_PED_MOVEMENT_CLIPSET, player, 0.5f);
        Function.Call(Hash.RESET_PED_STRAFE_CLIPSET, player);
        Function.Call(Hash.RESET_PED_WEAPON_MOVEMENT_CLIPSET, player);

        // Clearing currentWalkAnimSet means the next weak walk is applied even if it is the same set as before.
        currentWalkAnimSet = sollatix.bct.A();
        isWeakWalkActive = false;
        isInjuredWalk = false;
        isHungryWalk = false;
        isThirstyWalk = false;
    }

    private void UpdateWeakWalkAnimations()
    {
        // The stamina bar is not part of this gate. Hiding the HUD, or all three of the health,
        // hunger and thirst bars, stops weak walks completely.
        if (!isHudVisible || (!isHealthBarVisible && !isHungerBarVisible && !isThirstBarVisible))
        {
            if (isWeakWalkActive) ResetWalkAnimation();
            return;
        }

        CheckAndApplyWeakWalkAnimations();
    }

    private void HandleVehicleTransitionForAnimations()
    {
        Ped player = Game.Player.Character;
        // Only null is checked here. Existence is checked inside the methods called below.
        if (player == null) return;

        bool isInVehicle = player.IsInVehicle();

        // If player enters a vehicle while weak, reset their animation immediately.
        if (isInVehicle && isWeakWalkActive)
        {
            ResetWalkAnimation();
        }
        // If player is on foot without the weak walk, re-check the stats right away.
        else if (!isInVehicle && !isWeakWalkActive)
        {
            // CheckAndApplyWeakWalkAnimations still enforces its 1000 ms gate, so this re-check
            // takes effect only once that interval has passed.
            CheckAndApplyWeakWalkAnimations();
        }
    }

    private void HandleExerciseCompleted()
    {
        if (stressLevel > 0)
        {
            // Each exercise lowers stressLevel by 0.01, floored at 0. The notice shows it as a percentage.
            stressLevel = Math.Max(0, stressLevel - 0.01f);
            // For example, a stressLevel of 0.25 becomes 0.24 and is passed to the format as 24.
            Notification.Show(string.Format(sollatix.bct.abM(), stressLevel * 100), false);
        }
    }

    private void HandleSkillUpdated(string skillName, float newValue)
    {
        // The rank is the whole number of 5-point steps: 23.7 gives 4. Values below 5 give rank 0
        // and do nothing.
        int newRank = (int)(newValue / 5.0f);
        if (newRank == 0) return;

        if (skillName == sollatix.bct.nN())
        {
            // The game stat is turned into a rank the same way, so a stat of 20 gives 4. A
            // reduction then needs a newValue of at least 25. This branch does not write the stat
            // back.
            int storyRank = (int)(Function.Call<int>(Hash.STAT_GET_INT, Game.GenerateHash(sollatix.bct.nn()), -1) / 5.0f);

            if (newRank > storyRank)
            {
                // Each qualifying gain cuts 5% of sprintDrainReductionBase, and sprintDrainRate is floored at 0.
                float reduction = sprintDrainReductionBase * 0.05f;
                sprintDrainRate -= reduction;
                sprintDrainRate = Math.Max(0, sprintDrainRate);

                Notification.Show(string.Format(sollatix.bct.abm(), sprintDrainRate, newRank * 5), false);

                // The rate is already lowered in memory before the file is touched. A failure here
                // only shows a notice and does not undo that change.
                try
                {
                    List<string> lines = File.Exists(statsIniPath) ? File.ReadAllLines(statsIniPath).ToList() : new List<string>();
                    bool inSpeedingSection = false;
                    bool updated = false;

                    // A section header line sets the flag; a matching key inside the section is
                    // rewritten in place. The next header ends the section, and the key is
                    // inserted before that header if it was not yet rewritten. The section header
                    // itself hits the first branch before the generic header check.
                    for (int i = 0; i < lines.Count; i++)
                    {
                        string trimmed = lines[i].Trim();
                        if (trimmed.StartsWith(sollatix.bct.abN()))
                        {
                            inSpeedingSection = true;
                        }
                        else if (inSpeedingSection && trimmed.StartsWith(sollatix.bct.abn(), StringComparison.OrdinalIgnoreCase))
                        {
                            lines[i] = string.Format(sollatix.bct.abO(), sprintDrainRate);
                            updated = true;
                        }
                        else if (inSpeedingSection && trimmed.StartsWith(sollatix.bct.Ce()))
                        {
                            if (!updated)
                            {
                                lines.Insert(i, string.Format(sollatix.bct.abO(), sprintDrainRate));
                            }
                            inSpeedingSection = false;
                        }
                    }

                    // If the section or key was not found, they are appended at the end of the
                    // file, along with the value of sprintRefillRate.
                    if (!updated)
                    {
                        if (!lines.Any(l => l.Trim().Equals(sollatix.bct.abN(), StringComparison.OrdinalIgnoreCase)))
                        {
                            lines.Add(sollatix.bct.abN());
                        }
                        lines.Add(string.Format(sollatix.bct.abO(), sprintDrainRate));
                        lines.Add(string.Format(sollatix.bct.abo(), sprintRefillRate));
                    }

                    // The whole file is rewritten, so other sections read above are written back
                    // unchanged.
                    File.WriteAllLines(statsIniPath, lines);
                }
                catch (Exception ex)
                {
                    Notification.Show(sollatix.bct.abP() + ex.Message, false);
                }
            }
        }
        else if (skillName == sollatix.bct.abp())
        {
            // The same ranking as the first branch, against a different game stat.
            int storyRank = (int)(Function.Call<int>(Hash.STAT_GET_INT, Game.GenerateHash(sollatix.bct.nt()), -1) / 5.0f);
            if (newRank > storyRank)
            {
                // Same rule as above, but 5% of lungDrainReductionBase is taken from lungDrainRate, floored at 0.
                float reduction = lungDrainReductionBase * 0.05f;
                lungDrainRate -= reduction;
                lungDrainRate = Math.Max(0, lungDrainRate);

                Notification.Show(string.Format(sollatix.bct.abQ(), lungDrainRate, newRank * 5), false);

                int wholeNumberSkill = (int)Math.Round(newValue);
                // Unlike the first branch, the skill value is written back to the game stat,
                // rounded: 23.6 is stored as 24.
                Function.Call(Hash.STAT_SET_INT, Game.GenerateHash(sollatix.bct.nt()), wholeNumberSkill, true);

                try
                {
                    List<string> lines = File.Exists(statsIniPath) ? File.ReadAllLines(statsIniPath).ToList() : new List<string>();
                    bool inStaminaSection = false;
                    bool updated = false;

                    // The same scan as the first branch, with the section header from abq. The key
                    // is found with the same prefix and written with the same format.
                    for (int i = 0; i < lines.Count; i++)
                    {
                        string trimmed = lines[i].Trim();
                        if (trimmed.StartsWith(sollatix.bct.abq()))
                        {
                            inStaminaSection = true;
                        }
                        else if (inStaminaSection && trimmed.StartsWith(sollatix.bct.abn(), StringComparison.OrdinalIgnoreCase))
                        {
                            lines[i] = string.Format(sollatix.bct.abO(), lungDrainRate);
                            updated = true;
                        }
                        else if (inStaminaSection && trimmed.StartsWith(sollatix.bct.Ce()))
                        {
                            if (!updated)
                            {
                                lines.Insert(i, string.Format(sollatix.bct.abO(), lungDrainRate));
                            }
                            inStaminaSection = false;
                        }
                    }

                    // This branch appends only the section header and the drain line, with no
                    // refill line.
                    if (!updated)
                    {
                        if (!lines.Any(l => l.Trim().Equals(sollatix.bct.abq(), StringComparison.OrdinalIgnoreCase)))
                        {
                            lines.Add(sollatix.bct.abq());
                        }
                        lines.Add(string.Format(sollatix.bct.abO(), lungDrainRate));
                    }

                    File.WriteAllLines(statsIniPath, lines);
                }
                catch (Exception ex)
                {
                    Notification.Show(sollatix.bct.abP() + ex.Message, false);
                }
            }
        }
    }

    private void ProcessTransaction(int amount, bool isDeposit)
    {
        // A deposit moves cash into bankBalance only when the cash covers the amount. A withdrawal
        // moves money back only when the balance covers it. A failure leaves both unchanged.
        if (isDeposit)
        {
            if (Game.Player.Money >= amount)
            {
                Game.Player.Money -= amount;
                bankBalance += amount;
                Notification.Show(string.Format(sollatix.bct.abR(), amount, bankBalance), false);
            }
            else
            {
                Notification.Show(sollatix.bct.abr(), false);
            }
        }
        else
        {
            if (bankBalance >= amount)
            {
                bankBalance -= amount;
                Game.Player.Money += amount;
                Notification.Show(string.Format(sollatix.bct.abS(), amount, bankBalance), false);
            }
            else
            {
                Notification.Show(sollatix.bct.abs(), false);
            }
        }
        // The bank is saved after every call, whether or not the transfer happened.
        SaveBank(lastPlayerSection);
    }

    public string GetInventoryFilePath()
    {
        // Both SaveInventory and LoadInventory build the file path here, so they always use the
        // same file.
        return Path.Combine(sollatix.bct.CD(), sollatix.bct.Cd(), sollatix.bct.abT());
    }

    public void SaveInventory(string section)
    {
        // Nothing is written for a blank section or for the sollatix.bct.up() section.
        if (string.IsNullOrWhiteSpace(section) || section == sollatix.bct.up())
            return;
        string path = GetInventoryFilePath();
        if (File.Exists(path))
        {
            // The backup is overwritten on each save. A failed copy is ignored and the save goes
            // on.
            string backupPath = path + sollatix.bct.abt();
            try
            {
                File.Copy(path, backupPath, true);
            }
            catch (Exception)
            {
            }
        }
        // The existing file is parsed so other players' sections survive; only this section is
        // rebuilt.
        var data = File.Exists(path) ? ParseIni(path) : new Dictionary<string, Dictionary<string, string>>();
        if (!data.ContainsKey(section))
        {
            data[section] = new Dictionary<string, string>();
        }
        // A null inventory returns before anything is written, so the file and the new empty
        // section are left untouched.
        if (playerInventory == null || playerInventory.GetItems() == null) return;
        data[section].Clear();
        foreach (var item in playerInventory.GetItems())
        {
            // Items with a count of zero or less are dropped, so they disappear from the file.
            if (item.Value > 0)
            {
                data[section][item.Key] = item.Value.ToString();
            }
        }
        // The bank blueprint flag is stored in the same section, under a key that LoadInventory
        // skips when it reads items.
        data[section][sollatix.bct.abU()] = hasBankBlueprint.ToString();
        // The directory is created so the first save works on a fresh install.
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        WriteIni(path, data);
    }

    public void LoadInventory()
    {
        try
        {
            string path = GetInventoryFilePath();
            string section = GetCurrentPlayerSection();
            // Same section guard as SaveInventory, so a section that is never saved is never
            // loaded either.
            if (string.IsNullOrWhiteSpace(section) || section == sollatix.bct.up())
                return;
            Dictionary<string, int> oldItems = new Dictionary<string, int>(playerInventory.GetItems());
            if (!File.Exists(path))
                return;
            var allSections = ParseIni(path);
            // A missing file or section returns without touching the in-memory inventory.
            if (!allSections.TryGetValue(section, out var sectionData))
                return;
            Dictionary<string, int> loadedItems = new Dictionary<string, int>();
            bool loadedHasCitizenship = false;
            foreach (var kvp in sectionData)
            {
                if (kvp.Key.Equals(sollatix.bct.abU(), StringComparison.OrdinalIgnoreCase))
                {
                    bool.TryParse(kvp.Value, out loadedHasCitizenship);
                    continue;
                }
                // Values that are not integers, or that are zero or less, are skipped.
                if (int.TryParse(kvp.Value, out int quantity) && quantity > 0)
                {
                    loadedItems[kvp.Key] = quantity;
                    if (kvp.Key == sollatix.bct.vp() && quantity > 0)
                    {
                        // The licence flag is only ever set to true here; loading a section
                        // without the item does not clear it.
                        WeaponLicenseManager.HasWeaponLicence = true;
                    }
                }
            }
            // Items and hasBankBlueprint are replaced together, and the slot grid is rebuilt from them. An
            // exception is swallowed by the catch below.
            playerInventory.SetItems(loadedItems);
            hasBankBlueprint = loadedHasCitizenship;
            LoadInventoryItems();
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Does nothing if the item is already held, so repeated grants never stack. Each grant
    /// rebuilds the grid, then saves under lastPlayerSection. This one shows no notification.
    /// </summary>
    public void GrantWeaponLicenseItem()
    {
        if (playerInventory.GetItems().TryGetValue(sollatix.bct.vp(), out int qty) && qty > 0)
            return;
        playerInventory.AddItem(sollatix.bct.vp(), 1);
        LoadInventoryItems();
        SaveInventory(lastPlayerSection);
    }

    /// <summary>
    /// Same grant pattern as the weapon licence, plus a notification.
    /// </summary>
    public void GrantCitizenshipCardItem()
    {
        if (playerInventory.GetItems().TryGetValue(sollatix.bct.vo(), out int qty) && qty > 0)
            return;
        playerInventory.AddItem(sollatix.bct.vo(), 1);
        LoadInventoryItems();
        SaveInventory(lastPlayerSection);

        Notification.Show(sollatix.bct.abu(), false);
    }

    /// <summary>
    /// The same pattern applies for each licence item below, each with its own notification.
    /// </summary>
    public void GrantBoatLicenceItem()
    {
        if (playerInventory.GetItems().TryGetValue(sollatix.bct.vq(), out int qty) && qty > 0)
            return;
        playerInventory.AddItem(sollatix.bct.vq(), 1);
        LoadInventoryItems();
        SaveInventory(lastPlayerSection);

        Notification.Show(sollatix.bct.abV(), false);
    }

    public void GrantPilotLicenceItem()
    {
        if (playerInventory.GetItems().TryGetValue(sollatix.bct.vr(), out int qty) && qty > 0)
            return;
        playerInventory.AddItem(sollatix.bct.vr(), 1);
        LoadInventoryItems();
        SaveInventory(lastPlayerSection);

        Notification.Show(sollatix.bct.abv(), false);
    }

    public void GrantCarLicenceItem()
    {
        if (playerInventory.GetItems().TryGetValue(sollatix.bct.vs(), out int qty) && qty > 0)
            return;
        playerInventory.AddItem(sollatix.bct.vs(), 1);
        LoadInventoryItems();
        SaveInventory(lastPlayerSection);

        Notification.Show(sollatix.bct.abW(), false);
    }

    public void GrantMotorcycleLicenceItem()
    {
        if (playerInventory.GetItems().TryGetValue(sollatix.bct.vt(), out int qty) && qty > 0)
            return;
        playerInventory.AddItem(sollatix.bct.vt(), 1);
        LoadInventoryItems();
        SaveInventory(lastPlayerSection);

        Notification.Show(sollatix.bct.abw(), false);
    }

    public void GrantTruckLicenceItem()
    {
        if (playerInventory.GetItems().TryGetValue(sollatix.bct.vu(), out int qty) && qty > 0)
            return;
        playerInventory.AddItem(sollatix.bct.vu(), 1);
        LoadInventoryItems();
        SaveInventory(lastPlayerSection);

        Notification.Show(sollatix.bct.abX(), false);
    }

    /// <summary>
    /// Returns -1 when every slot is filled. After LoadInventoryItems sorts empty slots to the end,
    /// this is the index just past the last item.
    /// </summary>
    public int FindFirstEmptySlot()
    {
        for (int i = 0; i < _items.Count; i++)
        {
            if (_items[i] == null || _items[i].IsEmpty)
                return i;
        }
        return -1;
    }

    public void LoadInventoryItems()
    {
        // The grid is rebuilt from scratch with 80 empty slots, so any earlier slot positions are
        // lost.
        _items.Clear();
        int maxSlots = 80;
        for (int i = 0; i < maxSlots; i++)
        {
            _items.Add(InventoryItem.Empty);
        }
        int currentSlot = 0;
        // Items fill slots in dictionary enumeration order. For example, 85 items fill all 80
        // slots and append 5 more, so the list grows to 85.
        foreach (var kvp in playerInventory.GetItems())
        {
            string itemName = kvp.Key;
            int quantity = kvp.Value;
            string texture = ItemDatabase.GetItemTextureName(itemName);
            string description = ItemDatabase.GetItemDescription(itemName);
            while (currentSlot < maxSlots && !_items[currentSlot].IsEmpty)
            {
                currentSlot++;
            }
            if (currentSlot < maxSlots)
            {
                _items[currentSlot] = new InventoryItem
                {
                    Name = itemName,
                    CurrentQuantity = quantity,
                    TextureName = texture,
                    Description = description
                };
                currentSlot++;
            }
            else
            {
                _items.Add(new InventoryItem
                {
                    Name = itemName,
                    CurrentQuantity = quantity,
                    TextureName = texture,
                    Description = description
                });
            }
        }
        // The sort reorders the items by name, empty slots last. Slot positions after this
        // call follow that order, not the fill order above.
        _items.Sort((a, b) => a.IsEmpty != b.IsEmpty ? (a.IsEmpty ? 1 : -1) : string.Compare(a.Name, b.Name, StringComparison.OrdinalIgnoreCase));
    }

    private int GetPlayerMoney()
    {
        Ped player = Game.Player.Character;
        // Returns 0 when the player ped does not exist.
        if (player.Exists())
        {
            return Game.Player.Money;
        }
        return 0;
    }

    /// <summary>
    /// Returns true only when money was actually taken, and cash is saved at once. A shortfall
    /// shows a notice, while a missing ped returns false with no notice.
    /// </summary>
    private bool DeductPlayerMoney(int amount)
    {
        Ped player = Game.Player.Character;
        if (player != null && player.Exists())
        {
            if (Game.Player.Money >= amount)
            {
                Game.Player.Money -= amount;
                SaveCash();
                return true;
            }
            else
            {
                Notification.Show(sollatix.bct.abx(), false);
            }
        }
        return false;
    }

    /// <summary>
    /// Negative results are raised to 0. If the native call fails, the fixed fallback of 12000 is
    /// used as the cap.
    /// </summary>
    private static int GetMaxAmmoFor(Ped ped, WeaponHash wh)
    {
        var outArg = new OutputArgument();
        bool ok = Function.Call<bool>(Hash.GET_MAX_AMMO, ped, (uint)wh, outArg);
        if (ok)
            return Math.Max(0, outArg.GetResult<int>());
        return 12000;
    }

    /// <summary>
    /// weaponNameToHash maps an item name to a function that turns the selected weapon's hash into
    /// a component hash, where 0 means no component fits. The component is removed if present and
    /// given otherwise. The method returns false on every path.
    /// </summary>
    private bool ToggleAttachmentFromInventory(string itemName)
    {
        Ped player = Game.Player.Character;
        WeaponHash currentWeaponHash = (WeaponHash)Function.Call<int>(Hash.GET_SELECTED_PED_WEAPON, player);

        if (!weaponNameToHash.TryGetValue(itemName, out var getAttachment))
            return false;

        uint attachmentHash = getAttachment(currentWeaponHash);
        if (attachmentHash == 0)
        {
            Notification.Show(sollatix.bct.abY(), false);
            return false;
        }

        bool hasAttachment = Function.Call<bool>(Hash.HAS_PED_GOT_WEAPON_COMPONENT, player, (uint)currentWeaponHash, attachmentHash);
        if (hasAttachment)
        {
            Function.Call(Hash.REMOVE_WEAPON_COMPONENT_FROM_PED, player, (uint)currentWeaponHash, attachmentHash);
            Notification.Show(sollatix.bct.aby() + itemName + sollatix.bct.abZ(), false);
        }
        else
        {
            Function.Call(Hash.GIVE_WEAPON_COMPONENT_TO_PED, player, (uint)currentWeaponHash, attachmentHash);
            Notification.Show(sollatix.bct.abz() + itemName + sollatix.bct.abZ(), false);
        }
        return false;
    }

    private void ToggleEquipWeapon(string itemName)
    {
        if (!WeaponHashesByName.TryGetValue(itemName, out var wh))
            return;

        uint weaponHash = (uint)wh;
        Ped player = Game.Player.Character;

        // If the weapon is already selected, the selection switches to the fixed hash passed in
        // the call. Otherwise the weapon is given with zero ammo if missing, then selected. The
        // inventory is not changed either way.
        if (Function.Call<int>(Hash.GET_SELECTED_PED_WEAPON, player) == (int)weaponHash)
        {
            Function.Call(Hash.SET_CURRENT_PED_WEAPON, player, 2725352035u, true);
            Notification.Show(itemName + sollatix.bct.aCA(), false);
        }
        else
        {
            if (!Function.Call<bool>(Hash.HAS_PED_GOT_WEAPON, player, weaponHash, false))
            {
                Function.Call(Hash.GIVE_WEAPON_TO_PED, player, weaponHash, 0, false, true);
            }
            Function.Call(Hash.SET_CURRENT_PED_WEAPON, player, weaponHash, true);
            Notification.Show(itemName + sollatix.bct.aCa(), false);
        }
    }

    private void LoadAmmoFromInventory(string ammoItem)
    {
        if (!AmmoSpecsByName.TryGetValue(ammoItem, out var spec))
            return;

        Ped ped = Game.Player.Character;
        WeaponHash targetWeapon = spec.Weapon;

        if (!ped.Weapons.HasWeapon(targetWeapon))
        {
            Notification.Show(string.Format(sollatix.bct.aCB(), targetWeapon), false);
            return;
        }

        // Requires both the weapon and at least one ammo item, checked in that order.
        if (!playerInventory.GetItems().TryGetValue(ammoItem, out int qtyItems) || qtyItems <= 0)
        {
            Notification.Show(sollatix.bct.aCb(), false);
            return;
        }

        int currentAmmo = ped.Weapons[targetWeapon].Ammo;

        int maxAmmo = GetMaxAmmoFor(ped, targetWeapon);

        // Headroom is how much ammo fits below the cap; a weapon already at or above the cap is
        // rejected.
        int headroom = Math.Max(0, maxAmmo - currentAmmo);
        if (headroom <= 0)
        {
            Notification.Show(sollatix.bct.aCC(), false);
            return;
        }

        // A Rounds value of zero or less counts as 1 round per item.
        int unitsPerItem = Math.Max(1, spec.Rounds);

        int unitsAvailable = qtyItems * unitsPerItem;

        int unitsToAdd = Math.Min(headroom, unitsAvailable);

        // Worked example: with 30 rounds per item, 3 items, 250 current and a 300 max, the
        // headroom is 50 and 90 rounds are available. 50 rounds are added, and ceil(50/30) = 2
        // items are used, the part-used item counting as a whole one.
        int itemsUsed = (int)Math.Ceiling(unitsToAdd / (double)unitsPerItem);

        itemsUsed = Math.Max(1, Math.Min(itemsUsed, qtyItems));

        ped.Weapons[targetWeapon].Ammo = currentAmmo + unitsToAdd;

        // The items are removed after the ammo is set, then the grid is rebuilt and the inventory
        // saved, as the grant methods do.
        playerInventory.RemoveQuantity(ammoItem, itemsUsed);
        LoadInventoryItems();
        SaveInventory(lastPlayerSection);

        Notification.Show(string.Format(sollatix.bct.aCc(),
            unitsToAdd, targetWeapon, itemsUsed, ammoItem), false);
    }
}
