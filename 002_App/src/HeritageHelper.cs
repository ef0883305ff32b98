/*
 * Loads and saves a ped's heritage values (mom, dad, resemblance and skin tone) in an INI file.
 * Each ped gets its own section, named "Heritage_" plus a key built from its model hash. Loading
 * and saving both clamp mom and dad to 0–45, and resemblance and skin tone to 0–1. Errors are
 * caught and not rethrown: loading then returns false, and saving writes nothing.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Media;
using GTA;
using GTA.Math;
using GTA.Native;
using Cursor = System.Windows.Forms.Cursor;


public static class HeritageHelper
{
    public const string HERITAGE_INI = @"scripts\VHud\norletro\Heritage.ini";

    /// <summary>
    /// Joins the model hash and a tag with an underscore. For example, the male freemode model
    /// gives "&lt;hash&gt;_MALE" and any other model gives "&lt;hash&gt;_OTHER". A null or missing
    /// ped gives "Unknown".
    /// </summary>
    public static string BuildProfileKey(Ped ped)
    {
        if (ped == null || !ped.Exists()) return "Unknown";

        int pedModelHash = ped.Model.Hash;
        int mpMaleHash = new Model("MP_M_FREEMODE_01").Hash;
        int mpFemaleHash = new Model("MP_F_FREEMODE_01").Hash;

        string modelTag = pedModelHash == mpMaleHash ? "MALE" :
                                  pedModelHash == mpFemaleHash ? "FEMALE" : "OTHER";

        return string.Format("{0}_{1}", pedModelHash, modelTag);
    }

    public static bool LoadHeritage(string heritageIniPath, Ped ped, out int mom, out int dad, out float resemblance, out float skintone)
    {
        // The out values are set before any check, so a caller gets 0, 0, 0.5 and 0.5 whenever
        // this returns false.
        mom = 0;
        dad = 0;
        resemblance = 0.5f;
        skintone = 0.5f;

        if (ped == null || !ped.Exists() || !File.Exists(heritageIniPath))
        {
            return false;
        }

        try
        {
            ScriptSettings s = ScriptSettings.Load(heritageIniPath);
            string profileKey = BuildProfileKey(ped);
            string section = "Heritage_" + profileKey;

            // Keys missing from the section fall back to the same defaults set above.
            mom = s.GetValue<int>(section, "Mom", 0);
            dad = s.GetValue<int>(section, "Dad", 0);
            resemblance = s.GetValue<float>(section, "Resemblance", 0.5f);
            skintone = s.GetValue<float>(section, "SkinTone", 0.5f);

            // Clamps values read from the file. For example, a stored Mom of 50 becomes 45 and a
            // Dad of -3 becomes 0.
            mom = Math.Max(0, Math.Min(45, mom));
            dad = Math.Max(0, Math.Min(45, dad));
            resemblance = Math.Max(0.0f, Math.Min(1.0f, resemblance));
            skintone = Math.Max(0.0f, Math.Min(1.0f, skintone));

            return true;
        }
        catch
        {
            return false;
        }
    }

    public static void SaveHeritage(string heritageIniPath, Ped ped, int mom, int dad, float resemblance, float skintone)
    {
        if (ped == null || !ped.Exists()) return;

        try
        {
            string dir = Path.GetDirectoryName(heritageIniPath);
            // Creates the folder when the path names one, so that saving can write the file. A
            // bare file name has no directory part, and this step is skipped.
            if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);

            // Loads the existing file first, so values in other sections stay and are written back
            // by Save.
            ScriptSettings s = ScriptSettings.Load(heritageIniPath);
            string profileKey = BuildProfileKey(ped);
            string section = "Heritage_" + profileKey;

            mom = Math.Max(0, Math.Min(45, mom));
            dad = Math.Max(0, Math.Min(45, dad));
            resemblance = Math.Max(0.0f, Math.Min(1.0f, resemblance));
            skintone = Math.Max(0.0f, Math.Min(1.0f, skintone));

            s.SetValue<int>(section, "Mom", mom);
            s.SetValue<int>(section, "Dad", dad);
            s.SetValue<float>(section, "Resemblance", resemblance);
            s.SetValue<float>(section, "SkinTone", skintone);

            // This tag has two values, unlike the profile key. Any model other than the female
            // freemode one is stored as MALE.
            string modelTag = ped.Model.Hash == new Model("MP_F_FREEMODE_01").Hash ? "FEMALE" : "MALE";
            s.SetValue<string>(section, "ModelTag", modelTag);

            // Writes the file. If any step above throws, the empty catch ends the method without
            // telling the caller.
            s.Save();
        }
        catch (Exception)
        {
        }
    }
}
