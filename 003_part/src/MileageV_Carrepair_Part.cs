/*
 * Wears parts down as the vehicle moves and carries out part installs from the inventory. OnTick
 * calls the Check methods once per frame with the distance moved. They derive wear either from the
 * gap between the odometer and a part's last-service mark or from a stored fraction, then apply
 * the effect to the vehicle. TryInstallFromInventory maps an inventory name to a part, runs a
 * timed action the player can cancel, and on success resets that part's mark or wear, saves, and
 * gives back a used part. On first entry, owned vehicles start fresh and others get a random
 * odometer and random part history.
 */
using System;
using App.Text;
using GTA;
using GTA.Math;
using GTA.Native;

public partial class MileageV
{
	/// <summary>
	/// Timed action settings per part for the Maint overload of DoMaint. Tyres use the other
	/// overload, which attaches props and has a fixed 14.5 s length.
	/// </summary>
	private readonly Maint _sparkPlug = new Maint { AnimDict = StringTable.GetString33(), AnimName = StringTable.GetString34(), Duration = 5000, FreezeVehicle = true, FreezePlayer = true, AllowCancel = true, LockDoors = true };
	private readonly Maint _oilDrain = new Maint { AnimDict = StringTable.GetString33(), AnimName = StringTable.GetString34(), Duration = 10000, FreezeVehicle = true, FreezePlayer = true, AllowCancel = true, LockDoors = true };
	private readonly Maint _oilFilter = new Maint { AnimDict = StringTable.GetString33(), AnimName = StringTable.GetString35(), Duration = 5000, FreezeVehicle = true, FreezePlayer = true, AllowCancel = true, LockDoors = true };
	private readonly Maint _airFilter = new Maint { AnimDict = StringTable.GetString36(), AnimName = StringTable.GetString37(), Duration = 3000, FreezeVehicle = true, FreezePlayer = true, AllowCancel = true, LockDoors = true };
	private readonly Maint _brake = new Maint { AnimDict = StringTable.GetString38(), AnimName = StringTable.GetString39(), Duration = 5000, FreezeVehicle = true, FreezePlayer = true, AllowCancel = true, LockDoors = false };
	private readonly Maint _susp = new Maint { AnimDict = StringTable.GetString40(), AnimName = StringTable.GetString41(), Duration = 7000, FreezeVehicle = true, FreezePlayer = true, AllowCancel = true, LockDoors = false };
	private readonly Maint _clutch = new Maint { AnimDict = StringTable.GetString33(), AnimName = StringTable.GetString34(), Duration = 15000, FreezeVehicle = true, FreezePlayer = true, AllowCancel = true, LockDoors = false };
	private readonly Maint _battery = new Maint { AnimDict = StringTable.GetString33(), AnimName = StringTable.GetString34(), Duration = 12000, FreezeVehicle = true, FreezePlayer = true, AllowCancel = true, LockDoors = true };
	/// <summary>
	/// Stops a second prop-based tyre action from starting while one runs.
	/// </summary>
	private bool _busy;

