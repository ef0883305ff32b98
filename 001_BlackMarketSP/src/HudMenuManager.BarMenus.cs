/*
 * Builds the NativeUI settings menus through which the player resizes and moves HUD elements, and
 * writes each choice straight into fields of hud. The size and position menus share one pattern. A
 * step list (1 down to 0.00001, starting at 0.001) sets the spacing of value lists that
 * CreateStepListMenuItem generates between fixed bounds, and FindClosestIndex sets each list on
 * the hud value it edits. Changing the step rebuilds the value lists around the current hud
 * values, and moving a value list writes the chosen float back to hud. CreateModOptionsMenu builds
 * the top-level menu by calling submenu builders once each and binding the results to its entries;
 * every builder adds its menu to menuPool and gives it the shared banner.
 */
using sollatix;
using NativeUI;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Dynamic;
using System.Linq;

public partial class HudMenuManager
{
    /// <summary>
    /// Builds the stress bar size menu: one step list and two value lists, width and height, each
    /// between 0.001 and 0.1. The fuel, battery, seat belt, engine, body health, lights and main
    /// bar menus below repeat this layout, changing only labels and hud fields.
    /// </summary>
    private UIMenu CreateStressMenu()
    {
        // Added to menuPool in the same statement that creates it, before any items are added;
        // every builder in this class does the same.
        var stressMenu = new UIMenu(sollatix.ModText.consoleModName, sollatix.ModText.stressBarText); menuPool.Add(stressMenu);
        SetMenuBanner(stressMenu);
        // Step sizes run from coarse to fine. Index 3, passed below, makes 0.001 the starting
        // step. Every entry must be positive, because CreateStepListMenuItem keeps adding the step
        // until it passes the maximum.
        List<float> stepValues = new List<float> { 1.0f, 0.1f, 0.01f, 0.001f, 0.0001f, 0.00001f };

        // Items are boxed to object because the list item takes a list of objects. The handlers
        // read the step from stepValues by index and do not unbox the shown item. The label is
        // empty, and ModText.adjustPositionText is passed as the fourth argument.
        UIMenuListItem stepListStress = new UIMenuListItem("", stepValues.Select(it => (object)it).ToList(), 3, ModText.adjustPositionText);
        stressMenu.AddItem(stepListStress);

        // Reads the step back through the list's Index, 3 here, so the first lists use a step of
        // 0.001. From 0.001 to 0.1 that gives about 100 values.
        float selectedStepStress = stepValues[stepListStress.Index];
        // The width list opens on the grid point nearest the current hud.stressBarWidth. Building
        // the list reads that field but does not change it.
        UIMenuListItem barWidth = CreateStepListMenuItem(sollatix.ModText.stressBarWidth, 0.001f, 0.1f, selectedStepStress, hud.stressBarWidth);
        stressMenu.AddItem(barWidth);

        UIMenuListItem barLength = CreateStepListMenuItem(sollatix.ModText.stressBarHeight, 0.001f, 0.1f, selectedStepStress, hud.stressBarHeight);
        stressMenu.AddItem(barLength);

        // A new step replaces the contents of both lists without making new menu items, so the
        // items already in the menu keep their handlers. Example: with hud.stressBarWidth at 0.037
        // and step 0.01, the grid is 0.001, 0.011, ..., 0.091. The list is set on 0.041 (distance
        // 0.004, against 0.006 for 0.031).
        stepListStress.OnListChanged += (menu, item, index) =>
        {
            float selectedStep = stepValues[index];

            float minValueWidth = 0.001f;
            float maxValueWidth = 0.1f;

            // The temporary item is built only for its Items. Its own Index is not used, and the
            // next line computes the index again against the new items.
            barWidth.Collection = CreateStepListMenuItem(sollatix.ModText.stressBarWidth, minValueWidth, maxValueWidth, selectedStep, hud.stressBarWidth).Items;
            // Matches against the hud value and not the point shown before, so switching steps
            // back and forth keeps the selection anchored to the stored setting. This handler
            // never writes hud.
            int closestIndexWidth = FindClosestIndex(barWidth.Items, hud.stressBarWidth);
            barWidth.Index = closestIndexWidth;

            float minValueHeight = 0.001f;
            float maxValueHeight = 0.1f;

            barLength.Collection = CreateStepListMenuItem(sollatix.ModText.stressBarHeight, minValueHeight, maxValueHeight, selectedStep, hud.stressBarHeight).Items;
            int closestIndexHeight = FindClosestIndex(barLength.Items, hud.stressBarHeight);
            barLength.Index = closestIndexHeight;
        };

        // Writes the chosen grid point into hud as soon as the list moves, with no confirm step.
        // The direct cast unboxes the item, so Items must hold boxed floats, as
        // CreateStepListMenuItem produces; any other boxed type throws InvalidCastException.
        barWidth.OnListChanged += (menu, item, index) =>
        {
            hud.stressBarWidth = (float)barWidth.Items[index];
        };

        // Height is handled like width but writes hud.stressBarHeight; the two lists never read
        // each other.
        barLength.OnListChanged += (menu, item, index) =>
        {
            hud.stressBarHeight = (float)barLength.Items[index];
        };

        return stressMenu;
    }

