    /// <summary>
    /// Fetches a vehicle's tracked state with the shared config from the running MileageV instance,
    /// and converts kilometres or miles to meters.
    /// </summary>
    public static class MileageVHelper
    {
        // Helper to get current vehicle state and config
        public static (MileageV.VehState state, MileageV.Config config) GetVehicleStateAndConfig(GTA.Vehicle vehicle)
        {
            var mileageV = MileageV.Instance;
            // With no instance, both values come back null, even though the config is fetched
            // statically.
            if (mileageV == null) return (null, null);
            var state = mileageV.GetVehicleState(vehicle);
            var config = MileageV.GetConfig();
            return (state, config);
        }

        // Conversion helper
        public static float UnitToMeters(float kmOrMiles, bool useMiles)
        {
            // For example, 2 with useMiles gives 3218.68 meters, and 2 without it gives 2000.
            return useMiles ? kmOrMiles * 1609.34f : kmOrMiles * 1000f;
        }
    }
