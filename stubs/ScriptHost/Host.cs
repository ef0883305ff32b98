// The host example (stand-in for the script host's part and no more): runs in a game folder, loads the script
// assemblies from its scripts/ folder, starts every script the way the real host does, advances the game one frame
// at a time and reads one command a line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GameStandIn;

namespace ScriptHost
{
    public class Host
    {
        /// <summary>The game controls that a key gives (one plain table).</summary>
        public static readonly Dictionary<Keys, int[]> KeyControls = new Dictionary<Keys, int[]>
        {
            { Keys.E, new[] { 51, 38, 86, 46, 206 } },              // Context, Pickup, VehicleHorn, Talk, FrontendRb
            { Keys.Enter, new[] { 201, 176, 215, 191, 18 } },      // FrontendAccept, PhoneSelect, FrontendEnter, FrontendRdown, Enter (skip cutscene)
            { Keys.Back, new[] { 202, 177, 194 } },                // FrontendCancel, PhoneCancel, FrontendRright
            { Keys.Escape, new[] { 202, 177, 200, 199 } },         // FrontendCancel, PhoneCancel, FrontendPauseAlternate, FrontendPause
            { Keys.Up, new[] { 188, 172, 27 } },                   // FrontendUp, PhoneUp, Phone
            { Keys.Down, new[] { 187, 173 } },                     // FrontendDown, PhoneDown
            { Keys.Left, new[] { 189, 174 } },                     // FrontendLeft, PhoneLeft
            { Keys.Right, new[] { 190, 175 } },                    // FrontendRight, PhoneRight
            { Keys.W, new[] { 32, 71, 232 } },                     // MoveUpOnly, VehicleAccelerate, ScaledLookUpOnly
            { Keys.S, new[] { 33, 72, 8 } },                       // MoveDownOnly, VehicleBrake, ScriptLeftAxisY
            { Keys.A, new[] { 34, 63 } },                          // MoveLeftOnly, VehicleMoveLeftOnly
            { Keys.D, new[] { 35, 64 } },                          // MoveRightOnly, VehicleMoveRightOnly
            { Keys.F, new[] { 23, 75 } },                          // Enter, VehicleExit
            { Keys.X, new[] { 73 } },                              // VehicleDuck
            { Keys.G, new[] { 47, 58 } },                          // Detonate, ThrowGrenade
            { Keys.Space, new[] { 22, 76, 203 } },                 // Jump, VehicleHandbrake, FrontendX
            { Keys.ShiftKey, new[] { 21 } },                       // Sprint
            { Keys.Delete, new[] { 214 } },                        // FrontendDelete
            { Keys.PageUp, new[] { 10 } },                         // ScriptedFlyZUp
            { Keys.PageDown, new[] { 11 } },                       // ScriptedFlyZDown
            { Keys.Q, new[] { 44 } },                              // Cover
            { Keys.R, new[] { 45, 80 } },                          // Reload, VehicleCinCam
            { Keys.H, new[] { 74 } },                              // VehicleHeadlight
            { Keys.C, new[] { 26, 79 } },                          // LookBehind, VehicleLookBehind
            { Keys.Tab, new[] { 37 } },                            // SelectWeapon
            { Keys.M, new[] { 244 } },                             // InteractionMenu
            { Keys.Z, new[] { 48, 20 } },                          // HUDSpecial, MultiplayerInfo
            { Keys.LControlKey, new[] { 36 } },                    // Duck
            { Keys.RButton, new[] { 25 } },                        // Aim
            { Keys.LButton, new[] { 24, 257, 237 } },              // Attack, Attack2, CursorAccept
        };

        public readonly List<Assembly> Assemblies = new List<Assembly>();

