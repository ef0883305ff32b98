/*
 * Draws the mod's on-screen HUD with GTA natives. DrawUI checks a set of visibility flags and
 * passes the player's stats, vehicle data and cash to the per-element draw methods, then runs the
 * menu pool and draws the minimap border. Each stat bar either builds a circle from stacked
 * rectangles or, in linear mode, shows a percentage text or a filled bar, plus an optional icon.
 * Linear bars go through DrawBar, which layers a fading shadow, a translucent background and a
 * fill anchored to one edge. Speed is converted to km/h or mph, scaled against a fixed top speed
 * and eased through smoothedSpeedPercentage, a field that keeps its value between calls.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GTA;
using GTA.Math;
using GTA.Native;
using GTA.UI;
using Control = GTA.Control;
using Font = GTA.UI.Font;

public partial class VHud_Mod : Script {
/// <summary>
/// Draws the bank cash amount over an optional background sprite and icon. Nothing at all is drawn
/// while isBankCashVisible is false.
/// </summary>
private void DrawBankCashDisplay()
{
    if (!isBankCashVisible)
    {
        return;
    }

    // formattedCashValue is put into the format string from sollatix.bct.aCS(). This happens on
    // every call; the result is not stored.
    string displayAmount = string.Format(sollatix.bct.aCS(), formattedCashValue);

    // Background
    if (Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, sollatix.bct.k()))
    {
        // The sprite is drawn only once its dictionary reports loaded, so the cash text still
        // shows while the background texture is streaming in.
        Function.Call(Hash.DRAW_SPRITE, sollatix.bct.k(), sollatix.bct.aCR(), bankBgPosX, bankBgPosY, bankBgWidth, bankBgHeight, 0.0f, 200, 255, 255, 200);
    }

    // Icon
    if (isBankIconVisible && Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, sollatix.bct.q()))
    {
        // The icon needs its own flag and its dictionary loaded. It is tinted 200,102,184 at alpha
        // 200.
        Function.Call(Hash.DRAW_SPRITE, sollatix.bct.q(), bankTextureName, bankIconPosX, bankIconPosY, bankIconWidth, bankIconHeight, 0.0f, 200, 102, 184, 200);
    }

    // Text
    Function.Call(Hash.SET_TEXT_FONT, 7);
    // These style natives affect only the next text draw, so they are set again on every call.
    // They must come before the entry, component and draw sequence below.
    Function.Call(Hash.SET_TEXT_DROP_SHADOW, 2, 0, 0, 0, 255);
    Function.Call(Hash.SET_TEXT_OUTLINE, true);
    Function.Call(Hash.SET_TEXT_SCALE, bankcashScale, bankcashScale);
    Function.Call(Hash.SET_TEXT_COLOUR, 255, 255, 255, 255);
    // Justification 2 right-aligns the text, so the wrap range set below decides where its right
    // edge sits.
    Function.Call(Hash.SET_TEXT_JUSTIFICATION, 2);
    
    float TextOffsetY = 0.0f;
    // Example: with bankcashPosX at 0.9 the wrap ends at 0.92, so the amount grows leftward from
    // 0.92 as digits are added.
    float TextPosX = bankcashPosX + 0.02f; 
    
    Function.Call(Hash.SET_TEXT_WRAP, TextOffsetY, TextPosX);
    
    // Entry, component and draw form one ordered sequence. The value from sollatix.bct.T() goes in
    // as the entry and displayAmount as its string component.
    Function.Call(Hash._SET_TEXT_ENTRY, sollatix.bct.T());
    Function.Call(Hash._ADD_TEXT_COMPONENT_STRING, displayAmount);
    Function.Call(Hash._DRAW_TEXT, bankcashPosX, bankcashPosY);
}

    /// <summary>
    /// isHudVisible gates the whole pass, and each element then needs its own flag. Most draw
    /// methods check their flag again, so clearing either flag hides the element.
    /// </summary>
    private void DrawUI(float heading)
    {
        if (!isHudVisible)
            return;

        if (isMainVisible)
            DrawMainBar(1.0f);

        if (isStressBarVisible)
            DrawStressBar(stressLevel);

        if (isRunningBarVisible)
            DrawRunningBar(runningBarValue);

        if (isLungBarVisible)
            DrawLungBar(lungBarValue);

        if (isHealthBarVisible)
            DrawHealthBar(healthLevel);

        if (isArmourBarVisible)
            DrawArmourBar(armourLevel);

        if (isHungerBarVisible)
            DrawhungerBar(hungerLevel);

        if (isThirstBarVisible)
            DrawthirstBar(thirstLevel);

        // Dividing by 1.0f leaves the value unchanged. currentVehicleFuel reaches DisplayFuelBar
        // as it is.
        if (isFuelBarVisible)
            DisplayFuelBar(currentVehicleFuel / 1.0f);

        // The battery bar needs an electric current vehicle as well as its flag. DrawBatteryBar
        // then checks again that the player is in a vehicle that is not a cycle.
        if (IsElectricVehicle(Game.Player.Character.CurrentVehicle) && isBatteryBarVisible)
            DrawBatteryBar(currentVehicleBattery);

        if (isSeatBeltVisible)
            DrawSeatBeltBar(1.0f);

        if (isEngineVisible)
            DrawEngineBar(1.0f);

        if (isBodyHealthVisible)
            DrawBodyHealthBar(1.0f);

        if (isLightVisible)
            DrawLightBar(1.0f);

        // DrawBankCashDisplay has its own isBankCashVisible check inside, so it is called here
        // without one.
        DrawCashDisplay();
        DrawBankCashDisplay();

        if (showSpeedometer)
        {
            // On foot the speed is 0, so the speedometer still draws and reads zero.
            // CurrentVehicle.Speed is in metres per second, which DrawSpeedometer converts.
            var speedMps = Game.Player.Character.IsInVehicle() ? Game.Player.Character.CurrentVehicle.Speed : 0f;
            DrawSpeedometer(speedMps);
            

            // The gear readout needs showSpeedometer as well as isGearVisible.
            if (isGearVisible)
                DrawGear();
        }

        // Menus are processed inside this pass, so they run only while isHudVisible is true,
        // because the method returns early otherwise.
        _menuPool.ProcessMenus();

        // The border sprite comes last in the pass. It uses minimapBorderStyle as the texture name
        // in the dictionary named by sollatix.bct.k().
        if (isMinimapBorderVisible && isHudVisible)
            Function.Call(Hash.DRAW_SPRITE, sollatix.bct.k(), minimapBorderStyle, minimapBorderPosX, minimapBorderPosY,
                minimapBorderWidth, minimapBorderHeight, 0.0f, 255, 255, 255, 255);
    }

    /// <summary>
    /// Converts vehicle speed to the chosen unit, updates the smoothed fraction, then draws the
    /// bar, the number text, or both.
    /// </summary>
    private void DrawSpeedometer(float speedMps) {
    var player = Game.Player.Character;

    // Check if player is in a vehicle and the vehicle class is Helicopter or Plane
    if (player.IsInVehicle())
    {
        Vehicle vehicle = player.CurrentVehicle;
        if (vehicle != null)
        {
            // Helicopters and planes skip the whole speedometer, including the smoothing update.
            if (vehicle.ClassType == VehicleClass.Helicopters || vehicle.ClassType == VehicleClass.Planes)
          return; 
        }
    }

    // With both parts hidden, the method returns before smoothedSpeedPercentage changes. When
    // either part is shown again, the bar resumes from its last value.
    if (!isSpeedometerVisible && !isSpeedometerBarVisible)
        return; 

    float speed;

    if (isUnitKmph)
    {
        // Example: 20 m/s × 3.6 = 72 km/h.
        speed = speedMps * 3.6f;
    }
    else
    {
        // Example: 20 m/s × 2.236936 ≈ 44.7 mph.
        speed = speedMps * 2.236936f; 
    }

    // The two tops roughly match each other. 72 km/h gives 0.36 of 200, and 44.7 mph gives about
    // 0.36 of 124.
    float maxSpeed = isUnitKmph ? 200f : 124f; // max speed in kmph or mph
    // Capped at 1, so any speed past the top fills the bar completely instead of overflowing it.
    float speedPercentage = Math.Min(speed / maxSpeed, 1f);

    // Smooth the transition
    smoothedSpeedPercentage = Lerp(smoothedSpeedPercentage, speedPercentage, 0.1f); // Adjust the smoothing factor as needed

    // DrawSpeedBar gets the raw fraction for its colour but reads the smoothed field for its
    // width.
    if (isSpeedometerBarVisible) {
        DrawSpeedBar(speedPercentage);
    }
    
    if (isSpeedometerVisible) {
    // The int cast truncates, so 72.9 shows as 72. The format string comes from
    // sollatix.bct.aCs().
    string speedText = ((int)speed).ToString(sollatix.bct.aCs());
    // The label is chosen by the same isUnitKmph flag as the conversion, which keeps the number
    // and unit in step.
    string unitText = isUnitKmph ? sollatix.bct.MD() : sollatix.bct.Mc();

    
    // Number and unit are two separate text sequences, each with its own scale, colour and
    // position.
    Function.Call(Hash.SET_TEXT_FONT, 7);
    Function.Call(Hash.SET_TEXT_SCALE, speedNumberScale, speedNumberScale);
    Function.Call(Hash.SET_TEXT_COLOUR, 234, 234, 234, 240);              
    Function.Call(Hash._SET_TEXT_ENTRY, sollatix.bct.T());
    Function.Call(Hash._ADD_TEXT_COMPONENT_STRING, speedText);
    Function.Call(Hash._DRAW_TEXT, speedNumberPosX, speedNumberPosY);
   
    Function.Call(Hash.SET_TEXT_SCALE, unitScale, unitScale);
    Function.Call(Hash.SET_TEXT_COLOUR, 0, 128, 255, 240);               
    Function.Call(Hash._SET_TEXT_ENTRY, sollatix.bct.T());
    Function.Call(Hash._ADD_TEXT_COMPONENT_STRING, unitText);
    Function.Call(Hash._DRAW_TEXT, unitPosX, unitPosY);
    }
}
    
/// <summary>
/// Draws the current vehicle's gear in yellow. Nothing is drawn when the player has no vehicle.
/// </summary>
private void DrawGear()
{
    int gear = 0;
    Vehicle vehicle = Game.Player.Character.CurrentVehicle;
    gear = vehicle != null ? vehicle.CurrentGear : 0;
    if (vehicle != null)
    {
        // Gear 1 keeps this default string from sollatix.bct.ME().
        string gearText = sollatix.bct.ME();

        // Example: CurrentGear 0 uses the string from Md(), 1 keeps the default, and 3 shows as
        // "2" because higher gears are shifted down by one.
        if (gear == 0)
            gearText = sollatix.bct.Md();
        else if (gear > 1)
            gearText = (gear - 1).ToString(); // Gear 1, 2, ...
      
        Function.Call(Hash.SET_TEXT_SCALE, gearScale, gearScale);
        Function.Call(Hash.SET_TEXT_COLOUR, 255, 255, 0, 240);               
        Function.Call(Hash._SET_TEXT_ENTRY, sollatix.bct.T());
        Function.Call(Hash._ADD_TEXT_COMPONENT_STRING, gearText);
        Function.Call(Hash._DRAW_TEXT, gearPosX, gearPosY);
    }
}

/// <summary>
/// Draws a translucent black full-width background, then a coloured fill whose width follows the
/// smoothed fraction.
/// </summary>
private void DrawSpeedBar(float speedPercentage)
{
    
    // The colour follows the unsmoothed fraction, so it changes at once while the width eases
    // toward it.
    Color barColor = LerpColor(lowSpeedColor, highSpeedColor, speedPercentage);
    
 // background
    DrawRoundedSquare(speedBarPosX, speedBarPosY, speedBarWidth, speedBarHeight, 0, 0, 0, 100);
 
    // DRAW_RECT takes a centre, so the fill is shifted to keep its left edge fixed. Example: width
    // 0.2 and smoothed 0.5 give a 0.1 fill centred at speedBarPosX − 0.05, with its left edge at
    // speedBarPosX − 0.1.
    float currentBarWidth = speedBarWidth * smoothedSpeedPercentage;
 // foreground
   DrawRoundedSquare(speedBarPosX - (speedBarWidth / 2) + (currentBarWidth / 2), speedBarPosY, currentBarWidth, speedBarHeight, barColor.R, barColor.G, barColor.B, barColor.A); // Anchor from left
   
}

/// <summary>
/// Blends all four channels linearly. t is clamped first, so each result stays between the two
/// input colours.
/// </summary>
private Color LerpColor(Color startColor, Color endColor, float t)
{
    t = Math.Min(1, Math.Max(0, t)); // Clamp t to range [0, 1]

    // Example: R going from 0 to 255 at t = 0.5 gives 127, because the cast truncates 127.5.
    return Color.FromArgb(
        (int)(startColor.A + (endColor.A - startColor.A) * t),
        (int)(startColor.R + (endColor.R - startColor.R) * t),
        (int)(startColor.G + (endColor.G - startColor.G) * t),
        (int)(startColor.B + (endColor.B - startColor.B) * t)
    );
}

    //░░░ GunShot Detection ░░░
    private bool IsGunshotDamage()
    {
        // Asks the native whether the player ped has been damaged by a weapon, passing 0 and 2 as
        // its weapon arguments.
        Ped player = Game.Player.Character;
        return Function.Call<bool>(Hash.HAS_ENTITY_BEEN_DAMAGED_BY_WEAPON, player, 0, 2);
    }

    /// <summary>
    /// Returns the health lost since the previous call and stores the current health in
    /// previousHealth. Each call uses up the difference, so a second call in the same frame returns
    /// 0.
    /// </summary>
    private int CalculateDamage()
    {
        Ped player = Game.Player.Character;
        var currentHealth = Function.Call<int>(Hash.GET_ENTITY_HEALTH, player);
        var damageTaken = previousHealth - currentHealth;
        previousHealth = currentHealth;
        // Example: previousHealth 200 and health 150 return 50. If health then rises to 175, the
        // −25 becomes 0, while previousHealth still updates to 175.
        return Math.Max(damageTaken, 0);
    }

    //░░░ DrawText custom function ░░░ 
    private void DrawText(string text, float x, float y, Color color, float scale)
    {
        // Sets font 4, a drop shadow and centring, so (x, y) is the text's centre. The percentage
        // readouts of the linear bars use this.
        Function.Call(Hash.SET_TEXT_FONT, 4);
        Function.Call(Hash.SET_TEXT_DROP_SHADOW);
        Function.Call(Hash.SET_TEXT_SCALE, scale, scale);
        Function.Call(Hash.SET_TEXT_COLOUR, color.R, color.G, color.B, color.A);
        Function.Call(Hash.SET_TEXT_CENTRE, true);
        Function.Call(Hash._SET_TEXT_ENTRY, sollatix.bct.T());
        Function.Call(Hash._ADD_TEXT_COMPONENT_STRING, text);
        Function.Call(Hash._DRAW_TEXT, x, y);
    }

    
    //░░░ Bar Customizer Functions ░░░

    // ░░░  Health Bar ░░░
    private void DrawHealthBar(float healthPercent)
    {
        // Takes a 0..1 fraction. The flag is checked again here, so direct calls also respect it.
        if (!isHealthBarVisible)
            return;

        // Circular mode uses the shared circularRadiusX/Y for every stat. Its icon goes through
        // DrawCircularIcon, which tints it by the same fraction.
        if (_barShape == BarShapeType.Circular)
        {   // circular mode
            DrawCircularBar(healthBarPosX, healthBarPosY, circularRadiusX, circularRadiusY, healthBarColor, healthPercent);
            if (isHealthIconVisible) DrawCircularIcon(healthTextureName, healthIconPosX, healthIconPosY, healthPercent);
        }
        else
        {   // linear mode
            // In linear mode the percentage text replaces the bar rather than sitting beside it.
            // The icon is drawn in both cases.
            if (showTextPercentage)
            {
                // Example: 0.756 passes 75.6 to the format string from sollatix.bct.aCT().
                string healthText = string.Format(sollatix.bct.aCT(), healthPercent * 100f);
                DrawText(healthText, healthTextPosX, healthTextPosY, Color.White, healthTextScale);
            }
            else
            {
                // Low and high colours are the same, so the fill is a flat healthBarColor. The
                // background is that colour at alpha 100.
                DrawBar(healthBarPosX, healthBarPosY, healthBarWidth, healthBarHeight, healthPercent, healthBarColor,
                    healthBarColor, Color.FromArgb(100, healthBarColor.R, healthBarColor.G, healthBarColor.B));
            }

            if (isHealthIconVisible) DrawHealthIcon(healthIconPosX, healthIconPosY, healthIconWidth, healthIconHeight);
        }
    }
    
    // ░░░ Armour Bar ░░░
    private void DrawArmourBar(float armourPercent)
    {
        // Same layout as the health bar, using the armour positions, colour and icon.
        if (!isArmourBarVisible)
            return;

        if (_barShape == BarShapeType.Circular)
        {   // circular mode
            DrawCircularBar(armourBarPosX, armourBarPosY, circularRadiusX, circularRadiusY, armourBarColor, armourPercent);
            if (isArmourIconVisible) DrawCircularIcon(armourTextureName, armourIconPosX, armourIconPosY, armourPercent);
        }
        else
        {   // linear mode
            if (showTextPercentage)
            {
                string armourText = string.Format(sollatix.bct.aCT(), armourPercent * 100f);
                DrawText(armourText, armourTextPosX, armourTextPosY, Color.White, armourTextScale);
            }
            else
            {
                DrawBar(armourBarPosX, armourBarPosY, armourBarWidth, armourBarHeight, armourPercent, armourBarColor,
                    armourBarColor, Color.FromArgb(100, armourBarColor.R, armourBarColor.G, armourBarColor.B));
            }

            if (isArmourIconVisible) DrawArmourIcon(armourIconPosX, armourIconPosY, armourIconWidth, armourIconHeight);
        }
    }

    // ░░░ Hunger Bar ░░░
    private void DrawhungerBar(float hungerPercent)
    {
        // Same layout as the health bar, using the hunger fields.
        if (!isHungerBarVisible)
            return;
        
        if (_barShape == BarShapeType.Circular)
        {   // circular mode
            DrawCircularBar(hungerBarPosX, hungerBarPosY, circularRadiusX, circularRadiusY, hungerBarColor, hungerPercent);
            if (isHungerIconVisible) DrawCircularIcon(hungerTextureName, hungerIconPosX, hungerIconPosY, hungerPercent);
        }
        else
        {   // linear mode
            if (showTextPercentage)
            {
                string hungerText = string.Format(sollatix.bct.aCT(), hungerPercent * 100f);
                DrawText(hungerText, hungerTextPosX, hungerTextPosY, Color.White, hungerTextScale);
            }
            else
            {
                DrawBar(hungerBarPosX, hungerBarPosY, hungerBarWidth, hungerBarHeight, hungerPercent, hungerBarColor,
                    hungerBarColor, Color.FromArgb(100, hungerBarColor.R, hungerBarColor.G, hungerBarColor.B));
            }

            if (isHungerIconVisible) DrawhungerIcon(hungerIconPosX, hungerIconPosY, hungerIconWidth, hungerIconHeight);
        }
    }

    // ░░░ Thrist Bar ░░░
    private void DrawthirstBar(float thirstPercent)
    {
        // Same layout as the health bar, using the thirst fields.
        if (!isThirstBarVisible)
            return;

        if (_barShape == BarShapeType.Circular)
        {   // circular mode
            DrawCircularBar(thirstBarPosX, thirstBarPosY, circularRadiusX, circularRadiusY, thirstBarColor, thirstPercent);
            if (isThirstIconVisible) DrawCircularIcon(thirstTextureName, thirstIconPosX, thirstIconPosY, thirstPercent);
        }
        else
        {   // linear mode
            if (showTextPercentage)
            {
                string thirstText = string.Format(sollatix.bct.aCT(), thirstPercent * 100f);
                DrawText(thirstText, thirstTextPosX, thirstTextPosY, Color.White, thirstTextScale);
            }
            else
            {
                DrawBar(thirstBarPosX, thirstBarPosY, thirstBarWidth, thirstBarHeight, thirstPercent, thirstBarColor,
                    thirstBarColor, Color.FromArgb(100, thirstBarColor.R, thirstBarColor.G, thirstBarColor.B));
            }

            if (isThirstIconVisible) DrawthirstIcon(thirstIconPosX, thirstIconPosY, thirstIconWidth, thirstIconHeight);
        }
    }

    // ░░░ Stamina Bar ░░░
    private void DrawRunningBar(float staminaPercent)
    {
        // Fed runningBarValue from DrawUI and drawn with staminaBarColor. It reuses the running*
        // positions and icon.
        if (!isRunningBarVisible)
            return;

        if (_barShape == BarShapeType.Circular)
        {   // circular mode
            DrawCircularBar(runningBarPosX, runningBarPosY, circularRadiusX, circularRadiusY, staminaBarColor, staminaPercent);
            if (isRunningIconVisible) DrawCircularIcon(runningTextureName, runningIconPosX, runningIconPosY, staminaPercent);
        }
        else
        {   // linear mode
            if (showTextPercentage)
            {
                string runningText = string.Format(sollatix.bct.aCT(), staminaPercent * 100f);
                DrawText(runningText, runningTextPosX, runningTextPosY, Color.White, runningTextScale);
            }
            else
            {
                DrawBar(runningBarPosX, runningBarPosY, runningBarWidth, runningBarHeight, staminaPercent,
                    staminaBarColor, staminaBarColor,
                    Color.FromArgb(100, staminaBarColor.R, staminaBarColor.G, staminaBarColor.B));
            }

            if (isRunningIconVisible) DrawRunningIcon(runningIconPosX, runningIconPosY, runningIconWidth, runningIconHeight);
        }
    }
    
    // ░░░ Stress Bar ░░░
    private void DrawStressBar(float stressPercent)
    {
        // Same layout as the health bar, using the stress fields.
        if (!isStressBarVisible)
            return;

        if (_barShape == BarShapeType.Circular)
        {   // circular mode
            DrawCircularBar(stressBarPosX, stressBarPosY, circularRadiusX, circularRadiusY, stressBarColor, stressPercent);
            if (isStressIconVisible) DrawCircularIcon(stressTextureName, stressIconPosX, stressIconPosY, stressPercent);
        }
        else
        {   // linear mode
            if (showTextPercentage)
            {
                string stressText = string.Format(sollatix.bct.aCT(), stressPercent * 100f);
                DrawText(stressText, stressTextPosX, stressTextPosY, Color.White, stressTextScale);
            }
            else
            {
                DrawBar(stressBarPosX, stressBarPosY, stressBarWidth, stressBarHeight, stressPercent, stressBarColor,
                    stressBarColor, Color.FromArgb(100, stressBarColor.R, stressBarColor.G, stressBarColor.B));
            }

            if (isStressIconVisible) DrawStressIcon(stressIconPosX, stressIconPosY, stressIconWidth, stressIconHeight);
        }
    }
    
    // ░░░ Lung Bar ░░░
    private void DrawLungBar(float lungCapacityPercent)
    {
        // Same layout as the health bar. In circular mode the icon comes from lungIconTexture.
        if (!isLungBarVisible)
            return;

        if (_barShape == BarShapeType.Circular)
        {   // circular mode
            DrawCircularBar(lungBarPosX, lungBarPosY, circularRadiusX, circularRadiusY, lungBarColor,
                lungCapacityPercent);
            if (isLungIconVisible) DrawCircularIcon(lungIconTexture, lungIconPosX, lungIconPosY, lungCapacityPercent);
        }
        else
        {   // linear mode
            if (showTextPercentage)
            {
                string lungText = string.Format(sollatix.bct.aCT(), lungCapacityPercent * 100f);
                DrawText(lungText, lungTextPosX, lungTextPosY, Color.White, lungTextScale);
            }
            else
            {
                DrawBar(lungBarPosX, lungBarPosY, lungBarWidth, lungBarHeight, lungCapacityPercent, lungBarColor,
                    lungBarColor, Color.FromArgb(100, lungBarColor.R, lungBarColor.G, lungBarColor.B));
            }

            if (isLungIconVisible) DrawLungIcon(lungIconPosX, lungIconPosY, lungIconWidth, lungIconHeight);
        }
    }

    // ░░░ Fuel Bar ░░░
    private void DrawFuelBar(float fuelPercent)
    {
        // Fuel has no circular form and shows only as text or a bar. The vehicle check must come
        // before CurrentVehicle is read below.
        if (!Game.Player.Character.IsInVehicle())
            return;

        // Vehicles of the Cycles class get no fuel bar.
        if (Game.Player.Character.CurrentVehicle.ClassType == VehicleClass.Cycles)
            return;
        
        if (!isFuelBarVisible)
            return;

        if (showTextPercentage)
        {
            string fuelText = string.Format(sollatix.bct.aCT(), fuelPercent * 100f);
            DrawText(fuelText, fuelTextPosX, fuelTextPosY, Color.White, fuelTextScale);
        }
        else
        {
            // Passing false makes DrawBar take its direction from selectedfbBarDirection, so fuel
            // and battery have a fill direction separate from the stat bars.
            DrawBar(fuelBarPosX, fuelBarPosY, fuelBarWidth, fuelBarHeight, fuelPercent, fuelBarColor, fuelBarColor,
                Color.FromArgb(100, fuelBarColor.R, fuelBarColor.G, fuelBarColor.B), false);
        }

        if (isFuelIconVisible) DrawFuelIcon(fuelIconPosX, fuelIconPosY, fuelIconWidth, fuelIconHeight);
    }

    // ░░░ Battery Bar ░░░
    private void DrawBatteryBar(float batteryPercent)
    {
        // Uses the same vehicle and cycle checks as the fuel bar, and must check for a vehicle
        // before reading CurrentVehicle.
        if (!Game.Player.Character.IsInVehicle())
            return;

        if (Game.Player.Character.CurrentVehicle.ClassType == VehicleClass.Cycles)
            return;

        if (!isBatteryBarVisible)
            return;

        if (showTextPercentage)
        {
            string batteryText = string.Format(sollatix.bct.aCT(), batteryPercent * 100f);
            DrawText(batteryText, batteryTextPosX, batteryTextPosY, Color.White, batteryTextScale);
        }
        else
        {
            // Also passes false, so it shares the fuel bar's fill direction.
            DrawBar(batteryBarPosX, batteryBarPosY, batteryBarWidth, batteryBarHeight, batteryPercent, batteryBarColor,
                batteryBarColor, Color.FromArgb(100, batteryBarColor.R, batteryBarColor.G, batteryBarColor.B), false);
        }

        if (isBatteryIconVisible)
            DrawBatteryIcon(batteryIconPosX, batteryIconPosY, batteryIconWidth, batteryIconHeight);
    }

    // ░░░ SeatBelt Icon ░░░
    private void DrawSeatBeltBar(float someOtherParam)
    {
        // Draws only when isSeatBeltIconVisible and isSeatBeltVisible are both true.
        if (!isSeatBeltIconVisible)
            return;

        if (!isSeatBeltVisible)
            return;
        
        DrawSeatBeltIcon(seatBeltIconPosX, seatBeltIconPosY, seatBeltIconWidth, seatBeltIconHeight);
    }  
    
    // ░░░ Engine Icon ░░░
    private void DrawEngineBar(float someOtherParam)
    {
        // Draws only when isEngineIconVisible and isEngineVisible are both true.
        if (!isEngineIconVisible)
            return;

        if (!isEngineVisible)
            return;
        
        DrawEngineIcon(engineIconPosX, engineIconPosY, engineIconWidth, engineIconHeight);
    }   
    
    // ░░░ BodyHealth Icon ░░░
    private void DrawBodyHealthBar(float someOtherParam)
    {
        // Draws only when isBodyHealthIconVisible and isBodyHealthVisible are both true.
        if (!isBodyHealthIconVisible)
            return;

        if (!isBodyHealthVisible)
            return;
        
        DrawBodyHealthIcon(bodyhealthIconPosX, bodyhealthIconPosY, bodyhealthIconWidth, bodyhealthIconHeight);
    }  

    // ░░░ Light Icon ░░░
    private void DrawLightBar(float someOtherParam)
    {
        // Draws only when isLightIconVisible and isLightVisible are both true.
        if (!isLightIconVisible)
            return;

        if (!isLightVisible)
            return;

        DrawLightIcon(lightIconPosX, lightIconPosY, lightIconWidth, lightIconHeight);
    }

    // ░░░ Main Icon ░░░
    private void DrawMainBar(float someOtherParam)
    {
        // The main icon is gated by isMainVisible alone.
        if (!isMainVisible)
            return;

        if (!isMainVisible)
            return;

        DrawMainIcon(mainIconPosX, mainIconPosY, mainIconWidth, mainIconHeight);
    }


    // ░░░ Main Bar Shadow ░░░
    private void DrawBlurShadow(float posX, float posY, float width, float height)
    {
        // Multiple semi-transparent layers to mimic a blur
        float baseOffset = 0.0015f; // Base offset for the shadow
        // Example of the four layers: alphas 30, 20, 10 and 0, with sizes grown by 0.0015, 0.003,
        // 0.0045 and 0.006 in both axes, all sharing the bar's centre.
        int layers = 4;             // How many semi-transparent iterations
        int baseAlpha = 40;         // Base alpha for the first layer

        // Each iteration slightly bigger & more transparent
        for (int i = 1; i <= layers; i++)
        {
            // Offset that grows with each iteration
            float offset = baseOffset * i;

            // Opacity will decrease as 'i' grows
            // The smaller the opacity, the lighter the shadow is
            int alpha = (int)(baseAlpha * (1.0f - ((float)i / layers)));
            // With i between 1 and layers the alpha is never negative. The check keeps the value
            // passed to DRAW_RECT at 0 or more.
            if (alpha < 0) alpha = 0;

            // Draw a slightly larger, softer black square
            DrawRoundedSquare(posX, posY, width + offset, height + offset, 0, 0, 0, alpha);
        }
    }
    

    // ░░░ Main Bar ░░░
    private void DrawBar(float posX, float posY, float width, float height,
        float percent,
        Color lowColor, Color highColor,Color backgroundColor,
        bool useSelectedBarDirection = true)
    {
        // 1) Calculate borderOffset *first* so we can use it for both background & fill
        float borderOffset = 0.0003f;
        
        // bluring shadow drawn first for overall shadow
        DrawBlurShadow(posX, posY, width, height);

        // The inner size shrinks by borderOffset on each side, with a floor of 0.001 so very small
        // bars still draw. Example: width 0.1 becomes 0.0994.
        float nWidth = Math.Max(width - (2f * borderOffset), 0.001f);
        float nHeight = Math.Max(height - (2f * borderOffset), 0.001f);

        // Background covers nWidth/nHeight
        if (backgroundColor.A > 0)
        {
            // The background is drawn after the shadow and before the fill. A background with zero
            // alpha is skipped entirely.
            DrawRoundedSquare(posX, posY, nWidth, nHeight,
                backgroundColor.R, backgroundColor.G, backgroundColor.B, backgroundColor.A);
        }

        // 4) Determine fill color
        //    Example of linearly interpolating from lowColor to highColor as percent goes 0→1
        float t = percent; // higher percent => closer to highColor
        // percent is not clamped here. The channel clamp below keeps the colour valid if it falls
        // outside 0..1.
        int r = (int)(lowColor.R + (highColor.R - lowColor.R) * t);
        int g = (int)(lowColor.G + (highColor.G - lowColor.G) * t);
        int b = (int)(lowColor.B + (highColor.B - lowColor.B) * t);

        // Clamp to [0..255]
        r = Math.Max(0, Math.Min(r, 255));
        g = Math.Max(0, Math.Min(g, 255));
        b = Math.Max(0, Math.Min(b, 255));
        
        // true selects selectedBarDirection, used by the stat bars. false selects
        // selectedfbBarDirection, used by fuel and battery. 0 means a horizontal fill; any other
        // value means vertical.
        if (useSelectedBarDirection)
        {   //selcted bar direction
            if (selectedBarDirection == 0)
            {   // left to right
                // Example: nWidth 0.1 at 0.25 gives a 0.025 fill with fillPosX 0.0375. Centred at
                // posX − 0.0375, its left edge stays at posX − 0.05 and it grows to the right.
                var fillWidth = nWidth * percent;
                var fillPosX = (nWidth - fillWidth) / 2f;
                DrawRoundedSquare(posX - fillPosX, posY, fillWidth, nHeight, r, g, b, 255);
            }
            else
            {   // bottom to top
                // Screen Y grows downward, so adding fillPosY keeps the bottom edge at posY +
                // nHeight/2. Example: nHeight 0.02 at 0.5 gives a 0.01 fill centred 0.005 below
                // posY.
                var fillHeight = nHeight * percent;
                var fillPosY = (nHeight - fillHeight) / 2f;
                DrawRoundedSquare(posX, posY + fillPosY, nWidth, fillHeight, r, g, b, 255);
            }
        }
        else
        {   //non selcted bar direction
            // Same geometry as the branch above, chosen by the fuel and battery direction field.
            if (selectedfbBarDirection == 0)
            {   // left to right
                var fillWidth = nWidth * percent;
                var fillPosX = (nWidth - fillWidth) / 2f;
                DrawRoundedSquare(posX - fillPosX, posY, fillWidth, nHeight, r, g, b, 255);
            }
            else
            {   // bottom to top
                var fillHeight = nHeight * percent;
                var fillPosY = (nHeight - fillHeight) / 2f;
                DrawRoundedSquare(posX, posY + fillPosY, nWidth, fillHeight, r, g, b, 255);
            }
        }
        
    }
    
    // Custom method to call rectangle rendering
    private void DrawRoundedSquare(float x, float y, float width, float height, int r, int g, int b, int a)
    {
        // The native call for drawing a basic rectangle.
        Function.Call(Hash.DRAW_RECT,
            x, y,
            width, height,
            r, g, b, a);
    }
    
    // ░░░ Circlular Bar ░░░
    private void DrawCircularBar(float x, float y, float radiusX, float radiusY, Color color, float fillPercent, bool drainTopToBottom = true)
    {
        // The fraction is clamped so the fill boundary stays between the ellipse's top and bottom.
        fillPercent = Math.Max(0f, Math.Min(1f, fillPercent));

        // Each of the 20 rows is 2·radiusY/20 tall.
        const int segments = 20; // Vertical segments for smooth circular appearance
        float barHeight = 2f * radiusY;
        float segmentHeight = barHeight / segments;

        // This is the screen Y of the boundary between the empty and filled parts. When draining
        // top to bottom, rows at or below it are filled. For example, at 0.4 the boundary lies at
        // y - radiusY + 1.2 * radiusY.
        float fillHeight = drainTopToBottom
            ? y - radiusY + barHeight * (1 - fillPercent) // Starts from top
            : y - radiusY + barHeight * fillPercent;      // Starts from bottom

        for (int i = 0; i < segments; i++)
        {
            // Row centres run from y − radiusY + h/2 to y + radiusY − h/2, so relativeY stays
            // strictly inside −1..1.
            float segmentY = y - radiusY + (i * segmentHeight) + segmentHeight / 2;

            // Compute dynamic width per segment (ellipse equation)
            float relativeY = (segmentY - y) / radiusY;
            // Half-width comes from the ellipse equation. Rows next to the centre (relativeY
            // ±0.05) get about 0.999·radiusX, and the end rows (±0.95) about 0.31·radiusX.
            float segmentWidth = radiusX * (float)Math.Sqrt(1 - relativeY * relativeY);

            if (segmentWidth <= 0) continue;

            // Doubled because DRAW_RECT takes the full width around the centre x.
            float actualSegmentWidth = segmentWidth * 2f; // Ensure wide enough segments

            // Determine segment state (filled or empty)
            bool isFilled = drainTopToBottom ? segmentY >= fillHeight : segmentY <= fillHeight;

            // Example: at 0.5 the boundary is y, so rows 10–19 take the stat colour and rows 0–9
            // are dark when draining top to bottom.
            if (isFilled)
            {
                Function.Call(Hash.DRAW_RECT,
                    x, segmentY, actualSegmentWidth, segmentHeight,
                    color.R, color.G, color.B, color.A
                );
            }
            else
            {
                // Draw dark segment for the empty portion
                Function.Call(Hash.DRAW_RECT,
                    x, segmentY, actualSegmentWidth, segmentHeight,
                    0, 0, 0, 150
                );
            }
        }
        
       // Drawn after the rows so the border lies over them; it draws only while isScaleform is
       // true.
       DrawCircularEdgeTexture(x, y, radiusX, radiusY);
    }
    
    // ░░░ Circular Bar Edge Texture Border ░░░
    private void DrawCircularEdgeTexture(float x, float y, float radiusX, float radiusY)
    {
        // The border appears only while isScaleform is true, so the bare ellipse of rows can show
        // without it.
        if (!isScaleform) return;
        // Adjust texture size slightly larger than the circle for edge alignment
        float textureWidth = radiusX * 2.2f;
        // These sizes are 1.1× the ellipse's width and 1.2× its height, from CircularBorderTxd
        // with the name from sollatix.bct.aCt().
        float textureHeight = radiusY * 2.4f;

        // Call to draw the edge texture
        Function.Call(Hash.DRAW_SPRITE,
            CircularBorderTxd, sollatix.bct.aCt(),
            x, y, // Position (center of the circle)
            textureWidth, textureHeight, // Size (slightly bigger than bar)
            0.0f,
            255, 255, 255, 255 // Full opacity white for clear border
        );
    }

    // ░░░ Circular Icon  ░░░
    private void DrawCircularIcon(
        string textureName,
        float x, float y,
        float statPercent)
    {
        // Circular icons also need isScaleform. The fraction is clamped so the tint and alpha
        // below stay in range.
        if (!isScaleform) return;
        statPercent = Math.Max(0f, Math.Min(1f, statPercent));
        int minRGB = 200;

        // Example: 0.5 gives channels of 227 and alpha 177. A full stat gives white at 255, and an
        // empty one gives grey 200 at alpha 100.
        int r = (int)(minRGB + (255 - minRGB) * statPercent);
        int g = (int)(minRGB + (255 - minRGB) * statPercent);
        int b = (int)(minRGB + (255 - minRGB) * statPercent);
        int alpha = (int)(100 + 155 * statPercent);

        // Sized by circularIconScale for width and circularIconHeight for height, and taken from
        // the same CircularBorderTxd dictionary as the border.
        Function.Call(Hash.DRAW_SPRITE,
            CircularBorderTxd, textureName,
            x, y,
            circularIconScale, circularIconHeight,
            0.0f,
            r, g, b, alpha
        );
    }

}
