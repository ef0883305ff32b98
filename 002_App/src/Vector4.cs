// The class Vector4 of Main.cs:196, for BarberShop while Main.cs (TattooShopMod) is out of the build; when Main.cs
// joins the build, one of the two goes.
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
