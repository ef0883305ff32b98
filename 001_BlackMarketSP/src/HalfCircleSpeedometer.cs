/*
 * Draws a half-circle speedometer for the player's current vehicle each time Update runs while
 * Visible is true. Update reads the vehicle's speed, converts it to km/h or mph according to a
 * flag on VHud_Mod.Instance, and divides it by the vehicle's estimated top speed, clamping the
 * ratio to 0..1. DrawProgress turns that ratio into an arc made of rotated sprites. The rounded
 * speed, the unit text and the gear text are then drawn as centered text around the arc. The
 * drawing methods read screenaspect, which only Update sets.
 */
using System;
using System.Drawing;
using GTA;
using GTA.UI;
using GTA.Native;

public class HalfCircleSpeedometer
{
    private bool visible;
    /// <summary>
    /// Refreshed from a native call on every visible Update. DrawArc divides its horizontal sizes
    /// by this value, so it must be set before any drawing method is called.
    /// </summary>
    private float screenaspect;

    private const float angle_offset = 45f;
    /// <summary>
    /// The arc begins at 225 degrees and each drawn step moves clockwise from there.
    /// </summary>
    private const float angle_start = 225f;
    private const float angle_end = -45f;
    private const int arc_steps = 190;

    /// <summary>
    /// Fallback denominators used when neither native query yields a top speed of at least 0.1.
    /// </summary>
    private readonly float MAX_SPEED_MPH = 220f;
    private readonly float MAX_SPEED_KMPH = 350f;
    private readonly float size_it = 0.081f;
    private readonly float x_start = 0.5f;
    private readonly float y_start = 0.88f;
    private readonly float gear_selector_txt_size = 0.65f;
    private readonly Color cirBg = Color.FromArgb(255, 32, 32, 32);
    private readonly Color arcFillColor = Color.FromArgb(255, 57, 255, 20);
    private readonly Color textColor = Color.White;

    // ==================================================================================
    // --- LIFECYCLE AND UPDATE ---

    public bool Visible { 
        get { return this.visible; }
        set { this.visible = value; }
    }

    public void Update()
    {
        if(!Visible) {
            return;
        }

        this.screenaspect = Function.Call<float>((Hash)0xB2EBE8CBC58B90E9, false);

        if(!Game.Player.Character.IsInVehicle()) {
            return;
        }

        Vehicle veh = Game.Player.Character.CurrentVehicle;
        if(veh == null) {
            return;
        }

        bool kmph = VHud_Mod.Instance.isUnitKmph;

        // veh.Speed is in metres per second; multiplying by 3.6 gives km/h and by 2.236936 gives
        // mph.
        float speed = kmph ? veh.Speed * 3.6f : veh.Speed * 2.236936f;
        float maxSpeed = GetVehMaxSpeed(veh, kmph);
        float usedMax  = kmph ? MAX_SPEED_KMPH : MAX_SPEED_MPH;

        if (maxSpeed < 0.1f) maxSpeed = usedMax;

        // Example: 110 km/h against a 220 km/h top speed gives 0.5. Speeds above the top speed are
        // clamped to 1.
        float fillPerc = speed / maxSpeed;
        if (fillPerc < 0.0f) fillPerc = 0.0f;
        if (fillPerc > 1.0f) fillPerc = 1.0f;

        string unitText = kmph ? RM.Funcs.KMH() : RM.Funcs.MPH();

        DrawProgress(fillPerc);
        DrawSpeedText((int)Math.Round(speed), unitText);
        DrawBottomIcons(veh);
    }

    // ==================================================================================
    // --- HELPERS ---

    private float GetVehMaxSpeed(Vehicle veh, bool kmph)
    {
        float m = Function.Call<float>(Hash.GET_VEHICLE_ESTIMATED_MAX_SPEED, veh);
        // When the per-vehicle estimate is below 0.1, a model-based native query is used instead.
        // Either result is then converted from metres per second to the chosen unit.
        if (m < 0.1f) m  = Function.Call<float>((Hash)0xC1F5F0A4, (uint)veh.Model.Hash);
        return kmph ? (m * 3.6f) : (m * 2.236936f);
    }

    // ==================================================================================
    // --- DRAWING ---

    /// <summary>
    /// Draws the filling progress arc for half circle speedometer.
    /// </summary>
    /// <param name="fill">A value between 0.0 and 1.0</param>
    public void DrawProgress(float fill)
    {
		//Progress fill
        DrawArc(arcFillColor, fill, 0.2f);
    }

