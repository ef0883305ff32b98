/*
 * Builds the NativeUI menus that let a player resize HUD elements, and writes each new value back
 * through setter methods that take the shared hud object. interfaceMenu creates the parent menu
 * and immediately calls every submenu builder. Each builder creates a UIMenu, registers it in
 * menuPool and sets its banner. It then adds a step selector followed by value lists seeded from
 * the current hud fields. A value list's OnListChanged handler passes the change to the matching
 * Set... method, together with the element and its TextMeasure or size entries. Changing the step
 * selector only calls RefreshMenu. Because every builder reads hud fields and calls menuPool.Add,
 * both must exist before interfaceMenu runs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using NativeUI;

public partial class HudMenuManager
{
    /// <summary>
    /// Builds the top menu with 17 entries, one per submenu, in the order of the list below; that
    /// list order is also the on-screen order.
    /// </summary>
    private UIMenu interfaceMenu() {
        var menu = new UIMenu(I18n.VHud_Hud_Interface.Name, I18n.VHud_Hud_Interface.Desc);
        // Every menu goes into menuPool: this parent, and each child that the builders register
        // themselves. The pool is what NativeUI processes and draws, so a menu left out of it
        // would not appear alongside the others.
        menuPool.Add(menu);
        // The banner sprite comes from the launcher's texture dictionary and is drawn at the
        // origin at 431 by 107. The submenus use SetMenuBanner instead of building their own
        // sprite.
        Sprite bekgrond = new Sprite(I18n.VHud_Launcher.BannerDict, I18n.VHud_Launcher.BannerFile, new System.Drawing.Point(0, 0), new System.Drawing.Size(431, 107));
        menu.SetBannerType(bekgrond);
        
        // Each pair is a display label and the builder for its submenu, passed as a method group.
        // Adding a row here only needs a new method returning UIMenu; the loop below does the
        // wiring.
        var submenus = new List<(string, Func<UIMenu>)>
        {
            (I18n.VHud_Info.Info, infoMenu),
            (I18n.VHud_Icon.Icon, iconMenu),
            (I18n.VHud_Hud_Text.Text, textMenu),
            (I18n.VHud_Hud_Text.Health, healthBarColorMenu),
            (I18n.VHud_Hud_Text.Armour, armourBarColorMenu),
            (I18n.VHud_Hud_Text.Hunger, hungerBarColorMenu),
            (I18n.VHud_Hud_Text.Thirst, thristBarColorMenu),
            (I18n.VHud_Hud_Text.Running, runningBarColorMenu),
            (I18n.VHud_Hud_Text.Lung, lungBarColorMenu),
            (I18n.VHud_Hud_Text.Stress, CreateStressMenu),
            (I18n.VHud_Hud_Text.Fuel, CreateFuelMenu),
            (I18n.VHud_Hud_Text.Battery, CreateBatteryMenu),
            (I18n.VHud_Hud_Text.SeatBelt, CreateSeatBeltMenu),
            (I18n.VHud_Hud_Text.Engine, CreateEngineHealthMenu),
            (I18n.VHud_Hud_Text.BodyHealth, CreateBodyHealthMenu),
            (I18n.VHud_Hud_Text.Light, CreateLightsMenu),
            (I18n.VHud_Hud_Text.MainIcon, CreateMainBarMenu),
        };

        foreach (var (name, func) in submenus)
        {
            // The entry carries a right-hand click hint. It is added to the parent before its
            // submenu is built, so the parent's order follows this list even though each builder
            // fills its own menu.
            var item = new UIMenuItem(name);
            item.SetRightLabel(I18n.VHud_Common.ClicktoEnter);
            menu.AddItem(item);
            // func() runs right away, not when the entry is clicked. Each submenu therefore reads
            // its hud values now, so later changes to those values are not reflected in its lists.
            var submenu = func();
            // sizeMenus collects every submenu built here. BindMenuToItem then makes selecting the
            // entry open that submenu.
            sizeMenus.Add(submenu);
            menu.BindMenuToItem(submenu, item);
        }

        return menu;
    }


    /// <summary>
    /// Fills listItem with floats running from start up to end in increments of step, then selects
    /// the index that FindClosestIndex returns for value. step must be greater than zero, or i
    /// never passes end and the loop does not finish. The running sum is kept as a float, so
    /// entries after the first may differ slightly from exact multiples. Whether end itself is
    /// included depends on that rounding. With start 0.1, end 0.5 and step 0.1, the list holds
    /// roughly five entries.
    /// </summary>
    private void SetListItems(UIMenuListItem listItem, float start, float end, float step, float value)
    {
        var items = new List<object>();
        // Values are boxed as object because UIMenuListItem.Items is a List<object>. Handlers
        // elsewhere cast SelectedItem back to float, which requires entries of that type.
        for (var i = start; i <= end; i += step) items.Add(i);
        listItem.Items = items;
        var index = FindClosestIndex(items, value);
        listItem.Index = index;
    }

    /// <summary>
    /// Builds the icon-size submenu: a step selector, then a width list and a height list for each
    /// of fourteen icons, 29 items in all.
    /// </summary>
    private UIMenu iconMenu()
    {
        var menu = new UIMenu(I18n.VHud_Icon.IconSetting, I18n.VHud_Icon.IconMenuDesc);
        menuPool.Add(menu);
        SetMenuBanner(menu);

        // 显示步长选择
        List<float> availableSteps = new List<float> { 1f, 0.1f, 0.01f, 0.001f, 0.0001f, 0.00001f };

        // 显示步长值
        var displayStepValue = new UIMenuListItem(I18n.VHud_Common.StepValue, availableSteps.Select(x => (object)x).ToList(), 3, I18n.VHud_Common.StepValueDesc);
        // The selector starts at index 3, which is 0.001 in availableSteps. The default index is
        // read back through availableSteps, so the index must stay within that list.
        menu.AddItem(displayStepValue);

        // 默认步长
        var step = availableSteps[displayStepValue.Index];

        // 初始化列表项
        var localizationItems = new List<UIMenuListItem>();
        // step is read once, here, so every list in this menu is built with the step selected at
        // construction. The selector's handler only calls RefreshMenu and changes none of these
        // lists itself. Icon lists span 0.001 to 0.1 and start near the icon's current hud field.
        var health_icon_width = CreateStepListMenuItem(I18n.VHud_Icon.HealthIconWidth, 0.001f, 0.1f, step, hud.healthIconWidth);
        var health_icon_height = CreateStepListMenuItem(I18n.VHud_Icon.HealthIconHeight, 0.001f, 0.1f, step, hud.healthIconHeight);
        localizationItems.Add(health_icon_width);
        localizationItems.Add(health_icon_height);

        var armour_icon_width = CreateStepListMenuItem(I18n.VHud_Icon.ArmourIconWidth, 0.001f, 0.1f, step, hud.armourIconWidth);
        var armour_icon_height = CreateStepListMenuItem(I18n.VHud_Icon.ArmourIconHeight, 0.001f, 0.1f, step, hud.armourIconHeight);
        localizationItems.Add(armour_icon_width);
        localizationItems.Add(armour_icon_height);

        var hunger_icon_width = CreateStepListMenuItem(I18n.VHud_Icon.FoodIconWidth, 0.001f, 0.1f, step, hud.hungerIconWidth);
        var hunger_icon_height = CreateStepListMenuItem(I18n.VHud_Icon.FoodIconHeight, 0.001f, 0.1f, step, hud.hungerIconHeight);
        localizationItems.Add(hunger_icon_width);
        localizationItems.Add(hunger_icon_height);

        var thirst_icon_width = CreateStepListMenuItem(I18n.VHud_Icon.WaterIconWidth, 0.001f, 0.1f, step, hud.thirstIconWidth);
        var thirst_icon_height = CreateStepListMenuItem(I18n.VHud_Icon.WaterIconHeight, 0.001f, 0.1f, step, hud.thirstIconHeight);
        localizationItems.Add(thirst_icon_width);
        localizationItems.Add(thirst_icon_height);
        
        var fuel_icon_width = CreateStepListMenuItem(I18n.VHud_Icon.FuelIconWidth, 0.001f, 0.1f, step, hud.fuelIconWidth);
        var fuel_icon_height = CreateStepListMenuItem(I18n.VHud_Icon.FuelIconHeight, 0.001f, 0.1f, step, hud.fuelIconHeight);
        localizationItems.Add(fuel_icon_width);
        localizationItems.Add(fuel_icon_height);

        var battery_icon_width = CreateStepListMenuItem(I18n.VHud_Icon.BatteryIconWidth, 0.001f, 0.1f, step, hud.batteryIconWidth);
        var battery_icon_height = CreateStepListMenuItem(I18n.VHud_Icon.BatteryIconHeight, 0.001f, 0.1f, step, hud.batteryIconHeight);
        localizationItems.Add(battery_icon_width);
        localizationItems.Add(battery_icon_height);

        var seat_belt_icon_width = CreateStepListMenuItem(I18n.VHud_Icon.SeatbeltIconWidth, 0.001f, 0.1f, step, hud.seatBeltIconWidth);
        var seat_belt_icon_height = CreateStepListMenuItem(I18n.VHud_Icon.SeatbeltIconHeight, 0.001f, 0.1f, step, hud.seatBeltIconHeight);
        localizationItems.Add(seat_belt_icon_width);
        localizationItems.Add(seat_belt_icon_height);

        var engine_icon_width = CreateStepListMenuItem(I18n.VHud_Icon.EngineIconWidth, 0.001f, 0.1f, step, hud.engineIconWidth);
        var engine_icon_height = CreateStepListMenuItem(I18n.VHud_Icon.EngineIconHeight, 0.001f, 0.1f, step, hud.engineIconHeight);
        localizationItems.Add(engine_icon_width);
        localizationItems.Add(engine_icon_height);

        var body_health_icon_width = CreateStepListMenuItem(I18n.VHud_Icon.WrenchIconWidth, 0.001f, 0.1f, step, hud.bodyhealthIconWidth);
        var body_health_icon_height = CreateStepListMenuItem(I18n.VHud_Icon.WrenchIconHeight, 0.001f, 0.1f, step, hud.bodyhealthIconHeight);
        localizationItems.Add(body_health_icon_width);
        localizationItems.Add(body_health_icon_height);

        var light_icon_width = CreateStepListMenuItem(I18n.VHud_Icon.LightIconWidth, 0.001f, 0.1f, step, hud.lightIconWidth);
        var light_icon_height = CreateStepListMenuItem(I18n.VHud_Icon.LightIconHeight, 0.001f, 0.1f, step, hud.lightIconHeight);
        localizationItems.Add(light_icon_width);
        localizationItems.Add(light_icon_height);

        // The main icon width is the only icon list whose ceiling is 0.5. Its height keeps the 0.1
        // ceiling shared by the other icons.
        var main_icon_width = CreateStepListMenuItem(I18n.VHud_Icon.MainIconWidth, 0.001f, 0.5f, step, hud.mainIconWidth);
        var main_icon_height = CreateStepListMenuItem(I18n.VHud_Icon.MainIconHeight, 0.001f, 0.1f, step, hud.mainIconHeight);
        localizationItems.Add(main_icon_width);
        localizationItems.Add(main_icon_height);

        var running_icon_width = CreateStepListMenuItem(I18n.VHud_Icon.RunningIconWidth, 0.001f, 0.1f, step, hud.runningIconWidth);
        var running_icon_height = CreateStepListMenuItem(I18n.VHud_Icon.RunningIconHeight, 0.001f, 0.1f, step, hud.runningIconHeight);
        localizationItems.Add(running_icon_width);
        localizationItems.Add(running_icon_height);

        var lung_icon_width = CreateStepListMenuItem(I18n.VHud_Icon.LungIconWidth, 0.001f, 0.1f, step, hud.lungIconWidth);
        var lung_icon_height = CreateStepListMenuItem(I18n.VHud_Icon.LungIconHeight, 0.001f, 0.1f, step, hud.lungIconHeight);
        localizationItems.Add(lung_icon_width);
        localizationItems.Add(lung_icon_height);

        var stress_icon_width = CreateStepListMenuItem(I18n.VHud_Icon.StressIconWidth, 0.001f, 0.1f, step, hud.stressIconWidth);
        var stress_icon_height = CreateStepListMenuItem(I18n.VHud_Icon.StressIconHeight, 0.001f, 0.1f, step, hud.stressIconHeight);
        localizationItems.Add(stress_icon_width);
        localizationItems.Add(stress_icon_height);

        // 设置OnListChanged事件
        displayStepValue.OnListChanged += (sender, index) => RefreshMenu();
        // Each width handler passes the matching height list's current Value, and each height
        // handler passes the width's. The setter therefore receives both dimensions, plus the icon
        // and its two TextMeasure entries, even though only one list moved.
        health_icon_width.OnListChanged += (sender, index) => SetIconWidth(hud, HealthIcon, TextMeasure.HealthWidth, TextMeasure.HealthHeight, health_icon_height.Value);
        health_icon_height.OnListChanged += (sender, index) => SetIconHeight(hud, HealthIcon, TextMeasure.HealthWidth, TextMeasure.HealthHeight, health_icon_width.Value);
        armour_icon_width.OnListChanged += (sender, index) => SetIconWidth(hud, ArmourIcon, TextMeasure.ArmourWidth, TextMeasure.ArmourHeight, armour_icon_height.Value);
        armour_icon_height.OnListChanged += (sender, index) => SetIconHeight(hud, ArmourIcon, TextMeasure.ArmourWidth, TextMeasure.ArmourHeight, armour_icon_width.Value);
        hunger_icon_width.OnListChanged += (sender, index) => SetIconWidth(hud, HungerIcon, TextMeasure.HungerWidth, TextMeasure.HungerHeight, hunger_icon_height.Value);
        hunger_icon_height.OnListChanged += (sender, index) => SetIconHeight(hud, HungerIcon, TextMeasure.HungerWidth, TextMeasure.HungerHeight, hunger_icon_width.Value);
        thirst_icon_width.OnListChanged += (sender, index) => SetIconWidth(hud, ThirstIcon, TextMeasure.ThirstWidth, TextMeasure.ThirstHeight, thirst_icon_height.Value);
        thirst_icon_height.OnListChanged += (sender, index) => SetIconHeight(hud, ThirstIcon, TextMeasure.ThirstWidth, TextMeasure.ThirstHeight, thirst_icon_width.Value);
        fuel_icon_width.OnListChanged += (sender, index) => SetIconWidth(hud, FuelIcon, TextMeasure.FuelWidth, TextMeasure.FuelHeight, fuel_icon_height.Value);
        fuel_icon_height.OnListChanged += (sender, index) => SetIconHeight(hud, FuelIcon, TextMeasure.FuelWidth, TextMeasure.FuelHeight, fuel_icon_width.Value);
        battery_icon_width.OnListChanged += (sender, index) => SetIconWidth(hud, BatteryIcon, TextMeasure.BatteryWidth, TextMeasure.BatteryHeight, battery_icon_height.Value);
        battery_icon_height.OnListChanged += (sender, index) => SetIconHeight(hud, BatteryIcon, TextMeasure.BatteryWidth, TextMeasure.BatteryHeight, battery_icon_width.Value);
        seat_belt_icon_width.OnListChanged += (sender, index) => SetIconWidth(hud, SeatBeltIcon, TextMeasure.SeatBeltWidth, TextMeasure.SeatBeltHeight, seat_belt_icon_height.Value);
        seat_belt_icon_height.OnListChanged += (sender, index) => SetIconHeight(hud, SeatBeltIcon, TextMeasure.SeatBeltWidth, TextMeasure.SeatBeltHeight, seat_belt_icon_width.Value);
        engine_icon_width.OnListChanged += (sender, index) => SetIconWidth(hud, EngineIcon, TextMeasure.EngineWidth, TextMeasure.EngineHeight, engine_icon_height.Value);
        engine_icon_height.OnListChanged += (sender, index) => SetIconHeight(hud, EngineIcon, TextMeasure.EngineWidth, TextMeasure.EngineHeight, engine_icon_width.Value);
        body_health_icon_width.OnListChanged += (sender, index) => SetIconWidth(hud, BodyHealthIcon, TextMeasure.BodyHealthWidth, TextMeasure.BodyHealthHeight, body_health_icon_height.Value);
        body_health_icon_height.OnListChanged += (sender, index) => SetIconHeight(hud, BodyHealthIcon, TextMeasure.BodyHealthWidth, TextMeasure.BodyHealthHeight, body_health_icon_width.Value);
        // The light icon follows the same pairing; its measurements come from the VehLight entries
        // of TextMeasure.
        light_icon_width.OnListChanged += (sender, index) => SetIconWidth(hud, LightIcon, TextMeasure.VehLightWidth, TextMeasure.VehLightHeight, light_icon_height.Value);
        light_icon_height.OnListChanged += (sender, index) => SetIconHeight(hud, LightIcon, TextMeasure.VehLightWidth, TextMeasure.VehLightHeight, light_icon_width.Value);
        main_icon_width.OnListChanged += (sender, index) => SetIconWidth(hud, MainIcon, TextMeasure.MainIconWidth, TextMeasure.MainIconHeight, main_icon_height.Value);
        main_icon_height.OnListChanged += (sender, index) => SetIconHeight(hud, MainIcon, TextMeasure.MainIconWidth, TextMeasure.MainIconHeight, main_icon_width.Value);
        running_icon_width.OnListChanged += (sender, index) => SetIconWidth(hud, RunningIcon, TextMeasure.RunningWidth, TextMeasure.RunningHeight, running_icon_height.Value);
        running_icon_height.OnListChanged += (sender, index) => SetIconHeight(hud, RunningIcon, TextMeasure.RunningWidth, TextMeasure.RunningHeight, running_icon_width.Value);
        lung_icon_width.OnListChanged += (sender, index) => SetIconWidth(hud, LungIcon, TextMeasure.LungWidth, TextMeasure.LungHeight, lung_icon_height.Value);
        lung_icon_height.OnListChanged += (sender, index) => SetIconHeight(hud, LungIcon, TextMeasure.LungWidth, TextMeasure.LungHeight, lung_icon_width.Value);
        stress_icon_width.OnListChanged += (sender, index) => SetIconWidth(hud, StressIcon, TextMeasure.StressWidth, TextMeasure.StressHeight, stress_icon_height.Value);
        stress_icon_height.OnListChanged += (sender, index) => SetIconHeight(hud, StressIcon, TextMeasure.StressWidth, TextMeasure.StressHeight, stress_icon_width.Value);

        // Items are added in width/height pairs after every handler is wired. The add order fixes
        // the on-screen order beneath the step selector, which was added first.
        menu.AddItem(health_icon_width);
        menu.AddItem(health_icon_height);
        menu.AddItem(armour_icon_width);
        menu.AddItem(armour_icon_height);
        menu.AddItem(hunger_icon_width);
        menu.AddItem(hunger_icon_height);
        menu.AddItem(thirst_icon_width);
        menu.AddItem(thirst_icon_height);
        menu.AddItem(fuel_icon_width);
        menu.AddItem(fuel_icon_height);
        menu.AddItem(battery_icon_width);
        menu.AddItem(battery_icon_height);
        menu.AddItem(seat_belt_icon_width);
        menu.AddItem(seat_belt_icon_height);
        menu.AddItem(engine_icon_width);
        menu.AddItem(engine_icon_height);
        menu.AddItem(body_health_icon_width);
        menu.AddItem(body_health_icon_height);
        menu.AddItem(light_icon_width);
        menu.AddItem(light_icon_height);
        menu.AddItem(main_icon_width);
        menu.AddItem(main_icon_height);
        menu.AddItem(running_icon_width);
        menu.AddItem(running_icon_height);
        menu.AddItem(lung_icon_width);
        menu.AddItem(lung_icon_height);
        menu.AddItem(stress_icon_width);
        menu.AddItem(stress_icon_height);

        return menu;
    }

    /// <summary>
    /// Builds the text-scale submenu from a table rather than named variables: one list for each of
    /// nine HUD text values. Each list's change is routed through the update action stored beside
    /// it.
    /// </summary>
    private UIMenu textMenu()
    {
        var menu = new UIMenu(I18n.VHud_Hud_Text.Text, I18n.VHud_Hud_Text.TextMenuDesc);
        menuPool.Add(menu);
        SetMenuBanner(menu);

        // 显示步长选择
        List<float> availableSteps = new List<float> { 1f, 0.1f, 0.01f, 0.001f, 0.0001f, 0.00001f };

        // 显示步长值
        var displayStepValue = new UIMenuListItem(I18n.VHud_Common.StepValue, availableSteps.Select(x => (object)x).ToList(), 2, I18n.VHud_Common.StepValueDesc);
        // The default index 2 selects 0.01 here, one place coarser than the 0.001 default of the
        // icon and bar menus.
        menu.AddItem(displayStepValue);

        // As in the icon menu, the step is read only once, so the lists below keep the spacing
        // chosen at construction.
        var step = availableSteps[displayStepValue.Index];

        // 创建列表项数组，存储文本尺寸设置
        var itemSettings = new (string Name, float CurrentValue, Action<float> UpdateAction)[]
        {
            (I18n.VHud_Hud_Text.Health, hud.healthTextScale, value => SetTextScale(hud, HealthText, TextMeasure.HealthValueScale, HealthLength, value)),
            (I18n.VHud_Hud_Text.Armour, hud.armourTextScale, value => SetTextScale(hud, ArmourText, TextMeasure.ArmourValueScale, ArmourLength, value)),
            (I18n.VHud_Hud_Text.Hunger, hud.hungerTextScale, value => SetTextScale(hud, HungerText, TextMeasure.HungerValueScale, HungerLength, value)),
            (I18n.VHud_Hud_Text.Thirst, hud.thirstTextScale, value => SetTextScale(hud, ThirstText, TextMeasure.ThirstValueScale, ThirstLength, value)),
            (I18n.VHud_Hud_Text.Fuel, hud.fuelTextScale, value => SetTextScale(hud, FuelText, TextMeasure.FuelValueScale, FuelLength, value)),
            (I18n.VHud_Hud_Text.Battery, hud.batteryTextScale, value => SetTextScale(hud, BatteryText, TextMeasure.BatteryValueScale, BatteryLength, value)),
            (I18n.VHud_Hud_Text.Running, hud.runningTextScale, value => SetTextScale(hud, RunningText, TextMeasure.RunningValueScale, RunningLength, value)),
            (I18n.VHud_Hud_Text.Lung, hud.lungTextScale, value => SetTextScale(hud, LungText, TextMeasure.LungValueScale, LungLength, value)),
            (I18n.VHud_Hud_Text.Stress, hud.stressTextScale, value => SetTextScale(hud, StressText, TextMeasure.StressValueScale, StressLength, value)),
        };
        var localizationItems = new List<UIMenuListItem>();

        // 为每个文本设置统一处理
        foreach (var (name, currentValue, updateAction) in itemSettings)
        {
            // Every text list shares the range 0.1 to 2 and the step picked above, and starts from
            // the tuple's current hud scale.
            var item = CreateStepListMenuItem(name, 0.1f, 2f, step, currentValue);
            // Each foreach pass declares a fresh item variable, so this lambda reads its own
            // list's SelectedItem, not the last one built. The float cast requires the list's
            // entries to be boxed floats.
            item.OnListChanged += (sender, index) => updateAction((float)item.SelectedItem);
            localizationItems.Add(item);
            // Items are added as the loop runs, so the menu order is the table order, below the
            // step selector.
            menu.AddItem(item);
        }

        // The handler is attached after the loop; as in the other menus, a step change only calls
        // RefreshMenu.
        displayStepValue.OnListChanged += (sender, index) => RefreshMenu();

        return menu;
    }

    /// <summary>
    /// Builds the cash and bank panel submenu: a text scale and an icon width for each panel, plus
    /// a box width and height for each.
    /// </summary>
    private UIMenu infoMenu() {
        var menu = new UIMenu(I18n.VHud_Info.VideoInfo,I18n.VHud_Info.VideoInfoDesc);
        menuPool.Add(menu);
        SetMenuBanner(menu);

        // 显示步长选择
        List<float> availableSteps = new List<float> { 1f, 0.1f, 0.01f, 0.001f, 0.0001f, 0.00001f };

        // 显示步长值
        var displayStepValue = new UIMenuListItem(I18n.VHud_Common.StepValue, availableSteps.Select(x => (object)x).ToList(), 2, I18n.VHud_Common.StepValueDesc);
        // The step selector is the first item, defaulting to index 2, which is 0.01.
        menu.AddItem(displayStepValue);

        // 默认步长
        var step = availableSteps[displayStepValue.Index];

        // 初始化列表项
        var cash_text_scale = CreateStepListMenuItem(I18n.VHud_Info.CashTextScale, 0.1f, 2f, step, hud.cashScale);
        // Text scales run from 0.1 to 2, icon widths from 0.01 to 0.1, box widths up to 0.3 and
        // box heights up to 0.1. Every list uses the step read above.
        var bank_text_scale = CreateStepListMenuItem(I18n.VHud_Info.BankTextScale, 0.1f, 2f, step, hud.bankcashScale);
        var cash_icon_width = CreateStepListMenuItem(I18n.VHud_Info.CashIconWidth, 0.01f, 0.1f, step, hud.cashIconWidth);
        var bank_icon_width = CreateStepListMenuItem(I18n.VHud_Info.BankIconWidth, 0.01f, 0.1f, step, hud.bankIconWidth);
        var cash_bg_width = CreateStepListMenuItem(I18n.VHud_Info.CashBoxWidth, 0.01f, 0.3f, step, hud.cashBgWidth);
        var cash_bg_height = CreateStepListMenuItem(I18n.VHud_Info.CashBoxHeight, 0.01f, 0.1f, step, hud.cashBgHeight);
        var bank_bg_width = CreateStepListMenuItem(I18n.VHud_Info.BankBoxWidth, 0.01f, 0.3f, step, hud.bankBgWidth);
        var bank_bg_height = CreateStepListMenuItem(I18n.VHud_Info.BankBoxHeight, 0.01f, 0.1f, step, hud.bankBgHeight);

        // 设置OnListChanged事件
        displayStepValue.OnListChanged += (sender, index) => RefreshMenu();
        // The text handlers cast SelectedItem to float and pass it with the text element and its
        // scale entry. The bank line uses the field BankTextscale as written.
        cash_text_scale.OnListChanged += (sender, index) => SetCashTextScale(hud, CashText, CashTextScale, (float)cash_text_scale.SelectedItem);
        bank_text_scale.OnListChanged += (sender, index) => SetBankTextScale(hud, BankText, BankTextscale, (float)bank_text_scale.SelectedItem);
        // The icon handlers pass cashSize or bankSize width and height together with the single
        // selected value. That one list is the only menu input to the icon's size.
        cash_icon_width.OnListChanged += (sender, index) => SetCashIconSize(hud, cashicon, cashSize.Width, cashSize.Height, (float)cash_icon_width.SelectedItem);
        bank_icon_width.OnListChanged += (sender, index) => SetBankIconSize(hud, bankicon, bankSize.Width, bankSize.Height, (float)bank_icon_width.SelectedItem);
        // The box handlers read both the width and height lists, whichever one moved, so each
        // setter always receives a full width and height pair.
        cash_bg_width.OnListChanged += (sender, index) => SetCashBgWidth(hud, cashbg, (float)cash_bg_width.SelectedItem, (float)cash_bg_height.SelectedItem);
        cash_bg_height.OnListChanged += (sender, index) => SetCashBgHeight(hud, cashbg, (float)cash_bg_width.SelectedItem, (float)cash_bg_height.SelectedItem);
        bank_bg_width.OnListChanged += (sender, index) => SetBankBgWidth(hud, bankbg, (float)bank_bg_width.SelectedItem, (float)bank_bg_height.SelectedItem);
        bank_bg_height.OnListChanged += (sender, index) => SetBankBgHeight(hud, bankbg, (float)bank_bg_width.SelectedItem, (float)bank_bg_height.SelectedItem);

        // The screen order is the step selector, both text scales, both icon widths, then the cash
        // box pair and the bank box pair.
        menu.AddItem(cash_text_scale);
        menu.AddItem(bank_text_scale);
        menu.AddItem(cash_icon_width);
        menu.AddItem(bank_icon_width);
        menu.AddItem(cash_bg_width);
        menu.AddItem(cash_bg_height);
        menu.AddItem(bank_bg_width);
        menu.AddItem(bank_bg_height);

        return menu;
    }

    /// <summary>
    /// Builds the health bar size submenu: a step selector defaulting to 0.001, then width and
    /// height lists from 0.001 to 0.1. Here each list is added right after it is created; the
    /// resulting screen order matches the other bar menus.
    /// </summary>
    private UIMenu healthBarColorMenu()
    {
        var menu = new UIMenu(I18n.VHud_HealthBarColor.Index, I18n.VHud_HealthBarColor.IndexDesc);
        menuPool.Add(menu);
        SetMenuBanner(menu);

        // The bounds are held in locals and set again before the height list. The height range
        // therefore draws on these locals and only matches the width range while both assignments
        // stay equal.
        var currentValueMin = 0.001f;

        var currentValueMax = 0.1f;

        // 显示步长选择
        List<float> availableSteps = new List<float> { 1f, 0.1f, 0.01f, 0.001f, 0.0001f, 0.00001f };

        // 显示步长值
        var displayStepValue = new UIMenuListItem(I18n.VHud_Common.StepValue, availableSteps.Select(x => (object)x).ToList(), 3, I18n.VHud_Common.StepValueDesc);
        menu.AddItem(displayStepValue);

        // 默认步长
        var step = availableSteps[displayStepValue.Index];

        // 初始化列表项
        var health_bar_width = CreateStepListMenuItem(I18n.VHud_Common.Width, currentValueMin, currentValueMax, step, hud.healthBarWidth);
        menu.AddItem(health_bar_width);

        currentValueMin = 0.001f;
        currentValueMax = 0.1f;

        var health_bar_height = CreateStepListMenuItem(I18n.VHud_Common.Height, currentValueMin, currentValueMax, step, hud.healthBarHeight);
        menu.AddItem(health_bar_height);

        // 设置OnListChanged事件
        displayStepValue.OnListChanged += (sender, index) => RefreshMenu();
        // The bar handlers pass no list value, only hud and the bar's two TextMeasure entries. The
        // list's selection is not among the arguments here.
        health_bar_width.OnListChanged += (sender, index) => SetHealthBarWidth(hud, TextMeasure.HealthValueColor, TextMeasure.HealthValueColorHeight);
        health_bar_height.OnListChanged += (sender, index) => SetHealthBarHeight(hud, TextMeasure.HealthValueColor, TextMeasure.HealthValueColorHeight);

        return menu;
    }

    /// <summary>
    /// Builds the armour bar size submenu in the health bar's layout: the step defaults to 0.001
    /// and the width and height lists run from 0.001 to 0.1. Items are added after their handlers
    /// are wired.
    /// </summary>
    private UIMenu armourBarColorMenu()
    {
        var menu = new UIMenu(I18n.VHud_ArmourBarColor.Index, I18n.VHud_ArmourBarColor.IndexDesc);
        menuPool.Add(menu);
        SetMenuBanner(menu);

        // 显示步长选择
        List<float> availableSteps = new List<float> { 1f, 0.1f, 0.01f, 0.001f, 0.0001f, 0.00001f };

        // 显示步长值
        var displayStepValue = new UIMenuListItem(I18n.VHud_Common.StepValue, availableSteps.Select(x => (object)x).ToList(), 3, I18n.VHud_Common.StepValueDesc);
        menu.AddItem(displayStepValue);

        // 默认步长
        var step = availableSteps[displayStepValue.Index];

        // 初始化列表项
        var armour_bar_width = CreateStepListMenuItem(I18n.VHud_Common.Width, 0.001f, 0.1f, step, hud.armourBarWidth);
        var armour_bar_height = CreateStepListMenuItem(I18n.VHud_Common.Height, 0.001f, 0.1f, step, hud.armourBarHeight);

        // 设置OnListChanged事件
        displayStepValue.OnListChanged += (sender, index) => RefreshMenu();
        // As with the health bar, only hud and the armour TextMeasure entries are passed; the
        // selected list value is not an argument.
        armour_bar_width.OnListChanged += (sender, index) => SetArmourBarWidth(hud,TextMeasure.ArmourValueColor, TextMeasure.ArmourValueColorHeight);
        armour_bar_height.OnListChanged += (sender, index) => SetArmourBarHeight(hud, TextMeasure.ArmourValueColor, TextMeasure.ArmourValueColorHeight);

        menu.AddItem(armour_bar_width);
        menu.AddItem(armour_bar_height);

        return menu;
    }

    /// <summary>
    /// Builds the hunger bar size submenu with the same step default, 0.001 to 0.1 ranges and
    /// handler shape as the armour bar, seeded from the hunger bar fields.
    /// </summary>
    private UIMenu hungerBarColorMenu()
    {
        var menu = new UIMenu(I18n.VHud_HungerBarColor.Index, I18n.VHud_HungerBarColor.IndexDesc);
        menuPool.Add(menu);
        SetMenuBanner(menu);

        // 显示步长选择
        List<float> availableSteps = new List<float> { 1f, 0.1f, 0.01f, 0.001f, 0.0001f, 0.00001f };

        // 显示步长值
        var displayStepValue = new UIMenuListItem(I18n.VHud_Common.StepValue, availableSteps.Select(x => (object)x).ToList(), 3, I18n.VHud_Common.StepValueDesc);
        menu.AddItem(displayStepValue);

        // 默认步长
        var step = availableSteps[displayStepValue.Index];

        // 初始化列表项
        var hunger_bar_width = CreateStepListMenuItem(I18n.VHud_Common.Width, 0.001f, 0.1f, step, hud.hungerBarWidth);
        var hunger_bar_height = CreateStepListMenuItem(I18n.VHud_Common.Height, 0.001f, 0.1f, step, hud.hungerBarHeight);

        // 设置OnListChanged事件
        displayStepValue.OnListChanged += (sender, index) => RefreshMenu();
        // The handlers pass hud and the hunger TextMeasure entries, with no list value.
        hunger_bar_width.OnListChanged += (sender, index) => SetHungerBarWidth(hud, TextMeasure.HungerValueColor, TextMeasure.HungerValueColorHeight);
        hunger_bar_height.OnListChanged += (sender, index) => SetHungerBarHeight(hud, TextMeasure.HungerValueColor, TextMeasure.HungerValueColorHeight);

        menu.AddItem(hunger_bar_width);
        menu.AddItem(hunger_bar_height);

        return menu;
    }

    /// <summary>
    /// Builds the thirst bar size submenu in the same pattern, seeded from hud.thirstBarWidth and
    /// hud.thirstBarHeight.
    /// </summary>
    private UIMenu thristBarColorMenu()
    {
        var menu = new UIMenu(I18n.VHud_ThirstBarColor.Index, I18n.VHud_ThirstBarColor.IndexDesc);
        menuPool.Add(menu);
        SetMenuBanner(menu);

        // 显示步长选择
        List<float> availableSteps = new List<float> { 1f, 0.1f, 0.01f, 0.001f, 0.0001f, 0.00001f };

        // 显示步长值
        var displayStepValue = new UIMenuListItem(I18n.VHud_Common.StepValue, availableSteps.Select(x => (object)x).ToList(), 3, I18n.VHud_Common.StepValueDesc);
        menu.AddItem(displayStepValue);

        // 默认步长
        var step = availableSteps[displayStepValue.Index];

        // 初始化列表项
        var thirst_bar_width = CreateStepListMenuItem(I18n.VHud_Common.Width, 0.001f, 0.1f, step, hud.thirstBarWidth);
        var thirst_bar_height = CreateStepListMenuItem(I18n.VHud_Common.Height, 0.001f, 0.1f, step, hud.thirstBarHeight);

        // 设置OnListChanged事件
        displayStepValue.OnListChanged += (sender, index) => RefreshMenu();
        // The handlers pass hud and the thirst TextMeasure entries only.
        thirst_bar_width.OnListChanged += (sender, index) => SetThirstBarWidth(hud, TextMeasure.ThirstValueColor, TextMeasure.ThirstValueColorHeight);
        thirst_bar_height.OnListChanged += (sender, index) => SetThirstBarHeight(hud, TextMeasure.ThirstValueColor, TextMeasure.ThirstValueColorHeight);

        menu.AddItem(thirst_bar_width);
        menu.AddItem(thirst_bar_height);

        return menu;
    }


    /// <summary>
    /// Builds the running bar size submenu in the same pattern, seeded from the running bar fields.
    /// </summary>
    private UIMenu runningBarColorMenu()
    {
        var menu = new UIMenu(I18n.VHud_RunningBarColor.Index, I18n.VHud_RunningBarColor.IndexDesc);
        menuPool.Add(menu);
        SetMenuBanner(menu);

        // 显示步长选择
        List<float> availableSteps = new List<float> { 1f, 0.1f, 0.01f, 0.001f, 0.0001f, 0.00001f };

        // 显示步长值
        var displayStepValue = new UIMenuListItem(I18n.VHud_Common.StepValue, availableSteps.Select(x => (object)x).ToList(), 3, I18n.VHud_Common.StepValueDesc);
        menu.AddItem(displayStepValue);

        // 默认步长
        var step = availableSteps[displayStepValue.Index];

        // 初始化列表项
        var running_bar_width = CreateStepListMenuItem(I18n.VHud_Common.Width, 0.001f, 0.1f, step, hud.runningBarWidth);
        var running_bar_height = CreateStepListMenuItem(I18n.VHud_Common.Height, 0.001f, 0.1f, step, hud.runningBarHeight);

        // 设置OnListChanged事件
        displayStepValue.OnListChanged += (sender, index) => RefreshMenu();
        // The handlers pass hud and the running TextMeasure entries only.
        running_bar_width.OnListChanged += (sender, index) => SetRunningBarWidth(hud, TextMeasure.RunningValueColor, TextMeasure.RunningValueColorHeight);
        running_bar_height.OnListChanged += (sender, index) => SetRunningBarHeight(hud, TextMeasure.RunningValueColor, TextMeasure.RunningValueColorHeight);

        menu.AddItem(running_bar_width);
        menu.AddItem(running_bar_height);

        return menu;
    }

    /// <summary>
    /// Builds the lung bar size submenu in the same pattern, seeded from the lung bar fields.
    /// </summary>
    private UIMenu lungBarColorMenu()
    {
        var menu = new UIMenu(I18n.VHud_LungBarColor.Index, I18n.VHud_LungBarColor.IndexDesc);
        menuPool.Add(menu);
        SetMenuBanner(menu);

        // 显示步长选择
        List<float> availableSteps = new List<float> { 1f, 0.1f, 0.01f, 0.001f, 0.0001f, 0.00001f };

        // 显示步长值
        var displayStepValue = new UIMenuListItem(I18n.VHud_Common.StepValue, availableSteps.Select(x => (object)x).ToList(), 3, I18n.VHud_Common.StepValueDesc);
        menu.AddItem(displayStepValue);

        // 默认步长
        var step = availableSteps[displayStepValue.Index];

        // 初始化列表项
        var lung_bar_width = CreateStepListMenuItem(I18n.VHud_Common.Width, 0.001f, 0.1f, step, hud.lungBarWidth);
        var lung_bar_height = CreateStepListMenuItem(I18n.VHud_Common.Height, 0.001f, 0.1f, step, hud.lungBarHeight);

        // 设置OnListChanged事件
        displayStepValue.OnListChanged += (sender, index) => RefreshMenu();
        // The handlers pass hud and the lung TextMeasure entries; the width and height items are
        // then added below the step selector.
        lung_bar_width.OnListChanged += (sender, index) => SetLungBarWidth(hud, TextMeasure.LungValueColor, TextMeasure.LungValueColorHeight);
        lung_bar_height.OnListChanged += (sender, index) => SetLungBarHeight(hud, TextMeasure.LungValueColor, TextMeasure.LungValueColorHeight);

        menu.AddItem(lung_bar_width);
        menu.AddItem(lung_bar_height);

        return menu;
    }
}
