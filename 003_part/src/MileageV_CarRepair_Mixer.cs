/*
 * Lifts a nearby vehicle on a jack prop and lowers it again, from a small menu that CarJackButton
 * opens. The first lift creates a JackState keyed by vehicle handle, freezes the vehicle, and
 * attaches the jack prop beneath it. RaiseVehicle and UnjackVehicle then change the height in
 * timed steps while the player animates. ProcessJackStates runs every tick to hold lifted vehicles
 * at their stored height and to drop entries whose vehicle no longer exists.
 */
using System;
using System.Collections.Generic;
using App.Text;
using GTA;
using GTA.Math;
using GTA.Native;
using NativeUI;

public partial class MileageV
{
	private readonly Dictionary<int, Prop> _carJackProps = new Dictionary<int, Prop>(); // vehicle handle -> prop
	private readonly Dictionary<int, JackState> _jackStates = new Dictionary<int, JackState>();
	private UIMenu _carJackMenu;

	/// <summary>
	/// The menu is created anew on each call for the vehicle found at that moment, and the item
	/// handler captures that vehicle.
	/// </summary>
	private void CarJackButton()
	{
		if (!IsSystemEnabled)
		{
			GTA.UI.Notification.Show(StringTable.GetString49(), false);
			return;
		}

		if (VHud_Mod.Instance != null)
		{
			VHud_Mod.Instance._menuVisible = false;
		}

		Vehicle jackVehicle = GetVehicleForJack(5.0f, 3.0f);
		if (jackVehicle == null || !jackVehicle.Exists())
		{
			GTA.UI.Notification.Show(StringTable.GetString101(), false);
			return;
		}

		_carJackMenu = new UIMenu(StringTable.GetString28(), StringTable.GetString102());

		NativeUI.Sprite spriteBanner = new NativeUI.Sprite(StringTable.GetString103(), StringTable.GetString104(), new System.Drawing.Point(0, 0), new System.Drawing.Size(431, 107));
		_carJackMenu.SetBannerType(spriteBanner);

		var liftItem = new UIMenuItem(StringTable.GetString105());
		var lowerItem = new UIMenuItem(StringTable.GetString106());

		_carJackMenu.AddItem(liftItem);
		_carJackMenu.AddItem(lowerItem);

		_carJackMenu.OnItemSelect += (sender, chosen, index) =>
		{
			if (chosen == liftItem)
			{
				RaiseVehicle(jackVehicle);
			}
			else if (chosen == lowerItem)
			{
				UnjackVehicle(jackVehicle);
			}
			_carJackMenu.Visible = false;
		};

		_menuPool.Add(_carJackMenu);
		// The menu selects when accept is released, so it opens once the key that used the jack is up.
		while (Game.IsControlPressed(GTA.Control.FrontendAccept)) Script.Wait(0);
		_carJackMenu.Visible = true;
	}

	/// <summary>
	/// Searches around a point forwardDist ahead of the player and scores each vehicle as its
	/// distance to that point minus up to 2 for facing. A car 2 m from the point straight ahead
	/// scores 0, while one 1 m away at right angles scores 1. If nothing is near that point, it
	/// takes the closest vehicle within radius of the player.
	/// </summary>
	private Vehicle GetVehicleForJack(float forwardDist, float radius)
	{
		Vector3 position = Game.Player.Character.Position + Game.Player.Character.ForwardVector * forwardDist;

		Vehicle best = null;
		float min = float.MaxValue;

		foreach (var veh in World.GetNearbyVehicles(position, radius))
		{
			if (veh == null || !veh.Exists()) continue;

			Vector3 toCar = veh.Position - Game.Player.Character.Position;
			// Skips a vehicle within 1 cm of the player, where the direction to normalize would be
			// close to zero.
			if (toCar.LengthSquared() < 0.0001f) continue;
			toCar.Normalize();

			// Prefer vehicles the player is facing
			float dot = Math.Max(0f, Vector3.Dot(Game.Player.Character.ForwardVector, toCar));

			float score = position.DistanceTo(veh.Position) - dot * 2.0f;
			if (score < min)
			{
				min = score;
				best = veh;
			}
		}

		if (best != null) return best;

		// Fallback to the closest vehicle around the player
		min = float.MaxValue;
		foreach (var veh in World.GetNearbyVehicles(Game.Player.Character, radius))
		{
			if (veh == null || !veh.Exists()) continue;
			float dist = Game.Player.Character.Position.DistanceTo(veh.Position);
			if (dist < min)
			{
				min = dist;
				best = veh;
			}
		}

		return best;
	}

