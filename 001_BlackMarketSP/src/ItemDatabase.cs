/*
 * Serves as a static catalogue that turns item name strings into what the rest of the mod needs
 * about an item: a price, hunger and thirst effects, a multiplier, a weapon hash for weapon and
 * ammo items, a HUD texture name, a description, and a full consumption setup. Every lookup is
 * keyed by the exact item name, and each table or switch is independent, so an item known to one
 * lookup can be absent from another. GetConsumptionData is the widest path: it fetches prop
 * placement data from VHud_Mod, picks animation, timing, effects and prop model per item, and
 * colours the result through GetBorderColorForItem.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GTA;

/// <summary>
/// Holds only static members, so every lookup is shared process-wide and needs no instance; the
/// static readonly dictionaries below are filled once by their initialisers before any member of
/// the class is first used.
/// </summary>
public static class ItemDatabase
    {
        // The dirty money item, under the name the money-laundering script gives it.
        public static readonly Item DirtyMoney = new Item("Black Money");

        /// <summary>
        /// Minimal named handle: it stores a name at construction and exposes it through GetName,
        /// nothing more. It overrides no equality, so two Item objects made with the same name
        /// compare as different references; code that matches items should compare GetName()
        /// strings rather than the objects.
        /// </summary>
        public sealed class Item
        {
            private readonly string name;
            /// <summary>
            /// The name is stored exactly as given, including null or an empty string; nothing here
            /// validates it.
            /// </summary>
            public Item(string name) { this.name = name; }
            public string GetName() => name;
        }

        /// <summary>
        /// Returns the live price table itself, not a copy, so any Add or Remove by a caller
        /// changes prices for every other reader; readonly on the backing field only stops the
        /// field from being reassigned. Keys use the default ordinal, case-sensitive comparer, so
        /// "medkit" does not find "Medkit", and the indexer throws KeyNotFoundException for names
        /// absent from the table, such as "WeedPouch", which has an effects entry but no price. One
        /// key, "Jerry Can", contains a space, and "GasTank" is priced at 0.
        /// </summary>
        public static Dictionary<string, int> ItemPrices
        {
            get { return _itemPrices; }
        }

        /// <summary>
        /// Exposes the shared hunger/thirst table as named tuple fields hungerEffect and
        /// thirstEffect. Values may be negative, e.g. Medkit is (-0.05, 0.5), and many entries are
        /// (0, 0). GetConsumptionData reads this table only for the Painkillers3 to Painkillers7
        /// and Antibiotic to Antibiotic5 group; every other consumable branch sets its effects
        /// inline, so editing a value here changes only that group's consumption result. Entries
        /// such as "Cellphone" have a price but no effects entry, so use TryGetValue rather than
        /// the indexer for arbitrary names.
        /// </summary>
        public static Dictionary<string, (float hungerEffect, float thirstEffect)> ItemEffects
        {
            get { return _itemEffects; }
        }

        /// <summary>
        /// Holds a single entry, Adrenaline mapped to 10, so a lookup for any other name finds
        /// nothing; callers should use TryGetValue or ContainsKey and supply their own default. How
        /// the number is applied is decided by the code that reads this table.
        /// </summary>
        public static Dictionary<string, int> ItemMultipliers
        {
            get { return _itemMultipliers; }
        }

        // Map item names to their prices
        private static readonly Dictionary<string, int> _itemPrices = new Dictionary<string, int>
        {
            {"Alcohol1", 10},
            {"Alcohol2", 12},
            {"Alcohol3", 10},
            {"Coca", 30},
            {"Codeine", 20},
            {"DMT", 20},
            {"Ecstasy", 20},
            {"Fertilizer", 15},
            {"GreenBottle1", 20},
            {"GreenBottle2", 18},
            {"Gunbag_Stolen", 40},
            {"Gunbag_Mission", 30},
            {"Gunbag", 25},
            {"HackingLaptop", 35},
            {"Heroin", 15},
            {"Lsd", 10},
            {"Maria", 12},
            {"Medkit", 50},
            {"Mescaline", 10},
            {"Meth", 15},
            {"Mushrooms", 20},
            {"Oxy", 25},
            {"Painkillers1", 10},
            {"Painkillers2", 50},
            {"Reagent", 30},
            {"Teddy_Alt1", 500},
            {"Adrenaline", 40},
            {"Chemicals", 10},
            {"Axe", 10},
            {"Hammer", 10},
            {"KnockOut", 10},
            {"FullMedkit", 10},
            {"GasTank", 0},
            {"Cellphone", 100},
            {"Jerry Can", 50},
            {"PhoneCoin", 5000}
        };

        // Define effects for each item
        private static readonly Dictionary<string, (float hungerEffect, float thirstEffect)> _itemEffects = new Dictionary<string, (float, float)>
        {
            {"Alcohol1", (0.1f, 0f)},
            {"Alcohol2", (0.1f, 0f)},
            {"Alcohol3", (0.1f, 0f)},
            {"Coca", (0.4f, 0f)},
            {"Codeine", (0.3f, 0f)},
            {"DMT", (0.2f, 0f)},
            {"Ecstasy", (0.3f, 0f)},
            {"Fertilizer", (0.1f, 0f)},
            {"GreenBottle1", (0.1f, 0f)},
            {"GreenBottle2", (0.1f, 0f)},
            {"Gunbag_Stolen", (0f, 0.4f)},
            {"Gunbag_Mission", (0f, 0.2f)},
            {"Gunbag", (0f, 0.2f)},
            {"HackingLaptop", (0f, 0.5f)},
            {"Heroin", (0f, 0.2f)},
            {"Lsd", (0f, 0.4f)},
            {"Maria", (0f, 0.4f)},
            {"Medkit", (-0.05f, 0.5f)},
            {"Mescaline", (0f, 0.3f)},
            {"Meth", (-0.05f, 0.5f)},
            {"Mushrooms", (-0.05f, 0.5f)},
            {"Oxy", (-0.05f, 0.5f)},
            {"Painkillers1", (-0.05f, 0.5f)},
            {"Painkillers2", (0.8f, 0f)},
            {"Reagent", (0.5f, 0f)},
            {"Adrenaline", (0.1f, 0f)},
            {"WeedPouch", (0f, 0f)},
            {"Crowbar", (0f, 0f)},
            {"Cutter", (0f, 0f)},
            {"EmptyWaterBottle", (0f, 0f)},
            {"Armor", (0f, 0f)},
            {"Bandage", (0f, 0f)},
            {"Firstaid", (0f, 0f)},
            {"TripleAntiBio", (0f, 0f)},
            {"Chemicals", (0f, 0f)},
            {"Painkillers3", (0.3f, 0.1f)},
            {"Painkillers4", (0.4f, 0.1f)},
            {"Painkillers5", (0.35f, 0.1f)},
            {"Painkillers6", (0.4f, 0.1f)},
            {"Painkillers7", (0.3f, 0.1f)},
            {"Antibiotic", (0.45f, 0.1f)},
            {"Antibiotic2", (0.5f, 0.1f)},
            {"Antibiotic3", (0.35f, 0.1f)},
            {"Antibiotic4", (0.55f, 0.1f)},
            {"Antibiotic5", (0.5f, 0.1f)},
            {"AntibioticC", (0f, 0f)},
            {"AntibioticC2", (0f, 0f)},
            {"AntibioticC3", (0f, 0f)},
            {"AntibioticC4", (0f, 0f)},
            {"AntibioticC5", (0f, 0f)},
            {"Axe", (0.2f, 0f)},
            {"Hammer", (0.25f, 0f)},
            {"KnockOut", (0.2f, 0f)},
            {"FullMedkit", (0.25f, 0f)},
            {"Moneys", (0f, 0f)},
            {"HackBox", (0f, 0f)},
            {"MoneyBag", (0f, 0f)},
            {"Mascarpone", (0f, 0f)},
            {"Teddy_Alt1", (0f, 0f)},
            {"BetadineBottle", (0f, 0f)},
            {"GreenGasCan", (0f, 0f)},
            {"GasMask", (0f, 0f)},
            {"FlareGun", (0f, 0f)},
            {"BearPlush", (0f, 0f)},
            {"ConcertTicket", (0f, 0f)},
            {"GasTank", (0f, 0f)},
            {"PhoneCoin", (0f, 0f)}
        };

        // Define item multipliers
        private static readonly Dictionary<string, int> _itemMultipliers = new Dictionary<string, int>
        {
            {"Adrenaline", 10}
        };

        // Define weapon name to hash mappings
        private static readonly Dictionary<string, WeaponHash> _weaponNameToHashMap = new Dictionary<string, WeaponHash>
        {
            {"Weapon_pistol", WeaponHash.Pistol },
            {"Weapon_carbinerifle", WeaponHash.CarbineRifle}
        };

        // Define ammo name to hash mappings
        private static readonly Dictionary<string, WeaponHash> _ammoNameToHashMap = new Dictionary<string, WeaponHash>
        {
            {"Ammo_pistol", WeaponHash.Pistol },
            {"Ammo_rifle", WeaponHash.CarbineRifle}
        };

        /// <summary>
        /// Checks membership in the weapon-name map, which holds exactly two keys, "Weapon_pistol"
        /// and "Weapon_carbinerifle". The match is ordinal and case-sensitive, so "weapon_pistol"
        /// returns false even though GetItemTextureName accepts that spelling; a null name throws
        /// ArgumentNullException from ContainsKey.
        /// </summary>
        public static bool IsWeapon(string name)
        {
            return _weaponNameToHashMap.ContainsKey(name);
        }

        /// <summary>
        /// Translates a weapon item name into its WeaponHash, falling back to WeaponHash.Unarmed
        /// when the name is unknown. Because Unarmed is itself a real hash value, the result alone
        /// cannot tell "not a weapon" apart from a genuine match; pair it with IsWeapon when the
        /// difference matters. Example: "Weapon_carbinerifle" gives CarbineRifle, while
        /// "Weapon_Revolver", which has a texture but no map entry, gives Unarmed.
        /// </summary>
        public static WeaponHash GetWeaponHash(string name)
        {
            // TryGetValue tests and fetches in one lookup, so the map is searched once per call
            // rather than twice.
            if (_weaponNameToHashMap.TryGetValue(name, out WeaponHash hash))
            {
                return hash;
            }
            return WeaponHash.Unarmed;
        }


        /// <summary>
        /// Ammo items live in their own map with two keys, "Ammo_pistol" and "Ammo_rifle", separate
        /// from the weapon map, and no key appears in both maps, so no name counts as both a weapon
        /// and ammo. Matching is case-sensitive, and a null name throws from ContainsKey.
        /// </summary>
        public static bool IsAmmo(string name)
        {
            return _ammoNameToHashMap.ContainsKey(name);
        }

        /// <summary>
        /// Returns the weapon the ammo is for, not an ammo type: both map values are weapon hashes,
        /// so "Ammo_rifle" resolves to WeaponHash.CarbineRifle and "Ammo_pistol" to
        /// WeaponHash.Pistol. An unknown name yields Unarmed, the same sentinel GetWeaponHash uses,
        /// so check IsAmmo first when a miss must be detected.
        /// </summary>
        public static WeaponHash GetAmmoWeaponHash(string name)
        {
            if (_ammoNameToHashMap.TryGetValue(name, out WeaponHash hash))
            {
                return hash;
            }
            return WeaponHash.Unarmed;
        }


        // Get item texture name
        public static string GetItemTextureName(string name)
        {
            // Blank input (null, empty or only whitespace) returns an empty string before any
            // comparison, which also keeps the Equals calls below from being made on a null
            // reference. Unknown names get the same empty string from the default case, so an
            // empty result is the single "no texture" signal for both.
            if (string.IsNullOrWhiteSpace(name))
                return string.Empty;

            // These three names are matched case-insensitively ahead of the switch, so
            // "HUD_Stolen_Gunbag" and "hud_stolen_gunbag" both return the lowercase form; every
            // comparison after this point is case-sensitive.
            if (name.Equals("hud_stolen_gunbag", StringComparison.OrdinalIgnoreCase))
            {
                return "hud_stolen_gunbag";
            }
            else if (name.Equals("hud_mission_gunbag", StringComparison.OrdinalIgnoreCase))
            {
                return "hud_mission_gunbag";
            }
            else if (name.Equals("hud_gas_mask", StringComparison.OrdinalIgnoreCase))
            {
                return "hud_gas_mask";
            }

            // C# switches on strings compare ordinally and case-sensitively, which is why many
            // items list several spellings, e.g. "Radio" and "radio". Most results are "hud_" plus
            // the lowercased item name, but nothing derives them: each pair is written out, so a
            // new item needs its own case or it falls to the empty-string default. Many groups
            // also accept an already-prefixed "hud_..." name and return it unchanged, so passing a
            // result back in yields the same result for those entries.
            switch (name)
            {
                case "Alcohol1":
                    return "hud_alcohol1";
                case "Alcohol2":
                    return "hud_alcohol2";
                case "Alcohol3":
                    return "hud_alcohol3";
                case "Coca":
                    return "hud_coca";
                case "Codeine":
                    return "hud_codeine";
                case "DMT":
                    return "hud_dmt";
                case "Ecstasy":
                    return "hud_ecstasy";
                case "Fertilizer":
                    return "hud_fertilizer";
                case "GreenBottle1":
                    return "hud_greenbottle1";
                case "GreenBottle2":
                    return "hud_greenbottle2";
                // Gunbag_Stolen yields "hud_gunbag_stolen", while the reversed spelling
                // "stolen_gunbag" and the early check yield "hud_stolen_gunbag"; these are two
                // different texture names, so the spelling a caller passes decides which image is
                // used.
                case "Gunbag_Stolen":
                    return "hud_gunbag_stolen";
                case "Gunbag_Mission":
                    return "hud_gunbag_mission";
                case "Gunbag":
                    return "hud_gunbag";
                case "HackingLaptop":
                    return "hud_hackinglaptop";
                case "Heroin":
                    return "hud_heroin";
                case "Lsd":
                    return "hud_lsd";
                case "Maria":
                    return "hud_maria";
                case "Medkit":
                    return "hud_medkit";
                case "Mescaline":
                    return "hud_mescaline";
                case "Meth":
                    return "hud_meth";
                case "Mushrooms":
                    return "hud_mushrooms";
                case "Oxy":
                    return "hud_oxy";
                case "Painkillers1":
                    return "hud_painkillers1";
                case "Painkillers2":
                    return "hud_painkillers2";
                case "Reagent":
                    return "hud_reagent";
                case "Adrenaline":
                    return "hud_adrenaline";
                case "Teddy_Alt1":
                    return "hud_teddy_alt1";
                case "WeedPouch":
                    return "hud_weedpouch";
                case "Crowbar":
                    return "hud_crowbar";
                case "Cutter":
                    return "hud_cutter";
                // Cases from here on include items that none of the tables know: Radio, for
                // instance, has a texture and a description but no price or effects entry, so a
                // texture hit says nothing about whether other lookups will succeed.
                case "Radio":
                case "radio":
                    return "hud_radio";
                case "EmptyWaterBottle":
                case "emptywaterbottle":
                    return "hud_emptywaterbottle";
                case "Armor":
                case "armor":
                    return "hud_armor";
                case "bandage":
                case "Bandage":
                    return "hud_bandage";
                case "firstaid":
                case "Firstaid":
                    return "hud_firstaid";
                case "triple_antibio":
                case "TripleAntiBio":
                    return "hud_triple_antibio";
                case "Chemicals":
                    return "hud_chemicals";
                case "Painkillers3":
                    return "hud_painkillers3";
                case "Painkillers4":
                    return "hud_painkillers4";
                case "Painkillers5":
                    return "hud_painkillers5";
                case "Painkillers6":
                    return "hud_painkillers6";
                case "Painkillers7":
                    return "hud_painkillers7";
                case "Antibiotic":
                    return "hud_antibiotic";
                case "Antibiotic2":
                    return "hud_antibiotic2";
                case "Antibiotic3":
                    return "hud_antibiotic3";
                case "Antibiotic4":
                    return "hud_antibiotic4";
                case "Antibiotic5":
                    return "hud_antibiotic5";
                case "AntibioticC":
                    return "hud_antibioticc";
                case "AntibioticC2":
                    return "hud_antibioticc2";
                case "AntibioticC3":
                    return "hud_antibioticc3";
                case "AntibioticC4":
                    return "hud_antibioticc4";
                case "AntibioticC5":
                    return "hud_antibioticc5";
                // Some groups take the item name or the prefixed texture name but no lowercase
                // spelling: "GasTank" and "hud_gastank" match, while "gastank" does not and
                // returns an empty string.
                case "GasTank":
                case "hud_gastank":
                    return "hud_gastank";
                case "PhoneCoin":
                case "hud_phonecoin":
                    return "hud_phonecoin";
                // Both capitalisations of the pistol name match here, unlike IsWeapon and
                // GetWeaponHash, which recognise only "Weapon_pistol"; the carbine rifle cases
                // further down accept both capitalisations in the same way.
                case "Weapon_pistol":
                case "weapon_pistol":
                case "hud_weapon_pistol":
                    return "hud_weapon_pistol";
                case "Beer":
                case "beer":
                case "hud_beer":
                    return "hud_beer";
                case "Soda":
                case "soda":
                case "hud_soda":
                    return "hud_soda";
                case "Water":
                case "water":
                case "hud_water":
                    return "hud_water";
                case "Cookies":
                case "cookies":
                case "hud_cookies":
                    return "hud_cookies";
                case "SnackPack":
                case "snackpack":
                case "hud_snackpack":
                    return "hud_snackpack";
                case "Cassette":
                case "cassette":
                case "hud_cassette":
                    return "hud_cassette";
                case "FloppyDisk":
                case "floppydisk":
                case "hud_floppydisk":
                    return "hud_floppydisk";
                case "DefuseKit":
                case "defusekit":
                case "hud_defusekit":
                    return "hud_defusekit";
                case "DuffleBag":
                case "dufflebag":
                case "hud_dufflebag":
                    return "hud_dufflebag";
                case "Ifak":
                case "ifak":
                case "hud_ifak":
                    return "hud_ifak";
                case "JerryCan_Green":
                case "jerrycan_green":
                case "hud_jerrycan_green":
                    return "hud_jerrycan_green";
                case "Kevlar":
                case "kevlar":
                case "hud_kevlar":
                    return "hud_kevlar";
                // KnockoutGas is a separate key from KnockOut further down; they differ in case
                // and suffix and return different textures, "hud_knockoutgas" versus
                // "hud_knockout".
                case "KnockoutGas":
                case "hud_knockoutgas":
                    return "hud_knockoutgas";
                case "Lockpick":
                case "lockpick":
                case "hud_lockpick":
                    return "hud_lockpick";
                case "DrillMK2":
                case "drillmk2":
                case "hud_drillmk2":
                    return "hud_drillmk2";
                case "Blowtorchv2":
                case "blowtorchv2":
                case "hud_blowtorchv2":
                    return "hud_blowtorchv2";
                case "Money":
                case "money":
                case "hud_money":
                    return "hud_money";
                case "PipeCleaner":
                case "pipecleaner":
                case "hud_pipecleaner":
                    return "hud_pipecleaner";
                case "Roach":
                case "roach":
                case "hud_roach":
                    return "hud_roach";
                case "Weapon_carbinerifle":
                case "weapon_carbinerifle":
                case "hud_weapon_carbinerifle":
                    return "hud_weapon_carbinerifle";
                case "Tracker_Knife":
                case "tracker_knife":
                case "hud_tracker_knife":
                    return "hud_tracker_knife";
                case "Grow_Lighting":
                case "grow_lighting":
                case "hud_grow_lighting":
                    return "hud_grow_lighting";
                case "GiftTeddyPlush1":
                case "giftteddyplush1":
                case "hud_giftteddyplush1":
                    return "hud_giftteddyplush1";
                case "GiftTeddyPlush2":
                case "giftteddyplush2":
                case "hud_giftteddyplush2":
                    return "hud_giftteddyplush2";
                case "Black_Ballistic_Helmet":
                case "black_ballistic_helmet":
                case "hud_black_ballistic_helmet":
                    return "hud_black_ballistic_helmet";
                case "Orange_Ballistic_Helmet":
                case "orange_ballistic_helmet":
                case "hud_orange_ballistic_helmet":
                    return "hud_orange_ballistic_helmet";
                case "White_Ballistic_Helmet":
                case "white_ballistic_helmet":
                case "hud_white_ballistic_helmet":
                    return "hud_white_ballistic_helmet";
                case "Weapon_Microsmg":
                case "weapon_microsmg":
                case "hud_weapon_microsmg":
                    return "hud_weapon_microsmg";
                case "Weapon_Revolver":
                case "weapon_revolver":
                case "hud_weapon_revolver":
                    return "hud_weapon_revolver";
                case "Weapon_Karambit":
                case "weapon_karambit":
                case "hud_weapon_karambit":
                    return "hud_weapon_karambit";
                case "Weapon_Candycane":
                case "weapon_candycane":
                case "hud_weapon_candycane":
                    return "hud_weapon_candycane";
                case "Weapon_Bullpupsmg":
                case "weapon_bullpupsmg":
                case "hud_weapon_bullpupsmg":
                    return "hud_weapon_bullpupsmg";
                case "Weapon_Practicepistol":
                case "weapon_practicepistol":
                case "hud_weapon_practicepistol":
                    return "hud_weapon_practicepistol";
                case "Weapon_Raggedbat":
                case "weapon_raggedbat":
                case "hud_weapon_raggedbat":
                    return "hud_weapon_raggedbat";
                case "Weapon_Practiceraggedbat":
                case "weapon_practiceraggedbat":
                case "hud_weapon_practiceraggedbat":
                    return "hud_weapon_practiceraggedbat";
                case "Weapon_Redceramicpistol":
                case "weapon_redceramicpistol":
                case "hud_weapon_redceramicpistol":
                    return "hud_weapon_redceramicpistol";
                case "WeaponPouch":
                case "weaponpouch":
                case "hud_weaponpouch":
                    return "hud_weaponpouch";
                case "Pill_Antibiotic1":
                case "pill_antibiotic1":
                case "hud_pill_antibiotic1":
                    return "hud_pill_antibiotic1";
                case "Pill_Antibiotic2":
                case "pill_antibiotic2":
                case "hud_pill_antibiotic2":
                    return "hud_pill_antibiotic2";
                case "Pill_Antibiotic3":
                case "pill_antibiotic3":
                case "hud_pill_antibiotic3":
                    return "hud_pill_antibiotic3";
                case "Pill_Antibiotic4":
                case "pill_antibiotic4":
                case "hud_pill_antibiotic4":
                    return "hud_pill_antibiotic4";
                case "Pill_Antibiotic5":
                case "pill_antibiotic5":
                case "hud_pill_antibiotic5":
                    return "hud_pill_antibiotic5";
                // Ammo cases accept only the exact item name and the prefixed form, which agrees
                // with the keys IsAmmo recognises; "ammo_rifle" in lowercase returns an empty
                // string.
                case "Ammo_rifle":
                case "hud_ammo_rifle":
                    return "hud_ammo_rifle";
                case "Ammo_pistol":
                case "hud_ammo_pistol":
                    return "hud_ammo_pistol";
                case "Sandwich":
                case "sandwich":
                    return "hud_sandwich";
                // The PHARMA entries keep their original capitalisation in the texture name, e.g.
                // "hud_PHARMA_Znax", unlike the lowercased pattern elsewhere, so anything that
                // compares returned names must not assume they are all lowercase.
                case "PHARMA_Aamoxiline":
                    return "hud_PHARMA_Aamoxiline";
                case "Cigarettes":
                    return "hud_cigarettes";
                case "PHARMA_Aspemol":
                    return "hud_PHARMA_Aspemol";
                case "PHARMA_Triptal":
                    return "hud_PHARMA_Triptal";
                case "PHARMA_Valocil":
                    return "hud_PHARMA_Valocil";
                case "PHARMA_Znax":
                    return "hud_PHARMA_Znax";
                case "Pill_AntibioticBox1":
                    return "hud_pill_antibioticbox1";
                case "Pill_AntibioticBox2":
                    return "hud_pill_antibioticbox2";
                case "Pill_AntibioticBox3":
                    return "hud_pill_antibioticbox3";
                case "Pill_AntibioticBox4":
                    return "hud_pill_antibioticbox4";
                case "Pill_AntibioticBox5":
                    return "hud_pill_antibioticbox5";
                // Knife, Bat, Hatchet, Machete, Crowbar and Flashlight weapons match only in this
                // capitalisation; the separate "Crowbar" and "Flashlight" item cases return
                // "hud_crowbar" and "hud_flashlight", not these weapon textures.
                case "Weapon_Knife":
                    return "hud_weapon_knife";
                case "Weapon_Bat":
                    return "hud_weapon_bat";
                case "Weapon_Hatchet":
                    return "hud_weapon_hatchet";
                case "Weapon_Machete":
                    return "hud_weapon_machete";
                case "Weapon_Crowbar":
                    return "hud_weapon_crowbar";
                case "Weapon_Flashlight":
                    return "hud_weapon_flashlight";
                case "Hacking_Tablet":
                case "hacking_tablet":
                case "hud_hacking_tablet":
                    return "hud_hacking_tablet";
                case "SignalFinder":
                case "signalfinder":
                case "hud_signalfinder":
                    return "hud_signalfinder";
                case "KeyFob":
                case "keyfob":
                case "hud_keyfob":
                    return "hud_keyfob";
                case "Weed_Seed":
                case "weed_seed":
                case "hud_weed_seed":
                    return "hud_weed_seed";
                case "Weed_SeedFemale":
                case "weed_seedfemale":
                case "hud_weed_seedfemale":
                    return "hud_weed_seedfemale";
                case "Weed_SeedMature":
                case "weed_seedmature":
                case "hud_weed_seedmature":
                    return "hud_weed_seedmature";
                case "Weed_Seedling":
                case "weed_seedling":
                case "hud_weed_seedling":
                    return "hud_weed_seedling";
                case "Weed_Starter":
                case "weed_starter":
                case "hud_weed_starter":
                    return "hud_weed_starter";
                case "Fertilizer_Bag":
                case "fertilizer_bag":
                case "hud_fertilizer_bag":
                    return "hud_fertilizer_bag";
                case "Watering_Can":
                case "watering_can":
                case "hud_watering_can":
                    return "hud_watering_can";
                case "moneys":
                case "Moneys":
                case "hud_moneys":
                    return "hud_moneys";
                case "hackbox":
                case "HackBox":
                case "hud_hackbox":
                    return "hud_hackbox";
                case "moneybag":
                case "MoneyBag":
                case "hud_moneybag":
                    return "hud_moneybag";
                case "mascarpone":
                case "Mascarpone":
                case "hud_mascarpone":
                    return "hud_mascarpone";
                // The underscore spellings give the same names as the early case-insensitive
                // checks; "gas_mask" gives "hud_gas_mask", while "GasMask" near the end gives
                // "hud_gasmask", so these are two distinct texture names.
                case "stolen_gunbag":
                    return "hud_stolen_gunbag";
                case "mission_gunbag":
                    return "hud_mission_gunbag";
                case "gas_mask":
                    return "hud_gas_mask";
                case "Axe":
                    return "hud_axe";
                case "Hammer":
                    return "hud_hammer";
                case "KnockOut":
                    return "hud_knockout";
                case "FullMedkit":
                    return "hud_fullmedkit";
                case "Crack":
                    return "hud_crack";
                case "Hash":
                    return "hud_hash";
                case "Typhon_Ice":
                    return "hud_typhon_ice";
                case "Weapon_Typhon":
                    return "hud_weapon_typhon";
                case "Lighter":
                case "hud_lighter":
                    return "hud_lighter";
                case "Binoculars":
                case "hud_binoculars":
                    return "hud_binoculars";
                case "Rope":
                case "hud_rope":
                    return "hud_rope";
                case "Zipties":
                case "hud_zipties":
                    return "hud_zipties";
                case "BetadineBottle":
                case "betadinebottle":
                    return "hud_betadinebottle";
                case "IdCard":
                case "hud_idcard":
                    return "hud_idcard";
                case "Thermite":
                case "hud_thermite":
                    return "hud_thermite";
                case "Laptop":
                case "hud_laptop":
                    return "hud_laptop";
                case "Sprunk":
                case "sprunk":
                case "hud_sprunk":
                    return "hud_sprunk";
                case "ECola":
                case "ecola":
                case "hud_ecola":
                    return "hud_ecola";
                case "Coffee":
                case "coffee":
                case "hud_coffee":
                    return "hud_coffee";
                case "Donut":
                case "donut":
                case "hud_donut":
                    return "hud_donut";
                case "Burger":
                case "burger":
                case "hud_burger":
                    return "hud_burger";
                case "Hotdog":
                case "hotdog":
                case "hud_hotdog":
                    return "hud_hotdog";
                case "Taco":
                case "taco":
                case "hud_taco":
                    return "hud_taco";
                case "Pizza":
                case "pizza":
                case "hud_pizza":
                    return "hud_pizza";
                case "Fries":
                case "fries":
                case "hud_fries":
                    return "hud_fries";
                case "Chips":
                case "chips":
                case "hud_chips":
                    return "hud_chips";
                case "Candy":
                case "candy":
                case "hud_candy":
                    return "hud_candy";
                case "Energy_Drink":
                case "energy_drink":
                case "hud_energy_drink":
                    return "hud_energy_drink";
                case "Juice":
                case "juice":
                case "hud_juice":
                    return "hud_juice";
                case "Milk":
                case "milk":
                case "hud_milk":
                    return "hud_milk";
                case "Tea":
                case "tea":
                case "hud_tea":
                    return "hud_tea";
                case "Whiskey":
                case "whiskey":
                case "hud_whiskey":
                    return "hud_whiskey";
                case "Vodka":
                case "vodka":
                case "hud_vodka":
                    return "hud_vodka";
                // Several aliases collapse onto one texture here: Phone, Cellphone and Smartphone
                // in either leading case all return "hud_phone", so the priced "Cellphone" item
                // shares its picture with a plain phone. "Keys" and "Car_Keys" likewise share
                // "hud_keys".
                case "Phone":
                case "phone":
                case "Cellphone":
                case "cellphone":
                case "Smartphone":
                case "smartphone":
                    return "hud_phone";
                case "Keys":
                case "keys":
                case "Car_Keys":
                case "car_keys":
                    return "hud_keys";
                case "Wallet":
                    return "hud_wallet";
                case "Backpack":
                case "backpack":
                case "Bag":
                    return "hud_backpack";
                case "Flashlight":
                case "flashlight":
                case "Torch":
                    return "hud_flashlight";
                case "Battery":
                case "battery":
                    return "hud_battery";
                case "Rag":
                case "rag":
                    return "hud_rag";
                case "Tape":
                case "tape":
                    return "hud_tape";
                case "Notebook":
                    return "hud_notebook";
                case "Pen":
                case "pen":
                    return "hud_pen";
                case "Map":
                case "map":
                case "Gps":
                    return "hud_map";
                case "Compass":
                case "compass":
                case "Navigator":
                    return "hud_compass";
                case "Umbrella":
                case "umbrella":
                    return "hud_umbrella";
                case "Gloves":
                case "gloves":
                case "Work_Gloves":
                    return "hud_gloves";
                case "Hat":
                case "hat":
                case "Cap":
                    return "hud_hat";
                case "Sunglasses":
                case "sunglasses":
                case "Glasses":
                    return "hud_sunglasses";
                case "Watch":
                case "watch":
                case "Wristwatch":
                    return "hud_watch";
                case "Necklace":
                case "necklace":
                case "Chain":
                case "chain":
                    return "hud_necklace";
                case "Ring":
                case "ring":
                    return "hud_ring";
                // From here through the snack foods only the capitalised spelling is listed, so
                // "bread" or "apple" in lowercase fall through to the empty default.
                case "Parachute":
                    return "hud_parachute";
                case "Bread":
                    return "hud_bread";
                case "Apple":
                    return "hud_apple";
                case "Banana":
                    return "hud_banana";
                case "Orange":
                    return "hud_orange";
                case "Cheese":
                    return "hud_cheese";
                case "Meat":
                    return "hud_meat";
                case "Fish":
                    return "hud_fish";
                case "Soup":
                    return "hud_soup";
                case "Noodles":
                    return "hud_noodles";
                case "Rice":
                    return "hud_rice";
                case "Salad":
                    return "hud_salad";
                case "Cake":
                    return "hud_cake";
                case "Ice_Cream":
                    return "hud_ice_cream";
                case "Chocolate":
                    return "hud_chocolate";
                case "Cereal":
                    return "hud_cereal";
                case "Yogurt":
                    return "hud_yogurt";
                case "Eggs":
                    return "hud_eggs";
                case "Bacon":
                    return "hud_bacon";
                case "Steak":
                    return "hud_steak";
                case "Chicken":
                    return "hud_chicken";
                case "Beans":
                    return "hud_beans";
                case "Canned_Food":
                    return "hud_canned_food";
                case "Protein_Bar":
                    return "hud_protein_bar";
                case "Granola_Bar":
                    return "hud_granola_bar";
                case "Pretzel":
                    return "hud_pretzel";
                case "GreenGasCan":
                case "hud_greengascan":
                    return "hud_greengascan";
                case "GasMask":
                case "hud_gasmask":
                    return "hud_gasmask";
                case "BearPlush":
                case "hud_bearplush":
                    return "hud_bearplush";
                case "ConcertTicket":
                case "hud_concertticket":
                    return "hud_concertticket";
                // Any name not listed ends here with an empty string rather than an exception,
                // including a priced key such as "Jerry Can".
                default:
                    return string.Empty;
            }
        }

        // Get item description
        public static string GetItemDescription(string name)
        {
            // Matches exact, case-sensitive names; a null name matches no case and reaches the
            // default, where C# concatenation treats null as empty and the result is " has no
            // description.". Only some items list a lowercase alias, so both "Radio" and "radio"
            // resolve, but "sandwich" falls to the default even though GetItemTextureName accepts
            // it.
            switch (name)
            {
                // Stacked cases share one text, so changing a string here changes it for every
                // name above it; Alcohol1 to Alcohol3, Fertilizer and both GreenBottles all return
                // the same sentence.
                case "Alcohol1":
                case "Alcohol2":
                case "Alcohol3":
                case "Fertilizer":
                case "GreenBottle1":
                case "GreenBottle2":
                    return "A drink.";
                case "Coca":
                    return "A strong stimulant.";
                case "Codeine":
                case "Ecstasy":
                    return "Something to take the edge off.";
                case "DMT":
                case "Axe":
                    return "Handle with care.";
                case "Gunbag_Stolen":
                case "Lsd":
                case "Maria":
                    return "Quenches your thirst and calms the nerves.";
                case "Gunbag_Mission":
                case "Gunbag":
                case "Heroin":
                    return "Quenches a little thirst.";
                case "HackingLaptop":
                    return "Quenches a lot of thirst.";
                case "Medkit":
                case "Meth":
                case "Mushrooms":
                case "Oxy":
                case "Painkillers1":
                    return "Relieves stress.";
                case "Mescaline":
                    return "Opens a hacking interface.";
                case "Painkillers2":
                    return "Basic medical supplies.";
                case "Reagent":
                    return "Used for chemistry.";
                case "Adrenaline":
                    return "A shot of adrenaline.";
                case "Teddy_Alt1":
                    return "A rare collectible.";
                case "WeedPouch":
                    return "A pouch for storing goods.";
                case "Chemicals":
                    return "A set of chemicals.";
                case "Crowbar":
                    return "Useful for prying things open.";
                case "Cutter":
                    return "Cuts through locks and fences.";
                case "Radio":
                case "radio":
                    return "A handheld radio.";
                case "EmptyWaterBottle":
                case "emptywaterbottle":
                    return "An empty bottle, ready to be refilled.";
                case "Armor":
                case "armor":
                    return "Protects you from some damage.";
                case "Bandage":
                case "bandage":
                    return "Stops bleeding.";
                case "Firstaid":
                case "firstaid":
                    return "Treats minor injuries.";
                case "TripleAntiBio":
                case "triple_antibio":
                    return "A triple dose of antibiotics.";
                case "Painkillers3":
                case "Painkillers7":
                    return "Relieves pain.";
                case "Painkillers4":
                case "Painkillers6":
                    return "Relieves strong pain.";
                case "Painkillers5":
                case "Antibiotic3":
                    return "Relieves mild pain.";
                case "Antibiotic":
                    return "Fights infections.";
                case "Antibiotic2":
                case "Antibiotic5":
                    return "Fights strong infections.";
                case "Antibiotic4":
                    return "Fights severe infections.";
                // Descriptions for weapons and ammo exist only under the exact spellings that
                // IsWeapon and IsAmmo accept, so "weapon_pistol" gets the generated fallback text.
                case "Weapon_pistol":
                    return "A standard pistol.";
                case "Weapon_carbinerifle":
                    return "A carbine rifle.";
                case "Ammo_rifle":
                    return "Ammunition for rifles.";
                case "Ammo_pistol":
                    return "Ammunition for pistols.";
                case "Sandwich":
                    return "A quick bite to eat.";
                case "PHARMA_Aamoxiline":
                    return "A prescription medicine.";
                case "Hammer":
                    return "A sturdy hammer.";
                case "KnockOut":
                    return "Puts people to sleep.";
                case "FullMedkit":
                    return "A fully stocked medical kit.";
                case "Rope":
                    return "A length of rope.";
                case "IdCard":
                    return "An identification card.";
                case "Zipties":
                    return "Used to restrain people.";
                case "Lighter":
                    return "Lights things up.";
                case "BetadineBottle":
                    return "Disinfects wounds.";
                case "GreenGasCan":
                    return "A can full of fuel.";
                case "GasMask":
                    return "Protects you from gas.";
                case "BearPlush":
                    return "A cuddly plush bear.";
                case "ConcertTicket":
                    return "A ticket to a concert.";
                case "GasTank":
                    return "A tank of fuel.";
                case "PhoneCoin":
                    return "A coin for the phone.";
                // Unlisted names get a generated sentence instead of an empty string, so callers
                // never receive blank text; "Beer", which has a texture but no case here, returns
                // "Beer has no description.".
                default:
                    return name + " has no description.";
            }
        }

        // Determine border color based on item category
        private static Color GetBorderColorForItem(string itemName)
        {
            // Rules are tested top to bottom and the first match wins, so their order matters:
            // Mescaline is checked alone first, and Codeine lands in the yellow group, not with
            // Coca, DMT and Ecstasy in the orange one. Every colour returned, White included, has
            // alpha 255 and is fully opaque. Within this class the only caller is
            // GetConsumptionData, which stores the result as FillColor.
            if(itemName == "Mescaline")
            {
                return Color.FromArgb(255, 169, 169, 169); // Greyish
            }

            // Each array literal is built anew on every call and scanned with LINQ's Contains,
            // which uses default string equality, so membership is exact and case-sensitive.
            if(new[] { "Alcohol1", "Alcohol2", "Alcohol3", "Codeine", "Fertilizer", "GreenBottle1", "GreenBottle2" }.Contains(itemName))
            {
                return Color.FromArgb(255, 255, 215, 0); // Yellowish
            }

            if (new[] { "Coca", "DMT", "Ecstasy" }.Contains(itemName))
            {
                return Color.FromArgb(255, 255, 165, 0); // Orange
            }

            // Axe, Hammer, KnockOut and FullMedkit share one colour, the same grouping
            // GetConsumptionData uses for their branch.
            if (new[] { "Axe", "Hammer", "KnockOut", "FullMedkit" }.Contains(itemName))
            {
                return Color.FromArgb(255, 161, 239, 213);
            }

            // The PHARMA test is a case-sensitive substring check, so any name containing "PHARMA"
            // anywhere, e.g. "PHARMA_Znax", gets this colour. It is also the first test here that
            // dereferences the name, so a null name would throw NullReferenceException at this
            // point; GetConsumptionData passes only names that matched one of its cases, so it
            // never passes null.
            if (itemName.Contains("PHARMA") ||
                itemName == "Painkillers4" ||
                itemName == "Painkillers6" ||
                itemName == "Painkillers7" ||
                itemName == "Antibiotic" ||
                itemName == "Antibiotic2" ||
                itemName == "Antibiotic3" ||
                itemName == "Antibiotic4" ||
                itemName == "Antibiotic5")
            {
                return Color.FromArgb(255, 0, 191, 255);
            }

            if (new[] { "Gunbag_Mission", "Gunbag", "Heroin" }.Contains(itemName))
            {
                return Color.FromArgb(255, 135, 206, 250); // Lighter light blue
            }

            if (new[] { "Gunbag_Stolen" }.Contains(itemName))
            {
                return Color.FromArgb(255, 30, 144, 255); // Blue
            }

            if (new[] { "HackingLaptop", "Lsd", "Maria" }.Contains(itemName))
            {
                return Color.FromArgb(255, 0, 100, 255); // More blue
            }

            if (new[] { "Medkit", "Meth", "Mushrooms", "Oxy", "Painkillers1" }.Contains(itemName))
            {
                return Color.FromArgb(255, 128, 0, 64); // Dark red
            }

            // The outer list admits three names and the inner tests split them: "Reagent" and
            // "Adrenaline" return their own shades, and the remaining name, Painkillers2, falls
            // through to the last colour in this block.
            if (new[] { "Painkillers2", "Reagent", "Adrenaline" }.Contains(itemName))
            {
                if(itemName == "Reagent")
                {
                    return Color.FromArgb(255, 255, 99, 71); // More orange
                }
                else if(itemName == "Adrenaline")
                    {
                        return Color.FromArgb(255, 178, 34, 34); // More red
                    }
                    return Color.FromArgb(255, 220, 20, 60); // Red
                
            }

            // Any name not caught above falls back to opaque white. Painkillers3 and Painkillers5,
            // for example, match no rule, yet they reach GetConsumptionData's pill branch and so
            // get a white FillColor.
            return Color.White; // Default border color
        }

        /// <summary>
        /// Builds a fresh ItemConsumptionData on every call, so a caller can change the returned
        /// object without affecting later calls. Prop placement data is fetched first and attached
        /// unchanged to each branch's result. The switch groups items that share an animation and
        /// progress text, then picks per-item hunger, thirst, stress and prop model with chained
        /// conditionals or small if-chains. Names are case-sensitive, so "alcohol1" returns null.
        /// </summary>
        public static ItemConsumptionData GetConsumptionData(string itemName)
        {
            // Runs before the switch because every returned object carries this value in
            // PropOffsetsAndRotations; it is requested for every name, including names that end up
            // returning null, and VHud_Mod.Instance must be set when this method is called.
            var propData = VHud_Mod.Instance.GetPropOffsetsAndRotations(itemName);
        switch (itemName)
            {
                // All three drinks share the beer animation, with 0.1 hunger and zero thirst and
                // stress; only the prop differs, chosen by a nested conditional, so Alcohol2 gets
                // "prop_beerbottle".
                case "Alcohol1":
                case "Alcohol2":
                case "Alcohol3":
                    return new ItemConsumptionData
                    {
                        AnimationDict = "amb@world_human_drinking@beer@male@base",
                        AnimationName = "base",
                        FillColor = GetBorderColorForItem(itemName),
                        AnimationDuration = 5000,
                        ProgressBarText = "Drinking...",
                        HungerEffect = 0.1f,
                        ThirstEffect = 0f,
                        StressEffect = 0f,
                        FoodModel = itemName == "Alcohol1" ? "prop_beer_bh1" :
                                   itemName == "Alcohol2" ? "prop_beerbottle" :
                                   itemName == "Alcohol3" ? "prop_ld_flow_bottle" :
                        "prop_beer_monkey",
                        PropOffsetsAndRotations = propData
                    };
                // Fertilizer, GreenBottle1 and GreenBottle2 share the bottle animation; the
                // conditional tests Fertilizer and then GreenBottle1, so GreenBottle2 takes the
                // last model, "prop_big_shit_02". Hunger is a fixed 0.1 for all three, set inline
                // rather than read from ItemEffects.
                case "Fertilizer":
                case "GreenBottle1":
                case "GreenBottle2":
                    return new ItemConsumptionData
                    {
                        AnimationDict = "mp_player_intdrink",
                        AnimationName = "loop_bottle",
                        FillColor = GetBorderColorForItem(itemName),
                        AnimationDuration = 5000,
                        ProgressBarText = "Drinking...",
                        HungerEffect = 0.1f,
                        ThirstEffect = 0f,
                        StressEffect = 0f,
                        FoodModel = itemName == "Fertilizer" ? "prop_ecola_can" :
                                   itemName == "GreenBottle1" ? "prop_cs_beer_bot_01" :
                        "prop_big_shit_02",
                        PropOffsetsAndRotations = propData
                    };
                // Hunger is 0.2 for Coca and DMT and 0.3 for Codeine and Ecstasy, set here
                // independently of the ItemEffects table. The model chain tests Coca, DMT and
                // Codeine in turn, so Ecstasy gets "prop_cs_bs_cup".
                case "Coca":
                case "Codeine":
                case "DMT":
                case "Ecstasy":
                    return new ItemConsumptionData
                    {
                        AnimationDict = "mp_player_intdrink",
                        AnimationName = "loop_bottle",
                        FillColor = GetBorderColorForItem(itemName),
                        AnimationDuration = 5000,
                        ProgressBarText = "Drinking...",
                        HungerEffect = itemName == "Coca" ? 0.2f : itemName == "DMT" ? 0.2f : 0.3f,
                        ThirstEffect = 0f,
                        StressEffect = 0f,
                        FoodModel = itemName == "Coca" ? "prop_ld_can_01" :
                                   itemName == "DMT" ? "prop_orang_can_01" :
                                   itemName == "Codeine" ? "prop_energy_drink" :
                        "prop_cs_bs_cup",
                        PropOffsetsAndRotations = propData
                    };
                // Reuses the drinking animation and text; hunger is 0.4 for Axe, 0.2 for Hammer
                // and 0.25 for KnockOut and FullMedkit through the fallback branch. FullMedkit
                // fails all three model tests and gets "ng_proc_food_chips01a".
                case "Axe":
                case "Hammer":
                case "KnockOut":
                case "FullMedkit":
                    return new ItemConsumptionData
                    {
                        AnimationDict = "mp_player_intdrink",
                        AnimationName = "loop_bottle",
                        FillColor = GetBorderColorForItem(itemName),
                        AnimationDuration = 5000,
                        ProgressBarText = "Drinking...",
                        HungerEffect = itemName == "Axe" ? 0.4f : itemName == "Hammer" ? 0.2f : 0.25f,
                        ThirstEffect = 0f,
                        StressEffect = 0f,
                        FoodModel = itemName == "Axe" ? "prop_food_bs_burger2" :
                                   itemName == "Hammer" ? "prop_food_bs_chips" :
                                   itemName == "KnockOut" ? "prop_food_bs_juice01" :
                        "ng_proc_food_chips01a",
                        PropOffsetsAndRotations = propData
                    };
                // The case body is wrapped in braces so that thirstEffect is scoped to this
                // section alone; all switch sections share one declaration space in C#, so without
                // the braces the name would clash with a same-named local declared in any other
                // section.
                case "Gunbag_Stolen":
                case "Gunbag_Mission":
                case "Gunbag":
                case "HackingLaptop":
                case "Heroin":
                case "Lsd":
                case "Maria":
                    {
                        // Starts at 0 and is overwritten by the matching branch; every name routed
                        // to this section has a branch, so the result is 0.2, 0.4 or 0.5, e.g.
                        // HackingLaptop gives 0.5 and Maria gives 0.4.
                        float thirstEffect = 0f;
                        if (itemName == "Gunbag_Stolen")
                            thirstEffect = 0.4f;
                        else if (itemName == "Gunbag_Mission")
                            thirstEffect = 0.2f;
                        else if (itemName == "Gunbag")
                            thirstEffect = 0.2f;
                        else if (itemName == "HackingLaptop")
                            thirstEffect = 0.5f;
                        else if (itemName == "Heroin")
                            thirstEffect = 0.2f;
                        else if (itemName == "Lsd")
                            thirstEffect = 0.4f;
                        else if (itemName == "Maria")
                            thirstEffect = 0.4f;

                        // All seven use the pill animation with no hunger change. Stress is
                        // lowered only for Gunbag_Stolen (-0.4) and Gunbag_Mission (-0.2); the
                        // rest get 0. The model chain ends with "hei_heist_ornate_col_base", which
                        // is what Maria receives because it matches none of the earlier tests.
                        return new ItemConsumptionData
                        {
                            AnimationDict = "mp_suicide",
                            AnimationName = "pill",
                            FillColor = GetBorderColorForItem(itemName),
                            AnimationDuration = 5000,
                            ProgressBarText = "Consuming...",
                            HungerEffect = 0f,
                            ThirstEffect = thirstEffect,
                            StressEffect = itemName == "Gunbag_Stolen" ? -0.4f : itemName == "Gunbag_Mission" ? -0.2f : 0f,
                            FoodModel = itemName == "Gunbag_Stolen" ? "prop_cs_pills" :
                                       itemName == "Gunbag_Mission" ? "ng_proc_drug01a_002" :
                                       itemName == "Gunbag" ? "prop_cs_script_bottle" :
                                       itemName == "HackingLaptop" ? "prop_cs_script_bottle_01" :
                                       itemName == "Heroin" ? "prop_meth_bag_01" :
                                       itemName == "Lsd" ? "prop_weed_bottle" :
                            "hei_heist_ornate_col_base",
                            PropOffsetsAndRotations = propData
                        };
                    }
                // These five share identical effects, hunger -0.05, thirst 0.5 and stress -0.5,
                // and differ only in prop model; Painkillers1 reaches the else branch and gets
                // "prop_weed_block_01a". The braces keep foodModel scoped to this section.
                case "Medkit":
                case "Meth":
                case "Mushrooms":
                case "Oxy":
                case "Painkillers1":
                    {
                        string foodModel;
                        if (itemName == "Medkit")
                            foodModel = "prop_weed_01";
                        else if (itemName == "Meth")
                            foodModel = "prop_weed_02";
                        else if (itemName == "Mushrooms")
                            foodModel = "prop_plant_01a";
                        else if (itemName == "Oxy")
                            foodModel = "prop_plant_01b";
                        else
                            foodModel = "prop_weed_block_01a";

                        return new ItemConsumptionData
                        {
                            AnimationDict = "mp_suicide",
                            AnimationName = "pill",
                            FillColor = GetBorderColorForItem(itemName),
                            AnimationDuration = 5000,
                            ProgressBarText = "Consuming...",
                            HungerEffect = -0.05f,
                            ThirstEffect = 0.5f,
                            StressEffect = -0.5f,
                            FoodModel = foodModel,
                            PropOffsetsAndRotations = propData
                        };
                    }
                // Mescaline is the only single-item branch, with a duration of 15000 against 5000
                // for the drink and pill groups, plus thirst 0.3 and stress -0.3 and no hunger
                // change.
                case "Mescaline":
                    return new ItemConsumptionData
                    {
                        AnimationDict = "random@atmhacking@male_a",
                        AnimationName = "_exit",
                        FillColor = GetBorderColorForItem(itemName),
                        AnimationDuration = 15000,
                        ProgressBarText = "Closing...",
                        HungerEffect = 0,
                        ThirstEffect = 0.3f,
                        StressEffect = -0.3f,
                        FoodModel = "prop_monitor_w_large",
                        PropOffsetsAndRotations = propData
                    };
                // All three leave hunger, thirst and stress at zero; the other fields are keyed on
                // the name. Adrenaline gets its own animation, a duration of 3500 and
                // "Injecting..." text; Reagent and Painkillers2 share the medic animation and
                // 3000, with Reagent shown as "Pulling pin..." and Painkillers2 as "Treating...".
                // The prop chain follows the same three-way split.
                case "Painkillers2":
                case "Reagent":
                case "Adrenaline":
                    return new ItemConsumptionData
                    {
                        AnimationDict = itemName == "Adrenaline" ? "rcmarkjosh" : "amb@medic@standing@tendtodead@idle_a",
                        AnimationName = itemName == "Adrenaline" ? "exit_inject" : "idle_a",
                        FillColor = GetBorderColorForItem(itemName),
                        AnimationDuration = itemName == "Adrenaline" ? 3500 : 3000,
                        ProgressBarText = itemName == "Adrenaline" ? "Injecting..." :  itemName == "Reagent" ? "Pulling pin..." : "Treating...",
                        HungerEffect = 0,
                        ThirstEffect = 0,
                        StressEffect = 0,
                        FoodModel = itemName == "Adrenaline" ? "prop_syringe_01" : itemName == "Reagent" ? "hei_prop_wall_alarm_on" : "prop_ld_health_pack",
                        PropOffsetsAndRotations = propData
                    };
                // This is the only branch that reads ItemEffects, and it does so through the
                // indexer. All ten names have entries there, but a name added to these cases
                // without a table entry would throw KeyNotFoundException. Example: Antibiotic4
                // yields hunger 0.55 and thirst 0.1, and Painkillers3 yields 0.3 and 0.1. Stress
                // is fixed at 0.
                case "Painkillers3":
                case "Painkillers4":
                case "Painkillers5":
                case "Painkillers6":
                case "Painkillers7":
                case "Antibiotic":
                case "Antibiotic2":
                case "Antibiotic3":
                case "Antibiotic4":
                case "Antibiotic5":
                    return new ItemConsumptionData
                    {
                        AnimationDict = "mp_player_intdrink",
                        AnimationName = "loop_bottle",
                        FillColor = GetBorderColorForItem(itemName),
                        AnimationDuration = 5000,
                        ProgressBarText = "Taking pills...",
                        HungerEffect = ItemEffects[itemName].hungerEffect,
                        ThirstEffect = ItemEffects[itemName].thirstEffect,
                        StressEffect = 0f,
                        FoodModel = "prop_cs_pill_bottle",
                        PropOffsetsAndRotations = propData
                    };

                // Any other name returns null, including a null name, which matches no case, so
                // callers must check for null before reading fields. Chemicals has both a price
                // and an effects entry and still returns null here, so table membership does not
                // make an item consumable.
                default:
                    return null; // Item is not consumable or not defined
            }
        }
    }
