using System;
using GTA;
using GTA.Native;

/// <summary>
/// The pump nozzle. At a pump (or refuelling barrel) or a charger, where VHud_Mod shows its prompt, Context puts the
/// nozzle on the player's vehicle nearby and raises OnNozzleAttached, or OnChargerAttached for an electric vehicle at
/// a charger. Update() runs each tick; the nozzle comes off, raising the matching Detached event, when the refuel or
/// charge ends (its menu closes) or the player moves away from the pump or charger.
/// </summary>
public class FuelSystemSP
{
    private const string NozzleModel = "prop_cs_fuel_nozle";
    // How near the vehicle must be to the player for the nozzle to reach it.
    private const float NozzleReach = 5f;

    private readonly VHud_Mod owner;
    private Prop nozzle;
    private bool charger;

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
        if (nozzle == null)
        {
            Vehicle vehicle = player.LastVehicle;
            if (vehicle == null || !vehicle.Exists() || vehicle.Position.DistanceTo(player.Position) > NozzleReach) return;
            bool electric = owner.IsElectricVehicle(vehicle);
            if (!(electric ? owner.IsAtCharger : owner.IsAtPump) || !Game.IsControlJustPressed(Control.Context)) return;

            nozzle = World.CreateProp(new Model(NozzleModel), vehicle.Position, false, false);
            Function.Call(Hash.ATTACH_ENTITY_TO_ENTITY, nozzle, vehicle, Function.Call<int>(Hash.GET_ENTITY_BONE_INDEX_BY_NAME, vehicle, "petrolcap"), 0f, 0f, 0f, 0f, 0f, 0f, false, false, false, false, 0, true);
            charger = electric;
            if (charger) OnChargerAttached?.Invoke(vehicle);
            else OnNozzleAttached?.Invoke(vehicle);
        }
        else if (!owner.IsRefuelMenuOpen || !(charger ? owner.IsAtCharger : owner.IsAtPump))
        {
            nozzle.Delete();
            nozzle = null;
            if (charger) OnChargerDetached?.Invoke();
            else OnNozzleDetached?.Invoke();
        }
    }
}
