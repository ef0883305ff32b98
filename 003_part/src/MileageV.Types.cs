/*
 * Data shapes for per-vehicle wear state and user settings. Config is filled from JSON, and a
 * VehState is kept per plate. Config distances are in km or miles, as chosen by UseMiles, and are
 * converted to meters before use.
 */
using App.Text;

public partial class MileageV
{
	public class VehState
	{
		public float MileageMeters;
		public float TireComponentWear;
		/// <summary>
		/// Odometer readings in meters at each part's last service. A part's used distance is
		/// MileageMeters minus its mark.
		/// </summary>
		public float LastOil, LastOilFilter, LastAir, LastTire,
					 LastSusp, LastSpark, LastBattery;
		/// <summary>
		/// Wear fractions from 0 for new to 1 for worn out. The checks cap them at 1 and installs
		/// reset them to 0.
		/// </summary>
		public float BrakeWear, ClutchWear, SparkWear, BatteryWear, SuspWear;
		/// <summary>
		/// RandomSeeded marks a state given a random history as an unowned vehicle, and OwnedSeeded
		/// marks one reset to fresh as owned. Seeding one flag clears the other.
		/// </summary>
		public bool RandomSeeded;
		public bool OwnedSeeded;
		public string Plate = StringTable.GetString48();
	}

	public class Config
	{
		public bool UseMiles { get; set; } // false = km, true = miles
		/// <summary>
		/// Service intervals below are in km or miles and go through UnitToMeters.
		/// </summary>
		public float OilChangeDistance { get; set; } = 1.0f;
		public float OilFilterDistance { get; set; } = 1.0f;
		public float AirFilterDistance { get; set; } = 3.0f;
		public float TireWearDistance { get; set; } = 8.0f;
		public float SuspensionChangeDistance { get; set; } = 1.0f;
		public float SuspensionWearMultiplier { get; set; } = 1.0f;
		public float SparkPlugChangeDistance { get; set; } = 8.0f;
		public float BatteryChangeDistance { get; set; } = 1.0f;
		public float BrakeWearRate { get; set; } = 0.00001f;
		public float ClutchWearRate { get; set; } = 0.00001f;
		public float BatteryWearRate { get; set; } = 0.00000625f;
		public float EngineDamageRate { get; set; } = 0.5f;
		public float MissfireChance { get; set; } = 0.3f;
		public float AccelReductionMax { get; set; } = 0.3f;
		public float ClutchEfficiencyLoss { get; set; } = 0.8f;
		public float BrakeEfficiencyLoss { get; set; } = 1.0f;
		/// <summary>
		/// Seconds between repeated low engine health notices. It is multiplied by 1000 to compare
		/// with game time in ms.
		/// </summary>
		public float WarningsInterval { get; set; } = 10.0f;

		// Parts tracking toggles
		public bool TrackSpark { get; set; } = true;
		public bool TrackOil { get; set; } = true;
		public bool TrackOilFilter { get; set; } = true;
		public bool TrackAir { get; set; } = true;
		public bool TrackTire { get; set; } = true;
		public bool TrackBrake { get; set; } = true;
		public bool TrackSusp { get; set; } = true;
		public bool TrackClutch { get; set; } = true;
		public bool TrackBattery { get; set; } = true;

		// Panel visibility and scale
		public bool PanelVisibleByDefault { get; set; } = true;
		public float PanelScale { get; set; } = 1.0f;
		/// <summary>
		/// Pixel position on the 1280 by 720 layout the overlay uses. It is applied before scaling
		/// and clamping.
		/// </summary>
		public PanelPosition PanelPos { get; set; } = new PanelPosition { X = 60, Y = 60 };
	}

	public class PanelPosition
	{
		public int X { get; set; }
		public int Y { get; set; }
	}
}
