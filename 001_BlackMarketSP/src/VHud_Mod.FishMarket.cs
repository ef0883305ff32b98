using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GTA;
using GTA.Native;
using GTA.Math;

public partial class VHud_Mod : Script
{
    // --- Static Translation Dicts ---
    static VHud_Mod()
    {
        // Lookups ignore case, so "pistol" and "Pistol" match the same entry.
        WeaponHashesByName = new Dictionary<string, GTA.WeaponHash>(StringComparer.OrdinalIgnoreCase)
        {
            { "Pistol", WeaponHash.Pistol }, { "Combat_Pistol", WeaponHash.CombatPistol }, { "AP_Pistol", WeaponHash.APPistol }, { "Pistol50", WeaponHash.Pistol50 }, { "Heavy_Pistol", WeaponHash.HeavyPistol }, { "SNS_Pistol", WeaponHash.SNSPistol }, { "Vintage_Pistol", WeaponHash.VintagePistol }, { "Ceramic_Pistol", WeaponHash.CeramicPistol }, { "Revolver", WeaponHash.Revolver }, { "Revolver_Mk2", WeaponHash.RevolverMk2 }, { "SNS_Pistol_Mk2", WeaponHash.SNSPistolMk2 }, { "Pistol_Mk2", WeaponHash.PistolMk2 }, { "Micro_SMG", WeaponHash.MicroSMG }, { "SMG", WeaponHash.SMG }, { "Assault_SMG", WeaponHash.AssaultSMG }, { "Mini_SMG", WeaponHash.MiniSMG }, { "SMG_Mk2", WeaponHash.SMGMk2 }, { "Machine_Pistol", WeaponHash.MachinePistol }, { "Combat_PDW", WeaponHash.CombatPDW }, { "Assault_Rifle", WeaponHash.AssaultRifle }, { "Carbine_Rifle", WeaponHash.CarbineRifle }, { "Advanced_Rifle", WeaponHash.AdvancedRifle }, { "Special_Carbine", WeaponHash.SpecialCarbine }, { "Compact_Rifle", WeaponHash.CompactRifle }, { "Military_Rifle", WeaponHash.MilitaryRifle }, { "Bullpup_Rifle_Mk2", WeaponHash.BullpupRifleMk2 }, { "Special_Carbine_Mk2", WeaponHash.SpecialCarbineMk2 }, { "Assault_Rifle_Mk2", WeaponHash.AssaultrifleMk2 }, { "Carbine_Rifle_Mk2", WeaponHash.CarbineRifleMk2 }, { "Pump_Shotgun", WeaponHash.PumpShotgun }, { "Assault_Shotgun", WeaponHash.AssaultShotgun }, { "Bullpup_Shotgun", WeaponHash.BullpupShotgun }, { "Pump_Shotgun_Mk2", WeaponHash.PumpShotgunMk2 }, { "Heavy_Shotgun", WeaponHash.HeavyShotgun }, { "Combat_Shotgun", WeaponHash.CombatShotgun }, { "Combat_MG", WeaponHash.CombatMG }, { "Combat_MG_Mk2", WeaponHash.CombatMGMk2 }, { "Gusenberg_Sweeper", WeaponHash.Gusenberg }, { "Sniper_Rifle", WeaponHash.SniperRifle }, { "Heavy_Sniper", WeaponHash.HeavySniper }, { "Marksman_Rifle", WeaponHash.MarksmanRifle }, { "Heavy_Sniper_Mk2", WeaponHash.HeavySniperMk2 }, { "Marksman_Rifle_Mk2", WeaponHash.MarksmanRifleMk2 }, { "Combat_Knife", WeaponHash.Knife }, { "Dagger", WeaponHash.Dagger }, { "Bat", WeaponHash.Bat }, { "Bottle", WeaponHash.Bottle }, { "Crowbar", WeaponHash.Crowbar }, { "Flashlight", WeaponHash.Flashlight }, { "Golf_Club", WeaponHash.GolfClub }, { "Hammer", WeaponHash.Hammer }, { "Hatchet", WeaponHash.Hatchet }, { "Knuckle_Duster", WeaponHash.KnuckleDuster }, { "Machete", WeaponHash.Machete }, { "Switch_Knife", WeaponHash.SwitchBlade }, { "Nightstick", WeaponHash.Nightstick }, { "Wrench", WeaponHash.Wrench }, { "Battle_Axe", WeaponHash.BattleAxe }, { "Pool_Cue", WeaponHash.PoolCue }, { "Stone_Hatchet", WeaponHash.StoneHatchet }, { "Grenade", WeaponHash.Grenade }, { "Bzgas", WeaponHash.BZGas }, { "Smoke_Grenade", WeaponHash.SmokeGrenade }, { "Flare", WeaponHash.Flare }, { "Molotov", WeaponHash.Molotov }, { "Sticky_Bomb", WeaponHash.StickyBomb }, { "Proximity_Mine", WeaponHash.ProximityMine }, { "Snowball", WeaponHash.Snowball }, { "Pipe_Bomb", WeaponHash.PipeBomb }, { "Ball", WeaponHash.Ball }, { "Unarmed", WeaponHash.Unarmed }
        };
        // Each entry pairs a name with the weapon and the number of rounds it grants. Lookups
        // ignore case.
        AmmoSpecsByName = new Dictionary<string, AmmoSpec>(StringComparer.OrdinalIgnoreCase)
        {
            { "9mm_Pistol_or_SMG", new AmmoSpec { Weapon = WeaponHash.Pistol, Rounds = 12 } }, { "5.7x28mm_Rifle", new AmmoSpec { Weapon = WeaponHash.CarbineRifle, Rounds = 30 } }, { "LMG_Belt_Box", new AmmoSpec { Weapon = WeaponHash.SniperRifle, Rounds = 5 } }, { "9mm", new AmmoSpec { Weapon = WeaponHash.Pistol, Rounds = 12 } }, { "LMG_Belt", new AmmoSpec { Weapon = WeaponHash.SMG, Rounds = 30 } }, { "Gas_Canister", new AmmoSpec { Weapon = WeaponHash.CombatMG, Rounds = 100 } }, { "SpecialCarbine", new AmmoSpec { Weapon = WeaponHash.CarbineRifle, Rounds = 30 } }, { "Stun", new AmmoSpec { Weapon = WeaponHash.PumpShotgun, Rounds = 8 } }, { "Rockets", new AmmoSpec { Weapon = WeaponHash.SniperRifle, Rounds = 5 } }
        };
    }