    /// <summary>
    /// Fuel bar size menu. It follows the stress menu's flow, bound to hud.fuelBarWidth and
    /// hud.fuelBarHeight with the same 0.001 to 0.1 bounds.
    /// </summary>
    private UIMenu CreateFuelMenu()
    {
        var fuelMenu = new UIMenu(sollatix.ModText.consoleModName, sollatix.ModText.fuelBarText); menuPool.Add(fuelMenu);
        SetMenuBanner(fuelMenu);
        List<float> stepValues = new List<float> { 1.0f, 0.1f, 0.01f, 0.001f, 0.0001f, 0.00001f };

        UIMenuListItem stepList = new UIMenuListItem("", stepValues.Select(it => (object)it).ToList(), 3, ModText.adjustPositionText);
        fuelMenu.AddItem(stepList);

        // The starting step is 0.001, taken from index 3 of the step list.
        float selectedStep = stepValues[stepList.Index];
        UIMenuListItem barWidth = CreateStepListMenuItem(sollatix.ModText.fuelBarWidth, 0.001f, 0.1f, selectedStep, hud.fuelBarWidth);
        fuelMenu.AddItem(barWidth);

        UIMenuListItem barLength = CreateStepListMenuItem(sollatix.ModText.fuelBarHeight, 0.001f, 0.1f, selectedStep, hud.fuelBarHeight);
        fuelMenu.AddItem(barLength);

        // Rebuilds both lists on the new step and sets each on the grid point nearest its hud
        // value. hud does not change until a value list itself is moved.
        stepList.OnListChanged += (menu, item, index) =>
        {
            float selectedStepF = stepValues[index];

            float minValueWidth = 0.001f;
            float maxValueWidth = 0.1f;

            barWidth.Collection = CreateStepListMenuItem(sollatix.ModText.fuelBarWidth, minValueWidth, maxValueWidth, selectedStepF, hud.fuelBarWidth).Items;
            int closestIndexWidth = FindClosestIndex(barWidth.Items, hud.fuelBarWidth);
            barWidth.Index = closestIndexWidth;

            float minValueHeight = 0.001f;
            float maxValueHeight = 0.1f;

            barLength.Collection = CreateStepListMenuItem(sollatix.ModText.fuelBarHeight, minValueHeight, maxValueHeight, selectedStepF, hud.fuelBarHeight).Items;
            int closestIndexHeight = FindClosestIndex(barLength.Items, hud.fuelBarHeight);
            barLength.Index = closestIndexHeight;
        };

        // Each value list writes only its own fuel bar dimension into hud.
        barWidth.OnListChanged += (menu, item, index) =>
        {
            hud.fuelBarWidth = (float)barWidth.Items[index];
        };

        barLength.OnListChanged += (menu, item, index) =>
        {
            hud.fuelBarHeight = (float)barLength.Items[index];
        };

        return fuelMenu;
    }
    /// <summary>
    /// Battery bar size menu. It has the same flow, bounds and step list as the stress menu, bound
    /// to hud.batteryBarWidth and hud.batteryBarHeight.
    /// </summary>
    private UIMenu CreateBatteryMenu()
    {
        var batteryMenu = new UIMenu(sollatix.ModText.consoleModName, sollatix.ModText.batteryBarText); menuPool.Add(batteryMenu);
        SetMenuBanner(batteryMenu);
        List<float> stepValues = new List<float> { 1.0f, 0.1f, 0.01f, 0.001f, 0.0001f, 0.00001f };

        UIMenuListItem stepList = new UIMenuListItem("", stepValues.Select(it => (object)it).ToList(), 3, ModText.adjustPositionText);
        batteryMenu.AddItem(stepList);

        float selectedStep = stepValues[stepList.Index];
        UIMenuListItem barWidth = CreateStepListMenuItem(sollatix.ModText.batteryBarWidth, 0.001f, 0.1f, selectedStep, hud.batteryBarWidth);
        batteryMenu.AddItem(barWidth);

        UIMenuListItem barLength = CreateStepListMenuItem(sollatix.ModText.batteryBarHeight, 0.001f, 0.1f, selectedStep, hud.batteryBarHeight);
        batteryMenu.AddItem(barLength);

        // Rebuilds the width and height lists around the stored battery values; only the grid
        // spacing changes, and the bounds stay 0.001 to 0.1.
        stepList.OnListChanged += (menu, item, index) =>
        {
            float selectedStepF = stepValues[index];

            float minValueWidth = 0.001f;
            float maxValueWidth = 0.1f;

            barWidth.Collection = CreateStepListMenuItem(sollatix.ModText.batteryBarWidth, minValueWidth, maxValueWidth, selectedStepF, hud.batteryBarWidth).Items;
            int closestIndexWidth = FindClosestIndex(barWidth.Items, hud.batteryBarWidth);
            barWidth.Index = closestIndexWidth;

            float minValueHeight = 0.001f;
            float maxValueHeight = 0.1f;

            barLength.Collection = CreateStepListMenuItem(sollatix.ModText.batteryBarHeight, minValueHeight, maxValueHeight, selectedStepF, hud.batteryBarHeight).Items;
            int closestIndexHeight = FindClosestIndex(barLength.Items, hud.batteryBarHeight);
            barLength.Index = closestIndexHeight;
        };

        // Writes the chosen width straight to hud; the height list below writes its own field.
        barWidth.OnListChanged += (menu, item, index) =>
        {
            hud.batteryBarWidth = (float)barWidth.Items[index];
        };

        barLength.OnListChanged += (menu, item, index) =>
        {
            hud.batteryBarHeight = (float)barLength.Items[index];
        };

        return batteryMenu;
    }

    /// <summary>
    /// Seat belt bar size menu, built in the same way, bound to hud.seatBeltBarWidth and
    /// hud.seatBeltBarHeight.
    /// </summary>
    private UIMenu CreateSeatBeltMenu()
    {
        var seatBeltMenuMenu = new UIMenu(sollatix.ModText.consoleModName, sollatix.ModText.seatBeltText); menuPool.Add(seatBeltMenuMenu);
        SetMenuBanner(seatBeltMenuMenu);
        List<float> stepValues = new List<float> { 1.0f, 0.1f, 0.01f, 0.001f, 0.0001f, 0.00001f };

        UIMenuListItem stepList = new UIMenuListItem("", stepValues.Select(it => (object)it).ToList(), 3, ModText.adjustPositionText);
        seatBeltMenuMenu.AddItem(stepList);

        float selectedStep = stepValues[stepList.Index];
        UIMenuListItem barWidth = CreateStepListMenuItem(sollatix.ModText.seatBeltBarWidth, 0.001f, 0.1f, selectedStep, hud.seatBeltBarWidth);
        seatBeltMenuMenu.AddItem(barWidth);

        UIMenuListItem barLength = CreateStepListMenuItem(sollatix.ModText.seatBeltBarHeight, 0.001f, 0.1f, selectedStep, hud.seatBeltBarHeight);
        seatBeltMenuMenu.AddItem(barLength);

        // Both lists are refilled on the new step, and each keeps the position nearest its stored
        // seat belt value.
        stepList.OnListChanged += (menu, item, index) =>
        {
            float selectedStepF = stepValues[index];

            float minValueWidth = 0.001f;
            float maxValueWidth = 0.1f;

            barWidth.Collection = CreateStepListMenuItem(sollatix.ModText.seatBeltBarWidth, minValueWidth, maxValueWidth, selectedStepF, hud.seatBeltBarWidth).Items;
            int closestIndexWidth = FindClosestIndex(barWidth.Items, hud.seatBeltBarWidth);
            barWidth.Index = closestIndexWidth;

            float minValueHeight = 0.001f;
            float maxValueHeight = 0.1f;

            barLength.Collection = CreateStepListMenuItem(sollatix.ModText.seatBeltBarHeight, minValueHeight, maxValueHeight, selectedStepF, hud.seatBeltBarHeight).Items;
            int closestIndexHeight = FindClosestIndex(barLength.Items, hud.seatBeltBarHeight);
            barLength.Index = closestIndexHeight;
        };

        // Only the selected value is stored; the step list never writes hud.
        barWidth.OnListChanged += (menu, item, index) =>
        {
            hud.seatBeltBarWidth = (float)barWidth.Items[index];
        };

        barLength.OnListChanged += (menu, item, index) =>
        {
            hud.seatBeltBarHeight = (float)barLength.Items[index];
        };

        return seatBeltMenuMenu;
    }

