// Stand-in for the host API's Game, World, Audio and the v2 UI class: plain reads and writes of the game state.
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GameStandIn;
using GTA.Math;

namespace GTA
{
    public enum BlipSprite { Store = 52, Barber = 71, PlaneDrop = 90, Clothes = 73, TattooParlor = 75, ComedyClub = 102, AmmuNation = 110, Crate = 306, JerryCan = 361, Heart = 621, TowTruck = 68, Dock = 356, SonicMissionRoller = 1,
        // Called by the dealerships, schools and mileage.
        RaceFinish = 38, PersonalVehicleBike = 226, Bike = 348, Dinghy = 404, Boat = 427, IdentityCard = 498, SportsCar = 523,
        // Called by the phone, radial menu, traffic and real estate.
        Camera = 184, Office = 475 }
#if !V2
    public enum VehicleDoorIndex { FrontLeftDoor = 0, FrontRightDoor = 1, BackLeftDoor = 2, BackRightDoor = 3, Hood = 4, Trunk = 5 }
#endif
    public enum BlipColor { White = 0, Red = 1, Blue = 3, Yellow = 5, WhiteNotPure = 4 }
    public enum MarkerType { VerticalCylinder = 1, ChevronUpx1 = 20, HorizontalCircleFat = 23,
        // Called by the dealerships, schools and mileage.
        HorizontalCircleSkinny = 25, BoatSymbol = 35, CarSymbol = 36, MotorcycleSymbol = 37, BikeSymbol = 38 }

    public static class Game
    {
        static readonly Player player = new Player();
        public static Player Player => player;
        public static int GameTime => GameStandIn.GameState.GameTime;
        public static float LastFrameTime => GameStandIn.GameState.FrameMs / 1000f;
        public static int GenerateHash(string input) => GameStandIn.GameState.Joaat(input);
        public static bool IsLoading => false;
        public static bool IsScreenFadedOut => GameStandIn.GameState.FadedOut;
        public static void FadeScreenOut(int time) => GameStandIn.GameState.FadedOut = true;
        public static void FadeScreenIn(int time) => GameStandIn.GameState.FadedOut = false;
        public static bool IsKeyPressed(Keys key) => GameStandIn.ScriptDomain.KeysHeld.Contains(key);
#if !V2
        // Called by VHud_Mod: the game's on-screen keyboard, waited on frame by frame until it is confirmed or cancelled.
        public static string GetUserInput(WindowTitle windowTitle, string defaultText, int maxLength)
        {
            GTA.Native.Function.Call(GTA.Native.Hash.DISPLAY_ONSCREEN_KEYBOARD, 0, windowTitle.ToString(), "", defaultText, "", "", "", maxLength + 1);
            while (GTA.Native.Function.Call<int>(GTA.Native.Hash.UPDATE_ONSCREEN_KEYBOARD) == 0) Script.Yield();
            return GTA.Native.Function.Call<string>(GTA.Native.Hash.GET_ONSCREEN_KEYBOARD_RESULT);
        }
#endif
#if V2
        public static bool MissionFlag { get => GameStandIn.GameState.MissionFlag; set => GameStandIn.GameState.MissionFlag = value; }
        public static bool IsControlPressed(int index, Control control) => GameStandIn.GameState.IsControlPressed((int)control);
        public static bool IsControlJustPressed(int index, Control control) => GameStandIn.GameState.IsControlJustPressed((int)control);
        public static bool IsControlJustReleased(int index, Control control) => GameStandIn.GameState.IsControlJustReleased((int)control);
        public static void EnableControlThisFrame(int index, Control control) => GameStandIn.GameState.EnableControl((int)control);
        public static void DisableControlThisFrame(int index, Control control) => GameStandIn.GameState.DisableControl((int)control);
        public static void DisableAllControlsThisFrame(int index) => GameStandIn.GameState.DisableAllControls(true);
#else
        public static float TimeScale { get; set; } = 1f;
        public static bool IsMissionActive { get => GameStandIn.GameState.MissionFlag; set => GameStandIn.GameState.MissionFlag = value; }
        public static bool IsControlPressed(Control control) => GameStandIn.GameState.IsControlPressed((int)control);
        public static bool IsControlJustPressed(Control control) => GameStandIn.GameState.IsControlJustPressed((int)control);
        public static bool IsControlJustReleased(Control control) => GameStandIn.GameState.IsControlJustReleased((int)control);
        public static void EnableControlThisFrame(Control control) => GameStandIn.GameState.EnableControl((int)control);
        public static void DisableControlThisFrame(Control control) => GameStandIn.GameState.DisableControl((int)control);
        public static void DisableAllControlsThisFrame() => GameStandIn.GameState.DisableAllControls(true);
#endif
#if !V2
        // Called by the economy and jobs.
        public static bool IsCutsceneActive => GTA.Native.Function.Call<bool>(GTA.Native.Hash.IS_CUTSCENE_ACTIVE);

