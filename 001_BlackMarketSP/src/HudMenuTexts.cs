// The settings menu's own text classes (labels, banner texture names), each member the plainest value its name gives.

internal static class I18n
{
    /// <summary>
    /// Nested static classes group the labels by menu area, and code reaches a member as
    /// I18n.Class.Member. Because these are const strings, each value is copied into every place
    /// that uses it at compile time.
    /// </summary>
    internal static class VHud_ArmourBarColor
    {
        /// <summary>
        /// All six BarColor classes in I18n hold these same two strings, so code that compares
        /// labels by value cannot tell which class a string came from.
        /// </summary>
        public const string Index = "Index";
        public const string IndexDesc = "Index desc";
    }
    /// <summary>
    /// Labels shared by several menus rather than tied to one HUD element, such as the Width and
    /// Height pair.
    /// </summary>
    internal static class VHud_Common
    {
        public const string ClicktoEnter = "Clickto enter";
        public const string Height = "Height";
        public const string StepValue = "Step value";
        public const string StepValueDesc = "Step value desc";
        public const string Width = "Width";
    }
    internal static class VHud_HealthBarColor
    {
        public const string Index = "Index";
        public const string IndexDesc = "Index desc";
    }
    /// <summary>
    /// Name and Desc are the only I18n values built from the class name rather than from the member
    /// name, giving a title and its description.
    /// </summary>
    internal static class VHud_Hud_Interface
    {
        public const string Desc = "Hud interface settings";
        public const string Name = "Hud interface";
    }
    /// <summary>
    /// Element labels are listed alphabetically, with Text and TextMenuDesc placed among them in
    /// the same order.
    /// </summary>
    internal static class VHud_Hud_Text
    {
        public const string Armour = "Armour";
        public const string Battery = "Battery";
        /// <summary>
        /// Gives the same string as language.BodyHealth(). The const can appear where C# requires a
        /// constant, such as a case label, but the method cannot.
        /// </summary>
        public const string BodyHealth = "Body health";
        public const string Engine = "Engine";
        public const string Fuel = "Fuel";
        public const string Health = "Health";
        public const string Hunger = "Hunger";
        public const string Light = "Light";
        public const string Lung = "Lung";
        public const string MainIcon = "Main icon";
        public const string Running = "Running";
        public const string SeatBelt = "Seat belt";
        public const string Stress = "Stress";
        public const string Text = "Text";
        public const string TextMenuDesc = "Text menu desc";
        public const string Thirst = "Thirst";
    }
    internal static class VHud_HungerBarColor
    {
        public const string Index = "Index";
        public const string IndexDesc = "Index desc";
    }
    /// <summary>
    /// The icon labels come in pairs per icon, height before width in alphabetical order, and Icon,
    /// IconMenuDesc and IconSetting are placed among them in that order.
    /// </summary>
    internal static class VHud_Icon
    {
        public const string ArmourIconHeight = "Armour icon height";
        public const string ArmourIconWidth = "Armour icon width";
        public const string BatteryIconHeight = "Battery icon height";
        public const string BatteryIconWidth = "Battery icon width";
        public const string EngineIconHeight = "Engine icon height";
        public const string EngineIconWidth = "Engine icon width";
        public const string FoodIconHeight = "Food icon height";
        public const string FoodIconWidth = "Food icon width";
        public const string FuelIconHeight = "Fuel icon height";
        public const string FuelIconWidth = "Fuel icon width";
        public const string HealthIconHeight = "Health icon height";
        public const string HealthIconWidth = "Health icon width";
        public const string Icon = "Icon";
        public const string IconMenuDesc = "Icon menu desc";
        public const string IconSetting = "Icon setting";
        public const string LightIconHeight = "Light icon height";
        public const string LightIconWidth = "Light icon width";
        public const string LungIconHeight = "Lung icon height";
        public const string LungIconWidth = "Lung icon width";
        public const string MainIconHeight = "Main icon height";
        public const string MainIconWidth = "Main icon width";
        public const string RunningIconHeight = "Running icon height";
        public const string RunningIconWidth = "Running icon width";
        public const string SeatbeltIconHeight = "Seatbelt icon height";
        public const string SeatbeltIconWidth = "Seatbelt icon width";
        public const string StressIconHeight = "Stress icon height";
        public const string StressIconWidth = "Stress icon width";
        public const string WaterIconHeight = "Water icon height";
        public const string WaterIconWidth = "Water icon width";
        public const string WrenchIconHeight = "Wrench icon height";
        public const string WrenchIconWidth = "Wrench icon width";
    }
    /// <summary>
    /// The cash and bank labels come in the same four parts as the cash and bank setters: box
    /// width, box height, icon width and text scale. There is no icon height label, and
    /// SetCashIconSize and SetBankIconSize write only the width field.
    /// </summary>
    internal static class VHud_Info
    {
        public const string BankBoxHeight = "Bank box height";
        public const string BankBoxWidth = "Bank box width";
        public const string BankIconWidth = "Bank icon width";
        public const string BankTextScale = "Bank text scale";
        public const string CashBoxHeight = "Cash box height";
        public const string CashBoxWidth = "Cash box width";
        public const string CashIconWidth = "Cash icon width";
        public const string CashTextScale = "Cash text scale";
        public const string Info = "Info";
        public const string VideoInfo = "Video info";
        public const string VideoInfoDesc = "Video info desc";
    }
    /// <summary>
    /// Both values equal their member names exactly, case and all, unlike the labels around them,
    /// which are split into lower-case words.
    /// </summary>
    internal static class VHud_Launcher
    {
        public const string BannerDict = "BannerDict";
        public const string BannerFile = "BannerFile";
    }
    /// <summary>
    /// Same two strings as the other BarColor classes; a value changed in one class does not change
    /// the others.
    /// </summary>
    internal static class VHud_LungBarColor
    {
        public const string Index = "Index";
        public const string IndexDesc = "Index desc";
    }
    internal static class VHud_RunningBarColor
    {
        public const string Index = "Index";
        public const string IndexDesc = "Index desc";
    }
    internal static class VHud_ThirstBarColor
    {
        public const string Index = "Index";
        public const string IndexDesc = "Index desc";
    }
}