	/// <summary>
	/// Reuses the entry while its prop still exists. Otherwise it freezes the vehicle, spawns a
	/// jack prop just under it, attaches it, and stores a new entry over any old one. It returns
	/// null if the model does not load within 2 s or the prop fails to spawn.
	/// </summary>
	private JackState GetJackState(Vehicle veh)
	{
		if (veh == null || !veh.Exists()) return null;
		if (_jackStates.TryGetValue(veh.Handle, out var existing))
		{
			if (existing.JackProp != null && existing.JackProp.Exists())
				return existing;
		}

		Function.Call(Hash.FREEZE_ENTITY_POSITION, veh.Handle, true);

		var model = new Model(StringTable.GetString107());
		if (!model.Request(2000)) return null;
		float gz = World.GetGroundHeight(veh.Position);
		// When the ground height is not above 0, the vehicle's own Z is used. The prop sits 2 cm
		// lower.
		Vector3 position = new Vector3(veh.Position.X, veh.Position.Y, (gz > 0.0f ? gz : veh.Position.Z) - 0.02f);

		var prop = World.CreateProp(model, position, true, true);
		model.MarkAsNoLongerNeeded();
		if (prop == null || !prop.Exists()) return null;

		prop.IsPositionFrozen = true;
		Function.Call(Hash.ATTACH_ENTITY_TO_ENTITY, prop.Handle, veh.Handle, 0, 0f, 0f, -1.0f, 0f, 0f, 0f, false, false, false, false, 0, true);

		// BaseHeight is the Z where lifting starts, and both lifting and lowering clamp relative
		// to it.
		var newJackState = new JackState
		{
			JackProp = prop,
			BaseHeight = veh.Position.Z,
			LiftHeight = veh.Position.Z,
			Lifted = false,
			Busy = false
		};

		_jackStates[veh.Handle] = newJackState;
		_carJackProps[veh.Handle] = prop;

		return newJackState;
	}

	/// <summary>
	/// Raises the vehicle in four steps of 875 ms, adding 0.06, 0.08, 0.08 and 0.06 m, capped at
	/// 0.28 above BaseHeight, so a full run ends exactly at that cap. Busy blocks another lift or a
	/// lower meanwhile and is cleared in finally even if a step throws.
	/// </summary>
	private void RaiseVehicle(Vehicle veh)
	{
		var state = GetJackState(veh);
		if (state == null) return;

		if (state.Busy)
		{
			GTA.UI.Notification.Show(StringTable.GetString108(), false);
			return;
		}
		if (state.Lifted)
		{
			GTA.UI.Notification.Show(StringTable.GetString109(), false);
			return;
		}

		Function.Call(Hash.SET_ENTITY_VELOCITY, veh.Handle, 0f, 0f, 0f);
		Function.Call(Hash.SET_ENTITY_ROTATION, veh.Handle, 0f, 0f, veh.Heading, 2, true);

		float[] steps = { 0.06f, 0.08f, 0.08f, 0.06f };
		int duration = 3500;
		int delay = duration / steps.Length;
		int start = Game.GameTime;

		state.Busy = true;
		LoadAnimDict(StringTable.GetString40());
		try
		{
			for (int i = 0; i < steps.Length; i++)
			{
				Ped player = Game.Player.Character;
				Function.Call(Hash.TASK_PLAY_ANIM_ADVANCED, player.Handle, StringTable.GetString40(), StringTable.GetString41(), player.Position.X, player.Position.Y, player.Position.Z, 0f, 0f, player.Heading, 1f, 0.5f, delay, 1, 0f, 1, 1);
				Script.Wait(delay);
				state.LiftHeight = Math.Min(state.BaseHeight + 0.28f, state.LiftHeight + steps[i]);

				// Moved and frozen again on each step so the vehicle holds the new height between
				// steps.
				Function.Call(Hash.SET_ENTITY_COORDS_NO_OFFSET, veh.Handle, veh.Position.X, veh.Position.Y, state.LiftHeight, true, true, true);
				Function.Call(Hash.FREEZE_ENTITY_POSITION, veh.Handle, true);
				DrawBarCtx(StringTable.GetString110(), (float)(Game.GameTime - start) / duration);
			}

			state.Lifted = true;
			GTA.UI.Notification.Show(StringTable.GetString111(), false);
		}
		finally
		{
			state.Busy = false;
		}
	}

