// Stand-in for the host API's entity wrappers (v2 and v3): each reads and writes the plain game state.
using System;
using GameStandIn;
using GTA.Math;
using GTA.Native;

namespace GTA
{
    public abstract class PoolObject : INativeValue
    {
        public int Handle { get; protected set; }
        int INativeValue.NativeValue => Handle;
        public abstract bool Exists();
        public abstract void Delete();
    }

    public class Entity : PoolObject, IEquatable<Entity>
    {
        internal Entity(int handle) { Handle = handle; }
        internal EntityData Data => GameState.Get(Handle) ?? dead;
        static readonly EntityData dead = new EntityData { Exists = false, Health = 0 };

        public static Entity FromHandle(int handle)
        {
            var e = GameState.Get(handle);
            if (e == null) return null;
            switch (e.Kind)
            {
                case EntityKind.Ped: return new Ped(handle);
                case EntityKind.Vehicle: return new Vehicle(handle);
                default: return new Prop(handle);
            }
        }

        public override bool Exists() => GameState.Get(Handle) != null;
        public override void Delete() => GameState.Delete(Handle);
        public void MarkAsNoLongerNeeded() => Data.Persistent = false;

        public Vector3 Position { get => Vector3.Of(Data.Position); set => Data.Position = value.V; }
        public Vector3 PositionNoOffset { get => Position; set => Position = value; }
        public float Heading { get => Data.Heading; set => Data.Heading = (value % 360 + 360) % 360; }
        public Vector3 Rotation { get => new Vector3(0, 0, Heading); set => Heading = value.Z; }
        public Vector3 Velocity { get => Vector3.Of(Data.Velocity); set => Data.Velocity = value.V; }
        public float Speed { get => Velocity.Length(); set => Velocity = ForwardVector * value; }
        public Vector3 ForwardVector { get { double r = Heading * System.Math.PI / 180; return new Vector3((float)-System.Math.Sin(r), (float)System.Math.Cos(r), 0); } }
        public Vector3 RightVector { get { double r = Heading * System.Math.PI / 180; return new Vector3((float)System.Math.Cos(r), (float)System.Math.Sin(r), 0); } }
        public Vector3 UpVector => new Vector3(0, 0, 1);
        public Model Model => new Model(Data.Model);
        public int Health { get => Data.Health; set => Data.Health = value; }
        public int MaxHealth { get => Data.MaxHealth; set => Data.MaxHealth = value; }
        public float HealthFloat { get => Data.Health; set => Data.Health = (int)value; }
        public bool IsDead => Data.IsDead;
        public bool IsAlive => !Data.IsDead;
        public bool IsVisible { get => Data.Visible; set => Data.Visible = value; }
        public bool IsInvincible { get => Data.Invincible; set => Data.Invincible = value; }
        public bool IsPersistent { get => Data.Persistent; set => Data.Persistent = value; }
        // The sea is at height 0: an entity at or below it, outside the map's interiors, is in the water.
        public bool IsInWater => Data.Position.Z <= 0 && GameState.InteriorAt(Data.Position) == 0;
#if V2
        public bool FreezePosition { get => Data.Frozen; set => Data.Frozen = value; }
        public Vector3 GetOffsetInWorldCoords(Vector3 offset) => GetOffsetPosition(offset);
#else
        public bool IsPositionFrozen { get => Data.Frozen; set => Data.Frozen = value; }
#endif
        public Vector3 GetOffsetPosition(Vector3 offset) => Position + RightVector * offset.X + ForwardVector * offset.Y + UpVector * offset.Z;
#if !V2
        public bool IsInRange(Vector3 pos, float range) => Position.DistanceTo(pos) < range;
#endif

        public Blip AddBlip()
        {
            var b = GameState.CreateBlip(Data.Position, Handle);
            return new Blip(b.Handle);
        }
        public Blip AttachedBlip
        {
            get { foreach (var b in GameState.Blips.Values) if (b.Exists && b.Entity == Handle) return new Blip(b.Handle); return null; }
        }

        public bool Equals(Entity other) => !(other is null) && Handle == other.Handle;
        public override bool Equals(object obj) => obj is Entity e && Equals(e);
        public override int GetHashCode() => Handle;
        public static bool operator ==(Entity a, Entity b) => a is null ? b is null : a.Equals(b);
        public static bool operator !=(Entity a, Entity b) => !(a == b);
#if !V2
        // Called by the economy and jobs.
        public void Detach() => Data.Extra.Remove("attachedTo");
        public bool HasGravity { get => !Data.Extra.ContainsKey("noGravity"); set { if (value) Data.Extra.Remove("noGravity"); else Data.Extra["noGravity"] = true; } }

