// The project's own named strings for VHud_Mod and FishingScript (missing from the first commit): only the
// members called, each the plainest value its name and callers imply.
using System;
using System.Collections.Generic;

/// <summary>
/// Every member is a parameterless method returning a literal rather than a const, so the text is
/// produced at each call instead of being copied into the caller at compile time. Most values
/// repeat the method's own name.
/// </summary>
public static class Assets
{
    /// <summary>
    /// Icon textures come as Dict/Name pairs: ArmourIcon, BodyhealthIcon, EngineIcon, FuelIcon,
    /// HealthIcon, HungerIcon, SeatBeltIcon and ThirstIcon each have both. Bank, Cash, Motel and
    /// Store have TextureDict and TextureName members.
    /// </summary>
    public static string ArmourIconTextureDict() => "ArmourIconTextureDict";
    public static string ArmourIconTextureName() => "ArmourIconTextureName";
    public static string BankTextureDict() => "BankTextureDict";
    public static string BankTextureName() => "BankTextureName";
    public static string BatteryTextureName() => "BatteryTextureName";
    public static string BodyhealthIconTextureDict() => "BodyhealthIconTextureDict";
    public static string BodyhealthIconTextureName() => "BodyhealthIconTextureName";
    /// <summary>
    /// Border and Frame pair a texture name with a TextureDictionary member; MinimapTexture and
    /// MinimapTextureDictionary follow the same shape.
    /// </summary>
    public static string BorderTexture() => "BorderTexture";
    public static string BorderTextureDictionary() => "BorderTextureDictionary";
    public static string CashTextureDict() => "CashTextureDict";
    public static string CashTextureName() => "CashTextureName";
    /// <summary>
    /// These two values are spaced text, "Default label" and "Default text", rather than copies of
    /// the method names.
    /// </summary>
    public static string DefaultLabel() => "Default label";
    public static string DefaultText() => "Default text";
    public static string EngineIconTextureDict() => "EngineIconTextureDict";
    public static string EngineIconTextureName() => "EngineIconTextureName";
    public static string FrameTexture() => "FrameTexture";
    public static string FrameTextureDictionary() => "FrameTextureDictionary";
    public static string FuelIconTextureDict() => "FuelIconTextureDict";
    public static string FuelIconTextureName() => "FuelIconTextureName";
    public static string HealthIconTextureDict() => "HealthIconTextureDict";
    public static string HealthIconTextureName() => "HealthIconTextureName";
    public static string HungerIconTextureDict() => "HungerIconTextureDict";
    public static string HungerIconTextureName() => "HungerIconTextureName";
    /// <summary>
    /// ItemName01 to ItemName95 are numbered two digits wide, so sorting by name keeps numeric
    /// order. Each returns its own name, e.g. ItemName07() gives "ItemName07".
    /// </summary>
    public static string ItemName01() => "ItemName01";
    public static string ItemName02() => "ItemName02";
    public static string ItemName03() => "ItemName03";
    public static string ItemName04() => "ItemName04";
    public static string ItemName05() => "ItemName05";
    public static string ItemName06() => "ItemName06";
    public static string ItemName07() => "ItemName07";
    public static string ItemName08() => "ItemName08";
    public static string ItemName09() => "ItemName09";
    public static string ItemName10() => "ItemName10";
    public static string ItemName11() => "ItemName11";
    public static string ItemName12() => "ItemName12";
    public static string ItemName13() => "ItemName13";
    public static string ItemName14() => "ItemName14";
    public static string ItemName15() => "ItemName15";
    public static string ItemName16() => "ItemName16";
    public static string ItemName17() => "ItemName17";
    public static string ItemName18() => "ItemName18";
    public static string ItemName19() => "ItemName19";
    public static string ItemName20() => "ItemName20";
    public static string ItemName21() => "ItemName21";
    public static string ItemName22() => "ItemName22";
    public static string ItemName23() => "ItemName23";
    public static string ItemName24() => "ItemName24";
    public static string ItemName25() => "ItemName25";
    public static string ItemName26() => "ItemName26";
    public static string ItemName27() => "ItemName27";
    public static string ItemName28() => "ItemName28";
    public static string ItemName29() => "ItemName29";
    public static string ItemName30() => "ItemName30";
    public static string ItemName31() => "ItemName31";
    public static string ItemName32() => "ItemName32";
    public static string ItemName33() => "ItemName33";
    public static string ItemName34() => "ItemName34";
    public static string ItemName35() => "ItemName35";
    public static string ItemName36() => "ItemName36";
    public static string ItemName37() => "ItemName37";
    public static string ItemName38() => "ItemName38";
    public static string ItemName39() => "ItemName39";
    public static string ItemName40() => "ItemName40";
    public static string ItemName41() => "ItemName41";
    public static string ItemName42() => "ItemName42";
    public static string ItemName43() => "ItemName43";
    public static string ItemName44() => "ItemName44";
    public static string ItemName45() => "ItemName45";
    public static string ItemName46() => "ItemName46";
    public static string ItemName47() => "ItemName47";
    public static string ItemName48() => "ItemName48";
    public static string ItemName49() => "ItemName49";
    public static string ItemName50() => "ItemName50";
    public static string ItemName51() => "ItemName51";
    public static string ItemName52() => "ItemName52";
    public static string ItemName53() => "ItemName53";
    public static string ItemName54() => "ItemName54";
    public static string ItemName55() => "ItemName55";
    public static string ItemName56() => "ItemName56";
    public static string ItemName57() => "ItemName57";
    public static string ItemName58() => "ItemName58";
    public static string ItemName59() => "ItemName59";
    public static string ItemName60() => "ItemName60";
    public static string ItemName61() => "ItemName61";
    public static string ItemName62() => "ItemName62";
    public static string ItemName63() => "ItemName63";
    public static string ItemName64() => "ItemName64";
    public static string ItemName65() => "ItemName65";
    public static string ItemName66() => "ItemName66";
    public static string ItemName67() => "ItemName67";
    public static string ItemName68() => "ItemName68";
    public static string ItemName69() => "ItemName69";
    public static string ItemName70() => "ItemName70";
    public static string ItemName71() => "ItemName71";
    public static string ItemName72() => "ItemName72";
    public static string ItemName73() => "ItemName73";
    public static string ItemName74() => "ItemName74";
    public static string ItemName75() => "ItemName75";
    public static string ItemName76() => "ItemName76";
    public static string ItemName77() => "ItemName77";
    public static string ItemName78() => "ItemName78";
    public static string ItemName79() => "ItemName79";
    public static string ItemName80() => "ItemName80";
    public static string ItemName81() => "ItemName81";
    public static string ItemName82() => "ItemName82";
    public static string ItemName83() => "ItemName83";
    public static string ItemName84() => "ItemName84";
    public static string ItemName85() => "ItemName85";
    public static string ItemName86() => "ItemName86";
    public static string ItemName87() => "ItemName87";
    public static string ItemName88() => "ItemName88";
    public static string ItemName89() => "ItemName89";
    public static string ItemName90() => "ItemName90";
    public static string ItemName91() => "ItemName91";
    public static string ItemName92() => "ItemName92";
    public static string ItemName93() => "ItemName93";
    public static string ItemName94() => "ItemName94";
    public static string ItemName95() => "ItemName95";
    public static string MedicBlipTexture() => "MedicBlipTexture";
    public static string MinimapBorderStyleAlternate() => "MinimapBorderStyleAlternate";
    public static string MinimapBorderStyleDefault() => "MinimapBorderStyleDefault";
    public static string MinimapTexture() => "MinimapTexture";
    public static string MinimapTextureDictionary() => "MinimapTextureDictionary";
    public static string MotelTextureDict() => "MotelTextureDict";
    public static string MotelTextureName() => "MotelTextureName";
    /// <summary>
    /// NascarModel1 to NascarModel4 return their own names as text.
    /// </summary>
    public static string NascarModel1() => "NascarModel1";
    public static string NascarModel2() => "NascarModel2";
    public static string NascarModel3() => "NascarModel3";
    public static string NascarModel4() => "NascarModel4";
    public static string SeatBeltIconTextureDict() => "SeatBeltIconTextureDict";
    public static string SeatBeltIconTextureName() => "SeatBeltIconTextureName";
    /// <summary>
    /// Returns its own name rather than a unit. The unit texts "km/h" and "mph" come from
    /// Funcs.KMH() and Funcs.MPH().
    /// </summary>
    public static string SpeedometerUnitDefault() => "SpeedometerUnitDefault";
    public static string StartupSetting() => "StartupSetting";
    public static string StoreTextureDict() => "StoreTextureDict";
    public static string StoreTextureName() => "StoreTextureName";
    /// <summary>
    /// These are the only file paths in this class. They are relative to the process's working
    /// directory and use forward slashes, which Windows file APIs accept. The folder is
    /// scripts/V_Hud, not the scripts\VHud folder where VHud keeps its vehicle records.
    /// </summary>
    public static string TexturePath1() => "scripts/V_Hud/TexturePath1.png";
    public static string TexturePath2() => "scripts/V_Hud/TexturePath2.png";
    public static string ThirstIconTextureDict() => "ThirstIconTextureDict";
    public static string ThirstIconTextureName() => "ThirstIconTextureName";
    /// <summary>
    /// WeaponKey01 to WeaponKey10 use the same two-digit numbering as the item names.
    /// </summary>
    public static string WeaponKey01() => "WeaponKey01";
    public static string WeaponKey02() => "WeaponKey02";
    public static string WeaponKey03() => "WeaponKey03";
    public static string WeaponKey04() => "WeaponKey04";
    public static string WeaponKey05() => "WeaponKey05";
    public static string WeaponKey06() => "WeaponKey06";
    public static string WeaponKey07() => "WeaponKey07";
    public static string WeaponKey08() => "WeaponKey08";
    public static string WeaponKey09() => "WeaponKey09";
    public static string WeaponKey10() => "WeaponKey10";
}