	// Public method that lets external systems install an item like any local menu
	public bool TryInstallFromInventory(string prettyName)
	{
		if (!IsSystemEnabled)
		{
			GTA.UI.Notification.Show(StringTable.GetString49(), false);
			return false;
		}

		string item;
		if (!_itemNameMap.TryGetValue(prettyName, out item))
		{
			return false; // Not a recognized vehicle part
		}

		// The jack branch returns before the nearby vehicle and state lookup that the other parts
		// need.
		if (item == StringTable.GetString29())
		{
			// The car jack is not consumed: open the jack menu and give the item back
			CarJackButton();
			VHud_Mod.Instance?.playerInventory.AddItem(StringTable.GetString28(), 1);
			VHud_Mod.Instance?.LoadInventoryItems();
			return true;
		}

		// Uses the vehicle the player is in, else the closest one within 5 m. Each branch below
		// returns false and changes nothing if its action is cancelled.
		if (!TryGetVehStateNearby(out var veh, out var state))
			return false;

		string itemRepaired;

		// Perform the installation based on part type
		if (item == StringTable.GetString5())
		{
			// Engine parts are refused on electric vehicles before any action starts. The battery
			// branch below refuses the opposite case.
			if (VHud_Mod.Instance.IsElectricVehicle(veh))
			{
				GTA.UI.Notification.Show(StringTable.GetString50(), false);
				return false;
			}
			// Walks the player to the engine side and turns them toward it before the timed action
			// opens that side's door.
			StabilizeForMaint(veh, 2f, 1f, 8000, true);
			if (!DoMaint(veh, _oilDrain, StringTable.GetString51())) return false;
			// Setting the mark to the current odometer makes the used share zero, so the panel
			// shows 100 percent; MileageMeters 12000 sets LastOil to 12000.
			state.LastOil = state.MileageMeters;
			Save(veh);
		}
		else if (item == StringTable.GetString8())
		{
			if (VHud_Mod.Instance.IsElectricVehicle(veh))
			{
				GTA.UI.Notification.Show(StringTable.GetString50(), false);
				return false;
			}
			StabilizeForMaint(veh, 2f, 1f, 8000, true);
			if (!DoMaint(veh, _oilFilter, StringTable.GetString52())) return false;
			state.LastOilFilter = state.MileageMeters;
			Save(veh);
		}
		else if (item == StringTable.GetString11())
		{
			if (VHud_Mod.Instance.IsElectricVehicle(veh))
			{
				GTA.UI.Notification.Show(StringTable.GetString50(), false);
				return false;
			}
			StabilizeForMaint(veh, 2f, 1f, 8000, true);
			if (!DoMaint(veh, _airFilter, StringTable.GetString53())) return false;
			state.LastAir = state.MileageMeters;
			Save(veh);
		}
		else if (item == StringTable.GetString24())
		{
			if (VHud_Mod.Instance.IsElectricVehicle(veh))
			{
				GTA.UI.Notification.Show(StringTable.GetString50(), false);
				return false;
			}
			if (!DoMaint(veh, _sparkPlug, StringTable.GetString54())) return false;
			state.LastSpark = state.MileageMeters;
			// Spark plugs reset both the mark and the wear, since CheckSparkState reads only
			// SparkWear.
			state.SparkWear = 0f;
			Save(veh);
		}
		else if (item == StringTable.GetString16())
		{
			if (!DoMaint(veh, _brake, StringTable.GetString55())) return false;
			state.BrakeWear = 0f;
			Save(veh);
			// Brakes and clutch have only a wear fraction to reset. Brake effects are applied at
			// once rather than on the next tick.
			ApplyBrakeEffects(veh, state);
		}
		else if (item == StringTable.GetString19())
		{
			// Suspension resets both the mark and the wear, since CheckSuspensionState reads only
			// SuspWear.
			if (!DoMaint(veh, _susp, StringTable.GetString56())) return false;
			state.LastSusp = state.MileageMeters;
			state.SuspWear = 0f;
			Save(veh);
			ApplySuspEffects(veh, state);
		}
		else if (item == StringTable.GetString22())
		{
			if (VHud_Mod.Instance.IsElectricVehicle(veh))
			{
				GTA.UI.Notification.Show(StringTable.GetString50(), false);
				return false;
			}
			if (!DoMaint(veh, _clutch, StringTable.GetString57())) return false;
			state.ClutchWear = 0f;
			Save(veh);
		}
		else if (item == StringTable.GetString13())
		{
			// Tyres use the prop-based overload, which has its own fixed duration and ignores the
			// Maint settings.
			if (!DoMaint(veh, StringTable.GetString58())) return false;
			state.LastTire = state.MileageMeters;
			state.TireComponentWear = 0f;
			Save(veh);
			// Clear any existing burst states
			for (int i = 0; i <= 5; i++)
			{
				// Each index from 0 to 5 is tried on its own, so an error on one does not skip the
				// rest.
				try { Function.Call(Hash.SET_VEHICLE_TYRE_FIXED, veh.Handle, i, true); }
				catch { }
			}
		}
		else if (item == StringTable.GetString27()) // Electric only battery
		{
			if (!VHud_Mod.Instance.IsElectricVehicle(veh))
			{
				GTA.UI.Notification.Show(StringTable.GetString50(), false);
				return false;
			}
			StabilizeForMaint(veh, 2f, 1f, 8000, true);
			if (!DoMaint(veh, _battery, StringTable.GetString59())) return false;
			state.LastBattery = state.MileageMeters;
			state.BatteryWear = 0f;
			Save(veh);
		}
		else
		{
			return false;
		}

		// The used part goes to the inventory, where the repair menu can sell it. The name the
		// jack maps to is never handed out here.
		itemRepaired = PartToInventoryItem(item);
		if (!string.IsNullOrEmpty(itemRepaired) && itemRepaired != StringTable.GetString60())
		{
			VHud_Mod.Instance?.playerInventory.AddItem(itemRepaired, 1);
			VHud_Mod.Instance?.LoadInventoryItems();
		}

		// After any install, the state is rebased if every tracked part is now fresh.
		NormalizeRepairedState(veh, state);
		GTA.UI.Notification.Show(StringTable.GetString61() + prettyName, false);
		return true;
	}

	// Repair info baseline with neutral values once every part is fresh
	private void NormalizeRepairedState(Vehicle veh, VehState state)
	{
		// When fully serviced, the odometer is halved and every tracked mark is set to that same
		// value, so each gap stays zero while the displayed distance drops; 40000 m becomes 20000
		// m with all marks at 20000.
		if (!IsFullyServiced(veh, state))
			return;

		float neutralLife = state.MileageMeters * 0.5f;

		if (_cfg.TrackOil) state.LastOil = neutralLife;
		if (_cfg.TrackOilFilter) state.LastOilFilter = neutralLife;
		if (_cfg.TrackAir) state.LastAir = neutralLife;
		if (_cfg.TrackTire)
		{
			state.LastTire = neutralLife;
			state.TireComponentWear = 0f;
		}
		if (_cfg.TrackSusp)
		{
			state.LastSusp = neutralLife;
			state.SuspWear = 0f;
		}
		if (_cfg.TrackSpark)
		{
			state.LastSpark = neutralLife;
		}
		if (_cfg.TrackClutch)
		{
			state.ClutchWear = 0f;
		}
		if (_cfg.TrackBrake)
		{
			state.BrakeWear = 0f;
		}
		if (_cfg.TrackBattery && VHud_Mod.Instance.IsElectricVehicle(veh))
		{
			state.LastBattery = neutralLife;
			state.BatteryWear = 0f;
		}
		state.MileageMeters = neutralLife;

		ApplyBrakeEffects(veh, state);
		ApplySuspEffects(veh, state);
		ApplyBatteryEffects(veh, state);

		Save(veh);
		GTA.UI.Notification.Show(StringTable.GetString62(), false);
	}