/// <summary>
/// One flat class of upper-case names with sentence-case values: underscores become spaces and only
/// the first letter stays capitalised, as ACCURACY_SPR gives "Accuracy spr". Two values are
/// exceptions and are noted below.
/// </summary>
internal static class Lang
{
    public const string ACCURACY = "Accuracy";
    public const string ACCURACY_SPR = "Accuracy spr";
    public const string ARMOUR_HEIGHT = "Armour height";
    /// <summary>
    /// SERVICE entries sit beside the WIDTH and HEIGHT entries for ten elements; health, lung,
    /// running, stress, bank and cash have only WIDTH and HEIGHT.
    /// </summary>
    public const string ARMOUR_SERVICE = "Armour service";
    public const string ARMOUR_WIDTH = "Armour width";
    public const string BANK_HEIGHT = "Bank height";
    public const string BANK_WIDTH = "Bank width";
    public const string BATTERY_HEIGHT = "Battery height";
    public const string BATTERY_SERVICE = "Battery service";
    public const string BATTERY_WIDTH = "Battery width";
    public const string BODY_HEALTH_HEIGHT = "Body health height";
    public const string BODY_HEALTH_SERVICE = "Body health service";
    public const string BODY_HEALTH_WIDTH = "Body health width";
    public const string CASH_HEIGHT = "Cash height";
    public const string CASH_WIDTH = "Cash width";
    /// <summary>
    /// COMPONENT has a SIZE entry alongside its WIDTH and HEIGHT, and ICON_SIZE is the only other
    /// SIZE entry outside the CONFIG group.
    /// </summary>
    public const string COMPONENT_HEIGHT = "Component height";
    public const string COMPONENT_SIZE = "Component size";
    public const string COMPONENT_WIDTH = "Component width";
    public const string CONFIG_ARMOUR_SIZE_SPR = "Config armour size spr";
    public const string CONFIG_BATTERY_SIZE_SPR = "Config battery size spr";
    public const string CONFIG_BODYHEALTH_SIZE_SPR = "Config bodyhealth size spr";
    public const string CONFIG_COMPONENT_SIZE_SPR = "Config component size spr";
    public const string CONFIG_ENGINE_SIZE_SPR = "Config engine size spr";
    public const string CONFIG_FUEL_SIZE_SPR = "Config fuel size spr";
    /// <summary>
    /// This value and MAIN_MENU_BANNER's repeat their names unchanged, in upper case with
    /// underscores, unlike every other Lang value, so code that compares against them must use that
    /// exact form.
    /// </summary>
    public const string CONFIG_GBTA_SIZE_SPR = "CONFIG_GBTA_SIZE_SPR";
    public const string CONFIG_HUNGER_SIZE_SPR = "Config hunger size spr";
    public const string CONFIG_ICON_SIZE_SPR = "Config icon size spr";
    public const string CONFIG_LIGHT_SIZE_SPR = "Config light size spr";
    public const string CONFIG_MAIN_SIZE_SPR = "Config main size spr";
    public const string CONFIG_SEAT_BELT_SIZE_SPR = "Config seat belt size spr";
    public const string CONFIG_THIRST_SIZE_SPR = "Config thirst size spr";
    public const string ENGINE_HEIGHT = "Engine height";
    public const string ENGINE_SERVICE = "Engine service";
    public const string ENGINE_WIDTH = "Engine width";
    public const string FORWARD = "Forward";
    public const string FUEL_HEIGHT = "Fuel height";
    public const string FUEL_SERVICE = "Fuel service";
    public const string FUEL_WIDTH = "Fuel width";
    public const string HEALTH_HEIGHT = "Health height";
    public const string HEALTH_WIDTH = "Health width";
    public const string HUNGER_HEIGHT = "Hunger height";
    public const string HUNGER_SERVICE = "Hunger service";
    public const string HUNGER_WIDTH = "Hunger width";
    public const string ICON_SIZE = "Icon size";
    public const string LIGHT_HEIGHT = "Light height";
    public const string LIGHT_SERVICE = "Light service";
    public const string LIGHT_WIDTH = "Light width";
    public const string LUNG_HEIGHT = "Lung height";
    public const string LUNG_WIDTH = "Lung width";
    public const string MAIN_HEIGHT = "Main height";
    public const string MAIN_MENU_BANNER = "MAIN_MENU_BANNER";
    public const string MAIN_SERVICE = "Main service";
    public const string MAIN_WIDTH = "Main width";
    public const string RUNNING_HEIGHT = "Running height";
    public const string RUNNING_WIDTH = "Running width";
    public const string SEAT_BELT_HEIGHT = "Seat belt height";
    public const string SEAT_BELT_SERVICE = "Seat belt service";
    public const string SEAT_BELT_WIDTH = "Seat belt width";
    public const string STRESS_HEIGHT = "Stress height";
    public const string STRESS_WIDTH = "Stress width";
    public const string THIRST_HEIGHT = "Thirst height";
    public const string THIRST_SERVICE = "Thirst service";
    public const string THIRST_WIDTH = "Thirst width";
    /// <summary>
    /// The VEHICLE_HUD entries keep each name's words as they stand, so VEHICLE_HUD_AMOUR gives
    /// "Vehicle hud amour".
    /// </summary>
    public const string VEHICLE_HUD = "Vehicle hud";
    public const string VEHICLE_HUD_AMOUR = "Vehicle hud amour";
    public const string VEHICLE_HUD_HEALTH_AMOUR = "Vehicle hud health amour";
    public const string VEHICLE_HUD_HUNGER = "Vehicle hud hunger";
    public const string VEHICLE_HUD_SPR = "Vehicle hud spr";
    public const string VEHICLE_HUD_THIRST = "Vehicle hud thirst";
}