    // --- Enhanced Fish Market Methods ---
    private void DrawFishMarketScrollbar(int gridY)
    {
        // The grid is four cells square with 2 px gaps, in 1280x720 units. These are divided down
        // to the 0 to 1 coordinates that DRAW_RECT takes as a rectangle centre and size.
        int gridHeight = 4 * (fishMarketSlotSize.Height + 2);
        int scrollbarX = fishMarketMenuPos.X + 4 * (fishMarketSlotSize.Width + 2) + 10 + 10;
        int scrollbarY = gridY;
        
        // Draw scrollbar background
        Function.Call(Hash.DRAW_RECT, scrollbarX / 1280.0f, (scrollbarY + gridHeight / 2) / 720.0f, 5.0f / 1280.0f, gridHeight / 720.0f, 50, 50, 50, 180, false);
        
        // Calculate scrollbar thumb position and size
        var availableItems = playerInventory.GetItems().Where(item => fishPrices.ContainsKey(item.Key)).ToList();
        int totalRows = (int)Math.Ceiling(availableItems.Count / 4.0);
        if (totalRows <= 4) return; // No scrolling needed
        
        float scrollRatio = 4.0f / totalRows;
        // The offset is divided by the number of scrollable rows, so fishMarketScrollRow of 0 puts the thumb at
        // the top and fishMarketScrollRow of totalRows - 4 puts it at the bottom.
        float thumbPosition = (float)fishMarketScrollRow / (totalRows - 4);
        
        // The thumb's height is proportional to the share of rows visible. With 20 items there are
        // 5 rows, so the ratio is 0.8 and the thumb is 80% of the track.
        int thumbHeight = (int)(gridHeight * scrollRatio);
        int thumbY = scrollbarY + (int)((gridHeight - thumbHeight) * thumbPosition);
        
        // Draw scrollbar thumb
        Function.Call(Hash.DRAW_RECT, scrollbarX / 1280.0f, (thumbY + thumbHeight / 2) / 720.0f, 5.0f / 1280.0f, thumbHeight / 720.0f, 100, 100, 100, 255, false);
    }

