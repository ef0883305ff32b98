/*
 * Loads the HUD's settings from the INI-style text file at hudConfigPath into fields of this
 * partial class. LoadConfig walks the file once and tracks the current [section]. Each key=value
 * pair goes either to an inline assignment through ParseFloat, ParseBool, ParseInt or ParseColor,
 * or to a per-section Handle method. Seven location lists are filled from numbered keys, and any
 * list still empty afterwards is filled from built-in coordinate tables, followed by SaveConfig.
 * Mileage header settings and the chosen speedometer preset are applied only after parsing ends,
 * while any exception instead restores the built-in coordinates for all seven lists.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GTA;
using GTA.Math;
using GTA.Native;
using GTA.UI;

public partial class VHud_Mod : Script
{
    /// <summary>
    /// Reads the file as [section] headers followed by key=value lines, storing each recognized
    /// value or passing it to a helper. It then seeds empty location lists from the defaults
    /// declared below, calls SaveConfig if it seeded any, and applies the mileage header and
    /// speedometer preset settings. When the file exists, the seven location lists are emptied
    /// first, so calling this again does not stack a second copy of entries on top of the first.
    /// </summary>
    private void LoadConfig()
    {
        // Built-in coordinates used for atm_list, 17 entries, when the file gives no usable
        // Position1 entries or when loading fails. These default lists are rebuilt on every call
        // and their elements are copied into the target lists by AddRange, so later edits to the
        // loaded lists never change the defaults.
        List<Vector3> fixedPos1 = new List<Vector3>
        {
            new Vector3(-47.3246f, -1756.773f, 29.421f),
            new Vector3(374.1731f, 327.8727f, 103.5664f),
            new Vector3(-3241.927f, 1001.462f, 12.83f),
            new Vector3(-3041.062f, 585.1119f, 7.9089f),
            new Vector3(2555.533f, 382.0702f, 108.6229f),
            new Vector3(2677.088f, 3281.285f, 55.2411f),
            new Vector3(1729.762f, 6416.224f, 35.0372f),
            new Vector3(1960.232f, 3742.146f, 32.3437f),
            new Vector3(1163.316f, -322.388f, 69.2051f),
            new Vector3(1135.69f, -982.7507f, 46.4159f),
            new Vector3(-1222.228f, -906.7631f, 12.3264f),
            new Vector3(-1487.671f, -378.6125f, 40.1634f),
            new Vector3(-707.4045f, -912.898f, 19.2156f),
            new Vector3(81.1754f, -223.8693f, 54.6451f),
            new Vector3(162.6465f, 6642.059f, 31.7106f),
            new Vector3(1699.229f, 4923.631f, 42.0637f),
            new Vector3(25.6546f, -1345.489f, 29.497f),
        };

        // Thirteen default entries for ammu_list, used when neither the Position2 nor the
        // Position2Alt section supplies any.
        List<Vector3> fixedPos2 = new List<Vector3>
        {
            new Vector3(-3026.036f, 369.6749f, 13.5693f),
            new Vector3(-1553.516f, 1373.586f, 125.76f),
            new Vector3(1045.173f, 696.9411f, 157.8391f),
            new Vector3(-1380.767f, 734.5928f, 181.9658f),
            new Vector3(2527.412f, 2038.055f, 18.80867f),
            new Vector3(1088.167f, 6510.437f, 20.07833f),
            new Vector3(-1043.469f, 5326.102f, 43.6015f),
            new Vector3(2474.29f, 4445.75f, 34.38753f),
            new Vector3(-2510.075f, 3615.438f, 12.65181f),
            new Vector3(-458.8947f, 2863.294f, 34.10668f),
            new Vector3(1263.157f, 3547.175f, 34.14659f),
            new Vector3(1476.846f, 2723.044f, 36.64265f),
            new Vector3(149.0806f, 1669.901f, 227.6887f),
        };

        // Twenty-five default entries for lt_list, used when the Position3 section supplies none.
        List<Vector3> fixedPos3 = new List<Vector3>
        {
            new Vector3(51.4209f, 2780.145f, 57.884f),
            new Vector3(265.3814f, 2604.913f, 44.8396f),
            new Vector3(1207.605f, 2663.595f, 37.81f),
            new Vector3(2682.852f, 3265.293f, 55.2405f),
            new Vector3(-2552.341f, 2331.99f, 33.06f),
            new Vector3(-1795.378f, 802.2386f, 138.5148f),
            new Vector3(-1434.229f, -283.403f, 46.2077f),
            new Vector3(-2094.706f, -320.3303f, 13.026f),
            new Vector3(-721.1188f, -939.2428f, 19.017f),
            new Vector3(-523.9449f, -1213.986f, 18.1848f),
            new Vector3(-72.0242f, -1757.124f, 29.4672f),
            new Vector3(267.5738f, -1261.243f, 29.1429f),
            new Vector3(821.1392f, -1026.005f, 26.2545f),
            new Vector3(1208.314f, -1405.279f, 35.2242f),
            new Vector3(1185.408f, -332.1151f, 69.1744f),
            new Vector3(623.3654f, 263.8978f, 103.0894f),
            new Vector3(2583.373f, 358.7981f, 108.4574f),
            new Vector3(170.8736f, -1563.916f, 29.275f),
            new Vector3(-315.1419f, -1474.8f, 30.5487f),
            new Vector3(2007.946f, 3772.511f, 32.1808f),
            new Vector3(1688.309f, 4929.464f, 42.0781f),
            new Vector3(1700.797f, 6414.14f, 32.7367f),
            new Vector3(182.3422f, 6605.466f, 31.8484f),
            new Vector3(-89.6033f, 6420.9f, 31.4799f),
            new Vector3(1784.4f, 3328.577f, 41.2852f),
        };

        // Defaults for headingPoints, 23 entries. Unlike the other sets these are Vector4 values
        // with four numbers each, and the matching file section is read through
        // ParseVector4Location instead of ParseLocation.
        List<Vector4> fixedPos11 = new List<Vector4>
        {
            new Vector4(2598.091f, 360.8898f, 107.5181f, -92.3666f),
            new Vector4(-2554.158f, 2319.565f, 32.0652f, -176.5673f),
            new Vector4(172.9604f, 6600.26f, 32.0401f, 100.484f),
            new Vector4(-1433.944f, -264.2174f, 45.2684f, -49.964f),
            new Vector4(164.5918f, -1558.048f, 28.2605f, 44.1904f),
            new Vector4(833.8562f, -1028.729f, 26.1401f, -89.9997f),
            new Vector4(1194.589f, -1402.895f, 34.3642f, 89.9997f),
            new Vector4(1709.871f, 6423.66f, 32.7734f, -24.0844f),
            new Vector4(1177.599f, -313.3273f, 68.1797f, 11.8425f),
            new Vector4(-341.0126f, -1474.054f, 29.7626f, 91.0041f),
            new Vector4(-1787.935f, 814.4773f, 137.4951f, -47.0297f),
            new Vector4(640.3174f, 259.9253f, 102.2964f, -118.2641f),
            new Vector4(-720.5711f, -913.1754f, 18.0139f, -90.9997f),
            new Vector4(-2076.152f, -331.9304f, 12.1176f, -96.5984f),
            new Vector4(-53.7342f, -1769.775f, 28.1237f, -130.3612f),
            new Vector4(-533.2325f, -1218.293f, 17.4581f, 154.6259f),
            new Vector4(287.4449f, -1275.557f, 28.4396f, -86.9996f),
            new Vector4(32.734f, 2788.492f, 57.0477f, 49.8082f),
            new Vector4(1694.338f, 4923.77f, 41.2333f, -125.9343f),
            new Vector4(2692.49f, 3269.689f, 54.2329f, -118.6101f),
            new Vector4(2008.497f, 3787.709f, 31.1745f, 119.7113f),
            new Vector4(-98.2022f, 6406.249f, 30.6424f, -134.3616f),
            new Vector4(1198.407f, 2661.68f, 36.8305f, 135.5056f),
        };

        // Seven default entries for BankPoints, paired with the Position13 section.
        List<Vector3> fixedPos13 = new List<Vector3>
        {
            new Vector3(94.8028f, -224.4627f, 54.6369f),
            new Vector3(154.1473f, 6644.6313f, 31.5807f),
            new Vector3(-509.1887f, 278.7139f, 83.3192f),
            new Vector3(74.959f, -806.6839f, 31.4651f),
            new Vector3(114.5201f, -5.1075f, 847f),
            new Vector3(-172.6824f, 6381.037f, 31.4728f),
            new Vector3(325.3526f, -1074.174f, 29.473f),
        };

        // Fifteen default entries for busStopsList, paired with the Position15 section.
        List<Vector3> fixedPos15 = new List<Vector3>
        {
            new Vector3(-1213.117f, -191.3459f, 39.32499f),
            new Vector3(-1317.75f, -939.0017f, 9.730718f),
            new Vector3(372.2365f, -1791.252f, 29.09547f),
            new Vector3(64.483f, -254.4764f, 48.19112f),
            new Vector3(-152.5697f, 287.0289f, 93.76388f),
            new Vector3(-60.78949f, 360.4519f, 113.0601f),
            new Vector3(-1274.329f, 314.9189f, 65.51182f),
            new Vector3(569.727f, -1746.46f, 29.21036f),
            new Vector3(57.23263f, -1004.821f, 29.35742f),
            new Vector3(-96.77265f, 6324.047f, 31.57956f),
            new Vector3(-1477.119f, -674.4009f, 29.04169f),
            new Vector3(1142.362f, 2663.998f, 38.1609f),
            new Vector3(313.2807f, -224.9743f, 54.22345f),
            new Vector3(-822.2372f, -1223.435f, 7.368435f),
            new Vector3(-570.2792f, -395.6447f, 35.03687f),
        };

        // Eight default entries for BarberShopPoints, paired with the Position19 section.
        List<Vector3> fixedPos19 = new List<Vector3>
        {
            new Vector3(149.05f, -1041.3f, 29.37f),
            new Vector3(313.32f, -280.03f, 54.17f),
            new Vector3(-351.94f, -50.72f, 49.04f),
            new Vector3(-1212.68f, -331.83f, 37.78f),
            new Vector3(-2961.67f, 482.31f, 15.7f),
            new Vector3(1175.64f, 2707.71f, 38.09f),
            new Vector3(247.65f, 223.87f, 106.29f),
            new Vector3(-111.98f, 6470.56f, 31.63f),
        };

        // Everything from reading the file through SaveConfig runs inside this try. A read
        // failure, a throwing parse or a throwing helper all land in the catch below, which
        // restores only the location lists.
        try
        {
            // Starts as the enum name itself, not its lowercase form. Every case below compares
            // against a lowercased name, so key lines placed before the first [header] match no
            // case and are ignored.
            string currentSection = ConfigSection.None.ToString();
            bool configExists = File.Exists(hudConfigPath);
            // A missing file yields no lines, so the loop does nothing and only the seeding and
            // apply steps after it run.
            string[] lines = configExists ? File.ReadAllLines(hudConfigPath) : Array.Empty<string>();

            // Per-section counters that end up one above the highest numeric suffix seen among
            // that section's keys. They start at 1, so a section with no numbered keys leaves its
            // counter at 1.
            int pos1Index = 1, pos2Index = 1, pos3Index = 1, pos11Index = 1, pos13Index = 1, pos15Index = 1, pos19Index = 1;

            // Clearing happens only when a file is present. With no file, lists filled by an
            // earlier call keep their entries and are not reseeded. With a file, the lists start
            // empty before its entries are parsed into them.
            if (configExists)
            {
                atm_list.Clear();
                ammu_list.Clear();
                lt_list.Clear();
                headingPoints.Clear();
                BankPoints.Clear();
                busStopsList.Clear();
                BarberShopPoints.Clear();
            }

            foreach (var line in lines)
            {
                // Surrounding whitespace is removed first, so indented lines work and lines made
                // only of spaces count as blank and are skipped.
                var trimmedLine = line.Trim();
                if (string.IsNullOrEmpty(trimmedLine)) continue;

                // A header sets the section for every following line until the next header. The
                // text between the brackets is lowercased but not trimmed: [MiniMap] becomes
                // minimap, while [ MiniMap ] keeps its spaces and matches no case below.
                if (trimmedLine.StartsWith("[") && trimmedLine.EndsWith("]"))
                {
                    currentSection = trimmedLine.Substring(1, trimmedLine.Length - 2).ToLower();
                    // Each header restarts all seven counters, so a section that appears again
                    // later in the file counts from 1 again.
                    pos1Index = pos2Index = pos3Index = pos11Index = pos13Index = pos15Index = pos19Index = 1;
                    continue;
                }

                // Splitting into at most two parts keeps any further '=' inside the value, so
                // a=b=c gives key a and value b=c. A line without '=' gives one part and a line
                // starting with '=' gives an empty key, and the check below skips both.
                var parts = trimmedLine.Split(new[] { '=' }, 2);
                if (parts.Length == 2 && parts[0].Length > 0)
                {
                    // Key and value are trimmed separately, so spaces around '=' are allowed: '
                    // Key = 1.5 ' yields key Key and value 1.5.
                    string key = parts[0].Trim();
                    string value = parts[1].Trim();

                    // Each case compares the current section with a lowercased ConfigSection name,
                    // so the case of the header in the file does not matter. Lines under a section
                    // name that matches no case are skipped, and so are unknown keys within a
                    // known section.
                    switch (currentSection)
                    {
                        case var miniMap when miniMap == ConfigSection.MiniMap.ToString().ToLower():
                            {
                                // These keys are compared ignoring case, and all three values go
                                // through ParseFloat, IsExpand included.
                                if (key.Equals(MiniMapKeys.miniMapDisplay, StringComparison.OrdinalIgnoreCase))
                                    IsExpand = ParseFloat(value);
                                else if (key.Equals(MiniMapKeys.hDisplay, StringComparison.OrdinalIgnoreCase))
                                    HorizontalDisplay = ParseFloat(value);
                                else if (key.Equals(MiniMapKeys.vDisplay, StringComparison.OrdinalIgnoreCase))
                                    VerticalDisplay = ParseFloat(value);
                            }
                            break;

                        case var position1 when position1 == ConfigSection.Position1.ToString().ToLower():
                            {
                                // A key counts only if it begins with the section's reference
                                // prefix and the text after its first five characters parses as an
                                // integer; otherwise the line is skipped. If that text is 3,
                                // pos1Index becomes the larger of its current value and 4.
                                if (key.StartsWith(Position1Keys.barAReference, StringComparison.OrdinalIgnoreCase) && int.TryParse(key.Substring(5), out int index1))
                                {
                                    // Only the value and the target list are handed to
                                    // ParseLocation. The number from the key is not passed, so
                                    // that number cannot decide where the point lands.
                                    ParseLocation(value, atm_list);
                                    pos1Index = Math.Max(pos1Index, index1 + 1);
                                }
                            }
                            break;

                        // Two section names lead here, so entries under either header go to
                        // ammu_list through the same ParseLocation call, in the order they appear
                        // in the file.
                        case var position2 when position2 == ConfigSection.Position2.ToString().ToLower() || position2 == ConfigSection.Position2Alt.ToString().ToLower():
                            {
                                if (key.StartsWith(Position2Keys.barAReference, StringComparison.OrdinalIgnoreCase) && int.TryParse(key.Substring(5), out int index2))
                                {
                                    ParseLocation(value, ammu_list);
                                    pos2Index = Math.Max(pos2Index, index2 + 1);
                                }
                            }
                            break;

                        case var position3 when position3 == ConfigSection.Position3.ToString().ToLower():
                            {
                                // Same pattern as Position1, but the numeric part is read after
                                // the first eleven characters of the key.
                                if (key.StartsWith(Position3Keys.barAReference, StringComparison.OrdinalIgnoreCase) && int.TryParse(key.Substring(11), out int index3))
                                {
                                    ParseLocation(value, lt_list);
                                    pos3Index = Math.Max(pos3Index, index3 + 1);
                                }
                            }
                            break;

                        case var position11 when position11 == ConfigSection.Position11.ToString().ToLower():
                            {
                                // The numeric part starts after twelve characters. Values are
                                // four-component locations, parsed into headingPoints.
                                if (key.StartsWith(Position11Keys.barAReference, StringComparison.OrdinalIgnoreCase) && int.TryParse(key.Substring(12), out int index11))
                                {
                                    ParseVector4Location(value, headingPoints);
                                    pos11Index = Math.Max(pos11Index, index11 + 1);
                                }
                            }
                            break;

                        case var position13 when position13 == ConfigSection.Position13.ToString().ToLower():
                            {
                                // The numeric part is read after eight characters, and values go
                                // to BankPoints.
                                if (key.StartsWith(Position13Keys.barAReference, StringComparison.OrdinalIgnoreCase) && int.TryParse(key.Substring(8), out int index13))
                                {
                                    ParseLocation(value, BankPoints);
                                    pos13Index = Math.Max(pos13Index, index13 + 1);
                                }
                            }
                            break;

                        case var position15 when position15 == ConfigSection.Position15.ToString().ToLower():
                            {
                                // The numeric part is read after five characters, and values go to
                                // busStopsList.
                                if (key.StartsWith(Position15Keys.barAReference, StringComparison.OrdinalIgnoreCase) && int.TryParse(key.Substring(5), out int index15))
                                {
                                    ParseLocation(value, busStopsList);
                                    pos15Index = Math.Max(pos15Index, index15 + 1);
                                }
                            }
                            break;

                        case var position19 when position19 == ConfigSection.Position19.ToString().ToLower():
                            {
                                // The numeric part is read after four characters, and values go to
                                // BarberShopPoints.
                                if (key.StartsWith(Position19Keys.barAReference, StringComparison.OrdinalIgnoreCase) && int.TryParse(key.Substring(4), out int index19))
                                {
                                    ParseLocation(value, BarberShopPoints);
                                    pos19Index = Math.Max(pos19Index, index19 + 1);
                                }
                            }
                            break;

                        // Any key in this section is accepted; only the value is used.
                        // Enum.TryParse without an ignoreCase argument is case-sensitive, and a
                        // value it cannot parse leaves _barShape as it was.
                        case var barShape when barShape == ConfigSection.BarShape.ToString().ToLower():
                            {
                                if (Enum.TryParse(value, out BarShapeType barType))
                                    _barShape = barType;
                            }
                            break;

                        case var speedometerPreset when speedometerPreset == ConfigSection.SpeedometerPreset.ToString().ToLower():
                            {
                                // Only the selectedPresetType key, taken from MiniMapKeys, is
                                // read. The preset is stored here and applied once, after the
                                // whole file has been read, near the end of the try block.
                                if (key.Equals(MiniMapKeys.selectedPresetType, StringComparison.OrdinalIgnoreCase) && Enum.TryParse(value, out SpeedometerPresetType presetType))
                                    _speedometerPreset = presetType;
                            }
                            break;

                        case var cashDisplay when cashDisplay == ConfigSection.CashDisplay.ToString().ToLower():
                            // Sections handled by helpers pass every key/value pair of the section
                            // to the helper, so any choice of which keys count is made inside that
                            // helper.
                            HandleCashDisplay(key, value);
                            break;

                        case var bankCashDisplay when bankCashDisplay == ConfigSection.BankCashDisplay.ToString().ToLower():
                            HandleBankCashDisplay(key, value);
                            break;

                        case var mainDisplay when mainDisplay == ConfigSection.MainDisplay.ToString().ToLower():
                            {
                                // The key is lowercased before this switch, so these constant
                                // labels are compared with a lowercase key. Each pair of labels
                                // sets one icon's X and Y position through ParseFloat.
                                switch (key.ToLower())
                                {
                                    case MainDisplayKeys.iconPosition_x_lower: mainIconPosX = ParseFloat(value); break;
                                    case MainDisplayKeys.iconPosition_y_lower: mainIconPosY = ParseFloat(value); break;
                                    case MainDisplayKeys.icon_H_Position_x_lower: healthIconPosX = ParseFloat(value); break;
                                    case MainDisplayKeys.icon_H_Position_y_lower: healthIconPosY = ParseFloat(value); break;
                                    case MainDisplayKeys.icon_R_Position_x_lower: armourIconPosX = ParseFloat(value); break;
                                    case MainDisplayKeys.icon_R_Position_y_lower: armourIconPosY = ParseFloat(value); break;
                                    case MainDisplayKeys.icon_B_Position_x_lower: runningIconPosX = ParseFloat(value); break;
                                    case MainDisplayKeys.icon_B_Position_y_lower: runningIconPosY = ParseFloat(value); break;
                                    case MainDisplayKeys.icon_L_Position_x_lower: lungIconPosX = ParseFloat(value); break;
                                    case MainDisplayKeys.icon_L_Position_y_lower: lungIconPosY = ParseFloat(value); break;
                                    case MainDisplayKeys.icon_S_Position_x_lower: stressIconPosX = ParseFloat(value); break;
                                    case MainDisplayKeys.icon_S_Position_y_lower: stressIconPosY = ParseFloat(value); break;
                                    case MainDisplayKeys.icon_F_Position_x_lower: hungerIconPosX = ParseFloat(value); break;
                                    case MainDisplayKeys.icon_F_Position_y_lower: hungerIconPosY = ParseFloat(value); break;
                                    case MainDisplayKeys.icon_T_Position_x_lower: thirstIconPosX = ParseFloat(value); break;
                                    case MainDisplayKeys.icon_T_Position_y_lower: thirstIconPosY = ParseFloat(value); break;
                                    case MainDisplayKeys.icon_petrol_Position_x_lower: fuelIconPosX = ParseFloat(value); break;
                                    case MainDisplayKeys.icon_petrol_Position_y_lower: fuelIconPosY = ParseFloat(value); break;
                                    case MainDisplayKeys.icon_batt_Position_x_lower: batteryIconPosX = ParseFloat(value); break;
                                    case MainDisplayKeys.icon_batt_Position_y_lower: batteryIconPosY = ParseFloat(value); break;
                                    case MainDisplayKeys.icon_sb_Position_x_lower: seatBeltIconPosX = ParseFloat(value); break;
                                    case MainDisplayKeys.icon_sb_Position_y_lower: seatBeltIconPosY = ParseFloat(value); break;
                                    case MainDisplayKeys.icon_enginee_Position_x_lower: engineIconPosX = ParseFloat(value); break;
                                    case MainDisplayKeys.icon_enginee_Position_y_lower: engineIconPosY = ParseFloat(value); break;
                                    case MainDisplayKeys.icon_heart_Position_x_lower: bodyhealthIconPosX = ParseFloat(value); break;
                                    case MainDisplayKeys.icon_heart_Position_y_lower: bodyhealthIconPosY = ParseFloat(value); break;
                                    case MainDisplayKeys.icon_light_Position_x_lower: lightIconPosX = ParseFloat(value); break;
                                    case MainDisplayKeys.icon_light_Position_y_lower: lightIconPosY = ParseFloat(value); break;
                                }
                            }
                            break;

                        case var iconScale when iconScale == ConfigSection.IconScale.ToString().ToLower():
                            {
                                // Width and height for each icon, matched the same way against the
                                // lowercased key. An unknown key leaves every size unchanged.
                                switch (key.ToLower())
                                {
                                    case IconScaleKeys.iconScalex: mainIconWidth = ParseFloat(value); break;
                                    case IconScaleKeys.iconScaley: mainIconHeight = ParseFloat(value); break;
                                    case IconScaleKeys.iconHealthScalex: healthIconWidth = ParseFloat(value); break;
                                    case IconScaleKeys.iconHealthScaley: healthIconHeight = ParseFloat(value); break;
                                    case IconScaleKeys.iconRGScalex: armourIconWidth = ParseFloat(value); break;
                                    case IconScaleKeys.iconRGScaley: armourIconHeight = ParseFloat(value); break;
                                    case IconScaleKeys.iconHgScalex: hungerIconWidth = ParseFloat(value); break;
                                    case IconScaleKeys.iconHgScaley: hungerIconHeight = ParseFloat(value); break;
                                    case IconScaleKeys.iconTsScalex: thirstIconWidth = ParseFloat(value); break;
                                    case IconScaleKeys.iconTsScaley: thirstIconHeight = ParseFloat(value); break;
                                    case IconScaleKeys.iconPtScalex: fuelIconWidth = ParseFloat(value); break;
                                    case IconScaleKeys.iconPtScaley: fuelIconHeight = ParseFloat(value); break;
                                    case IconScaleKeys.iconBtScalex: batteryIconWidth = ParseFloat(value); break;
                                    case IconScaleKeys.iconBtScaley: batteryIconHeight = ParseFloat(value); break;
                                    case IconScaleKeys.iconSbsScalex: seatBeltIconWidth = ParseFloat(value); break;
                                    case IconScaleKeys.iconSbsScaley: seatBeltIconHeight = ParseFloat(value); break;
                                    case IconScaleKeys.iconEngScalex: engineIconWidth = ParseFloat(value); break;
                                    case IconScaleKeys.iconEngScaley: engineIconHeight = ParseFloat(value); break;
                                    case IconScaleKeys.iconBhScalex: bodyhealthIconWidth = ParseFloat(value); break;
                                    case IconScaleKeys.iconBhScaley: bodyhealthIconHeight = ParseFloat(value); break;
                                    case IconScaleKeys.iconLgScalex: lightIconWidth = ParseFloat(value); break;
                                    case IconScaleKeys.iconLgScaley: lightIconHeight = ParseFloat(value); break;
                                    case IconScaleKeys.iconBrScalex: runningIconWidth = ParseFloat(value); break;
                                    case IconScaleKeys.iconBrScaley: runningIconHeight = ParseFloat(value); break;
                                    case IconScaleKeys.iconLgfScalex: lungIconWidth = ParseFloat(value); break;
                                    case IconScaleKeys.iconLgfScaley: lungIconHeight = ParseFloat(value); break;
                                    case IconScaleKeys.iconSrsScalex: stressIconWidth = ParseFloat(value); break;
                                    case IconScaleKeys.iconSrsScaley: stressIconHeight = ParseFloat(value); break;
                                }
                            }
                            break;

                        case var textScale when textScale == ConfigSection.TextScale.ToString().ToLower():
                            {
                                // Text scale for each stat label, read with ParseFloat.
                                switch (key.ToLower())
                                {
                                    case TextScaleKeys.healthTextScale: healthTextScale = ParseFloat(value); break;
                                    case TextScaleKeys.armourTextScale: armourTextScale = ParseFloat(value); break;
                                    case TextScaleKeys.hungerTextScale: hungerTextScale = ParseFloat(value); break;
                                    case TextScaleKeys.thirstTextScale: thirstTextScale = ParseFloat(value); break;
                                    case TextScaleKeys.fuelTextScale: fuelTextScale = ParseFloat(value); break;
                                    case TextScaleKeys.batteryTextScale: batteryTextScale = ParseFloat(value); break;
                                    case TextScaleKeys.runningTextScale: runningTextScale = ParseFloat(value); break;
                                    case TextScaleKeys.lungTextScale: lungTextScale = ParseFloat(value); break;
                                    case TextScaleKeys.stressTextScale: stressTextScale = ParseFloat(value); break;
                                }
                            }
                            break;

                        case var textPosition when textPosition == ConfigSection.TextPosition.ToString().ToLower():
                            {
                                // X and Y positions of the stat text labels, again matched against
                                // the lowercased key.
                                switch (key.ToLower())
                                {
                                    case TextPositionKeys.healthTextPosition_x_Lower: healthTextPosX = ParseFloat(value); break;
                                    case TextPositionKeys.healthTextPosition_y_Lower: healthTextPosY = ParseFloat(value); break;
                                    case TextPositionKeys.armourTextPosition_x_Lower: armourTextPosX = ParseFloat(value); break;
                                    case TextPositionKeys.armourTextPosition_y_Lower: armourTextPosY = ParseFloat(value); break;
                                    case TextPositionKeys.hungerTextPosition_x_Lower: hungerTextPosX = ParseFloat(value); break;
                                    case TextPositionKeys.hungerTextPosition_y_Lower: hungerTextPosY = ParseFloat(value); break;
                                    case TextPositionKeys.thirstTextPosition_x_Lower: thirstTextPosX = ParseFloat(value); break;
                                    case TextPositionKeys.thirstTextPosition_y_Lower: thirstTextPosY = ParseFloat(value); break;
                                    case TextPositionKeys.fuelTextPosition_x_Lower: fuelTextPosX = ParseFloat(value); break;
                                    case TextPositionKeys.fuelTextPosition_y_Lower: fuelTextPosY = ParseFloat(value); break;
                                    case TextPositionKeys.batteryTextPosition_x_Lower: batteryTextPosX = ParseFloat(value); break;
                                    case TextPositionKeys.batteryTextPosition_y_Lower: batteryTextPosY = ParseFloat(value); break;
                                    case TextPositionKeys.runningTextPosition_x_Lower: runningTextPosX = ParseFloat(value); break;
                                    case TextPositionKeys.runningTextPosition_y_Lower: runningTextPosY = ParseFloat(value); break;
                                    case TextPositionKeys.lungTextPosition_x_Lower: lungTextPosX = ParseFloat(value); break;
                                    case TextPositionKeys.lungTextPosition_y_Lower: lungTextPosY = ParseFloat(value); break;
                                    case TextPositionKeys.stressTextPosition_x_Lower: stressTextPosX = ParseFloat(value); break;
                                    case TextPositionKeys.stressTextPosition_y_Lower: stressTextPosY = ParseFloat(value); break;
                                }
                            }
                            break;

                        case var lightBar when lightBar == ConfigSection.LightBar.ToString().ToLower():
                            HandleLightBar(key, value);
                            break;

                        case var healthBar when healthBar == ConfigSection.HealthBar.ToString().ToLower():
                            HandleHealthBar(key, value);
                            break;

                        case var armourBar when armourBar == ConfigSection.ArmourBar.ToString().ToLower():
                            HandleArmourBar(key, value);
                            break;

                        case var runningBar when runningBar == ConfigSection.RunningBar.ToString().ToLower():
                            HandleRunningBar(key, value);
                            break;

                        case var lungBar when lungBar == ConfigSection.LungBar.ToString().ToLower():
                            HandleLungBar(key, value);
                            break;

                        case var stressBar when stressBar == ConfigSection.StressBar.ToString().ToLower():
                            HandleStressBar(key, value);
                            break;

                        case var hungerBar when hungerBar == ConfigSection.HungerBar.ToString().ToLower():
                            HandlehungerBar(key, value);
                            break;

                        case var thirstBar when thirstBar == ConfigSection.ThirstBar.ToString().ToLower():
                            HandlethirstBar(key, value);
                            break;

                        case var fuelBar when fuelBar == ConfigSection.FuelBar.ToString().ToLower():
                            HandleFuelBar(key, value);
                            break;

                        case var batteryBar when batteryBar == ConfigSection.BatteryBar.ToString().ToLower():
                            {
                                // The battery bar uses the shared PercentageBarKey names for size
                                // and position and is set inline here instead of through a Handle
                                // method.
                                switch (key.ToLower())
                                {
                                    case PercentageBarKey.keyBarWidth: batteryBarWidth = ParseFloat(value); break;
                                    case PercentageBarKey.keyBarHeight: batteryBarHeight = ParseFloat(value); break;
                                    case PercentageBarKey.keyBarPositionX: batteryBarPosX = ParseFloat(value); break;
                                    case PercentageBarKey.keyBarPositionY: batteryBarPosY = ParseFloat(value); break;
                                }
                            }
                            break;

                        case var seatBeltBar when seatBeltBar == ConfigSection.SeatBeltBar.ToString().ToLower():
                            HandleSeatBeltBar(key, value);
                            break;

                        case var enginezBar when enginezBar == ConfigSection.EngineBar.ToString().ToLower():
                            HandleEngineBar(key, value);
                            break;

                        case var bodyHealthBar when bodyHealthBar == ConfigSection.BodyHealthBar.ToString().ToLower():
                            HandleBodyHealthBar(key, value);
                            break;

                        case var mainInforBar when mainInforBar == ConfigSection.MainInforBar.ToString().ToLower():
                            HandleMainBar(key, value);
                            break;

                        case var speedometer when speedometer == ConfigSection.Speedometer.ToString().ToLower():
                            HandleSpeedometer(key, value);
                            break;

                        case var speedometerBar when speedometerBar == ConfigSection.SpeedometerBar.ToString().ToLower():
                            {
                                // The same four size and position keys as the battery bar, plus
                                // two gauge colors read with ParseColor.
                                switch (key.ToLower())
                                {
                                    case PercentageBarKey.keyBarWidth: speedBarWidth = ParseFloat(value); break;
                                    case PercentageBarKey.keyBarHeight: speedBarHeight = ParseFloat(value); break;
                                    case PercentageBarKey.keyBarPositionX: speedBarPosX = ParseFloat(value); break;
                                    case PercentageBarKey.keyBarPositionY: speedBarPosY = ParseFloat(value); break;
                                    case SpeedometerKeys.keyGaugeColorLim: lowSpeedColor = ParseColor(value); break;
                                    case SpeedometerKeys.keyGaugeColorOut: highSpeedColor = ParseColor(value); break;
                                }
                            }
                            break;

                        // Several of these cases reuse the pattern variable name controlSettings.
                        // Each is scoped to its own switch section, so the names do not clash.
                        case var controlSettings when controlSettings == ConfigSection.GearDisplay.ToString().ToLower():
                            HandleGearDisplay(key, value);
                            break;

                        case var controlSettings when controlSettings == ConfigSection.OtherSettings.ToString().ToLower():
                            // The pair goes to HandleSpeedUnit first. Then, for the speed-unit
                            // key, isUnitKmph becomes true only when the lowercased value equals
                            // the kmPerSec constant, and false for any other value.
                            HandleSpeedUnit(key, value);
                            if (key.ToLower() == OtherSettingsKeys.speedMeasureUnit) { isUnitKmph = value.ToLower() == OtherSettingsKeys.kmPerSec; }
                            break;

                        case var controlSettings when controlSettings == ConfigSection.ControlSettings.ToString().ToLower():
                            // Control bindings and visibility options are each handed whole to
                            // their helper, like the bar sections above.
                            HandleControls(key, value);
                            break;

                        case var controlSettings when controlSettings == ConfigSection.VisibilitySettings.ToString().ToLower():
                            HandleVisibility(key, value);
                            break;

                        // Fill colors for the progress bars, each read with ParseColor from the
                        // lowercased key.
                        case var controlSettings when controlSettings == ConfigSection.ProgressBarColors.ToString().ToLower():
                            {
                                switch (key.ToLower())
                                {
                                    case BarColorKey.keyHealthBarColor: healthBarColor = ParseColor(value); break;
                                    case BarColorKey.keyArmourBarColor: armourBarColor = ParseColor(value); break;
                                    case BarColorKey.keyHungerBarColor: hungerBarColor = ParseColor(value); break;
                                    case BarColorKey.keyThirstBarColor: thirstBarColor = ParseColor(value); break;
                                    case BarColorKey.keyStaminaBarColor: staminaBarColor = ParseColor(value); break;
                                    case BarColorKey.keyLungBarColor: lungBarColor = ParseColor(value); break;
                                    case BarColorKey.keyStressBarColor: stressBarColor = ParseColor(value); break;
                                    case BarColorKey.keyFuelBarColor: fuelBarColor = ParseColor(value); break;
                                    case BarColorKey.keyBatteryBarColor: batteryBarColor = ParseColor(value); break;
                                }
                            }
                            break;

                        case var otherSet when otherSet == ConfigSection.OtherDisplaySettings.ToString().ToLower():
                            {
                                // int.Parse throws on text that is not an integer. That exits the
                                // loop into the catch block, so later lines, the seeding step,
                                // SaveConfig and both apply calls are skipped, while fields
                                // already set by earlier lines keep their new values.
                                if (key.Equals(OtherDisplaySettingsKeys.seatbeltSetting, StringComparison.OrdinalIgnoreCase))
                                    seatBeltType = int.Parse(value);
                                else if (key.Equals(OtherDisplaySettingsKeys.textDisplaySetting, StringComparison.OrdinalIgnoreCase))
                                    showTextPercentage = ParseBool(value);
                                else if (key.Equals(OtherDisplaySettingsKeys.directionUI_BottomRight, StringComparison.OrdinalIgnoreCase))
                                    selectedBarDirection = ParseInt(value);
                                else if (key.Equals(OtherDisplaySettingsKeys.directionHealthArmourUi, StringComparison.OrdinalIgnoreCase))
                                    selectedfbBarDirection = ParseInt(value);
                                else if (key.Equals(OtherDisplaySettingsKeys.npcInteractionSetting, StringComparison.OrdinalIgnoreCase))
                                    enableNPCInteract = ParseBool(value);
                                else if (key.Equals(OtherDisplaySettingsKeys.mileageDisplaySetting, StringComparison.OrdinalIgnoreCase))
                                {
                                    // The mileage flag is pushed to MileageV as soon as it is
                                    // read, not after the loop like the speedometer preset.
                                    enableMileageSystem = ParseBool(value);
                                    MileageV.SetSystemEnabled(enableMileageSystem);
                                }
                            }
                            break;

                        // Map blip toggles, each read with ParseBool.
                        case var otherDisplaySet when otherDisplaySet == ConfigSection.OtherMapShopDisplay.ToString().ToLower():
                            {
                                switch (key.ToLower())
                                {
                                    case OtherMapBlipsKeys.mapBlipsShops: showShopBlips = ParseBool(value); break;
                                    case OtherMapBlipsKeys.mapFruitStands: showFruitStandBlips = ParseBool(value); break;
                                    case OtherMapBlipsKeys.mapFuelStations: showFuelBlips = ParseBool(value); break;
                                    case OtherMapBlipsKeys.mapMetroFuelStations: showmFuelBlips = ParseBool(value); break;
                                    case OtherMapBlipsKeys.mapSuperChargers: showChargerBlips = ParseBool(value); break;
                                    case OtherMapBlipsKeys.mapPharmacyBlips: showPharmacyBlips = ParseBool(value); break;
                                    case OtherMapBlipsKeys.mapMotelBlips: showMotelBlips = ParseBool(value); break;
                                    case OtherMapBlipsKeys.mapBanksBlips: showBankBlips = ParseBool(value); break;
                                }
                            }
                            break;
                    }
                }
            }

            // Seeding is done list by list. A file that defines some location sections but omits
            // others keeps its own entries and gets defaults only for the empty lists. For
            // example, a file with no BankPoints entries ends with seven default bank entries and
            // shouldSave set to true.
            bool shouldSave = false;
            if (atm_list.Count == 0) { atm_list.AddRange(fixedPos1); shouldSave = true; }
            if (ammu_list.Count == 0) { ammu_list.AddRange(fixedPos2); shouldSave = true; }
            if (lt_list.Count == 0) { lt_list.AddRange(fixedPos3); shouldSave = true; }
            if (headingPoints.Count == 0) { headingPoints.AddRange(fixedPos11); shouldSave = true; }
            if (BankPoints.Count == 0) { BankPoints.AddRange(fixedPos13); shouldSave = true; }
            if (busStopsList.Count == 0) { busStopsList.AddRange(fixedPos15); shouldSave = true; }
            if (BarberShopPoints.Count == 0) { BarberShopPoints.AddRange(fixedPos19); shouldSave = true; }

            // Cleared before ApplyMileageHeaderSettings, so that call runs with the cooldown flag
            // off.
            mileageSaveCooldown = false;
            ApplyMileageHeaderSettings();

            // SaveConfig runs only when at least one list was seeded. When no file exists and the
            // lists start empty, all seven are seeded and SaveConfig is called.
            if (shouldSave) { SaveConfig(); }
            // Applied last, using the preset the file set or, if none was read, the value the
            // field already held.
            ApplySpeedometerPreset(_speedometerPreset);
        }
        catch (Exception)
        {
            // Recovery path: all seven lists are emptied and refilled with the built-in defaults,
            // dropping any entries read before the failure. Nothing is saved and the mileage and
            // preset steps do not run here.
            atm_list.Clear(); ammu_list.Clear(); lt_list.Clear(); headingPoints.Clear(); BankPoints.Clear(); busStopsList.Clear(); BarberShopPoints.Clear();
            // Other settings fields are not reset, so they keep whatever values were assigned
            // before the exception.
            atm_list.AddRange(fixedPos1); ammu_list.AddRange(fixedPos2); lt_list.AddRange(fixedPos3);
            headingPoints.AddRange(fixedPos11); BankPoints.AddRange(fixedPos13);
            busStopsList.AddRange(fixedPos15); BarberShopPoints.AddRange(fixedPos19);
        }
    }
}