        // Called by the dealerships, schools and mileage.
        public int Opacity { get => Data.Alpha; set => Data.Alpha = value; }
        public bool IsCollisionEnabled { get => !Data.Extra.ContainsKey("noCollision"); set { if (value) Data.Extra.Remove("noCollision"); else Data.Extra["noCollision"] = true; } }
        public Vector3 RotationVelocity { get => Data.Extra.TryGetValue("rotationVelocity", out var v) ? (Vector3)v : Vector3.Zero; set => Data.Extra["rotationVelocity"] = value; }

        // Called by the phone, radial menu, traffic and real estate: the entity a script attached this one to.
        public bool IsAttachedTo(Entity entity) => entity != null && Data.Extra.TryGetValue("attachedTo", out var h) && (int)h == entity.Handle;
#endif

        // Called by the fishing catch (FishItem): a push, taken as a change of velocity.
        public void ApplyForce(Vector3 direction) => Velocity += direction;
    }

    public sealed class Ped : Entity
    {
        public Ped(int handle) : base(handle) { }
        public Tasks Task => new Tasks(this);
#if !V2
        public WeaponCollection Weapons => new WeaponCollection(this);
#endif
        public int Armor { get => Data.Armor; set => Data.Armor = value; }
        public bool BlockPermanentEvents { get; set; }
        public bool IsPlayer => Handle == GameState.Player.Handle;
        public bool IsInVehicle() => Data.Vehicle != 0 && GameState.Get(Data.Vehicle) != null;
        public bool IsInVehicle(Vehicle v) => v != null && Data.Vehicle == v.Handle;
        public bool IsSittingInVehicle() => IsInVehicle();
        public bool IsOnFoot => !IsInVehicle();
        public Vehicle CurrentVehicle => IsInVehicle() ? new Vehicle(Data.Vehicle) : null;
        public Vehicle LastVehicle => IsInVehicle() ? CurrentVehicle : Data.Extra.TryGetValue("lastVehicle", out var v) && GameState.Get((int)v) != null ? new Vehicle((int)v) : null;
        public bool IsMale => Data.Model != GameState.Joaat("mp_f_freemode_01");
        public Gender Gender => IsMale ? Gender.Male : Gender.Female;
        public bool IsRagdoll => false;
        public bool IsShooting => false;
        public bool IsAiming => false;
        // A ped on foot below the sea's surface swims under water.
        public bool IsSwimmingUnderWater => Data.Vehicle == 0 && Data.Position.Z < 0 && IsInWater;
        public bool IsRunning => false;
        public bool IsJumping => false;
        public bool IsFalling => false;
#if !V2
        // Called by VHud_Mod.
        public bool CanFlyThroughWindscreen { get => !Data.Extra.ContainsKey("noWindscreenFly"); set { if (value) Data.Extra.Remove("noWindscreenFly"); else Data.Extra["noWindscreenFly"] = true; } }
        public bool CanBeDraggedOutOfVehicle { get => !Data.Extra.ContainsKey("noDragOut"); set { if (value) Data.Extra.Remove("noDragOut"); else Data.Extra["noDragOut"] = true; } }
        public void Kill() => Data.Health = 0;
        public void ClearBloodDamage() => Data.Extra.Remove("blood");
#endif

        public void SetIntoVehicle(Vehicle v, VehicleSeat seat)
        {
            Data.Vehicle = v?.Handle ?? 0;
            Data.Seat = (int)seat;
            if (v != null) Data.Position = v.Data.Position;
        }
#if !V2
        // Called by the economy and jobs: the game state holds no melee fights; the animals are the game's a_c_ models; the
        // flags and the relationship group are kept on the ped.
        public bool IsInMeleeCombat => false;
        public bool IsHuman => !GameState.IsAnimal(Data.Model);
        public bool AlwaysKeepTask { get => Data.Extra.ContainsKey("keepTask"); set { if (value) Data.Extra["keepTask"] = true; else Data.Extra.Remove("keepTask"); } }
        public bool CanRagdoll { get => !Data.Extra.ContainsKey("noRagdoll"); set { if (value) Data.Extra.Remove("noRagdoll"); else Data.Extra["noRagdoll"] = true; } }
        public RelationshipGroup RelationshipGroup { get => Data.Extra.TryGetValue("relGroup", out var g) ? (int)g : 0; set => Data.Extra["relGroup"] = value.Hash; }