    private int CalculateFishMarketTotal()
    {
        int total = 0;
        foreach (var selection in fishSaleQuantities)
        {
            // Selections without a price add nothing to the total.
            if (fishPrices.TryGetValue(selection.Key, out int price))
            {
                total += price * selection.Value;
            }
        }
        return total;
    }

    private void HandleFishMarketMenuInput()
    {
        var validItems = playerInventory.GetItems().Where(item => fishPrices.ContainsKey(item.Key)).ToList();
        // The click is read from the disabled-control state, so it still reports while that input
        // is disabled for the menu.
        bool mouseClicked = Function.Call<bool>(Hash.IS_DISABLED_CONTROL_JUST_PRESSED, 0, (int)GTA.Control.Attack); // Left click
        
        if (Game.IsControlJustPressed(Control.FrontendCancel))
        {
            Function.Call(Hash.ANIMPOSTFX_STOP, "FISH_MARKET_EFFECT");
            isFishMarketOpen = false;
            checkoutCart.Clear();
            // Returning here means a cancel can never also trigger checkout in the same tick. The
            // counts in fishSaleQuantities are kept.
            return;
        }
        // 4-direction navigation
        else if (Game.IsControlJustPressed(Control.FrontendDown)) // Down arrow
        {
            // Down clamps to the last item, so from a partial last row it lands on the final item.
            // With 10 items and fishMarketSelectedIndex at 7, min(11, 9) gives 9. With no sellable items it yields -1,
            // which the index checks below reject.
            fishMarketSelectedIndex = Math.Min(fishMarketSelectedIndex + 4, validItems.Count - 1); // Move by row
        }
        else if (Game.IsControlJustPressed(Control.FrontendUp)) // Up arrow
        {
            fishMarketSelectedIndex = Math.Max(fishMarketSelectedIndex - 4, 0); // Move by row
        }
        else if (Game.IsControlJustPressed(Control.FrontendRight)) // Right arrow
        {
            // Right stops at column 3 and at the last item, so it never wraps to the next row or
            // moves past the list.
            if (fishMarketSelectedIndex % 4 < 3 && fishMarketSelectedIndex < validItems.Count - 1) fishMarketSelectedIndex++; // Move within row
        }
        else if (Game.IsControlJustPressed(Control.FrontendLeft)) // Left arrow
        {
            // Left stops at column 0 and never wraps to the previous row.
            if (fishMarketSelectedIndex % 4 > 0) fishMarketSelectedIndex--; // Move within row
        }
        // Increase selection
        else if (Game.IsControlJustPressed(Control.FrontendAccept))
        {
            if (fishMarketSelectedIndex >= 0 && fishMarketSelectedIndex < validItems.Count)
            {
                var currentItem = validItems[fishMarketSelectedIndex];
                string itemName = currentItem.Key;
                int maxQuantity = currentItem.Value;
                
                // Auto-add item if not already in sale list
                if (fishSaleQuantities.ContainsKey(itemName))
                {
                    // The count is capped at the number held when the key is pressed.
                    if (fishSaleQuantities[itemName] < maxQuantity) fishSaleQuantities[itemName]++;
                }
                else
                {
                    fishSaleQuantities[itemName] = 1;
                }
            }
        }
        // Decrease selection
        else if (Game.IsControlJustPressed(Control.FrontendX))
        {
            if (fishMarketSelectedIndex >= 0 && fishMarketSelectedIndex < validItems.Count)
            {
                var currentItem = validItems[fishMarketSelectedIndex];
                string itemName = currentItem.Key;
                
                // Remove from sale list
                if (fishSaleQuantities.ContainsKey(itemName))
                {
                    fishSaleQuantities[itemName]--;
                    // The entry is removed at zero, so fishSaleQuantities never holds zero or negative counts.
                    if (fishSaleQuantities[itemName] <= 0) fishSaleQuantities.Remove(itemName);
                }
            }
        }
        
        // Mouse click for cash station checkout
        float mouseX = Function.Call<float>(Hash.GET_CONTROL_NORMAL, 0, (int)GTA.Control.CursorX); // MOUSE_X
        float mouseY = Function.Call<float>(Hash.GET_CONTROL_NORMAL, 0, (int)GTA.Control.CursorY); // MOUSE_Y
        if (mouseClicked && IsPointInRect(mouseX, mouseY, fishSellButtonLeft, fishSellButtonTop, fishSellButtonRight, fishSellButtonBottom))
        {
            // Complete sale
            ProcessFishMarketCheckout();
        }

        // This check sits outside the else-if chain, so it is tested in the same tick as any
        // navigation key.
        if (Game.IsControlJustPressed(Control.FrontendY))
        {
            // Complete sale
            ProcessFishMarketCheckout();
        }
    }

