/*
 * Keeps the bar colour choices in two tables keyed by the same FriendlyName strings: colorNames
 * fixes the position of each name, and barColorOptions gives each name its ARGB colour.
 * GetColorIndex runs the other way: it finds a colour among the dictionary's values, then finds
 * that key's position in the list, so a stored colour can select its entry again. Both tables are
 * instance fields, built each time a HudMenuManager is constructed. They stay in step only while
 * both name the same set of constants. FriendlyName holds the strings, and each one serves as both
 * a label and a key.
 */
using System.Collections.Generic;
using System.Linq;
using Color = System.Drawing.Color;

// The bar colour tables and their index lookup, moved here from VHud_Mileage/HudMenuManager.cs (the other version of
// the settings menu, out of the build): the colour lists of the colour menu and its handlers read them.
public partial class HudMenuManager
{
    /// <summary>
    /// The order here defines the indexes GetColorIndex returns: NotMapped is 0, IidFlower is
    /// 1, and so on up to WeaponColor176 at 175 (22 rows of 8 = 176 entries). It must hold
    /// exactly the keys of barColorOptions; inserting or reordering entries shifts every later
    /// index.
    /// </summary>
    readonly List<string> colorNames = new List<string>
        {
            FriendlyName.NotMapped, FriendlyName.IidFlower, FriendlyName.HudColorNetPlayer4, FriendlyName.HudColorNetPlayer3Dark, FriendlyName.HudColorNetPlayer3, FriendlyName.HudColorNetPlayer4Dark, FriendlyName.HudColorLightningYellow, FriendlyName.HudColorPink,
            FriendlyName.HudColorDamping, FriendlyName.HudColorShadowRed, FriendlyName.HudColorBriefcaseLight, FriendlyName.VectorBeige, FriendlyName.VectorGray, FriendlyName.KorchegoNet, FriendlyName.HudColorBlipNet, FriendlyName.HudColorKorcheg,
            FriendlyName.HudColorFriendly, FriendlyName.HudColorNeutral, FriendlyName.HudColorAsh, FriendlyName.HudColorMePlayer, FriendlyName.HudColorOrangeSupercaropal, FriendlyName.VectorBlack, FriendlyName.VectorDarkGray, FriendlyName.VectorDarkRed,
            FriendlyName.WeaponColor25, FriendlyName.HudColorWastedRed, FriendlyName.HudColorDarkAkordeon, FriendlyName.HudColorRedLight, FriendlyName.HudColorButtred, FriendlyName.HudColorWhiteAkkordeon, FriendlyName.HudColorBlack, FriendlyName.WeaponColor32,
            FriendlyName.HudColorBrilliantLight, FriendlyName.HudColorVisitedPoint, FriendlyName.WeaponColor35, FriendlyName.WeaponColor36, FriendlyName.HudColorWeaponBlipRedLight, FriendlyName.VectorRed, FriendlyName.HudColorWeaponBlipRed, FriendlyName.WeaponColor40,
            FriendlyName.WeaponColor41, FriendlyName.WeaponColor42, FriendlyName.HudColorWhiteBorderHigh, FriendlyName.WeaponColor44, FriendlyName.WeaponColor45, FriendlyName.WeaponColor46, FriendlyName.WeaponColor47, FriendlyName.HudColorBombFused,
            FriendlyName.HudColorPopupDark, FriendlyName.WeaponColor50, FriendlyName.WeaponColor51, FriendlyName.HudColorStuntRaceLight, FriendlyName.HudColorBriefcaseDark, FriendlyName.HudColorRedLightDark, FriendlyName.WeaponColor55, FriendlyName.WeaponColor56,
            FriendlyName.WeaponColor57, FriendlyName.WeaponColor58, FriendlyName.WeaponColor59, FriendlyName.WeaponColor60, FriendlyName.WeaponColor61, FriendlyName.WeaponColor62, FriendlyName.WeaponColor63, FriendlyName.WeaponColor64,
            FriendlyName.WeaponColor65, FriendlyName.WeaponColor66, FriendlyName.WeaponColor67, FriendlyName.WeaponColor68, FriendlyName.WeaponColor69, FriendlyName.WeaponColor70, FriendlyName.WeaponColor71, FriendlyName.WeaponColor72,
            FriendlyName.WeaponColor73, FriendlyName.HudColorOrange, FriendlyName.HudColorOrangeOraqLite, FriendlyName.HudColorDarkOrange, FriendlyName.WeaponColor77, FriendlyName.HudColorYellow, FriendlyName.HudColorYellowOraqLite, FriendlyName.HudColorDarkYellowTypeLite,
            FriendlyName.HudColorYellowOrange, FriendlyName.WeaponColor82, FriendlyName.HudColorDarkYellow, FriendlyName.WeaponColor84, FriendlyName.WeaponColor85, FriendlyName.WeaponColor86, FriendlyName.WeaponColor87, FriendlyName.WeaponColor88,
            FriendlyName.WeaponColor89, FriendlyName.WeaponColor90, FriendlyName.WeaponColor91, FriendlyName.WeaponColor92, FriendlyName.WeaponColor93, FriendlyName.WeaponColor94, FriendlyName.WeaponColor95, FriendlyName.WeaponColor96,
            FriendlyName.WeaponColor97, FriendlyName.WeaponColor98, FriendlyName.WeaponColor99, FriendlyName.WeaponColor100, FriendlyName.WeaponColor101, FriendlyName.WeaponColor102, FriendlyName.WeaponColor103, FriendlyName.WeaponColor104,
            FriendlyName.WeaponColor105, FriendlyName.WeaponColor106, FriendlyName.WeaponColor107, FriendlyName.WeaponColor108, FriendlyName.WeaponColor109, FriendlyName.WeaponColor110, FriendlyName.WeaponColor111, FriendlyName.WeaponColor112,
            FriendlyName.WeaponColor113, FriendlyName.WeaponColor114, FriendlyName.WeaponColor115, FriendlyName.WeaponColor116, FriendlyName.WeaponColor117, FriendlyName.HudColorPinkDark, FriendlyName.WeaponColor119, FriendlyName.WeaponColor120,
            FriendlyName.HudColorTransparent, FriendlyName.WeaponColor122, FriendlyName.WeaponColor123, FriendlyName.HudColorNotMapped, FriendlyName.WeaponColor125, FriendlyName.HudColorEnemy, FriendlyName.WeaponColor127, FriendlyName.WeaponColor128,
            FriendlyName.WeaponColor129, FriendlyName.WeaponColor130, FriendlyName.WeaponColor131, FriendlyName.WeaponColor132, FriendlyName.WeaponColor133, FriendlyName.WeaponColor134, FriendlyName.WeaponColor135, FriendlyName.WeaponColor136,
            FriendlyName.WeaponColor137, FriendlyName.WeaponColor138, FriendlyName.WeaponColor139, FriendlyName.WeaponColor140, FriendlyName.WeaponColor141, FriendlyName.WeaponColor142, FriendlyName.WeaponColor143, FriendlyName.WeaponColor144,
            FriendlyName.WeaponColor145, FriendlyName.WeaponColor146, FriendlyName.WeaponColor147, FriendlyName.WeaponColor148, FriendlyName.WeaponColor149, FriendlyName.WeaponColor150, FriendlyName.WeaponColor151, FriendlyName.WeaponColor152,
            FriendlyName.WeaponColor153, FriendlyName.WeaponColor154, FriendlyName.WeaponColor155, FriendlyName.WeaponColor156, FriendlyName.WeaponColor157, FriendlyName.WeaponColor158, FriendlyName.WeaponColor159, FriendlyName.WeaponColor160,
            FriendlyName.WeaponColor161, FriendlyName.WeaponColor162, FriendlyName.WeaponColor163, FriendlyName.HudColorImaNetPlayer, FriendlyName.WeaponColor165, FriendlyName.WeaponColor166, FriendlyName.WeaponColor167, FriendlyName.WeaponColor168,
            FriendlyName.WeaponColor169, FriendlyName.WeaponColor170, FriendlyName.WeaponColor171, FriendlyName.WeaponColor172, FriendlyName.WeaponColor173, FriendlyName.WeaponColor174, FriendlyName.WeaponColor175, FriendlyName.WeaponColor176
        };
    /// <summary>
    /// GetColorIndex compares colours against the values of this table, and each name in colorNames
    /// finds its colour here. The collection initializer calls Add for every pair, so a key listed
    /// twice throws ArgumentException while the HudMenuManager is being constructed. A name that is
    /// in colorNames but not here can never be matched, and reading it with the indexer throws
    /// KeyNotFoundException. An alpha of 200 out of 255 is about 78 percent opacity (200 / 255 ≈
    /// 0.784). Readonly only stops the field from being reassigned; entries can still be added or
    /// changed, and that changes what GetColorIndex finds.
    /// </summary>
    readonly Dictionary<string, Color> barColorOptions = new Dictionary<string, Color>
        {
            { FriendlyName.NotMapped, Color.FromArgb(200, 200, 124, 252) },
            { FriendlyName.IidFlower, Color.FromArgb(200, 21, 92, 45) },
            { FriendlyName.HudColorNetPlayer4, Color.FromArgb(200, 102, 184, 31) },
            { FriendlyName.HudColorNetPlayer3Dark, Color.FromArgb(200, 19, 36, 40) },
            { FriendlyName.HudColorNetPlayer3, Color.FromArgb(200, 18, 46, 43) },
            { FriendlyName.HudColorNetPlayer4Dark, Color.FromArgb(200, 18, 56, 60) },
            { FriendlyName.HudColorLightningYellow, Color.FromArgb(200, 49, 66, 63) },
            { FriendlyName.HudColorPink, Color.FromArgb(200, 21, 92, 45) },
            { FriendlyName.HudColorDamping, Color.FromArgb(200, 27, 103, 112) },
            { FriendlyName.HudColorShadowRed, Color.FromArgb(200, 34, 56, 62) },
            { FriendlyName.HudColorBriefcaseLight, Color.FromArgb(200, 29, 90, 63) },
            { FriendlyName.VectorBeige, Color.FromArgb(200, 45, 66, 63) },
            { FriendlyName.VectorGray, Color.FromArgb(200, 69, 89, 75) },
            { FriendlyName.KorchegoNet, Color.FromArgb(200, 101, 134, 127) },
            { FriendlyName.HudColorBlipNet, Color.FromArgb(200, 78, 100, 67) },
            { FriendlyName.HudColorKorcheg, Color.FromArgb(200, 45, 54, 42) },
            { FriendlyName.HudColorFriendly, Color.FromArgb(200, 105, 103, 72) },
            { FriendlyName.HudColorNeutral, Color.FromArgb(200, 90, 99, 82) },
            { FriendlyName.HudColorAsh, Color.FromArgb(200, 159, 158, 138) },
            { FriendlyName.HudColorMePlayer, Color.FromArgb(200, 131, 197, 102) },
            { FriendlyName.HudColorOrangeSupercaropal, Color.FromArgb(200, 129, 132, 76) },
            { FriendlyName.VectorBlack, Color.FromArgb(200, 0, 255, 0) },
            { FriendlyName.VectorDarkGray, Color.FromArgb(200, 30, 144, 255) },
            { FriendlyName.VectorDarkRed, Color.FromArgb(200, 0, 191, 255) },
            { FriendlyName.WeaponColor25, Color.FromArgb(200, 28, 37, 65) },
            { FriendlyName.HudColorWastedRed, Color.FromArgb(200, 34, 46, 70) },
            { FriendlyName.HudColorDarkAkordeon, Color.FromArgb(200, 35, 49, 85) },
            { FriendlyName.HudColorRedLight, Color.FromArgb(200, 48, 76, 126) },
            { FriendlyName.HudColorButtred, Color.FromArgb(200, 71, 87, 143) },
            { FriendlyName.HudColorWhiteAkkordeon, Color.FromArgb(200, 99, 123, 167) },
            { FriendlyName.HudColorBlack, Color.FromArgb(200, 57, 71, 98) },
            { FriendlyName.WeaponColor32, Color.FromArgb(200, 214, 231, 241) },
            { FriendlyName.HudColorBrilliantLight, Color.FromArgb(200, 118, 175, 190) },
            { FriendlyName.HudColorVisitedPoint, Color.FromArgb(200, 52, 94, 114) },
            { FriendlyName.WeaponColor35, Color.FromArgb(200, 11, 156, 241) },
            { FriendlyName.WeaponColor36, Color.FromArgb(200, 47, 45, 82) },
            { FriendlyName.HudColorWeaponBlipRedLight, Color.FromArgb(200, 40, 44, 77) },
            { FriendlyName.VectorRed, Color.FromArgb(200, 35, 84, 161) },
            { FriendlyName.HudColorWeaponBlipRed, Color.FromArgb(200, 17, 37, 82) },
            { FriendlyName.WeaponColor40, Color.FromArgb(200, 27, 32, 62) },
            { FriendlyName.WeaponColor41, Color.FromArgb(200, 39, 81, 144) },
            { FriendlyName.WeaponColor42, Color.FromArgb(200, 96, 133, 146) },
            { FriendlyName.HudColorWhiteBorderHigh, Color.FromArgb(200, 36, 70, 168) },
            { FriendlyName.WeaponColor44, Color.FromArgb(200, 66, 113, 225) },
            { FriendlyName.WeaponColor45, Color.FromArgb(200, 59, 57, 224) },
            { FriendlyName.WeaponColor46, Color.FromArgb(200, 31, 40, 82) },
            { FriendlyName.WeaponColor47, Color.FromArgb(200, 37, 58, 167) },
            { FriendlyName.HudColorBombFused, Color.FromArgb(200, 28, 53, 81) },
            { FriendlyName.HudColorPopupDark, Color.FromArgb(200, 76, 95, 129) },
            { FriendlyName.WeaponColor50, Color.FromArgb(200, 88, 104, 142) },
            { FriendlyName.WeaponColor51, Color.FromArgb(200, 116, 181, 216) },
            { FriendlyName.HudColorStuntRaceLight, Color.FromArgb(200, 76, 195, 218) },
            { FriendlyName.HudColorBriefcaseDark, Color.FromArgb(200, 10, 12, 23) },
            { FriendlyName.HudColorRedLightDark, Color.FromArgb(200, 11, 20, 33) },
            { FriendlyName.WeaponColor55, Color.FromArgb(200, 175, 214, 228) },
            { FriendlyName.WeaponColor56, Color.FromArgb(200, 0, 0, 255) },
            { FriendlyName.WeaponColor57, Color.FromArgb(200, 255, 0, 0) },
            { FriendlyName.WeaponColor58, Color.FromArgb(200, 192, 14, 26) },
            { FriendlyName.WeaponColor59, Color.FromArgb(200, 218, 25, 24) },
            { FriendlyName.WeaponColor60, Color.FromArgb(200, 182, 17, 27) },
            { FriendlyName.WeaponColor61, Color.FromArgb(200, 165, 30, 35) },
            { FriendlyName.WeaponColor62, Color.FromArgb(200, 123, 26, 34) },
            { FriendlyName.WeaponColor63, Color.FromArgb(200, 142, 27, 31) },
            { FriendlyName.WeaponColor64, Color.FromArgb(200, 111, 24, 24) },
            { FriendlyName.WeaponColor65, Color.FromArgb(200, 73, 17, 29) },
            { FriendlyName.WeaponColor66, Color.FromArgb(200, 182, 15, 37) },
            { FriendlyName.WeaponColor67, Color.FromArgb(200, 207, 31, 33) },
            { FriendlyName.WeaponColor68, Color.FromArgb(200, 115, 32, 33) },
            { FriendlyName.WeaponColor69, Color.FromArgb(200, 156, 16, 22) },
            { FriendlyName.WeaponColor70, Color.FromArgb(200, 222, 15, 24) },
            { FriendlyName.WeaponColor71, Color.FromArgb(200, 143, 30, 23) },
            { FriendlyName.WeaponColor72, Color.FromArgb(200, 169, 71, 68) },
            { FriendlyName.WeaponColor73, Color.FromArgb(200, 177, 108, 81) },
            { FriendlyName.HudColorOrange, Color.FromArgb(200, 55, 28, 37) },
            { FriendlyName.HudColorOrangeOraqLite, Color.FromArgb(200, 188, 25, 23) },
            { FriendlyName.HudColorDarkOrange, Color.FromArgb(200, 212, 74, 23) },
            { FriendlyName.WeaponColor77, Color.FromArgb(200, 212, 74, 23) },
            { FriendlyName.HudColorYellow, Color.FromArgb(200, 247, 134, 22) },
            { FriendlyName.HudColorYellowOraqLite, Color.FromArgb(200, 242, 125, 32) },
            { FriendlyName.HudColorDarkYellowTypeLite, Color.FromArgb(200, 242, 173, 46) },
            { FriendlyName.HudColorYellowOrange, Color.FromArgb(200, 249, 164, 88) },
            { FriendlyName.WeaponColor82, Color.FromArgb(200, 255, 165, 0) },
            { FriendlyName.HudColorDarkYellow, Color.FromArgb(200, 255, 255, 0) },
            { FriendlyName.WeaponColor84, Color.FromArgb(200, 255, 215, 0) },
            { FriendlyName.WeaponColor85, Color.FromArgb(200, 194, 148, 79) },
            { FriendlyName.WeaponColor86, Color.FromArgb(200, 255, 207, 32) },
            { FriendlyName.WeaponColor87, Color.FromArgb(200, 251, 226, 18) },
            { FriendlyName.WeaponColor88, Color.FromArgb(200, 145, 101, 50) },
            { FriendlyName.WeaponColor89, Color.FromArgb(200, 224, 225, 61) },
            { FriendlyName.WeaponColor90, Color.FromArgb(200, 241, 204, 64) },
            { FriendlyName.WeaponColor91, Color.FromArgb(200, 255, 201, 31) },
            { FriendlyName.WeaponColor92, Color.FromArgb(200, 80, 50, 24) },
            { FriendlyName.WeaponColor93, Color.FromArgb(200, 71, 63, 43) },
            { FriendlyName.WeaponColor94, Color.FromArgb(200, 34, 27, 25) },
            { FriendlyName.WeaponColor95, Color.FromArgb(200, 101, 63, 35) },
            { FriendlyName.WeaponColor96, Color.FromArgb(200, 119, 92, 62) },
            { FriendlyName.WeaponColor97, Color.FromArgb(200, 172, 153, 117) },
            { FriendlyName.WeaponColor98, Color.FromArgb(200, 108, 107, 75) },
            { FriendlyName.WeaponColor99, Color.FromArgb(200, 64, 46, 43) },
            { FriendlyName.WeaponColor100, Color.FromArgb(200, 164, 150, 95) },
            { FriendlyName.WeaponColor101, Color.FromArgb(200, 70, 35, 26) },
            { FriendlyName.WeaponColor102, Color.FromArgb(200, 117, 43, 25) },
            { FriendlyName.WeaponColor103, Color.FromArgb(200, 191, 174, 123) },
            { FriendlyName.WeaponColor104, Color.FromArgb(200, 223, 213, 178) },
            { FriendlyName.WeaponColor105, Color.FromArgb(200, 58, 42, 27) },
            { FriendlyName.WeaponColor106, Color.FromArgb(200, 120, 95, 51) },
            { FriendlyName.WeaponColor107, Color.FromArgb(200, 181, 160, 121) },
            { FriendlyName.WeaponColor108, Color.FromArgb(200, 176, 171, 148) },
            { FriendlyName.WeaponColor109, Color.FromArgb(200, 69, 56, 49) },
            { FriendlyName.WeaponColor110, Color.FromArgb(200, 42, 40, 43) },
            { FriendlyName.WeaponColor111, Color.FromArgb(200, 114, 108, 87) },
            { FriendlyName.WeaponColor112, Color.FromArgb(200, 188, 172, 143) },
            { FriendlyName.WeaponColor113, Color.FromArgb(200, 122, 108, 85) },
            { FriendlyName.WeaponColor114, Color.FromArgb(200, 195, 180, 146) },
            { FriendlyName.WeaponColor115, Color.FromArgb(200, 122, 100, 64) },
            { FriendlyName.WeaponColor116, Color.FromArgb(200, 127, 106, 72) },
            { FriendlyName.WeaponColor117, Color.FromArgb(200, 128, 0, 128) },
            { FriendlyName.HudColorPinkDark, Color.FromArgb(200, 98, 18, 118) },
            { FriendlyName.WeaponColor119, Color.FromArgb(200, 107, 31, 123) },
            { FriendlyName.WeaponColor120, Color.FromArgb(200, 30, 29, 34) },
            { FriendlyName.HudColorTransparent, Color.FromArgb(200, 12, 13, 24) },
            { FriendlyName.WeaponColor122, Color.FromArgb(200, 140, 140, 140) },
            { FriendlyName.WeaponColor123, Color.FromArgb(200, 28, 29, 33) },
            { FriendlyName.HudColorNotMapped, Color.FromArgb(200, 28, 29, 33) },
            { FriendlyName.WeaponColor125, Color.FromArgb(200, 50, 56, 61) },
            { FriendlyName.HudColorEnemy, Color.FromArgb(200, 69, 75, 79) },
            { FriendlyName.WeaponColor127, Color.FromArgb(200, 153, 157, 160) },
            { FriendlyName.WeaponColor128, Color.FromArgb(200, 194, 196, 198) },
            { FriendlyName.WeaponColor129, Color.FromArgb(200, 151, 154, 151) },
            { FriendlyName.WeaponColor130, Color.FromArgb(200, 99, 115, 128) },
            { FriendlyName.WeaponColor131, Color.FromArgb(200, 99, 98, 92) },
            { FriendlyName.WeaponColor132, Color.FromArgb(200, 60, 63, 71) },
            { FriendlyName.WeaponColor133, Color.FromArgb(200, 68, 78, 84) },
            { FriendlyName.WeaponColor134, Color.FromArgb(200, 29, 33, 41) },
            { FriendlyName.WeaponColor135, Color.FromArgb(200, 19, 24, 31) },
            { FriendlyName.WeaponColor136, Color.FromArgb(200, 38, 40, 42) },
            { FriendlyName.WeaponColor137, Color.FromArgb(200, 81, 85, 84) },
            { FriendlyName.WeaponColor138, Color.FromArgb(200, 21, 25, 33) },
            { FriendlyName.WeaponColor139, Color.FromArgb(200, 30, 36, 41) },
            { FriendlyName.WeaponColor140, Color.FromArgb(200, 51, 58, 60) },
            { FriendlyName.WeaponColor141, Color.FromArgb(200, 140, 144, 149) },
            { FriendlyName.WeaponColor142, Color.FromArgb(200, 57, 67, 77) },
            { FriendlyName.WeaponColor143, Color.FromArgb(200, 80, 98, 114) },
            { FriendlyName.WeaponColor144, Color.FromArgb(200, 30, 35, 47) },
            { FriendlyName.WeaponColor145, Color.FromArgb(200, 54, 58, 63) },
            { FriendlyName.WeaponColor146, Color.FromArgb(200, 160, 161, 153) },
            { FriendlyName.WeaponColor147, Color.FromArgb(200, 211, 211, 211) },
            { FriendlyName.WeaponColor148, Color.FromArgb(200, 183, 191, 202) },
            { FriendlyName.WeaponColor149, Color.FromArgb(200, 119, 135, 148) },
            { FriendlyName.WeaponColor150, Color.FromArgb(200, 106, 116, 124) },
            { FriendlyName.WeaponColor151, Color.FromArgb(200, 53, 65, 88) },
            { FriendlyName.WeaponColor152, Color.FromArgb(200, 155, 160, 168) },
            { FriendlyName.WeaponColor153, Color.FromArgb(200, 88, 112, 161) },
            { FriendlyName.WeaponColor154, Color.FromArgb(200, 247, 237, 213) },
            { FriendlyName.WeaponColor155, Color.FromArgb(200, 234, 234, 234) },
            { FriendlyName.WeaponColor156, Color.FromArgb(200, 129, 130, 127) },
            { FriendlyName.WeaponColor157, Color.FromArgb(200, 0, 0, 0) },
            { FriendlyName.WeaponColor158, Color.FromArgb(200, 13, 17, 22) },
            { FriendlyName.WeaponColor159, Color.FromArgb(200, 14, 13, 20) },
            { FriendlyName.WeaponColor160, Color.FromArgb(200, 17, 20, 26) },
            { FriendlyName.WeaponColor161, Color.FromArgb(200, 255, 255, 255) },
            { FriendlyName.WeaponColor162, Color.FromArgb(200, 240, 240, 240) },
            { FriendlyName.WeaponColor163, Color.FromArgb(200, 234, 234, 234) },
            { FriendlyName.HudColorImaNetPlayer, Color.FromArgb(200, 255, 255, 246) },
            { FriendlyName.WeaponColor165, Color.FromArgb(200, 234, 230, 222) },
            { FriendlyName.WeaponColor166, Color.FromArgb(200, 223, 221, 208) },
            { FriendlyName.WeaponColor167, Color.FromArgb(200, 252, 249, 241) },
            { FriendlyName.WeaponColor168, Color.FromArgb(200, 255, 255, 251) },
            { FriendlyName.WeaponColor169, Color.FromArgb(200, 255, 255, 255) },
            { FriendlyName.WeaponColor170, Color.FromArgb(200, 255, 192, 203) },
            { FriendlyName.WeaponColor171, Color.FromArgb(200, 242, 31, 153) },
            { FriendlyName.WeaponColor172, Color.FromArgb(200, 253, 214, 205) },
            { FriendlyName.WeaponColor173, Color.FromArgb(200, 223, 88, 145) },
            { FriendlyName.WeaponColor174, Color.FromArgb(200, 0, 255, 255) },
            { FriendlyName.WeaponColor175, Color.FromArgb(200, 152, 210, 35) },
            { FriendlyName.WeaponColor176, Color.FromArgb(200, 155, 140, 120) }
        };