/// <summary>
/// These are constants, so their values are copied into calling code at compile time. Most values
/// equal their names; the exceptions are single punctuation characters, ped and vehicle model
/// names, and format strings.
/// </summary>
public static class VHud_Mod_LoopConstants
{
    /// <summary>
    /// Dt055 is the one member outside the Lg numbering; its value is its name.
    /// </summary>
    public const string Dt055 = "Dt055";
    public const string Lg003 = "Lg003";
    public const string Lg005 = "Lg005";
    public const string Lg006 = "Lg006";
    public const string Lg007 = "Lg007";
    public const string Lg008 = "Lg008";
    public const string Lg009 = "Lg009";
    public const string Lg010 = "Lg010";
    public const string Lg011 = "Lg011";
    public const string Lg012 = "Lg012";
    public const string Lg013 = "Lg013";
    /// <summary>
    /// Lg014, Lg025 and Lg026 hold single characters. Lg025 + "Fuel" + Lg026 gives "[Fuel]", and
    /// "key" + Lg014 + "1" gives "key=1".
    /// </summary>
    public const string Lg014 = "=";
    public const string Lg015 = "Lg015";
    public const string Lg016 = "Lg016";
    public const string Lg017 = "Lg017";
    public const string Lg019 = "Lg019";
    public const string Lg020 = "Lg020";
    public const string Lg021 = "Lg021";
    public const string Lg022 = "Lg022";
    public const string Lg023 = "Lg023";
    public const string Lg024 = "Lg024";
    public const string Lg025 = "[";
    public const string Lg026 = "]";
    /// <summary>
    /// Lg027 to Lg031 are lowercase ped model names; Lg030 is the same text as
    /// HuntingModels.PlayerMaleFreemode.
    /// </summary>
    public const string Lg027 = "player_zero";
    public const string Lg028 = "player_one";
    public const string Lg029 = "player_two";
    public const string Lg030 = "mp_m_freemode_01";
    public const string Lg031 = "mp_f_freemode_01";
    public const string Lg032 = "Lg032";
    public const string Lg033 = "Lg033";
    public const string Lg034 = "Lg034";
    public const string Lg035 = "Lg035";
    public const string Lg036 = "Lg036";
    public const string Lg037 = "Lg037";
    public const string Lg038 = "Lg038";
    public const string Lg039 = "Lg039";
    public const string Lg040 = "Lg040";
    public const string Lg041 = "Lg041";
    public const string Lg042 = "Lg042";
    public const string Lg043 = "Lg043";
    public const string Lg044 = "Lg044";
    /// <summary>
    /// A format string with one slot: string.Format(Lg045, 7) gives "Lg0457", so the number runs
    /// straight on from the prefix. Lg071 works alike.
    /// </summary>
    public const string Lg045 = "Lg045{0}";
    /// <summary>
    /// Six comma-separated slots: string.Format(Lg046, 1, 2, 3, 4, 5, 6) gives "1,2,3,4,5,6".
    /// Without a format provider, number arguments are formatted in the current culture, whose
    /// decimal separator can itself be a comma.
    /// </summary>
    public const string Lg046 = "{0},{1},{2},{3},{4},{5}";
    public const string Lg047 = "Lg047";
    /// <summary>
    /// Lg048 to Lg070, together with Lg077 and Lg078, are lowercase vehicle model names.
    /// </summary>
    public const string Lg048 = "voltic";
    public const string Lg049 = "voltic2";
    public const string Lg050 = "raiden";
    public const string Lg051 = "cyclone";
    public const string Lg052 = "cyclone2";
    public const string Lg053 = "tezeract";
    public const string Lg054 = "neon";
    public const string Lg055 = "khamelion";
    public const string Lg056 = "surge";
    public const string Lg057 = "dilettante";
    public const string Lg058 = "dilettante2";
    public const string Lg059 = "imorgon";
    public const string Lg060 = "iwagen";
    public const string Lg061 = "omnisegt";
    public const string Lg062 = "virtue";
    public const string Lg063 = "buffalo5";
    public const string Lg064 = "powersurge";
    public const string Lg065 = "inductor";
    public const string Lg066 = "inductor2";
    public const string Lg067 = "caddy";
    public const string Lg068 = "caddy2";
    public const string Lg069 = "caddy3";
    public const string Lg070 = "airtug";
    public const string Lg071 = "Lg071{0}";
    public const string Lg072 = "Lg072";
    public const string Lg073 = "Lg073";
    public const string Lg074 = "Lg074";
    public const string Lg075 = "Lg075";
    public const string Lg077 = "rcbandito";
    public const string Lg078 = "minitank";
}

