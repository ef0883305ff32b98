/*
 * Holds fixed clothing store locations and a shared, initially empty outfit list. Other code can
 * read or change both lists directly. Each outfit records its clothing and accessory choices by
 * slot number.
 */
using System.Collections.Generic;
using GTA.Math;

public static class ClothConfig {
    /// <summary>
    /// Fourteen store positions. Each one keeps the default shop type and a zero discount, because
    /// only Coords is set.
    /// </summary>
    public static List<Store> Stores = new List<Store> {
        new Store { Coords = new Vector3(72.3f, -1399.1f, 28.4f) },
        new Store { Coords = new Vector3(-703.8f, -152.3f, 36.4f) },
        new Store { Coords = new Vector3(-167.9f, -299f, 38.7f) },
        new Store { Coords = new Vector3(428.7f, -800.1f, 28.5f) },
        new Store { Coords = new Vector3(-829.4f, -1073.7f, 10.3f) },
        new Store { Coords = new Vector3(-1447.8f, -242.5f, 48.8f) },
        new Store { Coords = new Vector3(11.6f, 6514.2f, 30.9f) },
        new Store { Coords = new Vector3(123.6f, -219.4f, 53.6f) },
        new Store { Coords = new Vector3(1696.3f, 4829.3f, 41.1f) },
        new Store { Coords = new Vector3(618.1f, 2759.6f, 41.1f) },
        new Store { Coords = new Vector3(1190.6f, 2713.4f, 37.2f) },
        new Store { Coords = new Vector3(-1193.4f, -772.3f, 16.3f) },
        new Store { Coords = new Vector3(-3172.5f, 1048.1f, 19.9f) },
        new Store { Coords = new Vector3(-1108.4f, 2708.9f, 18.1f) }
    };

    /// <summary>
    /// Starts empty. Nothing in this file adds outfits to it.
    /// </summary>
    public static List<Outfit> Outfits = new List<Outfit>();

    public class Store {
        public Vector3 Coords;
        public string ShopType = "suit";
        public int DiscountPercent;
    }

    /// <summary>
    /// An outfit stores its name and a character key alongside its slot data.
    /// </summary>
    public class Outfit {
        public string Name;
        public string CharacterKey;
        /// <summary>
        /// Keyed by slot index. Each value is a drawable and texture pair, so a slot can hold only
        /// one pair and setting it again replaces the old one.
        /// </summary>
        public Dictionary<int, (int drawable, int texture)> Components = new Dictionary<int, (int, int)>();
        public Dictionary<int, (int drawable, int texture)> Props = new Dictionary<int, (int, int)>();
    }
}