        /// <summary>Loads every assembly in scripts/ that is written against a ScriptHookVDotNet API.</summary>
        public void Load(string scriptsDir)
        {
            AppDomain.CurrentDomain.AssemblyResolve += (s, e) =>
            {
                string file = Path.Combine(scriptsDir, new AssemblyName(e.Name).Name + ".dll");
                return File.Exists(file) ? Assembly.LoadFrom(file) : null;
            };
            foreach (var file in Directory.GetFiles(scriptsDir, "*.dll").OrderBy(f => f))
            {
                var asm = Assembly.LoadFrom(file);
                if (asm.GetReferencedAssemblies().Any(r => r.Name.StartsWith("ScriptHookVDotNet")))
                    Assemblies.Add(asm);
            }
        }

        /// <summary>Starts every script of the given assemblies and runs the first frame.</summary>
        public void Start(IEnumerable<Assembly> assemblies)
        {
            foreach (var asm in assemblies) ScriptDomain.Start(ScriptDomain.ScriptTypes(asm));
            ScriptDomain.RunFrame();
        }

        public void Frames(int n)
        {
            for (int i = 0; i < n; i++) ScriptDomain.RunFrame();
        }

        /// <summary>Presses a key for n frames, then releases it for one.</summary>
        public void Press(Keys key, int frames = 1)
        {
            if (GameState.KeyboardStatus == 0 && Type(key)) { Frames(1); return; }
            Hold(key, true);
            Frames(frames);
            Hold(key, false);
            Frames(1);
        }

        /// <summary>Puts a key down or lets it up (KeyDown/KeyUp to the scripts, the controls bound to it held or not).</summary>
        public void Hold(Keys key, bool down)
        {
            int[] controls = KeyControls.TryGetValue(key, out var c) ? c : new int[0];
            ScriptDomain.QueueKey(key, down);
            if (down) ScriptDomain.ControlsHeld.UnionWith(controls);
            else ScriptDomain.ControlsHeld.ExceptWith(controls);
        }

        /// <summary>A key typed into the open on-screen keyboard.</summary>
        static bool Type(Keys key)
        {
            var sb = GameState.KeyboardText;
            if (key == Keys.Enter) GameState.KeyboardStatus = 1;
            else if (key == Keys.Escape) GameState.KeyboardStatus = 2;
            else if (key == Keys.Back) { if (sb.Length > 0) sb.Length--; }
            else if (key >= Keys.A && key <= Keys.Z) sb.Append(key.ToString());
            else if (key >= Keys.D0 && key <= Keys.D9) sb.Append((char)('0' + (key - Keys.D0)));
            else if (key == Keys.Space) sb.Append(' ');
            else return false;
            return true;
        }

        public void Click()
        {
            int[] controls = { 237, 24, 257 }; // CursorAccept, Attack, Attack2
            ScriptDomain.ControlsHeld.UnionWith(controls);
            Frames(1);
            ScriptDomain.ControlsHeld.ExceptWith(controls);
            Frames(1);
        }

