/*
 * Applies fixed HUD layouts by overwriting the position, size, scale and visibility fields of the
 * VHud_Mod script with hard-coded values. ApplyPreset and ApplySpeedometerPreset dispatch on an
 * enum, run a layout, then call SaveConfig and show a notification. The status and cash layout
 * methods in this file only assign fields and never save. A layout writes just the fields it
 * lists, so any field it skips keeps its earlier value, and the result depends on which preset ran
 * before. Rectangular status presets get their bar shape from the dispatcher, while circular ones
 * set it themselves.
 */
using System.Windows.Forms;
using GTA;
using GTA.Native;
using GTA.Math;
using NativeUI;
public partial class VHud_Mod : Script
{
    /// <summary>
    /// Dispatches a status-bar preset, then persists it and notifies. For the five rectangular
    /// presets the shape is forced to Rectangular after the layout method runs, because those
    /// methods never touch _barShape. Calling ApplyPreOnePreset or its siblings directly therefore
    /// keeps whatever shape was active. A value that matches no case changes nothing, yet
    /// SaveConfig and the notification still run.
    /// </summary>
    public void ApplyPreset(PresetType preset)
    {
        switch (preset)
        {
            // PreOne through PreFive share the same two steps: assign the layout, then reset the
            // shape. Switching away from a circular preset therefore brings back rectangular bars.
            case PresetType.PreOne:
                ApplyPreOnePreset();
                _barShape = BarShapeType.Rectangular;
                break;
            case PresetType.PreTwo:
                ApplyPreTwoPreset();
                _barShape = BarShapeType.Rectangular;
                break;
            case PresetType.PreThree:
                ApplyPreThreePreset();
                _barShape = BarShapeType.Rectangular;
                break;
            case PresetType.PreFour:
                ApplyPreFourPreset();
                _barShape = BarShapeType.Rectangular;
                break;
            case PresetType.PreFive:
                ApplyPreFivePreset();
                _barShape = BarShapeType.Rectangular;
                break;
            // Circular presets set _barShape to Circular inside their own method, so no shape
            // assignment follows here.
            case PresetType.CircularOne:
                ApplyCircularOnePreset();
                break;
            case PresetType.CircularTwo:
                ApplyCircularTwoPreset();
                break;
        }

        // Saving runs after the switch so the stored config holds every field just written,
        // including the shape.
        SaveConfig();
        // Formatting the enum with {0} prints its member name, for example "PreTwo". The ~g~ and
        // ~y~ tokens are GTA text colour codes that switch between green and yellow.
        GTA.UI.Notification.Show(string.Format("~g~Preset ~y~{0}~g~ applied successfully!", preset), false);
    }


    /// <summary>
    /// Passing true hides the speedometer bars, so the argument reads as "hide", not "visible". It
    /// writes straight through to SpeedoBars.HideSpeedometerBars and is separate from the
    /// isSpeedometerBarVisible field.
    /// </summary>
    void SetSpeedometerBarVisibility(bool hide)
    {
        SpeedoBars.HideSpeedometerBars = hide;
    }

