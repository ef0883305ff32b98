/*
 * Watches the player's driving, picks a speed limit for where the car is, and fines offences found
 * near pole camera props or inside a few fixed zones. The unpaid total and a start date are kept
 * per player model in an ini file. OnTick runs everything: a 5-second block counts time spent in a
 * vehicle and, once after loading, reads settings and loads assets; a 60-second block checks
 * whether enough in-game days have passed since the start date. The per-frame block refreshes the
 * limit and reaches CheckViolations through CheckZones or UpdateSpeedCamera. Offences set
 * per-offence flags and photo_pending, which OnTick then turns into a camera shot and a saved
 * total, while phone contacts reach CheckPlate and CheckInfo.
 */
using GTA;
using GTA.Math;
using GTA.Native;
using GTA.UI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using iFruitAddon2;

/// <summary>
/// A ScriptHookVDotNet script whose handlers all run on this script's thread, so every Script.Wait
/// inside a handler holds back the script's following ticks until the wait ends.
/// </summary>
public class TrafficControl : Script
{
    /// <summary>
    /// A sphere of Radius metres around Position that forces its own limit while the driver is
    /// inside it; the limit is kept in the same unit as vehicle.Speed, so CheckViolations can
    /// compare the two directly.
    /// </summary>
    class CustomSpeedZone
    {
        public Vector3 Position;
        public float Radius;
        public float LimitMs;

        public CustomSpeedZone(Vector3 pos, float radius, float limitKmh)
        {
            Position = pos;
            Radius = radius;
            // Dividing by 3.6 turns km/h into metres per second: 80 km/h gives about 22.22, which
            // kmh() turns back into 80 with the km/h unit, or into about 49.7 (shown as 50) with
            // mph.
            LimitMs = limitKmh / 3.6f; 
        }
    }

    /// <summary>
    /// Raised at most once per CheckViolations call, and only when that call counted at least one
    /// offence; it is static, so subscribers can attach without a reference to the script instance.
    /// </summary>
    public static event Action OnViolation;

    /// <summary>
    /// These limits are in the unit of vehicle.Speed; they are compared with it directly in the
    /// speeding check and are passed through kmh() only for display.
    /// </summary>
    const float LowSpeedLimit = 17.6464f;
    const float MediumSpeedLimit = 24.352f;
    const float CitySpeedLimit = 22.1168f;
    const float HighwaySpeedLimit = 38.0556f;

    /// <summary>
    /// Matched by exact string against World.GetStreetName; UpdateSpeedLimitByLocation checks
    /// MediumStreetNames first, so a name in both lists would get the medium limit.
    /// </summary>
    static readonly string[] HighwayStreetNames =
    {
        "Street 01", "Street 02", "Street 03", "Street 04", "Street 05", "Street 06", "Street 07",
        "Street 08", "Street 09", "Street 10", "Street 11", "Street 12", "Street 13", "Street 14",
        "Street 15", "Street 16", "Street 17", "Street 18", "Street 19", "Street 20", "Street 21"
    };

    static readonly string[] MediumStreetNames = { "Street 22", "Street 23", "Street 24" };

    /// <summary>
    /// Looked up by the name from World.GetZoneDisplayName with the default case-sensitive
    /// comparer; a zone missing from this table leaves the current limit as it was.
    /// </summary>
    static readonly Dictionary<string, float> ZoneSpeedLimits = new Dictionary<string, float>
    {
        { "Zone 01", CitySpeedLimit }, { "Zone 02", CitySpeedLimit }, { "Zone 03", CitySpeedLimit },
        { "Zone 04", CitySpeedLimit }, { "Zone 05", CitySpeedLimit }, { "Zone 06", CitySpeedLimit },
        { "Zone 07", CitySpeedLimit }, { "Zone 08", CitySpeedLimit }, { "Zone 09", CitySpeedLimit },
        { "Zone 10", CitySpeedLimit }, { "Zone 11", CitySpeedLimit }, { "Zone 12", CitySpeedLimit },
        { "Zone 13", CitySpeedLimit }, { "Zone 14", CitySpeedLimit }, { "Zone 15", CitySpeedLimit },
        { "Zone 16", CitySpeedLimit }, { "Zone 17", CitySpeedLimit }, { "Zone 18", CitySpeedLimit },
        { "Zone 19", CitySpeedLimit }, { "Zone 20", CitySpeedLimit }, { "Zone 21", CitySpeedLimit },
        { "Zone 22", CitySpeedLimit }, { "Zone 23", CitySpeedLimit }, { "Zone 24", CitySpeedLimit },
        { "Zone 25", CitySpeedLimit }, { "Zone 26", LowSpeedLimit }, { "Zone 27", HighwaySpeedLimit },
        { "Zone 28", HighwaySpeedLimit }, { "Zone 29", MediumSpeedLimit }, { "Zone 30", HighwaySpeedLimit },
        { "Zone 31", HighwaySpeedLimit }, { "Zone 32", CitySpeedLimit }, { "Zone 33", HighwaySpeedLimit },
        { "Zone 34", CitySpeedLimit }, { "Zone 35", HighwaySpeedLimit }, { "Zone 36", HighwaySpeedLimit },
        { "Zone 37", HighwaySpeedLimit }, { "Zone 38", HighwaySpeedLimit }, { "Zone 39", CitySpeedLimit },
        { "Zone 40", CitySpeedLimit }, { "Zone 41", CitySpeedLimit }, { "Zone 42", HighwaySpeedLimit },
        { "Zone 43", CitySpeedLimit }, { "Zone 44", CitySpeedLimit }
    };

    /// <summary>
    /// Read for on/off switches, fine amounts and the toggle key; the per-offence values are read
    /// from it only once, in the one-time setup inside OnTick.
    /// </summary>
    ScriptSettings cameraconfig = ScriptSettings.Load("sollatix_speed_camera\\config.ini");

    /// <summary>
    /// Holds the saved fine state: each player model's name is a section with the unpaid total
    /// under "SpeedCamera" and the start date under "completion_date"; every write here is followed
    /// by Save.
    /// </summary>
    ScriptSettings chipconfig = ScriptSettings.Load("sollatix_speed_camera\\traffic_violation.ini");

    /// <summary>
    /// Used both as the search radius around the point 50 m ahead of the player and as the greatest
    /// distance at which a found pole stays active in UpdateSpeedCamera.
    /// </summary>
    private float cameradistance = GTA.ScriptSettings.Load("sollatix_speed_camera\\config.ini").GetValue("settings", "cameradistance", 50f);
    /// <summary>
    /// Applied as a percentage surcharge in CheckPlate; CheckInfo also takes this same number off
    /// the player's money as a flat amount.
    /// </summary>
    private int chipprice = ScriptSettings.Load("sollatix_speed_camera\\config.ini").GetValue("settings", "chip_price_percent", 5);
    /// <summary>
    /// Model of the head prop that AttachCameraToPole places on a pole; camera_return names the
    /// same model and is used for the mount.
    /// </summary>
    private String camera = "prop_cctv_cam_06a";
    private String camera_return = "prop_cctv_cam_06a";
    private String camera_cone = "prop_mp_cone_04";
    /// <summary>
    /// The pole model looked for ahead of the player; OnTick swaps it with Warning_camera_short
    /// when only that model is found, so the two fields change values while the game runs.
    /// </summary>
    private string Warning_camera = "prop_cctv_pole_01a";
    private string Warning_camera_short = "prop_cctv_pole_02";
    private string camera_photo_camera = "prop_cctv_cam_01b";
    private string camera_photo_pole_camera = "prop_cctv_pole_04";
    /// <summary>
    /// Flipped by the toggle key in OnKeyDown; it gates only the per-frame block in OnTick, not the
    /// cooldowns or the photo handling.
    /// </summary>
    private bool isenabled = true;
    /// <summary>
    /// From "seatbelt_control"; it chooses how the photo camera is framed, not whether the
    /// seat-belt offence is checked.
    /// </summary>
    private bool seatbelt = true;
    /// <summary>
    /// From "collision_control"; when false, the photo step skips the scripted camera, the freeze
    /// and the 2-second wait, but the fines are still saved.
    /// </summary>
    private bool collision_detected = true;
    /// <summary>
    /// Counts UpdateSpeedCamera calls; a new pole search happens only once it reaches zero, after
    /// which it starts again at 500.
    /// </summary>
    private int timer = 500;
    private Model playerModel;
    private CustomiFruit customiFruit;

    /// <summary>
    /// The limit in force, and the last limit announced. Whenever they differ, the per-frame block
    /// shows a notice and copies the first into the second; both start equal, so no notice appears
    /// until the limit changes.
    /// </summary>
    private float instanceSpeedLimit = 50f;
    private float instanceSpeedLimitDisplay = 50f;