    private void ProcessFishMarketCheckout()
    {
        int totalValue = 0;
        foreach (var sale in fishSaleQuantities)
        {
            string itemName = sale.Key;
            int quantity = sale.Value;
            
            // Inventory is read again at checkout, so an item that has gone since it was selected
            // is skipped and the quantity is clamped to what is held now.
            if (playerInventory.GetItems().TryGetValue(itemName, out int playerCount))
            {
                int actualSold = Math.Min(quantity, playerCount);
                // The indexer relies on fishSaleQuantities keys only coming from items that have a price in crg.
                int unitPrice = fishPrices[itemName];
                int itemTotal = unitPrice * actualSold;
                
                // Remove items from inventory
                playerInventory.RemoveQuantity(itemName, actualSold);
                
                // Add money
                Game.Player.Money += itemTotal;
                totalValue += itemTotal;
                
                // Individual sale notification
                GTA.UI.Notification.Show($"Sold {actualSold}x {itemName} for ${itemTotal}");
            }
        }
        
        if (totalValue > 0)
        {
            GTA.UI.Notification.Show($"Total Sale Complete: ${totalValue}");
        }
        else
        {
            GTA.UI.Notification.Show("No items to sell");
        }
        
        // Clear and refresh
        fishSaleQuantities.Clear();
        LoadInventoryItems();
        SaveInventory(lastPlayerSection);
    }

    // Event handlers
    private async Task OnTick(object sender, EventArgs e)
    {
        string currentSection = GetCurrentPlayerSection();
        
        // Saving runs before loading, and lastPlayerSection is updated last, so the saves still
        // write under the old section's key.
        if (currentSection != lastPlayerSection)
        {
            // Save data for old player before switching
            if (!string.IsNullOrEmpty(lastPlayerSection))
            {
                SaveCash();
                SaveBank(lastPlayerSection);
                SaveLoans(lastPlayerSection);
                SaveInventory(lastPlayerSection);
            }
            
            // Load data for new player
            LoadInventory();
            LoadInventoryItems();
            LoadBank();
            LoadLoans();
            lastPlayerSection = currentSection;
        }
    }

    public class Loan
    {
        /// <summary>
        /// Gets or sets the loan amount.
        /// </summary>
        public int Amount { get; set; }

        /// <summary>
        /// Gets or sets the remaining amount.
        /// </summary>
        public int Remaining { get; set; }

        /// <summary>
        /// Gets or sets the weekly payment.
        /// </summary>
        public int WeeklyPayment { get; set; }

        /// <summary>
        /// Gets or sets the weeks remaining.
        /// </summary>
        public int WeeksRemaining { get; set; }

        /// <summary>
        /// Gets or sets the last payment date.
        /// </summary>
        public DateTime LastPaymentDate { get; set; }

        /// <summary>
        /// Gets or sets the last interest update date.
        /// </summary>
        public DateTime LastInterestUpdateDate { get; set; }
    }

    /// <summary>
    /// Holds the weapon and round count for one ammo table entry.
    /// </summary>
    private sealed class AmmoSpec
    {
        public GTA.WeaponHash Weapon;

        public int Rounds;
    }
}
