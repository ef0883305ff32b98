/*
 * Runs the per-frame mileage loop and draws the maintenance display for the vehicle the player is
 * in. The constructor hooks the tick and abort events and loads config, vehicle states, parts,
 * stock and prices from JSON files in one folder. It then builds the shop and repair menus and
 * places a blip per shop. Each tick adds the distance the current vehicle moved since the previous
 * frame to its state, runs the wear checks in a fixed order, then draws either the full panel or a
 * single distance line. States are keyed by trimmed plate text: owned vehicles go in a dictionary
 * that is saved to disk, and others in a session-only one.
 */
using System;
using System.Collections.Generic;
using System.IO;
using App.Text;
using GTA;
using GTA.Math;
using GTA.Native;
using NativeUI;
using Newtonsoft.Json;

public partial class MileageV : Script
{
	private readonly string _modFolder = Path.Combine(StringTable.GetString30(), StringTable.GetString31(), StringTable.GetString32());
	private Config _cfg;
	/// <summary>
	/// Owned vehicle states keyed by plate. Load replaces this dictionary wholesale, and Save
	/// writes all of it.
	/// </summary>
	private Dictionary<string, VehState> _states = new Dictionary<string, VehState>();
	/// <summary>
	/// States of vehicles not owned, kept only for this session and never written to disk. GetState
	/// moves an entry to _states once its vehicle counts as owned.
	/// </summary>
	private readonly Dictionary<string, VehState> _tempStates = new Dictionary<string, VehState>();
	private Dictionary<string, int> _parts = new Dictionary<string, int>();
	/// <summary>
	/// For each location, OnTick draws a ring marker within 30 m and offers the shop and repair
	/// menus within 1.5 m.
	/// </summary>
	private readonly List<ShopLocation> _shopLocations = new List<ShopLocation>
	{
		new ShopLocation { Name = StringTable.GetString42(), Position = new Vector3(1930.4568f, 3721.2263f, 32.8269f), Heading = 0f },
		new ShopLocation { Name = StringTable.GetString42(), Position = new Vector3(806.6042f, -809.967f, 26.2032f), Heading = 0f }
	};
	private bool panelVisible;
	private Vehicle _currentVeh;
	/// <summary>
	/// Position of the current vehicle on the previous tick. It is reset on a vehicle change so the
	/// first frame adds no jump.
	/// </summary>
	private Vector3 _lastPos;
	/// <summary>
	/// Game time in ms of the last low engine health notice, used to space notices by
	/// WarningsInterval.
	/// </summary>
	private int _lastEngineAlert;
	/// <summary>
	/// Fixed virtual resolution. Pixel values are divided by these to get the 0 to 1 screen
	/// fractions the native draw calls take, so the layout does not follow the real resolution.
	/// </summary>
	private float _screenW, _screenH;
	private readonly MenuPool _menuPool = new MenuPool();

	// Singleton reference for external access
	public static MileageV Instance { get; private set; }

	private string FullCfgPath() => Path.Combine(_modFolder, StringTable.GetString0());
	private string FullPath() => Path.Combine(_modFolder, StringTable.GetString1());
	private string PartsPath() => Path.Combine(_modFolder, StringTable.GetString2());
	private string StockPath() => Path.Combine(_modFolder, StringTable.GetString3());

	/// <summary>
	/// LoadConfig runs first because the panel default and every later check read _cfg. Prices and
	/// stock load before BuildShop because it lists each key of _partPrices with its stock.
	/// </summary>
	public MileageV()
	{
		Instance = this;
		Tick += OnTick;
		Aborted += OnAbort;
		// Creates the folder if it is missing, so the first write of each JSON file has a place to
		// go.
		Directory.CreateDirectory(_modFolder);

		_partPrices = new Dictionary<string, int>();
		_partStock = new Dictionary<string, int>();

		LoadConfig();
		Load();
		LoadPartsData();
		LoadStockData();
		LoadPricesFile();
		panelVisible = _cfg.PanelVisibleByDefault;

		_screenW = 1280f; _screenH = 720f;

		BuildShop();
		RefreshShopMenu();
		BuildRepairMenu();

		foreach (var s in _shopLocations)
		{
			var blip = World.CreateBlip(s.Position);
			blip.Sprite = (BlipSprite)544;      // shop blip
			blip.Color = BlipColor.White;
			blip.Name = s.Name;
			blip.Scale = 0.95f;
			blip.IsShortRange = true;
		}
	}

