using App.Text;
using GTA;

public partial class MileageV
{
	/// <summary>
	/// Static, so the setting applies even while no instance exists; when disabled, OnTick closes
	/// the menus and does nothing else.
	/// </summary>
	public static bool IsSystemEnabled { get; private set; } = true;
	public static float HeaderTextPosX = 0.5f;   // X position (0-1)
	public static float HeaderTextPosY = 0.05f;  // Y position (0-1)
	public static float HeaderTextScale = 0.3f;  // Font scale

	internal static Config InstanceConfig => Instance?._cfg;

	/// <summary>
	/// Stores the flag first, then updates the live menus and contact if an instance exists.
	/// </summary>
	public static void SetSystemEnabled(bool enabled)
	{
		IsSystemEnabled = enabled;
		if (Instance != null)
		{
			Instance.ApplyEnableState(enabled);
		}
	}

	public static void SetHeaderTextSettings(float posX, float posY, float scale)
	{
		HeaderTextPosX = posX;
		HeaderTextPosY = posY;
		HeaderTextScale = scale;
	}

	/// <summary>
	/// Both directions close the panel and every menu. Enabling reactivates the contact, or builds
	/// it if it was never created.
	/// </summary>
	private void ApplyEnableState(bool enabled)
	{
		panelVisible = false;

		try
		{
			if (_shopMenu != null)
				_shopMenu.Visible = false;

			if (_repairMenu != null)
				_repairMenu.Visible = false;

			if (_carJackMenu != null)
				_carJackMenu.Visible = false;
		}
		catch
		{
			// ignore
		}

		if (!enabled)
		{
			try
			{
				if (_repairShopContact != null)
					_repairShopContact.Active = false;
			}
			catch
			{
				// ignore
			}
		}
		else
		{
			try
			{
				if (_repairShopContact != null)
					_repairShopContact.Active = true;
				else if (!_contactCreated)
					BuildContact();
			}
			catch
			{
				// ignore
			}
		}
	}

	/// <summary>
	/// Returns the mileage state of a vehicle, or null if unavailable.
	/// </summary>
	public VehState GetVehicleState(Vehicle vehicle)
	{
		// May create a state as a side effect, and returns the live object, so changes made by the
		// caller stick.
		if (!IsSystemEnabled) return null;

		if (vehicle == null || !vehicle.Exists()) return null;

		try
		{
			return GetState(vehicle);
		}
		catch
		{
			return null;
		}
	}

	/// <summary>
	/// Check if an item name is a recognized vehicle part.
	/// </summary>
	public bool IsVehiclePartItem(string itemName) => IsSystemEnabled && _itemNameMap.ContainsKey(itemName);

	/// <summary>
	/// Convert the user-selected unit (km or miles) into meters.
	/// </summary>
	public float UnitToMeters(float kmOrMiles)
	{
		// Example: 3 km gives 3000 m; 3 miles gives 4828.02 m.
		return _cfg.UseMiles
			   ? kmOrMiles * 1609.34f   // miles → meters
			   : kmOrMiles * 1000f;     // km → meters
	}

	public string UnitLabel() => _cfg.UseMiles ? StringTable.GetString74() : StringTable.GetString73();

	public static Config GetConfig() => Instance?._cfg;

	public bool IsCarJackMenuActive()
	{
		if (!IsSystemEnabled) return false;
		return _carJackMenu != null && _carJackMenu.Visible;
	}
}