/// <summary>
/// Labels here are static methods rather than constants. Each call returns the same literal, which
/// .NET interns, so every call gives one shared string instance. Unlike const members, they cannot
/// be used as case labels, attribute arguments or default parameter values.
/// </summary>
internal static class language
{
    /// <summary>
    /// The methods are ordered by ordinal comparison of their names, so the upper-case names come
    /// first and the lower-case ones, from banksAtms to vertical, come last.
    /// </summary>
    public static string ArmourBar() => "Armour bar";
    public static string ArmourIcon() => "Armour icon";
    public static string BarDir() => "Bar dir";
    public static string BarHeight() => "Bar height";
    public static string BarSelectDigits() => "Bar select digits";
    public static string BarWidth() => "Bar width";
    public static string BatteryBar() => "Battery bar";
    public static string BodyHealth() => "Body health";
    public static string BodyHealthIcon() => "Body health icon";
    public static string Cash() => "Cash";
    public static string Charger() => "Charger";
    public static string ChoiceWords() => "Choice words";
    public static string DefBgName() => "Def bg name";
    /// <summary>
    /// Underscores become spaces and every later letter is lower-cased, so Enable_NPC_Interact
    /// returns "Enable npc interact".
    /// </summary>
    public static string Enable_Mile() => "Enable mile";
    public static string Enable_NPC_Interact() => "Enable npc interact";
    public static string Engine() => "Engine";
    public static string EngineIcon() => "Engine icon";
    public static string FruitStand() => "Fruit stand";
    public static string Fuel() => "Fuel";
    public static string FuelBar() => "Fuel bar";
    public static string FuelIcon() => "Fuel icon";
    public static string Gear() => "Gear";
    public static string GearIndicator() => "Gear indicator";
    public static string GearMove_X() => "Gear move x";
    public static string GearMove_Y() => "Gear move y";
    public static string GearScale() => "Gear scale";
    public static string Gym() => "Gym";
    public static string HealthBar() => "Health bar";
    public static string HealthIcon() => "Health icon";
    public static string Hide() => "Hide";
    public static string HighBeam() => "High beam";
    public static string Hold() => "Hold";
    public static string HudHeader() => "Hud header";
    public static string HudToggles() => "Hud toggles";
    public static string HungerBar() => "Hunger bar";
    public static string HungerIcon() => "Hunger icon";
    public static string IconHud() => "Icon hud";
    public static string IconHudToggles() => "Icon hud toggles";
    public static string IconSettings() => "Icon settings";
    public static string IconStatusSettings() => "Icon status settings";
    /// <summary>
    /// MPH returns "Mph", lower-cased after the first letter like every other value here, not in
    /// the upper case of its name.
    /// </summary>
    public static string Kmph() => "Kmph";
    public static string LightsIcon() => "Lights icon";
    public static string LungIcon() => "Lung icon";
    public static string MPH() => "Mph";
    public static string MainLights() => "Main lights";
    public static string MainLightsIcon() => "Main lights icon";
    public static string MileageConfiguration() => "Mileage configuration";
    public static string MileageScale() => "Mileage scale";
    public static string MileageSelectDigits() => "Mileage select digits";
    public static string MinimapBorder() => "Minimap border";
    public static string MinimapSelectDigits() => "Minimap select digits";
    public static string Misc() => "Misc";
    public static string Motel() => "Motel";
    public static string Move_X() => "Move x";
    public static string Move_Y() => "Move y";
    public static string NumMove() => "Num move";
    public static string NumMoveInfo() => "Num move info";
    public static string NumMove_X() => "Num move x";
    public static string NumMove_Y() => "Num move y";
    public static string NumScale() => "Num scale";
    public static string NumSelectDigits() => "Num select digits";
    public static string OpenMenu() => "Open menu";
    public static string OxygenBar() => "Oxygen bar";
    public static string Pharmacy() => "Pharmacy";
    public static string RunningBar() => "Running bar";
    public static string RunningIcon() => "Running icon";
    public static string SeatBelt() => "Seat belt";
    public static string SeatBeltIcon() => "Seat belt icon";
    public static string SeatBeltStatus() => "Seat belt status";
    public static string Seatbeltinfo() => "Seatbeltinfo";
    public static string SelectColor() => "Select color";
    public static string SelectDigits() => "Select digits";
    public static string Shop_Show() => "Shop show";
    public static string Show() => "Show";
    public static string SpeedBar() => "Speed bar";
    public static string SpeedoBarDir() => "Speedo bar dir";
    public static string Speedometer() => "Speedometer";
    public static string SpeedometerBar() => "Speedometer bar";
    public static string SpeedometerNumber() => "Speedometer number";
    public static string StaminaColor() => "Stamina color";
    public static string StatusBar() => "Status bar";
    public static string StressBar() => "Stress bar";
    public static string StressIcon() => "Stress icon";
    public static string Themes() => "Themes";
    public static string ThirstBar() => "Thirst bar";
    public static string ThirstIcon() => "Thirst icon";
    public static string Toggle() => "Toggle";
    public static string Unit() => "Unit";
    public static string UnitMove_X() => "Unit move x";
    public static string UnitMove_Y() => "Unit move y";
    public static string UnitScale() => "Unit scale";
    public static string UnitSelectDigits() => "Unit select digits";
    public static string UnitType() => "Unit type";
    public static string WebsiteStyle() => "Website style";
    /// <summary>
    /// Lower-case names such as banksAtms and mFuel still return values that start with a capital
    /// letter, as "Banks atms" and "M fuel" show.
    /// </summary>
    public static string banksAtms() => "Banks atms";
    public static string horizontal() => "Horizontal";
    public static string mFuel() => "M fuel";
    public static string mFuelIcon() => "M fuel icon";
    public static string percentage() => "Percentage";
    public static string play_Text() => "Play text";
    public static string value() => "Value";
    public static string vertical() => "Vertical";
}

