namespace VHud_Sytazo
{
    /// <summary>
    /// The black market's folder (the project's own missing class; only the member called). A relative folder under
    /// the game folder's scripts folder; '/' so that the folder part of the settings path is found under Mono too.
    /// </summary>
    public static class Sytazo
    {
        public static string blackMarketPath = "scripts/BlackMarketSP";
    }
}