	/// <summary>
	/// Requires each tracked mark within 0.1 of the odometer: engine parts for combustion vehicles,
	/// the battery for electric ones. Every tracked wear fraction must also be at most 0.1.
	/// Untracked parts are ignored.
	/// </summary>
	private bool IsFullyServiced(Vehicle veh, VehState state)
	{
		bool electric = VHud_Mod.Instance.IsElectricVehicle(veh);
		float m = state.MileageMeters;

		if (!electric)
		{
			if (_cfg.TrackOil && !ApproximatelyEqual(state.LastOil, m)) return false;
			if (_cfg.TrackOilFilter && !ApproximatelyEqual(state.LastOilFilter, m)) return false;
			if (_cfg.TrackAir && !ApproximatelyEqual(state.LastAir, m)) return false;
			if (_cfg.TrackTire && !ApproximatelyEqual(state.LastTire, m)) return false;
			if (_cfg.TrackSusp && !ApproximatelyEqual(state.LastSusp, m)) return false;
			if (_cfg.TrackSpark && !ApproximatelyEqual(state.LastSpark, m)) return false;
		}
		else
		{
			if (_cfg.TrackBattery && !ApproximatelyEqual(state.LastBattery, m)) return false;
		}

		if (_cfg.TrackBrake && state.BrakeWear > 0.1f) return false;
		if (_cfg.TrackClutch && state.ClutchWear > 0.1f) return false;
		if (_cfg.TrackSusp && state.SuspWear > 0.1f) return false;
		if (_cfg.TrackSpark && state.SparkWear > 0.1f) return false;
		if (_cfg.TrackBattery && state.BatteryWear > 0.1f) return false;

		return true;
	}

	/// <summary>
	/// The tolerance is 0.1 in the units passed, which is meters for the marks.
	/// </summary>
	private static bool ApproximatelyEqual(float a, float b)
	{
		return Math.Abs(a - b) < 0.1f;
	}

	/// <summary>
	/// Maps internal part name to the inventory item returned after installation.
	/// </summary>
	private string PartToInventoryItem(string partName)
	{
		if (partName == StringTable.GetString5()) return StringTable.GetString63();
		if (partName == StringTable.GetString8()) return StringTable.GetString64();
		if (partName == StringTable.GetString11()) return StringTable.GetString65();
		if (partName == StringTable.GetString13()) return StringTable.GetString66();
		if (partName == StringTable.GetString16()) return StringTable.GetString67();
		if (partName == StringTable.GetString19()) return StringTable.GetString68();
		if (partName == StringTable.GetString22()) return StringTable.GetString69();
		if (partName == StringTable.GetString24()) return StringTable.GetString70();
		if (partName == StringTable.GetString27()) return StringTable.GetString71();
		if (partName == StringTable.GetString29()) return StringTable.GetString60();
		return null;
	}

	/// <summary>
	/// Try to resolve the player's nearest (or current) vehicle and its mileage state.
	/// </summary>
	private bool TryGetVehStateNearby(out Vehicle veh, out VehState state)
	{
		veh = Game.Player.Character.CurrentVehicle
			  ?? World.GetClosestVehicle(Game.Player.Character.Position, 5f);

		if (veh == null || !veh.Exists())
		{
			GTA.UI.Notification.Show(StringTable.GetString72(), false);
			state = null;
			return false;
		}

		// GetState creates a state when none exists, so any found vehicle succeeds here.
		state = GetState(veh);
		return true;
	}

	/// <summary>
	/// Inverse of UnitToMeters: 2500 m shows as 2.5 in km or about 1.55 in miles.
	/// </summary>
	private float MetersToUnit(float meters)
	{
		return _cfg.UseMiles
			   ? meters / 1609.34f
			   : meters / 1000f;
	}

	// Overdue oil damages the engine
	private void CheckOilState(Vehicle veh, VehState s, float dist)
	{
		if (!_cfg.TrackOil) return;
		if (VHud_Mod.Instance.IsElectricVehicle(veh))
		{
			return;
		}

		// Calculate how overdue for oil/filter
		float oilDue = UnitToMeters(_cfg.OilChangeDistance);
		float filterDue = UnitToMeters(_cfg.OilFilterDistance);

		// Used share of each interval, where over 1 means overdue. Damage is the larger excess
		// times EngineDamageRate times the km moved. An oil share of 1.5 at rate 0.5 over 2 m
		// costs 0.5 times 0.5 times 0.002 = 0.0005 engine health.
		float oilWear = (s.MileageMeters - s.LastOil) / oilDue;
		float filterWear = (s.MileageMeters - s.LastOilFilter) / filterDue;

		if (oilWear > 1.0f || filterWear > 1.0f)
		{
			float damage = (Math.Max(oilWear, filterWear) - 1f) * _cfg.EngineDamageRate * (dist / 1000f);

			veh.EngineHealth = Math.Max(0f, veh.EngineHealth - damage);

			// Below 200 engine health, the warning repeats at most once per WarningsInterval
			// seconds.
			if (veh.EngineHealth < 200f)
			{
				// Warning alert
				int interval = (int)(_cfg.WarningsInterval * 1000f);
				if (Game.GameTime - _lastEngineAlert >= interval)
				{
					GTA.UI.Notification.Show(StringTable.GetString75(), false);
					_lastEngineAlert = Game.GameTime;
				}
			}
		}
	}

