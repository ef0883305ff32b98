// Stand-in for the host API's weapon and entity-type enums (v2 and v3): the weapon names the scripts use, each
// valued as the game's hash of its weapon name.
namespace GTA
{
    public enum EntityType { None, Ped, Vehicle, Prop }

    /// <summary>
    /// Only some of the host's weapon names are here. Host members such as RPG or Minigun have no
    /// entry, so a script that names them will not build against this stub.
    /// </summary>
    public enum WeaponHash : uint
    {
        APPistol = 0x22D8FE39, AdvancedRifle = 0xAF113F99, AssaultRifle = 0xBFEFFF6D, AssaultSMG = 0xEFE7E2DF,
        AssaultShotgun = 0xE284C527, AssaultrifleMk2 = 0x394F415C, BZGas = 0xA0973D5E, Ball = 0x23C9F95C,
        Bat = 0x958A4A8F, BattleAxe = 0xCD274149, Bottle = 0xF9E6AA4B, BullpupRifleMk2 = 0x84D6FAFD,
        BullpupShotgun = 0x9D61E50F, CarbineRifle = 0x83BF0278, CarbineRifleMk2 = 0xFAD1F1C9,
        CeramicPistol = 0x2B5EF5EC, CombatMG = 0x7FD62962, CombatMGMk2 = 0xDBBD7280, CombatPDW = 0x0A3D4D34,
        CombatPistol = 0x5EF9FEC4, CombatShotgun = 0x05A96BA4, CompactRifle = 0x624FE830, Crowbar = 0x84BD7BFD,
        Dagger = 0x92A27487, Flare = 0x497FACC3, Flashlight = 0x8BB05FD7, GolfClub = 0x440E4788, Grenade = 0x93E220BD,
        Gusenberg = 0x61012683, Hammer = 0x4E875F73, Hatchet = 0xF9DCBF2D, HeavyPistol = 0xD205520E,
        HeavyShotgun = 0x3AABBBAA, HeavySniper = 0x0C472FE2, HeavySniperMk2 = 0x0A914799, Knife = 0x99B507EA,
        KnuckleDuster = 0xD8DF3C3C, Machete = 0xDD5DF8D9, MachinePistol = 0xDB1AA450, MarksmanRifle = 0xC734385A,
        MarksmanRifleMk2 = 0x6A6C02E0, MicroSMG = 0x13532244, MilitaryRifle = 0x9D1F17E6, MiniSMG = 0xBD248B55,
        Molotov = 0x24B17070, Nightstick = 0x678B81B1, PetrolCan = 0x34A67B97, PipeBomb = 0xBA45E8B8,
        Pistol = 0x1B06D571, Pistol50 = 0x99AEEB3B, PistolMk2 = 0xBFE256D4, PoolCue = 0x94117305,
        ProximityMine = 0xAB564B93, PumpShotgun = 0x1D073A89, PumpShotgunMk2 = 0x555AF99A, Revolver = 0xC1B3C3D1,
        RevolverMk2 = 0xCB96392F, SMG = 0x2BE6766B, SMGMk2 = 0x78A97CD0, SNSPistol = 0xBFD21232,
        SNSPistolMk2 = 0x88374054, SawnOffShotgun = 0x7846A318, SmokeGrenade = 0xFDBC8A50, SniperRifle = 0x05FC3C11,
        Snowball = 0x0787F0BB, SpecialCarbine = 0xC0A3098D, SpecialCarbineMk2 = 0x969C3D67, StickyBomb = 0x2C3731D9,
        StoneHatchet = 0x3813FC08, SwitchBlade = 0xDFE37640, Unarmed = 0xA2719263, VintagePistol = 0x083839C4,
        Wrench = 0x19044EE0
    }
}
