/*
 * Builds the NativeUI submenus of the HUD settings menu: position and scale editors for the gear,
 * unit, speed number, speed bar, mileage header and minimap border, plus colour themes,
 * miscellaneous options, HUD element toggles and icon toggles. Each builder creates a UIMenu, adds
 * it to the shared menuPool, gives it a banner, seeds every item from the current field on hud and
 * wires the item's change event. Changes end in hud.SaveConfig, or hud.SaveMinimapConfig for the
 * minimap, either through the Update methods at the bottom or through BindMiscCheckbox, which runs
 * a callback and then saves. The icon-toggle menu is built from inside the HUD-toggle builder and
 * opened through an item bound to it there.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using NativeUI;

public partial class HudMenuManager
{
    /// <summary>
    /// Builds the gear indicator editor: a step-size list followed by scale, X and Y items, all
    /// four saving through UpdateGear when changed.
    /// </summary>
    private UIMenu CreateGearSubMenu()
    {
        var gearMenu = new UIMenu(language.Gear(), language.SelectDigits());
        // Adding the menu to menuPool is what lets the pool's IsAnyMenuOpen and CloseAllMenus,
        // used by ToggleHudMenu below, see this submenu; every builder in this file does it right
        // after construction.
        menuPool.Add(gearMenu);
        SetMenuBanner(gearMenu);

        // Six step sizes, each a tenth of the one before; they are cast to object because the list
        // item is built from a List<object>.
        var gearStepValues = new List<float> { 1f, 0.1f, 0.01f, 0.001f, 0.0001f, 0.00001f };
        // Starting index 3 selects 0.001f, so a freshly built menu begins at that step.
        var gearStepList = new UIMenuListItem(language.NumMove(), gearStepValues.Select(v => (object)v).ToList(), 3, language.NumMoveInfo());
        gearMenu.AddItem(gearStepList);

        // The step is read once, here, from the list's starting index, so all three items are
        // built with 0.001f; later changes to the step list only run UpdateGear and do not re-run
        // this lookup.
        float selectedStep = gearStepValues[gearStepList.Index];
        // Scale gets the pair 0.1f and 2f and the two positions get 0f and 1f, each followed by
        // the shared step and the current hud value the item starts from.
        var gearScaleItem   = CreateStepListMenuItem(language.GearScale(), 0.1f,  2f, selectedStep, hud.gearScale);
        var gearPosXItem    = CreateStepListMenuItem(language.GearMove_X(),  0f,    1f, selectedStep, hud.gearPosX);
        var gearPosYItem    = CreateStepListMenuItem(language.GearMove_Y(),  0f,    1f, selectedStep, hud.gearPosY);

        gearMenu.AddItem(gearScaleItem);
        gearMenu.AddItem(gearPosXItem);
        gearMenu.AddItem(gearPosYItem);

        // UpdateGear only calls hud.SaveConfig, so every change in this menu, including picking a
        // new step, writes the config.
        gearStepList.OnListChanged       += (_, __) => UpdateGear();
        gearScaleItem.OnListChanged      += (_, __) => UpdateGear();
        gearPosXItem.OnListChanged       += (_, __) => UpdateGear();
        gearPosYItem.OnListChanged       += (_, __) => UpdateGear();

        // do not call UpdateGear() here
        return gearMenu;
    }

    /// <summary>
    /// Same layout as the gear menu for the speed unit label, plus a list that chooses between km/h
    /// and mph.
    /// </summary>
    private UIMenu CreateUnitSubMenu()
    {
        var unitMenu = new UIMenu(language.Unit(), language.UnitSelectDigits());
        menuPool.Add(unitMenu);
        SetMenuBanner(unitMenu);

        var stepValues = new List<float> { 1f, 0.1f, 0.01f, 0.001f, 0.0001f, 0.00001f };
        // Same six steps and starting index 3 as the gear menu, so the items again start with a
        // step of 0.001f.
        var stepList = new UIMenuListItem(language.NumMove(), stepValues.Select(v => (object)v).ToList(), 3, language.NumMoveInfo());
        unitMenu.AddItem(stepList);

        float selectedStep = stepValues[stepList.Index];
        var scaleItem   = CreateStepListMenuItem(language.UnitScale(), 0.1f, 2f,   selectedStep, hud.unitScale);
        var posXItem    = CreateStepListMenuItem(language.UnitMove_X(),  0f,   1f,   selectedStep, hud.unitPosX);
        var posYItem    = CreateStepListMenuItem(language.UnitMove_Y(),  0f,   1f,   selectedStep, hud.unitPosY);

        unitMenu.AddItem(scaleItem);
        unitMenu.AddItem(posXItem);
        unitMenu.AddItem(posYItem);
            
        // Attach the event handlers so changes can update the value universally
        stepList.OnListChanged += (_, __) => UpdateUnit();
        scaleItem.OnListChanged += (_, __) => UpdateUnit();
        posXItem.OnListChanged  += (_, __) => UpdateUnit();
        posYItem.OnListChanged  += (_, __) => UpdateUnit();


        // The starting index comes from hud.isUnitKmph: true selects index 0 (Kmph) and false
        // selects index 1 (MPH), matching the order of the two labels.
        var kmphOrMphList = new UIMenuListItem(
            language.UnitType(),
            new List<object> { language.Kmph(), language.MPH() },
            hud.isUnitKmph ? 0 : 1
        );
        // The handler ignores the chosen index and calls UpdateUnit, which only saves the config.
        kmphOrMphList.OnListChanged += (_, __) => { UpdateUnit(); };
        unitMenu.AddItem(kmphOrMphList);

        return unitMenu;
        // no UpdateUnit() call here
    }
    /// <summary>
    /// Position and scale editor for the speed number, built the same way as the gear menu and
    /// saving through UpdateSpeedNumber.
    /// </summary>
    private UIMenu CreateSpeedometerNumberSubMenu()
    {
        var speedNumberMenu = new UIMenu(language.SpeedometerNumber(), language.NumSelectDigits());
        menuPool.Add(speedNumberMenu);
        SetMenuBanner(speedNumberMenu);

        var stepValues = new List<float> { 1f, 0.1f, 0.01f, 0.001f, 0.0001f, 0.00001f };
        var stepList = new UIMenuListItem(language.NumMove(), stepValues.Select(v => (object)v).ToList(), 3, language.NumMoveInfo());
        speedNumberMenu.AddItem(stepList);

        // Fixed at build time to 0.001f, as in the gear menu.
        float selectedStep = stepValues[stepList.Index];
        var numScaleItem = CreateStepListMenuItem(language.NumScale(), 0.1f, 2f, selectedStep, hud.speedNumberScale);
        var numPosXItem  = CreateStepListMenuItem(language.NumMove_X(),  0f,   1f, selectedStep, hud.speedNumberPosX);
        var numPosYItem  = CreateStepListMenuItem(language.NumMove_Y(),  0f,   1f, selectedStep, hud.speedNumberPosY);

        speedNumberMenu.AddItem(numScaleItem);
        speedNumberMenu.AddItem(numPosXItem);
        speedNumberMenu.AddItem(numPosYItem);

        // UpdateSpeedNumber, like UpdateGear, only calls hud.SaveConfig.
        stepList.OnListChanged       += (_, __) => UpdateSpeedNumber();
        numScaleItem.OnListChanged   += (_, __) => UpdateSpeedNumber();
        numPosXItem.OnListChanged    += (_, __) => UpdateSpeedNumber();
        numPosYItem.OnListChanged    += (_, __) => UpdateSpeedNumber();

        return speedNumberMenu;
    }

    /// <summary>
    /// Speed bar editor with four value items instead of three: width and height come before the
    /// two positions.
    /// </summary>
    private UIMenu CreateSpeedometerBarSubMenu()
    {
        var speedBarMenu = new UIMenu(language.SpeedometerBar(), language.BarSelectDigits());
        menuPool.Add(speedBarMenu);
        SetMenuBanner(speedBarMenu);

        var stepValues = new List<float> { 1f, 0.1f, 0.01f, 0.001f, 0.0001f, 0.00001f };
        var stepList = new UIMenuListItem(language.NumMove(), stepValues.Select(v => (object)v).ToList(), 3, language.NumMoveInfo());
        speedBarMenu.AddItem(stepList);

        float selectedStep = stepValues[stepList.Index];
        // Width and height get their own smaller pairs, 0.001f and 0.3f, and 0.001f and 0.1f,
        // while X and Y keep 0f and 1f; all four start at step 0.001f from index 3.
        var barWidthItem  = CreateStepListMenuItem(language.BarWidth(),  0.001f, 0.3f, selectedStep, hud.speedBarWidth);
        var barHeightItem = CreateStepListMenuItem(language.BarHeight(), 0.001f, 0.1f,  selectedStep, hud.speedBarHeight);
        var barPosXItem   = CreateStepListMenuItem(language.Move_X(),   0f,    1f,     selectedStep, hud.speedBarPosX);
        var barPosYItem   = CreateStepListMenuItem(language.Move_Y(),   0f,    1f,     selectedStep, hud.speedBarPosY);

        speedBarMenu.AddItem(barWidthItem);
        speedBarMenu.AddItem(barHeightItem);
        speedBarMenu.AddItem(barPosXItem);
        speedBarMenu.AddItem(barPosYItem);

        stepList.OnListChanged += (_, __) => UpdateSpeedBar();
        barWidthItem.OnListChanged += (_, __) => UpdateSpeedBar();
        barHeightItem.OnListChanged += (_, __) => UpdateSpeedBar();
        barPosXItem.OnListChanged  += (_, __) => UpdateSpeedBar();
        barPosYItem.OnListChanged  += (_, __) => UpdateSpeedBar();

        return speedBarMenu;
    }
    /// <summary>
    /// Colour theme menu: one list per HUD bar, nine in all, each offering every name in colorNames
    /// and opening on that bar's current colour.
    /// </summary>
    private UIMenu CreateColorSubMenu()
    {
        UIMenu ColorMenu = new UIMenu(language.Themes(), language.SelectColor());
        menuPool.Add(ColorMenu);

        // Unlike the other builders this menu skips SetMenuBanner and sets its own Sprite header,
        // 431 by 107 at the origin, with the two language strings as the sprite's texture
        // dictionary and name.
        Sprite customHeader = new Sprite(language.HudHeader(), language.DefBgName(), new Point(0, 0), new Size(431, 107));
        ColorMenu.SetBannerType(customHeader);

        // GetColorIndex turns the stored colour into its position in colorNames so the list opens
        // on it; the same projection of colorNames is rebuilt for each bar.
        UIMenuListItem healthColorItem = new UIMenuListItem(
            language.HealthBar(),
            colorNames.Select(color => (object)color).ToList(),
            GetColorIndex(hud.healthBarColor)
        );
        // Each list gets its own named handler wrapped in ItemListEvent, so a change reaches only
        // the handler for that bar.
        healthColorItem.OnListChanged += new ItemListEvent(OnHealthBarColorChanged);
        ColorMenu.AddItem(healthColorItem);

        UIMenuListItem armourColorItem = new UIMenuListItem(
            language.ArmourBar(),
            colorNames.Select(color => (object)color).ToList(),
            GetColorIndex(hud.armourBarColor)
        );
        armourColorItem.OnListChanged += new ItemListEvent(OnArmourBarColorChanged);
        ColorMenu.AddItem(armourColorItem);

        UIMenuListItem hungerColorItem = new UIMenuListItem(
            language.HungerBar(),
            colorNames.Select(color => (object)color).ToList(),
            GetColorIndex(hud.hungerBarColor)
        );
        hungerColorItem.OnListChanged += new ItemListEvent(OnHungerBarColorChanged);
        ColorMenu.AddItem(hungerColorItem);

        UIMenuListItem thirstColorItem = new UIMenuListItem(
            language.ThirstBar(),
            colorNames.Select(color => (object)color).ToList(),
            GetColorIndex(hud.thirstBarColor)
        );
        thirstColorItem.OnListChanged += new ItemListEvent(OnThirstBarColorChanged);
        ColorMenu.AddItem(thirstColorItem);

        UIMenuListItem staminaColorItem = new UIMenuListItem(
            language.StaminaColor(),
            colorNames.Select(color => (object)color).ToList(),
            GetColorIndex(hud.staminaBarColor)
        );
        staminaColorItem.OnListChanged += new ItemListEvent(OnStaminaBarColorChanged);
        ColorMenu.AddItem(staminaColorItem);

        // The oxygen row reads hud.lungBarColor and reports to OnLungBarColorChanged.
        UIMenuListItem oxygenColorItem = new UIMenuListItem(
            language.OxygenBar(),
            colorNames.Select(color => (object)color).ToList(),
            GetColorIndex(hud.lungBarColor)
        );
        oxygenColorItem.OnListChanged += new ItemListEvent(OnLungBarColorChanged);
        ColorMenu.AddItem(oxygenColorItem);

        UIMenuListItem stressColorItem = new UIMenuListItem(
            language.StressBar(),
            colorNames.Select(color => (object)color).ToList(),
            GetColorIndex(hud.stressBarColor)
        );
        stressColorItem.OnListChanged += new ItemListEvent(OnStressBarColorChanged);
        ColorMenu.AddItem(stressColorItem);

        UIMenuListItem fuelColorItem = new UIMenuListItem(
            language.FuelBar(),
            colorNames.Select(color => (object)color).ToList(),
            GetColorIndex(hud.fuelBarColor)
        );
        fuelColorItem.OnListChanged += new ItemListEvent(OnFuelBarColorChanged);
        ColorMenu.AddItem(fuelColorItem);

        UIMenuListItem batteryColorItem = new UIMenuListItem(
            language.BatteryBar(),
            colorNames.Select(color => (object)color).ToList(),
            GetColorIndex(hud.batteryBarColor)
        );
        batteryColorItem.OnListChanged += new ItemListEvent(OnbatteryBarColorChanged);
        ColorMenu.AddItem(batteryColorItem);

        return ColorMenu;
    }
    /// <summary>
    /// Mileage header editor: step list, then X, Y and scale in that order, unlike the scale-first
    /// order of the gear, unit and number menus.
    /// </summary>
    private UIMenu CreateMileageSubMenu()
    {
        var mileageMenu = new UIMenu(language.MileageConfiguration(), language.MileageSelectDigits());
        menuPool.Add(mileageMenu);
        SetMenuBanner(mileageMenu);

        var stepValues = new List<float> { 1f, 0.1f, 0.01f, 0.001f, 0.0001f, 0.00001f };
        var stepList = new UIMenuListItem(language.NumMove(), stepValues.Select(v => (object)v).ToList(), 3, language.NumMoveInfo());
        mileageMenu.AddItem(stepList);

        // Index 3 again gives a build-time step of 0.001f.
        float selectedStep = stepValues[stepList.Index];

        // create items
        var posXItem   = CreateStepListMenuItem(language.Move_X(),    0f,  1f, selectedStep, hud.MileageHeaderPosX);
        var posYItem   = CreateStepListMenuItem(language.Move_Y(),    0f,  1f, selectedStep, hud.MileageHeaderPosY);
        // Scale gets the pair 0.1f and 2f, the positions 0f and 1f.
        var scaleItem  = CreateStepListMenuItem(language.MileageScale(), 0.1f, 2f, selectedStep, hud.MileageHeaderScale);


        mileageMenu.AddItem(posXItem);
        mileageMenu.AddItem(posYItem);
        mileageMenu.AddItem(scaleItem);

        // Attach the event handlers so changes can update the value universally
        stepList.OnListChanged += (_, __) => UpdateMileage();
        posXItem.OnListChanged   += (_, __) => UpdateMileage();
        posYItem.OnListChanged   += (_, __) => UpdateMileage();
        // UpdateMileage calls hud.ApplyMileageHeaderSettings before saving, the only Update method
        // here that does more than save.
        scaleItem.OnListChanged  += (_, __) => UpdateMileage();

        return mileageMenu;
    }
    /// <summary>
    /// Minimap border editor: a visibility checkbox, a style list, then a finer step list and four
    /// position and size items, all saving through UpdateMinimap.
    /// </summary>
    private UIMenu CreateMinimapSubMenu()
    {
        var MinimapMenu = new UIMenu(language.MinimapBorder(), language.MinimapSelectDigits());
        menuPool.Add(MinimapMenu);
        SetMenuBanner(MinimapMenu);

        var isMinimapBorderVisibleItem = new UIMenuCheckboxItem(language.Show(), hud.isMinimapBorderVisible);
        // The checkbox calls UpdateMinimap directly rather than going through BindMiscCheckbox, so
        // it saves through SaveMinimapConfig and not SaveConfig.
        isMinimapBorderVisibleItem.CheckboxEvent += (_, __) =>  UpdateMinimap();
        MinimapMenu.AddItem(isMinimapBorderVisibleItem);
        

        // The style list shows hud.minimapBorderStyles and opens on the position of the current
        // hud.minimapBorderStyle within it.
        var borderStyle = new UIMenuListItem(language.WebsiteStyle(), hud.minimapBorderStyles.Select(v => (object)v).ToList(), hud.minimapBorderStyles.IndexOf(hud.minimapBorderStyle));
        borderStyle.OnListChanged += (_, __) =>
        {
            UpdateMinimap();            
        };
        MinimapMenu.AddItem(borderStyle);

        // This step list has seven values, down to 0.000001f, and starts at index 2, so the four
        // items are built with a step of 0.01f rather than the 0.001f used elsewhere; it also has
        // no description text.
        var stepValues = new List<float> { 1f, 0.1f, 0.01f, 0.001f, 0.0001f, 0.00001f,0.000001f };
        var stepList = new UIMenuListItem(language.NumMove(), stepValues.Select(v => (object)v).ToList(),2);
        MinimapMenu.AddItem(stepList);

        float selectedStep = stepValues[stepList.Index];

        // create items
        var posXItem   = CreateStepListMenuItem(language.Move_X(),      0f, 1f, selectedStep, hud.minimapBorderPosX);
        var posYItem   = CreateStepListMenuItem(language.Move_Y(),      0f, 1f, selectedStep, hud.minimapBorderPosY);
        // Width and height get the pair 0.1f and 0.5f, while the positions keep 0f and 1f.
        var widthItem  = CreateStepListMenuItem(language.BarWidth(),  0.1f, 0.5f, selectedStep, hud.minimapBorderWidth);
        var heightItem = CreateStepListMenuItem(language.BarHeight(), 0.1f, 0.5f, selectedStep, hud.minimapBorderHeight);

        // Handlers are attached here before the items are added, the reverse of the other
        // builders.
        stepList.OnListChanged  += (_, __) => UpdateMinimap();
        posXItem.OnListChanged  += (_, __) => UpdateMinimap();
        posYItem.OnListChanged  += (_, __) => UpdateMinimap();
        widthItem.OnListChanged += (_, __) => UpdateMinimap();
        heightItem.OnListChanged+= (_, __) => UpdateMinimap();

        MinimapMenu.AddItem(posXItem);
        MinimapMenu.AddItem(posYItem);
        MinimapMenu.AddItem(widthItem);
        MinimapMenu.AddItem(heightItem);


        return MinimapMenu;
    }

    /// <summary>
    /// Miscellaneous options: seat belt mode, value or percentage text, two bar directions, three
    /// feature checkboxes and one Show or Hide list per blip category.
    /// </summary>
    private UIMenu CreateMiscSubMenu()
    {
        var miscMenu = new UIMenu(language.Misc(), language.ChoiceWords());
        menuPool.Add(miscMenu);
        SetMenuBanner(miscMenu);

        // seatBeltType counts from 1 here, so subtracting 1 gives the list index: type 1 opens on
        // Toggle (index 0) and type 2 on Hold (index 1).
        UIMenuListItem seatBeltList = new UIMenuListItem(language.SeatBelt(), new List<object>() { language.Toggle(), language.Hold() }, hud.seatBeltType - 1, language.Seatbeltinfo());
        // The list items in this menu attach their handlers directly and do not pass through
        // BindMiscCheckbox, so this method adds no SaveConfig call for them.
        seatBeltList.OnListChanged += OnSeatBeltTypeChanged;

        miscMenu.AddItem(seatBeltList);

        // showTextPercentage true selects index 1 and false selects index 0.
        UIMenuListItem showTextPercentageItem = new UIMenuListItem(language.play_Text(), new List<object>() { language.value(), language.percentage() }, hud.showTextPercentage ? 1 : 0);
        showTextPercentageItem.OnListChanged += OnShowtextPercentageChanged;

        miscMenu.AddItem(showTextPercentageItem);

        // selectedBarDirection is used directly as the list index: 0 is horizontal and 1 is
        // vertical.
        UIMenuListItem directionListItem = new UIMenuListItem(language.BarDir(),new List<object>() { language.horizontal(), language.vertical() }, hud.selectedBarDirection);
        directionListItem.OnListChanged += OnHudDirectionChanged;

        miscMenu.AddItem(directionListItem);

        // The speedometer bar direction reuses the same two labels and, like the list above, uses
        // hud.selectedfbBarDirection directly as the index.
        UIMenuListItem directionFBItem = new UIMenuListItem(language.SpeedoBarDir(), new List<object>() { language.horizontal(), language.vertical() }, hud.selectedfbBarDirection);
        directionFBItem.OnListChanged += OnfbHudDirectionChanged;

        miscMenu.AddItem(directionFBItem);


        // The three checkboxes in this menu go through BindMiscCheckbox, so each toggle runs its
        // callback and then hud.SaveConfig.
        var enableNPCInteractItem = BindMiscCheckbox(language.Enable_NPC_Interact(), hud.enableNPCInteract, OnUiSwitchCheckboxChanged);
        miscMenu.AddItem(enableNPCInteractItem);

                    // 1) Create a checkbox bound to whether GYM is enabled.
                // 2) Toggle it and disable or enable your custom module accordingly.
        var enableGymItem = BindMiscCheckbox(language.Gym(), GymMod.IsGymEnabled(), OnGymSystemCheckboxChanged);
        miscMenu.AddItem(enableGymItem);

        var mileageEnableItem = BindMiscCheckbox(language.Enable_Mile(), hud.enableMileageSystem, OnMileageSystemCheckboxChanged);

        miscMenu.AddItem(mileageEnableItem);

        // Blip lists start at index 0 (Show) when the flag is true and index 1 (Hide) when it is
        // false.
        var showShopBlipsItem = new UIMenuListItem(language.Shop_Show(), new List<object> {language.Show(), language.Hide() }, hud.showShopBlips ? 0 : 1);
        showShopBlipsItem.OnListChanged += OnShopBlipsChanged;

        miscMenu.AddItem(showShopBlipsItem);

        var showFruitStandBlipsItem = new UIMenuListItem(language.FruitStand(), new List<object> { language.Show(), language.Hide() }, hud.showFruitStandBlips ? 0 : 1);
        showFruitStandBlipsItem.OnListChanged += OnFruitStandBlipsChanged;

        miscMenu.AddItem(showFruitStandBlipsItem);

        var showFuelBlipsItem = new UIMenuListItem(language.Fuel(), new List<object> { language.Show(), language.Hide() }, hud.showFuelBlips ? 0 : 1);
        showFuelBlipsItem.OnListChanged += OnFuelBlipsChanged;

        var showmFuelBlipsItem = new UIMenuListItem(language.mFuel(), new List<object> { language.Show(), language.Hide() }, hud.showmFuelBlips ? 0 : 1);
        showmFuelBlipsItem.OnListChanged += OnmFuelBlipsChanged;

        var showChargerBlipsItem = new UIMenuListItem(language.Charger(), new List<object> { language.Show(), language.Hide() }, hud.showChargerBlips ? 0 : 1);
        showChargerBlipsItem.OnListChanged += OnChargerBlipsChanged;

        // Items appear in the order they are added, not created: Charger is listed before Fuel and
        // mFuel even though it is built after them.
        miscMenu.AddItem(showChargerBlipsItem);
        miscMenu.AddItem(showFuelBlipsItem);
        miscMenu.AddItem(showmFuelBlipsItem);

        var showPharmacyBlips = new UIMenuListItem(language.Pharmacy(), new List<object> { language.Show(), language.Hide() }, hud.showPharmacyBlips ? 0 : 1);
        showPharmacyBlips.OnListChanged += OnPharmacyBlipsChanged;

        miscMenu.AddItem(showPharmacyBlips);

        var showMotelBlipsItem = new UIMenuListItem(language.Motel(), new List<object> { language.Show(), language.Hide() }, hud.showMotelBlips ? 0 : 1);
        showMotelBlipsItem.OnListChanged += OnMotelBlipsChanged;

        miscMenu.AddItem(showMotelBlipsItem);

        var showBankBlipsItem = new UIMenuListItem(language.banksAtms(), new List<object> { language.Show(), language.Hide() }, hud.showBankBlips ? 0 : 1);
        showBankBlipsItem.OnListChanged += OnBankBlipsChanged;

        miscMenu.AddItem(showBankBlipsItem);

        return miscMenu;
    }

    /// <summary>
    /// Shared by the misc, HUD toggle and icon toggle menus. The callback runs before SaveConfig so
    /// the file gets the new value.
    /// </summary>
    private UIMenuCheckboxItem BindMiscCheckbox(string text, bool currentValue, Action<bool> onToggle)
    {
        // The checkbox starts in currentValue; the event's sender is ignored and only the new
        // checked state is passed on.
        var item = new UIMenuCheckboxItem(text, currentValue);
        item.CheckboxEvent += (_, isChecked) =>
        {
            // Runs first so the hud field already holds the new value when SaveConfig writes it.
            onToggle(isChecked);
            hud.SaveConfig();
        };
        return item;
    }
    /// <summary>
    /// HUD element visibility menu: eighteen checkboxes, each seeded from a hud visibility flag and
    /// saved through BindMiscCheckbox, followed by an item that opens the icon submenu.
    /// </summary>
    private UIMenu CreateHudToggleSubMenu()
    {
        var HudToggleMenu = new UIMenu(language.HudToggles(), language.IconSettings());
        menuPool.Add(HudToggleMenu);
        SetMenuBanner(HudToggleMenu);

        // Wrapping the handler in new Action<bool> is the explicit form of the method group
        // conversion the misc menu uses; both produce the same delegate.
        var cashToggleItem = BindMiscCheckbox(language.Cash(), hud.isCashVisible, new Action<bool>(OnCashCheckboxChanged));
        HudToggleMenu.AddItem(cashToggleItem);

        var mainHealthToggleItem = BindMiscCheckbox(language.HealthBar(), hud.isHealthBarVisible, new Action<bool>(OnHealthCheckboxChanged));
        HudToggleMenu.AddItem(mainHealthToggleItem);

        var mainArmourToggleItem = BindMiscCheckbox(language.ArmourBar(), hud.isArmourBarVisible, new Action<bool>(OnArmourCheckboxChanged));
        HudToggleMenu.AddItem(mainArmourToggleItem);

        var mainHungerToggleItem = BindMiscCheckbox(language.HungerBar(), hud.isHungerBarVisible, new Action<bool>(OnHungerCheckboxChanged));
        HudToggleMenu.AddItem(mainHungerToggleItem);

        var mainThirstToggleItem = BindMiscCheckbox(language.ThirstBar(), hud.isThirstBarVisible, new Action<bool>(OnThirstCheckboxChanged));
        HudToggleMenu.AddItem(mainThirstToggleItem);
        
        var mainRunningToggleItem = BindMiscCheckbox(language.RunningBar(), hud.isRunningBarVisible, new Action<bool>(OnRunningCheckboxChanged));
        HudToggleMenu.AddItem(mainRunningToggleItem);

        var mainLungToggleItem = BindMiscCheckbox(language.OxygenBar(), hud.isLungBarVisible, new Action<bool>(OnLungCheckboxChanged));
        HudToggleMenu.AddItem(mainLungToggleItem);

        var mainStressToggleItem = BindMiscCheckbox(language.StressBar(), hud.isStressBarVisible, new Action<bool>(OnStressCheckboxChanged));
        HudToggleMenu.AddItem(mainStressToggleItem);

        var speedFuelToggleItem = BindMiscCheckbox(language.FuelBar(), hud.isFuelBarVisible, new Action<bool>(OnFuelCheckboxChanged));
        HudToggleMenu.AddItem(speedFuelToggleItem);

        var speedBatteryToggleItem = BindMiscCheckbox(language.BatteryBar(), hud.isBatteryBarVisible, new Action<bool>(OnBatteryCheckboxChanged));
        HudToggleMenu.AddItem(speedBatteryToggleItem);

        var speedSeatBeltToggleItem = BindMiscCheckbox(language.SeatBeltStatus(), hud.isSeatBeltVisible, new Action<bool>(OnSeatBeltCheckboxChanged));
        HudToggleMenu.AddItem(speedSeatBeltToggleItem);

        var speedEngineToggleItem = BindMiscCheckbox(language.Engine(), hud.isEngineVisible, new Action<bool>(OnEngineCheckboxChanged));
        HudToggleMenu.AddItem(speedEngineToggleItem);

        var speedBodyHealthToggleItem = BindMiscCheckbox(language.BodyHealth(), hud.isBodyHealthVisible, new Action<bool>(OnBodyHealthCheckboxChanged));
        HudToggleMenu.AddItem(speedBodyHealthToggleItem);

        // Main lights come before the high beam here, whereas the icon menu lists the light icon
        // before the main lights icon.
        var speedMainToggleItem = BindMiscCheckbox(language.MainLights(), hud.isMainVisible, new Action<bool>(OnMainCheckboxChanged));
        HudToggleMenu.AddItem(speedMainToggleItem);

        var speedLightToggleItem = BindMiscCheckbox(language.HighBeam(), hud.isLightVisible, new Action<bool>(OnLightCheckboxChanged));
        HudToggleMenu.AddItem(speedLightToggleItem);

        var speedometerToggleItem = BindMiscCheckbox(language.Speedometer(), hud.isSpeedometerVisible, new Action<bool>(OnSpeedometerCheckboxChanged));
        HudToggleMenu.AddItem(speedometerToggleItem);

        var speedometerBarToggleItem = BindMiscCheckbox(language.SpeedBar(), hud.isSpeedometerBarVisible, new Action<bool>(OnSpeedometerBarCheckboxChanged));
        HudToggleMenu.AddItem(speedometerBarToggleItem);

        var gearToggleItem = BindMiscCheckbox(language.GearIndicator(), hud.isGearVisible, new Action<bool>(OnGearCheckboxChanged));
        HudToggleMenu.AddItem(gearToggleItem);


        // Create a UIMenuItem that will open the icon submenu when activated.
        var hudToggleMenuItem = new UIMenuItem(language.IconHud());
        // The right label marks this row as one that opens a submenu rather than toggling a value.
        hudToggleMenuItem.SetRightLabel(language.OpenMenu());
        HudToggleMenu.AddItem(hudToggleMenuItem);

        // CreateIconHudSubMenu runs as part of this call, so the icon menu is built and added to
        // menuPool whenever this builder runs; BindMenuToItem makes selecting hudToggleMenuItem
        // open it.
        HudToggleMenu.BindMenuToItem(CreateIconHudSubMenu(), hudToggleMenuItem);

        return HudToggleMenu;
    }

    /// <summary>
    /// Icon visibility menu: fourteen checkboxes, each seeded from a hud icon visibility flag and
    /// saved through BindMiscCheckbox.
    /// </summary>
    private UIMenu CreateIconHudSubMenu()
    {
        var IconToggleMenu = new UIMenu(language.IconHudToggles(), language.IconStatusSettings());
        menuPool.Add(IconToggleMenu);
        SetMenuBanner(IconToggleMenu);

        // Create toggles and add to the menu
        var iconHealthToggleItem = BindMiscCheckbox(language.HealthIcon(), hud.isHealthIconVisible, new Action<bool>(OnHealthIconCheckboxChanged));
        IconToggleMenu.AddItem(iconHealthToggleItem);

        var iconArmourToggleItem = BindMiscCheckbox(language.ArmourIcon(), hud.isArmourIconVisible, new Action<bool>(OnArmourIconCheckboxChanged));
        IconToggleMenu.AddItem(iconArmourToggleItem);

        var iconHungerToggleItem = BindMiscCheckbox(language.HungerIcon(), hud.isHungerIconVisible, new Action<bool>(OnHungerIconCheckboxChanged));
        IconToggleMenu.AddItem(iconHungerToggleItem);

        var iconThirstToggleItem = BindMiscCheckbox(language.ThirstIcon(), hud.isThirstIconVisible, new Action<bool>(OnThirstIconCheckboxChanged));
        IconToggleMenu.AddItem(iconThirstToggleItem);

        var iconFuelToggleItem = BindMiscCheckbox(language.FuelIcon(), hud.isFuelIconVisible, new Action<bool>(OnFuelIconCheckboxChanged));
        IconToggleMenu.AddItem(iconFuelToggleItem);

        var iconBatteryToggleItem = BindMiscCheckbox(language.mFuelIcon(), hud.isBatteryIconVisible, new Action<bool>(OnBatteryIconCheckboxChanged));
        IconToggleMenu.AddItem(iconBatteryToggleItem);

        var iconSeatBeltToggleItem = BindMiscCheckbox(language.SeatBeltIcon(), hud.isSeatBeltIconVisible, new Action<bool>(OnSeatBeltIconCheckboxChanged));
        IconToggleMenu.AddItem(iconSeatBeltToggleItem);

        var iconEngineToggleItem = BindMiscCheckbox(language.EngineIcon(), hud.isEngineIconVisible, new Action<bool>(OnEngineIconCheckboxChanged));
        IconToggleMenu.AddItem(iconEngineToggleItem);

        var iconBodyHealthToggleItem = BindMiscCheckbox(language.BodyHealthIcon(), hud.isBodyHealthIconVisible, new Action<bool>(OnBodyHealthIconCheckboxChanged));
        IconToggleMenu.AddItem(iconBodyHealthToggleItem);

        var iconLightToggleItem = BindMiscCheckbox(language.LightsIcon(), hud.isLightIconVisible, new Action<bool>(OnLightIconCheckboxChanged));
        IconToggleMenu.AddItem(iconLightToggleItem);

        var iconMainToggleItem = BindMiscCheckbox(language.MainLightsIcon(), hud.isMainIconVisible, new Action<bool>(OnMainIconCheckboxChanged));
        IconToggleMenu.AddItem(iconMainToggleItem);

        var iconRunningToggleItem = BindMiscCheckbox(language.RunningIcon(), hud.isRunningIconVisible, new Action<bool>(OnRunningIconCheckboxChanged));
        IconToggleMenu.AddItem(iconRunningToggleItem);

        var iconLungToggleItem = BindMiscCheckbox(language.LungIcon(), hud.isLungIconVisible, new Action<bool>(OnLungIconCheckboxChanged));
        IconToggleMenu.AddItem(iconLungToggleItem);

        var iconStressToggleItem = BindMiscCheckbox(language.StressIcon(), hud.isStressIconVisible, new Action<bool>(OnStressIconCheckboxChanged));
        IconToggleMenu.AddItem(iconStressToggleItem);

        return IconToggleMenu;

    }
    /// <summary>
    /// Flips the referenced flag and saves straight away; because it takes ref, the caller must
    /// pass a field or local, not a property.
    /// </summary>
    void Toggle(ref bool value)
    {
        value = !value;
        hud.SaveConfig();
    }

    /// <summary>
    /// Keeps the text before the first '[' and trims it, so a label such as "Health [On]" becomes
    /// "Health"; Split always returns at least one element, so index 0 exists even when there is no
    /// bracket.
    /// </summary>
    private void UpdateListLabel(UIMenuListItem item, bool isVisible)
    {
        string baseLabel = item.Text.Split(new[] { '[' })[0].Trim();
        item.Text = baseLabel ?? language.StatusBar();
    }

    /// <summary>
    /// Reports whether any menu registered with menuPool is open, including every submenu built
    /// above.
    /// </summary>
    public bool IsAnyMenuOpen()
    {
        return menuPool.IsAnyMenuOpen();
    }

    public void ToggleHudMenu()
    {
        // Closes every open menu of the settings (the main menu or a submenu), or opens the main menu.
        if (menuPool.IsAnyMenuOpen()) menuPool.CloseAllMenus(); else mainMenu.Visible = true;
    }

    /// <summary>
    /// Applies the first cash preset; the second and combined versions below differ only in the
    /// preset type they pass.
    /// </summary>
    void DoCashReset()
    {
        hud.ApplyCashPreset(VHud_Mod.CashPresetType.PreCashOne);
    }

    void DoCashReset2()
    {
        hud.ApplyCashPreset(VHud_Mod.CashPresetType.PreCashTwo);
    }

    void DoCashResetAll()
    {
        hud.ApplyCashPreset(VHud_Mod.CashPresetType.PreCashCombined);
    }

    /// <summary>
    /// Goes through hud.ApplyPreset, separate from the ApplyCashPreset calls above.
    /// </summary>
    void DoLoadConfigOne()
    {
        hud.ApplyPreset(VHud_Mod.PresetType.PreOne);
    }

    // The older gear, unit, speed, mileage and minimap builders above (the root menu uses HudMenuManager.SpeedometerItems.cs's)
    // save what is set, as the fuller copies do.
    private void UpdateGear() => hud.SaveConfig();
    private void UpdateUnit() => hud.SaveConfig();
    private void UpdateSpeedNumber() => hud.SaveConfig();
    private void UpdateSpeedBar() => hud.SaveConfig();
    /// <summary>
    /// Applies the mileage header settings before saving so the saved config and the header agree.
    /// </summary>
    private void UpdateMileage() { hud.ApplyMileageHeaderSettings(); hud.SaveConfig(); }
    /// <summary>
    /// The minimap writes through hud.SaveMinimapConfig instead of SaveConfig.
    /// </summary>
    private void UpdateMinimap() => hud.SaveMinimapConfig();
  
}
