using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using GTA;
using NativeUI;


public partial class HudMenuManager
{
    /// <summary>
    /// This page places the health bar. It has a step selector and one list each for X and Y, with
    /// values from 0.01 to 1.
    /// </summary>
    private UIMenu PageMenuBarSize()
    {
        var menu = new UIMenu(Lang.COMPONENT_SIZE, Lang.CONFIG_COMPONENT_SIZE_SPR);
        bzd.Add(menu);
        SetMenuBanner(menu);
        
        // 设置精度
        var percent = new List<float> { 1f, 0.1f, 0.01f, 0.001f, 0.0001f, 0.00001f };
        // NativeUI list items take a List<object>, which is why each step is cast to object. Start
        // index 3 makes 0.001 the opening step.
        var percentMenu = new UIMenuListItem(Lang.ACCURACY, percent.Select(p => (object)p).ToList(), 3, Lang.ACCURACY_SPR);
        menu.AddItem(percentMenu);
        // This is read right after construction, so it is always the step at start index 3, which
        // is 0.001. Later step choices reach the value lists only through the OnListChanged
        // handler below.
        var minStep = percent[percentMenu.Index];
        
        // 构建UI
        var widthD = BuildListMenuItem(Lang.COMPONENT_WIDTH, 0.01f, 1f, minStep, bze.healthBarPosX);
        // The height list starts from its own stored Y value, so the two lists can open on
        // different entries under the same step.
        var heightD = BuildListMenuItem(Lang.COMPONENT_HEIGHT, 0.01f, 1f, minStep, bze.healthBarPosY);
        menu.AddItem(widthD);
        menu.AddItem(heightD);
        
        // Picking a new step replaces both value lists. Each list is cleared and refilled before
        // its Index is set, so the index lands among the new entries. The stored position is not
        // changed here; it is only looked up again in the finer or coarser list.
        percentMenu.OnListChanged += (sender, index) =>
        {
            var size = percent[index];

            // Clearing first keeps the old entries from mixing with the new ones. Without it, the
            // list would hold two interleaved ranges, and the index found below could point into
            // the wrong one.
            widthD.Items.Clear();
            widthD.Items.AddRange(BuildListMenuItem(0.01f, 1f, size));
            widthD.Index = FindClosestIndex(widthD.Items, bze.healthBarPosX);

            heightD.Items.Clear();
            heightD.Items.AddRange(BuildListMenuItem(0.01f, 1f, size));
            heightD.Index = FindClosestIndex(heightD.Items, bze.healthBarPosY);
        };

        // Only a pick made in these two lists writes back. The item titled with the width text
        // feeds the X position field, and the one titled with the height text feeds the Y field.
        widthD.OnListChanged += (sender, index) => { bze.healthBarPosX = (float)sender.Items[index]; };
        heightD.OnListChanged += (sender, index) => { bze.healthBarPosY = (float)sender.Items[index]; };
        return menu;
    }
    
