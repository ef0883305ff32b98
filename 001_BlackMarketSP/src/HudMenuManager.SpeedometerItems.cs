/*
 * Builds the HUD settings submenus. Each Fill method creates NativeUI list and checkbox items that
 * open on the current hud value, hooks change handlers that write the picked value back into hud,
 * and adds the items to a menu held on SubMenus. Numeric lists hold boxed floats from ScaleValues,
 * EvenlySpacedValues or a local stepping loop, and the handlers unbox the selected entry from
 * item.Items. Most handlers that write a field then save straight away through hud.SaveConfig, or
 * through hud.SaveMinimapConfig for the minimap border. On several menus the first item also has a
 * sync handler, added ahead of its save handler, that passes the new value and each item's current
 * hud field to SyncListItemIndex. hud and every SubMenus menu must exist before a Fill method
 * runs, and each call adds its items again.
 */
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
    /// written to hud and saved straight away.
    /// </summary>
    public void FillGearMenu()
    {
        // The third constructor argument is the starting selection, so the list opens on the entry
        // that FindClosestIndex picks for the current hud.gearScale. Select(x =>
        // (object)x).ToList() boxes each float into a new list of objects, because a List<float>
        // cannot be passed where a list of objects is expected. The handlers below depend on those
        // boxed floats when they unbox with (float).
        NativeUI.UIMenuListItem item = new NativeUI.UIMenuListItem("Scale", ScaleValues().Select(x => (object)x).ToList(), FindClosestIndex(ScaleValues(), hud.gearScale));
        // X and Y both take their entries from EvenlySpacedValues(0.01f, 1f), called once for the
        // entries and once for the index lookup. The starting index is only right if both calls
        // give the same entries in the same order.
        NativeUI.UIMenuListItem item2 = new NativeUI.UIMenuListItem("X Position", EvenlySpacedValues(0.01f, 1f).Select(x => (object)x).ToList(), FindClosestIndex(EvenlySpacedValues(0.01f, 1f), hud.gearPosX));
        NativeUI.UIMenuListItem item3 = new NativeUI.UIMenuListItem("Y Position", EvenlySpacedValues(0.01f, 1f).Select(x => (object)x).ToList(), FindClosestIndex(EvenlySpacedValues(0.01f, 1f), hud.gearPosY));
        // The sync handler captures this list and indexes it with the selected index of item. It
        // must therefore hold the same entries in the same order as item.Items; a shorter list
        // would make list[index] throw ArgumentOutOfRangeException.
        List<float> list = ScaleValues();
        // Handlers on one event run in the order they were added, so this one runs before the save
        // handler. That means hud.gearScale still holds the previous scale when it is passed to A.
        item.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            // value is the newly chosen scale. It is read from the plain float list by index
            // rather than from item.Items, so no unboxing happens here.
            float value = list[index];
            // The scale item is passed the bounds 0.1f to 2f and both position items 0f to 1f.
            // Each call pairs the same new scale with that item's own current hud field.
            SyncListItemIndex(item, 0.1f, 2f, value, hud.gearScale);
            SyncListItemIndex(item2, 0f, 1f, value, hud.gearPosX);
            SyncListItemIndex(item3, 0f, 1f, value, hud.gearPosY);
        };
        item.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            // Reads the entry at item.Index and unboxes it. The cast only works while the entries
            // are boxed floats; if the value list held doubles or strings, this line would throw
            // InvalidCastException. The field is assigned before SaveConfig, so the save writes
            // the new scale.
            hud.gearScale = (float)item.Items[item.Index];
            hud.SaveConfig();
        };
        // The X and Y items have no sync step. Each one only stores and saves its own field.
        item2.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            hud.gearPosX = (float)item2.Items[item2.Index];
            hud.SaveConfig();
        };
        item3.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            hud.gearPosY = (float)item3.Items[item3.Index];
            hud.SaveConfig();
        };
        // Calling FillGearMenu a second time would add a second set of three items to
        // _gearPositionMenu, because nothing here clears the menu first.
        SubMenus._gearPositionMenu.AddItem(item);
        SubMenus._gearPositionMenu.AddItem(item2);
        SubMenus._gearPositionMenu.AddItem(item3);
    }
    /// <summary>
    /// Follows the gear menu pattern for the unit text's scale and position, reading and writing
    /// the unit fields of hud. It adds a fourth two-entry list that switches hud.isUnitKmph and
    /// hud.speedometerUnit together. All four write handlers save as soon as a value changes.
    /// </summary>
    public void FillUnitMenu()
    {
        NativeUI.UIMenuListItem item = new NativeUI.UIMenuListItem("Scale", ScaleValues().Select(x => (object)x).ToList(), FindClosestIndex(ScaleValues(), hud.unitScale));
        NativeUI.UIMenuListItem item2 = new NativeUI.UIMenuListItem("X Position", EvenlySpacedValues(0.01f, 1f).Select(x => (object)x).ToList(), FindClosestIndex(EvenlySpacedValues(0.01f, 1f), hud.unitPosX));
        NativeUI.UIMenuListItem item3 = new NativeUI.UIMenuListItem("Y Position", EvenlySpacedValues(0.01f, 1f).Select(x => (object)x).ToList(), FindClosestIndex(EvenlySpacedValues(0.01f, 1f), hud.unitPosY));
        // The two entries come from MZ() and Mb(). The starting index maps the flag as true to 0
        // and false to 1, the same mapping the item4 handler applies in reverse, so the shown
        // entry matches hud.isUnitKmph.
        NativeUI.UIMenuListItem item4 = new NativeUI.UIMenuListItem("Metric", new List<string>
        {
            MZ(),
            Mb()
        }.Select(x => (object)x).ToList(), (!hud.isUnitKmph) ? 1 : 0);
        // The scale list is captured for the sync handler. It relies on ScaleValues returning the
        // same sequence as the two calls used to build item.
        List<float> list = ScaleValues();
        // Added before the save handler, so it runs first and hud.unitScale is still the old scale
        // here.
        item.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            float value = list[index];
            // The bounds are chosen per item: 0.1f to 2f for scale and 0f to 1f for the two
            // positions, with the new scale passed to all three calls.
            SyncListItemIndex(item, 0.1f, 2f, value, hud.unitScale);
            SyncListItemIndex(item2, 0f, 1f, value, hud.unitPosX);
            SyncListItemIndex(item3, 0f, 1f, value, hud.unitPosY);
        };
        item.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            // The field is written before SaveConfig so the saved config holds the new unit scale.
            hud.unitScale = (float)item.Items[item.Index];
            hud.SaveConfig();
        };
        item2.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            hud.unitPosX = (float)item2.Items[item2.Index];
            hud.SaveConfig();
        };
        item3.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            hud.unitPosY = (float)item3.Items[item3.Index];
            hud.SaveConfig();
        };
        // This anonymous method leaves out its parameter list. C# allows that when the parameters
        // are not used, and it still matches the OnListChanged signature.
        item4.OnListChanged += delegate
        {
            // Index 0 sets the flag to true. Picking the second entry gives Index 1, which sets
            // isUnitKmph to false and takes speedometerUnit from sollatix.bct.Mc().
            hud.isUnitKmph = (item4.Index == 0);
            // speedometerUnit is set in the same handler as the flag, so the two stay paired after
            // each change. It is not set when the menu is built, so it keeps whatever hud already
            // held until an entry is picked.
            hud.speedometerUnit = (hud.isUnitKmph ? sollatix.bct.MD() : sollatix.bct.Mc());
            hud.SaveConfig();
        };
        SubMenus._unitMenu.AddItem(item);
        SubMenus._unitMenu.AddItem(item2);
        SubMenus._unitMenu.AddItem(item3);
        // The Metric list is added last and sits below the three numeric items in the menu.
        SubMenus._unitMenu.AddItem(item4);
    }

    /// <summary>
    /// Speed number settings: scale plus X and Y position. Each is written to hud and saved on
    /// change, with a scale sync handler added first, as in the gear menu.
    /// </summary>
    public void FillSpeedNumberMenu()
    {
        NativeUI.UIMenuListItem item = new NativeUI.UIMenuListItem("Scale", ScaleValues().Select(x => (object)x).ToList(), FindClosestIndex(ScaleValues(), hud.speedNumberScale));
        NativeUI.UIMenuListItem item2 = new NativeUI.UIMenuListItem("X Position", EvenlySpacedValues(0.01f, 1f).Select(x => (object)x).ToList(), FindClosestIndex(EvenlySpacedValues(0.01f, 1f), hud.speedNumberPosX));
        NativeUI.UIMenuListItem item3 = new NativeUI.UIMenuListItem("Y Position", EvenlySpacedValues(0.01f, 1f).Select(x => (object)x).ToList(), FindClosestIndex(EvenlySpacedValues(0.01f, 1f), hud.speedNumberPosY));
        // Captured for the sync handler. It must line up index for index with the entries of item,
        // which also come from ScaleValues.
        List<float> list = ScaleValues();
        // This runs before the save handler, so hud.speedNumberScale is the previous value here.
        item.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            float value = list[index];
            SyncListItemIndex(item, 0.1f, 2f, value, hud.speedNumberScale);
            SyncListItemIndex(item2, 0f, 1f, value, hud.speedNumberPosX);
            SyncListItemIndex(item3, 0f, 1f, value, hud.speedNumberPosY);
        };
        item.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            // The handler is added after the sync handler, so SyncListItemIndex has already seen
            // the old hud.speedNumberScale before this line replaces it.
            hud.speedNumberScale = (float)item.Items[item.Index];
            hud.SaveConfig();
        };
        item2.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            hud.speedNumberPosX = (float)item2.Items[item2.Index];
            hud.SaveConfig();
        };
        item3.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            hud.speedNumberPosY = (float)item3.Items[item3.Index];
            hud.SaveConfig();
        };
        // Items appear in the menu in the order they are added: scale, X, Y.
        SubMenus._speedNumberMenu.AddItem(item);
        SubMenus._speedNumberMenu.AddItem(item2);
        SubMenus._speedNumberMenu.AddItem(item3);
    }

    /// <summary>
    /// The speed bar uses its own ranges: width 0.001f to 0.3f, height 0.001f to 0.1f, and
    /// positions 0f to 1f. Here the position steps start at zero, not at 0.01f as in the
    /// speedometer text menus.
    /// </summary>
    public void FillSpeedBarMenu()
    {
        // Width and height use different upper bounds. The bounds passed to EvenlySpacedValues
        // here must match the bounds each item gets in the sync handler.
        NativeUI.UIMenuListItem item = new NativeUI.UIMenuListItem("Width", EvenlySpacedValues(0.001f, 0.3f).Select(x => (object)x).ToList(), FindClosestIndex(EvenlySpacedValues(0.001f, 0.3f), hud.speedBarWidth));
        NativeUI.UIMenuListItem item2 = new NativeUI.UIMenuListItem("Height", EvenlySpacedValues(0.001f, 0.1f).Select(x => (object)x).ToList(), FindClosestIndex(EvenlySpacedValues(0.001f, 0.1f), hud.speedBarHeight));
        NativeUI.UIMenuListItem item3 = new NativeUI.UIMenuListItem("X Position", EvenlySpacedValues(0f, 1f).Select(x => (object)x).ToList(), FindClosestIndex(EvenlySpacedValues(0f, 1f), hud.speedBarPosX));
        NativeUI.UIMenuListItem item4 = new NativeUI.UIMenuListItem("Y Position", EvenlySpacedValues(0f, 1f).Select(x => (object)x).ToList(), FindClosestIndex(EvenlySpacedValues(0f, 1f), hud.speedBarPosY));
        // Built from the same source as item, EvenlySpacedValues(0.001f, 0.3f), so list[index] is
        // the width that was just picked.
        List<float> list = EvenlySpacedValues(0.001f, 0.3f);
        // This runs before the width is saved, so hud.speedBarWidth still holds the previous
        // width. Each A call gets the bounds that match its own item's entries.
        item.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            // Whatever entry sits at the chosen index becomes value. That one number goes to all
            // four SyncListItemIndex calls, each with its own item's bounds and hud field.
            float value = list[index];
            SyncListItemIndex(item, 0.001f, 0.3f, value, hud.speedBarWidth);
            SyncListItemIndex(item2, 0.001f, 0.1f, value, hud.speedBarHeight);
            SyncListItemIndex(item3, 0f, 1f, value, hud.speedBarPosX);
            SyncListItemIndex(item4, 0f, 1f, value, hud.speedBarPosY);
        };
        item.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            // Unboxes the selected width and saves it. It runs second among item's handlers
            // because it was added second.
            hud.speedBarWidth = (float)item.Items[item.Index];
            hud.SaveConfig();
        };
        item2.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            hud.speedBarHeight = (float)item2.Items[item2.Index];
            hud.SaveConfig();
        };
        item3.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            hud.speedBarPosX = (float)item3.Items[item3.Index];
            hud.SaveConfig();
        };
        item4.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            hud.speedBarPosY = (float)item4.Items[item4.Index];
            hud.SaveConfig();
        };
        // Width, height, X and Y are added in that order.
        SubMenus._speedBarMenu.AddItem(item);
        SubMenus._speedBarMenu.AddItem(item2);
        SubMenus._speedBarMenu.AddItem(item3);
        SubMenus._speedBarMenu.AddItem(item4);
    }

    /// <summary>
    /// Mileage header settings, with position first and scale last. Every change is applied through
    /// hud.ApplyMileageHeaderSettings and then saved, so the header's applied settings follow the
    /// menu without waiting for a reload.
    /// </summary>
    public void FillMileageHeaderMenu()
    {
        NativeUI.UIMenuListItem item = new NativeUI.UIMenuListItem("X Position", EvenlySpacedValues(0f, 1f).Select(x => (object)x).ToList(), FindClosestIndex(EvenlySpacedValues(0f, 1f), hud.MileageHeaderPosX));
        NativeUI.UIMenuListItem item2 = new NativeUI.UIMenuListItem("Y Position", EvenlySpacedValues(0f, 1f).Select(x => (object)x).ToList(), FindClosestIndex(EvenlySpacedValues(0f, 1f), hud.MileageHeaderPosY));
        NativeUI.UIMenuListItem item3 = new NativeUI.UIMenuListItem("Scale", ScaleValues().Select(x => (object)x).ToList(), FindClosestIndex(ScaleValues(), hud.MileageHeaderScale));
        // Matches item, the X position list, which is the item whose sync handler indexes into it.
        List<float> list = EvenlySpacedValues(0f, 1f);
        // This runs before the save handler on the same item, so hud.MileageHeaderPosX is still
        // the old position.
        item.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            float value = list[index];
            SyncListItemIndex(item, 0f, 1f, value, hud.MileageHeaderPosX);
            SyncListItemIndex(item2, 0f, 1f, value, hud.MileageHeaderPosY);
            SyncListItemIndex(item3, 0.1f, 2f, value, hud.MileageHeaderScale);
        };
        item.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            // The field is set before ApplyMileageHeaderSettings so that call sees the new X
            // position. The apply call comes before SaveConfig, so the new position has already
            // been applied even if the save then throws.
            hud.MileageHeaderPosX = (float)item.Items[item.Index];
            hud.ApplyMileageHeaderSettings();
            hud.SaveConfig();
        };
        item2.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            // Same order as for X: store, apply, then save.
            hud.MileageHeaderPosY = (float)item2.Items[item2.Index];
            hud.ApplyMileageHeaderSettings();
            hud.SaveConfig();
        };
        item3.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            // The scale comes from ScaleValues entries and follows the same store, apply, save
            // order.
            hud.MileageHeaderScale = (float)item3.Items[item3.Index];
            hud.ApplyMileageHeaderSettings();
            hud.SaveConfig();
        };
        // The X position goes in first, then Y, then scale, which differs from the scale-first
        // order of the speedometer menus.
        SubMenus._mileageHeaderMenu.AddItem(item);
        SubMenus._mileageHeaderMenu.AddItem(item2);
        SubMenus._mileageHeaderMenu.AddItem(item3);
    }

    /// <summary>
    /// Minimap border settings: a visibility checkbox, a style list and four numeric lists. Every
    /// handler here saves through hud.SaveMinimapConfig, not hud.SaveConfig.
    /// </summary>
    public void FillMinimapBorderMenu()
    {
        // CheckboxEvent passes the new checked state, which is copied straight into
        // hud.isMinimapBorderVisible before the minimap config is saved.
        NativeUI.UIMenuCheckboxItem visibleCheckbox = new NativeUI.UIMenuCheckboxItem("Visible", hud.isMinimapBorderVisible);
        visibleCheckbox.CheckboxEvent += delegate (NativeUI.UIMenuCheckboxItem sender, bool visible)
        {
            hud.isMinimapBorderVisible = visible;
            hud.SaveMinimapConfig();
        };
        // The style list shows hud.minimapBorderStyles as it is. The starting index is the current
        // style's position in that list, and IndexOf returns -1 when hud.minimapBorderStyle is not
        // among them.
        NativeUI.UIMenuListItem item = new NativeUI.UIMenuListItem("Border Style", hud.minimapBorderStyles.Select(x => (object)x).ToList(), hud.minimapBorderStyles.IndexOf(hud.minimapBorderStyle));
        NativeUI.UIMenuListItem item2 = new NativeUI.UIMenuListItem("X Position", EvenlySpacedValues(0f, 1f).Select(x => (object)x).ToList(), FindClosestIndex(EvenlySpacedValues(0f, 1f), hud.minimapBorderPosX));
        NativeUI.UIMenuListItem item3 = new NativeUI.UIMenuListItem("Y Position", EvenlySpacedValues(0f, 1f).Select(x => (object)x).ToList(), FindClosestIndex(EvenlySpacedValues(0f, 1f), hud.minimapBorderPosY));
        // Width and height share the range 0.1f to 0.5f, and the sync handler passes the same
        // bounds for those two items.
        NativeUI.UIMenuListItem item4 = new NativeUI.UIMenuListItem("Width", EvenlySpacedValues(0.1f, 0.5f).Select(x => (object)x).ToList(), FindClosestIndex(EvenlySpacedValues(0.1f, 0.5f), hud.minimapBorderWidth));
        NativeUI.UIMenuListItem item5 = new NativeUI.UIMenuListItem("Height", EvenlySpacedValues(0.1f, 0.5f).Select(x => (object)x).ToList(), FindClosestIndex(EvenlySpacedValues(0.1f, 0.5f), hud.minimapBorderHeight));
        // Matches item2, the X position list, because the sync handler is attached to item2. The
        // style list has no sync handler.
        List<float> list = EvenlySpacedValues(0f, 1f);
        item.OnListChanged += delegate
        {
            // item.Index looks up the style in the same list the entries were built from, so entry
            // i maps to style i and no unboxing is needed.
            hud.minimapBorderStyle = hud.minimapBorderStyles[item.Index];
            hud.SaveMinimapConfig();
        };
        // Added before item2's save handler, so hud.minimapBorderPosX is still the old position
        // when it is passed to A.
        item2.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            float value = list[index];
            SyncListItemIndex(item2, 0f, 1f, value, hud.minimapBorderPosX);
            SyncListItemIndex(item3, 0f, 1f, value, hud.minimapBorderPosY);
            // Width and height get 0.1f to 0.5f as bounds, while both positions get 0f to 1f,
            // matching how each item's entries were built.
            SyncListItemIndex(item4, 0.1f, 0.5f, value, hud.minimapBorderWidth);
            SyncListItemIndex(item5, 0.1f, 0.5f, value, hud.minimapBorderHeight);
        };
        item2.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            // Runs after the sync handler on item2, then saves the minimap config with the new X
            // position.
            hud.minimapBorderPosX = (float)item2.Items[item2.Index];
            hud.SaveMinimapConfig();
        };
        item3.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            hud.minimapBorderPosY = (float)item3.Items[item3.Index];
            hud.SaveMinimapConfig();
        };
        item4.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            hud.minimapBorderWidth = (float)item4.Items[item4.Index];
            hud.SaveMinimapConfig();
        };
        item5.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            hud.minimapBorderHeight = (float)item5.Items[item5.Index];
            hud.SaveMinimapConfig();
        };
        // The checkbox is added first, so it sits above the style list; the four numeric lists
        // follow in construction order.
        SubMenus._minimapBorderMenu.AddItem(visibleCheckbox);
        SubMenus._minimapBorderMenu.AddItem(item);
        SubMenus._minimapBorderMenu.AddItem(item2);
        SubMenus._minimapBorderMenu.AddItem(item3);
        SubMenus._minimapBorderMenu.AddItem(item4);
        SubMenus._minimapBorderMenu.AddItem(item5);
    }

    /// <summary>
    /// Builds fourteen icon submenus. Each has a Visible checkbox stored on SubMenus and an X and a
    /// Y position list. Checkbox changes go through a local action that updates the checkbox, the
    /// hud flag and the saved config. The position lists write only to their hud fields.
    /// </summary>
    public void FillIconMenus()
    {
        // These actions read the SubMenus checkbox fields when they run, not when they are created.
        // Defining them before the checkboxes are assigned below is therefore fine, but they must
        // not be called before those assignments.
        Action<bool> setHealthIconsVisible = delegate (bool visible)
        {
            // The checkbox, the hud flag and the saved config are all set from the one value, so
            // the three stay in agreement.
            SubMenus._healthIconsVisibleCheckbox.Checked = visible;
            hud.isHealthIconVisible = visible;
            hud.SaveConfig();
        };
        // Each action below has the same shape, pairing one SubMenus checkbox with one hud flag.
        // Adding an icon type therefore means adding an action, a checkbox, a handler and menu
        // entries together.
        Action<bool> setArmourIconsVisible = delegate (bool visible)
        {
            SubMenus._armourIconsVisibleCheckbox.Checked = visible;
            hud.isArmourIconVisible = visible;
            hud.SaveConfig();
        };
        Action<bool> setHungerIconsVisible = delegate (bool visible)
        {
            SubMenus._hungerIconsVisibleCheckbox.Checked = visible;
            hud.isHungerIconVisible = visible;
            hud.SaveConfig();
        };
        Action<bool> setThirstIconsVisible = delegate (bool visible)
        {
            SubMenus._thirstIconsVisibleCheckbox.Checked = visible;
            hud.isThirstIconVisible = visible;
            hud.SaveConfig();
        };
        Action<bool> setRunningIconsVisible = delegate (bool visible)
        {
            SubMenus._runningIconsVisibleCheckbox.Checked = visible;
            hud.isRunningIconVisible = visible;
            hud.SaveConfig();
        };
        Action<bool> setLungIconsVisible = delegate (bool visible)
        {
            SubMenus._lungIconsVisibleCheckbox.Checked = visible;
            hud.isLungIconVisible = visible;
            hud.SaveConfig();
        };
        Action<bool> setStressIconsVisible = delegate (bool visible)
        {
            SubMenus._stressIconsVisibleCheckbox.Checked = visible;
            hud.isStressIconVisible = visible;
            hud.SaveConfig();
        };
        Action<bool> setFuelIconsVisible = delegate (bool visible)
        {
            SubMenus._fuelIconsVisibleCheckbox.Checked = visible;
            hud.isFuelIconVisible = visible;
            hud.SaveConfig();
        };
        Action<bool> setBatteryIconsVisible = delegate (bool visible)
        {
            SubMenus._batteryIconsVisibleCheckbox.Checked = visible;
            hud.isBatteryIconVisible = visible;
            hud.SaveConfig();
        };
        Action<bool> setSeatBeltIconsVisible = delegate (bool visible)
        {
            SubMenus._seatBeltIconsVisibleCheckbox.Checked = visible;
            hud.isSeatBeltIconVisible = visible;
            hud.SaveConfig();
        };
        Action<bool> setEngineIconsVisible = delegate (bool visible)
        {
            SubMenus._engineIconsVisibleCheckbox.Checked = visible;
            hud.isEngineIconVisible = visible;
            hud.SaveConfig();
        };
        // This action drives the body health bars checkbox but writes hud.isBodyHealthIconVisible,
        // the same flag that seeds that checkbox below.
        Action<bool> setBodyHealthBarsVisible = delegate (bool visible)
        {
            SubMenus._bodyHealthBarsVisibleCheckbox.Checked = visible;
            hud.isBodyHealthIconVisible = visible;
            hud.SaveConfig();
        };
        Action<bool> setLightIconsVisible = delegate (bool visible)
        {
            SubMenus._lightIconsVisibleCheckbox.Checked = visible;
            hud.isLightIconVisible = visible;
            hud.SaveConfig();
        };
        Action<bool> setMainIconsVisible = delegate (bool visible)
        {
            SubMenus._mainIconsVisibleCheckbox.Checked = visible;
            hud.isMainIconVisible = visible;
            hud.SaveConfig();
        };
        // Each checkbox opens on its hud flag, and the third argument is the description text
        // NativeUI shows for the item. These assignments replace any checkbox SubMenus held
        // before, so from here on the actions act on these new checkboxes.
        SubMenus._healthIconsVisibleCheckbox = new NativeUI.UIMenuCheckboxItem("Visible", hud.isHealthIconVisible, "Toggle the visibility of health icons");
        SubMenus._armourIconsVisibleCheckbox = new NativeUI.UIMenuCheckboxItem("Visible", hud.isArmourIconVisible, "Toggle the visibility of armour icons");
        SubMenus._hungerIconsVisibleCheckbox = new NativeUI.UIMenuCheckboxItem("Visible", hud.isHungerIconVisible, "Toggle the visibility of hunger icons");
        SubMenus._thirstIconsVisibleCheckbox = new NativeUI.UIMenuCheckboxItem("Visible", hud.isThirstIconVisible, "Toggle the visibility of thirst icons");
        SubMenus._runningIconsVisibleCheckbox = new NativeUI.UIMenuCheckboxItem("Visible", hud.isRunningIconVisible, "Toggle the visibility of running icons");
        SubMenus._lungIconsVisibleCheckbox = new NativeUI.UIMenuCheckboxItem("Visible", hud.isLungIconVisible, "Toggle the visibility of lung icons");
        SubMenus._stressIconsVisibleCheckbox = new NativeUI.UIMenuCheckboxItem("Visible", hud.isStressIconVisible, "Toggle the visibility of stress icons");
        SubMenus._fuelIconsVisibleCheckbox = new NativeUI.UIMenuCheckboxItem("Visible", hud.isFuelIconVisible, "Toggle the visibility of fuel icons");
        SubMenus._batteryIconsVisibleCheckbox = new NativeUI.UIMenuCheckboxItem("Visible", hud.isBatteryIconVisible, "Toggle the visibility of battery icons");
        SubMenus._seatBeltIconsVisibleCheckbox = new NativeUI.UIMenuCheckboxItem("Visible", hud.isSeatBeltIconVisible, "Toggle the visibility of seat belt icons");
        SubMenus._engineIconsVisibleCheckbox = new NativeUI.UIMenuCheckboxItem("Visible", hud.isEngineIconVisible, "Toggle the visibility of engine icons");
        SubMenus._bodyHealthBarsVisibleCheckbox = new NativeUI.UIMenuCheckboxItem("Visible", hud.isBodyHealthIconVisible, "Toggle the visibility of body health bars");
        SubMenus._lightIconsVisibleCheckbox = new NativeUI.UIMenuCheckboxItem("Visible", hud.isLightIconVisible, "Toggle the visibility of light icons");
        SubMenus._mainIconsVisibleCheckbox = new NativeUI.UIMenuCheckboxItem("Visible", hud.isMainIconVisible, "Toggle the visibility of main icons");
        // Each handler forwards the checked state e to its matching action, which sets the
        // checkbox, writes the flag and saves.
        SubMenus._healthIconsVisibleCheckbox.CheckboxEvent += delegate (NativeUI.UIMenuCheckboxItem sender, bool e)
        {
            setHealthIconsVisible(e);
        };
        SubMenus._armourIconsVisibleCheckbox.CheckboxEvent += delegate (NativeUI.UIMenuCheckboxItem sender, bool e)
        {
            setArmourIconsVisible(e);
        };
        SubMenus._hungerIconsVisibleCheckbox.CheckboxEvent += delegate (NativeUI.UIMenuCheckboxItem sender, bool e)
        {
            setHungerIconsVisible(e);
        };
        SubMenus._thirstIconsVisibleCheckbox.CheckboxEvent += delegate (NativeUI.UIMenuCheckboxItem sender, bool e)
        {
            setThirstIconsVisible(e);
        };
        SubMenus._runningIconsVisibleCheckbox.CheckboxEvent += delegate (NativeUI.UIMenuCheckboxItem sender, bool e)
        {
            setRunningIconsVisible(e);
        };
        SubMenus._lungIconsVisibleCheckbox.CheckboxEvent += delegate (NativeUI.UIMenuCheckboxItem sender, bool e)
        {
            setLungIconsVisible(e);
        };
        SubMenus._stressIconsVisibleCheckbox.CheckboxEvent += delegate (NativeUI.UIMenuCheckboxItem sender, bool e)
        {
            setStressIconsVisible(e);
        };
        SubMenus._fuelIconsVisibleCheckbox.CheckboxEvent += delegate (NativeUI.UIMenuCheckboxItem sender, bool e)
        {
            setFuelIconsVisible(e);
        };
        SubMenus._batteryIconsVisibleCheckbox.CheckboxEvent += delegate (NativeUI.UIMenuCheckboxItem sender, bool e)
        {
            setBatteryIconsVisible(e);
        };
        SubMenus._seatBeltIconsVisibleCheckbox.CheckboxEvent += delegate (NativeUI.UIMenuCheckboxItem sender, bool e)
        {
            setSeatBeltIconsVisible(e);
        };
        SubMenus._engineIconsVisibleCheckbox.CheckboxEvent += delegate (NativeUI.UIMenuCheckboxItem sender, bool e)
        {
            setEngineIconsVisible(e);
        };
        SubMenus._bodyHealthBarsVisibleCheckbox.CheckboxEvent += delegate (NativeUI.UIMenuCheckboxItem sender, bool e)
        {
            setBodyHealthBarsVisible(e);
        };
        SubMenus._lightIconsVisibleCheckbox.CheckboxEvent += delegate (NativeUI.UIMenuCheckboxItem sender, bool e)
        {
            setLightIconsVisible(e);
        };
        SubMenus._mainIconsVisibleCheckbox.CheckboxEvent += delegate (NativeUI.UIMenuCheckboxItem sender, bool e)
        {
            setMainIconsVisible(e);
        };
        // The X and Y lists come in pairs, item and item2 for health through item27 and item28 for
        // main, in the same order as the checkboxes. All use EvenlySpacedValues(0f, 1f) for both
        // the entries and the starting lookup.
        NativeUI.UIMenuListItem item = new NativeUI.UIMenuListItem("X Position", EvenlySpacedValues(0f, 1f).Select(x => (object)x).ToList(), FindClosestIndex(EvenlySpacedValues(0f, 1f), hud.healthIconPosX));
        NativeUI.UIMenuListItem item2 = new NativeUI.UIMenuListItem("Y Position", EvenlySpacedValues(0f, 1f).Select(x => (object)x).ToList(), FindClosestIndex(EvenlySpacedValues(0f, 1f), hud.healthIconPosY));
        NativeUI.UIMenuListItem item3 = new NativeUI.UIMenuListItem("X Position", EvenlySpacedValues(0f, 1f).Select(x => (object)x).ToList(), FindClosestIndex(EvenlySpacedValues(0f, 1f), hud.armourIconPosX));
        NativeUI.UIMenuListItem item4 = new NativeUI.UIMenuListItem("Y Position", EvenlySpacedValues(0f, 1f).Select(x => (object)x).ToList(), FindClosestIndex(EvenlySpacedValues(0f, 1f), hud.armourIconPosY));
        NativeUI.UIMenuListItem item5 = new NativeUI.UIMenuListItem("X Position", EvenlySpacedValues(0f, 1f).Select(x => (object)x).ToList(), FindClosestIndex(EvenlySpacedValues(0f, 1f), hud.hungerIconPosX));
        NativeUI.UIMenuListItem item6 = new NativeUI.UIMenuListItem("Y Position", EvenlySpacedValues(0f, 1f).Select(x => (object)x).ToList(), FindClosestIndex(EvenlySpacedValues(0f, 1f), hud.hungerIconPosY));
        NativeUI.UIMenuListItem item7 = new NativeUI.UIMenuListItem("X Position", EvenlySpacedValues(0f, 1f).Select(x => (object)x).ToList(), FindClosestIndex(EvenlySpacedValues(0f, 1f), hud.thirstIconPosX));
        NativeUI.UIMenuListItem item8 = new NativeUI.UIMenuListItem("Y Position", EvenlySpacedValues(0f, 1f).Select(x => (object)x).ToList(), FindClosestIndex(EvenlySpacedValues(0f, 1f), hud.thirstIconPosY));
        NativeUI.UIMenuListItem item9 = new NativeUI.UIMenuListItem("X Position", EvenlySpacedValues(0f, 1f).Select(x => (object)x).ToList(), FindClosestIndex(EvenlySpacedValues(0f, 1f), hud.runningIconPosX));
        NativeUI.UIMenuListItem item10 = new NativeUI.UIMenuListItem("Y Position", EvenlySpacedValues(0f, 1f).Select(x => (object)x).ToList(), FindClosestIndex(EvenlySpacedValues(0f, 1f), hud.runningIconPosY));
        NativeUI.UIMenuListItem item11 = new NativeUI.UIMenuListItem("X Position", EvenlySpacedValues(0f, 1f).Select(x => (object)x).ToList(), FindClosestIndex(EvenlySpacedValues(0f, 1f), hud.lungIconPosX));
        NativeUI.UIMenuListItem item12 = new NativeUI.UIMenuListItem("Y Position", EvenlySpacedValues(0f, 1f).Select(x => (object)x).ToList(), FindClosestIndex(EvenlySpacedValues(0f, 1f), hud.lungIconPosY));
        NativeUI.UIMenuListItem item13 = new NativeUI.UIMenuListItem("X Position", EvenlySpacedValues(0f, 1f).Select(x => (object)x).ToList(), FindClosestIndex(EvenlySpacedValues(0f, 1f), hud.stressIconPosX));
        NativeUI.UIMenuListItem item14 = new NativeUI.UIMenuListItem("Y Position", EvenlySpacedValues(0f, 1f).Select(x => (object)x).ToList(), FindClosestIndex(EvenlySpacedValues(0f, 1f), hud.stressIconPosY));
        NativeUI.UIMenuListItem item15 = new NativeUI.UIMenuListItem("X Position", EvenlySpacedValues(0f, 1f).Select(x => (object)x).ToList(), FindClosestIndex(EvenlySpacedValues(0f, 1f), hud.fuelIconPosX));
        NativeUI.UIMenuListItem item16 = new NativeUI.UIMenuListItem("Y Position", EvenlySpacedValues(0f, 1f).Select(x => (object)x).ToList(), FindClosestIndex(EvenlySpacedValues(0f, 1f), hud.fuelIconPosY));
        NativeUI.UIMenuListItem item17 = new NativeUI.UIMenuListItem("X Position", EvenlySpacedValues(0f, 1f).Select(x => (object)x).ToList(), FindClosestIndex(EvenlySpacedValues(0f, 1f), hud.batteryIconPosX));
        NativeUI.UIMenuListItem item18 = new NativeUI.UIMenuListItem("Y Position", EvenlySpacedValues(0f, 1f).Select(x => (object)x).ToList(), FindClosestIndex(EvenlySpacedValues(0f, 1f), hud.batteryIconPosY));
        NativeUI.UIMenuListItem item19 = new NativeUI.UIMenuListItem("X Position", EvenlySpacedValues(0f, 1f).Select(x => (object)x).ToList(), FindClosestIndex(EvenlySpacedValues(0f, 1f), hud.seatBeltIconPosX));
        NativeUI.UIMenuListItem item20 = new NativeUI.UIMenuListItem("Y Position", EvenlySpacedValues(0f, 1f).Select(x => (object)x).ToList(), FindClosestIndex(EvenlySpacedValues(0f, 1f), hud.seatBeltIconPosY));
        NativeUI.UIMenuListItem item21 = new NativeUI.UIMenuListItem("X Position", EvenlySpacedValues(0f, 1f).Select(x => (object)x).ToList(), FindClosestIndex(EvenlySpacedValues(0f, 1f), hud.engineIconPosX));
        NativeUI.UIMenuListItem item22 = new NativeUI.UIMenuListItem("Y Position", EvenlySpacedValues(0f, 1f).Select(x => (object)x).ToList(), FindClosestIndex(EvenlySpacedValues(0f, 1f), hud.engineIconPosY));
        NativeUI.UIMenuListItem item23 = new NativeUI.UIMenuListItem("X Position", EvenlySpacedValues(0f, 1f).Select(x => (object)x).ToList(), FindClosestIndex(EvenlySpacedValues(0f, 1f), hud.bodyhealthIconPosX));
        NativeUI.UIMenuListItem item24 = new NativeUI.UIMenuListItem("Y Position", EvenlySpacedValues(0f, 1f).Select(x => (object)x).ToList(), FindClosestIndex(EvenlySpacedValues(0f, 1f), hud.bodyhealthIconPosY));
        NativeUI.UIMenuListItem item25 = new NativeUI.UIMenuListItem("X Position", EvenlySpacedValues(0f, 1f).Select(x => (object)x).ToList(), FindClosestIndex(EvenlySpacedValues(0f, 1f), hud.lightIconPosX));
        NativeUI.UIMenuListItem item26 = new NativeUI.UIMenuListItem("Y Position", EvenlySpacedValues(0f, 1f).Select(x => (object)x).ToList(), FindClosestIndex(EvenlySpacedValues(0f, 1f), hud.lightIconPosY));
        NativeUI.UIMenuListItem item27 = new NativeUI.UIMenuListItem("X Position", EvenlySpacedValues(0f, 1f).Select(x => (object)x).ToList(), FindClosestIndex(EvenlySpacedValues(0f, 1f), hud.mainIconPosX));
        NativeUI.UIMenuListItem item28 = new NativeUI.UIMenuListItem("Y Position", EvenlySpacedValues(0f, 1f).Select(x => (object)x).ToList(), FindClosestIndex(EvenlySpacedValues(0f, 1f), hud.mainIconPosY));
        // These handlers only set the hud field. None of them calls SaveConfig.
        item.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            // Unboxes the selected float from item.Items. The cast depends on EvenlySpacedValues
            // filling the list with floats.
            hud.healthIconPosX = (float)item.Items[item.Index];
        };
        item2.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            hud.healthIconPosY = (float)item2.Items[item2.Index];
        };
        item3.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            hud.armourIconPosX = (float)item3.Items[item3.Index];
        };
        item4.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            hud.armourIconPosY = (float)item4.Items[item4.Index];
        };
        item5.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            hud.hungerIconPosX = (float)item5.Items[item5.Index];
        };
        item6.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            hud.hungerIconPosY = (float)item6.Items[item6.Index];
        };
        item7.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            hud.thirstIconPosX = (float)item7.Items[item7.Index];
        };
        item8.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            hud.thirstIconPosY = (float)item8.Items[item8.Index];
        };
        item9.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            hud.runningIconPosX = (float)item9.Items[item9.Index];
        };
        item10.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            hud.runningIconPosY = (float)item10.Items[item10.Index];
        };
        item11.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            hud.lungIconPosX = (float)item11.Items[item11.Index];
        };
        item12.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            hud.lungIconPosY = (float)item12.Items[item12.Index];
        };
        item13.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            hud.stressIconPosX = (float)item13.Items[item13.Index];
        };
        item14.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            hud.stressIconPosY = (float)item14.Items[item14.Index];
        };
        item15.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            hud.fuelIconPosX = (float)item15.Items[item15.Index];
        };
        item16.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            hud.fuelIconPosY = (float)item16.Items[item16.Index];
        };
        item17.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            hud.batteryIconPosX = (float)item17.Items[item17.Index];
        };
        item18.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            hud.batteryIconPosY = (float)item18.Items[item18.Index];
        };
        item19.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            hud.seatBeltIconPosX = (float)item19.Items[item19.Index];
        };
        item20.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            hud.seatBeltIconPosY = (float)item20.Items[item20.Index];
        };
        item21.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            hud.engineIconPosX = (float)item21.Items[item21.Index];
        };
        item22.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            hud.engineIconPosY = (float)item22.Items[item22.Index];
        };
        item23.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            hud.bodyhealthIconPosX = (float)item23.Items[item23.Index];
        };
        item24.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            hud.bodyhealthIconPosY = (float)item24.Items[item24.Index];
        };
        item25.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            hud.lightIconPosX = (float)item25.Items[item25.Index];
        };
        item26.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            hud.lightIconPosY = (float)item26.Items[item26.Index];
        };
        item27.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            hud.mainIconPosX = (float)item27.Items[item27.Index];
        };
        item28.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            hud.mainIconPosY = (float)item28.Items[item28.Index];
        };
        // Each icon menu gets its checkbox first, then X, then Y. The checkbox fields read here
        // must already hold the items assigned above.
        SubMenus._healthIconsMenu.AddItem(SubMenus._healthIconsVisibleCheckbox);
        SubMenus._healthIconsMenu.AddItem(item);
        SubMenus._healthIconsMenu.AddItem(item2);
        SubMenus._armourIconsMenu.AddItem(SubMenus._armourIconsVisibleCheckbox);
        SubMenus._armourIconsMenu.AddItem(item3);
        SubMenus._armourIconsMenu.AddItem(item4);
        SubMenus._hungerIconsMenu.AddItem(SubMenus._hungerIconsVisibleCheckbox);
        SubMenus._hungerIconsMenu.AddItem(item5);
        SubMenus._hungerIconsMenu.AddItem(item6);
        SubMenus._thirstIconsMenu.AddItem(SubMenus._thirstIconsVisibleCheckbox);
        SubMenus._thirstIconsMenu.AddItem(item7);
        SubMenus._thirstIconsMenu.AddItem(item8);
        SubMenus._runningIconsMenu.AddItem(SubMenus._runningIconsVisibleCheckbox);
        SubMenus._runningIconsMenu.AddItem(item9);
        SubMenus._runningIconsMenu.AddItem(item10);
        SubMenus._lungIconsMenu.AddItem(SubMenus._lungIconsVisibleCheckbox);
        SubMenus._lungIconsMenu.AddItem(item11);
        SubMenus._lungIconsMenu.AddItem(item12);
        SubMenus._stressIconsMenu.AddItem(SubMenus._stressIconsVisibleCheckbox);
        SubMenus._stressIconsMenu.AddItem(item13);
        SubMenus._stressIconsMenu.AddItem(item14);
        SubMenus._fuelIconsMenu.AddItem(SubMenus._fuelIconsVisibleCheckbox);
        SubMenus._fuelIconsMenu.AddItem(item15);
        SubMenus._fuelIconsMenu.AddItem(item16);
        SubMenus._batteryIconsMenu.AddItem(SubMenus._batteryIconsVisibleCheckbox);
        SubMenus._batteryIconsMenu.AddItem(item17);
        SubMenus._batteryIconsMenu.AddItem(item18);
        SubMenus._seatBeltIconsMenu.AddItem(SubMenus._seatBeltIconsVisibleCheckbox);
        SubMenus._seatBeltIconsMenu.AddItem(item19);
        SubMenus._seatBeltIconsMenu.AddItem(item20);
        SubMenus._engineIconsMenu.AddItem(SubMenus._engineIconsVisibleCheckbox);
        SubMenus._engineIconsMenu.AddItem(item21);
        SubMenus._engineIconsMenu.AddItem(item22);
        SubMenus._bodyHealthBarsMenu.AddItem(SubMenus._bodyHealthBarsVisibleCheckbox);
        SubMenus._bodyHealthBarsMenu.AddItem(item23);
        SubMenus._bodyHealthBarsMenu.AddItem(item24);
        SubMenus._lightIconsMenu.AddItem(SubMenus._lightIconsVisibleCheckbox);
        SubMenus._lightIconsMenu.AddItem(item25);
        SubMenus._lightIconsMenu.AddItem(item26);
        SubMenus._mainIconsMenu.AddItem(SubMenus._mainIconsVisibleCheckbox);
        SubMenus._mainIconsMenu.AddItem(item27);
        SubMenus._mainIconsMenu.AddItem(item28);
    }

    /// <summary>
    /// Two lists, labelled Width and Height, that write hud.armourBarPosX and hud.armourBarPosY.
    /// Each is saved on change, and a sync handler on the first item runs before its save.
    /// </summary>
    public void FillArmourBarMenu()
    {
        NativeUI.UIMenuListItem item = new NativeUI.UIMenuListItem("Width", EvenlySpacedValues(0.01f, 1f).Select(x => (object)x).ToList(), FindClosestIndex(EvenlySpacedValues(0.01f, 1f), hud.armourBarPosX));
        NativeUI.UIMenuListItem item2 = new NativeUI.UIMenuListItem("Height", EvenlySpacedValues(0.01f, 1f).Select(x => (object)x).ToList(), FindClosestIndex(EvenlySpacedValues(0.01f, 1f), hud.armourBarPosY));
        // Builds the sync list by stepping from 0.01f in steps of 0.01f while num <= 1f and
        // rounding each value to three places. For example, the second step holds roughly 0.02f
        // and is stored as 0.02. Float addition gathers small errors, so whether the last step
        // lands at or just past 1 decides whether 1 is included. list[index] only works while this
        // list is at least as long as item's entries.
        List<float> list = new List<float>();
        for (float num = 0.01f; num <= 1f; num += 0.01f)
            list.Add((float)Math.Round(num, 3));
        // Added before the save handler, so hud.armourBarPosX still holds the old value when it is
        // passed along with the new one.
        item.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            float value = list[index];
            SyncListItemIndex(item, 0.01f, 1f, value, hud.armourBarPosX);
            SyncListItemIndex(item2, 0.01f, 1f, value, hud.armourBarPosY);
        };
        item.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            // Unboxes the chosen entry and saves at once, so each left or right step in the list
            // writes the config.
            hud.armourBarPosX = (float)item.Items[item.Index];
            hud.SaveConfig();
        };
        item2.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            hud.armourBarPosY = (float)item2.Items[item2.Index];
            hud.SaveConfig();
        };
        SubMenus._armourBarMenu.AddItem(item);
        SubMenus._armourBarMenu.AddItem(item2);
    }

    /// <summary>
    /// Same layout as the armour bar menu, bound to hud.hungerBarPosX and hud.hungerBarPosY.
    /// </summary>
    public void FillHungerBarMenu()
    {
        NativeUI.UIMenuListItem item = new NativeUI.UIMenuListItem("Width", EvenlySpacedValues(0.01f, 1f).Select(x => (object)x).ToList(), FindClosestIndex(EvenlySpacedValues(0.01f, 1f), hud.hungerBarPosX));
        NativeUI.UIMenuListItem item2 = new NativeUI.UIMenuListItem("Height", EvenlySpacedValues(0.01f, 1f).Select(x => (object)x).ToList(), FindClosestIndex(EvenlySpacedValues(0.01f, 1f), hud.hungerBarPosY));
        List<float> list = new List<float>();
        // Rounding keeps the stored steps at three places. After three additions num is close to
        // 0.03f, and Math.Round stores 0.03.
        for (float num = 0.01f; num <= 1f; num += 0.01f)
            list.Add((float)Math.Round(num, 3));
        item.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            float value = list[index];
            SyncListItemIndex(item, 0.01f, 1f, value, hud.hungerBarPosX);
            SyncListItemIndex(item2, 0.01f, 1f, value, hud.hungerBarPosY);
        };
        // The field is set before SaveConfig, so the saved file holds the new value.
        item.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            hud.hungerBarPosX = (float)item.Items[item.Index];
            hud.SaveConfig();
        };
        item2.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            hud.hungerBarPosY = (float)item2.Items[item2.Index];
            hud.SaveConfig();
        };
        SubMenus._hungerBarMenu.AddItem(item);
        SubMenus._hungerBarMenu.AddItem(item2);
    }

    /// <summary>
    /// Same layout as the armour bar menu, bound to hud.thirstBarPosX and hud.thirstBarPosY.
    /// </summary>
    public void FillThirstBarMenu()
    {
        NativeUI.UIMenuListItem item = new NativeUI.UIMenuListItem("Width", EvenlySpacedValues(0.01f, 1f).Select(x => (object)x).ToList(), FindClosestIndex(EvenlySpacedValues(0.01f, 1f), hud.thirstBarPosX));
        NativeUI.UIMenuListItem item2 = new NativeUI.UIMenuListItem("Height", EvenlySpacedValues(0.01f, 1f).Select(x => (object)x).ToList(), FindClosestIndex(EvenlySpacedValues(0.01f, 1f), hud.thirstBarPosY));
        // The loop is local to this method, so each menu builds its own copy of the stepped list
        // for its sync handler.
        List<float> list = new List<float>();
        for (float num = 0.01f; num <= 1f; num += 0.01f)
            list.Add((float)Math.Round(num, 3));
        item.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            float value = list[index];
            SyncListItemIndex(item, 0.01f, 1f, value, hud.thirstBarPosX);
            SyncListItemIndex(item2, 0.01f, 1f, value, hud.thirstBarPosY);
        };
        item.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            // The field is set first and then saved, so the config holds the new thirstBarPosX.
            hud.thirstBarPosX = (float)item.Items[item.Index];
            hud.SaveConfig();
        };
        item2.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            hud.thirstBarPosY = (float)item2.Items[item2.Index];
        };
        SubMenus._thirstBarMenu.AddItem(item);
        SubMenus._thirstBarMenu.AddItem(item2);
    }

    /// <summary>
    /// Same layout as the armour bar menu, bound to hud.fuelBarPosX and hud.fuelBarPosY.
    /// </summary>
    public void FillFuelBarMenu()
    {
        NativeUI.UIMenuListItem item = new NativeUI.UIMenuListItem("Width", EvenlySpacedValues(0.01f, 1f).Select(x => (object)x).ToList(), FindClosestIndex(EvenlySpacedValues(0.01f, 1f), hud.fuelBarPosX));
        NativeUI.UIMenuListItem item2 = new NativeUI.UIMenuListItem("Height", EvenlySpacedValues(0.01f, 1f).Select(x => (object)x).ToList(), FindClosestIndex(EvenlySpacedValues(0.01f, 1f), hud.fuelBarPosY));
        List<float> list = new List<float>();
        // num is a float, so the number of steps is set by comparing the running sum with 1f, not
        // by a fixed count. Each value is rounded before it is stored.
        for (float num = 0.01f; num <= 1f; num += 0.01f)
            list.Add((float)Math.Round(num, 3));
        item.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            // value comes from this local list, not from item.Items, so the handler depends on the
            // two lists lining up by index.
            float value = list[index];
            SyncListItemIndex(item, 0.01f, 1f, value, hud.fuelBarPosX);
            SyncListItemIndex(item2, 0.01f, 1f, value, hud.fuelBarPosY);
        };
        item.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            // Added second, so it runs after the sync handler. hud.fuelBarPosX changes only once
            // SyncListItemIndex has been given the old value.
            hud.fuelBarPosX = (float)item.Items[item.Index];
            hud.SaveConfig();
        };
        item2.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            hud.fuelBarPosY = (float)item2.Items[item2.Index];
            hud.SaveConfig();
        };
        SubMenus._fuelBarMenu.AddItem(item);
        SubMenus._fuelBarMenu.AddItem(item2);
    }

    /// <summary>
    /// Same layout as the armour bar menu, bound to hud.batteryBarPosX and hud.batteryBarPosY.
    /// </summary>
    public void FillBatteryBarMenu()
    {
        NativeUI.UIMenuListItem item = new NativeUI.UIMenuListItem("Width", EvenlySpacedValues(0.01f, 1f).Select(x => (object)x).ToList(), FindClosestIndex(EvenlySpacedValues(0.01f, 1f), hud.batteryBarPosX));
        NativeUI.UIMenuListItem item2 = new NativeUI.UIMenuListItem("Height", EvenlySpacedValues(0.01f, 1f).Select(x => (object)x).ToList(), FindClosestIndex(EvenlySpacedValues(0.01f, 1f), hud.batteryBarPosY));
        List<float> list = new List<float>();
        // Stepped list for the sync handler. The first entry is 0.01, and each later entry adds
        // about 0.01 before rounding to three places.
        for (float num = 0.01f; num <= 1f; num += 0.01f)
            list.Add((float)Math.Round(num, 3));
        item.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            float value = list[index];
            SyncListItemIndex(item, 0.01f, 1f, value, hud.batteryBarPosX);
            SyncListItemIndex(item2, 0.01f, 1f, value, hud.batteryBarPosY);
        };
        item.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            // Reads the new selection through item.Index, then saves. Both battery bar fields are
            // saved by their own handlers.
            hud.batteryBarPosX = (float)item.Items[item.Index];
            hud.SaveConfig();
        };
        item2.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            hud.batteryBarPosY = (float)item2.Items[item2.Index];
            hud.SaveConfig();
        };
        SubMenus._batteryBarMenu.AddItem(item);
        SubMenus._batteryBarMenu.AddItem(item2);
    }

    /// <summary>
    /// Same layout as the armour bar menu, bound to hud.seatBeltBarPosX and hud.seatBeltBarPosY.
    /// </summary>
    public void FillSeatBeltBarMenu()
    {
        NativeUI.UIMenuListItem item = new NativeUI.UIMenuListItem("Width", EvenlySpacedValues(0.01f, 1f).Select(x => (object)x).ToList(), FindClosestIndex(EvenlySpacedValues(0.01f, 1f), hud.seatBeltBarPosX));
        NativeUI.UIMenuListItem item2 = new NativeUI.UIMenuListItem("Height", EvenlySpacedValues(0.01f, 1f).Select(x => (object)x).ToList(), FindClosestIndex(EvenlySpacedValues(0.01f, 1f), hud.seatBeltBarPosY));
        List<float> list = new List<float>();
        // Only the sync handler's list[index] lookup uses this list; the save handlers read
        // item.Items instead.
        for (float num = 0.01f; num <= 1f; num += 0.01f)
            list.Add((float)Math.Round(num, 3));
        item.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            float value = list[index];
            SyncListItemIndex(item, 0.01f, 1f, value, hud.seatBeltBarPosX);
            SyncListItemIndex(item2, 0.01f, 1f, value, hud.seatBeltBarPosY);
        };
        item.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            // Saving on every change means scrolling through the list writes the config once per
            // step passed.
            hud.seatBeltBarPosX = (float)item.Items[item.Index];
            hud.SaveConfig();
        };
        item2.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            hud.seatBeltBarPosY = (float)item2.Items[item2.Index];
            hud.SaveConfig();
        };
        SubMenus._seatBeltBarMenu.AddItem(item);
        SubMenus._seatBeltBarMenu.AddItem(item2);
    }

    /// <summary>
    /// Same layout as the armour bar menu, bound to hud.engineBarPosX and hud.engineBarPosY.
    /// </summary>
    public void FillEngineBarMenu()
    {
        NativeUI.UIMenuListItem item = new NativeUI.UIMenuListItem("Width", EvenlySpacedValues(0.01f, 1f).Select(x => (object)x).ToList(), FindClosestIndex(EvenlySpacedValues(0.01f, 1f), hud.engineBarPosX));
        NativeUI.UIMenuListItem item2 = new NativeUI.UIMenuListItem("Height", EvenlySpacedValues(0.01f, 1f).Select(x => (object)x).ToList(), FindClosestIndex(EvenlySpacedValues(0.01f, 1f), hud.engineBarPosY));
        List<float> list = new List<float>();
        // Rounded stepped list, indexed by the sync handler with the selected index of the first
        // item.
        for (float num = 0.01f; num <= 1f; num += 0.01f)
            list.Add((float)Math.Round(num, 3));
        item.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            float value = list[index];
            // Both calls get the bounds 0.01f to 1f, the same range as the list and the items'
            // entries.
            SyncListItemIndex(item, 0.01f, 1f, value, hud.engineBarPosX);
            SyncListItemIndex(item2, 0.01f, 1f, value, hud.engineBarPosY);
        };
        item.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            // Added after the sync handler, so hud.engineBarPosX is replaced only after the sync
            // step.
            hud.engineBarPosX = (float)item.Items[item.Index];
            hud.SaveConfig();
        };
        item2.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            hud.engineBarPosY = (float)item2.Items[item2.Index];
            hud.SaveConfig();
        };
        SubMenus._engineBarMenu.AddItem(item);
        SubMenus._engineBarMenu.AddItem(item2);
    }

    /// <summary>
    /// Same layout as the armour bar menu, bound to hud.bodyhealthBarPosX and
    /// hud.bodyhealthBarPosY.
    /// </summary>
    public void FillBodyHealthBarMenu()
    {
        NativeUI.UIMenuListItem item = new NativeUI.UIMenuListItem("Width", EvenlySpacedValues(0.01f, 1f).Select(x => (object)x).ToList(), FindClosestIndex(EvenlySpacedValues(0.01f, 1f), hud.bodyhealthBarPosX));
        NativeUI.UIMenuListItem item2 = new NativeUI.UIMenuListItem("Height", EvenlySpacedValues(0.01f, 1f).Select(x => (object)x).ToList(), FindClosestIndex(EvenlySpacedValues(0.01f, 1f), hud.bodyhealthBarPosY));
        List<float> list = new List<float>();
        // The same stepping loop as the other bar menus. It must yield at least as many entries as
        // EvenlySpacedValues(0.01f, 1f) gives the first item.
        for (float num = 0.01f; num <= 1f; num += 0.01f)
            list.Add((float)Math.Round(num, 3));
        item.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            float value = list[index];
            SyncListItemIndex(item, 0.01f, 1f, value, hud.bodyhealthBarPosX);
            SyncListItemIndex(item2, 0.01f, 1f, value, hud.bodyhealthBarPosY);
        };
        item.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            // The unbox with (float) depends on the entries being boxed floats from
            // EvenlySpacedValues.
            hud.bodyhealthBarPosX = (float)item.Items[item.Index];
            hud.SaveConfig();
        };
        item2.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            hud.bodyhealthBarPosY = (float)item2.Items[item2.Index];
            hud.SaveConfig();
        };
        SubMenus._bodyHealthBarMenu.AddItem(item);
        SubMenus._bodyHealthBarMenu.AddItem(item2);
    }

    /// <summary>
    /// Same layout as the armour bar menu, bound to hud.lightBarPosX and hud.lightBarPosY.
    /// </summary>
    public void FillLightBarMenu()
    {
        NativeUI.UIMenuListItem item = new NativeUI.UIMenuListItem("Width", EvenlySpacedValues(0.01f, 1f).Select(x => (object)x).ToList(), FindClosestIndex(EvenlySpacedValues(0.01f, 1f), hud.lightBarPosX));
        NativeUI.UIMenuListItem item2 = new NativeUI.UIMenuListItem("Height", EvenlySpacedValues(0.01f, 1f).Select(x => (object)x).ToList(), FindClosestIndex(EvenlySpacedValues(0.01f, 1f), hud.lightBarPosY));
        List<float> list = new List<float>();
        // Each value is rounded to three places before it is stored, so the sync handler sees
        // steps like 0.01, 0.02 and 0.03.
        for (float num = 0.01f; num <= 1f; num += 0.01f)
            list.Add((float)Math.Round(num, 3));
        item.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            float value = list[index];
            SyncListItemIndex(item, 0.01f, 1f, value, hud.lightBarPosX);
            SyncListItemIndex(item2, 0.01f, 1f, value, hud.lightBarPosY);
        };
        item.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            // Stores the chosen X value and saves straight away.
            hud.lightBarPosX = (float)item.Items[item.Index];
            hud.SaveConfig();
        };
        item2.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            hud.lightBarPosY = (float)item2.Items[item2.Index];
            hud.SaveConfig();
        };
        SubMenus._lightBarMenu.AddItem(item);
        SubMenus._lightBarMenu.AddItem(item2);
    }

    /// <summary>
    /// Same layout as the armour bar menu, bound to hud.mainBarPosX and hud.mainBarPosY.
    /// </summary>
    public void FillMainBarMenu()
    {
        NativeUI.UIMenuListItem item = new NativeUI.UIMenuListItem("Width", EvenlySpacedValues(0.01f, 1f).Select(x => (object)x).ToList(), FindClosestIndex(EvenlySpacedValues(0.01f, 1f), hud.mainBarPosX));
        NativeUI.UIMenuListItem item2 = new NativeUI.UIMenuListItem("Height", EvenlySpacedValues(0.01f, 1f).Select(x => (object)x).ToList(), FindClosestIndex(EvenlySpacedValues(0.01f, 1f), hud.mainBarPosY));
        List<float> list = new List<float>();
        // Local stepped list captured by the sync handler below and read with list[index].
        for (float num = 0.01f; num <= 1f; num += 0.01f)
            list.Add((float)Math.Round(num, 3));
        item.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            float value = list[index];
            SyncListItemIndex(item, 0.01f, 1f, value, hud.mainBarPosX);
            SyncListItemIndex(item2, 0.01f, 1f, value, hud.mainBarPosY);
        };
        item.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            // Runs after the sync handler because it was added later, then saves the new
            // hud.mainBarPosX.
            hud.mainBarPosX = (float)item.Items[item.Index];
            hud.SaveConfig();
        };
        item2.OnListChanged += delegate (NativeUI.UIMenuListItem sender, int index)
        {
            hud.mainBarPosY = (float)item2.Items[item2.Index];
            hud.SaveConfig();
        };
        // The first item is added above the second, in the order they were built.
        SubMenus._mainBarMenu.AddItem(item);
        SubMenus._mainBarMenu.AddItem(item2);
    }
}