	// Worn spark plugs cause misfires
	private void CheckSparkState(Vehicle veh, VehState state, float dist)
	{
		if (!_cfg.TrackSpark) return;
		if (VHud_Mod.Instance.IsElectricVehicle(veh))
		{
			return;
		}
		// Add wear based on distance
		float sparkDistance = UnitToMeters(_cfg.SparkPlugChangeDistance);
		float sparkWearAmount = dist / sparkDistance;
		state.SparkWear = Math.Min(1f, state.SparkWear + sparkWearAmount);

		// Misfire only when spark plugs are completely worn
		if (state.SparkWear >= 1.0f && RandFloat() < _cfg.MissfireChance)
		{
			Function.Call((Hash)704751868, veh.Handle, 0f);
			GTA.UI.Notification.Show(StringTable.GetString76(), false);
		}
	}

	// Worn tires lose grip and burst
	private void CheckTireState(Vehicle veh, VehState state, float dist)
	{
		if (!_cfg.TrackTire) return;

		float tireDistance = UnitToMeters(_cfg.TireWearDistance);
		// Used tyre share, capped at 1. Grip is reduced above 0.75 used or when component wear is
		// over 0.5.
		float relativeWear = Math.Min(1f, (state.MileageMeters - state.LastTire) / tireDistance);

		bool isFlat = relativeWear > 0.75f || state.TireComponentWear > 0.5f;
		Function.Call(Hash.SET_VEHICLE_REDUCE_GRIP, veh.Handle, isFlat);

		// Random bursting when heavily worn
		float threshold = Math.Max(0.9f, 1f - state.TireComponentWear * 0.5f);
		if (relativeWear >= threshold || state.TireComponentWear > 0.75f)
		{
			// Fires only on a tick whose game time in ms is an exact multiple of 1000.
			if (Game.GameTime % 1000 < 1)
			{
				int index = new Random().Next(0, 4); // front-left, front-right, rear-left, rear-right
				Function.Call(Hash.SET_VEHICLE_TYRE_BURST, veh.Handle, index, true, 1000f);
				GTA.UI.Notification.Show(StringTable.GetString77(), false);

				HandleTireBurst(veh, state, index);

				// Each burst moves the tyre mark back a quarter interval, floored at 0, so the
				// used share rises. An 8 km interval moves it back 2000 m.
				float distAdj = UnitToMeters(_cfg.TireWearDistance * 0.25f);
				state.LastTire = Math.Max(0f, state.LastTire - distAdj);
			}
		}
	}

	/// <summary>
	/// Each burst adds 0.25 component wear, capped at 1. From zero, the first burst gives no
	/// notice, the second reaches 0.5 and the third reaches 0.75. The state is then saved if the
	/// vehicle is owned.
	/// </summary>
	private void HandleTireBurst(Vehicle veh, VehState state, int wheelIndex)
	{
		// Increase tire component wear on burst
		state.TireComponentWear = Math.Min(1f, state.TireComponentWear + 0.25f); // 25% per burst
		if (state.TireComponentWear >= 0.75f)
		{
			GTA.UI.Notification.Show(StringTable.GetString78(), false);
		}
		else if (state.TireComponentWear >= 0.5f)
		{
			GTA.UI.Notification.Show(StringTable.GetString79(), false);
		}
		Save(veh);
	}

	// Brakes distance hook
	private void CheckBrakeState(Vehicle veh, VehState state, float dist)
	{
		if (!_cfg.TrackBrake) return;

		// Brake wear uses a rate per km or mile rather than an interval. At rate 0.00001, driving
		// 1000 m in km mode adds 0.00001.
		float unit = _cfg.UseMiles ? 1609.34f : 1000f;
		float brakeWearAmount = _cfg.BrakeWearRate * (dist / unit);

		state.BrakeWear = Math.Min(1f, state.BrakeWear + brakeWearAmount);

		ApplyBrakeEffects(veh, state);
	}

	/// <summary>
	/// The power increase factor runs from 1 with new brakes to 1.4 at full wear; 0.5 wear gives
	/// 1.2. Grip is reduced above 0.4 wear.
	/// </summary>
	private void ApplyBrakeEffects(Vehicle veh, VehState state)
	{
		float wearFactor = state.BrakeWear;

		float brakeEfficiencyFactor = 1f + wearFactor * 0.4f;
		Function.Call(Hash.SET_VEHICLE_CHEAT_POWER_INCREASE, veh.Handle, brakeEfficiencyFactor);

		bool reduceGrip = wearFactor > 0.4f;
		Function.Call(Hash.SET_VEHICLE_REDUCE_GRIP, veh.Handle, reduceGrip);

		// Brake failure when wear is 80%+, driving above 5 m/s and the player is holding the brake
		if (wearFactor > 0.8f && veh.Speed > 5f && Game.IsControlPressed(Control.VehicleBrake))
		{
			Function.Call(Hash.SET_VEHICLE_BURNOUT, veh.Handle, true);
		}
		else
		{
			Function.Call(Hash.SET_VEHICLE_BURNOUT, veh.Handle, false);
		}
	}