    /// <summary>
    /// This page places the icons. It has one step selector, then an X list and a Y list for each
    /// of 16 icons, 33 items in all.
    /// </summary>
    private UIMenu PageMenuIconSize()
    {
        var menu = new UIMenu(Lang.ICON_SIZE, Lang.CONFIG_ICON_SIZE_SPR);
        bzd.Add(menu);
        SetMenuBanner(menu);
        
        // 设置精度
        var percent = new List<float> { 1f, 0.1f, 0.01f, 0.001f, 0.0001f, 0.00001f };
        var percentMenu = new UIMenuListItem(Lang.ACCURACY, percent.Select(p => (object)p).ToList(), 3, Lang.ACCURACY_SPR);
        menu.AddItem(percentMenu);
        var minStep = percent[percentMenu.Index];
        
        // 构建UI
        var uiStrings = new List<UIMenuListItem>();
        var cashWidth = BuildListMenuItem(Lang.CASH_WIDTH, 0, 1f, minStep, bze.cashIconPosX);
        var cashHeight = BuildListMenuItem(Lang.CASH_HEIGHT, 0, 1f, minStep, bze.cashIconPosY);
        uiStrings.Add(cashWidth);
        uiStrings.Add(cashHeight);
        
        var bankWidth = BuildListMenuItem(Lang.BANK_WIDTH, 0, 1f, minStep, bze.bankIconPosX);
        var bankHeight = BuildListMenuItem(Lang.BANK_HEIGHT, 0, 1f, minStep, bze.bankIconPosY);
        uiStrings.Add(bankWidth);
        uiStrings.Add(bankHeight);
        
        var healthWidth = BuildListMenuItem(Lang.HEALTH_WIDTH, 0, 1f, minStep, bze.healthIconPosX);
        var healthHeight = BuildListMenuItem(Lang.HEALTH_HEIGHT, 0, 1f, minStep, bze.healthIconPosY);
        uiStrings.Add(healthWidth);
        uiStrings.Add(healthHeight);
        
        var armourWidth = BuildListMenuItem(Lang.ARMOUR_WIDTH, 0, 1f, minStep, bze.armourIconPosX);
        var armourHeight = BuildListMenuItem(Lang.ARMOUR_HEIGHT, 0, 1f, minStep, bze.armourIconPosY);
        uiStrings.Add(armourWidth);
        uiStrings.Add(armourHeight);
        
        var hungerWidth = BuildListMenuItem(Lang.HUNGER_WIDTH, 0, 1f, minStep, bze.hungerIconPosX);
        var hungerHeight = BuildListMenuItem(Lang.HUNGER_HEIGHT, 0, 1f, minStep, bze.hungerIconPosY);
        uiStrings.Add(hungerWidth);
        uiStrings.Add(hungerHeight);
        
        var thirstWidth = BuildListMenuItem(Lang.THIRST_WIDTH, 0, 1f, minStep, bze.thirstIconPosX);
        var thirstHeight = BuildListMenuItem(Lang.THIRST_HEIGHT, 0, 1f, minStep, bze.thirstIconPosY);
        uiStrings.Add(thirstWidth);
        uiStrings.Add(thirstHeight);
        
        var runningWidth = BuildListMenuItem(Lang.RUNNING_WIDTH, 0, 1f, minStep, bze.runningIconPosX);
        var runningHeight = BuildListMenuItem(Lang.RUNNING_HEIGHT, 0, 1f, minStep, bze.runningIconPosY);
        uiStrings.Add(runningWidth);
        uiStrings.Add(runningHeight);
        
        var lungWidth = BuildListMenuItem(Lang.LUNG_WIDTH, 0, 1f, minStep, bze.lungIconPosX);
        var lungHeight = BuildListMenuItem(Lang.LUNG_HEIGHT, 0, 1f, minStep, bze.lungIconPosY);
        uiStrings.Add(lungWidth);
        uiStrings.Add(lungHeight);
        
        var stressWidth = BuildListMenuItem(Lang.STRESS_WIDTH, 0, 1f, minStep, bze.stressIconPosX);
        var stressHeight = BuildListMenuItem(Lang.STRESS_HEIGHT, 0, 1f, minStep, bze.stressIconPosY);
        uiStrings.Add(stressWidth);
        uiStrings.Add(stressHeight);
        
        var fuelWidth = BuildListMenuItem(Lang.FUEL_WIDTH, 0, 1f, minStep, bze.fuelIconPosX);
        var fuelHeight = BuildListMenuItem(Lang.FUEL_HEIGHT, 0, 1f, minStep, bze.fuelIconPosY);
        uiStrings.Add(fuelWidth);
        uiStrings.Add(fuelHeight);
        
        var batteryWidth = BuildListMenuItem(Lang.BATTERY_WIDTH, 0, 1f, minStep, bze.batteryIconPosX);
        var batteryHeight = BuildListMenuItem(Lang.BATTERY_HEIGHT, 0, 1f, minStep, bze.batteryIconPosY);
        uiStrings.Add(batteryWidth);
        uiStrings.Add(batteryHeight);
        
        var seatBeltWidth = BuildListMenuItem(Lang.SEAT_BELT_WIDTH, 0, 1f, minStep, bze.seatBeltIconPosX);
        var seatBeltHeight = BuildListMenuItem(Lang.SEAT_BELT_HEIGHT, 0, 1f, minStep, bze.seatBeltIconPosY);
        uiStrings.Add(seatBeltWidth);
        uiStrings.Add(seatBeltHeight);
        
        var engineWidth = BuildListMenuItem(Lang.ENGINE_WIDTH, 0, 1f, minStep, bze.engineIconPosX);
        var engineHeight = BuildListMenuItem(Lang.ENGINE_HEIGHT, 0, 1f, minStep, bze.engineIconPosY);
        uiStrings.Add(engineWidth);
        uiStrings.Add(engineHeight);
        
        var bodyhealthWidth = BuildListMenuItem(Lang.BODY_HEALTH_WIDTH, 0, 1f, minStep, bze.bodyhealthIconPosX);
        var bodyhealthHeight = BuildListMenuItem(Lang.BODY_HEALTH_HEIGHT, 0, 1f, minStep, bze.bodyhealthIconPosY);
        uiStrings.Add(bodyhealthWidth);
        uiStrings.Add(bodyhealthHeight);
        
        var lightWidth = BuildListMenuItem(Lang.LIGHT_WIDTH, 0, 1f, minStep, bze.lightIconPosX);
        var lightHeight = BuildListMenuItem(Lang.LIGHT_HEIGHT, 0, 1f, minStep, bze.lightIconPosY);
        uiStrings.Add(lightWidth);
        uiStrings.Add(lightHeight);
        
        var mainWidth = BuildListMenuItem(Lang.MAIN_WIDTH, 0, 1f, minStep, bze.mainIconPosX);
        var mainHeight = BuildListMenuItem(Lang.MAIN_HEIGHT, 0, 1f, minStep, bze.mainIconPosY);
        uiStrings.Add(mainWidth);
        uiStrings.Add(mainHeight);
        
        
        // On-screen order follows these AddItem calls, not the order of uiStrings. The step
        // selector was added earlier, so it stays at the top of the page.
        menu.AddItem(cashWidth);
        menu.AddItem(cashHeight);
        menu.AddItem(bankWidth);
        menu.AddItem(bankHeight);
        menu.AddItem(healthWidth);
        menu.AddItem(healthHeight);
        menu.AddItem(armourWidth);
        menu.AddItem(armourHeight);
        menu.AddItem(hungerWidth);
        menu.AddItem(hungerHeight);
        menu.AddItem(thirstWidth);
        menu.AddItem(thirstHeight);
        menu.AddItem(runningWidth);
        menu.AddItem(runningHeight);
        menu.AddItem(lungWidth);
        menu.AddItem(lungHeight);
        menu.AddItem(stressWidth);
        menu.AddItem(stressHeight);
        menu.AddItem(fuelWidth);
        menu.AddItem(fuelHeight);
        menu.AddItem(batteryWidth);
        menu.AddItem(batteryHeight);
        menu.AddItem(seatBeltWidth);
        menu.AddItem(seatBeltHeight);
        menu.AddItem(engineWidth);
        menu.AddItem(engineHeight);
        menu.AddItem(bodyhealthWidth);
        menu.AddItem(bodyhealthHeight);
        menu.AddItem(lightWidth);
        menu.AddItem(lightHeight);
        menu.AddItem(mainWidth);
        menu.AddItem(mainHeight);


        percentMenu.OnListChanged += (sender, index) =>
        {
            var size = percent[index];

            // All 32 icon lists are rebuilt in this one loop through uiStrings. Their indexes are
            // then reset one at a time below, because each list maps to its own stored field. At
            // step 0.00001 each refill creates about 99,000 entries, roughly 3.2 million across
            // the page.
            foreach (var item in uiStrings)
            {
                item.Items.Clear();
                item.Items.AddRange(BuildListMenuItem(0.01f, 1f, size));
            }
            
            // These resets must come after the refill loop. An index found before the refill would
            // point into a list that has just been cleared.
            cashWidth.Index = FindClosestIndex(cashWidth.Items, bze.cashIconPosX);
            cashHeight.Index = FindClosestIndex(cashHeight.Items, bze.cashIconPosY);
            bankWidth.Index = FindClosestIndex(bankWidth.Items, bze.bankIconPosX);
            bankHeight.Index = FindClosestIndex(bankHeight.Items, bze.bankIconPosY);
            healthWidth.Index = FindClosestIndex(healthWidth.Items, bze.healthIconPosX);
            healthHeight.Index = FindClosestIndex(healthHeight.Items, bze.healthIconPosY);
            armourWidth.Index = FindClosestIndex(armourWidth.Items, bze.armourIconPosX);
            armourHeight.Index = FindClosestIndex(armourHeight.Items, bze.armourIconPosY);
            hungerWidth.Index = FindClosestIndex(hungerWidth.Items, bze.hungerIconPosX);
            hungerHeight.Index = FindClosestIndex(hungerHeight.Items, bze.hungerIconPosY);
            thirstWidth.Index = FindClosestIndex(thirstWidth.Items, bze.thirstIconPosX);
            thirstHeight.Index = FindClosestIndex(thirstHeight.Items, bze.thirstIconPosY);
            runningWidth.Index = FindClosestIndex(runningWidth.Items, bze.runningIconPosX);
            runningHeight.Index = FindClosestIndex(runningHeight.Items, bze.runningIconPosY);
            lungWidth.Index = FindClosestIndex(lungWidth.Items, bze.lungIconPosX);
            lungHeight.Index = FindClosestIndex(lungHeight.Items, bze.lungIconPosY);
            stressWidth.Index = FindClosestIndex(stressWidth.Items, bze.stressIconPosX);
            stressHeight.Index = FindClosestIndex(stressHeight.Items, bze.stressIconPosY);
            fuelWidth.Index = FindClosestIndex(fuelWidth.Items, bze.fuelIconPosX);
            fuelHeight.Index = FindClosestIndex(fuelHeight.Items, bze.fuelIconPosY);
            batteryWidth.Index = FindClosestIndex(batteryWidth.Items, bze.batteryIconPosX);
            batteryHeight.Index = FindClosestIndex(batteryHeight.Items, bze.batteryIconPosY);
            seatBeltWidth.Index = FindClosestIndex(seatBeltWidth.Items, bze.seatBeltIconPosX);
            seatBeltHeight.Index = FindClosestIndex(seatBeltHeight.Items, bze.seatBeltIconPosY);
            engineWidth.Index = FindClosestIndex(engineWidth.Items, bze.engineIconPosX);
            engineHeight.Index = FindClosestIndex(engineHeight.Items, bze.engineIconPosY);
            bodyhealthWidth.Index = FindClosestIndex(bodyhealthWidth.Items, bze.bodyhealthIconPosX);
            bodyhealthHeight.Index = FindClosestIndex(bodyhealthHeight.Items, bze.bodyhealthIconPosY);
            lightWidth.Index = FindClosestIndex(lightWidth.Items, bze.lightIconPosX);
            lightHeight.Index = FindClosestIndex(lightHeight.Items, bze.lightIconPosY);
            mainWidth.Index = FindClosestIndex(mainWidth.Items, bze.mainIconPosX);
            mainHeight.Index = FindClosestIndex(mainHeight.Items, bze.mainIconPosY);
        };
        
        // 监听事件
        cashWidth.OnListChanged += (sender, index) => { bze.cashIconPosX = (float)sender.Items[index]; };
        cashHeight.OnListChanged += (sender, index) => { bze.cashIconPosY = (float)sender.Items[index]; };
        bankWidth.OnListChanged += (sender, index) => { bze.bankIconPosX = (float)sender.Items[index]; };
        bankHeight.OnListChanged += (sender, index) => { bze.bankIconPosY = (float)sender.Items[index]; };
        healthWidth.OnListChanged += (sender, index) => { bze.healthIconPosX = (float)sender.Items[index]; };
        healthHeight.OnListChanged += (sender, index) => { bze.healthIconPosY = (float)sender.Items[index]; };
        armourWidth.OnListChanged += (sender, index) => { bze.armourIconPosX = (float)sender.Items[index]; };
        armourHeight.OnListChanged += (sender, index) => { bze.armourIconPosY = (float)sender.Items[index]; };
        hungerWidth.OnListChanged += (sender, index) => { bze.hungerIconPosX = (float)sender.Items[index]; };
        hungerHeight.OnListChanged += (sender, index) => { bze.hungerIconPosY = (float)sender.Items[index]; };
        thirstWidth.OnListChanged += (sender, index) => { bze.thirstIconPosX = (float)sender.Items[index]; };
        thirstHeight.OnListChanged += (sender, index) => { bze.thirstIconPosY = (float)sender.Items[index]; };
        runningWidth.OnListChanged += (sender, index) => { bze.runningIconPosX = (float)sender.Items[index]; };
        runningHeight.OnListChanged += (sender, index) => { bze.runningIconPosY = (float)sender.Items[index]; };
        lungWidth.OnListChanged += (sender, index) => { bze.lungIconPosX = (float)sender.Items[index]; };
        lungHeight.OnListChanged += (sender, index) => { bze.lungIconPosY = (float)sender.Items[index]; };
        stressWidth.OnListChanged += (sender, index) => { bze.stressIconPosX = (float)sender.Items[index]; };
        stressHeight.OnListChanged += (sender, index) => { bze.stressIconPosY = (float)sender.Items[index]; };
        fuelWidth.OnListChanged += (sender, index) => { bze.fuelIconPosX = (float)sender.Items[index]; };
        fuelHeight.OnListChanged += (sender, index) => { bze.fuelIconPosY = (float)sender.Items[index]; };
        batteryWidth.OnListChanged += (sender, index) => { bze.batteryIconPosX = (float)sender.Items[index]; };
        batteryHeight.OnListChanged += (sender, index) => { bze.batteryIconPosY = (float)sender.Items[index]; };
        seatBeltWidth.OnListChanged += (sender, index) => { bze.seatBeltIconPosX = (float)sender.Items[index]; };
        seatBeltHeight.OnListChanged += (sender, index) => { bze.seatBeltIconPosY = (float)sender.Items[index]; };
        engineWidth.OnListChanged += (sender, index) => { bze.engineIconPosX = (float)sender.Items[index]; };
        engineHeight.OnListChanged += (sender, index) => { bze.engineIconPosY = (float)sender.Items[index]; };
        bodyhealthWidth.OnListChanged += (sender, index) => { bze.bodyhealthIconPosX = (float)sender.Items[index]; };
        bodyhealthHeight.OnListChanged += (sender, index) => { bze.bodyhealthIconPosY = (float)sender.Items[index]; };
        lightWidth.OnListChanged += (sender, index) => { bze.lightIconPosX = (float)sender.Items[index]; };
        lightHeight.OnListChanged += (sender, index) => { bze.lightIconPosY = (float)sender.Items[index]; };
        mainWidth.OnListChanged += (sender, index) => { bze.mainIconPosX = (float)sender.Items[index]; };
        mainHeight.OnListChanged += (sender, index) => { bze.mainIconPosY = (float)sender.Items[index]; };
        
        return menu;
    }
    
