/*
 * Builds the NativeUI list items that resize and move each HUD element, then adds them to the
 * options, status, corner-zone and arrow-icon menus. Every item offers the same 200-entry factor
 * list and opens at the entry equal to its hud field. Where a handler is attached, it copies the
 * chosen entry back into hud, usually followed by SaveConfig. Scale items store nothing; they call
 * SyncListItemIndex to move the indexes of related items. SetupMenu is the entry point and needs
 * hud and the menu fields set first.
 */
using GTA;
using System;
using System.Collections.Generic;
using System.Linq;
using NativeUI;
using System.Drawing;
using static HudMenuManager;
using GTA.UI;
using Font = GTA.UI.Font;




public partial class HudMenuManager
{
    /// <summary>
    /// Each scale item is declared after the width, height or gap items it moves, because a lambda
    /// can only name locals that are already declared above it. All items are created first, and
    /// the AddItem calls at the end place them into menus in an order that differs from the order
    /// they are built here.
    /// </summary>
    void SetupStatusMenu()
    {
        // Shared value list for every item. Each item gets its own converted copy, so a handler
        // can read the chosen value from the item or from factors at the same index and get the
        // same number.
        List<float> factors = new List<float>();
        // Repeated float addition gives 200 entries, with index k about 0.01 + 0.05 * k: index 0
        // is exactly 0.01f and index 199 is about 9.96. Rounding builds up over the sums, so an
        // entry can differ slightly from the decimal it appears to be. This matters for the exact
        // IndexOf lookups below.
        for (float i = 0.01f; i < 10f; i = i + 0.05f) factors.Add(i);

        // Bounds for the health width and height scale. Their span of 0.099 divided by 99 gives a
        // step of 0.001 in SyncListItemIndex. The other bar scale handlers pass the same numbers
        // as literals, so editing these locals changes the health bar only.
        float healthWidthMin = 0.001f;
        float healthWidthMax = 0.1f;
        float healthHeightMin = 0.001f;
        float healthHeightMax = 0.1f;

        // IndexOf compares floats exactly and returns -1 when the stored hud value is not one of
        // the list entries, for example a value edited by hand in the config. All the other items
        // built from hud fields share this rule.
        UIMenuListItem healthbarwidthItem = new UIMenuListItem("Health Bar Width", factors.Cast<dynamic>().ToList(), factors.IndexOf(hud.healthBarWidth));
        // Each width, height and gap handler of this kind writes the selected entry into one hud
        // field and then calls SaveConfig. The field and the save therefore follow every step the
        // player takes on the item.
        healthbarwidthItem.OnListChanged += (sender3, index3) =>
        {
            // Items holds floats boxed by Cast<dynamic>, so this cast unboxes them back to float
            // at run time. For example, Index 3 stores about 0.16 into healthBarWidth.
            this.hud.healthBarWidth = (float)(healthbarwidthItem.Items[healthbarwidthItem.Index]);
            this.hud.SaveConfig();
        };
        // Built the same way as the width item but for the bar's height. Its starting index comes
        // from an exact match on hud.healthBarHeight.
        UIMenuListItem healthbarheightItem = new UIMenuListItem("Health Bar Height", factors.Cast<dynamic>().ToList(), factors.IndexOf(hud.healthBarHeight));
        healthbarheightItem.OnListChanged += (sender3, index3) =>
        {
            this.hud.healthBarHeight = (float)(healthbarheightItem.Items[healthbarheightItem.Index]);
            this.hud.SaveConfig();
        };
        // Scale items always open at index 0, because 0.01f is the first entry of factors and
        // matches it exactly. No hud field holds their selection, so each time this method builds
        // them they start at 0.01 again.
        UIMenuListItem healthbarscaleItem = new UIMenuListItem("Health Bar Scale", factors.Cast<dynamic>().ToList(), factors.IndexOf(0.01f));
        healthbarscaleItem.OnListChanged += (sender3, index3) =>
        {
            // index3 is the scale item's new position, and reading factors directly gives the
            // value the item shows. Worked case: index 2 gives about 0.11. With healthBarWidth at
            // about 0.06, the width item moves to (0.11 - 0.06) / 0.001, about 50.
            float scale = factors[index3];
            SyncListItemIndex(healthbarwidthItem, healthWidthMin, healthWidthMax, scale, this.hud.healthBarWidth);
            // This handler only moves the indexes shown on the width and height items. It writes
            // nothing to hud itself and calls no SaveConfig.
            SyncListItemIndex(healthbarheightItem, healthHeightMin, healthHeightMax, scale, this.hud.healthBarHeight);
        };
        // The health bar's X and Y gap items use the full factor list, so a gap ranges from 0.01
        // up to about 9.96. Their handlers save on every change, the same as the size items.
        UIMenuListItem healthbarXItem = new UIMenuListItem("Health Bar X Gap", factors.Cast<dynamic>().ToList(), factors.IndexOf(hud.healthBarPosX));
        healthbarXItem.OnListChanged += (sender3, index3) =>
        {
            // healthBarPosX is also the value that the position scale below reads as its current
            // value, so this write changes where the next scale step measures from.
            this.hud.healthBarPosX = (float)(healthbarXItem.Items[healthbarXItem.Index]);
            this.hud.SaveConfig();
        };
        UIMenuListItem healthbarYItem = new UIMenuListItem("Health Bar Y Gap", factors.Cast<dynamic>().ToList(), factors.IndexOf(hud.healthBarPosY));
        healthbarYItem.OnListChanged += (sender3, index3) =>
        {
            this.hud.healthBarPosY = (float)(healthbarYItem.Items[healthbarYItem.Index]);
            this.hud.SaveConfig();
        };
        // The position scale uses bounds of 0.01 to 1, a span of 0.99, which gives a step of 0.01
        // per index. Example: scale index 10 is about 0.51. With healthBarPosX at 0.01 this gives
        // (0.51 - 0.01) / 0.01 = 50, so the X item shows entry 50, about 2.51.
        UIMenuListItem healthbarposscaleItem = new UIMenuListItem("Health Bar Position Scale", factors.Cast<dynamic>().ToList(), factors.IndexOf(0.01f));
        healthbarposscaleItem.OnListChanged += (sender3, index3) =>
        {
            float scale = factors[index3];
            // The current hud value is read each time the handler runs, so the offset is taken
            // from the latest saved gap, not from the value at setup.
            SyncListItemIndex(healthbarXItem, 0.01f, 1f, scale, this.hud.healthBarPosX);
            SyncListItemIndex(healthbarYItem, 0.01f, 1f, scale, this.hud.healthBarPosY);
        };
        // These health text gap items go into StatusMenu. The loop further down builds separate
        // items with the same labels, wired through statusData, and those go into CornerZoneMenu.
        UIMenuListItem healthtextXItem = new UIMenuListItem("Health Text X Gap", factors.Cast<dynamic>().ToList(), factors.IndexOf(hud.healthTextPosX));
        UIMenuListItem healthtextYItem = new UIMenuListItem("Health Text Y Gap", factors.Cast<dynamic>().ToList(), factors.IndexOf(hud.healthTextPosY));

        // Armour follows the health layout. Width, height and scale go to optionsMenu, while the
        // bar gaps and text gaps go to StatusMenu.
        UIMenuListItem armourbarwidthItem = new UIMenuListItem("Armour Bar Width", factors.Cast<dynamic>().ToList(), factors.IndexOf(hud.armourBarWidth));
        armourbarwidthItem.OnListChanged += (sender3, index3) =>
        {
            this.hud.armourBarWidth = (float)(armourbarwidthItem.Items[armourbarwidthItem.Index]);
            this.hud.SaveConfig();
        };
        UIMenuListItem armourbarheightItem = new UIMenuListItem("Armour Bar Height", factors.Cast<dynamic>().ToList(), factors.IndexOf(hud.armourBarHeight));
        armourbarheightItem.OnListChanged += (sender3, index3) =>
        {
            this.hud.armourBarHeight = (float)(armourbarheightItem.Items[armourbarheightItem.Index]);
            this.hud.SaveConfig();
        };
        // The literal bounds 0.001 and 0.1 match healthWidthMin and healthWidthMax, so each index
        // on this scale is the same step of 0.001 as on the health scale.
        UIMenuListItem armourbarscaleItem = new UIMenuListItem("Armour Bar Scale", factors.Cast<dynamic>().ToList(), factors.IndexOf(0.01f));
        armourbarscaleItem.OnListChanged += (sender3, index3) =>
        {
            float scale = factors[index3];
            SyncListItemIndex(armourbarwidthItem, 0.001f, 0.1f, scale, this.hud.armourBarWidth);
            SyncListItemIndex(armourbarheightItem, 0.001f, 0.1f, scale, this.hud.armourBarHeight);
        };
        // These X/Y gap items have no matching position-scale item.
        UIMenuListItem armourbarXItem = new UIMenuListItem("Armour Bar X Gap", factors.Cast<dynamic>().ToList(), factors.IndexOf(hud.armourBarPosX));
        armourbarXItem.OnListChanged += (sender3, index3) =>
        {
            this.hud.armourBarPosX = (float)(armourbarXItem.Items[armourbarXItem.Index]);
            this.hud.SaveConfig();
        };
        UIMenuListItem armourbarYItem = new UIMenuListItem("Armour Bar Y Gap", factors.Cast<dynamic>().ToList(), factors.IndexOf(hud.armourBarPosY));
        armourbarYItem.OnListChanged += (sender3, index3) =>
        {
            this.hud.armourBarPosY = (float)(armourbarYItem.Items[armourbarYItem.Index]);
            this.hud.SaveConfig();
        };
        UIMenuListItem armourtextXItem = new UIMenuListItem("Armour Text X Gap", factors.Cast<dynamic>().ToList(), factors.IndexOf(hud.armourTextPosX));
        UIMenuListItem armourtextYItem = new UIMenuListItem("Armour Text Y Gap", factors.Cast<dynamic>().ToList(), factors.IndexOf(hud.armourTextPosY));



        // Hunger, hydration, fuel, battery, stamina, oxygen and horror each repeat this set of
        // width, height, scale, bar gap and text gap items, each backed by its own hud fields.
        UIMenuListItem hungerbarwidthItem = new UIMenuListItem("Hunger Bar Width", factors.Cast<dynamic>().ToList(), factors.IndexOf(hud.hungerBarWidth));
        hungerbarwidthItem.OnListChanged += (sender3, index3) =>
        {
            this.hud.hungerBarWidth = (float)(hungerbarwidthItem.Items[hungerbarwidthItem.Index]);
            this.hud.SaveConfig();

        };
        UIMenuListItem hungerbarheightItem = new UIMenuListItem("Hunger Bar Height", factors.Cast<dynamic>().ToList(), factors.IndexOf(hud.hungerBarHeight));
        hungerbarheightItem.OnListChanged += (sender3, index3) =>
        {
            this.hud.hungerBarHeight = (float)(hungerbarheightItem.Items[hungerbarheightItem.Index]);
            this.hud.SaveConfig();

        };
        // The hunger scale reads hungerBarWidth and hungerBarHeight at the moment it fires, so it
        // measures from whatever the width and height handlers stored last.
        UIMenuListItem hungerbarscaleItem = new UIMenuListItem("Hunger Bar Scale", factors.Cast<dynamic>().ToList(), factors.IndexOf(0.01f));
        hungerbarscaleItem.OnListChanged += (sender3, index3) =>
        {
            float scale = factors[index3];
            SyncListItemIndex(hungerbarwidthItem, 0.001f, 0.1f, scale, this.hud.hungerBarWidth);
            SyncListItemIndex(hungerbarheightItem, 0.001f, 0.1f, scale, this.hud.hungerBarHeight);
        };
        UIMenuListItem hungerbarXItem = new UIMenuListItem("Hunger Bar X Gap", factors.Cast<dynamic>().ToList(), factors.IndexOf(hud.hungerBarPosX));
        hungerbarXItem.OnListChanged += (sender3, index3) =>
        {
            this.hud.hungerBarPosX = (float)(hungerbarXItem.Items[hungerbarXItem.Index]);
            this.hud.SaveConfig();
        };
        UIMenuListItem hungerbarYItem = new UIMenuListItem("Hunger Bar Y Gap", factors.Cast<dynamic>().ToList(), factors.IndexOf(hud.hungerBarPosY));
        hungerbarYItem.OnListChanged += (sender3, index3) =>
        {
            this.hud.hungerBarPosY = (float)(hungerbarYItem.Items[hungerbarYItem.Index]);
            this.hud.SaveConfig();
        };
        UIMenuListItem hungertextXItem = new UIMenuListItem("Hunger Text X Gap", factors.Cast<dynamic>().ToList(), factors.IndexOf(hud.hungerTextPosX));
        UIMenuListItem hungertextYItem = new UIMenuListItem("Hunger Text Y Gap", factors.Cast<dynamic>().ToList(), factors.IndexOf(hud.hungerTextPosY));


        // Items labelled Hydration write the thirst fields of hud. The labels change only what the
        // player sees, not which field is written.
        UIMenuListItem thirstbarwidthItem = new UIMenuListItem("Hydration Bar Width", factors.Cast<dynamic>().ToList(), factors.IndexOf(hud.thirstBarWidth));
        thirstbarwidthItem.OnListChanged += (sender3, index3) =>
        {
            this.hud.thirstBarWidth = (float)(thirstbarwidthItem.Items[thirstbarwidthItem.Index]);
            this.hud.SaveConfig();

        };
        UIMenuListItem thirstbarheightItem = new UIMenuListItem("Hydration Bar Height", factors.Cast<dynamic>().ToList(), factors.IndexOf(hud.thirstBarHeight));
        thirstbarheightItem.OnListChanged += (sender3, index3) =>
        {
            this.hud.thirstBarHeight = (float)(thirstbarheightItem.Items[thirstbarheightItem.Index]);
            this.hud.SaveConfig();

        };
        // Width and height are measured against the same scale value, but each from its own
        // current field. Two bars of different size therefore land at different indexes. For
        // example, scale 0.11 with width 0.06 and height 0.01 gives about 50 and about 100.
        UIMenuListItem thirstbarscaleItem = new UIMenuListItem("Hydration Bar Scale", factors.Cast<dynamic>().ToList(), factors.IndexOf(0.01f));
        thirstbarscaleItem.OnListChanged += (sender3, index3) =>
        {
            float scale = factors[index3];
            SyncListItemIndex(thirstbarwidthItem, 0.001f, 0.1f, scale, this.hud.thirstBarWidth);
            SyncListItemIndex(thirstbarheightItem, 0.001f, 0.1f, scale, this.hud.thirstBarHeight);
        };
        UIMenuListItem thirstbarXItem = new UIMenuListItem("Hydration Bar X Gap", factors.Cast<dynamic>().ToList(), factors.IndexOf(hud.thirstBarPosX));
        thirstbarXItem.OnListChanged += (sender3, index3) =>
        {
            this.hud.thirstBarPosX = (float)(thirstbarXItem.Items[thirstbarXItem.Index]);
            this.hud.SaveConfig();
        };
        UIMenuListItem thirstbarYItem = new UIMenuListItem("Hydration Bar Y Gap", factors.Cast<dynamic>().ToList(), factors.IndexOf(hud.thirstBarPosY));
        thirstbarYItem.OnListChanged += (sender3, index3) =>
        {
            this.hud.thirstBarPosY = (float)(thirstbarYItem.Items[thirstbarYItem.Index]);
            this.hud.SaveConfig();
        };
        UIMenuListItem thirsttextXItem = new UIMenuListItem("Hydration Text X Gap", factors.Cast<dynamic>().ToList(), factors.IndexOf(hud.thirstTextPosX));
        UIMenuListItem thirsttextYItem = new UIMenuListItem("Hydration Text Y Gap", factors.Cast<dynamic>().ToList(), factors.IndexOf(hud.thirstTextPosY));



        // Fuel items write the fuelBar fields and, like hydration, have no position-scale item for
        // their gaps.
        UIMenuListItem fuelbarwidthItem = new UIMenuListItem("Fuel Bar Width", factors.Cast<dynamic>().ToList(), factors.IndexOf(hud.fuelBarWidth));
        fuelbarwidthItem.OnListChanged += (sender3, index3) =>
        {
            this.hud.fuelBarWidth = (float)(fuelbarwidthItem.Items[fuelbarwidthItem.Index]);
            this.hud.SaveConfig();

        };
        UIMenuListItem fuelbarheightItem = new UIMenuListItem("Fuel Bar Height", factors.Cast<dynamic>().ToList(), factors.IndexOf(hud.fuelBarHeight));
        fuelbarheightItem.OnListChanged += (sender3, index3) =>
        {
            this.hud.fuelBarHeight = (float)(fuelbarheightItem.Items[fuelbarheightItem.Index]);
            this.hud.SaveConfig();

        };
        // If the scale value is below the current field, the quotient is negative. Example: scale
        // 0.01 with fuelBarWidth at 0.06 gives (0.01 - 0.06) / 0.001 = -50, and that number is
        // passed to the item's Index as it is.
        UIMenuListItem fuelbarscaleItem = new UIMenuListItem("Fuel Bar Scale", factors.Cast<dynamic>().ToList(), factors.IndexOf(0.01f));
        fuelbarscaleItem.OnListChanged += (sender3, index3) =>
        {
            float scale = factors[index3];
            SyncListItemIndex(fuelbarwidthItem, 0.001f, 0.1f, scale, this.hud.fuelBarWidth);
            SyncListItemIndex(fuelbarheightItem, 0.001f, 0.1f, scale, this.hud.fuelBarHeight);
        };
        UIMenuListItem fuelbarXItem = new UIMenuListItem("Fuel Bar X Gap", factors.Cast<dynamic>().ToList(), factors.IndexOf(hud.fuelBarPosX));
        fuelbarXItem.OnListChanged += (sender3, index3) =>
        {
            this.hud.fuelBarPosX = (float)(fuelbarXItem.Items[fuelbarXItem.Index]);
            this.hud.SaveConfig();
        };
        UIMenuListItem fuelbarYItem = new UIMenuListItem("Fuel Bar Y Gap", factors.Cast<dynamic>().ToList(), factors.IndexOf(hud.fuelBarPosY));
        fuelbarYItem.OnListChanged += (sender3, index3) =>
        {
            this.hud.fuelBarPosY = (float)(fuelbarYItem.Items[fuelbarYItem.Index]);
            this.hud.SaveConfig();
        };
        UIMenuListItem fueltextXItem = new UIMenuListItem("Fuel Text X Gap", factors.Cast<dynamic>().ToList(), factors.IndexOf(hud.fuelTextPosX));
        UIMenuListItem fueltextYItem = new UIMenuListItem("Fuel Text Y Gap", factors.Cast<dynamic>().ToList(), factors.IndexOf(hud.fuelTextPosY));


        // The battery width, height and gaps follow the fuel layout. In StatusMenu, the battery
        // and fuel gaps come after stamina, oxygen and horror, which follows the AddItem order at
        // the end rather than the order they are built here.
        UIMenuListItem batterybarwidthItem = new UIMenuListItem("Battery Bar Width", factors.Cast<dynamic>().ToList(), factors.IndexOf(hud.batteryBarWidth));
        batterybarwidthItem.OnListChanged += (sender3, index3) =>
        {
            this.hud.batteryBarWidth = (float)(batterybarwidthItem.Items[batterybarwidthItem.Index]);
            this.hud.SaveConfig();

        };
        UIMenuListItem batterybarheightItem = new UIMenuListItem("Battery Bar Height", factors.Cast<dynamic>().ToList(), factors.IndexOf(hud.batteryBarHeight));
        batterybarheightItem.OnListChanged += (sender3, index3) =>
        {
            this.hud.batteryBarHeight = (float)(batterybarheightItem.Items[batterybarheightItem.Index]);
            this.hud.SaveConfig();

        };
        UIMenuListItem batterybarscaleItem = new UIMenuListItem("Battery Bar Scale", factors.Cast<dynamic>().ToList(), factors.IndexOf(0.01f));
        batterybarscaleItem.OnListChanged += (sender3, index3) =>
        {
            float scale = factors[index3];
            SyncListItemIndex(batterybarwidthItem, 0.001f, 0.1f, scale, this.hud.batteryBarWidth);
            SyncListItemIndex(batterybarheightItem, 0.001f, 0.1f, scale, this.hud.batteryBarHeight);
        };
        UIMenuListItem batterybarXItem = new UIMenuListItem("Battery Bar X Gap", factors.Cast<dynamic>().ToList(), factors.IndexOf(hud.batteryBarPosX));
        batterybarXItem.OnListChanged += (sender3, index3) =>
        {
            this.hud.batteryBarPosX = (float)(batterybarXItem.Items[batterybarXItem.Index]);
            this.hud.SaveConfig();
        };
        UIMenuListItem batterybarYItem = new UIMenuListItem("Battery Bar Y Gap", factors.Cast<dynamic>().ToList(), factors.IndexOf(hud.batteryBarPosY));
        batterybarYItem.OnListChanged += (sender3, index3) =>
        {
            this.hud.batteryBarPosY = (float)(batterybarYItem.Items[batterybarYItem.Index]);
            this.hud.SaveConfig();
        };
        UIMenuListItem batterytextXItem = new UIMenuListItem("Battery Text X Gap", factors.Cast<dynamic>().ToList(), factors.IndexOf(hud.batteryTextPosX));
        UIMenuListItem batterytextYItem = new UIMenuListItem("Battery Text Y Gap", factors.Cast<dynamic>().ToList(), factors.IndexOf(hud.batteryTextPosY));



        // Items labelled Stamina write the running fields of hud.
        UIMenuListItem runningbarwidthItem = new UIMenuListItem("Stamina Bar Width", factors.Cast<dynamic>().ToList(), factors.IndexOf(hud.runningBarWidth));
        runningbarwidthItem.OnListChanged += (sender3, index3) =>
        {
            this.hud.runningBarWidth = (float)(runningbarwidthItem.Items[runningbarwidthItem.Index]);
            this.hud.SaveConfig();

        };
        UIMenuListItem runningbarheightItem = new UIMenuListItem("Stamina Bar Height", factors.Cast<dynamic>().ToList(), factors.IndexOf(hud.runningBarHeight));
        runningbarheightItem.OnListChanged += (sender3, index3) =>
        {
            this.hud.runningBarHeight = (float)(runningbarheightItem.Items[runningbarheightItem.Index]);
            this.hud.SaveConfig();

        };
        UIMenuListItem runningbarscaleItem = new UIMenuListItem("Stamina Bar Scale", factors.Cast<dynamic>().ToList(), factors.IndexOf(0.01f));
        runningbarscaleItem.OnListChanged += (sender3, index3) =>
        {
            float scale = factors[index3];
            SyncListItemIndex(runningbarwidthItem, 0.001f, 0.1f, scale, this.hud.runningBarWidth);
            SyncListItemIndex(runningbarheightItem, 0.001f, 0.1f, scale, this.hud.runningBarHeight);
        };
        UIMenuListItem runningbarXItem = new UIMenuListItem("Stamina Bar X Gap", factors.Cast<dynamic>().ToList(), factors.IndexOf(hud.runningBarPosX));
        runningbarXItem.OnListChanged += (sender3, index3) =>
        {
            this.hud.runningBarPosX = (float)(runningbarXItem.Items[runningbarXItem.Index]);
            this.hud.SaveConfig();
        };
        UIMenuListItem runningbarYItem = new UIMenuListItem("Stamina Bar Y Gap", factors.Cast<dynamic>().ToList(), factors.IndexOf(hud.runningBarPosY));
        runningbarYItem.OnListChanged += (sender3, index3) =>
        {
            this.hud.runningBarPosY = (float)(runningbarYItem.Items[runningbarYItem.Index]);
            this.hud.SaveConfig();
        };
        // Stamina, oxygen and horror each have a position-scale item like the one for health, with
        // the same bounds of 0.01 to 1 and a step of 0.01. These items are added to StatusMenu
        // directly after their X and Y gaps.
        UIMenuListItem runningbarposscaleItem = new UIMenuListItem("Stamina Bar Position Scale", factors.Cast<dynamic>().ToList(), factors.IndexOf(0.01f));
        runningbarposscaleItem.OnListChanged += (sender3, index3) =>
        {
            float scale = factors[index3];
            SyncListItemIndex(runningbarXItem, 0.01f, 1f, scale, this.hud.runningBarPosX);
            SyncListItemIndex(runningbarYItem, 0.01f, 1f, scale, this.hud.runningBarPosY);
        };
        UIMenuListItem runningtextXItem = new UIMenuListItem("Stamina Text X Gap", factors.Cast<dynamic>().ToList(), factors.IndexOf(hud.runningTextPosX));
        UIMenuListItem runningtextYItem = new UIMenuListItem("Stamina Text Y Gap", factors.Cast<dynamic>().ToList(), factors.IndexOf(hud.runningTextPosY));


        // Items labelled Oxygen write the lung fields of hud.
        UIMenuListItem lungbarwidthItem = new UIMenuListItem("Oxygen Bar Width", factors.Cast<dynamic>().ToList(), factors.IndexOf(hud.lungBarWidth));
        lungbarwidthItem.OnListChanged += (sender3, index3) =>
        {
            this.hud.lungBarWidth = (float)(lungbarwidthItem.Items[lungbarwidthItem.Index]);
            this.hud.SaveConfig();

        };
        UIMenuListItem lungbarheightItem = new UIMenuListItem("Oxygen Bar Height", factors.Cast<dynamic>().ToList(), factors.IndexOf(hud.lungBarHeight));
        lungbarheightItem.OnListChanged += (sender3, index3) =>
        {
            this.hud.lungBarHeight = (float)(lungbarheightItem.Items[lungbarheightItem.Index]);
            this.hud.SaveConfig();

        };
        UIMenuListItem lungbarscaleItem = new UIMenuListItem("Oxygen Bar Scale", factors.Cast<dynamic>().ToList(), factors.IndexOf(0.01f));
        lungbarscaleItem.OnListChanged += (sender3, index3) =>
        {
            float scale = factors[index3];
            SyncListItemIndex(lungbarwidthItem, 0.001f, 0.1f, scale, this.hud.lungBarWidth);
            SyncListItemIndex(lungbarheightItem, 0.001f, 0.1f, scale, this.hud.lungBarHeight);
        };
        UIMenuListItem lungbarXItem = new UIMenuListItem("Oxygen Bar X Gap", factors.Cast<dynamic>().ToList(), factors.IndexOf(hud.lungBarPosX));
        lungbarXItem.OnListChanged += (sender3, index3) =>
        {
            this.hud.lungBarPosX = (float)(lungbarXItem.Items[lungbarXItem.Index]);
            this.hud.SaveConfig();
        };
        UIMenuListItem lungbarYItem = new UIMenuListItem("Oxygen Bar Y Gap", factors.Cast<dynamic>().ToList(), factors.IndexOf(hud.lungBarPosY));
        lungbarYItem.OnListChanged += (sender3, index3) =>
        {
            this.hud.lungBarPosY = (float)(lungbarYItem.Items[lungbarYItem.Index]);
            this.hud.SaveConfig();
        };
        UIMenuListItem lungbarposscaleItem = new UIMenuListItem("Oxygen Bar Position Scale", factors.Cast<dynamic>().ToList(), factors.IndexOf(0.01f));
        lungbarposscaleItem.OnListChanged += (sender3, index3) =>
        {
            float scale = factors[index3];
            SyncListItemIndex(lungbarXItem, 0.01f, 1f, scale, this.hud.lungBarPosX);
            SyncListItemIndex(lungbarYItem, 0.01f, 1f, scale, this.hud.lungBarPosY);
        };
        UIMenuListItem lungtextXItem = new UIMenuListItem("Oxygen Text X Gap", factors.Cast<dynamic>().ToList(), factors.IndexOf(hud.lungTextPosX));
        UIMenuListItem lungtextYItem = new UIMenuListItem("Oxygen Text Y Gap", factors.Cast<dynamic>().ToList(), factors.IndexOf(hud.lungTextPosY));


        // Items labelled Horror write the stress fields of hud.
        UIMenuListItem stressbarwidthItem = new UIMenuListItem("Horror Bar Width", factors.Cast<dynamic>().ToList(), factors.IndexOf(hud.stressBarWidth));
        stressbarwidthItem.OnListChanged += (sender3, index3) =>
        {
            this.hud.stressBarWidth = (float)(stressbarwidthItem.Items[stressbarwidthItem.Index]);
            this.hud.SaveConfig();

        };
        UIMenuListItem stressbarheightItem = new UIMenuListItem("Horror Bar Height", factors.Cast<dynamic>().ToList(), factors.IndexOf(hud.stressBarHeight));
        stressbarheightItem.OnListChanged += (sender3, index3) =>
        {
            this.hud.stressBarHeight = (float)(stressbarheightItem.Items[stressbarheightItem.Index]);
            this.hud.SaveConfig();

        };
        UIMenuListItem stressbarscaleItem = new UIMenuListItem("Horror Bar Scale", factors.Cast<dynamic>().ToList(), factors.IndexOf(0.01f));
        stressbarscaleItem.OnListChanged += (sender3, index3) =>
        {
            float scale = factors[index3];
            SyncListItemIndex(stressbarwidthItem, 0.001f, 0.1f, scale, this.hud.stressBarWidth);
            SyncListItemIndex(stressbarheightItem, 0.001f, 0.1f, scale, this.hud.stressBarHeight);
        };
        UIMenuListItem stressbarXItem = new UIMenuListItem("Horror Bar X Gap", factors.Cast<dynamic>().ToList(), factors.IndexOf(hud.stressBarPosX));
        stressbarXItem.OnListChanged += (sender3, index3) =>
        {
            this.hud.stressBarPosX = (float)(stressbarXItem.Items[stressbarXItem.Index]);
            this.hud.SaveConfig();

        };
        UIMenuListItem stressbarYItem = new UIMenuListItem("Horror Bar Y Gap", factors.Cast<dynamic>().ToList(), factors.IndexOf(hud.stressBarPosY));
        stressbarYItem.OnListChanged += (sender3, index3) =>
        {
            this.hud.stressBarPosY = (float)(stressbarYItem.Items[stressbarYItem.Index]);
            this.hud.SaveConfig();

        };
        UIMenuListItem stressbarposscaleItem = new UIMenuListItem("Horror Bar Position Scale", factors.Cast<dynamic>().ToList(), factors.IndexOf(0.01f));
        stressbarposscaleItem.OnListChanged += (sender3, index3) =>
        {
            float scale = factors[index3];
            SyncListItemIndex(stressbarXItem, 0.01f, 1f, scale, this.hud.stressBarPosX);
            SyncListItemIndex(stressbarYItem, 0.01f, 1f, scale, this.hud.stressBarPosY);
        };
        UIMenuListItem stresstextXItem = new UIMenuListItem("Horror Text X Gap", factors.Cast<dynamic>().ToList(), factors.IndexOf(hud.stressTextPosX));
        UIMenuListItem stresstextYItem = new UIMenuListItem("Horror Text Y Gap", factors.Cast<dynamic>().ToList(), factors.IndexOf(hud.stressTextPosY));


        // Seatbelt, engine, body, light and main bars get only width, height and scale items here,
        // all placed in optionsMenu. Their icon gap items are in the icon section below.
        UIMenuListItem seatbeltbarwidthItem = new UIMenuListItem("Seatbelt Bar Width", factors.Cast<dynamic>().ToList(), factors.IndexOf(hud.seatBeltBarWidth));
        seatbeltbarwidthItem.OnListChanged += (sender3, index3) =>
        {
            this.hud.seatBeltBarWidth = (float)(seatbeltbarwidthItem.Items[seatbeltbarwidthItem.Index]);
            this.hud.SaveConfig();
        };
        // The seatbelt fields are spelled seatBeltBar with a capital B, unlike the item variable
        // names, so copying this block needs the field names checked separately.
        UIMenuListItem seatbeltbarheightItem = new UIMenuListItem("Seatbelt Bar Height", factors.Cast<dynamic>().ToList(), factors.IndexOf(hud.seatBeltBarHeight));
        seatbeltbarheightItem.OnListChanged += (sender3, index3) =>
        {
            this.hud.seatBeltBarHeight = (float)(seatbeltbarheightItem.Items[seatbeltbarheightItem.Index]);
            this.hud.SaveConfig();
        };
        // The seatbelt scale uses the 0.001 to 0.1 bounds, the same as every other bar size scale.
        UIMenuListItem seatbeltbarscaleItem = new UIMenuListItem("Seatbelt Bar Scale", factors.Cast<dynamic>().ToList(), factors.IndexOf(0.01f));
        seatbeltbarscaleItem.OnListChanged += (sender3, index3) =>
        {
            float scale = factors[index3];
            SyncListItemIndex(seatbeltbarwidthItem, 0.001f, 0.1f, scale, this.hud.seatBeltBarWidth);
            SyncListItemIndex(seatbeltbarheightItem, 0.001f, 0.1f, scale, this.hud.seatBeltBarHeight);
        };


        // Engine width and height write engineBarWidth and engineBarHeight and save on each
        // change.
        UIMenuListItem enginebarwidthItem = new UIMenuListItem("Engine Bar Width", factors.Cast<dynamic>().ToList(), factors.IndexOf(hud.engineBarWidth));
        enginebarwidthItem.OnListChanged += (sender3, index3) =>
        {
            this.hud.engineBarWidth = (float)(enginebarwidthItem.Items[enginebarwidthItem.Index]);
            this.hud.SaveConfig();
        };
        UIMenuListItem enginebarheightItem = new UIMenuListItem("Engine Bar Height", factors.Cast<dynamic>().ToList(), factors.IndexOf(hud.engineBarHeight));
        enginebarheightItem.OnListChanged += (sender3, index3) =>
        {
            this.hud.engineBarHeight = (float)(enginebarheightItem.Items[enginebarheightItem.Index]);
            this.hud.SaveConfig();
        };
        UIMenuListItem enginebarscaleItem = new UIMenuListItem("Engine Bar Scale", factors.Cast<dynamic>().ToList(), factors.IndexOf(0.01f));
        enginebarscaleItem.OnListChanged += (sender3, index3) =>
        {
            float scale = factors[index3];
            SyncListItemIndex(enginebarwidthItem, 0.001f, 0.1f, scale, this.hud.engineBarWidth);
            SyncListItemIndex(enginebarheightItem, 0.001f, 0.1f, scale, this.hud.engineBarHeight);
        };


        // Items labelled Body write the bodyhealth fields of hud.
        UIMenuListItem bodyhealthbarwidthItem = new UIMenuListItem("Body Bar Width", factors.Cast<dynamic>().ToList(), factors.IndexOf(hud.bodyhealthBarWidth));
        bodyhealthbarwidthItem.OnListChanged += (sender3, index3) =>
        {
            this.hud.bodyhealthBarWidth = (float)(bodyhealthbarwidthItem.Items[bodyhealthbarwidthItem.Index]);
            this.hud.SaveConfig();
        };
        UIMenuListItem bodyhealthbarheightItem = new UIMenuListItem("Body Bar Height", factors.Cast<dynamic>().ToList(), factors.IndexOf(hud.bodyhealthBarHeight));
        bodyhealthbarheightItem.OnListChanged += (sender3, index3) =>
        {
            this.hud.bodyhealthBarHeight = (float)(bodyhealthbarheightItem.Items[bodyhealthbarheightItem.Index]);
            this.hud.SaveConfig();
        };
        UIMenuListItem bodyhealthbarscaleItem = new UIMenuListItem("Body Bar Scale", factors.Cast<dynamic>().ToList(), factors.IndexOf(0.01f));
        bodyhealthbarscaleItem.OnListChanged += (sender3, index3) =>
        {
            float scale = factors[index3];
            SyncListItemIndex(bodyhealthbarwidthItem, 0.001f, 0.1f, scale, this.hud.bodyhealthBarWidth);
            SyncListItemIndex(bodyhealthbarheightItem, 0.001f, 0.1f, scale, this.hud.bodyhealthBarHeight);
        };


        // Light bar width and height work the same way as the other size items and save on each
        // change.
        UIMenuListItem lightbarwidthItem = new UIMenuListItem("Light Bar Width", factors.Cast<dynamic>().ToList(), factors.IndexOf(hud.lightBarWidth));
        lightbarwidthItem.OnListChanged += (sender3, index3) =>
        {
            this.hud.lightBarWidth = (float)(lightbarwidthItem.Items[lightbarwidthItem.Index]);
            this.hud.SaveConfig();
        };
        UIMenuListItem lightbarheightItem = new UIMenuListItem("Light Bar Height", factors.Cast<dynamic>().ToList(), factors.IndexOf(hud.lightBarHeight));
        lightbarheightItem.OnListChanged += (sender3, index3) =>
        {
            this.hud.lightBarHeight = (float)(lightbarheightItem.Items[lightbarheightItem.Index]);
            this.hud.SaveConfig();
        };
        UIMenuListItem lightbarscaleItem = new UIMenuListItem("Light Bar Scale", factors.Cast<dynamic>().ToList(), factors.IndexOf(0.01f));
        lightbarscaleItem.OnListChanged += (sender3, index3) =>
        {
            float scale = factors[index3];
            SyncListItemIndex(lightbarwidthItem, 0.001f, 0.1f, scale, this.hud.lightBarWidth);
            SyncListItemIndex(lightbarheightItem, 0.001f, 0.1f, scale, this.hud.lightBarHeight);
        };


        // Main bar size items come last among the bars and close the optionsMenu list.
        UIMenuListItem mainbarwidthItem = new UIMenuListItem("Main Bar Width", factors.Cast<dynamic>().ToList(), factors.IndexOf(hud.mainBarWidth));
        mainbarwidthItem.OnListChanged += (sender3, index3) =>
        {
            this.hud.mainBarWidth = (float)(mainbarwidthItem.Items[mainbarwidthItem.Index]);
            this.hud.SaveConfig();
        };
        UIMenuListItem mainbarheightItem = new UIMenuListItem("Main Bar Height", factors.Cast<dynamic>().ToList(), factors.IndexOf(hud.mainBarHeight));
        mainbarheightItem.OnListChanged += (sender3, index3) =>
        {
            this.hud.mainBarHeight = (float)(mainbarheightItem.Items[mainbarheightItem.Index]);
            this.hud.SaveConfig();
        };
        // The main bar scale, like the others, only moves the indexes of the two main bar items
        // and writes nothing itself.
        UIMenuListItem mainbarscaleItem = new UIMenuListItem("Main Bar Scale", factors.Cast<dynamic>().ToList(), factors.IndexOf(0.01f));
        mainbarscaleItem.OnListChanged += (sender3, index3) =>
        {
            float scale = factors[index3];
            SyncListItemIndex(mainbarwidthItem, 0.001f, 0.1f, scale, this.hud.mainBarWidth);
            SyncListItemIndex(mainbarheightItem, 0.001f, 0.1f, scale, this.hud.mainBarHeight);
        };


        // statusNames supplies only the loop count below. It must keep the same length and order
        // as statusData, because the loop indexes statusData with the same i. The
        // textPosX/textPosY fields in statusData are copies of the hud values taken when the array
        // is built.
        string[] statusNames = { "Health", "Armour", "Hunger", "Hydration", "Fuel", "Battery", "Stamina", "Oxygen", "Horror" };

        (string name, float textPosX, float textPosY, Action<float, float> updateTextPos)[] statusData =
            {
            ("Health", hud.healthTextPosX, hud.healthTextPosY, (x, y) => { hud.healthTextPosX = x; hud.healthTextPosY = y; }),
            ("Armour", hud.armourTextPosX, hud.armourTextPosY, (x, y) => { hud.armourTextPosX = x; hud.armourTextPosY = y; }),
            ("Hunger", hud.hungerTextPosX, hud.hungerTextPosY, (x, y) => { hud.hungerTextPosX = x; hud.hungerTextPosY = y; }),
            ("Hydration", hud.thirstTextPosX, hud.thirstTextPosY, (x, y) => { hud.thirstTextPosX = x; hud.thirstTextPosY = y; }),
            ("Fuel", hud.fuelTextPosX, hud.fuelTextPosY, (x, y) => { hud.fuelTextPosX = x; hud.fuelTextPosY = y; }),
            ("Battery", hud.batteryTextPosX, hud.batteryTextPosY, (x, y) => { hud.batteryTextPosX = x; hud.batteryTextPosY = y; }),
            ("Stamina", hud.runningTextPosX, hud.runningTextPosY, (x, y) => { hud.runningTextPosX = x; hud.runningTextPosY = y; }),
            ("Oxygen", hud.lungTextPosX, hud.lungTextPosY, (x, y) => { hud.lungTextPosX = x; hud.lungTextPosY = y; }),
            ("Horror", hud.stressTextPosX, hud.stressTextPosY, (x, y) => { hud.stressTextPosX = x; hud.stressTextPosY = y; })
        };

        // Filled with two items per status, X then Y. Entry i * 2 is therefore the X item and i *
        // 2 + 1 the Y item for statusData[i], and the offset slider depends on this layout. With
        // nine statuses the list ends with 18 items.
        List<UIMenuListItem> DynamicTextPosMenulist = new List<UIMenuListItem>();


        for (int i = 0; i < statusNames.Length; i++)
        {
            // data is a copy of the tuple. Its textPosX and textPosY keep their setup-time values
            // even after updateTextPos changes hud.
            var data = statusData[i];
            var textPosbarXItem = new UIMenuListItem($"{data.name} Text X Gap", factors.Cast<dynamic>().ToList(), factors.IndexOf(data.textPosX));
            var textPosbarYItem = new UIMenuListItem($"{data.name} Text Y Gap", factors.Cast<dynamic>().ToList(), factors.IndexOf(data.textPosY));
            // textX and textY are declared inside the loop body, so each status gets its own pair,
            // captured by its two lambdas. They start at the setup-time values and then hold the
            // last X and Y chosen through these two items.
            float textX = data.textPosX;
            float textY = data.textPosY;
            // Changing X passes the new X together with the last Y this pair recorded. If Y was
            // never changed, the setup-time Y is written back along with the new X.
            textPosbarXItem.OnListChanged += (sender3, index3) =>
            {
                textX = (float)(textPosbarXItem.Items[textPosbarXItem.Index]);
                // updateTextPos writes both hud fields for this status, so X and Y are always set
                // together.
                data.updateTextPos(textX, textY);
            };
            // Mirror of the X handler: it updates the Y value, then writes both through
            // updateTextPos.
            textPosbarYItem.OnListChanged += (sender3, index3) =>
            {
                textY = (float)(textPosbarYItem.Items[textPosbarYItem.Index]);
                data.updateTextPos(textX, textY);
            };
            // Added in X, Y order. Swapping these two lines would break the i * 2 and i * 2 + 1
            // lookups in the offset slider.
            DynamicTextPosMenulist.Add(textPosbarXItem);
            DynamicTextPosMenulist.Add(textPosbarYItem);

        }



        // One slider for all nine text pairs. It opens at index 0 (0.01) and stores nothing of its
        // own; it only repositions the 18 loop-built text items.
        UIMenuListItem StatusBarTextPosOffsetSlider = new UIMenuListItem($"Status Bar Text Offset Gap", factors.Cast<dynamic>().ToList(), factors.IndexOf(0.01f));
        StatusBarTextPosOffsetSlider.OnListChanged += (sender3, index3) =>
        {
            var sliderval = factors[index3];
            // Runs over statusData.Length, which must equal the number of pairs in
            // DynamicTextPosMenulist, or the lookups below read past the end of the list.
            for (int i = 0; i < statusData.Length; i++)
                {
                    var data = statusData[i];
                    var textPosbarXItem = DynamicTextPosMenulist[i * 2];
                    var textPosbarYItem = DynamicTextPosMenulist[i * 2 + 1];

                    // Passes the values copied into data at setup, not the current hud fields.
                    // With a span of 0..1, each step is 1 / 99, about 0.0101. For example, slider
                    // 0.51 with a stored 0.01 gives 0.5 / 0.0101, about 49.5, truncated to 49.
                    SyncListItemIndex(textPosbarXItem, 0f, 1f, sliderval, data.textPosX);
                    SyncListItemIndex(textPosbarYItem, 0f, 1f, sliderval, data.textPosY);

                }
              
        };



        //cash



        UIMenuListItem cashposXItem = new UIMenuListItem("Cash Text X Gap", factors.Cast<dynamic>().ToList(), factors.IndexOf(hud.cashPosX));
        // The cash and bank text gaps and background gaps use the same save-on-change handler as
        // the bar gaps. All eight go to CornerZoneMenu.
        cashposXItem.OnListChanged += (sender3, index3) =>
        {
            this.hud.cashPosX = (float)(cashposXItem.Items[cashposXItem.Index]);
            this.hud.SaveConfig();
        };
        UIMenuListItem cashposYItem = new UIMenuListItem("Cash Text Y Gap", factors.Cast<dynamic>().ToList(), factors.IndexOf(hud.cashPosY));
        cashposYItem.OnListChanged += (sender3, index3) =>
        {
            this.hud.cashPosY = (float)(cashposYItem.Items[cashposYItem.Index]);
            this.hud.SaveConfig();
        };
        // Items labelled Bank Text write bankcashPosX and bankcashPosY.
        UIMenuListItem bankcashposXItem = new UIMenuListItem("Bank Text X Gap", factors.Cast<dynamic>().ToList(), factors.IndexOf(hud.bankcashPosX));
        bankcashposXItem.OnListChanged += (sender3, index3) =>
        {
            this.hud.bankcashPosX = (float)(bankcashposXItem.Items[bankcashposXItem.Index]);
            this.hud.SaveConfig();
        };
        UIMenuListItem bankcashposYItem = new UIMenuListItem("Bank Text Y Gap", factors.Cast<dynamic>().ToList(), factors.IndexOf(hud.bankcashPosY));
        bankcashposYItem.OnListChanged += (sender3, index3) =>
        {
            this.hud.bankcashPosY = (float)(bankcashposYItem.Items[bankcashposYItem.Index]);
            this.hud.SaveConfig();
        };
        UIMenuListItem cashbgposXItem = new UIMenuListItem("Cash Bar X Gap", factors.Cast<dynamic>().ToList(), factors.IndexOf(hud.cashBgPosX));
        cashbgposXItem.OnListChanged += (sender3, index3) =>
        {
            this.hud.cashBgPosX = (float)(cashbgposXItem.Items[cashbgposXItem.Index]);
            this.hud.SaveConfig();
        };
        UIMenuListItem cashbgposYItem = new UIMenuListItem("Cash Bar Y Gap", factors.Cast<dynamic>().ToList(), factors.IndexOf(hud.cashBgPosY));
        cashbgposYItem.OnListChanged += (sender3, index3) =>
        {
            this.hud.cashBgPosY = (float)(cashbgposYItem.Items[cashbgposYItem.Index]);
            this.hud.SaveConfig();
        };
        // Items labelled Bank Bar write bankBgPosX and bankBgPosY. Together with the cash bar
        // pair, they are the background positions that the cash scale also moves.
        UIMenuListItem bankbgposXItem = new UIMenuListItem("Bank Bar X Gap", factors.Cast<dynamic>().ToList(), factors.IndexOf(hud.bankBgPosX));
        bankbgposXItem.OnListChanged += (sender3, index3) =>
        {
            this.hud.bankBgPosX = (float)(bankbgposXItem.Items[bankbgposXItem.Index]);
            this.hud.SaveConfig();
        };
        UIMenuListItem bankbgposYItem = new UIMenuListItem("Bank Bar Y Gap", factors.Cast<dynamic>().ToList(), factors.IndexOf(hud.bankBgPosY));
        bankbgposYItem.OnListChanged += (sender3, index3) =>
        {
            this.hud.bankBgPosY = (float)(bankbgposYItem.Items[bankbgposYItem.Index]);
            this.hud.SaveConfig();
        };
        // One scale moves all eight cash and bank text and background gaps together, each measured
        // from its own current hud value.
        UIMenuListItem cashposscaleItem = new UIMenuListItem("Cash Position Scale", factors.Cast<dynamic>().ToList(), factors.IndexOf(0.01f));
        cashposscaleItem.OnListChanged += (sender3, index3) =>
        {
            // A span of 0 to 1 gives a step of 1 / 99, about 0.0101. Example: scale 0.11 with
            // cashPosX at 0.06 gives 0.05 / 0.0101, about 4.95, which is truncated to 4.
            float scale = factors[index3];
            SyncListItemIndex(cashposXItem, 0f, 1f, scale, this.hud.cashPosX);
            SyncListItemIndex(cashposYItem, 0f, 1f, scale, this.hud.cashPosY);
            SyncListItemIndex(bankcashposXItem, 0f, 1f, scale, this.hud.bankcashPosX);
            SyncListItemIndex(bankcashposYItem, 0f, 1f, scale, this.hud.bankcashPosY);
            SyncListItemIndex(cashbgposXItem, 0f, 1f, scale, this.hud.cashBgPosX);
            SyncListItemIndex(cashbgposYItem, 0f, 1f, scale, this.hud.cashBgPosY);
            SyncListItemIndex(bankbgposXItem, 0f, 1f, scale, this.hud.bankBgPosX);
            SyncListItemIndex(bankbgposYItem, 0f, 1f, scale, this.hud.bankBgPosY);
        };
        // The board gap items start from hud.boardPosX and hud.boardPosY. They are placed in
        // CornerZoneMenu after the cash scale.
        UIMenuListItem boardposXItem = new UIMenuListItem("Board X Gap", factors.Cast<dynamic>().ToList(), factors.IndexOf(hud.boardPosX));
        UIMenuListItem boardposYItem = new UIMenuListItem("Board Y Gap", factors.Cast<dynamic>().ToList(), factors.IndexOf(hud.boardPosY));

        // Cash bar height and the bank bar width and height are size settings, so they go to
        // optionsMenu with the bar sizes rather than to CornerZoneMenu.
        UIMenuListItem cashbgheightItem = new UIMenuListItem("Cash Bar Height", factors.Cast<dynamic>().ToList(), factors.IndexOf(hud.cashBgHeight));
        cashbgheightItem.OnListChanged += (sender3, index3) =>
        {
            this.hud.cashBgHeight = (float)(cashbgheightItem.Items[cashbgheightItem.Index]);
            this.hud.SaveConfig();


        };


        UIMenuListItem bankbgwidthItem = new UIMenuListItem("Bank Bar Width", factors.Cast<dynamic>().ToList(), factors.IndexOf(hud.bankBgWidth));
        bankbgwidthItem.OnListChanged += (sender3, index3) =>
        {
            this.hud.bankBgWidth = (float)(bankbgwidthItem.Items[bankbgwidthItem.Index]);
            this.hud.SaveConfig();


        };

        UIMenuListItem bankbgheightItem = new UIMenuListItem("Bank Bar Height", factors.Cast<dynamic>().ToList(), factors.IndexOf(hud.bankBgHeight));
        bankbgheightItem.OnListChanged += (sender3, index3) =>
        {
            this.hud.bankBgHeight = (float)(bankbgheightItem.Items[bankbgheightItem.Index]);
            this.hud.SaveConfig();


        };




        //arrow icons






        UIMenuListItem cashiconposXItem = new UIMenuListItem("Cash Icon X Gap", factors.Cast<dynamic>().ToList(), factors.IndexOf(hud.cashIconPosX));
        // Icon gap handlers write the hud field directly. Each one reads from its own item, so
        // copying this block for a new icon needs every name changed in the lambda as well.
        cashiconposXItem.OnListChanged += (sender3, index3) =>
        {
            this.hud.cashIconPosX = (float)(cashiconposXItem.Items[cashiconposXItem.Index]);


        };
        // Each icon has an X item and a Y item built the same way. Sixteen icons give the 32 items
        // that the icon position scale and ArrowIconsMenu list.
        UIMenuListItem cashiconposYItem = new UIMenuListItem("Cash Icon Y Gap", factors.Cast<dynamic>().ToList(), factors.IndexOf(hud.cashIconPosY));
        cashiconposYItem.OnListChanged += (sender3, index3) =>
        {
            this.hud.cashIconPosY = (float)(cashiconposYItem.Items[cashiconposYItem.Index]);


        };
        UIMenuListItem bankiconposXItem = new UIMenuListItem("Bank Icon X Gap", factors.Cast<dynamic>().ToList(), factors.IndexOf(hud.bankIconPosX));
        bankiconposXItem.OnListChanged += (sender3, index3) =>
        {
            this.hud.bankIconPosX = (float)(bankiconposXItem.Items[bankiconposXItem.Index]);


        };
        UIMenuListItem bankiconposYItem = new UIMenuListItem("Bank Icon Y Gap", factors.Cast<dynamic>().ToList(), factors.IndexOf(hud.bankIconPosY));
        bankiconposYItem.OnListChanged += (sender3, index3) =>
        {
            this.hud.bankIconPosY = (float)(bankiconposYItem.Items[bankiconposYItem.Index]);


        };
        // The health icon gaps write healthIconPosX and healthIconPosY, which are separate from
        // the health bar and text gap fields.
        UIMenuListItem healthiconposXItem = new UIMenuListItem("Health Icon X Gap", factors.Cast<dynamic>().ToList(), factors.IndexOf(hud.healthIconPosX));
        healthiconposXItem.OnListChanged += (sender3, index3) =>
        {
            this.hud.healthIconPosX = (float)(healthiconposXItem.Items[healthiconposXItem.Index]);


        };
        UIMenuListItem healthiconposYItem = new UIMenuListItem("Health Icon Y Gap", factors.Cast<dynamic>().ToList(), factors.IndexOf(hud.healthIconPosY));
        healthiconposYItem.OnListChanged += (sender3, index3) =>
        {
            this.hud.healthIconPosY = (float)(healthiconposYItem.Items[healthiconposYItem.Index]);


        };
        UIMenuListItem armouriconposXItem = new UIMenuListItem("Armour Icon X Gap", factors.Cast<dynamic>().ToList(), factors.IndexOf(hud.armourIconPosX));
        armouriconposXItem.OnListChanged += (sender3, index3) =>
        {
            this.hud.armourIconPosX = (float)(armouriconposXItem.Items[armouriconposXItem.Index]);


        };
        UIMenuListItem armouriconposYItem = new UIMenuListItem("Armour Icon Y Gap", factors.Cast<dynamic>().ToList(), factors.IndexOf(hud.armourIconPosY));
        armouriconposYItem.OnListChanged += (sender3, index3) =>
        {
            this.hud.armourIconPosY = (float)(armouriconposYItem.Items[armouriconposYItem.Index]);


        };

        UIMenuListItem hungericonposXItem = new UIMenuListItem("Hunger Icon X Gap", factors.Cast<dynamic>().ToList(), factors.IndexOf(hud.hungerIconPosX));
        hungericonposXItem.OnListChanged += (sender3, index3) =>
        {
            this.hud.hungerIconPosX = (float)(hungericonposXItem.Items[hungericonposXItem.Index]);


        };
        UIMenuListItem hungericonposYItem = new UIMenuListItem("Hunger Icon Y Gap", factors.Cast<dynamic>().ToList(), factors.IndexOf(hud.hungerIconPosY));
        hungericonposYItem.OnListChanged += (sender3, index3) =>
        {
            this.hud.hungerIconPosY = (float)(hungericonposYItem.Items[hungericonposYItem.Index]);


        };
        // As with the bars, the Hydration, Stamina, Oxygen and Horror icon items write the thirst,
        // running, lung and stress icon fields.
        UIMenuListItem thirsticonposXItem = new UIMenuListItem("Hydration Icon X Gap", factors.Cast<dynamic>().ToList(), factors.IndexOf(hud.thirstIconPosX));
        thirsticonposXItem.OnListChanged += (sender3, index3) =>
        {
            this.hud.thirstIconPosX = (float)(thirsticonposXItem.Items[thirsticonposXItem.Index]);


        };
        UIMenuListItem thirsticonposYItem = new UIMenuListItem("Hydration Icon Y Gap", factors.Cast<dynamic>().ToList(), factors.IndexOf(hud.thirstIconPosY));
        thirsticonposYItem.OnListChanged += (sender3, index3) =>
        {
            this.hud.thirstIconPosY = (float)(thirsticonposYItem.Items[thirsticonposYItem.Index]);


        };
        UIMenuListItem runningiconposXItem = new UIMenuListItem("Stamina Icon X Gap", factors.Cast<dynamic>().ToList(), factors.IndexOf(hud.runningIconPosX));
        runningiconposXItem.OnListChanged += (sender3, index3) =>
        {
            this.hud.runningIconPosX = (float)(runningiconposXItem.Items[runningiconposXItem.Index]);


        };
        UIMenuListItem runningiconposYItem = new UIMenuListItem("Stamina Icon Y Gap", factors.Cast<dynamic>().ToList(), factors.IndexOf(hud.runningIconPosY));
        runningiconposYItem.OnListChanged += (sender3, index3) =>
        {
            this.hud.runningIconPosY = (float)(runningiconposYItem.Items[runningiconposYItem.Index]);





        };
        UIMenuListItem lungiconposXItem = new UIMenuListItem("Oxygen Icon X Gap", factors.Cast<dynamic>().ToList(), factors.IndexOf(hud.lungIconPosX));
        lungiconposXItem.OnListChanged += (sender3, index3) =>
        {
            this.hud.lungIconPosX = (float)(lungiconposXItem.Items[lungiconposXItem.Index]);


        };
        UIMenuListItem lungiconposYItem = new UIMenuListItem("Oxygen Icon Y Gap", factors.Cast<dynamic>().ToList(), factors.IndexOf(hud.lungIconPosY));
        lungiconposYItem.OnListChanged += (sender3, index3) =>
        {
            this.hud.lungIconPosY = (float)(lungiconposYItem.Items[lungiconposYItem.Index]);


        };
        UIMenuListItem stressiconposXItem = new UIMenuListItem("Horror Icon X Gap", factors.Cast<dynamic>().ToList(), factors.IndexOf(hud.stressIconPosX));
        stressiconposXItem.OnListChanged += (sender3, index3) =>
        {
            this.hud.stressIconPosX = (float)(stressiconposXItem.Items[stressiconposXItem.Index]);


        };
        UIMenuListItem stressiconposYItem = new UIMenuListItem("Horror Icon Y Gap", factors.Cast<dynamic>().ToList(), factors.IndexOf(hud.stressIconPosY));
        stressiconposYItem.OnListChanged += (sender3, index3) =>
        {
            this.hud.stressIconPosY = (float)(stressiconposYItem.Items[stressiconposYItem.Index]);


        };
        UIMenuListItem fueliconposXItem = new UIMenuListItem("Fuel Icon X Gap", factors.Cast<dynamic>().ToList(), factors.IndexOf(hud.fuelIconPosX));
        fueliconposXItem.OnListChanged += (sender3, index3) =>
        {
            this.hud.fuelIconPosX = (float)(fueliconposXItem.Items[fueliconposXItem.Index]);


        };
        UIMenuListItem fueliconposYItem = new UIMenuListItem("Fuel Icon Y Gap", factors.Cast<dynamic>().ToList(), factors.IndexOf(hud.fuelIconPosY));
        fueliconposYItem.OnListChanged += (sender3, index3) =>
        {
            this.hud.fuelIconPosY = (float)(fueliconposYItem.Items[fueliconposYItem.Index]);





        };
        UIMenuListItem batteryiconposXItem = new UIMenuListItem("Battery Icon X Gap", factors.Cast<dynamic>().ToList(), factors.IndexOf(hud.batteryIconPosX));
        batteryiconposXItem.OnListChanged += (sender3, index3) =>
        {
            this.hud.batteryIconPosX = (float)(batteryiconposXItem.Items[batteryiconposXItem.Index]);


        };
        UIMenuListItem batteryiconposYItem = new UIMenuListItem("Battery Icon Y Gap", factors.Cast<dynamic>().ToList(), factors.IndexOf(hud.batteryIconPosY));
        batteryiconposYItem.OnListChanged += (sender3, index3) =>
        {
            this.hud.batteryIconPosY = (float)(batteryiconposYItem.Items[batteryiconposYItem.Index]);


        };
        // The seatbelt icon items write seatBeltIconPosX and seatBeltIconPosY, with a capital B,
        // unlike the item variable names.
        UIMenuListItem seatbelticonposXItem = new UIMenuListItem("Seatbelt Icon X Gap", factors.Cast<dynamic>().ToList(), factors.IndexOf(hud.seatBeltIconPosX));
        seatbelticonposXItem.OnListChanged += (sender3, index3) =>
        {
            this.hud.seatBeltIconPosX = (float)(seatbelticonposXItem.Items[seatbelticonposXItem.Index]);


        };
        UIMenuListItem seatbelticonposYItem = new UIMenuListItem("Seatbelt Icon Y Gap", factors.Cast<dynamic>().ToList(), factors.IndexOf(hud.seatBeltIconPosY));
        seatbelticonposYItem.OnListChanged += (sender3, index3) =>
        {
            this.hud.seatBeltIconPosY = (float)(seatbelticonposYItem.Items[seatbelticonposYItem.Index]);


        };
        UIMenuListItem engineiconposXItem = new UIMenuListItem("Engine Icon X Gap", factors.Cast<dynamic>().ToList(), factors.IndexOf(hud.engineIconPosX));
        engineiconposXItem.OnListChanged += (sender3, index3) =>
        {
            this.hud.engineIconPosX = (float)(engineiconposXItem.Items[engineiconposXItem.Index]);


        };
        UIMenuListItem engineiconposYItem = new UIMenuListItem("Engine Icon Y Gap", factors.Cast<dynamic>().ToList(), factors.IndexOf(hud.engineIconPosY));
        engineiconposYItem.OnListChanged += (sender3, index3) =>
        {
            this.hud.engineIconPosY = (float)(engineiconposYItem.Items[engineiconposYItem.Index]);


        };
        // Items labelled Body Icon write bodyhealthIconPosX and bodyhealthIconPosY.
        UIMenuListItem bodyhealthiconposXItem = new UIMenuListItem("Body Icon X Gap", factors.Cast<dynamic>().ToList(), factors.IndexOf(hud.bodyhealthIconPosX));
        bodyhealthiconposXItem.OnListChanged += (sender3, index3) =>
        {
            this.hud.bodyhealthIconPosX = (float)(bodyhealthiconposXItem.Items[bodyhealthiconposXItem.Index]);


        };
        UIMenuListItem bodyhealthiconposYItem = new UIMenuListItem("Body Icon Y Gap", factors.Cast<dynamic>().ToList(), factors.IndexOf(hud.bodyhealthIconPosY));
        bodyhealthiconposYItem.OnListChanged += (sender3, index3) =>
        {
            this.hud.bodyhealthIconPosY = (float)(bodyhealthiconposYItem.Items[bodyhealthiconposYItem.Index]);


        };

        UIMenuListItem lighticonposXItem = new UIMenuListItem("Light Icon X Gap", factors.Cast<dynamic>().ToList(), factors.IndexOf(hud.lightIconPosX));
        lighticonposXItem.OnListChanged += (sender3, index3) =>
        {
            this.hud.lightIconPosX = (float)(lighticonposXItem.Items[lighticonposXItem.Index]);


        };
        UIMenuListItem lighticonposYItem = new UIMenuListItem("Light Icon Y Gap", factors.Cast<dynamic>().ToList(), factors.IndexOf(hud.lightIconPosY));
        lighticonposYItem.OnListChanged += (sender3, index3) =>
        {
            this.hud.lightIconPosY = (float)(lighticonposYItem.Items[lighticonposYItem.Index]);
        };


        // The main icon gaps, labelled only Icon X Gap and Icon Y Gap, call SaveConfig after each
        // write.
        UIMenuListItem mainiconposXItem = new UIMenuListItem("Icon X Gap", factors.Cast<dynamic>().ToList(), factors.IndexOf(hud.mainIconPosX));
        mainiconposXItem.OnListChanged += (sender3, index3) =>
        {
            this.hud.mainIconPosX = (float)(mainiconposXItem.Items[mainiconposXItem.Index]);
            this.hud.SaveConfig();
        };
        UIMenuListItem mainiconposYItem = new UIMenuListItem("Icon Y Gap", factors.Cast<dynamic>().ToList(), factors.IndexOf(hud.mainIconPosY));
        mainiconposYItem.OnListChanged += (sender3, index3) =>
        {
            this.hud.mainIconPosY = (float)(mainiconposYItem.Items[mainiconposYItem.Index]);
            this.hud.SaveConfig();
        };

        // Moves all 32 icon gap items at once, each measured from its own hud field with the 0 to
        // 1 span, a step of about 0.0101. Example: index 20 is about 1.01. With cashIconPosX at
        // 0.01 this gives 1.0 / 0.0101, about 99.
        UIMenuListItem iconposscaleItem = new UIMenuListItem("Icon Position Scale", factors.Cast<dynamic>().ToList(), factors.IndexOf(0.01f));
        iconposscaleItem.OnListChanged += (sender3, index3) =>
        {
            float scale = factors[index3];
            SyncListItemIndex(cashiconposXItem, 0f, 1f, scale, this.hud.cashIconPosX);
            SyncListItemIndex(cashiconposYItem, 0f, 1f, scale, this.hud.cashIconPosY);
            SyncListItemIndex(bankiconposXItem, 0f, 1f, scale, this.hud.bankIconPosX);
            SyncListItemIndex(bankiconposYItem, 0f, 1f, scale, this.hud.bankIconPosY);
            SyncListItemIndex(healthiconposXItem, 0f, 1f, scale, this.hud.healthIconPosX);
            SyncListItemIndex(healthiconposYItem, 0f, 1f, scale, this.hud.healthIconPosY);
            SyncListItemIndex(armouriconposXItem, 0f, 1f, scale, this.hud.armourIconPosX);
            SyncListItemIndex(armouriconposYItem, 0f, 1f, scale, this.hud.armourIconPosY);
            SyncListItemIndex(hungericonposXItem, 0f, 1f, scale, this.hud.hungerIconPosX);
            SyncListItemIndex(hungericonposYItem, 0f, 1f, scale, this.hud.hungerIconPosY);
            SyncListItemIndex(thirsticonposXItem, 0f, 1f, scale, this.hud.thirstIconPosX);
            SyncListItemIndex(thirsticonposYItem, 0f, 1f, scale, this.hud.thirstIconPosY);
            SyncListItemIndex(runningiconposXItem, 0f, 1f, scale, this.hud.runningIconPosX);
            SyncListItemIndex(runningiconposYItem, 0f, 1f, scale, this.hud.runningIconPosY);
            SyncListItemIndex(lungiconposXItem, 0f, 1f, scale, this.hud.lungIconPosX);
            SyncListItemIndex(lungiconposYItem, 0f, 1f, scale, this.hud.lungIconPosY);
            SyncListItemIndex(stressiconposXItem, 0f, 1f, scale, this.hud.stressIconPosX);
            SyncListItemIndex(stressiconposYItem, 0f, 1f, scale, this.hud.stressIconPosY);
            SyncListItemIndex(fueliconposXItem, 0f, 1f, scale, this.hud.fuelIconPosX);
            SyncListItemIndex(fueliconposYItem, 0f, 1f, scale, this.hud.fuelIconPosY);
            SyncListItemIndex(batteryiconposXItem, 0f, 1f, scale, this.hud.batteryIconPosX);
            SyncListItemIndex(batteryiconposYItem, 0f, 1f, scale, this.hud.batteryIconPosY);
            SyncListItemIndex(seatbelticonposXItem, 0f, 1f, scale, this.hud.seatBeltIconPosX);
            SyncListItemIndex(seatbelticonposYItem, 0f, 1f, scale, this.hud.seatBeltIconPosY);
            SyncListItemIndex(engineiconposXItem, 0f, 1f, scale, this.hud.engineIconPosX);
            SyncListItemIndex(engineiconposYItem, 0f, 1f, scale, this.hud.engineIconPosY);
            SyncListItemIndex(bodyhealthiconposXItem, 0f, 1f, scale, this.hud.bodyhealthIconPosX);
            SyncListItemIndex(bodyhealthiconposYItem, 0f, 1f, scale, this.hud.bodyhealthIconPosY);
            SyncListItemIndex(lighticonposXItem, 0f, 1f, scale, this.hud.lightIconPosX);
            SyncListItemIndex(lighticonposYItem, 0f, 1f, scale, this.hud.lightIconPosY);
            SyncListItemIndex(mainiconposXItem, 0f, 1f, scale, this.hud.mainIconPosX);
            SyncListItemIndex(mainiconposYItem, 0f, 1f, scale, this.hud.mainIconPosY);
        };














        //cash



        optionsMenu.AddItem(cashbgheightItem);
        // From the cash group, only the bar height and the bank bar sizes join optionsMenu. The
        // cash and bank gaps go to CornerZoneMenu further down.
        optionsMenu.AddItem(bankbgwidthItem);
        optionsMenu.AddItem(bankbgheightItem);


        //status
        optionsMenu.AddItem(healthbarwidthItem);
        // Bar sizes are added in groups of width, height and scale per bar. This order, not the
        // build order above, is the order in which they are listed, with stamina, oxygen and
        // horror ahead of fuel and battery.
        optionsMenu.AddItem(healthbarheightItem);
        optionsMenu.AddItem(healthbarscaleItem);
        optionsMenu.AddItem(armourbarwidthItem);
        optionsMenu.AddItem(armourbarheightItem);
        optionsMenu.AddItem(armourbarscaleItem);
        optionsMenu.AddItem(hungerbarwidthItem);
        optionsMenu.AddItem(hungerbarheightItem);
        optionsMenu.AddItem(hungerbarscaleItem);
        optionsMenu.AddItem(thirstbarwidthItem);
        optionsMenu.AddItem(thirstbarheightItem);
        optionsMenu.AddItem(thirstbarscaleItem);
        optionsMenu.AddItem(runningbarwidthItem);
        optionsMenu.AddItem(runningbarheightItem);
        optionsMenu.AddItem(runningbarscaleItem);
        optionsMenu.AddItem(lungbarwidthItem);
        optionsMenu.AddItem(lungbarheightItem);
        optionsMenu.AddItem(lungbarscaleItem);
        optionsMenu.AddItem(stressbarwidthItem);
        optionsMenu.AddItem(stressbarheightItem);
        optionsMenu.AddItem(stressbarscaleItem);
        optionsMenu.AddItem(fuelbarwidthItem);
        optionsMenu.AddItem(fuelbarheightItem);
        optionsMenu.AddItem(fuelbarscaleItem);
        optionsMenu.AddItem(batterybarwidthItem);
        optionsMenu.AddItem(batterybarheightItem);
        optionsMenu.AddItem(batterybarscaleItem);
        // The seatbelt, engine, body, light and main bar sizes close the options list. These bars
        // have no gap items in StatusMenu.
        optionsMenu.AddItem(seatbeltbarwidthItem);
        optionsMenu.AddItem(seatbeltbarheightItem);
        optionsMenu.AddItem(seatbeltbarscaleItem);
        optionsMenu.AddItem(enginebarwidthItem);
        optionsMenu.AddItem(enginebarheightItem);
        optionsMenu.AddItem(enginebarscaleItem);
        optionsMenu.AddItem(bodyhealthbarwidthItem);
        optionsMenu.AddItem(bodyhealthbarheightItem);
        optionsMenu.AddItem(bodyhealthbarscaleItem);
        optionsMenu.AddItem(lightbarwidthItem);
        optionsMenu.AddItem(lightbarheightItem);
        optionsMenu.AddItem(lightbarscaleItem);
        optionsMenu.AddItem(mainbarwidthItem);
        optionsMenu.AddItem(mainbarheightItem);
        optionsMenu.AddItem(mainbarscaleItem);


        // StatusMenu receives, per status, the bar gap items, the position-scale item where one
        // exists (health, stamina, oxygen, horror) and the text gap items built near the top.
        StatusMenu.AddItem(healthbarXItem);
        StatusMenu.AddItem(healthbarYItem);
        StatusMenu.AddItem(healthbarposscaleItem);
        StatusMenu.AddItem(healthtextXItem);
        StatusMenu.AddItem(healthtextYItem);
        StatusMenu.AddItem(armourbarXItem);
        StatusMenu.AddItem(armourbarYItem);
        StatusMenu.AddItem(armourtextXItem);
        StatusMenu.AddItem(armourtextYItem);
        StatusMenu.AddItem(hungerbarXItem);
        StatusMenu.AddItem(hungerbarYItem);
        StatusMenu.AddItem(hungertextXItem);
        StatusMenu.AddItem(hungertextYItem);
        StatusMenu.AddItem(thirstbarXItem);
        StatusMenu.AddItem(thirstbarYItem);
        StatusMenu.AddItem(thirsttextXItem);
        StatusMenu.AddItem(thirsttextYItem);
        StatusMenu.AddItem(runningbarXItem);
        StatusMenu.AddItem(runningbarYItem);
        StatusMenu.AddItem(runningbarposscaleItem);
        StatusMenu.AddItem(runningtextXItem);
        StatusMenu.AddItem(runningtextYItem);
        StatusMenu.AddItem(lungbarXItem);
        StatusMenu.AddItem(lungbarYItem);
        StatusMenu.AddItem(lungbarposscaleItem);
        StatusMenu.AddItem(lungtextXItem);
        StatusMenu.AddItem(lungtextYItem);
        StatusMenu.AddItem(stressbarXItem);
        StatusMenu.AddItem(stressbarYItem);
        StatusMenu.AddItem(stressbarposscaleItem);
        StatusMenu.AddItem(stresstextXItem);
        StatusMenu.AddItem(stresstextYItem);
        StatusMenu.AddItem(fuelbarXItem);
        StatusMenu.AddItem(fuelbarYItem);
        StatusMenu.AddItem(fueltextXItem);
        StatusMenu.AddItem(fueltextYItem);
        StatusMenu.AddItem(batterybarXItem);
        StatusMenu.AddItem(batterybarYItem);
        StatusMenu.AddItem(batterytextXItem);
        StatusMenu.AddItem(batterytextYItem);


        // The text offset slider is added first, so it is listed above the 18 loop-built text
        // items that it repositions.
        CornerZoneMenu.AddItem(StatusBarTextPosOffsetSlider);
        // This entry and staturBarCornerZone are plain items with a right-arrow badge, added to
        // StatusPosMenu. This method attaches no action to either.
        var StatusWideOffsetPosOffset = new UIMenuItem("Status Bar Wide Offset");
        StatusWideOffsetPosOffset.RightBadge = BadgeIcon.ARROW_RIGHT;
        StatusPosMenu.AddItem(StatusWideOffsetPosOffset);
        UIMenuItem staturBarCornerZone = new UIMenuItem("Corner Status Bar Zone");
        staturBarCornerZone.RightBadge = BadgeIcon.ARROW_RIGHT;
        StatusPosMenu.AddItem(staturBarCornerZone);

        // Adds the text items in X, Y pairs in statusData order, so CornerZoneMenu lists them from
        // Health first to Horror last.
        for (int i = 0; i < DynamicTextPosMenulist.Count; i++)
        {
            CornerZoneMenu.AddItem(DynamicTextPosMenulist[i]);
        }

        // The cash and bank gaps follow, then their shared scale, then the board gaps.
        CornerZoneMenu.AddItem(cashposXItem);
        CornerZoneMenu.AddItem(cashposYItem);
        CornerZoneMenu.AddItem(bankcashposXItem);
        CornerZoneMenu.AddItem(bankcashposYItem);
        CornerZoneMenu.AddItem(cashbgposXItem);
        CornerZoneMenu.AddItem(cashbgposYItem);
        CornerZoneMenu.AddItem(bankbgposXItem);
        CornerZoneMenu.AddItem(bankbgposYItem);
        CornerZoneMenu.AddItem(cashposscaleItem);
        CornerZoneMenu.AddItem(boardposXItem);
        CornerZoneMenu.AddItem(boardposYItem);



        //arrow icons
        ArrowIconsMenu.AddItem(cashiconposXItem);
        // ArrowIconsMenu gets all 32 icon gap items in the same order the icon scale moves them,
        // with the icon scale added last.
        ArrowIconsMenu.AddItem(cashiconposYItem);
        ArrowIconsMenu.AddItem(bankiconposXItem);
        ArrowIconsMenu.AddItem(bankiconposYItem);
        ArrowIconsMenu.AddItem(healthiconposXItem);
        ArrowIconsMenu.AddItem(healthiconposYItem);
        ArrowIconsMenu.AddItem(armouriconposXItem);
        ArrowIconsMenu.AddItem(armouriconposYItem);
        ArrowIconsMenu.AddItem(hungericonposXItem);
        ArrowIconsMenu.AddItem(hungericonposYItem);
        ArrowIconsMenu.AddItem(thirsticonposXItem);
        ArrowIconsMenu.AddItem(thirsticonposYItem);
        ArrowIconsMenu.AddItem(runningiconposXItem);
        ArrowIconsMenu.AddItem(runningiconposYItem);
        ArrowIconsMenu.AddItem(lungiconposXItem);
        ArrowIconsMenu.AddItem(lungiconposYItem);
        ArrowIconsMenu.AddItem(stressiconposXItem);
        ArrowIconsMenu.AddItem(stressiconposYItem);
        ArrowIconsMenu.AddItem(fueliconposXItem);
        ArrowIconsMenu.AddItem(fueliconposYItem);
        ArrowIconsMenu.AddItem(batteryiconposXItem);
        ArrowIconsMenu.AddItem(batteryiconposYItem);
        ArrowIconsMenu.AddItem(seatbelticonposXItem);
        ArrowIconsMenu.AddItem(seatbelticonposYItem);
        ArrowIconsMenu.AddItem(engineiconposXItem);
        ArrowIconsMenu.AddItem(engineiconposYItem);
        ArrowIconsMenu.AddItem(bodyhealthiconposXItem);
        ArrowIconsMenu.AddItem(bodyhealthiconposYItem);
        ArrowIconsMenu.AddItem(lighticonposXItem);
        ArrowIconsMenu.AddItem(lighticonposYItem);
        ArrowIconsMenu.AddItem(mainiconposXItem);
        ArrowIconsMenu.AddItem(mainiconposYItem);
        ArrowIconsMenu.AddItem(iconposscaleItem);


    }

    /// <summary>
    /// Entry point for building these menus. It only calls SetupStatusMenu, so hud and the menu
    /// fields must already be set when it is called.
    /// </summary>
    void SetupMenu()
    {
        SetupStatusMenu();

    }



    /// <summary>
    /// Moves item to the index for (factor - current) measured in steps of (max - min) / 99. It
    /// sets only the index. No hud field is written and nothing is saved here.
    /// </summary>
    public void SyncListItemIndex(UIMenuListItem item, float min, float max, float factor, float current)
    {
        // (100 - 1) gives 99 steps across min to max, and the cast truncates toward zero. Example:
        // min 0.001, max 0.1, factor 0.11 and current 0.06 give 0.05 / 0.001 = 50. With factor
        // 0.01 the result is -50. Nothing here limits the result to the list's range of 0 to 199.
        item.Index = ((int)((factor - current) / ((max - min) / (100 - 1))));
    }



}