    /// <summary>
    /// Engine bar size menu, built in the same way, bound to hud.engineBarWidth and
    /// hud.engineBarHeight.
    /// </summary>
    private UIMenu CreateEngineHealthMenu()
    {
        var engineMenuMenu = new UIMenu(sollatix.ModText.consoleModName, sollatix.ModText.engineBarText); menuPool.Add(engineMenuMenu);
        SetMenuBanner(engineMenuMenu);
        List<float> stepValues = new List<float> { 1.0f, 0.1f, 0.01f, 0.001f, 0.0001f, 0.00001f };

        UIMenuListItem stepList = new UIMenuListItem("", stepValues.Select(it => (object)it).ToList(), 3, ModText.adjustPositionText);
        engineMenuMenu.AddItem(stepList);

        float selectedStep = stepValues[stepList.Index];
        UIMenuListItem barWidth = CreateStepListMenuItem(sollatix.ModText.engineBarWidth, 0.001f, 0.1f, selectedStep, hud.engineBarWidth);
        engineMenuMenu.AddItem(barWidth);

        UIMenuListItem barLength = CreateStepListMenuItem(sollatix.ModText.engineBarHeight, 0.001f, 0.1f, selectedStep, hud.engineBarHeight);
        engineMenuMenu.AddItem(barLength);

        // At the finest step, 0.00001, each of these lists holds roughly 9,900 values between
        // 0.001 and 0.1.
        stepList.OnListChanged += (menu, item, index) =>
        {
            float selectedStepF = stepValues[index];

            float minValueWidth = 0.001f;
            float maxValueWidth = 0.1f;

            barWidth.Collection = CreateStepListMenuItem(sollatix.ModText.engineBarWidth, minValueWidth, maxValueWidth, selectedStepF, hud.engineBarWidth).Items;
            int closestIndexWidth = FindClosestIndex(barWidth.Items, hud.engineBarWidth);
            barWidth.Index = closestIndexWidth;

            float minValueHeight = 0.001f;
            float maxValueHeight = 0.1f;

            barLength.Collection = CreateStepListMenuItem(sollatix.ModText.engineBarHeight, minValueHeight, maxValueHeight, selectedStepF, hud.engineBarHeight).Items;
            int closestIndexHeight = FindClosestIndex(barLength.Items, hud.engineBarHeight);
            barLength.Index = closestIndexHeight;
        };

        // Writes the engine bar width on every change of this list.
        barWidth.OnListChanged += (menu, item, index) =>
        {
            hud.engineBarWidth = (float)barWidth.Items[index];
        };

        barLength.OnListChanged += (menu, item, index) =>
        {
            hud.engineBarHeight = (float)barLength.Items[index];
        };

        return engineMenuMenu;
    }

    /// <summary>
    /// Body health bar size menu, built in the same way, bound to hud.bodyhealthBarWidth and
    /// hud.bodyhealthBarHeight.
    /// </summary>
    private UIMenu CreateBodyHealthMenu()
    {
        var bodyHealthMenuMenu = new UIMenu(sollatix.ModText.consoleModName, sollatix.ModText.bodyHealthBarText); menuPool.Add(bodyHealthMenuMenu);
        SetMenuBanner(bodyHealthMenuMenu);
        List<float> stepValues = new List<float> { 1.0f, 0.1f, 0.01f, 0.001f, 0.0001f, 0.00001f };

        UIMenuListItem stepList = new UIMenuListItem("", stepValues.Select(it => (object)it).ToList(), 3, ModText.adjustPositionText);
        bodyHealthMenuMenu.AddItem(stepList);

        float selectedStep = stepValues[stepList.Index];
        UIMenuListItem barWidth = CreateStepListMenuItem(sollatix.ModText.bodyhealthBarWidth, 0.001f, 0.1f, selectedStep, hud.bodyhealthBarWidth);
        bodyHealthMenuMenu.AddItem(barWidth);

        UIMenuListItem barLength = CreateStepListMenuItem(sollatix.ModText.bodyhealthBarHeight, 0.001f, 0.1f, selectedStep, hud.bodyhealthBarHeight);
        bodyHealthMenuMenu.AddItem(barLength);

        // Rebuilds both body health lists and sets each on the point nearest its stored value.
        stepList.OnListChanged += (menu, item, index) =>
        {
            float selectedStepF = stepValues[index];
            float minValueWidth = 0.001f;
            float maxValueWidth = 0.1f;
            barWidth.Collection = CreateStepListMenuItem(sollatix.ModText.bodyhealthBarWidth, minValueWidth, maxValueWidth, selectedStepF, hud.bodyhealthBarWidth).Items;
            int closestIndexWidth = FindClosestIndex(barWidth.Items, hud.bodyhealthBarWidth);
            barWidth.Index = closestIndexWidth;

            float minValueHeight = 0.001f;
            float maxValueHeight = 0.1f;

            barLength.Collection = CreateStepListMenuItem(sollatix.ModText.bodyhealthBarHeight, minValueHeight, maxValueHeight, selectedStepF, hud.bodyhealthBarHeight).Items;
            int closestIndexHeight = FindClosestIndex(barLength.Items, hud.bodyhealthBarHeight);
            barLength.Index = closestIndexHeight;
        };

        // Stores the chosen width as a float unboxed from the list's current Items.
        barWidth.OnListChanged += (menu, item, index) =>
        {
            hud.bodyhealthBarWidth = (float)barWidth.Items[index];
        };

        barLength.OnListChanged += (menu, item, index) =>
        {
            hud.bodyhealthBarHeight = (float)barLength.Items[index];
        };

        return bodyHealthMenuMenu;
    }