    /// <summary>
    /// This page has the same layout as the health bar page, but reads and writes the armour bar
    /// position fields.
    /// </summary>
    private UIMenu PageMenuArmourBarSize()
    {
        var menu = new UIMenu(Lang.ARMOUR_SERVICE, Lang.CONFIG_ARMOUR_SIZE_SPR);
        bzd.Add(menu);
        SetMenuBanner(menu);
        
        // 设置精度
        var percent = new List<float> { 1f, 0.1f, 0.01f, 0.001f, 0.0001f, 0.00001f };
        var percentMenu = new UIMenuListItem(Lang.ACCURACY, percent.Select(p => (object)p).ToList(), 3, Lang.ACCURACY_SPR);
        menu.AddItem(percentMenu);
        var minStep = percent[percentMenu.Index];
        
        // 构建UI
        var widthD = BuildListMenuItem(Lang.COMPONENT_WIDTH, 0.01f, 1f, minStep, bze.armourBarPosX);
        var heightD = BuildListMenuItem(Lang.COMPONENT_HEIGHT, 0.01f, 1f, minStep, bze.armourBarPosY);
        menu.AddItem(widthD);
        menu.AddItem(heightD);
        
        percentMenu.OnListChanged += (sender, index) =>
        {
            var size = percent[index];

            widthD.Items.Clear();
            widthD.Items.AddRange(BuildListMenuItem(0.01f, 1f, size));
            widthD.Index = FindClosestIndex(widthD.Items, bze.armourBarPosX);

            heightD.Items.Clear();
            heightD.Items.AddRange(BuildListMenuItem(0.01f, 1f, size));
            heightD.Index = FindClosestIndex(heightD.Items, bze.armourBarPosY);
        };

        widthD.OnListChanged += (sender, index) => { bze.armourBarPosX = (float)sender.Items[index]; };
        heightD.OnListChanged += (sender, index) => { bze.armourBarPosY = (float)sender.Items[index]; };
        return menu;
    }
    
