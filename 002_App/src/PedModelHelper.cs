/*
 * Reports whether a ped exists and its model hash equals either of two models built from pa.qs
 * values.
 */
using GTA;

public static class PedModelHelper
{
	public static bool IsFreemode(Ped ped)
	{
		if (ped == null || !ped.Exists())
		{
			return false;
		}
		int hash_Male = new Model(pa.qs.I()).Hash;
		int hash_Female = new Model(pa.qs.i()).Hash;
		int hash = ped.Model.Hash;
		return hash == hash_Male || hash == hash_Female;
	}
}
