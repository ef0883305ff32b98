/*
 * Static configuration listing surgery shop entries, each with a type label, discount percentage
 * and world coordinates.
 */
using System.Collections.Generic;
using GTA.Math;

public static class SurgeryConfig
{
	public static List<Store> Stores = new List<Store>
	{
		new Store
		{
			Coords = new Vector3(357.4092f, -589.0327f, 43.315f)
		}
	};

	public class Store
	{
		public string ShopType = "surgery";

		/// <summary>
		/// Not set in the one configured store, so it stays at zero.
		/// </summary>
		public int DiscountPercent;

		public Vector3 Coords;
	}
}
