/*
 * Tracks the player's item counts by name and keeps their combined size, worked out from per-item
 * sizes held by the HUD mod, under its maximum inventory size. Each add or remove persists through
 * the HUD mod's SaveInventory for its last player section and then reloads the displayed items.
 * SetItems and ClearInventory change counts without saving.
 */
using System.Collections.Generic;
using System;

public class PlayerInventory
{
    private readonly Dictionary<string, int> items;
    private readonly VHud_Mod hudMod;

    public PlayerInventory(VHud_Mod hudMod)
    {
        items = new Dictionary<string, int>();
        this.hudMod = hudMod;
    }

    public void SetItems(Dictionary<string, int> items)
    {
        this.items.Clear();
        if (items == null) return;
        
        foreach (var item in items)
        {
            this.items[item.Key] = item.Value;
        }
    }

    public void AddItem(string itemName, int quantity = 1)
    {
        // An add is refused if it would push the total past the limit, while exactly reaching the
        // limit is allowed: 95 used plus 4 × 2.5 = 105 > 100 is refused.
        float currentTotalSize = GetTotalSize();
        
        float newItemSize = 0f;
        // Names without a listed size count as zero size.
        if (hudMod.ItemSizes.TryGetValue(itemName, out float itemSize))
        {
            newItemSize = itemSize * quantity;
        }

        if (currentTotalSize + newItemSize > hudMod.MaxInventorySize)
        {
            hudMod.ShowNotification(sollatix.bct.vA());
            return;
        }

        if (items.ContainsKey(itemName))
        {
            items[itemName] += quantity;
        }
        else
        {
            items[itemName] = quantity;
        }

        hudMod.SaveInventory(hudMod.lastPlayerSection);
        hudMod.LoadInventoryItems();
    }

    /// <summary>
    /// Returns the internal dictionary itself, not a copy, so changes made by callers affect this
    /// inventory without saving.
    /// </summary>
    public Dictionary<string, int> GetItems() => items;

    public void ClearInventory()
    {
        items.Clear();
    }

    public void RemoveItem(string itemName)
    {
        if (items.ContainsKey(itemName))
        {
            // Removes one unit and drops the entry at zero; a missing name still triggers the save
            // and reload.
            items[itemName]--;
            if (items[itemName] <= 0)
            {
                items.Remove(itemName);
            }
        }
        hudMod.SaveInventory(hudMod.lastPlayerSection);
        hudMod.LoadInventoryItems();
    }

    public void RemoveQuantity(string name, int quantity)
    {
        if (items.ContainsKey(name))
        {
            // Clamps at zero, so removing 5 from 3 deletes the entry rather than leaving a
            // negative count.
            items[name] = Math.Max(0, items[name] - quantity);
            if (items[name] == 0)
            {
                items.Remove(name);
            }
        }
        hudMod.SaveInventory(hudMod.lastPlayerSection);
        hudMod.LoadInventoryItems();
    }

    public int GetItemQuantity(string name) => items.TryGetValue(name, out int quantity) ? quantity : 0;

    public void RemoveItem(string name, int quantity, bool save, bool refresh) => RemoveQuantity(name, quantity);

    public float GetTotalSize()
    {
        float totalSize = 0f;
        foreach (var item in items)
        {
            if (VHud_Mod.Instance.ItemSizes.TryGetValue(item.Key, out float itemSize))
            {
                totalSize += itemSize * item.Value;
            }
        }
        return totalSize;
    }
} 
