// Stand-in for the game's natives (not rebuilt): a native a job needs is worked plainly on GameState; any other
// returns the default value of the asked type.
using System;
using System.Collections.Generic;

namespace GameStandIn
{
    /// <summary>An output argument of a native: the native writes Value.</summary>
    public class OutValue
    {
        public object Value;
    }

    public static class Natives
    {
        static readonly Dictionary<string, Func<object[], object>> table = new Dictionary<string, Func<object[], object>>();

        /// <summary>Raw native hashes that the scripts cast to Hash, with the name of the native.</summary>
        static readonly Dictionary<ulong, string> rawNames = new Dictionary<ulong, string>
        {
            { 0x3A618A217E5154F0, "DRAW_RECT" }, { 0xE7FFAE5EBF23D890, "DRAW_SPRITE" },
            { 0x66E0276CC5F6B9DA, "SET_TEXT_FONT" }, { 0x07C837F9A01C34C9, "SET_TEXT_SCALE" },
            { 0xBE6B23FFA53FB442, "SET_TEXT_COLOUR" }, { 0x63145D9C883A1A70, "SET_TEXT_WRAP" },
            { 0xC02F4DBFB51D988B, "SET_TEXT_CENTRE" }, { 0x465C84BC39F1C351, "SET_TEXT_DROPSHADOW" },
            { 0x2513DFB0FB8400FE, "SET_TEXT_OUTLINE" }, { 0x25FBB336DF1804CB, "BEGIN_TEXT_COMMAND_DISPLAY_TEXT" },
            { 0x6C188BE134E074AA, "ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME" }, { 0xCD015E5BB0D96A57, "END_TEXT_COMMAND_DISPLAY_TEXT" },
            { 0x0145F696AAAAD2E4, "HAS_STREAMED_TEXTURE_DICT_LOADED" }, { 0xDFA2EF8E04127DD5, "REQUEST_STREAMED_TEXTURE_DICT" },
            { 0xAAE7CE1D63167423, "SET_MOUSE_CURSOR_THIS_FRAME" }, { 0xEDE476E5EE29EDB1, "ENABLE_CONTROL_ACTION" },
            { 0x388A47C51ABDAC8E, "IS_PLAYER_BEING_ARRESTED" },
            { 0x50B56988B170AFDF, "SET_PED_EYE_COLOR" }, { 0x71A5C1DBA060049E, "SET_PED_FACE_FEATURE" },
            { 0xCF1CE768BB43480E, "GET_PED_HEAD_OVERLAY_NUM" },
            // Called by the vending machines
            { 0x91AEF906BCA88877, "IS_DISABLED_CONTROL_JUST_PRESSED" },
            // Called by the hunting bait
            { 0xE054346CA3A0F315, "TASK_WANDER_IN_AREA" },
            // Called by the luxury dealership
            { 0xEC3C9B8D5327B563, "GET_CONTROL_NORMAL" }, { 0x7141766F91D15BEA, "SET_VEHICLE_CUSTOM_PRIMARY_COLOUR" },
            { 0x95A88F0B409CDA47, "SET_VEHICLE_NUMBER_PLATE_TEXT" },
        };

        public static string NameOf(ulong hash) => rawNames.TryGetValue(hash, out var n) ? n : null;

        static void On(string names, Func<object[], object> f)
        {
            foreach (var n in names.Split(' ')) table[n] = f;
        }

        static int I(object o) => o is bool b ? (b ? 1 : 0) : o is OutValue ? 0 : Convert.ToInt32(o);
        static float F(object o) => Convert.ToSingle(o);
        static bool B(object o) => o is bool b ? b : Convert.ToInt32(o) != 0;
        static EntityData E(object o) => GameState.Get(I(o));
        // The class the game gives a vehicle model (its VehicleClass number), for the models the shipped lists and the
        // scripts spawn: motorcycles 8, cycles 13, boats 14, helicopters 15, planes 16; any other model is 0, compacts.
        static readonly Dictionary<int, int> modelClasses = new Dictionary<int, int>();
        public static int ModelClass(object m) => modelClasses.TryGetValue(I(m), out var c) ? c : 0;
        static void Set(object o, object v) { if (o is OutValue ov) ov.Value = v; else if (o is IntPtr p && v is int n) System.Runtime.InteropServices.Marshal.WriteInt32(p, n); }

