// The radial menu's own named strings (missing from the first commit): only the members RadialMenu calls, each the
// plainest value its name and callers imply (texture names repeat the member name).

public static class Loc
{
    /// <summary>
    /// Ends with a slash so a file name can be appended directly: ConfigDirectory +
    /// ConfigSettingsFile gives "scripts/RadialMenu/settings.ini".
    /// </summary>
    public const string ConfigDirectory = "scripts/RadialMenu/";
    public const string ConfigHotkeyControl = "HotkeyControl";
    public const string ConfigHotkeyKey = "HotkeyKey";
    public const string ConfigRadialSection = "Radial";
    public const string ConfigSettingsFile = "settings.ini";
    /// <summary>
    /// Built from the section and key constants above, so it reads "[Radial]", "HotkeyKey=K" and
    /// "HotkeyControl=199" as CRLF-ended lines; renaming one of those constants changes the
    /// template text as well.
    /// </summary>
    public const string ConfigSettingsTemplate = "[" + ConfigRadialSection + "]\r\n" + ConfigHotkeyKey + "=K\r\n" + ConfigHotkeyControl + "=199\r\n";
    /// <summary>
    /// A format string with one slot: string.Format(RadialCurrentAngle, 2) gives
    /// "RadialCurrentAngle2". RadialSubmenuAngle works the same way.
    /// </summary>
    public const string RadialCurrentAngle = "RadialCurrentAngle{0}";
    /// <summary>
    /// The compass groups differ in their members: East, South and West have Action, Desc and
    /// Select, while North has Desc, Select and StartStop.
    /// </summary>
    public const string RadialEastAction = "RadialEastAction";
    public const string RadialEastDesc = "East";
    public const string RadialEastSelect = "RadialEastSelect";
    /// <summary>
    /// A plain user-facing message, unlike the neighbouring members whose values copy their names;
    /// RadialRadioLoaded and RadialRadioUnloaded are the same kind.
    /// </summary>
    public const string RadialEnterVehicleRequired = "Enter vehicle required";
    public const string RadialGridTexture = "RadialGridTexture";
    /// <summary>
    /// Each hunting entry (Bait, Campfire, Skin, Track) has three members: the name, a Desc text
    /// and a Selected name. The Selected name has no separator before "Selected", unlike a name
    /// built with RadialSelectedSuffix.
    /// </summary>
    public const string RadialHuntBait = "RadialHuntBait";
    public const string RadialHuntBaitDesc = "Hunt bait";
    public const string RadialHuntBaitSelected = "RadialHuntBaitSelected";
    public const string RadialHuntCampfire = "RadialHuntCampfire";
    public const string RadialHuntCampfireDesc = "Hunt campfire";
    public const string RadialHuntCampfireSelected = "RadialHuntCampfireSelected";
    public const string RadialHuntSkin = "RadialHuntSkin";
    public const string RadialHuntSkinDesc = "Hunt skin";
    public const string RadialHuntSkinSelected = "RadialHuntSkinSelected";
    public const string RadialHuntTrack = "RadialHuntTrack";
    public const string RadialHuntTrackDesc = "Hunt track";
    public const string RadialHuntTrackSelected = "RadialHuntTrackSelected";
    /// <summary>
    /// Desc texts split the member's name into words with only the first capitalized, e.g.
    /// RadialMainLoadSave gives "Main load save".
    /// </summary>
    public const string RadialMainLoadSave = "RadialMainLoadSave";
    public const string RadialMainLoadSaveDesc = "Main load save";
    public const string RadialMainPhotoGame = "RadialMainPhotoGame";
    public const string RadialMainPhotoGameDesc = "Main photo game";
    public const string RadialMainQuickActions = "RadialMainQuickActions";
    public const string RadialMainQuickActionsDesc = "Main quick actions";
    public const string RadialMainSlot = "RadialMainSlot";
    public const string RadialMainSlotDesc = "Main slot";
    public const string RadialMainStartStop = "RadialMainStartStop";
    public const string RadialMainStartStopDesc = "Main start stop";
    public const string RadialMainSub = "RadialMainSub";
    public const string RadialMainSubDesc = "Main sub";
    public const string RadialMainSubSub = "RadialMainSubSub";
    public const string RadialMainSubSubDesc = "Main sub sub";
    public const string RadialMainTravel = "RadialMainTravel";
    public const string RadialMainTravelDesc = "Main travel";
    public const string RadialNorthDesc = "North";
    public const string RadialNorthSelect = "RadialNorthSelect";
    public const string RadialNorthStartStop = "RadialNorthStartStop";
    public const string RadialRadioLoaded = "Radio loaded";
    public const string RadialRadioUnloaded = "Radio unloaded";
    public const string RadialScreenEffect = "RadialScreenEffect";
    /// <summary>
    /// Appending it gives, e.g., "RadialHuntBait_selected", which is a different string from
    /// RadialHuntBaitSelected.
    /// </summary>
    public const string RadialSelectedSuffix = "_selected";
    public const string RadialSouthAction = "RadialSouthAction";
    public const string RadialSouthDesc = "South";
    public const string RadialSouthSelect = "RadialSouthSelect";
    /// <summary>
    /// The seat and window entries are name/Desc pairs; window codes such as FL keep their letters,
    /// lowercased in the Desc text ("Sub window fl").
    /// </summary>
    public const string RadialSubSeatDriver = "RadialSubSeatDriver";
    public const string RadialSubSeatDriverDesc = "Sub seat driver";
    public const string RadialSubSeatPassenger = "RadialSubSeatPassenger";
    public const string RadialSubSeatPassengerDesc = "Sub seat passenger";
    public const string RadialSubSeatRearLeft = "RadialSubSeatRearLeft";
    public const string RadialSubSeatRearLeftDesc = "Sub seat rear left";
    public const string RadialSubSeatRearRight = "RadialSubSeatRearRight";
    public const string RadialSubSeatRearRightDesc = "Sub seat rear right";
    public const string RadialSubWindowFL = "RadialSubWindowFL";
    public const string RadialSubWindowFLDesc = "Sub window fl";
    public const string RadialSubWindowFR = "RadialSubWindowFR";
    public const string RadialSubWindowFRDesc = "Sub window fr";
    public const string RadialSubWindowRL = "RadialSubWindowRL";
    public const string RadialSubWindowRLDesc = "Sub window rl";
    public const string RadialSubWindowRR = "RadialSubWindowRR";
    public const string RadialSubWindowRRDesc = "Sub window rr";
    public const string RadialSubmenuAngle = "RadialSubmenuAngle{0}";
    public const string RadialWestAction = "RadialWestAction";
    public const string RadialWestDesc = "West";
    public const string RadialWestSelect = "RadialWestSelect";
    /// <summary>
    /// The literal "STRING"; Funcs.STRING() and Language.STRING carry the same text.
    /// </summary>
    public const string TextEntryString = "STRING";
}

public static class HuntingModels
{
    /// <summary>
    /// The same text as VHud_Mod_LoopConstants.Lg030.
    /// </summary>
    public const string PlayerMaleFreemode = "mp_m_freemode_01";
}