    /// <summary>
    /// Maps a colour back to its position in colorNames, so a stored colour can select the
    /// matching entry again. The match is exact on all four ARGB channels, alpha included.
    /// Every table entry has alpha 200, so a colour with any other alpha falls through to 0.
    /// System.Drawing.Color equality also compares whether a colour is a named or known colour,
    /// so a named colour never equals a FromArgb entry even when its channels agree.
    /// </summary>
    private int GetColorIndex(Color targetColor)
    {
        // Ищем ключ по значению цвета (с учетом прозрачности)
        var matchedEntry = barColorOptions.FirstOrDefault(entry => entry.Value == targetColor);

        // FirstOrDefault yields a default pair with a null Key when nothing matches, and the
        // IsNullOrEmpty test turns that into 0. Index 0 is also NotMapped's own position, so
        // "no match" and "matched NotMapped" both return 0 and cannot be told apart. Several
        // entries share one colour, e.g. IidFlower and HudColorPink are both (200, 21, 92,
        // 45), so only whichever of them is enumerated first can ever be returned. A key found
        // in barColorOptions but absent from colorNames would make IndexOf return -1.
        return !string.IsNullOrEmpty(matchedEntry.Key) ? colorNames.IndexOf(matchedEntry.Key) : 0;
    }
}

