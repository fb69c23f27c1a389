/*
 * Drives the two level scenes, 1_CityTheme and 2_ForestTheme, through the Play base class. Tests
 * seed PlayerPrefs, load a scene, tap or hit named objects and move the clock with Host.Run or
 * Host.Frame. They then check shown texts, page visibility, Time.timeScale and saved prefs. Prefs
 * written during one Load carry into the next Load within a test, which is how first-time and
 * repeated behaviour are both checked. Achievements reads the same log that other asserts search.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : Play
{
	[Fact]
	public void LevelStartsWithItsTargetCountFirstTimeHelpAndLocalizedTexts()
	{
		// Level 4 of the city theme counts 4 targets, so the count reads 0 / 4; level 1, started
		// in later tests, counts 3.
		PlayerPrefs.SetInt(MyGameprefs.Current1Level, 4);
		Load("1_CityTheme");
		Assert.Equal("0 / 4", Shown("Text_TargetCount"));
		Assert.Equal(0, Time.timeScale);
		Assert.True(Obj("HelpTexture").activeSelf);
		Assert.False(Get<GUITexture>("Panel_Task").enabled);
		Assert.Equal("Tap the arrow to see your targets", Shown("TargetBtnHelp_Text"));
		Assert.Equal("Tap the jump button to jump", Shown("Help1_Text2"));
		Assert.StartsWith("Good! You've taken baby steps!\n", Shown("Text_Congo"));

		// On a second load of the same scene the help no longer shows and the task panel is
		// enabled, so the first-time state is kept between loads.
		Load("1_CityTheme");
		Assert.False(Obj("HelpTexture").activeSelf);
		Assert.True(Get<GUITexture>("Panel_Task").enabled);
	}

	[Fact]
	public void TappingTheTaskPanelStartsPlayOnceTheHelpIsClosed()
	{
		Load("1_CityTheme");
		// The first tap on the task panel only closes the help and opens the missions page; time
		// stays stopped until the second tap.
		Tap("Panel_Task");
		Assert.True(Obj("MissionsTask").activeSelf);
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(1, PlayerPrefs.GetInt("HelpShown"));
		Tap("Panel_Task");
		Assert.Equal(1, Time.timeScale);
		Assert.True(PlayArea.myScript.Is_GameStarted);
		Assert.False(Obj("MissionsTask").activeSelf);
		// TargetBtnHelp is at half alpha at once, while the joystick buttons reach 0.75 only after
		// a second of play, compared to three decimals.
		Assert.Equal(0.5f, Alpha("TargetBtnHelp"));
		Host.Run(1);
		Assert.Equal(0.75f, Alpha("Btn_JoyStic1"), 3);
		Assert.Equal(0.75f, Alpha("Btn_JoyStic2"), 3);
	}

	[Fact]
	public void TimerWaitsForPlayThenCountsDownInMinutesAndSeconds()
	{
		Load("1_CityTheme");
		// A second passes before play starts and the timer still reads 06:00, so the countdown
		// waits for the start.
		Host.Run(1);
		Assert.Equal("06:00", Shown("Text_Time"));
		// This screen tap takes the place of the first Panel_Task tap, so a single Panel_Task tap
		// then starts play.
		Host.Tap(Vector3.zero);
		Tap("Panel_Task");
		// 1.5 seconds of play from 360 leaves 358.5, shown as 05:59, so the display rounds seconds
		// up.
		Host.Run(1.5f);
		Assert.Equal("05:59", Shown("Text_Time"));
		// 125.3 seconds rounds up to 126, which is 2 minutes 6 seconds, hence 02:06.
		GameTimerHandler.myScript.mf_LevelCompleteTimer = 125.3f;
		Host.Frame();
		Assert.Equal("02:06", Shown("Text_Time"));
	}

	[Fact]
	public void EachTargetScoresTenAndCountsOnce()
	{
		StartLevel("1_CityTheme", 1);
		Hit("Target1");
		Assert.Equal("10", Shown("Text_Score"));
		Assert.Equal("1 / 3", Shown("Text_TargetCount"));
		// Hitting Target1 a second time adds neither score nor count; only Target2 raises 10 to 20
		// and 1 / 3 to 2 / 3.
		Hit("Target1", "Target2");
		Assert.Equal("20", Shown("Text_Score"));
		Assert.Equal("2 / 3", Shown("Text_TargetCount"));
	}

	[Fact]
	public void LastTargetCompletesTheLevelCreditsOnceAndUnlocksTheNext()
	{
		PlayerPrefs.SetInt(MyGameprefs.TotalScore, 100);
		StartLevel("1_CityTheme", 1);
		Hit("Target1", "Target2", "Target3");
		Assert.True(Obj("LCPage").activeSelf);
		Assert.False(Get<GUIText>("Text_Time").enabled);
		Assert.Equal("Idle", Get<Animation>("Dino").Playing);
		// Three targets at 10 each give 30, which is added to the 100 already saved for 130.
		Assert.Equal("30", Shown("LC_Score"));
		Assert.Equal("130", Shown("LC_Total"));
		Assert.Equal("130", Shown("Text_Total_Lc"));
		Assert.Equal(2, PlayerPrefs.GetInt(MyGameprefs.UnLckLevels1));
		// The leaderboard line is absent at completion and appears only after the L key, another
		// Call_LC and a second of play; the saved total stays 130, not 160, so the level is
		// credited once.
		Assert.DoesNotContain("Games: score 130 sent to the leaderboard", log);
		Host.Key(KeyCode.L);
		GameManager._instance.Call_LC();
		Host.Run(1);
		Assert.Equal(130, PlayerPrefs.GetInt(MyGameprefs.TotalScore));
		Assert.Contains("Games: score 130 sent to the leaderboard", log);

		// With level 3 already unlocked, finishing level 1 does not lower the unlock count to 2.
		PlayerPrefs.SetInt(MyGameprefs.UnLckLevels1, 3);
		StartLevel("1_CityTheme", 1);
		Hit("Target1", "Target2", "Target3");
		Assert.Equal(3, PlayerPrefs.GetInt(MyGameprefs.UnLckLevels1));
	}

	[Fact]
	public void TimeUpOffersOneResumeOf15SecondsThenFails()
	{
		StartLevel("1_CityTheme", 1);
		GameTimerHandler.myScript.mf_LevelCompleteTimer = 0.01f;
		Host.Frame();
		Assert.True(Obj("LifePage").activeSelf);
		Assert.True(Get<AudioSource>("Sound_TimeUp").isPlaying);
		GameManager._instance.OnBtn_Click("Btn_Resume");
		Assert.False(Obj("LifePage").activeSelf);
		// The resume grants 15 seconds: at 14.9 the fail page is still hidden, and at 15.2 it
		// shows.
		Host.Run(14.9f);
		Assert.False(Obj("LFPage").activeSelf);
		Host.Run(0.3f);
		Assert.True(Obj("LFPage").activeSelf);

		StartLevel("1_CityTheme", 1);
		GameTimerHandler.myScript.mf_LevelCompleteTimer = 0.01f;
		Host.Frame();
		// Cancelling the life offer fails the level at once, and the fail pop-up is fully opaque
		// within 0.3 seconds.
		GameManager._instance.OnBtn_Click("Btn_CancelLife");
		Assert.False(Obj("LifePage").activeSelf);
		Assert.True(Obj("LFPage").activeSelf);
		Host.Run(0.3f);
		Assert.Equal(1, Alpha("PopUpLevelFail"));
	}

	[Fact]
	public void PauseStopsTimeAndPageButtonsResumeRetryGoHomeOrNext()
	{
		Load("1_CityTheme");
		Host.Tap(Vector3.zero);
		// Pause is ignored until play has started.
		Tap("Btn_Pause");
		Assert.False(Obj("PausePage").activeSelf);
		Tap("Panel_Task");
		Tap("Btn_Pause");
		Assert.True(Obj("PausePage").activeSelf);
		// Time stays stopped while paused, even after 1.1 seconds pass.
		Host.Run(1.1f);
		Assert.Equal(0, Time.timeScale);
		GameManager._instance.OnBtn_Click("Btn_PauseResume");
		Assert.Equal(1, Time.timeScale);
		Assert.False(Obj("PausePage").activeSelf);
		Tap("Btn_Pause");
		GameManager._instance.OnBtn_Click("Btn_PauseResume");
		Tap("Btn_Pause");
		Tap("Btn_Resume");
		Host.Run(1.1f);
		Assert.Equal(1, Time.timeScale);

		// Retry leads to the Upgrade scene, not back to the level, after a tenth of a second.
		GameManager._instance.OnBtn_Click("Btn_Retry");
		Host.Run(0.1f);
		Assert.Equal("Upgrade", Application.loadedLevelName);
		// Each row holds the theme number to save, the scene to load and the menu page expected:
		// Btn_LCNext from theme 2 opens ForestLevels, while the last row presses Btn_Home and
		// expects MainMenu.
		foreach (string[] next in new[] { new[] { "1", "1_CityTheme", "CityLevels" }, new[] { "2", "2_ForestTheme", "ForestLevels" }, new[] { "2", "2_ForestTheme", "Btn_Home" } }) {
			PlayerPrefs.SetInt(MyGameprefs.SelecteTheme, int.Parse(next[0]));
			Load(next[1]);
			GameManager._instance.OnBtn_Click(next[2] == "Btn_Home" ? "Btn_Home" : "Btn_LCNext");
			Host.Run(0.1f);
			Assert.Equal(next[2] == "Btn_Home" ? "MainMenu" : next[2], Page());
		}
	}

	[Fact]
	public void DoubleRewardDoublesTheShownScoreAndCreditsItAgain()
	{
		PlayerPrefs.SetInt(MyGameprefs.TotalScore, 100);
		StartLevel("1_CityTheme", 1);
		Hit("Target1", "Target2", "Target3");
		// Doubling turns the level score 30 into 60 and the shown total into 100 + 60 = 160, and
		// the button hides after use.
		BtnAct_AdsRelated.myScript.Call_RewardVideo(3);
		Assert.Equal("60", Shown("LC_Score"));
		Assert.Equal("160", Shown("LC_Total"));
		Assert.False(Obj("Btn_DoubleReward").activeSelf);

		StartLevel("2_ForestTheme", 1);
		Hit("Target1", "Target2", "Target3", "Target4");
		Assert.Equal(2, PlayerPrefs.GetInt(MyGameprefs.UnLckLevels2));
		// Forest level 1 has four targets, so 40 doubles to 80; the saved 240 is the 160 from the
		// city level plus 80.
		BtnAct_AdsRelated.myScript.Call_RewardVideo(3);
		Assert.Equal("80", Shown("LC_Score"));
		Assert.Equal(240, PlayerPrefs.GetInt(MyGameprefs.TotalScore));
	}

	[Fact]
	public void TargetPanelToggleExitPopUpAndFailPopUpButtons()
	{
		StartLevel("1_CityTheme", 1);
		// While the rate pop-up is up, the target button tap leaves the panel at 0.2; once it is
		// hidden, the same tap slides the panel to 0.
		GUIRatePopUP.myScript.ShowPopUp();
		Tap("Btn_Target");
		Host.Run(0.6f);
		Assert.Equal(0.2f, Obj("TargetPanelNew").transform.position.y);
		GUIRatePopUP.myScript.HidePopUp();
		Tap("Btn_Target");
		Host.Run(0.6f);
		Assert.Equal(0f, Obj("TargetPanelNew").transform.position.y, 3);
		Assert.Equal(0.78f, Obj("Btn_Target").transform.position.y, 3);
		Assert.Equal("TargetOpen", Get<GUITexture>("Btn_Target").texture.name);
		Assert.Equal("true", PlayerPrefs.GetString(MyGameprefs.Is_TargetHelpNeed));
		// A further tap closes the panel, moving the button back to 0.92 and restoring the closed
		// texture.
		Tap("Btn_Target");
		Host.Run(0.6f);
		Assert.Equal(0.92f, Obj("Btn_Target").transform.position.y, 3);
		Assert.Equal("TargetClosed", Get<GUITexture>("Btn_Target").texture.name);

		// The exit pop-up stops time; No restarts it without ending the level, and Yes opens the
		// life page.
		PlayArea.myScript.ExitPopUp_In();
		Assert.Equal(0, Time.timeScale);
		Tap("Btn_NoExit");
		Assert.Equal(1, Time.timeScale);
		Assert.False(Obj("LifePage").activeSelf);
		PlayArea.myScript.ExitPopUp_In();
		Tap("Btn_YesExit");
		Assert.True(Obj("LifePage").activeSelf);

		GameManager._instance.OnBtn_Click("Btn_CancelLife");
		// After two seconds the fail pop-up's home button has slid to 0.23, and tapping it loads
		// Menu_New.
		PlayArea.myScript.LevelFailPopUp();
		Host.Run(2);
		Assert.Equal(0.23f, Obj("Btn_Home_LF").transform.position.y, 3);
		Tap("Btn_Home_LF");
		Host.Run(0.1f);
		Assert.Equal("Menu_New", Application.loadedLevelName);
	}

	[Fact]
	public void ForestTimeUpStoresTheLevelScoreAndCreditsItWhenTargetsAreDone()
	{
		PlayerPrefs.SetInt(MyGameprefs.TotalScore, 100);
		StartLevel("2_ForestTheme", 1);
		// When time runs out with one of the four forest targets hit, the level score of 10 is
		// saved but the total stays 100 and a life is offered.
		Hit("Target1");
		GameTimerHandler.myScript.mf_LevelCompleteTimer = 0.01f;
		Host.Frame();
		Assert.Equal(10, PlayerPrefs.GetInt(MyGameprefs.LevelScore));
		Assert.Equal(100, PlayerPrefs.GetInt(MyGameprefs.TotalScore));
		Assert.True(Obj("LifePage").activeSelf);

		StartLevel("2_ForestTheme", 1);
		Hit("Target1", "Target2", "Target3");
		GameTimerHandler.myScript.mf_LevelCompleteTimer = 0.01f;
		// The dinosaur touches the last target before the frame in which time runs out, so the
		// level completes instead: 40 is saved and added to 100 for 140.
		Host.Collide(GameObject.FindWithTag("Dinos"), Obj("Target4"));
		Host.Frame();
		Assert.Equal(40, PlayerPrefs.GetInt(MyGameprefs.LevelScore));
		Assert.True(Obj("LCPage").activeSelf);
		Assert.Equal(140, PlayerPrefs.GetInt(MyGameprefs.TotalScore));
		Assert.Equal("140", Shown("Text_Total_Lc"));
		Assert.Equal("140", Shown("LC_Total"));
	}

	[Fact]
	public void RoamingAnimalWalksOrRunsInRangeStaysOutOfRangeAndDiesOnTheDinosaur()
	{
		StartLevel("1_CityTheme", 1);
		RoamAnim1 animal = Get<RoamAnim1>("Animal1");
		float z = animal.transform.position.z;
		// In range, one second of walking moves the animal forward along z.
		Host.Run(1);
		Assert.True(animal.transform.position.z > z);
		Assert.Equal("WalkNew", Get<Animation>("Animal1").Playing);
		animal.Is_Hunt = true;
		Host.Frame();
		Assert.Equal("RunNew", Get<Animation>("Animal1").Playing);
		Assert.Equal(5, animal.Animal1Speed);
		// Colliding with an object tagged Tree turns the hunted animal back towards the dinosaur.
		Host.Collide(animal.gameObject, new GameObject("Tree") { tag = "Tree" });
		Assert.True(animal.TowardsDino);

		// At z 50 the animal is out of range and does not move for a second.
		animal.transform.localPosition = new Vector3(0, 0, 50);
		Host.Run(1);
		Assert.Equal(50, animal.transform.position.z);
		animal.transform.localPosition = new Vector3(0, 0, 10);
		// Hit by the dinosaur at z 10, the animal plays its death, stays put and its sound stops
		// looping.
		Hit("Animal1");
		Host.Run(1);
		Assert.Equal("DieNew", Get<Animation>("Animal1").Playing);
		Assert.Equal(10, animal.transform.position.z);
		Assert.False(Get<AudioSource>("Animal1").loop);
	}

	[Fact]
	public void GuiFixersScaleTexturesAndFontsToTheScreen()
	{
		// Screen is a settable field in the stub, so the GUI fixers see a 1920 by 1000 screen;
		// BlackPNG's inset must match it whole.
		Screen.width = 1920;
		Screen.height = 1000;
		Load("1_CityTheme");
		Rect button = Get<GUITexture>("Btn_Pause").pixelInset, cam = Get<GUITexture>("Btn_Cam").pixelInset, panel = Get<GUITexture>("TimePanel").pixelInset;
		Assert.Equal(new[] { 96f, 96f, 96f, 80f, 288f, 80f }, new[] { button.width, button.height, cam.width, cam.height, panel.width, panel.height });
		Assert.Equal(new Rect(0, 0, 1920, 1000), Get<GUITexture>("BlackPNG").pixelInset);
		Assert.Equal(new[] { 96, 54, 48, 64 }, new[] { "Text_Total_Lc", "TargetBtnHelp_Text", "Text_Time", "Text_TargetCount" }.Select(n => Get<GUIText>(n).fontSize));
	}

	[Fact]
	public void AchievementsUnlockAtTheirExactMilestones()
	{
		PlayerPrefs.SetInt(MyGameprefs.UnLckLevels1, 3);
		PlayerPrefs.SetInt(MyGameprefs.UnLckLevels2, 6);
		PlayerPrefs.SetString(MyGameprefs.UnlockedDinos, "11100");
		Load("1_CityTheme");
		Host.Key(KeyCode.L);
		// Three city levels, six forest levels and three of five dinosaurs unlocked report
		// achievements 1, 4 and 5.
		Assert.Equal(new[] { 1, 4, 5 }, Achievements());

		// With the log cleared, everything unlocked reports only 9 and 10, not the lower
		// milestones again.
		log.Clear();
		PlayerPrefs.SetInt(MyGameprefs.UnLckLevels1, 25);
		PlayerPrefs.SetInt(MyGameprefs.UnLckLevels2, 10);
		PlayerPrefs.SetString(MyGameprefs.UnlockedDinos, "11111");
		Load("2_ForestTheme");
		Host.Key(KeyCode.L);
		Assert.Equal(new[] { 9, 10 }, Achievements());
	}

	int[] Achievements()
	{
		// Takes the third space-separated word of each achievement line, so Games: achievement 4
		// gives 4.
		return log.Where(l => l.StartsWith("Games: achievement ")).Select(l => int.Parse(l.Split(' ')[2])).ToArray();
	}

	[Fact]
	public void AnEndedLevelTakesNoOtherEndingOrPause()
	{
		PlayerPrefs.SetInt(MyGameprefs.TotalScore, 100);
		StartLevel("1_CityTheme", 1);
		Hit("Target1");
		// Once the level has failed, the L key, a pause and a life offer open no page and credit
		// nothing, so the total stays 100.
		GameManager._instance.OnBtn_Click("Btn_CancelLife");
		Host.Key(KeyCode.L);
		GameManager._instance.Call_Pause();
		GameManager._instance.Call_Life();
		Assert.False(Obj("LCPage").activeSelf);
		Assert.False(Obj("PausePage").activeSelf);
		Assert.False(Obj("LifePage").activeSelf);
		Assert.Equal(100, PlayerPrefs.GetInt(MyGameprefs.TotalScore));
	}
}