namespace sollatix
{
    /// <summary>
    /// ModText sits in the namespace sollatix, while the other text classes are in the global
    /// namespace, so code elsewhere needs a using sollatix directive or the full name
    /// sollatix.ModText.
    /// </summary>
    internal static class ModText
    {
        public const string armourBarText = "Armour bar text";
        public const string backgroundText = "Background text";
        public const string adjustPositionText = "Adjust position text";
        /// <summary>
        /// banner_V and banner_V_Text keep their names exactly as their values, underscores and
        /// case included, while the other ModText values are split into lower-case words.
        /// </summary>
        public const string banner_V = "banner_V";
        public const string banner_V_Text = "banner_V_Text";
        public const string barPosOptionsText = "Bar pos options text";
        /// <summary>
        /// Width and height labels exist for the battery, bodyhealth, engine, fuel, lights, main,
        /// seat belt and stress bars. The armour, health, hunger, lung, running and thirst bars
        /// have a text entry only.
        /// </summary>
        public const string batteryBarHeight = "Battery bar height";
        public const string batteryBarText = "Battery bar text";
        public const string batteryBarWidth = "Battery bar width";
        public const string bodyHealthBarText = "Body health bar text";
        public const string bodyhealthBarHeight = "Bodyhealth bar height";
        public const string bodyhealthBarWidth = "Bodyhealth bar width";
        public const string cashPositionText = "Cash position text";
        /// <summary>
        /// Words are split only at capital letters, so PosXText gives "pos xtext", with the X
        /// joined to the word after it.
        /// </summary>
        public const string colorOptionsPosXText = "Color options pos xtext";
        public const string colorOptionsPosYText = "Color options pos ytext";
        public const string colorOptionsText = "Color options text";
        public const string consoleModName = "Console mod name";
        public const string engineBarHeight = "Engine bar height";
        public const string engineBarText = "Engine bar text";
        public const string engineBarWidth = "Engine bar width";
        public const string fuelBarHeight = "Fuel bar height";
        public const string fuelBarText = "Fuel bar text";
        public const string fuelBarWidth = "Fuel bar width";
        public const string healthBarText = "Health bar text";
        public const string hungerBarText = "Hunger bar text";
        public const string lightsBarHeight = "Lights bar height";
        public const string lightsBarText = "Lights bar text";
        public const string lightsBarWidth = "Lights bar width";
        public const string lungBarText = "Lung bar text";
        public const string mainBarHeight = "Main bar height";
        public const string mainBarText = "Main bar text";
        public const string mainBarWidth = "Main bar width";
        public const string modOptionsText = "Mod options text";
        public const string moneyImageText = "Money image text";
        public const string runningBarText = "Running bar text";
        public const string seatBeltBarHeight = "Seat belt bar height";
        public const string seatBeltBarWidth = "Seat belt bar width";
        public const string seatBeltText = "Seat belt text";
        public const string stressBarHeight = "Stress bar height";
        public const string stressBarText = "Stress bar text";
        public const string stressBarWidth = "Stress bar width";
        /// <summary>
        /// Unlike colorOptionsPosXText above, these two names end in X and Y with no Text suffix,
        /// and their values end in a single letter.
        /// </summary>
        public const string textOptionsPosX = "Text options pos x";
        public const string textOptionsPosY = "Text options pos y";
        public const string thirstBarText = "Thirst bar text";
        public const string uiBankText = "Ui bank text";
        public const string uiPositionText = "Ui position text";
    }
}
