/*
 * Builds the shop menu for buying new parts, the repair menu for selling used ones, and the phone
 * contact that opens the maintenance panel. Both menus map items to part names through
 * _repairItemMap, which the select handlers read. Buying takes money and one unit of stock and
 * adds the part's display name to the external inventory. Selling pays the fixed price for a used
 * part and removes it from the inventory. OnTick creates the contact once after loading, and
 * answering it closes the phone and shows the panel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using App.Text;
using GTA;
using iFruitAddon2;
using NativeUI;

public partial class MileageV
{
	private UIMenu _shopMenu, _repairMenu;
	/// <summary>
	/// Shop items map to internal part names and repair items to used-part names. RefreshShopMenu
	/// clears the whole map, while RefreshRepairMenu removes only the entries for items in the
	/// repair menu.
	/// </summary>
	private readonly Dictionary<UIMenuItem, string> _repairItemMap = new Dictionary<UIMenuItem, string>();

	// Inventory item name -> internal part name
	private readonly Dictionary<string, string> _itemNameMap = new Dictionary<string, string>
	{
		[StringTable.GetString4()] = StringTable.GetString5(),
		[StringTable.GetString6()] = StringTable.GetString5(),
		[StringTable.GetString7()] = StringTable.GetString8(),
		[StringTable.GetString9()] = StringTable.GetString8(),
		[StringTable.GetString10()] = StringTable.GetString11(),
		[StringTable.GetString12()] = StringTable.GetString13(),
		[StringTable.GetString14()] = StringTable.GetString13(),
		[StringTable.GetString15()] = StringTable.GetString16(),
		[StringTable.GetString17()] = StringTable.GetString16(),
		[StringTable.GetString18()] = StringTable.GetString19(),
		[StringTable.GetString20()] = StringTable.GetString19(),
		[StringTable.GetString21()] = StringTable.GetString22(),
		[StringTable.GetString23()] = StringTable.GetString24(),
		[StringTable.GetString25()] = StringTable.GetString24(),
		[StringTable.GetString26()] = StringTable.GetString27(),
		[StringTable.GetString28()] = StringTable.GetString29()
	};

	// Shop display name -> internal part name
	private readonly Dictionary<string, string> _partDisplayNames = new Dictionary<string, string>
	{
		{ StringTable.GetString6(), StringTable.GetString5() },
		{ StringTable.GetString7(), StringTable.GetString8() },
		{ StringTable.GetString10(), StringTable.GetString11() },
		{ StringTable.GetString14(), StringTable.GetString13() },
		{ StringTable.GetString15(), StringTable.GetString16() },
		{ StringTable.GetString18(), StringTable.GetString19() },
		{ StringTable.GetString21(), StringTable.GetString22() },
		{ StringTable.GetString23(), StringTable.GetString24() },
		{ StringTable.GetString26(), StringTable.GetString27() },
		{ StringTable.GetString28(), StringTable.GetString29() }
	};

	// Used parts that can be sold back
	private static readonly string[] _repairableItems =
	{
		StringTable.GetString63(), StringTable.GetString64(), StringTable.GetString65(), StringTable.GetString66(), StringTable.GetString67(),
		StringTable.GetString68(), StringTable.GetString69(), StringTable.GetString70(), StringTable.GetString60(), StringTable.GetString71()
	};

	private CustomiFruit _phone;
	private iFruitContact _repairShopContact;
	/// <summary>
	/// Set by BuildContact. OnTick updates the phone only once this is true.
	/// </summary>
	private bool _contactCreated;
	/// <summary>
	/// Cleared in OnTick after the first contact build attempt, whether it succeeds or fails.
	/// </summary>
	private bool _firstLoading = true;

	private void SetupShopBanner(UIMenu menu)
	{
		NativeUI.Sprite spriteBanner = new NativeUI.Sprite(StringTable.GetString121(), StringTable.GetString121(), new System.Drawing.Point(0, 0), new System.Drawing.Size(431, 107));
		menu.SetBannerType(spriteBanner);
	}

	/// <summary>
	/// Lists each key of _partPrices with its stock-adjusted price and current stock, then adds a
	/// disabled restock line. Display names come from a reverse lookup in _partDisplayNames,
	/// falling back to the internal name.
	/// </summary>
	private void BuildShop()
	{
		_shopMenu = new UIMenu(StringTable.GetString42(), StringTable.GetString122());
		_menuPool.Add(_shopMenu);
		SetupShopBanner(_shopMenu);

		// Create menu items for each purchasable part
		foreach (var kvp in _partPrices)
		{
			string partName = kvp.Key;
			int price = GetPrice(partName);
			int stock = _partStock.ContainsKey(partName) ? _partStock[partName] : 0;
			// FirstOrDefault over key and value pairs returns a pair with a null Key when no value
			// matches, and the ?? then supplies the fallback.
			string displayName = _partDisplayNames.FirstOrDefault(kv => kv.Value == partName).Key ?? (partName == StringTable.GetString29() ? StringTable.GetString28() : partName);
			var item = new UIMenuItem(displayName);
			item.SetRightLabel(string.Format(StringTable.GetString123(), price));
			item.Description = string.Format(StringTable.GetString124(), stock);
			_shopMenu.AddItem(item);
			_repairItemMap[item] = partName;
		}

		var restockItem = new UIMenuItem(StringTable.GetString125(), StringTable.GetString126()) { Enabled = false };
		_shopMenu.AddItem(restockItem);

		// Minutes to the next restock are recomputed on each open. Integer division rounds down,
		// so 90 s left shows 1.
		_shopMenu.OnMenuOpen += sender =>
		{
			int minutesLeft = Math.Max(0, (_restockInterval - (Game.GameTime - _lastRestockTime)) / 60000);
			restockItem.Text = StringTable.GetString146();
			restockItem.SetRightLabel(string.Format(StringTable.GetString147(), minutesLeft));
		};
		_shopMenu.OnItemSelect += (sender, item, index) =>
		{
			// Find which part this menu item represents
			if (_repairItemMap.TryGetValue(item, out string part))
			{
				int price = GetPrice(part);
				BuyPart(part, price, item);
			}
		};
	}

	/// <summary>
	/// Rebuilds the shop items in the same layout as BuildShop. The named handler is removed before
	/// it is added, so repeated calls leave a single subscription of it.
	/// </summary>
	private void RefreshShopMenu()
	{
		_shopMenu.Clear();
		_repairItemMap.Clear();

		foreach (var kvp in _partPrices)
		{
			string partName = kvp.Key;
			int price = GetPrice(partName);
			int stock = _partStock.ContainsKey(partName) ? _partStock[partName] : 0;
			string displayName = _partDisplayNames.FirstOrDefault(kv => kv.Value == partName).Key ?? (partName == StringTable.GetString29() ? StringTable.GetString28() : partName);
			var item = new UIMenuItem(displayName);
			item.SetRightLabel(string.Format(StringTable.GetString127(), price));
			item.Description = string.Format(StringTable.GetString124(), stock);
			_shopMenu.AddItem(item);
			_repairItemMap[item] = partName;
		}

		var restockItem = new UIMenuItem(StringTable.GetString125(), StringTable.GetString126()) { Enabled = false };
		_shopMenu.AddItem(restockItem);
		_shopMenu.OnMenuOpen -= OnShopMenuOpen;
		_shopMenu.OnMenuOpen += OnShopMenuOpen;
	}

	/// <summary>
	/// Finds the restock line by its starting text and writes the minutes left into it. Only the
	/// first match is changed.
	/// </summary>
	private void OnShopMenuOpen(UIMenu sender)
	{
		int minutesLeft = Math.Max(0, (_restockInterval - (Game.GameTime - _lastRestockTime)) / 60000);
		foreach (var item in sender.MenuItems)
		{
			if (item.Text.StartsWith(StringTable.GetString125()))
			{
				item.Text = string.Format(StringTable.GetString128(), minutesLeft);
				return;
			}
		}
	}

	private void BuildRepairMenu()
	{
		_repairMenu = new UIMenu(StringTable.GetString42(), StringTable.GetString129());
		_menuPool.Add(_repairMenu);
		SetupShopBanner(_repairMenu);
		_repairMenu.OnItemSelect += OnRepairItemSelected;
		RefreshRepairMenu();
	}

	/// <summary>
	/// Rebuilt from the current inventory each time the menu opens, listing only used parts with a
	/// count above 0. Without an inventory the list is empty.
	/// </summary>
	private void RefreshRepairMenu()
	{
		// Remove the entries of the old repair menu items
		foreach (var kv in _repairItemMap.Where(kv => _repairMenu.MenuItems.Contains(kv.Key)).ToList())
		{
			_repairItemMap.Remove(kv.Key);
		}
		_repairMenu.Clear();

		var inv = VHud_Mod.Instance?.playerInventory?.GetItems() ?? new Dictionary<string, int>();

		foreach (var itemName in _repairableItems)
		{
			if (inv.TryGetValue(itemName, out int value) && value > 0)
			{
				int sellPrice = GetSellPrice(itemName);
				var item = new UIMenuItem(itemName, string.Format(StringTable.GetString130(), value));
				item.SetRightLabel(string.Format(StringTable.GetString131(), sellPrice));
				_repairMenu.AddItem(item);
				_repairItemMap[item] = itemName;
			}
		}

		// The selection is reset only when there is an item to select.
		if (_repairMenu.MenuItems.Count > 0)
			_repairMenu.CurrentSelection = 0;
	}

	private void OnRepairItemSelected(UIMenu sender, UIMenuItem selectedItem, int index)
	{
		if (_repairItemMap.TryGetValue(selectedItem, out string part))
		{
			SellPart(part, selectedItem);
		}
	}

	/// <summary>
	/// Checks the inventory again before paying, then adds the sale price, removes the item and
	/// reloads the external inventory list. The menu is closed and, after a yield, rebuilt so it
	/// shows current counts when opened next.
	/// </summary>
	private void SellPart(string partName, UIMenuItem item)
	{
		// Check inventory
		var inventory = VHud_Mod.Instance?.playerInventory;
		if (inventory == null)
		{
			GTA.UI.Notification.Show(StringTable.GetString132(), false);
			return;
		}

		var items = inventory.GetItems();
		if (!items.ContainsKey(partName) || items[partName] <= 0)
		{
			GTA.UI.Notification.Show(StringTable.GetString133(), false);
			return;
		}

		// Give money and remove item
		int sellPrice = GetSellPrice(partName);
		Game.Player.Money += sellPrice;
		inventory.RemoveItem(partName);
		VHud_Mod.Instance.LoadInventoryItems();

		GTA.UI.Notification.Show(string.Format(StringTable.GetString134(), partName, sellPrice), false);

		_repairMenu.Visible = false;
		Script.Yield();
		RefreshRepairMenu();
	}

	/// <summary>
	/// Refuses when stock is missing or zero, or when money is short. The price comes from GetPrice
	/// in the select handler, so the next purchase uses the new stock: a base of 50 with stock 8
	/// costs 50, and the next one at stock 7 costs 57.
	/// </summary>
	private void BuyPart(string partName, int price, UIMenuItem item)
	{
		if (!_partStock.ContainsKey(partName) || _partStock[partName] <= 0)
		{
			GTA.UI.Notification.Show(StringTable.GetString135(), false);
			return;
		}

		if (Game.Player.Money < price)
		{
			GTA.UI.Notification.Show(StringTable.GetString136(), false);
			return;
		}
		Game.Player.Money -= price;
		_partStock[partName]--;

		// Inventory item name for the bought part
		string displayName = _partDisplayNames.FirstOrDefault(x => x.Value == partName).Key ?? partName;
		VHud_Mod.Instance?.playerInventory.AddItem(displayName, 1);
		VHud_Mod.Instance?.LoadInventoryItems();
		GTA.UI.Notification.Show(StringTable.GetString137() + displayName, false);
		SaveStockData();
		item.SetRightLabel(string.Format(StringTable.GetString138(), price, _partStock[partName]));
	}

	// Phone contact that opens the maintenance panel
	private void BuildContact()
	{
		// The Answered handler closes the phone, ignoring errors there, then sets panelVisible so
		// the next tick draws the full panel.
		_phone = new CustomiFruit();
		_repairShopContact = new iFruitContact(StringTable.GetString143())
		{
			DialTimeout = 1200,
			Active = true
		};
		_repairShopContact.Answered += contact =>
		{
			try
			{
				_phone.Close(0);
			}
			catch
			{
			}

			panelVisible = true;
		};

		_phone.Contacts.Add(_repairShopContact);
		_contactCreated = true;
	}
}
