// Stand-in for the host API's ScriptSettings: ini files read and written for real (sections and keys case-insensitive).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;

namespace GTA
{
    public sealed class ScriptSettings
    {
        readonly string fileName;
        readonly Dictionary<string, Dictionary<string, string>> values = new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);

        ScriptSettings(string file) { fileName = file; }

        public static ScriptSettings Load(string filename)
        {
            var s = new ScriptSettings(filename);
            string path = filename;
            if (!File.Exists(path)) return s;
            string section = "";
            foreach (var raw in File.ReadAllLines(path))
            {
                string line = raw.Trim();
                if (line.Length == 0 || line.StartsWith(";") || line.StartsWith("//")) continue;
                if (line.StartsWith("[") && line.EndsWith("]")) { section = line.Substring(1, line.Length - 2).Trim(); continue; }
                int eq = line.IndexOf('=');
                if (eq < 0) continue;
                s.Section(section)[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
            }
            return s;
        }

        Dictionary<string, string> Section(string name)
        {
            if (!values.TryGetValue(name ?? "", out var d)) values[name ?? ""] = d = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            return d;
        }

        public bool Save()
        {
            try
            {
                var lines = new List<string>();
                foreach (var sec in values)
                {
                    if (sec.Key.Length > 0) lines.Add("[" + sec.Key + "]");
                    lines.AddRange(sec.Value.Select(kv => kv.Key + " = " + kv.Value));
                    lines.Add("");
                }
                File.WriteAllLines(fileName, lines);
                return true;
            }
            catch (Exception) { return false; }
        }

        public T GetValue<T>(string section, string name, T defaultvalue)
        {
            if (!values.TryGetValue(section ?? "", out var d) || !d.TryGetValue(name, out var text)) return defaultvalue;
            try
            {
                var type = typeof(T);
                if (type == typeof(string)) return (T)(object)text;
                if (type.IsEnum) return (T)Enum.Parse(type, text, true);
                var conv = TypeDescriptor.GetConverter(type);
                return (T)conv.ConvertFromString(null, CultureInfo.InvariantCulture, text);
            }
            catch (Exception) { return defaultvalue; }
        }

        public string GetValue(string section, string name, string defaultvalue = "") => GetValue<string>(section, name, defaultvalue);

        public void SetValue<T>(string section, string name, T value)
        {
            Section(section)[name] = Convert.ToString(value, CultureInfo.InvariantCulture);
        }

    }
}