        // Text commands: the text begun by BEGIN_TEXT_COMMAND_* and filled by ADD_TEXT_COMPONENT_*.
        static string textBuilt;

        public static object Call(string name, object[] args)
        {
            if (name == null) return null;
            lock (GameState.Lock)
                return table.TryGetValue(name, out var f) ? f(args) : null;
        }

        static int[] Slot(Dictionary<int, int[]> d, int slot, int def)
        {
            if (!d.TryGetValue(slot, out var v)) d[slot] = v = new[] { def, 0, 0 };
            return v;
        }

        static Natives()
        {
            // Ped looks
            On("SET_PED_COMPONENT_VARIATION", a => { var e = E(a[0]); if (e != null) e.Components[I(a[1])] = new[] { I(a[2]), I(a[3]), a.Length > 4 ? I(a[4]) : 0 }; return null; });
            On("GET_PED_DRAWABLE_VARIATION", a => E(a[0]) is EntityData e ? Slot(e.Components, I(a[1]), 0)[0] : 0);
            On("GET_PED_TEXTURE_VARIATION", a => E(a[0]) is EntityData e ? Slot(e.Components, I(a[1]), 0)[1] : 0);
            On("SET_PED_PROP_INDEX", a => { var e = E(a[0]); if (e != null) e.Props[I(a[1])] = new[] { I(a[2]), I(a[3]) }; return null; });
            On("CLEAR_PED_PROP", a => { E(a[0])?.Props.Remove(I(a[1])); return null; });
            On("GET_PED_PROP_INDEX", a => E(a[0]) is EntityData e && e.Props.TryGetValue(I(a[1]), out var p) ? p[0] : -1);
            On("GET_PED_PROP_TEXTURE_INDEX", a => E(a[0]) is EntityData e && e.Props.TryGetValue(I(a[1]), out var p) ? p[1] : -1);
            On("GET_NUMBER_OF_PED_DRAWABLE_VARIATIONS GET_NUMBER_OF_PED_PROP_DRAWABLE_VARIATIONS", a => 20);
            On("GET_NUMBER_OF_PED_TEXTURE_VARIATIONS GET_NUMBER_OF_PED_PROP_TEXTURE_VARIATIONS", a => 5);
            On("SET_PED_DEFAULT_COMPONENT_VARIATION", a => { E(a[0])?.Components.Clear(); return null; });
            On("_SET_PED_DECORATION APPLY_PED_DECORATION_FROM_HASHES", a => { E(a[0])?.Decorations.Add((I(a[1]), I(a[2]))); return null; });
            On("CLEAR_PED_DECORATIONS", a => { E(a[0])?.Decorations.Clear(); return null; });
            On("SET_PED_HEAD_OVERLAY", a => { var e = E(a[0]); if (e != null) { var o = HeadOverlay(e, I(a[1])); o[0] = I(a[2]); o[1] = F(a[3]); } return null; });
            On("_SET_PED_HEAD_OVERLAY_COLOR", a => { var e = E(a[0]); if (e != null) { var o = HeadOverlay(e, I(a[1])); o[2] = I(a[2]); o[3] = I(a[3]); o[4] = a.Length > 4 ? I(a[4]) : 0; } return null; });
            On("_GET_NUM_HEAD_OVERLAY_VALUES GET_PED_HEAD_OVERLAY_NUM", a => 20);
            On("_GET_NUM_HAIR_COLORS", a => 64);
            On("_SET_PED_HAIR_COLOR", a => { var e = E(a[0]); if (e != null) { e.HairColor[0] = I(a[1]); e.HairColor[1] = I(a[2]); } return null; });
            On("SET_PED_HEAD_BLEND_DATA", a => { var e = E(a[0]); if (e != null) for (int i = 0; i < 10 && i + 1 < a.Length; i++) e.HeadBlend[i] = a[i + 1] is bool b ? (b ? 1 : 0) : F(a[i + 1]); return null; });
            On("SET_PED_FACE_FEATURE", a => { var e = E(a[0]); if (e != null) e.FaceFeatures[I(a[1])] = F(a[2]); return null; });
            On("SET_PED_EYE_COLOR", a => { var e = E(a[0]); if (e != null) e.EyeColor = I(a[1]); return null; });

            // Entities
            On("FREEZE_ENTITY_POSITION", a => { var e = E(a[0]); if (e != null) e.Frozen = B(a[1]); return null; });
            On("SET_ENTITY_COORDS_NO_OFFSET", a => { var e = E(a[0]); if (e != null) e.Position = new V3(F(a[1]), F(a[2]), F(a[3])); return null; });
            On("SET_ENTITY_HEADING", a => { var e = E(a[0]); if (e != null) e.Heading = F(a[1]); return null; });
            On("SET_ENTITY_ALPHA", a => { var e = E(a[0]); if (e != null) e.Alpha = I(a[1]); return null; });
            On("GET_ENTITY_HEALTH", a => E(a[0])?.Health ?? 0);
            On("SET_ENTITY_HEALTH", a => { var e = E(a[0]); if (e != null) e.Health = I(a[1]); return null; });
            foreach (var (models, c) in new[] { ("bati akuma pcj", 8), ("bmx cruiser", 13), ("dinghy squalo suntrap", 14), ("atag1su", 15), ("il2", 16) })
                foreach (var model in models.Split(' ')) modelClasses[GameState.Joaat(model)] = c;
            On("IS_THIS_MODEL_A_CAR", a => { int c = ModelClass(a[0]); return c != 8 && (c < 13 || c > 16); });
            On("IS_THIS_MODEL_A_BIKE", a => ModelClass(a[0]) == 8);
            On("IS_THIS_MODEL_A_BICYCLE", a => ModelClass(a[0]) == 13);
            On("ATTACH_ENTITY_TO_ENTITY", a => { var e = E(a[0]); if (e != null) e.Extra["attachedTo"] = I(a[1]); return null; });
            On("GET_OFFSET_FROM_ENTITY_IN_WORLD_COORDS", a =>
            {
                var e = E(a[0]); if (e == null) return new V3();
                double r = e.Heading * Math.PI / 180; float x = F(a[1]), y = F(a[2]);
                return new V3(e.Position.X + x * (float)Math.Cos(r) - y * (float)Math.Sin(r), e.Position.Y + x * (float)Math.Sin(r) + y * (float)Math.Cos(r), e.Position.Z + F(a[3]));
            });
            On("IS_PED_MALE", a => E(a[0]) is EntityData e && e.Model != GameState.Joaat("mp_f_freemode_01"));
            On("IS_ENTITY_PLAYING_ANIM", a => E(a[0]) is EntityData e && e.Animation == $"{a[1]}/{a[2]}");
            On("TASK_PLAY_ANIM", a => { var e = E(a[0]); if (e != null) e.Animation = $"{a[1]}/{a[2]}"; return null; });
            On("CLEAR_PED_TASKS CLEAR_PED_TASKS_IMMEDIATELY CLEAR_PED_SECONDARY_TASK", a => { var e = E(a[0]); if (e != null) e.Animation = null; return null; });
            On("TASK_START_SCENARIO_AT_POSITION", a => { var e = E(a[0]); if (e != null) { e.Animation = "scenario/" + a[1]; e.Position = new V3(F(a[2]), F(a[3]), F(a[4])); e.Heading = F(a[5]); } return null; });
            On("TASK_START_SCENARIO_IN_PLACE", a => { var e = E(a[0]); if (e != null) e.Animation = "scenario/" + a[1]; return null; });

            // Players
            On("NETWORK_RESURRECT_LOCAL_PLAYER", a => { var p = GameState.Player; p.Dead = false; p.Health = p.MaxHealth; p.Position = new V3(F(a[0]), F(a[1]), F(a[2])); p.Heading = F(a[3]); return null; });
            On("RESURRECT_PED", a => { var e = E(a[0]); if (e != null) { e.Dead = false; e.Health = e.MaxHealth; } return null; });
            On("SET_PLAYER_MODEL", a => { GameState.ChangePlayerModel(I(a[1])); return null; });
            On("IS_PLAYER_BEING_ARRESTED", a => GameState.IsBusted);
            On("CLEAR_PLAYER_WANTED_LEVEL", a => { GameState.WantedLevel = 0; return null; });
            On("IS_CUTSCENE_ACTIVE IS_CUTSCENE_PLAYING GET_MISSION_FLAG", a => false);

            // Screen and text
            On("IS_SCREEN_FADED_IN", a => !GameState.FadedOut);
            On("IS_SCREEN_FADED_OUT", a => GameState.FadedOut);
            On("IS_SCREEN_FADING_IN", a => false);
            On("DO_SCREEN_FADE_OUT", a => { GameState.FadedOut = true; return null; });
            On("DO_SCREEN_FADE_IN", a => { GameState.FadedOut = false; return null; });
            On("BEGIN_TEXT_COMMAND_DISPLAY_TEXT _SET_TEXT_ENTRY BEGIN_TEXT_COMMAND_DISPLAY_HELP BEGIN_TEXT_COMMAND_PRINT", a => { textBuilt = ""; return null; });
            On("ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME _ADD_TEXT_COMPONENT_STRING", a => { textBuilt += a[0] as string; return null; });
            On("END_TEXT_COMMAND_DISPLAY_TEXT _DRAW_TEXT", a => { GameState.DrawText(textBuilt, F(a[0]), F(a[1])); return null; });
            On("END_TEXT_COMMAND_DISPLAY_HELP", a => { GameState.Help(textBuilt); return null; });
            On("END_TEXT_COMMAND_PRINT", a => { GameState.Subtitle(textBuilt); return null; });
            On("HAS_STREAMED_TEXTURE_DICT_LOADED HAS_ANIM_DICT_LOADED HAS_NAMED_PTFX_ASSET_LOADED", a => true);
            On("DRAW_SPRITE", a => { GameState.DrawText("<" + a[1] + ">", F(a[2]), F(a[3])); return null; });
            On("GET_ACTUAL_SCREEN_RESOLUTION", a => { Set(a[0], 1920); Set(a[1], 1080); return null; });

            // Controls
            On("IS_DISABLED_CONTROL_JUST_PRESSED", a => GameState.IsControlJustPressed(I(a[1])));
            On("IS_DISABLED_CONTROL_JUST_RELEASED", a => GameState.IsControlJustReleased(I(a[1])));
            On("GET_CONTROL_NORMAL GET_DISABLED_CONTROL_NORMAL", a => GameState.ControlNormal(I(a[1])));
            On("IS_USING_KEYBOARD_AND_MOUSE", a => true);
            // A disabled control is still read by the scripts, but the game does not act on it this frame (see GameState.EndFrame).
            On("DISABLE_CONTROL_ACTION", a => { GameState.DisableControl(I(a[1])); return null; });
            On("ENABLE_CONTROL_ACTION", a => { GameState.EnableControl(I(a[1])); return null; });
            On("DISABLE_ALL_CONTROL_ACTIONS", a => { GameState.DisableAllControls(true); return null; });
            On("ENABLE_ALL_CONTROL_ACTIONS", a => { GameState.DisableAllControls(false); return null; });

            // On-screen keyboard: typed with the keys while it is open (see GameState.KeyboardText).
            On("DISPLAY_ONSCREEN_KEYBOARD", a =>
            {
                GameState.KeyboardText.Clear();
                if (a.Length > 5 && a[5] is string s) GameState.KeyboardText.Append(s);
                GameState.KeyboardStatus = 0;
                GameState.Print("[keyboard] type the text, then Enter");
                return null;
            });
            On("UPDATE_ONSCREEN_KEYBOARD", a => GameState.KeyboardStatus);
            On("GET_ONSCREEN_KEYBOARD_RESULT", a => GameState.KeyboardStatus == 1 ? GameState.KeyboardText.ToString() : null);

            // Time
            On("GET_CLOCK_DAY_OF_WEEK", a => (int)GameState.DayOfWeek);
            On("GET_CLOCK_HOURS", a => GameState.ClockHour);
            On("GET_CLOCK_DAY_OF_MONTH", a => (int)(GameState.ClockMinutes / 1440) % 30 + 1);
            On("GET_CLOCK_MONTH", a => (int)(GameState.ClockMinutes / 1440 / 30) % 12);
            On("GET_CLOCK_YEAR", a => 2013 + (int)(GameState.ClockMinutes / 1440 / 360));

            // Maths the game does
            On("GET_HEADING_FROM_VECTOR_2D", a => { float h = (float)(Math.Atan2(-F(a[0]), F(a[1])) * 180 / Math.PI); return h < 0 ? h + 360 : h; });
            On("GET_HASH_KEY", a => GameState.Joaat(a[0] as string));
            On("GET_GROUND_Z_FOR_3D_COORD", a => { Set(a[3], 0f); return true; });

            // Blips and cameras
            On("SET_BLIP_ALPHA", a => { if (GameState.Blips.TryGetValue(I(a[0]), out var b)) b.Alpha = I(a[1]); return null; });
            On("SET_NEW_WAYPOINT", a => { GameState.Waypoint = new V3(F(a[0]), F(a[1]), 0); return null; });
            On("RENDER_SCRIPT_CAMS", a => { if (!B(a[0])) GameState.RenderingCamera = 0; return null; });

            // Stats
            On("STAT_SET_INT", a => { GameState.Stats[I(a[0]).ToString()] = I(a[1]); return true; });
            On("STAT_GET_INT", a => { GameState.Stats.TryGetValue(I(a[0]).ToString(), out int v); Set(a[1], v); return true; });

            // Called by the HUD: the player sprints on foot while Sprint is held; walk sets load as the dictionaries above do.
            On("IS_PED_SPRINTING", a => E(a[0]) == GameState.Player && GameState.Player.Vehicle == 0 && GameState.IsControlPressed(21));
            On("HAS_ANIM_SET_LOADED", a => true);

            // Called by the activities: free aiming is the held Aim control; the weapon in hand and the killer are kept on the ped.
            On("IS_PLAYER_FREE_AIMING", a => GameState.IsControlPressed(25));
            On("GET_SELECTED_PED_WEAPON", a => E(a[0])?.Extra.TryGetValue("weapon", out var w) == true ? (int)Convert.ToUInt32(w) : unchecked((int)GameState.Unarmed));
            On("SET_CURRENT_PED_WEAPON", a => { var e = E(a[0]); if (e != null) e.Extra["weapon"] = unchecked((uint)I(a[1])); return null; });
            On("GET_PED_SOURCE_OF_DEATH", a => E(a[0])?.Extra.TryGetValue("killer", out var k) == true ? (int)k : 0);
            On("NETWORK_HAS_CONTROL_OF_ENTITY", a => true);
            On("DETACH_ENTITY", a => { E(a[0])?.Extra.Remove("attachedTo"); return null; });
            On("IS_VEHICLE_ENGINE_RUNNING GET_IS_VEHICLE_ENGINE_RUNNING", a => E(a[0])?.Extra.ContainsKey("engineOff") == false);

            // Called by the bank card: a ped's headshot is its handle, ready and valid while the ped exists.
            On("REGISTER_PEDHEADSHOT", a => I(a[0]));
            On("IS_PEDHEADSHOT_READY IS_PEDHEADSHOT_VALID", a => E(a[0]) != null);
            On("GET_PEDHEADSHOT_TXD_STRING", a => "pedheadshot_" + I(a[0]));

            // Called by the dealerships: the plate and custom colour of a vehicle (the v3 stand-in's Mods reads them)
            On("SET_VEHICLE_NUMBER_PLATE_TEXT", a => { var e = E(a[0]); if (e != null) e.Extra["plate"] = a[1]; return null; });
            On("SET_VEHICLE_CUSTOM_PRIMARY_COLOUR", a => { var e = E(a[0]); if (e != null) e.Extra["primaryColor"] = System.Drawing.Color.FromArgb(I(a[1]), I(a[2]), I(a[3])); return null; });

            // Called by the weapon school: a weapon given to or taken from a ped, its ammo kept on the ped where Weapon.Ammo reads it;
            // one given with force-in-hand is put in hand, one taken from the hand leaves it unarmed. The weapon shop adds ammo to one.
            On("GIVE_WEAPON_TO_PED", a =>
            {
                var e = E(a[0]); uint w = unchecked((uint)Convert.ToInt64(a[1])); string k = "ammo:" + w;
                if (e != null) { e.Extra[k] = (e.Extra.TryGetValue(k, out var n) ? (int)n : 0) + I(a[2]); if (a.Length > 4 && B(a[4])) e.Extra["weapon"] = w; }
                return null;
            });
            On("ADD_AMMO_TO_PED", a =>
            {
                var e = E(a[0]); string k = "ammo:" + unchecked((uint)Convert.ToInt64(a[1]));
                if (e != null) e.Extra[k] = (e.Extra.TryGetValue(k, out var n) ? (int)n : 0) + I(a[2]);
                return null;
            });
            On("REMOVE_WEAPON_FROM_PED", a =>
            {
                var e = E(a[0]); uint w = unchecked((uint)Convert.ToInt64(a[1]));
                if (e != null) { e.Extra.Remove("ammo:" + w); if (e.Extra.TryGetValue("weapon", out var held) && Convert.ToUInt32(held) == w) e.Extra.Remove("weapon"); }
                return null;
            });

            // Called by the fuel, seat belt and mileage jobs: the plate, the entity attached to, and the engine switched
            // on or off (off also stops the vehicle; with auto-start disabled, accelerating does not start it again).
            On("GET_VEHICLE_NUMBER_PLATE_TEXT", a => E(a[0]) is EntityData e ? (e.Extra.TryGetValue("plate", out var p) ? (string)p : e.Handle.ToString("D8")) : "");
            On("GET_ENTITY_ATTACHED_TO", a => E(a[0]) is EntityData e && e.Extra.TryGetValue("attachedTo", out var to) ? (int)to : 0);
            On("SET_VEHICLE_ENGINE_ON", a => { var e = E(a[0]); if (e != null) { if (B(a[1])) { e.Extra.Remove("engineOff"); e.Extra.Remove("noAutoStart"); } else { e.Extra["engineOff"] = true; e.Velocity = new V3(); if (a.Length > 3 && B(a[3])) e.Extra["noAutoStart"] = true; } } return null; });

            // Called by the hunting bait: the ped walks into the area (it is put at its centre).
            On("TASK_WANDER_IN_AREA", a => { var e = E(a[0]); if (e != null) e.Position = new V3(F(a[1]), F(a[2]), F(a[3])); return null; });

            // Called by the real estate: the interior at a point or around an entity, ready as soon as it exists.
            On("GET_INTERIOR_AT_COORDS", a => GameState.InteriorAt(new V3(F(a[0]), F(a[1]), F(a[2]))));
            On("GET_INTERIOR_FROM_ENTITY", a => E(a[0]) is EntityData e ? GameState.InteriorAt(e.Position) : 0);
            On("IS_INTERIOR_READY", a => I(a[0]) > 0 && I(a[0]) <= GameState.Interiors.Count);
            // Called by traffic control: whether a point is on a road, and the density and flags of its node; the player never
            // hit a ped (-1: never), as the game state has no collisions; driving on a pavement node (flags 2), or on a one-way
            // road against its heading, is happening now (0), else never (-1).
            On("IS_POINT_ON_ROAD", a => GameState.RoadAt(new V3(F(a[0]), F(a[1]), F(a[2]))) >= 0);
            On("GET_VEHICLE_NODE_PROPERTIES", a => { int i = GameState.RoadAt(new V3(F(a[0]), F(a[1]), F(a[2]))); Set(a[3], 0); Set(a[4], i < 0 ? 0 : GameState.Roads[i].Flags); return i >= 0; });
            On("GET_TIME_SINCE_PLAYER_HIT_PED", a => -1);
            On("GET_TIME_SINCE_PLAYER_DROVE_ON_PAVEMENT", a => DrivenRoad() is var r && r.HasValue && r.Value.Flags == 2 ? 0 : -1);
            On("GET_TIME_SINCE_PLAYER_DROVE_AGAINST_TRAFFIC", a => DrivenRoad() is var r && r?.Heading is float h && Math.Cos((GameState.Get(GameState.Player.Vehicle).Heading - h) * Math.PI / 180) < 0 ? 0 : -1);
        }

        /// <summary>The road under the vehicle the player drives and moves, if any.</summary>
        static (V3 Centre, float Radius, int Flags, float? Heading)? DrivenRoad()
        {
            var car = GameState.Get(GameState.Player.Vehicle);
            if (car == null || GameState.Player.Seat != -1 || (car.Velocity.X == 0 && car.Velocity.Y == 0)) return null;
            int i = GameState.RoadAt(car.Position);
            return i < 0 ? null : ((V3, float, int, float?)?)GameState.Roads[i];
        }

        static float[] HeadOverlay(EntityData e, int index)
        {
            if (!e.HeadOverlays.TryGetValue(index, out var o)) e.HeadOverlays[index] = o = new float[] { 255, 1, 0, 0, 0 };
            return o;
        }
    }
}