	/// <summary>
	/// Lowers the vehicle in four steps of 750 ms, by 0.10, 0.08, 0.06 and 0.04 m, floored at 2 cm
	/// above BaseHeight; from a full 0.28 lift it ends at that floor. The prop is then removed,
	/// both maps drop the handle, and the vehicle is unfrozen and placed on the ground.
	/// </summary>
	private void UnjackVehicle(Vehicle veh)
	{
		JackState state;
		if (!_jackStates.TryGetValue(veh.Handle, out state) || state.JackProp == null || !state.JackProp.Exists())
		{
			GTA.UI.Notification.Show(StringTable.GetString112(), false);
			return;
		}

		if (state.Busy)
		{
			GTA.UI.Notification.Show(StringTable.GetString108(), false);
			return;
		}
		if (!state.Lifted)
		{
			GTA.UI.Notification.Show(StringTable.GetString113(), false);
			return;
		}

		float[] steps = { 0.10f, 0.08f, 0.06f, 0.04f };
		int duration = 3000;
		int delay = duration / steps.Length;
		int start = Game.GameTime;

		state.Busy = true;
		LoadAnimDict(StringTable.GetString40());
		try
		{
			for (int i = 0; i < steps.Length; i++)
			{
				Function.Call(Hash.TASK_PLAY_ANIM, Game.Player.Character.Handle, StringTable.GetString40(), StringTable.GetString41(), 8.0f, -8.0f, delay, 1, 0f, false, false, false);
				Script.Wait(delay);
				state.LiftHeight = Math.Max(state.BaseHeight + 0.02f, state.LiftHeight - steps[i]);

				Function.Call(Hash.SET_ENTITY_COORDS_NO_OFFSET, veh.Handle, veh.Position.X, veh.Position.Y, state.LiftHeight, true, true, true);
				DrawBarCtx(StringTable.GetString114(), (float)(Game.GameTime - start) / duration);
			}

			try { state.JackProp.Detach(); } catch { }
			try { state.JackProp.Delete(); } catch { }

			_carJackProps.Remove(veh.Handle);
			_jackStates.Remove(veh.Handle);

			Function.Call(Hash.FREEZE_ENTITY_POSITION, veh.Handle, false);
			veh.PlaceOnGround();
			Script.Wait(50);
			GTA.UI.Notification.Show(StringTable.GetString115(), false);
		}
		finally
		{
			state.Busy = false;
			if (!state.Lifted)
			{
				_jackStates.Remove(veh.Handle);
			}
		}
	}

	/// <summary>
	/// Waits up to 100 checks of 50 ms, about 5 s, then continues whether the dictionary loaded or
	/// not.
	/// </summary>
	private void LoadAnimDict(string dict)
	{
		Function.Call(Hash.REQUEST_ANIM_DICT, dict);
		for (int i = 0; !Function.Call<bool>(Hash.HAS_ANIM_DICT_LOADED, dict) && i < 100; i++)
			Script.Wait(50);
	}

	// Keeps lifted vehicles in place and drops entries of vehicles that no longer exist
	private void ProcessJackStates()
	{
		// Handles are collected and removed after the loop because a dictionary cannot change
		// while it is being enumerated.
		var removed = new List<int>();
		foreach (var kv in _jackStates)
		{
			var veh = Entity.FromHandle(kv.Key) as Vehicle;
			if (veh == null || !veh.Exists())
			{
				removed.Add(kv.Key);
				continue;
			}

			var st = kv.Value;
			// Busy entries are skipped because the lift and lower steps set the height themselves.
			// Any drift over 0.1 m puts the vehicle back at LiftHeight.
			if (st.Lifted && !st.Busy)
			{
				Function.Call(Hash.FREEZE_ENTITY_POSITION, veh.Handle, true);
				Function.Call(Hash.SET_ENTITY_VELOCITY, veh.Handle, 0f, 0f, 0f);

				if (Math.Abs(veh.Position.Z - st.LiftHeight) > 0.1f)
				{
					Function.Call(Hash.SET_ENTITY_COORDS_NO_OFFSET, veh.Handle, veh.Position.X, veh.Position.Y, st.LiftHeight, true, true, true);
				}
			}
		}

		foreach (int handle in removed)
		{
			_jackStates.Remove(handle);
			_carJackProps.Remove(handle);
		}
	}
}
