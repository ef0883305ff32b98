/*
 * Stores and restores the player's permanent tattoos for each supported character model, using the
 * settings store and game native calls. The current model's hash picks a section name. Saving
 * writes a Count key plus one "Collection|Texture" value per owned entry. Loading parses those
 * values back into playerOwnedRealEntries, clears the ped's decorations and reapplies each entry
 * through the tattoos lookup. After a load, or a save through SaveTattoosForCurrentModel,
 * lastSavedEntries holds a copy of that list. Plain data classes for tattoos, chairs and shops,
 * and a four-float Vector4, are declared alongside.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GTA;
using GTA.Math;
using GTA.Native;


public partial class TattooShopMod : Script
{
	/// <summary>
	/// Model hashes computed once, when the class is first used.
	/// </summary>
	private static readonly int _CHAR_FREEMODE_MALE = Game.GenerateHash("MP_M_FREEMODE_01");
	private static readonly int _CHAR_FREEMODE_FEMALE = Game.GenerateHash("MP_F_FREEMODE_01");
	private static readonly int _CHAR_ADDON_MALE = Game.GenerateHash("mp_m_freemode_01_mp_hackathon_dlc_02");

	public class TattooEntry
	{
		public string Collection { get; set; }
		public int Texture { get; set; }
	}

	public class Tattoo
	{
		public string Name { get; set; }
		public string Label { get; set; }
		public string NameHash { get; set; }
		public string Zone { get; set; }
		public string OverlayCollection { get; set; }
		public int OriginalIndex { get; set; } = -1;
		public int Price { get; set; }
		public int RemovePrice { get; set; }
		public string Anim { get; set; }
		public Vector3[] Camera { get; set; }
		public bool HasTattoo { get; set; }
	}

	public class Chair
	{
		public Vector3 Position { get; set; }
		public Vector4 TattooerPos { get; set; }
		public Vector4 ChairCoord { get; set; }
		public bool Busy { get; set; }
	}

	public class TattooShop
	{
		public bool Business { get; set; }
		public string OwnerJob { get; set; }
		public string PedModel { get; set; }
		public float PedHeadingToChair { get; set; }
		public float PedHeadingToChairBack { get; set; }
		public Vector3 Position { get; set; }
		public Vector4 TattooPedSpawnPos { get; set; }
		public Color FreeColor { get; set; }
		public Color BusyColor { get; set; }
		public List<Chair> Chairs { get; set; } = new List<Chair>();
	}

	/// <summary>
	/// Texture is 1-based: an entry with Texture 3 reads element 2 of its collection's list.
	/// Entries whose collection is absent, or whose Texture is above the list count, get a subtitle
	/// warning and are not applied.
	/// </summary>
	private void ReapplyPermanentTattoos()
	{
		var ped = Game.Player.Character;
		// Clearing first keeps tattoos that are not in the owned list from staying on the ped.
		Function.Call(Hash.CLEAR_PED_DECORATIONS, ped.Handle);
		UI.Notify($"Re-applying {playerOwnedRealEntries.Count} permanent tattoos after clear...");
		foreach (var tatt in playerOwnedRealEntries)
		{
			if (tattoos.ContainsKey(tatt.Collection) && tatt.Texture - 1 < tattoos[tatt.Collection].Count)
			{
				var tattooData = tattoos[tatt.Collection][tatt.Texture - 1];
				uint dictHash = (uint)Game.GenerateHash(tatt.Collection);
				uint nameHash = (uint)Game.GenerateHash(tattooData.NameHash);
				Function.Call(Hash.APPLY_PED_DECORATION_FROM_HASHES, ped.Handle, dictHash, nameHash);
				// Pauses 10 ms after each application, so reapplying 20 tattoos takes at least 200
				// ms.
				Wait(10);
			}
			else
			{
				UI.ShowSubtitle($"Warning: Could not find data to re-apply {tatt.Collection}_{tatt.Texture}");
			}
		}
	}
	/// <summary>
	/// Returns only once HAS_ANIM_DICT_LOADED reports true, yielding 5 ms between checks.
	/// </summary>
	private void LoadAnimDict(string animDict)
	{
		Function.Call(Hash.REQUEST_ANIM_DICT, animDict);
		while (!Function.Call<bool>(Hash.HAS_ANIM_DICT_LOADED, animDict)) Wait(5);
	}
	/// <summary>
	/// Event handler that forwards to SavePermanentTattoos and ignores its arguments.
	/// </summary>
	private void OnSavePermanentTattoos(object sender, EventArgs e)
	{
		SavePermanentTattoos();
	}
	/// <summary>
	/// Returns a per-model section name, or null for any other model.
	/// </summary>
	private string GetIniFileName()
	{
		uint model = (uint)Game.Player.Character.Model.Hash;
		if ((int)model == Game.GenerateHash("mp_m_freemode_01")) return "PermanentTattoos_Male.ini";
		if ((int)model == Game.GenerateHash("mp_f_freemode_01")) return "PermanentTattoos_Female.ini";
		if ((int)model == Game.GenerateHash("mp_m_freemode_01_mp_hackathon_dlc_02")) return "PermanentTattoos_Addon.ini";
		if ((int)model == Game.GenerateHash("ped_model_4")) return "PermanentTattoos_4.ini";
		if ((int)model == Game.GenerateHash("ped_model_5")) return "PermanentTattoos_5.ini";
		return null;
	}
	private void SavePermanentTattoos()
	{
		string iniFileName = GetIniFileName();
		// An unrecognised model writes nothing.
		if (iniFileName == null) return;

		settings.SetValue(iniFileName, "Count", playerOwnedRealEntries.Count);
		for (int i = 0; i < playerOwnedRealEntries.Count; i++)
		{
			// For example, two entries give Count=2, Tattoo_0="Coll|5" and Tattoo_1. Keys left
			// over from an earlier, longer save are not removed, but loading reads only up to
			// Count.
			settings.SetValue(iniFileName, $"Tattoo_{i}", $"{playerOwnedRealEntries[i].Collection}|{playerOwnedRealEntries[i].Texture}");
		}
		settings.Save();
	}
	private void LoadPermanentTattoos()
	{
		// Any exception ends the load silently. Entries parsed so far stay in the list, and the
		// reapply and snapshot steps are skipped.
		try
		{
			var ped = Game.Player.Character;
			int model = ped.Model.Hash;
			string iniFileName = GetIniFileName();

			// Both are reset before reading, so the result reflects only what is stored.
			playerOwnedRealEntries.Clear();
			Function.Call(Hash.CLEAR_PED_DECORATIONS, ped.Handle);

			// A missing section or key yields Count 0, which means no entries.
			int count = settings.GetValue<int>(iniFileName, "Count", 0);
			for (int i = 0; i < count; i++)
			{
				string value = settings.GetValue(iniFileName, $"Tattoo_{i}", string.Empty);

				// Values that do not split into exactly two parts, or whose second part is not an
				// integer, are dropped. "abc|7" gives Collection "abc" and Texture 7.
				if (!string.IsNullOrWhiteSpace(value) && value.Contains("|"))
				{
					string[] parts = value.Split('|');
					if (parts.Length == 2)
					{
						string collection = parts[0];

						if (int.TryParse(parts[1], out int texture))
						{
							playerOwnedRealEntries.Add(new TattooEntry { Collection = collection, Texture = texture });
						}
					}
				}
			}

			ReapplyPermanentTattoos();
			// Builds new entries instead of sharing the objects, so later edits to playerOwnedRealEntries do not
			// change lastSavedEntries.
			lastSavedEntries = playerOwnedRealEntries.Select(t => new TattooEntry { Collection = t.Collection, Texture = t.Texture }).ToList();
		}
		catch
		{
		}
	}
	/// <summary>
	/// Writes the same format as SavePermanentTattoos, then refreshes lastSavedEntries once the
	/// save succeeds. Any exception is swallowed.
	/// </summary>
	private void SaveTattoosForCurrentModel()
	{
		try
		{
			int model = Game.Player.Character.Model.Hash;
			string iniFileName = GetIniFileName();
			settings.SetValue(iniFileName, "Count", playerOwnedRealEntries.Count);
			for (int i = 0; i < playerOwnedRealEntries.Count; i++)
			{
				var tattoo = playerOwnedRealEntries[i];
				settings.SetValue(iniFileName, $"Tattoo_{i}", $"{tattoo.Collection}|{tattoo.Texture}");
			}

			settings.Save();
			// Builds new entries instead of sharing the objects, so later edits to playerOwnedRealEntries do not
			// change lastSavedEntries.
			lastSavedEntries = playerOwnedRealEntries.Select(t => new TattooEntry { Collection = t.Collection, Texture = t.Texture }).ToList();
		}
		catch
		{
		}
	}
}
/// <summary>
/// A class rather than a struct, so assigning a Vector4 shares a single instance.
/// </summary>
public class Vector4
{
	public float X { get; set; }
	public float Y { get; set; }
	public float Z { get; set; }
	public float W { get; set; }
	public Vector4(float x, float y, float z, float w)
	{
		X = x;
		Y = y;
		Z = z;
		W = w;
	}
}
