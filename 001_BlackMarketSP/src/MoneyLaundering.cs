/*
 * Holds the script's shared state and its static configuration. The three dictionaries are keyed
 * by a machine's index in Config.Machines: machineObjects tracks the spawned prop and its pose,
 * machineStates the active cycle, and machineBlips the map blip. Config supplies machine
 * positions, timings, item names, prices and the prop model for each pose. Locale turns English
 * message keys into German text, and every message shown goes through locale.Get.
 * ActiveMachineState carries the phase flags and game-time timestamps that the setup methods
 * update as a machine moves from washing to emptying.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using GTA;
using GTA.Math;
using GTA.Native;
using GTA.UI;
using Font = GTA.UI.Font;

public partial class MoneyLaundering : Script
{
    private bool initialized;
    private int inputCooldown;
    /// <summary>
    /// StartCashQueryForMachine sets this flag together with cashQueryMachineIndex, cashQueryInput
    /// and cashSelectedButton.
    /// </summary>
    private bool cashQueryActive;
    private int cashSelectedButton;
    private bool cashEnterPressed;
    private bool cashBackspacePressed;
    private bool cashLeftPressed;
    private bool cashRightPressed;
    private bool cashUpPressed;
    private bool cashDownPressed;
    private bool cashEscapePressed;
    /// <summary>
    /// Every displayed message key is looked up through this instance.
    /// </summary>
    private readonly Locale locale = new Locale();
    private readonly Dictionary<int, MachineObjectState> machineObjects = new Dictionary<int, MachineObjectState>();
    /// <summary>
    /// A missing entry means the machine has no active cycle; CollectMoney removes the entry and
    /// EmptyMachine replaces it with a waiting state.
    /// </summary>
    private readonly Dictionary<int, ActiveMachineState> machineStates = new Dictionary<int, ActiveMachineState>();
    /// <summary>
    /// Only machines whose blip config is enabled get an entry.
    /// </summary>
    private readonly Dictionary<int, Blip> machineBlips = new Dictionary<int, Blip>();
    /// <summary>
    /// Stays -1 until a query is started for a machine.
    /// </summary>
    private int cashQueryMachineIndex = -1;
    private string cashQueryInput = "";
    private readonly int[] quickAmounts = new int[] { 1000, 10000, 100000 };

    private static class Config
    {
        /// <summary>
        /// Besides blip-related use, Notify shows its messages only while this is true.
        /// </summary>
        public static bool ShowMachineBlips = false;

        public class BlipConfig
        {
            public bool Enabled;
            /// <summary>
            /// Sprite and Color are cast to the BlipSprite and BlipColor enums when the blip is
            /// created.
            /// </summary>
            public int Sprite;
            public int Color;
            public float Scale;
            public int Display;
            public bool ShortRange;
        }

        /// <summary>
        /// WashTime and DryTime are seconds and are multiplied by 1000 to compare with
        /// Game.GameTime.
        /// </summary>
        public class MachineLocation
        {
            public Vector3 Position;
            public float Heading;
            public string Label;
            public int WashTime;
            public int DryTime;
            public BlipConfig Blip;
        }

        public static string BlipName = "Laundromat";

        public static int FreeCashAmount = 1000000;
        /// <summary>
        /// The smallest amount of black money, after the 10000 cap, that can start a cycle.
        /// </summary>
        public static int BaseMachineCost = 1000;
        /// <summary>
        /// The percentage held back from the capped amount; 10 on 10000 keeps 1000 and pays out
        /// 9000.
        /// </summary>
        public static int LaunderingMargin = 10;
        public static int WashDurationSeconds = 45;
        /// <summary>
        /// A bonus card is given when the 1 to 100 roll is above this value.
        /// </summary>
        public static int EmptyChanceMax = 50;

        /// <summary>
        /// These are the keys looked up in the inventory, so they must match the item names it
        /// stores.
        /// </summary>
        public const string LaundryCardItem = "Laundry Card";
        public const string BlackMoneyItem = "Black Money";

        /// <summary>
        /// A machine's position in this list is the index that every dictionary and method uses, so
        /// the order must stay the same while props exist.
        /// </summary>
        public static readonly List<MachineLocation> Machines = new List<MachineLocation>
        {
            new MachineLocation
            {
                Position = new Vector3(456.2181f, -1317.8198f, 28.2528f),
                Heading = 139.3531f,
                Label = "Laundry Machine",
                WashTime = 40,
                DryTime = 40,
                Blip = new BlipConfig
                {
                    Enabled = true,
                    Sprite = 500,
                    Color = 62,
                    Scale = 0.80f,
                    Display = 4,
                    ShortRange = true
                }
            },
            new MachineLocation
            {
                Position = new Vector3(705.9923f, -961.1241f, 29.3553f),
                Heading = 87.5852f,
                Label = "Laundry Machine",
                WashTime = 60,
                DryTime = 60,
                Blip = new BlipConfig
                {
                    Enabled = true,
                    Sprite = 500,
                    Color = 62,
                    Scale = 0.80f,
                    Display = 4,
                    ShortRange = true
                }
            }
        };

        /// <summary>
        /// SwapMachineObject picks among these models: Idle when not washing, Wash while washing
        /// and Dry while drying.
        /// </summary>
        public static class MachineProps
        {
            public const string Idle = "bkr_prop_prtmachine_dryer";
            public const string Wash = "bkr_prop_prtmachine_dryer_op";
            public const string Dry = "bkr_prop_prtmachine_dryer_spin";
        }
    }

    private class Locale
    {
        /// <summary>
        /// Returns the key itself when there is no translation; with args it formats the German
        /// text using the invariant culture. Example: Get("You got ${0}.", 9000) gives "Sie
        /// erhalten $9000.".
        /// </summary>
        public string Get(string s, params object[] args)
        {
            if (!translations.ContainsKey(s)) return s;

            if (args == null || args.Length == 0)
                return translations[s];
            // The invariant culture keeps number formatting independent of the system's culture
            // settings.
            return string.Format(CultureInfo.InvariantCulture, translations[s], args);
        }

        /// <summary>
        /// Keys are the exact English texts that callers pass, so a key must match character for
        /// character, punctuation included, to be translated.
        /// </summary>
        private readonly Dictionary<string, string> translations = new Dictionary<string, string>
        {
            { "Machine Cooldown", "Maschine kühlt ab" },
            { "This machine will be available again in {0} seconds.", "Diese Maschine ist in {0} Sekunden wieder verfügbar." },
            { "Washing...", "Waschen..." },
            { "This machine is busy.", "Diese Maschine ist belegt." },
            { "No Money", "Kein Geld" },
            { "Quantity", "Anzahl" },
            { "No Laundry Card", "Keine Waschkarte" },
            { "You don't have a laundry card.", "Sie haben keine Waschkarte." },
            { "Free Cash", "Bargeld als Geschenk" },
            { "Mouse controlled for menu, keyboard to enter the quantity", "Menü mit der Maus, Anzahl mit der Tastatur eingeben" },
            { "The minimum amount is ${0}.", "Der Mindestbetrag ist ${0}." },
            { "Not enough black money", "Nicht genug Schwarzgeld" },
            { "You don't have the right amount of black money.", "Sie haben nicht die richtige Menge an Schwarzgeld." },
            { "Not ready", "Nicht fertig" },
            { "Machine is not ready.", "Die Maschine ist nicht fertig." },
            { "Take back your laundry card?", "Waschkarte zurücknehmen?" },
            { "Card returned", "Karte zurückgegeben" },
            { "Your laundry card was returned.", "Ihre Waschkarte wurde zurückgegeben." },
            { "Wash started", "Waschgang gestartet" },
            { "You have inserted ${0}. The wash cycle has started, please stand by.", "Sie haben ${0} eingezahlt. Der Waschgang hat begonnen, bitte warten Sie." },
            { "Wash finished", "Waschgang beendet" },
            { "Your cycle has finished. Empty the machine within {0} seconds.", "Ihr Waschgang ist fertig. Leeren Sie die Maschine innerhalb von {0} Sekunden." },
            { "Too late", "Zu spät" },
            { "You did not empty the machine in time.", "Sie haben die Maschine nicht rechtzeitig geleert." },
            { "Available again in {0} seconds", "Wieder verfügbar in {0} Sekunden" },
            { "Washing... ({0} seconds)", "Waschen... ({0} Sekunden)" },
            { "Select the amount of free cash you want.", "Wählen Sie die Menge an Bargeld als Geschenk aus, die Sie wollen." },
            { "Nothing to empty", "Nichts zu leeren" },
            { "This machine is not washing at this time.", "Diese Maschine wäscht zur Zeit nicht." },
            { "Empty Machine?", "Maschine leeren?" },
            { "Start the wash cycle now?", "Waschgang jetzt starten?" },
            { "Chance", "Chance" },
            { "Not enough cash", "Nicht genug Bargeld" },
            { "Already washing", "Wird bereits gewaschen" },
            { "This machine is already washing.", "Diese Maschine wäscht bereits." },
            { "Your black money could not be taken.", "Ihr Schwarzgeld konnte nicht entnommen werden." },
            { "Machine emptied", "Maschine geleert" },
            { "You got ${0} and a free laundry card.", "Sie erhalten ${0} und eine Waschkarte gratis." },
            { "You got ${0}.", "Sie erhalten ${0}." },
            { "Start Laundry Cycle?", "Waschgang starten?" },
            { "start a laundry cycle", "einen Waschgang starten" },
            { "empty the machine", "die Maschine leeren" },
            { "take back your laundry card", "die Waschkarte zurücknehmen" },
            { "Insert black money", "Schwarzgeld einwerfen" },
            { "Choose an amount and confirm", "Betrag wählen und bestätigen" },
            { "Empty the machine within {0} seconds", "Maschine innerhalb von {0} Sekunden leeren" },
            { "Recover your money?", "Holen Sie Ihr Geld ab?" },
            { "Confirm", "Bestätigen" },
        };
    }

    private class PlayerData
    {
        public int Money = 0;
        public int FreeCash = 25000;
        public int Inventory = 3;
    }

    /// <summary>
    /// One entry per spawned prop; Pose holds the mode string that was passed to SpawnMachine.
    /// </summary>
    private class MachineObjectState
    {
        public Prop Object;
        public int MachineIndex;
        public string Pose = "Not washing";
    }

    /// <summary>
    /// Times are Game.GameTime milliseconds. HandleFreeCash sets only CanCollect, StartWashCycle
    /// sets Amount, CashOut, StartTime, ReadyTime and Washing, and EmptyMachine sets Waiting and
    /// RemoveTime.
    /// </summary>
    private class ActiveMachineState
    {
        public bool CanCollect;
        public bool Washing;
        public bool Drying;
        public bool Waiting;
        public int Amount;
        public int CashOut;
        public int StartTime;
        public int ReadyTime;
        public int DryUntil;
        public int RemoveTime;
    }
}
