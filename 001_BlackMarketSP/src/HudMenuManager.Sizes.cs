/*
 * Sets HUD sizes by name: each setter passes a VHud_Mod field name, taken from TextMeasure or from
 * the tuples here, to SetField, which writes a float into that field by reflection. The bar and
 * icon setters read their value through Picked, which takes the selected list item of whichever
 * size menu is visible, so they work only while a size menu is open. RefreshMenu rebuilds the open
 * menu's lists when its first item, the step selector, changes, and records each list's first
 * bounds in stepRanges. Both rely on sizeMenus, the shared state: a size menu that is not in it is
 * never found by Picked or RefreshMenu.
 */
using System.Collections.Generic;
using System.Linq;
using NativeUI;

// The HUD fields the size menus of HudMenuManager.cs change, by VHud_Mod field name.
public static class TextMeasure
{
    /// <summary>
    /// Each value is the field's own name, checked by the compiler through nameof, so renaming the
    /// VHud_Mod field without updating these constants fails the build instead of failing later at
    /// SetField's runtime lookup.
    /// </summary>
    public const string HealthWidth = nameof(VHud_Mod.healthIconWidth), HealthHeight = nameof(VHud_Mod.healthIconHeight);
    public const string ArmourWidth = nameof(VHud_Mod.armourIconWidth), ArmourHeight = nameof(VHud_Mod.armourIconHeight);
    public const string HungerWidth = nameof(VHud_Mod.hungerIconWidth), HungerHeight = nameof(VHud_Mod.hungerIconHeight);
    public const string ThirstWidth = nameof(VHud_Mod.thirstIconWidth), ThirstHeight = nameof(VHud_Mod.thirstIconHeight);
    public const string FuelWidth = nameof(VHud_Mod.fuelIconWidth), FuelHeight = nameof(VHud_Mod.fuelIconHeight);
    public const string BatteryWidth = nameof(VHud_Mod.batteryIconWidth), BatteryHeight = nameof(VHud_Mod.batteryIconHeight);
    public const string SeatBeltWidth = nameof(VHud_Mod.seatBeltIconWidth), SeatBeltHeight = nameof(VHud_Mod.seatBeltIconHeight);
    public const string EngineWidth = nameof(VHud_Mod.engineIconWidth), EngineHeight = nameof(VHud_Mod.engineIconHeight);
    public const string BodyHealthWidth = nameof(VHud_Mod.bodyhealthIconWidth), BodyHealthHeight = nameof(VHud_Mod.bodyhealthIconHeight);
    public const string VehLightWidth = nameof(VHud_Mod.lightIconWidth), VehLightHeight = nameof(VHud_Mod.lightIconHeight);
    public const string MainIconWidth = nameof(VHud_Mod.mainIconWidth), MainIconHeight = nameof(VHud_Mod.mainIconHeight);
    public const string RunningWidth = nameof(VHud_Mod.runningIconWidth), RunningHeight = nameof(VHud_Mod.runningIconHeight);
    public const string LungWidth = nameof(VHud_Mod.lungIconWidth), LungHeight = nameof(VHud_Mod.lungIconHeight);
    public const string StressWidth = nameof(VHud_Mod.stressIconWidth), StressHeight = nameof(VHud_Mod.stressIconHeight);
    /// <summary>
    /// The scale constants name single fields with no height partner, matching SetTextScale, which
    /// writes one field.
    /// </summary>
    public const string HealthValueScale = nameof(VHud_Mod.healthTextScale);
    public const string ArmourValueScale = nameof(VHud_Mod.armourTextScale);
    public const string HungerValueScale = nameof(VHud_Mod.hungerTextScale);
    public const string ThirstValueScale = nameof(VHud_Mod.thirstTextScale);
    public const string FuelValueScale = nameof(VHud_Mod.fuelTextScale);
    public const string BatteryValueScale = nameof(VHud_Mod.batteryTextScale);
    public const string RunningValueScale = nameof(VHud_Mod.runningTextScale);
    public const string LungValueScale = nameof(VHud_Mod.lungTextScale);
    public const string StressValueScale = nameof(VHud_Mod.stressTextScale);
    /// <summary>
    /// Despite the word Color, the ValueColor constants hold the bar width field names and the
    /// ValueColorHeight constants hold the bar height field names; the code uses them only as those
    /// field names.
    /// </summary>
    public const string HealthValueColor = nameof(VHud_Mod.healthBarWidth), HealthValueColorHeight = nameof(VHud_Mod.healthBarHeight);
    public const string ArmourValueColor = nameof(VHud_Mod.armourBarWidth), ArmourValueColorHeight = nameof(VHud_Mod.armourBarHeight);
    public const string HungerValueColor = nameof(VHud_Mod.hungerBarWidth), HungerValueColorHeight = nameof(VHud_Mod.hungerBarHeight);
    public const string ThirstValueColor = nameof(VHud_Mod.thirstBarWidth), ThirstValueColorHeight = nameof(VHud_Mod.thirstBarHeight);
    public const string RunningValueColor = nameof(VHud_Mod.runningBarWidth), RunningValueColorHeight = nameof(VHud_Mod.runningBarHeight);
    public const string LungValueColor = nameof(VHud_Mod.lungBarWidth), LungValueColorHeight = nameof(VHud_Mod.lungBarHeight);
}