    /// <summary>
    /// This page has the same layout as the health bar page, but reads and writes the hunger bar
    /// position fields.
    /// </summary>
    private UIMenu PageMenuHungerBarSize()
    {
        var menu = new UIMenu(Lang.HUNGER_SERVICE, Lang.CONFIG_HUNGER_SIZE_SPR);
        bzd.Add(menu);
        SetMenuBanner(menu);
        
        // 设置精度
        var percent = new List<float> { 1f, 0.1f, 0.01f, 0.001f, 0.0001f, 0.00001f };
        var percentMenu = new UIMenuListItem(Lang.ACCURACY, percent.Select(p => (object)p).ToList(), 3, Lang.ACCURACY_SPR);
        menu.AddItem(percentMenu);
        var minStep = percent[percentMenu.Index];
        
        // 构建UI
        var widthD = BuildListMenuItem(Lang.COMPONENT_WIDTH, 0.01f, 1f, minStep, bze.hungerBarPosX);
        var heightD = BuildListMenuItem(Lang.COMPONENT_HEIGHT, 0.01f, 1f, minStep, bze.hungerBarPosY);
        menu.AddItem(widthD);
        menu.AddItem(heightD);
        
        percentMenu.OnListChanged += (sender, index) =>
        {
            var size = percent[index];

            widthD.Items.Clear();
            widthD.Items.AddRange(BuildListMenuItem(0.01f, 1f, size));
            widthD.Index = FindClosestIndex(widthD.Items, bze.hungerBarPosX);

            heightD.Items.Clear();
            heightD.Items.AddRange(BuildListMenuItem(0.01f, 1f, size));
            heightD.Index = FindClosestIndex(heightD.Items, bze.hungerBarPosY);
        };

        widthD.OnListChanged += (sender, index) => { bze.hungerBarPosX = (float)sender.Items[index]; };
        heightD.OnListChanged += (sender, index) => { bze.hungerBarPosY = (float)sender.Items[index]; };
        return menu;
    }
    
