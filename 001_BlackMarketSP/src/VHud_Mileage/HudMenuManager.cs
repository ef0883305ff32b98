using NativeUI;
using System;
using System.Collections.Generic;
using System.Linq;
using Color = System.Drawing.Color;
using Point = System.Drawing.Point;

namespace VHud_Mileage
{
    public partial class HudMenuManager
    {
        private UIMenu _mainMenu;
        private MenuPool _menuPool;
        private VHud_Mod _mainScript;

        /// <summary>
        /// Field initializers, including both colour tables, run before this body. Both fields must
        /// be set before InitializeMainMenu, which uses _menuPool on its first lines. Constructing
        /// the manager therefore builds every menu and registers it with the pool in one step.
        /// </summary>
        public HudMenuManager(VHud_Mod mainScript, MenuPool menuPool)
        {
            _mainScript = mainScript;
            _menuPool = menuPool;
            InitializeMainMenu();
        }
        /// <summary>
        /// The order here defines the indexes GetColorIndex returns: NotMapped is 0, IidFlower is
        /// 1, and so on up to WeaponColor176 at 175 (22 rows of 8 = 176 entries). It must hold
        /// exactly the keys of WeaponColors; inserting or reordering entries shifts every later
        /// index.
        /// </summary>
        readonly List<string> WeaponTypes = new List<string>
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
        /// Keys must be distinct strings. A repeated key makes the collection initializer throw
        /// ArgumentException while the manager is being constructed, before any menu exists. The
        /// alpha of 200 on every entry is part of what GetColorIndex matches against.
        /// </summary>
        readonly Dictionary<string, Color> WeaponColors = new Dictionary<string, Color>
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
        private void InitializeMainMenu()
        {
            _mainMenu = new UIMenu(FriendlyName.HudMainMenu, FriendlyName.HudSubtitle);
            // Registered with the pool so the pool's processing covers this menu; the same applies
            // to every submenu below.
            _menuPool.Add(_mainMenu);
            // Each menu creates its own Sprite with the same texture dictionary, texture name and
            // 431x107 size. Keep these four calls in step so all banners look alike.
            Sprite header = new Sprite(FriendlyName.HudBannerDict, FriendlyName.HudInteractionText, new Point(0,0), new System.Drawing.Size(431, 107));
            _mainMenu.SetBannerType(header);
#pragma warning disable format
            // Each submenu factory is called here, while the array is being built, so the submenus
            // are created and added to the pool in this order, after the main menu. The order also
            // fixes the order of the buttons.
            var menuItems = new[]
            {
                (FriendlyName.HudPauseMenu, HudPauseMenu()),
                (FriendlyName.HudOptionsMenu, HudOptionsMenu()),
                (FriendlyName.HudAppsPause, AppsPause()),
                (FriendlyName.HudStoryMenu, HudKpercMenu()),
                (FriendlyName.HudCharacterMenu, HudCharacterMenu()),
                (FriendlyName.HudHelpMenu, HudHelpMenu()),
                (FriendlyName.HudExtraMenu, HudTurnsMenu()),
                (FriendlyName.HudOnlineMenu, HudBonusesMenu()),
                (FriendlyName.HudDLCMenu, HudLangMenu()),
                (FriendlyName.HudSocialClubMenu, HudScaleformMenu()),
                (FriendlyName.HudTutorialMenu, HudVersionMenu())
            };
#pragma warning restore format
            // Deconstructs each tuple into the button text and the submenu it opens.
            foreach (var (text, menu) in menuItems)
            {
                var menuButton = new UIMenuItem(text);
                // The arrow label marks the button as one that opens a submenu rather than running
                // an action.
                menuButton.SetRightLabel(FriendlyName.HudSmallArrow);
                _mainMenu.AddItem(menuButton);
                // Binding makes activating this button open the submenu, so every entry in
                // menuItems needs a non-null menu.
                _mainMenu.BindMenuToItem(menu, menuButton);
            }
        }
        /// <summary>
        /// Builds the submenu of toggles for the radar, the menu hint and GPS footsteps. Each item
        /// only runs its action; the item itself keeps no state.
        /// </summary>
        private UIMenu HudPauseMenu()
        {
            UIMenu pauseMenu = new UIMenu(FriendlyName.HudPauseMenu, FriendlyName.HudPauseSubtitle);
            _menuPool.Add(pauseMenu);
            Sprite header = new Sprite(FriendlyName.HudBannerDict, FriendlyName.HudInteractionText, new Point(0, 0), new System.Drawing.Size(431, 107));
            pauseMenu.SetBannerType(header);
#pragma warning disable format
            // The (Action) casts give each tuple a delegate type. A bare method group has no type
            // of its own, so without them the element type of the implicitly typed array could not
            // be inferred.
            var list = new[]
            {
                (FriendlyName.HudTurnRadar, (Action)TurnRadar),
                (FriendlyName.HudMenuHint, (Action)HudMenuHint),
                (FriendlyName.HudTurnGpsFootsteps, (Action)TurnGPSFootsteps)
            };
#pragma warning restore format
            foreach (var (label, action) in list)
            {
                var item = new UIMenuItem(label);
                // Each foreach iteration has its own variable, so the lambda captures that item's
                // action and not the last one in the list. The discards ignore the sender and item
                // arguments.
                item.Activated += (_, __) => action();
                pauseMenu.AddItem(item);
            }
            return pauseMenu;
        }
        /// <summary>
        /// Builds the submenu of colour, marker and background options; like the pause menu, each
        /// item only triggers its action.
        /// </summary>
        private UIMenu HudOptionsMenu()
        {
            UIMenu optionsMenu = new UIMenu(FriendlyName.HudOptionsTitle, FriendlyName.HudOptionsSubtitle);
            _menuPool.Add(optionsMenu);
            Sprite header = new Sprite(FriendlyName.HudBannerDict, FriendlyName.HudInteractionText, new Point(0, 0), new System.Drawing.Size(431, 107));
            optionsMenu.SetBannerType(header);
#pragma warning disable format
            // Same cast as in HudPauseMenu; the list order is the order the items appear in.
            var list = new[]
            {
                (FriendlyName.HudWeaponColorGang, (Action)WeaponsColorGang),
                (FriendlyName.HudBlipNetwork, (Action)ColorBlipNetwork),
                (FriendlyName.HudRadarMarkerColor, (Action)RadarMarkerColor),
                (FriendlyName.HudUndergroundMode, (Action)UndergroundMode),
                (FriendlyName.HudColorBGtype, (Action)CycleBgType),
                (FriendlyName.HudTrailers, (Action)Trails),
                (FriendlyName.HudCycleBgRadar, (Action)CycleRadarBackground)
            };
#pragma warning restore format
            foreach (var (label, action) in list)
            {
                var item = new UIMenuItem(label);
                item.Activated += (_, __) => action();
                optionsMenu.AddItem(item);
            }
            return optionsMenu;
        }
        /// <summary>
        /// Builds the radar zoom submenu. Unlike the other factories, the action list is prepared
        /// before the menu is created, which makes no difference to the result.
        /// </summary>
        private UIMenu AppsPause()
        {
#pragma warning disable format
            // The order here is the order of the zoom items in the menu.
            var Radar = new[]
            {
                (FriendlyName.HudRadarSmall, (Action)RadarZoomSmall),
                (FriendlyName.HudRadarSmaller, (Action)RadarZoomSmaller),
                (FriendlyName.HudRadarClock, (Action)RadarZoomClock),
                (FriendlyName.HudRadarAlternate, (Action)RadarZoomAlternate)
            };
#pragma warning restore format
            UIMenu RadarMenu = new UIMenu(FriendlyName.HudAppsPause, FriendlyName.HudAppsSubtitle);
            _menuPool.Add(RadarMenu);
            Sprite header = new Sprite(FriendlyName.HudBannerDict, FriendlyName.HudInteractionText, new Point(0, 0), new System.Drawing.Size(431, 107));
            RadarMenu.SetBannerType(header);
            // Items are added after the banner is set, matching the other submenus.
            foreach (var (label, action) in Radar)
            {
                var item = new UIMenuItem(label);
                item.Activated += (_, __) => action();
                RadarMenu.AddItem(item);
            }
            return RadarMenu;
        }

