/*
 * Reads a config text file of bracketed sections and key=value lines into an in-memory two-level
 * dictionary, and writes a default file first if none exists. The typed getters all go through
 * TryGetValue and return the caller's default when the section or key is missing or the text does
 * not parse. The constructor runs Load, and calling Load again re-reads the file and discards
 * in-memory changes. SetSection and edits made through GetSection change memory only, until Save
 * rewrites the whole file from the dictionary.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace FridgeReplacerMod
{
    public class IniFile
    {
        private readonly string _path;
        /// <summary>
        /// Section names match case-insensitively, and so do keys in sections built by Load.
        /// </summary>
        private readonly Dictionary<string, Dictionary<string, string>> _data
            = new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);

        public IniFile(string path)
        {
            _path = path;
            Load();
        }

        public bool TryGetValue(string section, string key, out string value)
        {
            value = null;
            Dictionary<string, string> sectionDict;
            // Fails, leaving value null, when either the section or the key is absent; both must
            // exist for a hit.
            if (_data.TryGetValue(section, out sectionDict) &&
                sectionDict.TryGetValue(key, out value))
                return true;
            return false;
        }

        public string GetString(string section, string key, string defaultValue = "")
        {
            string val;
            return TryGetValue(section, key, out val) ? val : defaultValue;
        }

        public int GetInt(string section, string key, int defaultValue = 0)
        {
            string val;  int result;
            // int.TryParse uses the current culture, so "1.0" or an empty value falls back to
            // defaultValue.
            return TryGetValue(section, key, out val) && int.TryParse(val, out result) ? result : defaultValue;
        }

        public float GetFloat(string section, string key, float defaultValue = 0f)
        {
            string val;  float result;
            // Parsing tries the invariant culture first, so "1.0" reads the same everywhere, then
            // falls back to the current culture.
            return TryGetValue(section, key, out val) && (float.TryParse(val, NumberStyles.Float, CultureInfo.InvariantCulture, out result) || float.TryParse(val, out result)) ? result : defaultValue;
        }

        public bool GetBool(string section, string key, bool defaultValue = false)
        {
            string val;
            // Any other text, such as "yes", falls through to defaultValue rather than counting as
            // false.
            if (TryGetValue(section, key, out val))
            {
                if (val.Equals("1", StringComparison.OrdinalIgnoreCase) || val.Equals("true", StringComparison.OrdinalIgnoreCase))
                    return true;
                if (val.Equals("0", StringComparison.OrdinalIgnoreCase) || val.Equals("false", StringComparison.OrdinalIgnoreCase))
                    return false;
            }
            return defaultValue;
        }

        public Keys GetKey(string section, string key, Keys defaultValue = Keys.None)
        {
            string val;  Keys result;
            // This Enum.TryParse overload is case-sensitive, so "G" parses to Keys.G while "g"
            // returns defaultValue.
            return TryGetValue(section, key, out val) && Enum.TryParse<Keys>(val, out result) ? result : defaultValue;
        }

        public void Load()
        {
            // Clearing first makes each call a full re-read, so a removed line does not leave a
            // stale value.
            _data.Clear();
            if (!File.Exists(_path))
                CreateDefaultFile();

            Dictionary<string, string> currentSection = null;
            foreach (var raw in File.ReadAllLines(_path))
            {
                var line = raw.Trim();
                // Lines starting with ';' or '#' are skipped. Key lines that appear before any
                // section header are also dropped, because currentSection is still null.
                if (string.IsNullOrWhiteSpace(line) || line.StartsWith(";") || line.StartsWith("#"))
                    continue;
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    // The name inside the brackets is not trimmed, so "[ Keys ]" is stored as "
                    // Keys ".
                    var sectionName = line.Substring(1, line.Length - 2);
                    currentSection = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                    // A repeated header replaces the earlier section instead of merging with it,
                    // because each header starts a new dictionary.
                    _data[sectionName] = currentSection;
                }
                else if (currentSection != null && line.Contains("="))
                {
                    // Splitting at the first '=' keeps later '=' in the value: "A=b=c" gives key
                    // "A" and value "b=c". If a key repeats, the last line wins.
                    var idx = line.IndexOf('=');
                    var key = line.Substring(0, idx).Trim();
                    var value = line.Substring(idx + 1).Trim();
                    currentSection[key] = value;
                }
            }
        }

        private void CreateDefaultFile()
        {
            // Any error during directory or file creation is swallowed.
            try
            {
                string dir = Path.GetDirectoryName(_path);
                if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
                    Directory.CreateDirectory(dir);

                using (StreamWriter writer = new StreamWriter(_path))
                {
                    writer.WriteLine("; Fridge Replacer Mod - Configuration File");
                    writer.WriteLine("; Use 1 to enable, 0 to disable");
                    writer.WriteLine("");
                    writer.WriteLine();
                    writer.WriteLine("[Keys]");
                    writer.WriteLine("PlaceKey=G");
                    writer.WriteLine();
                    writer.WriteLine("[Fridge]");
                    writer.WriteLine("SpawnByDefault=0");
                    writer.WriteLine();
                    writer.WriteLine("[FridgeInventory]");
                    writer.WriteLine("UseRealisticInventoryCapacity=1");
                    writer.WriteLine();
                    writer.WriteLine("[Notifications]");
                    writer.WriteLine("Enabled=1");
                    writer.WriteLine("Position=Center");
                    writer.WriteLine("Scale=1.0");
                    writer.WriteLine("Duration=30");
                    writer.WriteLine();
                }
            }
            catch { }
        }

        public void Save()
        {
            try
            {
                // Overwrites the file. Comments are not kept, and sections are written in the
                // dictionary's enumeration order.
                using (StreamWriter writer = new StreamWriter(_path))
                {
                    foreach (var section in _data)
                    {
                        writer.WriteLine("[" + section.Key + "]");
                        foreach (var kv in section.Value)
                            writer.WriteLine(kv.Key + "=" + kv.Value);
                        writer.WriteLine();
                    }
                }
            }
            catch { }
        }

        public void SetSection(string sectionName, Dictionary<string, int> items)
        {
            // This dictionary uses the default ordinal comparer, so key lookups in a replaced
            // section become case-sensitive.
            var dict = new Dictionary<string, string>();
            foreach (var kv in items)
                dict[kv.Key] = kv.Value.ToString();
            // Replaces any existing section of that name as a whole; it does not merge with it.
            _data[sectionName] = dict;
        }

        public Dictionary<string, string> GetSection(string section)
        {
            Dictionary<string, string> dict;
            // A found section is returned live, so changes to it reach Save. The empty dictionary
            // returned on a miss is not stored.
            if (_data.TryGetValue(section, out dict))
                return dict;
            return new Dictionary<string, string>();
        }

        public List<string> GetAllSections()
        {
            // Returns a copy of the names, so adding or removing sections later does not change
            // the list.
            return new List<string>(_data.Keys);
        }
    }
}
