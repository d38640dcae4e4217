/// <summary>
/// PlayerPrefs key names for unlocked levels and trains, with the total count of each.
/// </summary>
public static class GlobalVariables {

	public static string sTotalUnlockedLevels = "sTotalUnlockedLevels";
	public static int iTotalLevels = 20;
	public static string sTotalUnlockedTrains = "sTotalUnlockedTrains";
	public static int iTotalTrains = 6;
}