        // Called by the dealerships, schools and mileage.
        public bool CanBeTargetted { get => !Data.Extra.ContainsKey("noTarget"); set { if (value) Data.Extra.Remove("noTarget"); else Data.Extra["noTarget"] = true; } }
        public bool IsSittingInVehicle(Vehicle v) => IsInVehicle(v);

        // Called by the phone, radial menu, traffic and real estate: the seat the ped sits on; no fight, cover or getting up.
        public VehicleSeat SeatIndex => IsInVehicle() ? (VehicleSeat)Data.Seat : VehicleSeat.None;
        public bool IsGettingUp => false;
        public bool IsInCover => false;
#endif
    }

    public enum Gender { Male, Female }

    public enum VehicleSeat { None = -3, Driver = -1, Passenger = 0 }

    public sealed class Vehicle : Entity
    {
        public Vehicle(int handle) : base(handle) { }
        public bool IsStopped => Speed < 0.1f;
        public Ped Driver { get { foreach (var e in GameState.Entities.Values) if (e.Vehicle == Handle && e.Seat == -1) return new Ped(e.Handle); return null; } }
        public Ped GetPedOnSeat(VehicleSeat seat) { foreach (var e in GameState.Entities.Values) if (e.Vehicle == Handle && e.Seat == (int)seat) return new Ped(e.Handle); return null; }
        // The engine's health is kept apart from the vehicle's (body) health, as the game does.
        public float EngineHealth { get => Data.Extra.TryGetValue("engineHealth", out var h) ? (float)h : 1000f; set => Data.Extra["engineHealth"] = value; }
        public bool EngineRunning { get => !Data.Extra.ContainsKey("engineOff"); set { if (value) Data.Extra.Remove("engineOff"); else Data.Extra["engineOff"] = true; } }
#if !V2
        public bool IsEngineRunning { get => EngineRunning; set => EngineRunning = value; }
        // Called by VHud_Mod: the class is the one the game gives the vehicle's model; the gear follows the speed; the
        // bones sit at the vehicle's position.
        public VehicleClass ClassType => (VehicleClass)Natives.ModelClass(Data.Model);
        public int CurrentGear => Speed < 0.1f ? 0 : System.Math.Min(6, 1 + (int)(Speed / 10f));
        public EntityBoneCollection Bones => new EntityBoneCollection(this);
#endif
#if !V2
        // Called by the dealerships, schools and mileage: the lock, doors, colours, engine power and dirt are kept on the
        // vehicle in the game state; the stand-in has no terrain, so the game's placing on the ground leaves it where it is.
        public VehicleLockStatus LockStatus { get => Data.Extra.TryGetValue("lock", out var l) ? (VehicleLockStatus)l : VehicleLockStatus.None; set => Data.Extra["lock"] = value; }
        public VehicleDoorCollection Doors => new VehicleDoorCollection(this);
        public VehicleModCollection Mods => new VehicleModCollection(this);
        public float EnginePowerMultiplier { get => Data.Extra.TryGetValue("enginePower", out var m) ? (float)m : 1f; set => Data.Extra["enginePower"] = value; }
        public float DirtLevel { get => Data.Extra.TryGetValue("dirt", out var d) ? (float)d : 0f; set => Data.Extra["dirt"] = value; }
        public bool PlaceOnGround() => Function.Call<bool>(Hash.SET_VEHICLE_ON_GROUND_PROPERLY, Handle, 5f);

