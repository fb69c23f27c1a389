/*
 * Exercises the Menu_New and Loading scenes. Tests set prefs or static fields, load the menu and
 * press buttons through MenuHandler, LevelSelectionHandler or BtnAct_AdsRelated. They compare the
 * open page, shown texts, sprites, saved prefs and the log of service calls. Several tests load
 * the menu twice to see what a stored pref changes on the next load, and Launch marks a new game
 * launch where a per-launch flag matters.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play
{
	[Fact]
	public void MenuOpensItsPageWithCoinsMusicPricesRateButtonAndSignIn()
	{
		Load("Menu_New");
		// A fresh menu opens on the welcome bonus page, and a product with no saved price shows
		// Buy.
		Assert.Equal("WelcomeBonus", Page());
		Assert.True(Get<AudioSource>("Sound_MenuBG").isPlaying);
		Assert.Equal("Buy", Shown("Price2"));
		Host.Run(1);
		// The sign-in button shows SignIn after a second, and SignOut 3.1 seconds after the Play
		// Games button is pressed.
		Assert.Equal("SignIn", Get<Image>("Btn_SignIn").sprite.name);
		PlayGameServicesHandler.Instance.PlayGamesButtonClick();
		Host.Run(3.1f);
		Assert.Equal("SignOut", Get<Image>("Btn_SignIn").sprite.name);

		// Once the bonus is claimed the menu opens on MainMenu, the coins show the saved total,
		// the price comes from the product_2 pref and rating hides the rate button.
		PlayerPrefs.SetInt(MyGameprefs.WelcomeBonus, 1);
		PlayerPrefs.SetInt(MyGameprefs.TotalScore, 250);
		PlayerPrefs.SetString("product_2", "$2.99");
		AdsManager.Instance.RateGame();
		Load("Menu_New");
		Assert.Equal("MainMenu", Page());
		Assert.Equal("250", Shown("Coins"));
		Assert.Equal("$2.99", Shown("Price2"));
		Assert.False(Obj("Btn_Rate").activeSelf);

		// The static page index picks the page opened on load; 5 opens CityLevels.
		MyGameprefs.si_EnablePageIndex = 5;
		Load("Menu_New");
		Assert.Equal("CityLevels", Page());
	}

	[Fact]
	public void ButtonsNavigateThePagesAndBackButtonsReturnToTheirOpener()
	{
		Load("Menu_New");
		MenuHandler menu = MenuHandler._instance;
		// Each step is a button and the page it must open; Btn_FreeBack returns to CityLevels
		// after Btn_FreeCoins1 but to Themes after Btn_FreeCoins, though CityLevels was open both
		// times.
		string[][] steps = {
			new[] { "Btn_Play", "Themes" }, new[] { "Btn_City", "CityLevels" }, new[] { "Btn_PacksLS1", "Packs" }, new[] { "Btn_PacksBack", "CityLevels" },
			new[] { "Btn_Store", "Store" }, new[] { "Btn_PacksStore", "Packs" }, new[] { "Btn_PacksBack", "Store" },
			new[] { "Btn_FreeCoins1", "FreeCoins" }, new[] { "Btn_FreeBack", "CityLevels" }, new[] { "Btn_FreeCoins", "FreeCoins" }, new[] { "Btn_FreeBack", "Themes" },
			new[] { "Btn_Rate", "RateUs" }, new[] { "Btn_RateYes", "RateThanks" }, new[] { "Btn_RateNo", "MainMenu" },
		};
		foreach (string[] step in steps) {
			menu.OnBtnClick(step[0]);
			Assert.Equal(step[1], Page());
		}
	}

	[Fact]
	public void WelcomeBonusSetsTheCoinsTo500AndOpensTheMainPage()
	{
		PlayerPrefs.SetInt(MyGameprefs.TotalScore, 120);
		Load("Menu_New");
		// The bonus replaces the saved 120 with 500 rather than adding to it, and the welcome page
		// is not offered on the next load.
		MenuHandler._instance.OnBtnClick("Btn_BonusClaim");
		Assert.Equal("500", Shown("Coins"));
		Assert.Equal(500, PlayerPrefs.GetInt(MyGameprefs.TotalScore));
		Assert.Contains("Toast: Congratulations.. you received Bonus 500 coins", log);
		Assert.Equal("MainMenu", Page());
		Load("Menu_New");
		Assert.Equal("MainMenu", Page());
	}

	[Fact]
	public void LevelListsShowLocksNumbersScrollAndUnlockButtons()
	{
		PlayerPrefs.SetInt(MyGameprefs.UnLckLevels1, 3);
		Load("Menu_New");
		// With three city levels unlocked the fourth shows locked, and the forest with no pref
		// shows only level 1 unlocked.
		Assert.Equal(new[] { "Unlocked", "Unlocked", "Unlocked", "Locked" }, Enumerable.Range(1, 4).Select(i => Get<Image>("City" + i).sprite.name));
		Assert.Equal(new[] { "Unlocked", "Locked" }, Enumerable.Range(1, 2).Select(i => Get<Image>("Forest" + i).sprite.name));
		// Level numbers show only on unlocked levels, and the scroll sits at the last unlocked
		// one, City3.
		Assert.True(Get<Text>("City3_Num").enabled);
		Assert.False(Get<Text>("City4_Num").enabled);
		Assert.Equal(Obj("CityScroll").transform.position, Obj("City3").transform.position);
		Assert.True(Obj("Btn_UnlockAllCity").activeSelf);

		PlayerPrefs.SetInt(MyGameprefs.UnLckLevels1, 25);
		PlayerPrefs.SetInt(MyGameprefs.UnLckLevels2, 10);
		PlayerPrefs.SetString(MyGameprefs.UnlockedDinos, "11111");
		Load("Menu_New");
		foreach (string name in new[] { "Btn_UnlockAllCity", "Btn_UnlockAllForest", "Btn_UnlockAllDinos", "Btn_AllUnlock" })
			Assert.False(Obj(name).activeSelf, name);
	}

	[Fact]
	public void PickingAnUnlockedLevelGoesThroughLoadingToUpgradeAndALockedOneIsRefused()
	{
		PlayerPrefs.SetInt(MyGameprefs.UnLckLevels2, 2);
		Load("Menu_New");
		// Forest level 3 is locked when 2 are unlocked: no scene loads and no current level is
		// saved.
		LevelSelectionHandler._instance.Btn_T2LevelClick(3);
		Host.Frame();
		Assert.Equal("Menu_New", Application.loadedLevelName);
		Assert.False(PlayerPrefs.HasKey(MyGameprefs.Current2Level));
		Assert.Contains("---- This is Locked Level: 3", log);

		// An unlocked pick saves the theme and level at once, then Loading opens on the next frame
		// and Upgrade on the frame after.
		LevelSelectionHandler._instance.Btn_T2LevelClick(2);
		Assert.Equal(2, PlayerPrefs.GetInt(MyGameprefs.SelecteTheme));
		Assert.Equal(2, PlayerPrefs.GetInt(MyGameprefs.Current2Level));
		Host.Frame();
		Assert.Equal("Loading", Application.loadedLevelName);
		Host.Frame();
		Assert.Equal("Upgrade", Application.loadedLevelName);
	}

	[Fact]
	public void UnlockVideoUnlocksEveryLevelFromTheNextMenuLoad()
	{
		Load("Menu_New");
		// Reward 1 saves every level as unlocked, but the open menu keeps City25 locked until it
		// is loaded again.
		BtnAct_AdsRelated.myScript.Call_RewardVideo(1);
		Assert.Equal(25, PlayerPrefs.GetInt(MyGameprefs.UnLckLevels1));
		Assert.Equal(10, PlayerPrefs.GetInt(MyGameprefs.UnLckLevels2));
		Assert.Equal("Locked", Get<Image>("City25").sprite.name);
		Load("Menu_New");
		Assert.Equal("Unlocked", Get<Image>("City25").sprite.name);
		Assert.Equal("Unlocked", Get<Image>("Forest10").sprite.name);
	}

	[Fact]
	public void DiscountShowsOnTheFirstAndEveryFourthLoadWhileLevelsRemain()
	{
		PlayerPrefs.SetString("product_1", "$4.99");
		List<bool> shown = new List<bool>();
		// Of nine loads the pop-up shows on the first and fifth; the ninth would be its turn, but
		// unlocking 21 city levels before it keeps it hidden.
		for (int i = 0; i < 9; i++) {
			if (i == 8)
				PlayerPrefs.SetInt(MyGameprefs.UnLckLevels1, 21);
			Load("Menu_New");
			shown.Add(Obj("MyPopup").activeSelf);
		}
		Assert.Equal(new[] { true, false, false, false, true, false, false, false, false }, shown);
		// The old price comes from the product_1 pref, while the discount product has no saved
		// price and shows Buy.
		Assert.Equal("$4.99", Shown("OldPrice"));
		Assert.Equal("Buy", Shown("DiscountPrice"));
		Assert.Equal(AdsManager.Instance.discountDescription, Shown("MatterExternal"));
	}

	[Fact]
	public void AdsAndSocialButtonsReachTheirServices()
	{
		Load("Menu_New");
		BtnAct_AdsRelated buttons = BtnAct_AdsRelated.myScript;
		buttons.Call_Authenticate();
		Assert.True(PlayGameServicesHandler.Instance.IsSignedIn());
		buttons.Call_AchShow();
		buttons.Call_Authenticate();
		buttons.Call_LbShow();
		buttons.Call_MoreGames();
		buttons.Call_FBLike();
		buttons.Call_FbShare();
		buttons.Call_PromoCode();
		buttons.Call_RateGame();
		buttons.Call_PuchaseCheck(4);
		// The log from the first sign-in onwards must match in order: the second Call_Authenticate
		// signs out, so the leaderboard call finds no sign-in, and Call_PuchaseCheck(4) names
		// product_5 and, unpaid, leaves the coins at 0.
		Assert.Equal(new[] { "Games: signed in", "Games: achievements shown", "Games: signed out", "Games: not signed in",
			"OpenURL https://store.example.com/developer", "OpenURL https://www.facebook.com/examplestudio/", "Facebook: share",
			"Ads: promo code pop-up", "OpenURL https://store.example.com/dinosaur", "Purchase of product_5 was not paid" }, log.Skip(log.IndexOf("Games: signed in")));
		Assert.True(AdsManager.Instance.IsRated);
		Assert.Equal(0, PlayerPrefs.GetInt(MyGameprefs.TotalScore));
	}

	[Fact]
	public void CoinsVideoAddsTheRewardToTheShownBalance()
	{
		PlayerPrefs.SetInt(MyGameprefs.TotalScore, 50);
		Load("Menu_New");
		// Reward 0 adds 100 coins, so 50 becomes 150; reward 7 changes nothing.
		BtnAct_AdsRelated.myScript.Call_RewardVideo(0);
		Assert.Equal("150", Shown("Coins"));
		BtnAct_AdsRelated.myScript.Call_RewardVideo(7);
		Assert.Equal(150, PlayerPrefs.GetInt(MyGameprefs.TotalScore));
	}

	[Fact]
	public void RatePopUpRatesOrWaitsAndRateRandFlipsOncePerLaunchUntilRated()
	{
		// The share pop-up flips the same pref on its own first load; its turn is taken here so
		// the rate pop-up's flip shows.
		GUISharePopup.Is_GameOpen = false;
		Load("Menu_New");
		Assert.Equal("true", PlayerPrefs.GetString(MyGameprefs.Is_RateRand));
		GUIRatePopUP.myScript.ShowPopUp();
		Host.Run(0.5f);
		// While shown, the pop-up sits at the origin; Rate_Later moves it to (1, 2, 0) and sets
		// the later flag.
		Assert.Equal(Vector3.zero, Obj("RatePopup").transform.position);
		Tap("Rate_Later");
		Host.Run(0.5f);
		Assert.Equal(new Vector3(1, 2, 0), Obj("RatePopup").transform.position);
		Assert.True(GUIRatePopUP.Is_RateLater);

		GUIRatePopUP.myScript.ShowPopUp();
		Host.Run(0.5f);
		// Rate_Yes opens the store page, hides the pop-up and saves Is_RateDone as true.
		Tap("Rate_Yes");
		Host.Run(0.5f);
		Assert.Contains("OpenURL https://market.android.com/details?id=com.example.dinosaursimulator2015", log);
		Assert.Equal(new Vector3(1, 2, 0), Obj("RatePopup").transform.position);
		Assert.Equal("true", PlayerPrefs.GetString(MyGameprefs.Is_RateDone));

		// With rating undone, a reload in the same launch keeps the flag true, the next launch
		// flips it to false, and once rated a further launch leaves it false.
		PlayerPrefs.SetString(MyGameprefs.Is_RateDone, "false");
		Load("Menu_New");
		Assert.Equal("true", PlayerPrefs.GetString(MyGameprefs.Is_RateRand));
		Launch();
		GUISharePopup.Is_GameOpen = false;
		Load("Menu_New");
		Assert.Equal("false", PlayerPrefs.GetString(MyGameprefs.Is_RateRand));
		Launch();
		GUISharePopup.Is_GameOpen = false;
		PlayerPrefs.SetString(MyGameprefs.Is_RateDone, "true");
		Load("Menu_New");
		Assert.Equal("false", PlayerPrefs.GetString(MyGameprefs.Is_RateRand));
	}

	[Fact]
	public void SharePopUpSharesOrWaitsAndHides()
	{
		Load("Menu_New");
		// Share_Yes logs the share and hides the pop-up at (1, 2, 0); Share_Later hides it too and
		// sets its later flag.
		GUISharePopup.myScript.ShowPopUp();
		Host.Run(0.5f);
		Tap("Share_Yes");
		Host.Run(0.5f);
		Assert.Contains("Share Click", log);
		Assert.Equal(new Vector3(1, 2, 0), Obj("SharePopup").transform.position);
		GUISharePopup.myScript.ShowPopUp();
		Host.Run(0.5f);
		Tap("Share_Later");
		Host.Run(0.5f);
		Assert.Equal(new Vector3(1, 2, 0), Obj("SharePopup").transform.position);
		Assert.True(GUISharePopup.Is_RateLater);
	}

	[Fact]
	public void OneSoundManagerSurvivesSceneLoadsAndButtonsClick()
	{
		Load("Menu_New");
		Load("1_CityTheme");
		// The predicate's Component becomes a bool through the stub's conversion, so only objects
		// with a live SoundManager count; after two scene loads there is exactly one.
		Assert.Single(Host.Objects, g => g.GetComponent<SoundManager>());
		Assert.False(SoundManager._instance.Sound_Btn.isPlaying);
		GameManager._instance.OnBtn_Click("Btn_PauseResume");
		Assert.True(SoundManager._instance.Sound_Btn.isPlaying);
		Load("Menu_New");
		Assert.Single(Host.Objects, g => g.GetComponent<SoundManager>());
	}

	[Fact]
	public void LoadingOpensTheSceneTheLastSceneNamed()
	{
		// The Loading scene opens whatever scene the static SceneName holds; the existing forest
		// task script, tested through the bool conversion, shows the forest scene ran.
		LoadingManager.SceneName = "2_ForestTheme";
		Load("Loading");
		Assert.Equal("2_ForestTheme", Application.loadedLevelName);
		Assert.True(ForestTaskScript.myScript);
	}
}