	/// <summary>
	/// A vehicle is owned if it is a key of AttachedVehicles or the Handle of any VehicleDatabase
	/// entry. Any exception during the lookup counts as not owned.
	/// </summary>
	private bool IsVehicleOwned(Vehicle veh)
	{
		try
		{
			if (VHud.VHud.AttachedVehicles != null && VHud.VHud.AttachedVehicles.ContainsKey(veh))
				return true;

			if (VHud.VHud.VehicleDatabase != null)
			{
				foreach (var dbveh in VHud.VHud.VehicleDatabase)
				{
					if (dbveh?.Handle == veh) return true;
				}
			}
		}
		catch { }

		return false;
	}

	/// <summary>
	/// Defaults are used when the file is missing, parses to null, or throws. For a missing or
	/// throwing file the defaults are also written back, overwriting a broken file. A null parse
	/// shows a notice and leaves the file untouched.
	/// </summary>
	private void LoadConfig()
	{
		try
		{
			if (File.Exists(FullCfgPath()))
			{
				var json = File.ReadAllText(FullCfgPath());
				_cfg = JsonConvert.DeserializeObject<Config>(json);
				if (_cfg == null)
				{
					GTA.UI.Notification.Show(StringTable.GetString43(), false);
					_cfg = DefaultConfig();
				}
			}
			else
			{
				_cfg = DefaultConfig();
				SaveConfig();
			}
		}
		catch (Exception ex)
		{
			GTA.UI.Notification.Show(StringTable.GetString44() + ex.Message + StringTable.GetString45(), false);
			_cfg = DefaultConfig();
			SaveConfig();
		}

		if (_cfg == null) _cfg = DefaultConfig();
	}

	/// <summary>
	/// These match the Config initializers except SuspensionWearMultiplier, which is 0.5 here and
	/// 1.0 there. A config written from these defaults holds 0.5, while a file that omits the key
	/// loads as 1.0.
	/// </summary>
	private Config DefaultConfig() => new Config
	{
		UseMiles = false,
		OilChangeDistance = 1.0f,
		OilFilterDistance = 1.0f,
		AirFilterDistance = 3.0f,
		TireWearDistance = 8.0f,
		SuspensionChangeDistance = 1.0f,
		SuspensionWearMultiplier = 0.5f,
		SparkPlugChangeDistance = 8.0f,
		BatteryChangeDistance = 1.0f,
		BrakeWearRate = 0.00001f,
		ClutchWearRate = 0.00001f,
		BatteryWearRate = 0.00000625f,
		EngineDamageRate = 0.5f,
		MissfireChance = 0.3f,
		AccelReductionMax = 0.3f,
		ClutchEfficiencyLoss = 0.8f,
		BrakeEfficiencyLoss = 1.0f,
		WarningsInterval = 10.0f,
		TrackSpark = true,
		TrackOil = true,
		TrackOilFilter = true,
		TrackAir = true,
		TrackTire = true,
		TrackBrake = true,
		TrackSusp = true,
		TrackClutch = true,
		TrackBattery = true,
		PanelVisibleByDefault = true,
		PanelScale = 1.0f,
		PanelPos = new PanelPosition { X = 60, Y = 60 }
	};

	private void SaveConfig()
	{
		try
		{
			File.WriteAllText(FullCfgPath(), JsonConvert.SerializeObject(_cfg, Formatting.Indented));
		}
		catch { GTA.UI.Notification.Show(StringTable.GetString46(), false); }
	}

	/// <summary>
	/// A file that parses to null gives an empty dictionary. Read or parse exceptions are not
	/// caught here and propagate to the constructor.
	/// </summary>
	private void Load()
	{
		if (File.Exists(FullPath()))
			_states = JsonConvert.DeserializeObject<Dictionary<string, VehState>>(File.ReadAllText(FullPath())) ?? new Dictionary<string, VehState>();
		else
			_states = new Dictionary<string, VehState>();
	}

	/// <summary>
	/// Writes every owned state in one file. Temporary states are never included.
	/// </summary>
	private void Save() => File.WriteAllText(FullPath(), JsonConvert.SerializeObject(_states, Formatting.Indented));

	/// <summary>
	/// Writes only when the vehicle is owned and still exists. Changes to other vehicles' states
	/// stay in memory.
	/// </summary>
	private void Save(Vehicle vehicle)
	{
		if (IsVehicleOwned(vehicle) && vehicle != null && vehicle.Exists())
			Save();
	}