/// <summary>
/// Nothing here is looked up by language: each method returns a fixed English text, a settings name
/// or, in the case of Getetypesfile, a file path.
/// </summary>
public static class LanguageManager
{
    /// <summary>
    /// The message texts have no placeholders, so callers show them as they are.
    /// </summary>
    public static string GetChargingElectricVehicleText() => "Charging electric vehicle text";
    public static string GetConnectrefuelingbarrel() => "Connectrefuelingbarrel";
    public static string GetElectricrefuelText() => "Electricrefuel text";
    /// <summary>
    /// Returns "Fueltank", without the word "Section" that its name carries.
    /// </summary>
    public static string GetFueltankSection() => "Fueltank";
    public static string GetPumpStartRefuelMessage() => "Pump start refuel message";
    public static string GetRefuelText() => "Refuel text";
    public static string GetStorageIsEmpty() => "Storage is empty";
    public static string GetSuperchargerMenu() => "Supercharger menu";
    public static string GetYoureNotSuppoused() => "Youre not suppoused";
    /// <summary>
    /// GetYoutiredbreath and GetYoutiredout return their names with no spaces, unlike the spaced
    /// messages around them.
    /// </summary>
    public static string GetYoutiredbreath() => "Youtiredbreath";
    public static string GetYoutiredout() => "Youtiredout";
    /// <summary>
    /// A relative path into the same scripts/V_Hud folder as Assets.TexturePath1.
    /// </summary>
    public static string Getetypesfile() => "scripts/V_Hud/etypes.ini";
    /// <summary>
    /// The stove members return their own names as text, not numeric hashes. The vp variants exist
    /// for stoveHash1, 3, 4, 5 and 6.
    /// </summary>
    public static string GetnewVehicle_StoveHash2() => "newVehicle_StoveHash2";
    public static string GetsearchstationText() => "Searchstation text";
    public static string GetstoveHash1() => "stoveHash1";
    public static string GetstoveHash1vp() => "stoveHash1vp";
    public static string GetstoveHash2() => "stoveHash2";
    public static string GetstoveHash3() => "stoveHash3";
    public static string GetstoveHash3vp() => "stoveHash3vp";
    public static string GetstoveHash4() => "stoveHash4";
    public static string GetstoveHash4vp() => "stoveHash4vp";
    public static string GetstoveHash5() => "stoveHash5";
    public static string GetstoveHash5vp() => "stoveHash5vp";
    public static string GetstoveHash6() => "stoveHash6";
    public static string GetstoveHash6vp() => "stoveHash6vp";
    public static string GetsuperchargerText() => "Supercharger text";
}