        /// <summary>Runs one command line; false on quit.</summary>
        public bool Execute(string line)
        {
            var p = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (p.Length == 0 || p[0].StartsWith("#")) return true;
            try
            {
                switch (p[0].ToLowerInvariant())
                {
                    case "key": Press(ParseKey(p[1])); break;
                    case "hold": Press(ParseKey(p[1]), int.Parse(p[2])); break;
                    case "down": Hold(ParseKey(p[1]), true); Frames(1); break;
                    case "up": Hold(ParseKey(p[1]), false); Frames(1); break;
                    case "type": foreach (char ch in string.Join(" ", p.Skip(1))) Press(ch == ' ' ? Keys.Space : (Keys)Enum.Parse(typeof(Keys), char.IsDigit(ch) ? "D" + ch : ch.ToString(), true)); break;
                    case "tick": Frames(p.Length > 1 ? int.Parse(p[1]) : 1); break;
                    case "wait": GameState.GameTime += int.Parse(p[1]); GameState.ClockMinutes += int.Parse(p[1]) / 2000.0; Frames(1); break;
                    case "at":
                        var pl = GameState.Player;
                        pl.Position = new V3(F(p[1]), F(p[2]), F(p[3]));
                        if (p.Length > 4) pl.Heading = F(p[4]);
                        if (GameState.Get(pl.Vehicle) is EntityData v) v.Position = pl.Position;
                        Frames(1);
                        break;
                    case "prop":
                    case "ped":
                        // A prop of the game's map or a ped of its streets (a model name or hash) stands there.
                        GameState.CreateEntity(p[0].ToLowerInvariant() == "ped" ? EntityKind.Ped : EntityKind.Prop, long.TryParse(p[1], out long hash) ? unchecked((int)hash) : GameState.Joaat(p[1]), new V3(F(p[2]), F(p[3]), F(p[4])), p.Length > 5 ? F(p[5]) : 0f);
                        Frames(1);
                        break;
                    case "road": GameState.Roads.Add((new V3(F(p[1]), F(p[2]), F(p[3])), F(p[4]), int.Parse(p[5]), p.Length > 6 ? F(p[6]) : (float?)null)); Frames(1); break;
                    case "interior": GameState.Interiors.Add((new V3(F(p[1]), F(p[2]), F(p[3])), F(p[4]))); Frames(1); break;
                    case "money": GameState.PlayerMoney = int.Parse(p[1]); Frames(1); break;
                    case "weapon":
                        // The game's gun store: the weapon (its game name, WEAPON_ may be left out) with that ammo, put in hand.
                        string weapon = p[1].ToLowerInvariant().StartsWith("weapon_") ? p[1] : "weapon_" + p[1];
                        Natives.Call("GIVE_WEAPON_TO_PED", new object[] { GameState.Player.Handle, GameState.Joaat(weapon), p.Length > 2 ? int.Parse(p[2]) : 100, false, true });
                        Frames(1);
                        break;
                    case "model": GameState.ChangePlayerModel(GameState.Joaat(p[1])); Frames(1); break;
                    case "crash": if (GameState.Get(GameState.Player.Vehicle) is EntityData car) car.Health -= int.Parse(p[1]); Frames(1); break;
                    case "die": GameState.Player.Health = 0; Frames(1); break;
                    case "arrest": GameState.Arrest(); Frames(1); break;
                    case "mouse": GameState.CursorX = F(p[1]); GameState.CursorY = F(p[2]); Frames(1); break;
                    case "click": Click(); break;
                    case "phone":
                        string name = string.Join(" ", p.Skip(1));
                        if (GameState.PhoneContacts.TryGetValue(name, out var call)) { call(); Frames(1); }
                        else GameState.Print("[phone] no contact " + name + "; contacts: " + string.Join(", ", GameState.PhoneContacts.Keys));
                        break;
                    case "state": GameState.Print(GameState.Summary()); break;
                    case "quit": ScriptDomain.AbortAll(); return false;
                    default: GameState.Print("[host] unknown command: " + p[0]); break;
                }
            }
            catch (Exception ex) when (ex is FormatException || ex is IndexOutOfRangeException || ex is ArgumentException)
            {
                GameState.Print("[host] bad command: " + line);
            }
            return true;
        }

        static float F(string s) => float.Parse(s, CultureInfo.InvariantCulture);
        static Keys ParseKey(string s) => (Keys)Enum.Parse(typeof(Keys), s, true);

        public static int Main(string[] args)
        {
            var host = new Host();
            string scripts = Path.Combine(Directory.GetCurrentDirectory(), "scripts");
            if (!Directory.Exists(scripts))
            {
                Console.Error.WriteLine("No scripts folder in " + Directory.GetCurrentDirectory() + ": start the host in the game folder.");
                return 1;
            }
            host.Load(scripts);
            GameState.Print("[host] scripts: " + string.Join(", ", host.Assemblies.SelectMany(ScriptDomain.ScriptTypes).Select(t => t.Name)));
            host.Start(host.Assemblies);
            string line;
            while ((line = Console.ReadLine()) != null)
                if (!host.Execute(line)) return 0;
            ScriptDomain.AbortAll();
            return 0;
        }
    }
}
