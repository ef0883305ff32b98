/*
 * Builds NativeUI configuration pages that let the player tune float fields on the shared hud
 * object from list items. Each page registers a new UIMenu with menuPool and adds an accuracy
 * list. The step picked in that list sets the spacing of the value lists, which BuildListMenuItem
 * fills and preselects near the current hud values. Moving a value list writes the chosen float
 * straight into its hud field. Moving the accuracy list refills the value lists at the new step
 * and reselects the entry nearest each hud field as it stands at that moment. CreateVehicleHudMenu
 * builds a parent menu and binds four of these pages under it, building each page once while the
 * parent is built.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using GTA;
using NativeUI;


public partial class HudMenuManager
{
    /// <summary>
    /// Page for the pair hud.healthBarPosX and hud.healthBarPosY. It has an accuracy list on top
    /// and two value lists from 0.01 to 1, and the same layout repeats in the other bar pages
    /// below.
    /// </summary>
    private UIMenu PageMenuBarSize()
    {
        var menu = new UIMenu(Lang.COMPONENT_SIZE, Lang.CONFIG_COMPONENT_SIZE_SPR);
        menuPool.Add(menu);
        SetMenuBanner(menu);
        
        // 设置精度
        var percent = new List<float> { 1f, 0.1f, 0.01f, 0.001f, 0.0001f, 0.00001f };
        // UIMenuListItem holds its entries as a List<object>, so the floats are boxed here. The
        // start index 3 selects 0.001 as the first step.
        var percentMenu = new UIMenuListItem(Lang.ACCURACY, percent.Select(p => (object)p).ToList(), 3, Lang.ACCURACY_SPR);
        menu.AddItem(percentMenu);
        // Read right after construction, so this is always percent[3], which is 0.001. It only
        // seeds the first build of the value lists; later step changes come through the handler
        // below, which uses the index it receives.
        var minStep = percent[percentMenu.Index];
        
        // 构建UI
        var widthD = BuildListMenuItem(Lang.COMPONENT_WIDTH, 0.01f, 1f, minStep, hud.healthBarPosX);
        // At the 0.001 step the range 0.01 to 1 gives about 991 entries (float accumulation can
        // shift the exact count). Each list starts on the entry FindClosestIndex picks for the
        // current hud value.
        var heightD = BuildListMenuItem(Lang.COMPONENT_HEIGHT, 0.01f, 1f, minStep, hud.healthBarPosY);
        menu.AddItem(widthD);
        menu.AddItem(heightD);
        
        // The lambda captures widthD, heightD and hud, so it reads the hud fields when the event
        // fires. The reselection therefore follows any value chosen since the page was built, not
        // the value seen at construction.
        percentMenu.OnListChanged += (sender, index) =>
        {
            var size = percent[index];

            // Clearing first matters because AddRange appends. Without it, entries at the old and
            // new steps would be mixed in one list and the index-to-value mapping would no longer
            // be ordered.
            widthD.Items.Clear();
            widthD.Items.AddRange(BuildListMenuItem(0.01f, 1f, size));
            // The index is reassigned after every refill because the old index can exceed the new
            // count. For example, index 500 is valid at step 0.001, but step 0.1 leaves only 10
            // entries (0.01, 0.11, … 0.91).
            widthD.Index = FindClosestIndex(widthD.Items, hud.healthBarPosX);

            heightD.Items.Clear();
            heightD.Items.AddRange(BuildListMenuItem(0.01f, 1f, size));
            heightD.Index = FindClosestIndex(heightD.Items, hud.healthBarPosY);
        };

        // The entries are floats boxed by BuildListMenuItem, so this unboxing cast matches them.
        // An entry of another boxed type would throw InvalidCastException. The change applies to
        // hud at once, with no confirm step.
        widthD.OnListChanged += (sender, index) => { hud.healthBarPosX = (float)sender.Items[index]; };
        heightD.OnListChanged += (sender, index) => { hud.healthBarPosY = (float)sender.Items[index]; };
        return menu;
    }
    
    /// <summary>
    /// Page with 32 value lists, an X and a Y list for each of 16 icons. Each list is first built
    /// over the range 0 to 1 at the starting step.
    /// </summary>
    private UIMenu PageMenuIconSize()
    {
        var menu = new UIMenu(Lang.ICON_SIZE, Lang.CONFIG_ICON_SIZE_SPR);
        menuPool.Add(menu);
        SetMenuBanner(menu);
        
        // 设置精度
        var percent = new List<float> { 1f, 0.1f, 0.01f, 0.001f, 0.0001f, 0.00001f };
        var percentMenu = new UIMenuListItem(Lang.ACCURACY, percent.Select(p => (object)p).ToList(), 3, Lang.ACCURACY_SPR);
        menu.AddItem(percentMenu);
        var minStep = percent[percentMenu.Index];
        
        // 构建UI
        var uiStrings = new List<UIMenuListItem>();
        // Starting at 0 gives one more entry than the bar pages at the same step: about 1001
        // entries at 0.001, again subject to float accumulation.
        var cashWidth = BuildListMenuItem(Lang.CASH_WIDTH, 0, 1f, minStep, hud.cashIconPosX);
        var cashHeight = BuildListMenuItem(Lang.CASH_HEIGHT, 0, 1f, minStep, hud.cashIconPosY);
        uiStrings.Add(cashWidth);
        uiStrings.Add(cashHeight);
        
        var bankWidth = BuildListMenuItem(Lang.BANK_WIDTH, 0, 1f, minStep, hud.bankIconPosX);
        var bankHeight = BuildListMenuItem(Lang.BANK_HEIGHT, 0, 1f, minStep, hud.bankIconPosY);
        uiStrings.Add(bankWidth);
        uiStrings.Add(bankHeight);
        
        var healthWidth = BuildListMenuItem(Lang.HEALTH_WIDTH, 0, 1f, minStep, hud.healthIconPosX);
        var healthHeight = BuildListMenuItem(Lang.HEALTH_HEIGHT, 0, 1f, minStep, hud.healthIconPosY);
        uiStrings.Add(healthWidth);
        uiStrings.Add(healthHeight);
        
        var armourWidth = BuildListMenuItem(Lang.ARMOUR_WIDTH, 0, 1f, minStep, hud.armourIconPosX);
        var armourHeight = BuildListMenuItem(Lang.ARMOUR_HEIGHT, 0, 1f, minStep, hud.armourIconPosY);
        uiStrings.Add(armourWidth);
        uiStrings.Add(armourHeight);
        
        var hungerWidth = BuildListMenuItem(Lang.HUNGER_WIDTH, 0, 1f, minStep, hud.hungerIconPosX);
        var hungerHeight = BuildListMenuItem(Lang.HUNGER_HEIGHT, 0, 1f, minStep, hud.hungerIconPosY);
        uiStrings.Add(hungerWidth);
        uiStrings.Add(hungerHeight);
        
        var thirstWidth = BuildListMenuItem(Lang.THIRST_WIDTH, 0, 1f, minStep, hud.thirstIconPosX);
        var thirstHeight = BuildListMenuItem(Lang.THIRST_HEIGHT, 0, 1f, minStep, hud.thirstIconPosY);
        uiStrings.Add(thirstWidth);
        uiStrings.Add(thirstHeight);
        
        var runningWidth = BuildListMenuItem(Lang.RUNNING_WIDTH, 0, 1f, minStep, hud.runningIconPosX);
        var runningHeight = BuildListMenuItem(Lang.RUNNING_HEIGHT, 0, 1f, minStep, hud.runningIconPosY);
        uiStrings.Add(runningWidth);
        uiStrings.Add(runningHeight);
        
        var lungWidth = BuildListMenuItem(Lang.LUNG_WIDTH, 0, 1f, minStep, hud.lungIconPosX);
        var lungHeight = BuildListMenuItem(Lang.LUNG_HEIGHT, 0, 1f, minStep, hud.lungIconPosY);
        uiStrings.Add(lungWidth);
        uiStrings.Add(lungHeight);
        
        var stressWidth = BuildListMenuItem(Lang.STRESS_WIDTH, 0, 1f, minStep, hud.stressIconPosX);
        var stressHeight = BuildListMenuItem(Lang.STRESS_HEIGHT, 0, 1f, minStep, hud.stressIconPosY);
        uiStrings.Add(stressWidth);
        uiStrings.Add(stressHeight);
        
        var fuelWidth = BuildListMenuItem(Lang.FUEL_WIDTH, 0, 1f, minStep, hud.fuelIconPosX);
        var fuelHeight = BuildListMenuItem(Lang.FUEL_HEIGHT, 0, 1f, minStep, hud.fuelIconPosY);
        uiStrings.Add(fuelWidth);
        uiStrings.Add(fuelHeight);
        
        var batteryWidth = BuildListMenuItem(Lang.BATTERY_WIDTH, 0, 1f, minStep, hud.batteryIconPosX);
        var batteryHeight = BuildListMenuItem(Lang.BATTERY_HEIGHT, 0, 1f, minStep, hud.batteryIconPosY);
        uiStrings.Add(batteryWidth);
        uiStrings.Add(batteryHeight);
        
        var seatBeltWidth = BuildListMenuItem(Lang.SEAT_BELT_WIDTH, 0, 1f, minStep, hud.seatBeltIconPosX);
        var seatBeltHeight = BuildListMenuItem(Lang.SEAT_BELT_HEIGHT, 0, 1f, minStep, hud.seatBeltIconPosY);
        uiStrings.Add(seatBeltWidth);
        uiStrings.Add(seatBeltHeight);
        
        var engineWidth = BuildListMenuItem(Lang.ENGINE_WIDTH, 0, 1f, minStep, hud.engineIconPosX);
        var engineHeight = BuildListMenuItem(Lang.ENGINE_HEIGHT, 0, 1f, minStep, hud.engineIconPosY);
        uiStrings.Add(engineWidth);
        uiStrings.Add(engineHeight);
        
        var bodyhealthWidth = BuildListMenuItem(Lang.BODY_HEALTH_WIDTH, 0, 1f, minStep, hud.bodyhealthIconPosX);
        var bodyhealthHeight = BuildListMenuItem(Lang.BODY_HEALTH_HEIGHT, 0, 1f, minStep, hud.bodyhealthIconPosY);
        uiStrings.Add(bodyhealthWidth);
        uiStrings.Add(bodyhealthHeight);
        
        var lightWidth = BuildListMenuItem(Lang.LIGHT_WIDTH, 0, 1f, minStep, hud.lightIconPosX);
        var lightHeight = BuildListMenuItem(Lang.LIGHT_HEIGHT, 0, 1f, minStep, hud.lightIconPosY);
        uiStrings.Add(lightWidth);
        uiStrings.Add(lightHeight);
        
        var mainWidth = BuildListMenuItem(Lang.MAIN_WIDTH, 0, 1f, minStep, hud.mainIconPosX);
        var mainHeight = BuildListMenuItem(Lang.MAIN_HEIGHT, 0, 1f, minStep, hud.mainIconPosY);
        uiStrings.Add(mainWidth);
        uiStrings.Add(mainHeight);
        
        
        // The order of these AddItem calls alone decides the on-screen order. The accuracy list
        // stays first because it was added earlier.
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


        // Refills every list, then reselects each one against its own hud field. The reselection
        // is written out per field because each list maps to a different member of hud.
        percentMenu.OnListChanged += (sender, index) =>
        {
            var size = percent[index];

            foreach (var item in uiStrings)
            {
                item.Items.Clear();
                // Each list gets its own freshly built entry list from 0.01 to 1 at the new step.
                // Only the contents of item.Items are replaced; the list item objects and their
                // handlers stay the same.
                item.Items.AddRange(BuildListMenuItem(0.01f, 1f, size));
            }
            
            // This runs only after the loop above has refilled every list, so each
            // FindClosestIndex call sees entries at the new step. Each index is derived from the
            // hud value as it stands when the accuracy changes.
            cashWidth.Index = FindClosestIndex(cashWidth.Items, hud.cashIconPosX);
            cashHeight.Index = FindClosestIndex(cashHeight.Items, hud.cashIconPosY);
            bankWidth.Index = FindClosestIndex(bankWidth.Items, hud.bankIconPosX);
            bankHeight.Index = FindClosestIndex(bankHeight.Items, hud.bankIconPosY);
            healthWidth.Index = FindClosestIndex(healthWidth.Items, hud.healthIconPosX);
            healthHeight.Index = FindClosestIndex(healthHeight.Items, hud.healthIconPosY);
            armourWidth.Index = FindClosestIndex(armourWidth.Items, hud.armourIconPosX);
            armourHeight.Index = FindClosestIndex(armourHeight.Items, hud.armourIconPosY);
            hungerWidth.Index = FindClosestIndex(hungerWidth.Items, hud.hungerIconPosX);
            hungerHeight.Index = FindClosestIndex(hungerHeight.Items, hud.hungerIconPosY);
            thirstWidth.Index = FindClosestIndex(thirstWidth.Items, hud.thirstIconPosX);
            thirstHeight.Index = FindClosestIndex(thirstHeight.Items, hud.thirstIconPosY);
            runningWidth.Index = FindClosestIndex(runningWidth.Items, hud.runningIconPosX);
            runningHeight.Index = FindClosestIndex(runningHeight.Items, hud.runningIconPosY);
            lungWidth.Index = FindClosestIndex(lungWidth.Items, hud.lungIconPosX);
            lungHeight.Index = FindClosestIndex(lungHeight.Items, hud.lungIconPosY);
            stressWidth.Index = FindClosestIndex(stressWidth.Items, hud.stressIconPosX);
            stressHeight.Index = FindClosestIndex(stressHeight.Items, hud.stressIconPosY);
            fuelWidth.Index = FindClosestIndex(fuelWidth.Items, hud.fuelIconPosX);
            fuelHeight.Index = FindClosestIndex(fuelHeight.Items, hud.fuelIconPosY);
            batteryWidth.Index = FindClosestIndex(batteryWidth.Items, hud.batteryIconPosX);
            batteryHeight.Index = FindClosestIndex(batteryHeight.Items, hud.batteryIconPosY);
            seatBeltWidth.Index = FindClosestIndex(seatBeltWidth.Items, hud.seatBeltIconPosX);
            seatBeltHeight.Index = FindClosestIndex(seatBeltHeight.Items, hud.seatBeltIconPosY);
            engineWidth.Index = FindClosestIndex(engineWidth.Items, hud.engineIconPosX);
            engineHeight.Index = FindClosestIndex(engineHeight.Items, hud.engineIconPosY);
            bodyhealthWidth.Index = FindClosestIndex(bodyhealthWidth.Items, hud.bodyhealthIconPosX);
            bodyhealthHeight.Index = FindClosestIndex(bodyhealthHeight.Items, hud.bodyhealthIconPosY);
            lightWidth.Index = FindClosestIndex(lightWidth.Items, hud.lightIconPosX);
            lightHeight.Index = FindClosestIndex(lightHeight.Items, hud.lightIconPosY);
            mainWidth.Index = FindClosestIndex(mainWidth.Items, hud.mainIconPosX);
            mainHeight.Index = FindClosestIndex(mainHeight.Items, hud.mainIconPosY);
        };
        
        // 监听事件
        cashWidth.OnListChanged += (sender, index) => { hud.cashIconPosX = (float)sender.Items[index]; };
        // Every width list writes an …IconPosX field and every height list writes the matching
        // …IconPosY field. Each handler reads the boxed float at the received index, the same way
        // as the bar pages.
        cashHeight.OnListChanged += (sender, index) => { hud.cashIconPosY = (float)sender.Items[index]; };
        bankWidth.OnListChanged += (sender, index) => { hud.bankIconPosX = (float)sender.Items[index]; };
        bankHeight.OnListChanged += (sender, index) => { hud.bankIconPosY = (float)sender.Items[index]; };
        healthWidth.OnListChanged += (sender, index) => { hud.healthIconPosX = (float)sender.Items[index]; };
        healthHeight.OnListChanged += (sender, index) => { hud.healthIconPosY = (float)sender.Items[index]; };
        armourWidth.OnListChanged += (sender, index) => { hud.armourIconPosX = (float)sender.Items[index]; };
        armourHeight.OnListChanged += (sender, index) => { hud.armourIconPosY = (float)sender.Items[index]; };
        hungerWidth.OnListChanged += (sender, index) => { hud.hungerIconPosX = (float)sender.Items[index]; };
        hungerHeight.OnListChanged += (sender, index) => { hud.hungerIconPosY = (float)sender.Items[index]; };
        thirstWidth.OnListChanged += (sender, index) => { hud.thirstIconPosX = (float)sender.Items[index]; };
        thirstHeight.OnListChanged += (sender, index) => { hud.thirstIconPosY = (float)sender.Items[index]; };
        runningWidth.OnListChanged += (sender, index) => { hud.runningIconPosX = (float)sender.Items[index]; };
        runningHeight.OnListChanged += (sender, index) => { hud.runningIconPosY = (float)sender.Items[index]; };
        lungWidth.OnListChanged += (sender, index) => { hud.lungIconPosX = (float)sender.Items[index]; };
        lungHeight.OnListChanged += (sender, index) => { hud.lungIconPosY = (float)sender.Items[index]; };
        stressWidth.OnListChanged += (sender, index) => { hud.stressIconPosX = (float)sender.Items[index]; };
        stressHeight.OnListChanged += (sender, index) => { hud.stressIconPosY = (float)sender.Items[index]; };
        fuelWidth.OnListChanged += (sender, index) => { hud.fuelIconPosX = (float)sender.Items[index]; };
        fuelHeight.OnListChanged += (sender, index) => { hud.fuelIconPosY = (float)sender.Items[index]; };
        batteryWidth.OnListChanged += (sender, index) => { hud.batteryIconPosX = (float)sender.Items[index]; };
        batteryHeight.OnListChanged += (sender, index) => { hud.batteryIconPosY = (float)sender.Items[index]; };
        seatBeltWidth.OnListChanged += (sender, index) => { hud.seatBeltIconPosX = (float)sender.Items[index]; };
        seatBeltHeight.OnListChanged += (sender, index) => { hud.seatBeltIconPosY = (float)sender.Items[index]; };
        engineWidth.OnListChanged += (sender, index) => { hud.engineIconPosX = (float)sender.Items[index]; };
        engineHeight.OnListChanged += (sender, index) => { hud.engineIconPosY = (float)sender.Items[index]; };
        bodyhealthWidth.OnListChanged += (sender, index) => { hud.bodyhealthIconPosX = (float)sender.Items[index]; };
        bodyhealthHeight.OnListChanged += (sender, index) => { hud.bodyhealthIconPosY = (float)sender.Items[index]; };
        lightWidth.OnListChanged += (sender, index) => { hud.lightIconPosX = (float)sender.Items[index]; };
        lightHeight.OnListChanged += (sender, index) => { hud.lightIconPosY = (float)sender.Items[index]; };
        mainWidth.OnListChanged += (sender, index) => { hud.mainIconPosX = (float)sender.Items[index]; };
        mainHeight.OnListChanged += (sender, index) => { hud.mainIconPosY = (float)sender.Items[index]; };
        
        return menu;
    }
    
    /// <summary>
    /// Same layout as PageMenuBarSize, bound to hud.armourBarPosX and hud.armourBarPosY, with the
    /// range 0.01 to 1 both at first build and after a step change.
    /// </summary>
    private UIMenu PageMenuArmourBarSize()
    {
        var menu = new UIMenu(Lang.ARMOUR_SERVICE, Lang.CONFIG_ARMOUR_SIZE_SPR);
        menuPool.Add(menu);
        SetMenuBanner(menu);
        
        // 设置精度
        var percent = new List<float> { 1f, 0.1f, 0.01f, 0.001f, 0.0001f, 0.00001f };
        var percentMenu = new UIMenuListItem(Lang.ACCURACY, percent.Select(p => (object)p).ToList(), 3, Lang.ACCURACY_SPR);
        menu.AddItem(percentMenu);
        // Always 0.001 here too, since the accuracy list was just built with start index 3.
        var minStep = percent[percentMenu.Index];
        
        // 构建UI
        var widthD = BuildListMenuItem(Lang.COMPONENT_WIDTH, 0.01f, 1f, minStep, hud.armourBarPosX);
        var heightD = BuildListMenuItem(Lang.COMPONENT_HEIGHT, 0.01f, 1f, minStep, hud.armourBarPosY);
        menu.AddItem(widthD);
        menu.AddItem(heightD);
        
        // Refill and reselect for the armour pair; the lists keep their handlers across refills
        // because only their Items contents change.
        percentMenu.OnListChanged += (sender, index) =>
        {
            var size = percent[index];

            widthD.Items.Clear();
            widthD.Items.AddRange(BuildListMenuItem(0.01f, 1f, size));
            widthD.Index = FindClosestIndex(widthD.Items, hud.armourBarPosX);

            heightD.Items.Clear();
            heightD.Items.AddRange(BuildListMenuItem(0.01f, 1f, size));
            heightD.Index = FindClosestIndex(heightD.Items, hud.armourBarPosY);
        };

        // Writes the selected boxed float into the armour fields as soon as the selection moves.
        widthD.OnListChanged += (sender, index) => { hud.armourBarPosX = (float)sender.Items[index]; };
        heightD.OnListChanged += (sender, index) => { hud.armourBarPosY = (float)sender.Items[index]; };
        return menu;
    }
    
    /// <summary>
    /// Same layout as PageMenuBarSize, bound to hud.hungerBarPosX and hud.hungerBarPosY.
    /// </summary>
    private UIMenu PageMenuHungerBarSize()
    {
        var menu = new UIMenu(Lang.HUNGER_SERVICE, Lang.CONFIG_HUNGER_SIZE_SPR);
        menuPool.Add(menu);
        SetMenuBanner(menu);
        
        // 设置精度
        var percent = new List<float> { 1f, 0.1f, 0.01f, 0.001f, 0.0001f, 0.00001f };
        var percentMenu = new UIMenuListItem(Lang.ACCURACY, percent.Select(p => (object)p).ToList(), 3, Lang.ACCURACY_SPR);
        menu.AddItem(percentMenu);
        var minStep = percent[percentMenu.Index];
        
        // 构建UI
        var widthD = BuildListMenuItem(Lang.COMPONENT_WIDTH, 0.01f, 1f, minStep, hud.hungerBarPosX);
        var heightD = BuildListMenuItem(Lang.COMPONENT_HEIGHT, 0.01f, 1f, minStep, hud.hungerBarPosY);
        menu.AddItem(widthD);
        menu.AddItem(heightD);
        
        // Rebuilds both hunger lists at the chosen step and snaps each to the current hunger
        // field.
        percentMenu.OnListChanged += (sender, index) =>
        {
            var size = percent[index];

            widthD.Items.Clear();
            widthD.Items.AddRange(BuildListMenuItem(0.01f, 1f, size));
            widthD.Index = FindClosestIndex(widthD.Items, hud.hungerBarPosX);

            heightD.Items.Clear();
            heightD.Items.AddRange(BuildListMenuItem(0.01f, 1f, size));
            heightD.Index = FindClosestIndex(heightD.Items, hud.hungerBarPosY);
        };

        // Applies each selection straight to the hunger fields.
        widthD.OnListChanged += (sender, index) => { hud.hungerBarPosX = (float)sender.Items[index]; };
        heightD.OnListChanged += (sender, index) => { hud.hungerBarPosY = (float)sender.Items[index]; };
        return menu;
    }
    
    /// <summary>
    /// Same layout as PageMenuBarSize, bound to hud.thirstBarPosX and hud.thirstBarPosY.
    /// </summary>
    private UIMenu PageMenuThirstBarSize()
    {
        var menu = new UIMenu(Lang.THIRST_SERVICE, Lang.CONFIG_THIRST_SIZE_SPR);
        menuPool.Add(menu);
        SetMenuBanner(menu);
        
        // 设置精度
        var percent = new List<float> { 1f, 0.1f, 0.01f, 0.001f, 0.0001f, 0.00001f };
        var percentMenu = new UIMenuListItem(Lang.ACCURACY, percent.Select(p => (object)p).ToList(), 3, Lang.ACCURACY_SPR);
        menu.AddItem(percentMenu);
        var minStep = percent[percentMenu.Index];
        
        // 构建UI
        var widthD = BuildListMenuItem(Lang.COMPONENT_WIDTH, 0.01f, 1f, minStep, hud.thirstBarPosX);
        var heightD = BuildListMenuItem(Lang.COMPONENT_HEIGHT, 0.01f, 1f, minStep, hud.thirstBarPosY);
        menu.AddItem(widthD);
        menu.AddItem(heightD);
        
        // Rebuilds both thirst lists at the chosen step and snaps each to the current thirst
        // field.
        percentMenu.OnListChanged += (sender, index) =>
        {
            var size = percent[index];

            widthD.Items.Clear();
            widthD.Items.AddRange(BuildListMenuItem(0.01f, 1f, size));
            widthD.Index = FindClosestIndex(widthD.Items, hud.thirstBarPosX);

            heightD.Items.Clear();
            heightD.Items.AddRange(BuildListMenuItem(0.01f, 1f, size));
            heightD.Index = FindClosestIndex(heightD.Items, hud.thirstBarPosY);
        };

        widthD.OnListChanged += (sender, index) => { hud.thirstBarPosX = (float)sender.Items[index]; };
        heightD.OnListChanged += (sender, index) => { hud.thirstBarPosY = (float)sender.Items[index]; };
        return menu;
    }
    
    /// <summary>
    /// Same layout as PageMenuBarSize, bound to hud.fuelBarPosX and hud.fuelBarPosY.
    /// </summary>
    private UIMenu PageMenuFuelBarSize()
    {
        var menu = new UIMenu(Lang.FUEL_SERVICE, Lang.CONFIG_FUEL_SIZE_SPR);
        menuPool.Add(menu);
        SetMenuBanner(menu);
        
        // 设置精度
        var percent = new List<float> { 1f, 0.1f, 0.01f, 0.001f, 0.0001f, 0.00001f };
        var percentMenu = new UIMenuListItem(Lang.ACCURACY, percent.Select(p => (object)p).ToList(), 3, Lang.ACCURACY_SPR);
        menu.AddItem(percentMenu);
        var minStep = percent[percentMenu.Index];
        
        // 构建UI
        var widthD = BuildListMenuItem(Lang.COMPONENT_WIDTH, 0.01f, 1f, minStep, hud.fuelBarPosX);
        var heightD = BuildListMenuItem(Lang.COMPONENT_HEIGHT, 0.01f, 1f, minStep, hud.fuelBarPosY);
        menu.AddItem(widthD);
        menu.AddItem(heightD);
        
        // Rebuilds both fuel lists; the same clear-then-fill-then-reindex order applies.
        percentMenu.OnListChanged += (sender, index) =>
        {
            var size = percent[index];

            widthD.Items.Clear();
            widthD.Items.AddRange(BuildListMenuItem(0.01f, 1f, size));
            widthD.Index = FindClosestIndex(widthD.Items, hud.fuelBarPosX);

            heightD.Items.Clear();
            heightD.Items.AddRange(BuildListMenuItem(0.01f, 1f, size));
            heightD.Index = FindClosestIndex(heightD.Items, hud.fuelBarPosY);
        };
        
        // 监听事件
        widthD.OnListChanged += (sender, index) => { hud.fuelBarPosX = (float)sender.Items[index]; };
        heightD.OnListChanged += (sender, index) => { hud.fuelBarPosY = (float)sender.Items[index]; };
        return menu;
    }
    
    /// <summary>
    /// Same layout as PageMenuBarSize, bound to hud.batteryBarPosX and hud.batteryBarPosY.
    /// </summary>
    private UIMenu PageMenuBatteryBarSize()
    {
        var menu = new UIMenu(Lang.BATTERY_SERVICE, Lang.CONFIG_BATTERY_SIZE_SPR);
        menuPool.Add(menu);
        SetMenuBanner(menu);
        
        // 设置精度
        var percent = new List<float> { 1f, 0.1f, 0.01f, 0.001f, 0.0001f, 0.00001f };
        var percentMenu = new UIMenuListItem(Lang.ACCURACY, percent.Select(p => (object)p).ToList(), 3, Lang.ACCURACY_SPR);
        menu.AddItem(percentMenu);
        var minStep = percent[percentMenu.Index];
        
        // 构建UI
        var widthD = BuildListMenuItem(Lang.COMPONENT_WIDTH, 0.01f, 1f, minStep, hud.batteryBarPosX);
        var heightD = BuildListMenuItem(Lang.COMPONENT_HEIGHT, 0.01f, 1f, minStep, hud.batteryBarPosY);
        menu.AddItem(widthD);
        menu.AddItem(heightD);
        
        // Rebuilds both battery lists at the new step and reselects against the live battery
        // fields.
        percentMenu.OnListChanged += (sender, index) =>
        {
            var size = percent[index];

            widthD.Items.Clear();
            widthD.Items.AddRange(BuildListMenuItem(0.01f, 1f, size));
            widthD.Index = FindClosestIndex(widthD.Items, hud.batteryBarPosX);

            heightD.Items.Clear();
            heightD.Items.AddRange(BuildListMenuItem(0.01f, 1f, size));
            heightD.Index = FindClosestIndex(heightD.Items, hud.batteryBarPosY);
        };
        
        // 监听事件
        widthD.OnListChanged += (sender, index) => { hud.batteryBarPosX = (float)sender.Items[index]; };
        heightD.OnListChanged += (sender, index) => { hud.batteryBarPosY = (float)sender.Items[index]; };
        return menu;
    }
    
    /// <summary>
    /// Same layout as PageMenuBarSize, bound to hud.seatBeltBarPosX and hud.seatBeltBarPosY.
    /// </summary>
    private UIMenu PageMenuSeatBeltBarSize()
    {
        var menu = new UIMenu(Lang.SEAT_BELT_SERVICE, Lang.CONFIG_SEAT_BELT_SIZE_SPR);
        menuPool.Add(menu);
        SetMenuBanner(menu);
        
        // 设置精度
        var percent = new List<float> { 1f, 0.1f, 0.01f, 0.001f, 0.0001f, 0.00001f };
        var percentMenu = new UIMenuListItem(Lang.ACCURACY, percent.Select(p => (object)p).ToList(), 3, Lang.ACCURACY_SPR);
        menu.AddItem(percentMenu);
        var minStep = percent[percentMenu.Index];
        
        // 构建UI
        var widthD = BuildListMenuItem(Lang.COMPONENT_WIDTH, 0.01f, 1f, minStep, hud.seatBeltBarPosX);
        var heightD = BuildListMenuItem(Lang.COMPONENT_HEIGHT, 0.01f, 1f, minStep, hud.seatBeltBarPosY);
        menu.AddItem(widthD);
        menu.AddItem(heightD);
        
        // Rebuilds both seat belt lists at the new step and reselects against the live fields.
        percentMenu.OnListChanged += (sender, index) =>
        {
            var size = percent[index];

            widthD.Items.Clear();
            widthD.Items.AddRange(BuildListMenuItem(0.01f, 1f, size));
            widthD.Index = FindClosestIndex(widthD.Items, hud.seatBeltBarPosX);

            heightD.Items.Clear();
            heightD.Items.AddRange(BuildListMenuItem(0.01f, 1f, size));
            heightD.Index = FindClosestIndex(heightD.Items, hud.seatBeltBarPosY);
        };
        
        // 监听事件
        widthD.OnListChanged += (sender, index) => { hud.seatBeltBarPosX = (float)sender.Items[index]; };
        heightD.OnListChanged += (sender, index) => { hud.seatBeltBarPosY = (float)sender.Items[index]; };
        return menu;
    }
    
    /// <summary>
    /// Same layout as PageMenuBarSize, bound to hud.engineBarPosX and hud.engineBarPosY.
    /// </summary>
    private UIMenu PageMenuEngineBarSize()
    {
        var menu = new UIMenu(Lang.ENGINE_SERVICE, Lang.CONFIG_ENGINE_SIZE_SPR);
        menuPool.Add(menu);
        SetMenuBanner(menu);
        
        // 设置精度
        var percent = new List<float> { 1f, 0.1f, 0.01f, 0.001f, 0.0001f, 0.00001f };
        var percentMenu = new UIMenuListItem(Lang.ACCURACY, percent.Select(p => (object)p).ToList(), 3, Lang.ACCURACY_SPR);
        menu.AddItem(percentMenu);
        var minStep = percent[percentMenu.Index];
        
        // 构建UI
        var widthD = BuildListMenuItem(Lang.COMPONENT_WIDTH, 0.01f, 1f, minStep, hud.engineBarPosX);
        var heightD = BuildListMenuItem(Lang.COMPONENT_HEIGHT, 0.01f, 1f, minStep, hud.engineBarPosY);
        menu.AddItem(widthD);
        menu.AddItem(heightD);
        
        // Rebuilds both engine lists at the new step and reselects against the live fields.
        percentMenu.OnListChanged += (sender, index) =>
        {
            var size = percent[index];
            
            widthD.Items.Clear();
            widthD.Items.AddRange(BuildListMenuItem(0.01f, 1f, size));
            widthD.Index = FindClosestIndex(widthD.Items, hud.engineBarPosX);
            
            heightD.Items.Clear();
            heightD.Items.AddRange(BuildListMenuItem(0.01f, 1f, size));
            heightD.Index = FindClosestIndex(heightD.Items, hud.engineBarPosY);
        };
        
        // 监听事件
        widthD.OnListChanged += (sender, index) => { hud.engineBarPosX = (float)sender.Items[index]; };
        heightD.OnListChanged += (sender, index) => { hud.engineBarPosY = (float)sender.Items[index]; };
        return menu;
    }
    
    /// <summary>
    /// Same layout as PageMenuBarSize, bound to hud.bodyhealthBarPosX and hud.bodyhealthBarPosY.
    /// </summary>
    private UIMenu PageMenuBodyhealthBarSize()
    {
        var menu = new UIMenu(Lang.BODY_HEALTH_SERVICE, Lang.CONFIG_BODYHEALTH_SIZE_SPR);
        menuPool.Add(menu);
        SetMenuBanner(menu);
        
        // 设置精度
        var percent = new List<float> { 1f, 0.1f, 0.01f, 0.001f, 0.0001f, 0.00001f };
        var percentMenu = new UIMenuListItem(Lang.ACCURACY, percent.Select(p => (object)p).ToList(), 3, Lang.ACCURACY_SPR);
        menu.AddItem(percentMenu);
        var minStep = percent[percentMenu.Index];
        
        // 构建UI
        var widthD = BuildListMenuItem(Lang.COMPONENT_WIDTH, 0.01f, 1f, minStep, hud.bodyhealthBarPosX);
        var heightD = BuildListMenuItem(Lang.COMPONENT_HEIGHT, 0.01f, 1f, minStep, hud.bodyhealthBarPosY);
        menu.AddItem(widthD);
        menu.AddItem(heightD);
        
        // Rebuilds both body health lists at the new step and reselects against the live fields.
        percentMenu.OnListChanged += (sender, index) =>
        {
            var size = percent[index];
            
            widthD.Items.Clear();
            widthD.Items.AddRange(BuildListMenuItem(0.01f, 1f, size));
            widthD.Index = FindClosestIndex(widthD.Items, hud.bodyhealthBarPosX);
            
            heightD.Items.Clear();
            heightD.Items.AddRange(BuildListMenuItem(0.01f, 1f, size));
            heightD.Index = FindClosestIndex(heightD.Items, hud.bodyhealthBarPosY);
        };
        
        // 监听事件
        widthD.OnListChanged += (sender, index) => { hud.bodyhealthBarPosX = (float)sender.Items[index]; };
        heightD.OnListChanged += (sender, index) => { hud.bodyhealthBarPosY = (float)sender.Items[index]; };
        return menu;
    }
    
    /// <summary>
    /// Same layout as PageMenuBarSize, bound to hud.lightBarPosX and hud.lightBarPosY.
    /// </summary>
    private UIMenu PageMenuLightBarSize()
    {
        var menu = new UIMenu(Lang.LIGHT_SERVICE, Lang.CONFIG_LIGHT_SIZE_SPR);
        menuPool.Add(menu);
        SetMenuBanner(menu);
        
        // 设置精度
        var percent = new List<float> { 1f, 0.1f, 0.01f, 0.001f, 0.0001f, 0.00001f };
        var percentMenu = new UIMenuListItem(Lang.ACCURACY, percent.Select(p => (object)p).ToList(), 3, Lang.ACCURACY_SPR);
        menu.AddItem(percentMenu);
        var minStep = percent[percentMenu.Index];
        
        // 构建UI
        var widthD = BuildListMenuItem(Lang.COMPONENT_WIDTH, 0.01f, 1f, minStep, hud.lightBarPosX);
        var heightD = BuildListMenuItem(Lang.COMPONENT_HEIGHT, 0.01f, 1f, minStep, hud.lightBarPosY);
        menu.AddItem(widthD);
        menu.AddItem(heightD);
        
        // Rebuilds both light lists at the new step and reselects against the live fields.
        percentMenu.OnListChanged += (sender, index) =>
        {
            var size = percent[index];
            
            widthD.Items.Clear();
            widthD.Items.AddRange(BuildListMenuItem(0.01f, 1f, size));
            widthD.Index = FindClosestIndex(widthD.Items, hud.lightBarPosX);
            
            heightD.Items.Clear();
            heightD.Items.AddRange(BuildListMenuItem(0.01f, 1f, size));
            heightD.Index = FindClosestIndex(heightD.Items, hud.lightBarPosY);
        };
        
        // 监听事件
        widthD.OnListChanged += (sender, index) => { hud.lightBarPosX = (float)sender.Items[index]; };
        heightD.OnListChanged += (sender, index) => { hud.lightBarPosY = (float)sender.Items[index]; };
        return menu;
    }
    
    /// <summary>
    /// Same layout as PageMenuBarSize, bound to hud.mainBarPosX and hud.mainBarPosY.
    /// </summary>
    private UIMenu PageMenuMainBarSize()
    {
        var menu = new UIMenu(Lang.MAIN_SERVICE, Lang.CONFIG_MAIN_SIZE_SPR);
        menuPool.Add(menu);
        SetMenuBanner(menu);
        
        // 设置精度
        var percent = new List<float> { 1f, 0.1f, 0.01f, 0.001f, 0.0001f, 0.00001f };
        var percentMenu = new UIMenuListItem(Lang.ACCURACY, percent.Select(p => (object)p).ToList(), 3, Lang.ACCURACY_SPR);
        menu.AddItem(percentMenu);
        var minStep = percent[percentMenu.Index];
        
        // 构建UI
        var widthD = BuildListMenuItem(Lang.COMPONENT_WIDTH, 0.01f, 1f, minStep, hud.mainBarPosX);
        var heightD = BuildListMenuItem(Lang.COMPONENT_HEIGHT, 0.01f, 1f, minStep, hud.mainBarPosY);
        menu.AddItem(widthD);
        menu.AddItem(heightD);
        
        // Rebuilds both main lists at the new step and reselects against the live fields.
        percentMenu.OnListChanged += (sender, index) =>
        {
            var size = percent[index];
            
            widthD.Items.Clear();
            widthD.Items.AddRange(BuildListMenuItem(0.01f, 1f, size));
            widthD.Index = FindClosestIndex(widthD.Items, hud.mainBarPosX);
            
            heightD.Items.Clear();
            heightD.Items.AddRange(BuildListMenuItem(0.01f, 1f, size));
            heightD.Index = FindClosestIndex(heightD.Items, hud.mainBarPosY);
        };
        
        // 监听事件
        widthD.OnListChanged += (sender, index) => { hud.mainBarPosX = (float)sender.Items[index]; };
        heightD.OnListChanged += (sender, index) => { hud.mainBarPosY = (float)sender.Items[index]; };
        return menu;
    }
    
    /// <summary>
    /// Fills a list with boxed floats from startSize upward in steps of minArrivalSize, while each
    /// value stays at or below endSize. It then wraps them in a UIMenuListItem preselected near
    /// defaultSize. The step must be positive, or the loop never ends. If startSize exceeds endSize
    /// the list is empty.
    /// </summary>
    private UIMenuListItem BuildListMenuItem(string title, float startSize, float endSize, float minArrivalSize, float defaultSize)
    {
        List<object> percentList = new List<object>();
        
        // The value is built by repeated float addition, so rounding builds up along the list and
        // the last entry can fall just short of endSize. For example, with start 0.01, end 1 and
        // step 0.1, the entries are 0.01, 0.11 … 0.91, and 1.01 stops the loop. With step 1 only
        // 0.01 fits. With start 0 and step 1 there are exactly two entries, 0 and 1.
        for (float per = startSize; per <= endSize; per+=minArrivalSize)
        {
            percentList.Add(per);
        }
        
       // The starting index comes from FindClosestIndex on the built entries, so a defaultSize
       // between two steps lands on whichever entry that method picks.
       return new UIMenuListItem(title, percentList, FindClosestIndex(percentList, defaultSize));
    }

    // The entries alone, for refilling a list with another step.
    private List<object> BuildListMenuItem(float startSize, float endSize, float minArrivalSize) => BuildListMenuItem("", startSize, endSize, minArrivalSize, startSize).Items;
    
    /// <summary>
    /// Builds the parent menu and attaches four sub-pages to it. A fixed 431 by 107 sprite is set
    /// here as the banner instead of going through SetMenuBanner.
    /// </summary>
    private UIMenu CreateVehicleHudMenu()
    {
        var vHud = new UIMenu(Lang.VEHICLE_HUD, Lang.VEHICLE_HUD_SPR);
        menuPool.Add(vHud);
        var banner = new Sprite(Lang.MAIN_MENU_BANNER, Lang.CONFIG_GBTA_SIZE_SPR, new Point(0, 0), new Size(431, 107));
        vHud.SetBannerType(banner);
        
        // Each tuple pairs an item with a page-building method group, converted to Func<UIMenu>,
        // so adding a page needs only one more entry in this array.
        foreach (var item in new (UIMenuItem, Func<UIMenu>)[]
                 {
                     (new UIMenuItem(Lang.VEHICLE_HUD_HEALTH_AMOUR), PageMenuBarSize),
                     (new UIMenuItem(Lang.VEHICLE_HUD_AMOUR), PageMenuArmourBarSize),
                     (new UIMenuItem(Lang.VEHICLE_HUD_HUNGER), PageMenuHungerBarSize),
                     (new UIMenuItem(Lang.VEHICLE_HUD_THIRST), PageMenuThirstBarSize),
                 })
        {
            // Tuple deconstruction. Here menu is the UIMenuItem shown in the parent, not a UIMenu.
            var (menu, menuMethod) = item;
            // The right label is shown beside each item that opens a sub-page.
            menu.SetRightLabel(Lang.FORWARD);
            vHud.AddItem(menu);
            // The page method runs here, so each sub-page is built, and added to menuPool by that
            // method, once per call of CreateVehicleHudMenu. The item must already be in vHud when
            // BindMenuToItem links the new page to it.
            vHud.BindMenuToItem(menuMethod(), menu);
        }

        // The caller receives the parent menu, already registered with menuPool, with all four
        // sub-pages bound.
        return vHud;
    }
}
