namespace V
{
	/// <summary>
	/// The paths of the scripts' data files (the project's own resource class; only the members called).
	/// </summary>
	public static class VPaths
	{
		// The boat dealership's list of boats.
		public static string BoatsIniHUD = "scripts/BoatsHUD.ini";
	}
}