// The size menus' setters: each writes the value picked in its list to the VHud_Mod field named.
public partial class HudMenuManager
{
    // The HUD elements the size handlers name.
    private const string HealthIcon = nameof(HealthIcon), ArmourIcon = nameof(ArmourIcon), HungerIcon = nameof(HungerIcon), ThirstIcon = nameof(ThirstIcon), FuelIcon = nameof(FuelIcon), BatteryIcon = nameof(BatteryIcon), SeatBeltIcon = nameof(SeatBeltIcon), EngineIcon = nameof(EngineIcon), BodyHealthIcon = nameof(BodyHealthIcon), LightIcon = nameof(LightIcon), MainIcon = nameof(MainIcon), RunningIcon = nameof(RunningIcon), LungIcon = nameof(LungIcon), StressIcon = nameof(StressIcon);
    /// <summary>
    /// These constants, and the icon ones above, hold their own identifiers as values, unlike
    /// TextMeasure's constants, which hold VHud_Mod field names.
    /// </summary>
    private const string HealthText = nameof(HealthText), HealthLength = nameof(HealthLength), ArmourText = nameof(ArmourText), ArmourLength = nameof(ArmourLength), HungerText = nameof(HungerText), HungerLength = nameof(HungerLength), ThirstText = nameof(ThirstText), ThirstLength = nameof(ThirstLength), FuelText = nameof(FuelText), FuelLength = nameof(FuelLength), BatteryText = nameof(BatteryText), BatteryLength = nameof(BatteryLength), RunningText = nameof(RunningText), RunningLength = nameof(RunningLength), LungText = nameof(LungText), LungLength = nameof(LungLength), StressText = nameof(StressText), StressLength = nameof(StressLength);
    private const string CashText = nameof(CashText), BankText = nameof(BankText), cashicon = nameof(cashicon), bankicon = nameof(bankicon);
    /// <summary>
    /// Unlike the constants above, these two hold VHud_Mod field names, the cash and bank text
    /// scale fields.
    /// </summary>
    private const string CashTextScale = nameof(VHud_Mod.cashScale), BankTextscale = nameof(VHud_Mod.bankcashScale);
    /// <summary>
    /// Each tuple pairs a width field name with the matching height field name. The background
    /// pairs below are what the background setters receive as bg.
    /// </summary>
    private static readonly (string Width, string Height) cashSize = (nameof(VHud_Mod.cashIconWidth), nameof(VHud_Mod.cashIconHeight)), bankSize = (nameof(VHud_Mod.bankIconWidth), nameof(VHud_Mod.bankIconHeight));
    private static readonly (string Width, string Height) cashbg = (nameof(VHud_Mod.cashBgWidth), nameof(VHud_Mod.cashBgHeight)), bankbg = (nameof(VHud_Mod.bankBgWidth), nameof(VHud_Mod.bankBgHeight));

    // The size menus of the interface root (interfaceMenu); the first item of each is its step selector.
    private readonly List<UIMenu> sizeMenus = new List<UIMenu>();
    /// <summary>
    /// The key is the list item instance. A list's range is recorded from its first and last
    /// entries the first time RefreshMenu sees it, and later rebuilds reuse that range, so repeated
    /// step changes keep the original bounds even when a rebuilt list ends elsewhere.
    /// </summary>
    private readonly Dictionary<UIMenuListItem, (float Min, float Max)> stepRanges = new Dictionary<UIMenuListItem, (float Min, float Max)>();

    /// <summary>
    /// GetField with only a name finds public fields alone, so a name that is not a public field of
    /// VHud_Mod gives null and the call throws. The (float) cast unboxes, so only a boxed float is
    /// accepted; a boxed double or int throws InvalidCastException.
    /// </summary>
    private static void SetField(VHud_Mod mod, string field, object value) => typeof(VHud_Mod).GetField(field).SetValue(mod, (float)value);

    // The entry just picked: a list changes only while it is the selected item of the open size menu.
    private object Picked()
    {
        // First throws when no size menu is visible. If more than one were visible, the one
        // earliest in sizeMenus would be used.
        var menu = sizeMenus.First(m => m.Visible);
        // The cast requires the selected item to be a list item, and SelectedItem is its current
        // entry, still boxed.
        return ((UIMenuListItem)menu.MenuItems[menu.CurrentSelection]).SelectedItem;
    }