    /// <summary>
    /// Separate from isenabled: it turns true only after the 5-second block has seen the player
    /// seated in a vehicle five checks in a row, so most offence checks wait about 20 to 25 seconds
    /// after entering a car.
    /// </summary>
    private bool isEnabled;
    private int isInVehicle;
    private bool settings_loaded;
    /// <summary>
    /// Set by CheckViolations and used up on the next OnTick, which takes the photo and saves the
    /// pending fines.
    /// </summary>
    private bool photo_pending;
    /// <summary>
    /// Set once the vehicle almost halts within 15 m of the stop-sign prop, and cleared when the
    /// player is farther away; while it is set, the stop-sign box check cannot fine.
    /// </summary>
    private bool stopped_at_sign;
    private int violation_count;
    /// <summary>
    /// Fines added since the last save; the photo step in OnTick adds it to the saved total and
    /// sets it back to zero.
    /// </summary>
    private int speedcameraamount;
    /// <summary>
    /// Counts consecutive CheckViolations calls in which the game reports the player driving
    /// against traffic, or on the pavement; either counter goes back to zero as soon as its
    /// condition breaks.
    /// </summary>
    private int wrong_way_timer;
    private int pavement_timer;

    /// <summary>
    /// These switches are overwritten by the one-time setup in OnTick, so their starting values
    /// apply only to checks made before setup has run.
    /// </summary>
    private bool seatbelt_violation_enable;
    private bool dirt_violation_enable = true;
    private bool helmet_violation_enable = true;
    private bool red_light_violation_enable;
    private bool stop_sign_violation_enable;
    private bool cellphone_violation_enable = true;
    private bool headlight_violation_enable;
    private bool wrong_way_violation_enable = true;
    private bool speeding_violation_enable = true;
    private bool collision_violation_enable = true;
    private bool hit_ped_violation_enable = true;
    private bool pavement_violation_enable = true;

    /// <summary>
    /// Fine amounts read during setup; an amount is read only when its offence is switched on, and
    /// stays zero otherwise.
    /// </summary>
    private int seatbelt_amount;
    private int dirt_amount;
    private int helmet_amount;
    private int red_light_violation_amount;
    private int stop_sign_amount;
    private int cellphone_amount;
    private int headlight_amount;
    private int wrong_way_amount;
    private int speeding_amount;
    private int collision_amount;
    private int hit_ped_amount;
    private int pavement_amount;

    /// <summary>
    /// A true flag blocks another fine for that offence until UpdateCooldown clears it.
    /// red_light_violated and cellphone_violated start true, so those two can't be fined until
    /// their first cooldown has run out.
    /// </summary>
    private bool dirt_violated;
    private bool red_light_violated = true;
    private bool stop_sign_violated;
    private bool headlight_violated;
    private bool seatbelt_violated;
    private bool cellphone_violated = true;
    private bool helmet_violated;
    private bool speeding_violated;
    private bool wrong_way_violated;
    private bool pavement_violated;
    private bool collision_violated;
    private bool hit_ped_violated;

    /// <summary>
    /// Tick counts toward each offence's limit in OnTick; they grow only while UpdateCooldown
    /// allows it.
    /// </summary>
    private int dirt_cooldown;
    private int red_light_cooldown;
    private int stop_sign_cooldown;
    private int headlight_cooldown;
    private int helmet_cooldown;
    private int seatbelt_cooldown;
    private int cellphone_cooldown;
    private int speeding_cooldown;
    private int wrong_way_cooldown;
    private int pavement_cooldown;
    private int collision_cooldown;
    private int hit_ped_cooldown;

    /// <summary>
    /// The pole prop found near the road; camera_photo_pole and camera_photo_mount are props
    /// attached to it, and camera_photo is the scripted camera made only for the shot.
    /// </summary>
    private Prop camera_position;
    private Prop camera_photo_pole;
    private Prop camera_photo_mount;
    private Camera camera_photo;
    /// <summary>
    /// Pole position at the last shot. While it equals the current pole's position, no new shot is
    /// taken, cooldowns stop counting and the red-light offence can't be fined, which limits each
    /// pole to one shot.
    /// </summary>
    private Vector3 camera_position_display;
    /// <summary>
    /// Kept from the last traffic-light prop found, so a red-light check that finds no prop reuses
    /// the old box; only the X of red_light_area is read, as the box length.
    /// </summary>
    private Vector3 red_light_position;
    private Vector3 red_light_area;

    /// <summary>
    /// Each holds the GameTime at which its block may run again; all start at zero, so every block
    /// runs on the first tick.
    /// </summary>
    private int game_time;
    private int game_time_5000;
    private int game_time_60000;
    /// <summary>
    /// Set to statistichide by CheckInfo and lowered by one in each 5-second block; while it is
    /// above zero, first_fine is cleared.
    /// </summary>
    private int statistic_wait;
    private bool first_fine = true;
    /// <summary>
    /// DateTime(1970,1,1) is the value meaning no start date; completion_date_complete holds the
    /// in-game date taken whenever a remaining-days value is worked out.
    /// </summary>
    private DateTime completion_date;
    private DateTime completion_date_complete;

    private int statistichide = ScriptSettings.Load("sollatix_speed_camera\\config.ini").GetValue("settings", "statistichide", 5);
    private bool photo_display = ScriptSettings.Load("sollatix_speed_camera\\config.ini").GetValue("settings", "photo_display", true);
    /// <summary>
    /// Number of in-game days after the start date at which the 60-second block settles the debt.
    /// </summary>
    private int paydays = ScriptSettings.Load("sollatix_speed_camera\\config.ini").GetValue("settings", "paydays", 10);

    /// <summary>
    /// Checked in list order by CheckZones, so where zones overlap, the first one in the list wins.
    /// </summary>
    private List<CustomSpeedZone> DefaultZones = new List<CustomSpeedZone>();

    /// <summary>
    /// Hooks the script events and the phone events; the phone handlers are removed again in
    /// OnAborted, so a stopped instance isn't kept alive by the static SPPhone events.
    /// </summary>
    public TrafficControl()
    {
        Tick += this.OnTick;
        KeyDown += this.OnKeyDown;
        Aborted += this.OnAborted;
        // Each entry gives a centre, a radius of 50 metres and a limit in km/h, which the
        // constructor turns into metres per second.
        DefaultZones.Add(new CustomSpeedZone(new Vector3(2404.681f, 1011.585f, 80.0f), 50.0f, 80.0f));
        DefaultZones.Add(new CustomSpeedZone(new Vector3(2181.467f, 2726.524f, 46.0f), 50.0f, 100.0f));
        DefaultZones.Add(new CustomSpeedZone(new Vector3(-397.563f, -794.817f, 36.0f), 50.0f, 80.0f));
        DefaultZones.Add(new CustomSpeedZone(new Vector3(211.752f, -520.427f, 33.0f), 50.0f, 100.0f));
        DefaultZones.Add(new CustomSpeedZone(new Vector3(612.934f, -1212.500f, 40.0f), 50.0f, 110.0f));
        DefaultZones.Add(new CustomSpeedZone(new Vector3(-276.906f, -1529.573f, 27.0f), 50.0f, 50.0f));
        DefaultZones.Add(new CustomSpeedZone(new Vector3(-2595.102f, 3162.626f, 14.0f), 50.0f, 60.0f));
        // Its Update runs at the start of every OnTick; the pay and info actions come through the
        // SPPhone events, not through this object.
        customiFruit = new CustomiFruit();

        SPPhone.OnPayTicketsCall += KillCall;
        SPPhone.OnCheckInfoCall += KillCell;
    }

    /// <summary>
    /// Turns the parameterless SPPhone event into a CheckPlate call.
    /// </summary>
    private void KillCall() {
    	CheckPlate(null);
    }

    /// <summary>
    /// Turns the parameterless SPPhone event into a CheckInfo call.
    /// </summary>
    private void KillCell() {
    	CheckInfo(null);
    }

    void OnAborted(object sender, EventArgs e) {
    	SPPhone.OnPayTicketsCall -= KillCall;
    	SPPhone.OnCheckInfoCall -= KillCell;
    }