    /// <summary>
    /// This page has the same layout as the health bar page, but reads and writes the thirst bar
    /// position fields.
    /// </summary>
    private UIMenu PageMenuThirstBarSize()
    {
        var menu = new UIMenu(Lang.THIRST_SERVICE, Lang.CONFIG_THIRST_SIZE_SPR);
        bzd.Add(menu);
        SetMenuBanner(menu);
        
        // 设置精度
        var percent = new List<float> { 1f, 0.1f, 0.01f, 0.001f, 0.0001f, 0.00001f };
        var percentMenu = new UIMenuListItem(Lang.ACCURACY, percent.Select(p => (object)p).ToList(), 3, Lang.ACCURACY_SPR);
        menu.AddItem(percentMenu);
        var minStep = percent[percentMenu.Index];
        
        // 构建UI
        var widthD = BuildListMenuItem(Lang.COMPONENT_WIDTH, 0.01f, 1f, minStep, bze.thirstBarPosX);
        var heightD = BuildListMenuItem(Lang.COMPONENT_HEIGHT, 0.01f, 1f, minStep, bze.thirstBarPosY);
        menu.AddItem(widthD);
        menu.AddItem(heightD);
        
        percentMenu.OnListChanged += (sender, index) =>
        {
            var size = percent[index];

            widthD.Items.Clear();
            widthD.Items.AddRange(BuildListMenuItem(0.01f, 1f, size));
            widthD.Index = FindClosestIndex(widthD.Items, bze.thirstBarPosX);

            heightD.Items.Clear();
            heightD.Items.AddRange(BuildListMenuItem(0.01f, 1f, size));
            heightD.Index = FindClosestIndex(heightD.Items, bze.thirstBarPosY);
        };

        widthD.OnListChanged += (sender, index) => { bze.thirstBarPosX = (float)sender.Items[index]; };
        heightD.OnListChanged += (sender, index) => { bze.thirstBarPosY = (float)sender.Items[index]; };
        return menu;
    }
    
    /// <summary>
    /// This page has the same layout as the health bar page, but reads and writes the fuel bar
    /// position fields.
    /// </summary>
    private UIMenu PageMenuFuelBarSize()
    {
        var menu = new UIMenu(Lang.FUEL_SERVICE, Lang.CONFIG_FUEL_SIZE_SPR);
        bzd.Add(menu);
        SetMenuBanner(menu);
        
        // 设置精度
        var percent = new List<float> { 1f, 0.1f, 0.01f, 0.001f, 0.0001f, 0.00001f };
        var percentMenu = new UIMenuListItem(Lang.ACCURACY, percent.Select(p => (object)p).ToList(), 3, Lang.ACCURACY_SPR);
        menu.AddItem(percentMenu);
        var minStep = percent[percentMenu.Index];
        
        // 构建UI
        var widthD = BuildListMenuItem(Lang.COMPONENT_WIDTH, 0.01f, 1f, minStep, bze.fuelBarPosX);
        var heightD = BuildListMenuItem(Lang.COMPONENT_HEIGHT, 0.01f, 1f, minStep, bze.fuelBarPosY);
        menu.AddItem(widthD);
        menu.AddItem(heightD);
        
        percentMenu.OnListChanged += (sender, index) =>
        {
            var size = percent[index];

            widthD.Items.Clear();
            widthD.Items.AddRange(BuildListMenuItem(0.01f, 1f, size));
            widthD.Index = FindClosestIndex(widthD.Items, bze.fuelBarPosX);

            heightD.Items.Clear();
            heightD.Items.AddRange(BuildListMenuItem(0.01f, 1f, size));
            heightD.Index = FindClosestIndex(heightD.Items, bze.fuelBarPosY);
        };
        
        // 监听事件
        widthD.OnListChanged += (sender, index) => { bze.fuelBarPosX = (float)sender.Items[index]; };
        heightD.OnListChanged += (sender, index) => { bze.fuelBarPosY = (float)sender.Items[index]; };
        return menu;
    }
    