    /// <summary>
    /// Lights bar size menu, built in the same way, bound to hud.lightBarWidth and
    /// hud.lightBarHeight.
    /// </summary>
    private UIMenu CreateLightsMenu()
    {
        var bodyHealthMenuMenu = new UIMenu(sollatix.ModText.consoleModName, sollatix.ModText.lightsBarText); menuPool.Add(bodyHealthMenuMenu);
        SetMenuBanner(bodyHealthMenuMenu);
        List<float> stepValues = new List<float> { 1.0f, 0.1f, 0.01f, 0.001f, 0.0001f, 0.00001f };

        UIMenuListItem stepList = new UIMenuListItem("", stepValues.Select(it => (object)it).ToList(), 3, ModText.adjustPositionText);
        bodyHealthMenuMenu.AddItem(stepList);

        float selectedStep = stepValues[stepList.Index];
        UIMenuListItem barWidth = CreateStepListMenuItem(sollatix.ModText.lightsBarWidth, 0.001f, 0.1f, selectedStep, hud.lightBarWidth);
        bodyHealthMenuMenu.AddItem(barWidth);

        UIMenuListItem barLength = CreateStepListMenuItem(sollatix.ModText.lightsBarHeight, 0.001f, 0.1f, selectedStep, hud.lightBarHeight);
        bodyHealthMenuMenu.AddItem(barLength);

        // Rebuilds both lights lists on the new step around the stored hud values.
        stepList.OnListChanged += (menu, item, index) =>
        {
            float selectedStepF = stepValues[index];
            float minValueWidth = 0.001f;
            float maxValueWidth = 0.1f;
            barWidth.Collection = CreateStepListMenuItem(sollatix.ModText.lightsBarWidth, minValueWidth, maxValueWidth, selectedStepF, hud.lightBarWidth).Items;
            int closestIndexWidth = FindClosestIndex(barWidth.Items, hud.lightBarWidth);
            barWidth.Index = closestIndexWidth;

            float minValueHeight = 0.001f;
            float maxValueHeight = 0.1f;

            barLength.Collection = CreateStepListMenuItem(sollatix.ModText.lightsBarHeight, minValueHeight, maxValueHeight, selectedStepF, hud.lightBarHeight).Items;
            int closestIndexHeight = FindClosestIndex(barLength.Items, hud.lightBarHeight);
            barLength.Index = closestIndexHeight;
        };

        // Writes the chosen lights bar width into hud; the height list handles hud.lightBarHeight.
        barWidth.OnListChanged += (menu, item, index) =>
        {
            hud.lightBarWidth = (float)barWidth.Items[index];
        };

        barLength.OnListChanged += (menu, item, index) =>
        {
            hud.lightBarHeight = (float)barLength.Items[index];
        };

        return bodyHealthMenuMenu;
    }

    /// <summary>
    /// Main bar size menu, built in the same way, bound to hud.mainBarWidth (list r300) and
    /// hud.mainBarHeight (list r310).
    /// </summary>
    private UIMenu CreateMainBarMenu()
    {
        var result = new UIMenu(sollatix.ModText.consoleModName, sollatix.ModText.mainBarText); menuPool.Add(result);
        SetMenuBanner(result);
        List<float> stepValues = new List<float> { 1.0f, 0.1f, 0.01f, 0.001f, 0.0001f, 0.00001f };

        UIMenuListItem stepList = new UIMenuListItem("", stepValues.Select(it => (object)it).ToList(), 3, ModText.adjustPositionText);
        result.AddItem(stepList);

        float selectedStep = stepValues[stepList.Index];
        UIMenuListItem r300 = CreateStepListMenuItem(sollatix.ModText.mainBarWidth, 0.001f, 0.1f, selectedStep, hud.mainBarWidth);
        result.AddItem(r300);

        UIMenuListItem r310 = CreateStepListMenuItem(sollatix.ModText.mainBarHeight, 0.001f, 0.1f, selectedStep, hud.mainBarHeight);
        result.AddItem(r310);

        // Rebuilds r300 and r310 on the new step around the stored main bar values.
        stepList.OnListChanged += (menu, item, index) =>
        {
            float selectedStepF = stepValues[index];

            float minValueWidth = 0.001f;
            float maxValueWidth = 0.1f;

            r300.Collection = CreateStepListMenuItem(sollatix.ModText.mainBarWidth, minValueWidth, maxValueWidth, selectedStepF, hud.mainBarWidth).Items;
            int closestIndexWidth = FindClosestIndex(r300.Items, hud.mainBarWidth);
            r300.Index = closestIndexWidth;

            float minValueHeight = 0.001f;
            float maxValueHeight = 0.1f;

            r310.Collection = CreateStepListMenuItem(sollatix.ModText.mainBarHeight, minValueHeight, maxValueHeight, selectedStepF, hud.mainBarHeight).Items;
            int closestIndexHeight = FindClosestIndex(r310.Items, hud.mainBarHeight);
            r310.Index = closestIndexHeight;
        };

        // r300 writes the width and r310 the height; each handler changes one field.
        r300.OnListChanged += (menu, item, index) =>
        {
            hud.mainBarWidth = (float)r300.Items[index];
        };

        r310.OnListChanged += (menu, item, index) =>
        {
            hud.mainBarHeight = (float)r310.Items[index];
        };

        return result;
    }

    /// <summary>
    /// Gives each menu its own new Sprite, 431 by 107, at the origin, using the texture dictionary
    /// and name held in ModText. Every builder here calls it right after creating its menu.
    /// </summary>
    private void SetMenuBanner(UIMenu menu)
    {
        var banner = new Sprite(sollatix.ModText.banner_V, sollatix.ModText.banner_V_Text, new Point(0, 0), new Size(431, 107));
        menu.SetBannerType(banner);
    }