    /// <summary>
    /// Applies the first custom zone that contains the player. If its limit differs from the
    /// current one, it sets both the limit and the announced value, so OnTick's change notice
    /// doesn't repeat this one. It then runs CheckViolations, so offences are checked inside a zone
    /// even with no pole nearby. OnTick's 7-second refresh can put a street or zone limit back in
    /// place, and this method restores the custom value on the same frame.
    /// </summary>
    void CheckZones()
    {
        if (Game.Player.Character == null || !Game.Player.Character.IsSittingInVehicle()) return;

        Vector3 playerPos = Game.Player.Character.Position;

        foreach (var zone in DefaultZones)
        {
            if (playerPos.DistanceTo(zone.Position) <= zone.Radius)
            {
                // Allows 0.1 m/s of difference, so staying in, or coming back to, a zone with the
                // same limit shows no new notice.
                if (Math.Abs(instanceSpeedLimit - zone.LimitMs) > 0.1f)
                {
                    instanceSpeedLimit = zone.LimitMs;
                    instanceSpeedLimitDisplay = zone.LimitMs;
                    string street = World.GetStreetName(playerPos); 
                    // Worked example: an 80 km/h zone stores about 22.22, shown as 80 kmh, or with
                    // mph as 22.22 × 2.236936 ≈ 49.7, rounded to 50.
                    float displaySpeed = kmh(instanceSpeedLimit);
                    string unit = VHud_Mod.Instance != null && VHud_Mod.Instance.isUnitKmph ? "kmh" : "mph";
                    int displayLimit = (int)Math.Round((double)displaySpeed);
                    Notification.Show(NotificationIcon.Call911, "SPEED LIMIT", "Velocidade definida para: " + street, string.Format("~y~{0} {1}", displayLimit, unit), false, false);
                }

                // Only the first zone that matches is handled: the return stops the loop after its
                // violation check.
                CheckViolations();
                return;
            }
        }
    }

    /// <summary>
    /// Order of precedence is medium street, then highway street, then the zone table. When none
    /// match, the previous limit stays, so a limit from a custom zone or an earlier street carries
    /// on.
    /// </summary>
    void UpdateSpeedLimitByLocation()
    {
        Vector3 playerPos = Game.Player.Character.Position;
        string street = World.GetStreetName(playerPos);
        string zone = World.GetZoneDisplayName(playerPos);

        if (MediumStreetNames.Contains(street))
        {
            instanceSpeedLimit = MediumSpeedLimit;
            return;
        }

        if (HighwayStreetNames.Contains(street))
        {
            instanceSpeedLimit = HighwaySpeedLimit;
            return;
        }

        float zoneLimit;
        if (zone != null && ZoneSpeedLimits.TryGetValue(zone, out zoneLimit))
            instanceSpeedLimit = zoneLimit;
    }
    
    /// <summary>
    /// Takes a string such as "(1.5,2,3)", drops its first and last characters and splits the rest
    /// on commas, giving (1.5, 2, 3). A string of fewer than two characters, or one with fewer than
    /// three parts, throws.
    /// </summary>
    public Vector3 getVector3(string rString)
    {
        string[] temp = rString.Substring(1, rString.Length - 2).Split(',');
        float x = float.Parse(temp[0]);
        float y = float.Parse(temp[1]);
        float z = float.Parse(temp[2]);
        return new Vector3(x, y, z);
    }