    /// <summary>
    /// This page has the same layout as the health bar page, but reads and writes the battery bar
    /// position fields.
    /// </summary>
    private UIMenu PageMenuBatteryBarSize()
    {
        var menu = new UIMenu(Lang.BATTERY_SERVICE, Lang.CONFIG_BATTERY_SIZE_SPR);
        bzd.Add(menu);
        SetMenuBanner(menu);
        
        // 设置精度
        var percent = new List<float> { 1f, 0.1f, 0.01f, 0.001f, 0.0001f, 0.00001f };
        var percentMenu = new UIMenuListItem(Lang.ACCURACY, percent.Select(p => (object)p).ToList(), 3, Lang.ACCURACY_SPR);
        menu.AddItem(percentMenu);
        var minStep = percent[percentMenu.Index];
        
        // 构建UI
        var widthD = BuildListMenuItem(Lang.COMPONENT_WIDTH, 0.01f, 1f, minStep, bze.batteryBarPosX);
        var heightD = BuildListMenuItem(Lang.COMPONENT_HEIGHT, 0.01f, 1f, minStep, bze.batteryBarPosY);
        menu.AddItem(widthD);
        menu.AddItem(heightD);
        
        percentMenu.OnListChanged += (sender, index) =>
        {
            var size = percent[index];

            widthD.Items.Clear();
            widthD.Items.AddRange(BuildListMenuItem(0.01f, 1f, size));
            widthD.Index = FindClosestIndex(widthD.Items, bze.batteryBarPosX);

            heightD.Items.Clear();
            heightD.Items.AddRange(BuildListMenuItem(0.01f, 1f, size));
            heightD.Index = FindClosestIndex(heightD.Items, bze.batteryBarPosY);
        };
        
        // 监听事件
        widthD.OnListChanged += (sender, index) => { bze.batteryBarPosX = (float)sender.Items[index]; };
        heightD.OnListChanged += (sender, index) => { bze.batteryBarPosY = (float)sender.Items[index]; };
        return menu;
    }
    
    /// <summary>
    /// This page has the same layout as the health bar page, but reads and writes the seat belt bar
    /// position fields.
    /// </summary>
    private UIMenu PageMenuSeatBeltBarSize()
    {
        var menu = new UIMenu(Lang.SEAT_BELT_SERVICE, Lang.CONFIG_SEAT_BELT_SIZE_SPR);
        bzd.Add(menu);
        SetMenuBanner(menu);
        
        // 设置精度
        var percent = new List<float> { 1f, 0.1f, 0.01f, 0.001f, 0.0001f, 0.00001f };
        var percentMenu = new UIMenuListItem(Lang.ACCURACY, percent.Select(p => (object)p).ToList(), 3, Lang.ACCURACY_SPR);
        menu.AddItem(percentMenu);
        var minStep = percent[percentMenu.Index];
        
        // 构建UI
        var widthD = BuildListMenuItem(Lang.COMPONENT_WIDTH, 0.01f, 1f, minStep, bze.seatBeltBarPosX);
        var heightD = BuildListMenuItem(Lang.COMPONENT_HEIGHT, 0.01f, 1f, minStep, bze.seatBeltBarPosY);
        menu.AddItem(widthD);
        menu.AddItem(heightD);
        
        percentMenu.OnListChanged += (sender, index) =>
        {
            var size = percent[index];

            widthD.Items.Clear();
            widthD.Items.AddRange(BuildListMenuItem(0.01f, 1f, size));
            widthD.Index = FindClosestIndex(widthD.Items, bze.seatBeltBarPosX);

            heightD.Items.Clear();
            heightD.Items.AddRange(BuildListMenuItem(0.01f, 1f, size));
            heightD.Index = FindClosestIndex(heightD.Items, bze.seatBeltBarPosY);
        };
        
        // 监听事件
        widthD.OnListChanged += (sender, index) => { bze.seatBeltBarPosX = (float)sender.Items[index]; };
        heightD.OnListChanged += (sender, index) => { bze.seatBeltBarPosY = (float)sender.Items[index]; };
        return menu;
    }
    
