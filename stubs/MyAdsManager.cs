// Plain stand-in for the game's ads glue: interstitials, achievement checks and toasts only log;
// the more-games link opens its URL and store prices come from prefs.
using UnityEngine;
using UnityEngine.UI;

public class MyAdsManager : MonoBehaviour
{
	public static MyAdsManager myScript;

	/// <summary>The game keeps its coins in the TotalScore pref.</summary>
	public const string TotalCoins = MyGameprefs.TotalScore;

	public string moreGamesUrl;

	void Awake()
	{
		myScript = this;
		DontDestroyOnLoad(gameObject);
	}

	public void Check_MoreGamesLink()
	{
		Application.OpenURL(moreGamesUrl);
	}

	public void IngameAd(int level)
	{
		Debug.Log("Ads: in-game ad for level " + level);
	}

	public void MenuAd(int unlockedLevels)
	{
		Debug.Log("Ads: menu ad for " + unlockedLevels + " unlocked levels");
	}

	public void CheckAch_Unlock()
	{
		Debug.Log("Ads: achievement check");
	}

	public void Set_InAppPrice(Text label, int index)
	{
		label.text = PlayerPrefs.GetString(AdsManager.Instance.productIds[index].id, "Buy");
	}

	public void ShowToastMsg(string message)
	{
		Debug.Log("Toast: " + message);
	}
}
