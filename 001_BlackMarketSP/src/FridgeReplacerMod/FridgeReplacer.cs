/*
 * Runs a fridge storage feature. The player walks within 2 units of a configured fridge spot and
 * presses a key, an opening animation plays, and a 4x4 grid menu then lists stored items that can
 * be taken back into the VHud_Mod inventory. LoadConfig builds the fridge list and the per-player
 * stock map _storedItems from an INI file, and every stock change is written back at once through
 * SaveConfig. OnTick moves through three phases: idle proximity checks, UpdateAnimation while
 * _isAnimating, and OnMenuTick while _isMenuOpen. The public AddItemToFridge moves items the other
 * way. All drawing uses a 1280x720 pixel space that is divided down to the screen fractions the
 * native draw calls take.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using GTA;
using GTA.Math;
using GTA.Native;
using GTA.UI;

namespace FridgeReplacerMod
{
    /// <summary>
    /// As a ScriptHookVDotNet Script, the constructor runs once when scripts load and OnTick runs
    /// every game frame. All state below lives on the single instance that the constructor stores
    /// in Instance.
    /// </summary>
    public class FridgeReplacer : Script
    {
        // Layout and capacity constants
        private const float MaxAnimationSeconds = 5f;
        private const int MaxFridgeItems = 16;
        private const int GridColumns = 4;
        private const int GridRows = 4;
        private const int MenuPadding = 10;
        private const int ItemSpacingX = 5;
        private const int ItemSpacingY = 5;
        private const int ScrollBarWidth = 10;
        private const int IconSize = 60;
        private const int DescriptionHeight = 60;
        private const int HeaderHeight = 30;

        // Configuration
        private Keys _fridgeKey = Keys.E;
        /// <summary>
        /// Control index checked with IS_DISABLED_CONTROL_JUST_PRESSED in OnTick, as a second way
        /// to open a fridge apart from the keyboard key _fridgeKey. It is read from config with 51
        /// as the default.
        /// </summary>
        private int _imageViewKey = 51;
        private IniFile _config;
        private string _configPath;
        
        // Data structures
        private Dictionary<string, Dictionary<string, int>> _storedItems = new Dictionary<string, Dictionary<string, int>>();
        
        // Menu state
        private bool _isMenuOpen = false;
        /// <summary>
        /// True from the moment the opening animation starts until the menu closes, whereas
        /// _isMenuOpen is set only once the grid is shown. OnTick disables all game controls while
        /// either one is true.
        /// </summary>
        private bool _fridgeMenuOpen = false;
        /// <summary>
        /// Absolute index into _displayItems, not a position inside the visible 4x4 window. Its
        /// column is index % 4 and its row is index / 4.
        /// </summary>
        private int _selectedIndex = 0;
        /// <summary>
        /// Counted in grid rows, so the first drawn item is _scrollOffset * 4. It stays 0 whenever
        /// there are 16 or fewer items.
        /// </summary>
        private int _scrollOffset = 0;
        /// <summary>
        /// Fridge the open menu belongs to. OnTick closes the menu when the player moves more than
        /// 2 units from its Location.
        /// </summary>
        private FridgeInfo _currentFridgeObject;
        /// <summary>
        /// Display name whose inventory section the menu shows and edits. OpenFridgeMenu sets it,
        /// and DrawHeader, input handling and TakeItemFromFridge read it.
        /// </summary>
        private string _currentPlayerName;
        
        // Animation state
        private bool _animationStarted = false;
        /// <summary>
        /// UpdateAnimation polls the animation phase each tick while _isAnimating is true.
        /// _animationStarted flips to true only once the ped is seen playing the clip.
        /// </summary>
        private bool _isAnimating = false;
        /// <summary>
        /// Set in StartOpenAnimation. Both the 0.3 second start wait and the 5 second limit in
        /// UpdateAnimation are measured from this moment.
        /// </summary>
        private DateTime _animationTimer;
        /// <summary>
        /// Fridge and player name captured when the animation starts, so the menu opens for the
        /// same ones when it ends.
        /// </summary>
        private FridgeInfo _animationFridge;
        private string _animationPlayerName;
        
        // Key state
        private DateTime _lastKeyTime = DateTime.MinValue;
        /// <summary>
        /// Latch set on KeyDown of _fridgeKey and cleared on KeyUp, so a held key starts at most
        /// one open until it is released.
        /// </summary>
        private bool _fridgeKeyPressed = false;
        
        // Fridge locations - default values will be loaded from config
        private readonly List<FridgeInfo> _fridgeLocations = new List<FridgeInfo>();
        
        // Player state
        public bool playerInRange = false;
        public bool playerInTrevorFridgeRange = false;
        
        // Fridge info class
        private class FridgeInfo
        {
            public string Name;
            public Vector3 Location;
            /// <summary>
            /// Taken from an optional fourth value in custom config entries; it is 0 for the three
            /// built-in fridges.
            /// </summary>
            public float Heading;
        }
        
        // Menu item class
        private class FridgeMenuItem
        {
            /// <summary>
            /// Snapshot row built by LoadMenuItems. Quantity is copied from _storedItems at load
            /// time, and the whole list is rebuilt after each take rather than updated in place.
            /// </summary>
            public string Name { get; set; }
            public string Category { get; set; }
            public int Quantity { get; set; }
        }
        
        // Menu layout constants
        private readonly Size _itemSize = new Size(90, 95);
        /// <summary>
        /// Top-left corner of the menu in the 1280x720 pixel space that every draw method divides
        /// by. All panel, grid and scroll-bar positions are offsets from it.
        /// </summary>
        private readonly Point _menuPosition = new Point(20, 20);
        
        // UI Colors
        private readonly Color _itemBackgroundColor = Color.FromArgb(50, 150, 150, 150);
        private readonly Color _itemTextColor = Color.White;
        private readonly Color _menuBackgroundColor = Color.FromArgb(100, 50, 50, 50);
        private readonly Color _scrollIndicatorActiveColor = Color.FromArgb(255, 200, 200, 200);
        private readonly Color _scrollIndicatorInactiveColor = Color.FromArgb(100, 50, 50, 50);
        private readonly Color _scrollIndicatorBarColor = Color.FromArgb(200, 80, 80, 80);
        /// <summary>
        /// Used for the description panel's fallback rectangle. Its alpha is 0, so that rectangle
        /// draws fully transparent when the sprite texture dictionary is not loaded.
        /// </summary>
        private readonly Color _centerPointColor = Color.FromArgb(0, 0, 0, 0);
        
        // Items for display
        private List<FridgeMenuItem> _displayItems = new List<FridgeMenuItem>();
        
        /// <summary>
        /// Set by the constructor; the static IsPlayerNearFridge calls through it.
        /// </summary>
        public static FridgeReplacer Instance { get; private set; }
        
        /// <summary>
        /// Event handlers are attached before the config work, so the script still ticks even if
        /// that work fails. If creating the folder or the IniFile throws, the exception is
        /// swallowed and LoadConfig is skipped. _fridgeLocations then stays empty and
        /// GetNearestFridge never finds a fridge.
        /// </summary>
        public FridgeReplacer()
        {
            Instance = this;

            Tick += OnTick;
            KeyDown += OnKeyDown;
            KeyUp += OnKeyUp;

            try
            {
                // Folder and file name both come from sollatix.bct. The folder is created if
                // missing before IniFile is constructed on the combined path.
                string configFolder = sollatix.bct.CD();
                _configPath = Path.Combine(configFolder, sollatix.bct.aRZ());
                
                if (!Directory.Exists(configFolder))
                {
                    Directory.CreateDirectory(configFolder);
                }
                
                _config = new IniFile(_configPath);
                LoadConfig();
            }
            catch
            {
            }
        }
        
        /// <summary>
        /// Rebuilds all config-driven state: the open key, the control index, the fridge list and
        /// every player's stored stock. It runs from the constructor and again on F10. Because of
        /// the try/catch, an exception stops loading at that point and keeps whatever was already
        /// cleared or filled.
        /// </summary>
        private void LoadConfig()
        {
            try
            {
                // Load key settings
                if (Enum.TryParse(_config.GetString(sollatix.bct.aRz(), sollatix.bct.arA(), sollatix.bct.aCn()), out Keys fridgeKey))
                {
                    _fridgeKey = fridgeKey;
                }
                _imageViewKey = _config.GetInt(sollatix.bct.aRz(), sollatix.bct.ara(), 51);
                
                // Load fridge locations from config
                string[] trevorLocParts = _config.GetString(sollatix.bct.arB(), sollatix.bct.arb(), sollatix.bct.arC()).Split(new[] { ',' }, 
                    StringSplitOptions.RemoveEmptyEntries);
                // Hard-coded fallback, used unless the config value splits into at least three
                // parts that all parse as invariant-culture floats. For example, "1.5,2,3" gives
                // (1.5, 2, 3), while "1.5,2" or "a,2,3" keeps the fallback. The next two locations
                // follow the same pattern.
                Vector3 trevorLocation = new Vector3(-803.3165f, 185.3234f, 72.6054f);
                if (trevorLocParts.Length >= 3 && 
                    float.TryParse(trevorLocParts[0], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out float tX) && 
                    float.TryParse(trevorLocParts[1], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out float tY) && 
                    float.TryParse(trevorLocParts[2], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out float tZ))
                {
                    trevorLocation = new Vector3(tX, tY, tZ);
                }
                
                string[] franklinLocParts = _config.GetString(sollatix.bct.arc(), sollatix.bct.arb(), sollatix.bct.arD()).Split(new[] { ',' }, 
                    StringSplitOptions.RemoveEmptyEntries);
                Vector3 franklinLocation = new Vector3(1973.0000f, 3819.0000f, 33.0000f);
                if (franklinLocParts.Length >= 3 && 
                    float.TryParse(franklinLocParts[0], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out float fX) && 
                    float.TryParse(franklinLocParts[1], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out float fY) && 
                    float.TryParse(franklinLocParts[2], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out float fZ))
                {
                    franklinLocation = new Vector3(fX, fY, fZ);
                }

                string[] michaelLocParts = _config.GetString(sollatix.bct.ard(), sollatix.bct.arb(), sollatix.bct.arE()).Split(new[] { ',' }, 
                    StringSplitOptions.RemoveEmptyEntries);
                Vector3 michaelLocation = new Vector3(-14.5000f, -1439.5000f, 31.1000f);
                if (michaelLocParts.Length >= 3 && 
                    float.TryParse(michaelLocParts[0], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out float mX) && 
                    float.TryParse(michaelLocParts[1], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out float mY) && 
                    float.TryParse(michaelLocParts[2], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out float mZ))
                {
                    michaelLocation = new Vector3(mX, mY, mZ);
                }
                
                // Update fridge locations list
                _fridgeLocations.Clear();
                // The three built-in fridges are added first and in this order, ahead of custom
                // ones. GetNearestFridge keeps the first of equally near fridges, so this order
                // decides ties. Their names are the same strings that IsFridgeAvailableForPlayer
                // and GetPlayerModelName use.
                _fridgeLocations.Add(new FridgeInfo { Name = sollatix.bct.agI(), Location = trevorLocation, Heading = 0 });
                _fridgeLocations.Add(new FridgeInfo { Name = sollatix.bct.agJ(), Location = franklinLocation, Heading = 0 });
                _fridgeLocations.Add(new FridgeInfo { Name = sollatix.bct.agi(), Location = michaelLocation, Heading = 0 });
                
                // Load custom fridge locations
                var customLocations = _config.GetSection(sollatix.bct.are());
                // Each entry in the custom section becomes a fridge named after its key, with a
                // value of "x,y,z" or "x,y,z,heading". Entries that fail to parse are skipped
                // silently. A custom key equal to a built-in fridge name also gets that fridge's
                // owner restriction in IsFridgeAvailableForPlayer.
                if (customLocations != null && customLocations.Count > 0)
                {
                    foreach (var key in customLocations)
                    {
                        string[] parts = key.Value.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                        if (parts.Length >= 3 && 
                            float.TryParse(parts[0], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out float x) && 
                            float.TryParse(parts[1], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out float y) && 
                            float.TryParse(parts[2], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out float z))
                        {
                            float heading = 0;
                            // A missing or unparsable fourth part leaves heading at 0 rather than
                            // rejecting the entry.
                            if (parts.Length >= 4 && float.TryParse(parts[3], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out float h))
                            {
                                heading = h;
                            }
                            
                            _fridgeLocations.Add(new FridgeInfo
                            { 
                                Name = key.Key, 
                                Location = new Vector3(x, y, z),
                                Heading = heading
                            });
                        }
                    }
                }
                
                // Load player inventories
                _storedItems.Clear();
                // Any section whose name ends with the suffix used by GetPlayerInventorySection is
                // treated as one player's stock, keyed by the full section name.
                var allSections = _config.GetAllSections();
                
                foreach (var section in allSections)
                {
                    // Only process inventory sections
                    if (!section.EndsWith(sollatix.bct.arF())) continue;
                    
                    var items = _config.GetSection(section);
                    Dictionary<string, int> playerItems = new Dictionary<string, int>();
                    
                    foreach (var item in items)
                    {
                        // Only positive integer counts are kept: "3" is stored, while "0", "-2" or
                        // "abc" are dropped. A section with no valid entries still yields an empty
                        // dictionary.
                        if (int.TryParse(item.Value, out int quantity) && quantity > 0)
                        {
                            playerItems[item.Key] = quantity;
                        }
                    }
                    
                    _storedItems[section] = playerItems;
                }
            }
            catch
            {
            }
        }
        
        /// <summary>
        /// Writes every player's section from _storedItems, including empty ones created by
        /// LoadMenuItems or AddItemToFridge, then saves the file once. Each stock change calls this
        /// right away, so the file is rewritten for every item moved.
        /// </summary>
        private void SaveConfig()
        {
            // Save inventory data for each player
            foreach (var kvp in _storedItems)
            {
                _config.SetSection(kvp.Key, kvp.Value);
            }
            _config.Save();
        }
        
        /// <summary>
        /// Builds both the _storedItems key and the INI section name for a player. LoadConfig
        /// recognises these sections by the same suffix, so the two must stay in step.
        /// </summary>
        private string GetPlayerInventorySection(string playerName)
        {
            return playerName + sollatix.bct.arF();
        }
        
        /// <summary>
        /// Rebuilds _displayItems from the player's stock and creates an empty stock entry if none
        /// exists; TakeItemFromFridge relies on that entry being present. Entries of zero or less
        /// are skipped. The result is sorted by name with string.Compare, so grid order does not
        /// depend on dictionary order.
        /// </summary>
        private void LoadMenuItems(string playerName)
        {
            _displayItems.Clear();
            
            string playerInventorySection = GetPlayerInventorySection(playerName);
            if (!_storedItems.TryGetValue(playerInventorySection, out Dictionary<string, int> storedItems))
            {
                storedItems = new Dictionary<string, int>();
                _storedItems[playerInventorySection] = storedItems;
            }
            
            foreach (var item in storedItems)
            {
                if (item.Value > 0)
                {
                    _displayItems.Add(new FridgeMenuItem
                    {
                        Name = item.Key,
                        Category = GetCategoryForItem(item.Key),
                        Quantity = item.Value
                    });
                }
            }
            
            // Sort by name
            _displayItems.Sort((a, b) => string.Compare(a.Name, b.Name));
        }
        
        /// <summary>
        /// Per-frame menu pass, called from OnTick only while the menu is open. Draw order matters:
        /// the dim background goes first, then the panel and header, the grid, the scroll bar and
        /// the description on top. Input is read last, so a selection change shows on the next
        /// frame.
        /// </summary>
        private void OnMenuTick()
        {
            if (!_isMenuOpen) return;
            
            // Make sure the item icons are loaded
            if (!Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, sollatix.bct.k()))
            {
                // Requested every frame until HAS_STREAMED_TEXTURE_DICT_LOADED reports the icon
                // dictionary ready.
                Function.Call(Hash.REQUEST_STREAMED_TEXTURE_DICT, sollatix.bct.k(), false);
            }
            
            DrawBackground();
            int menuHeight = CalculateMenuHeight();
            DrawHeader(menuHeight);
            
            // Draw grid items
            for (int row = 0; row < 4; row++)
            {
                for (int col = 0; col < 4; col++)
                {
                    // Rows are offset in whole rows of four. With _scrollOffset 2, the top-left
                    // cell shows item 8 and the bottom-right shows item 23. Cells past the end of
                    // the list are left empty.
                    int itemIndex = _scrollOffset * 4 + row * 4 + col;
                    if (itemIndex < _displayItems.Count)
                    {
                        FridgeMenuItem item = _displayItems[itemIndex];
                        bool isSelected = (itemIndex == _selectedIndex);
                        DrawGridItem(row, col, item, isSelected);
                    }
                }
            }
            
            DrawScrollIndicator();
            DrawSelectedDescription();
            HandleMenuInput();
        }
        
        /// <summary>
        /// Full-screen black rectangle centered at (0.5, 0.5) with alpha 10, a faint dim behind the
        /// menu.
        /// </summary>
        private void DrawBackground()
        {
            Function.Call(Hash.DRAW_RECT, 0.5f, 0.5f, 1.0f, 1.0f, 0, 0, 0, 10, false);
        }
        
        /// <summary>
        /// Grid height plus fixed header and description space: 4 * (95 + 5) + 60 + 20 = 480 pixels
        /// with the 90x95 item size.
        /// </summary>
        private int CalculateMenuHeight()
        {
            // Fixed height based on standard 4x4 grid
            return (4 * (_itemSize.Height + 5)) + 60 + 20;
        }
        
        /// <summary>
        /// Draws the menu backdrop, as a sprite when its texture dictionary is loaded or as a
        /// 200-alpha black rectangle otherwise, then the capacity line. With the current sizes the
        /// backdrop is 405 wide (4*90 + 15 + 20 + 10) and 480 high. It is centered at (222, 260)
        /// because both draw natives take a center point, not a corner.
        /// </summary>
        private void DrawHeader(int menuHeight)
        {
            // Calculate content width
            int contentWidth = (4 * _itemSize.Width) + 15 + 20 + 10;
            
            // Calculate center point of the popup
            int centerX = _menuPosition.X + (contentWidth / 2);
            int centerY = _menuPosition.Y + (menuHeight / 2);
            
            // Draw menu background
            if (Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, sollatix.bct.q()))
            {
                Function.Call(Hash.DRAW_SPRITE, sollatix.bct.q(), sollatix.bct.bD(), 
                    centerX / 1280.0f, centerY / 720.0f, 
                    contentWidth / 1280.0f, menuHeight / 720.0f, 
                    0f, 255, 255, 255, 255);
            }
            else
            {
                Function.Call(Hash.DRAW_RECT, 
                    centerX / 1280.0f, centerY / 720.0f, 
                    contentWidth / 1280.0f, menuHeight / 720.0f, 
                    0, 0, 0, 200, false);
            }
            
            // Draw fridge info
            int headerY = _menuPosition.Y + 10;
            string currentPlayerInventorySection = GetPlayerInventorySection(_currentPlayerName);
            // Counts distinct item names in the player's stock, not total units. AddItemToFridge
            // checks the same measure against 16.
            int itemCount = _storedItems.ContainsKey(currentPlayerInventorySection) ? _storedItems[currentPlayerInventorySection].Count : 0;
            
            // Below 16 kinds, the line is formatted with the player name, the count and 16; for
            // example, 5 kinds passes (name, 5, 16). At 16 or more kinds a fixed string is shown
            // instead.
            if (16 - itemCount > 0)
            {
                string capacity = string.Format(sollatix.bct.arI(), _currentPlayerName, itemCount, 16);
                DrawText(capacity, new PointF(_menuPosition.X + 10, headerY), 0.4f, Color.White);
            }
            else
            {
                string noItems = sollatix.bct.ari();
                DrawText(noItems, new PointF(_menuPosition.X + 10, headerY), 0.4f, Color.White);
            }
        }
        
        /// <summary>
        /// Draws one tile. Cell (row, col) starts at x = 30 + col * 95 and y = 60 + row * 100, so
        /// cell (3, 3) spans 315..405 by 360..455. The selected tile switches to the darker
        /// background and gets a border.
        /// </summary>
        private void DrawGridItem(int row, int col, FridgeMenuItem item, bool selected)
        {
            int baseX = _menuPosition.X + (col * (_itemSize.Width + 5)) + 10;
            int baseY = _menuPosition.Y + 30 + 10 + (row * (_itemSize.Height + 5));
            
            // Draw item background
            Color bgColor = selected ? _menuBackgroundColor : _itemBackgroundColor;
            // DRAW_RECT positions by center, hence the half-size offsets. Every pixel value is
            // divided by 1280 or 720 to get screen fractions.
            Function.Call(Hash.DRAW_RECT, 
                (baseX + _itemSize.Width / 2f) / 1280.0f, (baseY + _itemSize.Height / 2f) / 720.0f, 
                _itemSize.Width / 1280.0f, _itemSize.Height / 720.0f, 
                bgColor.R, bgColor.G, bgColor.B, bgColor.A, false);
            
            if (selected)
            {
                // Draw selection border
                DrawBorders(baseX, baseY, _itemSize.Width, _itemSize.Height);
            }
            
            // Draw icon
            string icon = GetIconForItem(item.Name);
            if (!string.IsNullOrEmpty(icon))
            {
                // The icon is 60x60, centered horizontally and 8 pixels above the tile's center.
                // Integer division puts that center 47 rather than 47.5 pixels down.
                DrawSprite(sollatix.bct.k(), icon, baseX + _itemSize.Width / 2, baseY + _itemSize.Height / 2 - 8, 60, 60, 0f, Color.White);
            }
            
            // Draw item name
            DrawText(item.Name, new PointF(baseX + _itemSize.Width / 2f, baseY + _itemSize.Height - 30), 0.24f, _itemTextColor, true);
            
            // Draw quantity
            string quantityText = string.Format(sollatix.bct.arJ(), item.Quantity);
            // The quantity sits left-aligned 15 pixels above the tile bottom, while the name above
            // it is centered on the tile.
            DrawText(quantityText, new PointF(baseX + 5, baseY + _itemSize.Height - 15), 0.24f, _itemTextColor);
        }
        
        /// <summary>
        /// Draws four 2-pixel bars just outside the tile edges. Each bar's center is pushed out by
        /// 1 pixel, half its thickness, so the border does not cover the tile.
        /// </summary>
        private void DrawBorders(int x, int y, int width, int height)
        {
            int borderWidth = 2;
            float borderHeight = borderWidth / 2f;
            
            // Top
            Function.Call(Hash.DRAW_RECT, 
                (x + width / 2f) / 1280.0f, (y - borderHeight) / 720.0f, 
                width / 1280.0f, borderWidth / 720.0f, 
                _scrollIndicatorActiveColor.R, _scrollIndicatorActiveColor.G, _scrollIndicatorActiveColor.B, _scrollIndicatorActiveColor.A, false);
                
            // Bottom
            Function.Call(Hash.DRAW_RECT, 
                (x + width / 2f) / 1280.0f, (y + height + borderHeight) / 720.0f, 
                width / 1280.0f, borderWidth / 720.0f, 
                _scrollIndicatorActiveColor.R, _scrollIndicatorActiveColor.G, _scrollIndicatorActiveColor.B, _scrollIndicatorActiveColor.A, false);
            
            // Left
            Function.Call(Hash.DRAW_RECT, 
                (x - borderHeight) / 1280.0f, (y + height / 2f) / 720.0f, 
                borderWidth / 1280.0f, height / 720.0f, 
                _scrollIndicatorActiveColor.R, _scrollIndicatorActiveColor.G, _scrollIndicatorActiveColor.B, _scrollIndicatorActiveColor.A, false);
                
            // Right
            Function.Call(Hash.DRAW_RECT, 
                (x + width + borderHeight) / 1280.0f, (y + height / 2f) / 720.0f, 
                borderWidth / 1280.0f, height / 720.0f, 
                _scrollIndicatorActiveColor.R, _scrollIndicatorActiveColor.G, _scrollIndicatorActiveColor.B, _scrollIndicatorActiveColor.A, false);
        }
        
        /// <summary>
        /// Takes a center point and size in 1280x720 pixels and converts them to the screen
        /// fractions DRAW_SPRITE expects. DrawGridItem and DrawSelectedDescription pass centers,
        /// not corners.
        /// </summary>
        private void DrawSprite(string textureDict, string textureName, int x, int y, int width, int height, float rotation, Color color)
        {
            float spriteWidth = width / 1280.0f;
            float spriteHeight = height / 720.0f;
            float screenX = x / 1280.0f;
            float screenY = y / 720.0f;
            
            Function.Call(Hash.DRAW_SPRITE, textureDict, textureName, 
                screenX, screenY, 
                spriteWidth, spriteHeight, 
                rotation, color.R, color.G, color.B, color.A);
        }
        
        /// <summary>
        /// Draws a 10-pixel track beside the grid at x = 420 (20 + 4*95 + 10 + 10), running from y
        /// 60 to 460. A thumb is drawn only when the list is longer than one page.
        /// </summary>
        private void DrawScrollIndicator()
        {
            int visibleRows = 4;
            
            int menuHeight = (visibleRows * (_itemSize.Height + 5));
            
            // Calculate scroll height and position
            int indicatorHeight = menuHeight;
            int indicatorWidth = 10;
            
            int indicatorX = _menuPosition.X + (4 * (_itemSize.Width + 5)) + 10 + 10;
            int indicatorY = _menuPosition.Y + 30 + 10;
            
            // Background track
            Function.Call(Hash.DRAW_RECT, 
                indicatorX / 1280.0f, (indicatorY + indicatorHeight / 2) / 720.0f, 
                indicatorWidth / 1280.0f, indicatorHeight / 720.0f, 
                _scrollIndicatorInactiveColor.R, _scrollIndicatorInactiveColor.G, _scrollIndicatorInactiveColor.B, _scrollIndicatorInactiveColor.A, false);
            
            // Calculate thumb size and position
            if (_displayItems.Count > 16)
            {
                // Drawn only when there are more than sixteen items. With 24 items the thumb is
                // 16/24 of 400, about 266 pixels. Position is the row offset / (6 rows - 4), so
                // offset 2 puts the thumb at the bottom of the track.
                float thumbHeight = (float)16 / _displayItems.Count;
                float thumbPosition = (float)_scrollOffset / ((_displayItems.Count + 3) / 4 - 4);
                
                int actualThumbHeight = (int)(indicatorHeight * thumbHeight);
                // The free travel is indicatorHeight minus the thumb height, scaled by
                // thumbPosition in 0..1. With 24 items that travel is 400 - 266 = 134, so offset 1
                // (position 0.5) puts the thumb top at 60 + 67 = 127.
                int thumbY = indicatorY + (int)((indicatorHeight - actualThumbHeight) * thumbPosition);
                
                // Draw thumb
                Function.Call(Hash.DRAW_RECT, 
                    indicatorX / 1280.0f, (thumbY + actualThumbHeight / 2) / 720.0f, 
                    indicatorWidth / 1280.0f, actualThumbHeight / 720.0f, 
                    _scrollIndicatorBarColor.R, _scrollIndicatorBarColor.G, _scrollIndicatorBarColor.B, _scrollIndicatorBarColor.A, false);
            }
        }
        
        /// <summary>
        /// Shows the selected item's icon, name and category in a 60-pixel strip centered at y 510
        /// (20 + 480 + 10), just below the grid panel.
        /// </summary>
        private void DrawSelectedDescription()
        {
            // Returns without drawing when the list is empty or the index is past its end, for
            // example after a take removes the last entry and the list shrinks.
            if (_selectedIndex < 0 || _selectedIndex >= _displayItems.Count) return;
            
            FridgeMenuItem selectedItem = _displayItems[_selectedIndex];
            
            // Calculate dimensions
            int contentWidth = (4 * _itemSize.Width) + 15 + 20 + 10;
            int menuHeight = CalculateMenuHeight();
            int panelY = _menuPosition.Y + menuHeight + 10;
            
            // Calculate center point of the popup
            int centerX = _menuPosition.X + (contentWidth / 2);
            
            // Draw description panel
            if (Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, sollatix.bct.q()))
            {
                Function.Call(Hash.DRAW_SPRITE, sollatix.bct.q(), sollatix.bct.bD(), 
                    centerX / 1280.0f, panelY / 720.0f, 
                    contentWidth / 1280.0f, 60.0f / 720.0f, 
                    0f, 150, 255, 255, 255);
            }
            else
            {
                Function.Call(Hash.DRAW_RECT, 
                    centerX / 1280.0f, panelY / 720.0f, 
                    contentWidth / 1280.0f, 60.0f / 720.0f, 
                    _centerPointColor.R, _centerPointColor.G, _centerPointColor.B, _centerPointColor.A, false);
            }
            
            // Draw item icon
            string icon = GetIconForItem(selectedItem.Name);
            if (!string.IsNullOrEmpty(icon))
            {
                // The icon is 40x40 and centered at x 60. The name and category text start at x
                // 110, 15 pixels above and 5 pixels below the strip center.
                DrawSprite(sollatix.bct.k(), icon, _menuPosition.X + 10 + 30, panelY, 40, 40, 0f, Color.White);
            }
            
            // Draw item name and description
            DrawText(selectedItem.Name, new PointF(_menuPosition.X + 10 + 80, panelY - 15), 0.32f, Color.Gold);
            DrawText(selectedItem.Category, new PointF(_menuPosition.X + 10 + 80, panelY + 5), 0.28f, _itemTextColor);
        }
        
        /// <summary>
        /// Draws one text line with the native text commands in their required order. Font, scale,
        /// colour and centering are set first, then the BEGIN call, one string component, and END
        /// with the position divided into screen fractions.
        /// </summary>
        private void DrawText(string text, PointF position, float scale, Color color, bool centered = false)
        {
            Function.Call(Hash.SET_TEXT_FONT, 0);
            Function.Call(Hash.SET_TEXT_SCALE, scale, scale);
            Function.Call(Hash.SET_TEXT_COLOUR, color.R, color.G, color.B, color.A);
            Function.Call(Hash.SET_TEXT_CENTRE, centered ? 1 : 0);
            Function.Call(Hash.BEGIN_TEXT_COMMAND_DISPLAY_TEXT, sollatix.bct.agx());
            
            string textToDisplay = text;
            // Strings longer than 50 characters are cut to their first 47 and followed by a fixed
            // suffix, so a 60-character name shows 47 characters plus that suffix.
            if (text.Length > 50)
            {
                textToDisplay = text.Substring(0, 47) + sollatix.bct.agY();
            }
            
            Function.Call(Hash.ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME, textToDisplay);
            Function.Call(Hash.END_TEXT_COMMAND_DISPLAY_TEXT, position.X / 1280.0f, position.Y / 720.0f);
        }
        
        /// <summary>
        /// Handles one navigation action per frame, checked in the order down, up, right, left,
        /// accept, cancel; only the first matching control is acted on.
        /// </summary>
        private void HandleMenuInput()
        {
            if (!_isMenuOpen) return;
            
            if (Game.IsControlJustPressed(GTA.Control.FrontendDown)) // Down arrow
            {
                // Down moves a full row but clamps to the last item. With 10 items, index 7 goes
                // to 9 rather than 11, which can change the column.
                _selectedIndex = Math.Min(_selectedIndex + 4, _displayItems.Count - 1);
                UpdateScrollPosition();
            }
            else if (Game.IsControlJustPressed(GTA.Control.FrontendUp)) // Up arrow
            {
                // Up moves a full row and stops at 0; for example, index 2 goes to 0.
                _selectedIndex = Math.Max(_selectedIndex - 4, 0);
                UpdateScrollPosition();
            }
            // Navigate within the 4x4 grid for left/right keys
            else if (Game.IsControlJustPressed(GTA.Control.FrontendRight)) // Right arrow
            {
                // Only move right if we're not at the rightmost column and there's an item there
                if ((_selectedIndex % 4) < 3 && _selectedIndex < _displayItems.Count - 1)
                {
                    _selectedIndex++;
                }
            }
            else if (Game.IsControlJustPressed(GTA.Control.FrontendLeft)) // Left arrow
            {
                // Only move left if we're not at the leftmost column
                if ((_selectedIndex % 4) > 0)
                {
                    _selectedIndex--;
                }
            }
            else if (Game.IsControlJustPressed(GTA.Control.FrontendAccept)) // Enter - take item
            {
                if (_selectedIndex >= 0 && _selectedIndex < _displayItems.Count)
                {
                    FridgeMenuItem selectedItem = _displayItems[_selectedIndex];
                    TakeItemFromFridge(selectedItem);
                    // The list is rebuilt from stock, so the shown quantity updates and an item
                    // whose last unit was taken disappears. The selected index is left unchanged.
                    LoadMenuItems(_currentPlayerName);
                }
            }
            else if (Game.IsControlJustPressed(GTA.Control.FrontendCancel)) // Backspace - close menu
            {
                // Clears both flags at once, so OnTick returns to proximity checks on the next
                // frame.
                _isMenuOpen = false;
                _fridgeMenuOpen = false;
            }
        }
        
        /// <summary>
        /// Keeps the selected row inside the four visible rows. With 24 items and offset 0, moving
        /// to index 20 (row 5) sets the offset to 5 - 4 + 1 = 2. Moving back up to index 4 (row 1)
        /// then sets it to 1.
        /// </summary>
        private void UpdateScrollPosition()
        {
            // With one page or less, the view is pinned to the top, so the row arithmetic in
            // OnMenuTick never skips items.
            if (_displayItems.Count <= 16)
            {
                _scrollOffset = 0;
                return;
            }
            
            // The offset counts rows, as the grid draws it.
            int visibleRows = 4;
            int selectedRow = _selectedIndex / 4;
            if (selectedRow >= _scrollOffset + visibleRows)
            {
                _scrollOffset = selectedRow - visibleRows + 1;
            }
            else if (selectedRow < _scrollOffset)
            {
                _scrollOffset = selectedRow;
            }
        }
        
        /// <summary>
        /// Moves one unit from the current player's fridge stock to the VHud_Mod inventory and
        /// persists both sides. It needs the stock section that LoadMenuItems created when the menu
        /// opened. It does nothing if VHud_Mod has no instance or the stored count is already zero.
        /// </summary>
        private void TakeItemFromFridge(FridgeMenuItem item)
        {
            if (VHud_Mod.Instance == null) return;
            
            // Update fridge inventory
            string playerInventorySection = GetPlayerInventorySection(_currentPlayerName);
            Dictionary<string, int> playerItems = _storedItems[playerInventorySection];
            
            if (!playerItems.ContainsKey(item.Name) || playerItems[item.Name] <= 0)
            {
                return;
            }
            
            playerItems[item.Name]--;
            if (playerItems[item.Name] <= 0)
            {
                // An entry that reaches 0 is removed, so the key count stays equal to the number
                // of distinct item kinds used by the 16-kind capacity checks.
                playerItems.Remove(item.Name);
            }
            
            // Add to player inventory
            PlayerInventory vhudInventory = VHud_Mod.Instance.Inventory;
            
            vhudInventory.AddItem(item.Name, 1);
            
            // Fridge stock is saved first; then the HUD inventory is saved to its last player
            // section and its display list is reloaded.
            SaveConfig();
            VHud_Mod.Instance.SaveInventory(VHud_Mod.Instance.lastPlayerSection);
            VHud_Mod.Instance.LoadInventoryItems();
            
            Notification.Show(sollatix.bct.arj() + item.Name + sollatix.bct.arK(), false);
        }
        
        private void SaveInventoryToVHud()
        {
            if (VHud_Mod.Instance != null)
            {
                VHud_Mod.Instance.LoadInventory();
                VHud_Mod.Instance.LoadInventoryItems();
            }
        }
        
        /// <summary>
        /// Per-frame driver, running at most one phase per tick. Those phases are the open menu
        /// (which returns after drawing), the running animation, or the idle proximity check. The
        /// idle check shows the help prompt and listens for the control that opens a fridge.
        /// </summary>
        private void OnTick(object sender, EventArgs e)
        {
            // Disable control actions
            if (_fridgeMenuOpen || _isMenuOpen)
            {
                // Controls are disabled during both the animation and the menu, so the player's
                // inputs do not reach the game while the fridge is in use.
                Game.DisableAllControlsThisFrame();
            }
            
            Ped playerEntity = GTA.Game.Player.Character;
            
            if (_isMenuOpen)
            {
                OnMenuTick();
                
                // Check if player is too far from the fridge
                if (_currentFridgeObject != null)
                {
                    // The menu closes once the player is more than 2 units from the fridge, the
                    // same range used to open it.
                    if (playerEntity.Position.DistanceTo(_currentFridgeObject.Location) > 2f)
                    {
                        _isMenuOpen = false;
                        _fridgeMenuOpen = false;
                    }
                }
                
                return;
            }
            
            if (_isAnimating)
            {
                UpdateAnimation();
                return;
            }
            
            // Check if player is near any fridge
            FridgeInfo nearestFridge = GetNearestFridge();
            if (nearestFridge != null && !_isMenuOpen && !_isAnimating)
            {
                // Preload the fridge animation
                string animDict = sollatix.bct.ark();
                // The animation dictionary is requested on every tick the player stands in range,
                // so it is usually loaded by the time StartOpenAnimation checks it.
                if (!Function.Call<bool>(Hash.HAS_ANIM_DICT_LOADED, animDict))
                {
                    Function.Call(Hash.REQUEST_ANIM_DICT, animDict);
                }
                
                // The prompt places the name from GetKeyDisplayName for _fridgeKey between two
                // fixed strings and is shown as a help message each frame the player is in range.
                string helpMessage = sollatix.bct.arL() + GetKeyDisplayName(_fridgeKey) + sollatix.bct.arl();
                
                Function.Call(Hash.BEGIN_TEXT_COMMAND_DISPLAY_HELP, sollatix.bct.T());
                Function.Call(Hash.ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME, helpMessage);
                Function.Call(Hash.END_TEXT_COMMAND_DISPLAY_HELP, 0, false, true, -1);

                // Check for key press to open fridge
                if (Function.Call<bool>(Hash.IS_DISABLED_CONTROL_JUST_PRESSED, 0, _imageViewKey))
                {
                    // Both this path and OnKeyDown check ownership with the same display name and
                    // then call StartOpenAnimation, so either input opens the fridge the same way.
                    string currentPlayerDisplayName = GetActualPlayerDisplayName();
                    
                    if (!IsFridgeAvailableForPlayer(nearestFridge.Name, currentPlayerDisplayName))
                    {
                        Notification.Show(sollatix.bct.arG());
                        return;
                    }
                    
                    StartOpenAnimation(nearestFridge, currentPlayerDisplayName);
                }
            }
        }
        
        /// <summary>
        /// Starts the open sequence. If the animation dictionary is not loaded yet, the menu opens
        /// at once with no animation. Otherwise the state for UpdateAnimation is stored and the
        /// ped's current tasks are cleared before the clip is played.
        /// </summary>
        private void StartOpenAnimation(FridgeInfo fridge, string playerName)
        {
            string animDict = sollatix.bct.ark();
            string animName = sollatix.bct.arM();
            
            // Open the menu straight away if the animation isn't loaded
            if (!Function.Call<bool>(Hash.HAS_ANIM_DICT_LOADED, animDict))
            {
                OpenFridgeMenu(fridge, playerName);
                return;
            }

            _animationFridge = fridge;
            _animationPlayerName = playerName;
            _animationTimer = DateTime.Now;
            _animationStarted = false;
            _isAnimating = true;
            // Set here as well, so controls are disabled from the first animation frame.
            _fridgeMenuOpen = true;

            Ped playerPed = GTA.Game.Player.Character;
            playerPed.Task.ClearAll();
            
            // Play the fridge opening animation
            Function.Call(Hash.TASK_PLAY_ANIM, playerPed, animDict, animName, 8f, -8f, -1, 0, 0f, false, false, false);
        }
        
        /// <summary>
        /// Polls the animation each tick and decides when to open the menu. Before the clip is seen
        /// playing, it waits up to 0.3 seconds and then opens the menu anyway. Once the clip has
        /// been seen, the menu opens when it stops or 5 seconds after the start time; tasks are
        /// cleared in the forced cases.
        /// </summary>
        private void UpdateAnimation()
        {
            Ped playerPed = GTA.Game.Player.Character;
            
            // Check if player moved away from fridge
            if (_animationFridge != null)
            {
                // Walking more than 2 units away cancels the sequence and resets all animation
                // flags without opening the menu.
                if (playerPed.Position.DistanceTo(_animationFridge.Location) > 2f)
                {
                    playerPed.Task.ClearAll();
                    _isAnimating = false;
                    _fridgeMenuOpen = false;
                    _animationStarted = false;
                    return;
                }
            }
            
            bool animationComplete = false;
            
            TimeSpan timeSinceStart = DateTime.Now - _animationTimer;
            
            if (!_animationStarted)
            {
                // Check if animation is already playing
                if (Function.Call<bool>(Hash.IS_ENTITY_PLAYING_ANIM, playerPed, sollatix.bct.ark(), sollatix.bct.arM(), 3))
                {
                    // Returns here, so the first completion check happens on the next tick, after
                    // the clip has been confirmed.
                    _animationStarted = true;
                    return;
                }
                
                // If animation hasn't started after a short delay, clear any tasks and mark as complete
                if (timeSinceStart.TotalSeconds > 0.3)
                {
                    // For example, a clip that never starts: at 0.31 seconds tasks are cleared and
                    // the menu opens without the animation.
                    playerPed.Task.ClearAll();
                    animationComplete = true;
                }
                else
                {
                    return;
                }
            }
            
            // Only check for animation completion if it was started
            if (_animationStarted)
            {
                // Check if animation is still running
                if (Function.Call<bool>(Hash.IS_ENTITY_PLAYING_ANIM, playerPed, sollatix.bct.ark(), sollatix.bct.arM(), 3))
                {
                    // If it's been playing for too long, force completion
                    if (timeSinceStart.TotalSeconds > 5)
                    {
                        // The 5 seconds count from StartOpenAnimation, so they include the wait
                        // before the clip started.
                        playerPed.Task.ClearAll();
                        animationComplete = true;
                    }
                }
                else
                {
                    // Animation is no longer playing, it completed
                    animationComplete = true;
                }
            }

            // If animation is complete, open the menu
            if (animationComplete)
            {
                // Both animation flags are cleared before the menu opens. OpenFridgeMenu leaves
                // _fridgeMenuOpen true, which keeps controls disabled.
                _isAnimating = false;
                _animationStarted = false;
                if (_animationFridge != null)
                {
                    OpenFridgeMenu(_animationFridge, _animationPlayerName);
                }
            }
        }
        
        /// <summary>
        /// Scans all fridges linearly for the closest one and returns it only when it is within 2
        /// units, otherwise null. An empty list also gives null, because the distance stays at
        /// float.MaxValue.
        /// </summary>
        private FridgeInfo GetNearestFridge()
        {
            Vector3 playerPos = GTA.Game.Player.Character.Position;
            FridgeInfo nearestFridge = null;
            float nearestDistance = float.MaxValue;
            
            foreach (var fridge in _fridgeLocations)
            {
                float distance = Vector3.Distance(playerPos, fridge.Location);
                // Strict less-than keeps the earlier fridge on an exact tie.
                if (distance < nearestDistance)
                {
                    nearestDistance = distance;
                    nearestFridge = fridge;
                }
            }
            
            return nearestDistance <= 2f ? nearestFridge : null;
        }
        
        /// <summary>
        /// Each of the three built-in fridges opens only when the player's display name equals that
        /// fridge's name. Every other fridge, including custom ones with other names, is open to
        /// everyone.
        /// </summary>
        private bool IsFridgeAvailableForPlayer(string fridgeName, string playerName)
        {
            // Each character's own fridge is only available to that character
            if (fridgeName == sollatix.bct.agI() && playerName != sollatix.bct.agI())
            {
                return false;
            }
            
            if (fridgeName == sollatix.bct.agJ() && playerName != sollatix.bct.agJ())
            {
                return false;
            }
            
            if (fridgeName == sollatix.bct.agi() && playerName != sollatix.bct.agi())
            {
                return false;
            }
            
            return true;
        }
        
        /// <summary>
        /// Resets the view to the first item and top row on every opening, and sets _isMenuOpen
        /// last, after the item list is ready. OnTick starts drawing the menu on the next frame.
        /// </summary>
        private void OpenFridgeMenu(FridgeInfo fridge, string playerName)
        {
            _fridgeMenuOpen = true;
            _currentFridgeObject = fridge;
            _currentPlayerName = playerName;
            
            LoadMenuItems(_currentPlayerName);
            _selectedIndex = 0;
            _scrollOffset = 0;
            _isMenuOpen = true;
        }
        
        /// <summary>
        /// Keyboard path for opening a fridge and for reloading config with F10. Any key within 300
        /// ms of the last accepted key is marked handled and ignored.
        /// </summary>
        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            // Use a cooldown timer to prevent multiple keypresses
            if ((DateTime.Now - _lastKeyTime).TotalMilliseconds < 300)
            {
                e.Handled = true;
                return;
            }
            
            // Reload configuration
            if (e.KeyCode == Keys.F10)
            {
                try
                {
                    // F10 rereads the file and rebuilds all config state. It returns before
                    // _lastKeyTime is updated, so it does not start the cooldown.
                    _config.Load();
                    LoadConfig();
                }
                catch
                {
                }
                return;
            }
            // The cooldown stamp is taken for every other key, not just the fridge key, so any key
            // press blocks the fridge key for the next 300 ms.
            _lastKeyTime = DateTime.Now;
            
            // Check if player presses the fridge key
            if (e.KeyCode == _fridgeKey && !_fridgeKeyPressed)
            {
                _fridgeKeyPressed = true;
                
                FridgeInfo nearestFridge = GetNearestFridge();
                // Ignored while an animation or the menu is already running, so a second press
                // cannot restart the sequence.
                if (nearestFridge != null && !_isMenuOpen && !_isAnimating)
                {
                    string playerDisplayName = GetActualPlayerDisplayName();
                    
                    if (!IsFridgeAvailableForPlayer(nearestFridge.Name, playerDisplayName))
                    {
                        Notification.Show(sollatix.bct.arG());
                        return;
                    }
                    
                    StartOpenAnimation(nearestFridge, playerDisplayName);
                }
            }
        }
        
        /// <summary>
        /// Releases the latch set in OnKeyDown. It runs without the cooldown, so every release
        /// clears the latch.
        /// </summary>
        private void OnKeyUp(object sender, KeyEventArgs e)
        {
            // Track when fridge key is released
            if (e.KeyCode == _fridgeKey)
            {
                _fridgeKeyPressed = false;
            }
        }
        
        /// <summary>
        /// Fallback name lookup from the ped model hash. The first three hashes return the same
        /// strings as the built-in fridge names, so ownership checks still match without VHud_Mod;
        /// unknown models get a default string.
        /// </summary>
        private string GetPlayerModelName(int playerModel)
        {
            switch (playerModel)
            {
                case 225514697: return sollatix.bct.agI();
                case -1686040670: return sollatix.bct.agJ();
                case -2034368986: return sollatix.bct.agi();
                case -1667301416: return sollatix.bct.arN();
                case 1885233650: return sollatix.bct.arm();
                default: return sollatix.bct.abG();
            }
        }
        
        /// <summary>
        /// Maps an item name to its texture name inside the dictionary requested in OnMenuTick.
        /// Cases are checked top to bottom and the first equal name wins. Null, blank or unknown
        /// names give an empty string, which both callers treat as no icon.
        /// </summary>
        private string GetIconForItem(string itemName)
        {
            if (string.IsNullOrWhiteSpace(itemName))
                return string.Empty;

            switch (itemName)
            {
                case var _ when itemName == sollatix.bct.va(): return sollatix.bct.ZI();
                case var _ when itemName == sollatix.bct.vB(): return sollatix.bct.Zi();
                case var _ when itemName == sollatix.bct.vb(): return sollatix.bct.ZJ();
                case var _ when itemName == sollatix.bct.vC(): return sollatix.bct.Zj();
                case var _ when itemName == sollatix.bct.vc(): return sollatix.bct.ZK();
                case var _ when itemName == sollatix.bct.vD(): return sollatix.bct.Zk();
                case var _ when itemName == sollatix.bct.vd(): return sollatix.bct.ZL();
                case var _ when itemName == sollatix.bct.vE(): return sollatix.bct.Zl();
                case var _ when itemName == sollatix.bct.ve(): return sollatix.bct.ZM();
                case var _ when itemName == sollatix.bct.vF(): return sollatix.bct.Zm();
                case var _ when itemName == sollatix.bct.vf(): return sollatix.bct.ZN();
                case var _ when itemName == sollatix.bct.vG(): return sollatix.bct.Zn();
                case var _ when itemName == sollatix.bct.vg(): return sollatix.bct.ZO();
                case var _ when itemName == sollatix.bct.vH(): return sollatix.bct.Zo();
                case var _ when itemName == sollatix.bct.vh(): return sollatix.bct.ZP();
                case var _ when itemName == sollatix.bct.vI(): return sollatix.bct.Zp();
                case var _ when itemName == sollatix.bct.vi(): return sollatix.bct.ZQ();
                case var _ when itemName == sollatix.bct.vJ(): return sollatix.bct.Zq();
                case var _ when itemName == sollatix.bct.vj(): return sollatix.bct.ZR();
                case var _ when itemName == sollatix.bct.vK(): return sollatix.bct.Zr();
                case var _ when itemName == sollatix.bct.vk(): return sollatix.bct.ZS();
                case var _ when itemName == sollatix.bct.vL(): return sollatix.bct.Zs();
                case var _ when itemName == sollatix.bct.vl(): return sollatix.bct.ZT();
                case var _ when itemName == sollatix.bct.vM(): return sollatix.bct.Zt();
                case var _ when itemName == sollatix.bct.vm(): return sollatix.bct.ZU();
                case var _ when itemName == sollatix.bct.vN(): return sollatix.bct.Zu();
                case var _ when itemName == sollatix.bct.vO(): return sollatix.bct.Zv();
                case var _ when itemName == sollatix.bct.vv(): return sollatix.bct.Zz();
                case var _ when itemName == sollatix.bct.vW(): return sollatix.bct.zA();
                case var _ when itemName == sollatix.bct.vw(): return sollatix.bct.za();
                case var _ when itemName == sollatix.bct.vX(): return sollatix.bct.zB();
                case var _ when itemName == sollatix.bct.vx(): return sollatix.bct.zb();
                case var _ when itemName == sollatix.bct.vY(): return sollatix.bct.zC();
                case var _ when itemName == sollatix.bct.vy(): return sollatix.bct.zc();
                case var _ when itemName == sollatix.bct.vZ(): return sollatix.bct.zD();
                case var _ when itemName == sollatix.bct.vz(): return sollatix.bct.zd();
                case var _ when itemName == sollatix.bct.WA(): return sollatix.bct.zE();
                case var _ when itemName == sollatix.bct.Wa(): return sollatix.bct.ze();
                case var _ when itemName == sollatix.bct.WB(): return sollatix.bct.zF();
                case var _ when itemName == sollatix.bct.Wb(): return sollatix.bct.zf();
                case var _ when itemName == sollatix.bct.WC(): return sollatix.bct.zG();
                case var _ when itemName == sollatix.bct.Wc(): return sollatix.bct.zg();
                case var _ when itemName == sollatix.bct.WD(): return sollatix.bct.zH();
                case var _ when itemName == sollatix.bct.xU(): return sollatix.bct.zq();
                case var _ when itemName == sollatix.bct.xu(): return sollatix.bct.zR();
                case var _ when itemName == sollatix.bct.PQ(): return sollatix.bct.zr();
                case var _ when itemName == sollatix.bct.xV(): return sollatix.bct.zS();
                default: return string.Empty;
            }
        }

        /// <summary>
        /// Maps an item name to the category text shown in the description panel; several items
        /// share one category. Five names that have icons in GetIconForItem have no entry here and
        /// fall through to the default.
        /// </summary>
        private string GetCategoryForItem(string itemName)
        {
            switch (itemName)
            {
                case var _ when itemName == sollatix.bct.va(): return sollatix.bct.aAF();
                case var _ when itemName == sollatix.bct.vB(): return sollatix.bct.aAF();
                case var _ when itemName == sollatix.bct.vb(): return sollatix.bct.aAF();
                case var _ when itemName == sollatix.bct.vC(): return sollatix.bct.aAf();
                case var _ when itemName == sollatix.bct.vc(): return sollatix.bct.aAG();
                case var _ when itemName == sollatix.bct.vD(): return sollatix.bct.aAg();
                case var _ when itemName == sollatix.bct.vd(): return sollatix.bct.aAG();
                case var _ when itemName == sollatix.bct.vE(): return sollatix.bct.aAF();
                case var _ when itemName == sollatix.bct.ve(): return sollatix.bct.aAF();
                case var _ when itemName == sollatix.bct.vF(): return sollatix.bct.aAF();
                case var _ when itemName == sollatix.bct.vf(): return sollatix.bct.aAH();
                case var _ when itemName == sollatix.bct.vG(): return sollatix.bct.aAh();
                case var _ when itemName == sollatix.bct.vg(): return sollatix.bct.aAh();
                case var _ when itemName == sollatix.bct.vH(): return sollatix.bct.aAI();
                case var _ when itemName == sollatix.bct.vh(): return sollatix.bct.aAh();
                case var _ when itemName == sollatix.bct.vI(): return sollatix.bct.aAH();
                case var _ when itemName == sollatix.bct.vi(): return sollatix.bct.aAH();
                case var _ when itemName == sollatix.bct.vJ(): return sollatix.bct.aAi();
                case var _ when itemName == sollatix.bct.vj(): return sollatix.bct.aAJ();
                case var _ when itemName == sollatix.bct.vK(): return sollatix.bct.aAi();
                case var _ when itemName == sollatix.bct.vk(): return sollatix.bct.aAi();
                case var _ when itemName == sollatix.bct.vL(): return sollatix.bct.aAi();
                case var _ when itemName == sollatix.bct.vl(): return sollatix.bct.aAi();
                case var _ when itemName == sollatix.bct.vM(): return sollatix.bct.aAj();
                case var _ when itemName == sollatix.bct.vm(): return sollatix.bct.aAK();
                case var _ when itemName == sollatix.bct.vN(): return sollatix.bct.aAk();
                case var _ when itemName == sollatix.bct.vO(): return sollatix.bct.aAl();
                case var _ when itemName == sollatix.bct.vv(): return sollatix.bct.aAM();
                case var _ when itemName == sollatix.bct.vW(): return sollatix.bct.aAq();
                case var _ when itemName == sollatix.bct.vw(): return sollatix.bct.aAR();
                case var _ when itemName == sollatix.bct.vX(): return sollatix.bct.aAr();
                case var _ when itemName == sollatix.bct.vx(): return sollatix.bct.aAR();
                case var _ when itemName == sollatix.bct.vY(): return sollatix.bct.aAq();
                case var _ when itemName == sollatix.bct.vy(): return sollatix.bct.aAS();
                case var _ when itemName == sollatix.bct.vZ(): return sollatix.bct.aAs();
                case var _ when itemName == sollatix.bct.vz(): return sollatix.bct.aAr();
                case var _ when itemName == sollatix.bct.WA(): return sollatix.bct.aAT();
                case var _ when itemName == sollatix.bct.Wa(): return sollatix.bct.aAs();
                case var _ when itemName == sollatix.bct.xU(): return sollatix.bct.aAg();
                case var _ when itemName == sollatix.bct.xu(): return sollatix.bct.aAw();
                case var _ when itemName == sollatix.bct.PQ(): return sollatix.bct.aAX();
                case var _ when itemName == sollatix.bct.xV(): return sollatix.bct.aAx();
                // Unlisted names show their own name followed by a fixed suffix.
                default: return itemName + sollatix.bct.aad();
            }
        }
        
        /// <summary>
        /// Gives the text used in the help prompt for the configured key. Common keys have fixed
        /// strings, and any other key falls back to its enum name; for example, Keys.F5 shows as
        /// "F5".
        /// </summary>
        private string GetKeyDisplayName(Keys key)
        {
            switch (key)
            {
                case Keys.E: return sollatix.bct.aJh();
                case Keys.Space: return sollatix.bct.arn();
                case Keys.D1: return sollatix.bct.LP();
                case Keys.D2: return sollatix.bct.Lp();
                case Keys.D3: return sollatix.bct.LQ();
                case Keys.D4: return sollatix.bct.Lq();
                case Keys.D5: return sollatix.bct.LR();
                case Keys.D6: return sollatix.bct.Lr();
                case Keys.D7: return sollatix.bct.LS();
                case Keys.D8: return sollatix.bct.Ls();
                case Keys.D9: return sollatix.bct.LT();
                case Keys.D0: return sollatix.bct.LJ();
                case Keys.ShiftKey:
                case Keys.LShiftKey:
                case Keys.RShiftKey: return sollatix.bct.arO();
                case Keys.ControlKey:
                case Keys.LControlKey:
                case Keys.RControlKey: return sollatix.bct.aro();
                case Keys.Alt: return sollatix.bct.arP();
                case Keys.Back: return sollatix.bct.arp();
                case Keys.Delete: return sollatix.bct.arQ();
                case Keys.Insert: return sollatix.bct.arq();
                case Keys.Home: return sollatix.bct.arR();
                case Keys.End: return sollatix.bct.arr();
                case Keys.Prior: return sollatix.bct.arS();
                case Keys.Next: return sollatix.bct.ars();
                case Keys.Tab: return sollatix.bct.arT();
                case Keys.Escape: return sollatix.bct.art();
                case Keys.OemMinus: return sollatix.bct.uQ();
                case Keys.Oemplus: return sollatix.bct.uq();
                case Keys.OemOpenBrackets: return sollatix.bct.Ce();
                case Keys.OemCloseBrackets: return sollatix.bct.CF();
                case Keys.OemSemicolon: return sollatix.bct.c();
                case Keys.OemQuotes: return sollatix.bct.arU();
                case Keys.Oemcomma: return sollatix.bct.aNU();
                case Keys.OemPeriod: return sollatix.bct.aCg();
                case Keys.OemQuestion: return sollatix.bct.aMn();
                case Keys.OemBackslash: return sollatix.bct.aru();
                case Keys.Oemtilde: return sollatix.bct.arV();
                default: return key.ToString();
            }
        }

        /// <summary>
        /// Static wrapper over GetNearestFridge on the instance stored by the constructor. Returns
        /// true when any fridge is within 2 units of the player.
        /// </summary>
        public static bool IsPlayerNearFridge()
        {
            return Instance.GetNearestFridge() != null;
        }
        
        /// <summary>
        /// Called from outside this script to move one unit of an item from the HUD inventory into
        /// the fridge the player is standing at. The owner is the current player's name.
        /// </summary>
        public void AddItemToFridge(string itemName)
        {
            // Requires a VHud_Mod instance and at least one unit of the item in its inventory
            // before the fridge is touched.
            if (VHud_Mod.Instance == null) return;
            
            // Check if player has this item in inventory
            PlayerInventory playerInventory = VHud_Mod.Instance.Inventory;
            var items = playerInventory.GetItems();
            
            if (!items.ContainsKey(itemName) || items[itemName] <= 0)
            {
                return;
            }
            
            // Use the fridge the player is standing at
            FridgeInfo fridge = GetNearestFridge();
            // Stock always goes to the current player's own section, whichever allowed fridge they
            // stand at. Custom fridges therefore share one stock per player with the built-in
            // ones, and the menu shows that same stock.
            string fridgeOwner = GetActualPlayerDisplayName();
            
            if (fridge == null)
            {
                Notification.Show(sollatix.bct.arf());
                return;
            }
            
            // Ensure the fridge may be used by this player
            if (!IsFridgeAvailableForPlayer(fridge.Name, fridgeOwner))
            {
                Notification.Show(sollatix.bct.arG());
                return;
            }
            
            string targetPlayerInventorySection = GetPlayerInventorySection(fridgeOwner);
            if (!_storedItems.TryGetValue(targetPlayerInventorySection, out Dictionary<string, int> storedItems))
            {
                storedItems = new Dictionary<string, int>();
                _storedItems[targetPlayerInventorySection] = storedItems;
            }
            
            // Check fridge capacity
            int itemCount = storedItems.Count;
            
            // Capacity counts kinds. More of an item already stored is not limited, but a new kind
            // is refused once 16 kinds are present; for example, with 16 kinds stored, a fourth
            // unit of one of them is still accepted.
            if (!storedItems.ContainsKey(itemName) && itemCount >= 16)
            {
                Notification.Show(sollatix.bct.arg());
                return;
            }
            
            // Remove from player inventory
            playerInventory.RemoveQuantity(itemName, 1);
            
            // Add to fridge inventory
            if (storedItems.ContainsKey(itemName))
            {
                // The unit leaves the HUD inventory just before it is added here. Every refusal
                // above returns earlier, so a refused add removes nothing.
                storedItems[itemName] = storedItems[itemName] + 1;
            }
            else
            {
                storedItems[itemName] = 1;
            }
            
            // Save all items to config immediately
            SaveConfig();
            
            Notification.Show(sollatix.bct.arH() + itemName + sollatix.bct.arh());
        }
        
        /// <summary>
        /// Prefers the VHud_Mod display name. If there is no instance or the call throws, the name
        /// comes from the ped model hash through GetPlayerModelName.
        /// </summary>
        private string GetActualPlayerDisplayName()
        {
            if (VHud_Mod.Instance != null) {
                try {
                    return VHud_Mod.Instance.GetCurrentPedDisplayName();
                }
                catch { }
            }
            return GetPlayerModelName(GTA.Game.Player.Character.Model.Hash);
        }
    }
}