    /// <summary>
    /// This page has the same layout as the health bar page, but reads and writes the engine bar
    /// position fields.
    /// </summary>
    private UIMenu PageMenuEngineBarSize()
    {
        var menu = new UIMenu(Lang.ENGINE_SERVICE, Lang.CONFIG_ENGINE_SIZE_SPR);
        bzd.Add(menu);
        SetMenuBanner(menu);
        
        // 设置精度
        var percent = new List<float> { 1f, 0.1f, 0.01f, 0.001f, 0.0001f, 0.00001f };
        var percentMenu = new UIMenuListItem(Lang.ACCURACY, percent.Select(p => (object)p).ToList(), 3, Lang.ACCURACY_SPR);
        menu.AddItem(percentMenu);
        var minStep = percent[percentMenu.Index];
        
        // 构建UI
        var widthD = BuildListMenuItem(Lang.COMPONENT_WIDTH, 0.01f, 1f, minStep, bze.engineBarPosX);
        var heightD = BuildListMenuItem(Lang.COMPONENT_HEIGHT, 0.01f, 1f, minStep, bze.engineBarPosY);
        menu.AddItem(widthD);
        menu.AddItem(heightD);
        
        percentMenu.OnListChanged += (sender, index) =>
        {
            var size = percent[index];
            
            widthD.Items.Clear();
            widthD.Items.AddRange(BuildListMenuItem(0.01f, 1f, size));
            widthD.Index = FindClosestIndex(widthD.Items, bze.engineBarPosX);
            
            heightD.Items.Clear();
            heightD.Items.AddRange(BuildListMenuItem(0.01f, 1f, size));
            heightD.Index = FindClosestIndex(heightD.Items, bze.engineBarPosY);
        };
        
        // 监听事件
        widthD.OnListChanged += (sender, index) => { bze.engineBarPosX = (float)sender.Items[index]; };
        heightD.OnListChanged += (sender, index) => { bze.engineBarPosY = (float)sender.Items[index]; };
        return menu;
    }
    
    /// <summary>
    /// This page has the same layout as the health bar page, but reads and writes the body health
    /// bar position fields.
    /// </summary>
    private UIMenu PageMenuBodyhealthBarSize()
    {
        var menu = new UIMenu(Lang.BODY_HEALTH_SERVICE, Lang.CONFIG_BODYHEALTH_SIZE_SPR);
        bzd.Add(menu);
        SetMenuBanner(menu);
        
        // 设置精度
        var percent = new List<float> { 1f, 0.1f, 0.01f, 0.001f, 0.0001f, 0.00001f };
        var percentMenu = new UIMenuListItem(Lang.ACCURACY, percent.Select(p => (object)p).ToList(), 3, Lang.ACCURACY_SPR);
        menu.AddItem(percentMenu);
        var minStep = percent[percentMenu.Index];
        
        // 构建UI
        var widthD = BuildListMenuItem(Lang.COMPONENT_WIDTH, 0.01f, 1f, minStep, bze.bodyhealthBarPosX);
        var heightD = BuildListMenuItem(Lang.COMPONENT_HEIGHT, 0.01f, 1f, minStep, bze.bodyhealthBarPosY);
        menu.AddItem(widthD);
        menu.AddItem(heightD);
        
        percentMenu.OnListChanged += (sender, index) =>
        {
            var size = percent[index];
            
            widthD.Items.Clear();
            widthD.Items.AddRange(BuildListMenuItem(0.01f, 1f, size));
            widthD.Index = FindClosestIndex(widthD.Items, bze.bodyhealthBarPosX);
            
            heightD.Items.Clear();
            heightD.Items.AddRange(BuildListMenuItem(0.01f, 1f, size));
            heightD.Index = FindClosestIndex(heightD.Items, bze.bodyhealthBarPosY);
        };
        
        // 监听事件
        widthD.OnListChanged += (sender, index) => { bze.bodyhealthBarPosX = (float)sender.Items[index]; };
        heightD.OnListChanged += (sender, index) => { bze.bodyhealthBarPosY = (float)sender.Items[index]; };
        return menu;
    }
    
    /// <summary>
    /// This page has the same layout as the health bar page, but reads and writes the light bar
    /// position fields.
    /// </summary>
    private UIMenu PageMenuLightBarSize()
    {
        var menu = new UIMenu(Lang.LIGHT_SERVICE, Lang.CONFIG_LIGHT_SIZE_SPR);
        bzd.Add(menu);
        SetMenuBanner(menu);
        
        // 设置精度
        var percent = new List<float> { 1f, 0.1f, 0.01f, 0.001f, 0.0001f, 0.00001f };
        var percentMenu = new UIMenuListItem(Lang.ACCURACY, percent.Select(p => (object)p).ToList(), 3, Lang.ACCURACY_SPR);
        menu.AddItem(percentMenu);
        var minStep = percent[percentMenu.Index];
        
        // 构建UI
        var widthD = BuildListMenuItem(Lang.COMPONENT_WIDTH, 0.01f, 1f, minStep, bze.lightBarPosX);
        var heightD = BuildListMenuItem(Lang.COMPONENT_HEIGHT, 0.01f, 1f, minStep, bze.lightBarPosY);
        menu.AddItem(widthD);
        menu.AddItem(heightD);
        
        percentMenu.OnListChanged += (sender, index) =>
        {
            var size = percent[index];
            
            widthD.Items.Clear();
            widthD.Items.AddRange(BuildListMenuItem(0.01f, 1f, size));
            widthD.Index = FindClosestIndex(widthD.Items, bze.lightBarPosX);
            
            heightD.Items.Clear();
            heightD.Items.AddRange(BuildListMenuItem(0.01f, 1f, size));
            heightD.Index = FindClosestIndex(heightD.Items, bze.lightBarPosY);
        };
        
        // 监听事件
        widthD.OnListChanged += (sender, index) => { bze.lightBarPosX = (float)sender.Items[index]; };
        heightD.OnListChanged += (sender, index) => { bze.lightBarPosY = (float)sender.Items[index]; };
        return menu;
    }
    
