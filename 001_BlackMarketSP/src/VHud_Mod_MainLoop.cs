/*
 * Sets up the HUD layout, the prop spawns, the config files and some player helpers for the
 * partial script class. Each speedometer preset overwrites a block of shared layout and visibility
 * fields, then calls SetSpeedometerBarVisibility. A small INI reader and writer (ParseIni,
 * WriteIni) stores per-character cash, bank, loan and electric-vehicle data.
 * GetCurrentPlayerSection picks the section from the player's model hash, falling back to
 * lastPlayerSection. Each save reads the whole file first and then rewrites it, so other
 * characters' sections survive. The other helpers wrap natives for texture streaming, screen
 * fades, ped cleanup and model loading.
 */
using GTA;
using GTA.Math;
using GTA.Native;
using GTA.UI;
using NativeUI;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

    public partial class VHud_Mod : GTA.Script
    {
        /// <summary>
        /// Writes one complete layout into the shared HUD fields and turns every visibility flag
        /// on, including the main element and its icon. Engine, body-health and light icon sizes
        /// are not assigned here, so they keep whatever values they last held, for example from the
        /// second preset. Fuel and battery icons, texts and bars share the same positions, so both
        /// draw in one spot when both flags are true.
        /// </summary>
        public void ApplySpeedometerPreOnePreset()
        {
            // Get Fuel Icon param data
            fuelIconPosX = 0.4296027f;
            fuelIconPosY = 0.9112108f;
            batteryIconPosX = 0.4296027f;
            batteryIconPosY = 0.9112108f;
            seatBeltIconPosX = 0.5488047f;
            seatBeltIconPosY = 0.9160109f;
            engineIconPosX = 0.5984055f;
            engineIconPosY = 0.9152109f;
            bodyhealthIconPosX = 0.5736051f;
            bodyhealthIconPosY = 0.9160109f;
            lightIconPosX = 0.6456063f;
            lightIconPosY = 0.9152109f;
            // Only the fuel, battery and seat-belt icon sizes are set in this preset.
            fuelIconWidth = 0.013f;
            fuelIconHeight = 0.02f;
            batteryIconWidth = 0.013f;
            batteryIconHeight = 0.02f;
            seatBeltIconWidth = 0.015f;
            seatBeltIconHeight = 0.031f;
            // Get Fuel Text param data
            fuelTextPosX = 0.8829922f;
            fuelTextPosY = 0.8389928f;
            //Get Battery Text param data
            batteryTextPosX = 0.8829922f;
            batteryTextPosY = 0.8389928f;
            // Get Fuel param data
            fuelBarPosX = 0.429207f;
            fuelBarPosY = 0.9372113f;
            // Battery param data
            batteryBarPosX = 0.429207f;
            batteryBarPosY = 0.9372113f;
            // The seat-belt bar position matches the seat-belt icon position above, and the second
            // preset uses the same bar values.
            seatBeltBarPosX = 0.5488047f;
            seatBeltBarPosY = 0.9160109f;
            fuelBarWidth = 0.0314001f;
            fuelBarHeight = 0.0058f;
            batteryBarWidth = 0.0314001f;
            batteryBarHeight = 0.0058f;
            seatBeltBarWidth = 0.02480011f;
            seatBeltBarHeight = 0.04560009f;
            // Get Speed Number param data
            speedNumberPosX = 0.447203f;
            speedNumberPosY = 0.8856104f;
            speedNumberScale = 0.9000108f;
            //Get Unit param data
            unitPosX = 0.4944038f;
            unitPosY = 0.9088108f;
            unitScale = 0.3160009f;
            //Get Speed Bar param data
            speedBarPosX = 0.4879973f;
            speedBarPosY = 0.9369915f;
            speedBarWidth = 0.07699998f;
            speedBarHeight = 0.006000001f;
            // Get Gear param data
            gearPosX = 0.4952038f;
            gearPosY = 0.8896105f;
            gearScale = 0.3160009f;

            // Set visibility flags
            isFuelBarVisible = true;
            isBatteryBarVisible = true;
            isSeatBeltVisible = true;
            isEngineVisible = true;
            isBodyHealthVisible = true;
            isLightVisible = true;
            isMainVisible = true;
            isSpeedometerVisible = true;
            isSpeedometerBarVisible = true;
            isGearVisible = true;
            isFuelIconVisible = true;
            isBatteryIconVisible = true;
            isSeatBeltIconVisible = true;
            isEngineIconVisible = true;
            isBodyHealthIconVisible = true;
            isLightIconVisible = true;
            isMainIconVisible = true;
            selectedfbBarDirection = 0;

            // Apply bar size and visibility
            SetSpeedometerBarVisibility(isSpeedometerBarVisible);
        }

        /// <summary>
        /// Same field set as the first preset, but this one assigns all six icon sizes and places
        /// the whole gauge group in a different screen region. Unlike the first preset, it hides
        /// the main element and its icon. Calling either preset replaces the values the other one
        /// wrote, apart from the icon sizes that the first preset leaves alone.
        /// </summary>
        public void ApplySpeedometerPreTwoPreset()
        {
            // Fuel Icon (new)
            fuelIconPosX = 0.8080091f;
            fuelIconPosY = 0.8400096f;
            // Battery Icon (new)
            batteryIconPosX = 0.8080091f;
            batteryIconPosY = 0.8424097f;
            // Gauge Icons
            seatBeltIconPosX = 0.8352095f;
            seatBeltIconPosY = 0.8536099f;
            engineIconPosX = 0.8936105f;
            engineIconPosY = 0.8544099f;
            bodyhealthIconPosX = 0.86401f;
            bodyhealthIconPosY = 0.8552099f;
            lightIconPosX = 0.9504115f;
            lightIconPosY = 0.8528098f;
            // Icon Sizes
            fuelIconWidth = 0.013f;
            fuelIconHeight = 0.02f;
            batteryIconWidth = 0.013f;
            batteryIconHeight = 0.02f;
            seatBeltIconWidth = 0.014f;
            seatBeltIconHeight = 0.028f;
            engineIconWidth = 0.014f;
            engineIconHeight = 0.019f;
            bodyhealthIconWidth = 0.015f;
            bodyhealthIconHeight = 0.021f;
            lightIconWidth = 0.014f;
            lightIconHeight = 0.03f;

            // Fuel / Battery Text
            fuelTextPosX = 0.8829922f;
            fuelTextPosY = 0.8389928f;
            batteryTextPosX = 0.8829922f;
            batteryTextPosY = 0.8389928f;

            // New Fuel Bar (under Fuel Icon)
            fuelBarPosX = 0.8076091f;
            fuelBarPosY = 0.86041f;
            // New Battery Bar (under Battery Icon)
            batteryBarPosX = 0.8076091f;
            batteryBarPosY = 0.86041f;
            // Seat Belt gauge bar (unchanged)
            seatBeltBarPosX = 0.5488047f;
            seatBeltBarPosY = 0.9160109f;
            // Bar sizes
            fuelBarWidth = 0.029f;
            fuelBarHeight = 0.009799999f;
            batteryBarWidth = 0.029f;
            batteryBarHeight = 0.009799999f;
            seatBeltBarWidth = 0.02480011f;
            seatBeltBarHeight = 0.04560009f;

            // Speed Number
            speedNumberPosX = 0.8448097f;
            speedNumberPosY = 0.7480081f;
            speedNumberScale = 1.155215f;
            // Speed Unit
            unitPosX = 0.8104091f;
            unitPosY = 0.7808086f;
            unitScale = 0.3160009f;
            // Speed Bar
            speedBarPosX = 0.8749923f;
            speedBarPosY = 0.819993f;
            speedBarWidth = 0.1650002f;
            speedBarHeight = 0.007000001f;
            // Gear Number
            gearPosX = 0.9128109f;
            gearPosY = 0.7544082f;
            gearScale = 0.3160009f;

            // Visibility flags
            isFuelBarVisible = true;
            isBatteryBarVisible = true;
            isSeatBeltVisible = true;
            isEngineVisible = true;
            isBodyHealthVisible = true;
            isLightVisible = true;
            // The main element and its icon (below) are switched off here, while the first preset
            // turns them on.
            isMainVisible = false;
            isSpeedometerVisible = true;
            isSpeedometerBarVisible = true;
            isGearVisible = true;
            isFuelIconVisible = true;
            isBatteryIconVisible = true;
            isSeatBeltIconVisible = true;
            isEngineIconVisible = true;
            isBodyHealthIconVisible = true;
            isLightIconVisible = true;
            isMainIconVisible = false;
            selectedfbBarDirection = 0;

            // Apply size/visibility
            SetSpeedometerBarVisibility(isSpeedometerBarVisible);
        }

        /// <summary>
        /// Loads a prop model by its hash and places one prop at each entry of pumpSpawnCoords. If
        /// the model is not loaded within the deadline, it is released and nothing is spawned.
        /// Nothing here deletes props, so a second call creates a second set. Every exception is
        /// swallowed.
        /// </summary>
        private void SpawnGasPumps()
        {
            try
            {
                Model propModel = new Model(1694452750);
                propModel.Request(2000);
                // This is a wall-clock deadline separate from the value passed to Request, and
                // Wait(0) yields one frame per poll. The loop therefore gives up after about 5
                // seconds, even if the model is still streaming.
                DateTime requestTimeout = DateTime.Now + TimeSpan.FromMilliseconds(5000);
                while (!propModel.IsLoaded && DateTime.Now < requestTimeout)
                {
                    Script.Wait(0);
                }

                if (!propModel.IsLoaded)
                {
                    propModel.MarkAsNoLongerNeeded();
                    return;
                }

                foreach (Vector4 spawnPos in pumpSpawnCoords)
                {
                    // Each spawn has its own try, so a failure at one coordinate does not stop the
                    // pumps after it.
                    try
                    {
                        // X, Y and Z of the Vector4 are the position, and W is used as the
                        // rotation about the Z axis (the heading).
                        Prop gasPump = World.CreateProp(propModel, new Vector3(spawnPos.X, spawnPos.Y, spawnPos.Z), new Vector3(0f, 0f, spawnPos.W), false, false);
                        if (gasPump != null && gasPump.Exists())
                        {
                            // Persistence keeps the game from cleaning the prop up on its own.
                            // Freezing it and making it bulletproof keep it in place at the stored
                            // coordinates.
                            gasPump.IsPersistent = true;
                            gasPump.IsPositionFrozen = true;
                            gasPump.IsBulletProof = true;
                        }
                    }
                    catch (Exception)
                    {
                    }
                }

                // The model is released only after every prop has been created from it.
                propModel.MarkAsNoLongerNeeded();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Spawns props at superChargerSpawnCoords using the same pattern as SpawnGasPumps. Here
        /// the loaded state is checked once after Request returns, with no extra polling loop. The
        /// spawns share a single try, so an exception at one coordinate skips the rest and goes to
        /// the silent catch.
        /// </summary>
        public void SpawnsuperCharger()
        {
            try
            {
                Model propModel = new Model(PumpChargerConstants.HashName);
                propModel.Request(2000);
                if (!propModel.IsLoaded)
                {
                    return;
                }

                foreach (Vector4 spawnPos in superChargerSpawnCoords)
                {
                    Prop charger = World.CreateProp(propModel, new Vector3(spawnPos.X, spawnPos.Y, spawnPos.Z), new Vector3(0f, 0f, spawnPos.W), false, false);
                    if (charger != null && charger.Exists())
                    {
                        // mark persistent and frozen so we can manually manage lifetime
                        charger.IsPersistent = true;
                        charger.IsPositionFrozen = true;
                        charger.IsBulletProof = true;
                    }
                }

                propModel.MarkAsNoLongerNeeded();
            }
            catch (Exception)
            {
                // silent fail - keep trainer stable
            }
        }

        private Vector3 ParseVector3(string value)
        {
            // Example: "1.5,2,-3" gives (1.5, 2, -3). "1,2", "a,2,3" or a string with four parts
            // gives Vector3.Zero, so a real origin cannot be told apart from a failed parse.
            // Parsing uses the invariant culture, so the decimal separator is always '.'.
            string[] parts = value.Split(new char[]{','});
            if (parts.Length == 3 && float.TryParse(parts[0], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out float x) && float.TryParse(parts[1], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out float y) && float.TryParse(parts[2], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out float z))
                return new Vector3(x, y, z);
            return Vector3.Zero;
        }

        private void LoadConsumptionRates()
        {
            // Defaults are assigned before the file is read. A missing file, an empty file or an
            // absent key leaves these values in place, and each "Current" field starts as a copy
            // of its base rate.
            consumptionRateElectric = 0.000009f;
            consumptionRateElectricFast = 0.000008f;
            fuelUsageRate = 0.0000008f;
            consumptionRateFlammable = 0.25f;
            consumptionRateFlammable2 = 0.05f;
            consumptionRateFlammable2Current = consumptionRateFlammable2;
            consumptionRateFlammable3 = 0.08f;
            consumptionRateFlammable3M = 0.1f;
            consumptionRateFlammable3MM = 0.05f;
            consumptionRateFlammable3B = 0.2f;
            consumptionRateFlammable3BB = 0.01f;
            consumptionRateGasolineMod = 0.01667f;
            consumptionRateGasolineModCurrent = consumptionRateGasolineMod;
            consumptionRateGasolineModSlow = 0.02f;
            
            if (File.Exists(consumptionRateConfigPath))
            {
                try
                {
                    string[] lines = File.ReadAllLines(consumptionRateConfigPath);
                    // An empty file only shows a notification and keeps all the defaults.
                    if (lines.Length == 0)
                    {
                        GTA.UI.Notification.Show(VHud_Mod_LoopConstants.Lg007, false);
                        return;
                    }
                    // These flags track which header was seen last. A key line is applied
                    // according to the flag that is set, so the same key name can mean different
                    // fields in different sections.
                    bool inElectricEv = false;
                    bool inElectricBattery = false;
                    bool inFuelType = false;
                    bool inFuelMods = false;
                    bool inFuelModsSlow = false;
                    bool inFuelModsSlowCurrent = false;

                    foreach (string rawLine in lines)
                    {
                        string line = rawLine.Trim();
                        // Headers are matched by prefix on the trimmed line, in this order, so a
                        // line is never tested against a later prefix once an earlier one matches.
                        // The last header does not clear the earlier flags, and the earlier
                        // headers do not clear inFuelModsSlowCurrent. After the else-if chain
                        // below, though, a flag tested earlier still takes precedence.
                        if (line.StartsWith(VHud_Mod_LoopConstants.Lg008)) { inElectricEv = true; inElectricBattery = false; inFuelType = false; inFuelMods = false; inFuelModsSlow = false; }
                        else if (line.StartsWith(VHud_Mod_LoopConstants.Lg009)) { inElectricEv = false; inElectricBattery = true; inFuelType = false; inFuelMods = false; inFuelModsSlow = false; }
                        else if (line.StartsWith(VHud_Mod_LoopConstants.Lg010)) { inElectricEv = false; inElectricBattery = false; inFuelType = true; inFuelMods = false; inFuelModsSlow = false; }
                        else if (line.StartsWith(VHud_Mod_LoopConstants.Lg011)) { inElectricEv = false; inElectricBattery = false; inFuelType = false; inFuelMods = true; inFuelModsSlow = false; }
                        else if (line.StartsWith(VHud_Mod_LoopConstants.Lg012)) { inElectricEv = false; inElectricBattery = false; inFuelType = false; inFuelMods = false; inFuelModsSlow = true; }
                        else if (line.StartsWith(VHud_Mod_LoopConstants.Lg013)) { inElectricEv = false; inElectricBattery = false; inFuelType = false; inFuelMods = false; inFuelModsSlow = false; inFuelModsSlowCurrent = true; }
                        else if (line.Contains(VHud_Mod_LoopConstants.Lg014))
                        {
                            // The split has no limit, so a value that contains a second '=' gives
                            // more than two parts and the line is ignored. ParseIni behaves
                            // differently here.
                            string[] parts = line.Split(new char[]{'='});
                            if (parts.Length == 2)
                            {
                                string key = parts[0].Trim();
                                string val = parts[1].Trim();
                                // The same key name is used in both electric sections, and the
                                // active section flag decides which rate it sets.
                                if (inElectricEv && key.Equals(VHud_Mod_LoopConstants.Lg015, StringComparison.OrdinalIgnoreCase))
                                {
                                    // float.Parse with no culture argument follows the current
                                    // culture. A value that fails to parse throws and jumps to the
                                    // catch, which stops reading at that line but keeps every
                                    // value assigned before it.
                                    consumptionRateElectric = float.Parse(val);
                                }
                                else if (inElectricBattery && key.Equals(VHud_Mod_LoopConstants.Lg015, StringComparison.OrdinalIgnoreCase))
                                {
                                    consumptionRateElectricFast = float.Parse(val);
                                }
                                else if (inFuelType && key.Equals(VHud_Mod_LoopConstants.Lg016, StringComparison.OrdinalIgnoreCase))
                                {
                                    fuelUsageRate = float.Parse(val);
                                }
                                else if (inFuelMods)
                                {
                                    if (key.Equals(VHud_Mod_LoopConstants.Lg017, StringComparison.OrdinalIgnoreCase))
                                    {
                                        consumptionRateFlammable = float.Parse(val);
                                    }
                                    else if (key.Equals(VHud_Mod_LoopConstants.Lg019, StringComparison.OrdinalIgnoreCase))
                                    {
                                        consumptionRateFlammable3M = float.Parse(val);
                                    }
                                    else if (key.Equals(VHud_Mod_LoopConstants.Lg020, StringComparison.OrdinalIgnoreCase))
                                    {
                                        consumptionRateFlammable3MM = float.Parse(val);
                                    }
                                    else if (key.Equals(VHud_Mod_LoopConstants.Lg021, StringComparison.OrdinalIgnoreCase))
                                    {
                                        consumptionRateFlammable3B = float.Parse(val);
                                    }
                                    else if (key.Equals(VHud_Mod_LoopConstants.Lg022, StringComparison.OrdinalIgnoreCase))
                                    {
                                        consumptionRateFlammable3BB = float.Parse(val);
                                    }
                                }
                                else if (inFuelModsSlow)
                                {
                                    if (key.Equals(VHud_Mod_LoopConstants.Lg023, StringComparison.OrdinalIgnoreCase))
                                    {
                                        consumptionRateFlammable2 = float.Parse(val);
                                        // The "Current" copy is refreshed along with its base, so
                                        // it starts from the configured value and not the default.
                                        consumptionRateFlammable2Current = consumptionRateFlammable2;
                                    }
                                    else if (key.Equals(VHud_Mod_LoopConstants.Lg024, StringComparison.OrdinalIgnoreCase))
                                    {
                                        consumptionRateFlammable3 = float.Parse(val);
                                    }
                                }
                                else if (inFuelModsSlowCurrent)
                                {
                                    // This section reuses the two key names from the slow section
                                    // but writes to the gasoline-mod fields.
                                    if (key.Equals(VHud_Mod_LoopConstants.Lg023, StringComparison.OrdinalIgnoreCase))
                                    {
                                        consumptionRateGasolineMod = float.Parse(val);
                                        consumptionRateGasolineModCurrent = consumptionRateGasolineMod;
                                    }
                                    else if (key.Equals(VHud_Mod_LoopConstants.Lg024, StringComparison.OrdinalIgnoreCase))
                                    {
                                        consumptionRateGasolineModSlow = float.Parse(val);
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The exception message is shown between two constant strings, and the values
                    // read so far stay in effect.
                    GTA.UI.Notification.Show(VHud_Mod_LoopConstants.Lg005 + ex.Message + VHud_Mod_LoopConstants.Lg006, false);
                }
            }
            else
            {
                // A missing file is reported, and the defaults set above are kept.
                GTA.UI.Notification.Show(VHud_Mod_LoopConstants.Lg003, false);
            }
        }

        /*
        here start the second function that will cut off from the first function, this is added for load data for each characters, its like a matrix or something
        */
        private Dictionary<string, Dictionary<string, string>> ParseIni(string path)
        {
            // Section names are compared case-insensitively. The inner dictionaries use the
            // default comparer, so key lookups are case-sensitive. A missing file gives an empty
            // dictionary and no error.
            Dictionary<string, Dictionary<string, string>> data = new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);
            if (!File.Exists(path)) return data;

            string currentSection = null;
            foreach (string raw in File.ReadAllLines(path))
            {
                string line = raw.Trim();
                // A header must start and end with the marker strings. Substring then strips
                // exactly one character from each end, and a repeated header merges into the
                // section already present.
                if (line.StartsWith(VHud_Mod_LoopConstants.Lg025) && line.EndsWith(VHud_Mod_LoopConstants.Lg026))
                {
                    currentSection = line.Substring(1, line.Length - 2);
                    if (!data.ContainsKey(currentSection))
                        data[currentSection] = new Dictionary<string, string>();
                    continue;
                }
                if (line.Contains(VHud_Mod_LoopConstants.Lg014))
                {
                    // Splitting into at most two parts keeps any later '=' inside the value. Lines
                    // seen before the first header are dropped, and a repeated key keeps its last
                    // value.
                    string[] parts = line.Split(new char[]{'='}, 2);
                    if (currentSection != null && parts.Length == 2)
                        data[currentSection][parts[0].Trim()] = parts[1].Trim();
                }
            }
            return data;
        }

        /*
        here the third function of the trainer for cutting off from the second function
        for write data in config file for each character
        */
        private void WriteIni(string path, Dictionary<string, Dictionary<string, string>> data)
        {
            // Replaces the whole file. It writes sections in dictionary enumeration order and puts
            // a blank line after each one. Because ParseIni keeps only keyed lines inside
            // sections, a read-then-write round trip drops every other line.
            using (StreamWriter sw = new StreamWriter(path))
            {
                foreach (KeyValuePair<string, Dictionary<string, string>> section in data)
                {
                    sw.WriteLine(VHud_Mod_LoopConstants.Lg025 + section.Key + VHud_Mod_LoopConstants.Lg026);
                    foreach (KeyValuePair<string, string> kvp in section.Value)
                        sw.WriteLine(kvp.Key + VHud_Mod_LoopConstants.Lg014 + kvp.Value);
                    sw.WriteLine();
                }
            }
        }

        /// <summary>
        /// Compares the player model hash against the hashes of five section-name constants and
        /// returns the name that matches. If no ped exists, no hash matches or an exception is
        /// thrown, it returns lastPlayerSection, or Lg027 when that is null or empty. The result
        /// therefore always names some section.
        /// </summary>
        public string GetCurrentPlayerSection()
        {
            try
            {
                GTA.Ped character = Game.Player.Character;
                if (character == null || !character.Exists())
                    return !string.IsNullOrEmpty(lastPlayerSection) ? lastPlayerSection : VHud_Mod_LoopConstants.Lg027;

                // The hashes are computed with Game.GenerateHash on each call and are not cached.
                int h = character.Model.Hash;

                if (h == Game.GenerateHash(VHud_Mod_LoopConstants.Lg028)) return VHud_Mod_LoopConstants.Lg028;
                if (h == Game.GenerateHash(VHud_Mod_LoopConstants.Lg027)) return VHud_Mod_LoopConstants.Lg027;
                if (h == Game.GenerateHash(VHud_Mod_LoopConstants.Lg029)) return VHud_Mod_LoopConstants.Lg029;
                if (h == Game.GenerateHash(VHud_Mod_LoopConstants.Lg030)) return VHud_Mod_LoopConstants.Lg030;
                if (h == Game.GenerateHash(VHud_Mod_LoopConstants.Lg031)) return VHud_Mod_LoopConstants.Lg031;

                return !string.IsNullOrEmpty(lastPlayerSection) ? lastPlayerSection : VHud_Mod_LoopConstants.Lg027;
            }
            catch { return !string.IsNullOrEmpty(lastPlayerSection) ? lastPlayerSection : VHud_Mod_LoopConstants.Lg027; }
        }

        private void LogReloadState()
        {
            var p = Game.Player.Character;
            if (p == null || !p.Exists()) return;
        }

        /*
        here start the 4 function of the trainer, this is added for load data for each characters, lastly used for manage section of which player is used for ini reading
        */
        private string GetPlayerName(string section)
        {
            // Switch labels must be compile-time constants, so these mappings are fixed when the
            // code is built. Any section not listed, including null, maps to Lg041.
            switch (section)
            {
                case VHud_Mod_LoopConstants.Lg028: return VHud_Mod_LoopConstants.Lg032;
                case VHud_Mod_LoopConstants.Lg027: return VHud_Mod_LoopConstants.Lg033;
                case VHud_Mod_LoopConstants.Lg029: return VHud_Mod_LoopConstants.Lg034;
                case VHud_Mod_LoopConstants.Lg074: return VHud_Mod_LoopConstants.Lg035;
                case VHud_Mod_LoopConstants.Lg075: return VHud_Mod_LoopConstants.Lg036;
                case VHud_Mod_LoopConstants.Lg037: return VHud_Mod_LoopConstants.Lg038;
                case VHud_Mod_LoopConstants.Lg039: return VHud_Mod_LoopConstants.Lg040;
                default: return VHud_Mod_LoopConstants.Lg041;
            }
        }

        ///////////////////////////////////////////////////////// CASH MANAGEMENT

        private void SaveCash()
        {
            try
            {
                string path = configFilePath;
                // Reading the file first keeps other characters' sections, and only this
                // character's cash key is replaced (the section last loaded, so a switch saves
                // the old character's cash). Any failure is swallowed and nothing is reported.
                Dictionary<string, Dictionary<string, string>> data = File.Exists(path) ? ParseIni(path) : new Dictionary<string, Dictionary<string, string>>();
                string section = lastPlayerSection;
                if (!data.ContainsKey(section)) data[section] = new Dictionary<string, string>();
                // If lastPlayerSection is null, the dictionary lookup above throws, the catch
                // absorbs it and nothing is written.
                data[section][VHud_Mod_LoopConstants.Lg042] = Game.Player.Money.ToString();
                WriteIni(path, data);
            }
            catch (Exception) { /* silent fail */ }
        }

        /// <summary>
        /// Reads the cash key from the current model's section. With no file, the money is left
        /// untouched. With a missing section or key, the money is set to 5000. A value that exists
        /// but is not a valid int also leaves the money untouched.
        /// </summary>
        private void LoadCash()
        {
            string path = configFilePath;
            if (!File.Exists(path)) return;

            var data = ParseIni(path);
            string section = GetCurrentPlayerSection();

            if (data.TryGetValue(section, out var sectionData) && sectionData.TryGetValue(VHud_Mod_LoopConstants.Lg042, out string moneyStr))
            {
                if (int.TryParse(moneyStr, out int money))
                    Game.Player.Money = money;
            }
            else Game.Player.Money = 5000; // default for new ped
        }

        /// <summary>
        /// The section is given by the caller, unlike LoadBank, which works it out itself. There is
        /// no try here, so I/O errors reach the caller.
        /// </summary>
        private void SaveBank(string section)
        {
            string path = bankConfigPath;
            var data = File.Exists(path) ? ParseIni(path) : new Dictionary<string, Dictionary<string, string>>();
            if (!data.ContainsKey(section)) data[section] = new Dictionary<string, string>();
            data[section][VHud_Mod_LoopConstants.Lg043] = bankBalance.ToString();
            // bool.ToString writes "True" or "False", which bool.Parse in LoadBank reads back.
            data[section][VHud_Mod_LoopConstants.Lg044] = hasBankBlueprint.ToString();
            WriteIni(path, data);
        }

        private void LoadBank()
        {
            string path = bankConfigPath;
            // With no file, bankBalance and hasBankBlueprint keep the values they already held, which
            // may belong to the previously loaded character.
            if (!File.Exists(path)) return;

            var data = ParseIni(path);
            string section = GetCurrentPlayerSection();

            if (data.TryGetValue(section, out var sectionData))
            {
                // When the stored text is not a valid int, TryParse still writes 0 into
                // bankBalance through its out parameter. For example, "12a" loads as 0.
                if (sectionData.TryGetValue(VHud_Mod_LoopConstants.Lg043, out string b)) int.TryParse(b, out bankBalance);
                else bankBalance = 0;

                // bool.Parse throws on anything other than true or false (case-insensitive), and
                // LoadBank does not catch it.
                if (sectionData.TryGetValue(VHud_Mod_LoopConstants.Lg044, out string a)) hasBankBlueprint = bool.Parse(a);
                else hasBankBlueprint = false;
            }
            else { bankBalance = 0; hasBankBlueprint = false; }
        }

        /// <summary>
        /// Resets isInBankZone, then sets it when the position is within 1.5 units of any point in
        /// BarberShopPoints. An empty list leaves it false.
        /// </summary>
        private void CheckPlayerInBankZone(Vector3 playerPosition)
        {
            /*
            here player is inside a bank interior zone
            */
            isInBankZone = false;
            foreach (Vector3 bankPos in BarberShopPoints)
            {
                if (Vector3.Distance(playerPosition, new Vector3(bankPos.X, bankPos.Y, bankPos.Z)) <= 1.5f)
                {
                    isInBankZone = true;
                    break;
                }
            }
        }

        private void CheckNearATM()
        {
            isNearanyATM = false;

            Vector3 playerPos = Game.Player.Character.Position;
            // The 2.0 radius only narrows which props are checked. A prop counts only if its model
            // is in atmModels and it lies within the stricter 1.5, and the first such prop ends
            // the search.
            foreach (Prop prop in World.GetNearbyProps(playerPos, 2.0f))
            {
                if (atmModels.Contains(prop.Model))
                {
                    if (prop.Position.DistanceTo(playerPos) < 1.5f)
                    {
                        isNearanyATM = true;
                        return;
                    }
                }
            }
        }

        /////////////////////////////////////////

        private void SaveLoans(string section)
        {
            string path = loanConfigPath;
            var data = File.Exists(path) ? ParseIni(path) : new Dictionary<string, Dictionary<string, string>>();
            // An existing section is cleared before it is refilled, so loans removed from the list
            // also disappear from the file. An empty list leaves an empty section.
            if (!data.ContainsKey(section)) data[section] = new Dictionary<string, string>();
            else data[section].Clear();

            for (int i = 0; i < loans.Count; i++)
            {
                var loan = loans[i];
                // Keys are numbered from 1 with no gaps, which is the sequence LoadLoans walks.
                string key = string.Format(VHud_Mod_LoopConstants.Lg045, i + 1);
                // Fields go in the order LoadLoans parses them. The dates are stored as Ticks, so they
                // come back with the same tick count.
                data[section][key] = string.Format(VHud_Mod_LoopConstants.Lg046, loan.Amount, loan.Remaining, loan.WeeklyPayment, loan.WeeksRemaining, loan.LastPaymentDate.Ticks, loan.LastInterestUpdateDate.Ticks);
            }
            WriteIni(path, data);
        }

        private void LoadLoans()
        {
            // Clearing first means a missing file or a missing section leaves no loans at all, not
            // the previous character's loans.
            loans.Clear();
            string path = loanConfigPath;
            if (!File.Exists(path)) return;

            var data = ParseIni(path);
            string section = GetCurrentPlayerSection();

            if (data.TryGetValue(section, out var sectionData))
            {
                int i = 1;
                // Indexes are read from 1 upward and reading stops at the first missing one, so
                // loans after a gap are not loaded. An entry without exactly six fields is
                // skipped but still counts toward the sequence.
                while (sectionData.ContainsKey(string.Format(VHud_Mod_LoopConstants.Lg045, i)))
                {
                    string[] parts = sectionData[string.Format(VHud_Mod_LoopConstants.Lg045, i)].Split(new char[]{','});
                    if (parts.Length == 6)
                    {
                        // int.Parse and long.Parse throw on malformed fields, and nothing here
                        // catches them. Any loans already added stay in the list.
                        loans.Add(new Loan
                        {
                            Amount = int.Parse(parts[0]),
                            Remaining = int.Parse(parts[1]),
                            WeeklyPayment = int.Parse(parts[2]),
                            WeeksRemaining = int.Parse(parts[3]),
                            LastPaymentDate = new DateTime(long.Parse(parts[4])),
                            LastInterestUpdateDate = new DateTime(long.Parse(parts[5]))
                        });
                    }
                    i++;
                }
            }
        }

        /// <summary>
        /// Rebuilds electricVehicles. When the config file exists, every value in the Lg047 section
        /// is used whatever its key, and blank or invalid model names are skipped. When it does not
        /// exist, the 25 built-in names are used and also written out, so later calls read the
        /// file.
        /// </summary>
        private void LoadElectricVehicles()
        {
            electricVehicles.Clear();
            if (File.Exists(electricConfigPath))
            {
                var data = ParseIni(electricConfigPath);
                if (data.TryGetValue(VHud_Mod_LoopConstants.Lg047, out var section))
                {
                    foreach (var kvp in section)
                    {
                        string modelName = kvp.Value.Trim();
                        if (!string.IsNullOrEmpty(modelName))
                        {
                            // Values are already trimmed by ParseIni, so this Trim has no further
                            // effect on entries read from it.
                            Model model = new Model(modelName);
                            if (model.IsValid)
                                electricVehicles.Add(model);
                        }
                    }
                }
            }
            else
            {
                List<string> defaultEVs = new List<string>{VHud_Mod_LoopConstants.Lg048, VHud_Mod_LoopConstants.Lg049, VHud_Mod_LoopConstants.Lg050, VHud_Mod_LoopConstants.Lg051, VHud_Mod_LoopConstants.Lg052, VHud_Mod_LoopConstants.Lg053, VHud_Mod_LoopConstants.Lg054, VHud_Mod_LoopConstants.Lg055, 
                    VHud_Mod_LoopConstants.Lg056, VHud_Mod_LoopConstants.Lg057, VHud_Mod_LoopConstants.Lg058, VHud_Mod_LoopConstants.Lg059, VHud_Mod_LoopConstants.Lg060, VHud_Mod_LoopConstants.Lg061, VHud_Mod_LoopConstants.Lg062, VHud_Mod_LoopConstants.Lg063, 
                    VHud_Mod_LoopConstants.Lg064, VHud_Mod_LoopConstants.Lg065, VHud_Mod_LoopConstants.Lg066, VHud_Mod_LoopConstants.Lg067, VHud_Mod_LoopConstants.Lg068, VHud_Mod_LoopConstants.Lg069, VHud_Mod_LoopConstants.Lg070,
                    VHud_Mod_LoopConstants.Lg077, VHud_Mod_LoopConstants.Lg078};
                
                var data = new Dictionary<string, Dictionary<string, string>>();
                data[VHud_Mod_LoopConstants.Lg047] = new Dictionary<string, string>();
                
                for (int i = 0; i < defaultEVs.Count; i++)
                {
                    string modelName = defaultEVs[i];
                    // Keys run from index 1 in list order, for example the first default goes
                    // under the key formatted with 1.
                    data[VHud_Mod_LoopConstants.Lg047][string.Format(VHud_Mod_LoopConstants.Lg071, i + 1)] = modelName;
                    // Default names are added without the IsValid check that entries read from the
                    // file go through.
                    electricVehicles.Add(new Model(modelName));
                }
                
                WriteIni(electricConfigPath, data);
            }
        }
        /// <summary>
        /// Runs as a Tick handler. It requests Lg072 every tick until that dictionary reports
        /// loaded, then sets isEnabled and unsubscribes. Lg073 is requested on each tick it is not
        /// yet loaded, but its state does not gate isEnabled, and it is no longer requested once
        /// the handler has been removed.
        /// </summary>
        private void LoadTextures(object sender, EventArgs e)
        {
            if (!isEnabled)
            {
                Function.Call(Hash.REQUEST_STREAMED_TEXTURE_DICT, VHud_Mod_LoopConstants.Lg072, false);

                if (Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, VHud_Mod_LoopConstants.Lg072))
                {
                    isEnabled = true;
                    Tick -= LoadTextures;  // Stop event when the texture dictionary is loaded
                }
                if (!Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, VHud_Mod_LoopConstants.Lg073))
                {
                    Function.Call(Hash.REQUEST_STREAMED_TEXTURE_DICT, VHud_Mod_LoopConstants.Lg073, false);
                }
            }
        }
        public void ShowNotification(string message)
        {
            GTA.UI.Notification.Show(message, false);
        }

/////////////////////////////////////////////// ped/screen helpers
        private bool IsPlayerBeingArrested()
        {
            if (Function.Call<bool>(Hash.IS_PLAYER_BEING_ARRESTED, Game.Player, true)) return true;
            return false;
        }

/////////////////////////////////////////////// script-safe fade helpers
// call the native, then wait until the fade state really shows up,
// bailing out at a cap of a bit over the requested duration
        private bool IsScreenReallyFadedOut()
        {
            return Function.Call<bool>(Hash.IS_SCREEN_FADED_OUT);
        }

        private bool IsScreenReallyFadedIn()
        {
            return Function.Call<bool>(Hash.IS_SCREEN_FADED_IN);
        }

        /// <summary>
        /// Does nothing if the screen is already faded out. Otherwise it polls every 10 ms. The
        /// counter adds 10 per wait whatever time actually passes, so with ms = 500 it stops after
        /// at most 150 waits, even if the fade has not finished. There is no return value, so the
        /// caller cannot tell whether it timed out.
        /// </summary>
        private void SafeFadeOut(int ms = 500)
        {
            if (!IsScreenReallyFadedOut())
            {
                Function.Call(Hash.DO_SCREEN_FADE_OUT, ms);
                for (int ms_elapsed = 0; !IsScreenReallyFadedOut() && ms_elapsed < ms + 1000; ms_elapsed += 10)
                {
                    Script.Wait(10);
                }
            }
        }

        /// <summary>
        /// Mirror of SafeFadeOut, checking the faded-in state. For the default 500 ms it gives up
        /// after 150 ten-millisecond waits.
        /// </summary>
        private void SafeFadeIn(int ms = 500)
        {
            if (!IsScreenReallyFadedIn())
            {
                Function.Call(Hash.DO_SCREEN_FADE_IN, ms);
                for (int ms_elapsed = 0; !IsScreenReallyFadedIn() && ms_elapsed < ms + 1000; ms_elapsed += 10)
                {
                    Script.Wait(10);
                }
            }
        }

        // idempotent "give player back control" chokepoint
        private void RestorePlayerBasics()
        {
            // No current state is checked before these calls, so it can be called at any time to
            // force the radar, the HUD and player control back on.
            Function.Call(Hash.DISPLAY_RADAR, true);
            Function.Call(Hash.DISPLAY_HUD, true);
            Game.Player.CanControlCharacter = true;
            Function.Call(Hash.DISPLAY_RADAR, true);
        }
        /// <summary>
        /// Does nothing for a null or missing ped. Health becomes MaxHealth minus 5 but never less
        /// than 100: MaxHealth 200 gives 195, and MaxHealth 100 gives 100. Armor is set to 0 each
        /// time.
        /// </summary>
        private void CleanPed(Ped p)
        {
            if (p == null || !p.Exists()) return;
            p.ClearBloodDamage();
            p.Armor = 0;
            p.Health = Math.Max(100, p.MaxHealth - 5);
            Function.Call(Hash.CLEAR_PED_ENV_DIRT, p);
            Function.Call(Hash.CLEAR_PED_WETNESS, p);
            Function.Call(Hash.CLEAR_PED_DAMAGE_DECAL_BY_ZONE, p, 10, VHud_Mod_LoopConstants.Dt055);
        }

        /// <summary>
        /// Matches three of the section names that GetCurrentPlayerSection checks.
        /// </summary>
        private bool IsStoryCharacterHash(int hash)
        {
            return hash == Game.GenerateHash(VHud_Mod_LoopConstants.Lg028)
                || hash == Game.GenerateHash(VHud_Mod_LoopConstants.Lg027)
                || hash == Game.GenerateHash(VHud_Mod_LoopConstants.Lg029);
        }

        /// <summary>
        /// Matches the other two section names that GetCurrentPlayerSection checks.
        /// </summary>
        private bool IsMpFreemodeHash(int hash)
        {
            return hash == Game.GenerateHash(VHud_Mod_LoopConstants.Lg030)
                || hash == Game.GenerateHash(VHud_Mod_LoopConstants.Lg031);
        }

        // remembers the last model seen on the player and the last freemode model in particular
        private void CacheModelIfUserChanged()
        {
            Ped player = Game.Player.Character;
            if (player == null || !player.Exists()) return;

            int modelHash = player.Model.Hash;
            // Fields change only when the model differs from the last one seen.
            // lastFreemodeModelHash keeps its old value while a non-freemode model is in use, so
            // it holds the most recent hash of that pair.
            if (modelHash != lastSeenModelHash)
            {
                lastSeenModelHash = modelHash;
                if (IsMpFreemodeHash(modelHash))
                    lastFreemodeModelHash = modelHash;
            }
        }

        /// <summary>
        /// An invalid model is never requested. Otherwise it polls in 10 ms steps up to a counted
        /// 10000. Nothing is returned, so the caller must check IsLoaded before using the model.
        /// </summary>
        private void RequestModelBlocking(Model mdl)
        {
            if (!mdl.IsValid) return;
            mdl.Request(10000);
            for (int ms = 0; !mdl.IsLoaded && ms < 10000; ms += 10) Script.Wait(10);
        }
    }