public static class VHud_lng
{
    /// <summary>
    /// Display messages, written as spaced text with a capital only at the start, e.g. "Error no
    /// mod menu".
    /// </summary>
    public const string VHud_error_iFruit_not_installed = "Error i fruit not installed";
    public const string VHud_error_no_mod_menu = "Error no mod menu";
    public const string VHud_item_money = "Money";
    /// <summary>
    /// A format string with one slot: string.Format(VHud_key_custom_vehicle_marker_index, 0) gives
    /// "VHud_key_custom_vehicle_marker_index0".
    /// </summary>
    public const string VHud_key_custom_vehicle_marker_index = "VHud_key_custom_vehicle_marker_index{0}";
    public const string VHud_settings_closed = "Settings closed";
    /// <summary>
    /// The value repeats its name, unlike the spaced message texts above it.
    /// </summary>
    public const string VHud_settings_custom_vehicle_marker_positions = "VHud_settings_custom_vehicle_marker_positions";
    /// <summary>
    /// Holds a relative .ini path under scripts/V_Hud rather than a key or a message.
    /// </summary>
    public const string VHud_settings_hud_settings = "scripts/V_Hud/VHud_settings_hud_settings.ini";
}

/// <summary>
/// Display names with spaces and capitals. Any lookup that compares item text must use these
/// values, not the member names.
/// </summary>
public static class ItemNames
{
    public const string ArmorPlateLight = "Armor Plate Light";
    public const string BodyarmorLight = "Bodyarmor Light";
    public const string Burgershot = "Burger Shot";
    public const string Cannabis = "Cannabis";
    public const string CannabisJoint = "Cannabis Joint";
    public const string CocaLeaf = "Coca Leaf";
    public const string Coffee = "Coffee";
    public const string CokeBaggy = "Coke Baggy";
    public const string Garbage = "Garbage";
    public const string InsideTrack = "Inside Track";
    public const string KeyBike = "Key Bike";
    public const string KeyF = "Key F";
    /// <summary>
    /// KeyFob keeps no space, and Medikit below holds "Medkit"; callers receive the value, not the
    /// member's spelling.
    /// </summary>
    public const string KeyFob = "KeyFob";
    public const string KeyM = "Key M";
    public const string KeyMotor = "Key Motor";
    public const string KeyQuad = "Key Quad";
    public const string KeySUV = "Key SUV";
    public const string Keys = "Keys";
    public const string Medikit = "Medkit";
    public const string PetrolCan = "Petrol Can";
    public const string UniformSWATLight = "Uniform SWAT Light";
    public const string VestLight = "Vest Light";
}

