/*
 * Runs black-market vendors in single-player. On the first tick it loads XP and prices from an ini
 * file, then spawns vendor peds with blips and pickup props. Each tick after that it checks the
 * player's distance to those entities and, while a menu is open, draws a full-screen buy or sell
 * menu. Keyboard input edits a search string, moves the selection in the item list or the cart,
 * and confirms. Buying takes game money at once, grants XP and creates one pending order that is
 * handed over at a randomly chosen pickup prop. Selling removes items from the V Hud inventory and
 * pays with its currency item, and progress is saved after each change and on abort.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GTA;
using GTA.Math;
using GTA.Native;
using GTA.UI;
using NativeUI;

namespace BlackMarketSP
{
    /// <summary>
    /// Script subclass whose Tick, KeyDown and Aborted handlers are wired in the constructor and
    /// called by the script host.
    /// </summary>
    public class BlackMarketSP : Script
    {
        /// <summary>
        /// Last constructed instance, read through the static IsMenuOpen property.
        /// </summary>
        private static BlackMarketSP _instance;
        public static BlackMarketSP Instance { get => _instance; private set => _instance = value; }
        /// <summary>
        /// Holds the vendor peds first, in BlackMarketConfig.Blackmarkets order, then the pickup
        /// props in PickupLocations order. CheckPedInteractions finds each entity by its position
        /// in this list, and Cleanup deletes all of them.
        /// </summary>
        private readonly List<Entity> _marketPeds = new List<Entity>();
        /// <summary>
        /// Only the vendor map blips; the pickup route blip is kept in _currentBlip.
        /// </summary>
        private readonly List<Blip> _blips = new List<Blip>();

        // Tuning
        private int _pedCameraAnimationDelayMs = 1000;
        /// <summary>
        /// Ini file holding progression and per-market prices; EnsureSettings creates its folder.
        /// </summary>
        private string _settingsPath = VHud_Sytazo.Sytazo.blackMarketPath + @"\Settings.ini";
        /// <summary>
        /// Set by OpenBlackMarket and cleared by CloseBlackMarket. While it is true, OnTick
        /// disables game controls and draws the menu, and OnKeyDown handles keys.
        /// </summary>
        private bool _menuOpen = false;
        /// <summary>
        /// True when the menu was opened with the Detonate control, which makes it the sell menu.
        /// In that mode prices come from sell prices, Return calls FinalizeSale, and the tier gate
        /// is skipped.
        /// </summary>
        private bool _useMarketCamera = false;
        private Camera _marketCamera;
        /// <summary>
        /// Key into BlackMarketConfig.Blackmarkets for the open menu, or null when closed; several
        /// methods return early when it is null or empty.
        /// </summary>
        private string _activeMarketId = null;
        private Blip _currentBlip;
        private ScriptSettings _settings;
        /// <summary>
        /// Only one order can wait for pickup at a time. FinalizeOrder refuses a new purchase while
        /// this is set, and HandlePickupInteract clears it after handing the items over. It lives
        /// only in memory; nothing here writes it to the settings file.
        /// </summary>
        private PendingOrder _pendingOrder;
        /// <summary>
        /// False until the first tick has loaded settings and spawned the world, so that work runs
        /// once.
        /// </summary>
        private bool _worldVisible;
        private bool _textureDictLoaded;
        /// <summary>
        /// Incremented once for each unit handed over at a pickup.
        /// </summary>
        private int _pickupTimeReduction;

        // Prices in ScriptSettings
        private readonly Dictionary<string, Dictionary<string, PriceEntry>> _marketPrices = new Dictionary<string, Dictionary<string, PriceEntry>>();
        /// <summary>
        /// Picks the pickup location for each new order.
        /// </summary>
        private readonly Random _rand = new Random();

        // Display prices per market
        private readonly Dictionary<string, Dictionary<string, int>> _stock = new Dictionary<string, Dictionary<string, int>>();

        // Level and XP persistence
        private class PlayerMarketProgress { public int XP = 0; public int Level = 1; }
        /// <summary>
        /// Per-market progress, used only when BlackMarketConfig.GlobalLevel is false;
        /// GetProgressFor adds missing markets on demand.
        /// </summary>
        private readonly Dictionary<string, PlayerMarketProgress> _playerProgress = new Dictionary<string, PlayerMarketProgress>();
        /// <summary>
        /// Single shared progress, used instead of _playerProgress when
        /// BlackMarketConfig.GlobalLevel is true.
        /// </summary>
        private readonly PlayerMarketProgress _globalProgress = new PlayerMarketProgress();
        /// <summary>
        /// Case-insensitive substring filter on item labels, typed through OnKeyDown and cleared
        /// when the menu opens or closes.
        /// </summary>
        private string _itemSearch = "";
        /// <summary>
        /// Indexes the filtered list from FilteredMenuItems, not _menuItems, which is why it is
        /// reset to 0 whenever the search text changes.
        /// </summary>
        private int _selectedIndex = 0;
        private int _itemsPerPage = 50000;
        private int _maxPage = 20;
        /// <summary>
        /// Texture dictionary requested in the constructor; the DRAW_SPRITE calls name the same
        /// dictionary as a literal.
        /// </summary>
        private string _textureDict = "commonmenu";
        private List<MenuItemView> _menuItems = new List<MenuItemView>(); // Preprocessed menu items

        // Cart
        private readonly List<CartEntry> _cart = new List<CartEntry>();
        /// <summary>
        /// When true, the Up, Down and Right keys act on the cart instead of the item list; Tab
        /// toggles it.
        /// </summary>
        private bool _cartFocused = false;
        /// <summary>
        /// Index into _cart; RemoveFromCart pulls it back when the cart shrinks.
        /// </summary>
        private int _cartIndex = 0;
        /// <summary>
        /// Buy and sell price of one item in one market, filled by LoadPrices.
        /// </summary>
        private class PriceEntry { public int BuyPrice; public int SellPrice; public PriceEntry(int b, int s) { BuyPrice = b; SellPrice = s; } }

        /// <summary>
        /// Maps a market item name to the V Hud inventory key and to the label shown in the menu.
        /// </summary>
        private class ItemMeta
        {
            public string Label;
            public string InventoryKey;
            public bool IsWeaponAmmo;
            public WeaponHash Weapon;
            public int Amount;

            public ItemMeta(string label, string inventoryKey, bool isWeaponAmmo, WeaponHash weapon, int amount)
            {
                Label = label;
                InventoryKey = inventoryKey;
                IsWeaponAmmo = isWeaponAmmo;
                Weapon = weapon;
                Amount = amount;
            }
        }

        // Pickup order / route state
        private class PendingOrder
        {
            public string MarketId;
            public string SelectedPickupId;
            public Vector3 PickupCoords;
            /// <summary>
            /// Copies of the cart lines made at purchase, so clearing or editing the cart
            /// afterwards leaves the order intact.
            /// </summary>
            public List<CartEntry> Items = new List<CartEntry>();
        }

        /// <summary>
        /// One line in the cart; adding the same item again raises Quantity instead of adding a
        /// second line.
        /// </summary>
        private class CartEntry
        {
            public string Name;
            public string Label;
            /// <summary>
            /// Copied from MenuItemView.Price when the line is created; later menu rebuilds don't
            /// change it.
            /// </summary>
            public int UnitPrice;
            public int Quantity;
            public int GivesXp;
            public int Tier;
        }

        /// <summary>
        /// Snapshot of one market item for the current menu mode. Price is the buy price in buy
        /// mode and the sell price in sell mode, and MeetsTier compares the player's level with the
        /// item's MinLevel when the list is built.
        /// </summary>
        private class MenuItemView
        {
            public string Name;
            public string Label;
            public int Price;
            public bool MeetsTier;
            public int Tier;
            public int GivesXp;
        }

        // V Hud inventory bridge
        private readonly Dictionary<string, ItemMeta> _meta = new Dictionary<string, ItemMeta>()
        {
            { "pistol_ammo",   new ItemMeta("item_pistol_ammo",   "item_pistol_ammo",   false, WeaponHash.Unarmed, 1) },
            { "smg_ammo",      new ItemMeta("item_smg_ammo",      "item_smg_ammo",      true,  WeaponHash.Pistol, 1) },
            { "carbine_ammo",  new ItemMeta("item_carbine_ammo",  "item_carbine_ammo",  false, WeaponHash.Unarmed, 1) },
            { "sniper_ammo",   new ItemMeta("item_sniper_ammo",   "item_sniper_ammo",   true,  WeaponHash.CarbineRifle, 1) },
            { "currency",      new ItemMeta("item_currency",      "item_currency",      false, WeaponHash.Unarmed, 1) },
            { "emp",           new ItemMeta("item_emp",           "item_emp",           false, WeaponHash.Unarmed, 1) },
        };

        /// <summary>
        /// Registers the handlers and requests the menu texture dictionary; loading settings and
        /// spawning entities are left to the first tick.
        /// </summary>
        public BlackMarketSP()
        {
            Instance = this;
            Tick += OnTick;
            KeyDown += OnKeyDown;
            Aborted += OnAbort;
            // Zero makes Tick run every frame, which the per-frame menu drawing and help text
            // need.
            Interval = 0;

            // Load the menu textures
            Function.Call(Hash.REQUEST_STREAMED_TEXTURE_DICT, _textureDict, true);
        }

        /// <summary>
        /// Returns false when no instance exists yet.
        /// </summary>
        public static bool IsMenuOpen => Instance?._menuOpen ?? false;

        #region Load/Modes Helpers

        /// <summary>
        /// Requests the model and polls every 10 ms until it is loaded or the timeout passes, then
        /// returns whether it loaded. It calls Wait, so it has to run on the script's own thread,
        /// as it does when CreateWorld is called from OnTick.
        /// </summary>
        private bool RequestAndWait(Model model, int timeout = 5000)
        {
            model.Request(timeout);
            var end = DateTime.UtcNow.AddMilliseconds(timeout);
            while (!model.IsLoaded && DateTime.UtcNow < end)
            {
                Wait(10);
            }
            return model.IsLoaded;
        }

        /// <summary>
        /// Looks up a display string in BlackMarketConfig.Lang; a missing key is shown as the key
        /// itself, e.g. NO_ORDER.
        /// </summary>
        private string Translate(string key)
        {
            if (BlackMarketConfig.Lang.TryGetValue(key, out var translatedKey))
            {
                return translatedKey;
            }

            return key;
        }

        /// <summary>
        /// Inventory of the V Hud mod, or null when its instance is absent; each Inv helper below
        /// checks for null before using it.
        /// </summary>
        private PlayerInventory Inv()
        {
            return VHud_Mod.Instance?.Inventory;
        }

        /// <summary>
        /// Maps a market item name through _meta; names not in _meta are used unchanged as
        /// inventory keys.
        /// </summary>
        private string ToInventoryKey(string marketKey)
        {
            if (_meta.TryGetValue(marketKey, out var meta))
            {
                return meta.InventoryKey;
            }
            return marketKey;
        }

        /// <summary>
        /// Returns 0 both when V Hud is absent and when the item is not held.
        /// </summary>
        private int InvCount(string marketKey)
        {
            var inv = Inv();
            if (inv == null) return 0;
            var invKey = ToInventoryKey(marketKey);
            if (inv.GetItems().TryGetValue(invKey, out int qty)) return qty;
            return 0;
        }

        private void InvAdd(string marketKey, int qty = 1)
        {
            // No-op when V Hud is missing.
            var inv = Inv();
            if (inv == null) return;
            var invKey = ToInventoryKey(marketKey);
            inv.AddItem(invKey, qty);
        }

        /// <summary>
        /// Returns false without changing anything when V Hud is absent or fewer than qty units are
        /// held.
        /// </summary>
        private bool InvRemoveIfEnough(string marketKey, int qty = 1)
        {
            // Validate stock before removing.
            var inv = Inv();
            if (inv == null) return false;
            var invKey = ToInventoryKey(marketKey);
            if (!inv.GetItems().TryGetValue(invKey, out int have) || have < qty) return false;
            inv.RemoveQuantity(invKey, qty);
            return true;
        }

        /// <summary>
        /// Sell price of an item. It returns the loaded SellPrice when one exists, otherwise 70% of
        /// the display price in _stock rounded down (15 gives 10), otherwise 0.
        /// </summary>
        private int GetMinBuyFor(string marketId, string itemName)
        {
            if (_marketPrices.ContainsKey(marketId) && _marketPrices[marketId].ContainsKey(itemName))
                return _marketPrices[marketId][itemName].SellPrice;
            // fallback from stock baseline 70%
            if (_stock.ContainsKey(marketId) && _stock[marketId].ContainsKey(itemName))
                return (int)Math.Floor(_stock[marketId][itemName] * 0.7f);
            return 0;
        }

        #endregion

        #region Settings

        /// <summary>
        /// Creates the settings folder when needed before loading, so the first run has somewhere
        /// to save.
        /// </summary>
        private void EnsureSettings()
        {
            var dir = Path.GetDirectoryName(_settingsPath);
            if (!Directory.Exists(dir)) Directory.CreateDirectory(dir);
            _settings = ScriptSettings.Load(_settingsPath);
        }

        /// <summary>
        /// Order matters: settings must be loaded before progress and prices read them, and the
        /// final save writes to disk the defaults LoadPrices filled in.
        /// </summary>
        private void LoadSettings()
        {
            EnsureSettings();
            LoadProgress();
            LoadPrices();
            SaveSettings();
        }

        private void SaveSettings()
        {
            _settings?.Save();
        }

        /// <summary>
        /// Reads only XP and recomputes the level from BlackMarketConfig.Levels, so any saved Level
        /// value is ignored. Negative XP in the file is clamped to 0.
        /// </summary>
        private void LoadProgress()
        {
            if (_settings == null) return;

            if (BlackMarketConfig.GlobalLevel)
            {
                _globalProgress.XP = Math.Max(0, _settings.GetValue("Progression", "XP", 0));
                RecomputeLevel(_globalProgress);
                return;
            }

            // Every configured market gets an entry, with XP 0 when its section is missing from
            // the file.
            foreach (var marketId in BlackMarketConfig.Blackmarkets.Keys)
            {
                var progress = new PlayerMarketProgress
                {
                    XP = Math.Max(0, _settings.GetValue("Progression_" + marketId, "XP", 0))
                };
                RecomputeLevel(progress);
                _playerProgress[marketId] = progress;
            }
        }

        /// <summary>
        /// Writes XP and level to the Progression section, or to one Progression_&lt;market&gt;
        /// section per market, then saves the file.
        /// </summary>
        private void SaveProgress()
        {
            if (_settings == null) return;

            if (BlackMarketConfig.GlobalLevel)
            {
                _settings.SetValue("Progression", "XP", _globalProgress.XP);
                _settings.SetValue("Progression", "Level", _globalProgress.Level);
            }
            else
            {
                foreach (var kvp in _playerProgress)
                {
                    _settings.SetValue("Progression_" + kvp.Key, "XP", kvp.Value.XP);
                    _settings.SetValue("Progression_" + kvp.Key, "Level", kvp.Value.Level);
                }
                // Defaults for markets without recorded progress
                foreach (var marketId in BlackMarketConfig.Blackmarkets.Keys)
                {
                    if (!_playerProgress.ContainsKey(marketId))
                    {
                        _settings.SetValue("Progression_" + marketId, "XP", 0);
                        _settings.SetValue("Progression_" + marketId, "Level", 1);
                    }
                }
            }

            SaveSettings();
        }

        /// <summary>
        /// Fills _marketPrices from the ini. Buy defaults to the config MinPrice and sell to 70% of
        /// it rounded down (MinPrice 15 gives 10), and negative values are clamped to 0. Each value
        /// is written back, so the file ends up listing every item of every market.
        /// </summary>
        private void LoadPrices()
        {
            if (_settings == null) return;

            _marketPrices.Clear();
            
            foreach (var marketEntry in BlackMarketConfig.Blackmarkets)
            {
                string marketKey = marketEntry.Key;
                var marketConfig = marketEntry.Value;
                
                if (!_marketPrices.ContainsKey(marketKey))
                    _marketPrices[marketKey] = new Dictionary<string, PriceEntry>();
                
                foreach (var item in marketConfig.Items)
                {
                    string section = "Prices_" + marketKey;
                    string buyKey = item.Name + "_Buy";
                    string sellKey = item.Name + "_Sell";
                    
                    int defaultBuy = item.MinPrice; // Default from config
                    int defaultSell = (int)Math.Floor(item.MinPrice * 0.7f); // 70% of base price for selling
                    
                    // Override with settings if they exist
                    int buyPrice = Math.Max(0, _settings.GetValue(section, buyKey, defaultBuy));
                    int sellPrice = Math.Max(0, _settings.GetValue(section, sellKey, defaultSell));
                    
                    _marketPrices[marketKey][item.Name] = new PriceEntry(buyPrice, sellPrice);
                    
                    // Write the values back to settings
                    _settings.SetValue(section, buyKey, buyPrice);
                    _settings.SetValue(section, sellKey, sellPrice);
                }
            }
        }

        #endregion

        #region Blackmarket World

        /// <summary>
        /// Spawns one vendor ped per configured market, kept persistent, frozen and invincible,
        /// with an optional short-range blip, and fills that market's display prices. It then
        /// spawns one frozen prop per pickup location. A model that fails to load, or an entity
        /// that fails to spawn, is skipped.
        /// </summary>
        private void CreateWorld()
        {
            // Spawn market vendors based on config
            foreach (var marketEntry in BlackMarketConfig.Blackmarkets)
            {
                string marketKey = marketEntry.Key;
                var marketConfig = marketEntry.Value;
                
                Model model = new Model(marketConfig.Ped.Model);
                if (!RequestAndWait(model))
                    continue;

                var coords = marketConfig.Ped.Coords;
                // Coords.W is used as the ped's heading.
                var ped = World.CreatePed(model, new Vector3(coords.X, coords.Y, coords.Z), coords.W);

                if (ped == null || !ped.Exists())
                {
                    model.MarkAsNoLongerNeeded();
                    continue;
                }

                ped.IsPersistent = true;
                ped.IsPositionFrozen = true;
                ped.IsInvincible = true;
                ped.BlockPermanentEvents = true;
                // Together with the flags above, this keeps the vendor in place and unaffected by
                // damage and ambient events.
                Function.Call(Hash.SET_PED_CAN_RAGDOLL, ped.Handle, false);
                _marketPeds.Add(ped);

                // Create blip if configured
                if (marketConfig.Blip.Enabled)
                {
                    var blip = World.CreateBlip(new Vector3(coords.X, coords.Y, coords.Z));
                    if (blip != null && blip.Exists())
                    {
                        blip.Sprite = (BlipSprite)marketConfig.Blip.Sprite;
                        blip.Color = (BlipColor)marketConfig.Blip.Color;
                        blip.Scale = marketConfig.Blip.Scale;
                        blip.Name = marketConfig.Blip.Label;
                        blip.IsShortRange = true;
                        _blips.Add(blip);
                    }
                }

                model.MarkAsNoLongerNeeded();
                // Reads _marketPrices, which LoadSettings fills before CreateWorld runs on the
                // first tick.
                PopulateStockForMarket(marketKey);
            }

            // Create pickup location props
            foreach (var pickupLocation in BlackMarketConfig.PickupLocations)
            {
                Model model = new Model(pickupLocation.Model);
                if (!RequestAndWait(model))
                    continue;

                var coords = pickupLocation.Coords;
                // The prop is rotated about Z by Coords.W.
                var ped = World.CreateProp(model, new Vector3(coords.X, coords.Y, coords.Z), new Vector3(0f, 0f, coords.W), false, false);

                if (ped == null || !ped.Exists())
                {
                    model.MarkAsNoLongerNeeded();
                    continue;
                }

                ped.IsPersistent = true;
                ped.IsPositionFrozen = true;
                ped.IsInvincible = true;
                _marketPeds.Add(ped);
                model.MarkAsNoLongerNeeded();
            }
        }

        /// <summary>
        /// Builds the display buy price for each item: the loaded BuyPrice when present, otherwise
        /// the config MinPrice.
        /// </summary>
        private void PopulateStockForMarket(string marketId)
        {
            if (!BlackMarketConfig.Blackmarkets.ContainsKey(marketId))
                return;

            var marketConfig = BlackMarketConfig.Blackmarkets[marketId];
            var stock = new Dictionary<string, int>();

            foreach (var item in marketConfig.Items)
            {
                // Use buy price from config as the display price
                int price = item.MinPrice;
                
                // Override with loaded prices if they exist
                if (_marketPrices.ContainsKey(marketId) && _marketPrices[marketId].ContainsKey(item.Name))
                {
                    price = _marketPrices[marketId][item.Name].BuyPrice;
                }
                
                stock[item.Name] = price;
            }

            _stock[marketId] = stock;
        }

        /// <summary>
        /// Returns the shared record in global mode. Otherwise, the first time a market is asked
        /// for, it creates a record, levels it and saves it.
        /// </summary>
        private PlayerMarketProgress GetProgressFor(string marketId)
        {
            if (BlackMarketConfig.GlobalLevel)
            {
                return _globalProgress;
            }

            if (!_playerProgress.ContainsKey(marketId))
            {
                _playerProgress[marketId] = new PlayerMarketProgress();
                RecomputeLevel(_playerProgress[marketId]);
                // Saves at once so the new market gets its section in the ini.
                SaveProgress();
            }

            return _playerProgress[marketId];
        }

        /// <summary>
        /// Builds _menuItems for the chosen mode and resets the search, both selections and cart
        /// focus. It then opens the menu, points a scripted camera at the vendor and makes the
        /// player invisible.
        /// </summary>
        private void OpenBlackMarket(string marketKey, Ped ped, bool useMarketCamera)
        {
            if (!BlackMarketConfig.Blackmarkets.ContainsKey(marketKey))
                return;

            var marketConfig = BlackMarketConfig.Blackmarkets[marketKey];
            var progress = GetProgressFor(marketKey);
            int level = progress.Level;

            // Pre-process menu items for faster access during rendering
            _menuItems.Clear();
            foreach (var item in marketConfig.Items)
            {
                string displayName = _meta.ContainsKey(item.Name) ? _meta[item.Name].Label : item.Name;
                // Sell mode shows GetMinBuyFor; buy mode reads _stock, which CreateWorld filled
                // for this market.
                int price = useMarketCamera ? GetMinBuyFor(marketKey, item.Name) : _stock[marketKey][item.Name];
                _menuItems.Add(new MenuItemView
                {
                    Name = item.Name,
                    Label = displayName,
                    Price = price,
                    MeetsTier = level >= item.MinLevel,
                    Tier = item.MinLevel,
                    GivesXp = item.GivesXp
                });
            }

            _activeMarketId = marketKey;
            _itemSearch = "";
            _selectedIndex = 0;
            _cartIndex = 0;
            _cartFocused = false;
            _useMarketCamera = useMarketCamera;
            _menuOpen = true;


            // _menuOpen is already true here, while SetupMarketCamera's Wait pauses this script
            // for the camera delay.
            SetupMarketCamera(ped);

            // Hide the player while the market is open
            Function.Call(Hash.SET_ENTITY_ALPHA, Game.Player.Character.Handle, 0, true);
        }

        /// <summary>
        /// Undoes OpenBlackMarket: clears all menu state including the cart, restores the gameplay
        /// camera and resets the player's alpha. Cleanup also calls it when no menu is open, and
        /// TeardownMarketCamera checks for a missing camera in that case.
        /// </summary>
        private void CloseBlackMarket()
        {
            _menuOpen = false;
            _activeMarketId = null;
            _useMarketCamera = false;
            _cart.Clear();
            _itemSearch = "";
            _selectedIndex = 0;
            _cartIndex = 0;
            _cartFocused = false;

            TeardownMarketCamera();

            Function.Call(Hash.RESET_ENTITY_ALPHA, Game.Player.Character.Handle);
        }

        /// <summary>
        /// Places a camera 1 m in front of the vendor and 0.5 m up, turned 180 degrees about Z so
        /// it faces the vendor. It makes that camera the rendering camera, then pauses the script
        /// for _pedCameraAnimationDelayMs. Nothing happens when the ped is missing.
        /// </summary>
        private void SetupMarketCamera(Ped ped)
        {
            if (ped == null || !ped.Exists()) return;

            // Spawn camera in front of ped
            var fwd = ped.ForwardVector;
            var facing = ped.Position + fwd * 1.0f + new Vector3(0f, 0f, 0.5f);
            var rotation = ped.Rotation;
            var fov = GameplayCamera.FieldOfView;

            _marketCamera = World.CreateCamera(facing, rotation, fov);
            if (_marketCamera == null) return;

            _marketCamera.Rotation = new Vector3(rotation.X, rotation.Y, rotation.Z + 180f);

            World.RenderingCamera = _marketCamera;

            Wait(_pedCameraAnimationDelayMs);
        }

        /// <summary>
        /// Hands rendering back to the gameplay camera before deleting the scripted camera.
        /// </summary>
        private void TeardownMarketCamera()
        {
            if (World.RenderingCamera != null)
            {
                World.RenderingCamera = null;
            }
            if (_marketCamera != null && _marketCamera.Exists())
            {
                _marketCamera.Delete();
                _marketCamera = null;
            }
        }

        /// <summary>
        /// Replaces any existing route blip with one at the pickup and turns on its GPS route.
        /// </summary>
        private void SetPickupRoute(Vector3 coords)
        {
            if (_currentBlip != null && _currentBlip.Exists()) _currentBlip.Delete();

            _currentBlip = World.CreateBlip(coords);
            if (_currentBlip == null || !_currentBlip.Exists()) return;

            _currentBlip.Sprite = (BlipSprite)BlackMarketConfig.PickupRoute.Sprite;
            _currentBlip.Color = (BlipColor)BlackMarketConfig.PickupRoute.Color;
            _currentBlip.Scale = BlackMarketConfig.PickupRoute.Scale;
            _currentBlip.Name = BlackMarketConfig.PickupRoute.Label;
            _currentBlip.ShowRoute = true;
        }

        /// <summary>
        /// Hands the pending order over only at the pickup chosen when it was bought; any other
        /// pickup, or having no order, shows the NO_ORDER notice.
        /// </summary>
        private void HandlePickupInteract(string pickupId, Entity ped)
        {
            if (_pendingOrder == null)
            {
                Notify(Translate("NO_ORDER"));
                return;
            }
            if (_pendingOrder.SelectedPickupId != pickupId)
            {
                Notify(Translate("NO_ORDER"));
                return;
            }

            // For a prop the cast gives null, and only the player plays the animation.
            PlayExchangeAnim(ped as Ped);

            // Units are added one at a time, e.g. a line with Quantity 3 adds three single items.
            foreach (var entry in _pendingOrder.Items)
            {
                for (int i = 0; i < entry.Quantity; i++)
                {
                    GiveItem(entry.Name);
                    _pickupTimeReduction++;
                }
            }

            
            // Clearing the order here lets FinalizeOrder accept the next purchase.
            if (_currentBlip != null && _currentBlip.Exists()) { _currentBlip.Delete(); _currentBlip = null; }
            _pendingOrder = null;
        }

        private void GiveItem(string name)
        {
            InvAdd(name, 1);
        }

        /// <summary>
        /// Requests mp_common and waits up to 2000 ms of game time for it to load. It then plays a
        /// 2 s upper-body give-and-take animation on the dealer, when one is given, and on the
        /// player.
        /// </summary>
        private void PlayExchangeAnim(Ped ped)
        {
            Function.Call(Hash.REQUEST_ANIM_DICT, "mp_common");

            int end = Game.GameTime + 2000;
            while (!Function.Call<bool>(Hash.HAS_ANIM_DICT_LOADED, "mp_common") && Game.GameTime < end) Wait(10);

            // Dealer animation
            if (ped != null && ped.Exists())
            {
                ped.Task.PlayAnimation("mp_common", "givetake2_a", 1f, 1f, 2000, AnimationFlags.UpperBodyOnly, 0f);
            }
            // Player animation
            Game.Player.Character.Task.PlayAnimation("mp_common", "givetake2_a", 1f, 1f, 2000, AnimationFlags.UpperBodyOnly, 0f);
        }

        private int GetPlayerMoney()
        {
            return Game.Player.Money;
        }

        /// <summary>
        /// Leaves money untouched and returns false when the player holds less than amount.
        /// </summary>
        private bool TryRemoveMoney(int amount)
        {
            if (GetPlayerMoney() < amount) return false;
            Game.Player.Money -= amount;
            return true;
        }

        #endregion

        #region Cart Finalization

        /// <summary>
        /// Buy flow. It checks the market, the cart and any pending order, then takes the full cart
        /// total from the player's money. It adds GivesXp times quantity to XP, recomputes the
        /// level and saves, then creates the pending order at a random pickup and routes to it.
        /// Example: two units at 500 with GivesXp 10 cost 1000 and add 20 XP.
        /// </summary>
        private bool FinalizeOrder()
        {
            // Buying
            if (string.IsNullOrEmpty(_activeMarketId)) return false;

            // No items?
            if (_cart.Count == 0) return false;

            // Only one pending order at a time
            if (_pendingOrder != null)
            {
                Notify(Translate("PENDING_ORDER"));
                return false;
            }

            // Validate funds
            int total = _cart.Sum(ci => ci.UnitPrice * ci.Quantity);
            if (GetPlayerMoney() < total)
            {
                Notify(Translate("NOT_ENOUGH"));
                return false;
            }

            // Pay now, deliver later
            if (!TryRemoveMoney(total))
            {
                Notify(Translate("NOT_ENOUGH"));
                return false;
            }

            PlayerMarketProgress plrProgress = GetProgressFor(_activeMarketId);

            // Give XP based on items bought
            foreach (var ci in _cart)
            {
                int gain = ci.GivesXp * ci.Quantity;
                plrProgress.XP += gain;
            }

            RecomputeLevel(plrProgress);
            SaveProgress();

            // Choose random pickup location
            var pickupLocation = BlackMarketConfig.PickupLocations[_rand.Next(BlackMarketConfig.PickupLocations.Count)];

            _pendingOrder = new PendingOrder
            {
                MarketId = _activeMarketId,
                SelectedPickupId = pickupLocation.Id,
                PickupCoords = new Vector3(pickupLocation.Coords.X, pickupLocation.Coords.Y, pickupLocation.Coords.Z),
                Items = _cart.Select(ci => new CartEntry { Name = ci.Name, Label = ci.Label, UnitPrice = ci.UnitPrice, Quantity = ci.Quantity, GivesXp = ci.GivesXp, Tier = ci.Tier }).ToList()
            };

            SetPickupRoute(_pendingOrder.PickupCoords);
            _cart.Clear();
            Notify(Translate("PURCHASE_SUCCESS"));

            // Refresh menu items
            RefreshMenuItems();
            return true;
        }


        /// <summary>
        /// The level is the last key, scanning BlackMarketConfig.Levels in ascending key order,
        /// whose XP threshold is met; when none is met it stays 1. Example: thresholds {1:0, 2:100,
        /// 3:300} with 150 XP give level 2.
        /// </summary>
        private void RecomputeLevel(PlayerMarketProgress progress)
        {
            int newLevel = 1;
            foreach (var kv in BlackMarketConfig.Levels.OrderBy(k => k.Key))
            {
                if (progress.XP >= kv.Value) newLevel = kv.Key;
            }
            progress.Level = newLevel;
        }

        /// <summary>
        /// Same build as in OpenBlackMarket, using the stored mode and the current level.
        /// </summary>
        private void RefreshMenuItems()
        {
            if (string.IsNullOrEmpty(_activeMarketId)) return;

            var marketConfig = BlackMarketConfig.Blackmarkets[_activeMarketId];
            var progress = GetProgressFor(_activeMarketId);
            
            _menuItems.Clear();
            foreach (var item in marketConfig.Items)
            {
                string displayName = _meta.ContainsKey(item.Name) ? _meta[item.Name].Label : item.Name;
                int price = _useMarketCamera ? GetMinBuyFor(_activeMarketId, item.Name) : _stock[_activeMarketId][item.Name];
                _menuItems.Add(new MenuItemView
                {
                    Name = item.Name,
                    Label = displayName,
                    Price = price,
                    MeetsTier = progress.Level >= item.MinLevel,
                    Tier = item.MinLevel,
                    GivesXp = item.GivesXp
                });
            }
        }

        /// <summary>
        /// Returns _menuItems as is for a blank search; otherwise only items whose label contains
        /// the search text, ignoring case.
        /// </summary>
        private IEnumerable<MenuItemView> FilteredMenuItems()
        {
            if (string.IsNullOrWhiteSpace(_itemSearch)) return _menuItems;
            return _menuItems.Where(it => it.Label.IndexOf(_itemSearch, StringComparison.OrdinalIgnoreCase) >= 0);
        }

        /// <summary>
        /// Adds one unit of the selected filtered item. In buy mode with levels enabled, items
        /// above the player's tier are refused without a notice. In sell mode the cart can't hold
        /// more units than the inventory: with 2 held, a third add shows NOT_ENOUGH_TO_SELL.
        /// </summary>
        private void AddSelectedToCart()
        {
            var items = FilteredMenuItems().ToList();
            if (items.Count == 0) return;
            if (_selectedIndex < 0 || _selectedIndex >= items.Count) return;

            var target = items[_selectedIndex];

            // Tier gate
            if (BlackMarketConfig.UseLevels && !target.MeetsTier && !_useMarketCamera)
            {
                return;
            }

            // Sell stock cap
            if (_useMarketCamera)
            {
                int have = InvCount(target.Name);
                // Units of this item already in the cart, summed over all lines.
                int currentInCart = _cart.Where(c=>c.Name==target.Name).Sum(c=>c.Quantity);
                if (currentInCart >= have)
                {
                    Notify(Translate("NOT_ENOUGH_TO_SELL"));
                    return;
                }
            }

            var existing = _cart.FirstOrDefault(c => c.Name == target.Name);
            if (existing != null)
            {
                existing.Quantity += 1;
            }
            else
            {
                _cart.Add(new CartEntry { Name = target.Name, Label = target.Label, UnitPrice = target.Price, Quantity = 1, GivesXp = target.GivesXp, Tier = target.Tier });
            }
        }

        /// <summary>
        /// Takes one unit off the selected cart line and drops the line at zero. When the index
        /// then runs past the end it moves back onto the last line: removing the selected third
        /// line of three moves the index from 2 to 1.
        /// </summary>
        private void RemoveFromCart()
        {
            if (_cart.Count == 0) return;
            if (_cartIndex < 0 || _cartIndex >= _cart.Count) return;
            var ci = _cart[_cartIndex];
            ci.Quantity -= 1;
            if (ci.Quantity <= 0) _cart.RemoveAt(_cartIndex);
            if (_cartIndex >= _cart.Count) _cartIndex = Math.Max(0, _cart.Count - 1);
        }

        #endregion


        #region Events/Rendering

        /// <summary>
        /// The first tick loads settings and spawns the world. Every tick then checks vendor and
        /// pickup proximity, and while the menu is open it blocks game input and redraws the whole
        /// menu, since native drawing lasts one frame.
        /// </summary>
        private void OnTick(object sender, EventArgs e)
        {
            if (!_worldVisible)
            {
                _worldVisible = true;
                LoadSettings();
                CreateWorld();
            }
            if (!_textureDictLoaded && Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, _textureDict))
            {
                _textureDictLoaded = true;
            }
            // PED INTERACT
            CheckPedInteractions();

            if (_menuOpen)
            {
                // Keeps menu key presses from also moving or controlling the player character.
                Game.DisableAllControlsThisFrame();
                DrawMenuFrame();
            }
        }

        /// <summary>
        /// Shows a help prompt within 2 m of a vendor or pickup while no menu is open. Context
        /// opens the buy menu or collects an order, and Detonate opens the sell menu. The method
        /// returns or breaks after the first action, so one press triggers one thing.
        /// </summary>
        private void CheckPedInteractions()
        {
            var playerPos = Game.Player.Character.Position;

            // Check market vendors
            int index = 0;

            foreach (var marketEntry in BlackMarketConfig.Blackmarkets)
            {
                string marketKey = marketEntry.Key;
                
                // _marketPeds holds market vendors first, in the order of
                // BlackMarketConfig.Blackmarkets, then pickup props. Index i maps to the i-th
                // market only while every vendor spawned; a skipped vendor shifts every later ped
                // onto the wrong market or pickup id.
                if (index >= _marketPeds.Count) break;
                
                var ped = _marketPeds[index] as Ped;
                if (ped != null && ped.Exists())
                {
                    float dist = playerPos.DistanceTo(ped.Position);

                    // Prompts and controls here are ignored while any menu is open.
                    if (!_menuOpen && dist <= 2.0f)
                    {
                        DrawHelpText("~INPUT_CONTEXT~ " + Translate("PRESS_BUY") + "~n~~INPUT_DETONATE~ " + Translate("PRESS_SELL"));

                        // Buy market
                        if (Game.IsControlJustPressed(GTA.Control.Context))
                        {
                            OpenBlackMarket(marketKey, ped, false);
                            return;
                        }
                        // Sell market
                        if (Game.IsControlJustPressed(GTA.Control.Detonate))
                        {
                            OpenBlackMarket(marketKey, ped, true);
                            return;
                        }
                    }
                }
                
                index++;
            }

            // Check pickup location props
            int pickupStart = BlackMarketConfig.Blackmarkets.Count;
            for (int i = 0; i < BlackMarketConfig.PickupLocations.Count; i++)
            {
                int pedIndex = pickupStart + i;
                if (pedIndex >= _marketPeds.Count) break;
                
                var pickupLocation = BlackMarketConfig.PickupLocations[i];
                var ped = _marketPeds[pedIndex];
                if (ped == null || !ped.Exists()) continue;

                float dist = playerPos.DistanceTo(ped.Position);

                if (!_menuOpen && dist <= 2.0f)
                {
                    DrawHelpText("~INPUT_CONTEXT~ " + Translate("PRESS_COLLECT"));

                    if (Game.IsControlJustPressed(GTA.Control.Context))
                    {
                        HandlePickupInteract(pickupLocation.Id, ped);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Keys act only while the menu is open. Escape closes it, Tab toggles cart focus, and
        /// Return confirms the sale or the purchase depending on the mode. Other keys navigate the
        /// focused list, where Left adds and Right removes, or edit the search.
        /// </summary>
        private void OnKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (!_menuOpen) return;

            if (e.KeyCode == System.Windows.Forms.Keys.Escape)
            {
                CloseBlackMarket();
                return;
            }

            if (e.KeyCode == System.Windows.Forms.Keys.Tab)
            {
                _cartFocused = !_cartFocused;
                return;
            }

            if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                if (_useMarketCamera)
                {
                    FinalizeSale();
                    return;
                }
                FinalizeOrder();
                return;
            }

            // List navigation
            if (!_cartFocused)
            {
                // Built once per key press so that Down can clamp to the filtered count.
                var items = FilteredMenuItems().ToList();
                if (e.KeyCode == System.Windows.Forms.Keys.Up)
                {
                    _selectedIndex = Math.Max(0, _selectedIndex - 1);
                }
                else if (e.KeyCode == System.Windows.Forms.Keys.Down)
                {
                        // Clamped to the last filtered item, or to 0 when the filter matches
                        // nothing.
                        _selectedIndex = Math.Min(Math.Max(items.Count - 1, 0), _selectedIndex + 1);
                }
                else if (e.KeyCode == System.Windows.Forms.Keys.Left)
                {
                    AddSelectedToCart();
                }
                // Search
                else if (e.KeyCode == System.Windows.Forms.Keys.Back && _itemSearch.Length > 0)
                {
                    _itemSearch = _itemSearch.Substring(0, _itemSearch.Length - 1);
                    _selectedIndex = 0;
                }
            }
            else
            {
                // Cart navigation
                if (e.KeyCode == System.Windows.Forms.Keys.Up)
                {
                    _cartIndex = Math.Max(0, _cartIndex - 1);
                }
                else if (e.KeyCode == System.Windows.Forms.Keys.Down)
                {
                    _cartIndex = Math.Min(Math.Max(_cart.Count - 1, 0), _cartIndex + 1);
                }
                else if (e.KeyCode == System.Windows.Forms.Keys.Right)
                {
                    RemoveFromCart();
                }
            }

            // Letters, digits and space extend the search only while the item list has focus, and
            // each change moves the selection back to the top.
            if (!_cartFocused)
            {
                if (e.KeyCode >= System.Windows.Forms.Keys.A && e.KeyCode <= System.Windows.Forms.Keys.Z)
                {
                    // Keys.A to Keys.Z print as a single capital letter, which is lowered here.
                    _itemSearch += e.KeyCode.ToString().ToLower();
                    _selectedIndex = 0;
                }
                else if (e.KeyCode >= System.Windows.Forms.Keys.D0 && e.KeyCode <= System.Windows.Forms.Keys.D9)
                {
                    // Keys.D0 to Keys.D9 share their codes with the characters '0' to '9', so the
                    // cast gives the digit.
                    _itemSearch += (char)e.KeyCode;
                    _selectedIndex = 0;
                }
                else if (e.KeyCode == System.Windows.Forms.Keys.Space)
                {
                    _itemSearch += " ";
                    _selectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// Draws the dimmed backdrop, the item and cart panels and a level widget with XP and a
        /// progress bar, then the lists, search bar and footer. The bar fills by the XP gained
        /// since the current level's threshold, divided by the gap to the next threshold. At the
        /// highest configured level the bar is full.
        /// </summary>
        private void DrawMenuFrame()
        {
            if (string.IsNullOrEmpty(_activeMarketId)) return;

            var marketConfig = BlackMarketConfig.Blackmarkets[_activeMarketId];
            var progress = GetProgressFor(_activeMarketId);
            int level = progress.Level;
            int currentXp = progress.XP;
            int currentLevelXp = BlackMarketConfig.Levels.ContainsKey(level)
                ? BlackMarketConfig.Levels[level]
                : 0;
            int nextLevelXp = BlackMarketConfig.Levels.ContainsKey(level + 1)
                ? BlackMarketConfig.Levels[level + 1]
                : currentLevelXp;
            float progressRatio;
            if (!BlackMarketConfig.Levels.ContainsKey(level + 1))
            {
                progressRatio = 1f;
            }
            else
            {
                // Example: thresholds 100 for level 2 and 300 for level 3 with 150 XP give 50/200,
                // a quarter full.
                int span = nextLevelXp - currentLevelXp;
                int gained = currentXp - currentLevelXp;
                progressRatio = span > 0 ? Math.Max(0f, Math.Min(1f, gained / (float)span)) : 1f;
            }

            // Dim the background
            DrawRect(new RectangleF(0f, 0f, 1f, 1f), Color.FromArgb(110, 0, 0, 0));

            // Items panel
            DrawRect(0.012f, 0.045f, 0.175f, 0.77f, Color.FromArgb(180, 10, 10, 10));
            DrawRect(0.012f, 0.045f, 0.175f, 0.055f, Color.FromArgb(255, 14, 14, 14));
            DrawText(marketConfig.Label, 0.099f, 0.054f, 0.52f, Color.White, 1);

            // Cart panel
            DrawRect(0.8f, 0.045f, 0.175f, 0.77f, Color.FromArgb(180, 10, 10, 10));
            DrawRect(0.8f, 0.045f, 0.175f, 0.055f, Color.FromArgb(255, 14, 14, 14));
            DrawText(_useMarketCamera ? Translate("SELLING") : Translate("BUYING"), 0.887f, 0.054f, 0.52f, Color.White, 1);

            // Top player level widget
            float tlX = 0.405f;
            float tlY = 0.01f;
            float tlW = 0.20f;
            float tlH = 0.092f;
            DrawRect(tlX, tlY, tlW, tlH, Color.FromArgb(245, 10, 10, 10));
            DrawRectOutline(tlX, tlY, tlW, tlH, Color.FromArgb(35, 255, 255, 255));
            DrawRect(tlX + 0.012f, tlY + 0.016f, 0.026f, 0.056f, Color.FromArgb(255, 25, 25, 25));
            DrawRectOutline(tlX + 0.012f, tlY + 0.016f, 0.026f, 0.056f, Color.FromArgb(45, 255, 255, 255));
            DrawText(level.ToString(), tlX + 0.025f, tlY + 0.026f, 0.46f, Color.White, 1);
            DrawText("LEVEL", tlX + tlW / 2f, tlY + 0.010f, 0.42f, Color.White, 1);
            // At the top level nextLevelXp equals the current threshold, so this shows XP over
            // that threshold.
            DrawTextWithFont(string.Format("{0}/{1}", currentXp, nextLevelXp), tlX + tlW / 2f - 0.020f, tlY + 0.038f, 0.28f, Color.White, 0, false);

            // Level progress bar
            float barX = tlX + 0.055f;
            float barY = tlY + 0.067f;
            float barW = 0.125f;
            float barH = 0.007f;
            DrawRect(barX, barY, barW, barH, Color.FromArgb(255, 18, 18, 18));
            // With a ratio of 0.25 the fill is 0.125 × 0.25 ≈ 0.031 of the screen width.
            float filled = barW * Math.Max(0f, Math.Min(1f, progressRatio));
            if (filled > 0f) DrawRect(barX, barY, filled, barH, Color.White);
            // A small knob marks the end of the fill once the fill is wide enough to hold it.
            if (filled > 0.003f) DrawRect(barX + filled - 0.0025f, barY - 0.002f, 0.005f, 0.011f, Color.White);

            DrawItemsPanel();
            DrawCartPanel();
            DrawSearchBar();
            DrawFooterRow();
        }

        /// <summary>
        /// Sell flow. It checks every cart line against the inventory before removing anything, so
        /// a shortfall found here leaves the inventory as it was. It then removes each line, sums
        /// unit price times quantity, and adds that total as the currency item.
        /// </summary>
        private bool FinalizeSale()
        {
            // Selling
            if (string.IsNullOrEmpty(_activeMarketId)) return false;

            if (_cart.Count == 0)
            {
                Notify(Translate("NOTHING_TO_SELL"));
                return false;
            }

            foreach (var ci in _cart)
            {
                if (InvCount(ci.Name) < ci.Quantity)
                {
                    Notify(Translate("NOT_ENOUGH_TO_SELL"));
                    return false;
                }
            }

            int total = 0;
            foreach (var ci in _cart)
            {
                if (!InvRemoveIfEnough(ci.Name, ci.Quantity)) { Notify(Translate("NOT_ENOUGH_TO_SELL")); return false; }
                total += ci.UnitPrice * ci.Quantity;
            }

            var inv = Inv();
            // The payout goes into the inventory under the currency item's key, not into
            // Game.Player.Money.
            if (inv != null) inv.AddItem(_meta["currency"].InventoryKey, total);

            _cart.Clear();
            Notify(string.Format("{0}: {1}", Translate("CASH"), total));

            RefreshMenuItems();
            return true;
        }

        /// <summary>
        /// Draws up to nine rows of the filtered list. The list scrolls only once the selection
        /// passes the ninth row, which keeps the selection on the bottom row: selection 11 gives
        /// offset 3 and shows items 3 to 11.
        /// </summary>
        private void DrawItemsPanel()
        {
            var filtered = FilteredMenuItems().ToList();

            float x = 0.017f;
            float y = 0.092f;
            float w = 0.166f;
            float h = 0.065f;
            float gap = 0.004f;
            int maxVisible = 9;

            // Calculate scroll offset
            int scrollOffset = 0;
            if (_selectedIndex >= maxVisible)
            {
                scrollOffset = _selectedIndex - maxVisible + 1;
            }

            for (int slot = 0; slot < maxVisible; slot++)
            {
                int itemIndex = slot + scrollOffset;
                if (itemIndex >= filtered.Count) break;

                var item = filtered[itemIndex];

                float cy = y + 0.020f + slot * (h + gap);

                bool isSel = !_cartFocused && itemIndex == _selectedIndex;
                DrawRect(x, cy, w, h, isSel ? Color.FromArgb(255, 42, 42, 42) : Color.FromArgb(245, 22, 22, 22));
                DrawRectOutline(x, cy, w, h, Color.FromArgb(40, 255, 255, 255));

                DrawInventoryIcon(item.Name, x + 0.006f, cy + 0.010f, 0.032f, 0.045f);
                var rateColor = !BlackMarketConfig.UseLevels || item.MeetsTier ? Color.White : Color.FromArgb(110, 110, 110);
                var priceColor = !BlackMarketConfig.UseLevels || item.MeetsTier ? Color.FromArgb(140, 255, 140) : Color.FromArgb(80, 160, 80);
                DrawText(item.Label, x + 0.045f, cy + 0.008f, 0.32f, rateColor, 0, false);
                DrawText(item.Price.ToString() , x + 0.045f, cy + 0.032f, 0.35f, priceColor, 0, false);
                // Items the player's level doesn't reach get a padlock sprite when levels are in
                // use.
                if (BlackMarketConfig.UseLevels && !item.MeetsTier)
                {
                    DrawRect(x + w - 0.022f, cy + 0.020f, 0.015f, 0.030f, Color.FromArgb(20, 0, 0, 0));
                    Function.Call(Hash.DRAW_SPRITE, "commonmenu", "shop_lock", x + w - 0.0145f, cy + 0.033f, 0.011f, 0.017f, 0.0f, 255, 255, 255, 255);
                }
            }
        }

        /// <summary>
        /// Draws the first nine cart lines with price and quantity badge, then the cart total and
        /// the buy or sell button label.
        /// </summary>
        private void DrawCartPanel()
        {
            float cx = 0.805f;
            float cy = 0.092f;
            float cw = 0.166f;
            float ch = 0.065f;
            float cg = 0.004f;

            for (int i = 0; i < _cart.Count && i < 9; i++)
            {
                var item = _cart[i];
                float yy = cy + 0.020f + i * (ch + cg);
                bool isSel = _cartFocused && i == _cartIndex;
                DrawRect(cx, yy, cw, ch, isSel ? Color.FromArgb(255, 42, 42, 42) : Color.FromArgb(245, 22, 22, 22));
                DrawRectOutline(cx, yy, cw, ch, Color.FromArgb(40, 255, 255, 255));
                DrawInventoryIcon(item.Name, cx + 0.006f, yy + 0.010f, 0.032f, 0.045f);
                DrawText(item.Label, cx + 0.045f, yy + 0.008f, 0.36f, Color.White, 0, false);
                DrawText(item.UnitPrice.ToString(), cx + 0.045f, yy + 0.032f, 0.35f, Color.FromArgb(140, 255, 140), 0, false);
                // Quantity badge
                DrawRect(cx + cw - 0.028f, yy + 0.016f, 0.020f, 0.024f, Color.FromArgb(255, 8, 8, 8));
                DrawText(item.Quantity.ToString(), cx + cw - 0.018f, yy + 0.022f, 0.32f, Color.White, 0);
            }

            // The total covers every line, including any beyond the nine drawn.
            int totalCart = _cart.Sum(c => c.UnitPrice * c.Quantity);
            DrawText(string.Format("Total: ${0}", totalCart), 0.888f, 0.725f, 0.5f, Color.FromArgb(140, 255, 140), 1);
            DrawRect(0.807f, 0.765f, 0.162f, 0.04f, Color.FromArgb(255, 18, 18, 18));
            DrawRectOutline(0.807f, 0.765f, 0.162f, 0.04f, Color.FromArgb(40, 255, 255, 255));
            DrawText(_useMarketCamera ? Translate("SELL_BUTTON") : Translate("BUY_BUTTON"), 0.888f, 0.770f, 0.42f, Color.White, 0);
        }

        private void DrawSearchBar()
        {
            DrawRect(0.017f, 0.777f, 0.166f, 0.032f, Color.FromArgb(255, 18, 18, 18));
            DrawRectOutline(0.017f, 0.777f, 0.166f, 0.032f, Color.FromArgb(40, 255, 255, 255));
            // Shows the translated placeholder, in grey, while the search is empty.
            var searchText = string.IsNullOrEmpty(_itemSearch) ? Translate("SEARCH_ITEMS") : _itemSearch;
            var searchColor = string.IsNullOrEmpty(_itemSearch) ? Color.FromArgb(110, 110, 110) : Color.White;
            Function.Call(Hash.DRAW_SPRITE, "commonmenu", "SEARCH_ITEMS", 0.026f, 0.793f, 0.011f, 0.017f, 0.0f, 255, 255, 255, 255);
            DrawText(searchText, 0.035f, 0.7845f, 0.3f, searchColor, 0, false);
        }

        /// <summary>
        /// Draws four strips 0.0015 of the screen thick along the inside edges of the rectangle.
        /// </summary>
        private void DrawRectOutline(float x, float y, float w, float h, Color color)
        {
            float thickness = 0.0015f;
            DrawRect(x, y, w, thickness, color);
            DrawRect(x, y + h - thickness, w, thickness, color);
            DrawRect(x, y, thickness, h, color);
            DrawRect(x + w - thickness, y, thickness, h, color);
        }

        /// <summary>
        /// DRAW_SPRITE places sprites by their centre, so half the size is added to the top-left x
        /// and y. Items with no texture name fall back to item_default.
        /// </summary>
        private void DrawInventoryIcon(string itemName, float x, float y, float w, float h)
        {
            string dict = "commonmenu";
            string texture = ItemDatabase.GetItemTextureName(itemName);
            if (string.IsNullOrWhiteSpace(texture))
            {
                texture = "item_default";
            }
            Function.Call(Hash.DRAW_SPRITE, dict, texture, x + w / 2f, y + h / 2f, w, h, 0f, 255, 255, 255, 255);
        }

        /// <summary>
        /// The footer lines depend on the mode; the last line is drawn as the literal
        /// NAVIGATE_MENU, without Translate.
        /// </summary>
        private void DrawFooterRow()
        {
            // Controls row
            DrawTextWithFont(_useMarketCamera ? Translate("OPEN_SALES") : Translate("OPEN_PURCHASE"), 0.02f, 0.89f, 0.3f, Color.White, 0, false);
            DrawTextWithFont(_useMarketCamera ? Translate("CLOSE_SALES") : Translate("CLOSE_PURCHASE"), 0.02f, 0.915f, 0.3f, Color.White, 0, false);
            DrawTextWithFont("NAVIGATE_MENU", 0.02f, 0.94f, 0.28f, Color.White, 0, false);
        }

        private void DrawRect(float x, float y, float w, float h, Color color)
        {
            // Fractions of the screen are converted to UI pixels, e.g. x 0.5 becomes half of
            // UI.GetScreenWidth().
            var rect = new UIResRectangle(new Point((int)(x * UI.GetScreenWidth()), (int)(y * UI.GetScreenHeight())),
                new Size((int)(w * UI.GetScreenWidth()), (int)(h * UI.GetScreenHeight())), color);
            rect.Draw();
        }

        /// <summary>
        /// Same conversion as the other overload, for a RectangleF given in screen fractions.
        /// </summary>
        private void DrawRect(RectangleF rect, Color color)
        {
            var r = new UIResRectangle(new Point((int)(rect.X * UI.GetScreenWidth()), (int)(rect.Y * UI.GetScreenHeight())),
                new Size((int)(rect.Width * UI.GetScreenWidth()), (int)(rect.Height * UI.GetScreenHeight())), color);
            r.Draw();
        }

        /// <summary>
        /// Sets font 2, scale, colour, wrap, centring, drop shadow and edge, then draws the string
        /// as a player-name substring so any text shows as given. Those text settings apply to the
        /// next text draw only, so each call sets them again.
        /// </summary>
        private void DrawText(string text, float x, float y, float scale, Color color, int alignment, bool centre)
        {
            Function.Call(Hash.SET_TEXT_FONT, 2);
            Function.Call(Hash.SET_TEXT_SCALE, 1.0f, scale);
            Function.Call(Hash.SET_TEXT_COLOUR, color.R, color.G, color.B, color.A);
            Function.Call(Hash.SET_TEXT_WRAP, 0.0f, 1.0f);
            Function.Call(Hash.SET_TEXT_CENTRE, centre);
            Function.Call(Hash.SET_TEXT_DROPSHADOW, 0, 0, 0, 0, 255);
            Function.Call(Hash.SET_TEXT_EDGE, 1, 0, 0, 0, 255);
            Function.Call(Hash.BEGIN_TEXT_COMMAND_DISPLAY_TEXT, "STRING");
            Function.Call(Hash.ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME, text);
            Function.Call(Hash.END_TEXT_COMMAND_DISPLAY_TEXT, x, y);
        }

        /// <summary>
        /// Same as DrawText, but with a font chosen by the caller.
        /// </summary>
        private void DrawTextWithFont(string text, float x, float y, float scale, Color color, int font, bool centre)
        {
            Function.Call(Hash.SET_TEXT_FONT, font);
            Function.Call(Hash.SET_TEXT_SCALE, 1.0f, scale);
            Function.Call(Hash.SET_TEXT_COLOUR, color.R, color.G, color.B, color.A);
            Function.Call(Hash.SET_TEXT_WRAP, 0.0f, 1.0f);
            Function.Call(Hash.SET_TEXT_CENTRE, centre);
            Function.Call(Hash.SET_TEXT_DROPSHADOW, 0, 0, 0, 0, 255);
            Function.Call(Hash.SET_TEXT_EDGE, 1, 0, 0, 0, 255);
            Function.Call(Hash.BEGIN_TEXT_COMMAND_DISPLAY_TEXT, "STRING");
            Function.Call(Hash.ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME, text);
            Function.Call(Hash.END_TEXT_COMMAND_DISPLAY_TEXT, x, y);
        }

        /// <summary>
        /// Centred variant of DrawText.
        /// </summary>
        private void DrawText(string text, float x, float y, float scale, Color color, int alignment)
        {
            DrawText(text, x, y, scale, color, alignment, true);
        }

        /// <summary>
        /// Shows text in the help box; CheckPedInteractions calls it every tick while the player is
        /// in range.
        /// </summary>
        private void DrawHelpText(string text)
        {
            Function.Call(Hash.BEGIN_TEXT_COMMAND_DISPLAY_HELP, "STRING");
            Function.Call(Hash.ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME, text);
            Function.Call(Hash.END_TEXT_COMMAND_DISPLAY_HELP, 0, false, true, -1);
        }

        private void Notify(string text)
        {
            Notification.Show(text, false);
        }

        #endregion

        #region Cleanup

        /// <summary>
        /// Called when the script is aborted.
        /// </summary>
        private void OnAbort(object sender, EventArgs e)
        {
            Cleanup();
        }

        /// <summary>
        /// Saves progress and closes any open menu. It then deletes every spawned ped and prop, the
        /// vendor blips and the route blip, and resets the player's alpha.
        /// </summary>
        private void Cleanup()
        {
            SaveProgress();
            SaveSettings();

            CloseBlackMarket();

            foreach (var ped in _marketPeds)
            {
                if (ped != null && ped.Exists())
                {
                    ped.Delete();
                }
            }
            _marketPeds.Clear();

            foreach (var blip in _blips)
            {
                if (blip != null && blip.Exists())
                {
                    blip.Delete();
                }
            }
            _blips.Clear();

            if (_currentBlip != null && _currentBlip.Exists()) { _currentBlip.Delete(); _currentBlip = null; }

            Function.Call(Hash.RESET_ENTITY_ALPHA, Game.Player.Character.Handle);
        }

        #endregion
    }
}