    // The step selector changed: every list of the open size menu is rebuilt with the new step over its first range.
    private void RefreshMenu()
    {
        var menu = sizeMenus.First(m => m.Visible);
        // Item 0 must be a list of boxed floats, because its selected entry is unboxed directly
        // into the step used for every other list.
        float step = (float)((UIMenuListItem)menu.MenuItems[0]).SelectedItem;
        // Skip(1) leaves out the step selector itself, and OfType passes over any item that is not
        // a list, such as a checkbox.
        foreach (var item in menu.MenuItems.Skip(1).OfType<UIMenuListItem>())
        {
            // First and Last are taken as Min and Max, which assumes the entries rise, and both
            // throw on an empty list. Example: a list first seen with entries 0 to 1 records (0,
            // 1), and every later rebuild starts from 0 and 1 again.
            if (!stepRanges.ContainsKey(item)) stepRanges[item] = ((float)item.Items.First(), (float)item.Items.Last());
            // The item's text, its recorded bounds, the new step and its current value are passed
            // in, and only the returned item's entries and index are used.
            var rebuilt = CreateStepListMenuItem(item.Text, stepRanges[item].Min, stepRanges[item].Max, step, (float)item.SelectedItem);
            // Copying Items and Index onto the existing item, rather than swapping in the rebuilt
            // one, keeps the item's place in the menu, its event handlers and its key in
            // stepRanges.
            item.Items = rebuilt.Items;
            item.Index = rebuilt.Index;
        }
    }

    /// <summary>
    /// Writes the picked entry to the width field and heightValue, as passed, to the height field,
    /// so both fields of the pair change in one call. heightValue must be a boxed float for
    /// SetField's cast, and SetIconHeight below mirrors this with the roles swapped.
    /// </summary>
    private void SetIconWidth(VHud_Mod mod, string icon, string width, string height, object heightValue) { SetField(mod, width, Picked()); SetField(mod, height, heightValue); }
    private void SetIconHeight(VHud_Mod mod, string icon, string width, string height, object widthValue) { SetField(mod, height, Picked()); SetField(mod, width, widthValue); }
    /// <summary>
    /// Only the scale field is written. value is a float parameter, so its boxing in SetField
    /// always unboxes cleanly.
    /// </summary>
    private void SetTextScale(VHud_Mod mod, string text, string scale, string length, float value) => SetField(mod, scale, value);
    private void SetCashTextScale(VHud_Mod mod, string text, string scale, float value) => SetField(mod, scale, value);
    private void SetBankTextScale(VHud_Mod mod, string text, string scale, float value) => SetField(mod, scale, value);
    /// <summary>
    /// Only the width field is written, and the height field keeps whatever value it had; the bank
    /// version below behaves the same way.
    /// </summary>
    private void SetCashIconSize(VHud_Mod mod, string icon, string width, string height, float value) => SetField(mod, width, value);
    private void SetBankIconSize(VHud_Mod mod, string icon, string width, string height, float value) => SetField(mod, width, value);
    /// <summary>
    /// All four background setters share this body: both fields named in bg are set from width and
    /// height together, whichever of the two the menu changed.
    /// </summary>
    private void SetCashBgWidth(VHud_Mod mod, (string Width, string Height) bg, float width, float height) { SetField(mod, bg.Width, width); SetField(mod, bg.Height, height); }
    private void SetCashBgHeight(VHud_Mod mod, (string Width, string Height) bg, float width, float height) { SetField(mod, bg.Width, width); SetField(mod, bg.Height, height); }
    private void SetBankBgWidth(VHud_Mod mod, (string Width, string Height) bg, float width, float height) { SetField(mod, bg.Width, width); SetField(mod, bg.Height, height); }
    private void SetBankBgHeight(VHud_Mod mod, (string Width, string Height) bg, float width, float height) { SetField(mod, bg.Width, width); SetField(mod, bg.Height, height); }
    /// <summary>
    /// Each bar setter writes the picked entry to one field, the width or the height according to
    /// its name, and leaves the other field unchanged.
    /// </summary>
    private void SetHealthBarWidth(VHud_Mod mod, string width, string height) => SetField(mod, width, Picked());
    private void SetHealthBarHeight(VHud_Mod mod, string width, string height) => SetField(mod, height, Picked());
    private void SetArmourBarWidth(VHud_Mod mod, string width, string height) => SetField(mod, width, Picked());
    private void SetArmourBarHeight(VHud_Mod mod, string width, string height) => SetField(mod, height, Picked());
    private void SetHungerBarWidth(VHud_Mod mod, string width, string height) => SetField(mod, width, Picked());
    private void SetHungerBarHeight(VHud_Mod mod, string width, string height) => SetField(mod, height, Picked());
    private void SetThirstBarWidth(VHud_Mod mod, string width, string height) => SetField(mod, width, Picked());
    private void SetThirstBarHeight(VHud_Mod mod, string width, string height) => SetField(mod, height, Picked());
    private void SetRunningBarWidth(VHud_Mod mod, string width, string height) => SetField(mod, width, Picked());
    private void SetRunningBarHeight(VHud_Mod mod, string width, string height) => SetField(mod, height, Picked());
    private void SetLungBarWidth(VHud_Mod mod, string width, string height) => SetField(mod, width, Picked());
    private void SetLungBarHeight(VHud_Mod mod, string width, string height) => SetField(mod, height, Picked());
}