/// <summary>FishingScript's texts, names and settings keys; each read through GetString().</summary>
public sealed class Language
{
    /// <summary>
    /// Set once by the constructor and never changed, so each instance stands for one fixed text.
    /// </summary>
    private readonly string text;
    /// <summary>
    /// The constructor is private, so the static fields below are the only instances. Language does
    /// not override Equals, so two instances compare by reference, and text must be compared
    /// through GetString.
    /// </summary>
    private Language(string text) { this.text = text; }
    /// <summary>
    /// Returns the stored text unchanged, with no per-language lookup.
    /// </summary>
    public string GetString() => text;

    /// <summary>
    /// These fields are created in declaration order on first use of the class. None depends on
    /// another, so their order can change freely.
    /// </summary>
    public static readonly Language Anchovy = new Language("Anchovy");
    /// <summary>
    /// Error and status texts are plain strings without placeholders, e.g. "Asset fail err".
    /// </summary>
    public static readonly Language AssetFailErr = new Language("Asset fail err");
    public static readonly Language AutoUnequipMsg = new Language("Auto unequip msg");
    public static readonly Language Barracuda = new Language("Barracuda");
    public static readonly Language Blowfish = new Language("Blowfish");
    public static readonly Language Cisco = new Language("Cisco");
    public static readonly Language Conchfish = new Language("Conchfish");
    /// <summary>
    /// Holds "E", a key text rather than a copy of the name; FishingKey below returns the name
    /// "FishingKey" instead.
    /// </summary>
    public static readonly Language DefaultFishingKey = new Language("E");
    public static readonly Language Dolphin = new Language("Dolphin");
    public static readonly Language FishMissingMsg = new Language("Fish missing msg");
    /// <summary>
    /// Three slots, filled in order: string.Format(FishSaleMsg.GetString(), "Salmon", 2, 50) gives
    /// "Fish sale Salmon 2 50".
    /// </summary>
    public static readonly Language FishSaleMsg = new Language("Fish sale {0} {1} {2}");
    /// <summary>
    /// Settings names from here on repeat the member name exactly, including the spelling of
    /// FishingSceanrio. Renaming a member therefore leaves its text unchanged, while editing the
    /// text changes what callers receive.
    /// </summary>
    public static readonly Language FishingAutoPutAway = new Language("FishingAutoPutAway");
    public static readonly Language FishingBarSprite = new Language("FishingBarSprite");
    public static readonly Language FishingControl = new Language("FishingControl");
    public static readonly Language FishingCustomCondProb = new Language("FishingCustomCondProb");
    public static readonly Language FishingKey = new Language("FishingKey");
    public static readonly Language FishingLvlName = new Language("Fishing");
    /// <summary>
    /// One slot: formatting with 3 gives "Fishing level up 3".
    /// </summary>
    public static readonly Language FishingLvlUpMsg = new Language("Fishing level up {0}");
    public static readonly Language FishingMarkerSprite = new Language("FishingMarkerSprite");
    /// <summary>
    /// Ends in a space so that appended text stays separate: prefix + "E" gives "Fishing prompt
    /// prefix E".
    /// </summary>
    public static readonly Language FishingPromptPrefix = new Language("Fishing prompt prefix ");
    public static readonly Language FishingRod = new Language("Fishing Rod");
    /// <summary>
    /// A prop model name; it is the one value in this class written in lowercase with underscores.
    /// </summary>
    public static readonly Language FishingRodProp = new Language("prop_fishing_rod_01");
    public static readonly Language FishingSceanrio = new Language("FishingSceanrio");
    public static readonly Language FishingSceanrioType = new Language("FishingSceanrioType");
    public static readonly Language FishingSection = new Language("FishingSection");
    public static readonly Language FishingSkillMod = new Language("FishingSkillMod");
    public static readonly Language FishingStartMsg = new Language("Fishing start msg");
    public static readonly Language FishingUnequipProb = new Language("FishingUnequipProb");
    /// <summary>
    /// GamerTagToggle, InstructionalButton and TextureDictionary have values that repeat the member
    /// name.
    /// </summary>
    public static readonly Language GamerTagToggle = new Language("GamerTagToggle");
    public static readonly Language Herring = new Language("Herring");
    public static readonly Language InstructionalButton = new Language("InstructionalButton");
    public static readonly Language InvalidAssetErr = new Language("Invalid asset err");
    public static readonly Language Mackerel = new Language("Mackerel");
    public static readonly Language Mahimahi = new Language("Mahimahi");
    public static readonly Language Manta = new Language("Manta");
    public static readonly Language NoRodFound = new Language("No rod found");
    public static readonly Language ObjectFailErr = new Language("Object fail err");
    public static readonly Language PlayerNotFoundErr = new Language("Player not found err");
    /// <summary>
    /// The same literal as Loc.TextEntryString and Funcs.STRING().
    /// </summary>
    public static readonly Language STRING = new Language("STRING");
    public static readonly Language Salmon = new Language("Salmon");
    public static readonly Language Sardine = new Language("Sardine");
    public static readonly Language Sharkywhite = new Language("Sharkywhite");
    public static readonly Language Soles = new Language("Soles");
    public static readonly Language StartFishingBtn = new Language("Start fishing btn");
    public static readonly Language Swordfish = new Language("Swordfish");
    public static readonly Language TextureDictionary = new Language("TextureDictionary");
    /// <summary>
    /// Spaced message text, like StartFishingBtn above.
    /// </summary>
    public static readonly Language UnknownBtn = new Language("Unknown btn");
}