        // Called by the phone, radial menu, traffic and real estate: doors, siren, lights, dirt, steering and plate kept on the vehicle in the game
        // state; no collision or traffic-light stop, which the game state has not.
        public bool IsSirenActive { get => Data.Extra.ContainsKey("siren"); set { if (value) Data.Extra["siren"] = true; else Data.Extra.Remove("siren"); } }
        public bool AreLightsOn { get => Data.Extra.ContainsKey("lightsOn"); set { if (value) Data.Extra["lightsOn"] = true; else Data.Extra.Remove("lightsOn"); } }
        public bool IsLeftHeadLightBroken => Data.Extra.ContainsKey("leftHeadLightBroken");
        public bool IsRightHeadLightBroken => Data.Extra.ContainsKey("rightHeadLightBroken");
        public float SteeringScale { get => Data.Extra.TryGetValue("steering", out var d) ? (float)d : 0f; set => Data.Extra["steering"] = value; }
        public bool HasCollided => false;
        public bool IsStoppedAtTrafficLights => false;
#endif
    }

#if !V2
    public sealed class WeaponCollection
    {
        readonly Ped owner;
        internal WeaponCollection(Ped p) { owner = p; }
        public void RemoveAll() { foreach (var k in new System.Collections.Generic.List<string>(owner.Data.Extra.Keys)) if (k.StartsWith("ammo:")) owner.Data.Extra.Remove(k); }
        // Called by VHud_Mod.
        public bool HasWeapon(WeaponHash weapon) => owner.Data.Extra.ContainsKey("ammo:" + (uint)weapon);
        public Weapon this[WeaponHash weapon] => new Weapon(owner, weapon);
        // Called by the economy and jobs: the weapon in hand, kept on the ped (unarmed if none).
        public Weapon Current => new Weapon(owner, owner.Data.Extra.TryGetValue("weapon", out var w) ? (WeaponHash)w : WeaponHash.Unarmed);
        public bool Select(WeaponHash weapon, bool equipNow) { owner.Data.Extra["weapon"] = weapon; return true; }
    }

    // Called by VHud_Mod: a weapon of a ped, its ammo kept on the ped in the game state.
    public sealed class Weapon
    {
        readonly Ped owner;
        readonly string key;
        internal Weapon(Ped p, WeaponHash hash) { owner = p; key = "ammo:" + (uint)hash; Hash = hash; }
        public int Ammo { get => owner.Data.Extra.TryGetValue(key, out var a) ? (int)a : 0; set => owner.Data.Extra[key] = value; }
        // Called by the economy and jobs.
        public WeaponHash Hash { get; }
    }
#endif

    public sealed class Prop : Entity
    {
        public Prop(int handle) : base(handle) { }
#if !V2
        // Called by VHud_Mod.
        public bool IsBulletProof { get => Data.Extra.ContainsKey("bulletProof"); set { if (value) Data.Extra["bulletProof"] = true; else Data.Extra.Remove("bulletProof"); } }
        public void Detach() => Data.Extra.Remove("attachedTo");
#endif
    }

    public sealed class Tasks
    {
        readonly Ped ped;
        internal Tasks(Ped p) { ped = p; }
        public void PlayAnimation(string dict, string name) => ped.Data.Animation = dict + "/" + name;
        public void PlayAnimation(string dict, string name, float blendIn, int duration, AnimationFlags flags) => PlayAnimation(dict, name);
        public void PlayAnimation(string dict, string name, float blendIn, float blendOut, int duration, AnimationFlags flags, float playback) => PlayAnimation(dict, name);
        public void StandStill(int duration) { }
        public void ClearAll() => ped.Data.Animation = null;
        public void ClearAllImmediately() => ped.Data.Animation = null;
        public void ClearAnimation(string dict, string name) { if (ped.Data.Animation == dict + "/" + name) ped.Data.Animation = null; }
        public void LookAt(Entity target, int duration = -1) { }
#if !V2
        // Called by VHud_Mod.
        public void LeaveVehicle(Vehicle vehicle, bool closeDoor) { if (vehicle == null || ped.Data.Vehicle == vehicle.Handle) ped.Data.Vehicle = 0; }
        public void StartScenarioInPlace(string name, int unknownDelay = 0, bool playEnterAnim = true) => ped.Data.Animation = "scenario/" + name;
#endif
        public void WarpIntoVehicle(Vehicle v, VehicleSeat seat) => ped.SetIntoVehicle(v, seat);
#if !V2
        // Called by the economy and jobs.
        public void AimAt(Entity target, int duration) => ped.Data.Animation = "aim";
        public void ReactAndFlee(Ped from) => ped.Data.Animation = "flee";

        // Called by the phone, radial menu, traffic and real estate.
        public void ClearSecondary() => ped.Data.Animation = null;
#endif
    }

    [Flags]
    public enum AnimationFlags { None = 0, Loop = 1, StayInEndFrame = 2, UpperBodyOnly = 16, AllowRotation = 32, Secondary = 32 }

