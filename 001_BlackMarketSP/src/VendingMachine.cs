/*
 * Runs a per-tick script that lets the player buy items from nearby props whose models are keys of
 * itemDatabase, charging player money and adding each item to the VHud_Mod inventory. While no
 * menu is open, UpdateHelpText finds the nearest matching prop within 2 units, queues a prompt
 * through AddHelpText and calls OpenUI when a native check with arguments 0 and 51 returns true.
 * While the menu is open, HandleUIInput moves selectedIndex over a two-column grid and calls
 * PurchaseItem, and DrawUI redraws the whole grid every tick. Prompts last one tick: OnTick draws
 * them and then clears them, so they must be queued again on every tick. Prices come from
 * ItemDatabase.ItemPrices, falling back to 15, in both DrawUI and PurchaseItem.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using GTA;
using GTA.Native;
using GTA.Math;
using GTA.UI;

public class VendingMachine : Script
{
    /// <summary>
    /// Chooses the tick path: true runs HandleUIInput and DrawUI, false runs the proximity check in
    /// UpdateHelpText; FrontendCancel sets it back to false.
    /// </summary>
    private bool uiOpen = false;
    /// <summary>
    /// Index into currentItems; OpenUI resets it to 0 and HandleUIInput keeps it within 0 to Count
    /// - 1.
    /// </summary>
    private int selectedIndex = 0;
    /// <summary>
    /// Becomes true once the second native check in OnTick succeeds for txdName; after that OnTick
    /// skips both txdName calls.
    /// </summary>
    private bool atmFixed = false;
    private const ulong ATM_FIX_HASH_HI = 331533201183454215UL;
    private const ulong ATM_FIX_HASH_MID = 6110974342664948907UL;
    private const ulong ATM_FIX_HASH_LO = 9651321592079003495UL;
    /// <summary>
    /// Holds the same list object stored in itemDatabase, not a copy, because OpenUI assigns the
    /// reference directly.
    /// </summary>
    private List<string> currentItems = new List<string>();
    /// <summary>
    /// Several models map to one shared list instance (unifiedItems, coffeeItems), so changing one
    /// of those lists changes the stock of every model that shares it.
    /// </summary>
    private Dictionary<Model, List<string>> itemDatabase = new Dictionary<Model, List<string>>();
    /// <summary>
    /// Item name to sprite name; DrawUI draws a sprite only for items that have a non-empty entry
    /// here, and items without one show just their name and price.
    /// </summary>
    private Dictionary<string, string> weaponTextureMap = new Dictionary<string, string>();
    /// <summary>
    /// Passed to both natives in OnTick and used as the dictionary argument when DrawUI draws a
    /// sprite.
    /// </summary>
    private string txdName = sollatix.bct.k();
    private string currentTitle = sollatix.bct.aPr();
    /// <summary>
    /// Prompts queued for the current tick only; OnTick draws them and clears them on the same
    /// tick.
    /// </summary>
    private List<(string Text, Control Control)> helpEntries = new List<(string Text, Control Control)>();
    /// <summary>
    /// Unlike helpEntries, survives across ticks and is only cleared on a tick with no queued
    /// prompts, so AddHelpText plays its sound once per continuous run of the same prompt.
    /// </summary>
    private HashSet<string> uniqueHelpStrings = new HashSet<string>();

    /// <summary>
    /// Both maps are filled before Tick is subscribed, so OnTick never runs against empty lookups.
    /// </summary>
    public VendingMachine()
    {
        InitializeTextureMapping();
        InitializeItemDatabase();
        Tick += OnTick;
    }
    
    // Map item names to texture dictionary entries
    private void InitializeTextureMapping()
    {
        // Keys are the item strings used in itemDatabase and values are sprite names looked up
        // against txdName in DrawUI; a key that matches no sold item is never read.
        weaponTextureMap = new Dictionary<string, string>
        {
            { sollatix.bct.va(), sollatix.bct.ZI() },
            { sollatix.bct.vB(), sollatix.bct.Zi() },
            { sollatix.bct.vb(), sollatix.bct.ZJ() },
            { sollatix.bct.vC(), sollatix.bct.Zj() },
            { sollatix.bct.vc(), sollatix.bct.ZK() },
            { sollatix.bct.vD(), sollatix.bct.Zk() },
            { sollatix.bct.vd(), sollatix.bct.ZL() },
            { sollatix.bct.vE(), sollatix.bct.Zl() },
            { sollatix.bct.ve(), sollatix.bct.ZM() },
            { sollatix.bct.vF(), sollatix.bct.Zm() },
            { sollatix.bct.vf(), sollatix.bct.ZN() },
            { sollatix.bct.vG(), sollatix.bct.Zn() },
            { sollatix.bct.vg(), sollatix.bct.ZO() },
            { sollatix.bct.vH(), sollatix.bct.Zo() },
            { sollatix.bct.vh(), sollatix.bct.ZP() },
            { sollatix.bct.vI(), sollatix.bct.Zp() },
            { sollatix.bct.vi(), sollatix.bct.ZQ() },
            { sollatix.bct.vJ(), sollatix.bct.Zq() },
            { sollatix.bct.vj(), sollatix.bct.ZR() },
            { sollatix.bct.vK(), sollatix.bct.Zr() },
            { sollatix.bct.vk(), sollatix.bct.ZS() },
            { sollatix.bct.vL(), sollatix.bct.Zs() },
            { sollatix.bct.vl(), sollatix.bct.ZT() },
            { sollatix.bct.vM(), sollatix.bct.Zt() },
            { sollatix.bct.vm(), sollatix.bct.ZU() },
            { sollatix.bct.vN(), sollatix.bct.Zu() },
            { sollatix.bct.vO(), sollatix.bct.Zv() },
            { sollatix.bct.vP(), sollatix.bct.ZW() },
            { sollatix.bct.vv(), sollatix.bct.Zz() },
            { sollatix.bct.vW(), sollatix.bct.zA() },
            { sollatix.bct.vw(), sollatix.bct.za() },
            { sollatix.bct.vX(), sollatix.bct.zB() },
            { sollatix.bct.vx(), sollatix.bct.zb() },
            { sollatix.bct.vY(), sollatix.bct.zC() },
            { sollatix.bct.vy(), sollatix.bct.zc() },
            { sollatix.bct.vZ(), sollatix.bct.zD() },
            { sollatix.bct.vz(), sollatix.bct.zd() },
            { sollatix.bct.WA(), sollatix.bct.zE() },
            { sollatix.bct.Wa(), sollatix.bct.ze() },
            { sollatix.bct.WB(), sollatix.bct.zF() },
            { sollatix.bct.Wb(), sollatix.bct.zf() },
            { sollatix.bct.WC(), sollatix.bct.zG() },
            { sollatix.bct.Wc(), sollatix.bct.zg() },
            { sollatix.bct.WD(), sollatix.bct.zH() },
            { sollatix.bct.xU(), sollatix.bct.zq() },
            { sollatix.bct.xu(), sollatix.bct.zR() },
            { sollatix.bct.PQ(), sollatix.bct.zr() },
            { sollatix.bct.xV(), sollatix.bct.zS() }
        };
    }

    /// <summary>
    /// Several models share one list instance, and four special models get two-item lists built
    /// inline. Every list has at least two entries, so currentItems.Count - 1 in HandleUIInput is
    /// never negative.
    /// </summary>
    private void InitializeItemDatabase()
    {
        // Initialize the shared item list for the standard vending machines
        List<string> unifiedItems = GetWeaponItems();
        
        // Assign the same item list to the standard vending machine models
        itemDatabase[new Model(sollatix.bct.aPS())] = unifiedItems;
        // These entries share unifiedItems, but UpdateHelpText and OpenUI test this model in none
        // of their branches, so it gets the fallback prompt and title.
        itemDatabase[new Model(sollatix.bct.aPs())] = unifiedItems;
        itemDatabase[new Model(sollatix.bct.aPT())] = unifiedItems;
        itemDatabase[new Model(sollatix.bct.aPt())] = unifiedItems;
        
        // Keep existing special vending machines with their unique inventories
        itemDatabase[new Model(sollatix.bct.aPU())] = new List<string> { sollatix.bct.vf(), sollatix.bct.vG() };
        itemDatabase[new Model(sollatix.bct.aPu())] = new List<string> { sollatix.bct.vI(), sollatix.bct.vi() };
        itemDatabase[new Model(sollatix.bct.aPV())] = new List<string> { sollatix.bct.vC(), sollatix.bct.vD() };
        itemDatabase[new Model(sollatix.bct.aPv())] = new List<string> { sollatix.bct.vd(), sollatix.bct.vD() };
        
        // One list object is shared by both models below.
        List<string> coffeeItems = GetCoffeeItems();
        itemDatabase[new Model(sollatix.bct.aPW())] = coffeeItems;
        itemDatabase[new Model(sollatix.bct.aPw())] = coffeeItems;
        
        // Same four item strings as the last four weaponTextureMap keys, so each has a sprite
        // entry.
        itemDatabase[new Model(sollatix.bct.aPX())] = new List<string> { sollatix.bct.xU(), sollatix.bct.xu(), sollatix.bct.PQ(), sollatix.bct.xV() };
    }

    /// <summary>
    /// Returns a new list on each call; InitializeItemDatabase calls it once and shares that
    /// result.
    /// </summary>
    private List<string> GetWeaponItems()
    {
        return new List<string> { sollatix.bct.vg(), sollatix.bct.vH(), sollatix.bct.vh(), sollatix.bct.vJ(), sollatix.bct.vl() };
    }

    private List<string> GetCoffeeItems()
    {
        return new List<string> { sollatix.bct.vb(), sollatix.bct.va(), sollatix.bct.vB(), sollatix.bct.vc() };
    }

    /// <summary>
    /// Order matters: UpdateHelpText queues prompts before the helpEntries check. When the menu is
    /// open, nothing queues prompts, so helpEntries is empty and uniqueHelpStrings is cleared;
    /// after closing, the first prompt plays its sound again.
    /// </summary>
    private void OnTick(object sender, EventArgs e)
    {
        if (!atmFixed)
        {
            // Repeated every tick until the check on the next line returns true for txdName.
            Function.Call((Hash)16114705809917771221UL, txdName, false);
            if (Function.Call<bool>((Hash)91750494399812324UL, txdName))
                atmFixed = true;
        }
        if (uiOpen) { HandleUIInput(); DrawUI(); }
        else UpdateHelpText();

        // Display all help texts representing actions
        if (helpEntries.Count > 0)
        {
            DrawAllHelpTexts();
            // Clearing after drawing makes each prompt last exactly one tick unless it is queued
            // again.
            ClearHelpText();
        }
        else
        {
            // Resets the sound guard only once no prompt was queued on this tick.
            uniqueHelpStrings.Clear();
        }
    }

    void UpdateHelpText()
    {
        // GetNearbyProps is given the same 2.0 radius that the minDist check below uses.
        Vector3 pPos = Game.Player.Character.Position;
        GTA.Prop[] props = World.GetNearbyProps(pPos, 2.0f);
        GTA.Prop vendor = null;
        float minDist = float.MaxValue;
        foreach (var p in props)
        {
            // Only props whose model is a key of itemDatabase count, so the prompt and OpenUI
            // never see a model without stock.
            if (itemDatabase.ContainsKey(p.Model))
            {
                float d = p.Position.DistanceTo(pPos);
                if (d < minDist) { minDist = d; vendor = p; }
            }
        }
        // A prop within the radius but at exactly 2.0 still passes, because the check is less than
        // or equal.
        if (vendor != null && minDist <= 2.0f)
        {            // Activate the interaction key binding
            Function.Call((Hash)18345895136465843900UL, 0, 51, true);
            
            // Display help text
            Screen.ShowHelpTextThisFrame(sollatix.bct.A());
            Screen.ShowHelpText(sollatix.bct.A());

            // Register the help text for later rendering
            if (vendor.Model == new Model(sollatix.bct.aPS()) || vendor.Model == new Model(sollatix.bct.aPs()) || vendor.Model == new Model(sollatix.bct.aPt()))
            {
                // The model from aPT is stocked but missing from this test, so it falls through to
                // the final else branch.
                AddHelpText(sollatix.bct.aPx(), Control.Context);
            }
            else if (vendor.Model == new Model(sollatix.bct.aPV()))
            {
                AddHelpText(sollatix.bct.aPY(), Control.Context);
            }
            else if (vendor.Model == new Model(sollatix.bct.aPv()))
            {
                AddHelpText(sollatix.bct.aPy(), Control.Context);
            }
            else if (vendor.Model == new Model(sollatix.bct.aPU()))
            {
                AddHelpText(sollatix.bct.aPZ(), Control.Context);
            }
            else if (vendor.Model == new Model(sollatix.bct.aPu()))
            {
                AddHelpText(sollatix.bct.aPz(), Control.Context);
            }
            else if (vendor.Model == new Model(sollatix.bct.aPW()) || vendor.Model == new Model(sollatix.bct.aPw()))
            {
                AddHelpText(sollatix.bct.apA(), Control.Context);
            }
            else if (vendor.Model == new Model(sollatix.bct.aPX()))
            {
                AddHelpText(sollatix.bct.apa(), Control.Context);
            }
            else
            {
                // Fallback for any itemDatabase model not named above.
                AddHelpText(sollatix.bct.apB(), Control.Context);
            }

            // Called on every tick a vendor is in range, after the prompt is queued.
            Function.Call((Hash)0x6806C51AD12B83B8, 10);
            // The vendor and itemDatabase checks repeat the search conditions, so OpenUI can index
            // itemDatabase without a missing key.
            if (Function.Call<bool>((Hash)10497601588777486455UL, 0, 51) && vendor != null && vendor.Exists() && itemDatabase.ContainsKey(vendor.Model))
                OpenUI(vendor.Model);
        }
    }

    // Method to add help text for the help text system
    public void AddHelpText(string actionText, Control control)
    {
        // Drops a second request for the same text within one tick, so one vendor queues at most
        // one entry per tick.
        if (helpEntries.Any(ht => ht.Text == actionText))
            return;

        helpEntries.Add((actionText, control));

        // First time this text appears since the last tick with no prompts: play the sound. Later
        // ticks re-add the entry silently because the set still contains the text.
        if (!uniqueHelpStrings.Contains(actionText))
        {
            uniqueHelpStrings.Add(actionText);

            // Play a sound for a new help string
            Function.Call((Hash)7477453855356397301UL,
                -1,
                sollatix.bct.aCm(),
                sollatix.bct.aCN(),
                true);
        }
    }

    // Clear methods in case of need
    public void ClearHelpText()
    {
        helpEntries.Clear();
    }

    // Draw all help texts, supporting multiple at once
    public void DrawAllHelpTexts()
    {
        // Offsets for stacked entries: entry i gets y = 0.068 + i * 0.050, for example 0.168 for i
        // = 2.
        float xRight = 0.082f;
        float yStart = 0.068f;
        float spacing = 0.050f;

        for (int i = 0; i < helpEntries.Count; i++)
        {
            var entry = helpEntries[i];
            DisplayHelpText(entry.Text, entry.Control, xRight, yStart + i * spacing);
        }
    }
    
    /// <summary>
    /// The layout is built from three measured widths. Example: controlWidth 0.02, glyphWidth 0.01,
    /// actionWidth 0.05 give bgW 0.019 and totalW 0.1049, so centerX is 0.06645 and the block
    /// starts at 0.014.
    /// </summary>
    void DisplayHelpText(string actionText, Control control, float x, float y)
    {
        // Use appropriate control icons
        string txd = (control == Control.Context) ? sollatix.bct.aCn() : sollatix.bct.aCn();
        string txn = sollatix.bct.aCO();
        // The prefix from aCo is measured and drawn as part of the label.
        string actionTextColor = sollatix.bct.aCo() + actionText;

        // Measure the three text parts
        float controlWidth = MeasureText(txn, 0.37f);
        float glyphWidth = MeasureText(txd, 0.395f);
        float actionWidth = MeasureText(actionTextColor, 0.37f);

        // Control button backdrop dims
        float bgW = glyphWidth + 0.009f;
        // Fixed height; only the backdrop width follows the glyph.
        float bgH = 0.024999999f;

        // Total width of the whole block
        float totalW = 0.005f + controlWidth - 0.0001f + bgW + 0.003f + actionWidth + 0.008f;

        // Centering on half the width keeps the left edge fixed at 0.014 however wide the label
        // is.
        float centerX = 0.014f + totalW * 0.5f;
        float cy = 0.0355f;

        // Background rect
        Function.Call((Hash)4206795403398567152UL, centerX, cy, totalW, 0.035f, 0, 0, 0, 190);

        // Font 0 matches what MeasureText uses, so controlWidth fits the text drawn at 0.019.
        Function.Call((Hash)7412968334783068634UL, 0);
        Function.Call((Hash)2063750248883895902UL);

        Function.Call((Hash)13721100270610396226UL, 255, 255, 255, 255);           // text color
        Function.Call((Hash)560759698880214217UL, 0.370f, 0.370f);                 // scale
        Function.Call((Hash)13848372864960272523UL, false);                        // left align
        Function.Call((Hash)2736978246810207435UL, sollatix.bct.T());
        Function.Call((Hash)0x6C188BE134E074AA, txn);                               // icon string
        Function.Call((Hash)14772192000654010967UL, 0.019000001f, 0.020f);

        // Control button backdrop
        float bgCenter = 0.019000001f + controlWidth - 0.0001f + bgW * 0.5f;
        float bgY = 0.035f;

        Function.Call((Hash)4206795403398567152UL, bgCenter, bgY, bgW, bgH, 255, 255, 255, 255);

        // -------------------- Bracket indicators ---------------
        Function.Call((Hash)4206795403398567152UL, bgCenter, bgY - bgH / 2f - 0.0008f, bgW, 0.0016f, 0, 0, 0, 0);
        Function.Call((Hash)4206795403398567152UL, bgCenter, bgY + bgH / 2f + 0.0008f, bgW, 0.0016f, 0, 0, 0, 0);
        Function.Call((Hash)4206795403398567152UL, bgCenter - bgW / 2f - 0.0008f, bgY, 0.0016f, bgH, 0, 0, 0, 0);
        Function.Call((Hash)4206795403398567152UL, bgCenter + bgW / 2f + 0.0008f, bgY, 0.0016f, bgH, 0, 0, 0, 0);

        // BLACK control glyph
        Function.Call((Hash)560759698880214217UL, 0.395f, 0.395f);
        Function.Call((Hash)13721100270610396226UL, 0, 0, 0, 255);
        Function.Call((Hash)13848372864960272523UL, true);
        Function.Call((Hash)2736978246810207435UL, sollatix.bct.T());
        Function.Call((Hash)0x6C188BE134E074AA, txd);
        Function.Call((Hash)14772192000654010967UL, bgCenter, 0.019f);

        // WHITE action label
        float textStartX = bgCenter + bgW / 2f + 0.003f;
        Function.Call((Hash)560759698880214217UL, 0.37f, 0.37f);
        Function.Call((Hash)13721100270610396226UL, 255, 255, 255, 255);
        Function.Call((Hash)13848372864960272523UL, false);
        Function.Call((Hash)2736978246810207435UL, sollatix.bct.T());
        Function.Call((Hash)0x6C188BE134E074AA, actionTextColor);
        Function.Call((Hash)14772192000654010967UL, textStartX, 0.020f);
    }
    
    /// <summary>
    /// The caller must pass a key of itemDatabase, because the lookup on the next line uses the
    /// indexer and throws on a missing key.
    /// </summary>
    private void OpenUI(Model vendorModel) 
    { 
        currentItems = itemDatabase[vendorModel]; 
        // Reset so an index from a longer list can never point past a shorter one.
        selectedIndex = 0; 
        
        // Set title based on model type
        if(vendorModel == new Model(sollatix.bct.aPS()) || vendorModel == new Model(sollatix.bct.aPs()) || 
           vendorModel == new Model(sollatix.bct.aPt()))
            currentTitle = sollatix.bct.apb();
        else if(vendorModel == new Model(sollatix.bct.aPU()))
            currentTitle = sollatix.bct.apC();
        else if(vendorModel == new Model(sollatix.bct.aPV()))
            currentTitle = sollatix.bct.apc();
        else if(vendorModel == new Model(sollatix.bct.aPv()))
            currentTitle = sollatix.bct.apD();
        else if(vendorModel == new Model(sollatix.bct.aPW()) || vendorModel == new Model(sollatix.bct.aPw()))
            currentTitle = sollatix.bct.apd();
        else if(vendorModel == new Model(sollatix.bct.aPX()))
            currentTitle = sollatix.bct.aCy();
        else
            currentTitle = sollatix.bct.aPr();
        
        // Set last, so the next tick starts drawing with currentItems and currentTitle already in
        // place.
        uiOpen = true; 
    }
    
    /// <summary>
    /// Presses are handled in order within one tick, so Accept buys the item at the index after any
    /// move on that tick, and Cancel after Accept still completes the purchase.
    /// </summary>
    private void HandleUIInput()
    {
        // Keep the phone control enabled while the UI is open
        Function.Call((Hash)18345895136465843900UL, 0, 27, true);
        
        // Navigation with 2-column layout
        if(Game.IsControlJustPressed(Control.PhoneUp))
            selectedIndex = Math.Max(0, selectedIndex - 2);
        // Up and down step by 2, one row in the two-column grid. Example: with 5 items, Down from
        // index 3 clamps to 4, and Up from 4 gives 2.
        if(Game.IsControlJustPressed(Control.PhoneDown))
            selectedIndex = Math.Min(currentItems.Count - 1, selectedIndex + 2);
        if(Game.IsControlJustPressed(Control.PhoneLeft))
            selectedIndex = Math.Max(0, selectedIndex - 1);
        // Left and right step by 1 without row limits, so Left from index 2 moves to index 1 at
        // the end of the row above.
        if(Game.IsControlJustPressed(Control.PhoneRight))
            selectedIndex = Math.Min(currentItems.Count - 1, selectedIndex + 1);
        
        if(Game.IsControlJustPressed(Control.FrontendAccept))
            PurchaseItem(currentItems[selectedIndex]);

        if(Game.IsControlJustPressed(Control.FrontendCancel))
            uiOpen = false;
    }
    
    /// <summary>
    /// Layout is rebuilt from currentItems on every tick, so any number of items fits without
    /// stored state.
    /// </summary>
    private void DrawUI()
    {
        // Base UI layout constants
        float xRight = 0.87f;
        float yStart = 0.20f;
        float width = 0.22f;
        
        // Dynamic height based on rows (2 columns per row)
        float headerHeight = 0.045f;
        float itemHeight = 0.16f;      
        float itemWidth = width / 2;
        // Rows are rounded up. Example: 5 items give Ceiling(2.5) = 3 rows, so the height is 0.045
        // + 3 * 0.16 = 0.525.
        float totalHeight = headerHeight + (float)Math.Ceiling(currentItems.Count / 2.0f) * itemHeight;
        
        // Draw main background
        DrawRectangle(xRight, yStart + totalHeight / 2, width, totalHeight, Color.FromArgb(200, 0, 0, 0));
        
        // Header background (purple)
        DrawRectangle(xRight, yStart + headerHeight / 2, width, headerHeight, Color.FromArgb(255, 180, 0, 180));
        
        // Use our simple text drawing method instead of the sprite
        DrawText(currentTitle, xRight, yStart + 0.007f, 0.40f, Color.White, GTA.UI.Font.ChaletLondon);
        
        // Item grid (2 columns)
        for(int i = 0; i < currentItems.Count; i++)
        {
            // Calculate row and column
            int row = i / 2;
            // Even indices go in the left column and odd ones in the right, matching the step of 2
            // in HandleUIInput.
            int col = i % 2;
            
            // Calculate item position
            float pX = xRight - width / 2 + col * itemWidth + itemWidth / 2;
            // Example: column 0 gives pX = 0.87 - 0.11 + 0.055 = 0.815 and column 1 gives 0.925;
            // row 0 gives pY = 0.2 + 0.045 + 0.08 = 0.325.
            float pY = yStart + headerHeight + row * itemHeight + itemHeight / 2;
            
            // Draw cell border (transparent gray)
            DrawRectangle(pX, pY, itemWidth - 0.005f, itemHeight - 0.005f, Color.FromArgb(100, 120, 120, 120));
            
            // Draw texture if available
            if(weaponTextureMap.TryGetValue(currentItems[i], out string textureName) && !string.IsNullOrEmpty(textureName))
            {
                // Height is multiplied by AspectRatio / 1.777, so it stays 0.07 at 16:9 and
                // changes with other aspect ratios.
                Function.Call((Hash)16717272063779526800UL, txdName, textureName, pX, pY - 0.025f, 0.04f, 0.07f * (Screen.AspectRatio / 1.777f), 0.0f, 255, 255, 255, 255);
            }
            
            // Draw item name just below sprite
            DrawText(currentItems[i], pX, pY + 0.0055f, 0.30f, Color.White, GTA.UI.Font.ChaletLondon);
            
            // Price bar
            float priceY = pY + 0.05f;
            float barWidth = itemWidth * 0.8f;
            float barHeight = 0.025f;
            
            // Draw price background with yellow highlight if selected
            Color barColor = (i == selectedIndex) ? Color.Yellow : Color.FromArgb(255, 180, 0, 180);
            DrawRectangle(pX, priceY, barWidth, barHeight, barColor);
            
            // Look up price from embedded ItemDatabase
            int price = 15;
            // The lookup and the default of 15 match PurchaseItem, so the shown price is the
            // charged price; both places must change together.
            if (ItemDatabase.ItemPrices != null && ItemDatabase.ItemPrices.TryGetValue(currentItems[i], out int listedPrice))
                price = listedPrice;

            // Draw price text
            DrawText(string.Format(sollatix.bct.apE(), price), pX, priceY - 0.011f, 0.28f, Color.White, GTA.UI.Font.ChaletLondon);
        }
    }
    
    /// <summary>
    /// Each segment is centered on an edge, so half of its 0.001 * thickness sits outside the box.
    /// For example, thickness 2 gives 0.002, extending 0.001 past each side.
    /// </summary>
    private void DrawRectBorder(float x, float y, float width, float height, int thickness, Color borderColor)
    {
        // Draw individual border segments to be more explicit
        // Top border
        DrawRectangle(x, y - height/2, width, 0.001f * thickness, borderColor);
        
        // Bottom border
        DrawRectangle(x, y + height/2, width, 0.001f * thickness, borderColor);
        
        // Left border
        DrawRectangle(x - width/2, y, 0.001f * thickness, height, borderColor);
        
        // Right border
        DrawRectangle(x + width/2, y, 0.001f * thickness, height, borderColor);
    }
    
    private void PurchaseItem(string item)
    {
        int price = 15;
        if (ItemDatabase.ItemPrices != null && ItemDatabase.ItemPrices.TryGetValue(item, out int listedPrice))
            price = listedPrice;

        // A balance equal to the price is enough.
        if (Game.Player.Money >= price)
        {
            // Money is taken before the inventory check and returned in the else branch if there
            // is no inventory to add to.
            Game.Player.Money -= price;

            if (VHud_Mod.Instance?.Inventory != null)
            {
                VHud_Mod.Instance.Inventory.AddItem(item, 1);
                // After the add, the inventory is saved with the section from
                // GetCurrentPlayerSection and then reloaded through LoadInventoryItems.
                VHud_Mod.Instance.SaveInventory(VHud_Mod.Instance.GetCurrentPlayerSection());
                VHud_Mod.Instance.LoadInventoryItems();
                Notification.Show(sollatix.bct.ape() + item, false);
            }
            else
            {
                // Refund so a failed delivery leaves the balance unchanged.
                Game.Player.Money += price;
                Notification.Show(sollatix.bct.apF(), false);
            }
        }
        else
        {
            Notification.Show(sollatix.bct.apf(), false);
        }
    }
    
    // Simplified drawing methods without TXD - native only
    private void DrawRectangle(float x, float y, float width, float height, Color color)
    {
        // Colour parts are passed in R, G, B, A order after position and size.
        Function.Call((Hash)4206795403398567152UL, x, y, width, height, color.R, color.G, color.B, color.A);
    }
    
    /// <summary>
    /// Only Center changes anything: Left and Right both pass false to the alignment call.
    /// </summary>
    private void DrawText(string text, float x, float y, float scale, Color color, GTA.UI.Font font = GTA.UI.Font.ChaletLondon, GTA.UI.Alignment alignment = GTA.UI.Alignment.Center)
    {
        // Set font type
        Function.Call((Hash)7412968334783068634UL, (int)font);
        
        // Size
        Function.Call((Hash)560759698880214217UL, scale, scale);
        
        // Color
        Function.Call((Hash)13721100270610396226UL, color.R, color.G, color.B, color.A);
        
        // Wrap range
        Function.Call((Hash)7139434236170869360UL, 0.0f, 1.0f);
        
        // Center text when center alignment is requested
        Function.Call((Hash)13848372864960272523UL, alignment == GTA.UI.Alignment.Center);
        
        // Drop shadow
        Function.Call((Hash)5070073224473199441UL, 2, 0, 0, 0, 0);
        
        // Final setup
        Function.Call((Hash)2671724955187806462UL);
        // Every call sets its own font, scale, colour, wrap and shadow, so no state from earlier
        // draws is carried over.
        Function.Call((Hash)4906112297440653222UL, 1, 0, 0, 0, 205);
        
        // Set text to draw
        Function.Call((Hash)2736978246810207435UL, sollatix.bct.T());
        Function.Call((Hash)0x6C188BE134E074AA, text);
        
        // Draw at coordinates
        Function.Call((Hash)14772192000654010967UL, x, y);
    }
    
    // Just-in-time measurement for single-line strings.
    internal static float MeasureText(string txt, float scale)
    {
        // Font 0 and the given scale must match the later draw for the width to fit;
        // DisplayHelpText keeps these in step.
        Function.Call((Hash)7412968334783068634UL, 0);
        Function.Call((Hash)560759698880214217UL, scale, scale);
        Function.Call((Hash)6110974342664948907UL, sollatix.bct.T());
        Function.Call((Hash)0x6C188BE134E074AA, txt);
        // Returns the float result of this final call.
        return Function.Call<float>((Hash)9651321592079003495UL, true);
    }
}
