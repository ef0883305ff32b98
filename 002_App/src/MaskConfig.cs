/*
 * Holds static mask-shop settings in public, mutable fields shared by any code that reads
 * MaskConfig: one predefined store and an outfit list that starts empty.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using GTA;
using GTA.Math;
using GTA.Native;

public static class MaskConfig
{
    public class Store
    {
        public string ShopType = "HardwareStore";
        public Vector3 Coords;
        public int DiscountPercent;
    }

    public class Outfit
    {
        public string Name;
        public Dictionary<int, (int, int)> Components = new Dictionary<int, (int, int)>();
        public Dictionary<int, (int, int)> Props = new Dictionary<int, (int, int)>();
    }

    /// <summary>
    /// The single entry sets only Coords, so it keeps the default shop type and a discount of zero.
    /// </summary>
    public static List<Store> Stores = new List<Store>
    {
        new Store
        {
            Coords = new Vector3(-1338.129f, -1278.2f, 3.872f),
        },
    };

    public static List<Outfit> Outfits = new List<Outfit>();

    /// <summary>The shop's ini: categories, prices, weekly discounts, outfits and the saved look.</summary>
    public static string IniFile = @"scripts\VHud\norletro\maskshop.ini";
}