	private void LoadPartsData()
	{
		if (File.Exists(PartsPath()))
			_parts = JsonConvert.DeserializeObject<Dictionary<string, int>>(File.ReadAllText(PartsPath())) ?? new Dictionary<string, int>();
		else
			_parts = new Dictionary<string, int>();
	}

	/// <summary>
	/// Returns a state that callers change in place. For an owned vehicle it looks in _states, then
	/// promotes a matching temporary state, else creates one. Other vehicles get a looked-up or new
	/// temporary state. Because the key is the plate text, vehicles with the same plate share one
	/// state.
	/// </summary>
	private VehState GetState(Vehicle vehicle)
	{
		string plate = GetPlate(vehicle);

		if (IsVehicleOwned(vehicle))
		{
			if (!_states.TryGetValue(plate, out var state))
			{
				// Promote temporary state if it exists
				if (_tempStates.TryGetValue(plate, out var tempState))
				{
					state = tempState;
					_states[plate] = state;
					_tempStates.Remove(plate);
				}
				else
				{
					state = new VehState { Plate = plate };
					_states[plate] = state;
				}
			}
			return state;
		}

		if (!_tempStates.TryGetValue(plate, out var tempState2))
		{
			tempState2 = new VehState { Plate = plate };
			_tempStates[plate] = tempState2;
		}
		return tempState2;
	}

	/// <summary>
	/// A null vehicle yields the same text VehState uses as its default Plate. Otherwise the game's
	/// plate text is trimmed so surrounding spaces do not split keys.
	/// </summary>
	private static string GetPlate(Vehicle vehicle)
	{
		if (vehicle == null)
			return StringTable.GetString48();

		return Function.Call<string>(Hash.GET_VEHICLE_NUMBER_PLATE_TEXT, vehicle.Handle).Trim();
	}

