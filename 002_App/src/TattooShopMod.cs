/*
 * A game script that builds the tattoo shop data, marks each shop on the map with a blip and works
 * out which tattoos the player ped already shows. The constructor loads settings, fills the data
 * through dataStore, runs LoadTattoos, creates one blip per shop and only then attaches OnTick to
 * Tick and OnSavePermanentTattoos to Aborted. LoadTattoos puts each tattoo on the player by itself
 * and records it when the clothing component for its zone reports a nonzero texture variation. The
 * pack loader pair walks one item per call through every collection in tattoos. ClassifyFec maps a
 * name to one of the category strings by substring tests.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GTA;
using GTA.Math;
using GTA.Native;

public partial class TattooShopMod : Script
{
    private const float PickerNextDropOffset = 8f;
    private const float PickerNextDropSpacing = 1.1f;

    /// <summary>
    /// True only when the ped's model hash equals one of three model constants; a null or no longer
    /// existing ped gives false rather than throwing.
    /// </summary>
    private bool PlayerIsMale(Ped p)
    {
        if (p == null || !p.Exists()) return false;
        int mh = p.Model.Hash;
        return mh == _CHAR_FREEMODE_MALE || mh == _CHAR_FREEMODE_FEMALE || mh == _CHAR_ADDON_MALE;
    }
    private bool isActive;
    private Dictionary<string, List<Tattoo>> tattoos, badtattoos;
    private Ped player;
    private Camera cameraFront;
    private bool entering;
    private TattooShop closestTattooShop;
    private Chair closestChair;
    private bool changingSex;
    private bool playerSexIsMale;
    private ScriptSettings settings;
    private int lastModelHash, belvobexIdx;
    private bool belvobexDone;
    private int colorstyle;
    private int selectedIndex;
    private int scrollOffset;
    private const int MaxVisibleItems = 12;
    // State that has no readable name elsewhere: preview on, data loaded, menu pending, menu opened, clothes
    // saved; shop and chair index; zone tab; tattoos by zone tab; the owned list as last saved; saved clothes.
    private bool isPreviewOn, isDataLoaded, isMenuPending, menuWasOpened, isAppearanceSaved;
    private int selectedShopIndex, selectedChairIndex, selectedZoneIndex;
    private Dictionary<string, List<Tattoo>> tattoosByZone;
    private List<TattooEntry> lastSavedEntries;
    private readonly Dictionary<int, Tuple<int, int>> originalComponents = new Dictionary<int, Tuple<int, int>>(), originalProps = new Dictionary<int, Tuple<int, int>>();

    /// <summary>
    /// No null check: the caller must pass a live ped.
    /// </summary>
    private bool IsPlayerBusy(Ped ped) => ped.IsDead || ped.IsInVehicle();
    // The shops and the zone lists are built in the ctor (dataStore); nothing is left for these to do.
    private void SetupTattooShop() { }
    private void BELVOBEX_OnComplete() { }
    /// <summary>
    /// Only clears the pending flag; no menu work happens here.
    /// </summary>
    private void ProcessPendingMenu() => isMenuPending = false;

    private string FormatNumber(int value)
    {
        // The value is passed as argument {0} to the format string that pa.qs.GJ() returns.
        return string.Format(pa.qs.GJ(), value);
    }

    /// <summary>
    /// Compares in order, by Collection and Texture only: [(A,1),(B,2)] against [(B,2),(A,1)] gives
    /// false. Any null argument gives false, even when both are null.
    /// </summary>
    private static bool SameEntries(List<TattooEntry> first, List<TattooEntry> second)
    {
        if (first == null || second == null) return false;
        if (first.Count != second.Count) return false;
        for (int i = 0; i < first.Count; i++)
        {
            if (first[i].Collection != second[i].Collection || first[i].Texture != second[i].Texture)
                return false;
        }
        return true;
    }

    private bool playerHasRealBlockedTattoos = true;
    private List<TattooEntry> playerOwnedRealEntries = new List<TattooEntry>();

    private readonly Dictionary<string, string> freemodeWhitelistDlcs = new Dictionary<string, string> {
        { pa.qs.Gj(), pa.qs.GK() },
        { pa.qs.Gk(), pa.qs.GL() },
        { pa.qs.Gl(), pa.qs.GM() },
        { pa.qs.Gm(), pa.qs.GN() }
    };
    /// <summary>
    /// Two offsets that differ mainly in height: Z is +0.4 in the first and -0.6 in the second.
    /// </summary>
    private readonly Vector3[] DefaultCamOffsets = new[] {
        new Vector3(0.0f, -0.2f, 0.4f),
        new Vector3(0.0f, -0.205f, -0.6f)
    };

    /// <summary>
    /// Under each of two keys, ped component ids 3, 4, 6, 8 and 11 map to an int pair. For example,
    /// the second key maps component 11 to (101, 1).
    /// </summary>
    private readonly Dictionary<string, Dictionary<int, Tuple<int, int>>> collectionMap
        = new Dictionary<string, Dictionary<int, Tuple<int, int>>> {
            {
                pa.qs.Gn(),
                new Dictionary<int, Tuple<int, int>> {
                    {3,  new Tuple<int,int>(15, 0)},
                    {8,  new Tuple<int,int>(15, 0)},
                    {11, new Tuple<int,int>(91, 0)},
                    {4,  new Tuple<int,int>(14, 0)},
                    {6,  new Tuple<int,int>(34, 0)}
                }
            },
            {
                pa.qs.GO(),
                new Dictionary<int, Tuple<int, int>> {
                    {3,  new Tuple<int,int>(15, 0)},
                    {8,  new Tuple<int,int>(34, 0)},
                    {11, new Tuple<int,int>(101, 1)},
                    {4,  new Tuple<int,int>(16, 0)},
                    {6,  new Tuple<int,int>(0, 0)}
                }
            }
        };

    private readonly Dictionary<string, string> zones = new Dictionary<string, string> {
        { pa.qs.Go(), pa.qs.GP() },
        { pa.qs.Gp(), pa.qs.L() },
        { pa.qs.GQ(), pa.qs.Gq() },
        { pa.qs.GR(), pa.qs.Gr() },
        { pa.qs.GS(), pa.qs.Gs() },
        { pa.qs.GT(), pa.qs.Gt() },
        { pa.qs.GU(), pa.qs.Gu() }
    };

    private List<TattooShop> tattooShops = new List<TattooShop>();
    private Dictionary<string, List<Tattoo>> dlcTattoos = new Dictionary<string, List<Tattoo>>();
    private List<TattooEntry> playerPackTattoos = new List<TattooEntry>();

    private int playerHeadTat = -1;
    private int playerBodyTat = -1;

    private Dictionary<int, Tuple<int, int>> browsedHeadEntry = new Dictionary<int, Tuple<int, int>>();
    private Dictionary<int, Tuple<int, int>> browsedBodyEntry = new Dictionary<int, Tuple<int, int>>();

    private string activeFecName = pa.qs.M();

    /// <summary>
    /// Holds exactly the seven strings that ClassifyFec can return, with GX as the fallback.
    /// </summary>
    private string[] fecCategories = new[] {
        pa.qs.B(), pa.qs.ac(),
        pa.qs.GV(), pa.qs.Gv(), pa.qs.GW(), pa.qs.Gw(), pa.qs.GX()
    };

    public TattooShopMod()
    {
        settings = ScriptSettings.Load(pa.qs.Gx());
        // tattoos has no value at its declaration, and LoadTattoos enumerates it, so it must be
        // filled before that call.
        dataStore();
        LoadTattoos();

        foreach (TattooShop tattooShop in tattooShops)
        {
            Blip blip = World.CreateBlip(tattooShop.Position);
            blip.Sprite = BlipSprite.TattooParlor;
            blip.Color = BlipColor.Red;
            blip.Scale = 0.7f;
            blip.IsShortRange = true;
            // Tested once per blip and only here: when the player's model passes PlayerIsMale,
            // alpha 0 makes the blip invisible while it still exists.
            if (PlayerIsMale(Game.Player.Character))
            {
                Function.Call(Hash.SET_BLIP_ALPHA, blip.Handle, 0);
            }
        }

        lastModelHash = Game.Player.Character.Model.Hash;

        Tick += OnTick;
        Aborted += OnSavePermanentTattoos;
    }

    /// <summary>
    /// Uses First, which throws if tattoos has no collections. Here belvobexDone acts as a running
    /// flag: true means the loader is active.
    /// </summary>
    private void BELVOBEX_StartPackLoader()
    {
        // The index is reset before the name changes, so the first step starts at item 0 of the
        // first key.
        belvobexIdx = 0;
        activeFecName = System.Linq.Enumerable.First(tattoos.Keys);
        belvobexDone = true;
    }

    private void BELVOBEX_PackLoaderStep()
    {
        if (!belvobexDone) return;
        // The key list is rebuilt on every call, and the position is found again by name through
        // IndexOf.
        var __k = System.Linq.Enumerable.ToList(tattoos.Keys);
        int __idx = __k.IndexOf(activeFecName);
        var __lst = tattoos[activeFecName];
        // A collection with N items takes N+1 calls: N calls that raise the index, then one that
        // moves on. With A holding 2 items and B holding 0, the calls go 0→1, 1→2, switch to B,
        // then finish, which is four calls.
        if (belvobexIdx < __lst.Count)
        {
            belvobexIdx++;
            return;
        }
        __idx++;
        if (__idx < __k.Count) { activeFecName = __k[__idx]; belvobexIdx = 0; return; }
        // Clearing the flag makes every later call return at once until StartPackLoader runs
        // again.
        belvobexDone = false;
        BELVOBEX_OnComplete();
    }

    private void LoadTattoos()
    {
        Ped ped = Game.Player.Character;

        playerPackTattoos.Clear();

        foreach (string collection in tattoos.Keys)
        {
            uint lhs = (uint)Game.GenerateHash(collection);
            List<Tattoo> lst = tattoos[collection];
            for (int i = 0; i < lst.Count; i++)
            {
                uint rhs = (uint)Game.GenerateHash(lst[i].NameHash);
                // Clearing before each apply means only this one tattoo is on the ped while its
                // component is tested.
                Function.Call(Hash.CLEAR_PED_DECORATIONS, ped.Handle);
                Function.Call(Hash._SET_PED_DECORATION, ped.Handle, lhs, rhs);
                int componentId = 0;
                string zone = lst[i].Zone;
                // Six zone strings map to components 0, 11, 3, 3, 4 and 4 in that order. Any other
                // zone falls through to 11.
                if (!(zone == pa.qs.GY()))
                {
                    if (!(zone == pa.qs.Gy()))
                    {
                        if (!(zone == pa.qs.GZ()))
                        {
                            if (!(zone == pa.qs.Gz()))
                            {
                                if (!(zone == pa.qs.gA()))
                                {
                                    if (!(zone == pa.qs.ga())) { componentId = 11; }
                                    else { componentId = 4; }
                                }
                                else { componentId = 4; }
                            }
                            else { componentId = 3; }
                        }
                        else { componentId = 3; }
                    }
                    else { componentId = 11; }
                }
                else { componentId = 0; }
                if (Function.Call<int>(Hash.GET_PED_TEXTURE_VARIATION, ped.Handle, componentId) != 0)
                {
                    // Texture is stored 1-based, so the item at index 0 is recorded as Texture 1.
                    playerPackTattoos.Add(new TattooEntry { Collection = collection, Texture = i + 1 });
                }
                // Decorations are cleared again after each test, so the ped is left with none once
                // the loop ends.
                Function.Call(Hash.CLEAR_PED_DECORATIONS, ped.Handle);
            }
        }

        BELVOBEX_OnComplete();
    }

    private string ClassifyFec(string fecName)
    {
        // A null or empty name goes straight to the fallback category.
        if (string.IsNullOrEmpty(fecName)) return pa.qs.GX();
        // The name is upper-cased with the invariant culture before the substring tests, so the
        // tests do not depend on the current culture.
        string upper = fecName.ToUpperInvariant();

        // Tests run in order and the first match wins. A name that contains both an early and a
        // later substring gets the early category.
        if (upper.Contains(pa.qs.gB())) return pa.qs.B();
        if (upper.Contains(pa.qs.gb())) return pa.qs.B();
        if (upper.Contains(pa.qs.gC()) || upper.Contains(pa.qs.gc())) return pa.qs.GV();
        if (upper.Contains(pa.qs.gD()) || upper.Contains(pa.qs.gd())) return pa.qs.Gv();
        if (upper.Contains(pa.qs.gE()) || upper.Contains(pa.qs.ge())) return pa.qs.GW();
        if (upper.Contains(pa.qs.gF()) || upper.Contains(pa.qs.gf())) return pa.qs.Gw();
        if (upper.Contains(pa.qs.gG()) || upper.Contains(pa.qs.gg()) ||
            upper.Contains(pa.qs.gH()) || upper.Contains(pa.qs.gh()) ||
            upper.Contains(pa.qs.gI())) return pa.qs.ac();

        // Nothing matched, so the result is the same fallback as for an empty name.
        return pa.qs.GX();
    }
}