    void OnTick(object sender, EventArgs e)
    {
            // Runs every tick, before any of the timed blocks.
            customiFruit.Update(); 

            // 5-second housekeeping block, measured in game time.
            if (game_time_5000 < Game.GameTime)
            {
                game_time_5000 = Game.GameTime + 5000;

                if (statistic_wait > 0)
                {
                    statistic_wait--;

                    if (first_fine)
                        first_fine = false;
                }
                else if (statistic_wait < 0)
                {
                    statistic_wait = 0;
                }

                // Resetting the announced value while on foot makes it differ from the limit, so
                // the limit notice shows again after the player gets back into a vehicle.
                if (!Game.Player.Character.IsSittingInVehicle())
                {
                    instanceSpeedLimitDisplay = 0.0f;
                }

                // The counter stops at 5. isEnabled turns true on the fifth check in a row spent
                // in a vehicle and is cleared again by the next else branch only through the
                // counter, since leaving resets it to 0.
                if (Game.Player.Character.IsSittingInVehicle())
                {
                    if (isInVehicle < 5)
                        isInVehicle++;
                    if (isInVehicle > 4)
                        isEnabled = true;
                    else isEnabled = false;
                }
                else
                    isInVehicle = 0;


                // One-time setup, run only after the loading screen has gone; settings_loaded
                // keeps it from running again.
                if (!settings_loaded && !Function.Call<bool>(Hash.GET_IS_LOADING_SCREEN_ACTIVE))
                {
                    settings_loaded = true;

                    // Removes every prop, with its blip, of the model that AttachCameraToPole and
                    // AttachMountToPole create, so heads left from an earlier run don't build up
                    // on the poles.
                    GTA.Prop[] Warning_Camera = World.GetAllProps(new Model[] { new Model(camera) });

                    if (Warning_Camera != null && Warning_Camera.Length > 0)
                    {
                        for (int objIndex = 0; objIndex < Warning_Camera.Length; objIndex++)
                        {
                            if (Warning_Camera[objIndex].AttachedBlip != null)
                                Warning_Camera[objIndex].AttachedBlip.Delete();
                            Warning_Camera[objIndex].Delete();
                        }
                    }

                    Script.Wait(1000);

                    // Both switches default to true when the key is missing from the ini.
                    if (cameraconfig.GetValue("settings", "seatbelt_control", true))
                        seatbelt = true;
                    else if (!cameraconfig.GetValue("settings", "seatbelt_control", true))
                        seatbelt = false;
                    if (cameraconfig.GetValue("settings", "collision_control", true))
                        collision_detected = true;
                    else if (!cameraconfig.GetValue("settings", "collision_control", true))
                        collision_detected = false;

                    // The seat-belt offence reads VHud_Mod.IsSeatBeltOn, so it is switched on only
                    // when a VHud_Mod instance exists and shows the seat belt.
                    if (VHud_Mod.Instance != null && VHud_Mod.Instance.isSeatBeltVisible)
                    {
                        seatbelt_amount = cameraconfig.GetValue("SpeedCamera", "seat_belt", 25);
                        seatbelt_violation_enable = true;
                    }
                    else
                        seatbelt_violation_enable = false;

                    // Each of the following blocks takes an offence's switch from the key tested
                    // in its if and its amount from the key read inside; the field names don't
                    // follow the key names, so change the keys and fields together.
                    if (cameraconfig.GetValue("SpeedCamera", "cellphone", true))
                    {
                        dirt_amount = cameraconfig.GetValue("SpeedCamera", "cellphone_amount_time", 5);
                        dirt_violation_enable = true;
                    }
                    else
                        dirt_violation_enable = false;

                    if (cameraconfig.GetValue("SpeedCamera", "cellphone_call", true))
                    {
                        helmet_amount = cameraconfig.GetValue("SpeedCamera", "cellphone_call_amount", 25);
                        helmet_violation_enable = true;
                    }
                    else
                        helmet_violation_enable = false;

                    if (cameraconfig.GetValue("SpeedCamera", "cellphone_playing", true))
                    {
                        red_light_violation_amount = cameraconfig.GetValue("SpeedCamera", "cellphone_playing_amount", 150);
                        red_light_violation_enable = true;
                    }
                    else
                        red_light_violation_enable = false;

                    if (cameraconfig.GetValue("SpeedCamera", "no_vision", true))
                    {
                        stop_sign_amount = cameraconfig.GetValue("SpeedCamera", "no_vision_amount", 150);
                        stop_sign_violation_enable = true;
                    }
                    else
                        stop_sign_violation_enable = false;

                    if (cameraconfig.GetValue("SpeedCamera", "red_light_violation", true))
                    {
                        cellphone_amount = cameraconfig.GetValue("SpeedCamera", "red_light_violation_amount", 100);
                        cellphone_violation_enable = true;
                    }
                    else
                        cellphone_violation_enable = false;

                    if (cameraconfig.GetValue("SpeedCamera", "night_light_damage", false))
                    {
                        headlight_amount = cameraconfig.GetValue("SpeedCamera", "night_light_damage_amount", 25);
                        headlight_violation_enable = true;
                    }
                    else
                        headlight_violation_enable = false;

                    if (cameraconfig.GetValue("SpeedCamera", "crossing_cars", true))
                    {
                        wrong_way_amount = cameraconfig.GetValue("SpeedCamera", "crossing_cars_amount", 150);
                        wrong_way_violation_enable = true;
                    }
                    else
                        wrong_way_violation_enable = false;

                    if (cameraconfig.GetValue("SpeedCamera", "speeding", true))
                    {
                        speeding_amount = cameraconfig.GetValue("SpeedCamera", "speeding_amount", 250);
                        speeding_violation_enable = true;
                    }
                    else
                        speeding_violation_enable = false;

                    if (cameraconfig.GetValue("SpeedCamera", "open_gas", true))
                    {
                        collision_amount = cameraconfig.GetValue("SpeedCamera", "open_gas_amount", 500);
                        collision_violation_enable = true;
                    }
                    else
                        collision_violation_enable = false;

                    if (cameraconfig.GetValue("SpeedCamera", "cellphone_fast", true))
                    {
                        hit_ped_amount = cameraconfig.GetValue("SpeedCamera", "cellphone_fast_amount", 1000);
                        hit_ped_violation_enable = true;
                    }
                    else
                        hit_ped_violation_enable = false;

                    if (cameraconfig.GetValue("SpeedCamera", "wrecked_airbag", true))
                    {
                        pavement_amount = cameraconfig.GetValue("SpeedCamera", "wrecked_airbag_amount", 250);
                        pavement_violation_enable = true;
                    }
                    else
                        pavement_violation_enable = false;

                    // Each loop blocks this script in 10 ms steps until its asset reports loaded;
                    // if an asset never loads, the script stays here.
                    Function.Call(Hash.REQUEST_ANIM_DICT, "DLC_VW_SPEED_CAMERAS");
                    while (!Function.Call<bool>(Hash.HAS_ANIM_DICT_LOADED, "DLC_VW_SPEED_CAMERAS"))
                        Script.Wait(10);

                    Function.Call(Hash.REQUEST_NAMED_PTFX_ASSET, "DLC_SPEED_CAMERA_SOUNDS");
                    while (!Function.Call<bool>(Hash.HAS_NAMED_PTFX_ASSET_LOADED, "DLC_SPEED_CAMERA_SOUNDS"))
                        Script.Wait(10);

                    // When a start date exists, the notice shows start + paydays and the days
                    // left, rounded: start on day 1, paydays 10 and today day 4 gives day 11 with
                    // 7 days left.
                    completion_date = chipconfig.GetValue<System.DateTime>(Game.Player.Character.Model.ToString(), "completion_date", new System.DateTime(1970, 1, 1));

                    if (completion_date != new System.DateTime(1970, 1, 1))
                    {
                        completion_date_complete = GTA.World.CurrentDate;
                        Notification.Show(NotificationIcon.Call911, "TICKET", "~y~PENDING", "Completamento estimado: " + completion_date.AddDays(paydays).ToString("ddddd dd MMMM yyyy").Replace("福岡", " ") + " ~y~" + ((int)Math.Round((completion_date.AddDays(paydays) - completion_date_complete).TotalDays)).ToString() + " dias restantes", false, false);
                        Function.Call(Hash.PLAY_SOUND_FRONTEND, -1, "Start", "SPEED_CAMERAS_BLIP_CHARGED_SOUNDSET");
                    }

                }
            }

            // 60-second block that settles the debt once enough in-game days have passed.
            if (game_time_60000 < Game.GameTime)
            {
                game_time_60000 = Game.GameTime + 60000;

                // Skipped while the player is wanted or on a mission, so settlement waits for a
                // later minute.
                if (Game.Player.WantedLevel <= 0 && !Game.IsMissionActive)
                {
                    completion_date = chipconfig.GetValue<System.DateTime>(Game.Player.Character.Model.ToString(), "completion_date", new System.DateTime(1970, 1, 1));
                    completion_date_complete = GTA.World.CurrentDate;
                    // When today is on or after start + paydays, the start date becomes today, so
                    // the next settlement needs another paydays days. The saved total isn't
                    // changed here; the player gets one wanted star instead.
                    if (completion_date != new System.DateTime(1970, 1, 1) && completion_date_complete >= completion_date.AddDays(paydays))
                    {
                        chipconfig.SetValue<System.DateTime>(Game.Player.Character.Model.ToString(), "completion_date", completion_date_complete);
                        chipconfig.Save();
                        Game.Player.WantedLevel = 1;
                        Notification.Show(NotificationIcon.Call911, "TICKET", "~g~PAGAMENTO CONCLUÍDO", "", false, false);
                        Function.Call(Hash.PLAY_SOUND_FRONTEND, -1, "Start", "SPEED_CAMERAS_BLIP_CHARGED_SOUNDSET");
                    }
                }
            }

            // Per-frame checks run only while the player is the driver, no cutscene plays, the
            // player isn't wanted and the radar is toggled on; the double negation means the
            // driver seat holds the player.
            if (Game.Player.Character.IsSittingInVehicle() && !(Game.Player.Character.CurrentVehicle.GetPedOnSeat(VehicleSeat.Driver) != Game.Player.Character) && !Function.Call<bool>(Hash.IS_CUTSCENE_PLAYING) && Game.Player.WantedLevel <= 0 && isenabled)
            {
                if (game_time < Game.GameTime)
                {
                    // The street and zone limit is refreshed every 7 seconds of game time rather
                    // than every frame.
                    game_time = Game.GameTime + 7000;
                    UpdateSpeedLimitByLocation();
                }
                if (instanceSpeedLimitDisplay != instanceSpeedLimit)
                {
                    string street = World.GetStreetName(Game.Player.Character.Position);
                    float displaySpeed = kmh(instanceSpeedLimit);
                    string unit = VHud_Mod.Instance != null && VHud_Mod.Instance.isUnitKmph ? "kmh" : "mph";
                    int displayLimit = (int)Math.Round((double)displaySpeed);
                    instanceSpeedLimitDisplay = instanceSpeedLimit;
                    Notification.Show(NotificationIcon.Call911, "SPEED LIMIT", "Speed limit on " + street, string.Format("~y~{0} {1}", displayLimit, unit), false, false);
                    Function.Call(Hash.PLAY_SOUND_FRONTEND, -1, "Start", "SPEED_CAMERAS_BLIP_CHARGED_SOUNDSET");
                }

                CheckZones();

                // The pole search is centred 50 m ahead of the player, along the player's facing,
                // with a radius of cameradistance.
                Vector3 cameraPosOffset5 = Game.Player.Character.GetOffsetPosition(new Vector3(0.0f, 50.0f, 0.0f));
                if (Function.Call<bool>(Hash.DOES_OBJECT_OF_TYPE_EXIST_AT_COORDS, cameraPosOffset5.X, cameraPosOffset5.Y, cameraPosOffset5.Z, cameradistance, GetHashKeyName(Warning_camera), 0))
                {
                    // In a police vehicle, the camera logic runs only while the siren is off.
                    if (!Function.Call<bool>(Hash.IS_PED_IN_ANY_POLICE_VEHICLE, Game.Player.Character))
                        UpdateSpeedCamera();
                    else if (!Game.Player.Character.CurrentVehicle.IsSirenActive)
                        UpdateSpeedCamera();

                }
                else if (Function.Call<bool>(Hash.DOES_OBJECT_OF_TYPE_EXIST_AT_COORDS, cameraPosOffset5.X, cameraPosOffset5.Y, cameraPosOffset5.Z, cameradistance, GetHashKeyName(Warning_camera_short), 0))
                {
                    // When only the short pole model is found, the two names are swapped, so later
                    // frames test for it first and UpdateSpeedCamera searches for it. They swap
                    // back once only the other model is found.
                    string temporary_camera = Warning_camera;

                    Warning_camera = Warning_camera_short;

                    Warning_camera_short = temporary_camera;

                    if (!Function.Call<bool>(Hash.IS_PED_IN_ANY_POLICE_VEHICLE, Game.Player.Character))
                        UpdateSpeedCamera();
                    else if (!Game.Player.Character.CurrentVehicle.IsSirenActive)
                        UpdateSpeedCamera();
                }
            }

            // Runs on every tick whether or not the radar is on. Red light and stop sign free up
            // after 50 counted ticks, the others after 1000.
            dirt_violated = UpdateCooldown(dirt_violated, ref dirt_cooldown, 1000);
            red_light_violated = UpdateCooldown(red_light_violated, ref red_light_cooldown, 50);
            stop_sign_violated = UpdateCooldown(stop_sign_violated, ref stop_sign_cooldown, 50);
            headlight_violated = UpdateCooldown(headlight_violated, ref headlight_cooldown, 1000);
            helmet_violated = UpdateCooldown(helmet_violated, ref helmet_cooldown, 1000);
            seatbelt_violated = UpdateCooldown(seatbelt_violated, ref seatbelt_cooldown, 1000);
            cellphone_violated = UpdateCooldown(cellphone_violated, ref cellphone_cooldown, 1000);
            speeding_violated = UpdateCooldown(speeding_violated, ref speeding_cooldown, 1000);
            wrong_way_violated = UpdateCooldown(wrong_way_violated, ref wrong_way_cooldown, 1000);
            pavement_violated = UpdateCooldown(pavement_violated, ref pavement_cooldown, 1000);
            collision_violated = UpdateCooldown(collision_violated, ref collision_cooldown, 1000);
            hit_ped_violated = UpdateCooldown(hit_ped_violated, ref hit_ped_cooldown, 1000);

            // Takes the photo for the offences CheckViolations found and saves the pending fines.
            if (photo_pending)
            {
                GTA.Native.Function.Call(Hash.PLAY_SOUND_FRONTEND, -1, "Start", "SPEED_CAMERAS_BLIP_CHARGED_SOUNDSET");
                if (!GTA.UI.Screen.IsEffectActive(GTA.UI.ScreenEffect.FocusIn))
                    GTA.UI.Screen.StartEffect(GTA.UI.ScreenEffect.FocusIn, 30, false);
                // The camera in use is kept so the view can be given back after the shot.
                GTA.Camera temp = World.RenderingCamera;
                if (collision_detected)
                {
                    // A shot is taken only when the pole's position differs from the one
                    // photographed last, so one pole yields one shot.
                    if ((camera_position != null) && camera_position.Exists() && (camera_position_display != camera_position.Position))
                    {
                        camera_position_display = camera_position.Position;
                        // Time scale 0 freezes the game during the shot; it is set back to 1 after
                        // the wait below.
                        GTA.Game.TimeScale = 0.0f;
                        // The camera is created 1 m above the pole, then attached to an entity
                        // according to the seatbelt setting.
                        if (camera_photo == null)
                            camera_photo = World.CreateCamera(camera_position.Position + new GTA.Math.Vector3(0.0f, 0.0f, 1.0f), Vector3.Zero, GTA.GameplayCamera.FieldOfView);
                        if ((camera_photo != null) && (World.RenderingCamera != camera_photo))
                        {
                            World.RenderingCamera = camera_photo;
                            // With seatbelt on, the camera sits on the car, 1 m back and 1.5 m up,
                            // facing the head prop; otherwise it sits on the head prop facing the
                            // player. The PointAt calls happen only when the head is still
                            // attached to the current pole.
                            if (seatbelt)
                            {
                                Function.Call(Hash.ATTACH_CAM_TO_ENTITY, camera_photo, Game.Player.Character.CurrentVehicle, 0.0f, -1.0f, 1.5f, true);
                                camera_photo.FieldOfView += 0.05f;
                                camera_photo.Rotation = Game.Player.Character.Rotation;
                                if (camera_position != null && camera_position.Exists() && camera_photo_pole != null && camera_photo_pole.Exists() && camera_photo_pole.IsAttachedTo(camera_position))
                                    camera_photo.PointAt(camera_photo_pole);
                            }
                            else
                            {
                                Function.Call(Hash.ATTACH_CAM_TO_ENTITY, camera_photo, camera_photo_pole, 0.0f, 0.0f, 0.0f, true);
                                camera_photo.FieldOfView += 0.05f;
                                camera_photo.Rotation = Game.Player.Character.Rotation;
                                if (camera_position != null && camera_position.Exists() && camera_photo_pole != null && camera_photo_pole.Exists() && camera_photo_pole.IsAttachedTo(camera_position))
                                    camera_photo.PointAt(Game.Player.Character);
                            }
                        }
                    }
                    // Holds the photo view for two seconds while the game is frozen.
                    Script.Wait(2000);
                }
                photo_pending = false;
                if (collision_detected)
                {
                    if (camera_photo != null && camera_photo.Exists())
                        camera_photo.Delete();
                    camera_photo = null;
                    // If the gameplay camera isn't rendering, the camera kept earlier is restored;
                    // otherwise scripted rendering is simply turned off.
                    if (!GameplayCamera.IsRendering)
                    {
                        World.RenderingCamera = null;
                        World.RenderingCamera = temp;
                    }
                    else
                        World.RenderingCamera = null;

                    GTA.Game.TimeScale = 1.0f;
                }

                if (!GTA.UI.Screen.IsEffectActive(GTA.UI.ScreenEffect.FocusIn))
                    GTA.UI.Screen.StartEffect(GTA.UI.ScreenEffect.FocusIn, 30, false);
                if (GTA.UI.Screen.IsEffectActive(GTA.UI.ScreenEffect.FocusIn) && !GTA.UI.Screen.IsEffectActive(GTA.UI.ScreenEffect.FocusOut))
                    GTA.UI.Screen.StartEffect(GTA.UI.ScreenEffect.FocusOut, 30, false);

                // Adds this round's fines to the saved total in the player model's section; the
                // debt is kept per character model, not per save.
                playerModel = Game.Player.Character.Model;
                int temporary_amount = chipconfig.GetValue<int>(playerModel.ToString(), "SpeedCamera", 0);
                chipconfig.SetValue<int>(playerModel.ToString(), "SpeedCamera", temporary_amount + speedcameraamount);
                // The first fine with no start date starts the pay-off countdown from today's
                // in-game date.
                if (completion_date == new System.DateTime(1970, 1, 1))
                {
                    completion_date_complete = GTA.World.CurrentDate;
                    chipconfig.SetValue<System.DateTime>(playerModel.ToString(), "completion_date", completion_date_complete);

                }
                chipconfig.Save();

                // Cleared so the same fines aren't added again on a later photo.
                speedcameraamount = 0;
                GTA.Script.Wait(500);

                GTA.UI.Screen.StopEffects();

            }
    }