public static class PumpChargerConstants
{
    /// <summary>
    /// The value carries the class name as a prefix, so it differs from any other key named just
    /// "HashName".
    /// </summary>
    public const string HashName = "PumpChargerConstants_HashName";
}

public static class Locale
{
    /// <summary>
    /// A lowercase member name holding a spaced, title-case value.
    /// </summary>
    public const string jerrycan = "Jerry Can";
}

public enum ConfigSection
{
    /// <summary>
    /// Members are in alphabetical order with implicit values counting from 0, so ArmourBar is 0
    /// and None is 18. This makes default(ConfigSection) ArmourBar, not None, and adding a member
    /// shifts the numbers of every member after it. ToString() returns the member name, e.g.
    /// "MiniMap".
    /// </summary>
    ArmourBar, BankCashDisplay, BarShape, BatteryBar, BodyHealthBar, CashDisplay, ControlSettings, EngineBar, FuelBar, GearDisplay, HealthBar, HungerBar, IconScale, LightBar, LungBar, MainDisplay, MainInforBar, MiniMap, None, OtherDisplaySettings, OtherMapShopDisplay, OtherSettings, Position1, Position11, Position13, Position15, Position19, Position2, Position2Alt, Position3, ProgressBarColors, RunningBar, SeatBeltBar, Speedometer, SpeedometerBar, SpeedometerPreset, StressBar, TextPosition, TextScale, ThirstBar, VisibilitySettings
}

public static class MiniMapKeys
{
    /// <summary>
    /// Each key class from here holds lowercase copies of its member names, so a value differs from
    /// its member only in case: hDisplay is "hdisplay". Case-sensitive lookups must use the
    /// lowercase form.
    /// </summary>
    public const string hDisplay = "hdisplay";
    public const string miniMapDisplay = "minimapdisplay";
    public const string selectedPresetType = "selectedpresettype";
    public const string vDisplay = "vdisplay";
}

public static class MainDisplayKeys
{
    /// <summary>
    /// The x/y keys come in pairs per icon, each ending in _lower in both member and value.
    /// icon_enginee keeps that spelling in its value.
    /// </summary>
    public const string iconPosition_x_lower = "iconposition_x_lower";
    public const string iconPosition_y_lower = "iconposition_y_lower";
    public const string icon_B_Position_x_lower = "icon_b_position_x_lower";
    public const string icon_B_Position_y_lower = "icon_b_position_y_lower";
    public const string icon_F_Position_x_lower = "icon_f_position_x_lower";
    public const string icon_F_Position_y_lower = "icon_f_position_y_lower";
    public const string icon_H_Position_x_lower = "icon_h_position_x_lower";
    public const string icon_H_Position_y_lower = "icon_h_position_y_lower";
    public const string icon_L_Position_x_lower = "icon_l_position_x_lower";
    public const string icon_L_Position_y_lower = "icon_l_position_y_lower";
    public const string icon_R_Position_x_lower = "icon_r_position_x_lower";
    public const string icon_R_Position_y_lower = "icon_r_position_y_lower";
    public const string icon_S_Position_x_lower = "icon_s_position_x_lower";
    public const string icon_S_Position_y_lower = "icon_s_position_y_lower";
    public const string icon_T_Position_x_lower = "icon_t_position_x_lower";
    public const string icon_T_Position_y_lower = "icon_t_position_y_lower";
    public const string icon_batt_Position_x_lower = "icon_batt_position_x_lower";
    public const string icon_batt_Position_y_lower = "icon_batt_position_y_lower";
    public const string icon_enginee_Position_x_lower = "icon_enginee_position_x_lower";
    public const string icon_enginee_Position_y_lower = "icon_enginee_position_y_lower";
    public const string icon_heart_Position_x_lower = "icon_heart_position_x_lower";
    public const string icon_heart_Position_y_lower = "icon_heart_position_y_lower";
    public const string icon_light_Position_x_lower = "icon_light_position_x_lower";
    public const string icon_light_Position_y_lower = "icon_light_position_y_lower";
    public const string icon_petrol_Position_x_lower = "icon_petrol_position_x_lower";
    public const string icon_petrol_Position_y_lower = "icon_petrol_position_y_lower";
    public const string icon_sb_Position_x_lower = "icon_sb_position_x_lower";
    public const string icon_sb_Position_y_lower = "icon_sb_position_y_lower";
}

