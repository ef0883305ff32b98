/*
 * Holds hard-coded settings for a black market feature: a level table, a prompt in several
 * languages, icon strings, the market definitions with their dealer ped, blip and priced items,
 * and the pickup locations with the style of their route blip. All of it is public static data
 * built in field initializers, so it is ready when the class is first used and needs no setup
 * calls. The nested config classes carry only public fields and have no constructors, so any field
 * an initializer leaves out keeps its default of null, zero or false.
 */
using System.Collections.Generic;
using GTA.Math;

namespace BlackMarketSP
{
    public static class BlackMarketConfig
    {
        // ── Level system ──
        public static bool UseLevels = true;

        /// <summary>
        /// Unlike the readonly tables below, this field and UseLevels are ordinary mutable static
        /// fields, so other code can change them at run time.
        /// </summary>
        public static bool GlobalLevel = false;

        /// <summary>
        /// Keys run from 1 to 30, and each value is 100 times one less than its key, so level 1
        /// maps to 0 and level 5 maps to 400. Readonly fixes only the reference, so entries can
        /// still be added or changed.
        /// </summary>
        public static readonly Dictionary<int, int> Levels = new Dictionary<int, int>
        {
            {1, 0},{2, 100},{3, 200},{4, 300},{5, 400},{6, 500},{7, 600},{8, 700},{9, 800},{10, 900},
            {11, 1000},{12, 1100},{13, 1200},{14, 1300},{15, 1400},{16, 1500},{17, 1600},{18, 1700},{19, 1800},{20, 1900},
            {21, 2000},{22, 2100},{23, 2200},{24, 2300},{25, 2400},{26, 2500},{27, 2600},{28, 2700},{29, 2800},{30, 2900}
        };

        /// <summary>
        /// Keyed by two-letter language code. Every entry keeps the same ~INPUT_CONTEXT~ token, so
        /// the placeholder is there whichever language is picked.
        /// </summary>
        public static readonly Dictionary<string, string> Lang = new Dictionary<string, string>
        {
            {"en","Press ~INPUT_CONTEXT~ to talk with the Black Market dealer."},
            {"sk","Stlač ~INPUT_CONTEXT~ pre nákup od predajney cierneho trhu."},
            {"fr","Appuyez sur ~INPUT_CONTEXT~ pour discuter avec le revendeur du marché noir."},
            {"de","Drücke ~INPUT_CONTEXT~ um mit dem Schwarzmarkthändler zu sprechen."},
            {"es","Presiona ~INPUT_CONTEXT~ para hablar con el mercante del mercado negro."},
            {"it","Premi ~INPUT_CONTEXT~ per parlare con il mercante del mercato nero."},
            {"ru","Нажми ~INPUT_CONTEXT~ чтобы открыть с чёрным рынком."},
            {"uk","Натисни ~INPUT_CONTEXT~ щоб відкрити з чорним ринком."},
            {"cs","Stiskněte ~INPUT_CONTEXT~ pro nákup od prodejce černého trhu."}
        };

        public class IconConfig { public string OpenBlackmarket; public string PickupItems; }

        public static readonly IconConfig Icons = new IconConfig
        {
            OpenBlackmarket = "\uf54f",
            PickupItems = "\uf035"
        };

        public class BlipConfig { public bool Enabled; public string Label; public int Sprite; public int Color; public float Scale; }
        public class PedConfig { public string Model; public Vector4 Coords; }
        public class BlackMarketItemConfig { public string Name; public int MinPrice; public int MaxPrice; public int MinLevel; public int GivesXp; }
        /// <summary>
        /// An entry ties together a currency item name, a blip, a dealer ped and the list of items
        /// it sells. Ped.Coords packs a position into X, Y and Z, with a fourth value in W.
        /// </summary>
        public class BlackMarketConfigEntry { public string Label; public string CurrencyItem; public BlipConfig Blip; public PedConfig Ped; public List<BlackMarketItemConfig> Items; }

        /// <summary>
        /// Only one market is defined, under the key "blackmarket". Its items' MinLevel values (1,
        /// 4 and 8) all fall within the keys of Levels. The last item has MinPrice equal to
        /// MaxPrice, so its range holds only the value 5000.
        /// </summary>
        public static readonly Dictionary<string, BlackMarketConfigEntry> Blackmarkets = new Dictionary<string, BlackMarketConfigEntry>
        {
            {
                "blackmarket",
                new BlackMarketConfigEntry
                {
                    Label = "Black Market",
                    CurrencyItem = "antikvarne_zlato",
                    Blip = new BlipConfig { Enabled = true, Label = "Black Market", Sprite = 52, Color = 1, Scale = 0.7f },
                    Ped = new PedConfig
                    {
                        Model = "A_M_M_HillBilly_01",
                        Coords = new Vector4(-1163.7755f, -1565.8373f, 3.4254f, 306.4377f)
                    },
                    Items = new List<BlackMarketItemConfig>
                    {
                        new BlackMarketItemConfig { Name = "Množstvo Zlata 1", MinPrice = 100, MaxPrice = 300, MinLevel = 1, GivesXp = 0 },
                        new BlackMarketItemConfig { Name = "Množstvo Zlata 100", MinPrice = 1020, MaxPrice = 1380, MinLevel = 1, GivesXp = 2 },
                        new BlackMarketItemConfig { Name = "Množstvo Zlata 1000", MinPrice = 400, MaxPrice = 600, MinLevel = 4, GivesXp = 3 },
                        new BlackMarketItemConfig { Name = "Množstvo Zlata 10000", MinPrice = 7650, MaxPrice = 10350, MinLevel = 8, GivesXp = 4 },
                        new BlackMarketItemConfig { Name = "Množstvo Zlata 100000", MinPrice = 5000, MaxPrice = 5000, MinLevel = 1, GivesXp = 2 }
                    }
                }
            }
        };

        public class PickupLocationConfig { public string Id; public Vector4 Coords; public string Model; }

        /// <summary>
        /// Three locations, with ids loc1 to loc3, all use the same model name.
        /// </summary>
        public static readonly List<PickupLocationConfig> PickupLocations = new List<PickupLocationConfig>
        {
            new PickupLocationConfig { Id = "loc1", Coords = new Vector4(227.2168f, -3311.4873f, 4.7903f, 184.2525f), Model = "p_gold_pocket_watch_01_s" },
            new PickupLocationConfig { Id = "loc2", Coords = new Vector4(99.5869f, 176.1258f, 103.604f, 6106f), Model = "p_gold_pocket_watch_01_s" },
            new PickupLocationConfig { Id = "loc3", Coords = new Vector4(2167.9922f, 3331.1777f, 45.4929f, 28.8642f), Model = "p_gold_pocket_watch_01_s" }
        };

        public class PickupRouteConfig { public int Sprite; public int Color; public float Scale; public string Label; }

        /// <summary>
        /// A single blip style shared by the route to pickups, kept apart from each market's own
        /// BlipConfig.
        /// </summary>
        public static readonly PickupRouteConfig PickupRoute = new PickupRouteConfig
        {
            Sprite = 280,
            Color = 3,
            Scale = 1.0f,
            Label = "Pickup"
        };
    }
}