	// Suspension distance hook
	private void CheckSuspensionState(Vehicle veh, VehState state, float dist)
	{
		if (!_cfg.TrackSusp) return;

		// Wear is the share of the interval driven times the multiplier. With a 1 km interval,
		// multiplier 0.5 and 10 m moved, it adds 0.005.
		float suspensionDistance = UnitToMeters(_cfg.SuspensionChangeDistance);
		float suspensionWearAmount = dist / suspensionDistance;

		// Apply the wear multiplier setting
		suspensionWearAmount *= _cfg.SuspensionWearMultiplier;

		// Update suspension wear (0.0 = new, 1.0 = dead)
		state.SuspWear = Math.Min(1f, state.SuspWear + suspensionWearAmount);
		ApplySuspEffects(veh, state);
	}

	private void ApplySuspEffects(Vehicle veh, VehState state)
	{
		Function.Call(Hash.SET_VEHICLE_REDUCE_GRIP, veh.Handle, state.SuspWear > 0.5f);
	}

	private void CheckClutchState(Vehicle veh, VehState state, float dist)
	{
		if (!_cfg.TrackClutch) return;
		if (VHud_Mod.Instance.IsElectricVehicle(veh)) return;

		// Clutch failure - engine stalls
		if (1f - Math.Min(state.ClutchWear, 1f) * _cfg.ClutchEfficiencyLoss <= 0.2f && RandFloat() < 0.4f)
		{
			Function.Call(Hash.SET_VEHICLE_ENGINE_ON, veh.Handle, false, true, false);
			GTA.UI.Notification.Show(StringTable.GetString80(), false);
		}
	}

	// Battery distance hook
	private void CheckBatteryState(Vehicle veh, VehState state, float dist)
	{
		if (!_cfg.TrackBattery) return;

		// Only electric vehicles
		if (!VHud_Mod.Instance.IsElectricVehicle(veh)) return;

		// Electric only. Wear grows by the share of the interval driven: a 1 km interval and 5 m
		// moved add 0.005.
		float batteryDistance = UnitToMeters(_cfg.BatteryChangeDistance);
		float batteryWearAmount = dist / batteryDistance;

		state.BatteryWear = Math.Min(1f, state.BatteryWear + batteryWearAmount);

		ApplyBatteryEffects(veh, state);
	}

	// Battery effects (power reduction)
	private void ApplyBatteryEffects(Vehicle veh, VehState state)
	{
		// Power falls linearly to 0.5 at full wear. The warning shows on every call while wear is
		// above 0.8, which through CheckBatteryState means every tick.
		float loss = state.BatteryWear * 0.5f;
		veh.EnginePowerMultiplier = Math.Max(0.5f, 1f - loss); // Max 50% power reduction
		// Show warning when battery is heavily worn
		if (state.BatteryWear > 0.8f)
		{
			GTA.UI.Notification.Show(StringTable.GetString81(), false);
		}
	}

	// Base acceleration effects method
	private void ApplyAccelEffects(Vehicle veh, VehState state)
	{
		// Power is the product of the air filter, clutch and, for electric vehicles, battery
		// factors. An air share of 0.5 with max 0.3 gives 0.85, and clutch wear 0.25 with loss 0.8
		// gives 0.8, so the result is 0.68. Negative products are floored at 0.
		float wear = Math.Min(1f, (state.MileageMeters - state.LastAir) / UnitToMeters(_cfg.AirFilterDistance));
		float acceleration = 1f - _cfg.AccelReductionMax * wear;

		// Clutch wear impact on acceleration
		float clutchFactor = 1f - state.ClutchWear * _cfg.ClutchEfficiencyLoss;

		// Battery wear impact on acceleration for electric vehicles
		float batteryFactor = 1f;
		if (VHud_Mod.Instance.IsElectricVehicle(veh))
		{
			batteryFactor = 1f - state.BatteryWear * 0.5f; // Up to 50% power reduction
		}

		float finalPowerMultiplier = Math.Max(0f, acceleration * clutchFactor * batteryFactor);
		veh.EnginePowerMultiplier = finalPowerMultiplier;
	}

	/// <summary>
	/// Creates a new Random seeded by game time on each call, so calls in the same millisecond get
	/// the same value.
	/// </summary>
	private float RandFloat() => (float)new Random(Game.GameTime).NextDouble();

