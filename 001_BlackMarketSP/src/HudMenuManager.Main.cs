/*
 * Builds the HUD settings menu tree once, in the constructor. Each menu is made through NewMenu,
 * which registers it in the shared menu pool, and AddSubMenu hangs it under mainMenu behind an
 * item with a label. Menus that other partial files fill are stored in instance fields or in the
 * static SubMenus fields before the calls that fill them run. The Presets submenu turns a table of
 * labels and actions into items that run their action when activated. EvenlySpacedValues divides
 * the range into 99 equal steps, so ScaleValues runs 0.1, about 0.1192, about 0.1384, and so on up
 * to 2, and FindClosestIndex hands a boxed copy of a float list to the overload that takes
 * objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NativeUI;

// The settings menu of VHud_Mod: the HUD script it edits (hud), the menu pool (menuPool), and the one root menu that
// ToggleHudMenu shows. Each group of settings comes from the fullest of the partial files' copies.
public partial class HudMenuManager
{
    /// <summary>
    /// Both fields are readonly and are set only by the constructor, so the manager keeps the same
    /// HUD object and pool for its whole life.
    /// </summary>
    private readonly VHud_Mod hud;
    private readonly MenuPool menuPool;
    /// <summary>
    /// The constructor hangs 15 items on this root, in the order of its AddSubMenu calls: Sizes
    /// first, then the position menus, the six speedometer menus, colours, Misc, the two visibility
    /// menus and Presets last.
    /// </summary>
    private UIMenu mainMenu;

    // The menus HudMenuManager.StatusMenu.cs fills (SetupStatusMenu).
    private UIMenu optionsMenu;
    private UIMenu StatusMenu;
    private UIMenu CornerZoneMenu;
    private UIMenu ArrowIconsMenu;
    private UIMenu StatusPosMenu;

    // The menus and checkboxes HudMenuManager.SpeedometerItems.cs fills and reads.
    private static class SubMenus
    {
        /// <summary>
        /// These fields are static, so every HudMenuManager instance shares them, and a second
        /// constructor call would overwrite them with that instance's new menus.
        /// </summary>
        public static UIMenu _gearPositionMenu, _unitMenu, _speedNumberMenu, _speedBarMenu, _mileageHeaderMenu, _minimapBorderMenu;
        public static UIMenu _armourBarMenu, _armourIconsMenu, _batteryBarMenu, _batteryIconsMenu, _bodyHealthBarMenu, _bodyHealthBarsMenu, _engineBarMenu, _engineIconsMenu, _fuelBarMenu, _fuelIconsMenu, _healthIconsMenu, _hungerBarMenu, _hungerIconsMenu, _lightBarMenu, _lightIconsMenu, _lungIconsMenu, _mainBarMenu, _mainIconsMenu, _runningIconsMenu, _seatBeltBarMenu, _seatBeltIconsMenu, _stressIconsMenu, _thirstBarMenu, _thirstIconsMenu;
        /// <summary>
        /// Static reference fields start as null, and this constructor assigns none of these
        /// checkboxes, so any read before they are set gets null.
        /// </summary>
        public static UIMenuCheckboxItem _armourIconsVisibleCheckbox, _batteryIconsVisibleCheckbox, _bodyHealthBarsVisibleCheckbox, _engineIconsVisibleCheckbox, _fuelIconsVisibleCheckbox, _healthIconsVisibleCheckbox, _hungerIconsVisibleCheckbox, _lightIconsVisibleCheckbox, _lungIconsVisibleCheckbox, _mainIconsVisibleCheckbox, _runningIconsVisibleCheckbox, _seatBeltIconsVisibleCheckbox, _stressIconsVisibleCheckbox, _thirstIconsVisibleCheckbox;
    }

    /// <summary>
    /// The two parameters are stored before any menu is built, because NewMenu adds each menu to
    /// menuPool and needs the pool already set.
    /// </summary>
    public HudMenuManager(VHud_Mod bze, MenuPool bzd)
    {
        this.hud = bze;
        this.menuPool = bzd;

        // The root is made first so that each later AddSubMenu call already has its parent.
        mainMenu = NewMenu("HUD settings");
        AddSubMenu(mainMenu, "Sizes", interfaceMenu());
        AddSubMenu(mainMenu, "Bar positions", CreateModOptionsMenu());
        AddSubMenu(mainMenu, "Icon positions", PageMenuIconSize());

        // These five menus are created before SetupMenu runs, so the fields hold menus when it
        // fills them; of the five, only CornerZoneMenu gets an item on mainMenu in this
        // constructor.
        optionsMenu = NewMenu("Options");
        StatusMenu = NewMenu("Status");
        CornerZoneMenu = NewMenu("Text and cash positions");
        ArrowIconsMenu = NewMenu("Icons");
        StatusPosMenu = NewMenu("Status position");
        SetupMenu();
        // This item is bound after SetupMenu, so CornerZoneMenu is filled before it becomes
        // reachable; it is the fourth item of the root.
        AddSubMenu(mainMenu, "Text and cash positions", CornerZoneMenu);

        // Each SubMenus field must hold its menu before the Fill calls below, which work through
        // these static fields rather than through parameters.
        SubMenus._gearPositionMenu = NewMenu("Gear");
        SubMenus._unitMenu = NewMenu("Speed unit");
        SubMenus._speedNumberMenu = NewMenu("Speed number");
        SubMenus._speedBarMenu = NewMenu("Speed bar");
        SubMenus._mileageHeaderMenu = NewMenu("Mileage header");
        SubMenus._minimapBorderMenu = NewMenu("Minimap border");
        FillGearMenu(); FillUnitMenu(); FillSpeedNumberMenu(); FillSpeedBarMenu(); FillMileageHeaderMenu(); FillMinimapBorderMenu();
        AddSubMenu(mainMenu, "Gear", SubMenus._gearPositionMenu);
        AddSubMenu(mainMenu, "Speed unit", SubMenus._unitMenu);
        AddSubMenu(mainMenu, "Speed number", SubMenus._speedNumberMenu);
        AddSubMenu(mainMenu, "Speed bar", SubMenus._speedBarMenu);
        AddSubMenu(mainMenu, "Mileage header", SubMenus._mileageHeaderMenu);
        AddSubMenu(mainMenu, "Minimap border", SubMenus._minimapBorderMenu);

        // These builders return the finished menus, which are bound as they come back, just as the
        // size and position menus above are.
        AddSubMenu(mainMenu, "Bar colours", CreateColorSubMenu());
        AddSubMenu(mainMenu, "Misc", CreateMiscSubMenu());
        AddSubMenu(mainMenu, "HUD visibility", CreateHudToggleSubMenu());
        AddSubMenu(mainMenu, "Icon visibility", CreateIconHudSubMenu());
        AddSubMenu(mainMenu, "Presets", PresetsMenu());
    }

    // The layout, cash and speedometer presets (HudMenuManager.SubMenus.cs, VHud.HudMenuManager.cs), one item each.
    private UIMenu PresetsMenu()
    {
        var menu = NewMenu("Presets");
        // The cast on the last entry gives the array its element type, (string, Action). The other
        // entries' method groups have no type of their own, so each converts to Action to match.
        var list = new[]
        {
            ("Load config one", DoLoadConfigOne), ("Heart type 1", LoadHeartType1), ("Heart type 2", LoadHeartType2),
            ("Heart type 3", LoadHeartType3), ("Heart type 4", LoadHeartType4), ("Round type 1", LoadRoundType1),
            ("Round type 2", LoadRoundType2), ("Cash reset", DoCashReset), ("Cash reset 2", DoCashReset2),
            ("Cash reset all", DoCashResetAll), ("Speed type 1", LoadSpeedType1), ("Speed type 2", LoadSpeedType2),
            ("Speed type 3", LoadSpeedType3), ("Speed type 4", (Action)LoadSpeedType4)
        };
        // The deconstructed label and action are new variables on each pass, so each item's
        // handler calls its own entry's action and not the last entry's.
        foreach (var (label, action) in list)
        {
            var item = new UIMenuItem(label);
            // The handler ignores both of the event's arguments, so activating the item only runs
            // the stored action.
            item.Activated += (_, __) => action();
            menu.AddItem(item);
        }
        return menu;
    }

    /// <summary>
    /// The title is used both as the title and as the subtitle. The menu joins menuPool before its
    /// banner is set, and the method returns the same instance, so callers can bind it or keep it
    /// in a field.
    /// </summary>
    private UIMenu NewMenu(string title)
    {
        var menu = new UIMenu(title, title);
        menuPool.Add(menu);
        SetMenuBanner(menu);
        return menu;
    }

    /// <summary>
    /// The item is added to parent first, and then sub is bound to it, so choosing the item opens
    /// sub; the label text does not have to match sub's title.
    /// </summary>
    private static void AddSubMenu(UIMenu parent, string text, UIMenu sub)
    {
        var item = new UIMenuItem(text);
        parent.AddItem(item);
        parent.BindMenuToItem(sub, item);
    }

    // 100 evenly spaced entries from min to max: the spacing SyncListItemIndex assumes.
    private List<float> EvenlySpacedValues(float min, float max) => Enumerable.Range(0, 100).Select(i => min + i * (max - min) / (100 - 1)).ToList();

    // The scale entries, 0.1 to 2, the bounds the scale handlers pass to SyncListItemIndex.
    private List<float> ScaleValues() => EvenlySpacedValues(0.1f, 2f);

    // The two speed unit entries of the unit menu (HudMenuManager.SpeedometerItems.cs).
    private static string MZ() => "MZ";
    /// <summary>
    /// Like MZ, returns its own name as the entry text.
    /// </summary>
    private static string Mb() => "Mb";

    /// <summary>
    /// Boxes each float into a new List&lt;object&gt;, so the call binds to the overload that takes
    /// objects; options itself is left unchanged.
    /// </summary>
    private int FindClosestIndex(List<float> options, float value) => FindClosestIndex(options.Cast<object>().ToList(), value);
}