    /// <summary>
    /// Returns the new value of an offence flag. While it is set, the counter grows one per tick
    /// only when there is no current pole or the player has moved on from the photographed one; at
    /// the limit, it resets and clears the flag. With limit 50 and no pole, a red-light flag clears
    /// on the 50th tick.
    /// </summary>
    bool UpdateCooldown(bool violated, ref int cooldown, int limit)
    {
        if (!violated)
            return false;

        if (camera_position == null || !camera_position.Exists() || camera_position_display != camera_position.Position)
            cooldown++;

        if (cooldown >= limit)
        {
            cooldown = 0;
            return false;
        }
        return true;
    }

    /// <summary>
    /// Finds the pole ahead, dresses it with props and a blip, and runs CheckViolations within 50 m
    /// of it. When the pole is missing, out of range or broken, its props are deleted and it is
    /// forgotten, so the next search can pick a new one.
    /// </summary>
    void UpdateSpeedCamera()
    {
        Vehicle vehicle = Game.Player.Character.CurrentVehicle;
        // A vehicle with no licence plate string is skipped entirely, so it is neither searched
        // for nor fined here.
        if (vehicle == null || vehicle.Mods.LicensePlate == null) return;

        // timer starts at 500 and drops by one per call, so the first pole search happens on the
        // 500th call while no pole is held.
        timer--;
        Vector3 cameraPos = Game.Player.Character.GetOffsetPosition(new Vector3(0f, 50f, 0f));
        if (timer <= 0 && (camera_position == null || !camera_position.Exists()))
        {
            camera_position = Function.Call<Prop>(Hash.GET_CLOSEST_OBJECT_OF_TYPE, cameraPos.X, cameraPos.Y, cameraPos.Z, cameradistance, GetHashKeyName(Warning_camera), true, false, false);
            timer = 500;
        }

        if (camera_position != null && camera_position.Exists() && camera_position.Position.DistanceTo(vehicle.Position) < cameradistance && !Function.Call<bool>(Hash.HAS_OBJECT_BEEN_BROKEN, camera_position))
        {
            // Props are attached only while the car is more than 50 m away; within 50 m,
            // violations are checked instead.
            if (vehicle.Position.DistanceTo(camera_position.Position) > 50f)
            {
                AttachCameraToPole();
                AttachMountToPole();
            }

            // The minimap blip goes on the head prop and only appears when photo_display is on.
            if (camera_photo_pole != null && camera_photo_pole.Exists() && photo_display)
            {
                if (camera_photo_pole.AttachedBlip == null)
                {
                    camera_photo_pole.AddBlip();
                    SetupCameraBlip(camera_photo_pole.AttachedBlip);
                }
                Blip blip = camera_photo_pole.AttachedBlip;
                // Restores the camera style if the blip's sprite was changed.
                if (blip != null && blip.Exists() && blip.Sprite != BlipSprite.Camera)
                    SetupCameraBlip(blip);
            }

            if (camera_position.Position.DistanceTo(vehicle.Position) <= 50f)
                CheckViolations();
            return;
        }

        // Reached when no usable pole is in range; the props made for the last pole are removed.
        if (camera_photo_pole != null && camera_photo_pole.Exists())
        {
            if (camera_photo_pole.AttachedBlip != null)
                camera_photo_pole.AttachedBlip.Delete();
            camera_photo_pole.Delete();
            camera_photo_pole = null;
        }
        if (camera_photo_mount != null && camera_photo_mount.Exists())
        {
            camera_photo_mount.Delete();
            camera_photo_mount = null;
        }
        camera_position = null;
    }