    /// <summary>
    /// Dispatches a speedometer preset, records which one was chosen, persists the config and shows
    /// the same notification as ApplyPreset.
    /// </summary>
    public void ApplySpeedometerPreset(SpeedometerPresetType preset)
    {
        // The preset is stored before the switch, so even a value with no matching case is
        // recorded and then saved.
        _speedometerPreset = preset;
        switch (preset)
        {
            // The first two presets delegate to their own methods, while the last two are written
            // inline below.
            case SpeedometerPresetType.SpeedometerPreOne:
                ApplySpeedometerPreOnePreset();
                break;
            case SpeedometerPresetType.SpeedometerPreTwo:
                ApplySpeedometerPreTwoPreset();
                break;
            // Puts fuel and battery icons, text and bars at identical coordinates. It clusters the
            // seat-belt, engine, body-health and light icons near the bottom centre. The speed
            // number, unit and gear positions keep their previous values, as do the engine,
            // body-health and light icon sizes.
            case SpeedometerPresetType.SpeedometerPreThree:
                fuelIconPosX = 0.4099983f;
                fuelIconPosY = 0.9259917f;
                batteryIconPosX = 0.4099983f;
                batteryIconPosY = 0.9259917f;
                seatBeltIconPosX = 0.4409979f;
                seatBeltIconPosY = 0.9399915f;
                engineIconPosX = 0.4689975f;
                engineIconPosY = 0.9549913f;
                bodyhealthIconPosX = 0.5569964f;
                bodyhealthIconPosY = 0.9389915f;
                lightIconPosX = 0.5319967f;
                lightIconPosY = 0.9549913f;
                fuelTextPosX = 0.8829922f;
                fuelTextPosY = 0.8389928f;
                batteryTextPosX = 0.8829922f;
                batteryTextPosY = 0.8389928f;
                fuelIconWidth = 0.013f;
                fuelIconHeight = 0.02f;
                batteryIconWidth = 0.013f;
                batteryIconHeight = 0.02f;
                seatBeltIconWidth = 0.015f;
                seatBeltIconHeight = 0.031f;
                fuelBarPosX = 0.4079983f;
                fuelBarPosY = 0.9469914f;
                batteryBarPosX = 0.4079983f;
                batteryBarPosY = 0.9469914f;
                seatBeltBarPosX = 0.5488047f;
                seatBeltBarPosY = 0.9160109f;
                fuelBarWidth = 0.029f;
                fuelBarHeight = 0.009799999f;
                batteryBarWidth = 0.029f;
                batteryBarHeight = 0.009799999f;
                seatBeltBarWidth = 0.02480011f;
                seatBeltBarHeight = 0.04560009f;
                // Passing true hides the speedometer bars, in step with isSpeedometerBarVisible =
                // false below. showSpeedometer stays on while the speed readout, gear and main
                // element flags are cleared. isUnitKmph is cleared as well.
                SetSpeedometerBarVisibility(true);
                showSpeedometer = true;
                isGearVisible = false;
                isSpeedometerVisible = false;
                isSpeedometerBarVisible = false;
                isUnitKmph = false;
                isMainVisible = false;
                break;
            // Moves the cluster to the lower right. Fuel and battery again share one spot near X
            // 0.903. The speed number and unit share X 0.79, with the unit's Y value 0.014 lower
            // (0.8240 against 0.8380). Every icon size is set explicitly. isUnitKmph and
            // showSpeedometer are not assigned here, so they keep their prior values.
            case SpeedometerPresetType.SpeedometerPreFour:
                fuelIconPosX = 0.902992f;
                fuelIconPosY = 0.8419927f;
                batteryIconPosX = 0.902992f;
                batteryIconPosY = 0.8419927f;
                seatBeltIconPosX = 0.9489914f;
                seatBeltIconPosY = 0.8399928f;
                engineIconPosX = 0.8539926f;
                engineIconPosY = 0.9479914f;
                bodyhealthIconPosX = 0.8049932f;
                bodyhealthIconPosY = 0.9479914f;
                lightIconPosX = 0.9489914f;
                lightIconPosY = 0.9469914f;
                fuelTextPosX = 0.8829922f;
                fuelTextPosY = 0.8389928f;
                batteryTextPosX = 0.8829922f;
                batteryTextPosY = 0.8389928f;
                speedNumberPosX = 0.7899934f;
                speedNumberPosY = 0.8379928f;
                unitPosX = 0.7899934f;
                unitPosY = 0.823993f;
                gearPosX = 0.8369928f;
                gearPosY = 0.8419927f;
                speedNumberScale = 0.9289916f;
                fuelIconWidth = 0.013f;
                fuelIconHeight = 0.02f;
                batteryIconWidth = 0.013f;
                batteryIconHeight = 0.02f;
                seatBeltIconWidth = 0.017f;
                seatBeltIconHeight = 0.028f;
                bodyhealthIconWidth = 0.02f;
                bodyhealthIconHeight = 0.032f;
                engineIconWidth = 0.016f;
                engineIconHeight = 0.031f;
                lightIconWidth = 0.018f;
                lightIconHeight = 0.025f;
                fuelBarPosX = 0.9239917f;
                fuelBarPosY = 0.8429927f;
                batteryBarPosX = 0.9239917f;
                batteryBarPosY = 0.8429927f;
                // The seat-belt bar position and size are the same as in the third speedometer
                // preset.
                seatBeltBarPosX = 0.5488047f;
                seatBeltBarPosY = 0.9160109f;
                fuelBarWidth = 0.02f;
                fuelBarHeight = 0.011f;
                batteryBarWidth = 0.02f;
                batteryBarHeight = 0.011f;
                seatBeltBarWidth = 0.02480011f;
                seatBeltBarHeight = 0.04560009f;
                // Every bar and icon flag listed is switched on, except the main element and the
                // speedometer bar flag.
                isFuelBarVisible = true;
                isBatteryBarVisible = true;
                isSeatBeltVisible = true;
                isEngineVisible = true;
                isBodyHealthVisible = true;
                isLightVisible = true;
                isMainVisible = false;
                isSpeedometerBarVisible = false;
                isSpeedometerVisible = true;
                isGearVisible = true;
                isFuelIconVisible = true;
                isBatteryIconVisible = true;
                isSeatBeltIconVisible = true;
                isEngineIconVisible = true;
                isBodyHealthIconVisible = true;
                isLightIconVisible = true;
                isMainIconVisible = true;
                // Passing false leaves the SpeedoBars bars shown, even though
                // isSpeedometerBarVisible was just set to false; the two are independent settings.
                SetSpeedometerBarVisibility(false);
                break;
        }

        SaveConfig();
        GTA.UI.Notification.Show(string.Format("~g~Preset ~y~{0}~g~ applied successfully!", preset), false);
    }