    public sealed class Player : INativeValue
    {
        internal Player() { }
        public int Handle => 0;
        int INativeValue.NativeValue => 0;
        public Ped Character => new Ped(GameState.Player.Handle);
        public int Money { get => GameState.PlayerMoney; set => GameState.PlayerMoney = value; }
        public int WantedLevel { get => GameState.WantedLevel; set => GameState.WantedLevel = value; }
        public bool CanControlCharacter { get; set; } = true;
        public bool IsDead => GameState.Player.IsDead;
        public bool IsAlive => !GameState.Player.IsDead;
        public Vehicle LastVehicle => Character.LastVehicle;
#if !V2
        // Called by the economy and jobs: aiming is the held Aim control; a new model gives the player a new ped.
        public bool IsAiming => GameState.IsControlPressed((int)Control.Aim);
        public bool ChangeModel(Model model) { GameState.ChangePlayerModel(model.Hash); return true; }
#endif
    }

    public struct Model : IEquatable<Model>, INativeValue
    {
        public Model(int hash) { Hash = hash; }
        public Model(string name) : this(GameState.Joaat(name)) { }
        public Model(PedHash hash) : this((int)hash) { }
        public Model(VehicleHash hash) : this((int)hash) { }
        public int Hash { get; }
        int INativeValue.NativeValue => Hash;
        public bool IsValid => Hash != 0;
        public bool IsInCdImage => Hash != 0;
        public bool IsLoaded => Hash != 0;
        public bool IsVehicle => true;
#if !V2
        public bool IsBoat => Function.Call<bool>(GTA.Native.Hash.IS_THIS_MODEL_A_BOAT, Hash);
#endif
        public void Request() { }
        public bool Request(int timeout) => Hash != 0;
        public void MarkAsNoLongerNeeded() { }
        public static implicit operator Model(int hash) => new Model(hash);
        public static implicit operator Model(string name) => new Model(name);
        public static implicit operator Model(PedHash hash) => new Model(hash);
        public static implicit operator Model(VehicleHash hash) => new Model(hash);
        public bool Equals(Model o) => Hash == o.Hash;
        public override bool Equals(object obj) => obj is Model m && Equals(m);
        public override int GetHashCode() => Hash;
        public static bool operator ==(Model a, Model b) => a.Hash == b.Hash;
        public static bool operator !=(Model a, Model b) => a.Hash != b.Hash;
        public override string ToString() => "0x" + Hash.ToString("X8");
#if !V2
        // Called by the dealerships, schools and mileage.
        public bool IsBike => Function.Call<bool>(GTA.Native.Hash.IS_THIS_MODEL_A_BIKE, Hash);
        public bool IsHelicopter => Function.Call<bool>(GTA.Native.Hash.IS_THIS_MODEL_A_HELI, Hash);
        public bool IsPlane => Function.Call<bool>(GTA.Native.Hash.IS_THIS_MODEL_A_PLANE, Hash);

        // Called by the phone, radial menu, traffic and real estate.
        public bool IsCar => Function.Call<bool>(GTA.Native.Hash.IS_THIS_MODEL_A_CAR, Hash);
        public bool IsBicycle => Function.Call<bool>(GTA.Native.Hash.IS_THIS_MODEL_A_BICYCLE, Hash);
#endif
    }

    public enum PedHash { Fish = 802685111, FreemodeMale01 = 1885233650,
        // Called by the dealerships, schools and mileage.
        Business01AMY = -912318012 }
    public enum VehicleHash { }

    public sealed class Blip : PoolObject
    {
        public Blip(int handle) { Handle = handle; }
        BlipData Data => GameState.Blips.TryGetValue(Handle, out var b) ? b : new BlipData { Exists = false };
        public override bool Exists() => Data.Exists;
        public override void Delete() => GameState.Blips.Remove(Handle);
        public BlipSprite Sprite { get => (BlipSprite)Data.Sprite; set => Data.Sprite = (int)value; }
        public BlipColor Color { get => (BlipColor)Data.Color; set => Data.Color = (int)value; }
        public float Scale { get => Data.Scale; set => Data.Scale = value; }
        public string Name { get => Data.Name; set => Data.Name = value; }
        public bool IsShortRange { get => Data.ShortRange; set => Data.ShortRange = value; }
        public int Alpha { get => Data.Alpha; set => Data.Alpha = value; }
        public bool ShowRoute { get => Data.Route; set => Data.Route = value; }
#if !V2
        // Called by the phone, radial menu, traffic and real estate.
        public BlipCategoryType CategoryType { set => Function.Call(GTA.Native.Hash.SET_BLIP_CATEGORY, Handle, value); }
        public BlipDisplayType DisplayType { set => Function.Call(GTA.Native.Hash.SET_BLIP_DISPLAY, Handle, value); }
#endif
    }

