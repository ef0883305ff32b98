/*
 * Runs a phone overlay for the player: a key slides a set of sprites onto the screen, and the
 * arrow and select controls move through screens for apps, settings, a calculator, radio, notes,
 * clock tabs, a gallery, contacts, a dialer and a call. The constructor loads the key binding,
 * contacts, notes, alarms and the last wallpaper from text files, and each editor writes its list
 * back when it changes. Every tick, onTick blocks the game's own phone controls and turns one
 * newly pressed control into a KeyEventArgs. It passes that to the handler chosen by phoneState,
 * then updates the clock text, checks alarms and draws the screen chosen by the same phoneState.
 * Calling one of the two service contacts ends after six seconds, raises a static event and closes
 * the phone.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using GTA;
using GTA.Chrono;
using GTA.Native;
using GTA.UI;

/// <summary>
/// A ScriptHookVDotNet script. The host creates it and raises Tick every frame and KeyDown on key
/// presses, and the constructor hooks both events.
/// </summary>
public class SPPhone : Script
{
    /// <summary>
    /// One value per screen. Handle_SphoneInputs, NavigateBack and Handle_Sprites each switch on
    /// the current value, so a new screen needs a case in all three. ActualCalling has only a
    /// drawing case, because input is ignored while inCall is true.
    /// </summary>
    private enum PhoneStates
    {
        Home,
        Settings,
        Wallpapers,
        Calculator,
        RadioStations,
        Notepad,
        NotepadNoteWrite,
        AlarmClock,
        AlarmClockAlarmList,
        Stopwatch,
        Timer,
        AlarmClockAlarmSettings,
        Gallery,
        Contacts,
        Dialer,
        ContactCreation,
        ActualCalling
    }

    /// <summary>
    /// One entry per "[ContactN]" section of the contacts file. Group is more than a label: the
    /// contacts list passes it to StartCall as the number, where it is compared with the two
    /// service groups.
    /// </summary>
    private class Contact
    {
        public string Name;
        public string Number;
        public string Group;
        public string Notes;

        /// <summary>
        /// Text shown in the contacts list and passed to StartCall as the caller name. It joins
        /// Name and Number with separatorStr.
        /// </summary>
        public string Display => Name + MainFuncts.separatorStr + Number;
    }

    /// <summary>
    /// One alarm as saved by SaveAlarmEntries and read back by LoadAlarmEntries. Time and Days hold
    /// free text typed in the editor, and CheckAlarms interprets them.
    /// </summary>
    private class AlarmEntry
    {
        public bool Snooze;
        /// <summary>
        /// While this holds a moment later than DateTime.Now, AlarmMatchesTime returns false, so
        /// the alarm cannot ring again during its snooze period.
        /// </summary>
        public DateTime? SnoozedUntil;
        public string Time = MainFuncts.empty;
        public string Days = MainFuncts.empty;
        public string Label = MainFuncts.empty;
        /// <summary>
        /// Minutes added to DateTime.Now when the alarm rings and Snooze is true. The editor only
        /// accepts values from 1 to 30.
        /// </summary>
        public int SnoozeMinutes = 1;
        public bool Enabled = true;
    }

    private class Note
    {
        public string Title;
        public string Text;
    }

    /// <summary>
    /// StationName is the identifier passed to the radio natives, and DisplayName is the text drawn
    /// on the radio screen.
    /// </summary>
    private class RadioStation
    {
        public string StationName;
        public string DisplayName;
    }

    /// <summary>
    /// Immutable name and icon for one home-grid or dock slot. An empty name marks a padding slot,
    /// which drawing and selection skip.
    /// </summary>
    private class PhoneApp
    {
        private readonly string name;
        private readonly string icon;

        public string Name => name;
        public string Icon => icon;

        public PhoneApp(string name, string icon)
        {
            this.name = name;
            this.icon = icon;
        }
    }

    /// <summary>
    /// Raised by EndCall when a call to the pay-tickets service contact finishes. The event is
    /// static so other scripts can subscribe without a reference to this instance, and it is
    /// invoked with ?. so having no subscribers is fine.
    /// </summary>
    public static event Action OnPayTicketsCall;
    /// <summary>
    /// Raised by EndCall when a call to the check-info service contact finishes.
    /// </summary>
    public static event Action OnCheckInfoCall;

    /// <summary>
    /// Set by StartCall when the dialed number equals a service group, together with
    /// pendingCallAction. EndCall reads both, raises the matching event and clears them.
    /// </summary>
    private bool callTriggersAction = false;
    private DateTime lastPhoneAnimTime = DateTime.MinValue;
    private string pendingCallAction = MainFuncts.empty;
    private string settingsPath = MainFuncts.phoneSettingsIniPath;
    /// <summary>
    /// Key that opens the phone, and also steps back one screen while it is open. LoadPhoneSettings
    /// may replace this default.
    /// </summary>
    private Keys phoneKey = Keys.NumPad1;

    private List<Contact> contacts = new List<Contact>();
    private string contactsPath = MainFuncts.HudLocationFINAL + "Contacts.ini";
    private int selectedContactIndex = 0;
    /// <summary>
    /// Index of the first contact drawn. Six rows are visible, and EnsureContactVisible keeps the
    /// selected contact inside that window.
    /// </summary>
    private int contactScrollOffset = 0;
    private bool cameraActive = false;
    private int contactEditorField = 0;
    private string newContactName = MainFuncts.empty;
    private string newContactNumber = MainFuncts.empty;
    private string newContactGroup = MainFuncts.empty;
    private string newContactNotes = MainFuncts.empty;
    /// <summary>
    /// 0 while the contacts list is shown and 1 while the dialer is shown. Both the tab bar
    /// handlers and the dialer's tab row set it.
    /// </summary>
    private int contactsTab = 0;
    /// <summary>
    /// Cursor in the contacts list. 0 is the add button, 1 to contacts.Count map to contacts[row -
    /// 1], and contacts.Count + 1 is the bottom tab bar.
    /// </summary>
    private int contactsRow = 0;
    /// <summary>
    /// Dialer cursor. 0 to 11 are keypad cells numbered row * 3 + column, 12 is the call button and
    /// 13 is the tab bar.
    /// </summary>
    private int dialPadIndex = 0;
    private string callNumber = MainFuncts.empty;
    private string callName = MainFuncts.empty;
    /// <summary>
    /// Digits collected in the dialer, capped at 15 characters both when selecting keypad cells and
    /// when typing.
    /// </summary>
    private string dialInput = MainFuncts.empty;
    /// <summary>
    /// True from StartCall until EndCall. While set, the phone key and every navigator are ignored.
    /// </summary>
    private bool inCall = false;
    /// <summary>
    /// Delete key state from the previous tick, so that holding Delete counts as a single press.
    /// </summary>
    private bool deleteHeld = false;
    private DateTime callStartTime;
    private int dialPadRow = 0;
    private int dialPadColumn = 0;

    /// <summary>
    /// Keypad labels in the layout drawn by Draw_Dialer. The dialer reads [index / 3][index % 3]
    /// for index 0 to 11, which covers the first four rows.
    /// </summary>
    private readonly List<List<string>> dialPadKeys = new List<List<string>>
    {
        new List<string> { MainFuncts.oneStr, MainFuncts.twoStr, MainFuncts.threeStr },
        new List<string> { MainFuncts.fourStr, MainFuncts.fiveStr, MainFuncts.sixStr },
        new List<string> { MainFuncts.sevenStr, MainFuncts.eightStr, MainFuncts.nineStr },
        new List<string> { MainFuncts.mulStr, MainFuncts.zeroStr, MainFuncts.hashStr },
        new List<string> { MainFuncts.callStr }
    };

    /// <summary>
    /// Gallery cursor. It starts at row 8, column 9 of galleryTextures. The gallery methods move it
    /// and CurrentGalleryTexture reads it.
    /// </summary>
    private int galleryRow = 8;
    private int galleryColumn = 9;
    /// <summary>
    /// Eleven rows of 22 texture names each. The gallery methods walk this grid and clamp to each
    /// row's length.
    /// </summary>
    private readonly List<List<string>> galleryTextures = new List<List<string>>
    {
        new List<string>
        {
            MainFuncts.galleryImage1, MainFuncts.galleryImage2, MainFuncts.galleryImage3, MainFuncts.galleryImage4, MainFuncts.galleryImage5, MainFuncts.galleryImage6, MainFuncts.galleryImage7, MainFuncts.galleryImage8, MainFuncts.galleryImage9, MainFuncts.galleryImage10, MainFuncts.galleryImage11,
            MainFuncts.galleryImage12, MainFuncts.galleryImage13, MainFuncts.galleryImage14, MainFuncts.galleryImage15, MainFuncts.galleryImage16, MainFuncts.galleryImage17, MainFuncts.galleryImage18, MainFuncts.galleryImage19, MainFuncts.galleryImage20, MainFuncts.galleryImage21, MainFuncts.galleryImage22
        },
        new List<string>
        {
            MainFuncts.galleryImage23, MainFuncts.galleryImage24, MainFuncts.galleryImage25, MainFuncts.galleryImage26, MainFuncts.galleryImage27, MainFuncts.galleryImage28, MainFuncts.galleryImage29, MainFuncts.galleryImage30, MainFuncts.galleryImage31, MainFuncts.galleryImage32, MainFuncts.galleryImage33,
            MainFuncts.galleryImage34, MainFuncts.galleryImage35, MainFuncts.galleryImage36, MainFuncts.galleryImage37, MainFuncts.galleryImage38, MainFuncts.galleryImage39, MainFuncts.galleryImage40, MainFuncts.galleryImage41, MainFuncts.galleryImage42, MainFuncts.galleryImage43, MainFuncts.galleryImage44
        },
        new List<string>
        {
            MainFuncts.galleryImage45, MainFuncts.galleryImage46, MainFuncts.galleryImage47, MainFuncts.galleryImage48, MainFuncts.galleryImage49, MainFuncts.galleryImage50, MainFuncts.galleryImage51, MainFuncts.galleryImage52, MainFuncts.galleryImage53, MainFuncts.galleryImage54, MainFuncts.galleryImage55,
            MainFuncts.galleryImage56, MainFuncts.galleryImage57, MainFuncts.galleryImage58, MainFuncts.galleryImage59, MainFuncts.galleryImage60, MainFuncts.galleryImage61, MainFuncts.galleryImage62, MainFuncts.galleryImage63, MainFuncts.galleryImage64, MainFuncts.galleryImage65, MainFuncts.galleryImage66
        },
        new List<string>
        {
            MainFuncts.galleryImage67, MainFuncts.galleryImage68, MainFuncts.galleryImage69, MainFuncts.galleryImage70, MainFuncts.galleryImage71, MainFuncts.galleryImage72, MainFuncts.galleryImage73, MainFuncts.galleryImage74, MainFuncts.galleryImage75, MainFuncts.galleryImage76, MainFuncts.galleryImage77,
            MainFuncts.galleryImage78, MainFuncts.galleryImage79, MainFuncts.galleryImage80, MainFuncts.galleryImage81, MainFuncts.galleryImage82, MainFuncts.galleryImage83, MainFuncts.galleryImage84, MainFuncts.galleryImage85, MainFuncts.galleryImage86, MainFuncts.galleryImage87, MainFuncts.galleryImage88
        },
        new List<string>
        {
            MainFuncts.galleryImage89, MainFuncts.galleryImage90, MainFuncts.galleryImage91, MainFuncts.galleryImage92, MainFuncts.galleryImage93, MainFuncts.galleryImage94, MainFuncts.galleryImage95, MainFuncts.galleryImage96, MainFuncts.galleryImage97, MainFuncts.galleryImage98, MainFuncts.galleryImage99,
            MainFuncts.galleryImage100, MainFuncts.galleryImage101, MainFuncts.galleryImage102, MainFuncts.galleryImage103, MainFuncts.galleryImage104, MainFuncts.galleryImage105, MainFuncts.galleryImage106, MainFuncts.galleryImage107, MainFuncts.galleryImage108, MainFuncts.galleryImage109, MainFuncts.galleryImage110
        },
        new List<string>
        {
            MainFuncts.galleryImage111, MainFuncts.galleryImage112, MainFuncts.galleryImage113, MainFuncts.galleryImage114, MainFuncts.galleryImage115, MainFuncts.galleryImage116, MainFuncts.galleryImage117, MainFuncts.galleryImage118, MainFuncts.galleryImage119, MainFuncts.galleryImage120, MainFuncts.galleryImage121,
            MainFuncts.galleryImage122, MainFuncts.galleryImage123, MainFuncts.galleryImage124, MainFuncts.galleryImage125, MainFuncts.galleryImage126, MainFuncts.galleryImage127, MainFuncts.galleryImage128, MainFuncts.galleryImage129, MainFuncts.galleryImage130, MainFuncts.galleryImage131, MainFuncts.galleryImage132
        },
        new List<string>
        {
            MainFuncts.galleryImage133, MainFuncts.galleryImage134, MainFuncts.galleryImage135, MainFuncts.galleryImage136, MainFuncts.galleryImage137, MainFuncts.galleryImage138, MainFuncts.galleryImage139, MainFuncts.galleryImage140, MainFuncts.galleryImage141, MainFuncts.galleryImage142, MainFuncts.galleryImage143,
            MainFuncts.galleryImage144, MainFuncts.galleryImage145, MainFuncts.galleryImage146, MainFuncts.galleryImage147, MainFuncts.galleryImage148, MainFuncts.galleryImage149, MainFuncts.galleryImage150, MainFuncts.galleryImage151, MainFuncts.galleryImage152, MainFuncts.galleryImage153, MainFuncts.galleryImage154
        },
        new List<string>
        {
            MainFuncts.galleryImage155, MainFuncts.galleryImage156, MainFuncts.galleryImage157, MainFuncts.galleryImage158, MainFuncts.galleryImage159, MainFuncts.galleryImage160, MainFuncts.galleryImage161, MainFuncts.galleryImage162, MainFuncts.galleryImage163, MainFuncts.galleryImage164, MainFuncts.galleryImage165,
            MainFuncts.galleryImage166, MainFuncts.galleryImage167, MainFuncts.galleryImage168, MainFuncts.galleryImage169, MainFuncts.galleryImage170, MainFuncts.galleryImage171, MainFuncts.galleryImage172, MainFuncts.galleryImage173, MainFuncts.galleryImage174, MainFuncts.galleryImage175, MainFuncts.galleryImage176
        },
        new List<string>
        {
            MainFuncts.galleryImage177, MainFuncts.galleryImage178, MainFuncts.galleryImage179, MainFuncts.galleryImage180, MainFuncts.galleryImage181, MainFuncts.galleryImage182, MainFuncts.galleryImage183, MainFuncts.galleryImage184, MainFuncts.galleryImage185, MainFuncts.galleryImage186, MainFuncts.galleryImage187,
            MainFuncts.galleryImage188, MainFuncts.galleryImage189, MainFuncts.galleryImage190, MainFuncts.galleryImage191, MainFuncts.galleryImage192, MainFuncts.galleryImage193, MainFuncts.galleryImage194, MainFuncts.galleryImage195, MainFuncts.galleryImage196, MainFuncts.galleryImage197, MainFuncts.galleryImage198
        },
        new List<string>
        {
            MainFuncts.galleryImage199, MainFuncts.galleryImage200, MainFuncts.galleryImage201, MainFuncts.galleryImage202, MainFuncts.galleryImage203, MainFuncts.galleryImage204, MainFuncts.galleryImage205, MainFuncts.galleryImage206, MainFuncts.galleryImage207, MainFuncts.galleryImage208, MainFuncts.galleryImage209,
            MainFuncts.galleryImage210, MainFuncts.galleryImage211, MainFuncts.galleryImage212, MainFuncts.galleryImage213, MainFuncts.galleryImage214, MainFuncts.galleryImage215, MainFuncts.galleryImage216, MainFuncts.galleryImage217, MainFuncts.galleryImage218, MainFuncts.galleryImage219, MainFuncts.galleryImage220
        },
        new List<string>
        {
            MainFuncts.galleryImage221, MainFuncts.galleryImage222, MainFuncts.galleryImage223, MainFuncts.galleryImage224, MainFuncts.galleryImage225, MainFuncts.galleryImage226, MainFuncts.galleryImage227, MainFuncts.galleryImage228, MainFuncts.galleryImage229, MainFuncts.galleryImage230, MainFuncts.galleryImage231,
            MainFuncts.galleryImage232, MainFuncts.galleryImage233, MainFuncts.galleryImage234, MainFuncts.galleryImage235, MainFuncts.galleryImage236, MainFuncts.galleryImage237, MainFuncts.galleryImage238, MainFuncts.galleryImage239, MainFuncts.galleryImage240, MainFuncts.galleryImage241, MainFuncts.galleryImage242
        }
    };

    /// <summary>
    /// Four dock slots built by SetSPhoneAppNames and drawn under the grid.
    /// </summary>
    private List<PhoneApp> dockApps = new List<PhoneApp>();
    /// <summary>
    /// -1 while focus is on the app grid. 0 to 3 means a dock slot has focus, and
    /// Phone_AppGrid_navigator then ignores gridIndex.
    /// </summary>
    private int dockIndex = -1;
    private Sprite frameSprite;
    private Prop phoneProp = null;
    /// <summary>
    /// Requested in the constructor. Open_SPhone attaches no prop until the model has loaded.
    /// </summary>
    private Model phoneModel = new Model(MainFuncts.phonePropModel);
    /// <summary>
    /// Whether the phone is logically open. UpdateSlideAnimation moves slideProgress toward 1 while
    /// this is true and toward 0 while it is false.
    /// </summary>
    private bool phoneOpen = false;
    /// <summary>
    /// True while the slide is running. onKeyDown ignores the phone key until the slide finishes.
    /// </summary>
    private bool phoneAnimating = false;
    /// <summary>
    /// Polled every tick until the animation dictionary has loaded. Until then, the phone task
    /// native is used instead of the animations.
    /// </summary>
    private bool animDictLoaded = false;
    private Sprite calculatorOverlay;
    /// <summary>
    /// Slide position from 0 (hidden) to 1 (fully shown). At slideSpeed 0.08 per tick it takes 13
    /// ticks to go from 0 to 1: twelve steps reach 0.96 and the thirteenth is clamped to 1.
    /// </summary>
    private float slideProgress = 0f;
    private float slideSpeed = 0.08f;
    /// <summary>
    /// Selected clock tab, 0 to 3. SetClockTab maps it to AlarmClock, AlarmClockAlarmList,
    /// Stopwatch or Timer.
    /// </summary>
    private int clockTab = 0;
    private bool submenuActive = false;
    /// <summary>
    /// Cursor on the clock screens. On the alarm list, 0 is the add button and i + 1 selects
    /// alarms[i].
    /// </summary>
    private int clockRow = 0;
    /// <summary>
    /// True while focus is on the clock tab bar. Left and right then switch tabs, and
    /// Draw_ClockTabHighlight draws the highlight.
    /// </summary>
    private bool clockTabsFocused = false;
    /// <summary>
    /// Phone size in the 1280x720 reference pixels that all drawing code uses; DrawText divides
    /// positions by that size.
    /// </summary>
    private int phoneWidth = 216;
    private int phoneHeight = 420;
    private bool stopwatchRunning = false;
    /// <summary>
    /// Wall-clock moment the stopwatch counts from. On resume it is moved back by the time already
    /// elapsed, so the count continues where it stopped.
    /// </summary>
    private DateTime stopwatchStart;
    private TimeSpan stopwatchElapsed = TimeSpan.Zero;
    /// <summary>
    /// Selected stopwatch button: 0 is reset and 1 is start or lap.
    /// </summary>
    private int stopwatchButton = 1;
    private List<TimeSpan> lapTimes = new List<TimeSpan>();
    private float phoneY;

    /// <summary>
    /// True for up to eight seconds after CheckAlarms fires an alarm. While set, CheckAlarms does
    /// nothing and onTick draws the notification banner.
    /// </summary>
    private bool alarmRinging = false;
    private DateTime alarmRingStart = DateTime.MinValue;
    private int ringingAlarmIndex = -1;
    /// <summary>
    /// clockText at the moment an alarm last fired. CheckAlarms skips the rest of that displayed
    /// minute, so an alarm cannot fire twice in the same minute.
    /// </summary>
    private string lastAlarmTime = MainFuncts.empty;
    private int alarmScroll = 0;
    private List<AlarmEntry> alarms = new List<AlarmEntry>();
    /// <summary>
    /// -1 while the alarm editor holds a new alarm. Otherwise it is the index in alarms that
    /// SaveCurrentAlarm overwrites.
    /// </summary>
    private int editingAlarmIndex = -1;
    private string alarmTime = MainFuncts.defaultAlarmTime;
    private string alarmDays = MainFuncts.defaultAlarmDays;
    private string alarmLabel = MainFuncts.defaultAlarmLabel;
    private bool alarmSnooze = true;
    private int alarmSnoozeMinutes = 1;
    /// <summary>
    /// Selected alarm editor row: 0 time, 1 days, 2 label, 3 snooze yes/no, 4 snooze minutes, 5
    /// save.
    /// </summary>
    private int alarmEditorField = 0;
    private string alarmsPath = MainFuncts.alarmsIniPath;

    /// <summary>
    /// Current screen. It selects both the input handler in Handle_SphoneInputs and the drawing
    /// routine in Handle_Sprites.
    /// </summary>
    private PhoneStates phoneState = PhoneStates.Home;
    private int noteScroll = 0;
    private List<Note> notes = new List<Note>();
    /// <summary>
    /// Cursor in the notepad list. 0 is the new-note button and i + 1 selects notes[i].
    /// </summary>
    private int noteRow = 0;
    /// <summary>
    /// Selected note editor row: 0 save, 1 title, 2 body.
    /// </summary>
    private int noteEditorField = 0;
    private string notesPath = MainFuncts.notesIniPath;
    /// <summary>
    /// -1 while the editor holds a new note. Otherwise it is the index in notes that a save
    /// overwrites.
    /// </summary>
    private int editingNoteIndex = -1;
    private string noteTitle = MainFuncts.empty;
    private string noteBody = MainFuncts.empty;

    /// <summary>
    /// Twelve home-grid slots laid out as four rows of three. A slot's position in this list is the
    /// gridIndex value that selects it.
    /// </summary>
    private readonly List<PhoneApp> gridApps = new List<PhoneApp>();
    private int gridIndex = 0;

    /// <summary>
    /// Labels for the wallpaper list. Its count bounds the list, and row i maps to the texture
    /// built from index i + 1 in GetWallpaperTexture.
    /// </summary>
    private List<string> wallpaperNames = new List<string>
    {
        MainFuncts.wallpaperName1,
        MainFuncts.wallpaperName2,
        MainFuncts.wallpaperName3,
        MainFuncts.wallpaperName4,
        MainFuncts.wallpaperName5,
        MainFuncts.wallpaperName6,
        MainFuncts.wallpaperName7,
        MainFuncts.wallpaperName8,
        MainFuncts.wallpaperName9,
        MainFuncts.wallpaperName10
    };
    /// <summary>
    /// Cursor shared by the Settings and Wallpapers screens. After loading it also holds the saved
    /// wallpaper's row, which SaveWallpaper reads.
    /// </summary>
    private int settingsRow = 0;
    /// <summary>
    /// First row drawn in the six-row wallpaper window.
    /// </summary>
    private int settingsScroll = 0;
    private string wallpaperTexture = MainFuncts.sHudSPhoneDefaultWallpaper;
    private Sprite wallpaperSprite;
    private string clockText = MainFuncts.empty;
    private string dayText = MainFuncts.empty;

    private bool radioOn = false;
    private int radioIndex = 0;
    /// <summary>
    /// Selected radio button: 0 previous station, 1 on/off toggle, 2 next station. Left and right
    /// wrap through these three.
    /// </summary>
    private int radioButton = 1;
    private List<RadioStation> radioStations = new List<RadioStation>()
    {
        new RadioStation() { StationName = MainFuncts.radioStationId1, DisplayName = MainFuncts.radioStationName1 },
        new RadioStation() { StationName = MainFuncts.radioStationId2, DisplayName = MainFuncts.radioStationName2 },
        new RadioStation() { StationName = MainFuncts.radioStationId3, DisplayName = MainFuncts.radioStationName3 },
        new RadioStation() { StationName = MainFuncts.radioStationId4, DisplayName = MainFuncts.radioStationName4 },
        new RadioStation() { StationName = MainFuncts.radioStationId5, DisplayName = MainFuncts.radioStationName5 },
        new RadioStation() { StationName = MainFuncts.radioStationId6, DisplayName = MainFuncts.radioStationName6 },
        new RadioStation() { StationName = MainFuncts.radioStationId7, DisplayName = MainFuncts.radioStationName7 },
        new RadioStation() { StationName = MainFuncts.radioStationId8, DisplayName = MainFuncts.radioStationName8 },
        new RadioStation() { StationName = MainFuncts.radioStationId9, DisplayName = MainFuncts.radioStationName9 },
        new RadioStation() { StationName = MainFuncts.radioStationId10, DisplayName = MainFuncts.radioStationName10 },
        new RadioStation() { StationName = MainFuncts.radioStationId11, DisplayName = MainFuncts.radioStationName11 },
        new RadioStation() { StationName = MainFuncts.radioStationId12, DisplayName = MainFuncts.radioStationName12 },
        new RadioStation() { StationName = MainFuncts.radioStationId13, DisplayName = MainFuncts.radioStationName13 },
        new RadioStation() { StationName = MainFuncts.radioStationId14, DisplayName = MainFuncts.radioStationName14 },
        new RadioStation() { StationName = MainFuncts.radioStationId15, DisplayName = MainFuncts.radioStationName15 },
        new RadioStation() { StationName = MainFuncts.radioStationId16, DisplayName = MainFuncts.radioStationName16 },
        new RadioStation() { StationName = MainFuncts.radioStationId17, DisplayName = MainFuncts.radioStationName17 },
        new RadioStation() { StationName = MainFuncts.radioStationId18, DisplayName = MainFuncts.radioStationName18 },
        new RadioStation() { StationName = MainFuncts.radioStationId19, DisplayName = MainFuncts.radioStationName19 },
        new RadioStation() { StationName = MainFuncts.radioStationId20, DisplayName = MainFuncts.radioStationName20 },
        new RadioStation() { StationName = MainFuncts.radioStationId21, DisplayName = MainFuncts.radioStationName21 },
        new RadioStation() { StationName = MainFuncts.radioStationId22, DisplayName = MainFuncts.radioStationName22 },
        new RadioStation() { StationName = MainFuncts.radioStationId23, DisplayName = MainFuncts.radioStationName23 },
        new RadioStation() { StationName = MainFuncts.radioStationId24, DisplayName = MainFuncts.radioStationName24 },
        new RadioStation() { StationName = MainFuncts.radioStationId25, DisplayName = MainFuncts.radioStationName25 },
        new RadioStation() { StationName = MainFuncts.radioStationId26, DisplayName = MainFuncts.radioStationName26 }
    };

    /// <summary>
    /// Operand being typed, as text. SetDefaultSPhoneAppValues resets it to the zero string, and
    /// each step of CalculatorInput parses it with double.Parse.
    /// </summary>
    private string calcInput = MainFuncts.empty;
    private double calcAccumulator;
    private string calcOperator = MainFuncts.empty;
    /// <summary>
    /// When true, the next digit replaces calcInput instead of being appended. It is set after an
    /// operator, percent or evaluation.
    /// </summary>
    private bool calcNewEntry = true;
    /// <summary>
    /// Calculator keys as five rows of four, in the layout Calculator_Keypad_Drawing draws. The
    /// navigator wraps calcRow over 0 to 4 and calcColumn over 0 to 3, and Return sends the label
    /// under the cursor to CalculatorInput.
    /// </summary>
    private string[,] calcKeys =
    {
        { MainFuncts.delStr, MainFuncts.ceStr, MainFuncts.percStr, MainFuncts.divideStr },
        { MainFuncts.sevenStr, MainFuncts.eightStr, MainFuncts.nineStr, MainFuncts.mulStr },
        { MainFuncts.fourStr, MainFuncts.fiveStr, MainFuncts.sixStr, MainFuncts.minStr },
        { MainFuncts.oneStr, MainFuncts.twoStr, MainFuncts.threeStr, MainFuncts.plusStr },
        { MainFuncts.signStr, MainFuncts.zeroStr, MainFuncts.dotStr, MainFuncts.equalStr }
    };
    /// <summary>
    /// Text shown above the keypad, such as accumulator, operator and input joined together while
    /// an operation is pending.
    /// </summary>
    private string calcDisplay = MainFuncts.empty;
    private int calcRow;
    private int calcColumn;

    /// <summary>
    /// Texture under the gallery cursor. It is always in range, because the gallery methods keep
    /// galleryColumn inside the current row's length.
    /// </summary>
    private string CurrentGalleryTexture => galleryTextures[galleryRow][galleryColumn];

    public SPPhone()
    {
        // Hooks the per-frame update and key handler first, then loads persisted data and builds
        // sprites before the first tick draws anything.
        Tick += onTick;
        KeyDown += onKeyDown;
        // Reads the phone key binding before any input can arrive.
        LoadPhoneSettings();
        if (radioOn)
            ApplyRadioStationSelection();
        // Requests the texture dictionary that every sprite uses. onTick skips all drawing until
        // HAS_STREAMED_TEXTURE_DICT_LOADED reports it ready.
        Function.Call(Hash.REQUEST_STREAMED_TEXTURE_DICT, MainFuncts.sHudScaleform, true);
        // Starts loading the phone animation dictionary. onTick polls it into animDictLoaded, and
        // until then the TASK_USE_MOBILE_PHONE native is used instead of the animations.
        Function.Call(Hash.REQUEST_ANIM_DICT, MainFuncts.sHudIfruitAddon2Scenario);
        if (!phoneModel.IsLoaded) phoneModel.Request();
        // Calculator background, drawn over the wallpaper and frame by DrawPhone while the
        // calculator screen is open.
        calculatorOverlay = new Sprite(MainFuncts.sHudScaleform, MainFuncts.sHudSPhoneSelect, new SizeF(phoneWidth, phoneHeight), new PointF(0, 0));
        // Builds default wallpaper and frame sprites. LoadSPhoneLastWallpaper later replaces them
        // when a saved choice matches one of the wallpaper rows.
        wallpaperSprite = GetWallpaperSprite(wallpaperTexture);
        frameSprite = GetFrameSprite(MainFuncts.sHudSPhoneDefaultWallpaper);
        SetSPhoneSApps();
        SetSPhoneAppNames();
        // Loads saved contacts, then adds each of the two service contacts when no entry carries
        // its group. Saving afterwards writes those entries to the file, so every later load finds
        // them.
        LoadContacts();
        if (!contacts.Any(c => c.Group == MainFuncts.payTicketsGroup))
            contacts.Add(new Contact { Name = MainFuncts.sCallmessageSanAndreasPoliceStr, Number = MainFuncts.sCallmessagePoliceNumberStr, Group = MainFuncts.payTicketsGroup, Notes = MainFuncts.empty });
        if (!contacts.Any(c => c.Group == MainFuncts.checkInfoGroup))
            contacts.Add(new Contact { Name = MainFuncts.sCallmessageSanAndreasPoliceStr, Number = MainFuncts.sCallmessageCheckInfoNumberStr, Group = MainFuncts.checkInfoGroup, Notes = MainFuncts.empty });
        SaveContacts();
        // Notes and alarms are loaded last, then the calculator is reset so it starts at the zero
        // string.
        LoadSPhoneLastWallpaper();
        LoadNotepadNotes();
        LoadAlarmEntries();
        SetDefaultSPhoneAppValues();
    }

    private void SetClockTab(int tab)
    {
        // Wraps the tab into 0 to 3 before mapping it to a screen. For example, -1 becomes (-1 +
        // 4) % 4 = 3 (Timer), and 4 becomes 0 (AlarmClock).
        clockTab = (tab + 4) % 4;
        switch (clockTab)
        {
            case 0:
                phoneState = PhoneStates.AlarmClock;
                break;
            case 1:
                phoneState = PhoneStates.AlarmClockAlarmList;
                break;
            case 2:
                phoneState = PhoneStates.Stopwatch;
                break;
            case 3:
                phoneState = PhoneStates.Timer;
                break;
        }
    }

    private void LoadPhoneSettings()
    {
        // Looks for the first line that starts with callPhoneKeySetting and reads the text after
        // its first 13 characters. A number is cast straight to Keys, so "97" gives Keys.NumPad1;
        // otherwise the text is matched against Keys names ignoring case. Only the first matching
        // line is read, whether it parses or not. When the file is missing, the default text is
        // written and phoneKey keeps its field default. Any I/O error is swallowed, which also
        // leaves the default.
        try
        {
            if (File.Exists(settingsPath))
            {
                string[] array = File.ReadAllLines(settingsPath);
                foreach (string text in array)
                {
                    if (!text.StartsWith(MainFuncts.callPhoneKeySetting))
                    {
                        continue;
                    }
                    string value = text.Substring(13).Trim();
                    if (int.TryParse(value, out var result))
                    {
                        phoneKey = (Keys)result;
                        break;
                    }
                    if (Enum.TryParse<Keys>(value, true, out var result2))
                    {
                        phoneKey = result2;
                        break;
                    }
                    break;
                }
                return;
            }
            Directory.CreateDirectory(Path.GetDirectoryName(settingsPath));
            File.WriteAllText(settingsPath, MainFuncts.callPhoneKeyDefault);
        }
        catch
        {
        }
    }

    /// <summary>
    /// 电话联系人保存
    /// </summary>
    private void SaveContacts()
    {
        // Writes every contact as a "[ContactN]" header followed by Name, Number, Group and Notes
        // lines and a blank line. LoadContacts reads the same layout back.
        System.Text.StringBuilder sb = new System.Text.StringBuilder();

        for (int i = 0; i < contacts.Count; i++)
        {
            Contact contact = contacts[i];
            // N is the list position at save time, so sections are renumbered after every
            // deletion. LoadContacts only checks the "[Contact" prefix and ignores the number.
            sb.AppendLine("[Contact" + i + "]");
            sb.AppendLine("Name=" + contact.Name);
            sb.AppendLine("Number=" + contact.Number);
            sb.AppendLine("Group=" + contact.Group);
            sb.AppendLine("Notes=" + contact.Notes);
            sb.AppendLine();
        }

        // Overwrites the file with the whole list. Unlike the notes and alarms writers, this call
        // has no try/catch, so an I/O exception reaches the caller.
        File.WriteAllText(contactsPath, sb.ToString());
    }

    /// <summary>
    /// 加载联系人
    /// </summary>
    private void LoadContacts()
    {
        // With no file, the list is left as it was instead of being cleared.
        if (!File.Exists(contactsPath)) return;

        contacts.Clear();
        string[] lines = File.ReadAllLines(contactsPath);
        Contact currentContact = null;

        foreach (string line in lines)
        {
            // A header line closes the previous contact and starts a new one. The final contact is
            // added after the loop, since no header follows it.
            if (line.StartsWith("[Contact"))
            {
                if (currentContact != null)
                    contacts.Add(currentContact);
                currentContact = new Contact();
            }
            else if (line.StartsWith("Name="))
            {
                // Replace removes every occurrence of the key text in the line, not only the
                // leading one, and the rest becomes the field value.
                currentContact.Name = line.Replace("Name=", MainFuncts.empty);
            }
            else if (line.StartsWith("Number="))
            {
                currentContact.Number = line.Replace("Number=", MainFuncts.empty);
            }
            else if (line.StartsWith("Group="))
            {
                currentContact.Group = line.Replace("Group=", MainFuncts.empty);
            }
            else if (line.StartsWith("Notes="))
            {
                currentContact.Notes = line.Replace("Notes=", MainFuncts.empty);
            }
        }

        if (currentContact != null)
            contacts.Add(currentContact);
    }

    /// <summary>
    /// 记事本内容
    /// </summary>
    private void SaveNotepadNotes()
    {
        try
        {
            // Creates the LogsLocationINI directory, then writes the notes file. Each note becomes
            // a section header from iniSectionFormat, a title line and a text line. Errors are
            // swallowed, so a failed save changes neither the list nor the UI.
            string text = MainFuncts.LogsLocationINI;
            if (!Directory.Exists(text))
            {
                Directory.CreateDirectory(text);
            }
            List<string> list = new List<string>();
            for (int i = 0; i < notes.Count; i++)
            {
                list.Add(string.Format(MainFuncts.iniSectionFormat, i));
                list.Add(MainFuncts.noteTitle + notes[i].Title);
                list.Add(MainFuncts.noteText + notes[i].Text);
            }
            File.WriteAllLines(notesPath, list);
        }
        catch
        {
        }
    }

    /// <summary>
    /// 记事本内容
    /// </summary>
    private void LoadNotepadNotes()
    {
        try
        {
            // Clears the list first, so a missing file leaves no notes. If parsing throws, the
            // catch keeps the notes added before the failure.
            notes.Clear();
            if (!File.Exists(notesPath))
            {
                return;
            }
            string[] array = File.ReadAllLines(notesPath);
            Note note = null;
            for (int i = 0; i < array.Length; i++)
            {
                string text = array[i];
                // A line starting with iniSectionStart closes the previous note and begins a new
                // one. Title and Text take the line after a fixed number of leading characters.
                if (text.StartsWith(MainFuncts.iniSectionStart))
                {
                    if (note != null)
                    {
                        notes.Add(note);
                    }
                    note = new Note();
                }
                else if (text.StartsWith(MainFuncts.noteTitle))
                {
                    note.Title = text.Substring(6);
                }
                else if (text.StartsWith(MainFuncts.noteText))
                {
                    note.Text = text.Substring(12);
                }
            }
            if (note != null)
            {
                notes.Add(note);
            }
        }
        catch
        {
        }
    }

    /// <summary>
    /// 闹钟内容
    /// </summary>
    private void LoadAlarmEntries()
    {
        try
        {
            // Same section layout as the notes. The list is cleared first, so a missing file means
            // no alarms.
            alarms.Clear();
            if (!File.Exists(alarmsPath))
            {
                return;
            }
            string[] array = File.ReadAllLines(alarmsPath);
            AlarmEntry alarmEntry = null;
            for (int i = 0; i < array.Length; i++)
            {
                string text = array[i];
                if (text.StartsWith(MainFuncts.iniSectionStart))
                {
                    if (alarmEntry != null)
                    {
                        alarms.Add(alarmEntry);
                    }
                    alarmEntry = new AlarmEntry();
                    continue;
                }
                // Each key check ends with continue, so a line updates at most one field.
                if (text.StartsWith(MainFuncts.alarmTimeINI))
                {
                    alarmEntry.Time = text.Substring(5);
                    continue;
                }
                if (text.StartsWith(MainFuncts.alarmDaysINI))
                {
                    alarmEntry.Days = text.Substring(7);
                    continue;
                }
                if (text.StartsWith(MainFuncts.alarmLabelINI))
                {
                    alarmEntry.Label = text.Substring(6);
                    continue;
                }
                if (text.StartsWith(MainFuncts.snoozeINI))
                {
                    // bool.Parse and int.Parse throw on malformed values. The catch then ends the
                    // load, and alarms keeps only the entries completed before the bad line.
                    alarmEntry.Snooze = bool.Parse(text.Substring(7));
                    continue;
                }
                if (text.StartsWith(MainFuncts.snoozeMinutesINI))
                {
                    alarmEntry.SnoozeMinutes = int.Parse(text.Substring(15));
                    continue;
                }
                if (text.StartsWith(MainFuncts.enabledINI))
                {
                    alarmEntry.Enabled = bool.Parse(text.Substring(8));
                    continue;
                }
                // TryParse leaves SnoozedUntil null for an empty or unreadable value.
                // SaveAlarmEntries writes an empty value for a null SnoozedUntil, and this reads
                // it back as null.
                if (text.StartsWith(MainFuncts.snoozeUntilINI) && DateTime.TryParse(text.Substring(13), out var result))
                {
                    alarmEntry.SnoozedUntil = result;
                }
            }
            if (alarmEntry != null)
            {
                alarms.Add(alarmEntry);
            }
        }
        catch
        {
        }
    }

    /// <summary>
    /// 闹钟内容
    /// </summary>
    private void SaveAlarmEntries()
    {
        try
        {
            // Writes eight lines per alarm in the order LoadAlarmEntries expects. Errors are
            // swallowed.
            string text = MainFuncts.LogsLocationINI;
            if (!Directory.Exists(text))
            {
                Directory.CreateDirectory(text);
            }
            List<string> list = new List<string>();
            for (int i = 0; i < alarms.Count; i++)
            {
                list.Add(string.Format(MainFuncts.iniSectionFormat, i));
                list.Add(MainFuncts.alarmTimeINI + alarms[i].Time);
                list.Add(MainFuncts.alarmDaysINI + alarms[i].Days);
                list.Add(MainFuncts.alarmLabelINI + alarms[i].Label);
                list.Add(string.Format(MainFuncts.snoozeFormat, alarms[i].Snooze));
                list.Add(string.Format(MainFuncts.snoozeMinutesFormat, alarms[i].SnoozeMinutes));
                list.Add(string.Format(MainFuncts.enabledFormat, alarms[i].Enabled));
                // string.Format turns a null SnoozedUntil into an empty value, which the loader's
                // TryParse turns back into null.
                list.Add(string.Format(MainFuncts.snoozedUntilFormat, alarms[i].SnoozedUntil));
            }
            File.WriteAllLines(alarmsPath, list);
        }
        catch
        {
        }
    }

    private void SaveCurrentAlarm()
    {
        // Builds a new entry from the editor fields with Enabled forced true and no SnoozedUntil.
        // Saving over an existing alarm therefore re-enables it and clears any snooze.
        AlarmEntry alarmEntry = new AlarmEntry
        {
            Time = alarmTime,
            Days = alarmDays,
            Label = alarmLabel,
            Snooze = alarmSnooze,
            SnoozeMinutes = alarmSnoozeMinutes,
            Enabled = true
        };
        // Appends when editing a new alarm, otherwise replaces the entry at editingAlarmIndex. The
        // whole list is then written to disk.
        if (editingAlarmIndex == -1)
        {
            alarms.Add(alarmEntry);
        }
        else
        {
            alarms[editingAlarmIndex] = alarmEntry;
        }
        SaveAlarmEntries();
    }

    /// <summary>
    /// Full-size sprite from the shared texture dictionary, placed at the origin. DrawPhone sets
    /// the real position before every draw.
    /// </summary>
    private Sprite GetWallpaperSprite(string texture)
    {
        return new Sprite(MainFuncts.sHudScaleform, texture, new SizeF(phoneWidth, phoneHeight), new PointF(0, 0));
    }

    /// <summary>
    /// Same as GetWallpaperSprite. It is kept as a separate call because callers pass
    /// GetFrameTexture for the frame.
    /// </summary>
    private Sprite GetFrameSprite(string texture)
    {
        return new Sprite(MainFuncts.sHudScaleform, texture, new SizeF(phoneWidth, phoneHeight), new PointF(0, 0));
    }

    private void SetSPhoneSApps()
    {
        // Nine apps, padded with blank slots to twelve for a four-row grid. The order fixes each
        // app's gridIndex, and NavigateBack uses those indices when it returns to Home.
        gridApps.Clear();
        gridApps.Add(new PhoneApp(MainFuncts.appContactsName, MainFuncts.appContactsIcon));
        gridApps.Add(new PhoneApp(MainFuncts.appMiscName, MainFuncts.appMiscIcon));
        gridApps.Add(new PhoneApp(MainFuncts.appNotesName, MainFuncts.appNotesIcon));
        gridApps.Add(new PhoneApp(MainFuncts.appCameraName, MainFuncts.appCameraIcon));
        gridApps.Add(new PhoneApp(MainFuncts.appClockName, MainFuncts.appClockIcon));
        gridApps.Add(new PhoneApp(MainFuncts.appRadioName, MainFuncts.appRadioIcon));
        gridApps.Add(new PhoneApp(MainFuncts.appCalculatorName, MainFuncts.appCalculatorIcon));
        gridApps.Add(new PhoneApp(MainFuncts.appGalleryName, MainFuncts.appGalleryIcon));
        gridApps.Add(new PhoneApp(MainFuncts.appSettingsName, MainFuncts.appSettingsIcon));
        while (gridApps.Count < 12)
        {
            gridApps.Add(new PhoneApp(MainFuncts.empty, MainFuncts.empty));
        }
    }

    private void SetSPhoneAppNames()
    {
        // Four apps for the dock, padded with blank entries when fewer are listed.
        dockApps.Clear();
        dockApps.Add(new PhoneApp(MainFuncts.appContactsName, MainFuncts.appContactsIcon));
        dockApps.Add(new PhoneApp(MainFuncts.appMiscName, MainFuncts.appMiscIcon));
        dockApps.Add(new PhoneApp(MainFuncts.appRadioName, MainFuncts.appRadioIcon));
        dockApps.Add(new PhoneApp(MainFuncts.appSettingsName, MainFuncts.appSettingsIcon));
        while (dockApps.Count < 4)
        {
            dockApps.Add(new PhoneApp(MainFuncts.empty, MainFuncts.empty));
        }
    }

    private void SetDefaultSPhoneAppValues()
    {
        // Resets the calculator to the zero string with no operator and no pending entry, and
        // moves the key cursor to the top-left key. This runs at startup, on Clear, and when the
        // calculator is opened or closed.
        calcInput = MainFuncts.zeroStr;
        calcAccumulator = 0.0;
        calcOperator = MainFuncts.empty;
        calcNewEntry = true;
        calcDisplay = MainFuncts.empty;
        calcRow = 0;
        calcColumn = 0;
    }

    private void CalculatorInput(string key)
    {
        // Removes the last typed character, or goes back to the zero string when only one
        // character is left.
        if (key == MainFuncts.delStr)
        {
            if (calcInput.Length > 1)
            {
                calcInput = calcInput.Substring(0, calcInput.Length - 1);
            }
            else
            {
                calcInput = MainFuncts.zeroStr;
            }
        }
        else if (key == MainFuncts.clrStr)
        {
            SetDefaultSPhoneAppValues();
        }
        else if (key == MainFuncts.percStr)
        {
            // With no pending operator, the input is divided by 100: 50 becomes 0.5. With an
            // operator it becomes that percentage of the accumulator: 200 + 10% turns the input
            // into 20, so = then gives 220.
            double value = double.Parse(calcInput);
            if (calcOperator == MainFuncts.empty)
            {
                value /= 100.0;
            }
            else
            {
                value = calcAccumulator * value / 100.0;
            }
            calcInput = value.ToString();
            calcDisplay = calcInput;
            calcNewEntry = true;
        }
        else if (MainFuncts.calcOperators.Contains(key))
        {
            // An operator is taken only when none is pending or a new operand has been typed.
            // Pressing × right after + is ignored and + stays. For 7 + 3 ×, the pending + is
            // evaluated to 10 first, and × is then stored against that total.
            if (calcOperator == MainFuncts.empty || !calcNewEntry)
            {
                if (calcOperator == MainFuncts.empty)
                {
                    calcAccumulator = double.Parse(calcInput);
                }
                else
                {
                    CalculatorEvaluate();
                }
                calcOperator = key;
                calcDisplay = calcAccumulator.ToString() + key;
                calcNewEntry = true;
            }
        }
        else if (key == MainFuncts.signStr)
        {
            if (calcInput.StartsWith(MainFuncts.minStr))
            {
                calcInput = calcInput.Substring(1);
            }
            else
            {
                calcInput = MainFuncts.minStr + calcInput;
            }
        }
        else if (char.IsDigit(key[0]))
        {
            if (calcNewEntry)
            {
                calcInput = key;
                calcNewEntry = false;
            }
            else
            {
                calcInput += key;
            }
            if (calcOperator == MainFuncts.empty)
            {
                calcDisplay = calcInput;
            }
            else
            {
                calcDisplay = calcAccumulator.ToString() + calcOperator + calcInput;
            }
        }
        else if (key == MainFuncts.dotStr)
        {
            // Adds at most one decimal point to the operand.
            if (!calcInput.Contains(MainFuncts.dotStr))
            {
                calcInput += MainFuncts.dotStr;
            }
        }
        else if (key == MainFuncts.equalStr && calcOperator != MainFuncts.empty)
        {
            CalculatorEvaluate();
        }
    }

    private void CalculatorEvaluate()
    {
        // Applies the pending operator to the accumulator and shows the result. Dividing by zero
        // gives 0 instead of infinity. Afterwards no operator is pending and the next digit starts
        // a new number, so 7 + 3 = shows 10.
        double num = double.Parse(calcInput);
        string op = calcOperator;
        if (op == MainFuncts.plusStr)
        {
            calcAccumulator += num;
        }
        else if (op == MainFuncts.minStr)
        {
            calcAccumulator -= num;
        }
        else if (op == MainFuncts.mulStr)
        {
            calcAccumulator *= num;
        }
        else if (op == MainFuncts.divideStr)
        {
            calcAccumulator = num != 0.0 ? calcAccumulator / num : 0.0;
        }
        calcInput = calcAccumulator.ToString();
        calcDisplay = calcInput;
        calcOperator = MainFuncts.empty;
        calcNewEntry = true;
    }

    private void PlayPhoneSound()
    {
        // Plays a one-shot frontend click. -1 means no sound ID is kept for stopping it later.
        Function.Call(Hash.PLAY_SOUND_FRONTEND, -1, MainFuncts.OptionsSound, MainFuncts.sHudSphonePCSoundset, true);
    }

    private void onKeyDown(object sender, KeyEventArgs e)
    {
        // While the camera is active, keys are ignored. onTick reopens the phone once the camera
        // closes.
        if (cameraActive)
        {
            return;
        }
        // Only the phone key is handled here, and never during a slide, so a press cannot reverse
        // a half-finished animation.
        if (e.KeyCode == phoneKey && !phoneAnimating)
        {
            if (inCall)
                return;
            // When the mod instance exists and reports that the player lacks the phone item, a
            // notification is shown and the phone stays closed.
            if (VHud_Mod.Instance != null && !VHud_Mod.Instance.PlayerHasItem(MainFuncts.sHudCellphEvoItemName))
            {
                Notification.Show(MainFuncts.sHudSPhoneAccess, false);
                return;
            }
            // Any phone-key press dismisses a ringing alarm before opening or navigating.
            if (alarmRinging)
            {
                alarmRinging = false;
                ringingAlarmIndex = -1;
            }
            // While the phone is open, the key steps back one screen. The phone only closes when
            // the key is pressed on Home.
            if (phoneOpen)
            {
                PlayPhoneSound();
                NavigateBack();
                return;
            }
            PlayPhoneSound();
            // Opening always starts on Home and begins the slide-in.
            phoneOpen = true;
            phoneAnimating = true;
            phoneState = PhoneStates.Home;
            Open_SPhone();
        }
    }

    private void Handle_SphoneInputs()
    {
        // Turns the first control pressed this tick into one synthetic KeyEventArgs. The order is
        // up, down, left, right, select, cancel, delete, so only one action is sent per tick.
        if (!phoneOpen || inCall)
            return;
        bool flag = Game.IsControlJustPressed(GTA.Control.PhoneUp);
        bool flag2 = Game.IsControlJustPressed(GTA.Control.PhoneDown);
        bool flag3 = Game.IsControlJustPressed(GTA.Control.PhoneLeft);
        bool flag4 = Game.IsControlJustPressed(GTA.Control.PhoneRight);
        bool flag5 = Game.IsControlJustPressed(GTA.Control.PhoneSelect);
        bool flag6 = Game.IsControlJustPressed(GTA.Control.PhoneCancel);
        // Delete is a keyboard key, not a game control. It counts only on the tick it goes down,
        // using the state stored in deleteHeld.
        bool flag7 = Game.IsKeyPressed(Keys.Delete) && !deleteHeld;
        deleteHeld = Game.IsKeyPressed(Keys.Delete);
        KeyEventArgs keyEventArgs = null;
        if (flag)
        {
            keyEventArgs = new KeyEventArgs(Keys.Up);
        }
        else if (flag2)
        {
            keyEventArgs = new KeyEventArgs(Keys.Down);
        }
        else if (flag3)
        {
            keyEventArgs = new KeyEventArgs(Keys.Left);
        }
        else if (flag4)
        {
            keyEventArgs = new KeyEventArgs(Keys.Right);
        }
        else if (flag5)
        {
            keyEventArgs = new KeyEventArgs(Keys.Return);
        }
        else if (flag6)
        {
            keyEventArgs = new KeyEventArgs(Keys.Back);
        }
        else if (flag7)
        {
            keyEventArgs = new KeyEventArgs(Keys.Delete);
        }
        if (keyEventArgs == null)
        {
            return;
        }
        switch (phoneState)
        {
            case PhoneStates.Home:
                Phone_AppGrid_navigator(keyEventArgs);
                break;
            case PhoneStates.Settings:
                Phone_Settings_navigator(keyEventArgs);
                break;
            case PhoneStates.Wallpapers:
                Phone_Wallpapers_navigator(keyEventArgs);
                break;
            case PhoneStates.Calculator:
                Phone_Calculator_navigator(keyEventArgs);
                break;
            case PhoneStates.RadioStations:
                // Left and right move the button selection here; select goes to Phone_Radio_navigator.
                if (flag5)
                    Phone_Radio_navigator(keyEventArgs);
                if (flag3)
                {
                    radioButton--;
                    if (radioButton < 0)
                    {
                        radioButton = 2;
                    }
                }
                if (flag4)
                {
                    radioButton++;
                    if (radioButton > 2)
                    {
                        radioButton = 0;
                    }
                }
                break;
            case PhoneStates.Notepad:
                Phone_Notepad_navigator(keyEventArgs);
                break;
            case PhoneStates.NotepadNoteWrite:
                Phone_NoteEditor_navigator(keyEventArgs);
                break;
            case PhoneStates.AlarmClockAlarmSettings:
                Phone_AlarmEditor_navigator(keyEventArgs);
                break;
            case PhoneStates.AlarmClock:
            case PhoneStates.AlarmClockAlarmList:
            case PhoneStates.Stopwatch:
            case PhoneStates.Timer:
                Phone_Clock_navigator(keyEventArgs);
                break;
            // The gallery reads the raw control flags directly instead of keyEventArgs, since it
            // has no handler of its own.
            case PhoneStates.Gallery:
                if (flag3)
                {
                    GalleryPrevious();
                }
                if (flag4)
                {
                    GalleryNext();
                }
                if (flag)
                {
                    GalleryUp();
                }
                if (flag2)
                {
                    GalleryDown();
                }
                break;
            case PhoneStates.Contacts:
                Phone_Contacts_navigator(keyEventArgs);
                break;
            case PhoneStates.Dialer:
                Phone_Dialer_navigator(keyEventArgs);
                break;
            case PhoneStates.ContactCreation:
                Phone_ContactCreation_navigator(keyEventArgs);
                break;
        }
    }

    private void GalleryPrevious()
    {
        // Steps one image left. At the start of a row it wraps to the end of the previous row, so
        // row 3, column 0 goes to row 2, column 21. At row 0, column 0 it stays put.
        if (galleryColumn > 0)
        {
            galleryColumn--;
            return;
        }
        if (galleryRow > 0)
        {
            galleryRow--;
            galleryColumn = galleryTextures[galleryRow].Count - 1;
        }
    }

    private void GalleryNext()
    {
        // Steps one image right, wrapping to column 0 of the next row at the end of a row. On the
        // last image it stays put.
        if (galleryColumn < galleryTextures[galleryRow].Count - 1)
        {
            galleryColumn++;
            return;
        }
        if (galleryRow < galleryTextures.Count - 1)
        {
            galleryRow++;
            galleryColumn = 0;
        }
    }

    private void GalleryUp()
    {
        // Moves up one row and clamps the column to that row's length. Every row holds 22 images,
        // so the column stays the same in practice.
        if (galleryRow > 0)
        {
            galleryRow--;
            galleryColumn = Math.Min(galleryColumn, galleryTextures[galleryRow].Count - 1);
        }
    }

    private void GalleryDown()
    {
        // Moves down one row, with the same column clamp as GalleryUp.
        if (galleryRow < galleryTextures.Count - 1)
        {
            galleryRow++;
            galleryColumn = Math.Min(galleryColumn, galleryTextures[galleryRow].Count - 1);
        }
    }

    private void NavigateBack()
    {
        // Each screen returns to its parent. When returning Home, gridIndex is set to a fixed grid
        // slot for the highlight.
        switch (phoneState)
        {
            case PhoneStates.Home:
                // On Home the phone closes: the slide-out starts, the prop is removed and the
                // radar is hidden.
                phoneOpen = false;
                phoneAnimating = true;
                Close_SPhone();
                Function.Call(Hash.DISPLAY_RADAR, false);
                break;
            case PhoneStates.Settings:
                phoneState = PhoneStates.Home;
                gridIndex = 8;
                break;
            case PhoneStates.Wallpapers:
                phoneState = PhoneStates.Settings;
                break;
            case PhoneStates.Calculator:
                // Leaving the calculator clears any partial calculation.
                phoneState = PhoneStates.Home;
                SetDefaultSPhoneAppValues();
                break;
            case PhoneStates.RadioStations:
                phoneState = PhoneStates.Home;
                gridIndex = 5;
                break;
            case PhoneStates.Notepad:
                phoneState = PhoneStates.Home;
                gridIndex = 3;
                break;
            case PhoneStates.NotepadNoteWrite:
                // Leaving the note editor discards unsaved edits; only the editor's save row
                // writes notes.
                phoneState = PhoneStates.Notepad;
                break;
            case PhoneStates.AlarmClock:
            case PhoneStates.AlarmClockAlarmList:
            case PhoneStates.Stopwatch:
            case PhoneStates.Timer:
                phoneState = PhoneStates.Home;
                gridIndex = 4;
                // Leaving any clock tab also drops tab-bar focus, so the clock reopens with the
                // cursor in its content.
                clockTabsFocused = false;
                break;
            case PhoneStates.AlarmClockAlarmSettings:
                // Leaving the alarm editor without its save row keeps the list unchanged on disk.
                phoneState = PhoneStates.AlarmClockAlarmList;
                break;
            case PhoneStates.Gallery:
                phoneState = PhoneStates.Home;
                gridIndex = 8;
                Function.Call(Hash.DISPLAY_RADAR, false);
                break;
            case PhoneStates.ContactCreation:
                phoneState = PhoneStates.Contacts;
                break;
            case PhoneStates.Contacts:
            case PhoneStates.Dialer:
                phoneState = PhoneStates.Home;
                gridIndex = 0;
                break;
        }
        if (submenuActive)
        {
            submenuActive = false;
        }
    }

    private void Phone_AppGrid_navigator(KeyEventArgs e)
    {
        // Focus is on the dock whenever dockIndex is 0 or more, and gridIndex is then ignored.
        bool flag = dockIndex >= 0;
        switch (e.KeyCode)
        {
            case Keys.Up:
                // Up from the dock goes to grid slot 9, the first column of the bottom row. Up
                // from the grid moves one row; from the top row it goes to dock slot 3. For
                // example, gridIndex 1 becomes -2, which moves focus to the dock.
                if (flag)
                {
                    dockIndex = -1;
                    gridIndex = 9;
                }
                else
                {
                    gridIndex -= 3;
                    if (gridIndex < 0)
                    {
                        gridIndex = -1;
                        dockIndex = 3;
                    }
                }
                break;
            case Keys.Down:
                // Down from the bottom grid row (index 9 or more) moves to dock slot 0. Otherwise
                // it moves one row down, clamped to index 11. Down does nothing in the dock.
                if (!flag && gridIndex >= 9)
                {
                    gridIndex = -1;
                    dockIndex = 0;
                }
                else if (!flag)
                {
                    gridIndex += 3;
                    if (gridIndex >= gridApps.Count)
                    {
                        gridIndex = gridApps.Count - 1;
                    }
                }
                break;
            case Keys.Left:
                // Left and right clamp instead of wrapping. On the grid they step through the
                // index, so right from slot 2 goes to slot 3 on the next row.
                if (flag)
                {
                    dockIndex--;
                    if (dockIndex < 0)
                    {
                        dockIndex = 0;
                    }
                }
                else
                {
                    gridIndex--;
                    if (gridIndex < 0)
                    {
                        gridIndex = 0;
                    }
                }
                break;
            case Keys.Right:
                if (flag)
                {
                    dockIndex++;
                    if (dockIndex >= 4)
                    {
                        dockIndex = 3;
                    }
                }
                else
                {
                    gridIndex++;
                    if (gridIndex >= gridApps.Count)
                    {
                        gridIndex = gridApps.Count - 1;
                    }
                }
                break;
            // Select opens a grid app, or shows a subtitle for a dock app.
            case Keys.Return:
                if (flag)
                {
                    PhoneQuickAppSelect(dockIndex);
                }
                else
                {
                    OpenSelectedApp();
                }
                break;
        }
    }

    private void PhoneQuickAppSelect(int index)
    {
        // Ignores indices outside the dock and blank slots. Selecting a dock app changes no
        // screen; it only shows a short subtitle, except for the item-named and misc entries.
        if (index < 0 || index >= dockApps.Count)
        {
            return;
        }
        string name = dockApps[index].Name;
        if (string.IsNullOrEmpty(name))
        {
            return;
        }
        if (name != MainFuncts.sHudCellphEvoItemName && name != MainFuncts.appMiscName)
        {
            GTA.UI.Screen.ShowSubtitle(MainFuncts.sHudSPhoneQuickAppOpen + name, 1200);
        }
    }

    private void Phone_Settings_navigator(KeyEventArgs e)
    {
        switch (e.KeyCode)
        {
            case Keys.Up:
                // Up moves the settings cursor and scrolls the six-row window when the cursor
                // passes its top edge.
                if (settingsRow > 0)
                {
                    settingsRow--;
                    if (settingsRow < settingsScroll)
                    {
                        settingsScroll--;
                    }
                }
                break;
            case Keys.Down:
                if (settingsRow < 0)
                {
                    settingsRow++;
                    if (settingsRow >= settingsScroll + 6)
                    {
                        settingsScroll++;
                    }
                }
                break;
            case Keys.Return:
                // The only settings row opens the wallpaper list with its cursor and scroll at the
                // top.
                if (settingsRow == 0)
                {
                    phoneState = PhoneStates.Wallpapers;
                    settingsRow = 0;
                    settingsScroll = 0;
                }
                break;
        }
    }

    private void Phone_Wallpapers_navigator(KeyEventArgs e)
    {
        switch (e.KeyCode)
        {
            case Keys.Up:
                // Each step previews the wallpaper under the cursor without saving, and keeps the
                // cursor inside the six-row window. Only Return saves. Leaving after a preview
                // keeps it shown until the next restart, when the saved choice is loaded again.
                if (settingsRow > 0)
                {
                    settingsRow--;
                    if (settingsRow < settingsScroll)
                    {
                        settingsScroll--;
                    }
                    PreviewWallpaper();
                }
                break;
            case Keys.Down:
                if (settingsRow < wallpaperNames.Count - 1)
                {
                    settingsRow++;
                    if (settingsRow >= settingsScroll + 6)
                    {
                        settingsScroll++;
                    }
                    PreviewWallpaper();
                }
                break;
            case Keys.Return:
                ApplyWallpaper();
                break;
        }
    }

    private void Phone_Calculator_navigator(KeyEventArgs e)
    {
        // NumPad1 closes the calculator directly and resets it.
        if (e.KeyCode == Keys.NumPad1)
        {
            phoneState = PhoneStates.Home;
            SetDefaultSPhoneAppValues();
            return;
        }
        switch (e.KeyCode)
        {
            // Moves the key cursor with wrap-around on both axes, so Left from column 0 goes to
            // column 3.
            case Keys.Up:
                calcRow--;
                if (calcRow < 0)
                {
                    calcRow = 4;
                }
                break;
            case Keys.Down:
                calcRow++;
                if (calcRow > 4)
                {
                    calcRow = 0;
                }
                break;
            case Keys.Left:
                calcColumn--;
                if (calcColumn < 0)
                {
                    calcColumn = 3;
                }
                break;
            case Keys.Right:
                calcColumn++;
                if (calcColumn > 3)
                {
                    calcColumn = 0;
                }
                break;
            case Keys.Return:
                CalculatorInput(calcKeys[calcRow, calcColumn]);
                break;
        }
    }

    private void Phone_Radio_navigator(KeyEventArgs e)
    {
        // Only select arrives here from Handle_SphoneInputs, which itself moves the cursor on left
        // and right. The held-control checks can still move it on the same tick.
        if (e.KeyCode == Keys.Left || Game.IsControlPressed(GTA.Control.PhoneLeft))
        {
            radioButton--;
            if (radioButton < 0)
            {
                radioButton = 2;
            }
        }
        if (e.KeyCode == Keys.Right || Game.IsControlPressed(GTA.Control.PhoneRight))
        {
            radioButton++;
            if (radioButton > 2)
            {
                radioButton = 0;
            }
        }
        if (e.KeyCode == Keys.Return || Game.IsControlPressed(GTA.Control.PhoneSelect))
        {
            // The centre button toggles power. Turning off deactivates the frontend radio, tunes
            // to radioOffStation and disables the current vehicle's radio. Turning on applies the
            // selected station.
            if (radioButton == 1)
            {
                radioOn = !radioOn;
                if (!radioOn)
                {
                    Function.Call(Hash.SET_FRONTEND_RADIO_ACTIVE, false);
                    Function.Call(Hash.SET_RADIO_TO_STATION_NAME, MainFuncts.radioOffStation);
                    Vehicle currentVehicle = Game.Player.Character.CurrentVehicle;
                    if (currentVehicle != null && currentVehicle.Exists())
                    {
                        Function.Call(Hash.SET_VEHICLE_RADIO_ENABLED, currentVehicle, false);
                    }
                }
                else
                {
                    ApplyRadioStationSelection();
                }
            }
            // Previous and next wrap over the station list and always switch the radio on. From
            // station 0, previous goes to the last station.
            if (radioButton == 0)
            {
                radioIndex--;
                if (radioIndex < 0)
                {
                    radioIndex = radioStations.Count - 1;
                }
                radioOn = true;
                ApplyRadioStationSelection();
            }
            if (radioButton == 2)
            {
                radioIndex++;
                if (radioIndex >= radioStations.Count)
                {
                    radioIndex = 0;
                }
                radioOn = true;
                ApplyRadioStationSelection();
            }
        }
    }

    private void Phone_Notepad_navigator(KeyEventArgs e)
    {
        // Delete removes the selected note (notes[noteRow - 1]) and saves at once. The cursor and
        // scroll are then clamped to the shorter list.
        if (e.KeyCode == Keys.Delete && noteRow > 0)
        {
            int index = noteRow - 1;
            if (index >= 0 && index < notes.Count)
            {
                notes.RemoveAt(index);
                SaveNotepadNotes();
                if (noteRow > notes.Count)
                {
                    noteRow = notes.Count;
                }
                if (noteScroll > notes.Count - 6)
                {
                    noteScroll = Math.Max(0, notes.Count - 6);
                }
            }
        }
        // Up and down wrap over rows 0 to notes.Count. With three notes, Up from the add row goes
        // to row 3. The scroll moves one step when the cursor leaves the six-row window.
        if (e.KeyCode == Keys.Up || Game.IsControlPressed(GTA.Control.PhoneUp))
        {
            noteRow--;
            if (noteRow < 0)
            {
                noteRow = notes.Count;
            }
            if (noteRow < noteScroll)
            {
                noteScroll--;
            }
        }
        if (e.KeyCode == Keys.Down || Game.IsControlPressed(GTA.Control.PhoneDown))
        {
            noteRow++;
            if (noteRow > notes.Count)
            {
                noteRow = 0;
            }
            if (noteRow > noteScroll + 6 - 1)
            {
                noteScroll++;
            }
        }
        if (e.KeyCode == Keys.Return || Game.IsControlPressed(GTA.Control.PhoneSelect))
        {
            // Row 0 opens an empty editor for a new note. Any other row copies that note into the
            // editor buffers. Either way the cursor starts on the title field.
            if (noteRow == 0)
            {
                noteTitle = MainFuncts.empty;
                noteBody = MainFuncts.empty;
                editingNoteIndex = -1;
                noteEditorField = 1;
                phoneState = PhoneStates.NotepadNoteWrite;
                return;
            }
            editingNoteIndex = noteRow - 1;
            noteTitle = notes[editingNoteIndex].Title;
            noteBody = notes[editingNoteIndex].Text;
            noteEditorField = 1;
            phoneState = PhoneStates.NotepadNoteWrite;
        }
    }

    private void Phone_NoteEditor_navigator(KeyEventArgs e)
    {
        // Up and down wrap over the three editor rows.
        if (e.KeyCode == Keys.Up || Game.IsControlPressed(GTA.Control.PhoneUp))
        {
            noteEditorField--;
            if (noteEditorField < 0)
            {
                noteEditorField = 2;
            }
        }
        if (e.KeyCode == Keys.Down || Game.IsControlPressed(GTA.Control.PhoneDown))
        {
            noteEditorField++;
            if (noteEditorField > 2)
            {
                noteEditorField = 0;
            }
        }
        bool selectPressed = e.KeyCode == Keys.Return || Game.IsControlPressed(GTA.Control.PhoneSelect);
        // Save appends a new note or overwrites the one being edited, writes the file and returns
        // to the list.
        if (noteEditorField == 0 && selectPressed)
        {
            if (editingNoteIndex == -1)
            {
                notes.Add(new Note { Title = noteTitle, Text = noteBody });
            }
            else
            {
                notes[editingNoteIndex].Title = noteTitle;
                notes[editingNoteIndex].Text = noteBody;
            }
            SaveNotepadNotes();
            phoneState = PhoneStates.Notepad;
        }
        if (noteEditorField == 1 && selectPressed)
        {
            // Opens the on-screen keyboard with the current title, up to 30 characters. A
            // cancelled or empty result keeps the old title.
            string input = Game.GetUserInput(WindowTitle.CELL_EMASH_SOD, noteTitle, 30);
            if (!string.IsNullOrEmpty(input))
            {
                noteTitle = input;
            }
        }
        if (noteEditorField == 2 && selectPressed)
        {
            // Same as the title, but up to 120 characters for the body.
            string input = Game.GetUserInput(WindowTitle.CELL_EMASH_SOD, noteBody, 120);
            if (!string.IsNullOrEmpty(input))
            {
                noteBody = input;
            }
        }
    }

    private void Phone_Clock_navigator(KeyEventArgs e)
    {
        bool up = e.KeyCode == Keys.Up || Game.IsControlPressed(GTA.Control.PhoneUp);
        bool down = e.KeyCode == Keys.Down || Game.IsControlPressed(GTA.Control.PhoneDown);
        // On the alarm list, up and down walk rows 0 to alarms.Count. Going past either end moves
        // focus to the tab bar, and Up from the tab bar returns to the last row.
        if (phoneState == PhoneStates.AlarmClockAlarmList)
        {
            if (!clockTabsFocused)
            {
                if (up)
                {
                    if (clockRow > 0)
                    {
                        clockRow--;
                    }
                    else
                    {
                        clockTabsFocused = true;
                    }
                }
                else if (down)
                {
                    int count = alarms.Count;
                    if (clockRow < count)
                    {
                        clockRow++;
                    }
                    else
                    {
                        clockTabsFocused = true;
                    }
                }
            }
            else if (up)
            {
                clockTabsFocused = false;
                clockRow = alarms.Count > 0 ? alarms.Count : 0;
            }
            if (e.KeyCode == Keys.Return || (Game.IsControlPressed(GTA.Control.PhoneSelect) && !clockTabsFocused))
            {
                // Select on row 0 fills the editor with defaults and opens it for a new alarm.
                // Select on an alarm row toggles that alarm on or off and saves; it does not open
                // the editor.
                if (clockRow == 0)
                {
                    alarmTime = MainFuncts.newAlarmTime;
                    alarmDays = MainFuncts.defaultAlarmDays;
                    alarmLabel = MainFuncts.defaultAlarmLabel;
                    alarmSnooze = true;
                    alarmSnoozeMinutes = 1;
                    editingAlarmIndex = -1;
                    alarmEditorField = 0;
                    phoneState = PhoneStates.AlarmClockAlarmSettings;
                    return;
                }
                int index = clockRow - 1;
                alarms[index].Enabled = !alarms[index].Enabled;
                SaveAlarmEntries();
                clockTabsFocused = false;
                // Ends any slide in progress by snapping slideProgress to the end that matches
                // phoneOpen.
                phoneAnimating = false;
                slideProgress = phoneOpen ? 1f : 0f;
            }
            // Delete removes the selected alarm and saves, then clamps the cursor. It returns
            // early, so the tab handling below is skipped.
            if (e.KeyCode == Keys.Delete && clockRow > 0 && !clockTabsFocused)
            {
                int index = clockRow - 1;
                alarms.RemoveAt(index);
                SaveAlarmEntries();
                if (clockRow > alarms.Count)
                {
                    clockRow = alarms.Count;
                }
                return;
            }
        }
        else if (phoneState == PhoneStates.Stopwatch)
        {
            // On the stopwatch, up or down first moves focus to the tab bar. A later Up, or a held
            // Up control, gives focus back to the buttons. The buttons are handled on every tick
            // regardless of focus.
            if (!clockTabsFocused && (up || down))
            {
                clockTabsFocused = true;
            }
            else if ((clockTabsFocused && e.KeyCode == Keys.Up) || Game.IsControlPressed(GTA.Control.PhoneUp))
            {
                clockTabsFocused = false;
            }
            Phone_Stopwatch_navigator(e);
        }
        else if (phoneState == PhoneStates.AlarmClock || phoneState == PhoneStates.Timer)
        {
            // The alarm clock and timer tabs have no content cursor, so up or down only moves
            // focus to the tab bar.
            if (!clockTabsFocused && (up || down))
            {
                clockTabsFocused = true;
            }
        }
        // While the tab bar has focus, left and right step tabs with wrap-around through
        // SetClockTab.
        if (clockTabsFocused)
        {
            if (e.KeyCode == Keys.Left || Game.IsControlPressed(GTA.Control.PhoneLeft))
            {
                SetClockTab(clockTab - 1);
            }
            if (e.KeyCode == Keys.Right || Game.IsControlPressed(GTA.Control.PhoneRight))
            {
                SetClockTab(clockTab + 1);
            }
        }
        if (e.KeyCode == Keys.NumPad1 && !phoneAnimating && !phoneOpen)
        {
            clockTabsFocused = false;
        }
    }

    private void Phone_AlarmEditor_navigator(KeyEventArgs e)
    {
        // Up and down wrap over the six editor rows.
        if (e.KeyCode == Keys.Up || Game.IsControlPressed(GTA.Control.PhoneUp))
        {
            alarmEditorField--;
            if (alarmEditorField < 0)
            {
                alarmEditorField = 5;
            }
        }
        if (e.KeyCode == Keys.Down || Game.IsControlPressed(GTA.Control.PhoneDown))
        {
            alarmEditorField++;
            if (alarmEditorField > 5)
            {
                alarmEditorField = 0;
            }
        }
        if (e.KeyCode == Keys.Return || Game.IsControlPressed(GTA.Control.PhoneSelect))
        {
            switch (alarmEditorField)
            {
                case 0:
                    {
                        // Opens the on-screen keyboard for the time, up to 10 characters. The text
                        // is free form; AlarmMatchesTime later compares it with the displayed
                        // clock after dropping separatorStr and letter case.
                        string input = Game.GetUserInput(WindowTitle.CELL_EMASH_SOD, alarmTime, 10);
                        if (!string.IsNullOrEmpty(input))
                        {
                            alarmTime = input;
                        }
                        break;
                    }
                case 1:
                    {
                        // Days are free text. CheckAlarms looks inside them for the once, daily
                        // and everyday words or the current day's three-letter name.
                        string input = Game.GetUserInput(WindowTitle.CELL_EMASH_SOD, alarmDays, 30);
                        if (!string.IsNullOrEmpty(input))
                        {
                            alarmDays = input;
                        }
                        break;
                    }
                case 2:
                    {
                        string input = Game.GetUserInput(WindowTitle.CELL_EMASH_SOD, alarmLabel, 30);
                        if (!string.IsNullOrEmpty(input))
                        {
                            alarmLabel = input;
                        }
                        break;
                    }
                case 3:
                    {
                        string input = Game.GetUserInput(WindowTitle.CELL_EMASH_SOD, alarmSnooze ? MainFuncts.sHudSPhoneYes : MainFuncts.sHudSPhoneNo, 5);
                        if (!string.IsNullOrEmpty(input))
                        {
                            string answer = input.ToLower().Trim();
                            // The answer is trimmed and lower-cased, then compared with the three
                            // accepted yes strings. Any other non-empty answer turns snooze off.
                            alarmSnooze = answer == MainFuncts.yesInput1 || answer == MainFuncts.yesInput2 || answer == MainFuncts.yesInput3;
                        }
                        break;
                    }
                case 4:
                    {
                        // A cancelled keyboard gives null, which becomes the empty string and
                        // fails TryParse. Valid values are 1 to 30, and for an existing alarm they
                        // are also written straight into the list entry.
                        if (int.TryParse(Game.GetUserInput(WindowTitle.CELL_EMASH_SOD, alarmSnoozeMinutes.ToString(), 2)?.Trim() ?? MainFuncts.empty, out int minutes) && minutes >= 1 && minutes <= 30)
                        {
                            alarmSnoozeMinutes = minutes;
                            if (editingAlarmIndex >= 0)
                            {
                                alarms[editingAlarmIndex].SnoozeMinutes = minutes;
                            }
                        }
                        else
                        {
                            GTA.UI.Screen.ShowSubtitle(MainFuncts.sHudSPhoneInvalidMinutes, 1200);
                        }
                        break;
                    }
                case 5:
                    // Saves the alarm, reloads the list from disk so it matches the file, and
                    // returns to the list with the cursor on the last alarm. With two alarms,
                    // adding one puts clockRow at 3, which selects alarms[2].
                    SaveCurrentAlarm();
                    LoadAlarmEntries();
                    phoneState = PhoneStates.AlarmClockAlarmList;
                    clockRow = alarms.Count;
                    clockTabsFocused = false;
                    break;
            }
        }
    }

    private void Phone_Stopwatch_navigator(KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Left || Game.IsControlPressed(GTA.Control.PhoneLeft) || e.KeyCode == Keys.Right || Game.IsControlPressed(GTA.Control.PhoneRight))
        {
            // Left or right toggles between the two buttons.
            stopwatchButton = stopwatchButton == 0 ? 1 : 0;
        }
        if (e.KeyCode == Keys.Return || Game.IsControlPressed(GTA.Control.PhoneSelect))
        {
            // Reset stops the stopwatch, zeroes it and clears the lap list.
            if (stopwatchButton == 0)
            {
                stopwatchRunning = false;
                stopwatchElapsed = TimeSpan.Zero;
                lapTimes.Clear();
            }
            if (stopwatchButton == 1)
            {
                // Start sets stopwatchStart to now minus the elapsed time, so a count stopped at 5
                // seconds resumes from 5. onTick only refreshes stopwatchElapsed while this tab is
                // shown, but since the start point is absolute, time spent elsewhere counts once
                // the tab returns.
                if (!stopwatchRunning)
                {
                    stopwatchRunning = true;
                    stopwatchStart = DateTime.Now - stopwatchElapsed;
                    return;
                }
                // Pressing the button while running stops the count and records the elapsed time
                // as a lap. Another press resumes from there.
                stopwatchRunning = false;
                lapTimes.Add(stopwatchElapsed);
            }
        }
    }

    private void Phone_Contacts_navigator(KeyEventArgs e)
    {
        // The tab bar sits one row below the last contact.
        int lastRow = contacts.Count + 1;
        bool left = e.KeyCode == Keys.Left || Game.IsControlPressed(GTA.Control.PhoneLeft);
        bool right = e.KeyCode == Keys.Right || Game.IsControlPressed(GTA.Control.PhoneRight);
        // Up and down clamp to rows 0 through the tab bar without wrapping.
        if (e.KeyCode == Keys.Up || Game.IsControlPressed(GTA.Control.PhoneUp))
        {
            if (contactsRow > 0)
            {
                contactsRow--;
            }
        }
        else if (e.KeyCode == Keys.Down || Game.IsControlPressed(GTA.Control.PhoneDown))
        {
            if (contactsRow < lastRow)
            {
                contactsRow++;
            }
        }
        else
        {
            // On the tab bar, left keeps the contacts list and right switches to the dialer with
            // empty input. dialPadIndex keeps its previous value.
            if (contactsRow == lastRow && (left || right))
            {
                if (left)
                {
                    contactsTab = 0;
                    phoneState = PhoneStates.Contacts;
                    return;
                }
                contactsTab = 1;
                phoneState = PhoneStates.Dialer;
                dialInput = MainFuncts.empty;
                dialPadRow = 0;
                dialPadColumn = 0;
                return;
            }
            // Delete removes the selected contact and saves. The cursor moves to the add row when
            // the list empties, or otherwise to the new last contact.
            if (e.KeyCode == Keys.Delete && contactsRow >= 1 && contactsRow <= contacts.Count)
            {
                contacts.RemoveAt(contactsRow - 1);
                SaveContacts();
                if (contacts.Count == 0)
                {
                    contactsRow = 0;
                }
                else if (contactsRow > contacts.Count)
                {
                    contactsRow = contacts.Count;
                }
                EnsureContactVisible();
            }
            else if (e.KeyCode == Keys.E && contactsRow >= 1 && contactsRow <= contacts.Count)
            {
                Contact contact = contacts[contactsRow - 1];
                newContactName = contact.Name;
                newContactNumber = contact.Number;
                newContactGroup = contact.Group;
                newContactNotes = contact.Notes;
                phoneState = PhoneStates.ContactCreation;
                contactEditorField = 0;
            }
            else if (e.KeyCode == Keys.Return || Game.IsControlPressed(GTA.Control.PhoneSelect))
            {
                // Row 0 opens the editor with whatever the buffers hold; they are cleared after
                // each save. A contact row calls it with its Group as the number, which is how the
                // service contacts start their actions.
                if (contactsRow == 0)
                {
                    phoneState = PhoneStates.ContactCreation;
                    contactEditorField = 0;
                }
                else if (contactsRow >= 1 && contactsRow <= contacts.Count)
                {
                    Contact contact = contacts[contactsRow - 1];
                    StartCall(contact.Group, contact.Display);
                }
            }
        }
        // Runs after every key so the list window and selectedContactIndex follow the cursor.
        EnsureContactVisible();
        if (contactsRow >= 1 && contactsRow <= contacts.Count)
        {
            selectedContactIndex = contactsRow - 1;
        }
    }

    private void EnsureContactVisible()
    {
        // Scrolls the six-row window just enough to show the selected contact. For example, row 8
        // is contacts[7]; with offset 0, 7 >= 6, so the offset becomes 2 and contacts 2 to 7 are
        // shown.
        if (contactsRow >= 1 && contactsRow <= contacts.Count)
        {
            int index = contactsRow - 1;
            if (index < contactScrollOffset)
            {
                contactScrollOffset = index;
                return;
            }
            if (index >= contactScrollOffset + 6)
            {
                contactScrollOffset = index - 6 + 1;
            }
        }
    }

    private void Phone_ContactCreation_navigator(KeyEventArgs e)
    {
        // Up and down wrap over the five editor rows: name, number, group, notes and save.
        if (e.KeyCode == Keys.Up || Game.IsControlPressed(GTA.Control.PhoneUp))
        {
            contactEditorField--;
            if (contactEditorField < 0)
            {
                contactEditorField = 4;
            }
        }
        if (e.KeyCode == Keys.Down || Game.IsControlPressed(GTA.Control.PhoneDown))
        {
            contactEditorField++;
            if (contactEditorField > 4)
            {
                contactEditorField = 0;
            }
        }
        if (e.KeyCode == Keys.Return || Game.IsControlPressed(GTA.Control.PhoneSelect))
        {
            switch (contactEditorField)
            {
                case 0:
                    // The keyboard result is stored as returned, without the empty check the note
                    // and alarm editors use.
                    newContactName = Game.GetUserInput(WindowTitle.CELL_EMASH_SOD, newContactName, 30);
                    break;
                case 1:
                    newContactNumber = Game.GetUserInput(WindowTitle.CELL_EMASH_SOD, newContactNumber, 30);
                    break;
                case 2:
                    newContactGroup = Game.GetUserInput(WindowTitle.CELL_EMASH_SOD, newContactGroup, 20);
                    break;
                case 3:
                    newContactNotes = Game.GetUserInput(WindowTitle.CELL_EMASH_SOD, newContactNotes, 40);
                    break;
                case 4:
                    // Appends the new contact, saves, clears the buffers for the next contact and
                    // returns to the list.
                    contacts.Add(new Contact
                    {
                        Name = newContactName,
                        Number = newContactNumber,
                        Group = newContactGroup,
                        Notes = newContactNotes
                    });
                    SaveContacts();
                    newContactName = MainFuncts.empty;
                    newContactNumber = MainFuncts.empty;
                    newContactGroup = MainFuncts.empty;
                    newContactNotes = MainFuncts.empty;
                    GTA.UI.Screen.ShowSubtitle(MainFuncts.sHudSPhoneContactSaved, 1200);
                    phoneState = PhoneStates.Contacts;
                    break;
            }
        }
    }

    private void Phone_Dialer_navigator(KeyEventArgs e)
    {
        // Indices 0 to 11 are keypad cells. Row and column are index / 3 and index % 3, so index 7
        // is row 2, column 1.
        bool keypad = dialPadIndex >= 0 && dialPadIndex <= 11;
        if (e.KeyCode == Keys.Up || Game.IsControlPressed(GTA.Control.PhoneUp))
        {
            // Up moves one keypad row, staying put on the top row. From the call button (12) it
            // goes to cell 11, and from the tab bar (13) to the call button.
            if (keypad)
            {
                int row = dialPadIndex / 3;
                int column = dialPadIndex % 3;
                if (row > 0)
                {
                    dialPadIndex = (row - 1) * 3 + column;
                }
            }
            else if (dialPadIndex == 12)
            {
                dialPadIndex = 11;
            }
            else if (dialPadIndex == 13)
            {
                dialPadIndex = 12;
            }
        }
        else if (e.KeyCode == Keys.Down || Game.IsControlPressed(GTA.Control.PhoneDown))
        {
            // Down moves one keypad row. From the bottom row it goes to the call button, so cell
            // 10 goes to 12, and from the call button it goes to the tab bar.
            if (keypad)
            {
                int row = dialPadIndex / 3;
                int column = dialPadIndex % 3;
                if (row < 3)
                {
                    dialPadIndex = (row + 1) * 3 + column;
                }
                else
                {
                    dialPadIndex = 12;
                }
            }
            else if (dialPadIndex == 12)
            {
                dialPadIndex = 13;
            }
        }
        else if (e.KeyCode == Keys.Left || Game.IsControlPressed(GTA.Control.PhoneLeft))
        {
            // Left and right stay within a keypad row. On the tab bar, left returns to the
            // contacts list and right restarts the dialer with empty input and the cursor on cell
            // 0.
            if (keypad)
            {
                if (dialPadIndex % 3 > 0)
                {
                    dialPadIndex--;
                }
            }
            else if (dialPadIndex == 13)
            {
                contactsTab = 0;
                phoneState = PhoneStates.Contacts;
            }
        }
        else if (e.KeyCode == Keys.Right || Game.IsControlPressed(GTA.Control.PhoneRight))
        {
            if (keypad)
            {
                if (dialPadIndex % 3 < 2)
                {
                    dialPadIndex++;
                }
            }
            else if (dialPadIndex == 13)
            {
                contactsTab = 1;
                phoneState = PhoneStates.Dialer;
                dialInput = MainFuncts.empty;
                dialPadIndex = 0;
            }
        }
        else if (e.KeyCode == Keys.Return || Game.IsControlPressed(GTA.Control.PhoneSelect))
        {
            if (keypad)
            {
                // Appends the selected key's label while the input is shorter than 15 characters.
                string key = dialPadKeys[dialPadIndex / 3][dialPadIndex % 3];
                if (dialInput.Length < 15)
                {
                    dialInput += key;
                }
            }
            else if (dialPadIndex == 12 && !string.IsNullOrWhiteSpace(dialInput))
            {
                StartCall(dialInput, dialInput);
            }
        }
        else
        {
            string typed = null;
            // Keyboard keys map to characters: D0 to D9 and NumPad0 to NumPad9 give digits
            // (NumPad7 gives '0' + 7 = '7'). Plus keys give plusStr, period keys give mulStr and
            // minus keys give hashStr.
            if (e.KeyCode >= Keys.D0 && e.KeyCode <= Keys.D9)
            {
                typed = ((char)('0' + (e.KeyCode - Keys.D0))).ToString();
            }
            else if (e.KeyCode >= Keys.NumPad0 && e.KeyCode <= Keys.NumPad9)
            {
                typed = ((char)('0' + (e.KeyCode - Keys.NumPad0))).ToString();
            }
            else if (e.KeyCode == Keys.Oemplus || e.KeyCode == Keys.Add)
            {
                typed = MainFuncts.plusStr;
            }
            else if (e.KeyCode == Keys.OemPeriod || e.KeyCode == Keys.Decimal)
            {
                typed = MainFuncts.mulStr;
            }
            else if (e.KeyCode == Keys.OemMinus || e.KeyCode == Keys.Subtract)
            {
                typed = MainFuncts.hashStr;
            }
            if (typed != null && dialInput.Length < 15)
            {
                dialInput += typed;
            }
            // Back erases the last character and Delete clears the whole input.
            if (e.KeyCode == Keys.Back && dialInput.Length > 0)
            {
                dialInput = dialInput.Substring(0, dialInput.Length - 1);
            }
            if (e.KeyCode == Keys.Delete)
            {
                dialInput = MainFuncts.empty;
            }
        }
    }

    private void StartCall(string number, string name)
    {
        // Marks the call active, which blocks input and the phone key, and switches the screen to
        // the call view. onTick ends the call six seconds after callStartTime.
        inCall = true;
        callStartTime = DateTime.Now;
        callNumber = number;
        callName = name;
        phoneState = PhoneStates.ActualCalling;
        Ped character = Game.Player.Character;
        // Plays the call animation once its dictionary has loaded, otherwise uses the phone task
        // native.
        if (animDictLoaded)
        {
            character.Task.PlayAnimation(MainFuncts.sHudIfruitAddon2Scenario, MainFuncts.sHudPhoneCallClearEnter, 8f, -1, AnimationFlags.StayInEndFrame | AnimationFlags.UpperBodyOnly | AnimationFlags.Secondary);
        }
        else
        {
            Function.Call(Hash.TASK_USE_MOBILE_PHONE, character.Handle, 1);
        }
        // A call whose number equals a service group is marked to raise that service's event when
        // it ends. Any other call clears the pending action.
        if (number == MainFuncts.payTicketsGroup)
        {
            callTriggersAction = true;
            pendingCallAction = MainFuncts.payTicketsAction;
            return;
        }
        if (number == MainFuncts.checkInfoGroup)
        {
            callTriggersAction = true;
            pendingCallAction = MainFuncts.checkInfoAction;
            return;
        }
        callTriggersAction = false;
        pendingCallAction = MainFuncts.empty;
    }

    private void EndCall()
    {
        // Read before the flags below are cleared, because it decides whether the phone closes.
        bool closePhone = callTriggersAction;
        inCall = false;
        // Raises the event for the pending service action, then clears the action so it runs once
        // per call.
        if (callTriggersAction)
        {
            if (pendingCallAction == MainFuncts.payTicketsAction)
            {
                OnPayTicketsCall?.Invoke();
            }
            else if (pendingCallAction == MainFuncts.checkInfoAction)
            {
                OnCheckInfoCall?.Invoke();
            }
            callTriggersAction = false;
            pendingCallAction = MainFuncts.empty;
        }
        callNumber = MainFuncts.empty;
        callName = MainFuncts.empty;
        // After a service call the phone slides closed and resets to Home. After any other call it
        // returns to the contacts list and plays the idle animation.
        if (closePhone)
        {
            phoneOpen = false;
            phoneAnimating = true;
            Close_SPhone();
            Function.Call(Hash.DISPLAY_RADAR, false);
            phoneState = PhoneStates.Home;
            submenuActive = false;
            clockTabsFocused = false;
            return;
        }
        phoneState = PhoneStates.Contacts;
        Ped character = Game.Player.Character;
        if (animDictLoaded)
        {
            character.Task.PlayAnimation(MainFuncts.sHudIfruitAddon2Scenario, MainFuncts.sHudPhoneCallIdle, 8f, -1, AnimationFlags.StayInEndFrame | AnimationFlags.UpperBodyOnly | AnimationFlags.Secondary);
        }
        else
        {
            Function.Call(Hash.TASK_USE_MOBILE_PHONE, character.Handle, 1);
        }
        lastPhoneAnimTime = DateTime.Now;
    }

    private void ApplyRadioStationSelection()
    {
        // Does nothing while the radio is off. Otherwise it turns on mobile radio and user radio
        // control, then tunes the current vehicle's radio if the player is in a vehicle, or the
        // frontend radio if not.
        if (!radioOn)
        {
            return;
        }
        string stationName = radioStations[radioIndex].StationName;
        Vehicle currentVehicle = Game.Player.Character.CurrentVehicle;
        Function.Call(Hash.SET_MOBILE_RADIO_ENABLED_DURING_GAMEPLAY, true);
        Function.Call(Hash.SET_USER_RADIO_CONTROL_ENABLED, true);
        if (currentVehicle != null && currentVehicle.Exists())
        {
            Function.Call(Hash.SET_VEHICLE_RADIO_ENABLED, currentVehicle, true);
            Function.Call(Hash.SET_VEH_RADIO_STATION, currentVehicle, stationName);
            return;
        }
        Function.Call(Hash.SET_RADIO_TO_STATION_NAME, stationName);
    }

    private void PreviewWallpaper()
    {
        // Rebuilds the sprites only when the texture under the cursor differs from the current
        // one, so repeated previews do not recreate sprites.
        string texture = GetWallpaperTexture(settingsRow);
        string frame = GetFrameTexture(settingsRow);
        if (texture != wallpaperTexture)
        {
            wallpaperTexture = texture;
            wallpaperSprite = GetWallpaperSprite(wallpaperTexture);
            frameSprite = GetFrameSprite(frame);
        }
    }

    private void ApplyWallpaper()
    {
        // Shows and saves the wallpaper under the cursor, then shows its name in a subtitle.
        string texture = GetWallpaperTexture(settingsRow);
        string frame = GetFrameTexture(settingsRow);
        wallpaperTexture = texture;
        wallpaperSprite = GetWallpaperSprite(wallpaperTexture);
        frameSprite = GetFrameSprite(frame);
        SaveWallpaper();
        GTA.UI.Screen.ShowSubtitle(MainFuncts.sHudSPhoneWallpaperSet + wallpaperNames[settingsRow], 2000);
    }

    private string GetWallpaperTexture(int index)
    {
        // Rows outside the list fall back to the default wallpaper. Otherwise the name comes from
        // sHudSPhoneWallpaperFormat with the 1-based index, so row 0 uses 1.
        if (index < 0 || index >= wallpaperNames.Count)
        {
            return MainFuncts.sHudSPhoneDefaultWallpaper;
        }
        return string.Format(MainFuncts.sHudSPhoneWallpaperFormat, index + 1);
    }

    private string GetFrameTexture(int index)
    {
        // Produces the same name as GetWallpaperTexture, so wallpaper and frame use one texture.
        // SaveWallpaper stores this name and LoadSPhoneLastWallpaper matches it back to a row.
        if (index < 0 || index >= wallpaperNames.Count)
        {
            return MainFuncts.sHudSPhoneDefaultWallpaper;
        }
        return string.Format(MainFuncts.sHudSPhoneWallpaperFormat, index + 1);
    }

    private void Open_SPhone()
    {
        Ped character = Game.Player.Character;
        // Without the loaded model no prop is attached and no animation plays, though phoneOpen is
        // already set and the screen still slides in.
        if (!phoneModel.IsLoaded)
        {
            return;
        }
        // Creates the prop only when none exists, then attaches it to the player at the bone index
        // returned for 28422.
        if (phoneProp == null || !phoneProp.Exists())
        {
            phoneProp = World.CreateProp(phoneModel, character.Position, true, true);
        }
        if (phoneProp != null && phoneProp.Exists())
        {
            int boneIndex = Function.Call<int>(Hash.GET_PED_BONE_INDEX, character.Handle, 28422);
            Function.Call(Hash.ATTACH_ENTITY_TO_ENTITY, phoneProp.Handle, character.Handle, boneIndex, 0f, 0f, 0f, 0f, 0f, 0f, true, true, false, true, 2, true);
        }
        // Chooses the call animation while a call is active and the idle one otherwise, with the
        // phone task native as fallback until the dictionary loads.
        string animation = inCall ? MainFuncts.sHudPhoneCallClearEnter : MainFuncts.sHudPhoneCallIdle;
        if (animDictLoaded)
        {
            character.Task.PlayAnimation(MainFuncts.sHudIfruitAddon2Scenario, animation, 8f, -1, AnimationFlags.StayInEndFrame | AnimationFlags.UpperBodyOnly | AnimationFlags.Secondary);
        }
        else
        {
            Function.Call(Hash.TASK_USE_MOBILE_PHONE, character.Handle, 1);
        }
        lastPhoneAnimTime = DateTime.Now;
    }

    private void Close_SPhone()
    {
        Ped character = Game.Player.Character;
        // Stops the phone task and clears all of the player's tasks, then detaches and deletes the
        // prop so the next Open_SPhone creates a new one.
        Function.Call(Hash.TASK_USE_MOBILE_PHONE, character.Handle, 0);
        character.Task.ClearAll();
        if (phoneProp != null && phoneProp.Exists())
        {
            Function.Call(Hash.DETACH_ENTITY, phoneProp.Handle, true, true);
            phoneProp.Delete();
            phoneProp = null;
        }
    }

    private void onTick(object sender, EventArgs e)
    {
        // While the camera is active, checks every tick whether it has closed or is gone. When it
        // has, the phone reopens on Home with a slide.
        if (cameraActive)
        {
            SnapmaticCamera instance = SnapmaticCamera.Instance;
            if (instance == null || !instance.IsActive)
            {
                phoneOpen = true;
                phoneAnimating = true;
                phoneState = PhoneStates.Home;
                Open_SPhone();
                cameraActive = false;
            }
        }
        // Control actions must be disabled every frame to stay disabled, so this repeats each tick
        // while the phone is open, and input is processed right after.
        if (phoneOpen)
        {
            Function.Call(Hash.DISABLE_CONTROL_ACTION, 0, (int)GTA.Control.Phone, true);
            Function.Call(Hash.DISABLE_CONTROL_ACTION, 0, 172, true);
            Function.Call(Hash.DISABLE_CONTROL_ACTION, 0, 173, true);
            Function.Call(Hash.DISABLE_CONTROL_ACTION, 0, 174, true);
            Function.Call(Hash.DISABLE_CONTROL_ACTION, 0, 175, true);
            Function.Call(Hash.DISABLE_CONTROL_ACTION, 0, 176, true);
            Function.Call(Hash.DISABLE_CONTROL_ACTION, 0, 177, true);
            Function.Call(Hash.DISABLE_CONTROL_ACTION, 0, 178, true);
            Handle_SphoneInputs();
        }
        if (!animDictLoaded)
        {
            animDictLoaded = Function.Call<bool>(Hash.HAS_ANIM_DICT_LOADED, MainFuncts.sHudIfruitAddon2Scenario);
        }
        // Calls end on their own six seconds after StartCall.
        if (inCall && phoneState == PhoneStates.ActualCalling)
        {
            if ((DateTime.Now - callStartTime).TotalSeconds >= 6.0)
            {
                EndCall();
            }
        }
        // The clock text is updated before CheckAlarms, which compares against it.
        UpdateClock();
        CheckAlarms();
        // A ringing alarm clears itself after eight seconds if the phone key has not dismissed it.
        if (alarmRinging)
        {
            if ((DateTime.Now - alarmRingStart).TotalSeconds > 8.0)
            {
                alarmRinging = false;
                ringingAlarmIndex = -1;
            }
        }
        if (phoneState == PhoneStates.Stopwatch && stopwatchRunning)
        {
            stopwatchElapsed = DateTime.Now - stopwatchStart;
        }
        // Input, calls and alarms keep running while the texture dictionary loads; only the slide
        // and drawing wait for it.
        if (!Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, MainFuncts.sHudScaleform))
            return;
        UpdateSlideAnimation();
        DrawPhone();
        if (alarmRinging)
        {
            Draw_AlarmNotification();
        }
    }

    private void UpdateClock()
    {
        // Converts the game hour to 12-hour form: 0 becomes 12 AM, 12 stays 12 PM and 13 becomes 1
        // PM. The day text is the first three letters of the day name, so Wednesday gives "Wed".
        GameClockTime time = GameClock.TimeOfDay;
        int hour = time.Hour;
        string suffix = hour >= 12 ? MainFuncts.sHudSPhoneClockPM : MainFuncts.sHudSPhoneClockAM;
        hour %= 12;
        if (hour == 0)
        {
            hour = 12;
        }
        clockText = string.Format(MainFuncts.sHudSPhoneClockFormat, hour, time.Minute, suffix);
        dayText = GameClock.DayOfWeek.ToString().Substring(0, 3);
    }

    private void UpdateSlideAnimation()
    {
        // Moves slideProgress by slideSpeed each tick toward 1 when open and 0 when closed. It
        // clamps at the end and clears phoneAnimating. The step is per tick, so the slide's length
        // depends on frame rate.
        if (!phoneAnimating)
        {
            return;
        }
        if (phoneOpen)
        {
            slideProgress += slideSpeed;
            if (slideProgress >= 1f)
            {
                slideProgress = 1f;
                phoneAnimating = false;
            }
        }
        else
        {
            slideProgress -= slideSpeed;
            if (slideProgress <= 0f)
            {
                slideProgress = 0f;
                phoneAnimating = false;
            }
        }
    }

    private void DrawPhone()
    {
        if (slideProgress <= 0f)
        {
            return;
        }
        // Places the phone 40 px from the right and bottom of a 1280x720 frame: x = 1024, shown at
        // y = 260, hidden at y = 740. At slideProgress 0.5 the eased value is 0.875, so phoneY =
        // 740 - 480 * 0.875 = 320.
        float eased = EaseOutCubic(slideProgress);
        int screenWidth = 1280;
        int screenHeight = 720;
        int marginRight = 40;
        int marginBottom = 40;
        int x = screenWidth - phoneWidth - marginRight;
        float hiddenY = screenHeight + 20;
        float shownY = screenHeight - phoneHeight - marginBottom;
        phoneY = hiddenY - (hiddenY - shownY) * eased;
        wallpaperSprite.Position = new Point(x, (int)phoneY);
        wallpaperSprite.Draw();
        frameSprite.Position = new Point(x, (int)phoneY);
        frameSprite.Draw();
        // The calculator background is drawn over the wallpaper and frame during the slide as
        // well.
        if (phoneState == PhoneStates.Calculator)
        {
            calculatorOverlay.Position = new Point(x, (int)phoneY);
            calculatorOverlay.Draw();
        }
        // Screen contents appear only once the slide has finished and the phone is open.
        if (slideProgress >= 1f && phoneOpen)
        {
            Handle_Sprites(x, (int)phoneY);
        }
    }

    private static void DrawText(string text, float scale, Color color, bool centre, float x, float y)
    {
        DrawText(text, scale, scale, color, centre, x, y);
    }

    private static void DrawText(string text, float scaleX, float scaleY, Color color, bool centre, float x, float y)
    {
        // Positions are given in 1280x720 reference pixels and divided into the 0 to 1 screen
        // coordinates the text natives use. The single-scale overload above uses the same scale
        // for both axes.
        Function.Call(Hash.SET_TEXT_FONT, 0);
        Function.Call(Hash.SET_TEXT_SCALE, scaleX, scaleY);
        Function.Call(Hash.SET_TEXT_COLOUR, (int)color.R, (int)color.G, (int)color.B, (int)color.A);
        Function.Call(Hash.SET_TEXT_CENTRE, centre);
        Function.Call(Hash.BEGIN_TEXT_COMMAND_DISPLAY_TEXT, MainFuncts.stringLabel);
        Function.Call(Hash.ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME, text);
        Function.Call(Hash.END_TEXT_COMMAND_DISPLAY_TEXT, x / 1280f, y / 720f);
    }

    private static void DrawWrappedText(string text, float scale, bool rightJustify, float wrapStart, float wrapEnd, float x, float y)
    {
        // White text wrapped between wrapStart and wrapEnd, which are already in 0 to 1 screen
        // units. When rightJustify is set, the native aligns the text to wrapEnd instead of to x.
        Function.Call(Hash.SET_TEXT_FONT, 0);
        Function.Call(Hash.SET_TEXT_SCALE, scale, scale);
        Function.Call(Hash.SET_TEXT_COLOUR, 255, 255, 255, 255);
        Function.Call(Hash.SET_TEXT_RIGHT_JUSTIFY, rightJustify);
        Function.Call(Hash.SET_TEXT_WRAP, wrapStart, wrapEnd);
        Function.Call(Hash.BEGIN_TEXT_COMMAND_DISPLAY_TEXT, MainFuncts.stringLabel);
        Function.Call(Hash.ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME, text);
        Function.Call(Hash.END_TEXT_COMMAND_DISPLAY_TEXT, x / 1280f, y / 720f);
    }

    private void Draw_Calling(int uiWidth, int uiHeight)
    {
        new Sprite(MainFuncts.sHudScaleform, MainFuncts.sHudSPhoneActualCalling,
            new SizeF(phoneWidth, phoneHeight),
            new PointF(uiWidth, uiHeight)).Draw();
        float centerX = uiWidth + phoneWidth / 2f;
        float centerY = uiHeight + phoneHeight / 2f;
        DrawText(callName ?? MainFuncts.empty, 0.35f, Color.White, true, centerX, centerY - 50f);
        DrawText(callNumber ?? MainFuncts.empty, 0.25f, Color.White, true, centerX - 25f, centerY - 30f);
        // Shows the call time as whole minutes and seconds; 75 seconds gives "1m 15s". Calls end
        // at six seconds, so in practice it counts up to 0m 5s.
        int seconds = (int)(DateTime.Now - callStartTime).TotalSeconds;
        string text = $"{seconds / 60}m {seconds % 60}s";
        DrawText(text, 0.6f, Color.White, true, centerX - 38f, centerY + 2f);
    }

    private void Draw_ContactCreation(int uiWidth, int uiHeight)
    {
        new Sprite(MainFuncts.sHudScaleform, MainFuncts.sHudSPhoneContactCreation,
            new SizeF(phoneWidth, phoneHeight),
            new PointF(uiWidth, uiHeight)).Draw();
        float left = uiWidth + 18f;
        float width = phoneWidth - 33f;
        float height = 30f;
        // Fields 0 to 3 are highlighted as rows 30 px apart starting 195 px below the top. The
        // save row is a small box near the top right.
        if (contactEditorField == 0)
        {
            Draw_SelectionBox(left, uiHeight + 195f, width, height);
        }
        if (contactEditorField == 1)
        {
            Draw_SelectionBox(left, uiHeight + 225f, width, height);
        }
        if (contactEditorField == 2)
        {
            Draw_SelectionBox(left, uiHeight + 255f, width, height);
        }
        if (contactEditorField == 3)
        {
            Draw_SelectionBox(left, uiHeight + 285f, width, height);
        }
        if (contactEditorField == 4)
        {
            new Sprite(MainFuncts.sHudScaleform, MainFuncts.sHudSPhoneAppSelectBox,
                new SizeF(28f, 28f),
                new PointF(uiWidth + 175, uiHeight + 40))
            {
                Color = Color.FromArgb(120, 255, 255, 255)
            }.Draw();
        }
    }

    private void Draw_Contacts(int uiWidth, int uiHeight)
    {
        new Sprite(MainFuncts.sHudScaleform, MainFuncts.sHudSPhoneContacts,
            new SizeF(phoneWidth, phoneHeight),
            new PointF(uiWidth, uiHeight)).Draw();
        Draw_StatusBar(uiWidth, uiHeight);
        float listTop = uiHeight + 80f;
        float rowHeight = 45f;
        // Draws up to six contacts from contactScrollOffset in 45 px rows and highlights the one
        // matching contactsRow - 1. Service contacts use their own icon.
        for (int i = 0; i < 6; i++)
        {
            int index = i + contactScrollOffset;
            if (index >= contacts.Count)
            {
                break;
            }
            float rowY = listTop + i * rowHeight;
            if (contactsRow >= 1 && contactsRow - 1 == index)
            {
                Draw_ListSelectionBox(uiWidth + 10, rowY, phoneWidth - 20, 42f);
            }
            string icon = MainFuncts.sHudSPhoneContactIcon;
            if (contacts[index].Group == MainFuncts.payTicketsGroup || contacts[index].Group == MainFuncts.checkInfoGroup)
            {
                icon = MainFuncts.sHudSPhoneContactServiceIcon;
            }
            new Sprite(MainFuncts.sHudScaleform, icon, new SizeF(35f, 33f), new PointF(uiWidth + 20, rowY + 5f)).Draw();
            new TextElement(contacts[index].Display, new PointF(uiWidth + 57, rowY + 11f), 0.35f, Color.White).Draw();
        }
        // Row 0 highlights the add button near the top right. The tab highlight appears when the
        // cursor is on the row after the last contact.
        if (contactsRow == 0)
        {
            new Sprite(MainFuncts.sHudScaleform, MainFuncts.sHudSPhoneAppSelectBox,
                new SizeF(27f, 23f),
                new PointF(uiWidth + 170, uiHeight + 38))
            {
                Color = Color.FromArgb(120, 255, 255, 255)
            }.Draw();
        }
        bool tabsSelected = contactsRow == contacts.Count + 1;
        Draw_BottomTabHighlight(uiWidth, uiHeight, 0, tabsSelected);
    }

    private void Draw_BottomTabHighlight(int uiWidth, int uiHeight, int tab, bool selected)
    {
        // Highlights the given bottom tab; tabs are 76 px apart and only the selected state draws
        // anything.
        float top = uiHeight + phoneHeight - 73;
        float left = uiWidth + 49f;
        float spacing = 76f;
        if (selected)
        {
            new Sprite(MainFuncts.sHudScaleform, MainFuncts.sHudSPhoneMessageSelect,
                new SizeF(42f, 37f),
                new PointF(left + tab * spacing, top))
            {
                Color = Color.FromArgb(80, 255, 255, 255)
            }.Draw();
        }
    }

    private void Draw_Dialer(int uiWidth, int uiHeight)
    {
        new Sprite(MainFuncts.sHudScaleform, MainFuncts.sHudSphoneActualDialing,
            new SizeF(phoneWidth, phoneHeight),
            new PointF(uiWidth, uiHeight)).Draw();
        Draw_StatusBar(uiWidth, uiHeight);
        DrawText(string.IsNullOrEmpty(dialInput) ? MainFuncts.empty : dialInput, 0.45f, Color.White, true, uiWidth + phoneWidth / 2f, uiHeight + 55f);
        // Keys are 51 px with 6 px gaps, so the 3-key grid is 165 px wide and starts (216 - 165) /
        // 2 = 25.5 px from the left. Rows step 47 px. Only the highlight is drawn here; the labels
        // come from the background art.
        float keySize = 51f;
        float keyGap = 6f;
        float top = uiHeight + 104f;
        float gridWidth = 3f * keySize + 2f * keyGap;
        float left = uiWidth + (phoneWidth - gridWidth) / 2f;
        for (int row = 0; row < 4; row++)
        {
            for (int column = 0; column < 3; column++)
            {
                float keyX = left + column * (keySize + keyGap);
                float keyY = top + row * (keySize - 4f);
                int index = row * 3 + column;
                if (dialPadIndex == index)
                {
                    new Sprite(MainFuncts.sHudScaleform, MainFuncts.sHudSPhoneAppSelectBox,
                        new SizeF(keySize, keySize),
                        new PointF(keyX, keyY))
                    {
                        Color = Color.FromArgb(140, 255, 255, 255)
                    }.Draw();
                }
            }
        }
        float callX = left + 56f;
        // The call button sits under the keypad, 3.15 rows of 59 px below its top, which is 185.85
        // px.
        float callY = top + 3.15f * (keySize + 8f);
        float callSize = 51f;
        if (dialPadIndex == 12)
        {
            new Sprite(MainFuncts.sHudScaleform, MainFuncts.sHudSPhoneAppSelectBox,
                new SizeF(callSize, callSize),
                new PointF(callX, callY))
            {
                Color = Color.FromArgb(140, 255, 255, 255)
            }.Draw();
        }
        Draw_BottomTabHighlight(uiWidth, uiHeight, 1, dialPadIndex == 13);
    }

    private void Draw_Dock(int uiWidth, int uiHeight)
    {
        // Spaces four 35 px icons over 160 px. The 20 px left over is less than three 7 px minimum
        // gaps, so gap = 7. The row is then 161 px wide and starts (216 - 161) / 2 = 27 px in,
        // using integer division.
        int top = uiHeight + phoneHeight - 82;
        int available = phoneWidth - 56;
        int iconSize = 35;
        int minGap = 7;
        int gap;
        int iconsWidth = 4 * iconSize;
        int spare = available - iconsWidth;
        if (spare >= 3 * minGap)
        {
            gap = spare / 3;
        }
        else
        {
            gap = minGap;
        }
        int totalWidth = iconsWidth + 3 * gap;
        int left = uiWidth + (phoneWidth - totalWidth) / 2;
        new Sprite(MainFuncts.sHudScaleform, MainFuncts.sHudSPhoneDock,
            new SizeF(phoneWidth - 28, 57f),
            new PointF(uiWidth + 14, top - 6))
        {
            Color = Color.FromArgb(235, 255, 255, 255)
        }.Draw();
        for (int i = 0; i < dockApps.Count; i++)
        {
            PhoneApp app = dockApps[i];
            // Blank dock slots keep their position but draw nothing.
            if (string.IsNullOrEmpty(app.Icon))
            {
                continue;
            }
            int iconX = left + i * (iconSize + gap);
            int iconY = top + 6;
            if (i == dockIndex)
            {
                new Sprite(MainFuncts.sHudScaleform, MainFuncts.sHudSPhoneIconHighlight,
                    new SizeF(iconSize + 3, iconSize + 3),
                    new PointF(iconX - 1.5f, iconY - 1.5f))
                {
                    Color = Color.FromArgb(100, 0, 0, 0)
                }.Draw();
            }
            new Sprite(MainFuncts.sHudScaleform, app.Icon,
                new SizeF(iconSize, iconSize),
                new PointF(iconX, iconY)).Draw();
        }
    }

    private void Handle_Sprites(int uiWidth, int uiHeight)
    {
        // Draws the contents of the current screen on top of the wallpaper and frame. It is called
        // only once the slide is complete.
        switch (phoneState)
        {
            case PhoneStates.Home:
                Draw_StatusBar(uiWidth, uiHeight);
                Draw_AppGrid(uiWidth, uiHeight);
                Draw_Dock(uiWidth, uiHeight);
                break;
            case PhoneStates.Settings:
                Settings_Drawing(uiWidth, uiHeight);
                break;
            case PhoneStates.Wallpapers:
                Wallpapers_Drawing(uiWidth, uiHeight);
                break;
            case PhoneStates.Calculator:
                Calculator_Drawing(uiWidth, uiHeight);
                break;
            case PhoneStates.RadioStations:
                Radio_Drawing(uiWidth, uiHeight);
                break;
            case PhoneStates.Notepad:
                Notepad_Drawing(uiWidth, uiHeight);
                break;
            case PhoneStates.NotepadNoteWrite:
                Notepad_NoteEditor_Drawing(uiWidth, uiHeight);
                break;
            case PhoneStates.AlarmClock:
                Clock_Drawing_Main(uiWidth, uiHeight);
                break;
            case PhoneStates.AlarmClockAlarmList:
                Clock_Drawing_List(uiWidth, uiHeight);
                break;
            case PhoneStates.Stopwatch:
                Stopwatch_Drawing_UI(uiWidth, uiHeight);
                break;
            case PhoneStates.Timer:
                Timer_Drawing(uiWidth, uiHeight);
                break;
            case PhoneStates.AlarmClockAlarmSettings:
                Clock_Drawing_Settings(uiWidth, uiHeight);
                break;
            case PhoneStates.Gallery:
                Gallery_Drawing(uiWidth, uiHeight);
                break;
            case PhoneStates.Contacts:
                Draw_Contacts(uiWidth, uiHeight);
                break;
            case PhoneStates.Dialer:
                Draw_Dialer(uiWidth, uiHeight);
                break;
            case PhoneStates.ContactCreation:
                Draw_ContactCreation(uiWidth, uiHeight);
                break;
            case PhoneStates.ActualCalling:
                Draw_Calling(uiWidth, uiHeight);
                break;
        }
    }

    private bool AlarmMatchesTime(AlarmEntry alarm, string time)
    {
        // A snoozed alarm never matches before its snooze time has passed.
        if (alarm.SnoozedUntil.HasValue && DateTime.Now < alarm.SnoozedUntil.Value)
        {
            return false;
        }
        // Drops separatorStr and letter case from both sides before comparing, so the typed time
        // only has to match the displayed clock up to that separator and case.
        string alarmValue = alarm.Time.Trim().Replace(MainFuncts.separatorStr, string.Empty).ToUpperInvariant();
        string timeValue = time.Trim().Replace(MainFuncts.separatorStr, string.Empty).ToUpperInvariant();
        return alarmValue == timeValue;
    }

    private void CheckAlarms()
    {
        // Nothing fires while an alarm is ringing, or again within the displayed minute in which
        // the last alarm fired.
        if (alarmRinging)
        {
            return;
        }
        if (clockText == lastAlarmTime)
        {
            return;
        }
        // The game day's three-letter name, lower-cased to match the lower-cased Days text.
        string today = dayText.ToLower();
        for (int i = 0; i < alarms.Count; i++)
        {
            AlarmEntry alarm = alarms[i];
            if (!alarm.Enabled || !AlarmMatchesTime(alarm, clockText))
            {
                continue;
            }
            bool fire = true;
            string days = alarm.Days.ToLower().Trim();
            // A once alarm is turned off and saved as it fires. Other alarms fire only when Days
            // contains daily, everyday or today's three-letter name.
            if (days == MainFuncts.alarmOnce)
            {
                alarm.Enabled = false;
                SaveAlarmEntries();
            }
            else if (!days.Contains(MainFuncts.alarmDaily) && !days.Contains(MainFuncts.alarmEveryday) && !days.Contains(today))
            {
                fire = false;
            }
            if (fire)
            {
                // Every matching alarm in the loop fires, and the last one to match is recorded as
                // ringing.
                alarmRinging = true;
                alarmRingStart = DateTime.Now;
                ringingAlarmIndex = i;
                lastAlarmTime = clockText;
                // SnoozedUntil is measured in real time with DateTime.Now, while matching uses the
                // game clock text. An alarm with snooze off clears it.
                if (alarm.Snooze && alarm.SnoozeMinutes > 0)
                {
                    alarm.SnoozedUntil = DateTime.Now.AddMinutes(alarm.SnoozeMinutes);
                }
                else
                {
                    alarm.SnoozedUntil = null;
                }
                SaveAlarmEntries();
            }
        }
    }

    private void Draw_AlarmNotification()
    {
        // Shows only the top 100 px of the phone at the bottom of the screen, with the alarm
        // banner over it, whether or not the phone is open.
        int screenWidth = 1280;
        int screenHeight = 720;
        int visibleHeight = 100;
        int top = screenHeight - visibleHeight;
        int left = screenWidth - phoneWidth - 40;
        wallpaperSprite.Position = new Point(left, top);
        wallpaperSprite.Draw();
        frameSprite.Position = new Point(left, top);
        frameSprite.Draw();
        new Sprite(MainFuncts.sHudScaleform, MainFuncts.sHudSPhoneAlarmNotification,
            new SizeF(phoneWidth - 28f, 59f),
            new PointF(left + 14f, top + 36f)).Draw();
    }

    private void Clock_Drawing_Main(int uiWidth, int uiHeight)
    {
        Draw_StatusBar(uiWidth, uiHeight);
        new Sprite(MainFuncts.sHudScaleform, MainFuncts.sHudSphoneClock,
            new SizeF(phoneWidth, phoneHeight),
            new PointF(uiWidth, uiHeight)).Draw();
        // Highlights the top-right button while clockRow is 0.
        if (clockRow == 0)
        {
            Note_SPhone_Box_Draw(uiWidth + 175, uiHeight + 39, 25f);
        }
        Draw_ClockTabHighlight(uiWidth, uiHeight, 0);
    }

    private void Clock_Drawing_List(int uiWidth, int uiHeight)
    {
        Draw_StatusBar(uiWidth, uiHeight);
        new Sprite(MainFuncts.sHudScaleform, MainFuncts.sHudSphoneClockAlarmList,
            new SizeF(phoneWidth, phoneHeight),
            new PointF(uiWidth, uiHeight)).Draw();
        if (clockRow == 0)
        {
            Note_SPhone_Box_Draw(uiWidth + 175, uiHeight + 39, 25f);
        }
        Draw_ClockTabHighlight(uiWidth, uiHeight, 1);
        int listTop = uiHeight + 66;
        int rowHeight = 55;
        // Draws up to five alarms from alarmScroll in 55 px rows. Disabled alarms are drawn in
        // dimmer colours.
        for (int i = alarmScroll; i < alarmScroll + 5 && i < alarms.Count; i++)
        {
            AlarmEntry alarm = alarms[i];
            float rowY = listTop + (i - alarmScroll) * rowHeight;
            bool enabled = alarm.Enabled;
            if (clockRow == i + 1)
            {
                Draw_ListSelectionBox(uiWidth + 15, rowY - 5f, phoneWidth - 30, 65f);
            }
            DrawText(alarm.Time, 0.58f, enabled ? Color.FromArgb(255, 255, 255, 255) : Color.FromArgb(255, 160, 160, 255), false, uiWidth + 28f, rowY + 8f);
            DrawText(MainFuncts.defaultAlarmLabel, 0.25f, enabled ? Color.FromArgb(255, 220, 220, 220) : Color.FromArgb(255, 140, 140, 220), false, uiWidth + 28f, rowY + 30f);
            float toggleX = uiWidth + phoneWidth - 65f;
            float toggleY = rowY + 17f;
            float toggleWidth = 36f;
            float toggleHeight = 22f;
            // Draws an on/off switch from two rectangles. The knob sits 2 px from the left when
            // off and 36 - 18 - 2 = 16 px from the left when on.
            Color color = enabled ? Color.FromArgb(255, 52, 199, 89) : Color.FromArgb(255, 142, 142, 147);
            Function.Call(Hash.DRAW_RECT, (toggleX + toggleWidth / 2f) / 1280f, (toggleY + toggleHeight / 2f) / 720f, toggleWidth / 1280f, toggleHeight / 720f, (int)color.R, (int)color.G, (int)color.B, 255);
            float knobSize = 18f;
            float knobOffset = enabled ? toggleWidth - knobSize - 2f : 2f;
            float knobX = toggleX + knobOffset;
            float knobY = toggleY + 2f;
            Function.Call(Hash.DRAW_RECT, (knobX + knobSize / 2f) / 1280f, (knobY + knobSize / 2f) / 720f, knobSize / 1280f, (knobSize - 1f) / 720f, 255, 255, 255, 255);
        }
    }

    private void Stopwatch_Drawing_UI(int uiWidth, int uiHeight)
    {
        Draw_StatusBar(uiWidth, uiHeight);
        new Sprite(MainFuncts.sHudScaleform, MainFuncts.sHudSphoneStopwatch,
            new SizeF(phoneWidth, phoneHeight),
            new PointF(uiWidth, uiHeight)).Draw();
        // Time, buttons and lap list are drawn over the stopwatch background, with the tab
        // highlight last.
        Stopwatch_Drawing_Time(uiWidth, uiHeight);
        Stopwatch_SPhone_Buttons_Drawing(uiWidth, uiHeight);
        Stopwatch_SPhone_LapTimes_Drawing(uiWidth, uiHeight);
        Draw_ClockTabHighlight(uiWidth, uiHeight, 2);
    }

    private void Gallery_Drawing(int uiWidth, int uiHeight)
    {
        // Centres the 190 px wide image, 13 px in from each side of the 216 px phone.
        float left = uiWidth + (phoneWidth - 190f) / 2f;
        float top = uiHeight + 30f;
        new Sprite(MainFuncts.sHudScaleform, CurrentGalleryTexture,
            new SizeF(190f, 360f),
            new PointF(left, top)).Draw();
    }

    private void Clock_Drawing_Settings(int uiWidth, int uiHeight)
    {
        Draw_StatusBar(uiWidth, uiHeight);
        new Sprite(MainFuncts.sHudScaleform, MainFuncts.sHudSphoneAlarmEditor,
            new SizeF(phoneWidth, phoneHeight),
            new PointF(uiWidth, uiHeight)).Draw();
        // The time is drawn large in the centre; editor row 0 has no separate box.
        DrawText(alarmTime, 0.75f, Color.White, true, uiWidth + phoneWidth / 2f, uiHeight + 95f);
        float left = uiWidth + 21f;
        float width = phoneWidth - 43f;
        float height = 27f;
        // Rows 1 to 4 are highlighted 25 px apart from 169 px down, and their values are
        // right-aligned beside them.
        if (alarmEditorField == 1)
        {
            Draw_SelectionBox(left, uiHeight + 169f, width, height);
        }
        if (alarmEditorField == 2)
        {
            Draw_SelectionBox(left, uiHeight + 194f, width, height);
        }
        if (alarmEditorField == 3)
        {
            Draw_SelectionBox(left, uiHeight + 219f, width, height);
        }
        if (alarmEditorField == 4)
        {
            Draw_SelectionBox(left, uiHeight + 244f, width, height);
        }
        float right = uiWidth + phoneWidth - 27f;
        Draw_RightAlignedText(alarmDays, right, uiHeight + 176f);
        Draw_RightAlignedText(alarmLabel, right, uiHeight + 201f);
        Draw_RightAlignedText(alarmSnooze ? MainFuncts.sHudSPhoneYes : MainFuncts.sHudSPhoneNo, right, uiHeight + 226f);
        Draw_RightAlignedText(alarmSnoozeMinutes.ToString() + MainFuncts.sHudSPhoneMinutesStr, right, uiHeight + 251f);
        // The save row is highlighted as a small box near the top right.
        if (alarmEditorField == 5)
        {
            new Sprite(MainFuncts.sHudScaleform, MainFuncts.sHudSPhoneAppSelectBox,
                new SizeF(26f, 26f),
                new PointF(uiWidth + 172, uiHeight + 40))
            {
                Color = Color.FromArgb(120, 255, 255, 255)
            }.Draw();
        }
    }

    private void Draw_SelectionBox(float x, float y, float width, float height)
    {
        new Sprite(MainFuncts.sHudScaleform, MainFuncts.sHudSPhoneBox,
            new SizeF(width, height),
            new PointF(x, y))
        {
            Color = Color.FromArgb(100, 255, 255, 255)
        }.Draw();
    }

    private void Draw_ListSelectionBox(float x, float y, float width, float height)
    {
        new Sprite(MainFuncts.sHudScaleform, MainFuncts.sHudSPhoneBoxSelection,
            new SizeF(width, height),
            new PointF(x, y))
        {
            Color = Color.FromArgb(100, 255, 255, 255)
        }.Draw();
    }

    private void Draw_RightAlignedText(string text, float x, float y)
    {
        // Right-aligns text inside a 120 px band that ends at x.
        DrawWrappedText(text, 0.22f, true, (x - 120f) / 1280f, x / 1280f, x, y);
    }

    private void Stopwatch_Drawing_Time(int uiWidth, int uiHeight)
    {
        TimeSpan elapsed = stopwatchElapsed;
        // Shows hours, minutes and seconds through sHudSPhoneStopwatchFormat; fractions of a
        // second appear only in the lap list.
        string text = string.Format(MainFuncts.sHudSPhoneStopwatchFormat, elapsed.Hours, elapsed.Minutes, elapsed.Seconds);
        DrawText(text, 0.9f, Color.White, true, uiWidth + phoneWidth / 2f, uiHeight + 130);
    }

    private void Stopwatch_SPhone_Buttons_Drawing(int uiWidth, int uiHeight)
    {
        float num2 = uiWidth + 20;
        float num3 = uiWidth + 147;
        float y = uiHeight + 196;
        // Highlights the reset button on the left or the start/lap button on the right. The right
        // label reads lap while running and start while stopped.
        if (stopwatchButton == 0)
        {
            Note_SPhone_Box_Draw(num2, y, 50f);
        }
        if (stopwatchButton == 1)
        {
            Note_SPhone_Box_Draw(num3, y, 50f);
        }
        string text = stopwatchRunning ? MainFuncts.sHudSPhoneLap : MainFuncts.sHudSPhoneStart;
        Stopwatch_TextElementDraw(MainFuncts.empty, num2 + 25f, y + 20f);
        Stopwatch_TextElementDraw(text, num3 + 25f, y + 18f);
    }

    private void Stopwatch_TextElementDraw(string text, float x, float y)
    {
        DrawText(text, 0.25f, Color.White, true, x, y);
    }

    private void Stopwatch_SPhone_LapTimes_Drawing(int uiWidth, int uiHeight)
    {
        int num = uiHeight + 250;
        // Each lap takes a 20 px row from 250 px down. Milliseconds / 10 gives hundredths, so 450
        // ms shows as 45.
        for (int i = 0; i < lapTimes.Count; i++)
        {
            TimeSpan timeSpan = lapTimes[i];
            string text = $"{i + 1}. Lap:";
            string formattedTime = $"{timeSpan.Minutes} m {timeSpan.Seconds} s {timeSpan.Milliseconds / 10} ms";
            float y = num + i * 20;
            Stopwatch_TextElementDraw(text, (float)uiWidth + 40, y);
            Stopwatch_TextElementDraw(formattedTime, (float)uiWidth + 172, y);
        }
    }

    private void Timer_Drawing(int uiWidth, int uiHeight)
    {
        Draw_StatusBar(uiWidth, uiHeight);
        new Sprite(MainFuncts.sHudScaleform, MainFuncts.sHudSphoneTimer,
            new SizeF(phoneWidth, phoneHeight),
            new PointF(uiWidth, uiHeight)).Draw();
        Draw_ClockTabHighlight(uiWidth, uiHeight, 3);
    }

    private void Draw_ClockTabHighlight(int uiWidth, int uiHeight, int tab)
    {
        int left = uiWidth + 13;
        int top = uiHeight + 345;
        int spacing = 50;
        // Highlights the given tab only while the tab bar has focus; tabs are 50 px apart.
        if (clockTabsFocused)
        {
            new Sprite(MainFuncts.sHudScaleform, MainFuncts.sHudSPhoneMessageSelect,
                new SizeF(42f, 37f),
                new PointF(left + tab * spacing, top))
            {
                Color = Color.FromArgb(80, 255, 255, 255)
            }.Draw();
        }
    }

    private void Note_SPhone_Box_Draw(float x, float y, float width)
    {
        new Sprite(MainFuncts.sHudScaleform, MainFuncts.sHudSPhoneAppSelectBox,
            new SizeF(width, width),
            new PointF(x, y))
        {
            Color = Color.FromArgb(120, 255, 255, 255)
        }.Draw();
    }

    private void Radio_Drawing(int uiWidth, int uiHeight)
    {
        Draw_StatusBar(uiWidth, uiHeight);
        DrawText(MainFuncts.sHudSPhoneRadioTitle, 0.28f, Color.White, true, uiWidth + phoneWidth / 2f, uiHeight + 20f + 50f);
        new Sprite(MainFuncts.sHudScaleform, MainFuncts.sHudSPhoneRadioStations,
            new SizeF(phoneWidth, phoneHeight),
            new PointF(uiWidth, uiHeight)).Draw();
        float previousX = uiWidth + 44f;
        float toggleX = uiWidth + 86;
        float nextX = uiWidth + 132.5f;
        float toggleY = uiHeight + 317;
        // Highlights the previous, toggle or next button. The toggle also shows an on or off icon.
        if (radioButton == 0)
        {
            Radio_Button_Draw(previousX, uiHeight + 319, 40f);
        }
        if (radioButton == 1)
        {
            Radio_Button_Draw(toggleX, toggleY, 47f);
        }
        if (radioButton == 2)
        {
            Radio_Button_Draw(nextX, uiHeight + 319, 40f);
        }
        string icon = radioOn ? MainFuncts.sHudSPhoneRadioOnIcon : MainFuncts.sHudSPhoneRadioOffIcon;
        new Sprite(MainFuncts.sHudScaleform, icon, new SizeF(25f, 25f), new PointF(toggleX + 10f, toggleY + 10f)).Draw();
        Radio_StationName_Draw(uiWidth, uiHeight);
    }

    private void Radio_Button_Draw(float x, float y, float width)
    {
        new Sprite(MainFuncts.sHudScaleform, MainFuncts.sHudSPhoneAppSelectBox,
            new SizeF(width, width),
            new PointF(x, y))
        {
            Color = Color.FromArgb(120, 255, 255, 255)
        }.Draw();
    }

    private void Notepad_Drawing(int uiWidth, int uiHeight)
    {
        Draw_StatusBar(uiWidth, uiHeight);
        new Sprite(MainFuncts.sHudScaleform, MainFuncts.sHudSPhoneNotepad,
            new SizeF(phoneWidth, phoneHeight),
            new PointF(uiWidth, uiHeight)).Draw();
        if (noteRow == 0)
        {
            Notepad_Add_Box_Draw(uiWidth + 175, uiHeight + 39, 25f);
        }
        int num = uiHeight + 90;
        // Draws up to six notes from noteScroll, each a 55 px card on a 50 px step starting at 65
        // px down. The card for notes[i] is highlighted when noteRow is i + 1.
        for (int i = noteScroll; i < noteScroll + 6; i++)
        {
            if (i >= notes.Count)
            {
                break;
            }
            int num2 = num - 25 + (i - noteScroll) * 50;
            new Sprite(MainFuncts.sHudScaleform, MainFuncts.sHudSphoneNote,
                new SizeF(phoneWidth - 30, 55),
                new PointF(uiWidth + 15, num2)).Draw();
            if (noteRow == i + 1)
            {
                Notepad_Note_Box_Draw(uiWidth + 15, num2, phoneWidth - 30, 55f);
            }
            Notepad_Note_Text_Draw(notes[i], uiWidth, num2);
        }
    }

    private void Notepad_NoteEditor_Drawing(int uiWidth, int uiHeight)
    {
        Draw_StatusBar(uiWidth, uiHeight);
        new Sprite(MainFuncts.sHudScaleform, MainFuncts.sHudSphoneNotepadNoteEditor,
            new SizeF(phoneWidth, phoneHeight),
            new PointF(uiWidth, uiHeight)).Draw();
        // Row 0 highlights the save button, row 1 the title box and row 2 the tall body box.
        if (noteEditorField == 0)
        {
            Notepad_Add_Box_Draw(uiWidth + 175, uiHeight + 39, 25f);
        }
        if (noteEditorField == 1)
        {
            Notepad_Note_Box_Draw(uiWidth + 17, uiHeight + 68, phoneWidth - 34, 47f);
        }
        if (noteEditorField == 2)
        {
            Notepad_Body_Box_Draw(uiWidth + 17, uiHeight + 117, phoneWidth - 34, 267f);
        }
        Notepad_Editor_Text_Draw(uiWidth, uiHeight);
    }

    private void Notepad_Add_Box_Draw(float x, float y, float width)
    {
        new Sprite(MainFuncts.sHudScaleform, MainFuncts.sHudSPhoneAppSelectBox,
            new SizeF(width, 25f),
            new PointF(x, y))
        {
            Color = Color.FromArgb(120, 255, 255, 255)
        }.Draw();
    }

    private void Notepad_Note_Box_Draw(float x, float y, float width, float height)
    {
        new Sprite(MainFuncts.sHudScaleform, MainFuncts.sHudSPhoneNoteBox,
            new SizeF(width, height),
            new PointF(x, y))
        {
            Color = Color.FromArgb(200, 255, 255, 255)
        }.Draw();
    }

    private void Notepad_Body_Box_Draw(float x, float y, float width, float height)
    {
        new Sprite(MainFuncts.sHudScaleform, MainFuncts.sHudSPhoneNoteBodyBox,
            new SizeF(width, height),
            new PointF(x, y))
        {
            Color = Color.FromArgb(200, 255, 255, 255)
        }.Draw();
    }

    private void Notepad_Note_Text_Draw(Note note, int x, int y)
    {
        string body = note.Text;
        // Bodies longer than 25 characters are cut to 25 and get an ellipsis. Text is drawn in
        // black on the note card.
        if (body.Length > 25)
        {
            body = body.Substring(0, 25) + MainFuncts.ellipsisStr;
        }
        DrawText(note.Title, 0.22f, Color.FromArgb(255, 0, 0, 0), false, x + 60, y + 13);
        DrawText(body, 0.18f, Color.FromArgb(255, 0, 0, 0), false, x + 60, y + 28);
    }

    private void Notepad_Editor_Text_Draw(int uiWidth, int uiHeight)
    {
        // Empty title or body show placeholder text, and the body wraps within 25 px margins on
        // each side of the phone.
        string title = string.IsNullOrEmpty(noteTitle) ? MainFuncts.sHudSPhoneNoteTitlePlaceholder : noteTitle;
        string body = string.IsNullOrEmpty(noteBody) ? MainFuncts.sHudSPhoneNoteBodyPlaceholder : noteBody;
        DrawText(title, 0.22f, Color.White, false, uiWidth + 25, uiHeight + 85);
        float wrapStart = (uiWidth + 25) / 1280f;
        float wrapEnd = (uiWidth + phoneWidth - 25) / 1280f;
        DrawWrappedText(body, 0.22f, false, wrapStart, wrapEnd, uiWidth + 25, uiHeight + 125);
    }

    private void Radio_StationName_Draw(int uiWidth, int uiHeight)
    {
        // Shows the station's display name while on, and the off text otherwise.
        string text = radioOn ? radioStations[radioIndex].DisplayName : MainFuncts.sHudSPhoneRadioOffText;
        DrawText(text, 0.28f, Color.White, true, uiWidth + phoneWidth / 2f, uiHeight + 90);
    }

    private void Calculator_Drawing(int uiWidth, int uiHeight)
    {
        Draw_StatusBar(uiWidth, uiHeight);
        DrawText(MainFuncts.sHudSPhoneCalculatorTitle, 0.28f, Color.White, true, uiWidth + phoneWidth / 2f, uiHeight + 20f + 50f);
        new Sprite(MainFuncts.sHudScaleform, MainFuncts.sHudSPhoneSelect,
            new SizeF(phoneWidth, phoneHeight),
            new PointF(uiWidth, uiHeight)).Draw();
        int left = uiWidth + 30;
        int top = uiHeight + 120;
        int width = phoneWidth - 60;
        // Only the last 12 characters of the display fit, so a 15-character display loses its
        // first three. The text is right-justified inside the wrap band.
        string display = calcDisplay;
        if (display.Length > 12)
        {
            display = display.Substring(display.Length - 12);
        }
        DrawWrappedText(display, 0.8f, true, 0f, 0.95f, left + width - 10, top - 10);
        Calculator_Keypad_Drawing(uiWidth, uiHeight + 161);
    }

    private void Calculator_Keypad_Drawing(int uiWidth, int uiHeight)
    {
        // The negative gaps make cells overlap the key art. Columns step 45.6 px and rows 43.6 px.
        // Operator and equals labels are tinted blue.
        float keySize = 49.6f;
        float gapX = -4f;
        float gapY = -6f;
        float left = uiWidth + 14f;
        for (int row = 0; row < 5; row++)
        {
            for (int column = 0; column < 4; column++)
            {
                float keyX = left + column * (keySize + gapX);
                float keyY = uiHeight + row * (keySize + gapY);
                string label = calcKeys[row, column];
                if (row == calcRow && column == calcColumn)
                {
                    new Sprite(MainFuncts.sHudScaleform, MainFuncts.sHudSPhoneAppSelectBox,
                        new SizeF(keySize, keySize),
                        new PointF(keyX, keyY))
                    {
                        Color = Color.FromArgb(140, 255, 255, 255)
                    }.Draw();
                }
                bool isOperator = label == MainFuncts.divideStr || label == MainFuncts.mulStr || label == MainFuncts.minStr || label == MainFuncts.plusStr || label == MainFuncts.equalStr;
                Color color = isOperator ? Color.FromArgb(255, 121, 209, 254) : Color.White;
                DrawText(label, 0f, color, true, keyX + keySize / 2f, keyY + keySize / 2f - 10f);
            }
        }
    }

    private void Open_Camera()
    {
        // Hides the phone at once with no slide and removes the prop, then toggles the camera.
        // cameraActive makes onKeyDown ignore keys until onTick sees the camera close and reopens
        // the phone. Without a camera instance, a subtitle is shown and the phone stays closed.
        phoneOpen = false;
        phoneAnimating = false;
        slideProgress = 0f;
        Close_SPhone();
        SnapmaticCamera instance = SnapmaticCamera.Instance;
        if (instance != null)
        {
            instance.ToggleCamera();
            cameraActive = true;
            return;
        }
        GTA.UI.Screen.ShowSubtitle(MainFuncts.snapInit, 1500);
    }

    private void Settings_Drawing(int uiWidth, int uiHeight)
    {
        Draw_StatusBar(uiWidth, uiHeight);
        DrawText(MainFuncts.sHudSPhoneSettingsTitle, 0.28f, Color.White, true, uiWidth + phoneWidth / 2f, uiHeight + 20f + 50f);
        int top = uiHeight + 100;
        int rowHeight = 30;
        // Settings has a single row, the wallpaper entry.
        for (int i = 0; i < 1; i++)
        {
            int rowY = top + i * rowHeight;
            if (i == settingsRow)
            {
                Draw_RowHighlight(uiWidth + 10, rowY - 5, phoneWidth - 20, 25);
            }
            DrawText(MainFuncts.sHudSPhoneWallpaperItem, 0.22f, Color.White, false, uiWidth + 20, rowY);
        }
    }

    private void Wallpapers_Drawing(int uiWidth, int uiHeight)
    {
        Draw_StatusBar(uiWidth, uiHeight);
        DrawText(MainFuncts.sHudSPhoneWallpapersTitle, 0.28f, Color.White, true, uiWidth + phoneWidth / 2f, uiHeight + 20f + 50f);
        int top = uiHeight + 100;
        int rowHeight = 30;
        // Draws up to six wallpaper names from settingsScroll and highlights the cursor row.
        for (int i = settingsScroll; i < settingsScroll + 6; i++)
        {
            if (i >= wallpaperNames.Count)
            {
                break;
            }
            int rowY = top + (i - settingsScroll) * rowHeight;
            if (i == settingsRow)
            {
                Draw_RowHighlight(uiWidth + 10, rowY - 5, phoneWidth - 20, 25);
            }
            DrawText(wallpaperNames[i], 0.22f, Color.White, false, uiWidth + 20, rowY);
        }
    }

    private void Draw_RowHighlight(int x, int y, int width, int height)
    {
        // DRAW_RECT takes a centre point and size in 0 to 1 units, so the top-left pixel rectangle
        // is converted to its centre. Alpha 80 keeps it translucent.
        Function.Call(Hash.DRAW_RECT, (x + width / 2f) / 1280f, (y + height / 2f) / 720f, width / 1280f, height / 720f, 255, 255, 255, 80, false);
    }

    private void Draw_StatusBar(int uiWidth, int uiHeight)
    {
        float centerX = uiWidth + phoneWidth / 2f;
        float offsetY = 20f;
        // Day, separator and clock on one line, centred left of the phone's middle.
        DrawText(dayText + MainFuncts.sHudSPhoneStatusSeparator + clockText, 0.21f, 0.23f, Color.White, true, centerX - 61.5f, uiHeight - 6f + offsetY);
    }

    private void Draw_AppGrid(int uiWidth, int uiHeight)
    {
        int top = uiHeight + 50;
        int gridWidth = phoneWidth - 50;
        int iconSize = 40;
        // Lays out three 40 px columns over 166 px, giving 23 px gaps and a 25 px margin, with 70
        // px between rows. Blank slots are skipped, so slots 9 to 11 draw nothing.
        int gapX = (gridWidth - 3 * iconSize) / 2;
        int gapY = 30;
        int left = uiWidth + (phoneWidth - gridWidth) / 2;
        for (int i = 0; i < gridApps.Count; i++)
        {
            if (string.IsNullOrEmpty(gridApps[i].Name))
            {
                continue;
            }
            int row = i / 3;
            int column = i % 3;
            int x = left + column * (iconSize + gapX);
            int y = top + row * (iconSize + gapY);
            if (i == gridIndex)
            {
                new Sprite(MainFuncts.sHudScaleform, MainFuncts.sHudSPhoneIconHighlight,
                    new SizeF(iconSize + 7, iconSize + 7),
                    new PointF(x - 3.5f, y - 3.5f))
                {
                    Color = Color.FromArgb(90, Color.White)
                }.Draw();
            }
            new Sprite(MainFuncts.sHudScaleform, gridApps[i].Icon,
                new SizeF(iconSize, iconSize),
                new PointF(x, y)).Draw();
            DrawText(gridApps[i].Name, 0.22f, Color.White, true, x + iconSize / 2f, y + iconSize + 6);
        }
    }

    private void OpenSelectedApp()
    {
        // Slots past the list and blank slots do nothing. Each app sets its screen and resets its
        // own cursor. The notepad also reloads notes from disk, and an app with no branch here
        // leaves the screen unchanged.
        if (gridIndex >= gridApps.Count)
        {
            return;
        }
        string name = gridApps[gridIndex].Name;
        if (string.IsNullOrEmpty(name))
        {
            return;
        }
        if (name == MainFuncts.appSettingsName)
        {
            phoneState = PhoneStates.Settings;
            settingsRow = 0;
            settingsScroll = 0;
        }
        else if (name == MainFuncts.appCalculatorName)
        {
            phoneState = PhoneStates.Calculator;
            SetDefaultSPhoneAppValues();
        }
        else if (name == MainFuncts.appRadioName)
        {
            phoneState = PhoneStates.RadioStations;
        }
        else if (name == MainFuncts.appNotesName)
        {
            LoadNotepadNotes();
            phoneState = PhoneStates.Notepad;
            noteRow = 0;
            noteScroll = 0;
        }
        else if (name == MainFuncts.appClockName)
        {
            phoneState = PhoneStates.AlarmClock;
            clockTab = 0;
            clockRow = 0;
            clockTabsFocused = false;
        }
        else if (name == MainFuncts.appGalleryName)
        {
            phoneState = PhoneStates.Gallery;
        }
        else if (name == MainFuncts.appContactsName)
        {
            phoneState = PhoneStates.Contacts;
            contactsRow = 0;
            clockTabsFocused = false;
        }
        else if (name == MainFuncts.appCameraName)
        {
            Open_Camera();
        }
    }

    private void SaveWallpaper()
    {
        // Saves the frame texture name for the cursor row, not the row index.
        // LoadSPhoneLastWallpaper matches that name back to a row. Errors are swallowed, so a
        // failed save leaves the old choice on disk.
        string directory = MainFuncts.LogsLocationINI;
        string path = Path.Combine(directory, MainFuncts.wallpaperSaveFile);
        try
        {
            if (!Directory.Exists(directory))
            {
                Directory.CreateDirectory(directory);
            }
            File.WriteAllText(path, GetFrameTexture(settingsRow));
        }
        catch (Exception)
        {
        }
    }

    private void LoadSPhoneLastWallpaper()
    {
        string path = Path.Combine(MainFuncts.LogsLocationINI, MainFuncts.wallpaperSaveFile);
        try
        {
            // Compares the saved name against each row's frame texture. On a match it restores the
            // cursor row and both sprites. An unknown or empty value keeps the defaults from the
            // constructor.
            if (File.Exists(path))
            {
                string saved = File.ReadAllText(path).Trim();
                if (!string.IsNullOrEmpty(saved))
                {
                    for (int i = 0; i < wallpaperNames.Count; i++)
                    {
                        if (GetFrameTexture(i) == saved)
                        {
                            settingsRow = i;
                            wallpaperTexture = GetWallpaperTexture(i);
                            wallpaperSprite = GetWallpaperSprite(wallpaperTexture);
                            frameSprite = GetFrameSprite(saved);
                            break;
                        }
                    }
                }
            }
        }
        catch (Exception)
        {
        }
    }

    private float EaseOutCubic(float t)
    {
        // Ease-out cubic curve: fast at the start and slowing near the end. t = 0.5 gives 1 -
        // 0.5^3 = 0.875.
        return 1f - (float)Math.Pow(1f - t, 3.0);
    }
}
