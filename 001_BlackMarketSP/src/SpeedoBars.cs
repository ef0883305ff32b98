/*
 * Draws a 21-segment speed bar on the HUD while the player is in a vehicle. Each tick converts the
 * vehicle's speed to km/h or mph and divides it by the vehicle's estimated top speed, giving a
 * ratio capped at 1. It then advances an animation timer faster at higher ratios and draws a
 * container sprite plus every bar. Bar positions and sizes are computed once into barsList. All
 * bars are drawn dim in a green-yellow-red gradient, then the filled ones are redrawn opaque with
 * a travelling brightness pulse; the static HideSpeedometerBars switch suppresses all drawing.
 */
using GTA;
using GTA.Native;
using GTA.UI;
using NativeUI;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

public class SpeedoBars : Script
{
    /// <summary>
    /// Public static so code outside the class can hide the display; it is checked before both the
    /// container and the bars are drawn.
    /// </summary>
    public static bool HideSpeedometerBars = false;

    private const int TotalBars = 21;
    /// <summary>
    /// The first 14 bars use the base geometry and cover speed ratios up to 0.8; the last 7 use the
    /// taller yellow geometry for the range above that.
    /// </summary>
    private const int GreenBars = 14;
    private const int YellowBars = 7; 

    /// <summary>
    /// Fallback top speeds, used only when both native estimates give a value below 0.1.
    /// </summary>
    private const float MaxSpeedKMH = 350f;
    private const float MaxSpeedMPH = 220f;

    private const string ColorGreen = "#00FF00";
    private const string ColorYellow = "#FFFF00";
    private const string ColorRed = "#FF0000";

    private MenuPool _menuPool;
    private UIMenu _settingsMenu;
    private List<BarData> barsList = new List<BarData>();
    private string txdSpeedometerName = sollatix.bct.aJJ();
    private string txnBarName = sollatix.bct.aCV();
    private string txnContainerName = sollatix.bct.aJj();

    /// <summary>
    /// Sizes and positions are fractions of the screen, the form DRAW_SPRITE takes.
    /// </summary>
    private float barWidthBase = 0.020f;
    private float barHeightBase = 0.051f;
    private float barYOffsetBase = 0.004f;
    private float barYOffsetYellow = -0.002f;

    private float containerXBase = 0.8979952f;
    private float containerYBase = 0.872f;
    private float containerW = 0.1199999f;
    private float containerH = 0.02299999f;

    private float barXBase = 0.7939965f;
    private float barYBase = 0.9019994f; 
    private float barXStep = 0.008f;
    private float barWidthYellow = 0.019f;
    private float barHeightYellow = 0.06599999f;

    /// <summary>
    /// Never assigned, so both stay 0 and add no horizontal shift.
    /// </summary>
    private float barXOffsetBase;
    private float barXOffsetYellow;

    /// <summary>
    /// Accumulates scaled frame time; DrawSpeedometerBars uses it as the pulse phase.
    /// </summary>
    private float animationTimer = 0f;

    public SpeedoBars()
    {
        Tick += OnTick;
        KeyDown += OnKeyDown;
        // Geometry is computed once here; later changes to the layout fields need
        // UpdateBarsGeometry to take effect.
        InitializeBars();
        LoadCustomTexture();
    }

    private void OnKeyDown(object sender, KeyEventArgs e)
    {
    }

    private void InitializeBars()
    {
        barsList.Clear();
        for (int i = 0; i < TotalBars; i++)
        {
            barsList.Add(new BarData());
        }

        UpdateBarsGeometry();
    }

    /// <summary>
    /// Bars step 0.008 to the right from barXBase. Bar 14, the first yellow one, sits at 0.7939965
    /// + 14 × 0.008 = 0.9059965 plus its offset, and is 0.019 wide and about 0.066 tall instead of
    /// 0.020 by 0.051.
    /// </summary>
    private void UpdateBarsGeometry()
    {
        for (int i = 0; i < TotalBars; i++)
        {
            bool isYellow = i >= GreenBars;
            float currentXOffset = isYellow ? barXOffsetYellow : barXOffsetBase;
            float currentYOffset = isYellow ? barYOffsetYellow : barYOffsetBase;
            barsList[i].Pos = new PointF(barXBase + (i * barXStep) + currentXOffset, barYBase + currentYOffset);
            barsList[i].W = isYellow ? barWidthYellow : barWidthBase;
            barsList[i].H = isYellow ? barHeightYellow : barHeightBase;
        }
    }