    /// <summary>
    /// This page has the same layout as the health bar page, but reads and writes the main bar
    /// position fields.
    /// </summary>
    private UIMenu PageMenuMainBarSize()
    {
        var menu = new UIMenu(Lang.MAIN_SERVICE, Lang.CONFIG_MAIN_SIZE_SPR);
        bzd.Add(menu);
        SetMenuBanner(menu);
        
        // 设置精度
        var percent = new List<float> { 1f, 0.1f, 0.01f, 0.001f, 0.0001f, 0.00001f };
        var percentMenu = new UIMenuListItem(Lang.ACCURACY, percent.Select(p => (object)p).ToList(), 3, Lang.ACCURACY_SPR);
        menu.AddItem(percentMenu);
        var minStep = percent[percentMenu.Index];
        
        // 构建UI
        var widthD = BuildListMenuItem(Lang.COMPONENT_WIDTH, 0.01f, 1f, minStep, bze.mainBarPosX);
        var heightD = BuildListMenuItem(Lang.COMPONENT_HEIGHT, 0.01f, 1f, minStep, bze.mainBarPosY);
        menu.AddItem(widthD);
        menu.AddItem(heightD);
        
        percentMenu.OnListChanged += (sender, index) =>
        {
            var size = percent[index];
            
            widthD.Items.Clear();
            widthD.Items.AddRange(BuildListMenuItem(0.01f, 1f, size));
            widthD.Index = FindClosestIndex(widthD.Items, bze.mainBarPosX);
            
            heightD.Items.Clear();
            heightD.Items.AddRange(BuildListMenuItem(0.01f, 1f, size));
            heightD.Index = FindClosestIndex(heightD.Items, bze.mainBarPosY);
        };
        
        // 监听事件
        widthD.OnListChanged += (sender, index) => { bze.mainBarPosX = (float)sender.Items[index]; };
        heightD.OnListChanged += (sender, index) => { bze.mainBarPosY = (float)sender.Items[index]; };
        return menu;
    }
    
    /// <summary>
    /// Builds a list item whose entries run from startSize up to endSize in steps of
    /// minArrivalSize, then preselects the entry that FindItemIndexInMenu picks for defaultSize.
    /// The step must be positive, because a zero or negative step would keep the loop below from
    /// ending. For example, start 0.01, end 1 and step 0.001 give about 991 entries, while step
    /// 0.00001 gives about 99,000.
    /// </summary>
    private UIMenuListItem BuildListMenuItem(string title, float startSize, float endSize, float minArrivalSize, float defaultSize)
    {
        List<object> percentList = new List<object>();
        
        // Each entry comes from repeated float addition, so later entries are accumulated sums
        // rather than exact multiples of the step. With step 1 and start 0.01 the list holds only
        // 0.01, because the next value, 1.01, passes endSize. With start 0 and step 1 it holds 0
        // and 1.
        for (float per = startSize; per <= endSize; per+=minArrivalSize)
        {
            // Each entry is stored as a boxed float. The OnListChanged handlers unbox it with
            // (float), and unboxing any other boxed type throws InvalidCastException, so only
            // float values may be added here.
            percentList.Add(per);
        }
        
       return new UIMenuListItem(title, percentList, FindClosestIndex(percentList, defaultSize));
    }

    // The entries alone, for refilling a list with another step.
    private List<object> BuildListMenuItem(float startSize, float endSize, float minArrivalSize) => BuildListMenuItem("", startSize, endSize, minArrivalSize, startSize).Items;
    
    /// <summary>
    /// Builds the top-level menu, with a banner sprite of 431 by 107 and one entry per submenu.
    /// </summary>
    private UIMenu U()
    {
        var vHud = new UIMenu(Lang.VEHICLE_HUD, Lang.VEHICLE_HUD_SPR);
        bzd.Add(vHud);
        var banner = new Sprite(Lang.MAIN_MENU_BANNER, Lang.CONFIG_GBTA_SIZE_SPR, new Point(0, 0), new Size(431, 107));
        vHud.SetBannerType(banner);
        
        // Each pair holds an entry and the factory for its submenu. Order in this array is the
        // order the entries appear in the menu.
        foreach (var item in new (UIMenuItem, Func<UIMenu>)[]
                 {
                     (new UIMenuItem(Lang.VEHICLE_HUD_HEALTH_AMOUR), PageMenuBarSize),
                     (new UIMenuItem(Lang.VEHICLE_HUD_AMOUR), PageMenuArmourBarSize),
                     (new UIMenuItem(Lang.VEHICLE_HUD_HUNGER), PageMenuHungerBarSize),
                     (new UIMenuItem(Lang.VEHICLE_HUD_THIRST), PageMenuThirstBarSize),
                 })
        {
            // The tuple is deconstructed so that the entry and its factory can be used apart.
            var (menu, menuMethod) = item;
            // Every entry gets the same right-hand label from Lang.FORWARD.
            menu.SetRightLabel(Lang.FORWARD);
            vHud.AddItem(menu);
            // The factory runs here, once per entry, while this menu is being built. So every
            // submenu already exists before the top menu is first shown, and calling U again
            // builds a fresh set of submenus.
            vHud.BindMenuToItem(menuMethod(), menu);
        }

        return vHud;
    }
}