	/// <summary>
	/// Draws the full panel: a header with total distance, then one row per part showing remaining
	/// life. Electric vehicles get four rows and others get eight. Every size scales with
	/// PanelScale, floored at 0.8.
	/// </summary>
	private void DrawMaintenanceOverlay(Vehicle veh, VehState state)
	{
		// Calculate scale multiplier
		float scale = Math.Max(0.8f, _cfg.PanelScale);

		int W_scaled = (int)(320f * scale);    // Width of panel
		int H_scaled = (int)(46f * scale);     // Height of header bar
		int RH_scaled = (int)(52f * scale);    // Height of part rows
		int GAP_scaled = (int)(8f * scale);    // Gap between rows
		int PAD_scaled = (int)(12f * scale);   // Padding
		int HDR_scaled = (int)(12f * scale);   // Gap below header and above bottom
		int BOT_scaled = (int)(3f * scale);    // Bottom padding

		// Colors
		System.Drawing.Color bodyCol = System.Drawing.Color.FromArgb(210, 24, 28, 38);
		System.Drawing.Color headCol = System.Drawing.Color.FromArgb(230, 30, 34, 46);
		System.Drawing.Color barCol = System.Drawing.Color.FromArgb(235, 34, 38, 52);
		System.Drawing.Color remainCol = System.Drawing.Color.FromArgb(155, 64, 70, 86);
		System.Drawing.Color valueCol = System.Drawing.Color.FromArgb(255, 44, 118, 255);
		System.Drawing.Color txtCol = System.Drawing.Color.FromArgb(225, 210, 214, 224);
		System.Drawing.Color txtWhite = System.Drawing.Color.White;

		EnsureTextureDict(StringTable.GetString82());

		// Calculate percentages
		int cOil = Pct(1f - Rem01(state.MileageMeters, state.LastOil, _cfg.OilChangeDistance));
		int cFilt = Pct(1f - Rem01(state.MileageMeters, state.LastOilFilter, _cfg.OilFilterDistance));
		int cAir = Pct(1f - Rem01(state.MileageMeters, state.LastAir, _cfg.AirFilterDistance));
		int cTire = Pct(1f - Rem01(state.MileageMeters, state.LastTire, _cfg.TireWearDistance));
		int cBrake = Pct(1f - state.BrakeWear);
		int cSusp = Pct(1f - state.SuspWear);
		int cClutch = Pct(1f - state.ClutchWear);
		int cSpark = Pct(1f - state.SparkWear);
		int cBatt = Pct(1f - state.BatteryWear);

		bool isEv = VHud_Mod.Instance.IsElectricVehicle(veh);

		var rows = new List<(string title, string icon, int pct)>();
		if (isEv)
		{
			// EV: ignore engine parts
			rows.Add((StringTable.GetString83(), StringTable.GetString27(), cBatt));
			rows.Add((StringTable.GetString17(), StringTable.GetString84(), cBrake));
			rows.Add((StringTable.GetString14(), StringTable.GetString85(), cTire));
			rows.Add((StringTable.GetString20(), StringTable.GetString86(), cSusp));
		}
		else
		{
			rows.Add((StringTable.GetString4(), StringTable.GetString87(), cOil));
			rows.Add((StringTable.GetString7(), StringTable.GetString88(), cFilt));
			rows.Add((StringTable.GetString10(), StringTable.GetString89(), cAir));
			rows.Add((StringTable.GetString23(), StringTable.GetString90(), cSpark));
			rows.Add((StringTable.GetString21(), StringTable.GetString91(), cClutch));
			rows.Add((StringTable.GetString17(), StringTable.GetString84(), cBrake));
			rows.Add((StringTable.GetString20(), StringTable.GetString86(), cSusp));
			rows.Add((StringTable.GetString14(), StringTable.GetString85(), cTire));
		}

		// Calculate total height, scaled
		int rowsHeight = rows.Count * (RH_scaled + GAP_scaled) - GAP_scaled;
		int totalHeight = H_scaled + HDR_scaled + rowsHeight + HDR_scaled + BOT_scaled;

		// Get base pixel position and scale it
		int scaledPosX = (int)(_cfg.PanelPos.X * scale) + -42;
		int scaledPosY = (int)(_cfg.PanelPos.Y * scale) + -44;

		// Clamp scaled positions to screen bounds
		scaledPosX = Math.Max(8, Math.Min((int)_screenW - W_scaled - 8, scaledPosX));
		scaledPosY = Math.Max(8, Math.Min((int)_screenH - totalHeight - 8, scaledPosY));

		DrawRect(scaledPosX, scaledPosY, W_scaled, totalHeight, bodyCol, (int)(12f * scale));

		// Header bar
		DrawRect(scaledPosX, scaledPosY, W_scaled, H_scaled, headCol, (int)(12f * scale));

		// Sprite coordinates give the sprite's centre as a screen fraction, hence the divisions by
		// _screenW and _screenH.
		DrawSpriteScaled(StringTable.GetString82(), StringTable.GetString32(), (scaledPosX + (int)(35f * scale)) / _screenW, (scaledPosY + H_scaled / 2) / _screenH, (int)(28f * scale) / _screenW, (int)(28f * scale) / _screenH, 0f, System.Drawing.Color.White);
		DrawTextCl(StringTable.GetString92(), scaledPosX + (int)(65f * scale), scaledPosY + (int)(H_scaled * 0.23f), 0.42f * scale, txtWhite);
		string distStr = string.Format(StringTable.GetString93(), MetersToUnit(state.MileageMeters), UnitLabel());
		DrawHudText(distStr, scaledPosX + (int)(W_scaled - 130f * scale), scaledPosY + (int)(H_scaled * 0.23f), 0.42f * scale, txtCol);

		// The first row starts below the header and its gap, and each row then steps by row height
		// plus gap.
		int y = scaledPosY + H_scaled + HDR_scaled;

		foreach (var (title, icon, pct) in rows)
		{
			DrawItemNotificationRow(scaledPosX + PAD_scaled, y, W_scaled - PAD_scaled * 2, RH_scaled, title, icon, pct, barCol, remainCol, valueCol, scale);
			y += RH_scaled + GAP_scaled;
		}
	}

	/// <summary>
	/// Draws left-aligned outlined text at a pixel position converted to screen fractions. It
	/// matches DrawTextCl except that it also turns off right justification.
	/// </summary>
	private void DrawHudText(string s, int px, int py, float scale, System.Drawing.Color color)
	{
		Function.Call(Hash.SET_TEXT_FONT, 0);
		Function.Call(Hash.SET_TEXT_SCALE, 0f, scale);
		Function.Call(Hash.SET_TEXT_COLOUR, (int)color.R, (int)color.G, (int)color.B, (int)color.A);
		Function.Call(Hash.SET_TEXT_OUTLINE);
		Function.Call(Hash.SET_TEXT_CENTRE, false);
		Function.Call(Hash.SET_TEXT_RIGHT_JUSTIFY, false);
		Function.Call(Hash.BEGIN_TEXT_COMMAND_DISPLAY_TEXT, StringTable.GetString94());
		Function.Call(Hash.ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME, s);
		Function.Call(Hash.END_TEXT_COMMAND_DISPLAY_TEXT, px / _screenW, py / _screenH);
	}

