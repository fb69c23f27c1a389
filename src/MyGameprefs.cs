/// <summary>
/// PlayerPrefs keys, each equal to its own name, and the menu page to open on the next menu load.
/// </summary>
public class MyGameprefs {

	public const string UnLckLevels1 = "UnLckLevels1";
	public const string UnLckLevels2 = "UnLckLevels2";
	public const string Current1Level = "Current1Level";
	public const string Current2Level = "Current2Level";
	public const string SelecteTheme = "SelecteTheme";
	public const string TotalScore = "TotalScore";
	public const string LevelScore = "LevelScore";
	public const string UnlockedDinos = "UnlockedDinos";
	public const string UnLckDino2 = "UnLckDino2";
	public const string UnLckDino3 = "UnLckDino3";
	public const string UnLckDino4 = "UnLckDino4";
	public const string UnLckDino5 = "UnLckDino5";
	public const string GameMode = "GameMode";
	public const string WelcomeBonus = "WelcomeBonus";
	public const string FromGame = "FromGame";
	public const string Is_RateDone = "Is_RateDone";
	public const string Is_RateRand = "Is_RateRand";
	public const string Is_TargetHelpNeed = "Is_TargetHelpNeed";
	public const string Is_GameNew = "Is_GameNew";

	public static int si_EnablePageIndex;
}