    /// <summary>
    /// Requests the texture dictionary once, at construction, and only if it is not already loaded.
    /// </summary>
    private void LoadCustomTexture()
    {
        if (!Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, txdSpeedometerName))
        {
            Function.Call(Hash.REQUEST_STREAMED_TEXTURE_DICT, txdSpeedometerName, true);
        }
    }

    private void OnTick(object sender, EventArgs e)
    {
        if (!Game.Player.Character.IsInVehicle()) return;

        Vehicle currentVehicle = Game.Player.Character.CurrentVehicle;
        if (currentVehicle == null) return;

        // Defaults to metric when VHud_Mod.Instance is null.
        bool isMetric = VHud_Mod.Instance?.isUnitKmph ?? true;
        float rawSpeedMs = currentVehicle.Speed;
        // Speed is in metres per second: × 3.6 gives km/h and × 2.236936 gives mph, so 25 m/s
        // reads as 90 km/h.
        float currentSpeed = isMetric ? rawSpeedMs * 3.6f : rawSpeedMs * 2.236936f;
        float vehicleMaxSpeed = GetNativeMaxSpeed(currentVehicle, isMetric);

        if (vehicleMaxSpeed < 0.1f)
            vehicleMaxSpeed = isMetric ? MaxSpeedKMH : MaxSpeedMPH;
        // Capped at 1 so speeds above the estimate fill exactly all bars; for example, 90 km/h
        // against 180 gives 0.5.
        float speedRatio = Math.Min(currentSpeed / vehicleMaxSpeed, 1.0f);
        // The animation runs at 1.5 to 13.5 times real time, from standstill to top speed.
        float animationSpeed = 1.5f + (speedRatio * 12.0f);
        animationTimer += Game.LastFrameTime * animationSpeed;

        DrawSpeedometerBars(speedRatio);
    }

    /// <summary>
    /// Returns the estimate in the same unit as currentSpeed; the model-hash native is tried only
    /// when the per-vehicle estimate is below 0.1.
    /// </summary>
    private float GetNativeMaxSpeed(Vehicle vehicle, bool isMetric)
    {
        float val = Function.Call<float>(Hash.GET_VEHICLE_ESTIMATED_MAX_SPEED, vehicle);
        if (val < 0.1f)
        {
            val = Function.Call<float>((Hash)0xC1F5F0A4, (uint)vehicle.Model.Hash);
        }

        if (!isMetric) return val * 2.236936f;
        return val * 3.6f;
    }

    private Color LerpColor(Color a, Color b, float t)
    {
        // Clamps t to [0, 1] and blends each channel linearly with full alpha; green to yellow at
        // t = 0.5 gives (127, 255, 0).
        t = Math.Max(0f, Math.Min(1f, t));
        int r = (int)(a.R + (b.R - a.R) * t);
        int g = (int)(a.G + (b.G - a.G) * t);
        int bl = (int)(a.B + (b.B - a.B) * t);
        return Color.FromArgb(255, r, g, bl);
    }

    private void DrawContainer()
    {
        if (HideSpeedometerBars) return;
        Function.Call(Hash.DRAW_SPRITE, txdSpeedometerName, txnContainerName, containerXBase, containerYBase, containerW, containerH, 0f, 255, 255, 255, 220);
    }

    /// <summary>
    /// A ratio of 0.8 fills the 14 green bars, and the last 0.2 fills the 7 yellow ones. A ratio of
    /// 0.4 gives (0.4 / 0.8) × 14 = 7 bars, 0.9 gives 14 + (int)(0.5 × 7) = 17, and 1.0 gives 21.
    /// The casts truncate, so a bar lights only once its full share is reached.
    /// </summary>
    private void DrawSpeedometerBars(float currentRatio)
    {
        if (HideSpeedometerBars) return;

        DrawContainer();
        int filledCount;
        if (currentRatio <= 0.8f)
        {
            filledCount = (int)((currentRatio / 0.8f) * GreenBars);
        }
        else
        {
            filledCount = GreenBars + (int)(((currentRatio - 0.8f) / 0.2f) * YellowBars);
        }

        Color colorGreen = System.Drawing.ColorTranslator.FromHtml(ColorGreen);
        Color colorYellow = System.Drawing.ColorTranslator.FromHtml(ColorYellow);
        Color colorRed = System.Drawing.ColorTranslator.FromHtml(ColorRed);

        for (int i = 0; i < TotalBars; i++)
        {
            // Bar colours follow position i / 20, not speed: bars 0 to 12 run green to yellow, and
            // bars 13 to 20 run yellow to red.
            float colorInterpolator = (float)i / (TotalBars - 1);
            Color targetColor = colorInterpolator <= 0.6f ?
                LerpColor(colorGreen, colorYellow, colorInterpolator / 0.6f) :
                LerpColor(colorYellow, colorRed, (colorInterpolator - 0.6f) / 0.4f);
            // Every bar is first drawn at alpha 80 as a dim track; the filled bars are drawn again
            // on top in the next loop.
            DrawSingleBar(txdSpeedometerName, txnBarName, barsList[i], targetColor.R, targetColor.G, targetColor.B, 80);
        }

        for (int i = 0; i < filledCount; i++)
        {
            float targetColorInterpolator = (float)i / (TotalBars - 1);
            Color targetColor = targetColorInterpolator <= 0.6f ?
                LerpColor(colorGreen, colorYellow, targetColorInterpolator / 0.6f) :
                LerpColor(colorYellow, colorRed, (targetColorInterpolator - 0.6f) / 0.4f);
            // The pulse, in [0, 1], forms a wave that moves along the bars as animationTimer
            // grows; adjacent bars are 0.6 radians apart.
            float pulse = ((float)Math.Sin((i * 0.6f) - (animationTimer * 4f)) + 1f) * 0.5f;
            // Lifts each channel toward 255 by up to 40%; a channel at 0 reaches 102 at full
            // pulse.
            int r = (int)(targetColor.R + (255 - targetColor.R) * pulse * 0.4f);
            int g = (int)(targetColor.G + (255 - targetColor.G) * pulse * 0.4f);
            int b = (int)(targetColor.B + (255 - targetColor.B) * pulse * 0.4f);
            DrawSingleBar(txdSpeedometerName, txnBarName, barsList[i], r, g, b, 255);
        }
    }

    private void DrawSingleBar(string txd, string txn, BarData bar, int r, int g, int b, int a)
    {
        Function.Call(Hash.DRAW_SPRITE, txd, txn, bar.Pos.X, bar.Pos.Y, bar.W, bar.H, 0f, r, g, b, a);
    }

    /// <summary>
    /// Holds the precomputed screen position and size of one bar, filled by UpdateBarsGeometry.
    /// </summary>
    private class BarData
    {
        public PointF Pos;
        public float W;
        public float H;
    }
}