    /// <summary>
    /// Styles a blip as a short-range camera icon that shows on the minimap only, with distance
    /// shown.
    /// </summary>
    void SetupCameraBlip(Blip blip)
    {
        blip.Name = "Speed Camera";
        blip.Sprite = BlipSprite.Camera;
        blip.Scale = 1f;
        blip.IsShortRange = true;
        blip.CategoryType = BlipCategoryType.DistanceShown;
        blip.DisplayType = BlipDisplayType.MiniMapOnly;
    }

    /// <summary>
    /// Reuses the nearest existing prop of that model within cameradistance of the pole, and
    /// otherwise spawns a new one at the pole's position. Needs camera_position to be set.
    /// </summary>
    Prop FindOrCreatePoleProp(string model)
    {
        Vector3 polePos = camera_position.Position;
        if (Function.Call<bool>(Hash.DOES_OBJECT_OF_TYPE_EXIST_AT_COORDS, polePos.X, polePos.Y, polePos.Z, cameradistance, GetHashKeyName(model), 0))
            return Function.Call<Prop>(Hash.GET_CLOSEST_OBJECT_OF_TYPE, polePos.X, polePos.Y, polePos.Z, cameradistance, GetHashKeyName(model), true, false, false);
        return World.CreateProp(new Model(model), polePos, true, false);
    }

    /// <summary>
    /// Attaches only when the prop isn't already on the current pole, so calling it on every frame
    /// doesn't reattach it.
    /// </summary>
    void AttachToPole(Prop prop, int boneIndex, Vector3 offset, Vector3 rotation)
    {
        if (!prop.IsAttachedTo(camera_position))
            Function.Call(Hash.ATTACH_ENTITY_TO_ENTITY, prop, camera_position, boneIndex, offset.X, offset.Y, offset.Z, rotation.X, rotation.Y, rotation.Z, false, false, false, false, 0, true);
    }

    /// <summary>
    /// Keeps the head prop on the current pole while the pole is whole. A broken pole has its head
    /// deleted, but the field is kept; the Exists check then makes a new head the next time the
    /// pole is whole.
    /// </summary>
    void AttachCameraToPole()
    {
        if (camera_position == null || !camera_position.Exists()) return;

        int boneIndex = Function.Call<int>(Hash.GET_PED_BONE_INDEX, camera_position, 0);
        if (!Function.Call<bool>(Hash.HAS_OBJECT_BEEN_BROKEN, camera_position))
        {
            if (camera_photo_pole == null)
                camera_photo_pole = FindOrCreatePoleProp(camera);
            if (camera_photo_pole == null) return;
            if (!camera_photo_pole.Exists())
                camera_photo_pole = FindOrCreatePoleProp(camera);
            // Offset and rotation are relative to the pole.
            AttachToPole(camera_photo_pole, boneIndex, new Vector3(0.15f, 0f, 6.1f), new Vector3(-0.2f, 0f, 119f));
        }
        else if (camera_photo_pole != null && camera_photo_pole.Exists())
            camera_photo_pole.Delete();
    }

    /// <summary>
    /// Same steps as AttachCameraToPole, for the mount prop, with its own offset.
    /// </summary>
    void AttachMountToPole()
    {
        if (camera_position == null || !camera_position.Exists()) return;

        int boneIndex = Function.Call<int>(Hash.GET_PED_BONE_INDEX, camera_position, 0);
        if (!Function.Call<bool>(Hash.HAS_OBJECT_BEEN_BROKEN, camera_position))
        {
            if (camera_photo_mount == null)
                camera_photo_mount = FindOrCreatePoleProp(camera_return);
            if (camera_photo_mount == null) return;
            if (!camera_photo_mount.Exists())
                camera_photo_mount = FindOrCreatePoleProp(camera_return);
            AttachToPole(camera_photo_mount, boneIndex, new Vector3(-0.0499f, -0.13f, 5.4f), new Vector3(0f, 30f, 34f));
        }
        else if (camera_photo_mount != null && camera_photo_mount.Exists())
            camera_photo_mount.Delete();
    }

    /// <summary>
    /// Asks the game whether the point lies on a road.
    /// </summary>
    static bool IsPointOnRoad(Vector3 position)
    {
        return Function.Call<bool>(Hash.IS_POINT_ON_ROAD, position.X, position.Y, position.Z);
    }

    /// <summary>
    /// Accepts five node values from GetStreetValue as road; the pavement check uses the value 2,
    /// and the red-light check accepts 2 as well as these.
    /// </summary>
    static bool IsRoadNode(int flags)
    {
        return flags == 258 || flags == 130 || flags == 134 || flags == 514 || flags == 66;
    }

    /// <summary>
    /// True when the entity is inside the box spanned by the two corners.
    /// </summary>
    static bool IsInArea(Entity entity, Vector3 from, Vector3 to)
    {
        return Function.Call<bool>(Hash.IS_ENTITY_IN_AREA, entity, from.X, from.Y, from.Z, to.X, to.Y, to.Z, true, true, 0);
    }

    /// <summary>
    /// Any of the four pole or camera models counts as a traffic light in the red-light check; each
    /// name is hashed and wrapped in a Model for the comparison.
    /// </summary>
    bool IsTrafficLightModel(Model model)
    {
        return model == new Model(GetHashKeyName(Warning_camera)) || model == new Model(GetHashKeyName(Warning_camera_short)) || model == new Model(GetHashKeyName(camera_photo_camera)) || model == new Model(GetHashKeyName(camera_photo_pole_camera));
    }

    /// <summary>
    /// Shows the fine and adds it to the pending total, but doesn't count it or play the sound; the
    /// headlight check counts on its own.
    /// </summary>
    private void AddFine(string reason, int amount)
    {
        Notification.Show(NotificationIcon.Call911, "SPEED CAM", "~r~$" + amount.ToString() + " ~w~", "~w~" + reason, true, true);
        speedcameraamount += amount;
    }

    /// <summary>
    /// The usual way to fine: notice, pending total, counter and flash sound.
    /// </summary>
    void RegisterViolation(string reason, int amount)
    {
        AddFine(reason, amount);
        violation_count++;
        PlayFineSound();
    }

