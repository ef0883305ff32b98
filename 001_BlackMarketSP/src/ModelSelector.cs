/*
 * Builds a NativeUI menu, toggled by a configurable key, that sets the player's ped model and
 * money. At construction it reads a plain-text INI file. Lines outside the selector section become
 * model names, and inside it a key setting can change the toggle key. Two list items pick a model
 * and an amount, and the apply button swaps the player model, strips weapons, resets outfit for
 * two models and sets money. OnTick drives the menu pool each frame.
 */
using GTA;
using GTA.Native;
using GTA.UI;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using NativeUI;
using System.Windows.Forms;
using Control = GTA.Control;

public class ModelSelector : Script
{
	private MenuPool _menuPool;
	private UIMenu _modelMenu;
	private List<string> _hardcodedModels = new List<string>();
	/// <summary>
	/// Default toggle key, used unless the selector section gives a valid one.
	/// </summary>
	private Keys _modelMenuKey = Keys.F5;
	private List<int> _bankValues = new List<int>();

	private UIMenuListItem _playerListItem;
	private UIMenuListItem _bankListItem;

	public ModelSelector()
	{
		_menuPool = new MenuPool();
		_modelMenu = new UIMenu(Strings.MenuTitle, Strings.MenuSubtitle);
		_menuPool.Add(_modelMenu);

		LoadModelsFromDatasets();

		InitializeBankValues();

		CreateMenuItems(_modelMenu);

		_modelMenu.RefreshIndex();

		Tick += OnTick;
		KeyDown += OnKeyDown;
	}

	private void LoadModelsFromDatasets()
	{
		string iniPath = Path.Combine(Strings.IniFolder, Strings.IniSubfolder, Strings.IniFileName);
		// With no file the model list stays empty, CreateMenuItems adds a default name, and the
		// key stays F5.
		if (!File.Exists(iniPath)) return;

		var lines = File.ReadAllLines(iniPath);

		bool inSelectorSection = false;
		foreach (var rawLine in lines)
		{
			var line = rawLine.Trim();
			if (string.IsNullOrWhiteSpace(line) || line.StartsWith(Strings.CommentPrefix)) continue;

			if (line.StartsWith(Strings.SectionStart) && line.EndsWith(Strings.SectionEnd))
			{
				// Every header line is consumed here. Only the selector section enables key
				// parsing; lines under any other header, or before any header, are read as model
				// names.
				inSelectorSection = line.Equals(Strings.SelectorSectionName, StringComparison.OrdinalIgnoreCase);
				continue;
			}

			if (inSelectorSection)
			{
				if (line.Contains(Strings.KeyValueSeparator))
				{
					// Splitting into at most two parts keeps any further '=' inside the value.
					var parts = line.Split(new char[] { '=' }, 2);
					if (parts.Length == 2)
					{
						var key = parts[0].Trim();
						// The value is uppercased because Enum.TryParse here is case-sensitive, so
						// "f7" becomes "F7" and matches Keys.F7.
						var value = parts[1].Trim().ToUpperInvariant();
						Keys parsedKey;
						if (key.Equals(Strings.MenuKeySetting, StringComparison.OrdinalIgnoreCase) && Enum.TryParse(value, out parsedKey))
						{
							_modelMenuKey = parsedKey;
						}
					}
				}
				continue;
			}

			// Add valid model names to the list
			if (!inSelectorSection)
			{
				// Names are added without checking; validity is tested only when the selection is
				// applied.
				_hardcodedModels.Add(line);
			}
		}
	}

	private void InitializeBankValues()
	{
		// Gives 100, 10100, 20100 up to 990100, which is 100 entries; 1000000 itself is never
		// reached.
		for (int i = 100; i <= 1000000; i += 10000)
		{
			_bankValues.Add(i);
		}
	}

	private void CreateMenuItems(UIMenu menu)
	{
		// Populate the list with model names from hardcoded models
		if (_hardcodedModels.Count == 0)
		{
			_hardcodedModels.Add(Strings.DefaultModelName);
		}

		// NativeUI list items take object lists, so model names and, below, money values are
		// boxed. IndexToItem later returns them as object.
		List<object> optionsList = new List<object>(_hardcodedModels.ConvertAll(x => (object)x));
		_playerListItem = new UIMenuListItem(Strings.PlayerListLabel, optionsList, 0);
		menu.AddItem(_playerListItem);

		// Create a list for the bank values
		List<object> bankOptionsList = new List<object>(_bankValues.ConvertAll(x => (object)x));
		_bankListItem = new UIMenuListItem(Strings.BankListLabel, bankOptionsList, 0);
		menu.AddItem(_bankListItem);

		// Create and add the button that applies the selection
		UIMenuItem setButton = new UIMenuItem(Strings.ApplyButtonLabel);
		menu.AddItem(setButton);

		menu.OnItemSelect += (sender, selectedItem, index) =>
		{
			if (selectedItem == setButton)
			{
				string selectedModel = _playerListItem.IndexToItem(_playerListItem.Index) as string;
				// The cast back to int holds because every bank entry was boxed from an int.
				int selectedBankValue = (int)_bankListItem.IndexToItem(_bankListItem.Index);
				if (!string.IsNullOrEmpty(selectedModel))
				{
					SetModelAndBank(selectedModel, selectedBankValue);
				}
			}
		};
	}

	private void SetModelAndBank(string modelName, int bankValue)
	{
		Model model = new Model(modelName);

		// An unknown or invalid model name returns before anything changes, money included.
		if (!model.IsInCdImage || !model.IsValid)
		{
			return;
		}

		// The request times out after 500 ms, but the loop below keeps yielding a frame at a time
		// until the model is loaded.
		model.Request(500);

		while (!model.IsLoaded)
		{
			Script.Wait(0);
		}

		// Changing the player model replaces the player's ped, so Game.Player.Character is read
		// after this call.
		Function.Call(Hash.SET_PLAYER_MODEL, Game.Player, model.Hash);

		Game.Player.Character.Weapons.RemoveAll();

		// Reset clothing and props for the two special models
		if (modelName == Strings.ResetOutfitModel1 || modelName == Strings.ResetOutfitModel2)
		{
			Ped playerPed = Game.Player.Character;

			// Reset all component variations
			for (int i = 0; i < 12; i++)
			{
				// Components 0 to 11 are set to drawable 0, texture 0, and props 0 to 7 are
				// cleared.
				Function.Call(Hash.SET_PED_COMPONENT_VARIATION, playerPed, i, 0, 0, 0);
			}

			// Clear all props
			for (int i = 0; i < 8; i++)
			{
				Function.Call(Hash.CLEAR_PED_PROP, playerPed, i);
			}
		}

		// Money is set to the chosen amount, not added to it.
		Game.Player.Money = bankValue;
	}

	private void OnTick(object sender, EventArgs e)
	{
		_menuPool.ProcessMenus();
	}

	private void OnKeyDown(object sender, KeyEventArgs e)
	{
		if (e.KeyCode == _modelMenuKey)
		{
			// This only flips visibility; ProcessMenus in OnTick does the drawing and input.
			_modelMenu.Visible = !_modelMenu.Visible;
		}
	}
}