    public void ApplyPreCashOnePreset()
    {
        cashScale = 0.4409978f;
        bankcashScale = 0.4409978f;
        cashPosX = 0.9519913f;
        cashPosY = 0.06099995f;
        bankcashPosX = 0.9519913f;
        bankcashPosY = 0.1170001f;
        cashIconPosX = 0.9819909f;
        cashIconPosY = 0.07499997f;
        bankIconPosX = 0.9819909f;
        bankIconPosY = 0.1310001f;
        cashIconWidth = 0.016f;
        cashIconHeight = 0.024f;
        bankIconWidth = 0.016f;
        bankIconHeight = 0.024f;
        cashBgPosX = 0.9409915f;
        cashBgPosY = 0.07499997f;
        // Both backgrounds share a width of 0.28 and an X offset of -0.04.
        cashBgWidth = 0.28f;
        cashBgHeight = 0.07199997f;
        cashBgOffsetX = -0.04f;
        bankBgPosX = 0.9409915f;
        bankBgPosY = 0.1310001f;
        bankBgWidth = 0.28f;
        bankBgHeight = 0.07199997f;
        bankBgOffsetX = -0.04f;
        isCashVisible = true;
        isCashIconVisible = true;
        isBankCashVisible = true;
        isBankIconVisible = true;
        showCombinedCash = false;
    }

    /// <summary>
    /// Places cash and bank side by side on one line at Y 0.147, with cash at X 0.886 and bank at X
    /// 0.964. Icons are hidden twice over: by their flags and by a width and height of zero.
    /// </summary>
    public void ApplyPreCashTwoPreset()
    {
        cashScale = 0.3309918f;
        bankcashScale = 0.3309918f;
        cashPosX = 0.8857346f;
        cashPosY = 0.1470001f;
        bankcashPosX = 0.9644477f;
        bankcashPosY = 0.1470001f;
        cashIconPosX = 0.8839343f;
        cashIconPosY = 0.1608021f;
        bankIconPosX = 0.9629912f;
        bankIconPosY = 0.1608021f;
        cashIconWidth = 0f;
        cashIconHeight = 0f;
        bankIconWidth = 0f;
        bankIconHeight = 0f;
        // The backgrounds are narrower (0.153) and 0.05 tall. Each sits about 0.0109 below its
        // text line, at Y 0.1579.
        cashBgPosX = 0.8713322f;
        cashBgPosY = 0.1579021f;
        cashBgWidth = 0.1530001f;
        cashBgHeight = 0.05f;
        cashBgOffsetX = -0.04f;
        bankBgPosX = 0.9499913f;
        bankBgPosY = 0.1579021f;
        bankBgWidth = 0.1530001f;
        bankBgHeight = 0.05f;
        bankBgOffsetX = -0.04f;
        isCashVisible = true;
        isCashIconVisible = false;
        isBankCashVisible = true;
        isBankIconVisible = false;
        showCombinedCash = false;
    }

    /// <summary>
    /// Private variant that shows a single combined figure. showCombinedCash is set, the bank line
    /// is hidden, and the icon positions and cash icon size are zeroed. It assigns bankcashScale
    /// but no bank position or bank background fields, so those keep their earlier values.
    /// </summary>
    private void ApplyPreCashCombinedPreset()
    {
        cashScale = 0.4099999f;
        bankcashScale = 0.4409978f;
        cashPosX = 0.9189917f;
        cashPosY = 0.1170001f;
        isBankCashVisible = false;
        bankIconPosX = 0f;
        bankIconPosY = 0f;
        cashIconPosX = 0f;
        cashIconPosY = 0f;
        cashIconWidth = 0f;
        cashIconHeight = 0f;
        cashBgPosX = 0.9149918f;
        cashBgPosY = 0.1300001f;
        cashBgWidth = 0.1230001f;
        cashBgHeight = 0.04899997f;
        cashBgOffsetX = -0.04f;
        isCashVisible = true;
        isCashIconVisible = false;
        isBankIconVisible = false;
        showCombinedCash = true;
    }


