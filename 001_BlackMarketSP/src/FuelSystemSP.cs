using System;
using GTA;

/// <summary>
/// Watches the player's vehicle for a fuel nozzle attached to it: on an electric vehicle that is a charger, on any
/// other a pump nozzle. Update() runs each tick and raises the matching event when one is attached or taken off.
/// </summary>
public class FuelSystemSP
{
    private const string NozzleModel = "prop_cs_fuel_nozle";

    private readonly VHud_Mod owner;
    private Vehicle nozzleVehicle, chargerVehicle;

    public event Action<Vehicle> OnNozzleAttached;
    public event Action OnNozzleDetached;
    public event Action<Vehicle> OnChargerAttached;
    public event Action OnChargerDetached;

    public FuelSystemSP(VHud_Mod owner)
    {
        this.owner = owner;
    }

    public void Update()
    {
        Ped player = Game.Player.Character;
        Vehicle vehicle = player.LastVehicle;
        Vehicle attached = vehicle != null && vehicle.Exists() && HasNozzle(vehicle) ? vehicle : null;
        bool electric = attached != null && owner.IsElectricVehicle(attached);

        Vehicle nozzle = electric ? null : attached;
        Vehicle charger = electric ? attached : null;
        if (nozzleVehicle != null && nozzle != nozzleVehicle) { nozzleVehicle = null; OnNozzleDetached?.Invoke(); }
        if (chargerVehicle != null && charger != chargerVehicle) { chargerVehicle = null; OnChargerDetached?.Invoke(); }
        if (nozzle != null && nozzleVehicle == null) { nozzleVehicle = nozzle; OnNozzleAttached?.Invoke(nozzle); }
        if (charger != null && chargerVehicle == null) { chargerVehicle = charger; OnChargerAttached?.Invoke(charger); }
    }

    private static bool HasNozzle(Vehicle vehicle)
    {
        Model nozzle = new Model(NozzleModel);
        foreach (Prop prop in World.GetNearbyProps(vehicle.Position, 10f, nozzle))
        {
            if (prop.IsAttachedTo(vehicle)) return true;
        }
        return false;
    }
}
