using System.Collections.Generic;
using GTA.Math;

/// <summary>
/// Configuration class for jewellery store functionality and presets.
/// Contains store locations and preset configurations.
/// </summary>
public static class JewelleryConfig {
    /// <summary>
    /// List of jewellery store locations with their configurations
    /// </summary>
    public static List<Store> Stores = new List<Store> {
        new Store { 
            // Only this one store is defined, so DiscountPercent 0 and ShopType "JEWELRY" come
            // from the Store field initializers. Coords is the one field set here. Stores is a
            // public mutable static list, so entries can be added or replaced at runtime by any
            // caller.
            Coords = new Vector3(-624.945f, -232.6573f, 38.057f)
        }
    };

    /// <summary>
    /// Represents a jewellery store with location and pricing information
    /// </summary>
    public class Store {
        /// <summary>
        /// Discount percentage for this store location
        /// </summary>
        public int DiscountPercent = 0;
        
        /// <summary>
        /// World coordinates of the store
        /// </summary>
        public Vector3 Coords;
        
        /// <summary>
        /// Type identifier for the store
        /// </summary>
        public string ShopType = @"JEWELRY";
    }
    
    /// <summary>
    /// Stored preset configurations
    /// </summary>
    public static List<Preset> Presets = new List<Preset>();
    
    /// <summary>
    /// Represents a saved outfit preset containing component and prop configurations
    /// </summary>
    public class Preset {
        /// <summary>
        /// Display name for the preset
        /// </summary>
        public string Name;
        
        /// <summary>
        /// Clothing component IDs and texture IDs (drawable, texture)
        /// </summary>
        public Dictionary<int, (int, int)> Components = new Dictionary<int, (int, int)>();
        
        /// <summary>
        /// Accessory prop IDs (drawable, texture)
        /// </summary>
        public Dictionary<int, (int, int)> Props = new Dictionary<int, (int, int)>();
    }
}