	/// <summary>
	/// Shown when the panel is hidden: only the distance, at the static HeaderText fractions that
	/// SetHeaderTextSettings can change. Multiplying here and dividing in DrawHudText keeps them as
	/// fractions.
	/// </summary>
	private void DrawHeaderRaw(VehState state)
	{
		EnsureTextureDict(StringTable.GetString82());
		string distText = string.Format(StringTable.GetString93(), MetersToUnit(state.MileageMeters), UnitLabel());

		DrawHudText(
			distText,
			(int)(HeaderTextPosX * _screenW),
			(int)(HeaderTextPosY * _screenH),
			HeaderTextScale,
			System.Drawing.Color.FromArgb(200, 255, 255, 0)
		);
	}

	/// <summary>
	/// Turns a fraction into a whole percent clamped to 0 to 100. The cast truncates, so 0.999
	/// gives 99.
	/// </summary>
	private int Pct(float f) => (int)Math.Max(0f, Math.Min(100f, f * 100f));

	/// <summary>
	/// Share of the service interval used since the last mark, capped at 1. The due value is in km
	/// or miles and is converted to meters. A negative result is not clamped here.
	/// </summary>
	private float Rem01(float m, float last, float due)
	{
		return Math.Min(1f, (m - last) / UnitToMeters(due));
	}

	/// <summary>
	/// Tiles the box with seven rectangles given by their centres. A middle strip narrowed by r on
	/// each side, two side strips shortened by r at each end, and four r by r corner squares
	/// together cover the w by h area, up to integer rounding.
	/// </summary>
	private void DrawRect(int px, int py, int w, int h, System.Drawing.Color c, int r)
	{
		DrawRectangleCustom(px + w / 2, py + h / 2, w - 2 * r, h, c);   // central
		DrawRectangleCustom(px + r / 2, py + h / 2, r, h - 2 * r, c);     // left
		DrawRectangleCustom(px + w - r / 2, py + h / 2, r, h - 2 * r, c); // right
		DrawRectangleCustom(px + r / 2, py + r / 2, r, r, c);           // TL
		DrawRectangleCustom(px + w - r / 2, py + r / 2, r, r, c);        // TR
		DrawRectangleCustom(px + r / 2, py + h - r / 2, r, r, c);       // BL
		DrawRectangleCustom(px + w - r / 2, py + h - r / 2, r, r, c);    // BR
	}

	/// <summary>
	/// One row: the icon at the left, the title and bar to its right, and the percent and status
	/// word near the right edge.
	/// </summary>
	private void DrawItemNotificationRow(int px, int py, int w, int h, string title, string icon, int pct, System.Drawing.Color bg, System.Drawing.Color remainBg, System.Drawing.Color valueCol, float scale)
	{
		// Opaque background
		DrawRect(px, py, w, h, bg, (int)(12f * scale));

		// Part Icon box
		int iconSize = (int)(34f * scale);
		int iconX = px + (int)(10f * scale);
		int iconY = py + h / 2;
		DrawSpriteScaled(StringTable.GetString82(), icon, (iconX + iconSize / 2) / _screenW, iconY / _screenH, iconSize / _screenW, iconSize / _screenH, 0f, System.Drawing.Color.White);

		// Part name
		int textX = iconX + iconSize + (int)(10f * scale);
		DrawTextCl(title, textX, py + (int)(h * 0.18f), 0.34f * scale, System.Drawing.Color.White);

		// Bar area
		int barWidth = w - (textX - px) - (int)(14f * scale); // from text start to box right edge minus padding
		int barHeight = (int)(6f * scale);
		int barX = textX;
		int barY = py + (int)(h * 0.62f);
		DrawBar(barX, barY, barWidth, barHeight, pct / 100f, remainBg, valueCol);

		// Status word aligned to right
		string status = pct >= 90 ? StringTable.GetString98() : pct >= 75 ? StringTable.GetString97() : pct >= 40 ? StringTable.GetString96() : StringTable.GetString95();
		System.Drawing.Color statusCol = status == StringTable.GetString95() ? System.Drawing.Color.Red :
										 status == StringTable.GetString96() ? System.Drawing.Color.Orange :
										 status == StringTable.GetString97() ? System.Drawing.Color.YellowGreen :
										 System.Drawing.Color.LimeGreen;

		DrawTextCl(status, px + w - (int)(90f * scale), py + (int)(h * 0.20f), 0.30f * scale, statusCol);
		DrawTextCl(pct.ToString() + StringTable.GetString99(), px + w - (int)(120f * scale), py + (int)(h * 0.20f), 0.30f * scale, System.Drawing.Color.FromArgb(220, 180, 185, 195));
	}

