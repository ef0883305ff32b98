/*
 * Runs an in-game gun store. At construction it fills a hard-coded catalog of weapons,
 * attachments, ammo packs and store locations, puts a map blip on each location, and then polls on
 * every tick. Near a location it draws a marker and help text, and on the context control it opens
 * a grid menu if the licence check passes. While the menu is open, each tick disables weapon
 * controls, draws tab headers, a six-cell page and side panels, and reads frontend controls to
 * switch tabs, move the selection, buy or close. A purchase deducts Game.Player.Money, tries to
 * store the item in the VHud_Mod inventory and, for most items, gives it directly in the world
 * when that fails.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using GTA;
using GTA.Math;
using GTA.Native;
using GTA.UI;

/// <summary>
/// Scripts derived from Script are instantiated by the host, which then raises Tick at the rate set
/// by Interval; all shop state lives in instance fields except isShopOpen.
/// </summary>
public class WeaponShop : Script
{
	/// <summary>
	/// One buyable weapon. TargetName and HashName decide tab placement in WeaponMatchesTab;
	/// ModelName is the grid label and the key for LocalizeWeaponModel and the saved inventory.
	/// </summary>
	private class WeaponDef
	{
		public string ModelName;

		/// <summary>
		/// Category string; WeaponMatchesTab lowercases it and searches it for tab substrings, so
		/// one value can place a weapon in several tabs.
		/// </summary>
		public string TargetName;

		/// <summary>
		/// Case-insensitive key into weaponHashes for GiveWeapon, also searched by
		/// WeaponMatchesTab, checked for a prefix in PurchaseSelectedItem, and lowercased into
		/// Sprite when no sprite is set.
		/// </summary>
		public string HashName;

		/// <summary>
		/// Rounds passed to GIVE_WEAPON_TO_PED together with the weapon; 0 hands over the weapon
		/// with no rounds.
		/// </summary>
		public int Ammo;

		public int Price;

		public string Sprite;
	}

	/// <summary>
	/// One buyable weapon component; what actually gets installed is decided by ComponentName
	/// through ResolveAttachmentComponentHash.
	/// </summary>
	private class AttachmentDef
	{
		public string ModelName;

		public string NameOrComponent;

		/// <summary>
		/// Trimmed and uppercased by ResolveAttachmentComponentHash before matching, so case and
		/// surrounding spaces make no difference there.
		/// </summary>
		public string ComponentName;

		public int Price;

		public string Sprite;
	}

	/// <summary>
	/// One ammo pack; Prix is the price shown and charged, and AmmoType picks the ADD_AMMO_TO_PED
	/// branch.
	/// </summary>
	private class BulletDef
	{
		public string ModelName;

		public string NameOrType;

		/// <summary>
		/// Matched case-insensitively in AddAmmoToPlayerArsenalInventory; a value that matches no
		/// branch there adds nothing.
		/// </summary>
		public string AmmoType;

		public int Vente;

		public int Prix;

		public string Sprite;
	}

	/// <summary>
	/// A store location; Position feeds the blip, the marker and both distance checks in OnTick.
	/// </summary>
	private class ShopDef
	{
		public string Name;

		public Vector3 Position;

		public float Heading;

		/// <summary>
		/// Set by InitializeBlips so each location keeps the handle of its own blip.
		/// </summary>
		public Blip Blip;
	}

	/// <summary>
	/// The defaults here are overwritten by LoadConfig, which clears and refills every list and
	/// resets the scalar settings.
	/// </summary>
	private class Config
	{
		public bool ShowBlips = true;

		public string Language = sollatix.bct.l();

		public List<WeaponDef> Weapons = new List<WeaponDef>();

		public List<AttachmentDef> Attachments = new List<AttachmentDef>();

		public List<BulletDef> Bullets = new List<BulletDef>();

		public List<ShopDef> Shops = new List<ShopDef>();

		/// <summary>
		/// When true, OnTick refuses to open a store unless the cached licence flag is set.
		/// </summary>
		public bool EnableSaveMod = true;

		public int StartingMoney = 15000;
	}

	/// <summary>
	/// Texts for the blip name and for the notifications shown after failed or finished purchases.
	/// </summary>
	private class Locale
	{
		public string BlipName = sollatix.bct.ayb();

		public string ShopBlipName = sollatix.bct.aQE();

		public string NotEnoughMoney = sollatix.bct.ayC();

		public string ShopInteraction = sollatix.bct.ayc();

		public string Purchased = sollatix.bct.ayD();

		public string NoLicense = sollatix.bct.ayd();
	}

	/// <summary>
	/// Snapshot refreshed by RefreshUserData at construction and on every tick.
	/// </summary>
	private class UserData
	{
		public int Wallet;

		public int BankBalance;

		/// <summary>
		/// Copied from WeaponLicenseManager.HasWeaponLicence on every refresh and read by OnTick
		/// before a store opens.
		/// </summary>
		public bool HasLicenseCached;
	}

	/// <summary>
	/// A reference into one of the three settings lists, so the grid can mix item kinds without
	/// copying their data.
	/// </summary>
	private class ShopItemEntry
	{
		public ShopItemKind Kind;

		/// <summary>
		/// Position in the list chosen by Kind; it stays valid only while that list is not
		/// reordered or shrunk.
		/// </summary>
		public int Index;
	}

	private enum ShopItemKind
	{
		Weapon,
		Attachment,
		Bullet
	}

	/// <summary>
	/// The numeric values 0 to 8 matter: HandleShopInput casts the tab to int and wraps it modulo
	/// tabNames.Length, and DrawShopUI compares each header index with currentTab, so this order
	/// must match tabNames.
	/// </summary>
	private enum ShopTab
	{
		Pistols,
		Explosives,
		Rifles,
		LongGuns,
		Special,
		Snipers,
		Personal,
		Attachments,
		Bullets
	}

	private const string LOCK_PREFIX = "vhud";

	/// <summary>
	/// Public and static so other code can see whether the menu is open; inside this class only
	/// OpenShop and CloseShop set it.
	/// </summary>
	public static bool isShopOpen = false;

	private Config settings = new Config();

	private Locale locale = new Locale();

	private UserData user = new UserData();

	private ShopDef currentShop = null;

	private ShopTab currentTab = ShopTab.Pistols;

	/// <summary>
	/// Header labels drawn in ShopTab order; its Length also serves as the tab count for wrapping.
	/// </summary>
	private readonly string[] tabNames = new string[9] { sollatix.bct.apG(), sollatix.bct.apg(), sollatix.bct.apH(), sollatix.bct.aph(), sollatix.bct.apI(), sollatix.bct.api(), sollatix.bct.apJ(), sollatix.bct.apj(), sollatix.bct.apK() };

	/// <summary>
	/// Items for currentTab, rebuilt by BuildDisplayList; selectedItem and scrollOffset index into
	/// this list, not into the settings lists.
	/// </summary>
	private readonly List<ShopItemEntry> displayItems = new List<ShopItemEntry>();

	/// <summary>
	/// Index into displayItems; HandleShopInput keeps it between 0 and Count - 1.
	/// </summary>
	private int selectedItem = 0;

	/// <summary>
	/// A page number, not a row: the first visible item is scrollOffset * 6.
	/// </summary>
	private int scrollOffset = 0;

	/// <summary>
	/// The grid code in HandleShopInput and DrawShopUI works with the literals 3 and 6, which equal
	/// LIST_COLS and LIST_PAGE_SIZE.
	/// </summary>
	private const int LIST_ROWS = 2;

	private const int LIST_COLS = 3;

	private const int LIST_PAGE_SIZE = 6;

	/// <summary>
	/// Maps HashName strings to game weapon hashes, ignoring case. GiveWeapon looks names up here,
	/// and InstallAttachment walks its Values to find an owned weapon that accepts a component; a
	/// name missing from this map cannot be given as a weapon.
	/// </summary>
	private readonly Dictionary<string, WeaponHash> weaponHashes = new Dictionary<string, WeaponHash>(StringComparer.OrdinalIgnoreCase)
	{
		{ sollatix.bct.TL(), WeaponHash.Pistol },
		{ sollatix.bct.WG(), WeaponHash.CombatPistol },
		{ sollatix.bct.Wh(), WeaponHash.APPistol },
		{ sollatix.bct.WJ(), WeaponHash.Pistol50 },
		{ sollatix.bct.Wk(), WeaponHash.HeavyPistol },
		{ sollatix.bct.WM(), WeaponHash.SNSPistol },
		{ sollatix.bct.Wn(), WeaponHash.VintagePistol },
		{ sollatix.bct.WP(), WeaponHash.CeramicPistol },
		{ sollatix.bct.Wq(), WeaponHash.Revolver },
		{ sollatix.bct.WS(), WeaponHash.RevolverMk2 },
		{ sollatix.bct.Wt(), WeaponHash.SNSPistolMk2 },
		{ sollatix.bct.WV(), WeaponHash.PistolMk2 },
		{ sollatix.bct.Ww(), WeaponHash.MicroSMG },
		{ sollatix.bct.Wx(), WeaponHash.SMG },
		{ sollatix.bct.WZ(), WeaponHash.AssaultSMG },
		{ sollatix.bct.wa(), WeaponHash.MiniSMG },
		{ sollatix.bct.wC(), WeaponHash.SMGMk2 },
		{ sollatix.bct.wd(), WeaponHash.MachinePistol },
		{ sollatix.bct.wF(), WeaponHash.CombatPDW },
		{ sollatix.bct.wg(), WeaponHash.AssaultRifle },
		{ sollatix.bct.wI(), WeaponHash.CarbineRifle },
		{ sollatix.bct.wj(), WeaponHash.AdvancedRifle },
		{ sollatix.bct.wL(), WeaponHash.SpecialCarbine },
		{ sollatix.bct.wm(), WeaponHash.CompactRifle },
		{ sollatix.bct.wO(), WeaponHash.MilitaryRifle },
		{ sollatix.bct.wp(), WeaponHash.BullpupRifleMk2 },
		{ sollatix.bct.wR(), WeaponHash.SpecialCarbineMk2 },
		{ sollatix.bct.ws(), WeaponHash.AssaultrifleMk2 },
		{ sollatix.bct.wU(), WeaponHash.CarbineRifleMk2 },
		{ sollatix.bct.wv(), WeaponHash.PumpShotgun },
		{ sollatix.bct.wX(), WeaponHash.AssaultShotgun },
		{ sollatix.bct.wy(), WeaponHash.BullpupShotgun },
		{ sollatix.bct.XA(), WeaponHash.PumpShotgunMk2 },
		{ sollatix.bct.Xb(), WeaponHash.HeavyShotgun },
		{ sollatix.bct.XD(), WeaponHash.CombatShotgun },
		{ sollatix.bct.Xe(), WeaponHash.CombatMG },
		{ sollatix.bct.XG(), WeaponHash.CombatMGMk2 },
		{ sollatix.bct.Xh(), WeaponHash.Gusenberg },
		{ sollatix.bct.Tl(), WeaponHash.SniperRifle },
		{ sollatix.bct.Xj(), WeaponHash.HeavySniper },
		{ sollatix.bct.XL(), WeaponHash.MarksmanRifle },
		{ sollatix.bct.Xm(), WeaponHash.HeavySniperMk2 },
		{ sollatix.bct.XO(), WeaponHash.MarksmanRifleMk2 },
		{ sollatix.bct.YI(), WeaponHash.Dagger },
		{ sollatix.bct.Yg(), WeaponHash.Bat },
		{ sollatix.bct.Yj(), WeaponHash.Bottle },
		{ sollatix.bct.YL(), WeaponHash.Crowbar },
		{ sollatix.bct.Ym(), WeaponHash.Flashlight },
		{ sollatix.bct.YO(), WeaponHash.GolfClub },
		{ sollatix.bct.Yp(), WeaponHash.Hammer },
		{ sollatix.bct.YR(), WeaponHash.Hatchet },
		{ sollatix.bct.Ys(), WeaponHash.KnuckleDuster },
		{ sollatix.bct.Tk(), WeaponHash.Knife },
		{ sollatix.bct.YU(), WeaponHash.Machete },
		{ sollatix.bct.Yv(), WeaponHash.SwitchBlade },
		{ sollatix.bct.YX(), WeaponHash.Nightstick },
		{ sollatix.bct.Yy(), WeaponHash.Wrench },
		{ sollatix.bct.yA(), WeaponHash.BattleAxe },
		{ sollatix.bct.yb(), WeaponHash.PoolCue },
		{ sollatix.bct.yD(), WeaponHash.StoneHatchet },
		{ sollatix.bct.xA(), WeaponHash.Grenade },
		{ sollatix.bct.xb(), WeaponHash.BZGas },
		{ sollatix.bct.xD(), WeaponHash.SmokeGrenade },
		{ sollatix.bct.xe(), WeaponHash.Flare },
		{ sollatix.bct.xG(), WeaponHash.Molotov },
		{ sollatix.bct.xh(), WeaponHash.StickyBomb },
		{ sollatix.bct.xJ(), WeaponHash.ProximityMine },
		{ sollatix.bct.xk(), WeaponHash.Snowball },
		{ sollatix.bct.xM(), WeaponHash.PipeBomb },
		{ sollatix.bct.xn(), WeaponHash.Ball }
	};

	/// <summary>
	/// Case-insensitive map from a catalog name to the name shown in purchase notifications and
	/// stored in the saved inventory; names not listed pass through unchanged.
	/// </summary>
	private static readonly Dictionary<string, string> weaponDisplayNames = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
	{
		[sollatix.bct.We()] = sollatix.bct.tj(),
		[sollatix.bct.WF()] = sollatix.bct.Wf(),
		[sollatix.bct.Wg()] = sollatix.bct.WH(),
		[sollatix.bct.WL()] = sollatix.bct.Wl(),
		[sollatix.bct.Wm()] = sollatix.bct.WN(),
		[sollatix.bct.aqh()] = sollatix.bct.aqI(),
		[sollatix.bct.xO()] = sollatix.bct.xo(),
		[sollatix.bct.xp()] = sollatix.bct.xQ(),
		[sollatix.bct.xR()] = sollatix.bct.xr(),
		[sollatix.bct.xs()] = sollatix.bct.xT()
	};

	/// <summary>
	/// Same lookup for attachments; keys that map to themselves still return the stored spelling,
	/// so input in a different case comes back in the stored case.
	/// </summary>
	private static readonly Dictionary<string, string> attachmentDisplayNames = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
	{
		[sollatix.bct.Xt()] = sollatix.bct.Xp(),
		[sollatix.bct.Yl()] = sollatix.bct.Yl(),
		[sollatix.bct.XU()] = sollatix.bct.XU(),
		[sollatix.bct.Xu()] = sollatix.bct.Xu(),
		[sollatix.bct.XV()] = sollatix.bct.XV(),
		[sollatix.bct.Xv()] = sollatix.bct.Xv(),
		[sollatix.bct.XW()] = sollatix.bct.XW(),
		[sollatix.bct.Xw()] = sollatix.bct.Xw()
	};

	/// <summary>
	/// Setup order matters: LoadConfig must fill settings.Shops before InitializeBlips creates one
	/// blip per shop, and RefreshUserData seeds the licence flag before the first tick.
	/// </summary>
	public WeaponShop()
	{
		// Milliseconds between Tick calls; menu drawing and DisableControlThisFrame last one
		// frame, so they need to run as close to every frame as possible.
		Interval = 5;
		Tick += OnTick;
		KeyDown += OnKeyDown;
		LoadConfig();
		InitializeBlips();
		RefreshUserData();
		RequestSpriteDictionary();
	}

	/// <summary>
	/// Builds the whole catalog in code. Each list is cleared first, so a second call replaces the
	/// data instead of doubling it; the trailing loops then fill in blank sprite names.
	/// </summary>
	private void LoadConfig()
	{
		settings.ShowBlips = true;
		settings.Language = sollatix.bct.l();
		settings.Weapons.Clear();
		settings.Weapons.Add(new WeaponDef
		{
			ModelName = sollatix.bct.We(),
			TargetName = sollatix.bct.apk(),
			HashName = sollatix.bct.TL(),
			Ammo = 60,
			Price = 5000
		});
		settings.Weapons.Add(new WeaponDef
		{
			ModelName = sollatix.bct.WF(),
			TargetName = sollatix.bct.apk(),
			HashName = sollatix.bct.WG(),
			Ammo = 60,
			Price = 6500
		});
		settings.Weapons.Add(new WeaponDef
		{
			ModelName = sollatix.bct.Wg(),
			TargetName = sollatix.bct.apk(),
			HashName = sollatix.bct.Wh(),
			Ammo = 90,
			Price = 15000
		});
		settings.Weapons.Add(new WeaponDef
		{
			ModelName = sollatix.bct.WI(),
			TargetName = sollatix.bct.apk(),
			HashName = sollatix.bct.WJ(),
			Ammo = 54,
			Price = 18000
		});
		settings.Weapons.Add(new WeaponDef
		{
			ModelName = sollatix.bct.Wj(),
			TargetName = sollatix.bct.apk(),
			HashName = sollatix.bct.Wk(),
			Ammo = 72,
			Price = 19000
		});
		settings.Weapons.Add(new WeaponDef
		{
			ModelName = sollatix.bct.WL(),
			TargetName = sollatix.bct.apk(),
			HashName = sollatix.bct.WM(),
			Ammo = 60,
			Price = 4000
		});
		settings.Weapons.Add(new WeaponDef
		{
			ModelName = sollatix.bct.Wm(),
			TargetName = sollatix.bct.apk(),
			HashName = sollatix.bct.Wn(),
			Ammo = 60,
			Price = 4500
		});
		settings.Weapons.Add(new WeaponDef
		{
			ModelName = sollatix.bct.WO(),
			TargetName = sollatix.bct.apk(),
			HashName = sollatix.bct.WP(),
			Ammo = 60,
			Price = 22000
		});
		settings.Weapons.Add(new WeaponDef
		{
			ModelName = sollatix.bct.Wp(),
			TargetName = sollatix.bct.apk(),
			HashName = sollatix.bct.Wq(),
			Ammo = 36,
			Price = 26000
		});
		settings.Weapons.Add(new WeaponDef
		{
			ModelName = sollatix.bct.WR(),
			TargetName = sollatix.bct.apL(),
			HashName = sollatix.bct.WS(),
			Ammo = 36,
			Price = 32000
		});
		settings.Weapons.Add(new WeaponDef
		{
			ModelName = sollatix.bct.Ws(),
			TargetName = sollatix.bct.apL(),
			HashName = sollatix.bct.Wt(),
			Ammo = 60,
			Price = 12000
		});
		settings.Weapons.Add(new WeaponDef
		{
			ModelName = sollatix.bct.WU(),
			TargetName = sollatix.bct.apL(),
			HashName = sollatix.bct.WV(),
			Ammo = 72,
			Price = 22000
		});
		settings.Weapons.Add(new WeaponDef
		{
			ModelName = sollatix.bct.Wv(),
			TargetName = sollatix.bct.WX(),
			HashName = sollatix.bct.Ww(),
			Ammo = 180,
			Price = 18000
		});
		settings.Weapons.Add(new WeaponDef
		{
			ModelName = sollatix.bct.WX(),
			TargetName = sollatix.bct.WX(),
			HashName = sollatix.bct.Wx(),
			Ammo = 210,
			Price = 22000
		});
		settings.Weapons.Add(new WeaponDef
		{
			ModelName = sollatix.bct.WY(),
			TargetName = sollatix.bct.WX(),
			HashName = sollatix.bct.WZ(),
			Ammo = 210,
			Price = 29000
		});
		settings.Weapons.Add(new WeaponDef
		{
			ModelName = sollatix.bct.Wz(),
			TargetName = sollatix.bct.WX(),
			HashName = sollatix.bct.wa(),
			Ammo = 210,
			Price = 20000
		});
		settings.Weapons.Add(new WeaponDef
		{
			ModelName = sollatix.bct.wB(),
			TargetName = sollatix.bct.apl(),
			HashName = sollatix.bct.wC(),
			Ammo = 210,
			Price = 32000
		});
		settings.Weapons.Add(new WeaponDef
		{
			ModelName = sollatix.bct.wc(),
			TargetName = sollatix.bct.WX(),
			HashName = sollatix.bct.wd(),
			Ammo = 210,
			Price = 16000
		});
		settings.Weapons.Add(new WeaponDef
		{
			ModelName = sollatix.bct.wE(),
			TargetName = sollatix.bct.apM(),
			HashName = sollatix.bct.wF(),
			Ammo = 210,
			Price = 26000
		});
		settings.Weapons.Add(new WeaponDef
		{
			ModelName = sollatix.bct.wf(),
			TargetName = sollatix.bct.apm(),
			HashName = sollatix.bct.wg(),
			Ammo = 180,
			Price = 35000
		});
		settings.Weapons.Add(new WeaponDef
		{
			ModelName = sollatix.bct.wh(),
			TargetName = sollatix.bct.apm(),
			HashName = sollatix.bct.wI(),
			Ammo = 180,
			Price = 50000
		});
		settings.Weapons.Add(new WeaponDef
		{
			ModelName = sollatix.bct.wi(),
			TargetName = sollatix.bct.apm(),
			HashName = sollatix.bct.wj(),
			Ammo = 180,
			Price = 46000
		});
		settings.Weapons.Add(new WeaponDef
		{
			ModelName = sollatix.bct.wK(),
			TargetName = sollatix.bct.apm(),
			HashName = sollatix.bct.wL(),
			Ammo = 180,
			Price = 52000
		});
		settings.Weapons.Add(new WeaponDef
		{
			ModelName = sollatix.bct.wl(),
			TargetName = sollatix.bct.apm(),
			HashName = sollatix.bct.wm(),
			Ammo = 180,
			Price = 30000
		});
		settings.Weapons.Add(new WeaponDef
		{
			ModelName = sollatix.bct.wN(),
			TargetName = sollatix.bct.apm(),
			HashName = sollatix.bct.wO(),
			Ammo = 180,
			Price = 62000
		});
		settings.Weapons.Add(new WeaponDef
		{
			ModelName = sollatix.bct.wo(),
			TargetName = sollatix.bct.apN(),
			HashName = sollatix.bct.wp(),
			Ammo = 180,
			Price = 65000
		});
		settings.Weapons.Add(new WeaponDef
		{
			ModelName = sollatix.bct.wQ(),
			TargetName = sollatix.bct.apN(),
			HashName = sollatix.bct.wR(),
			Ammo = 180,
			Price = 68000
		});
		settings.Weapons.Add(new WeaponDef
		{
			ModelName = sollatix.bct.wr(),
			TargetName = sollatix.bct.apN(),
			HashName = sollatix.bct.ws(),
			Ammo = 180,
			Price = 68000
		});
		settings.Weapons.Add(new WeaponDef
		{
			ModelName = sollatix.bct.wT(),
			TargetName = sollatix.bct.apN(),
			HashName = sollatix.bct.wU(),
			Ammo = 180,
			Price = 70000
		});
		settings.Weapons.Add(new WeaponDef
		{
			ModelName = sollatix.bct.wu(),
			TargetName = sollatix.bct.apn(),
			HashName = sollatix.bct.wv(),
			Ammo = 40,
			Price = 18000
		});
		settings.Weapons.Add(new WeaponDef
		{
			ModelName = sollatix.bct.wW(),
			TargetName = sollatix.bct.apn(),
			HashName = sollatix.bct.wX(),
			Ammo = 60,
			Price = 42000
		});
		settings.Weapons.Add(new WeaponDef
		{
			ModelName = sollatix.bct.wx(),
			TargetName = sollatix.bct.apn(),
			HashName = sollatix.bct.wy(),
			Ammo = 40,
			Price = 24000
		});
		settings.Weapons.Add(new WeaponDef
		{
			ModelName = sollatix.bct.wZ(),
			TargetName = sollatix.bct.apO(),
			HashName = sollatix.bct.XA(),
			Ammo = 40,
			Price = 32000
		});
		settings.Weapons.Add(new WeaponDef
		{
			ModelName = sollatix.bct.Xa(),
			TargetName = sollatix.bct.apn(),
			HashName = sollatix.bct.Xb(),
			Ammo = 60,
			Price = 46000
		});
		settings.Weapons.Add(new WeaponDef
		{
			ModelName = sollatix.bct.XC(),
			TargetName = sollatix.bct.apn(),
			HashName = sollatix.bct.XD(),
			Ammo = 40,
			Price = 52000
		});
		settings.Weapons.Add(new WeaponDef
		{
			ModelName = sollatix.bct.Xd(),
			TargetName = sollatix.bct.apo(),
			HashName = sollatix.bct.Xe(),
			Ammo = 300,
			Price = 65000
		});
		settings.Weapons.Add(new WeaponDef
		{
			ModelName = sollatix.bct.XF(),
			TargetName = sollatix.bct.apP(),
			HashName = sollatix.bct.XG(),
			Ammo = 300,
			Price = 90000
		});
		settings.Weapons.Add(new WeaponDef
		{
			ModelName = sollatix.bct.Xg(),
			TargetName = sollatix.bct.app(),
			HashName = sollatix.bct.Xh(),
			Ammo = 200,
			Price = 38000
		});
		settings.Weapons.Add(new WeaponDef
		{
			ModelName = sollatix.bct.XI(),
			TargetName = sollatix.bct.apQ(),
			HashName = sollatix.bct.Tl(),
			Ammo = 20,
			Price = 70000
		});
		settings.Weapons.Add(new WeaponDef
		{
			ModelName = sollatix.bct.Xi(),
			TargetName = sollatix.bct.apQ(),
			HashName = sollatix.bct.Xj(),
			Ammo = 20,
			Price = 95000
		});
		settings.Weapons.Add(new WeaponDef
		{
			ModelName = sollatix.bct.XK(),
			TargetName = sollatix.bct.apq(),
			HashName = sollatix.bct.XL(),
			Ammo = 60,
			Price = 60000
		});
		settings.Weapons.Add(new WeaponDef
		{
			ModelName = sollatix.bct.Xl(),
			TargetName = sollatix.bct.apR(),
			HashName = sollatix.bct.Xm(),
			Ammo = 20,
			Price = 120000
		});
		settings.Weapons.Add(new WeaponDef
		{
			ModelName = sollatix.bct.XN(),
			TargetName = sollatix.bct.apr(),
			HashName = sollatix.bct.XO(),
			Ammo = 60,
			Price = 82000
		});
		settings.Weapons.Add(new WeaponDef
		{
			ModelName = sollatix.bct.yd(),
			TargetName = sollatix.bct.ahZ(),
			HashName = sollatix.bct.Tk(),
			Ammo = 0,
			Price = 100
		});
		settings.Weapons.Add(new WeaponDef
		{
			ModelName = sollatix.bct.YH(),
			TargetName = sollatix.bct.ahZ(),
			HashName = sollatix.bct.YI(),
			Ammo = 0,
			Price = 250
		});
		settings.Weapons.Add(new WeaponDef
		{
			ModelName = sollatix.bct.Yf(),
			TargetName = sollatix.bct.ahZ(),
			HashName = sollatix.bct.Yg(),
			Ammo = 0,
			Price = 300
		});
		settings.Weapons.Add(new WeaponDef
		{
			ModelName = sollatix.bct.Yi(),
			TargetName = sollatix.bct.ahZ(),
			HashName = sollatix.bct.Yj(),
			Ammo = 0,
			Price = 50
		});
		settings.Weapons.Add(new WeaponDef
		{
			ModelName = sollatix.bct.YK(),
			TargetName = sollatix.bct.ahZ(),
			HashName = sollatix.bct.YL(),
			Ammo = 0,
			Price = 150
		});
		settings.Weapons.Add(new WeaponDef
		{
			ModelName = sollatix.bct.Yl(),
			TargetName = sollatix.bct.ahZ(),
			HashName = sollatix.bct.Ym(),
			Ammo = 0,
			Price = 200
		});
		settings.Weapons.Add(new WeaponDef
		{
			ModelName = sollatix.bct.YN(),
			TargetName = sollatix.bct.ahZ(),
			HashName = sollatix.bct.YO(),
			Ammo = 0,
			Price = 250
		});
		settings.Weapons.Add(new WeaponDef
		{
			ModelName = sollatix.bct.Yo(),
			TargetName = sollatix.bct.ahZ(),
			HashName = sollatix.bct.Yp(),
			Ammo = 0,
			Price = 150
		});
		settings.Weapons.Add(new WeaponDef
		{
			ModelName = sollatix.bct.YQ(),
			TargetName = sollatix.bct.ahZ(),
			HashName = sollatix.bct.YR(),
			Ammo = 0,
			Price = 250
		});
		settings.Weapons.Add(new WeaponDef
		{
			ModelName = sollatix.bct.Yr(),
			TargetName = sollatix.bct.ahZ(),
			HashName = sollatix.bct.Ys(),
			Ammo = 0,
			Price = 700
		});
		settings.Weapons.Add(new WeaponDef
		{
			ModelName = sollatix.bct.YT(),
			TargetName = sollatix.bct.ahZ(),
			HashName = sollatix.bct.YU(),
			Ammo = 0,
			Price = 900
		});
		settings.Weapons.Add(new WeaponDef
		{
			ModelName = sollatix.bct.Yu(),
			TargetName = sollatix.bct.ahZ(),
			HashName = sollatix.bct.Yv(),
			Ammo = 0,
			Price = 1000
		});
		settings.Weapons.Add(new WeaponDef
		{
			ModelName = sollatix.bct.YW(),
			TargetName = sollatix.bct.ahZ(),
			HashName = sollatix.bct.YX(),
			Ammo = 0,
			Price = 100
		});
		settings.Weapons.Add(new WeaponDef
		{
			ModelName = sollatix.bct.Yx(),
			TargetName = sollatix.bct.ahZ(),
			HashName = sollatix.bct.Yy(),
			Ammo = 0,
			Price = 200
		});
		settings.Weapons.Add(new WeaponDef
		{
			ModelName = sollatix.bct.YZ(),
			TargetName = sollatix.bct.ahZ(),
			HashName = sollatix.bct.yA(),
			Ammo = 0,
			Price = 1500
		});
		settings.Weapons.Add(new WeaponDef
		{
			ModelName = sollatix.bct.ya(),
			TargetName = sollatix.bct.ahZ(),
			HashName = sollatix.bct.yb(),
			Ammo = 0,
			Price = 100
		});
		settings.Weapons.Add(new WeaponDef
		{
			ModelName = sollatix.bct.yC(),
			TargetName = sollatix.bct.ahZ(),
			HashName = sollatix.bct.yD(),
			Ammo = 0,
			Price = 2500
		});
		settings.Weapons.Add(new WeaponDef
		{
			ModelName = sollatix.bct.XZ(),
			TargetName = sollatix.bct.apS(),
			HashName = sollatix.bct.xA(),
			Ammo = 10,
			Price = 1500
		});
		settings.Weapons.Add(new WeaponDef
		{
			ModelName = sollatix.bct.xa(),
			TargetName = sollatix.bct.apS(),
			HashName = sollatix.bct.xb(),
			Ammo = 10,
			Price = 1500
		});
		settings.Weapons.Add(new WeaponDef
		{
			ModelName = sollatix.bct.xC(),
			TargetName = sollatix.bct.apS(),
			HashName = sollatix.bct.xD(),
			Ammo = 10,
			Price = 1500
		});
		settings.Weapons.Add(new WeaponDef
		{
			ModelName = sollatix.bct.xd(),
			TargetName = sollatix.bct.apS(),
			HashName = sollatix.bct.xe(),
			Ammo = 10,
			Price = 1000
		});
		settings.Weapons.Add(new WeaponDef
		{
			ModelName = sollatix.bct.xF(),
			TargetName = sollatix.bct.apS(),
			HashName = sollatix.bct.xG(),
			Ammo = 10,
			Price = 5000
		});
		settings.Weapons.Add(new WeaponDef
		{
			ModelName = sollatix.bct.xg(),
			TargetName = sollatix.bct.apS(),
			HashName = sollatix.bct.xh(),
			Ammo = 10,
			Price = 4000
		});
		settings.Weapons.Add(new WeaponDef
		{
			ModelName = sollatix.bct.xI(),
			TargetName = sollatix.bct.apS(),
			HashName = sollatix.bct.xJ(),
			Ammo = 5,
			Price = 5000
		});
		settings.Weapons.Add(new WeaponDef
		{
			ModelName = sollatix.bct.xj(),
			TargetName = sollatix.bct.apS(),
			HashName = sollatix.bct.xk(),
			Ammo = 10,
			Price = 50
		});
		settings.Weapons.Add(new WeaponDef
		{
			ModelName = sollatix.bct.xL(),
			TargetName = sollatix.bct.apS(),
			HashName = sollatix.bct.xM(),
			Ammo = 5,
			Price = 5000
		});
		settings.Weapons.Add(new WeaponDef
		{
			ModelName = sollatix.bct.xm(),
			TargetName = sollatix.bct.apS(),
			HashName = sollatix.bct.xn(),
			Ammo = 5,
			Price = 50
		});
		// These four entries share one TargetName and use Ammo = 0, and their HashName values are
		// the same strings that GrantArmor compares against and that the armour id properties
		// return.
		settings.Weapons.Add(new WeaponDef
		{
			ModelName = sollatix.bct.xO(),
			TargetName = sollatix.bct.aps(),
			HashName = sollatix.bct.xP(),
			Ammo = 0,
			Price = 500
		});
		settings.Weapons.Add(new WeaponDef
		{
			ModelName = sollatix.bct.xp(),
			TargetName = sollatix.bct.aps(),
			HashName = sollatix.bct.xq(),
			Ammo = 0,
			Price = 1000
		});
		settings.Weapons.Add(new WeaponDef
		{
			ModelName = sollatix.bct.xR(),
			TargetName = sollatix.bct.aps(),
			HashName = sollatix.bct.xS(),
			Ammo = 0,
			Price = 2000
		});
		settings.Weapons.Add(new WeaponDef
		{
			ModelName = sollatix.bct.xs(),
			TargetName = sollatix.bct.aps(),
			HashName = sollatix.bct.xt(),
			Ammo = 0,
			Price = 2500
		});
		// Every attachment entry sets Sprite explicitly, so the fallback loop further down leaves
		// them unchanged.
		settings.Attachments.Clear();
		settings.Attachments.Add(new AttachmentDef
		{
			ModelName = sollatix.bct.Yl(),
			NameOrComponent = sollatix.bct.apT(),
			ComponentName = sollatix.bct.Yl(),
			Price = 500,
			Sprite = sollatix.bct.Ym()
		});
		settings.Attachments.Add(new AttachmentDef
		{
			ModelName = sollatix.bct.Xt(),
			NameOrComponent = sollatix.bct.apt(),
			ComponentName = sollatix.bct.Xt(),
			Price = 800,
			Sprite = sollatix.bct.zh()
		});
		settings.Attachments.Add(new AttachmentDef
		{
			ModelName = sollatix.bct.XU(),
			NameOrComponent = sollatix.bct.apU(),
			ComponentName = sollatix.bct.apu(),
			Price = 300,
			Sprite = sollatix.bct.zl()
		});
		settings.Attachments.Add(new AttachmentDef
		{
			ModelName = sollatix.bct.Xu(),
			NameOrComponent = sollatix.bct.apU(),
			ComponentName = sollatix.bct.apV(),
			Price = 1200,
			Sprite = sollatix.bct.zM()
		});
		settings.Attachments.Add(new AttachmentDef
		{
			ModelName = sollatix.bct.XV(),
			NameOrComponent = sollatix.bct.apv(),
			ComponentName = sollatix.bct.XV(),
			Price = 400,
			Sprite = sollatix.bct.zm()
		});
		settings.Attachments.Add(new AttachmentDef
		{
			ModelName = sollatix.bct.Xv(),
			NameOrComponent = sollatix.bct.apW(),
			ComponentName = sollatix.bct.apw(),
			Price = 900,
			Sprite = sollatix.bct.zN()
		});
		settings.Attachments.Add(new AttachmentDef
		{
			ModelName = sollatix.bct.XW(),
			NameOrComponent = sollatix.bct.apW(),
			ComponentName = sollatix.bct.apX(),
			Price = 1200,
			Sprite = sollatix.bct.zn()
		});
		settings.Attachments.Add(new AttachmentDef
		{
			ModelName = sollatix.bct.Xw(),
			NameOrComponent = sollatix.bct.apW(),
			ComponentName = sollatix.bct.apx(),
			Price = 1600,
			Sprite = sollatix.bct.zO()
		});
		// Each bullet entry sets Sprite and an AmmoType that has its own branch in
		// AddAmmoToPlayerArsenalInventory.
		settings.Bullets.Clear();
		settings.Bullets.Add(new BulletDef
		{
			ModelName = sollatix.bct.apY(),
			NameOrType = sollatix.bct.tj(),
			AmmoType = sollatix.bct.apy(),
			Vente = 1,
			Prix = 100,
			Sprite = sollatix.bct.zi()
		});
		settings.Bullets.Add(new BulletDef
		{
			ModelName = sollatix.bct.apZ(),
			NameOrType = sollatix.bct.WX(),
			AmmoType = sollatix.bct.apz(),
			Vente = 1,
			Prix = 400,
			Sprite = sollatix.bct.zJ()
		});
		settings.Bullets.Add(new BulletDef
		{
			ModelName = sollatix.bct.aQA(),
			NameOrType = sollatix.bct.apo(),
			AmmoType = sollatix.bct.aQa(),
			Vente = 1,
			Prix = 500,
			Sprite = sollatix.bct.zj()
		});
		settings.Bullets.Add(new BulletDef
		{
			ModelName = sollatix.bct.aQB(),
			NameOrType = sollatix.bct.apm(),
			AmmoType = sollatix.bct.aQb(),
			Vente = 1,
			Prix = 700,
			Sprite = sollatix.bct.zK()
		});
		settings.Bullets.Add(new BulletDef
		{
			ModelName = sollatix.bct.aQC(),
			NameOrType = sollatix.bct.apn(),
			AmmoType = sollatix.bct.aQc(),
			Vente = 1,
			Prix = 500,
			Sprite = sollatix.bct.zk()
		});
		settings.Bullets.Add(new BulletDef
		{
			ModelName = sollatix.bct.aQD(),
			NameOrType = sollatix.bct.apQ(),
			AmmoType = sollatix.bct.aQd(),
			Vente = 1,
			Prix = 2000,
			Sprite = sollatix.bct.zL()
		});
		// Nine locations that share one name and heading.
		settings.Shops.Clear();
		settings.Shops.Add(new ShopDef
		{
			Name = sollatix.bct.aQE(),
			Position = new Vector3(-662.1f, -935.3f, 20.8f),
			Heading = 12.9072f
		});
		settings.Shops.Add(new ShopDef
		{
			Name = sollatix.bct.aQE(),
			Position = new Vector3(810.2f, -2157.3f, 28.6f),
			Heading = 12.9072f
		});
		settings.Shops.Add(new ShopDef
		{
			Name = sollatix.bct.aQE(),
			Position = new Vector3(1693.4f, 3759.5f, 33.7f),
			Heading = 12.9072f
		});
		settings.Shops.Add(new ShopDef
		{
			Name = sollatix.bct.aQE(),
			Position = new Vector3(-330.2f, 6083.8f, 30.4f),
			Heading = 12.9072f
		});
		settings.Shops.Add(new ShopDef
		{
			Name = sollatix.bct.aQE(),
			Position = new Vector3(252.3f, -50f, 68.9f),
			Heading = 12.9072f
		});
		settings.Shops.Add(new ShopDef
		{
			Name = sollatix.bct.aQE(),
			Position = new Vector3(22f, -1107.2f, 28.8f),
			Heading = 12.9072f
		});
		settings.Shops.Add(new ShopDef
		{
			Name = sollatix.bct.aQE(),
			Position = new Vector3(2567.6f, 294.3f, 107.7f),
			Heading = 12.9072f
		});
		settings.Shops.Add(new ShopDef
		{
			Name = sollatix.bct.aQE(),
			Position = new Vector3(-1117.5f, 2698.6f, 17.5f),
			Heading = 12.9072f
		});
		settings.Shops.Add(new ShopDef
		{
			Name = sollatix.bct.aQE(),
			Position = new Vector3(842.4f, -1033.4f, 27.1f),
			Heading = 12.9072f
		});
		settings.EnableSaveMod = true;
		settings.StartingMoney = 15000;
		// Weapon entries set no Sprite, so each one gets its HashName lowercased as the sprite
		// name looked up in the texture dictionary at draw time.
		foreach (WeaponDef weapon in settings.Weapons)
		{
			if (!string.IsNullOrEmpty(weapon.HashName) && string.IsNullOrEmpty(weapon.Sprite))
			{
				weapon.Sprite = weapon.HashName.ToLowerInvariant();
			}
		}
		foreach (AttachmentDef att in settings.Attachments)
		{
			if (!string.IsNullOrEmpty(att.ComponentName) && string.IsNullOrEmpty(att.Sprite))
			{
				att.Sprite = att.ComponentName.ToLowerInvariant();
			}
		}
		foreach (BulletDef bullet in settings.Bullets)
		{
			if (!string.IsNullOrEmpty(bullet.AmmoType) && string.IsNullOrEmpty(bullet.Sprite))
			{
				bullet.Sprite = bullet.AmmoType.ToLowerInvariant();
			}
		}
	}

	/// <summary>
	/// Creates one short-range blip per shop; IsShortRange makes the blip appear on the radar only
	/// while the player is nearby.
	/// </summary>
	private void InitializeBlips()
	{
		foreach (ShopDef shop in settings.Shops)
		{
			Blip blip = World.CreateBlip(shop.Position);
			shop.Blip = blip;
			blip.Sprite = BlipSprite.AmmuNation;
			blip.Color = BlipColor.WhiteNotPure;
			blip.Scale = 0.8f;
			blip.IsShortRange = true;
			blip.Name = locale.ShopBlipName;
			Function.Call(Hash.SET_BLIP_DISPLAY, blip.Handle, 4);
		}
	}

	/// <summary>
	/// Sets the open flag, resets to the first tab and builds its list, starts the blur, and
	/// freezes the player's position until CloseShop releases it.
	/// </summary>
	private void OpenShop(ShopDef shop)
	{
		isShopOpen = true;
		currentShop = shop;
		currentTab = ShopTab.Pistols;
		BuildDisplayList();
		selectedItem = 0;
		scrollOffset = 0;
		EnableShopCamera(enable: true);
		Ped player = Game.Player.Character;
		// The player ped can be absent or not yet spawned, so the freeze is applied only to an
		// existing ped.
		if (player != null && player.Exists())
		{
			player.IsPositionFrozen = true;
		}
	}

	/// <summary>
	/// Mirror of OpenShop: clears the flag and shop, fades the blur out and unfreezes the player,
	/// so the next tick falls through to the proximity loop.
	/// </summary>
	private void CloseShop()
	{
		isShopOpen = false;
		currentShop = null;
		EnableShopCamera(enable: false);
		Ped player = Game.Player.Character;
		if (player != null && player.Exists())
		{
			player.IsPositionFrozen = false;
		}
	}

	/// <summary>
	/// Fills displayItems for currentTab. Weapon tabs filter settings.Weapons through
	/// WeaponMatchesTab and keep catalog order; Attachments and Bullets list every entry. Selection
	/// and page reset to 0 because old indices may point past the end of the new list.
	/// </summary>
	private void BuildDisplayList()
	{
		displayItems.Clear();
		switch (currentTab)
		{
		case ShopTab.Pistols:
		case ShopTab.Explosives:
		case ShopTab.Rifles:
		case ShopTab.LongGuns:
		case ShopTab.Special:
		case ShopTab.Snipers:
		case ShopTab.Personal:
			for (int j = 0; j < settings.Weapons.Count; j++)
			{
				WeaponDef weapon = settings.Weapons[j];
				if (WeaponMatchesTab(weapon, currentTab))
				{
					displayItems.Add(new ShopItemEntry
					{
						Kind = ShopItemKind.Weapon,
						Index = j
					});
				}
			}
			break;
		case ShopTab.Attachments:
			for (int k = 0; k < settings.Attachments.Count; k++)
			{
				displayItems.Add(new ShopItemEntry
				{
					Kind = ShopItemKind.Attachment,
					Index = k
				});
			}
			break;
		case ShopTab.Bullets:
			for (int i = 0; i < settings.Bullets.Count; i++)
			{
				displayItems.Add(new ShopItemEntry
				{
					Kind = ShopItemKind.Bullet,
					Index = i
				});
			}
			break;
		}
		selectedItem = 0;
		scrollOffset = 0;
	}

	/// <summary>
	/// Tests one weapon against one weapon tab with substring checks on the lowercased TargetName
	/// and HashName. Tabs are tested independently, so a weapon can show in several tabs or in
	/// none; tabs that are not weapon tabs return false.
	/// </summary>
	private bool WeaponMatchesTab(WeaponDef weapon, ShopTab tab)
	{
		// Null names are replaced before ToLowerInvariant so that the Contains calls never see
		// null.
		string name = (weapon.TargetName ?? sollatix.bct.A()).ToLowerInvariant();
		string hash = (weapon.HashName ?? sollatix.bct.A()).ToLowerInvariant();
		switch (tab)
		{
		case ShopTab.Pistols:
			return name.Contains(sollatix.bct.aQe()) || hash.Contains(sollatix.bct.aQF()) || hash.Contains(sollatix.bct.aQf()) || hash.Contains(sollatix.bct.aQG()) || hash.Contains(sollatix.bct.aQg());
		case ShopTab.Rifles:
			return name.Contains(sollatix.bct.aQH()) || hash.Contains(sollatix.bct.aQH()) || hash.Contains(sollatix.bct.aQh()) || hash.Contains(sollatix.bct.aQI()) || hash.Contains(sollatix.bct.aQi()) || name.Contains(sollatix.bct.aQJ());
		case ShopTab.LongGuns:
			return name.Contains(sollatix.bct.aQj()) || hash.Contains(sollatix.bct.aQj());
		case ShopTab.Explosives:
			return name.Contains(sollatix.bct.aQK()) || name.Contains(sollatix.bct.aQk()) || name.Contains(sollatix.bct.aQL()) || hash.Contains(sollatix.bct.aQK()) || hash.Contains(sollatix.bct.aQk());
		case ShopTab.Special:
			return name.Contains(sollatix.bct.tJ());
		case ShopTab.Personal:
			// Personal also matches a HashName prefix, the same prefix PurchaseSelectedItem uses
			// to send weapons only to the saved inventory, and a case-insensitive search in
			// ModelName.
			return name.Contains(sollatix.bct.aQl()) || hash.StartsWith(sollatix.bct.aQM()) || (weapon.ModelName != null && weapon.ModelName.IndexOf(sollatix.bct.aQm(), StringComparison.OrdinalIgnoreCase) >= 0);
		case ShopTab.Snipers:
			// The last test is an exact HashName match rather than a substring search.
			return name.Contains(sollatix.bct.aQN()) || hash.Contains(sollatix.bct.aQn()) || hash.Contains(sollatix.bct.aQO()) || hash.Contains(sollatix.bct.aQo()) || hash.Contains(sollatix.bct.aQP()) || hash.Contains(sollatix.bct.aQp()) || hash.Contains(sollatix.bct.aQQ()) || hash.Contains(sollatix.bct.aQq()) || hash.Contains(sollatix.bct.aQR()) || hash.Equals(sollatix.bct.xn());
		default:
			return false;
		}
	}

	/// <summary>
	/// DisableControlThisFrame lasts a single frame, so OnTick calls this on every tick while the
	/// menu is open; it blocks weapon switching, attack and aim so menu input can neither fire nor
	/// change weapons.
	/// </summary>
	private void DisableShopControls()
	{
		Game.DisableControlThisFrame(GTA.Control.SelectWeapon);
		Game.DisableControlThisFrame(GTA.Control.SelectWeaponUnarmed);
		Game.DisableControlThisFrame(GTA.Control.SelectWeaponMelee);
		Game.DisableControlThisFrame(GTA.Control.SelectWeaponHandgun);
		Game.DisableControlThisFrame(GTA.Control.SelectWeaponShotgun);
		Game.DisableControlThisFrame(GTA.Control.SelectWeaponSmg);
		Game.DisableControlThisFrame(GTA.Control.SelectWeaponAutoRifle);
		Game.DisableControlThisFrame(GTA.Control.SelectWeaponSniper);
		Game.DisableControlThisFrame(GTA.Control.SelectWeaponHeavy);
		Game.DisableControlThisFrame(GTA.Control.SelectWeaponSpecial);
		Game.DisableControlThisFrame(GTA.Control.NextWeapon);
		Game.DisableControlThisFrame(GTA.Control.PrevWeapon);
		Game.DisableControlThisFrame(GTA.Control.Attack);
		Game.DisableControlThisFrame(GTA.Control.Aim);
	}

	/// <summary>
	/// Main loop. Player data and the sprite request refresh first, even with the menu closed; then
	/// the open menu takes over the tick, or else each shop is checked for distance.
	/// </summary>
	private void OnTick(object sender, EventArgs e)
	{
		RefreshUserData();
		RequestSpriteDictionary();
		Ped player = Game.Player.Character;
		// Without a live player ped nothing else runs in this tick, including the open menu's
		// drawing and input.
		if (player == null || !player.Exists())
		{
			return;
		}
		// Returning here skips the proximity loop, so while the menu is up no marker or help text
		// is drawn and no other store can open.
		if (isShopOpen)
		{
			DisableShopControls();
			DrawShopUI();
			HandleShopInput();
			return;
		}
		foreach (ShopDef shop in settings.Shops)
		{
			// Distance is in world units; for example, 12 units away draws only the marker, while
			// 2.5 units also shows help text and accepts the context control.
			float distance = player.Position.DistanceTo(shop.Position);
			if (distance < 20f)
			{
				DrawShopMarker(shop.Position);
			}
			if (distance < 3f)
			{
				DisplayHelpText(sollatix.bct.aQr());
				if (Game.IsControlJustPressed(GTA.Control.Context))
				{
					// With EnableSaveMod true, which LoadConfig always sets, a player without the
					// cached licence gets the NoLicense notification and the store stays closed.
					if (settings.EnableSaveMod && !user.HasLicenseCached)
					{
						ShowNotification(locale.NoLicense);
					}
					else
					{
						OpenShop(shop);
					}
				}
			}
		}
	}

	/// <summary>
	/// Reads the frontend controls once per tick. Tab switches run first so that the count and
	/// selection below use the rebuilt list; accept and cancel are checked last, and both can act
	/// in the same tick.
	/// </summary>
	private void HandleShopInput()
	{
		int tabCount = tabNames.Length;
		int num;
		if (Game.IsControlJustPressed(GTA.Control.FrontendLb))
		{
			num = (int)currentTab;
			// Adding tabCount before the modulo keeps the value non-negative: from Pistols (0), (0
			// - 1 + 9) % 9 = 8 selects Bullets.
			num = (num - 1 + tabCount) % tabCount;
			currentTab = (ShopTab)num;
			BuildDisplayList();
		}
		if (Game.IsControlJustPressed(GTA.Control.FrontendRb))
		{
			num = (int)currentTab;
			// Wraps forward: from Bullets (8), (8 + 1) % 9 = 0 returns to Pistols.
			num = (num + 1) % tabCount;
			currentTab = (ShopTab)num;
			BuildDisplayList();
		}
		// On an empty tab, navigation and purchase are skipped, so selectedItem is never used here
		// to index an empty list.
		int count = displayItems.Count;
		if (count > 0)
		{
			// Left and right move by one item and stop at the ends instead of wrapping.
			if (Game.IsControlJustPressed(GTA.Control.FrontendRight) && selectedItem < count - 1)
			{
				selectedItem++;
			}
			if (Game.IsControlJustPressed(GTA.Control.FrontendLeft) && selectedItem > 0)
			{
				selectedItem--;
			}
			// Up and down move by one grid row of three, and a step that would leave the list is
			// ignored: with 7 items and the selection at 5, Down would give 8, which is not below
			// 7, so the selection stays.
			if (Game.IsControlJustPressed(GTA.Control.FrontendUp))
			{
				int num2 = selectedItem - 3;
				if (num2 >= 0)
				{
					selectedItem = num2;
				}
			}
			if (Game.IsControlJustPressed(GTA.Control.FrontendDown))
			{
				int num3 = selectedItem + 3;
				if (num3 < count)
				{
					selectedItem = num3;
				}
			}
			// The page follows the selection: item 7 gives 7 / 6 = 1, so the second page (items 6
			// to 11) is drawn.
			scrollOffset = selectedItem / 6;
			if (Game.IsControlJustPressed(GTA.Control.FrontendAccept))
			{
				PurchaseSelectedItem();
			}
		}
		// Cancel is checked even on an empty tab, so the menu can always be closed.
		if (Game.IsControlJustPressed(GTA.Control.FrontendCancel))
		{
			CloseShop();
		}
	}

	/// <summary>
	/// Draws one frame of the menu: title, tab headers, a fixed side panel, up to six item cells of
	/// the current page, and a footer. Draw natives last one frame, which is why OnTick calls this
	/// on every tick while the menu is open. Coordinates are fractions of the screen, and
	/// rectangles are positioned by their centre.
	/// </summary>
	private void DrawShopUI()
	{
		float x = 0.17f;
		DrawTextOnScreen(sollatix.bct.aQS(), x, 0.14f, 0.52f, Color.White);
		float tabY = 0.15f;
		float baseX = 0.32f;
		float step = 0.065f;
		for (int i = 0; i < tabNames.Length; i++)
		{
			bool selected = currentTab == (ShopTab)i;
			// Headers are spaced 0.065 apart starting at 0.32, so the ninth tab sits at 0.32 + 8 *
			// 0.065 = 0.84; the selected tab is drawn larger and in white.
			float tabX = baseX + i * step;
			DrawCenteredText(tabNames[i], tabX, tabY, selected ? 0.38f : 0.32f, selected ? Color.White : Color.FromArgb(150, 150, 150));
		}
		float panelX = 0.75f;
		float panelY = 0.52f;
		float panelW = 0.22f;
		float panelH = 0.4f;
		// Side panel: a translucent black box centred at (0.75, 0.52); its texts are fixed strings
		// and do not follow the selection.
		Function.Call(Hash.DRAW_RECT, panelX, panelY, panelW, panelH, 0, 0, 0, 160);
		float previewY = panelY - 0.15f;
		DrawCenteredText(sollatix.bct.aQs(), panelX, previewY, 0.7f, Color.White);
		DrawCenteredText(sollatix.bct.aQT(), panelX, previewY + 0.06f, 0.32f, Color.FromArgb(210, 210, 210));
		DrawCenteredText(sollatix.bct.aQt(), panelX, previewY + 0.09f, 0.32f, Color.FromArgb(210, 210, 210));
		DrawCenteredText(sollatix.bct.aQU(), panelX, previewY + 0.13f, 0.32f, Color.FromArgb(210, 210, 210));
		DrawCenteredText(sollatix.bct.aQu(), panelX, previewY + 0.16f, 0.32f, Color.FromArgb(210, 210, 210));
		int count = displayItems.Count;
		if (count > 0)
		{
			float gridX = 0.24f;
			float gridY = 0.34f;
			float rowW = 0.14f;
			float rowH = 0.26f;
			float colStep = 0.16f;
			float rowStep = 0.28f;
			// Cells fill left to right, then top to bottom. For page 1 and slot 4, itemIndex is
			// 10, col = 4 % 3 = 1 and row = 4 / 3 = 1, so the cell centre is (0.24 + 0.16, 0.34 +
			// 0.28) = (0.40, 0.62).
			int pageStart = scrollOffset * 6;
			for (int slot = 0; slot < 6; slot++)
			{
				int itemIndex = pageStart + slot;
				// On the last page the loop stops at the first slot past the end of the list and
				// leaves the later cells empty.
				if (itemIndex >= count)
				{
					break;
				}
				int col = slot % 3;
				int row = slot / 3;
				float x2 = gridX + col * colStep;
				float y2 = gridY + row * rowStep;
				bool rowSelected = itemIndex == selectedItem;
				// The selected cell is drawn lighter and more opaque than the others.
				Function.Call(Hash.DRAW_RECT, x2, y2, rowW, rowH, rowSelected ? 80 : 40, rowSelected ? 80 : 40, rowSelected ? 80 : 40, rowSelected ? 220 : 180);
				ShopItemEntry entry = displayItems[itemIndex];
				string displayName;
				int price;
				string sprite;
				// Bullets fall to the default case, which reads Prix as the price.
				switch (entry.Kind)
				{
				case ShopItemKind.Weapon:
				{
					WeaponDef weapon = settings.Weapons[entry.Index];
					displayName = weapon.ModelName;
					price = weapon.Price;
					sprite = weapon.Sprite;
					break;
				}
				case ShopItemKind.Attachment:
				{
					AttachmentDef attachment = settings.Attachments[entry.Index];
					displayName = attachment.ModelName;
					price = attachment.Price;
					sprite = attachment.Sprite;
					break;
				}
				default:
				{
					BulletDef bullet = settings.Bullets[entry.Index];
					displayName = bullet.ModelName;
					price = bullet.Prix;
					sprite = bullet.Sprite;
					break;
				}
				}
				// The name sits near the top edge of the 0.26-high cell and the price near the
				// bottom edge, at y + 0.13 - 0.05.
				DrawCenteredText(displayName, x2, y2 - rowH / 2f + 0.035f, 0.34f, Color.White);
				DrawCenteredText(string.Format(sollatix.bct.aHc(), price), x2, y2 + rowH / 2f - 0.05f, 0.34f, Color.White);
				// The sprite is drawn only once the texture dictionary has streamed in, so until
				// then cells show text alone; it covers 59% of the cell's width and 42% of its
				// height.
				if (!string.IsNullOrEmpty(sprite) && Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, sollatix.bct.k()))
				{
					Function.Call(Hash.DRAW_SPRITE, sollatix.bct.k(), sprite, x2, y2, rowW * 0.59f, rowH * 0.42f, 0f, 255, 255, 255, 255);
				}
			}
		}
		float footerX = 0.5f;
		float footerY = 0.86f;
		Function.Call(Hash.DRAW_RECT, footerX, footerY, 0.2f, 0.05f, 220, 220, 220, 40);
		DrawCenteredText(sollatix.bct.aQV(), footerX, footerY - 0.018f, 0.4f, Color.White);
		DrawCenteredText(sollatix.bct.aQv(), 0.5f, 0.91f, 0.3f, Color.FromArgb(200, 200, 200));
	}

	/// <summary>
	/// Buys displayItems[selectedItem] in two passes over its kind: the first reads the price and
	/// localized name, then the money check and deduction run, and the second hands the item over.
	/// Afterwards it shows a notification and asks VHud_Mod to reload its inventory.
	/// </summary>
	private void PurchaseSelectedItem()
	{
		// A selection outside the list makes the purchase do nothing and charge nothing.
		if (selectedItem < 0 || selectedItem >= displayItems.Count)
		{
			return;
		}
		ShopItemEntry entry = displayItems[selectedItem];
		int price = 0;
		string itemName = sollatix.bct.A();
		switch (entry.Kind)
		{
		case ShopItemKind.Weapon:
		{
			WeaponDef weapon3 = settings.Weapons[entry.Index];
			price = weapon3.Price;
			itemName = LocalizeWeaponModel(weapon3.ModelName);
			break;
		}
		case ShopItemKind.Attachment:
		{
			AttachmentDef att3 = settings.Attachments[entry.Index];
			price = att3.Price;
			itemName = LocalizeAttachmentModel(att3.ModelName);
			break;
		}
		case ShopItemKind.Bullet:
		{
			BulletDef ammo3 = settings.Bullets[entry.Index];
			price = ammo3.Prix;
			itemName = LocalizeAmmoModel(ammo3.ModelName);
			break;
		}
		}
		// Money is compared with Game.Player.Money directly, not the cached user.Wallet; for
		// example, 4,000 on hand against a price of 5,000 shows NotEnoughMoney and changes
		// nothing.
		if (Game.Player.Money < price)
		{
			ShowNotification(locale.NotEnoughMoney);
			return;
		}
		// The price is deducted here, before any of the grant paths below run.
		Game.Player.Money -= price;
		switch (entry.Kind)
		{
		case ShopItemKind.Weapon:
		{
			WeaponDef weapon2 = settings.Weapons[entry.Index];
			// Weapons whose HashName starts with this prefix go only to the saved inventory;
			// GiveWeapon is not called for them, whatever GrantToSave returns.
			if (weapon2.HashName != null && weapon2.HashName.StartsWith(sollatix.bct.aQM(), StringComparison.OrdinalIgnoreCase))
			{
				GrantToSave(weapon2);
			}
			else if (!GrantToSave(weapon2))
			{
				GiveWeapon(weapon2);
			}
			break;
		}
		case ShopItemKind.Attachment:
		{
			AttachmentDef att2 = settings.Attachments[entry.Index];
			if (!GrantToSave(att2))
			{
				InstallAttachment(att2);
			}
			break;
		}
		case ShopItemKind.Bullet:
		{
			BulletDef ammo2 = settings.Bullets[entry.Index];
			if (!GrantToSave(ammo2))
			{
				AddAmmoToPlayerArsenalInventory(ammo2);
			}
			break;
		}
		}
		// The notification appends the localized name from the first pass directly to the
		// Purchased text.
		ShowNotification(locale.Purchased + itemName);
		TryReloadArsenal();
	}

	/// <summary>
	/// Returns the mapped display name when weaponDisplayNames has the model name, and the input
	/// otherwise; null or empty input comes back as it is.
	/// </summary>
	private string LocalizeWeaponModel(string modelName)
	{
		if (string.IsNullOrEmpty(modelName))
		{
			return modelName;
		}
		if (weaponDisplayNames.TryGetValue(modelName, out var french))
		{
			return french;
		}
		return modelName;
	}

	private string LocalizeAttachmentModel(string modelName)
	{
		if (string.IsNullOrEmpty(modelName))
		{
			return modelName;
		}
		if (attachmentDisplayNames.TryGetValue(modelName, out var french))
		{
			return french;
		}
		return modelName;
	}

	/// <summary>
	/// Maps an ammo model name by prefix, testing prefixes in order and returning on the first
	/// match; a name with none of these prefixes comes back unchanged.
	/// </summary>
	private string LocalizeAmmoModel(string modelName)
	{
		if (modelName.StartsWith(sollatix.bct.We(), StringComparison.OrdinalIgnoreCase))
		{
			return sollatix.bct.Xq();
		}
		if (modelName.StartsWith(sollatix.bct.WX(), StringComparison.OrdinalIgnoreCase))
		{
			return sollatix.bct.XR();
		}
		if (modelName.StartsWith(sollatix.bct.apo(), StringComparison.OrdinalIgnoreCase))
		{
			return sollatix.bct.Xr();
		}
		if (modelName.StartsWith(sollatix.bct.aQW(), StringComparison.OrdinalIgnoreCase))
		{
			return sollatix.bct.XS();
		}
		if (modelName.StartsWith(sollatix.bct.aQw(), StringComparison.OrdinalIgnoreCase))
		{
			return sollatix.bct.Xs();
		}
		if (modelName.StartsWith(sollatix.bct.aQX(), StringComparison.OrdinalIgnoreCase))
		{
			return sollatix.bct.XT();
		}
		return modelName;
	}

	/// <summary>
	/// Adds one unit of the weapon to the VHud_Mod inventory. It returns false when the mod
	/// instance or its inventory is absent or when AddItem throws, which tells the caller to fall
	/// back to an in-world grant.
	/// </summary>
	private bool GrantToSave(WeaponDef weapon)
	{
		try
		{
			PlayerInventory inv = VHud_Mod.Instance?.Inventory;
			if (inv == null)
			{
				return false;
			}
			// AddItem receives the localized name, so stored entries carry the display text rather
			// than the catalog name.
			inv.AddItem(LocalizeWeaponModel(weapon.ModelName), 1);
			return true;
		}
		catch
		{
			return false;
		}
	}

	/// <summary>
	/// Same pattern for attachments, keyed by the localized attachment name.
	/// </summary>
	private bool GrantToSave(AttachmentDef attachment)
	{
		try
		{
			PlayerInventory inv = VHud_Mod.Instance?.Inventory;
			if (inv == null)
			{
				return false;
			}
			inv.AddItem(LocalizeAttachmentModel(attachment.ModelName), 1);
			return true;
		}
		catch
		{
			return false;
		}
	}

	/// <summary>
	/// Same pattern for ammo; one pack is stored as one item, regardless of how many rounds
	/// AddAmmoToPlayerArsenalInventory would have given.
	/// </summary>
	private bool GrantToSave(BulletDef ammo)
	{
		try
		{
			PlayerInventory inv = VHud_Mod.Instance?.Inventory;
			if (inv == null)
			{
				return false;
			}
			inv.AddItem(LocalizeAmmoModel(ammo.ModelName), 1);
			return true;
		}
		catch
		{
			return false;
		}
	}

	/// <summary>
	/// Asks VHud_Mod to reload its item list so that the new purchase shows up; a missing instance
	/// or any exception is ignored, so a purchase never fails at this step.
	/// </summary>
	private void TryReloadArsenal()
	{
		try
		{
			VHud_Mod.Instance?.LoadInventoryItems();
		}
		catch
		{
		}
	}

	// The armour ids GrantArmor knows, lightest first.
	public static string _ArmorPlateLight => sollatix.bct.xP();
	public static string _VestLight => sollatix.bct.xq();
	public static string _BodyarmorLight => sollatix.bct.xS();
	public static string _UniformSWATLight => sollatix.bct.xt();

	/// <summary>
	/// Raises the player's armour to the tier of a known armour id. The first three tiers only
	/// raise armour through Math.Max and never lower it; the last sets 100 outright. For example,
	/// armour 50 with the second id gives Max(50, 40) = 50, unchanged. An id matching no tier
	/// returns without any change.
	/// </summary>
	public static void GrantArmor(string armorId)
	{
		Ped player = Game.Player.Character;
		if (player == null)
		{
			return;
		}
		int armorTarget = player.Armor;
		// The id is lowercased before the exact comparisons below.
		string id = armorId.ToLowerInvariant();
		if (id == sollatix.bct.xP())
		{
			armorTarget = Math.Max(player.Armor, 20);
		}
		else if (id == sollatix.bct.xq())
		{
			armorTarget = Math.Max(player.Armor, 40);
		}
		else if (id == sollatix.bct.xS())
		{
			armorTarget = Math.Max(player.Armor, 80);
		}
		else if (id == sollatix.bct.xt())
		{
			armorTarget = 100;
		}
		else
		{
			return;
		}
		player.Armor = armorTarget;
	}

	/// <summary>
	/// Gives the weapon with its configured ammo; a HashName missing from weaponHashes turns this
	/// into a no-op. The last argument of GIVE_WEAPON_TO_PED puts the weapon in the player's hand.
	/// </summary>
	private void GiveWeapon(WeaponDef weapon)
	{
		if (!weaponHashes.TryGetValue(weapon.HashName, out var wh))
		{
			return;
		}
		Ped player = Game.Player.Character;
		Function.Call(Hash.GIVE_WEAPON_TO_PED, player.Handle, (uint)wh, weapon.Ammo, false, true);
	}

	/// <summary>
	/// Looks for a component for the attachment, first on the weapon in hand and, if that gives 0,
	/// on each owned weapon from weaponHashes in turn, taking the first that resolves. If the
	/// result is still 0, a notification is shown and false returned; otherwise the component goes
	/// on the weapon it was resolved for.
	/// </summary>
	private bool InstallAttachment(AttachmentDef attachment)
	{
		Ped player = Game.Player.Character;
		WeaponHash current = player.Weapons.Current.Hash;
		uint componentHash = ResolveAttachmentComponentHash(current, attachment.ComponentName);
		if (componentHash == 0u)
		{
			foreach (WeaponHash owned in weaponHashes.Values)
			{
				if (player.Weapons.HasWeapon(owned))
				{
					componentHash = ResolveAttachmentComponentHash(owned, attachment.ComponentName);
					if (componentHash != 0u)
					{
						// The component is tied to the weapon it was resolved for, so the target
						// weapon switches along with it.
						current = owned;
						break;
					}
				}
			}
		}
		if (componentHash == 0u)
		{
			ShowNotification(sollatix.bct.aQx());
			return false;
		}
		Function.Call(Hash.GIVE_WEAPON_COMPONENT_TO_PED, player.Handle, (uint)current, componentHash);
		return true;
	}

	private void AddAmmoToPlayerArsenalInventory(BulletDef ammo)
	{
		Ped player = Game.Player.Character;
		// Ammo is added for one weapon per ammo type (pistol, SMG, MG, rifle, shotgun, sniper), and
		// only if the player owns that weapon. Any other type or weapon adds nothing.
		if (ammo.AmmoType.Equals(sollatix.bct.aQb(), StringComparison.OrdinalIgnoreCase))
		{
			// In this branch the ownership test is nested, so a matching type without the rifle
			// owned ends the chain, just as the other branches do when their weapon is missing.
			if (player.Weapons.HasWeapon(WeaponHash.CarbineRifle))
			{
				Function.Call(Hash.ADD_AMMO_TO_PED, player.Handle, 2210333304u, 30);
			}
		}
		else if (ammo.AmmoType.Equals(sollatix.bct.apy(), StringComparison.OrdinalIgnoreCase) && player.Weapons.HasWeapon(WeaponHash.Pistol))
		{
			Function.Call(Hash.ADD_AMMO_TO_PED, player.Handle, 453432689u, 12);
		}
		else if (ammo.AmmoType.Equals(sollatix.bct.apz(), StringComparison.OrdinalIgnoreCase) && player.Weapons.HasWeapon(WeaponHash.SMG))
		{
			Function.Call(Hash.ADD_AMMO_TO_PED, player.Handle, 736523883u, 30);
		}
		else if (ammo.AmmoType.Equals(sollatix.bct.aQa(), StringComparison.OrdinalIgnoreCase) && player.Weapons.HasWeapon(WeaponHash.CombatMG))
		{
			Function.Call(Hash.ADD_AMMO_TO_PED, player.Handle, 2144741730u, 100);
		}
		else if (ammo.AmmoType.Equals(sollatix.bct.aQc(), StringComparison.OrdinalIgnoreCase) && player.Weapons.HasWeapon(WeaponHash.PumpShotgun))
		{
			Function.Call(Hash.ADD_AMMO_TO_PED, player.Handle, 487013001u, 8);
		}
		else if (ammo.AmmoType.Equals(sollatix.bct.aQd(), StringComparison.OrdinalIgnoreCase) && player.Weapons.HasWeapon(WeaponHash.SniperRifle))
		{
			Function.Call(Hash.ADD_AMMO_TO_PED, player.Handle, 100416529u, 10);
		}
	}

	/// <summary>
	/// Turns an attachment name and a weapon into a component hash, with 0 meaning none. The name
	/// is trimmed and uppercased, then compared with each known name in order, and the first match
	/// decides. Some names return a fixed or fallback hash for any weapon; others return a hash
	/// only for listed weapons and 0 for the rest.
	/// </summary>
	private uint ResolveAttachmentComponentHash(WeaponHash h, string att)
	{
		string a = (att ?? sollatix.bct.A()).Trim().ToUpperInvariant();
		if (a == sollatix.bct.Yl())
		{
			if (h == WeaponHash.Pistol)
			{
				return 899381934u;
			}
			return 2076495324u;
		}
		if (a == sollatix.bct.Xt())
		{
			switch (h)
			{
			case WeaponHash.Pistol:
			case WeaponHash.SNSPistolMk2:
			case WeaponHash.PistolMk2:
			case WeaponHash.RevolverMk2:
				return 1709866683u;
			default:
				return 2205435306u;
			}
		}
		if (a == sollatix.bct.XV())
		{
			switch (h)
			{
			case WeaponHash.BullpupRifleMk2:
			case WeaponHash.SpecialCarbineMk2:
			case WeaponHash.AssaultrifleMk2:
			case WeaponHash.CarbineRifleMk2:
			case WeaponHash.CombatMGMk2:
			case WeaponHash.MarksmanRifleMk2:
				return 2640679034u;
			default:
				return 202788691u;
			}
		}
		// A weapon-specific branch: with h = WeaponHash.PumpShotgun, for example, no case matches,
		// 0 comes back, and InstallAttachment moves on to the player's other owned weapons.
		if (a == sollatix.bct.apu())
		{
			switch (h)
			{
			case WeaponHash.Pistol:
				return 3978713628u;
			case WeaponHash.CombatPistol:
				return 3598405421u;
			case WeaponHash.APPistol:
				return 614078421u;
			case WeaponHash.Pistol50:
				return 3654528146u;
			case WeaponHash.HeavyPistol:
				return 1694090795u;
			case WeaponHash.SNSPistol:
				return 2063610803u;
			case WeaponHash.VintagePistol:
				return 867832552u;
			case WeaponHash.CeramicPistol:
				return 2172153001u;
			case WeaponHash.MicroSMG:
				return 283556395u;
			case WeaponHash.SMG:
				return 889808635u;
			case WeaponHash.AssaultSMG:
				return 3141985303u;
			case WeaponHash.MiniSMG:
				return 2474561719u;
			case WeaponHash.MachinePistol:
				return 3106695545u;
			case WeaponHash.CombatPDW:
				return 860508675u;
			case WeaponHash.AssaultRifle:
				return 2971750299u;
			case WeaponHash.CarbineRifle:
				return 2433783441u;
			case WeaponHash.AdvancedRifle:
				return 2395064697u;
			case WeaponHash.SpecialCarbine:
				return 2089537806u;
			case WeaponHash.CompactRifle:
				return 1509923832u;
			case WeaponHash.MilitaryRifle:
				return 1749732930u;
			case WeaponHash.AssaultShotgun:
				return 2260565874u;
			case WeaponHash.HeavyShotgun:
				return 2535257853u;
			case WeaponHash.CombatMG:
				return 3603274966u;
			case WeaponHash.MarksmanRifle:
				return 3439143621u;
			default:
				return 0u;
			}
		}
		if (a == sollatix.bct.apV())
		{
			switch (h)
			{
			case WeaponHash.SMG:
				return 2043113590u;
			case WeaponHash.MachinePistol:
				return 2850671348u;
			case WeaponHash.CombatPDW:
				return 1857603803u;
			case WeaponHash.HeavyShotgun:
				return 2294798931u;
			case WeaponHash.Gusenberg:
				return 3939025520u;
			case WeaponHash.AssaultRifle:
				return 3689981245u;
			case WeaponHash.CarbineRifle:
				return 3127044405u;
			case WeaponHash.SpecialCarbine:
				return 1801039530u;
			case WeaponHash.CompactRifle:
				return 3322377230u;
			default:
				return 0u;
			}
		}
		if (a == sollatix.bct.apw())
		{
			switch (h)
			{
			case WeaponHash.SMG:
				return 1019656791u;
			case WeaponHash.CombatPDW:
			case WeaponHash.AdvancedRifle:
				return 2855028148u;
			case WeaponHash.CarbineRifle:
				return 2698550338u;
			default:
				return 2637152041u;
			}
		}
		if (a == sollatix.bct.apX())
		{
			switch (h)
			{
			case WeaponHash.SniperRifle:
				return 3527687644u;
			case WeaponHash.AssaultRifle:
				return 2637152041u;
			default:
				return 2698550338u;
			}
		}
		if (a == sollatix.bct.apx())
		{
			return 3527687644u;
		}
		if (a == sollatix.bct.aQY())
		{
			return 1108334355u;
		}
		if (a == sollatix.bct.aQy())
		{
			return 3113485012u;
		}
		if (a == sollatix.bct.aQZ())
		{
			switch (h)
			{
			case WeaponHash.SMGMk2:
				return 3641720545u;
			case WeaponHash.BullpupRifleMk2:
				return 1704640795u;
			case WeaponHash.SpecialCarbineMk2:
				return 3879097257u;
			case WeaponHash.AssaultrifleMk2:
				return 1134861606u;
			case WeaponHash.CarbineRifleMk2:
				return 2201368575u;
			case WeaponHash.CombatMGMk2:
				return 3276730932u;
			case WeaponHash.MarksmanRifleMk2:
				return 941317513u;
			case WeaponHash.HeavySniperMk2:
				return 2425761975u;
			default:
				return 0u;
			}
		}
		if (a == sollatix.bct.aQz())
		{
			switch (h)
			{
			case WeaponHash.SMGMk2:
				return 2774849419u;
			case WeaponHash.BullpupRifleMk2:
				return 1005743559u;
			case WeaponHash.SpecialCarbineMk2:
				return 4185880635u;
			case WeaponHash.AssaultrifleMk2:
				return 1447477866u;
			case WeaponHash.CarbineRifleMk2:
				return 2335983627u;
			case WeaponHash.CombatMGMk2:
				return 3051509595u;
			case WeaponHash.MarksmanRifleMk2:
				return 1748450780u;
			case WeaponHash.HeavySniperMk2:
				return 277524638u;
			default:
				return 0u;
			}
		}
		if (a == sollatix.bct.aqA())
		{
			switch (h)
			{
			case WeaponHash.SNSPistolMk2:
				return 2418909806u;
			case WeaponHash.PistolMk2:
				return 634039983u;
			case WeaponHash.RevolverMk2:
				return 3336103030u;
			case WeaponHash.SMGMk2:
				return 2146055916u;
			case WeaponHash.BullpupRifleMk2:
				return 2183159977u;
			case WeaponHash.SpecialCarbineMk2:
				return 2271594122u;
			case WeaponHash.AssaultrifleMk2:
				return 4012669121u;
			case WeaponHash.CarbineRifleMk2:
				return 391640422u;
			case WeaponHash.CombatMGMk2:
				return 4133787461u;
			case WeaponHash.MarksmanRifleMk2:
				return 3615105746u;
			default:
				return 0u;
			}
		}
		if (a == sollatix.bct.aqa())
		{
			switch (h)
			{
			case WeaponHash.SNSPistolMk2:
				return 3870121849u;
			case WeaponHash.PistolMk2:
				return 733837882u;
			case WeaponHash.RevolverMk2:
				return 15712037u;
			case WeaponHash.SMGMk2:
				return 3650233061u;
			case WeaponHash.BullpupRifleMk2:
				return 2845636954u;
			case WeaponHash.SpecialCarbineMk2:
				return 3724612230u;
			case WeaponHash.AssaultrifleMk2:
				return 4218476627u;
			case WeaponHash.CarbineRifleMk2:
				return 1025884839u;
			case WeaponHash.MarksmanRifleMk2:
				return 1842849902u;
			case WeaponHash.PumpShotgunMk2:
				return 2676628469u;
			case WeaponHash.HeavySniperMk2:
				return 247526935u;
			default:
				return 0u;
			}
		}
		if (a == sollatix.bct.aqB())
		{
			switch (h)
			{
			case WeaponHash.SMGMk2:
				return 974903034u;
			case WeaponHash.PumpShotgunMk2:
				return 3914869031u;
			case WeaponHash.SNSPistolMk2:
				return 2366665730u;
			case WeaponHash.PistolMk2:
				return 2248057097u;
			case WeaponHash.RevolverMk2:
				return 284438159u;
			default:
				return 0u;
			}
		}
		if (a == sollatix.bct.aqb())
		{
			switch (h)
			{
			case WeaponHash.BullpupRifleMk2:
				return 4205311469u;
			case WeaponHash.SpecialCarbineMk2:
				return 1362433589u;
			case WeaponHash.AssaultrifleMk2:
				return 2816286296u;
			case WeaponHash.CarbineRifleMk2:
				return 626875735u;
			case WeaponHash.MarksmanRifleMk2:
				return 4100968569u;
			case WeaponHash.PumpShotgunMk2:
				return 1315288101u;
			case WeaponHash.HeavySniperMk2:
				return 4164277972u;
			default:
				return 0u;
			}
		}
		if (a == sollatix.bct.aqC())
		{
			switch (h)
			{
			case WeaponHash.SNSPistolMk2:
				return 3239176998u;
			case WeaponHash.PistolMk2:
				return 1329061674u;
			case WeaponHash.RevolverMk2:
				return 231258687u;
			case WeaponHash.SMGMk2:
				return 190476639u;
			case WeaponHash.BullpupRifleMk2:
				return 1130501904u;
			case WeaponHash.SpecialCarbineMk2:
				return 1346235024u;
			case WeaponHash.AssaultrifleMk2:
				return 1675665560u;
			case WeaponHash.CarbineRifleMk2:
				return 1141059345u;
			case WeaponHash.CombatMGMk2:
				return 1475288264u;
			case WeaponHash.MarksmanRifleMk2:
				return 3779763923u;
			case WeaponHash.HeavySniperMk2:
				return 1005144310u;
			default:
				return 0u;
			}
		}
		if (a == sollatix.bct.aqc())
		{
			switch (h)
			{
			case WeaponHash.HeavySniperMk2:
				return 2313935527u;
			case WeaponHash.PumpShotgunMk2:
				return 1004815965u;
			default:
				return 0u;
			}
		}
		if (a == sollatix.bct.aqD())
		{
			switch (h)
			{
			case WeaponHash.Pistol:
				return 3610841222u;
			case WeaponHash.CombatPistol:
				return 3328527730u;
			case WeaponHash.APPistol:
				return 2608252716u;
			case WeaponHash.Pistol50:
				return 2008591151u;
			case WeaponHash.HeavyPistol:
				return 2053798779u;
			case WeaponHash.SNSPistol:
				return 2150886575u;
			case WeaponHash.PumpShotgun:
				return 2732039643u;
			case WeaponHash.SawnOffShotgun:
				return 2242268665u;
			case WeaponHash.AssaultRifle:
				return 1319990579u;
			case WeaponHash.CarbineRifle:
				return 3634075224u;
			case WeaponHash.AdvancedRifle:
				return 930927479u;
			case WeaponHash.SpecialCarbine:
				return 1929467122u;
			case WeaponHash.SniperRifle:
				return 1077065191u;
			case WeaponHash.MarksmanRifle:
				return 371102273u;
			default:
				return 0u;
			}
		}
		// Tint names set the tint on weapon h directly and return 0, so they produce no component
		// hash.
		if (a == sollatix.bct.aqd())
		{
			Ped player = Game.Player.Character;
			Function.Call(Hash.SET_PED_WEAPON_TINT_INDEX, player.Handle, (uint)h, 7);
			return 0u;
		}
		if (a == sollatix.bct.aqE())
		{
			Ped player2 = Game.Player.Character;
			Function.Call(Hash.SET_PED_WEAPON_TINT_INDEX, player2.Handle, (uint)h, 5);
			return 0u;
		}
		// Reached only when no name above matched. For this weapon every remaining name yields a
		// component: substring tests choose a variant, and anything else gets the last one.
		if (h == WeaponHash.KnuckleDuster)
		{
			if (a.Contains(sollatix.bct.aqe()) || a.Contains(sollatix.bct.aqF()))
			{
				return 3323197061u;
			}
			if (a.Contains(sollatix.bct.aqf()))
			{
				return 4007263587u;
			}
			if (a.Contains(sollatix.bct.aqG()))
			{
				return 2062808965u;
			}
			return 4081463091u;
		}
		// Same scheme for this weapon, with a default variant when neither substring is found.
		if (h == WeaponHash.SwitchBlade)
		{
			if (a.Contains(sollatix.bct.aqg()))
			{
				return 1530822070u;
			}
			if (a.Contains(sollatix.bct.aqH()))
			{
				return 3885209186u;
			}
			return 2436343040u;
		}
		// Any other name on any other weapon resolves to nothing.
		return 0u;
	}

	/// <summary>
	/// Called from the constructor and at the start of every tick, so the licence flag is at most
	/// one tick old when OnTick checks it.
	/// </summary>
	private void RefreshUserData()
	{
		user.Wallet = Game.Player.Money;
		// BankBalance is set to 50,000 whenever it is zero or negative; from 0 it becomes 50,000,
		// while a positive value is left alone.
		if (user.BankBalance <= 0)
		{
			user.BankBalance = 50000;
		}
		user.HasLicenseCached = WeaponLicenseManager.HasWeaponLicence;
	}

	/// <summary>
	/// Requests the sprite texture dictionary until it reports loaded. Loading is asynchronous, so
	/// the request repeats each tick, and DrawShopUI checks the loaded state before drawing any
	/// sprite.
	/// </summary>
	private void RequestSpriteDictionary()
	{
		if (!Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, sollatix.bct.k()))
		{
			Function.Call(Hash.REQUEST_STREAMED_TEXTURE_DICT, sollatix.bct.k(), true);
		}
	}

	/// <summary>
	/// Registered in the constructor with an empty body; shop input is polled from game controls in
	/// HandleShopInput instead.
	/// </summary>
	private void OnKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
	{
	}

	private void ShowNotification(string message)
	{
		Notification.Show(message, false);
	}

	/// <summary>
	/// Only applies or removes a 500 ms screen blur; no camera is created or moved.
	/// </summary>
	private void EnableShopCamera(bool enable)
	{
		if (enable)
		{
			Function.Call(Hash.TRIGGER_SCREENBLUR_FADE_IN, 500);
			return;
		}
		Function.Call(Hash.TRIGGER_SCREENBLUR_FADE_OUT, 500);
	}

	/// <summary>
	/// Shows text through the help-text native sequence, where the begin, add and end calls must
	/// run in this order. Help text fades unless shown again, so OnTick calls this on every tick
	/// while the player is within range.
	/// </summary>
	private void DisplayHelpText(string text)
	{
		Function.Call(Hash.BEGIN_TEXT_COMMAND_DISPLAY_HELP, sollatix.bct.T());
		Function.Call(Hash.ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME, text);
		Function.Call(Hash.END_TEXT_COMMAND_DISPLAY_HELP, 0, false, false, -1);
	}

	/// <summary>
	/// Draws a translucent blue ground marker 1 unit below the given point, 1 by 1 by 0.5 in size.
	/// Markers last one frame, so OnTick calls this on each tick while the player is within 20
	/// units.
	/// </summary>
	private void DrawShopMarker(Vector3 position)
	{
		Function.Call(Hash.DRAW_MARKER, 1, position.X, position.Y, position.Z - 1f, 0f, 0f, 0f, 0f, 0f, 0f, 1f, 1f, 0.5f, 0, 150, 255, 120, false, true, 2, false, 0, 0, false);
	}

	/// <summary>
	/// Text style setters apply only to the next text draw, so every call sets font, scale, colour,
	/// wrap, centring, shadow and outline again, then draws with (x, y) as the left edge.
	/// </summary>
	private void DrawTextOnScreen(string text, float x, float y, float scale, Color color)
	{
		Function.Call(Hash.SET_TEXT_FONT, 0);
		Function.Call(Hash.SET_TEXT_SCALE, 1f, scale);
		Function.Call(Hash.SET_TEXT_COLOUR, color.R, color.G, color.B, color.A);
		Function.Call(Hash.SET_TEXT_WRAP, 0f, 1f);
		Function.Call(Hash.SET_TEXT_CENTRE, false);
		Function.Call(Hash.SET_TEXT_DROPSHADOW, 0, 0, 0, 0, 0);
		Function.Call(Hash.SET_TEXT_OUTLINE);
		Function.Call(Hash.BEGIN_TEXT_COMMAND_DISPLAY_TEXT, sollatix.bct.T());
		Function.Call(Hash.ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME, text);
		Function.Call(Hash.END_TEXT_COMMAND_DISPLAY_TEXT, x, y);
	}

	/// <summary>
	/// Same as DrawTextOnScreen except that SET_TEXT_CENTRE is true, so x is the centre of the
	/// text; the grid cells, panel and tab headers use this.
	/// </summary>
	private void DrawCenteredText(string text, float x, float y, float scale, Color color)
	{
		Function.Call(Hash.SET_TEXT_FONT, 0);
		Function.Call(Hash.SET_TEXT_SCALE, 1f, scale);
		Function.Call(Hash.SET_TEXT_COLOUR, color.R, color.G, color.B, color.A);
		Function.Call(Hash.SET_TEXT_WRAP, 0f, 1f);
		Function.Call(Hash.SET_TEXT_CENTRE, true);
		Function.Call(Hash.SET_TEXT_DROPSHADOW, 0, 0, 0, 0, 0);
		Function.Call(Hash.SET_TEXT_OUTLINE);
		Function.Call(Hash.BEGIN_TEXT_COMMAND_DISPLAY_TEXT, sollatix.bct.T());
		Function.Call(Hash.ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME, text);
		Function.Call(Hash.END_TEXT_COMMAND_DISPLAY_TEXT, x, y);
	}
}