    /// <summary>
    /// Runs every enabled offence check for the driver's car or motorbike. Each check fines once,
    /// sets its flag and is then blocked until UpdateCooldown clears it. At the end, any offence
    /// found sets photo_pending and raises OnViolation.
    /// </summary>
    void CheckViolations()
    {
        violation_count = 0;
        Ped player = Game.Player.Character;
        Vehicle vehicle = player.CurrentVehicle;
        // Only the player at the wheel is checked; bicycles and anything that isn't a car or bike
        // are skipped.
        if (vehicle == null || vehicle.Driver != player) return;
        if (!vehicle.Model.IsCar && !vehicle.Model.IsBike) return;
        if (vehicle.Model.IsBicycle) return;

        // Fined when moving above 2.5 m/s with a dirt level of 11 or more.
        if (dirt_violation_enable && !dirt_violated && !vehicle.IsStopped && vehicle.Speed > 2.5f && isEnabled && vehicle.DirtLevel >= 11f)
        {
            dirt_violated = true;
            RegisterViolation("Dirty vehicle", dirt_amount);
        }

        // Needs a moving car on a road node. A nearby car stopped at lights counts only if its
        // heading is within 20° of the player's and the player's steering is within ±0.5; the last
        // such car wins, along with the first pole-model prop within 25 m whose heading is within
        // 10°.
        if (red_light_violation_enable && !red_light_violated && !vehicle.IsStopped && IsPointOnRoad(vehicle.Position))
        {
            int flags = GetStreetValue(vehicle);
            if (IsRoadNode(flags) || flags == 2)
            {
                Vehicle stoppedVehicle = null;
                Prop trafficLight = null;
                Vector3 playerPos = player.Position;

                foreach (Vehicle nearby in World.GetNearbyVehicles(playerPos, 25f))
                {
                    if (nearby.IsStoppedAtTrafficLights && nearby.Rotation.Z > vehicle.Rotation.Z - 20f && nearby.Rotation.Z < vehicle.Rotation.Z + 20f && vehicle.SteeringScale < 0.5f && vehicle.SteeringScale > -0.5f)
                        stoppedVehicle = nearby;
                }

                foreach (Prop prop in World.GetNearbyProps(playerPos, 25f))
                {
                    if (IsTrafficLightModel(prop.Model) && !Function.Call<bool>(Hash.HAS_OBJECT_BEEN_BROKEN, prop) && prop.Rotation.Z > vehicle.Rotation.Z - 10f && prop.Rotation.Z < vehicle.Rotation.Z + 10f)
                    {
                        trafficLight = prop;
                        break;
                    }
                }

                if (trafficLight != null)
                {
                    if (trafficLight.Exists())
                    {
                        // The box origin is set 1 m above the light prop, with a length of 45 m.
                        red_light_area = new Vector3(45f, 0.01f, 20f);
                        red_light_position = new Vector3(trafficLight.Position.X, trafficLight.Position.Y, trafficLight.Position.Z + 1f);
                    }
                    else
                        stoppedVehicle = null;
                }

                // Four 1 m wide boxes run 45 m along +Y, −Y, +X and −X from the light and reach 15
                // m down: with p = (100,200,31), the first spans (100,200,31) to (101,245,16).
                // Being in one of them fines only with a stopped car nearby and a pole not yet
                // photographed.
                Vector3 p = red_light_position;
                float reach = red_light_area.X;
                if (IsInArea(vehicle, p, new Vector3(p.X + 1f, p.Y + reach, p.Z - 15f)) ||
                    IsInArea(vehicle, p, new Vector3(p.X + 1f, p.Y - reach, p.Z - 15f)) ||
                    IsInArea(vehicle, p, new Vector3(p.X + reach, p.Y + 1f, p.Z - 15f)) ||
                    IsInArea(vehicle, p, new Vector3(p.X - reach, p.Y + 1f, p.Z - 15f)))
                {
                    if (stoppedVehicle != null && stoppedVehicle.Exists() && camera_position != null && camera_position_display != camera_position.Position)
                    {
                        red_light_violated = true;
                        RegisterViolation("Running a red light", red_light_violation_amount);
                    }
                }
            }
        }

        // The cone model stands in for the stop sign here; the nearest one within 25 m of the
        // player is used.
        if (stop_sign_violation_enable && !stop_sign_violated && !vehicle.IsStopped && IsPointOnRoad(vehicle.Position))
        {
            Vector3 playerPos = player.Position;
            Prop stopSign = Function.Call<Prop>(Hash.GET_CLOSEST_OBJECT_OF_TYPE, playerPos.X, playerPos.Y, playerPos.Z, 25f, GetHashKeyName(camera_cone), true, false, false);
            if (stopSign != null && !Function.Call<bool>(Hash.HAS_OBJECT_BEEN_BROKEN, stopSign))
            {
                if (stopSign.Exists())
                {
                    red_light_area = new Vector3(45f, 0.01f, 20f);
                    // The check point lies 5 m along the sign's forward direction.
                    Vector3 checkPos = stopSign.GetOffsetPosition(new Vector3(0f, 5f, 0f));
                    // Any near halt, within ±1 m/s, closer than 15 m to the sign counts as
                    // stopping, and it stays counted until the player is beyond 15 m.
                    if (player.Position.DistanceTo(stopSign.Position) < 15f)
                    {
                        if (vehicle.Speed <= 1f && vehicle.Speed >= -1f)
                            stopped_at_sign = true;
                    }
                    else
                        stopped_at_sign = false;

                    // Boxes from 3 m above the check point, 15 m to either side along X, 1 m along
                    // Y and 15 m down. A fine also needs the car heading within 10° of the sign's
                    // heading and no stop made.
                    Vector3 from = new Vector3(checkPos.X, checkPos.Y, checkPos.Z + 3f);
                    if ((IsInArea(vehicle, from, new Vector3(checkPos.X + 15f, checkPos.Y + 1f, checkPos.Z - 15f)) ||
                         IsInArea(vehicle, from, new Vector3(checkPos.X - 15f, checkPos.Y + 1f, checkPos.Z - 15f))) &&
                        vehicle.Heading >= stopSign.Heading - 10f && vehicle.Heading <= stopSign.Heading + 10f && !stopped_at_sign)
                    {
                        stop_sign_violated = true;
                        RegisterViolation("Running a stop sign", stop_sign_amount);
                    }
                }
            }
            else
                stopped_at_sign = false;
        }

        // Fined only on a road node, in a thunderstorm or fog, or from 21:00 to 05:59.
        if (headlight_violation_enable && !headlight_violated && !vehicle.IsStopped && isEnabled && IsPointOnRoad(vehicle.Position))
        {
            if (IsRoadNode(GetStreetValue(vehicle)))
            {
                bool lightsOff = !vehicle.AreLightsOn;
                bool lightsBroken = vehicle.IsLeftHeadLightBroken && vehicle.IsRightHeadLightBroken;
                bool lowVisibility = World.Weather == Weather.ThunderStorm || World.Weather == Weather.Foggy;
                int hour = Function.Call<int>(Hash.GET_CLOCK_HOURS);
                bool night = hour < 6 || hour == 21 || hour == 22 || hour == 23;

                if ((lowVisibility || night) && (lightsOff || lightsBroken))
                {
                    headlight_violated = true;
                    // Only one fine per trigger: lights off takes precedence, and broken
                    // headlights are fined only when the lights are on.
                    if (lightsOff)
                        AddFine("Headlights off", headlight_amount);
                    if (!lightsOff && lightsBroken)
                        AddFine("Broken headlights", headlight_amount);
                    violation_count++;
                    PlayFineSound();
                }
            }
        }

        // Cars only, above 5 m/s, with VHud_Mod reporting the belt off.
        if (seatbelt_violation_enable && Function.Call<bool>(Hash.IS_THIS_MODEL_A_CAR, vehicle.Model) && isEnabled && !seatbelt_violated && !vehicle.IsStopped && vehicle.Speed > 5f && !VHud_Mod.IsSeatBeltOn && IsPointOnRoad(vehicle.Position))
        {
            if (IsRoadNode(GetStreetValue(vehicle)))
            {
                seatbelt_violated = true;
                RegisterViolation("No seat belt", seatbelt_amount);
            }
        }

        // Fined while the phone task runs on the player and the car is moving on a road node.
        if (cellphone_violation_enable && !cellphone_violated && !vehicle.IsStopped && Function.Call<bool>(Hash.IS_PED_RUNNING_MOBILE_PHONE_TASK, player) && isEnabled && IsPointOnRoad(vehicle.Position))
        {
            if (IsRoadNode(GetStreetValue(vehicle)))
            {
                cellphone_violated = true;
                RegisterViolation("Using a phone while driving", cellphone_amount);
            }
        }

        // Bikes only, when the player wears no helmet while moving on a road node.
        if (Function.Call<bool>(Hash.IS_THIS_MODEL_A_BIKE, vehicle.Model) && helmet_violation_enable && !helmet_violated && !vehicle.IsStopped && !Function.Call<bool>(Hash.IS_PED_WEARING_HELMET, player) && isEnabled && IsPointOnRoad(vehicle.Position))
        {
            if (IsRoadNode(GetStreetValue(vehicle)))
            {
                helmet_violated = true;
                RegisterViolation("No helmet", helmet_amount);
            }
        }

        // Compares metres per second directly, with no isEnabled or moving test: with an 80 km/h
        // limit of about 22.22, a speed of 22.3 is fined.
        if (speeding_violation_enable && !speeding_violated && vehicle.Speed >= instanceSpeedLimit && IsPointOnRoad(vehicle.Position))
        {
            if (IsRoadNode(GetStreetValue(vehicle)))
            {
                speeding_violated = true;
                RegisterViolation("Speeding", speeding_amount);
            }
        }

        // A time of 0 since driving against traffic means it is happening now; the fine comes on
        // the 51st consecutive call in that state, counted per CheckViolations call, not per
        // second.
        if (wrong_way_violation_enable && !wrong_way_violated && isEnabled && IsPointOnRoad(vehicle.Position))
        {
            if (IsRoadNode(GetStreetValue(vehicle)))
            {
                if (Function.Call<int>(Hash.GET_TIME_SINCE_PLAYER_DROVE_AGAINST_TRAFFIC, Game.Player) == 0)
                {
                    wrong_way_timer++;
                    if (wrong_way_timer > 50)
                    {
                        wrong_way_timer = 0;
                        wrong_way_violated = true;
                        RegisterViolation("Driving against traffic", wrong_way_amount);
                    }
                }
                else
                    wrong_way_timer = 0;
            }
        }

        // Fires on any collision the vehicle reports, with no road test.
        if (collision_violation_enable && !collision_violated && isEnabled && vehicle.HasCollided)
        {
            collision_violated = true;
            RegisterViolation("Collision", collision_amount);
        }

        // A time of 0 since hitting a pedestrian means the hit is happening now.
        if (hit_ped_violation_enable && !hit_ped_violated && isEnabled && Function.Call<int>(Hash.GET_TIME_SINCE_PLAYER_HIT_PED, Game.Player) == 0)
        {
            hit_ped_violated = true;
            RegisterViolation("Hitting a pedestrian", hit_ped_amount);
        }

        // Fined only on node value 2, after more than 150 consecutive calls with the player on the
        // pavement.
        if (pavement_violation_enable && !pavement_violated && isEnabled && GetStreetValue(vehicle) == 2)
        {
            if (Function.Call<int>(Hash.GET_TIME_SINCE_PLAYER_DROVE_ON_PAVEMENT, Game.Player) == 0)
            {
                pavement_timer++;
                if (pavement_timer > 150)
                {
                    pavement_timer = 0;
                    pavement_violated = true;
                    RegisterViolation("Driving on the sidewalk", pavement_amount);
                }
            }
            else
                pavement_timer = 0;
        }

        // Without offences and with no unsaved fines, photo_pending is cleared, so a photo follows
        // only a call that found one.
        if (violation_count > 0)
        {
            // The event fires once per call, however many offences were counted.
            photo_pending = true;
            violation_count = 0;
            OnViolation?.Invoke();
        }
        else if (speedcameraamount == 0)
            photo_pending = false;
    }