        // Called by the dealerships, schools and mileage.
        public static int MaxWantedLevel { get; set; } = 5;
        public static InputMethod LastInputMethod => GTA.Native.Function.Call<bool>(GTA.Native.Hash.IS_USING_KEYBOARD_AND_MOUSE, 2) ? InputMethod.MouseAndKeyboard : InputMethod.GamePad;
#endif
    }
#if !V2
    // Called by the dealerships, schools and mileage.
    public enum InputMethod { MouseAndKeyboard = 0, GamePad = 2 }
#endif

    public static class World
    {
        public static Ped CreatePed(Model model, Vector3 position, float heading = 0f) => new Ped(GameStandIn.GameState.CreateEntity(EntityKind.Ped, model.Hash, position.V, heading).Handle);
        public static Vehicle CreateVehicle(Model model, Vector3 position, float heading = 0f) => new Vehicle(GameStandIn.GameState.CreateEntity(EntityKind.Vehicle, model.Hash, position.V, heading).Handle);
        public static Prop CreateProp(Model model, Vector3 position, bool dynamic, bool placeOnGround) => CreateProp(model, position, Vector3.Zero, dynamic, placeOnGround);
        public static Prop CreateProp(Model model, Vector3 position, Vector3 rotation, bool dynamic, bool placeOnGround) => new Prop(GameStandIn.GameState.CreateEntity(EntityKind.Prop, model.Hash, position.V, rotation.Z).Handle);
        public static Blip CreateBlip(Vector3 position) => new Blip(GameStandIn.GameState.CreateBlip(position.V).Handle);
        public static Camera CreateCamera(Vector3 position, Vector3 rotation, float fov) => new Camera(GameStandIn.GameState.CreateCamera(position.V, rotation.V, fov).Handle);
        public static Camera RenderingCamera
        {
            get => GameStandIn.GameState.RenderingCamera == 0 ? null : new Camera(GameStandIn.GameState.RenderingCamera);
            set => GameStandIn.GameState.RenderingCamera = value?.Handle ?? 0;
        }
        public static TimeSpan CurrentDayTime
        {
            get => TimeSpan.FromMinutes(GameStandIn.GameState.ClockMinutes % 1440);
            set => GameStandIn.GameState.ClockMinutes = System.Math.Floor(GameStandIn.GameState.ClockMinutes / 1440) * 1440 + value.TotalMinutes;
        }
#if V2
        public static DateTime CurrentDate => new DateTime(2013, 1, 1).AddMinutes(GameStandIn.GameState.ClockMinutes);
        public static void DrawMarker(MarkerType type, Vector3 pos, Vector3 dir, Vector3 rot, Vector3 scale, Color color) { }
        public static void DrawMarker(MarkerType type, Vector3 pos, Vector3 dir, Vector3 rot, Vector3 scale, Color color, bool bobUpAndDown, bool faceCamY, int unk2, bool rotateY, string textueDict, string textureName, bool drawOnEnt) { }
#else
        public static DateTime CurrentDate
        {
            get => new DateTime(2013, 1, 1).AddMinutes(GameStandIn.GameState.ClockMinutes);
            set => GameStandIn.GameState.ClockMinutes = (value - new DateTime(2013, 1, 1)).TotalMinutes;
        }
        public static void DrawMarker(MarkerType type, Vector3 pos, Vector3 dir, Vector3 rot, Vector3 scale, Color color, bool bobUpAndDown = false, bool faceCamera = false, bool rotateY = false, string textueDict = null, string textureName = null, bool drawOnEntity = false) { }
#endif
        public static Ped[] GetNearbyPeds(Vector3 position, float radius, params Model[] models) => Near(EntityKind.Ped, position, radius, models).Select(e => new Ped(e.Handle)).ToArray();
        public static Ped[] GetNearbyPeds(Ped ped, float radius, params Model[] models) => GetNearbyPeds(ped.Position, radius, models).Where(p => p.Handle != ped.Handle).ToArray();
        public static Vehicle[] GetNearbyVehicles(Vector3 position, float radius, params Model[] models) => Near(EntityKind.Vehicle, position, radius, models).Select(e => new Vehicle(e.Handle)).ToArray();
        public static Vehicle[] GetNearbyVehicles(Ped ped, float radius, params Model[] models) => GetNearbyVehicles(ped.Position, radius, models);
        public static Prop[] GetNearbyProps(Vector3 position, float radius, params Model[] models) => Near(EntityKind.Prop, position, radius, models).Select(e => new Prop(e.Handle)).ToArray();
        public static Prop[] GetAllProps(params Model[] models) => GetNearbyProps(Vector3.Zero, float.MaxValue, models);
#if !V2
        // Called by VHud_Mod.
        public static Prop GetClosestProp(Vector3 position, float radius, params Model[] models) => GetNearbyProps(position, radius, models).OrderBy(p => p.Position.DistanceTo(position)).FirstOrDefault();
        // Called by the economy and jobs: the ground is the height the game's ground native gives; a ray hits the
        // nearest entity of the asked kind that lies within a metre of it (not one it starts inside).
        public static TimeSpan CurrentTimeOfDay => CurrentDayTime;
        public static RaycastResult Raycast(Vector3 source, Vector3 target, IntersectFlags options, Entity ignoreEntity = null)
        {
            var dir = (target - source).Normalized;
            float length = (target - source).Length();
            var kind = options == IntersectFlags.Peds ? EntityKind.Ped : (EntityKind?)null;
            var hit = GameStandIn.GameState.Entities.Values.Where(e => e.Exists && (kind == null || e.Kind == kind) && e.Handle != (ignoreEntity?.Handle ?? 0))
                .Select(e => (e, along: Vector3.Dot(Vector3.Of(e.Position) - source, dir)))
                .Where(h => h.along >= 1f && h.along <= length && (source + dir * h.along).DistanceTo(Vector3.Of(h.e.Position)) <= 1f)
                .OrderBy(h => h.along).FirstOrDefault();
            return hit.e == null ? new RaycastResult() : new RaycastResult(Entity.FromHandle(hit.e.Handle), source + dir * hit.along);
        }
#endif

#if !V2
        // Called by the dealerships, schools and mileage.
        public static float GetGroundHeight(Vector3 position)
        {
            var z = new GTA.Native.OutputArgument();
            GTA.Native.Function.Call(GTA.Native.Hash.GET_GROUND_Z_FOR_3D_COORD, position.X, position.Y, position.Z, z, false);
            return z.GetResult<float>();
        }
        public static Vehicle GetClosestVehicle(Vector3 position, float radius, params Model[] models) => GetNearbyVehicles(position, radius, models).OrderBy(v => v.Position.DistanceTo(position)).FirstOrDefault();
#endif

