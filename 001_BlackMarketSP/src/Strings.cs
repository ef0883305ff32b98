/// <summary>
/// The named strings of the scripts (the project's own resource class; only the members called so far).
/// </summary>
public static class Strings
{
	public static string MenuTitle = "Menu Title";
	public static string MenuSubtitle = "Menu Subtitle";
	public static string IniFolder = "scripts";
	public static string IniSubfolder = "ModelSelector";
	public static string IniFileName = "ModelSelector.ini";
	public static string CommentPrefix = ";";
	public static string SectionStart = "[";
	public static string SectionEnd = "]";
	public static string SelectorSectionName = "[SelectorSectionName]";
	public static string KeyValueSeparator = "=";
	public static string MenuKeySetting = "MenuKeySetting";
	public static string DefaultModelName = "player_zero";
	public static string PlayerListLabel = "Player List";
	public static string BankListLabel = "Bank List";
	public static string ApplyButtonLabel = "Apply";
	public static string ResetOutfitModel1 = "mp_m_freemode_01";
	public static string ResetOutfitModel2 = "mp_f_freemode_01";
}
