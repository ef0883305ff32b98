/*
 * Writes the HUD settings held in VHud_Mod's fields back to the file at hudConfigPath, and
 * provides a cash preset switch that ends in such a save. SaveConfig first reads the existing file
 * so that the data lines of a fixed set of sections can be kept. It then builds the whole file
 * anew in a StringBuilder from the current fields, with each header line followed by its key
 * lines. The location sections go last, through AppendPreservedSection, which prefers the lines
 * kept from the old file and otherwise falls back to the in-memory lists. ApplyCashPreset runs the
 * preset method that matches its argument and then calls SaveConfig, so whatever that preset sets
 * is stored at once.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GTA;
using GTA.Math;
using System.Drawing.Imaging;
using GTA.UI;
using NativeUI;
using System.Drawing.Drawing2D;
using System.Threading;
using System.Text;
using GTA.Native;
using System.Resources;
using System.Globalization;
using System.Security.AccessControl;
using System.Collections.Concurrent;
using System.Diagnostics.Eventing.Reader;
using System.Net.Mail;
using System.Xml.Linq;
using System.Media;
using GRC = System.Threading.Thread;
using System.Runtime.ConstrainedExecution;
using System.IO.IsolatedStorage;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;





public partial class VHud_Mod : Script
{
    /// <summary>
    /// Rebuilds the config file and writes it in one call. The old file has to be read before
    /// anything is written, because WriteAllText replaces the whole file. Any line that is neither
    /// regenerated from a field nor preserved below is therefore gone after a save.
    /// </summary>
    public void SaveConfig()
    {
        // Any exception ends the save silently, with nothing reported. This covers a read failure,
        // a format failure or a write failure.
        try
        {
            // Maps a section name, without its brackets, to the non-blank lines found under it in
            // the existing file. Only names listed in sectionNames ever get an entry.
            var preservedSections = new Dictionary<string, List<string>>();
            // The six section names whose stored lines can survive a save. Every other section is
            // always regenerated from fields or lists.
            string[] sectionNames = { sollatix.bct.aEU(), sollatix.bct.aEu(), sollatix.bct.aEV(), sollatix.bct.aEv(), sollatix.bct.aEW(), sollatix.bct.aEw() };

            // With no file on disk, nothing is preserved, and every location section is written
            // from its in-memory list.
            if (File.Exists(hudConfigPath))
            {
                // The whole file is loaded into memory here, before the same path is overwritten
                // further down.
                string[] lines = File.ReadAllLines(hudConfigPath);
                // This is the current-section value before any header has been seen. Data lines
                // that come before the first header are kept only if this value is non-empty and
                // is one of sectionNames.
                string currentSection = sollatix.bct.A();
                foreach (var line in lines)
                {
                    // A header is a line that starts with the first marker string and ends with
                    // the second. Its name is the line with any leading and trailing '[' and ']'
                    // characters trimmed; for example, a line [X] gives X.
                    if (line.StartsWith(sollatix.bct.Ce()) && line.EndsWith(sollatix.bct.CF()))
                    {
                        // currentSection changes at every header, including unlisted ones. Lines
                        // under an unlisted section are therefore skipped instead of being added
                        // to the listed section that came before it.
                        currentSection = line.Trim('[', ']');
                        if (sectionNames.Contains(currentSection))
                        {
                            // A fresh list replaces any earlier one. If a section name appears
                            // twice in the file, only the lines under its last occurrence are
                            // kept.
                            preservedSections[currentSection] = new List<string>();
                        }
                    }
                    else if (!string.IsNullOrEmpty(currentSection) && sectionNames.Contains(currentSection) && !String.IsNullOrWhiteSpace(line))
                    {
                        // Blank and whitespace-only lines are dropped. All other lines are kept
                        // verbatim, untrimmed and in file order, and are later copied back
                        // unchanged.
                        preservedSections[currentSection].Add(line);
                    }
                }
            }

            // The output is built fully in memory and written once. An exception while formatting
            // any line therefore leaves the old file as it was.
            var sb = new System.Text.StringBuilder();
            // Each group starts with a header line from the string table and is followed by its
            // key lines. A value line is either a template filled with one field or a key prefix
            // with the value appended.
            sb.AppendLine(sollatix.bct.aEX());
            // The bar shape and speedometer preset are written through their own templates using
            // the field's default string form.
            sb.AppendLine(string.Format(sollatix.bct.aEx(), _barShape));
            sb.AppendLine(sollatix.bct.aEY());
            sb.AppendLine(string.Format(sollatix.bct.aEy(), _speedometerPreset));
            sb.AppendLine(sollatix.bct.aEZ());
            // Scale and position for the cash display. The same three templates appear again for
            // the bank, gear and other groups, so the header line written before them is what
            // tells those groups apart.
            sb.AppendLine(String.Format(sollatix.bct.aEz(), cashScale));
            sb.AppendLine(String.Format(sollatix.bct.aeA(), cashPosX));
            sb.AppendLine(String.Format(sollatix.bct.aea(), cashPosY));
            sb.AppendLine(string.Format(sollatix.bct.aeB(), cashIconPosX));
            sb.AppendLine(string.Format(sollatix.bct.aeb(), cashIconPosY));
            sb.AppendLine(string.Format(sollatix.bct.aeC(), cashIconWidth));
            sb.AppendLine(string.Format(sollatix.bct.aec(), cashIconHeight));
            // Booleans are written as lowercase true or false, because bool.ToString gives True or
            // False.
            sb.AppendLine(sollatix.bct.aeD() + isCashIconVisible.ToString().ToLower());
            sb.AppendLine(string.Format(sollatix.bct.aed(), cashBgPosX));
            sb.AppendLine(string.Format(sollatix.bct.aeE(), cashBgPosY));
            sb.AppendLine(string.Format(sollatix.bct.aee(), cashBgWidth));
            sb.AppendLine(string.Format(sollatix.bct.aeF(), cashBgHeight));
            sb.AppendLine(string.Format(sollatix.bct.aef(), cashBgOffsetX));
            sb.AppendLine(sollatix.bct.aeG() + showCombinedCash.ToString().ToLower());
            sb.AppendLine(sollatix.bct.aeg());
            // The bank group reuses the cash group's key templates line for line, in the same
            // order. A reader can only tell bank values from cash values by the header that
            // precedes them.
            sb.AppendLine(String.Format(sollatix.bct.aEz(), bankcashScale));
            sb.AppendLine(String.Format(sollatix.bct.aeA(), bankcashPosX));
            sb.AppendLine(String.Format(sollatix.bct.aea(), bankcashPosY));
            sb.AppendLine(String.Format(sollatix.bct.aeB(), bankIconPosX));
            sb.AppendLine(String.Format(sollatix.bct.aeb(), bankIconPosY));
            sb.AppendLine(string.Format(sollatix.bct.aeC(), bankIconWidth));
            sb.AppendLine(string.Format(sollatix.bct.aec(), bankIconHeight));
            sb.AppendLine(sollatix.bct.aeD() + isBankIconVisible.ToString().ToLower());
            sb.AppendLine(String.Format(sollatix.bct.aed(), bankBgPosX));
            sb.AppendLine(String.Format(sollatix.bct.aeE(), bankBgPosY));
            sb.AppendLine(String.Format(sollatix.bct.aee(), bankBgWidth));
            sb.AppendLine(String.Format(sollatix.bct.aeF(), bankBgHeight));
            sb.AppendLine(String.Format(sollatix.bct.aef(), bankBgOffsetX));
            // Icon positions follow, each icon having its own X and Y templates. This is unlike
            // the bar groups below, which share theirs.
            sb.AppendLine(sollatix.bct.aeH());
            sb.AppendLine(string.Format(sollatix.bct.aeh(), mainIconPosX));
            sb.AppendLine(string.Format(sollatix.bct.aeI(), mainIconPosY));
            sb.AppendLine(string.Format(sollatix.bct.aei(), healthIconPosX));
            sb.AppendLine(string.Format(sollatix.bct.aeJ(), healthIconPosY));
            sb.AppendLine(string.Format(sollatix.bct.aej(), armourIconPosX));
            sb.AppendLine(string.Format(sollatix.bct.aeK(), armourIconPosY));
            sb.AppendLine(string.Format(sollatix.bct.aek(), runningIconPosX));
            sb.AppendLine(string.Format(sollatix.bct.aeL(), runningIconPosY));
            sb.AppendLine(string.Format(sollatix.bct.ael(), lungIconPosX));
            sb.AppendLine(string.Format(sollatix.bct.aeM(), lungIconPosY));
            sb.AppendLine(string.Format(sollatix.bct.aem(), stressIconPosX));
            sb.AppendLine(string.Format(sollatix.bct.aeN(), stressIconPosY));
            sb.AppendLine(string.Format(sollatix.bct.aen(), hungerIconPosX));
            sb.AppendLine(string.Format(sollatix.bct.aeO(), hungerIconPosY));
            sb.AppendLine(string.Format(sollatix.bct.aeo(), thirstIconPosX));
            sb.AppendLine(string.Format(sollatix.bct.aeP(), thirstIconPosY));
            sb.AppendLine(string.Format(sollatix.bct.aep(), fuelIconPosX));
            sb.AppendLine(string.Format(sollatix.bct.aeQ(), fuelIconPosY));
            sb.AppendLine(string.Format(sollatix.bct.aeq(), batteryIconPosX));
            sb.AppendLine(string.Format(sollatix.bct.aeR(), batteryIconPosY));
            sb.AppendLine(string.Format(sollatix.bct.aer(), seatBeltIconPosX));
            sb.AppendLine(string.Format(sollatix.bct.aeS(), seatBeltIconPosY));
            sb.AppendLine(string.Format(sollatix.bct.aes(), engineIconPosX));
            sb.AppendLine(string.Format(sollatix.bct.aeT(), engineIconPosY));
            sb.AppendLine(string.Format(sollatix.bct.aet(), bodyhealthIconPosX));
            sb.AppendLine(string.Format(sollatix.bct.aeU(), bodyhealthIconPosY));
            sb.AppendLine(string.Format(sollatix.bct.aeu(), lightIconPosX));
            sb.AppendLine(string.Format(sollatix.bct.aeV(), lightIconPosY));
            sb.AppendLine(sollatix.bct.aev());
            // Icon sizes: one width and one height template per icon, in a fixed order that
            // differs from the order of the position group above.
            sb.AppendLine(string.Format(sollatix.bct.aeW(), mainIconWidth));
            sb.AppendLine(string.Format(sollatix.bct.aew(), mainIconHeight));
            sb.AppendLine(string.Format(sollatix.bct.aeX(), healthIconWidth));
            sb.AppendLine(string.Format(sollatix.bct.aex(), healthIconHeight));
            sb.AppendLine(string.Format(sollatix.bct.aeY(), armourIconWidth));
            sb.AppendLine(string.Format(sollatix.bct.aey(), armourIconHeight));
            sb.AppendLine(string.Format(sollatix.bct.aeZ(), hungerIconWidth));
            sb.AppendLine(string.Format(sollatix.bct.aez(), hungerIconHeight));
            sb.AppendLine(string.Format(sollatix.bct.aFA(), thirstIconWidth));
            sb.AppendLine(string.Format(sollatix.bct.aFa(), thirstIconHeight));
            sb.AppendLine(string.Format(sollatix.bct.aFB(), fuelIconWidth));
            sb.AppendLine(string.Format(sollatix.bct.aFb(), fuelIconHeight));
            sb.AppendLine(string.Format(sollatix.bct.aFC(), batteryIconWidth));
            sb.AppendLine(string.Format(sollatix.bct.aFc(), batteryIconHeight));
            sb.AppendLine(string.Format(sollatix.bct.aFD(), seatBeltIconWidth));
            sb.AppendLine(string.Format(sollatix.bct.aFd(), seatBeltIconHeight));
            sb.AppendLine(string.Format(sollatix.bct.aFE(), engineIconWidth));
            sb.AppendLine(string.Format(sollatix.bct.aFe(), engineIconHeight));
            sb.AppendLine(string.Format(sollatix.bct.aFF(), bodyhealthIconWidth));
            sb.AppendLine(string.Format(sollatix.bct.aFf(), bodyhealthIconHeight));
            sb.AppendLine(string.Format(sollatix.bct.aFG(), lightIconWidth));
            sb.AppendLine(string.Format(sollatix.bct.aFg(), lightIconHeight));
            sb.AppendLine(string.Format(sollatix.bct.aFH(), runningIconWidth));
            sb.AppendLine(string.Format(sollatix.bct.aFh(), runningIconHeight));
            sb.AppendLine(string.Format(sollatix.bct.aFI(), lungIconWidth));
            sb.AppendLine(string.Format(sollatix.bct.aFi(), lungIconHeight));
            sb.AppendLine(string.Format(sollatix.bct.aFJ(), stressIconWidth));
            sb.AppendLine(string.Format(sollatix.bct.aFj(), stressIconHeight));
            sb.AppendLine(sollatix.bct.aFK());
            // One text scale per stat. Seat belt, engine, body health and light have no text scale
            // line here.
            sb.AppendLine(string.Format(sollatix.bct.aFk(), healthTextScale));
            sb.AppendLine(string.Format(sollatix.bct.aFL(), armourTextScale));
            sb.AppendLine(string.Format(sollatix.bct.aFl(), hungerTextScale));
            sb.AppendLine(string.Format(sollatix.bct.aFM(), thirstTextScale));
            sb.AppendLine(string.Format(sollatix.bct.aFm(), fuelTextScale));
            sb.AppendLine(string.Format(sollatix.bct.aFN(), batteryTextScale));
            sb.AppendLine(string.Format(sollatix.bct.aFn(), runningTextScale));
            sb.AppendLine(string.Format(sollatix.bct.aFO(), lungTextScale));
            sb.AppendLine(string.Format(sollatix.bct.aFo(), stressTextScale));
            sb.AppendLine(sollatix.bct.aFP());
            // Text positions for the same nine stats, written as X then Y for each.
            sb.AppendLine(string.Format(sollatix.bct.aFp(), healthTextPosX));
            sb.AppendLine(string.Format(sollatix.bct.aFQ(), healthTextPosY));
            sb.AppendLine(string.Format(sollatix.bct.aFq(), armourTextPosX));
            sb.AppendLine(string.Format(sollatix.bct.aFR(), armourTextPosY));
            sb.AppendLine(string.Format(sollatix.bct.aFr(), hungerTextPosX));
            sb.AppendLine(string.Format(sollatix.bct.aFS(), hungerTextPosY));
            sb.AppendLine(string.Format(sollatix.bct.aFs(), thirstTextPosX));
            sb.AppendLine(string.Format(sollatix.bct.aFT(), thirstTextPosY));
            sb.AppendLine(string.Format(sollatix.bct.aFt(), fuelTextPosX));
            sb.AppendLine(string.Format(sollatix.bct.aFU(), fuelTextPosY));
            sb.AppendLine(string.Format(sollatix.bct.aFu(), batteryTextPosX));
            sb.AppendLine(string.Format(sollatix.bct.aFV(), batteryTextPosY));
            sb.AppendLine(string.Format(sollatix.bct.aFv(), runningTextPosX));
            sb.AppendLine(string.Format(sollatix.bct.aFW(), runningTextPosY));
            sb.AppendLine(string.Format(sollatix.bct.aFw(), lungTextPosX));
            sb.AppendLine(string.Format(sollatix.bct.aFX(), lungTextPosY));
            sb.AppendLine(string.Format(sollatix.bct.aFx(), stressTextPosX));
            sb.AppendLine(string.Format(sollatix.bct.aFY(), stressTextPosY));
            sb.AppendLine(sollatix.bct.aFy());
            // Every bar group from here on writes width, height, X and Y with the same four
            // templates. Their order under each header is fixed, and only the header says which
            // bar they belong to.
            sb.AppendLine(string.Format(sollatix.bct.aFZ(), mainBarWidth));
            sb.AppendLine(string.Format(sollatix.bct.aFz(), mainBarHeight));
            sb.AppendLine(string.Format(sollatix.bct.aeA(), mainBarPosX));
            sb.AppendLine(string.Format(sollatix.bct.aea(), mainBarPosY));
            sb.AppendLine(sollatix.bct.afA());
            sb.AppendLine(string.Format(sollatix.bct.aFZ(), healthBarWidth));
            sb.AppendLine(string.Format(sollatix.bct.aFz(), healthBarHeight));
            sb.AppendLine(string.Format(sollatix.bct.aeA(), healthBarPosX));
            sb.AppendLine(string.Format(sollatix.bct.aea(), healthBarPosY));
            sb.AppendLine(sollatix.bct.afa());
            sb.AppendLine(string.Format(sollatix.bct.aFZ(), armourBarWidth));
            sb.AppendLine(string.Format(sollatix.bct.aFz(), armourBarHeight));
            sb.AppendLine(string.Format(sollatix.bct.aeA(), armourBarPosX));
            sb.AppendLine(string.Format(sollatix.bct.aea(), armourBarPosY));
            sb.AppendLine(sollatix.bct.afB());
            sb.AppendLine(string.Format(sollatix.bct.aFZ(), runningBarWidth));
            sb.AppendLine(string.Format(sollatix.bct.aFz(), runningBarHeight));
            sb.AppendLine(string.Format(sollatix.bct.aeA(), runningBarPosX));
            sb.AppendLine(string.Format(sollatix.bct.aea(), runningBarPosY));
            sb.AppendLine(sollatix.bct.afb());
            sb.AppendLine(string.Format(sollatix.bct.aFZ(), lungBarWidth));
            sb.AppendLine(string.Format(sollatix.bct.aFz(), lungBarHeight));
            sb.AppendLine(string.Format(sollatix.bct.aeA(), lungBarPosX));
            sb.AppendLine(string.Format(sollatix.bct.aea(), lungBarPosY));
            sb.AppendLine(sollatix.bct.afC());
            sb.AppendLine(string.Format(sollatix.bct.aFZ(), stressBarWidth));
            sb.AppendLine(string.Format(sollatix.bct.aFz(), stressBarHeight));
            sb.AppendLine(string.Format(sollatix.bct.aeA(), stressBarPosX));
            sb.AppendLine(string.Format(sollatix.bct.aea(), stressBarPosY));
            sb.AppendLine(sollatix.bct.afc());
            sb.AppendLine(string.Format(sollatix.bct.aFZ(), hungerBarWidth));
            sb.AppendLine(string.Format(sollatix.bct.aFz(), hungerBarHeight));
            sb.AppendLine(string.Format(sollatix.bct.aeA(), hungerBarPosX));
            sb.AppendLine(string.Format(sollatix.bct.aea(), hungerBarPosY));
            sb.AppendLine(sollatix.bct.afD());
            sb.AppendLine(string.Format(sollatix.bct.aFZ(), thirstBarWidth));
            sb.AppendLine(string.Format(sollatix.bct.aFz(), thirstBarHeight));
            sb.AppendLine(string.Format(sollatix.bct.aeA(), thirstBarPosX));
            sb.AppendLine(string.Format(sollatix.bct.aea(), thirstBarPosY));
            sb.AppendLine(sollatix.bct.afd());
            sb.AppendLine(string.Format(sollatix.bct.aFZ(), fuelBarWidth));
            sb.AppendLine(string.Format(sollatix.bct.aFz(), fuelBarHeight));
            sb.AppendLine(string.Format(sollatix.bct.aeA(), fuelBarPosX));
            sb.AppendLine(string.Format(sollatix.bct.aea(), fuelBarPosY));
            sb.AppendLine(sollatix.bct.afE());
            sb.AppendLine(string.Format(sollatix.bct.aFZ(), batteryBarWidth));
            sb.AppendLine(string.Format(sollatix.bct.aFz(), batteryBarHeight));
            sb.AppendLine(string.Format(sollatix.bct.aeA(), batteryBarPosX));
            sb.AppendLine(string.Format(sollatix.bct.aea(), batteryBarPosY));
            sb.AppendLine(sollatix.bct.afe());
            sb.AppendLine(string.Format(sollatix.bct.aFZ(), seatBeltBarWidth));
            sb.AppendLine(string.Format(sollatix.bct.aFz(), seatBeltBarHeight));
            sb.AppendLine(string.Format(sollatix.bct.aeA(), seatBeltBarPosX));
            sb.AppendLine(string.Format(sollatix.bct.aea(), seatBeltBarPosY));
            sb.AppendLine(sollatix.bct.afF());
            sb.AppendLine(string.Format(sollatix.bct.aFZ(), engineBarWidth));
            sb.AppendLine(string.Format(sollatix.bct.aFz(), engineBarHeight));
            sb.AppendLine(string.Format(sollatix.bct.aeA(), engineBarPosX));
            sb.AppendLine(string.Format(sollatix.bct.aea(), engineBarPosY));
            sb.AppendLine(sollatix.bct.aff());
            sb.AppendLine(string.Format(sollatix.bct.aFZ(), bodyhealthBarWidth));
            sb.AppendLine(string.Format(sollatix.bct.aFz(), bodyhealthBarHeight));
            sb.AppendLine(string.Format(sollatix.bct.aeA(), bodyhealthBarPosX));
            sb.AppendLine(string.Format(sollatix.bct.aea(), bodyhealthBarPosY));
            sb.AppendLine(sollatix.bct.afG());
            sb.AppendLine(string.Format(sollatix.bct.aFZ(), lightBarWidth));
            sb.AppendLine(string.Format(sollatix.bct.aFz(), lightBarHeight));
            sb.AppendLine(string.Format(sollatix.bct.aeA(), lightBarPosX));
            sb.AppendLine(string.Format(sollatix.bct.aea(), lightBarPosY));
            sb.AppendLine(sollatix.bct.afg());
            // The speed number and the unit label share a scale template, and both use the common
            // position templates.
            sb.AppendLine(string.Format(sollatix.bct.afH(), speedNumberScale));
            sb.AppendLine(string.Format(sollatix.bct.aeA(), speedNumberPosX));
            sb.AppendLine(string.Format(sollatix.bct.aea(), speedNumberPosY));
            sb.AppendLine(sollatix.bct.afh());
            sb.AppendLine(string.Format(sollatix.bct.aFZ(), speedBarWidth));
            sb.AppendLine(string.Format(sollatix.bct.aFz(), speedBarHeight));
            sb.AppendLine(string.Format(sollatix.bct.aeA(), speedBarPosX));
            sb.AppendLine(string.Format(sollatix.bct.aea(), speedBarPosY));
            // Each colour is written as its four components, in A, R, G, B order, into a single
            // template.
            sb.AppendLine(string.Format(sollatix.bct.afI(), lowSpeedColor.A, lowSpeedColor.R, lowSpeedColor.G, lowSpeedColor.B));
            sb.AppendLine(string.Format(sollatix.bct.afi(), highSpeedColor.A, highSpeedColor.R, highSpeedColor.G, highSpeedColor.B));
            sb.AppendLine(sollatix.bct.afJ());
            // Gear text uses the same scale and position templates as the cash display.
            sb.AppendLine(String.Format(sollatix.bct.aEz(), gearScale));
            sb.AppendLine(String.Format(sollatix.bct.aeA(), gearPosX));
            sb.AppendLine(String.Format(sollatix.bct.aea(), gearPosY));
            sb.AppendLine(sollatix.bct.afj());
            sb.AppendLine(string.Format(sollatix.bct.afH(), unitScale));
            sb.AppendLine(string.Format(sollatix.bct.aeA(), unitPosX));
            sb.AppendLine(string.Format(sollatix.bct.aea(), unitPosY));
            // The unit choice is stored as a boolean flag, and is lowercased like every other
            // boolean.
            sb.AppendLine(sollatix.bct.afK() + isUnitKmph.ToString().ToLower());
            sb.AppendLine(sollatix.bct.afk());
            // Menu and toggle keys are written through their own templates using the fields'
            // default string form.
            sb.AppendLine(string.Format(sollatix.bct.afL(), inventoryMenuKey));
            sb.AppendLine(string.Format(sollatix.bct.afl(), settingsMenuKey));
            sb.AppendLine(string.Format(sollatix.bct.afM(), seatBeltToggleKey));
            sb.AppendLine(sollatix.bct.afm());
            // One visibility flag per HUD element follows, each written as a key prefix followed
            // by true or false.
            sb.AppendLine(sollatix.bct.afN() + showTextPercentage.ToString().ToLower());
            sb.AppendLine(sollatix.bct.afn() + isCashVisible.ToString().ToLower());
            sb.AppendLine(sollatix.bct.afO() + isBankCashVisible.ToString().ToLower());
            sb.AppendLine(sollatix.bct.afo() + isMainVisible.ToString().ToLower());
            sb.AppendLine(sollatix.bct.afP() + isHealthBarVisible.ToString().ToLower());
            sb.AppendLine(sollatix.bct.afp() + isArmourBarVisible.ToString().ToLower());
            sb.AppendLine(sollatix.bct.afQ() + isHungerBarVisible.ToString().ToLower());
            sb.AppendLine(sollatix.bct.afq() + isThirstBarVisible.ToString().ToLower());
            sb.AppendLine(sollatix.bct.afR() + isRunningBarVisible.ToString().ToLower());
            sb.AppendLine(sollatix.bct.afr() + isLungBarVisible.ToString().ToLower());
            sb.AppendLine(sollatix.bct.afS() + isStressBarVisible.ToString().ToLower());
            sb.AppendLine(sollatix.bct.afs() + isFuelBarVisible.ToString().ToLower());
            sb.AppendLine(sollatix.bct.afT() + isBatteryBarVisible.ToString().ToLower());
            sb.AppendLine(sollatix.bct.aft() + isSeatBeltVisible.ToString().ToLower());
            sb.AppendLine(sollatix.bct.afU() + isEngineVisible.ToString().ToLower());
            sb.AppendLine(sollatix.bct.afu() + isBodyHealthVisible.ToString().ToLower());
            sb.AppendLine(sollatix.bct.afV() + isLightVisible.ToString().ToLower());
            sb.AppendLine(sollatix.bct.afv() + isSpeedometerVisible.ToString().ToLower());
            sb.AppendLine(sollatix.bct.afW() + isSpeedometerBarVisible.ToString().ToLower());
            sb.AppendLine(sollatix.bct.afw() + isGearVisible.ToString().ToLower());
            sb.AppendLine(sollatix.bct.afX() + isMainIconVisible.ToString().ToLower());
            sb.AppendLine(sollatix.bct.afx() + isHealthIconVisible.ToString().ToLower());
            sb.AppendLine(sollatix.bct.afY() + isArmourIconVisible.ToString().ToLower());
            sb.AppendLine(sollatix.bct.afy() + isHungerIconVisible.ToString().ToLower());
            sb.AppendLine(sollatix.bct.afZ() + isThirstIconVisible.ToString().ToLower());
            sb.AppendLine(sollatix.bct.afz() + isFuelIconVisible.ToString().ToLower());
            sb.AppendLine(sollatix.bct.aGA() + isBatteryIconVisible.ToString().ToLower());
            sb.AppendLine(sollatix.bct.aGa() + isSeatBeltIconVisible.ToString().ToLower());
            sb.AppendLine(sollatix.bct.aGB() + isEngineIconVisible.ToString().ToLower());
            sb.AppendLine(sollatix.bct.aGb() + isBodyHealthIconVisible.ToString().ToLower());
            sb.AppendLine(sollatix.bct.aGC() + isLightIconVisible.ToString().ToLower());
            sb.AppendLine(sollatix.bct.aGc() + isRunningIconVisible.ToString().ToLower());
            sb.AppendLine(sollatix.bct.aGD() + isLungIconVisible.ToString().ToLower());
            sb.AppendLine(sollatix.bct.aGd() + isStressIconVisible.ToString().ToLower());
            sb.AppendLine(sollatix.bct.aGE());
            // Bar colours are stored per stat, each as A, R, G, B. Only these nine bars have a
            // colour line here.
            sb.AppendLine(string.Format(sollatix.bct.aGe(), healthBarColor.A, healthBarColor.R, healthBarColor.G, healthBarColor.B));
            sb.AppendLine(string.Format(sollatix.bct.aGF(), armourBarColor.A, armourBarColor.R, armourBarColor.G, armourBarColor.B));
            sb.AppendLine(string.Format(sollatix.bct.aGf(), hungerBarColor.A, hungerBarColor.R, hungerBarColor.G, hungerBarColor.B));
            sb.AppendLine(string.Format(sollatix.bct.aGG(), thirstBarColor.A, thirstBarColor.R, thirstBarColor.G, thirstBarColor.B));
            sb.AppendLine(string.Format(sollatix.bct.aGg(), staminaBarColor.A, staminaBarColor.R, staminaBarColor.G, staminaBarColor.B));
            sb.AppendLine(string.Format(sollatix.bct.aGH(), lungBarColor.A, lungBarColor.R, lungBarColor.G, lungBarColor.B));
            sb.AppendLine(string.Format(sollatix.bct.aGh(), stressBarColor.A, stressBarColor.R, stressBarColor.G, stressBarColor.B));
            sb.AppendLine(string.Format(sollatix.bct.aGI(), fuelBarColor.A, fuelBarColor.R, fuelBarColor.G, fuelBarColor.B));
            sb.AppendLine(string.Format(sollatix.bct.aGi(), batteryBarColor.A, batteryBarColor.R, batteryBarColor.G, batteryBarColor.B));
            sb.AppendLine(sollatix.bct.aGJ());
            // Map blip toggles, one per location type, written as key prefix plus lowercase
            // boolean.
            sb.AppendLine(sollatix.bct.aGj() + showShopBlips.ToString().ToLower());
            sb.AppendLine(sollatix.bct.aGK() + showFruitStandBlips.ToString().ToLower());
            sb.AppendLine(sollatix.bct.aGk() + showFuelBlips.ToString().ToLower());
            sb.AppendLine(sollatix.bct.aGL() + showmFuelBlips.ToString().ToLower());
            sb.AppendLine(sollatix.bct.aGl() + showChargerBlips.ToString().ToLower());
            sb.AppendLine(sollatix.bct.aGM() + showPharmacyBlips.ToString().ToLower());
            sb.AppendLine(sollatix.bct.aGm() + showMotelBlips.ToString().ToLower());
            sb.AppendLine(sollatix.bct.aGN() + showBankBlips.ToString().ToLower());
            sb.AppendLine(sollatix.bct.aGn());
            // Mileage header values are formatted with invariant culture, so a fractional value
            // such as 0.5 is written with a dot whatever the system locale is.
            sb.AppendLine(sollatix.bct.aGO() + mileageHeaderPosX.ToString(CultureInfo.InvariantCulture));
            sb.AppendLine(sollatix.bct.aGo() + mileageHeaderPosY.ToString(CultureInfo.InvariantCulture));
            sb.AppendLine(sollatix.bct.aGP() + mileageHeaderScale.ToString(CultureInfo.InvariantCulture));
            sb.AppendLine(sollatix.bct.aGp());
            // The seat belt type and both bar direction selections are written through templates
            // using the fields' default string form.
            sb.AppendLine(string.Format(sollatix.bct.aGQ(), seatBeltType));
            // The showTextPercentage value that was already written above is stored again here
            // under this second key.
            sb.AppendLine(sollatix.bct.aGq() + showTextPercentage.ToString().ToLower());
            sb.AppendLine(string.Format(sollatix.bct.aGR(), selectedBarDirection));
            sb.AppendLine(string.Format(sollatix.bct.aGr(), selectedfbBarDirection));
            sb.AppendLine(sollatix.bct.aGS() + enableNPCInteract.ToString().ToLower()); // 保存NPC交互设置
            sb.AppendLine(sollatix.bct.aGs() + enableMileageSystem.ToString().ToLower()); // 保存里程系统设置

            // Location sections go last, and each is preceded by a blank line. The lambda receives
            // one entry and its 1-based number, so the first entry of atm_list is written with
            // index 1. Coordinates use invariant culture, like the mileage values.
            AppendPreservedSection(sb, sollatix.bct.aGT(), preservedSections, atm_list, (v, i) => String.Format(CultureInfo.InvariantCulture, sollatix.bct.aGk(), i, v.X, v.Y, v.Z));
            AppendPreservedSection(sb, sollatix.bct.aGt(), preservedSections, ammu_list, (v, i) => String.Format(CultureInfo.InvariantCulture, sollatix.bct.aGl(), i, v.X, v.Y, v.Z));
            AppendPreservedSection(sb, sollatix.bct.aGU(), preservedSections, lt_list, (v, i) => String.Format(CultureInfo.InvariantCulture, sollatix.bct.aGM(), i, v.X, v.Y, v.Z));
            // headingPoints entries carry a fourth component, W, which is written after X, Y and
            // Z.
            AppendPreservedSection(sb, sollatix.bct.aGu(), preservedSections, headingPoints, (v, i) => String.Format(CultureInfo.InvariantCulture, sollatix.bct.aGm(), i, v.X, v.Y, v.Z, v.W));
            AppendPreservedSection(sb, sollatix.bct.aGV(), preservedSections, BankPoints, (v, i) => String.Format(CultureInfo.InvariantCulture, sollatix.bct.aGn(), i, v.X, v.Y, v.Z));
            AppendPreservedSection(sb, sollatix.bct.aGv(), preservedSections, busStopsList, (v, i) => String.Format(CultureInfo.InvariantCulture, sollatix.bct.aGB(), i, v.X, v.Y, v.Z));
            AppendPreservedSection(sb, sollatix.bct.aGW(), preservedSections, BarberShopPoints, (v, i) => String.Format(CultureInfo.InvariantCulture, sollatix.bct.aGp(), i, v.X, v.Y, v.Z));

            // Replaces the whole file with the rebuilt text. Keys or sections that were added by
            // hand and are not produced above do not survive this write.
            File.WriteAllText(hudConfigPath, sb.ToString());

            // Reached only after the write succeeds, because any earlier exception jumps straight
            // to the empty catch.
            SaveNPCInteractSetting(); // 保存NPC交互设置
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Writes one location section: a blank line, the header, then its entries. Lines kept from the
    /// old file take priority over the list. For example, if the file held two lines under this
    /// header, those two are written back even when currentLocations now holds five entries.
    /// </summary>
    private void AppendPreservedSection<T>(System.Text.StringBuilder sb, string sectionName, Dictionary<string, List<string>> preservedSections, List<T> currentLocations, Func<T, int, string> formatLine)
    {
        sb.AppendLine();
        sb.AppendLine(sectionName);
        // The lookup strips the brackets from the header so it matches the keys stored while
        // reading. A header whose name is not among sectionNames never matches, so that section is
        // always rebuilt from the list.
        if (preservedSections.TryGetValue(sectionName.Trim('[', ']'), out var sectionContent) && sectionContent.Count > 0)
        {
            foreach (var line in sectionContent)
            {
                sb.AppendLine(line);
            }
        }
        else if (currentLocations != null && currentLocations.Count > 0)
        {
            // Entries are numbered from 1 in list order. When there are no kept lines and the list
            // is null or empty, only the blank line and the header end up in the output.
            for (int i = 0; i < currentLocations.Count; i++)
            {
                sb.AppendLine(formatLine(currentLocations[i], i + 1));
            }
        }
    }



    private void DrawGroundMarkers()
    {
    }

    /// <summary>
    /// Runs the preset that matches the argument, then saves so the new values reach the file
    /// before the notification appears. A value not handled by the switch changes nothing, but it
    /// is still saved and announced.
    /// </summary>
    public void ApplyCashPreset(CashPresetType preset)
    {
        switch (preset)
        {
            case CashPresetType.PreCashOne:
                ApplyPreCashOnePreset();
                break;
            case CashPresetType.PreCashTwo:
                ApplyPreCashTwoPreset();
                break;
            case CashPresetType.PreCashCombined:
                ApplyPreCashCombinedPreset();
                break;
        }

        // SaveConfig swallows its own exceptions, so execution always continues to the
        // notification, even if the file could not be written.
        SaveConfig();
        // The preset enum value is passed as the single format argument of the notification text.
        GTA.UI.Notification.Show(string.Format(sollatix.bct.aGw(), preset), false);
    }
}