    /// <summary>
    /// Draws arc at specified angle and position for half circle.
    /// </summary>
    /// <param name="color">Fill color.</param>
    /// <param name="fillPerc">A value between 0.0 and 1.0</param>
    /// <param name="relThickness">Thickness of the arc and the size of fill elements.</param>
    public void DrawArc(Color color, float fillPerc, float relThickness)
    {
        float size = size_it * relThickness / screenaspect;
        // This equals -270/190 degrees, so 190 steps sweep from 225 down to -45 degrees.
        float stepAngle = -1.4210526f;
        int steps = (int)Math.Ceiling(190 * fillPerc); 

        if (steps > 190) steps = 190;
        if (steps < 0) steps = 0;

        float txr = size_it / screenaspect;

        // The loop bound is inclusive, so steps+1 sprites are drawn. A fill of 0.5 gives 95 steps,
        // with sprites running from 225 degrees down to about 90 degrees at the top of the arc. A
        // fill of 0 still draws one sprite at 225 degrees.
        for (int x = 0; x <= steps; x++) {
            float cangle = angle_start + x * stepAngle;
            float radCangle = cangle * (float)Math.PI / 180.0f;
            float curcos = (float)Math.Cos(radCangle);
            float cursin = (float)Math.Sin(radCangle);
            // The horizontal radius is divided by screenaspect but the vertical one is not. The y
            // offset is subtracted because screen y grows downward.
            float cpx = x_start + txr * curcos;
            float cpy = y_start - size_it * cursin;
            float textureRotation = cangle + 90.0f;
            // Each sprite is as wide as one step's arc length times 2.8, so neighbouring sprites
            // overlap instead of leaving gaps.
            float rectHeight = size_it * Math.Abs(stepAngle) * (float)Math.PI / 180.0f * 2.8f / screenaspect;

            Function.Call(Hash.DRAW_SPRITE, "", "", cpx, cpy, rectHeight, size, textureRotation,
                        color.R, color.G, color.B, color.A, false, 0);
        }
    }

    /// <summary>
    /// Displays speed and unit in legacy speedometer.
    /// </summary>
    /// <param name="speed">Vehicle speed.</param>
    /// <param name="unitText">Text describing used speed measurement unit.</param>
    public void DrawSpeedText(int speed, string unitText)
    {
        DrawLegacyText(speed.ToString(), x_start, y_start - size_it * 0.62f, 1.14f, textColor, true);
        // The negative factor places the unit text slightly below y_start, while the speed sits
        // about 0.05 above it.
        DrawLegacyText(unitText,         x_start, y_start - size_it * -0.1f,0.35f,  textColor, true);
    }

    /// <summary>
    /// Displays a legacy text.
    /// </summary>
    private void DrawLegacyText(string text, float x, float y, float scale, System.Drawing.Color color, bool centered = true)
    {
        Function.Call(Hash.SET_TEXT_FONT, (int)GTA.UI.Font.ChaletComprimeCologne);
        Function.Call(Hash.SET_TEXT_SCALE, scale, scale);
        Function.Call(Hash.SET_TEXT_COLOUR, color.R, color.G, color.B, color.A);
        Function.Call(Hash.SET_TEXT_CENTRE, (centered ? 1 : 0));

        // The text is passed as a single substring component between the begin and end calls, and
        // the end call draws it at x, y using the settings made just above.
        Function.Call(Hash.BEGIN_TEXT_COMMAND_DISPLAY_TEXT, RM.Funcs.STRING());
        Function.Call(Hash.ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME, text);
        Function.Call(Hash.END_TEXT_COMMAND_DISPLAY_TEXT, x, y);

    }

    /// <summary>
    /// Displays the current gear text below the speed.
    /// </summary>
    public void DrawBottomIcons(Vehicle veh)
    {
        string Gear = veh.CurrentGear == 0 ? RM.Funcs.REV() : veh.CurrentGear.ToString();
        // Gear 0 shows the reverse text. Gear 1 below 1 m/s replaces the gear number with the
        // brake text.
        if (veh.CurrentGear == 1 && veh.Speed < 1) Gear = RM.Funcs.BRAKE();

        DrawLegacyText(Gear, x_start, y_start + (size_it * 0.45f), gear_selector_txt_size, textColor, true);
    }
}