    /// <summary>
    /// Generates the values by repeated float addition, starting at min, while the running value is
    /// still at most max, and selects the one nearest value. Example: min 0.001, max 0.1, step 0.01
    /// yields 0.001, 0.011, ..., 0.091, ten values; step 1.0 yields only 0.001. On 0 to 1 the
    /// finest step gives about 100,001 values. A step of zero or less never ends the loop.
    /// </summary>
    private UIMenuListItem CreateStepListMenuItem(string name, float min, float max, float step, float value)
    {
        var values = new List<object>();
        // Each value is min plus the step added n times in float, so values carry float rounding
        // rather than exact decimals, and whether max itself appears depends on that rounding.
        // FindClosestIndex is what matches stored settings to these values.
        for (float val = min; val <= max; val += step)
        {
            values.Add(val);
        }

        // Only a label is passed, with no description. The step handlers that call this again use
        // only the Items of the returned item.
        return new UIMenuListItem(name, values, FindClosestIndex(values, value));
    }

    /// <summary>
    /// Scans every option and returns the index of the one nearest value. Because of the strict
    /// less-than, the first of equally near options wins, and an empty list returns 0. Example:
    /// options 0.001, 0.011, 0.021 and value 0.015 give distances 0.014, 0.004 and 0.006, so the
    /// result is 1.
    /// </summary>
    private int FindClosestIndex(List<object> options, float value)
    {
        int closestIndex = 0;
        // Starting at float.MaxValue lets the first option with a finite distance take the lead.
        float closestDifference = float.MaxValue;

        for (int i = 0; i < options.Count; i++)
        {
            // The dynamic cast picks the conversion from the boxed value's run-time type, so boxed
            // doubles or ints are also read as floats. A non-numeric item throws at run time.
            float itemValue = (float)(dynamic)options[i];
            float difference = Math.Abs(itemValue - value);

            if (difference < closestDifference)
            {
                closestDifference = difference;
                closestIndex = i;
            }
        }

        return closestIndex;
    }

    /// <summary>
    /// Builds the top-level options menu with one entry per table row, in table order. Each entry
    /// opens the submenu its builder returns.
    /// </summary>
    private UIMenu CreateModOptionsMenu()
    {
        var modOptions = new UIMenu(sollatix.ModText.consoleModName, sollatix.ModText.modOptionsText); menuPool.Add(modOptions);
        SetMenuBanner(modOptions);

        (string, Func<UIMenu>)[] menuItems = {
        (sollatix.ModText.cashPositionText, CreateCashMenu),
        (sollatix.ModText.colorOptionsText, CreateColorOptionsMenu),
        (sollatix.ModText.healthBarText, PageMenuBarSize),
        (sollatix.ModText.armourBarText, PageMenuArmourBarSize),
        (sollatix.ModText.hungerBarText, PageMenuHungerBarSize),
        (sollatix.ModText.thirstBarText, PageMenuThirstBarSize),
        (sollatix.ModText.runningBarText, CreateRunningMenu),
        (sollatix.ModText.lungBarText, CreateLungMenu),
        (sollatix.ModText.stressBarText, CreateTextOptionsMenu),
        (sollatix.ModText.fuelBarText, PageMenuFuelBarSize),
        (sollatix.ModText.batteryBarText, PageMenuBatteryBarSize),
        (sollatix.ModText.seatBeltText, PageMenuSeatBeltBarSize),
        (sollatix.ModText.engineBarText, PageMenuEngineBarSize),
        (sollatix.ModText.bodyHealthBarText, PageMenuBodyhealthBarSize),
        (sollatix.ModText.lightsBarText, PageMenuLightBarSize),
        (sollatix.ModText.barPosOptionsText, PageMenuMainBarSize),
    };

        // Every builder runs here, once, while this menu is built, so all submenus and their value
        // lists exist before the options menu is shown. Each builder also adds its submenu to
        // menuPool itself. The stressBarText entry opens the stress bar position menu from
        // CreateTextOptionsMenu.
        foreach ((string itemText, Func<UIMenu> submenuFunction) in menuItems)
        {
            UIMenuItem item = new UIMenuItem(itemText);
            // Every entry shows the same arrow text on its right.
            item.SetRightLabel($"→>>");
            modOptions.AddItem(item);
            // The submenu is built by submenuFunction() inside this call and bound to the item
            // just added, so selecting that item opens it.
            modOptions.BindMenuToItem(submenuFunction(), item);
        }

        return modOptions;
    }
    /// <summary>
    /// Builds X and Y lists, each from 0 to 1, for the text positions of nine HUD elements, 18
    /// lists in all, under one shared step list. A table drives it, holding for each element a
    /// label, a starting X, a starting Y and a setter that writes both coordinates to hud.
    /// </summary>
    private UIMenu CreateColorOptionsMenu()
    {
        var colorOptionsMenu = new UIMenu(sollatix.ModText.consoleModName, sollatix.ModText.colorOptionsText); menuPool.Add(colorOptionsMenu);
        SetMenuBanner(colorOptionsMenu);

        List<float> stepValues = new List<float> { 1.0f, 0.1f, 0.01f, 0.001f, 0.0001f, 0.00001f };
        UIMenuListItem stepList = new UIMenuListItem("", stepValues.Select(it => (object)it).ToList(), 3, ModText.adjustPositionText);
        colorOptionsMenu.AddItem(stepList);
        // The starting step is 0.001, so each 0-to-1 list begins with about 1,001 values.
        float selectedStep = stepValues[stepList.Index];

        (string, float, float, Action<float, float>)[] menuItems = { 
            (sollatix.ModText.healthBarText, hud.healthTextPosX, hud.healthTextPosY, (x, y) => { hud.healthTextPosX = x; hud.healthTextPosY = y; }), 
            (sollatix.ModText.armourBarText, hud.armourTextPosX, hud.armourTextPosY, (x, y) => { hud.armourTextPosX = x; hud.armourTextPosY = y; }),
            (sollatix.ModText.hungerBarText, hud.hungerTextPosX, hud.hungerTextPosY, (x, y) => { hud.hungerTextPosX = x; hud.hungerTextPosY = y; }),
            (sollatix.ModText.thirstBarText, hud.thirstTextPosX, hud.thirstTextPosY, (x, y) => { hud.thirstTextPosX = x; hud.thirstTextPosY = y; }), 
            (sollatix.ModText.fuelBarText, hud.fuelTextPosX, hud.fuelTextPosY, (x, y) => { hud.fuelTextPosX = x; hud.fuelTextPosY = y; }),
            (sollatix.ModText.batteryBarText, hud.batteryTextPosX, hud.batteryTextPosY, (x, y) => { hud.batteryTextPosX = x; hud.batteryTextPosY = y; }),
            (sollatix.ModText.runningBarText, hud.runningTextPosX, hud.runningTextPosY, (x, y) => { hud.runningTextPosX = x; hud.runningTextPosY = y; }),
            (sollatix.ModText.lungBarText, hud.lungTextPosX, hud.lungTextPosY, (x, y) => { hud.lungTextPosX = x; hud.lungTextPosY = y; }),
            (sollatix.ModText.stressBarText, hud.stressTextPosX, hud.stressTextPosY, (x, y) => { hud.stressTextPosX = x; hud.stressTextPosY = y; }),
        };

        // Kept, each with the position it last stored, so that a step change can rebuild every X
        // and Y list in this menu at once.
        List<(UIMenuListItem item, Func<float> value)> colorItems = new List<(UIMenuListItem, Func<float>)>();
        // The starting X and Y come from the table, which read hud only once, when this menu was
        // built.
        foreach ((string itemText, float posX, float posY, Action<float, float> setValue) in menuItems)
        {
            // Labels join the element text with the axis text from ModText; the step handler later
            // reuses these labels through item.Text.
            var item1 = CreateStepListMenuItem(itemText + sollatix.ModText.colorOptionsPosXText, 0f, 1f, selectedStep, posX);
            var item2 = CreateStepListMenuItem(itemText + sollatix.ModText.colorOptionsPosYText, 0f, 1f, selectedStep, posY);
            // Each pass of the loop gets its own lastValue1 and lastValue2, captured by that
            // pass's handlers and getters, so the nine pairs never share state.
            float lastValue1 = posX;
            float lastValue2 = posY;

            // Changing X writes both coordinates through setValue. Y comes from lastValue2, the
            // last value this menu held for it, and is not read again from hud.
            item1.OnListChanged += (sender, selectedItem, index) =>
            {
                // selectedItem is the list item raising the event, so this reads that list's own
                // Items, which are boxed floats.
                lastValue1 = (float)selectedItem.Items[index];
                setValue(lastValue1, lastValue2);
            };
            // The same as the X handler, with the roles swapped: Y is stored, and X comes from
            // lastValue1.
            item2.OnListChanged += (sender, selectedItem, index) =>
            {
                lastValue2 = (float)selectedItem.Items[index];
                setValue(lastValue1, lastValue2);
            };

            // Getters are stored instead of values, so the step handler sees the latest choice
            // made in each list.
            colorItems.Add((item1, () => lastValue1));
            colorItems.Add((item2, () => lastValue2));

            colorOptionsMenu.AddItem(item1);
            colorOptionsMenu.AddItem(item2);
        }

        // Rebuilds all 18 lists with the new step. Each keeps its own label and is set on the last
        // value this menu stored for it. Unlike the other menus, this handler takes both Items and
        // Index from the rebuilt item, which already holds the nearest index. Example: a stored X
        // of 0.27 with step 0.1 selects index 3, the value near 0.3.
        stepList.OnListChanged += (menu, item, index) =>
        {
            float selectedStepF = stepValues[index];
            colorItems.ForEach(colorItem => { var rebuilt = CreateStepListMenuItem(colorItem.item.Text, 0f, 1f, selectedStepF, colorItem.value()); colorItem.item.Collection = rebuilt.Items; colorItem.item.Index = rebuilt.Index; });
        };
        return colorOptionsMenu;
    }