public static class IconScaleKeys
{
    /// <summary>
    /// Scale keys come in x/y pairs, and each value is the member name lowercased: iconRGScalex
    /// becomes "iconrgscalex".
    /// </summary>
    public const string iconBhScalex = "iconbhscalex";
    public const string iconBhScaley = "iconbhscaley";
    public const string iconBrScalex = "iconbrscalex";
    public const string iconBrScaley = "iconbrscaley";
    public const string iconBtScalex = "iconbtscalex";
    public const string iconBtScaley = "iconbtscaley";
    public const string iconEngScalex = "iconengscalex";
    public const string iconEngScaley = "iconengscaley";
    public const string iconHealthScalex = "iconhealthscalex";
    public const string iconHealthScaley = "iconhealthscaley";
    public const string iconHgScalex = "iconhgscalex";
    public const string iconHgScaley = "iconhgscaley";
    public const string iconLgScalex = "iconlgscalex";
    public const string iconLgScaley = "iconlgscaley";
    public const string iconLgfScalex = "iconlgfscalex";
    public const string iconLgfScaley = "iconlgfscaley";
    public const string iconPtScalex = "iconptscalex";
    public const string iconPtScaley = "iconptscaley";
    public const string iconRGScalex = "iconrgscalex";
    public const string iconRGScaley = "iconrgscaley";
    public const string iconSbsScalex = "iconsbsscalex";
    public const string iconSbsScaley = "iconsbsscaley";
    public const string iconScalex = "iconscalex";
    public const string iconScaley = "iconscaley";
    public const string iconSrsScalex = "iconsrsscalex";
    public const string iconSrsScaley = "iconsrsscaley";
    public const string iconTsScalex = "icontsscalex";
    public const string iconTsScaley = "icontsscaley";
}

public static class TextScaleKeys
{
    /// <summary>
    /// One scale key per text: armour, battery, fuel, health, hunger, lung, running, stress and
    /// thirst.
    /// </summary>
    public const string armourTextScale = "armourtextscale";
    public const string batteryTextScale = "batterytextscale";
    public const string fuelTextScale = "fueltextscale";
    public const string healthTextScale = "healthtextscale";
    public const string hungerTextScale = "hungertextscale";
    public const string lungTextScale = "lungtextscale";
    public const string runningTextScale = "runningtextscale";
    public const string stressTextScale = "stresstextscale";
    public const string thirstTextScale = "thirsttextscale";
}

public static class TextPositionKeys
{
    /// <summary>
    /// Covers the same nine texts as TextScaleKeys, each with an x key and a y key.
    /// </summary>
    public const string armourTextPosition_x_Lower = "armourtextposition_x_lower";
    public const string armourTextPosition_y_Lower = "armourtextposition_y_lower";
    public const string batteryTextPosition_x_Lower = "batterytextposition_x_lower";
    public const string batteryTextPosition_y_Lower = "batterytextposition_y_lower";
    public const string fuelTextPosition_x_Lower = "fueltextposition_x_lower";
    public const string fuelTextPosition_y_Lower = "fueltextposition_y_lower";
    public const string healthTextPosition_x_Lower = "healthtextposition_x_lower";
    public const string healthTextPosition_y_Lower = "healthtextposition_y_lower";
    public const string hungerTextPosition_x_Lower = "hungertextposition_x_lower";
    public const string hungerTextPosition_y_Lower = "hungertextposition_y_lower";
    public const string lungTextPosition_x_Lower = "lungtextposition_x_lower";
    public const string lungTextPosition_y_Lower = "lungtextposition_y_lower";
    public const string runningTextPosition_x_Lower = "runningtextposition_x_lower";
    public const string runningTextPosition_y_Lower = "runningtextposition_y_lower";
    public const string stressTextPosition_x_Lower = "stresstextposition_x_lower";
    public const string stressTextPosition_y_Lower = "stresstextposition_y_lower";
    public const string thirstTextPosition_x_Lower = "thirsttextposition_x_lower";
    public const string thirstTextPosition_y_Lower = "thirsttextposition_y_lower";
}