	/// <summary>
	/// Owned vehicles not yet seeded get every mark set to the current odometer and all wear
	/// zeroed, once. Unowned vehicles get, once per state, a random odometer of 5000 to 120000 km
	/// or 2000 to 75000 miles, plus random part health.
	/// </summary>
	private void SeedMaintenanceIfFirstSeen(Vehicle veh, VehState state)
	{
		if (IsVehicleOwned(veh))
		{
			if (!state.OwnedSeeded)
			{
				float dist = state.MileageMeters;
				state.LastOil = dist;
				state.LastOilFilter = dist;
				state.LastAir = dist;
				state.LastTire = dist;
				state.LastSusp = dist;
				state.LastSpark = dist;
				state.LastBattery = dist;
				state.BrakeWear = 0f;
				state.ClutchWear = 0f;
				state.SuspWear = 0f;
				state.SparkWear = 0f;
				state.BatteryWear = 0f;
				state.OwnedSeeded = true;
				state.RandomSeeded = false;
				Save(veh);
			}
			return;
		}
		if (state.RandomSeeded) return;

		string plate = GetPlate(veh);
		// Mixing game time, plate and model gives different histories to vehicles met at the same
		// moment.
		int seed = (Game.GameTime ^ plate.GetHashCode() ^ veh.Model.Hash).GetHashCode();
		var random = new Random(seed);

		float Lmin = _cfg.UseMiles ? 2000f : 5000f;
		float Lmax = _cfg.UseMiles ? 75000f : 120000f;

		float odo = Lmin + (float)random.NextDouble() * (Lmax - Lmin);

		state.MileageMeters = UnitToMeters(odo);

		// Span gives health from 45 to 90. Each mark is moved back by the missing share of its
		// interval, floored at 0; health 70 with a 1 km interval puts LastOil 300 m behind the
		// odometer.
		SeedMaint(ref state.LastOil, _cfg.OilChangeDistance, Span());
		SeedMaint(ref state.LastOilFilter, _cfg.OilFilterDistance, Span());
		SeedMaint(ref state.LastAir, _cfg.AirFilterDistance, Span());
		SeedMaint(ref state.LastTire, _cfg.TireWearDistance, Span());
		SeedMaint(ref state.LastSpark, _cfg.SparkPlugChangeDistance, Span());
		SeedMaint(ref state.LastSusp, _cfg.SuspensionChangeDistance, Span());
		SeedMaint(ref state.LastBattery, _cfg.BatteryChangeDistance, Span());

		// Wear fractions are 1 minus health, so each falls between 0.10 and 0.55.
		state.BrakeWear = 1f - Span() / 100f;
		state.ClutchWear = 1f - Span() / 100f;
		state.BatteryWear = 1f - Span() / 100f;

		ApplyBrakeEffects(veh, state);
		ApplySuspEffects(veh, state);
		ApplyBatteryEffects(veh, state);
		state.RandomSeeded = true;
		state.OwnedSeeded = false;

		int Span() => 45 + random.Next(46);

		void SeedMaint(ref float last, float requiredDistance, int health)
		{
			float penalty = 1f - health / 100f;
			last = Math.Max(0f, state.MileageMeters - penalty * UnitToMeters(requiredDistance));
		}
	}

	/// <summary>
	/// Sets up what the kit asks for, loops the animation and runs the progress loop. It then
	/// undoes the setup, whether the action completed or was cancelled, and returns false only on
	/// cancel.
	/// </summary>
	private bool DoMaint(Vehicle vehicle, Maint kit, string title)
	{
		Ped player = Game.Player.Character;

		if (kit.LockDoors)
		{
			OpenServiceDoor(vehicle);
		}
		if (kit.FreezeVehicle)
		{
			FreezeEntity(vehicle, true);
		}
		if (kit.FreezePlayer)
		{
			FreezeEntity(player, true);
		}

		player.Task.PlayAnimation(kit.AnimDict, kit.AnimName, 8f, -8f, kit.Duration, AnimationFlags.Loop, 0f);

		bool ok = PlayCtx(title, kit.Duration, kit.AllowCancel, vehicle);
		StopPlayerTasks(player);

		if (kit.LockDoors)
		{
			CloseServiceDoor(vehicle);
		}
		if (kit.FreezeVehicle)
		{
			FreezeEntity(vehicle, false);
		}
		if (kit.FreezePlayer)
		{
			FreezeEntity(player, false);
		}

		return ok;
	}

	// Opens the bonnet or the boot, depending on where the engine is
	private void OpenServiceDoor(Vehicle v)
	{
		int doorIdx = IsEngineInFront(v) ? 4 : 5;
		Function.Call(Hash.SET_VEHICLE_DOOR_OPEN, v.Handle, doorIdx, false, true);
	}

	private void CloseServiceDoor(Vehicle v)
	{
		int doorIdx = IsEngineInFront(v) ? 4 : 5;
		Function.Call(Hash.SET_VEHICLE_DOOR_SHUT, v.Handle, doorIdx, true);
	}

	/// <summary>
	/// Each frame until the duration passes, it draws the bar, yields and processes menus. When
	/// cancelling is allowed, the cancel controls end it early and it returns false.
	/// </summary>
	private bool PlayCtx(string text, int durationMs, bool allowCancel, Vehicle veh)
	{
		int start = Game.GameTime;
		bool cancelled = false;
		while (Game.GameTime - start < durationMs)
		{
			if (allowCancel)
			{
				// Option to cancel maintenance
				if (Game.IsControlJustPressed(Control.FrontendCancel) ||
					Game.IsControlJustPressed(Control.PhoneCancel))
				{
					cancelled = true;
					break;
				}
			}
			float prog = (float)(Game.GameTime - start) / durationMs;
			DrawBarCtx(text, prog);
			Script.Yield();
			_menuPool.ProcessMenus();    // keep NativeUI alive
		}

		if (cancelled)
		{
			GTA.UI.Notification.Show(StringTable.GetString100(), false);
		}
		return !cancelled;
	}