    /// <summary>
    /// Pays the whole saved total plus chipprice percent, with integer division: 1000 at 5% costs
    /// 1050, and 250 at 3% costs 250 + 7. If money is short, nothing changes. A zero total only
    /// shows a notice. Paying clears both the total and the start date in the ini.
    /// </summary>
    void CheckPlate(iFruitContact contact = null)
    {
        // The phone is closed and the secondary task cleared before the one-second wait, so the
        // result notices show after the phone is gone.
        Function.Call(Hash.DESTROY_MOBILE_PHONE);
        Game.Player.Character.Task.ClearSecondary();
        Script.Wait(1000);
        playerModel = Game.Player.Character.Model;
        int amount_number = chipconfig.GetValue<int>(playerModel.ToString(), "SpeedCamera", 0);
        // The surcharge is taken from the unrounded percentage, so small totals can carry no
        // surcharge at all.
        int chip_price_value = amount_number * chipprice / 100;
        int amount_chip = amount_number + chip_price_value;


        if (Game.Player.Money >= amount_chip)
        {
            if (amount_number > 0)
            {
                Notification.Show(NotificationIcon.Call911, "SDH", "Picture", "Displaying if you have a ticket.", false, false);
                GTA.Native.Function.Call(Hash.PLAY_SOUND_FRONTEND, -1, "Start", "SPEED_CAMERAS_BLIP_CHARGED_SOUNDSET");
                Notification.Show(NotificationIcon.BankMaze, "TICKET", "~g~PAGAMENTO CONCLUÍDO", "Inserted ~y~" + chipprice.ToString() + "% ~g~interest to pay the ticket.", false, false);
                chipconfig.SetValue<int>(playerModel.ToString(), "SpeedCamera", 0);
                chipconfig.SetValue<System.DateTime>(playerModel.ToString(), "completion_date", new System.DateTime(1970, 1, 1));
                chipconfig.Save();
                Game.Player.Money -= amount_chip;
                GTA.Native.Function.Call(Hash.PLAY_MISSION_COMPLETE_AUDIO, "GENERIC_THANKS");
            }
            else
            {
                Notification.Show(NotificationIcon.Call911, "SDH", "Picture", "No tickets available.", false, false);
                GTA.Native.Function.Call(Hash.PLAY_SOUND_FRONTEND, -1, "Start", "SPEED_CAMERAS_BLIP_CHARGED_SOUNDSET");
            }
        }
        else
        {
            Notification.Show(NotificationIcon.Call911, "SDH", "Picture", "Insufficient funds to verify the ticket.", false, false);
            GTA.Native.Function.Call(Hash.PLAY_SOUND_FRONTEND, -1, "Start", "SPEED_CAMERAS_BLIP_CHARGED_SOUNDSET");
        }


    }

    /// <summary>
    /// Shows the current limit, the saved total and, if a start date is known, the estimated end.
    /// Then it takes chipprice off the player's money as a flat amount and starts the statistic
    /// countdown.
    /// </summary>
    void CheckInfo(iFruitContact contact = null)
    {
        GTA.Script.Wait(100);
        Function.Call(Hash.DESTROY_MOBILE_PHONE);
        Game.Player.Character.Task.ClearSecondary();
        Script.Wait(1000);


        string currentStreet = World.GetStreetName(Game.Player.Character.Position);
        // Shows the limit in force even when the player isn't in a vehicle, converted by kmh() as
        // in the limit notice.
        float displaySpeed = kmh(instanceSpeedLimit);
        string unit = VHud_Mod.Instance != null && VHud_Mod.Instance.isUnitKmph ? "kmh" : "mph";
        int displayLimit = (int)Math.Round((double)displaySpeed);

        playerModel = Game.Player.Character.Model;
        int amount_number = chipconfig.GetValue<int>(playerModel.ToString(), "SpeedCamera", 0);
        GTA.Native.Function.Call(Hash.PLAY_SOUND_FRONTEND, -1, "Start", "SPEED_CAMERAS_BLIP_CHARGED_SOUNDSET");
        completion_date_complete = GTA.World.CurrentDate;
        Notification.Show(NotificationIcon.Call911, "SDH", "Speed limit on " + currentStreet, string.Format("~y~{0} {1}", displayLimit, unit), false, false);
        Notification.Show(NotificationIcon.Call911, "SDH", "Picture", "~r~" + amount_number.ToString() + " REGISTRADO", false, false);

        // Uses completion_date as last read by OnTick or set by a photo, not a fresh read of the
        // ini.
        if (completion_date != new System.DateTime(1970, 1, 1))
        {
            Notification.Show(NotificationIcon.Call911, "SDH", "Picture", "Completamento estimado: " + completion_date.AddDays(paydays).ToString("ddddd dd MMMM yyyy").Replace("福岡", " ") + " (" + ((int)Math.Round((completion_date.AddDays(paydays) - completion_date_complete).TotalDays)).ToString() + " dias restantes)", false, false);
        }

        Notification.Show(NotificationIcon.BankMaze, "TICKET", "~g~PAGAMENTO CONCLUÍDO", "Inserted ~y~" + chipprice.ToString() + "% ~w~interest to pay the ticket.", false, false);
        // Each call costs chipprice dollars: with the default 5, each status check takes $5.
        Game.Player.Money -= chipprice;
        first_fine = true;
        statistic_wait = statistichide;
    }

    /// <summary>
    /// Reads the properties of the vehicle node nearest the car. The first output is read and
    /// dropped, and the second is returned; it is the value IsRoadNode and the pavement check
    /// compare.
    /// </summary>
    static int GetStreetValue(Vehicle vehicle)
    {
        OutputArgument outPos = new OutputArgument();
        OutputArgument vehicleNodeId = new OutputArgument();

        Function.Call(Hash.GET_VEHICLE_NODE_PROPERTIES, vehicle.Position.X, vehicle.Position.Y, vehicle.Position.Z, outPos, vehicleNodeId);

        outPos.GetResult<int>();
        return vehicleNodeId.GetResult<int>();
    }

    /// <summary>
    /// Natives take model names as hashes, so every model string goes through here before use.
    /// </summary>
    static int GetHashKeyName(string name)
    {
        return Game.GenerateHash(name);
    }

    private void PlayFineSound(){
	   Function.Call(Hash.PLAY_SOUND_FRONTEND, -1, "SPEED_CAMERA_FLASH", "SPEED_CAMERA_SOUNDSET", true);
    }

    /// <summary>
    /// Despite its name, it returns km/h (×3.6) only when VHud_Mod is set to km/h, and mph
    /// (×2.236936) otherwise, including when no VHud_Mod instance exists.
    /// </summary>
    private float kmh(float num)
    {
        if (VHud_Mod.Instance != null && VHud_Mod.Instance.isUnitKmph)
            return num * 3.6f;
        return num * 2.236936f;
    }

    /// <summary>
    /// Checks the bound key with Game.IsKeyPressed, not the event's key code, and reads the binding
    /// from the ini on every key press (End by default).
    /// </summary>
    void OnKeyDown(object sender, KeyEventArgs e)
    {
        if (Game.IsKeyPressed(cameraconfig.GetValue("key_bindings", "toggle_key", Keys.End)))
        {
            if (isenabled == false)
            {
                isenabled = true;
                Notification.Show("Traffic radar has been ~g~enabled.", false);
                GTA.Native.Function.Call(Hash.PLAY_SOUND_FRONTEND, -1, "Start", "SPEED_CAMERAS_BLIP_CHARGED_SOUNDSET");
            }
            else
            {
                isenabled = false;
                Notification.Show("Traffic radar has been ~r~disabled.", false);
                GTA.Native.Function.Call(Hash.PLAY_SOUND_FRONTEND, -1, "Start", "SPEED_CAMERAS_BLIP_CHARGED_SOUNDSET");
            }
        }
    }

}