    /// <summary>
    /// Lays out one horizontal row of status bars along Y 0.986 near the bottom centre. Bars are
    /// 0.033 wide and step about 0.038 in X: health at 0.4280, armour at 0.4660, hunger at 0.5040.
    /// Each icon sits 0.007 to 0.008 left of its bar. All text sits on Y 0.9688.
    /// </summary>
    public void ApplyPreOnePreset()
    {
        healthIconPosX = 0.4209981f;
        healthIconPosY = 0.9859909f;
        armourIconPosX = 0.4579976f;
        armourIconPosY = 0.9859909f;
        runningIconPosX = 0.5719962f;
        runningIconPosY = 0.9859909f;
        stressIconPosX = 0.6099957f;
        stressIconPosY = 0.9859909f;
        hungerIconPosX = 0.4969971f;
        hungerIconPosY = 0.9859909f;
        thirstIconPosX = 0.5329967f;
        thirstIconPosY = 0.9859909f;
        lungIconPosX = 0.6489952f;
        lungIconPosY = 0.9859909f;
        // Also sets the fuel and battery text scales, which belong to the speedometer group, to
        // 0.35.
        healthTextScale = 0.35f;
        armourTextScale = 0.35f;
        hungerTextScale = 0.35f;
        thirstTextScale = 0.35f;
        fuelTextScale = 0.35f;
        batteryTextScale = 0.35f;
        runningTextScale = 0.35f;
        stressTextScale = 0.35f;
        healthTextPosX = 0.4591995f;
        healthTextPosY = 0.9688028f;
        armourTextPosX = 0.4892037f;
        armourTextPosY = 0.9688028f;
        hungerTextPosX = 0.5188042f;
        hungerTextPosY = 0.9688028f;
        thirstTextPosX = 0.5484047f;
        thirstTextPosY = 0.9688028f;
        runningTextPosX = 0.5780052f;
        runningTextPosY = 0.9688028f;
        stressTextPosX = 0.4300027f;
        stressTextPosY = 0.9688028f;
        healthBarPosX = 0.427998f;
        healthBarPosY = 0.9859909f;
        armourBarPosX = 0.4659975f;
        armourBarPosY = 0.9859909f;
        hungerBarPosX = 0.5039971f;
        hungerBarPosY = 0.9859909f;
        thirstBarPosX = 0.5419966f;
        thirstBarPosY = 0.9859909f;
        runningBarPosX = 0.5799961f;
        runningBarPosY = 0.9859909f;
        stressBarPosX = 0.6179956f;
        stressBarPosY = 0.9859909f;
        lungBarPosX = 0.6559951f;
        lungBarPosY = 0.9859909f;
        healthBarWidth = 0.033f;
        healthBarHeight = 0.024f;
        armourBarWidth = 0.033f;
        armourBarHeight = 0.024f;
        hungerBarWidth = 0.033f;
        hungerBarHeight = 0.024f;
        thirstBarWidth = 0.033f;
        thirstBarHeight = 0.024f;
        runningBarWidth = 0.033f;
        runningBarHeight = 0.024f;
        stressBarWidth = 0.033f;
        stressBarHeight = 0.024f;
        lungBarWidth = 0.033f;
        lungBarHeight = 0.024f;
        healthIconWidth = 0.011f;
        healthIconHeight = 0.016f;
        armourIconWidth = 0.011f;
        armourIconHeight = 0.016f;
        hungerIconWidth = 0.016f;
        hungerIconHeight = 0.016f;
        thirstIconWidth = 0.012f;
        thirstIconHeight = 0.016f;
        runningIconWidth = 0.013f;
        runningIconHeight = 0.016f;
        stressIconWidth = 0.012f;
        stressIconHeight = 0.016f;
        lungIconWidth = 0.011f;
        lungIconHeight = 0.016f;

        // Stress bar, lung bar and lung icon visibility are not assigned here, and neither are the
        // lung text settings. They carry over from whatever was active before.
        isHealthBarVisible = true;
        isArmourBarVisible = true;
        isHungerBarVisible = true;
        isThirstBarVisible = true;
        isRunningBarVisible = true;
        isHealthIconVisible = true;
        isArmourIconVisible = true;
        isHungerIconVisible = true;
        isThirstIconVisible = true;
        isRunningIconVisible = true;
        isStressIconVisible = true;
        showTextPercentage = false;
        // Every preset that sets direction 1 (PreTwo, PreFive) uses bars taller than they are
        // wide. Those that set 0 (PreOne, PreThree, PreFour) use bars wider than they are tall;
        // here that is 0.033 by 0.024.
        selectedBarDirection = 0;
    }
    /// <summary>
    /// Stacks the status elements in a vertical column on the lower left. Bars sit at X 0.164 and
    /// step about 0.03 down in Y, from 0.8124 for health to 0.9652 for stress. Icons sit 0.0144 to
    /// their right at X 0.1784. Lung is moved into a second column at X 0.194. The bars are thin
    /// slivers, 0.004 wide by 0.0242 tall.
    /// </summary>
    public void ApplyPreTwoPreset()
    {
        healthIconPosX = 0.1783998f;
        healthIconPosY = 0.8120092f;
        armourIconPosX = 0.1783998f;
        armourIconPosY = 0.8432097f;
        runningIconPosX = 0.1783998f;
        runningIconPosY = 0.9352112f;
        stressIconPosX = 0.1783998f;
        stressIconPosY = 0.9639912f;
        hungerIconPosX = 0.1783998f;
        hungerIconPosY = 0.8752102f;
        thirstIconPosX = 0.1783998f;
        thirstIconPosY = 0.9039919f;
        lungIconPosX = 0.2080002f;
        lungIconPosY = 0.9649912f;
        healthIconWidth = 0.013f;
        healthIconHeight = 0.021f;
        armourIconWidth = 0.013f;
        armourIconHeight = 0.023f;
        runningIconWidth = 0.017f;
        runningIconHeight = 0.022f;
        stressIconWidth = 0.014f;
        stressIconHeight = 0.023f;
        hungerIconWidth = 0.015f;
        hungerIconHeight = 0.023f;
        thirstIconWidth = 0.015f;
        thirstIconHeight = 0.024f;
        lungIconWidth = 0.013f;
        lungIconHeight = 0.021f;
        healthTextScale = 0.35f;
        armourTextScale = 0.35f;
        hungerTextScale = 0.35f;
        thirstTextScale = 0.35f;
        runningTextScale = 0.35f;
        stressTextScale = 0.35f;
        lungTextScale = 0.4099999f;
        // Every text element except lung shares one point at (0.913, 0.093), and
        // showTextPercentage is turned off at the end.
        healthTextPosX = 0.9129918f;
        healthTextPosY = 0.0931999f;
        armourTextPosX = 0.9129918f;
        armourTextPosY = 0.0931999f;
        hungerTextPosX = 0.9129918f;
        hungerTextPosY = 0.0931999f;
        thirstTextPosX = 0.9129918f;
        thirstTextPosY = 0.0931999f;
        runningTextPosX = 0.9129918f;
        runningTextPosY = 0.0931999f;
        stressTextPosX = 0.9129918f;
        stressTextPosY = 0.0931999f;
        lungTextPosX = 0.9129918f;
        lungTextPosY = 0.2250003f;
        healthBarPosX = 0.1640002f;
        healthBarPosY = 0.8124092f;
        armourBarPosX = 0.1640002f;
        armourBarPosY = 0.8428097f;
        hungerBarPosX = 0.1640002f;
        hungerBarPosY = 0.8732102f;
        thirstBarPosX = 0.1640002f;
        thirstBarPosY = 0.9036107f;
        runningBarPosX = 0.1640002f;
        runningBarPosY = 0.9340112f;
        stressBarPosX = 0.1640002f;
        stressBarPosY = 0.9652117f;
        lungBarPosX = 0.1940002f;
        lungBarPosY = 0.9639912f;
        healthBarWidth = 0.004f;
        healthBarHeight = 0.0242f;
        armourBarWidth = 0.004f;
        armourBarHeight = 0.0242f;
        hungerBarWidth = 0.004f;
        hungerBarHeight = 0.0242f;
        thirstBarWidth = 0.004f;
        thirstBarHeight = 0.0242f;
        runningBarWidth = 0.004f;
        runningBarHeight = 0.0242f;
        stressBarWidth = 0.004f;
        stressBarHeight = 0.0242f;
        lungBarWidth = 0.004310014f;
        lungBarHeight = 0.02429997f;

        isHealthBarVisible = true;
        isArmourBarVisible = true;
        isHungerBarVisible = true;
        isThirstBarVisible = true;
        isRunningBarVisible = true;
        isStressBarVisible = true;
        isLungBarVisible = true;
        isHealthIconVisible = true;
        isArmourIconVisible = true;
        isHungerIconVisible = true;
        isThirstIconVisible = true;
        isRunningIconVisible = true;
        isStressIconVisible = true;
        isLungIconVisible = true;
        showTextPercentage = false;
        selectedBarDirection = 1;
    }
    /// <summary>
    /// Draws two rows of flat bars at the bottom left, with no icons. The upper row at Y 0.9756
    /// holds the wide health and armour bars, each 0.07 wide, with armour starting 0.071 after
    /// health; lung is also on this row, at X 0.1395. The lower row near Y 0.9908 holds hunger,
    /// thirst, running and stress, each 0.0316 wide and spaced about 0.036 apart. Icon sizes, text
    /// settings and most icon positions are left unchanged.
    /// </summary>
    public void ApplyPreThreePreset()
    {
        // The running and stress icon positions are zeroed, but every icon is hidden anyway by the
        // flags below.
        runningIconPosX = 0f;
        runningIconPosY = 0f;
        stressIconPosX = 0f;
        stressIconPosY = 0f;
        healthBarPosX = 0.05099997f;
        healthBarPosY = 0.9756119f;
        armourBarPosX = 0.1220001f;
        armourBarPosY = 0.9756119f;
        hungerBarPosX = 0.03139997f;
        hungerBarPosY = 0.990752f;
        thirstBarPosX = 0.06759994f;
        thirstBarPosY = 0.9908122f;
        runningBarPosX = 0.1035999f;
        runningBarPosY = 0.9908122f;
        stressBarPosX = 0.1399018f;
        stressBarPosY = 0.9908122f;
        lungBarPosX = 0.1395018f;
        lungBarPosY = 0.975991f;
        healthBarWidth = 0.06999994f;
        healthBarHeight = 0.0108f;
        armourBarWidth = 0.06999996f;
        armourBarHeight = 0.0108f;
        hungerBarWidth = 0.03160001f;
        hungerBarHeight = 0.0108f;
        thirstBarWidth = 0.03160001f;
        thirstBarHeight = 0.0108f;
        runningBarWidth = 0.03160001f;
        runningBarHeight = 0.0108f;
        stressBarWidth = 0.03160001f;
        stressBarHeight = 0.0108f;
        lungBarWidth = 0.03160001f;
        lungBarHeight = 0.0108f;
        isHealthBarVisible = true;
        isArmourBarVisible = true;
        isHungerBarVisible = true;
        isThirstBarVisible = true;
        isRunningBarVisible = true;
        isStressBarVisible = true;
        isLungBarVisible = true;
        isHealthIconVisible = false;
        isArmourIconVisible = false;
        isHungerIconVisible = false;
        isThirstIconVisible = false;
        isRunningIconVisible = false;
        isStressIconVisible = false;
        isLungIconVisible = false;
        showTextPercentage = false;
        selectedBarDirection = 0;
    }
    /// <summary>
    /// A column layout like PreTwo, but each row reads icon, text, bar from left to right. Icons
    /// sit near X 0.169, text at 0.189, and bars at 0.1964, each 0.0324 wide and 0.01 tall. Rows
    /// step roughly 0.03 to 0.033 in Y, starting at 0.816. Lung becomes a long bar at the bottom
    /// left (0.099 wide at X 0.108), with its icon at X 0.044. Its text keeps the far-right point
    /// used in PreTwo.
    /// </summary>
    public void ApplyPreFourPreset()
    {
        healthIconPosX = 0.1690002f;
        healthIconPosY = 0.8160092f;
        armourIconPosX = 0.1700002f;
        armourIconPosY = 0.8480098f;
        runningIconPosX = 0.1695998f;
        runningIconPosY = 0.9424114f;
        stressIconPosX = 0.1695998f;
        stressIconPosY = 0.9720119f;
        hungerIconPosX = 0.1687998f;
        hungerIconPosY = 0.8816103f;
        thirstIconPosX = 0.1695998f;
        thirstIconPosY = 0.9139918f;
        lungIconPosX = 0.04399998f;
        lungIconPosY = 0.9839909f;
        healthIconWidth = 0.014f;
        healthIconHeight = 0.024f;
        armourIconWidth = 0.013f;
        armourIconHeight = 0.021f;
        runningIconWidth = 0.015f;
        runningIconHeight = 0.023f;
        stressIconWidth = 0.013f;
        stressIconHeight = 0.022f;
        hungerIconWidth = 0.015f;
        hungerIconHeight = 0.023f;
        thirstIconWidth = 0.015f;
        thirstIconHeight = 0.025f;
        lungIconWidth = 0.013f;
        lungIconHeight = 0.02f;
        healthTextScale = 0.35f;
        armourTextScale = 0.35f;
        hungerTextScale = 0.35f;
        thirstTextScale = 0.35f;
        runningTextScale = 0.35f;
        stressTextScale = 0.35f;
        lungTextScale = 0.4099999f;
        healthTextPosX = 0.1890002f;
        healthTextPosY = 0.8039932f;
        armourTextPosX = 0.1900002f;
        armourTextPosY = 0.8369928f;
        hungerTextPosX = 0.1890002f;
        hungerTextPosY = 0.8699924f;
        thirstTextPosX = 0.1890002f;
        thirstTextPosY = 0.897992f;
        runningTextPosX = 0.1890002f;
        runningTextPosY = 0.9289916f;
        stressTextPosX = 0.1890002f;
        stressTextPosY = 0.9579912f;
        lungTextPosX = 0.9129918f;
        lungTextPosY = 0.2250003f;
        healthBarPosX = 0.1971997f;
        healthBarPosY = 0.8164092f;
        armourBarPosX = 0.1963997f;
        armourBarPosY = 0.8500098f;
        hungerBarPosX = 0.1963997f;
        hungerBarPosY = 0.8828104f;
        thirstBarPosX = 0.1963997f;
        thirstBarPosY = 0.9132109f;
        runningBarPosX = 0.1963997f;
        runningBarPosY = 0.9436114f;
        stressBarPosX = 0.1963997f;
        stressBarPosY = 0.9740119f;
        lungBarPosX = 0.108f;
        lungBarPosY = 0.9849909f;
        healthBarWidth = 0.0332f;
        healthBarHeight = 0.01f;
        armourBarWidth = 0.0324f;
        armourBarHeight = 0.01f;
        hungerBarWidth = 0.0324f;
        hungerBarHeight = 0.01f;
        thirstBarWidth = 0.0324f;
        thirstBarHeight = 0.01f;
        runningBarWidth = 0.0324f;
        runningBarHeight = 0.01f;
        stressBarWidth = 0.0324f;
        stressBarHeight = 0.01f;
        lungBarWidth = 0.09900002f;
        lungBarHeight = 0.0108f;
        isHealthBarVisible = true;
        isArmourBarVisible = true;
        isHungerBarVisible = true;
        isThirstBarVisible = true;
        isRunningBarVisible = true;
        isStressBarVisible = true;
        isLungBarVisible = true;
        isHealthIconVisible = true;
        isArmourIconVisible = true;
        isHungerIconVisible = true;
        isThirstIconVisible = true;
        isRunningIconVisible = true;
        isStressIconVisible = true;
        isLungIconVisible = true;
        showTextPercentage = false;
        selectedBarDirection = 0;
    }
    /// <summary>
    /// Places five bars in a row across the top right at Y 0.116: health, armour, hunger, thirst
    /// and stress. Each is 0.023 wide by 0.037 tall and steps about 0.031 in X. Icons match the
    /// bars' coordinates to within about 0.0007, and text labels sit above them at Y 0.079.
    /// </summary>
    public void ApplyPreFivePreset()
    {
        healthIconPosX = 0.8485284f;
        healthIconPosY = 0.1160001f;
        armourIconPosX = 0.8806338f;
        armourIconPosY = 0.1160001f;
        stressIconPosX = 0.9729491f;
        stressIconPosY = 0.1160001f;
        hungerIconPosX = 0.9114389f;
        hungerIconPosY = 0.1160001f;
        thirstIconPosX = 0.9419439f;
        thirstIconPosY = 0.1164014f;
        healthTextScale = 0.35f;
        armourTextScale = 0.35f;
        hungerTextScale = 0.35f;
        thirstTextScale = 0.35f;
        fuelTextScale = 0.35f;
        batteryTextScale = 0.35f;
        stressTextScale = 0.35f;
        healthTextPosX = 0.8489926f;
        healthTextPosY = 0.07899998f;
        armourTextPosX = 0.8809922f;
        armourTextPosY = 0.07899998f;
        hungerTextPosX = 0.9109918f;
        hungerTextPosY = 0.07899998f;
        thirstTextPosX = 0.9419914f;
        thirstTextPosY = 0.07899998f;
        stressTextPosX = 0.972991f;
        stressTextPosY = 0.07899998f;
        healthBarPosX = 0.8486285f;
        healthBarPosY = 0.1160001f;
        armourBarPosX = 0.8799337f;
        armourBarPosY = 0.1160001f;
        hungerBarPosX = 0.9108388f;
        hungerBarPosY = 0.1160001f;
        thirstBarPosX = 0.9416439f;
        thirstBarPosY = 0.1160001f;
        stressBarPosX = 0.972449f;
        stressBarPosY = 0.1160001f;
        healthBarWidth = 0.023f;
        healthBarHeight = 0.03699999f;
        armourBarWidth = 0.023f;
        armourBarHeight = 0.03699999f;
        hungerBarWidth = 0.023f;
        hungerBarHeight = 0.03699999f;
        thirstBarWidth = 0.023f;
        thirstBarHeight = 0.03699999f;
        stressBarWidth = 0.023f;
        stressBarHeight = 0.03699999f;
        healthIconWidth = 0.013f;
        healthIconHeight = 0.022f;
        armourIconWidth = 0.012f;
        armourIconHeight = 0.022f;
        hungerIconWidth = 0.016f;
        hungerIconHeight = 0.023f;
        thirstIconWidth = 0.014f;
        thirstIconHeight = 0.023f;
        stressIconWidth = 0.012f;
        stressIconHeight = 0.022f;
        // Running and lung are hidden here, and their positions and sizes are not assigned.
        // Turning them back on later shows them wherever the previous preset left them.
        isHealthBarVisible = true;
        isArmourBarVisible = true;
        isHungerBarVisible = true;
        isThirstBarVisible = true;
        isStressBarVisible = true;
        isRunningBarVisible = false;
        isLungBarVisible = false;
        isHealthIconVisible = true;
        isArmourIconVisible = true;
        isHungerIconVisible = true;
        isThirstIconVisible = true;
        isStressIconVisible = true;
        isRunningIconVisible = false;
        isLungIconVisible = false;
        showTextPercentage = false;
        selectedBarDirection = 1;
    }
    /// <summary>
    /// Sets the circular shape and stacks seven indicators in a column at X 0.98. Each Y is start
    /// plus spacing times index: with a start of 0.400 and spacing of 0.042, health lands at 0.400,
    /// armour at 0.442, hunger at 0.484, and lung, the seventh, at 0.400 + 6 × 0.042 = 0.652.
    /// Changing aC_spacingY moves every row after the first.
    /// </summary>
    public void ApplyCircularOnePreset()
    {
        _barShape = BarShapeType.Circular;
        float aC_posX = 0.980f;
        float aC_startY = 0.400f;
        float aC_spacingY = 0.042f;
        healthBarPosX = aC_posX;
        healthBarPosY = aC_startY;
        armourBarPosX = aC_posX;
        armourBarPosY = aC_startY + aC_spacingY;
        hungerBarPosX = aC_posX;
        hungerBarPosY = aC_startY + (aC_spacingY * 2);
        thirstBarPosX = aC_posX;
        thirstBarPosY = aC_startY + (aC_spacingY * 3);
        runningBarPosX = aC_posX;
        runningBarPosY = aC_startY + (aC_spacingY * 4);
        stressBarPosX = aC_posX;
        stressBarPosY = aC_startY + (aC_spacingY * 5);
        lungBarPosX = aC_posX;
        lungBarPosY = aC_startY + (aC_spacingY * 6);
        // Icons get exactly the same coordinates as their bars, so each icon is drawn at its
        // circular bar's position.
        healthIconPosX = aC_posX;
        healthIconPosY = aC_startY;
        armourIconPosX = aC_posX;
        armourIconPosY = aC_startY + aC_spacingY;
        hungerIconPosX = aC_posX;
        hungerIconPosY = aC_startY + (aC_spacingY * 2);
        thirstIconPosX = aC_posX;
        thirstIconPosY = aC_startY + (aC_spacingY * 3);
        runningIconPosX = aC_posX;
        runningIconPosY = aC_startY + (aC_spacingY * 4);
        stressIconPosX = aC_posX;
        stressIconPosY = aC_startY + (aC_spacingY * 5);
        lungIconPosX = aC_posX;
        lungIconPosY = aC_startY + (aC_spacingY * 6);
        // The radius and icon size values are identical in both circular presets. Neither circular
        // preset assigns selectedBarDirection or any text scale.
        circularRadiusX = 0.011f;
        circularRadiusY = 0.016f;
        circularIconScale = 0.012f;
        circularIconHeight = 0.018f;
        isHealthBarVisible = true;
        isHealthIconVisible = true;
        isArmourBarVisible = true;
        isArmourIconVisible = true;
        isHungerBarVisible = true;
        isHungerIconVisible = true;
        isThirstBarVisible = true;
        isThirstIconVisible = true;
        isRunningBarVisible = true;
        isRunningIconVisible = true;
        isStressBarVisible = true;
        isStressIconVisible = true;
        isLungBarVisible = true;
        isLungIconVisible = true;
        // showTextPercentage is turned off by every status preset in this file.
        showTextPercentage = false;
    }
    /// <summary>
    /// Sets the circular shape and arranges the seven indicators in a two-row grid with columns
    /// 0.03 apart. The top row at Y 0.08 holds health (0.90), armour (0.93) and lung (0.96). The
    /// bottom row at Y 0.18 holds hunger (0.87), thirst (0.90), running (0.93) and stress (0.96).
    /// </summary>
    public void ApplyCircularTwoPreset()
    {
        _barShape = BarShapeType.Circular;
        healthBarPosX = 0.8999994f;
        healthBarPosY = 0.07999999f;
        armourBarPosX = 0.9299994f;
        armourBarPosY = 0.07999999f;
        hungerBarPosX = 0.8699995f;
        hungerBarPosY = 0.18f;
        thirstBarPosX = 0.8999994f;
        thirstBarPosY = 0.18f;
        runningBarPosX = 0.9299994f;
        runningBarPosY = 0.18f;
        lungBarPosX = 0.9599994f;
        lungBarPosY = 0.07999999f;
        stressBarPosX = 0.9599994f;
        stressBarPosY = 0.18f;
        // As in CircularOne, each icon is placed on exactly the same point as its bar.
        healthIconPosX = 0.8999994f;
        healthIconPosY = 0.07999999f;
        armourIconPosX = 0.9299994f;
        armourIconPosY = 0.07999999f;
        hungerIconPosX = 0.8699995f;
        hungerIconPosY = 0.18f;
        thirstIconPosX = 0.8999994f;
        thirstIconPosY = 0.18f;
        runningIconPosX = 0.9299994f;
        runningIconPosY = 0.18f;
        lungIconPosX = 0.9599994f;
        lungIconPosY = 0.07999999f;
        stressIconPosX = 0.9599994f;
        stressIconPosY = 0.18f;
        circularRadiusX = 0.011f;
        circularRadiusY = 0.016f;
        circularIconScale = 0.012f;
        circularIconHeight = 0.018f;
        isHealthBarVisible = true;
        isHealthIconVisible = true;
        isArmourBarVisible = true;
        isArmourIconVisible = true;
        isHungerBarVisible = true;
        isHungerIconVisible = true;
        isThirstBarVisible = true;
        isThirstIconVisible = true;
        isRunningBarVisible = true;
        isRunningIconVisible = true;
        isStressBarVisible = true;
        isStressIconVisible = true;
        isLungBarVisible = true;
        isLungIconVisible = true;
        showTextPercentage = false;
    }
}