        /// <summary>
        /// Maps a colour back to its position in WeaponTypes, so a stored colour can select the
        /// matching entry again. The match is exact on all four ARGB channels, alpha included.
        /// Every table entry has alpha 200, so a colour with any other alpha falls through to 0.
        /// System.Drawing.Color equality also compares whether a colour is a named or known colour,
        /// so a named colour never equals a FromArgb entry even when its channels agree.
        /// </summary>
        private int GetColorIndex(Color targetColor)
        {
            // Ищем ключ по значению цвета (с учетом прозрачности)
            var matchedEntry = WeaponColors.FirstOrDefault(entry => entry.Value == targetColor);

            // FirstOrDefault yields a default pair with a null Key when nothing matches, and the
            // IsNullOrEmpty test turns that into 0. Index 0 is also NotMapped's own position, so
            // "no match" and "matched NotMapped" both return 0 and cannot be told apart. Several
            // entries share one colour, e.g. IidFlower and HudColorPink are both (200, 21, 92,
            // 45), so only whichever of them is enumerated first can ever be returned. A key found
            // in WeaponColors but absent from WeaponTypes would make IndexOf return -1.
            return !string.IsNullOrEmpty(matchedEntry.Key) ? WeaponTypes.IndexOf(matchedEntry.Key) : 0;
        }

    }
}
