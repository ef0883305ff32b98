/*
 * Runs as a game script that sells wearable pieces at the stores in JewelleryConfig.Stores. Each
 * tick it hides the store blips for three ped models, watches for a change of player ped or model,
 * and opens a menu when the player presses Context within 1.5 units of a store. OpenShop copies
 * currentSelection into originalSelection and pendingSelection, freezes the ped and switches to a
 * scripted camera. Menu clicks edit pendingSelection through SetComponent, which records undo
 * snapshots and dresses the ped; buying charges for changed, unowned pieces, records them in the
 * owned-items file and saves the selection per character, while cancelling or walking away puts
 * the opening look back. Presets are kept per character in numbered settings sections and can be
 * previewed, applied, saved and deleted from a side panel.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using GTA;
using GTA.Math;
using GTA.Native;

public class JewelleryShop : Script
{
    /// <summary>
    /// Settings file for prices, the saved selection and presets; owned items live in the separate
    /// file named by pa.qs.FS().
    /// </summary>
    private string settingsPath = pa.qs.eW();
    /// <summary>
    /// Makes the first OnTick call RestoreOutfit once, apart from the delayed restore that follows
    /// a character change.
    /// </summary>
    private bool firstTick = true;
    /// <summary>
    /// The three hashes are computed once for the type; IsRestrictedModel compares the player's
    /// model against them.
    /// </summary>
    private static readonly int restrictedModelA = Game.GenerateHash(pa.qs.Y());
    private static readonly int restrictedModelB = Game.GenerateHash(pa.qs.y());
    private static readonly int restrictedModelC = Game.GenerateHash(pa.qs.Z());
    /// <summary>
    /// Distance of the camera behind the ped; UpdateCamera keeps it between 1.0 and 5.0, and
    /// OpenShop does not reset it, so a zoom carries over to the next visit.
    /// </summary>
    private float cameraDistance = 2.5f;
    /// <summary>
    /// False for a null or non-existent ped; a true result makes OnTick hide every blip and skip
    /// the rest of the tick.
    /// </summary>
    private bool IsRestrictedModel(Ped ped)
    {
        if (ped == null || !ped.Exists())
        {
            return false;
        }
        int hash = ped.Model.Hash;
        return hash == restrictedModelA || hash == restrictedModelB || hash == restrictedModelC;
    }
    /// <summary>
    /// Set by OpenShop and destroyed by CloseShop; UpdateCamera dereferences it, so that must only
    /// run while isEditing is true.
    /// </summary>
    private Camera shopCamera = null;
    /// <summary>
    /// cameraLookAt is where the camera aims now and cameraLookTarget where it is heading;
    /// UpdateCamera closes 15% of the gap between them per tick.
    /// </summary>
    private Vector3 cameraLookAt = Vector3.Zero;
    private Vector3 cameraLookTarget = Vector3.Zero;
    /// <summary>
    /// While true, SetComponent edits pendingSelection and pushes undo snapshots; while false it
    /// edits currentSelection with no undo.
    /// </summary>
    private bool isEditing = false;
    /// <summary>
    /// lastCursorX and isDragging carry a mouse drag across ticks so UpdateCamera can turn the ped
    /// by the cursor's movement.
    /// </summary>
    private float lastCursorX = 0f;
    private bool isDragging = false;
    /// <summary>
    /// Heading of the ped when the shop was opened.
    /// </summary>
    private float savedHeading = 0f;
    /// <summary>
    /// Fixed Z of the camera, 0.7 above the ped's position at OpenShop, so rotating and zooming
    /// move the camera only horizontally.
    /// </summary>
    private float cameraHeight = 0f;
    /// <summary>
    /// Each entry is a full deep copy of pendingSelection taken before one change; CloseShop clears
    /// the stack.
    /// </summary>
    private Stack<Dictionary<string, ComponentData>> undoStack = new Stack<Dictionary<string, ComponentData>>();
    /// <summary>
    /// Deep copy of currentSelection made at OpenShop; null until the first opening. It decides
    /// which rows show a price and is what a cancelled visit restores.
    /// </summary>
    private Dictionary<string, ComponentData> originalSelection = null;
    /// <summary>
    /// Working copy edited during a visit; buying or closing without restore moves it into
    /// currentSelection.
    /// </summary>
    private Dictionary<string, ComponentData> pendingSelection = new Dictionary<string, ComponentData>();
    /// <summary>
    /// Offsets from the ped's position that the camera looks at, keyed by MenuCategory.CameraFocus;
    /// OpenShop and UpdateCamera use zero for an unknown key, and FocusCamera ignores one.
    /// </summary>
    private Dictionary<string, Vector3> focusOffsets = new Dictionary<string, Vector3>
    {
        { pa.qs.B(), new Vector3(0f, 0f, 0.6f) },
        { pa.qs.fH(), new Vector3(0f, 0f, 0.2f) },
        { pa.qs.ak(), new Vector3(0f, 0f, -0.4f) },
        { pa.qs.al(), new Vector3(0f, 0f, -0.8f) },
        { pa.qs.fh(), new Vector3(0f, 0f, 0.2f) },
        { pa.qs.fI(), new Vector3(0f, 0f, 0.2f) }
    };
    /// <summary>
    /// LoadPrices, run from the constructor, overwrites each entry with the settings value or 100
    /// when none is stored, so these figures hold only until then.
    /// </summary>
    private readonly Dictionary<string, int> prices = new Dictionary<string, int>
    {
        { pa.qs.fi(), 100 },
        { pa.qs.fJ(), 75 },
        { pa.qs.fj(), 500 },
        { pa.qs.fK(), 250 }
    };
    /// <summary>
    /// Maps each selection key to a slot type string and slot id; all four use the type pa.qs.am(),
    /// which SetComponent handles with the ped prop natives. The ids match propSlotIds.
    /// </summary>
    private Dictionary<string, Tuple<string, int>> slotMappings = new Dictionary<string, Tuple<string, int>>
    {
        { pa.qs.fi(), Tuple.Create(pa.qs.am(), 1) },
        { pa.qs.fJ(), Tuple.Create(pa.qs.am(), 2) },
        { pa.qs.fj(), Tuple.Create(pa.qs.am(), 6) },
        { pa.qs.fK(), Tuple.Create(pa.qs.am(), 7) }
    };
    private bool isShopOpen = false;
    /// <summary>
    /// The look the player owns and wears, one mutable ComponentData per key; InitializeSelection
    /// starts every key at item -1, which means an empty slot.
    /// </summary>
    private Dictionary<string, ComponentData> currentSelection = new Dictionary<string, ComponentData>();
    /// <summary>
    /// Name of the preset last applied; the presets panel draws that entry with a green bar.
    /// </summary>
    private string activePresetName;
    /// <summary>
    /// True when a preset entry was hovered on the previous frame, so the frame the hover ends can
    /// call RestorePendingLook once.
    /// </summary>
    private bool presetPreviewActive;
    private bool showPresets = false;
    /// <summary>
    /// One blip per store, in JewelleryConfig.Stores order; OnTick sets their alpha every tick.
    /// </summary>
    private List<Blip> storeBlips = new List<Blip>();
    /// <summary>
    /// Menu row with keyboard focus; the up and down handlers keep it within 0 to count - 1.
    /// </summary>
    private int selectedIndex = 0;
    /// <summary>
    /// How far the row list is scrolled, in screen units; EnsureSelectedVisible snaps it to whole
    /// 0.12 rows.
    /// </summary>
    private float scrollOffset = 0f;
    /// <summary>
    /// Read only by the exit prompt; DrawMenu writes its 0.01 left edge as a literal.
    /// </summary>
    private const float MenuLeft = 0.01f;
    /// <summary>
    /// Picks the category list in menuCategories and is matched against store.ShopType to find the
    /// discount.
    /// </summary>
    private string shopType = pa.qs.fk();
    /// <summary>
    /// Each MenuCategory pairs a label, a selection key and a camera focus key; the first two rows
    /// share the focus key pa.qs.B() and the last two pa.qs.fH().
    /// </summary>
    private Dictionary<string, List<MenuCategory>> menuCategories = new Dictionary<string, List<MenuCategory>> {
    {
        pa.qs.fk(),
        new List<MenuCategory>
        {
          new MenuCategory(pa.qs.fa(), pa.qs.fi(), pa.qs.B()),
          new MenuCategory(pa.qs.fB(), pa.qs.fJ(), pa.qs.B()),
          new MenuCategory(pa.qs.fL(), pa.qs.fj(), pa.qs.fH()),
          new MenuCategory(pa.qs.fl(), pa.qs.fK(), pa.qs.fH())
        }
    }
};
    /// <summary>
    /// Bought pieces per numeric slot id, as (drawable, texture) pairs; a slot with nothing bought
    /// has no entry at all.
    /// </summary>
    private readonly Dictionary<int, HashSet<(int drawableId, int textureId)>> ownedItems = new Dictionary<int, HashSet<(int, int)>>();
    /// <summary>
    /// Suffix of the sections that hold the saved selection and the presets; OnTick updates it when
    /// the player ped or model changes.
    /// </summary>
    private string characterKey = pa.qs.cl();
    /// <summary>
    /// Reads one int per slotMappings key from the section pa.qs.A() of settingsPath, using 100
    /// when a key is absent.
    /// </summary>
    private void LoadPrices()
    {
        var settings = GTA.ScriptSettings.Load(settingsPath);
        foreach (string key in slotMappings.Keys)
        {
            int defaultPrice = 100;
            int price = settings.GetValue<int>(pa.qs.A(), key, defaultPrice);
            prices[key] = price;
        }
    }
    /// <summary>
    /// Builds the same text as GetCharacterKey from the current player, keyed by gender tag and
    /// model hash, so every ped sharing a model shares its owned items; a null player yields model
    /// 0.
    /// </summary>
    private string GetCharacterSuffix()
    {
        Ped player = Game.Player.Character;
        int currentModel = (player?.Model.Hash) ?? 0;
        int maleModel = new Model(pa.qs.I()).Hash;
        int femaleModel = new Model(pa.qs.i()).Hash;
        string gender = currentModel == maleModel ? pa.qs.cN() : (currentModel == femaleModel ? pa.qs.cm() : pa.qs.cM());
        return string.Format(pa.qs.cn(), gender, currentModel);
    }
    /// <summary>
    /// Section of the owned-items file for the current character: the fixed prefix from pa.qs.aP()
    /// plus GetCharacterSuffix.
    /// </summary>
    private string GetOwnedSection()
    {
        return pa.qs.aP() + GetCharacterSuffix();
    }
    /// <summary>
    /// Reads "drawable,texture" entries separated by ';'; an entry without exactly two integer
    /// parts is skipped. Example: "3,0;5,1;x" yields (3,0) and (5,1).
    /// </summary>
    private static IEnumerable<(int drawableId, int textureId)> ParsePairs(string text)
    {
        if (string.IsNullOrWhiteSpace(text))
            yield break;
        string[] entries = text.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
        foreach (string item in entries)
        {
            string[] parts = item.Split(new char[] { ',' });
            if (parts.Length == 2 && int.TryParse(parts[0], out int drawableId) && int.TryParse(parts[1], out int textureId))
            {
                yield return (drawableId, textureId);
            }
        }
    }
    /// <summary>
    /// Sorting by drawable, then texture, makes the same set always produce the same text, whatever
    /// order the HashSet enumerates in.
    /// </summary>
    private static string FormatPairs(IEnumerable<(int drawableId, int textureId)> pairs)
    {
        return string.Join(pa.qs.aq(), pairs.OrderBy(p => p.drawableId).ThenBy(p => p.textureId).Select(p => string.Format(pa.qs.PD(), p.drawableId, p.textureId)));
    }
    /// <summary>
    /// Rebuilds ownedItems from the file named by pa.qs.FS(), reading one key per slot number
    /// formatted through pa.qs.aQ(); a slot gets a set only when at least one valid pair is read.
    /// </summary>
    private void LoadOwnedItems()
    {
        ownedItems.Clear();
        var settings = GTA.ScriptSettings.Load(pa.qs.FS());
        string section = GetOwnedSection();
        // Slots 0 to 9 are read, which covers the ids 1, 2, 6 and 7 in propSlotIds.
        for (int slot = 0; slot < 10; slot++)
        {
            string value = settings.GetValue(section, string.Format(pa.qs.aQ(), slot), null);
            if (!string.IsNullOrWhiteSpace(value))
            {
                foreach (var pair in ParsePairs(value))
                {
                    if (!ownedItems.ContainsKey(slot))
                    {
                        ownedItems[slot] = new HashSet<(int drawableId, int textureId)>();
                    }
                    ownedItems[slot].Add(pair);
                }
            }
        }
    }
    /// <summary>
    /// Writes every non-empty slot set under the current character's section and saves the file; an
    /// empty set writes nothing, so whatever that key held stays.
    /// </summary>
    private void SaveOwnedItems()
    {
        var settings = GTA.ScriptSettings.Load(pa.qs.FS());
        string section = GetOwnedSection();
        foreach (var entry in ownedItems)
        {
            string value = FormatPairs(entry.Value);
            if (!string.IsNullOrEmpty(value))
            {
                settings.SetValue(section, string.Format(pa.qs.aQ(), entry.Key), value);
            }
        }
        settings.Save();
    }
    /// <summary>
    /// A negative drawable, an empty slot, counts as owned, so removing a piece costs nothing; a
    /// key missing from propSlotIds counts as not owned.
    /// </summary>
    private bool IsOwned(string key, int drawableId, int textureId)
    {
        if (drawableId < 0) return true;
        if (!propSlotIds.TryGetValue(key, out int slot)) return false;
        if (!ownedItems.TryGetValue(slot, out var owned)) return false;
        return owned.Contains((drawableId, textureId));
    }
    /// <summary>
    /// Uses the same guards as IsOwned; HashSet.Add returns false for a pair already held, so
    /// buying it again writes nothing to disk.
    /// </summary>
    private void MarkOwned(string key, int drawableId, int textureId)
    {
        if (drawableId < 0) return;
        if (!propSlotIds.TryGetValue(key, out int slot)) return;
        if (!ownedItems.ContainsKey(slot))
            ownedItems[slot] = new HashSet<(int, int)>();
        if (ownedItems[slot].Add((drawableId, textureId)))
            SaveOwnedItems();
    }
    /// <summary>
    /// Owned items, the default selection and prices load first, then the character-tracking fields
    /// are seeded from the current ped; LoadPresets runs last because its section names need
    /// characterKey.
    /// </summary>
    public JewelleryShop()
    {
        Tick += OnTick;
        KeyDown += OnKeyDown;
        Aborted += OnAborted;
        LoadOwnedItems();
        InitializeSelection();
        LoadPrices();
        CreateStoreBlips();
        // Seeding these makes the first tick see no character change and starts the 10 s restore
        // delay from script start.
        characterChangeTime = Game.GameTime;
        Ped player = Game.Player.Character;
        lastPedHandle = (player != null ? player.Handle : 0);
        lastModelHash = (player != null ? player.Model.Hash : 0);
        characterKey = GetCharacterKey(player);
        LoadPresets();
    }
    /// <summary>
    /// Opens the on-screen keyboard and yields to the game each frame while its status is 0 (still
    /// editing); status 1 returns the typed text, any other status returns null. The title argument
    /// is not passed to the native.
    /// </summary>
    private string GetKeyboardInput(string title, string defaultText = "", int maxLength = 20)
    {
        Function.Call(Hash.DISPLAY_ONSCREEN_KEYBOARD, 1, pa.qs.ar(), pa.qs.M(), defaultText, pa.qs.M(), pa.qs.M(), pa.qs.M(), maxLength);
        while (Function.Call<int>(Hash.UPDATE_ONSCREEN_KEYBOARD) == 0)
        {
            Script.Yield();
        }
        if (Function.Call<int>(Hash.UPDATE_ONSCREEN_KEYBOARD) == 1)
        {
            return Function.Call<string>(Hash.GET_ONSCREEN_KEYBOARD_RESULT);
        }
        return null;
    }
    /// <summary>
    /// DefaultItem -1 lets DrawMenu step a row down to -1, an empty slot, and is what RestoreOutfit
    /// falls back to when no saved value exists.
    /// </summary>
    private void InitializeSelection()
    {
        currentSelection[pa.qs.fi()] = new ComponentData { Item = -1, Texture = 0, DefaultItem = -1, DefaultTexture = 0 };
        currentSelection[pa.qs.fJ()] = new ComponentData { Item = -1, Texture = 0, DefaultItem = -1, DefaultTexture = 0 };
        currentSelection[pa.qs.fj()] = new ComponentData { Item = -1, Texture = 0, DefaultItem = -1, DefaultTexture = 0 };
        currentSelection[pa.qs.fK()] = new ComponentData { Item = -1, Texture = 0, DefaultItem = -1, DefaultTexture = 0 };
    }
    /// <summary>
    /// Adds one short-range blip per store and rolls each store's discount, which stays fixed until
    /// the script is loaded again.
    /// </summary>
    private void CreateStoreBlips()
    {
        foreach (var store in JewelleryConfig.Stores)
        {
            Blip blip = World.CreateBlip(store.Coords);
            blip.IsShortRange = true;
            blip.Sprite = (BlipSprite)617;
            blip.Color = (BlipColor)5;
            blip.Scale = 0.7f;
            blip.Name = pa.qs.fM();
            Random random = new Random();
            // Half the time no discount; otherwise Next(10, 51) gives 10 to 50 percent inclusive.
            store.DiscountPercent = (random.Next(0, 2) == 1) ? random.Next(10, 51) : 0;
            storeBlips.Add(blip);
        }
    }
    /// <summary>
    /// While editing, skips a change that sets a field to its present value, pushes a deep copy of
    /// pendingSelection, then writes the field; outside editing it writes currentSelection
    /// directly. Either way it then dresses the ped from the selection it wrote.
    /// </summary>
    private void SetComponent(string key, string field, int value)
    {
        if (isEditing)
        {
            // The field string pa.qs.H() selects Item and pa.qs.h() selects Texture; the early
            // returns keep a click that changes nothing off the undo stack.
            if (field == pa.qs.H() && pendingSelection[key].Item == value)
            {
                return;
            }
            if (field == pa.qs.h() && pendingSelection[key].Texture == value)
            {
                return;
            }
            // The snapshot builds new ComponentData objects because the objects in
            // pendingSelection are changed in place below; a shallow copy would change along with
            // them.
            undoStack.Push(pendingSelection.ToDictionary(kv => kv.Key, kv => new ComponentData
            {
                Item = kv.Value.Item,
                Texture = kv.Value.Texture,
                DefaultItem = kv.Value.DefaultItem,
                DefaultTexture = kv.Value.DefaultTexture
            }));
            if (field == pa.qs.H()) pendingSelection[key].Item = value;
            else if (field == pa.qs.h()) pendingSelection[key].Texture = value;
        }
        else
        {
            if (field == pa.qs.H()) currentSelection[key].Item = value;
            else if (field == pa.qs.h()) currentSelection[key].Texture = value;
        }
        if (!CanApply(key))
            return;
        var mapping = slotMappings[key];
        string slotType = mapping.Item1;
        int slotId = mapping.Item2;
        int playerHandle = Game.Player.Character.Handle;
        int drawableId = isEditing ? pendingSelection[key].Item : currentSelection[key].Item;
        int textureId = isEditing ? pendingSelection[key].Texture : currentSelection[key].Texture;
        // The component type sets a variation with palette 0; the prop type clears the slot for a
        // negative drawable and otherwise sets it.
        if (slotType == pa.qs.aN())
        {
            Function.Call(Hash.SET_PED_COMPONENT_VARIATION, playerHandle, slotId, drawableId, textureId, 0);
        }
        else if (slotType == pa.qs.am())
        {
            if (drawableId < 0)
            {
                Function.Call(Hash.CLEAR_PED_PROP, playerHandle, slotId);
                return;
            }
            // The prop is cleared and then set three times with short waits between, as
            // RestoreOutfit does; Script.Wait pauses this script, so one click holds the tick for
            // about 25 ms.
            Function.Call(Hash.CLEAR_PED_PROP, playerHandle, slotId);
            Script.Wait(5);
            Function.Call(Hash.SET_PED_PROP_INDEX, playerHandle, slotId, drawableId, textureId, true);
            Script.Wait(10);
            Function.Call(Hash.SET_PED_PROP_INDEX, playerHandle, slotId, drawableId, textureId, true);
            Script.Wait(10);
            Function.Call(Hash.SET_PED_PROP_INDEX, playerHandle, slotId, drawableId, textureId, true);
        }
    }
    /// <summary>
    /// Returns true for every key, so SetComponent and RestorePendingLook apply every change.
    /// </summary>
    private bool CanApply(string key)
    {
        return true;
    }
    /// <summary>
    /// A null or missing ped gets the same key as the initial characterKey; otherwise gender tag
    /// and model hash are formatted as in GetCharacterSuffix.
    /// </summary>
    private string GetCharacterKey(Ped ped)
    {
        if (ped == null || !ped.Exists())
        {
            return pa.qs.cl();
        }
        int currentModel = ped.Model.Hash;
        int maleModel = new Model(pa.qs.I()).Hash;
        int femaleModel = new Model(pa.qs.i()).Hash;
        string gender = currentModel == maleModel ? pa.qs.cN() : (currentModel == femaleModel ? pa.qs.cm() : pa.qs.cM());
        return string.Format(pa.qs.cn(), gender, currentModel);
    }
    /// <summary>
    /// Gates the delayed outfit restore: no cutscene, no arrest in progress, and a ped that exists,
    /// is alive and is visible.
    /// </summary>
    private bool IsPlayerReady()
    {
        if (Function.Call<bool>(Hash.IS_CUTSCENE_ACTIVE))
        {
            return false;
        }
        if (Function.Call<bool>(Hash.IS_PLAYER_BEING_ARRESTED, Game.Player.Handle, true))
        {
            return false;
        }
        Ped player = Game.Player.Character;
        if (player == null || !player.Exists() || !player.IsAlive)
        {
            return false;
        }
        if (!player.IsVisible)
        {
            return false;
        }
        return true;
    }
    /// <summary>
    /// Order matters: blip alpha first so blips hide even for a restricted model, then the mission
    /// check, character tracking, store proximity, the open menu, the camera, and the first-tick
    /// restore.
    /// </summary>
    private void OnTick(object sender, EventArgs args)
    {
        Ped player = Game.Player.Character;
        bool restricted = IsRestrictedModel(player);
        foreach (Blip blip in storeBlips)
        {
            // Alpha 0 hides the blips while the player is one of the restricted models; 255 shows
            // them again as soon as the model changes.
            int alpha = restricted ? 0 : 255;
            Function.Call(Hash.SET_BLIP_ALPHA, blip.Handle, alpha);
        }
        if (restricted)
        {
            return;
        }
        // During a mission the rest of the tick is skipped, including the markers and any open
        // menu.
        if (Game.MissionFlag)
        {
            return;
        }
        Vector3 playerPosition = player.Position;
        bool nearStore = false;
        if (player != null && player.Exists())
        {
            int handle = player.Handle;
            int modelHash = player.Model.Hash;
            // A new ped handle or model means another character: owned items and presets are
            // reloaded under the new key and the restore delay restarts.
            if (handle != lastPedHandle || modelHash != lastModelHash)
            {
                lastPedHandle = handle;
                lastModelHash = modelHash;
                characterKey = GetCharacterKey(player);
                LoadOwnedItems();
                outfitRestored = false;
                characterChangeTime = Game.GameTime;
                LoadPresets();
            }

            // The restore waits 10,000 ms of game time and then until IsPlayerReady; a change at
            // 50,000 ms is tried every tick from after 60,000 ms until it succeeds.
            if (!outfitRestored && Game.GameTime > (characterChangeTime + 10000))
            {
                if (IsPlayerReady())
                {
                    RestoreOutfit();
                    outfitRestored = true;
                }
            }
        }
        // Each store is checked on its own; nearStore becomes true when any store lies within 1.5
        // units.
        foreach (var store in JewelleryConfig.Stores)
        {
            float distance = playerPosition.DistanceTo(store.Coords);
            if (distance < 35f && !restricted)
            {
                // The cylinder is drawn 0.95 below the store point, 3 by 3 by 1 in size, white at
                // alpha 50.
                World.DrawMarker(MarkerType.VerticalCylinder,
                    new Vector3(store.Coords.X, store.Coords.Y, store.Coords.Z - 0.95f),
                    Vector3.Zero, Vector3.Zero, new Vector3(3.0f, 3.0f, 1.0f),
                    Color.FromArgb(50, 255, 255, 255));
            }
            if (distance < 1.5f && !restricted)
            {
                nearStore = true;
                // The help text and the Context key act only while the shop is closed, so holding
                // the key cannot reopen it.
                if (!isShopOpen)
                {
                    UI.ShowHelpMessage(pa.qs.fm());
                    if (Game.IsControlJustPressed(0, GTA.Control.Context))
                    {
                        OpenShop();
                    }
                }
            }
        }
        // Moving more than 1.5 units from every store closes the shop with restore, which puts
        // originalSelection back on the ped.
        if (isShopOpen && !nearStore)
        {
            CloseShop(true);
        }
        if (isShopOpen)
        {
            // While open, the HUD is hidden and all player controls are disabled, then the look
            // axes and the menu up and down controls are enabled again for this frame.
            Function.Call(Hash.HIDE_HUD_AND_RADAR_THIS_FRAME);
            Function.Call(Hash.DISABLE_ALL_CONTROL_ACTIONS, 0);
            Game.EnableControlThisFrame(0, GTA.Control.LookLeftRight);
            Game.EnableControlThisFrame(0, GTA.Control.LookUpDown);
            Function.Call((Hash)0xAAE7CE1D63167423);
            Function.Call((Hash)0xEDE476E5EE29EDB1, 2, 239);
            Function.Call((Hash)0xEDE476E5EE29EDB1, 2, 240);
            Function.Call((Hash)0xEDE476E5EE29EDB1, 2, 241);
            Function.Call((Hash)0xEDE476E5EE29EDB1, 2, 242);
            Function.Call((Hash)0xEDE476E5EE29EDB1, 2, 237);
            // The cursor is read in normalized screen coordinates, 0 to 1, the same space as every
            // rectangle DrawMenu draws.
            float cursorX = Function.Call<float>(Hash.GET_CONTROL_NORMAL, 2, (int)GTA.Control.CursorX);
            float cursorY = Function.Call<float>(Hash.GET_CONTROL_NORMAL, 2, (int)GTA.Control.CursorY);
            Game.EnableControlThisFrame(0, Control.FrontendUp);
            Game.EnableControlThisFrame(0, Control.FrontendDown);
            List<MenuCategory> categories = menuCategories[pa.qs.fk()];
            int count = categories.Count;
            // The up and down handlers act on release, clamp the index, scroll it into view and
            // send the camera to the row's focus.
            if (Game.IsControlJustReleased(0, Control.FrontendUp))
            {
                selectedIndex = Math.Max(0, selectedIndex - 1);
                EnsureSelectedVisible();
                FocusCamera(categories[selectedIndex].CameraFocus);
            }
            if (Game.IsControlJustReleased(0, Control.FrontendDown))
            {
                selectedIndex = Math.Min(count - 1, selectedIndex + 1);
                EnsureSelectedVisible();
                FocusCamera(categories[selectedIndex].CameraFocus);
            }
            // The total is worked out before drawing so the header and the buy button use the same
            // figure in this frame.
            int totalPrice = CalculateTotalPrice();
            DrawMenu(cursorX, cursorY, totalPrice);
            // PhoneCancel only raises the prompt; ConfirmExit closes with restore and CancelExit
            // hides the prompt again.
            if (Game.IsControlJustPressed(0, Control.PhoneCancel) && !showExitPrompt)
            {
                showExitPrompt = true;
            }

            if (showExitPrompt)
            {
                // The prompt sits right of the menu: 0.01 left edge plus 0.227 width plus a 0.01
                // gap, the same place as the presets panel.
                float promptX = MenuLeft + 0.227f + 0.01f;
                float promptY = 0.01f;
                float promptWidth = 0.2f;
                float promptHeight = 0.1f;
                Function.Call(Hash.DRAW_RECT, promptX + promptWidth / 2f, promptY + promptHeight / 2f, promptWidth, promptHeight, 0, 0, 0, 220);
                DrawText(pa.qs.j(), promptX + promptWidth / 2f, promptY + 0.01f, 0.35f, 255, 255, 255, 255, true);
                DrawButton(pa.qs.K(), promptX, promptY + 0.05f, promptWidth / 2f - 0.005f, 0.04f, cursorX, cursorY, ConfirmExit);
                DrawButton(pa.qs.k(), promptX + promptWidth / 2f + 0.005f, promptY + 0.05f, promptWidth / 2f - 0.005f, 0.04f, cursorX, cursorY, CancelExit);
            }
        }
        // UpdateCamera runs only while editing, which OpenShop sets together with creating the
        // camera.
        if (isEditing)
        {
            UpdateCamera();
        }
        // Runs after the menu block so the saved look is applied on the first tick whether or not
        // a shop opened.
        if (firstTick)
        {
            RestoreOutfit();
            firstTick = false;
        }
    }
    /// <summary>
    /// Works in list units where row i spans i*0.12 to (i+1)*0.12. With 8 rows: total 0.96, menu
    /// height 0.8, visible 0.76, maxScroll 0.2; selecting row 7 gives 0.96 - 0.76 = 0.2, which
    /// snaps to floor(0.2 / 0.12) * 0.12 = 0.12.
    /// </summary>
    private void EnsureSelectedVisible()
    {
        float rowHeight = 0.12f;
        float totalHeight = menuCategories[pa.qs.fk()].Count * rowHeight;
        float visibleHeight = GetMenuHeight() - 0.04f;
        float rowTop = selectedIndex * rowHeight;
        float rowBottom = rowTop + rowHeight;
        if (rowTop < scrollOffset)
            scrollOffset = rowTop;
        else if (rowBottom > scrollOffset + visibleHeight)
            scrollOffset = rowBottom - visibleHeight;
        float maxScroll = Math.Max(0f, totalHeight - visibleHeight);
        scrollOffset = Math.Max(0f, Math.Min(scrollOffset, maxScroll));
        scrollOffset = (float)Math.Floor(scrollOffset / rowHeight) * rowHeight;
    }
    /// <summary>
    /// Rows plus a 0.04 title bar, capped at 0.8; four rows give 4 * 0.12 + 0.04 = 0.52.
    /// </summary>
    private float GetMenuHeight()
    {
        int count = menuCategories[pa.qs.fk()].Count;
        float rowHeight = 0.12f;
        return Math.Min(count * rowHeight + 0.04f, 0.8f);
    }
    /// <summary>
    /// Draws the menu and handles its clicks in the same pass every frame; a click calls
    /// SetComponent at once, while the figures drawn this frame were read before it.
    /// </summary>
    private void DrawMenu(float cursorX, float cursorY, int totalPrice)
    {
        string title = pa.qs.FQ();
        float menuHeight = GetMenuHeight();
        float listHeight = menuHeight - 0.04f;
        // Background of the row list, from y 0.05 down; the title bar drawn near the end fills
        // 0.01 to 0.05. 0.1235 is the centre of 0.01 plus half of 0.227.
        Function.Call(Hash.DRAW_RECT, 0.1235f, 0.05f + listHeight / 2f, 0.227f, listHeight, 68, 68, 68, 180);
        List<MenuCategory> categories = menuCategories[pa.qs.fk()];
        int count = categories.Count;
        float rowHeight = 0.12f;
        float contentHeight = count * rowHeight;
        bool needsScroll = contentHeight > listHeight;
        // With the four rows content and list heights are equal (0.48), so the clamp keeps
        // scrollOffset at 0.
        scrollOffset = Math.Max(0f, Math.Min(scrollOffset, contentHeight - listHeight));
        float startY = 0.05f - scrollOffset;
        int playerHandle = Game.Player.Character.Handle;
        float lineHeight = rowHeight / 3f;
        float padding = 0.005f;
        float buttonOffset = 0.013f;
        // The total price is drawn in the title bar.
        DrawText(string.Format(pa.qs.l(), totalPrice), 0.132f, 0.017f, 0.33f, 255, 255, 255, 255, false);
        for (int index = 0; index < count; index++)
        {
            float rowY = startY + index * rowHeight;
            // Rows lying wholly above the list top at 0.05, or starting below the menu's bottom
            // edge, are neither drawn nor clickable.
            if (rowY + rowHeight <= 0.05f || rowY >= 0.01f + menuHeight)
            {
                continue;
            }
            MenuCategory category = categories[index];
            string key = category.Key;
            bool selected = (index == selectedIndex);
            Function.Call(Hash.DRAW_RECT, 0.1235f, rowY + rowHeight / 2f, 0.227f, rowHeight, 0, 0, 0, 180);
            bool hovered = cursorX > 0.01f && cursorX < (0.01f + 0.227f) && cursorY > rowY && cursorY < rowY + rowHeight;
            if (hovered)
            {
                Function.Call(Hash.DRAW_RECT, 0.1235f, rowY + rowHeight / 2f, 0.227f, rowHeight, 255, 255, 255, 30);
            }
            if (selected)
            {
                Function.Call(Hash.DRAW_RECT, 0.1235f, rowY + rowHeight / 2f, 0.227f, rowHeight, 255, 255, 255, 50);
            }
            // Clicking anywhere on a row selects it and sends the camera to its focus, as the
            // keyboard does.
            if (hovered && Game.IsControlJustPressed(2, Control.CursorAccept))
            {
                selectedIndex = index;
                FocusCamera(category.CameraFocus);
            }
            if (slotMappings.TryGetValue(key, out var mapping))
            {
                string slotType = mapping.Item1;
                int slotId = mapping.Item2;
                // Values come from pendingSelection and the price check reads originalSelection,
                // so this relies on OpenShop having filled both.
                int item = pendingSelection[key].Item;
                int texture = pendingSelection[key].Texture;
                // A key whose default is -1 may step down to -1, an empty slot; any other key
                // stops at 0.
                int minItem = (pendingSelection[key].DefaultItem == -1) ? -1 : 0;
                int maxItem = 0;
                int minTexture = 0;
                int maxTexture = 0;
                bool hasTextures = true;
                if (slotType == pa.qs.aN())
                {
                    // Counts come from the game for the player's current model; a slot with 5
                    // drawables gives maxItem 4. The texture count is asked for the item clamped
                    // into range.
                    maxItem = Function.Call<int>(Hash.GET_NUMBER_OF_PED_DRAWABLE_VARIATIONS, playerHandle, slotId) - 1;
                    maxTexture = Function.Call<int>(Hash.GET_NUMBER_OF_PED_TEXTURE_VARIATIONS, playerHandle, slotId, Clamp(item, minItem, maxItem)) - 1;
                }
                else if (slotType == pa.qs.am())
                {
                    maxItem = Function.Call<int>(Hash.GET_NUMBER_OF_PED_PROP_DRAWABLE_VARIATIONS, playerHandle, slotId) - 1;
                    maxTexture = Function.Call<int>(Hash.GET_NUMBER_OF_PED_PROP_TEXTURE_VARIATIONS, playerHandle, slotId, Clamp(item, minItem, maxItem)) - 1;
                }
                // When the game reports no variations, maxItem would be -1; it is lifted to
                // minItem, and maxTexture is lifted to 0.
                maxItem = Math.Max(maxItem, minItem);
                maxTexture = Math.Max(maxTexture, 0);
                string priceText = pa.qs.M();
                if (prices.TryGetValue(key, out var price))
                {
                    // A price appears only on rows whose pending piece differs from the look at
                    // opening.
                    bool changed = pendingSelection[key].Item != originalSelection[key].Item || pendingSelection[key].Texture != originalSelection[key].Texture;
                    if (changed)
                    {
                        int discountedPrice = price;
                        // The discount comes from the first store with this shop type, not
                        // necessarily the one the player stands at. With price 250 and a 50%
                        // discount: (int)(250 * 0.5) = 125.
                        var store = JewelleryConfig.Stores.FirstOrDefault(st => st.ShopType == shopType);
                        if (store != null && store.DiscountPercent > 0)
                        {
                            discountedPrice = (int)(price * (1f - store.DiscountPercent / 100f));
                            priceText = string.Format(pa.qs.at(), discountedPrice, store.DiscountPercent);
                        }
                        else
                        {
                            priceText = string.Format(pa.qs.m(), price);
                        }
                    }
                }
                // Each 0.12 row holds three 0.04 lines: label with price, current and maximum
                // values, then the buttons.
                float nameY = rowY + padding;
                DrawText(category.Label + priceText, 0.019f, nameY, 0.38f, 255, 255, 255, 255, false);
                float infoY = rowY - 0.008f + lineHeight + padding;
                DrawText(pa.qs.N() + item.ToString() + pa.qs.O() + maxItem.ToString(), 0.018f, infoY, 0.3f, 200, 200, 200, 255, false);
                if (hasTextures)
                {
                    DrawText(pa.qs.o() + texture.ToString() + pa.qs.O() + maxTexture.ToString(), 0.1298f, infoY, 0.3f, 200, 200, 200, 255, false);
                }
                // buttonY works out to rowY - 0.008 + 0.08 + 0.005 - 0.013 = rowY + 0.064.
                float buttonY = rowY - 0.008f + lineHeight * 2f + padding - buttonOffset;
                // Item buttons start at x 0.02, 0.05 and 0.08, each 0.03 wide; the texture group
                // starts 0.05 after the last, at 0.13, 0.16 and 0.19.
                float itemPrevX = 0.02f;
                float itemValueX = itemPrevX + 0.03f;
                float itemNextX = itemValueX + 0.03f;
                Function.Call(Hash.DRAW_RECT, itemPrevX + 0.015f, buttonY + lineHeight / 2f, 0.03f, lineHeight - padding, 255, 0, 132, 255);
                DrawSprite(pa.qs.P(), pa.qs.p(), itemPrevX + 0.015f, buttonY + lineHeight / 2f, 0.018000001f, lineHeight * 0.6f, 255, 255, 255, 255);
                Function.Call(Hash.DRAW_RECT, itemValueX + 0.015f, buttonY + lineHeight / 2f, 0.03f, lineHeight - padding, 0, 0, 0, 255);
                DrawText(item.ToString(), itemValueX + 0.015f, buttonY + 0.0065f, 0.31f, 255, 255, 255, 255, true);
                Function.Call(Hash.DRAW_RECT, itemNextX + 0.015f, buttonY + lineHeight / 2f, 0.03f, lineHeight - padding, 255, 0, 132, 255);
                DrawSprite(pa.qs.P(), pa.qs.Q(), itemNextX + 0.015f, buttonY + lineHeight / 2f, 0.018000001f, lineHeight * 0.6f, 255, 255, 255, 255);
                // The hit box is 0.03 by 0.03 from buttonY, while the drawn rectangle is centred
                // lower at buttonY + 0.02.
                if (IsMouseOver(itemPrevX, buttonY, 0.03f, 0.03f, cursorX, cursorY) && Game.IsControlJustPressed(2, Control.CursorAccept))
                {
                    // Changing the item also resets the texture to 0. When the texture was already
                    // 0 that second call returns early, so one click leaves one undo entry;
                    // otherwise it leaves two.
                    int previousItem = item - 1;
                    if (previousItem >= minItem)
                    {
                        SetComponent(key, pa.qs.H(), previousItem);
                        if (hasTextures) SetComponent(key, pa.qs.h(), 0);
                    }
                }
                if (IsMouseOver(itemNextX, buttonY, 0.03f, 0.03f, cursorX, cursorY) && Game.IsControlJustPressed(2, Control.CursorAccept))
                {
                    int nextItem = item + 1;
                    if (nextItem <= maxItem)
                    {
                        SetComponent(key, pa.qs.H(), nextItem);
                        if (hasTextures) SetComponent(key, pa.qs.h(), 0);
                    }
                }

                if (hasTextures)
                {
                    float texturePrevX = itemNextX + 0.05f;
                    float textureValueX = texturePrevX + 0.03f;
                    float textureNextX = textureValueX + 0.03f;
                    Function.Call(Hash.DRAW_RECT, texturePrevX + 0.015f, buttonY + lineHeight / 2f, 0.03f, lineHeight - padding, 255, 0, 132, 255);
                    DrawSprite(pa.qs.P(), pa.qs.p(), texturePrevX + 0.015f, buttonY + lineHeight / 2f, 0.018000001f, lineHeight * 0.6f, 255, 255, 255, 255);
                    Function.Call(Hash.DRAW_RECT, textureValueX + 0.015f, buttonY + lineHeight / 2f, 0.03f, lineHeight - padding, 0, 0, 0, 255);
                    DrawText(texture.ToString(), textureValueX + 0.015f, buttonY + 0.0065f, 0.31f, 255, 255, 255, 255, true);
                    Function.Call(Hash.DRAW_RECT, textureNextX + 0.015f, buttonY + lineHeight / 2f, 0.03f, lineHeight - padding, 255, 0, 132, 255);
                    DrawSprite(pa.qs.P(), pa.qs.Q(), textureNextX + 0.015f, buttonY + lineHeight / 2f, 0.018000001f, lineHeight * 0.6f, 255, 255, 255, 255);
                    // Texture steps stay within 0 to maxTexture and leave the item as it is.
                    if (IsMouseOver(texturePrevX, buttonY, 0.03f, 0.03f, cursorX, cursorY) && Game.IsControlJustPressed(2, Control.CursorAccept))
                    {
                        int previousTexture = texture - 1;
                        if (previousTexture >= minTexture)
                        {
                            SetComponent(key, pa.qs.h(), previousTexture);
                        }
                    }
                    if (IsMouseOver(textureNextX, buttonY, 0.03f, 0.03f, cursorX, cursorY) && Game.IsControlJustPressed(2, Control.CursorAccept))
                    {
                        int nextTexture = texture + 1;
                        if (nextTexture <= maxTexture)
                        {
                            SetComponent(key, pa.qs.h(), nextTexture);
                        }
                    }
                }
                // A thin separator is drawn on the lower edge of every row except the last.
                if (index < count - 1)
                {
                    float separatorY = rowY + rowHeight;
                    Function.Call(Hash.DRAW_RECT, 0.1235f, separatorY, 0.227f, 0.01f, 40, 40, 40, 200);
                }
            }
        }
        // The thumb height is the visible share of the content: with 0.96 of content in a 0.76
        // list it is 0.76 * 0.76 / 0.96, about 0.60.
        if (needsScroll)
        {
            float scrollBarX = 0.01f + 0.227f - 0.005f;
            Function.Call(Hash.DRAW_RECT, scrollBarX + 0.0025f, 0.05f + listHeight / 2f, 0.005f, listHeight, 40, 40, 40, 255);
            float thumbHeight = listHeight * (listHeight / contentHeight);
            float thumbY = 0.05f + (scrollOffset / contentHeight) * (listHeight - thumbHeight);
            Function.Call(Hash.DRAW_RECT, scrollBarX + 0.0025f, thumbY + thumbHeight / 2f, 0.005f, thumbHeight, 255, 255, 255, 100);
        }
        // The title bar is drawn after the rows, so it sits on top of them.
        Function.Call(Hash.DRAW_RECT, 0.1235f, 0.03f, 0.227f, 0.04f, 68, 68, 68, 255);
        DrawText(title, 0.02f, 0.015f, 0.4f, 255, 255, 255, 255, false);
        DrawSprite(pa.qs.P(), pa.qs.fN(), 0.222f, 0.03f, 0.025f, 0.03f, 255, 255, 255, 50);
        float buttonHeight = 0.04f;
        float buttonGap = 0.005f;
        // The first button row sits 0.01 below the menu; three buttons share 0.227 less two 0.005
        // gaps, about 0.0723 each.
        float buttonsY = 0.01f + menuHeight + 0.01f;
        float buttonWidth = (0.227f - 2 * buttonGap) / 3f;
        // Buying needs money of at least the total, which may be 0. Pieces that differ from
        // currentSelection, still the look from before this visit, are marked owned before pending
        // is copied into current and saved.
        DrawButton(pa.qs.R(), 0.01f, buttonsY, buttonWidth, buttonHeight, cursorX, cursorY, delegate
        {
            if (Game.Player.Money >= totalPrice)
            {
                Game.Player.Money -= totalPrice;
                foreach (var kv in pendingSelection)
                {
                    if (currentSelection.ContainsKey(kv.Key) && (kv.Value.Item != currentSelection[kv.Key].Item || kv.Value.Texture != currentSelection[kv.Key].Texture))
                        MarkOwned(kv.Key, kv.Value.Item, kv.Value.Texture);
                }
                // Rereads the file that MarkOwned wrote, so ownedItems matches what was saved.
                LoadOwnedItems();
                currentSelection = pendingSelection.ToDictionary(kv => kv.Key, kv => new ComponentData
                {
                    Item = kv.Value.Item,
                    Texture = kv.Value.Texture,
                    DefaultItem = kv.Value.DefaultItem,
                    DefaultTexture = kv.Value.DefaultTexture
                });
                SaveSelection();
                UI.ShowSubtitle(string.Format(pa.qs.PB(), totalPrice), 3000);
                // CloseShop(false) keeps the bought look instead of restoring originalSelection.
                CloseShop(false);
            }
            else
            {
                UI.ShowSubtitle(pa.qs.Pb(), 3000);
            }
        });
        DrawButton(pa.qs.r(), 0.01f + buttonWidth + buttonGap, buttonsY, buttonWidth, buttonHeight, cursorX, cursorY, delegate { showExitPrompt = true; });
        DrawButton(pa.qs.S(), 0.01f + 2 * (buttonWidth + buttonGap), buttonsY, buttonWidth, buttonHeight, cursorX, cursorY, delegate
        {
            // Every entry is a full snapshot, so one pop returns all keys to their state before
            // the latest single change.
            if (undoStack.Count > 0)
            {
                // The snapshot is set back through SetComponent, which re-dresses the ped; the
                // undo entries those calls push are dropped again.
                var previous = undoStack.Pop();
                int depth = undoStack.Count;
                foreach (var entry in previous)
                {
                    SetComponent(entry.Key, pa.qs.H(), entry.Value.Item);
                    SetComponent(entry.Key, pa.qs.h(), entry.Value.Texture);
                }
                while (undoStack.Count > depth) undoStack.Pop();
                UI.ShowSubtitle(pa.qs.PC(), 3000);
            }
            else
            {
                UI.ShowSubtitle(pa.qs.Pc(), 3000);
            }
        });
        float secondRowY = buttonsY + buttonHeight + buttonGap;
        float halfButtonWidth = (0.227f - buttonGap) / 2f;
        // An empty or cancelled name does nothing, and a name equal to an existing preset,
        // compared case-sensitively, is refused. The preset is built from currentSelection, not
        // from the pending edits.
        DrawButton(pa.qs.fn(), 0.01f, secondRowY, halfButtonWidth, buttonHeight, cursorX, cursorY, delegate
        {
            string result = GetKeyboardInput(pa.qs.PW());
            if (!string.IsNullOrEmpty(result))
            {
                if (JewelleryConfig.Presets.Any(pr => pr.Name == result))
                {
                    UI.ShowSubtitle(pa.qs.Pw(), 3000);
                }
                else
                {
                    SaveCurrentPreset(result);
                    UI.ShowSubtitle(pa.qs.PX() + result + pa.qs.Pf(), 3000);
                }
            }
        });
        DrawButton(pa.qs.fO(), 0.01f + halfButtonWidth + buttonGap, secondRowY, halfButtonWidth, buttonHeight, cursorX, cursorY, delegate
        {
            showPresets = !showPresets;
        });
        // The panel sits right of the menu, 0.2 wide and 0.01 shorter than the menu.
        if (showPresets)
        {
            float panelX = 0.01f + 0.227f + 0.01f;
            float panelWidth = 0.2f;
            float panelY = 0.01f;
            float panelHeight = menuHeight - 0.01f;
            Function.Call(Hash.DRAW_RECT, panelX + panelWidth / 2f, panelY + panelHeight / 2f, panelWidth, panelHeight, 0, 0, 0, 220);
            // With no presets a message is shown, and a preview still on the ped is replaced by
            // the pending look.
            if (JewelleryConfig.Presets.Count == 0)
            {
                DrawText(pa.qs.fo(), panelX + panelWidth / 2f, panelY + 0.02f, 0.35f, 255, 255, 255, 255, true);
                if (presetPreviewActive)
                    RestorePendingLook();
                presetPreviewActive = false;
            }
            else
            {
                float entryHeight = 0.035f;
                float entryTop = 0.01f;
                bool anyHovered = false;
                for (int presetIndex = 0; presetIndex < JewelleryConfig.Presets.Count; presetIndex++)
                {
                    // Entries are 0.035 high with 0.005 between them, from 0.01 below the panel
                    // top; entry 2 starts at 0.01 + 0.01 + 2 * 0.04 = 0.10.
                    float entryY = panelY + entryTop + presetIndex * (entryHeight + 0.005f);
                    bool entryHovered = cursorX > panelX && cursorX < panelX + panelWidth && cursorY > entryY && cursorY < entryY + entryHeight;
                    if (entryHovered)
                    {
                        // Hovering an entry previews it on the ped each frame, with no snapshot
                        // taken. Once no entry is hovered, the pending look is put back.
                        PreviewPreset(JewelleryConfig.Presets[presetIndex]);
                        anyHovered = true;
                        Function.Call(Hash.DRAW_RECT, panelX + panelWidth / 2f, entryY + entryHeight / 2f, panelWidth, entryHeight, 255, 255, 255, 40);
                    }
                    DrawText(JewelleryConfig.Presets[presetIndex].Name, panelX + 0.01f, entryY + 0.005f, 0.32f, 255, 255, 255, 255, false);
                    if (JewelleryConfig.Presets[presetIndex].Name == activePresetName)
                    {
                        float inset = 0.005f;
                        Function.Call(Hash.DRAW_RECT, panelX + panelWidth / 2f, entryY + entryHeight / 2f, panelWidth - inset * 2f, entryHeight, 0, 255, 0, 60);
                    }
                    // Applying writes the preset into pendingSelection, so the preview flags are
                    // cleared here to stop RestorePendingLook from undoing it in this frame.
                    if (entryHovered && Game.IsControlJustPressed(2, Control.CursorAccept))
                    {
                        ApplyPreset(JewelleryConfig.Presets[presetIndex]);
                        showPresets = false;
                        anyHovered = presetPreviewActive = false;
                    }
                    // FrontendDelete while an entry is hovered removes that preset and rewrites
                    // the stored list.
                    if (entryHovered && Game.IsControlJustPressed(2, Control.FrontendDelete))
                    {
                        JewelleryConfig.Presets.RemoveAt(presetIndex);
                        // SavePresets rewrites sections 1..Count and empties the name of the
                        // next one, where loading stops.
                        SavePresets();
                        UI.ShowSubtitle(pa.qs.fP(), 3000);
                    }
                }
                if (!anyHovered && presetPreviewActive)
                    RestorePendingLook();
                presetPreviewActive = anyHovered;
            }
        }
    }
    /// <summary>
    /// Puts pendingSelection back on the ped in one pass, with no waits or repeated prop calls,
    /// after a preset preview.
    /// </summary>
    private void RestorePendingLook()
    {
        int playerHandle = Game.Player.Character.Handle;
        foreach (var kv in pendingSelection)
        {
            if (!slotMappings.TryGetValue(kv.Key, out var mapping) || !CanApply(kv.Key))
                continue;
            if (mapping.Item1 == pa.qs.aN())
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, playerHandle, mapping.Item2, kv.Value.Item, kv.Value.Texture, 0);
            else if (mapping.Item1 == pa.qs.am() && kv.Value.Item < 0)
                Function.Call(Hash.CLEAR_PED_PROP, playerHandle, mapping.Item2);
            else if (mapping.Item1 == pa.qs.am())
                Function.Call(Hash.SET_PED_PROP_INDEX, playerHandle, mapping.Item2, kv.Value.Item, kv.Value.Texture, true);
        }
    }
    /// <summary>
    /// Only dresses the ped: no selection dictionary changes, so RestorePendingLook can undo it.
    /// Components go on with palette 2 and a -1 prop drawable clears the slot.
    /// </summary>
    private void PreviewPreset(JewelleryConfig.Preset preset)
    {
        foreach (var component in preset.Components)
        {
            int slot = component.Key;
            int draw = component.Value.Item1;
            int tex = component.Value.Item2;
            Function.Call(Hash.SET_PED_COMPONENT_VARIATION,
                Game.Player.Character.Handle, slot, draw, tex, 2);
        }
        foreach (var prop in preset.Props)
        {
            int slot = prop.Key;
            int draw = prop.Value.Item1;
            int tex = prop.Value.Item2;
            if (draw == -1)
                Function.Call(Hash.CLEAR_PED_PROP,
                    Game.Player.Character.Handle, slot);
            else
                Function.Call(Hash.SET_PED_PROP_INDEX,
                    Game.Player.Character.Handle, slot, draw, tex, true);
        }
    }
    /// <summary>
    /// Hovering raises the grey from 60 to 120; the callback runs during drawing, on the frame the
    /// cursor button is first pressed.
    /// </summary>
    private void DrawButton(string label, float x, float y, float width, float height, float cursorX, float cursorY, Action onClick)
    {
        bool hovered = cursorX > x && cursorX < (x + width) && cursorY > y && cursorY < (y + height);
        Function.Call(Hash.DRAW_RECT, x + width / 2f, y + height / 2f, width, height, hovered ? 120 : 60, hovered ? 120 : 60, hovered ? 120 : 60, 200);
        DrawText(label, x + width / 2f, y + 0.005f, 0.35f, 255, 255, 255, 255, true);
        if (hovered && Game.IsControlJustPressed(2, Control.CursorAccept))
        {
            if (onClick != null)
                onClick();
        }
    }
    /// <summary>
    /// The texture dictionary is requested on every call until it reports loaded; the draw call is
    /// issued either way.
    /// </summary>
    private void DrawSprite(string dictionary, string name, float x, float y, float width, float height, int red, int green, int blue, int alpha)
    {
        if (!Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, dictionary))
        {
            Function.Call(Hash.REQUEST_STREAMED_TEXTURE_DICT, dictionary, true);
        }
        Function.Call(Hash.DRAW_SPRITE, dictionary, name, x, y, width, height, 0f, red, green, blue, alpha);
    }
    /// <summary>
    /// Strict comparisons, so a cursor exactly on an edge is not inside.
    /// </summary>
    private bool IsMouseOver(float x, float y, float width, float height, float cursorX, float cursorY)
    {
        return cursorX > x && cursorX < (x + width) && cursorY > y && cursorY < (y + height);
    }
    /// <summary>
    /// Sums, with the store discount, the price of each key whose pending piece differs from
    /// currentSelection and is not owned. Example: rows of 100 and 250 changed, the 250 piece
    /// owned, 50% off: total 50.
    /// </summary>
    private int CalculateTotalPrice()
    {
        int total = 0;
        foreach (var kv in pendingSelection)
        {
            if (currentSelection.ContainsKey(kv.Key) && (kv.Value.Item != currentSelection[kv.Key].Item || kv.Value.Texture != currentSelection[kv.Key].Texture))
            {
                if (IsAlreadyOwned(kv.Key, kv.Value.Item, kv.Value.Texture))
                {
                    continue;
                }
                if (prices.TryGetValue(kv.Key, out int price))
                {
                    // The same discount as the row's label, from the first store of this type.
                    var store = JewelleryConfig.Stores.FirstOrDefault(st => st.ShopType == shopType);
                    total += store != null && store.DiscountPercent > 0 ? (int)(price * (1f - store.DiscountPercent / 100f)) : price;
                }
            }
        }
        return total;
    }
    private bool IsAlreadyOwned(string key, int drawableId, int textureId)
    {
        return IsOwned(key, drawableId, textureId);
    }
    /// <summary>
    /// The format settings apply only to the next text command, so each call sets them all again
    /// before drawing.
    /// </summary>
    private void DrawText(string text, float x, float y, float scale, int red, int green, int blue, int alpha, bool centre)
    {
        Function.Call(Hash.SET_TEXT_FONT, 0);
        Function.Call(Hash.SET_TEXT_SCALE, scale, scale);
        Function.Call(Hash.SET_TEXT_COLOUR, red, green, blue, alpha);
        Function.Call(Hash.SET_TEXT_WRAP, 0f, 1f);
        Function.Call(Hash.SET_TEXT_CENTRE, centre);
        Function.Call(Hash.SET_TEXT_DROPSHADOW, 0, 0, 0, 0, 0);
        Function.Call(Hash.SET_TEXT_OUTLINE);
        Function.Call(Hash.BEGIN_TEXT_COMMAND_DISPLAY_TEXT, pa.qs.s());
        Function.Call(Hash.ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME, text);
        Function.Call(Hash.END_TEXT_COMMAND_DISPLAY_TEXT, x, y);
    }
    /// <summary>
    /// min is checked first, so min above max returns min; Clamp(5, -1, 3) returns 3.
    /// </summary>
    private int Clamp(int value, int min, int max)
    {
        if (value < min)
            return min;
        if (value > max)
            return max;
        return value;
    }
    /// <summary>
    /// Makes two separate deep copies so edits to pendingSelection never reach originalSelection,
    /// then freezes the ped and switches to a camera behind it aimed at row 0's focus.
    /// </summary>
    private void OpenShop()
    {
        originalSelection = currentSelection.ToDictionary(kv => kv.Key, kv => new ComponentData
        {
            Item = kv.Value.Item,
            Texture = kv.Value.Texture,
            DefaultItem = kv.Value.DefaultItem,
            DefaultTexture = kv.Value.DefaultTexture
        });
        pendingSelection = currentSelection.ToDictionary(kv => kv.Key, kv => new ComponentData
        {
            Item = kv.Value.Item,
            Texture = kv.Value.Texture,
            DefaultItem = kv.Value.DefaultItem,
            DefaultTexture = kv.Value.DefaultTexture
        });
        isShopOpen = true;
        isEditing = true;
        Ped gameChar = Game.Player.Character;
        savedHeading = gameChar.Heading;
        Function.Call(Hash.FREEZE_ENTITY_POSITION, gameChar.Handle, true);
        gameChar.Task.StandStill(-1);
        // The camera starts cameraDistance behind the ped along its forward vector, then takes a
        // fixed height 0.7 above it; 50 is the field of view.
        Vector3 cameraPosition = gameChar.Position - gameChar.ForwardVector * cameraDistance;
        cameraHeight = gameChar.Position.Z + 0.7f;
        cameraPosition.Z = cameraHeight;
        shopCamera = World.CreateCamera(cameraPosition, gameChar.Rotation, 50);
        selectedIndex = 0;
        scrollOffset = 0f;
        string focus = menuCategories[pa.qs.fk()][selectedIndex].CameraFocus;
        if (!focusOffsets.TryGetValue(focus, out var offset))
        {
            offset = Vector3.Zero;
        }

        cameraLookAt = gameChar.Position + offset;
        cameraLookTarget = cameraLookAt;
        shopCamera.PointAt(cameraLookAt);
        World.RenderingCamera = shopCamera;
        Game.Player.CanControlCharacter = false;
    }
    /// <summary>
    /// isEditing is cleared before the restore loop, so SetComponent writes currentSelection and
    /// pushes no undo entries while putting the opening look back.
    /// </summary>
    private void CloseShop(bool restore = false)
    {
        isShopOpen = false;
        isEditing = false;
        World.RenderingCamera = null;
        if (shopCamera != null)
        {
            shopCamera.Destroy();
            shopCamera = null;
        }
        Game.Player.CanControlCharacter = true;
        Ped gameChar = Game.Player.Character;
        if (gameChar != null && gameChar.Exists())
        {
            Function.Call(Hash.FREEZE_ENTITY_POSITION, gameChar.Handle, false);
            gameChar.Task.ClearAll();
        }
        // The restore needs originalSelection, which is null only before the first OpenShop.
        if (restore && originalSelection != null)
        {
            foreach (var kv in originalSelection)
            {
                SetComponent(kv.Key, pa.qs.H(), kv.Value.Item);
                SetComponent(kv.Key, pa.qs.h(), kv.Value.Texture);
                currentSelection[kv.Key].Item = kv.Value.Item;
                currentSelection[kv.Key].Texture = kv.Value.Texture;
            }
        }
        else
        {
            // Without restore, currentSelection takes the same ComponentData objects as
            // pendingSelection, and the result is saved for this character.
            currentSelection = pendingSelection.ToDictionary(kv => kv.Key, kv => kv.Value);
            SaveSelection();
        }
        // Undo history covers one visit only.
        undoStack.Clear();
    }
    /// <summary>
    /// Sets only the target point; UpdateCamera eases toward it and also recomputes it from the
    /// selected row each tick.
    /// </summary>
    private void FocusCamera(string focus)
    {
        if (focusOffsets.TryGetValue(focus, out Vector3 offset) && shopCamera != null)
        {
            Ped gameChar = Game.Player.Character;
            cameraLookTarget = gameChar.Position + offset;
        }
    }
    /// <summary>
    /// Dragging with the cursor button turns the ped, the move-left and move-right controls turn it
    /// 2.5 degrees per tick, and the phone up and down controls zoom 0.1 per tick within 1.0 to
    /// 5.0.
    /// </summary>
    private void UpdateCamera()
    {
        Ped gameChar = Game.Player.Character;
        if (gameChar == null || !gameChar.Exists())
            return;
        float cursorX = Function.Call<float>(Hash.GET_CONTROL_NORMAL, 2, (int)GTA.Control.CursorX);
        if (Game.IsControlPressed(2, Control.CursorAccept))
        {
            if (!isDragging)
            {
                isDragging = true;
                lastCursorX = cursorX;
            }
            else
            {
                // 200 degrees per screen width: moving the cursor 0.05 right turns the ped by -10,
                // so heading 5 becomes -5 and is normalized to 355.
                float delta = (cursorX - lastCursorX) * 200f;
                gameChar.Heading = NormalizeHeading(gameChar.Heading - delta);
                lastCursorX = cursorX;
            }
        }
        else
        {
            isDragging = false;
        }
        if (Game.IsControlPressed(0, Control.MoveLeftOnly))
        {
            gameChar.Heading = NormalizeHeading(gameChar.Heading + 2.5f);
        }
        if (Game.IsControlPressed(0, Control.MoveRightOnly))
        {
            gameChar.Heading = NormalizeHeading(gameChar.Heading - 2.5f);
        }
        float zoomStep = 0.1f;
        if (Game.IsControlPressed(0, Control.PhoneUp))
            cameraDistance = Math.Max(1.0f, cameraDistance - zoomStep);
        if (Game.IsControlPressed(0, Control.PhoneDown))
            cameraDistance = Math.Min(5.0f, cameraDistance + zoomStep);
        Vector3 cameraPosition = gameChar.Position - gameChar.ForwardVector * cameraDistance;
        cameraPosition.Z = cameraHeight;
        shopCamera.Position = cameraPosition;
        string focus = menuCategories[pa.qs.fk()][selectedIndex].CameraFocus;
        if (!focusOffsets.TryGetValue(focus, out Vector3 offset))
        {
            offset = Vector3.Zero;
        }
        cameraLookTarget = gameChar.Position + offset;
        // Each tick closes 15% of the remaining gap, so after 10 ticks about 0.85^10, roughly 20%,
        // is left.
        cameraLookAt = Vector3.Lerp(cameraLookAt, cameraLookTarget, 0.15f);
        shopCamera.PointAt(cameraLookAt);
    }
    /// <summary>
    /// Wraps into 0 up to but not including 360: -10 becomes 350 and 725 becomes 5.
    /// </summary>
    private float NormalizeHeading(float heading)
    {
        while (heading < 0f)
            heading += 360f;
        while (heading >= 360f)
            heading -= 360f;
        return heading;
    }
    /// <summary>
    /// A preset with the same name is removed and the new one appended at the end, so replacing a
    /// preset moves it last; the whole list is then saved.
    /// </summary>
    public void SaveCurrentPreset(string name)
    {
        var old = JewelleryConfig.Presets.FirstOrDefault(pr => pr.Name == name);
        if (old != null)
            JewelleryConfig.Presets.Remove(old);
        JewelleryConfig.Presets.Add(CreatePresetFromCurrent(name));
        SavePresets();
    }
    /// <summary>
    /// Sorts each mapped key into Components or Props by slot type, keyed by the numeric slot id;
    /// keys without a mapping are left out.
    /// </summary>
    private JewelleryConfig.Preset CreatePresetFromCurrent(string name)
    {
        var p = new JewelleryConfig.Preset
        {
            Name = name,
            Components = new Dictionary<int, (int, int)>(),
            Props = new Dictionary<int, (int, int)>()
        };
        foreach (var kv in currentSelection)
        {
            if (slotMappings.TryGetValue(kv.Key, out var info))
            {
                var (type, slot) = info;
                if (type == pa.qs.aN())
                    p.Components[slot] = (kv.Value.Item, kv.Value.Texture);
                else if (type == pa.qs.am())
                    p.Props[slot] = (kv.Value.Item, kv.Value.Texture);
            }
        }
        return p;
    }
    /// <summary>
    /// Writes each key's item and texture, under the key plus the suffixes from pa.qs.v() and
    /// pa.qs.W(), in the section named by the pa.qs.Bc() prefix plus characterKey.
    /// </summary>
    private void SaveSelection()
    {
        string sec = pa.qs.Bc() + characterKey;
        var ini = ScriptSettings.Load(settingsPath);
        foreach (var kv in currentSelection)
        {
            ini.SetValue(sec, kv.Key + pa.qs.v(), kv.Value.Item);
            ini.SetValue(sec, kv.Key + pa.qs.W(), kv.Value.Texture);
        }
        ini.Save();
    }
    /// <summary>
    /// Same slot ids as slotMappings; IsOwned and MarkOwned use it to find the owned-items slot, so
    /// the two tables must agree.
    /// </summary>
    private static readonly Dictionary<string, int> propSlotIds = new Dictionary<string, int>
{
    { pa.qs.fi(), 1 },
    { pa.qs.fJ(), 2 },
    { pa.qs.fj(), 6 },
    { pa.qs.fK(), 7 }
};
    /// <summary>
    /// Reads the saved look into currentSelection, falling back to each key's defaults, then
    /// applies component types, waits 100 ms and applies prop types with the clear-and-set
    /// sequence. With all four props worn the script pauses about 100 + 4 * 50 + 50 + 30 = 380 ms,
    /// and any exception is swallowed.
    /// </summary>
    private void RestoreOutfit()
    {
        try
        {
            var ini = ScriptSettings.Load(settingsPath);
            Ped gameChar = Game.Player.Character;
            if (gameChar == null || !gameChar.Exists())
                return;
            string sec = pa.qs.Bc() + characterKey;
            foreach (string key in currentSelection.Keys.ToList())
            {
                currentSelection[key].Item = ini.GetValue(sec, key + pa.qs.v(), currentSelection[key].DefaultItem);
                currentSelection[key].Texture = ini.GetValue(sec, key + pa.qs.W(), currentSelection[key].DefaultTexture);
            }
            foreach (string key in currentSelection.Keys.ToList())
            {
                if (slotMappings.TryGetValue(key, out var info) && info.Item1 == pa.qs.aN())
                {
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, gameChar.Handle, info.Item2, currentSelection[key].Item, currentSelection[key].Texture, 0);
                }
            }
            Script.Wait(100);
            string[] propSlots = { pa.qs.fi(), pa.qs.fJ(), pa.qs.fj(), pa.qs.fK() };
            foreach (string key in propSlots)
            {
                if (!currentSelection.ContainsKey(key) || !slotMappings.TryGetValue(key, out var info) || info.Item1 != pa.qs.am())
                    continue;
                int slot = info.Item2;
                int item = currentSelection[key].Item;
                int tex = currentSelection[key].Texture;
                if (item < 0)
                {
                    Function.Call(Hash.CLEAR_PED_PROP, gameChar.Handle, slot);
                }
                else
                {
                    Function.Call(Hash.CLEAR_PED_PROP, gameChar.Handle, slot);
                    Script.Wait(10);
                    Function.Call(Hash.SET_PED_PROP_INDEX, gameChar.Handle, slot, item, tex, true);
                    Script.Wait(20);
                    Function.Call(Hash.SET_PED_PROP_INDEX, gameChar.Handle, slot, item, tex, true);
                    Script.Wait(20);
                    Function.Call(Hash.SET_PED_PROP_INDEX, gameChar.Handle, slot, item, tex, true);
                }
            }
            Script.Wait(50);
            // The key pa.qs.fK(), mapped to slot 7, is set once more after a further 50 ms wait.
            if (currentSelection[pa.qs.fK()].Item >= 0)
            {
                Function.Call(Hash.CLEAR_PED_PROP, gameChar.Handle, 7);
                Script.Wait(10);
                Function.Call(Hash.SET_PED_PROP_INDEX, gameChar.Handle, 7, currentSelection[pa.qs.fK()].Item, currentSelection[pa.qs.fK()].Texture, true);
                Script.Wait(20);
                Function.Call(Hash.SET_PED_PROP_INDEX, gameChar.Handle, 7, currentSelection[pa.qs.fK()].Item, currentSelection[pa.qs.fK()].Texture, true);
            }
        }
        catch
        {
        }
    }
    private void LoadPresets()
    {
        GTA.ScriptSettings ini = GTA.ScriptSettings.Load(settingsPath);
        JewelleryConfig.Presets.Clear();
        // Presets are numbered from 1 with no upper bound. Loading stops at the first section
        // without a name or with an empty one, so a gap hides every later preset.
        for (int presetNumber = 1; ; presetNumber++)
        {
            string section = string.Format(pa.qs.fE(), characterKey, presetNumber);
            string presetName = ini.GetValue(section, pa.qs.BH(), null);
            if (string.IsNullOrEmpty(presetName))
                break;
            var p = new JewelleryConfig.Preset { Name = presetName };
            // Every preset gets a value for all four mappings, read from the key made of slot type
            // plus slot id, with pa.qs.Bh() as the default text.
            foreach (var kv in slotMappings)
            {
                string key = kv.Value.Item1 + kv.Value.Item2.ToString();
                string raw = ini.GetValue(section, key, pa.qs.Bh());
                var (drawId, texId) = ParsePair(raw);
                if (kv.Value.Item1 == pa.qs.am())
                    p.Props[kv.Value.Item2] = (drawId, texId);
                else
                    p.Components[kv.Value.Item2] = (drawId, texId);
            }
            JewelleryConfig.Presets.Add(p);
        }
    }
    /// <summary>
    /// Dresses the ped from the preset, then writes its pieces into the selection dictionaries and
    /// saves the selection for this character.
    /// </summary>
    private void ApplyPreset(JewelleryConfig.Preset preset)
    {
        activePresetName = preset.Name;
        foreach (var kv in preset.Components)
        {
            Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character.Handle, kv.Key, kv.Value.Item1, kv.Value.Item2, 0);
        }
        foreach (var kv in preset.Props)
        {
            // Presets set props directly, without the repeat steps used elsewhere; a -1 drawable
            // clears the slot.
            if (kv.Value.Item1 < 0)
                Function.Call(Hash.CLEAR_PED_PROP, Game.Player.Character.Handle, kv.Key);
            else
                Function.Call(Hash.SET_PED_PROP_INDEX, Game.Player.Character.Handle, kv.Key, kv.Value.Item1, kv.Value.Item2, true);
        }
        // The preset also becomes the worn, pending and opening look, so leaving the shop keeps it.
        foreach (var mapping in slotMappings)
        {
            var pieces = mapping.Value.Item1 == pa.qs.am() ? preset.Props : preset.Components;
            if (!pieces.TryGetValue(mapping.Value.Item2, out var piece))
                continue;
            // originalSelection is null before the first OpenShop, hence the null check.
            foreach (var selection in new[] { currentSelection, pendingSelection, originalSelection })
            {
                if (selection != null && selection.ContainsKey(mapping.Key))
                {
                    selection[mapping.Key].Item = piece.Item1;
                    selection[mapping.Key].Texture = piece.Item2;
                }
            }
        }
        SaveSelection();
    }
    /// <summary>
    /// Needs exactly two comma-separated parts, otherwise (0, 0); an unreadable part becomes 0.
    /// "4,x" gives (4, 0) and "4" gives (0, 0).
    /// </summary>
    private (int drawableId, int textureId) ParsePair(string text)
    {
        string[] parts = text.Split(',');
        if (parts.Length == 2)
        {
            int drawableId, textureId;
            return ((int.TryParse(parts[0], out drawableId) ? drawableId : 0), (int.TryParse(parts[1], out textureId) ? textureId : 0));
        }
        return (0, 0);
    }
    private void SavePresets()
    {
        GTA.ScriptSettings ini = GTA.ScriptSettings.Load(settingsPath);
        // An empty name after the last preset ends loading there, so a deleted preset's old
        // section is not read back.
        ini.SetValue(string.Format(pa.qs.fE(), characterKey, JewelleryConfig.Presets.Count + 1), pa.qs.BH(), "");
        // Presets go to sections 1 to Count; each piece is stored as slot type plus slot id, with
        // drawable and texture joined by pa.qs.BI().
        for (int index = 0; index < JewelleryConfig.Presets.Count; index++)
        {
            var p = JewelleryConfig.Presets[index];
            string sec = string.Format(pa.qs.fE(), characterKey, index + 1);
            ini.SetValue(sec, pa.qs.BH(), p.Name);
            foreach (var kv in p.Components)
                ini.SetValue(sec, pa.qs.aN() + kv.Key.ToString(), kv.Value.Item1.ToString() + pa.qs.BI() + kv.Value.Item2.ToString());
            foreach (var kv in p.Props)
                ini.SetValue(sec, pa.qs.am() + kv.Key.ToString(), kv.Value.Item1.ToString() + pa.qs.BI() + kv.Value.Item2.ToString());
        }
        ini.Save();
    }
    private void OnKeyDown(object sender, System.Windows.Forms.KeyEventArgs args)
    {
    }
    public class Preset
    {
        public string Name;
        public Dictionary<int, (int drawableId, int textureId)> Components = new Dictionary<int, (int, int)>();
        public Dictionary<int, (int drawableId, int textureId)> Props = new Dictionary<int, (int, int)>();
    }
    /// <summary>
    /// Mutable and passed by reference between dictionaries, hence the deep copies wherever a
    /// snapshot is needed. Item -1 means an empty slot; the defaults serve as restore fallbacks and
    /// set DrawMenu's lower item bound.
    /// </summary>
    public class ComponentData
    {
        private int itemId;
        private int textureId;
        private int defaultItemId;
        private int defaultTextureId;

        public int Item { get => itemId; set => itemId = value; }
        public int Texture { get => textureId; set => textureId = value; }
        public int DefaultItem { get => defaultItemId; set => defaultItemId = value; }
        public int DefaultTexture { get => defaultTextureId; set => defaultTextureId = value; }
    }
    /// <summary>
    /// Key indexes the selections, prices and slotMappings; CameraFocus indexes focusOffsets.
    /// </summary>
    private class MenuCategory
    {
        public string Label;
        public string Key;
        public string CameraFocus;
        public MenuCategory(string label, string key, string cameraFocus)
        {
            Label = label;
            Key = key;
            CameraFocus = cameraFocus;
        }
    }
    private void OnAborted(object sender, EventArgs args)
    {
        LoadOwnedItems();
    }
    /// <summary>
    /// Closes with restore, putting originalSelection back on the ped, and hides the prompt.
    /// </summary>
    private void ConfirmExit()
    {
        CloseShop(true);
        showExitPrompt = false;
    }
    private void CancelExit()
    {
        showExitPrompt = false;
    }
    /// <summary>
    /// While true, the exit prompt is drawn over the menu each frame.
    /// </summary>
    private bool showExitPrompt = false;
    /// <summary>
    /// Game time, in ms, of the last detected character change or of script start; the restore
    /// waits 10,000 ms from it.
    /// </summary>
    private int characterChangeTime;
    /// <summary>
    /// lastPedHandle and lastModelHash are compared every tick to notice a new ped or model.
    /// </summary>
    private int lastPedHandle;
    private int lastModelHash;
    /// <summary>
    /// Cleared on a character change and set once RestoreOutfit has run after the delay.
    /// </summary>
    private bool outfitRestored = false;
}