	/// <summary>
	/// Prop-based action for tyres. It refuses if one is running, waits up to 3 s for the animation
	/// set, then runs a fixed 14.5 s loop. The first prop attaches at 0.5 s and is replaced by the
	/// second at 9 s, which is removed 4 s later. Anything still attached is removed at the end,
	/// whether cancelled or not.
	/// </summary>
	private bool DoMaint(Vehicle veh, string title)
	{
		if (_busy) return false;
		_busy = true;
		Vector3 firstOffset = new Vector3(0.07f, 0.03f, -0.03f);
		Vector3 firstRotation = new Vector3(80f, 0f, 190f);
		Vector3 secondOffset = new Vector3(0.1f, 0.1f, -0.457f);
		Vector3 secondRotation = new Vector3(-30.058f, 23.295f, 98.948f);

		if (!EnsureAnimDict(StringTable.GetString116(), 3000))
		{
			GTA.UI.Notification.Show(StringTable.GetString117(), false);
			_busy = false;
			return false;
		}

		Ped ply = Game.Player.Character;
		Function.Call(Hash.TASK_PLAY_ANIM, ply.Handle, StringTable.GetString116(), StringTable.GetString118(), 8f, -8f, -1, 39, 0f, false, false, false);
		FreezeEntity(veh, true);
		FreezeEntity(ply, true);
		Prop prop = null, prop2 = null;

		int t0 = Game.GameTime;
		int secondAttachedAt = -1;
		bool cancel = false;

		while (Game.GameTime - t0 < 14500)
		{
			// Cancel through keyboard or controller
			if (Game.IsControlJustPressed(Control.FrontendCancel) || Game.IsControlJustPressed(Control.PhoneCancel))
			{
				cancel = true;
				break;
			}

			float prog = (Game.GameTime - t0) / 14500f;
			DrawBarCtx(title, prog);
			Script.Yield();
			_menuPool.ProcessMenus();    // keep NativeUI alive

			if (prop == null && Game.GameTime - t0 >= 500)
			{
				prop = AttachPropCtx(StringTable.GetString119(), ply, 28422, firstOffset, firstRotation);
			}

			if (prop2 == null && Game.GameTime - t0 >= 9000)
			{
				prop2 = AttachPropCtx(StringTable.GetString120(), ply, 28422, secondOffset, secondRotation);
				secondAttachedAt = Game.GameTime;
				// Remove the first prop once the second one is attached
				if (prop != null && prop.Exists())
				{
					prop.Detach();
					prop.Delete();
					prop = null;
				}
			}

			// Remove the second prop after a while
			if (secondAttachedAt != -1 && Game.GameTime - secondAttachedAt >= 4000 && prop2 != null && prop2.Exists())
			{
				prop2.Detach();
				prop2.Delete();
				prop2 = null;
			}
		}

		StopPlayerTasks(ply);
		Script.Yield();

		if (prop != null && prop.Exists()) { prop.Detach(); prop.Delete(); }
		if (prop2 != null && prop2.Exists()) { prop2.Detach(); prop2.Delete(); }

		FreezeEntity(veh, false);
		FreezeEntity(ply, false);
		Function.Call(Hash.REMOVE_ANIM_DICT, StringTable.GetString116());

		_busy = false;
		if (cancel)
		{
			GTA.UI.Notification.Show(StringTable.GetString100(), false);
			return false; // report failure if cancelled
		}
		return true; // success if completed
	}

	/// <summary>
	/// Unlike EnsureTextureDict, this gives up after timeout ms of game time and returns false.
	/// </summary>
	private bool EnsureAnimDict(string dict, int timeout = 2000)
	{
		Function.Call(Hash.REQUEST_ANIM_DICT, dict);
		int t0 = Game.GameTime;
		while (!Function.Call<bool>(Hash.HAS_ANIM_DICT_LOADED, dict))
		{
			if (Game.GameTime - t0 > timeout) return false;
			Script.Yield();
		}
		return true;
	}

	/// <summary>
	/// Loads the model for up to 1 s, spawns the prop at the player and attaches it to the given
	/// ped bone with the offset and rotation. It returns null if loading or spawning fails.
	/// </summary>
	private Prop AttachPropCtx(string model, Ped ply, int boneId, Vector3 pos, Vector3 rot)
	{
		Model mdl = new Model(model);
		if (!mdl.IsLoaded)
		{
			mdl.Request(1000);
			if (!mdl.IsLoaded)
				return null;
		}

		var prop = World.CreateProp(mdl, ply.Position, false, false);
		if (prop == null || !prop.Exists())
			return null;

		int boneIndex = Function.Call<int>(Hash.GET_PED_BONE_INDEX, ply.Handle, boneId);
		Function.Call(Hash.ATTACH_ENTITY_TO_ENTITY, prop.Handle, ply.Handle, boneIndex, pos.X, pos.Y, pos.Z, rot.X, rot.Y, rot.Z, true, true, false, true, 1, true);

		mdl.MarkAsNoLongerNeeded();
		return prop;
	}

	private void FreezeEntity(Entity entity, bool frozen)
	{
		Function.Call(Hash.FREEZE_ENTITY_POSITION, entity.Handle, frozen);
	}

	private void StopPlayerTasks(Ped player)
	{
		try
		{
			player.Task.ClearAll();
		}
		catch
		{
			// ignore
		}
	}