// The colour names of the colour lists, each the plainest label its name gives.
internal static class FriendlyName
{
    /// <summary>
    /// The constants here are sorted by identifier, with digits compared as characters, so
    /// WeaponColor100 comes before WeaponColor25. This order sets nothing. An entry's index comes
    /// only from its place in colorNames. For example, HudColorAsh is at 18 there, after
    /// HudColorFriendly at 16 and HudColorNeutral at 17, so a colour equal to (200, 159, 158, 138)
    /// gives 18.
    /// </summary>
    public const string HudColorAsh = "Hud color ash";
    /// <summary>
    /// Keys are compared with the default string comparer, which is ordinal and case-sensitive.
    /// Editing the spelling or case of a value here changes the label and the key together. Both
    /// tables pick up the change because they name the constant instead of repeating the literal.
    /// </summary>
    public const string HudColorBlack = "Hud color black";
    /// <summary>
    /// Each value is const, so the compiler copies it into every place that uses it, including both
    /// table initializers. The class is internal, so only this assembly reads these values, and
    /// rebuilding it applies any change.
    /// </summary>
    public const string HudColorBlipNet = "Hud color blip net";
    /// <summary>
    /// HudColorBombFused is at index 47 in colorNames, the last slot of the sixth row of eight.
    /// Each index is row times eight plus column, counting both from zero, so index 47 is 5 × 8 +
    /// 7.
    /// </summary>
    public const string HudColorBombFused = "Hud color bomb fused";
    public const string HudColorBriefcaseDark = "Hud color briefcase dark";
    /// <summary>
    /// HudColorBriefcaseLight is at index 10 and HudColorBriefcaseDark at 52. Names that share a
    /// stem are not kept next to each other in colorNames, so the shared stem says nothing about
    /// their indexes.
    /// </summary>
    public const string HudColorBriefcaseLight = "Hud color briefcase light";
    public const string HudColorBrilliantLight = "Hud color brilliant light";
    public const string HudColorButtred = "Hud color buttred";
    /// <summary>
    /// HudColorDamping opens the second row of colorNames at index 8. Its colour (200, 27, 103,
    /// 112) matches no other entry, so GetColorIndex maps that colour back to 8 and to nothing
    /// else.
    /// </summary>
    public const string HudColorDamping = "Hud color damping";
    public const string HudColorDarkAkordeon = "Hud color dark akordeon";
    /// <summary>
    /// HudColorDarkOrange at index 75 and WeaponColor77 at index 76 both map to (200, 212, 74, 23).
    /// For that colour, GetColorIndex can return only one of those two indexes: the one belonging
    /// to whichever pair the dictionary search reaches first.
    /// </summary>
    public const string HudColorDarkOrange = "Hud color dark orange";
    /// <summary>
    /// A label's wording is not tied to its channels. HudColorDarkYellow maps to (200, 255, 255, 0)
    /// only because barColorOptions says so, and its colour can change without any change here.
    /// </summary>
    public const string HudColorDarkYellow = "Hud color dark yellow";
    public const string HudColorDarkYellowTypeLite = "Hud color dark yellow type lite";
    /// <summary>
    /// HudColorEnemy is at index 125 in colorNames, the slot a WeaponColor126 would take. Each
    /// WeaponColorN is at index N - 1, and the names without a number fill the slots the numbered
    /// series skips.
    /// </summary>
    public const string HudColorEnemy = "Hud color enemy";
    public const string HudColorFriendly = "Hud color friendly";
    /// <summary>
    /// HudColorImaNetPlayer fills index 163, the slot a WeaponColor164 would take. Moving it within
    /// colorNames would shift by one the index of every entry between its old place and its new
    /// one.
    /// </summary>
    public const string HudColorImaNetPlayer = "Hud color ima net player";
    /// <summary>
    /// HudColorKorcheg is at index 15, which closes the second row, and KorchegoNet is at 13. They
    /// are separate keys with different text, and their colours differ: (200, 45, 54, 42) and (200,
    /// 101, 134, 127).
    /// </summary>
    public const string HudColorKorcheg = "Hud color korcheg";
    public const string HudColorLightningYellow = "Hud color lightning yellow";
    public const string HudColorMePlayer = "Hud color me player";
    public const string HudColorNetPlayer3 = "Hud color net player 3";
    public const string HudColorNetPlayer3Dark = "Hud color net player 3 dark";
    public const string HudColorNetPlayer4 = "Hud color net player 4";
    public const string HudColorNetPlayer4Dark = "Hud color net player 4 dark";
    public const string HudColorNeutral = "Hud color neutral";
    /// <summary>
    /// HudColorNotMapped is a different key from NotMapped, with its own text and its own position:
    /// 123 here, 0 for NotMapped. Its colour (200, 28, 29, 33) is the same as that of
    /// WeaponColor123 at index 122, so GetColorIndex maps that colour to only one of 122 and 123.
    /// </summary>
    public const string HudColorNotMapped = "Hud color not mapped";
    public const string HudColorOrange = "Hud color orange";
    public const string HudColorOrangeOraqLite = "Hud color orange oraq lite";
    public const string HudColorOrangeSupercaropal = "Hud color orange supercaropal";
    public const string HudColorPink = "Hud color pink";
    /// <summary>
    /// HudColorPinkDark is at index 117, between WeaponColor117 at 116 and WeaponColor119 at 118,
    /// in the slot a WeaponColor118 would take.
    /// </summary>
    public const string HudColorPinkDark = "Hud color pink dark";
    /// <summary>
    /// HudColorPopupDark opens the seventh row at index 48. Within that row, HudColorStuntRaceLight
    /// is at 51, HudColorBriefcaseDark at 52 and HudColorRedLightDark at 53.
    /// </summary>
    public const string HudColorPopupDark = "Hud color popup dark";
    public const string HudColorRedLight = "Hud color red light";
    public const string HudColorRedLightDark = "Hud color red light dark";
    public const string HudColorShadowRed = "Hud color shadow red";
    public const string HudColorStuntRaceLight = "Hud color stunt race light";
    /// <summary>
    /// The name does not set the channels. HudColorTransparent is (200, 12, 13, 24), with the same
    /// alpha of 200 as every other entry. It is at index 120, where a WeaponColor121 would be.
    /// </summary>
    public const string HudColorTransparent = "Hud color transparent";
    public const string HudColorVisitedPoint = "Hud color visited point";
    public const string HudColorWastedRed = "Hud color wasted red";
    public const string HudColorWeaponBlipRed = "Hud color weapon blip red";
    public const string HudColorWeaponBlipRedLight = "Hud color weapon blip red light";
    public const string HudColorWhiteAkkordeon = "Hud color white akkordeon";
    public const string HudColorWhiteBorderHigh = "Hud color white border high";
    /// <summary>
    /// HudColorYellow is at index 77, just after WeaponColor77 at 76. Its colour (200, 247, 134,
    /// 22) appears only once, so GetColorIndex maps that colour back to 77.
    /// </summary>
    public const string HudColorYellow = "Hud color yellow";
    public const string HudColorYellowOrange = "Hud color yellow orange";
    public const string HudColorYellowOraqLite = "Hud color yellow oraq lite";
    /// <summary>
    /// IidFlower is the second entry of colorNames, so its index is 1. HudColorPink, which has the
    /// same colour, is at index 7.
    /// </summary>
    public const string IidFlower = "Iid flower";
    public const string KorchegoNet = "Korchego net";
    /// <summary>
    /// NotMapped must stay first in colorNames. GetColorIndex falls back to 0 when no colour
    /// matches, so putting any other name first would make every unmatched colour select that name.
    /// Its own colour is alpha 200, red 200, green 124, blue 252.
    /// </summary>
    public const string NotMapped = "Not mapped";
    public const string VectorBeige = "Vector beige";
    /// <summary>
    /// A shared prefix does not group entries in colorNames: the Vector names are at 11, 12, 21,
    /// 22, 23 and 37. VectorBlack is at 21, with channels (0, 255, 0) taken from barColorOptions
    /// and not from its name.
    /// </summary>
    public const string VectorBlack = "Vector black";
    public const string VectorDarkGray = "Vector dark gray";
    public const string VectorDarkRed = "Vector dark red";
    public const string VectorGray = "Vector gray";
    public const string VectorRed = "Vector red";
    /// <summary>
    /// Each WeaponColorN is at index N - 1 in colorNames, so WeaponColor100 is at 99. The rule
    /// holds only while the number of entries before it stays the same. Inserting one earlier in
    /// colorNames would move it to 100 and leave its name's number one behind.
    /// </summary>
    public const string WeaponColor100 = "Weapon color 100";
    public const string WeaponColor101 = "Weapon color 101";
    public const string WeaponColor102 = "Weapon color 102";
    public const string WeaponColor103 = "Weapon color 103";
    public const string WeaponColor104 = "Weapon color 104";
    public const string WeaponColor105 = "Weapon color 105";
    public const string WeaponColor106 = "Weapon color 106";
    public const string WeaponColor107 = "Weapon color 107";
    public const string WeaponColor108 = "Weapon color 108";
    public const string WeaponColor109 = "Weapon color 109";
    public const string WeaponColor110 = "Weapon color 110";
    public const string WeaponColor111 = "Weapon color 111";
    public const string WeaponColor112 = "Weapon color 112";
    public const string WeaponColor113 = "Weapon color 113";
    public const string WeaponColor114 = "Weapon color 114";
    public const string WeaponColor115 = "Weapon color 115";
    public const string WeaponColor116 = "Weapon color 116";
    public const string WeaponColor117 = "Weapon color 117";
    /// <summary>
    /// The numbered series skips 118 and 121 because other names hold those slots. The number in a
    /// name is never used as an index; GetColorIndex finds positions only with IndexOf on
    /// colorNames.
    /// </summary>
    public const string WeaponColor119 = "Weapon color 119";
    public const string WeaponColor120 = "Weapon color 120";
    public const string WeaponColor122 = "Weapon color 122";
    public const string WeaponColor123 = "Weapon color 123";
    public const string WeaponColor125 = "Weapon color 125";
    public const string WeaponColor127 = "Weapon color 127";
    public const string WeaponColor128 = "Weapon color 128";
    public const string WeaponColor129 = "Weapon color 129";
    public const string WeaponColor130 = "Weapon color 130";
    public const string WeaponColor131 = "Weapon color 131";
    public const string WeaponColor132 = "Weapon color 132";
    public const string WeaponColor133 = "Weapon color 133";
    public const string WeaponColor134 = "Weapon color 134";
    public const string WeaponColor135 = "Weapon color 135";
    public const string WeaponColor136 = "Weapon color 136";
    public const string WeaponColor137 = "Weapon color 137";
    public const string WeaponColor138 = "Weapon color 138";
    public const string WeaponColor139 = "Weapon color 139";
    /// <summary>
    /// From WeaponColor127 at index 126 through WeaponColor163 at 162, colorNames holds an unbroken
    /// run of numbered names, 37 in all. Inside that run, index equals the number minus one with no
    /// exceptions.
    /// </summary>
    public const string WeaponColor140 = "Weapon color 140";
    public const string WeaponColor141 = "Weapon color 141";
    public const string WeaponColor142 = "Weapon color 142";
    public const string WeaponColor143 = "Weapon color 143";
    public const string WeaponColor144 = "Weapon color 144";
    public const string WeaponColor145 = "Weapon color 145";
    public const string WeaponColor146 = "Weapon color 146";
    public const string WeaponColor147 = "Weapon color 147";
    public const string WeaponColor148 = "Weapon color 148";
    public const string WeaponColor149 = "Weapon color 149";
    public const string WeaponColor150 = "Weapon color 150";
    public const string WeaponColor151 = "Weapon color 151";
    public const string WeaponColor152 = "Weapon color 152";
    public const string WeaponColor153 = "Weapon color 153";
    public const string WeaponColor154 = "Weapon color 154";
    /// <summary>
    /// WeaponColor155 at 154 and WeaponColor163 at 162 share (200, 234, 234, 234). WeaponColor161
    /// at 160 and WeaponColor169 at 168 share (200, 255, 255, 255). For each of those two colours,
    /// GetColorIndex selects only one of its two entries.
    /// </summary>
    public const string WeaponColor155 = "Weapon color 155";
    public const string WeaponColor156 = "Weapon color 156";
    public const string WeaponColor157 = "Weapon color 157";
    public const string WeaponColor158 = "Weapon color 158";
    public const string WeaponColor159 = "Weapon color 159";
    public const string WeaponColor160 = "Weapon color 160";
    public const string WeaponColor161 = "Weapon color 161";
    public const string WeaponColor162 = "Weapon color 162";
    public const string WeaponColor163 = "Weapon color 163";
    public const string WeaponColor165 = "Weapon color 165";
    public const string WeaponColor166 = "Weapon color 166";
    public const string WeaponColor167 = "Weapon color 167";
    public const string WeaponColor168 = "Weapon color 168";
    public const string WeaponColor169 = "Weapon color 169";
    public const string WeaponColor170 = "Weapon color 170";
    public const string WeaponColor171 = "Weapon color 171";
    public const string WeaponColor172 = "Weapon color 172";
    public const string WeaponColor173 = "Weapon color 173";
    public const string WeaponColor174 = "Weapon color 174";
    public const string WeaponColor175 = "Weapon color 175";
    /// <summary>
    /// WeaponColor176 is the last entry of colorNames, at index 175. A new colour needs a constant
    /// here, an entry in barColorOptions and a place in colorNames. Appending it after
    /// WeaponColor176 gives it index 176 and leaves every existing index unchanged.
    /// </summary>
    public const string WeaponColor176 = "Weapon color 176";
    /// <summary>
    /// WeaponColor25 has the lowest number in its series and is the first numbered name, at index
    /// 24, the first slot of the fourth row; indexes 0 to 23 all belong to names without a number.
    /// Tracing GetColorIndex: (200, 28, 37, 65) matches only this key, and IndexOf returns 24.
    /// </summary>
    public const string WeaponColor25 = "Weapon color 25";
    public const string WeaponColor32 = "Weapon color 32";
    public const string WeaponColor35 = "Weapon color 35";
    public const string WeaponColor36 = "Weapon color 36";
    public const string WeaponColor40 = "Weapon color 40";
    public const string WeaponColor41 = "Weapon color 41";
    public const string WeaponColor42 = "Weapon color 42";
    public const string WeaponColor44 = "Weapon color 44";
    public const string WeaponColor45 = "Weapon color 45";
    public const string WeaponColor46 = "Weapon color 46";
    public const string WeaponColor47 = "Weapon color 47";
    public const string WeaponColor50 = "Weapon color 50";
    public const string WeaponColor51 = "Weapon color 51";
    public const string WeaponColor55 = "Weapon color 55";
    /// <summary>
    /// Deleting a constant makes every table entry that names it fail to compile. Neither table can
    /// quietly lose a name that the other still lists.
    /// </summary>
    public const string WeaponColor56 = "Weapon color 56";
    public const string WeaponColor57 = "Weapon color 57";
    public const string WeaponColor58 = "Weapon color 58";
    public const string WeaponColor59 = "Weapon color 59";
    public const string WeaponColor60 = "Weapon color 60";
    public const string WeaponColor61 = "Weapon color 61";
    public const string WeaponColor62 = "Weapon color 62";
    public const string WeaponColor63 = "Weapon color 63";
    public const string WeaponColor64 = "Weapon color 64";
    public const string WeaponColor65 = "Weapon color 65";
    public const string WeaponColor66 = "Weapon color 66";
    public const string WeaponColor67 = "Weapon color 67";
    public const string WeaponColor68 = "Weapon color 68";
    public const string WeaponColor69 = "Weapon color 69";
    public const string WeaponColor70 = "Weapon color 70";
    public const string WeaponColor71 = "Weapon color 71";
    public const string WeaponColor72 = "Weapon color 72";
    public const string WeaponColor73 = "Weapon color 73";
    public const string WeaponColor77 = "Weapon color 77";
    /// <summary>
    /// Between WeaponColor73 at index 72 and WeaponColor82 at 81, slots 73 to 80 hold
    /// HudColorOrange, HudColorOrangeOraqLite, HudColorDarkOrange, WeaponColor77, HudColorYellow,
    /// HudColorYellowOraqLite, HudColorDarkYellowTypeLite and HudColorYellowOrange.
    /// </summary>
    public const string WeaponColor82 = "Weapon color 82";
    public const string WeaponColor84 = "Weapon color 84";
    public const string WeaponColor85 = "Weapon color 85";
    public const string WeaponColor86 = "Weapon color 86";
    public const string WeaponColor87 = "Weapon color 87";
    public const string WeaponColor88 = "Weapon color 88";
    public const string WeaponColor89 = "Weapon color 89";
    public const string WeaponColor90 = "Weapon color 90";
    public const string WeaponColor91 = "Weapon color 91";
    public const string WeaponColor92 = "Weapon color 92";
    public const string WeaponColor93 = "Weapon color 93";
    public const string WeaponColor94 = "Weapon color 94";
    public const string WeaponColor95 = "Weapon color 95";
    public const string WeaponColor96 = "Weapon color 96";
    public const string WeaponColor97 = "Weapon color 97";
    public const string WeaponColor98 = "Weapon color 98";
    /// <summary>
    /// WeaponColor99 sorts last here because the character 9 comes after 1 through 8. In colorNames
    /// it is at index 98, before WeaponColor100 at 99.
    /// </summary>
    public const string WeaponColor99 = "Weapon color 99";
}