public static class PercentageBarKey
{
    /// <summary>
    /// Four size and position keys for a bar, lowercased like the other keys.
    /// </summary>
    public const string keyBarHeight = "keybarheight";
    public const string keyBarPositionX = "keybarpositionx";
    public const string keyBarPositionY = "keybarpositiony";
    public const string keyBarWidth = "keybarwidth";
}

public static class SpeedometerKeys
{
    /// <summary>
    /// Values lowercase the member names, and Lim and Out keep their short forms.
    /// </summary>
    public const string keyGaugeColorLim = "keygaugecolorlim";
    public const string keyGaugeColorOut = "keygaugecolorout";
}

public static class BarColorKey
{
    /// <summary>
    /// One colour key per bar, with the value lowercased: keyStaminaBarColor is
    /// "keystaminabarcolor".
    /// </summary>
    public const string keyArmourBarColor = "keyarmourbarcolor";
    public const string keyBatteryBarColor = "keybatterybarcolor";
    public const string keyFuelBarColor = "keyfuelbarcolor";
    public const string keyHealthBarColor = "keyhealthbarcolor";
    public const string keyHungerBarColor = "keyhungerbarcolor";
    public const string keyLungBarColor = "keylungbarcolor";
    public const string keyStaminaBarColor = "keystaminabarcolor";
    public const string keyStressBarColor = "keystressbarcolor";
    public const string keyThirstBarColor = "keythirstbarcolor";
}

public static class OtherMapBlipsKeys
{
    /// <summary>
    /// Eight blip keys; the values lowercase the member names.
    /// </summary>
    public const string mapBanksBlips = "mapbanksblips";
    public const string mapBlipsShops = "mapblipsshops";
    public const string mapFruitStands = "mapfruitstands";
    public const string mapFuelStations = "mapfuelstations";
    public const string mapMetroFuelStations = "mapmetrofuelstations";
    public const string mapMotelBlips = "mapmotelblips";
    public const string mapPharmacyBlips = "mappharmacyblips";
    public const string mapSuperChargers = "mapsuperchargers";
}

public static class OtherSettingsKeys
{
    /// <summary>
    /// Values lowercase the member names: kmPerSec becomes "kmpersec".
    /// </summary>
    public const string kmPerSec = "kmpersec";
    public const string speedMeasureUnit = "speedmeasureunit";
}

public static class OtherDisplaySettingsKeys
{
    /// <summary>
    /// Six display keys, again the member names lowercased; directionUI_BottomRight keeps its
    /// underscore as "directionui_bottomright".
    /// </summary>
    public const string directionHealthArmourUi = "directionhealtharmourui";
    public const string directionUI_BottomRight = "directionui_bottomright";
    public const string mileageDisplaySetting = "mileagedisplaysetting";
    public const string npcInteractionSetting = "npcinteractionsetting";
    public const string seatbeltSetting = "seatbeltsetting";
    public const string textDisplaySetting = "textdisplaysetting";
}

public static class Position1Keys
{
    /// <summary>
    /// Each PositionNKeys class has one member, barAReference, holding a place word in its own
    /// capitals rather than a lowercased name. ConfigSection has members with the same names:
    /// Position1, Position2, Position3, Position11, Position13, Position15 and Position19.
    /// </summary>
    public const string barAReference = "Store";
}

public static class Position2Keys
{
    /// <summary>
    /// Holds "Fruit"; the other Position classes hold Store, FuelStation, SuperCharger, Pharmacy,
    /// Motel and Bank. The same member name therefore yields a different value in each class.
    /// </summary>
    public const string barAReference = "Fruit";
}

public static class Position3Keys
{
    public const string barAReference = "FuelStation";
}

public static class Position11Keys
{
    public const string barAReference = "SuperCharger";
}

public static class Position13Keys
{
    public const string barAReference = "Pharmacy";
}

public static class Position15Keys
{
    public const string barAReference = "Motel";
}

public static class Position19Keys
{
    public const string barAReference = "Bank";
}

// The fishing spots and fish market of LocationHelper: their settings file, sections, numbered keys and blip names.
public static class StringComparerEncryptor
{
    /// <summary>
    /// A relative path in scripts/V_Hud, resolved against the process's working directory.
    /// </summary>
    public static string rdetDryhfgjngm() => "scripts/V_Hud/rdetDryhfgjngm.ini";
    /// <summary>
    /// A format string with one slot: string.Format(rtjhfgjh(), 3) gives "rtjhfgjh3".
    /// </summary>
    public static string rtjhfgjh() => "rtjhfgjh{0}";
    /// <summary>
    /// The remaining methods return their own names as text.
    /// </summary>
    public static string dfghsdfghfdg() => "dfghsdfghfdg";
    public static string rdghdghjjfghj() => "rdghdghjjfghj";
    public static string dfghdfgftyj() => "dfghdfgftyj";
    public static string gjhkertghjery() => "gjhkertghjery";
}
