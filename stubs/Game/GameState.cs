// Stand-in for the game (not rebuilt): one plain game state shared by the v2 and v3 API stand-ins, NativeUI,
// the phone replacement and the host. It holds the player, the entities, blips and cameras scripts create, the pieces
// of the map the host puts there (props, peds, roads, interiors), the game clock, the controls the pressed keys give,
// and prints the text the game would show.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace GameStandIn
{
    public struct V3
    {
        public float X, Y, Z;
        public V3(float x, float y, float z) { X = x; Y = y; Z = z; }
        public float DistanceTo(V3 o) => (float)Math.Sqrt((X - o.X) * (X - o.X) + (Y - o.Y) * (Y - o.Y) + (Z - o.Z) * (Z - o.Z));
        public override string ToString() => $"({X:0.##}, {Y:0.##}, {Z:0.##})";
    }

    public enum EntityKind { Ped, Vehicle, Prop }

    public class EntityData
    {
        public int Handle;
        public EntityKind Kind;
        public int Model;
        public V3 Position;
        public float Heading;
        public V3 Velocity;
        public int MaxHealth = 200, Armor;
        int health = 200;
        /// <summary>A ped whose health falls to 0 stays dead, whatever its health is set to later, until it is resurrected.</summary>
        public int Health { get => health; set { health = value; if (value <= 0) Dead = true; } }
        public bool Dead;
        public bool Exists = true, Frozen, Visible = true, Invincible, Persistent;
        public int Alpha = 255;
        public Dictionary<int, int[]> Components = new Dictionary<int, int[]>();
        public Dictionary<int, int[]> Props = new Dictionary<int, int[]>();
        public List<(int Collection, int Overlay)> Decorations = new List<(int, int)>();
        public Dictionary<int, float[]> HeadOverlays = new Dictionary<int, float[]>();
        public int[] HairColor = new int[2];
        public float[] HeadBlend = new float[10];
        public float[] FaceFeatures = new float[20];
        public int EyeColor;
        public int Vehicle;
        public int Seat = -2;
        public string Animation;
        public Dictionary<string, object> Extra = new Dictionary<string, object>();
        public bool IsDead => Dead;
    }

    public class BlipData
    {
        public int Handle, Sprite = 1, Color, Alpha = 255, Entity;
        public V3 Position;
        public float Scale = 1f;
        public string Name;
        public bool ShortRange, Exists = true, Route;
    }

    public class CameraData
    {
        public int Handle;
        public V3 Position, Rotation, PointAt;
        public float Fov = 50f;
        public bool Active, Exists = true;
    }

    /// <summary>The one game state. Every member is plain data, worked on by the API stand-ins.</summary>
    public static class GameState
    {
        public const int FrameMs = 33;
        public static TextWriter Out = Console.Out;
        public static readonly object Lock = new object();

        public static int Frame, GameTime;
        /// <summary>In-game clock in minutes since the start (day 0 is a Sunday); one game minute per 2 s.</summary>
        public static double ClockMinutes;
        public static EntityData Player;
        public static int PlayerMoney;
        public static int WantedLevel;
        public static bool MissionFlag, IsBusted, FadedOut;
        public static readonly Dictionary<int, EntityData> Entities = new Dictionary<int, EntityData>();
        public static readonly Dictionary<int, BlipData> Blips = new Dictionary<int, BlipData>();
        public static readonly Dictionary<int, CameraData> Cameras = new Dictionary<int, CameraData>();
        public static int RenderingCamera;
        public static V3? Waypoint;
        public static readonly Dictionary<string, int> Stats = new Dictionary<string, int>();
        /// <summary>Phone contacts that scripts add (the phone stand-in); the host's phone command calls one.</summary>
        public static readonly Dictionary<string, Action> PhoneContacts = new Dictionary<string, Action>(StringComparer.OrdinalIgnoreCase);
        /// <summary>Handles are never given twice, so a handle kept from an earlier start names no new entity.</summary>
        static int nextHandle = 1;

        // Controls: the ones held this frame and last frame; the cursor in screen units 0..1.
        public static readonly HashSet<int> ControlsDown = new HashSet<int>();
        static readonly HashSet<int> controlsBefore = new HashSet<int>();
        public static float CursorX = 0.5f, CursorY = 0.5f;

        // On-screen keyboard: while open, typed keys collect here; 0 editing, 1 done, 2 cancelled, 3 closed.
        public static int KeyboardStatus = 3;
        public static readonly StringBuilder KeyboardText = new StringBuilder();

        // Text shown: the lines drawn this frame, and the last help, subtitle and screen printed.
        public static readonly List<string> ScreenText = new List<string>();
        static string lastScreen = "", lastHelp = "", lastSubtitle = "";
        static bool helpShownThisFrame;
        public static readonly List<string> Log = new List<string>();

        public static void Reset()
        {
            lock (Lock)
            {
                Frame = 0; GameTime = 0; ClockMinutes = 12 * 60;
                Entities.Clear(); Blips.Clear(); Cameras.Clear(); Stats.Clear(); PhoneContacts.Clear();
                RenderingCamera = 0; Waypoint = null; WantedLevel = 0; MissionFlag = false; IsBusted = false; FadedOut = false;
                ControlsDown.Clear(); controlsBefore.Clear(); CursorX = CursorY = 0.5f;
                KeyboardStatus = 3; KeyboardText.Clear();
                ScreenText.Clear(); lastScreen = lastHelp = lastSubtitle = ""; Log.Clear();
                PlayerMoney = 5000;
                Player = CreateEntity(EntityKind.Ped, Joaat("player_zero"), new V3(0, 0, 72));
                Player.Persistent = true;
                Interiors.Clear(); Roads.Clear();
                BustedAt = 0; disabledControls.Clear(); enabledControls.Clear(); allControlsDisabled = false;
            }
        }

        static GameState() { Reset(); }

        /// <summary>The game's model and string hash (Jenkins one-at-a-time on the lower-case text).</summary>
        public static int Joaat(string text)
        {
            uint h = 0;
            string name = (text ?? "").ToLowerInvariant();
            foreach (char c in name)
            {
                h += c; h += h << 10; h ^= h >> 6;
            }
            h += h << 3; h ^= h >> 11; h += h << 15;
            lock (modelNames) modelNames[unchecked((int)h)] = name;
            return unchecked((int)h);
        }

        /// <summary>The names hashed so far, by hash: every a_c_ model is an animal in the game.</summary>
        static readonly Dictionary<int, string> modelNames = new Dictionary<int, string>();
        public static bool IsAnimal(int model) { lock (modelNames) return modelNames.TryGetValue(model, out var n) && n.StartsWith("a_c_"); }

        public static EntityData CreateEntity(EntityKind kind, int model, V3 pos, float heading = 0f)
        {
            lock (Lock)
            {
                var e = new EntityData { Handle = nextHandle++, Kind = kind, Model = model, Position = pos, Heading = heading };
                if (kind == EntityKind.Vehicle) e.Health = e.MaxHealth = 1000;
                Entities[e.Handle] = e;
                return e;
            }
        }

        public static EntityData Get(int handle) => handle != 0 && Entities.TryGetValue(handle, out var e) && e.Exists ? e : null;

        public static void Delete(int handle)
        {
            var e = Get(handle);
            if (e == null || e == Player) return;
            e.Exists = false;
            Entities.Remove(handle);
            // The peds in a deleted vehicle are no longer in it.
            foreach (var p in Entities.Values) if (p.Vehicle == handle) p.Vehicle = 0;
        }

        /// <summary>The game gives the player a new ped of that model (a new handle, default looks) where the old one stood.</summary>
        public static void ChangePlayerModel(int model)
        {
            lock (Lock)
            {
                var old = Player;
                Player = CreateEntity(EntityKind.Ped, model, old.Position, old.Heading);
                Player.Persistent = true;
                Player.Vehicle = old.Vehicle;
                Player.Seat = old.Seat;
                Entities.Remove(old.Handle);
                old.Exists = false;
            }
        }

        /// <summary>The game brings a dead player back (the hospital respawn).</summary>
        public static void Respawn()
        {
            Player.Dead = false;
            Player.Health = Player.MaxHealth;
            Player.Vehicle = 0;
            Player.Position = Hospital;
        }

        // Where the game puts the player back after a death (a hospital) and an arrest (a police station), a few seconds later.
        public static readonly V3 Hospital = new V3(298.67f, -584.46f, 43.26f), PoliceStation = new V3(432.3f, -981.6f, 30.7f);
        public const int RespawnMs = 5000;
        public static int BustedAt;

        /// <summary>The player is arrested: the game ends the arrest at a police station after RespawnMs.</summary>
        public static void Arrest()
        {
            IsBusted = true;
            BustedAt = GameTime;
        }

        public static BlipData CreateBlip(V3 pos, int entity = 0)
        {
            var b = new BlipData { Handle = nextHandle++, Position = pos, Entity = entity };
            Blips[b.Handle] = b;
            return b;
        }

        public static CameraData CreateCamera(V3 pos, V3 rot, float fov)
        {
            var c = new CameraData { Handle = nextHandle++, Position = pos, Rotation = rot, Fov = fov };
            Cameras[c.Handle] = c;
            return c;
        }

        public static void Print(string line)
        {
            lock (Lock)
            {
                Log.Add(line);
                Out.WriteLine(line);
                Out.Flush();
            }
        }

        public static void Notify(string text) => Print("[notify] " + text);

        public static void Subtitle(string text)
        {
            if (text == lastSubtitle) return;
            lastSubtitle = text;
            Print("[subtitle] " + text);
        }

        public static void Help(string text)
        {
            helpShownThisFrame = true;
            if (text == lastHelp) return;
            lastHelp = text;
            Print("[help] " + text);
        }

        public static void DrawText(string text, float x, float y)
        {
            if (!string.IsNullOrEmpty(text)) ScreenText.Add($"{text}@{x:0.00},{y:0.00}");
        }

        // Controls -------------------------------------------------------------------------------------------
        public static bool IsControlPressed(int control) => ControlsDown.Contains(control);
        public static bool IsControlJustPressed(int control) => ControlsDown.Contains(control) && !controlsBefore.Contains(control);
        public static bool IsControlJustReleased(int control) => !ControlsDown.Contains(control) && controlsBefore.Contains(control);

        // The controls scripts disable this frame (DISABLE_CONTROL_ACTION ...): the game does not act on them.
        static readonly HashSet<int> disabledControls = new HashSet<int>(), enabledControls = new HashSet<int>();
        static bool allControlsDisabled;
        public static void DisableControl(int control) { disabledControls.Add(control); enabledControls.Remove(control); }
        public static void EnableControl(int control) { disabledControls.Remove(control); enabledControls.Add(control); }
        public static void DisableAllControls(bool disable) { allControlsDisabled = disable; disabledControls.Clear(); enabledControls.Clear(); }
        static bool IsControlEnabled(int control) => !disabledControls.Contains(control) && (!allControlsDisabled || enabledControls.Contains(control));

        public static float ControlNormal(int control)
        {
            switch (control)
            {
                case 239: return CursorX;
                case 240: return CursorY;
                default: return ControlsDown.Contains(control) ? 1f : 0f;
            }
        }

        // Frames ---------------------------------------------------------------------------------------------
        /// <summary>Starts a frame: game time and the clock go on, and the controls held now become this frame's.</summary>
        public static void BeginFrame(IEnumerable<int> controlsHeld)
        {
            lock (Lock)
            {
                Frame++;
                GameTime += FrameMs;
                ClockMinutes += FrameMs / 2000.0;
                controlsBefore.Clear();
                controlsBefore.UnionWith(ControlsDown);
                ControlsDown.Clear();
                ControlsDown.UnionWith(controlsHeld);
                ScreenText.Clear();
                helpShownThisFrame = false;
                // The game starts the engine of the player's vehicle when the driver accelerates.
                if (Get(Player.Vehicle) is EntityData driven && Player.Seat == -1 && ControlsDown.Contains(71) && !driven.Extra.ContainsKey("noAutoStart")) driven.Extra.Remove("engineOff");
                // A dead player is respawned at a hospital, an arrested one let go at a police station, a few seconds later.
                if (!Player.Dead) Player.Extra.Remove("diedAt");
                else if (!Player.Extra.TryGetValue("diedAt", out var died)) Player.Extra["diedAt"] = GameTime;
                else if (GameTime - (int)died >= RespawnMs) Respawn();
                if (IsBusted && GameTime - BustedAt >= RespawnMs) { IsBusted = false; Player.Vehicle = 0; Player.Position = PoliceStation; }
                // The game remembers the vehicle the player was last in.
                if (Player.Vehicle != 0) Player.Extra["lastVehicle"] = Player.Vehicle;
                // The driver's accelerating moves a running vehicle forward at 20 m/s; it stops when the driver lets go.
                if (Get(Player.Vehicle) is EntityData car && Player.Seat == -1)
                {
                    if (ControlsDown.Contains(71) && !car.Extra.ContainsKey("engineOff"))
                        car.Velocity = new V3(-20f * (float)Math.Sin(car.Heading * Math.PI / 180), 20f * (float)Math.Cos(car.Heading * Math.PI / 180), 0);
                    else if (controlsBefore.Contains(71)) car.Velocity = new V3();
                }
                foreach (var e in Entities.Values.ToList())
                {
                    if (e.Frozen || (e.Velocity.X == 0 && e.Velocity.Y == 0 && e.Velocity.Z == 0)) continue;
                    float dt = FrameMs / 1000f;
                    e.Position = new V3(e.Position.X + e.Velocity.X * dt, e.Position.Y + e.Velocity.Y * dt, e.Position.Z + e.Velocity.Z * dt);
                    if (e.Kind == EntityKind.Vehicle)
                        foreach (var p in Entities.Values.Where(p => p.Vehicle == e.Handle)) p.Position = e.Position;
                }
            }
        }

        /// <summary>Ends a frame: prints the text drawn in it when it differs from the last frame's.</summary>
        public static void EndFrame()
        {
            lock (Lock)
            {
                // The game acts on the controls that scripts left enabled this frame: the exit control gets the player out of a
                // vehicle, the attack control fires the weapon in hand while aiming on foot.
                var car = Get(Player.Vehicle);
                if (car != null && IsControlJustPressed(75) && IsControlEnabled(75))
                {
                    Player.Vehicle = 0;
                    Player.Seat = -2;
                    double r = car.Heading * Math.PI / 180;
                    Player.Position = new V3(car.Position.X - 1.5f * (float)Math.Cos(r), car.Position.Y - 1.5f * (float)Math.Sin(r), car.Position.Z);
                }
                else if (car == null && !Player.Dead && IsControlJustPressed(24) && IsControlPressed(25) && IsControlEnabled(24) && IsControlEnabled(25)) Fire();
                disabledControls.Clear(); enabledControls.Clear(); allControlsDisabled = false;
                string screen = string.Join(" | ", ScreenText);
                if (screen != lastScreen)
                {
                    lastScreen = screen;
                    if (screen.Length > 0) Print("[screen] " + screen);
                }
                if (!helpShownThisFrame) lastHelp = "";
            }
        }

        // Weapons by the game's weapon names: melee weapons reach an arm's length, sniper rifles far, other guns 150 m.
        static readonly HashSet<uint> melee = Hashes("knife dagger bat bottle crowbar flashlight golfclub hammer hatchet knuckle machete switchblade nightstick wrench battleaxe poolcue stone_hatchet");
        static readonly HashSet<uint> snipers = Hashes("sniperrifle heavysniper heavysniper_mk2 marksmanrifle marksmanrifle_mk2 musket");
        static HashSet<uint> Hashes(string names) => new HashSet<uint>(names.Split(' ').Select(n => unchecked((uint)Joaat("weapon_" + n))));
        public const uint Unarmed = 0xA2719263;

        /// <summary>The player fires the weapon in hand: a gun spends a round; the nearest living ped within 10 degrees of where the
        /// player faces and within the weapon's reach is killed, the player its killer.</summary>
        static void Fire()
        {
            uint weapon = Player.Extra.TryGetValue("weapon", out var w) ? Convert.ToUInt32(w) : Unarmed;
            if (weapon == Unarmed) return;
            string ammo = "ammo:" + weapon;
            if (!melee.Contains(weapon))
            {
                if (!Player.Extra.TryGetValue(ammo, out var rounds) || (int)rounds <= 0) return;
                Player.Extra[ammo] = (int)rounds - 1;
            }
            float reach = melee.Contains(weapon) ? 2f : snipers.Contains(weapon) ? 1000f : 150f;
            double r = Player.Heading * Math.PI / 180;
            float fx = -(float)Math.Sin(r), fy = (float)Math.Cos(r);
            var target = Entities.Values.Where(e => e.Exists && e.Kind == EntityKind.Ped && e != Player && !e.Dead && e.Vehicle == 0)
                .Where(e => Player.Position.DistanceTo(e.Position) <= reach)
                .Where(e =>
                {
                    float dx = e.Position.X - Player.Position.X, dy = e.Position.Y - Player.Position.Y, d = (float)Math.Sqrt(dx * dx + dy * dy);
                    return d > 0 && (dx * fx + dy * fy) / d >= Math.Cos(10 * Math.PI / 180);
                })
                .OrderBy(e => Player.Position.DistanceTo(e.Position)).FirstOrDefault();
            if (target == null || target.Invincible) return;
            target.Health = 0;
            target.Extra["killer"] = Player.Handle;
        }

        public static DayOfWeek DayOfWeek => (DayOfWeek)((int)(ClockMinutes / 1440) % 7);
        public static int ClockHour => (int)(ClockMinutes / 60) % 24;
        public static int ClockMinute => (int)ClockMinutes % 60;

        public static string Summary()
        {
            var p = Player;
            var sb = new StringBuilder();
            sb.Append($"[state] frame {Frame} time {GameTime} clock day {(int)(ClockMinutes / 1440)} {ClockHour:00}:{ClockMinute:00} ");
            sb.Append($"player model {p.Model} at {p.Position} heading {p.Heading:0.#} health {p.Health} armour {p.Armor} money {PlayerMoney} wanted {WantedLevel}");
            if (p.Dead) sb.Append(" dead");
            if (IsBusted) sb.Append(" arrested");
            if (p.Vehicle != 0) sb.Append($" vehicle {p.Vehicle}");
            if (p.Components.Count > 0) sb.Append(" components " + string.Join(" ", p.Components.OrderBy(c => c.Key).Select(c => $"{c.Key}:{c.Value[0]},{c.Value[1]}")));
            if (p.Props.Count > 0) sb.Append(" props " + string.Join(" ", p.Props.OrderBy(c => c.Key).Select(c => $"{c.Key}:{c.Value[0]},{c.Value[1]}")));
            if (p.Decorations.Count > 0) sb.Append(" tattoos " + p.Decorations.Count);
            sb.Append($" entities {Entities.Count(e => e.Value.Exists)} blips {Blips.Count(b => b.Value.Exists)}");
            return sb.ToString();
        }

        // The map's interiors (the host's interior command gives one): a point within an interior's radius of its centre
        // lies in interior number index + 1 (0: outside).
        public static readonly List<(V3 Centre, float Radius)> Interiors = new List<(V3, float)>();
        public static int InteriorAt(V3 p) => Interiors.FindIndex(i => i.Centre.DistanceTo(p) <= i.Radius) + 1;
        // The map's roads (the host's road command lays one): a point within a road's radius of its centre is on it, its
        // node has the road's flags; a road with a heading is one-way, its traffic going that way.
        public static readonly List<(V3 Centre, float Radius, int Flags, float? Heading)> Roads = new List<(V3, float, int, float?)>();
        public static int RoadAt(V3 p) => Roads.FindIndex(r => r.Centre.DistanceTo(p) <= r.Radius);
    }
}