        static EntityData[] Near(EntityKind kind, Vector3 position, float radius, Model[] models) =>
            GameStandIn.GameState.Entities.Values.Where(e => e.Exists && e.Kind == kind && (models.Length == 0 || models.Any(m => m.Hash == e.Model))
                && (radius == float.MaxValue || e.Position.DistanceTo(position.V) <= radius)).ToArray();
#if !V2
        // Called by the phone, radial menu, traffic and real estate: street and zone names through the game's natives; the weather as set.
        public static string GetStreetName(Vector3 position)
        {
            var street = new GTA.Native.OutputArgument(); var crossing = new GTA.Native.OutputArgument();
            GTA.Native.Function.Call(GTA.Native.Hash.GET_STREET_NAME_AT_COORD, position.X, position.Y, position.Z, street, crossing);
            return GTA.Native.Function.Call<string>(GTA.Native.Hash.GET_STREET_NAME_FROM_HASH_KEY, street.GetResult<int>());
        }
        public static string GetZoneDisplayName(Vector3 position) => GTA.Native.Function.Call<string>(GTA.Native.Hash.GET_NAME_OF_ZONE, position.X, position.Y, position.Z);
        public static Weather Weather { get; set; }
#endif
    }

    public static class Audio
    {
        public static void PlaySoundFrontend(string soundFile, string soundSet = null) { }
    }

#if V2
    public static class UI
    {
        public static void Notify(string message) => GameStandIn.GameState.Notify(message);
        public static void ShowSubtitle(string message) => GameStandIn.GameState.Subtitle(message);
        public static void ShowSubtitle(string message, int duration) => GameStandIn.GameState.Subtitle(message);
        public static void ShowHelpMessage(string message) => GameStandIn.GameState.Help(message);
    }
#endif

#if !V2
    // Called by the phone, radial menu, traffic and real estate: the weathers they compare with.
    public enum Weather { Foggy = 4, ThunderStorm = 7 }

#endif
}