	/// <summary>
	/// The engine counts as front when the direction from the vehicle's centre to the named bone
	/// has a non-negative dot product with the forward vector.
	/// </summary>
	private bool IsEngineInFront(Vehicle veh)
	{
		int where = Function.Call<int>(Hash.GET_ENTITY_BONE_INDEX_BY_NAME, veh.Handle, StringTable.GetString140());

		if (where == -1) return true; // assume front engine

		return Vector3.Dot((Function.Call<Vector3>(Hash.GET_WORLD_POSITION_OF_ENTITY_BONE, veh.Handle, where) - veh.Position).Normalized, veh.ForwardVector) >= 0f;
	}

	/// <summary>
	/// Picks one of two bone names by engine side. Without that bone, it falls back to a point 1 m
	/// ahead of or behind the centre, since the forward vector has unit length.
	/// </summary>
	private Vector3 ResolveBootCtx(Vehicle veh)
	{
		bool engineFront = IsEngineInFront(veh);
		string boneName = engineFront ? StringTable.GetString142() : StringTable.GetString141();
		int where = Function.Call<int>(Hash.GET_ENTITY_BONE_INDEX_BY_NAME, veh.Handle, boneName);
		if (where != -1)
			return Function.Call<Vector3>(Hash.GET_WORLD_POSITION_OF_ENTITY_BONE, veh.Handle, where);

		// Fallback: estimate by front/rear offset
		return veh.Position + (engineFront ? veh.ForwardVector : -veh.ForwardVector);
	}

	/// <summary>
	/// Compares only horizontal distance, so height differences are ignored.
	/// </summary>
	private bool IsNearEngineBay(Vehicle veh, float dist = 1.5f)
	{
		var ply = Game.Player.Character;
		var boot = ResolveBootCtx(veh);
		Vector2 p2 = new Vector2(ply.Position.X, ply.Position.Y);
		Vector2 v2 = new Vector2(boot.X, boot.Y);
		return p2.DistanceTo(v2) <= dist;
	}

	private void RotateCheck(Vehicle veh, float toleranceDeg = 15f, int timeoutMs = 2000)
	{
		var ply = Game.Player.Character;

		// Target heading toward the engine bay
		var boot = ResolveBootCtx(veh);
		var d = boot - ply.Position;
		// The heading comes from Atan2 of minus dx and dy in degrees and is shifted into 0 to 360.
		// A target along +Y gives 0 and one along -X gives 90.
		float desired = (float)(Math.Atan2(-d.X, d.Y) * 180.0 / Math.PI);
		if (desired < 0) desired += 360f;

		// Check heading difference (wrap-safe)
		float delta = Math.Abs(ply.Heading - desired);
		// Wrap-around: headings of 350 and 10 differ by 340, which becomes 20.
		if (delta > 180f) delta = 360f - delta;
		if (delta <= toleranceDeg) return;

		int start = Game.GameTime;
		while (Game.GameTime - start < timeoutMs)
		{
			Function.Call(Hash.TASK_TURN_PED_TO_FACE_COORD, ply.Handle, boot.X, boot.Y, boot.Z, 500);
			Script.Yield();

			delta = Math.Abs(ply.Heading - desired);
			if (delta > 180f) delta = 360f - delta;

			if (delta <= toleranceDeg)
				break;
		}

		// Set to the exact target after the turn loop, whether it ended within tolerance or timed
		// out.
		ply.Heading = desired;
	}

	/// <summary>
	/// If the player is already within 1.5 m of the engine-side point, it only aims. Otherwise the
	/// player leaves the vehicle and walks to a point toward the engine side, stopping within 0.6 m
	/// or at the timeout. It returns true on every path.
	/// </summary>
	private bool StabilizeForMaint(Vehicle veh, float offset = 2f, float speed = 1f, int timeoutMs = 8000, bool aim = true)
	{
		var ply = Game.Player.Character;
		if (IsNearEngineBay(veh, 1.5f))
		{
			if (aim) RotateCheck(veh, 15f, 2000);
			return true;
		}

		// 1) If in car - leave the vehicle
		if (ply.IsInVehicle())
		{
			ply.Task.LeaveVehicle(veh, true);
			Script.Wait(1200);
		}

		// 2) Walk to the engine side of the vehicle
		bool isFront = IsEngineInFront(veh);
		float lateral = isFront ? offset : -offset;
		float baseHeading = isFront ? (veh.Heading + 180f) % 360f : veh.Heading % 360f;
		// The offset runs along the entity's forward axis: +offset ahead for a front engine and
		// -offset behind for a rear one.
		var stand = Function.Call<Vector3>(Hash.GET_OFFSET_FROM_ENTITY_IN_WORLD_COORDS, veh.Handle, 0f, lateral, 0f);

		Function.Call(Hash.TASK_GO_STRAIGHT_TO_COORD, ply.Handle, stand.X, stand.Y, stand.Z, speed, timeoutMs, baseHeading, 0f);
		int start = Game.GameTime;
		while (Game.GameTime - start < timeoutMs)
		{
			if (ply.Position.DistanceTo(stand) < 0.6f)
				break;
			Script.Yield();
		}
		ply.Task.ClearAll();
		if (aim) RotateCheck(veh, 15f, 2000);
		return true;
	}
}