    public sealed class Camera : PoolObject
    {
        public Camera(int handle) { Handle = handle; }
        CameraData Data => GameState.Cameras.TryGetValue(Handle, out var c) ? c : new CameraData { Exists = false };
        public override bool Exists() => Data.Exists;
        public override void Delete() => Destroy();
        public void Destroy() { GameState.Cameras.Remove(Handle); if (GameState.RenderingCamera == Handle) GameState.RenderingCamera = 0; }
        public Vector3 Position { get => Vector3.Of(Data.Position); set => Data.Position = value.V; }
        public Vector3 Rotation { get => Vector3.Of(Data.Rotation); set => Data.Rotation = value.V; }
        public float FieldOfView { get => Data.Fov; set => Data.Fov = value; }
        public bool IsActive { get => Data.Active; set => Data.Active = value; }
        public void PointAt(Vector3 target, Vector3 offset = default(Vector3)) => Data.PointAt = (target + offset).V;
        public void PointAt(Entity target, Vector3 offset = default(Vector3)) => Data.PointAt = (target.Position + offset).V;
    }

#if !V2
    // Called by VHud_Mod: the game's vehicle classes, and a vehicle's named bones.
    public enum VehicleClass { Compacts, Sedans, SUVs, Coupes, Muscle, SportsClassics, Sports, Super, Motorcycles, OffRoad, Industrial, Utility, Vans, Cycles, Boats, Helicopters, Planes, Service, Emergency, Military, Commercial, Trains, OpenWheel }

    public sealed class EntityBoneCollection
    {
        readonly Entity owner;
        internal EntityBoneCollection(Entity e) { owner = e; }
        public EntityBone this[string name] => new EntityBone(owner);
    }

    public sealed class EntityBone
    {
        readonly Entity owner;
        internal EntityBone(Entity e) { owner = e; }
        public Vector3 Position => owner.Position;
        // Called by the dealerships, schools and mileage: the stand-in's entities have every named bone.
        public int Index => 0;
    }

    // Called by the dealerships, schools and mileage: a vehicle's lock, doors and custom colours.
    public enum VehicleLockStatus { None = 0, Unlocked = 1, Locked = 2 }

    public sealed class VehicleDoorCollection
    {
        readonly Vehicle owner;
        internal VehicleDoorCollection(Vehicle v) { owner = v; }
        public VehicleDoor this[VehicleDoorIndex index] => new VehicleDoor(owner, index);
    }

    public sealed class VehicleDoor
    {
        readonly Vehicle owner;
        readonly string key;
        internal VehicleDoor(Vehicle v, VehicleDoorIndex index) { owner = v; key = "doorOpen:" + (int)index; }
        public bool IsOpen => owner.Data.Extra.ContainsKey(key);
        public void Open(bool loose = false, bool instantly = false) => owner.Data.Extra[key] = true;
        public void Close(bool instantly = false) => owner.Data.Extra.Remove(key);
    }

    public sealed class VehicleModCollection
    {
        readonly Vehicle owner;
        internal VehicleModCollection(Vehicle v) { owner = v; }
        public System.Drawing.Color CustomPrimaryColor { get => owner.Data.Extra.TryGetValue("primaryColor", out var c) ? (System.Drawing.Color)c : System.Drawing.Color.Black; set => owner.Data.Extra["primaryColor"] = value; }
        public System.Drawing.Color CustomSecondaryColor { get => owner.Data.Extra.TryGetValue("secondaryColor", out var c) ? (System.Drawing.Color)c : System.Drawing.Color.Black; set => owner.Data.Extra["secondaryColor"] = value; }
        // Called by the phone, radial menu, traffic and real estate.
        public string LicensePlate { get => owner.Data.Extra.TryGetValue("plate", out var p) ? (string)p : ""; set => owner.Data.Extra["plate"] = value; }
    }
#endif

#if !V2
    // Called by the phone, radial menu, traffic and real estate: the blip kinds.
    public enum BlipCategoryType { DistanceShown = 2 }
    public enum BlipDisplayType { MiniMapOnly = 5 }
#endif
}