	/// <summary>
	/// Draws the whole bar in the remaining colour, then overlays the filled share from the left
	/// edge. Nothing is overlaid when the fill truncates to 0 px.
	/// </summary>
	private void DrawBar(int px, int py, int w, int h, float fill01, System.Drawing.Color remainBg, System.Drawing.Color valueCol)
	{
		// Background/remaining portion
		DrawRectangleCustom(px + w / 2, py + h / 2, w, h, remainBg);

		// Value portion (remaining)
		int valueWidth = (int)(w * Math.Max(0f, Math.Min(1f, fill01)));
		if (valueWidth > 0)
		{
			DrawRectangleCustom(px + valueWidth / 2, py + h / 2, valueWidth, h, valueCol);
		}
	}

	/// <summary>
	/// If the dictionary is not loaded yet, it is requested and this frame's sprite is skipped. The
	/// sprite then appears on a later tick.
	/// </summary>
	private void DrawSpriteScaled(string dict, string tex, float x, float y, float w, float h, float rotation, System.Drawing.Color color)
	{
		if (!Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, dict))
		{
			Function.Call(Hash.REQUEST_STREAMED_TEXTURE_DICT, dict, true);
			return;
		}
		Function.Call(Hash.DRAW_SPRITE,
					  dict,
					  tex,
					  x,
					  y,
					  w,
					  h,
					  rotation,
					  (int)color.R,
					  (int)color.G,
					  (int)color.B,
					  (int)color.A);
	}

	private void DrawTextCl(string s, int px, int py, float scale, System.Drawing.Color col)
	{
		Function.Call(Hash.SET_TEXT_FONT, 0);
		Function.Call(Hash.SET_TEXT_SCALE, 0f, scale);
		Function.Call(Hash.SET_TEXT_COLOUR, (int)col.R, (int)col.G, (int)col.B, (int)col.A);
		Function.Call(Hash.SET_TEXT_OUTLINE);
		Function.Call(Hash.SET_TEXT_CENTRE, false);
		Function.Call(Hash.BEGIN_TEXT_COMMAND_DISPLAY_TEXT, StringTable.GetString94());
		Function.Call(Hash.ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME, s);
		Function.Call(Hash.END_TEXT_COMMAND_DISPLAY_TEXT, px / _screenW, py / _screenH);
	}

	/// <summary>
	/// DRAW_RECT places rectangles by their centre, so callers pass centre and size in pixels and
	/// all four values are converted to screen fractions.
	/// </summary>
	private void DrawRectangleCustom(int px, int py, int w, int h, System.Drawing.Color c)
	{
		Function.Call(Hash.DRAW_RECT, px / _screenW, py / _screenH, w / _screenW, h / _screenH, (int)c.R, (int)c.G, (int)c.B, (int)c.A);
	}

	/// <summary>
	/// Blocks the script, yielding one frame per try, until the dictionary is loaded. There is no
	/// time limit.
	/// </summary>
	private static string EnsureTextureDict(string dict)
	{
		while (!Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, dict))
		{
			Function.Call(Hash.REQUEST_STREAMED_TEXTURE_DICT, dict, true);
			Script.Yield();
		}
		return dict;
	}

	/// <summary>
	/// Progress bar near the bottom centre, all in screen fractions: four thin frame strips, a dark
	/// track, a fill growing from the left, and centred text. The prog value is clamped to 0 to 1.
	/// </summary>
	private void DrawBarCtx(string text, float prog)
	{
		const float w = 0.20f, h = 0.037f;
		const float cx = 0.50f, cy = 0.90f;
		const float pad = 0.001f, outline = 0.0002f;
		System.Drawing.Color bgCol = System.Drawing.Color.FromArgb(50, 244, 244, 244);
		System.Drawing.Color txtCol = System.Drawing.Color.FromArgb(150, 0, 0, 0);
		System.Drawing.Color blkCol = System.Drawing.Color.FromArgb(255, 26, 111, 190);
		float fullW = w + outline * 2 + pad * 2;
		float fullH = h + outline * 2 + pad * 2;
		float halfW = fullW / 2f;
		float halfH = fullH / 2f;

		// Top outline line
		Function.Call(Hash.DRAW_RECT, cx, cy - halfH + pad / 2, fullW, pad, (int)bgCol.R, (int)bgCol.G, (int)bgCol.B, (int)bgCol.A);
		// Bottom outline line
		Function.Call(Hash.DRAW_RECT, cx, cy + halfH - pad / 2, fullW, pad, (int)bgCol.R, (int)bgCol.G, (int)bgCol.B, (int)bgCol.A);
		// Left line
		Function.Call(Hash.DRAW_RECT, cx - halfW + pad / 2, cy, pad, fullH, (int)bgCol.R, (int)bgCol.G, (int)bgCol.B, (int)bgCol.A);
		// Right line
		Function.Call(Hash.DRAW_RECT, cx + halfW - pad / 2, cy, pad, fullH, (int)bgCol.R, (int)bgCol.G, (int)bgCol.B, (int)bgCol.A);

		Function.Call(Hash.DRAW_RECT, cx, cy, w, h, (int)txtCol.R, (int)txtCol.G, (int)txtCol.B, (int)txtCol.A);

		float fg = Math.Max(0f, Math.Min(1f, prog)) * w;
		// The fill is centred half its width from the track's left edge, so it grows rightward. A
		// prog of 0.5 gives fg 0.10, centred at 0.45.
		Function.Call(Hash.DRAW_RECT, cx - w / 2f + fg / 2f, cy, fg, h,
					  (int)blkCol.R, (int)blkCol.G, (int)blkCol.B, (int)blkCol.A);

		Function.Call(Hash.SET_TEXT_SCALE, 0.35f, 0.35f);
		Function.Call(Hash.SET_TEXT_COLOUR, 255, 255, 255, 255);
		Function.Call(Hash.SET_TEXT_DROP_SHADOW, 0, 0, 0);
		Function.Call(Hash.SET_TEXT_CENTRE, true);
		Function.Call(Hash.BEGIN_TEXT_COMMAND_DISPLAY_TEXT, StringTable.GetString94());
		Function.Call(Hash.ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME, text);
		Function.Call(Hash.END_TEXT_COMMAND_DISPLAY_TEXT, cx, cy - h / 2.5f);
	}

	/// <summary>
	/// Exceptions from menu processing are swallowed so the rest of the tick still runs.
	/// </summary>
	private void ProcessMenus_API()
	{
		try
		{
			_menuPool.ProcessMenus();
		}
		catch (Exception)
		{
		}
	}

	/// <summary>
	/// When disabled, the tick hides the panel, menus and contact and stops there. Otherwise it
	/// builds the contact once, handles panel cancel, updates the phone, menus, restock and jacks,
	/// handles shop proximity, and updates the current vehicle.
	/// </summary>
	private void OnTick(object sender, EventArgs e)
	{
		// If the system is disabled, close everything and stop
		if (!IsSystemEnabled)
		{
			panelVisible = false;
			try
			{
				if (_shopMenu != null)
					_shopMenu.Visible = false;

				if (_repairMenu != null)
					_repairMenu.Visible = false;

				if (_carJackMenu != null)
					_carJackMenu.Visible = false;
			}
			catch
			{
				// ignore
			}

			if (_contactCreated && _repairShopContact != null)
			{
				try
				{
					_repairShopContact.Active = false;
				}
				catch
				{
					// ignore
				}
			}
			return;
		}

		// The contact is built once loading has ended and the player ped exists. The flag is
		// cleared in finally, so a failed build is not retried.
		if (_firstLoading && !Game.IsLoading)
		{
			if (Game.Player?.Character?.Exists() == true)
			{
				try
				{
					BuildContact();
				}
				catch (Exception ex)
				{
					GTA.UI.Notification.Show(StringTable.GetString144() + ex.Message, false);
				}
				finally
				{
					_firstLoading = false;
				}
			}
		}
		// Cancel only hides the panel. It becomes visible again through the phone contact's
		// Answered handler.
		if (panelVisible)
		{
			if (Game.IsControlJustPressed(Control.FrontendCancel) ||
				Game.IsControlJustPressed(Control.PhoneCancel))
			{
				panelVisible = false;
			}
		}
		if (_contactCreated && _phone != null)
			_phone.Update();
		ProcessMenus_API();
		// Restock check
		CheckRestock();
		ProcessJackStates();
		bool isNearShop = false;
		foreach (var s in _shopLocations)
		{
			float d = Game.Player.Character.Position.DistanceTo(s.Position);
			if (d < 30f)
			{
				Function.Call(Hash.DRAW_MARKER, 1,                // ring marker
							  s.Position.X, s.Position.Y, s.Position.Z - 1.0f,
							  0, 0, 0, 0, 0, 0,
							  1.50f, 1.50f, 1.00f,
							  0, 128, 255, 150,
							  false, true, 2, false, null, null, false);
				// isNearShop is true if any location is within 1.5 m. That enables the Context key
				// for the shop and VehicleDuck for the repair menu.
				if (d < 1.5f)
				{
					isNearShop = true;
					GTA.UI.Screen.ShowHelpTextThisFrame(StringTable.GetString145());
				}
			}
		}
		if (isNearShop && Game.IsControlJustPressed(Control.Context))
		{
			_shopMenu.Visible = true;
		}
		if (isNearShop && Game.IsControlJustPressed(Control.VehicleDuck))
		{
			// Rebuilt before showing so the menu lists the used parts currently in the inventory.
			RefreshRepairMenu();
			_repairMenu.Visible = true;
		}
		var p = Game.Player.Character.CurrentVehicle;
		if (p != null && p.Exists())
		{
			var s = GetState(p);

			// On entering a different vehicle, counting restarts from its position and the panel
			// hides. Seeding then applies once per state.
			if (_currentVeh == null || _currentVeh.Handle != p.Handle)
			{
				_currentVeh = p;
				_lastPos = p.Position;
				panelVisible = false;
				SeedMaintenanceIfFirstSeen(p, s);
			}
			// Meters moved since the last tick. The total is updated before the checks, which read
			// both the new total and this step; moving 0.4 m adds 0.4 to MileageMeters and passes
			// 0.4 as dist.
			var pos = p.Position.DistanceTo(_lastPos);
			_lastPos = p.Position;

			s.MileageMeters += pos;

			// Several steps set the same vehicle setting. Grip reduction is set by the tyre, brake
			// and suspension steps, and EnginePowerMultiplier by the battery step and
			// ApplyAccelEffects. For each setting, the last step that runs decides its value for
			// the frame.
			CheckOilState(p, s, pos);
			CheckSparkState(p, s, pos);
			CheckTireState(p, s, pos);
			CheckBrakeState(p, s, pos);
			CheckSuspensionState(p, s, pos);
			CheckClutchState(p, s, pos);
			CheckBatteryState(p, s, pos);
			ApplyAccelEffects(p, s);

			if (panelVisible)
				DrawMaintenanceOverlay(p, s);
			else
				DrawHeaderRaw(s);
		}
		else
		{
			// Clearing _currentVeh makes re-entering even the same vehicle count as a change,
			// which resets _lastPos.
			_currentVeh = null;
			panelVisible = false;
		}
	}

	/// <summary>
	/// Writes the owned states when the script stops. Temporary states are not saved.
	/// </summary>
	private void OnAbort(object sender, EventArgs e)
	{
		Save();
		if (Instance == this)
			Instance = null;
	}

	/// <summary>
	/// Per-vehicle jack data: the prop, the Z where lifting began, the current lifted Z, and
	/// whether a lift is done or a step is running.
	/// </summary>
	private class JackState
	{
		public Prop JackProp;
		public float BaseHeight;
		public float LiftHeight;
		public bool Lifted;
		public bool Busy;
	}

	private class ShopLocation
	{
		public string Name;
		public Vector3 Position;
		public float Heading;
	}

	/// <summary>
	/// Shape of the stock JSON file: a count per part and the game time of the last restock.
	/// </summary>
	private class StockData
	{
		public Dictionary<string, int> Counters { get; set; }
		public int LastRestockTime { get; set; }
	}

	/// <summary>
	/// Settings for one timed action run by DoMaint: the animation to loop, its length in ms,
	/// freezing, whether it can be cancelled, and whether the engine-side door is opened and shut.
	/// </summary>
	private struct Maint
	{
		public string AnimDict;
		public string AnimName;
		public int Duration;
		public bool FreezeVehicle;
		public bool FreezePlayer;
		public bool AllowCancel;
		public bool LockDoors;
	}
}
