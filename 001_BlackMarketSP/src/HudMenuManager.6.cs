using System;
using System.Collections.Generic;
using System.Linq;
using GTA;
using GTA.UI;
using GTA.Native;
using System.Windows.Forms;

public partial class HudMenuManager
{
    /// <summary>
    /// Builds the gear submenu with scale, X position and Y position, in that order. Each change is
    /// written to bze and saved straight away.
    /// </summary>
    public void AB()
    {
        // NativeUI takes the starting index as the third argument. It is looked up in a list built
        // by the same call as the entries, so if one call changes the other must change too, or
        // the menu opens on the wrong value.
        NativeUI.UIMenuListItem item = new NativeUI.UIMenuListItem("Scale", AC().Select(x => (object)x).ToList(), FindClosestIndex(AC(), bze.gearScale));
        NativeUI.UIMenuListItem item2 = new NativeUI.UIMenuListItem("X Position", AE(0.01f, 1f).Select(x => (object)x).ToList(), FindClosestIndex(AE(0.01f, 1f), bze.gearPosX));
        NativeUI.UIMenuListItem item3 = new NativeUI.UIMenuListItem("Y Position", AE(0.01f, 1f).Select(x => (object)x).ToList(), FindClosestIndex(AE(0.01f, 1f), bze.gearPosY));
        // This is a second copy of the scale entries, read by index in the handler below. It must
        // hold the same values in the same order as item's entries, or index picks a different
        // value or runs past the end.
        List<float> list = AC();
        // Handlers on one event run in the order they were added, so this one runs before the save
        // handler. That means bze.gearScale still holds the previous scale when it is passed to A.
        item.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            float value = list[index];
            SyncListItemIndex(item, 0.1f, 2f, value, bze.gearScale);
            SyncListItemIndex(item2, 0f, 1f, value, bze.gearPosX);
            SyncListItemIndex(item3, 0f, 1f, value, bze.gearPosY);
        };
        // This runs second on the same change. Only after the A calls have finished does it read
        // the chosen entry and save it.
        item.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            // The entries were boxed from float, so this unboxing cast works. If a double or an
            // int were boxed into the list instead, the cast would throw InvalidCastException.
            bze.gearScale = (float)item.Items[item.Index];
            bze.SaveConfig();
        };
        // Position changes only store and save their own field. They never call A.
        item2.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            bze.gearPosX = (float)item2.Items[item2.Index];
            bze.SaveConfig();
        };
        item3.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            bze.gearPosY = (float)item3.Items[item3.Index];
            bze.SaveConfig();
        };
        AF._gearPositionMenu.AddItem(item);
        AF._gearPositionMenu.AddItem(item2);
        AF._gearPositionMenu.AddItem(item3);
    }
    /// <summary>
    /// Builds the speed-unit submenu: scale, X and Y position, and a two-way unit switch.
    /// </summary>
    public void AG()
    {
        NativeUI.UIMenuListItem item = new NativeUI.UIMenuListItem("Scale", AC().Select(x => (object)x).ToList(), FindClosestIndex(AC(), bze.unitScale));
        NativeUI.UIMenuListItem item2 = new NativeUI.UIMenuListItem("X Position", AE(0.01f, 1f).Select(x => (object)x).ToList(), FindClosestIndex(AE(0.01f, 1f), bze.unitPosX));
        NativeUI.UIMenuListItem item3 = new NativeUI.UIMenuListItem("Y Position", AE(0.01f, 1f).Select(x => (object)x).ToList(), FindClosestIndex(AE(0.01f, 1f), bze.unitPosY));
        // The order of the entries fixes what the index means. Index 0 is the km/h choice, so the
        // item starts at 0 when isUnitKmph is true and at 1 otherwise. Swapping the two entries
        // means changing both this start index and the handler.
        NativeUI.UIMenuListItem item4 = new NativeUI.UIMenuListItem("Metric", new List<string>
        {
            MZ(),
            Mb()
        }.Select(x => (object)x).ToList(), (!bze.isUnitKmph) ? 1 : 0);
        // This must match item's scale entries element for element, because the handler reads it
        // with item's index.
        List<float> list = AC();
        // Added before the save handler, so it runs first and bze.unitScale is still the old scale
        // here.
        item.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            float value = list[index];
            SyncListItemIndex(item, 0.1f, 2f, value, bze.unitScale);
            SyncListItemIndex(item2, 0f, 1f, value, bze.unitPosX);
            SyncListItemIndex(item3, 0f, 1f, value, bze.unitPosY);
        };
        item.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            bze.unitScale = (float)item.Items[item.Index];
            bze.SaveConfig();
        };
        item2.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            bze.unitPosX = (float)item2.Items[item2.Index];
            bze.SaveConfig();
        };
        item3.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            bze.unitPosY = (float)item3.Items[item3.Index];
            bze.SaveConfig();
        };
        // There is no parameter list, so the choice is read from item4.Index rather than from the
        // event arguments.
        item4.OnListChanged += delegate
        {
            bze.isUnitKmph = (item4.Index == 0);
            // speedometerUnit is reset together with the flag, so the two agree by the time
            // SaveConfig writes them.
            bze.speedometerUnit = (bze.isUnitKmph ? sollatix.bct.MD() : sollatix.bct.Mc());
            bze.SaveConfig();
        };
        AF._unitMenu.AddItem(item);
        AF._unitMenu.AddItem(item2);
        AF._unitMenu.AddItem(item3);
        AF._unitMenu.AddItem(item4);
    }

    /// <summary>
    /// Builds the speed-number submenu. It has the same layout, handler order and save rules as the
    /// gear submenu.
    /// </summary>
    public void AH()
    {
        NativeUI.UIMenuListItem item = new NativeUI.UIMenuListItem("Scale", AC().Select(x => (object)x).ToList(), FindClosestIndex(AC(), bze.speedNumberScale));
        NativeUI.UIMenuListItem item2 = new NativeUI.UIMenuListItem("X Position", AE(0.01f, 1f).Select(x => (object)x).ToList(), FindClosestIndex(AE(0.01f, 1f), bze.speedNumberPosX));
        NativeUI.UIMenuListItem item3 = new NativeUI.UIMenuListItem("Y Position", AE(0.01f, 1f).Select(x => (object)x).ToList(), FindClosestIndex(AE(0.01f, 1f), bze.speedNumberPosY));
        List<float> list = AC();
        // This runs before the save handler, so bze.speedNumberScale is the previous value here.
        item.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            float value = list[index];
            SyncListItemIndex(item, 0.1f, 2f, value, bze.speedNumberScale);
            SyncListItemIndex(item2, 0f, 1f, value, bze.speedNumberPosX);
            SyncListItemIndex(item3, 0f, 1f, value, bze.speedNumberPosY);
        };
        item.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            // The unboxing cast relies on the entries having been boxed from float.
            bze.speedNumberScale = (float)item.Items[item.Index];
            bze.SaveConfig();
        };
        item2.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            bze.speedNumberPosX = (float)item2.Items[item2.Index];
            bze.SaveConfig();
        };
        item3.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            bze.speedNumberPosY = (float)item3.Items[item3.Index];
            bze.SaveConfig();
        };
        AF._speedNumberMenu.AddItem(item);
        AF._speedNumberMenu.AddItem(item2);
        AF._speedNumberMenu.AddItem(item3);
    }

    /// <summary>
    /// Builds the speed-bar submenu. Width and height have their own narrower ranges, and the
    /// position entries here start at 0 rather than 0.01.
    /// </summary>
    public void AI()
    {
        NativeUI.UIMenuListItem item = new NativeUI.UIMenuListItem("Width", AE(0.001f, 0.3f).Select(x => (object)x).ToList(), FindClosestIndex(AE(0.001f, 0.3f), bze.speedBarWidth));
        NativeUI.UIMenuListItem item2 = new NativeUI.UIMenuListItem("Height", AE(0.001f, 0.1f).Select(x => (object)x).ToList(), FindClosestIndex(AE(0.001f, 0.1f), bze.speedBarHeight));
        NativeUI.UIMenuListItem item3 = new NativeUI.UIMenuListItem("X Position", AE(0f, 1f).Select(x => (object)x).ToList(), FindClosestIndex(AE(0f, 1f), bze.speedBarPosX));
        NativeUI.UIMenuListItem item4 = new NativeUI.UIMenuListItem("Y Position", AE(0f, 1f).Select(x => (object)x).ToList(), FindClosestIndex(AE(0f, 1f), bze.speedBarPosY));
        // Only the width item carries the grouped handler, so this list is built from the same
        // bounds as the width entries.
        List<float> list = AE(0.001f, 0.3f);
        // This runs before the width is saved, so bze.speedBarWidth still holds the previous
        // width. Each A call gets the bounds that match its own item's entries.
        item.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            float value = list[index];
            SyncListItemIndex(item, 0.001f, 0.3f, value, bze.speedBarWidth);
            SyncListItemIndex(item2, 0.001f, 0.1f, value, bze.speedBarHeight);
            SyncListItemIndex(item3, 0f, 1f, value, bze.speedBarPosX);
            SyncListItemIndex(item4, 0f, 1f, value, bze.speedBarPosY);
        };
        item.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            // Boxed floats are expected here; any other boxed type would fail the cast.
            bze.speedBarWidth = (float)item.Items[item.Index];
            bze.SaveConfig();
        };
        item2.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            bze.speedBarHeight = (float)item2.Items[item2.Index];
            bze.SaveConfig();
        };
        item3.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            bze.speedBarPosX = (float)item3.Items[item3.Index];
            bze.SaveConfig();
        };
        item4.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            bze.speedBarPosY = (float)item4.Items[item4.Index];
            bze.SaveConfig();
        };
        AF._speedBarMenu.AddItem(item);
        AF._speedBarMenu.AddItem(item2);
        AF._speedBarMenu.AddItem(item3);
        AF._speedBarMenu.AddItem(item4);
    }

    /// <summary>
    /// Builds the odometer header submenu. Here the X position item carries the grouped handler,
    /// not the scale item.
    /// </summary>
    public void O()
    {
        NativeUI.UIMenuListItem item = new NativeUI.UIMenuListItem("X Position", AE(0f, 1f).Select(x => (object)x).ToList(), FindClosestIndex(AE(0f, 1f), bze.MileageHeaderPosX));
        NativeUI.UIMenuListItem item2 = new NativeUI.UIMenuListItem("Y Position", AE(0f, 1f).Select(x => (object)x).ToList(), FindClosestIndex(AE(0f, 1f), bze.MileageHeaderPosY));
        NativeUI.UIMenuListItem item3 = new NativeUI.UIMenuListItem("Scale", AC().Select(x => (object)x).ToList(), FindClosestIndex(AC(), bze.MileageHeaderScale));
        // This matches item's X position entries, since the handler indexes it with that item's
        // index.
        List<float> list = AE(0f, 1f);
        // This runs before the save handler on the same item, so bze.MileageHeaderPosX is still
        // the old position.
        item.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            float value = list[index];
            SyncListItemIndex(item, 0f, 1f, value, bze.MileageHeaderPosX);
            SyncListItemIndex(item2, 0f, 1f, value, bze.MileageHeaderPosY);
            SyncListItemIndex(item3, 0.1f, 2f, value, bze.MileageHeaderScale);
        };
        // The field is set first, so it already holds the new value when
        // ApplyMileageHeaderSettings and SaveConfig run. Each change is both applied and saved.
        item.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            bze.MileageHeaderPosX = (float)item.Items[item.Index];
            bze.ApplyMileageHeaderSettings();
            bze.SaveConfig();
        };
        item2.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            bze.MileageHeaderPosY = (float)item2.Items[item2.Index];
            bze.ApplyMileageHeaderSettings();
            bze.SaveConfig();
        };
        item3.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            bze.MileageHeaderScale = (float)item3.Items[item3.Index];
            bze.ApplyMileageHeaderSettings();
            bze.SaveConfig();
        };
        AF._mileageHeaderMenu.AddItem(item);
        AF._mileageHeaderMenu.AddItem(item2);
        AF._mileageHeaderMenu.AddItem(item3);
    }

    /// <summary>
    /// Builds the minimap border submenu. Every change here is saved through SaveMinimapConfig, not
    /// SaveConfig. The visible checkbox is added first, then style, X, Y, width and height.
    /// </summary>
    public void X()
    {
        NativeUI.UIMenuCheckboxItem visibleCheckbox = new NativeUI.UIMenuCheckboxItem("Visible", bze.isMinimapBorderVisible);
        visibleCheckbox.CheckboxEvent += delegate (NativeUI.UIMenuCheckboxItem sender, bool visible)
        {
            // The flag is set before saving, so the saved config carries the new visibility.
            bze.isMinimapBorderVisible = visible;
            bze.SaveMinimapConfig();
        };
        // IndexOf returns -1 when the saved minimapBorderStyle is not in minimapBorderStyles, and
        // that -1 is then passed on as the start index.
        NativeUI.UIMenuListItem item = new NativeUI.UIMenuListItem("Border Style", (List<object>)bze.minimapBorderStyles.Select(x => (object)x).ToList(), bze.minimapBorderStyles.IndexOf(bze.minimapBorderStyle));
        NativeUI.UIMenuListItem item2 = new NativeUI.UIMenuListItem("X Position", AE(0f, 1f).Select(x => (object)x).ToList(), FindClosestIndex(AE(0f, 1f), bze.minimapBorderPosX));
        NativeUI.UIMenuListItem item3 = new NativeUI.UIMenuListItem("Y Position", AE(0f, 1f).Select(x => (object)x).ToList(), FindClosestIndex(AE(0f, 1f), bze.minimapBorderPosY));
        NativeUI.UIMenuListItem item4 = new NativeUI.UIMenuListItem("Width", AE(0.1f, 0.5f).Select(x => (object)x).ToList(), FindClosestIndex(AE(0.1f, 0.5f), bze.minimapBorderWidth));
        NativeUI.UIMenuListItem item5 = new NativeUI.UIMenuListItem("Height", AE(0.1f, 0.5f).Select(x => (object)x).ToList(), FindClosestIndex(AE(0.1f, 0.5f), bze.minimapBorderHeight));
        // Built with the same bounds as item2's X position entries, because item2 carries the
        // grouped handler.
        List<float> list = AE(0f, 1f);
        // The style is read back from minimapBorderStyles by the item's index, so the shown
        // entries and that list must keep the same order and length.
        item.OnListChanged += delegate
        {
            bze.minimapBorderStyle = bze.minimapBorderStyles[item.Index];
            bze.SaveMinimapConfig();
        };
        // Added before item2's save handler, so bze.minimapBorderPosX is still the old position
        // when it is passed to A.
        item2.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            float value = list[index];
            SyncListItemIndex(item2, 0f, 1f, value, bze.minimapBorderPosX);
            SyncListItemIndex(item3, 0f, 1f, value, bze.minimapBorderPosY);
            // Width and height use 0.1 to 0.5 bounds, matching how item4 and item5 were built.
            SyncListItemIndex(item4, 0.1f, 0.5f, value, bze.minimapBorderWidth);
            SyncListItemIndex(item5, 0.1f, 0.5f, value, bze.minimapBorderHeight);
        };
        item2.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            // The entries were boxed from float, so the cast succeeds. A list of another numeric
            // type would throw here.
            bze.minimapBorderPosX = (float)item2.Items[item2.Index];
            bze.SaveMinimapConfig();
        };
        item3.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            bze.minimapBorderPosY = (float)item3.Items[item3.Index];
            bze.SaveMinimapConfig();
        };
        item4.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            bze.minimapBorderWidth = (float)item4.Items[item4.Index];
            bze.SaveMinimapConfig();
        };
        item5.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            bze.minimapBorderHeight = (float)item5.Items[item5.Index];
            bze.SaveMinimapConfig();
        };
        AF._minimapBorderMenu.AddItem(visibleCheckbox);
        AF._minimapBorderMenu.AddItem(item);
        AF._minimapBorderMenu.AddItem(item2);
        AF._minimapBorderMenu.AddItem(item3);
        AF._minimapBorderMenu.AddItem(item4);
        AF._minimapBorderMenu.AddItem(item5);
    }

    /// <summary>
    /// For each icon group, builds a visibility checkbox plus X and Y position items. Each group's
    /// submenu is then filled with its checkbox, X and Y, in that order.
    /// </summary>
    public void AK()
    {
        // These actions read the AF checkbox fields when they run, not when they are created.
        // Defining them before the checkboxes are assigned below is therefore fine, but they must
        // not be called before those assignments.
        Action<bool> setHealthIconsVisible = delegate (bool visible)
        {
            // The checkbox, the bze flag and the saved config are all set from the one value, so
            // the three stay in agreement.
            AF._healthIconsVisibleCheckbox.Checked = visible;
            bze.isHealthIconVisible = visible;
            bze.SaveConfig();
        };
        Action<bool> setArmourIconsVisible = delegate (bool visible)
        {
            AF._armourIconsVisibleCheckbox.Checked = visible;
            bze.isArmourIconVisible = visible;
            bze.SaveConfig();
        };
        Action<bool> setHungerIconsVisible = delegate (bool visible)
        {
            AF._hungerIconsVisibleCheckbox.Checked = visible;
            bze.isHungerIconVisible = visible;
            bze.SaveConfig();
        };
        Action<bool> setThirstIconsVisible = delegate (bool visible)
        {
            AF._thirstIconsVisibleCheckbox.Checked = visible;
            bze.isThirstIconVisible = visible;
            bze.SaveConfig();
        };
        Action<bool> setRunningIconsVisible = delegate (bool visible)
        {
            AF._runningIconsVisibleCheckbox.Checked = visible;
            bze.isRunningIconVisible = visible;
            bze.SaveConfig();
        };
        Action<bool> setLungIconsVisible = delegate (bool visible)
        {
            AF._lungIconsVisibleCheckbox.Checked = visible;
            bze.isLungIconVisible = visible;
            bze.SaveConfig();
        };
        Action<bool> setStressIconsVisible = delegate (bool visible)
        {
            AF._stressIconsVisibleCheckbox.Checked = visible;
            bze.isStressIconVisible = visible;
            bze.SaveConfig();
        };
        Action<bool> setFuelIconsVisible = delegate (bool visible)
        {
            AF._fuelIconsVisibleCheckbox.Checked = visible;
            bze.isFuelIconVisible = visible;
            bze.SaveConfig();
        };
        Action<bool> setBatteryIconsVisible = delegate (bool visible)
        {
            AF._batteryIconsVisibleCheckbox.Checked = visible;
            bze.isBatteryIconVisible = visible;
            bze.SaveConfig();
        };
        Action<bool> setSeatBeltIconsVisible = delegate (bool visible)
        {
            AF._seatBeltIconsVisibleCheckbox.Checked = visible;
            bze.isSeatBeltIconVisible = visible;
            bze.SaveConfig();
        };
        Action<bool> setEngineIconsVisible = delegate (bool visible)
        {
            AF._engineIconsVisibleCheckbox.Checked = visible;
            bze.isEngineIconVisible = visible;
            bze.SaveConfig();
        };
        Action<bool> setBodyHealthBarsVisible = delegate (bool visible)
        {
            AF._bodyHealthBarsVisibleCheckbox.Checked = visible;
            bze.isBodyHealthIconVisible = visible;
            bze.SaveConfig();
        };
        Action<bool> setLightIconsVisible = delegate (bool visible)
        {
            AF._lightIconsVisibleCheckbox.Checked = visible;
            bze.isLightIconVisible = visible;
            bze.SaveConfig();
        };
        Action<bool> setMainIconsVisible = delegate (bool visible)
        {
            AF._mainIconsVisibleCheckbox.Checked = visible;
            bze.isMainIconVisible = visible;
            bze.SaveConfig();
        };
        // Each checkbox starts from its saved flag. These fields are reassigned every time this
        // method runs, and the actions above always act on whichever checkbox the field holds at
        // that moment.
        AF._healthIconsVisibleCheckbox = new NativeUI.UIMenuCheckboxItem("Visible", bze.isHealthIconVisible, "Toggle the visibility of health icons");
        AF._armourIconsVisibleCheckbox = new NativeUI.UIMenuCheckboxItem("Visible", bze.isArmourIconVisible, "Toggle the visibility of armour icons");
        AF._hungerIconsVisibleCheckbox = new NativeUI.UIMenuCheckboxItem("Visible", bze.isHungerIconVisible, "Toggle the visibility of hunger icons");
        AF._thirstIconsVisibleCheckbox = new NativeUI.UIMenuCheckboxItem("Visible", bze.isThirstIconVisible, "Toggle the visibility of thirst icons");
        AF._runningIconsVisibleCheckbox = new NativeUI.UIMenuCheckboxItem("Visible", bze.isRunningIconVisible, "Toggle the visibility of running icons");
        AF._lungIconsVisibleCheckbox = new NativeUI.UIMenuCheckboxItem("Visible", bze.isLungIconVisible, "Toggle the visibility of lung icons");
        AF._stressIconsVisibleCheckbox = new NativeUI.UIMenuCheckboxItem("Visible", bze.isStressIconVisible, "Toggle the visibility of stress icons");
        AF._fuelIconsVisibleCheckbox = new NativeUI.UIMenuCheckboxItem("Visible", bze.isFuelIconVisible, "Toggle the visibility of fuel icons");
        AF._batteryIconsVisibleCheckbox = new NativeUI.UIMenuCheckboxItem("Visible", bze.isBatteryIconVisible, "Toggle the visibility of battery icons");
        AF._seatBeltIconsVisibleCheckbox = new NativeUI.UIMenuCheckboxItem("Visible", bze.isSeatBeltIconVisible, "Toggle the visibility of seat belt icons");
        AF._engineIconsVisibleCheckbox = new NativeUI.UIMenuCheckboxItem("Visible", bze.isEngineIconVisible, "Toggle the visibility of engine icons");
        AF._bodyHealthBarsVisibleCheckbox = new NativeUI.UIMenuCheckboxItem("Visible", bze.isBodyHealthIconVisible, "Toggle the visibility of body health bars");
        AF._lightIconsVisibleCheckbox = new NativeUI.UIMenuCheckboxItem("Visible", bze.isLightIconVisible, "Toggle the visibility of light icons");
        AF._mainIconsVisibleCheckbox = new NativeUI.UIMenuCheckboxItem("Visible", bze.isMainIconVisible, "Toggle the visibility of main icons");
        // The handlers forward to the actions, so each group's update-and-save steps live in one
        // place.
        AF._healthIconsVisibleCheckbox.CheckboxEvent += delegate (NativeUI.UIMenuCheckboxItem sender, bool e)
        {
            setHealthIconsVisible(e);
        };
        AF._armourIconsVisibleCheckbox.CheckboxEvent += delegate (NativeUI.UIMenuCheckboxItem sender, bool e)
        {
            setArmourIconsVisible(e);
        };
        AF._hungerIconsVisibleCheckbox.CheckboxEvent += delegate (NativeUI.UIMenuCheckboxItem sender, bool e)
        {
            setHungerIconsVisible(e);
        };
        AF._thirstIconsVisibleCheckbox.CheckboxEvent += delegate (NativeUI.UIMenuCheckboxItem sender, bool e)
        {
            setThirstIconsVisible(e);
        };
        AF._runningIconsVisibleCheckbox.CheckboxEvent += delegate (NativeUI.UIMenuCheckboxItem sender, bool e)
        {
            setRunningIconsVisible(e);
        };
        AF._lungIconsVisibleCheckbox.CheckboxEvent += delegate (NativeUI.UIMenuCheckboxItem sender, bool e)
        {
            setLungIconsVisible(e);
        };
        AF._stressIconsVisibleCheckbox.CheckboxEvent += delegate (NativeUI.UIMenuCheckboxItem sender, bool e)
        {
            setStressIconsVisible(e);
        };
        AF._fuelIconsVisibleCheckbox.CheckboxEvent += delegate (NativeUI.UIMenuCheckboxItem sender, bool e)
        {
            setFuelIconsVisible(e);
        };
        AF._batteryIconsVisibleCheckbox.CheckboxEvent += delegate (NativeUI.UIMenuCheckboxItem sender, bool e)
        {
            setBatteryIconsVisible(e);
        };
        AF._seatBeltIconsVisibleCheckbox.CheckboxEvent += delegate (NativeUI.UIMenuCheckboxItem sender, bool e)
        {
            setSeatBeltIconsVisible(e);
        };
        AF._engineIconsVisibleCheckbox.CheckboxEvent += delegate (NativeUI.UIMenuCheckboxItem sender, bool e)
        {
            setEngineIconsVisible(e);
        };
        AF._bodyHealthBarsVisibleCheckbox.CheckboxEvent += delegate (NativeUI.UIMenuCheckboxItem sender, bool e)
        {
            setBodyHealthBarsVisible(e);
        };
        AF._lightIconsVisibleCheckbox.CheckboxEvent += delegate (NativeUI.UIMenuCheckboxItem sender, bool e)
        {
            setLightIconsVisible(e);
        };
        AF._mainIconsVisibleCheckbox.CheckboxEvent += delegate (NativeUI.UIMenuCheckboxItem sender, bool e)
        {
            setMainIconsVisible(e);
        };
        // The position items come in pairs by group: each odd-numbered item is X and the next one
        // is Y, in the same group order as the checkboxes.
        NativeUI.UIMenuListItem item = new NativeUI.UIMenuListItem("X Position", AE(0f, 1f).Select(x => (object)x).ToList(), FindClosestIndex(AE(0f, 1f), bze.healthIconPosX));
        NativeUI.UIMenuListItem item2 = new NativeUI.UIMenuListItem("Y Position", AE(0f, 1f).Select(x => (object)x).ToList(), FindClosestIndex(AE(0f, 1f), bze.healthIconPosY));
        NativeUI.UIMenuListItem item3 = new NativeUI.UIMenuListItem("X Position", AE(0f, 1f).Select(x => (object)x).ToList(), FindClosestIndex(AE(0f, 1f), bze.armourIconPosX));
        NativeUI.UIMenuListItem item4 = new NativeUI.UIMenuListItem("Y Position", AE(0f, 1f).Select(x => (object)x).ToList(), FindClosestIndex(AE(0f, 1f), bze.armourIconPosY));
        NativeUI.UIMenuListItem item5 = new NativeUI.UIMenuListItem("X Position", AE(0f, 1f).Select(x => (object)x).ToList(), FindClosestIndex(AE(0f, 1f), bze.hungerIconPosX));
        NativeUI.UIMenuListItem item6 = new NativeUI.UIMenuListItem("Y Position", AE(0f, 1f).Select(x => (object)x).ToList(), FindClosestIndex(AE(0f, 1f), bze.hungerIconPosY));
        NativeUI.UIMenuListItem item7 = new NativeUI.UIMenuListItem("X Position", AE(0f, 1f).Select(x => (object)x).ToList(), FindClosestIndex(AE(0f, 1f), bze.thirstIconPosX));
        NativeUI.UIMenuListItem item8 = new NativeUI.UIMenuListItem("Y Position", AE(0f, 1f).Select(x => (object)x).ToList(), FindClosestIndex(AE(0f, 1f), bze.thirstIconPosY));
        NativeUI.UIMenuListItem item9 = new NativeUI.UIMenuListItem("X Position", AE(0f, 1f).Select(x => (object)x).ToList(), FindClosestIndex(AE(0f, 1f), bze.runningIconPosX));
        NativeUI.UIMenuListItem item10 = new NativeUI.UIMenuListItem("Y Position", AE(0f, 1f).Select(x => (object)x).ToList(), FindClosestIndex(AE(0f, 1f), bze.runningIconPosY));
        NativeUI.UIMenuListItem item11 = new NativeUI.UIMenuListItem("X Position", AE(0f, 1f).Select(x => (object)x).ToList(), FindClosestIndex(AE(0f, 1f), bze.lungIconPosX));
        NativeUI.UIMenuListItem item12 = new NativeUI.UIMenuListItem("Y Position", AE(0f, 1f).Select(x => (object)x).ToList(), FindClosestIndex(AE(0f, 1f), bze.lungIconPosY));
        NativeUI.UIMenuListItem item13 = new NativeUI.UIMenuListItem("X Position", AE(0f, 1f).Select(x => (object)x).ToList(), FindClosestIndex(AE(0f, 1f), bze.stressIconPosX));
        NativeUI.UIMenuListItem item14 = new NativeUI.UIMenuListItem("Y Position", AE(0f, 1f).Select(x => (object)x).ToList(), FindClosestIndex(AE(0f, 1f), bze.stressIconPosY));
        NativeUI.UIMenuListItem item15 = new NativeUI.UIMenuListItem("X Position", AE(0f, 1f).Select(x => (object)x).ToList(), FindClosestIndex(AE(0f, 1f), bze.fuelIconPosX));
        NativeUI.UIMenuListItem item16 = new NativeUI.UIMenuListItem("Y Position", AE(0f, 1f).Select(x => (object)x).ToList(), FindClosestIndex(AE(0f, 1f), bze.fuelIconPosY));
        NativeUI.UIMenuListItem item17 = new NativeUI.UIMenuListItem("X Position", AE(0f, 1f).Select(x => (object)x).ToList(), FindClosestIndex(AE(0f, 1f), bze.batteryIconPosX));
        NativeUI.UIMenuListItem item18 = new NativeUI.UIMenuListItem("Y Position", AE(0f, 1f).Select(x => (object)x).ToList(), FindClosestIndex(AE(0f, 1f), bze.batteryIconPosY));
        NativeUI.UIMenuListItem item19 = new NativeUI.UIMenuListItem("X Position", AE(0f, 1f).Select(x => (object)x).ToList(), FindClosestIndex(AE(0f, 1f), bze.seatBeltIconPosX));
        NativeUI.UIMenuListItem item20 = new NativeUI.UIMenuListItem("Y Position", AE(0f, 1f).Select(x => (object)x).ToList(), FindClosestIndex(AE(0f, 1f), bze.seatBeltIconPosY));
        NativeUI.UIMenuListItem item21 = new NativeUI.UIMenuListItem("X Position", AE(0f, 1f).Select(x => (object)x).ToList(), FindClosestIndex(AE(0f, 1f), bze.engineIconPosX));
        NativeUI.UIMenuListItem item22 = new NativeUI.UIMenuListItem("Y Position", AE(0f, 1f).Select(x => (object)x).ToList(), FindClosestIndex(AE(0f, 1f), bze.engineIconPosY));
        NativeUI.UIMenuListItem item23 = new NativeUI.UIMenuListItem("X Position", AE(0f, 1f).Select(x => (object)x).ToList(), FindClosestIndex(AE(0f, 1f), bze.bodyhealthIconPosX));
        NativeUI.UIMenuListItem item24 = new NativeUI.UIMenuListItem("Y Position", AE(0f, 1f).Select(x => (object)x).ToList(), FindClosestIndex(AE(0f, 1f), bze.bodyhealthIconPosY));
        NativeUI.UIMenuListItem item25 = new NativeUI.UIMenuListItem("X Position", AE(0f, 1f).Select(x => (object)x).ToList(), FindClosestIndex(AE(0f, 1f), bze.lightIconPosX));
        NativeUI.UIMenuListItem item26 = new NativeUI.UIMenuListItem("Y Position", AE(0f, 1f).Select(x => (object)x).ToList(), FindClosestIndex(AE(0f, 1f), bze.lightIconPosY));
        NativeUI.UIMenuListItem item27 = new NativeUI.UIMenuListItem("X Position", AE(0f, 1f).Select(x => (object)x).ToList(), FindClosestIndex(AE(0f, 1f), bze.mainIconPosX));
        NativeUI.UIMenuListItem item28 = new NativeUI.UIMenuListItem("Y Position", AE(0f, 1f).Select(x => (object)x).ToList(), FindClosestIndex(AE(0f, 1f), bze.mainIconPosY));
        // These handlers only set the bze field. None of them calls SaveConfig.
        item.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            // The unboxing cast depends on the entries having been boxed from float.
            bze.healthIconPosX = (float)item.Items[item.Index];
        };
        item2.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            bze.healthIconPosY = (float)item2.Items[item2.Index];
        };
        item3.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            bze.armourIconPosX = (float)item3.Items[item3.Index];
        };
        item4.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            bze.armourIconPosY = (float)item4.Items[item4.Index];
        };
        item5.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            bze.hungerIconPosX = (float)item5.Items[item5.Index];
        };
        item6.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            bze.hungerIconPosY = (float)item6.Items[item6.Index];
        };
        item7.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            bze.thirstIconPosX = (float)item7.Items[item7.Index];
        };
        item8.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            bze.thirstIconPosY = (float)item8.Items[item8.Index];
        };
        item9.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            bze.runningIconPosX = (float)item9.Items[item9.Index];
        };
        item10.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            bze.runningIconPosY = (float)item10.Items[item10.Index];
        };
        item11.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            bze.lungIconPosX = (float)item11.Items[item11.Index];
        };
        item12.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            bze.lungIconPosY = (float)item12.Items[item12.Index];
        };
        item13.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            bze.stressIconPosX = (float)item13.Items[item13.Index];
        };
        item14.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            bze.stressIconPosY = (float)item14.Items[item14.Index];
        };
        item15.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            bze.fuelIconPosX = (float)item15.Items[item15.Index];
        };
        item16.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            bze.fuelIconPosY = (float)item16.Items[item16.Index];
        };
        item17.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            bze.batteryIconPosX = (float)item17.Items[item17.Index];
        };
        item18.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            bze.batteryIconPosY = (float)item18.Items[item18.Index];
        };
        item19.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            bze.seatBeltIconPosX = (float)item19.Items[item19.Index];
        };
        item20.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            bze.seatBeltIconPosY = (float)item20.Items[item20.Index];
        };
        item21.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            bze.engineIconPosX = (float)item21.Items[item21.Index];
        };
        item22.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            bze.engineIconPosY = (float)item22.Items[item22.Index];
        };
        item23.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            bze.bodyhealthIconPosX = (float)item23.Items[item23.Index];
        };
        item24.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            bze.bodyhealthIconPosY = (float)item24.Items[item24.Index];
        };
        item25.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            bze.lightIconPosX = (float)item25.Items[item25.Index];
        };
        item26.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            bze.lightIconPosY = (float)item26.Items[item26.Index];
        };
        item27.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            bze.mainIconPosX = (float)item27.Items[item27.Index];
        };
        item28.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            bze.mainIconPosY = (float)item28.Items[item28.Index];
        };
        // Each submenu receives its checkbox before its position items. That order needs the
        // checkbox fields to have been assigned above.
        AF._healthIconsMenu.AddItem(AF._healthIconsVisibleCheckbox);
        AF._healthIconsMenu.AddItem(item);
        AF._healthIconsMenu.AddItem(item2);
        AF._armourIconsMenu.AddItem(AF._armourIconsVisibleCheckbox);
        AF._armourIconsMenu.AddItem(item3);
        AF._armourIconsMenu.AddItem(item4);
        AF._hungerIconsMenu.AddItem(AF._hungerIconsVisibleCheckbox);
        AF._hungerIconsMenu.AddItem(item5);
        AF._hungerIconsMenu.AddItem(item6);
        AF._thirstIconsMenu.AddItem(AF._thirstIconsVisibleCheckbox);
        AF._thirstIconsMenu.AddItem(item7);
        AF._thirstIconsMenu.AddItem(item8);
        AF._runningIconsMenu.AddItem(AF._runningIconsVisibleCheckbox);
        AF._runningIconsMenu.AddItem(item9);
        AF._runningIconsMenu.AddItem(item10);
        AF._lungIconsMenu.AddItem(AF._lungIconsVisibleCheckbox);
        AF._lungIconsMenu.AddItem(item11);
        AF._lungIconsMenu.AddItem(item12);
        AF._stressIconsMenu.AddItem(AF._stressIconsVisibleCheckbox);
        AF._stressIconsMenu.AddItem(item13);
        AF._stressIconsMenu.AddItem(item14);
        AF._fuelIconsMenu.AddItem(AF._fuelIconsVisibleCheckbox);
        AF._fuelIconsMenu.AddItem(item15);
        AF._fuelIconsMenu.AddItem(item16);
        AF._batteryIconsMenu.AddItem(AF._batteryIconsVisibleCheckbox);
        AF._batteryIconsMenu.AddItem(item17);
        AF._batteryIconsMenu.AddItem(item18);
        AF._seatBeltIconsMenu.AddItem(AF._seatBeltIconsVisibleCheckbox);
        AF._seatBeltIconsMenu.AddItem(item19);
        AF._seatBeltIconsMenu.AddItem(item20);
        AF._engineIconsMenu.AddItem(AF._engineIconsVisibleCheckbox);
        AF._engineIconsMenu.AddItem(item21);
        AF._engineIconsMenu.AddItem(item22);
        AF._bodyHealthBarsMenu.AddItem(AF._bodyHealthBarsVisibleCheckbox);
        AF._bodyHealthBarsMenu.AddItem(item23);
        AF._bodyHealthBarsMenu.AddItem(item24);
        AF._lightIconsMenu.AddItem(AF._lightIconsVisibleCheckbox);
        AF._lightIconsMenu.AddItem(item25);
        AF._lightIconsMenu.AddItem(item26);
        AF._mainIconsMenu.AddItem(AF._mainIconsVisibleCheckbox);
        AF._mainIconsMenu.AddItem(item27);
        AF._mainIconsMenu.AddItem(item28);
    }

    /// <summary>
    /// Builds the armour bar submenu: two items labelled Width and Height, which write
    /// armourBarPosX and armourBarPosY.
    /// </summary>
    public void AL()
    {
        NativeUI.UIMenuListItem item = new NativeUI.UIMenuListItem("Width", AE(0.01f, 1f).Select(x => (object)x).ToList(), FindClosestIndex(AE(0.01f, 1f), bze.armourBarPosX));
        NativeUI.UIMenuListItem item2 = new NativeUI.UIMenuListItem("Height", AE(0.01f, 1f).Select(x => (object)x).ToList(), FindClosestIndex(AE(0.01f, 1f), bze.armourBarPosY));
        // This is the lookup list for the first item's handler, built by stepping 0.01 from 0.01
        // up to 1. Repeated float addition drifts, so each step is rounded to three places; for
        // example, a sum such as 0.0700001 is stored as 0.07. Because of the same drift, the last
        // sum can land just above 1 and leave that step out.
        List<float> list = new List<float>();
        for (float num = 0.01f; num <= 1f; num += 0.01f)
            list.Add((float)Math.Round(num, 3));
        // This runs before the save handler, so armourBarPosX still holds the old value when it is
        // passed to A.
        item.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            float value = list[index];
            SyncListItemIndex(item, 0.01f, 1f, value, bze.armourBarPosX);
            SyncListItemIndex(item2, 0.01f, 1f, value, bze.armourBarPosY);
        };
        item.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            // Boxed floats are required by this cast.
            bze.armourBarPosX = (float)item.Items[item.Index];
            bze.SaveConfig();
        };
        item2.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            bze.armourBarPosY = (float)item2.Items[item2.Index];
            bze.SaveConfig();
        };
        AF._armourBarMenu.AddItem(item);
        AF._armourBarMenu.AddItem(item2);
    }

    /// <summary>
    /// Builds the hunger bar submenu, with the same steps and handler order as the armour bar
    /// submenu.
    /// </summary>
    public void AM()
    {
        NativeUI.UIMenuListItem item = new NativeUI.UIMenuListItem("Width", AE(0.01f, 1f).Select(x => (object)x).ToList(), FindClosestIndex(AE(0.01f, 1f), bze.hungerBarPosX));
        NativeUI.UIMenuListItem item2 = new NativeUI.UIMenuListItem("Height", AE(0.01f, 1f).Select(x => (object)x).ToList(), FindClosestIndex(AE(0.01f, 1f), bze.hungerBarPosY));
        // Same stepped, rounded list as in the armour bar submenu. It has to line up with item's
        // entries for list[index] to pick the shown value.
        List<float> list = new List<float>();
        for (float num = 0.01f; num <= 1f; num += 0.01f)
            list.Add((float)Math.Round(num, 3));
        // Runs ahead of the save handler, so hungerBarPosX is the previous value here.
        item.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            float value = list[index];
            SyncListItemIndex(item, 0.01f, 1f, value, bze.hungerBarPosX);
            SyncListItemIndex(item2, 0.01f, 1f, value, bze.hungerBarPosY);
        };
        item.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            bze.hungerBarPosX = (float)item.Items[item.Index];
            bze.SaveConfig();
        };
        item2.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            bze.hungerBarPosY = (float)item2.Items[item2.Index];
            bze.SaveConfig();
        };
        AF._hungerBarMenu.AddItem(item);
        AF._hungerBarMenu.AddItem(item2);
    }

    /// <summary>
    /// Builds the thirst bar submenu, laid out like the armour bar submenu.
    /// </summary>
    public void AN()
    {
        NativeUI.UIMenuListItem item = new NativeUI.UIMenuListItem("Width", AE(0.01f, 1f).Select(x => (object)x).ToList(), FindClosestIndex(AE(0.01f, 1f), bze.thirstBarPosX));
        NativeUI.UIMenuListItem item2 = new NativeUI.UIMenuListItem("Height", AE(0.01f, 1f).Select(x => (object)x).ToList(), FindClosestIndex(AE(0.01f, 1f), bze.thirstBarPosY));
        // This is the stepped list rounded to three places, read with item's index.
        List<float> list = new List<float>();
        for (float num = 0.01f; num <= 1f; num += 0.01f)
            list.Add((float)Math.Round(num, 3));
        // Runs first on item's change, while thirstBarPosX still holds the old value.
        item.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            float value = list[index];
            SyncListItemIndex(item, 0.01f, 1f, value, bze.thirstBarPosX);
            SyncListItemIndex(item2, 0.01f, 1f, value, bze.thirstBarPosY);
        };
        item.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            bze.thirstBarPosX = (float)item.Items[item.Index];
            bze.SaveConfig();
        };
        item2.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            bze.thirstBarPosY = (float)item2.Items[item2.Index];
        };
        AF._thirstBarMenu.AddItem(item);
        AF._thirstBarMenu.AddItem(item2);
    }

    /// <summary>
    /// Builds the fuel bar submenu, laid out like the armour bar submenu.
    /// </summary>
    public void AO()
    {
        NativeUI.UIMenuListItem item = new NativeUI.UIMenuListItem("Width", AE(0.01f, 1f).Select(x => (object)x).ToList(), FindClosestIndex(AE(0.01f, 1f), bze.fuelBarPosX));
        NativeUI.UIMenuListItem item2 = new NativeUI.UIMenuListItem("Height", AE(0.01f, 1f).Select(x => (object)x).ToList(), FindClosestIndex(AE(0.01f, 1f), bze.fuelBarPosY));
        // Rounding each step keeps float drift out of the stored values.
        List<float> list = new List<float>();
        for (float num = 0.01f; num <= 1f; num += 0.01f)
            list.Add((float)Math.Round(num, 3));
        // Added first, so it runs before fuelBarPosX is overwritten and saved.
        item.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            float value = list[index];
            SyncListItemIndex(item, 0.01f, 1f, value, bze.fuelBarPosX);
            SyncListItemIndex(item2, 0.01f, 1f, value, bze.fuelBarPosY);
        };
        item.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            bze.fuelBarPosX = (float)item.Items[item.Index];
            bze.SaveConfig();
        };
        item2.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            bze.fuelBarPosY = (float)item2.Items[item2.Index];
            bze.SaveConfig();
        };
        AF._fuelBarMenu.AddItem(item);
        AF._fuelBarMenu.AddItem(item2);
    }

    /// <summary>
    /// Builds the battery bar submenu, laid out like the armour bar submenu.
    /// </summary>
    public void AP()
    {
        NativeUI.UIMenuListItem item = new NativeUI.UIMenuListItem("Width", AE(0.01f, 1f).Select(x => (object)x).ToList(), FindClosestIndex(AE(0.01f, 1f), bze.batteryBarPosX));
        NativeUI.UIMenuListItem item2 = new NativeUI.UIMenuListItem("Height", AE(0.01f, 1f).Select(x => (object)x).ToList(), FindClosestIndex(AE(0.01f, 1f), bze.batteryBarPosY));
        // This list is indexed with item's index, so its length and order must track item's
        // entries.
        List<float> list = new List<float>();
        for (float num = 0.01f; num <= 1f; num += 0.01f)
            list.Add((float)Math.Round(num, 3));
        // Runs before the save handler, so batteryBarPosX is still the old value.
        item.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            float value = list[index];
            SyncListItemIndex(item, 0.01f, 1f, value, bze.batteryBarPosX);
            SyncListItemIndex(item2, 0.01f, 1f, value, bze.batteryBarPosY);
        };
        item.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            bze.batteryBarPosX = (float)item.Items[item.Index];
            bze.SaveConfig();
        };
        item2.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            bze.batteryBarPosY = (float)item2.Items[item2.Index];
            bze.SaveConfig();
        };
        AF._batteryBarMenu.AddItem(item);
        AF._batteryBarMenu.AddItem(item2);
    }

    /// <summary>
    /// Builds the seat-belt bar submenu, laid out like the armour bar submenu.
    /// </summary>
    public void AQ()
    {
        NativeUI.UIMenuListItem item = new NativeUI.UIMenuListItem("Width", AE(0.01f, 1f).Select(x => (object)x).ToList(), FindClosestIndex(AE(0.01f, 1f), bze.seatBeltBarPosX));
        NativeUI.UIMenuListItem item2 = new NativeUI.UIMenuListItem("Height", AE(0.01f, 1f).Select(x => (object)x).ToList(), FindClosestIndex(AE(0.01f, 1f), bze.seatBeltBarPosY));
        // The stepped values are rounded to three places to strip accumulated float error.
        List<float> list = new List<float>();
        for (float num = 0.01f; num <= 1f; num += 0.01f)
            list.Add((float)Math.Round(num, 3));
        // Subscription order puts this ahead of the save, so seatBeltBarPosX is the previous value
        // here.
        item.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            float value = list[index];
            SyncListItemIndex(item, 0.01f, 1f, value, bze.seatBeltBarPosX);
            SyncListItemIndex(item2, 0.01f, 1f, value, bze.seatBeltBarPosY);
        };
        item.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            bze.seatBeltBarPosX = (float)item.Items[item.Index];
            bze.SaveConfig();
        };
        item2.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            bze.seatBeltBarPosY = (float)item2.Items[item2.Index];
            bze.SaveConfig();
        };
        AF._seatBeltBarMenu.AddItem(item);
        AF._seatBeltBarMenu.AddItem(item2);
    }

    /// <summary>
    /// Builds the engine bar submenu, laid out like the armour bar submenu.
    /// </summary>
    public void AR()
    {
        NativeUI.UIMenuListItem item = new NativeUI.UIMenuListItem("Width", AE(0.01f, 1f).Select(x => (object)x).ToList(), FindClosestIndex(AE(0.01f, 1f), bze.engineBarPosX));
        NativeUI.UIMenuListItem item2 = new NativeUI.UIMenuListItem("Height", AE(0.01f, 1f).Select(x => (object)x).ToList(), FindClosestIndex(AE(0.01f, 1f), bze.engineBarPosY));
        // Indexed by the first item's index, so it must stay aligned with that item's entries.
        List<float> list = new List<float>();
        for (float num = 0.01f; num <= 1f; num += 0.01f)
            list.Add((float)Math.Round(num, 3));
        // Runs before engineBarPosX is overwritten by the next handler.
        item.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            float value = list[index];
            SyncListItemIndex(item, 0.01f, 1f, value, bze.engineBarPosX);
            SyncListItemIndex(item2, 0.01f, 1f, value, bze.engineBarPosY);
        };
        item.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            bze.engineBarPosX = (float)item.Items[item.Index];
            bze.SaveConfig();
        };
        item2.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            bze.engineBarPosY = (float)item2.Items[item2.Index];
            bze.SaveConfig();
        };
        AF._engineBarMenu.AddItem(item);
        AF._engineBarMenu.AddItem(item2);
    }

    /// <summary>
    /// Builds the body-health bar submenu, laid out like the armour bar submenu.
    /// </summary>
    public void AS()
    {
        NativeUI.UIMenuListItem item = new NativeUI.UIMenuListItem("Width", AE(0.01f, 1f).Select(x => (object)x).ToList(), FindClosestIndex(AE(0.01f, 1f), bze.bodyhealthBarPosX));
        NativeUI.UIMenuListItem item2 = new NativeUI.UIMenuListItem("Height", AE(0.01f, 1f).Select(x => (object)x).ToList(), FindClosestIndex(AE(0.01f, 1f), bze.bodyhealthBarPosY));
        // The same rounded 0.01 steps as the other bar submenus.
        List<float> list = new List<float>();
        for (float num = 0.01f; num <= 1f; num += 0.01f)
            list.Add((float)Math.Round(num, 3));
        // Runs first, while bodyhealthBarPosX still holds the old value.
        item.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            float value = list[index];
            SyncListItemIndex(item, 0.01f, 1f, value, bze.bodyhealthBarPosX);
            SyncListItemIndex(item2, 0.01f, 1f, value, bze.bodyhealthBarPosY);
        };
        item.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            bze.bodyhealthBarPosX = (float)item.Items[item.Index];
            bze.SaveConfig();
        };
        item2.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            bze.bodyhealthBarPosY = (float)item2.Items[item2.Index];
            bze.SaveConfig();
        };
        AF._bodyHealthBarMenu.AddItem(item);
        AF._bodyHealthBarMenu.AddItem(item2);
    }

    /// <summary>
    /// Builds the light bar submenu, laid out like the armour bar submenu.
    /// </summary>
    public void AT()
    {
        NativeUI.UIMenuListItem item = new NativeUI.UIMenuListItem("Width", AE(0.01f, 1f).Select(x => (object)x).ToList(), FindClosestIndex(AE(0.01f, 1f), bze.lightBarPosX));
        NativeUI.UIMenuListItem item2 = new NativeUI.UIMenuListItem("Height", AE(0.01f, 1f).Select(x => (object)x).ToList(), FindClosestIndex(AE(0.01f, 1f), bze.lightBarPosY));
        // Rounding each step to three places keeps the listed values at clean hundredths.
        List<float> list = new List<float>();
        for (float num = 0.01f; num <= 1f; num += 0.01f)
            list.Add((float)Math.Round(num, 3));
        // Added before the save handler, so lightBarPosX is unchanged when it is passed to A.
        item.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            float value = list[index];
            SyncListItemIndex(item, 0.01f, 1f, value, bze.lightBarPosX);
            SyncListItemIndex(item2, 0.01f, 1f, value, bze.lightBarPosY);
        };
        item.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            bze.lightBarPosX = (float)item.Items[item.Index];
            bze.SaveConfig();
        };
        item2.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            bze.lightBarPosY = (float)item2.Items[item2.Index];
            bze.SaveConfig();
        };
        AF._lightBarMenu.AddItem(item);
        AF._lightBarMenu.AddItem(item2);
    }

    /// <summary>
    /// Builds the main bar submenu, laid out like the armour bar submenu.
    /// </summary>
    public void AU()
    {
        NativeUI.UIMenuListItem item = new NativeUI.UIMenuListItem("Width", AE(0.01f, 1f).Select(x => (object)x).ToList(), FindClosestIndex(AE(0.01f, 1f), bze.mainBarPosX));
        NativeUI.UIMenuListItem item2 = new NativeUI.UIMenuListItem("Height", AE(0.01f, 1f).Select(x => (object)x).ToList(), FindClosestIndex(AE(0.01f, 1f), bze.mainBarPosY));
        // Read with item's index, so it must match item's entries one for one.
        List<float> list = new List<float>();
        for (float num = 0.01f; num <= 1f; num += 0.01f)
            list.Add((float)Math.Round(num, 3));
        // Runs ahead of the save, so mainBarPosX still holds the previous value here.
        item.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            float value = list[index];
            SyncListItemIndex(item, 0.01f, 1f, value, bze.mainBarPosX);
            SyncListItemIndex(item2, 0.01f, 1f, value, bze.mainBarPosY);
        };
        item.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            bze.mainBarPosX = (float)item.Items[item.Index];
            bze.SaveConfig();
        };
        item2.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            bze.mainBarPosY = (float)item2.Items[item2.Index];
            bze.SaveConfig();
        };
        AF._mainBarMenu.AddItem(item);
        AF._mainBarMenu.AddItem(item2);
    }
}
