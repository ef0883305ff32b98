/*
 * Keeps the shop's base prices and stock, both loaded from and saved to JSON files, and derives
 * buy and sell prices from them. Buy prices start from the price file and shift with current
 * stock, while used parts sell at fixed prices. CheckRestock runs each tick from OnTick and adds
 * stock once enough game time has passed since the stored restock time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using App.Text;
using GTA;
using Newtonsoft.Json;

public partial class MileageV
{
	private Dictionary<string, int> _partPrices;
	private Dictionary<string, int> _partStock;
	/// <summary>
	/// In game-time milliseconds: 20160000 ms is 336 minutes, which the shop menu shows by dividing
	/// by 60000.
	/// </summary>
	private readonly int _restockInterval = 20160000;
	/// <summary>
	/// A restock sets each count to at most this value, which also brings any loaded count above 50
	/// down to 50.
	/// </summary>
	private readonly int _maxStock = 50;
	private int _lastRestockTime;

	/// <summary>
	/// Fixed sale prices for the used parts handed back after installs. GetSellPrice checks this
	/// table first.
	/// </summary>
	private static readonly Dictionary<string, int> _partSellPrices = new Dictionary<string, int>
	{
		{ StringTable.GetString63(), 10 },
		{ StringTable.GetString64(), 20 },
		{ StringTable.GetString65(), 30 },
		{ StringTable.GetString66(), 40 },
		{ StringTable.GetString67(), 70 },
		{ StringTable.GetString68(), 90 },
		{ StringTable.GetString69(), 50 },
		{ StringTable.GetString70(), 35 },
		{ StringTable.GetString71(), 100 },
		{ StringTable.GetString60(), 50 }
	};

	private void LoadStockData()
	{
		try
		{
			if (File.Exists(StockPath()))
			{
				var loaded = JsonConvert.DeserializeObject<StockData>(File.ReadAllText(StockPath()));
				_partStock = loaded?.Counters ?? new Dictionary<string, int>();
				// If the file has no restock time it loads as 0, and the first check then restocks
				// at once. Game time starts again each session, so a time past the current one is
				// from an earlier session and the wait starts now.
				_lastRestockTime = Math.Min(loaded?.LastRestockTime ?? Game.GameTime, Game.GameTime);
			}

			// Initialize if empty
			if (_partStock == null || _partStock.Count == 0)
			{
				_partStock = DefaultStock();
				_lastRestockTime = Game.GameTime;
				SaveStockData();
			}

			// Ensure newer items are present
			if (!_partStock.ContainsKey(StringTable.GetString29()))
			{
				// Parts added later get a starting count so older stock files still list them.
				// Each addition is written to disk at once.
				_partStock[StringTable.GetString29()] = 10;
				SaveStockData();
			}
			if (!_partStock.ContainsKey(StringTable.GetString27()))
			{
				_partStock[StringTable.GetString27()] = 5;
				SaveStockData();
			}
		}
		catch
		{
			// Recover from corrupted file
			_partStock = DefaultStock();
			_lastRestockTime = Game.GameTime;
			SaveStockData();
		}
	}

	private static Dictionary<string, int> DefaultStock()
	{
		return new Dictionary<string, int>
		{
			{ StringTable.GetString5(), 50 },
			{ StringTable.GetString8(), 30 },
			{ StringTable.GetString11(), 25 },
			{ StringTable.GetString13(), 10 },
			{ StringTable.GetString16(), 15 },
			{ StringTable.GetString19(), 8 },
			{ StringTable.GetString22(), 8 },
			{ StringTable.GetString24(), 40 },
			{ StringTable.GetString29(), 10 },
			{ StringTable.GetString27(), 5 }
		};
	}

	private void SaveStockData()
	{
		var stockData = new StockData
		{
			Counters = _partStock,
			LastRestockTime = _lastRestockTime
		};
		File.WriteAllText(StockPath(), JsonConvert.SerializeObject(stockData, Formatting.Indented));
	}

	private void LoadPricesFile()
	{
		var fullPath = Path.Combine(_modFolder, StringTable.GetString47());

		try
		{
			if (File.Exists(fullPath))
			{
				_partPrices = JsonConvert.DeserializeObject<Dictionary<string, int>>(File.ReadAllText(fullPath)) ?? new Dictionary<string, int>();
			}
			else
			{
				_partPrices = new Dictionary<string, int>();
			}

			// Ensure defaults for newer items
			bool needSave = false;

			if (_partPrices.Count == 0)
			{
				_partPrices = DefaultPrices();
				needSave = true;
			}

			if (!_partPrices.ContainsKey(StringTable.GetString29())) { _partPrices[StringTable.GetString29()] = 200; needSave = true; }
			if (!_partPrices.ContainsKey(StringTable.GetString27())) { _partPrices[StringTable.GetString27()] = 500; needSave = true; }

			if (needSave)
			{
				File.WriteAllText(fullPath, JsonConvert.SerializeObject(_partPrices, Formatting.Indented));
			}
		}
		catch
		{
			// fallback if file is invalid
			_partPrices = DefaultPrices();

			try { File.WriteAllText(fullPath, JsonConvert.SerializeObject(_partPrices, Formatting.Indented)); } catch { }
		}
	}

	private static Dictionary<string, int> DefaultPrices()
	{
		return new Dictionary<string, int>
		{
			{ StringTable.GetString5(), 50 },
			{ StringTable.GetString8(), 75 },
			{ StringTable.GetString11(), 90 },
			{ StringTable.GetString13(), 300 },
			{ StringTable.GetString16(), 250 },
			{ StringTable.GetString19(), 400 },
			{ StringTable.GetString22(), 350 },
			{ StringTable.GetString24(), 100 },
			{ StringTable.GetString29(), 200 },
			{ StringTable.GetString27(), 500 }
		};
	}

	// Price rises when stock is low and drops when overstocked
	private int GetPrice(string partName)
	{
		// A missing base price defaults to 100 and missing stock to 0, so an untracked part gets
		// the +30 percent price. A base of 200 with stock 5 gives 230, and with stock 30 gives
		// 180.
		int basePrice = _partPrices.ContainsKey(partName) ? _partPrices[partName] : 100;
		int stock = _partStock.ContainsKey(partName) ? _partStock[partName] : 0;
		if (stock < 3)
		{
			return (int)(basePrice * 1.3); // +30% if very low stock
		}
		if (stock < 8)
		{
			return (int)(basePrice * 1.15); // +15% if low
		}
		if (stock > 25)
		{
			return (int)(basePrice * 0.9); // -10% if overstocked
		}
		return basePrice;
	}

	/// <summary>
	/// Order of lookup: the fixed sale table, then half the base buy price using integer division,
	/// then 10 for unknown names. A base of 75 gives 37, and the stock adjustment of GetPrice is
	/// not applied.
	/// </summary>
	private int GetSellPrice(string partName)
	{
		if (_partSellPrices.TryGetValue(partName, out int sellPrice))
			return sellPrice;

		if (!_partPrices.TryGetValue(partName, out int basePrice))
			return 10;

		return basePrice / 2;
	}

	private void CheckRestock()
	{
		// Keys are copied to a list because the loop writes into the dictionary. Each part gains 3
		// when under 5 and 1 otherwise, capped at _maxStock, so 4 becomes 7 and 49 becomes 50.
		if (Game.GameTime - _lastRestockTime >= _restockInterval)
		{
			foreach (var part in _partStock.Keys.ToList())
			{
				int restockAmount = _partStock[part] < 5 ? 3 : 1;
				_partStock[part] = Math.Min(_maxStock, _partStock[part] + restockAmount);
			}
			_lastRestockTime = Game.GameTime;
			SaveStockData();
			GTA.UI.Notification.Show(StringTable.GetString139(), false);
		}
	}
}