    /// <summary>
    /// Builds the stress bar position menu: X and Y lists bound to hud.stressBarPosX and
    /// hud.stressBarPosY, and one step list that rebuilds both. The stressBarText entry of the
    /// options menu leads here.
    /// </summary>
    private UIMenu CreateTextOptionsMenu()
    {
        var textOptionsMenu = new UIMenu(sollatix.ModText.consoleModName, sollatix.ModText.uiPositionText); menuPool.Add(textOptionsMenu);
        SetMenuBanner(textOptionsMenu);
        List<float> stepValues = new List<float> { 1.0f, 0.1f, 0.01f, 0.001f, 0.0001f, 0.00001f };

        UIMenuListItem stepList = new UIMenuListItem("", stepValues.Select(it => (object)it).ToList(), 3, ModText.adjustPositionText);
        textOptionsMenu.AddItem(stepList);

        float selectedStep = stepValues[stepList.Index];
        // Both lists open on the grid points nearest the stored position; the labels join the bar
        // text with the axis text.
        UIMenuListItem r300 = CreateStepListMenuItem(sollatix.ModText.stressBarText + sollatix.ModText.textOptionsPosX, 0.01f, 1f, selectedStep, hud.stressBarPosX);
        UIMenuListItem r310 = CreateStepListMenuItem(sollatix.ModText.stressBarText + sollatix.ModText.textOptionsPosY, 0.01f, 1f, selectedStep, hud.stressBarPosY);

        textOptionsMenu.AddItem(r300);
        textOptionsMenu.AddItem(r310);

        // Refills r300 and r310 with the new spacing and sets each again on the point nearest its
        // hud field.
        stepList.OnListChanged += (menu, item, index) =>
        {
            float selectedStep = stepValues[index];
            r300.Collection = CreateStepListMenuItem(sollatix.ModText.stressBarText + sollatix.ModText.textOptionsPosX, 0f, 1f, selectedStep, hud.stressBarPosX).Items;
            r300.Index = FindClosestIndex(r300.Items, hud.stressBarPosX);
            r310.Collection = CreateStepListMenuItem(sollatix.ModText.stressBarText + sollatix.ModText.textOptionsPosY, 0f, 1f, selectedStep, hud.stressBarPosY).Items;
            r310.Index = FindClosestIndex(r310.Items, hud.stressBarPosY);
        };

        // Each list writes only its own coordinate into hud, so moving X leaves Y as stored.
        r300.OnListChanged += (menu, item, index) => { hud.stressBarPosX = (float)r300.Items[index]; };
        r310.OnListChanged += (menu, item, index) => { hud.stressBarPosY = (float)r310.Items[index]; };
        return textOptionsMenu;
    }
    /// <summary>
    /// Running bar position menu. It has the same shape as the stress position menu, bound to
    /// hud.runningBarPosX and hud.runningBarPosY.
    /// </summary>
    private UIMenu CreateRunningMenu()
    {
        var textOptionsMenu = new UIMenu(sollatix.ModText.consoleModName, sollatix.ModText.runningBarText); menuPool.Add(textOptionsMenu);
        SetMenuBanner(textOptionsMenu);
        List<float> stepValues = new List<float> { 1.0f, 0.1f, 0.01f, 0.001f, 0.0001f, 0.00001f };

        UIMenuListItem stepList = new UIMenuListItem("", stepValues.Select(it => (object)it).ToList(), 3, ModText.adjustPositionText);
        textOptionsMenu.AddItem(stepList);

        float selectedStep = stepValues[stepList.Index];
        UIMenuListItem r300 = CreateStepListMenuItem(sollatix.ModText.runningBarText + sollatix.ModText.textOptionsPosX, 0.01f, 1f, selectedStep, hud.runningBarPosX);
        UIMenuListItem r310 = CreateStepListMenuItem(sollatix.ModText.runningBarText + sollatix.ModText.textOptionsPosY, 0.01f, 1f, selectedStep, hud.runningBarPosY);

        textOptionsMenu.AddItem(r300);
        textOptionsMenu.AddItem(r310);

        // Rebuilds both running bar lists on the new step and sets each on the point nearest its
        // stored coordinate.
        stepList.OnListChanged += (menu, item, index) =>
        {
            float selectedStep = stepValues[index];
            r300.Collection = CreateStepListMenuItem(sollatix.ModText.runningBarText + sollatix.ModText.textOptionsPosX, 0f, 1f, selectedStep, hud.runningBarPosX).Items;
            r300.Index = FindClosestIndex(r300.Items, hud.runningBarPosX);
            r310.Collection = CreateStepListMenuItem(sollatix.ModText.runningBarText + sollatix.ModText.textOptionsPosY, 0f, 1f, selectedStep, hud.runningBarPosY).Items;
            r310.Index = FindClosestIndex(r310.Items, hud.runningBarPosY);
        };

        // Writes the chosen running bar coordinate into hud on every change.
        r300.OnListChanged += (menu, item, index) => { hud.runningBarPosX = (float)r300.Items[index]; };
        r310.OnListChanged += (menu, item, index) => { hud.runningBarPosY = (float)r310.Items[index]; };
        return textOptionsMenu;
    }
    /// <summary>
    /// Lung bar position menu, built in the same way, bound to hud.lungBarPosX and hud.lungBarPosY.
    /// </summary>
    private UIMenu CreateLungMenu()
    {
        var textOptionsMenu = new UIMenu(sollatix.ModText.consoleModName, sollatix.ModText.lungBarText); menuPool.Add(textOptionsMenu);
        SetMenuBanner(textOptionsMenu);
        List<float> stepValues = new List<float> { 1.0f, 0.1f, 0.01f, 0.001f, 0.0001f, 0.00001f };

        UIMenuListItem stepList = new UIMenuListItem("", stepValues.Select(it => (object)it).ToList(), 3, ModText.adjustPositionText);
        textOptionsMenu.AddItem(stepList);

        float selectedStep = stepValues[stepList.Index];
        UIMenuListItem r300 = CreateStepListMenuItem(sollatix.ModText.lungBarText + sollatix.ModText.textOptionsPosX, 0.01f, 1f, selectedStep, hud.lungBarPosX);
        UIMenuListItem r310 = CreateStepListMenuItem(sollatix.ModText.lungBarText + sollatix.ModText.textOptionsPosY, 0.01f, 1f, selectedStep, hud.lungBarPosY);

        textOptionsMenu.AddItem(r300);
        textOptionsMenu.AddItem(r310);

        // Rebuilds both lung bar lists around the stored coordinates; hud is only read here.
        stepList.OnListChanged += (menu, item, index) =>
        {
            float selectedStep = stepValues[index];
            r300.Collection = CreateStepListMenuItem(sollatix.ModText.lungBarText + sollatix.ModText.textOptionsPosX, 0f, 1f, selectedStep, hud.lungBarPosX).Items;
            r300.Index = FindClosestIndex(r300.Items, hud.lungBarPosX);
            r310.Collection = CreateStepListMenuItem(sollatix.ModText.lungBarText + sollatix.ModText.textOptionsPosY, 0f, 1f, selectedStep, hud.lungBarPosY).Items;
            r310.Index = FindClosestIndex(r310.Items, hud.lungBarPosY);
        };

        // Each list stores its own lung bar coordinate.
        r300.OnListChanged += (menu, item, index) => { hud.lungBarPosX = (float)r300.Items[index]; };
        r310.OnListChanged += (menu, item, index) => { hud.lungBarPosY = (float)r310.Items[index]; };
        return textOptionsMenu;
    }
    /// <summary>
    /// Cash position menu with eight lists, X and Y each, for hud.cashPosX/Y, hud.bankcashPosX/Y,
    /// hud.cashBgPosX/Y and hud.bankBgPosX/Y, all from 0 to 1 under one step list.
    /// </summary>
    private UIMenu CreateCashMenu()
    {
        var textOptionsMenu = new UIMenu(sollatix.ModText.consoleModName, sollatix.ModText.cashPositionText); menuPool.Add(textOptionsMenu);
        SetMenuBanner(textOptionsMenu);
        List<float> stepValues = new List<float> { 1.0f, 0.1f, 0.01f, 0.001f, 0.0001f, 0.00001f };

        UIMenuListItem stepList = new UIMenuListItem("", stepValues.Select(it => (object)it).ToList(), 3, ModText.adjustPositionText);
        textOptionsMenu.AddItem(stepList);

        // The starting step is 0.001, so each of the eight lists begins with about 1,001 values.
        float selectedStep = stepValues[stepList.Index];
        // The two text lists use labels joined from the element text and the axis text, with no
        // space between them.
        UIMenuListItem r300 = CreateStepListMenuItem(sollatix.ModText.moneyImageText + sollatix.ModText.textOptionsPosX, 0f, 1f, selectedStep, hud.cashPosX);
        UIMenuListItem r310 = CreateStepListMenuItem(sollatix.ModText.moneyImageText + sollatix.ModText.textOptionsPosY, 0f, 1f, selectedStep, hud.cashPosY);
        UIMenuListItem r320 = CreateStepListMenuItem(sollatix.ModText.uiBankText + sollatix.ModText.textOptionsPosX, 0f, 1f, selectedStep, hud.bankcashPosX);
        UIMenuListItem r330 = CreateStepListMenuItem(sollatix.ModText.uiBankText + sollatix.ModText.textOptionsPosY, 0f, 1f, selectedStep, hud.bankcashPosY);


        // The background lists are labelled with the element text, a space, backgroundText and the
        // axis text, so they stay apart from the text lists above.
        UIMenuListItem r340 = CreateStepListMenuItem(sollatix.ModText.moneyImageText + " " +sollatix.ModText.backgroundText + sollatix.ModText.textOptionsPosX, 0f, 1f, selectedStep, hud.cashBgPosX);
        UIMenuListItem r350 = CreateStepListMenuItem(sollatix.ModText.moneyImageText + " " + sollatix.ModText.backgroundText + sollatix.ModText.textOptionsPosY, 0f, 1f, selectedStep, hud.cashBgPosY);
        UIMenuListItem r360 = CreateStepListMenuItem(sollatix.ModText.uiBankText + " " + sollatix.ModText.backgroundText + sollatix.ModText.textOptionsPosX, 0f, 1f, selectedStep, hud.bankBgPosX);
        UIMenuListItem r370 = CreateStepListMenuItem(sollatix.ModText.uiBankText + " " + sollatix.ModText.backgroundText + sollatix.ModText.textOptionsPosY, 0f, 1f, selectedStep, hud.bankBgPosY);
        // Items are added in field order: cash text, bank text, cash background, bank background,
        // X before Y for each.
        textOptionsMenu.AddItem(r300);
        textOptionsMenu.AddItem(r310);
        textOptionsMenu.AddItem(r320);
        textOptionsMenu.AddItem(r330);

        textOptionsMenu.AddItem(r340);
        textOptionsMenu.AddItem(r350);
        textOptionsMenu.AddItem(r360);
        textOptionsMenu.AddItem(r370);

        // Rebuilds all eight lists from 0 to 1 with the new step, each set back on its stored
        // position. Only the Items of each newly built item are used.
        stepList.OnListChanged += (menu, item, index) =>
        {
            // Each rebuild pairs a list with the same hud field it writes below; a mismatch here
            // would set a list on another element's position.
            float selectedStep = stepValues[index];
            r300.Collection = CreateStepListMenuItem(sollatix.ModText.moneyImageText + sollatix.ModText.textOptionsPosX, 0f, 1f, selectedStep, hud.cashPosX).Items;
            r300.Index = FindClosestIndex(r300.Items, hud.cashPosX);
            r310.Collection = CreateStepListMenuItem(sollatix.ModText.moneyImageText + sollatix.ModText.textOptionsPosY, 0f, 1f, selectedStep, hud.cashPosY).Items;
            r310.Index = FindClosestIndex(r310.Items, hud.cashPosY);

            r320.Collection = CreateStepListMenuItem(sollatix.ModText.uiBankText + sollatix.ModText.textOptionsPosX, 0f, 1f, selectedStep, hud.bankcashPosX).Items;
            r320.Index = FindClosestIndex(r320.Items, hud.bankcashPosX);
            r330.Collection = CreateStepListMenuItem(sollatix.ModText.uiBankText + sollatix.ModText.textOptionsPosY, 0f, 1f, selectedStep, hud.bankcashPosY).Items;
            r330.Index = FindClosestIndex(r330.Items, hud.bankcashPosY);

            r340.Collection = CreateStepListMenuItem(sollatix.ModText.moneyImageText + " " + sollatix.ModText.backgroundText + sollatix.ModText.textOptionsPosX, 0f, 1f, selectedStep, hud.cashBgPosX).Items;
            r340.Index = FindClosestIndex(r340.Items, hud.cashBgPosX);
            r350.Collection = CreateStepListMenuItem(sollatix.ModText.moneyImageText + " " + sollatix.ModText.backgroundText + sollatix.ModText.textOptionsPosY, 0f, 1f, selectedStep, hud.cashBgPosY).Items;
            r350.Index = FindClosestIndex(r350.Items, hud.cashBgPosY);

            r360.Collection = CreateStepListMenuItem(sollatix.ModText.uiBankText + " " + sollatix.ModText.backgroundText + sollatix.ModText.textOptionsPosX, 0f, 1f, selectedStep, hud.bankBgPosX).Items;
            r360.Index = FindClosestIndex(r360.Items, hud.bankBgPosX);
            r370.Collection = CreateStepListMenuItem(sollatix.ModText.uiBankText + " " + sollatix.ModText.backgroundText + sollatix.ModText.textOptionsPosY, 0f, 1f, selectedStep, hud.bankBgPosY).Items;
            r370.Index = FindClosestIndex(r370.Items, hud.bankBgPosY);
        };

        // One handler per list, each writing a single hud field when its list moves.
        r300.OnListChanged += (menu, item, index) => { hud.cashPosX = (float)r300.Items[index]; };
        r310.OnListChanged += (menu, item, index) => { hud.cashPosY = (float)r310.Items[index]; };
        r320.OnListChanged += (menu, item, index) => { hud.bankcashPosX = (float)r320.Items[index]; };
        r330.OnListChanged += (menu, item, index) => { hud.bankcashPosY = (float)r330.Items[index]; };

        r340.OnListChanged += (menu, item, index) => { hud.cashBgPosX = (float)r340.Items[index]; };
        r350.OnListChanged += (menu, item, index) => { hud.cashBgPosY = (float)r350.Items[index]; };
        r360.OnListChanged += (menu, item, index) => { hud.bankBgPosX = (float)r360.Items[index]; };
        r370.OnListChanged += (menu, item, index) => { hud.bankBgPosY = (float)r370.Items[index]; };
        return textOptionsMenu;
    }
}
