// Plain stand-in for the ads and rating SDK: interstitials, rate, share and promo dialogs only
// log, and a rewarded video counts as watched and hands its reward to the game.
using System;
using UnityEngine;

public enum ReachedPage { Menu, InGame, LevelComplete, LevelFail }

public enum RewardType { Coins, Unlock, WatchToResume, DoubleReward }

[Serializable]
public class ProductEntry
{
	public string id;
}

public class AdsManager : MonoBehaviour
{
	public static AdsManager Instance;

	public bool isDiscountOn;
	public string discountDescription;
	public ProductEntry[] productIds;
	public float levelCompleteAdDelay, levelFailAdDelay;
	public bool IsRated;
	public string storeUrl;
	public int coinsReward = 100;

	void Awake()
	{
		Instance = this;
		DontDestroyOnLoad(gameObject);
	}

	public void SetStatus(ReachedPage page, int level)
	{
		Debug.Log("Ads: interstitial at " + page);
	}

	public void SetStatusWithDelay(ReachedPage page, float delay, int level)
	{
		Debug.Log("Ads: interstitial at " + page + " after " + delay + " s");
	}

	public void ShowRateDialog(int level)
	{
		Debug.Log("Ads: rate dialog at level " + level);
	}

	public void ShowShareDialog(int level)
	{
		Debug.Log("Ads: share dialog at level " + level);
	}

	public void ShowPromoPopup()
	{
		Debug.Log("Ads: promo code pop-up");
	}

	public void RateGame()
	{
		Application.OpenURL(storeUrl);
		IsRated = true;
	}

	public void ShowRewardedVideo(RewardType type)
	{
		Debug.Log("Ads: rewarded video watched: " + type);
		switch (type) {
		case RewardType.Coins:
			PlayerPrefs.SetInt(MyAdsManager.TotalCoins, PlayerPrefs.GetInt(MyAdsManager.TotalCoins) + coinsReward);
			if (MenuHandler._instance)
				MenuHandler._instance.UpdateCoins();
			if (GameManager._instance)
				GameManager._instance.UpdateCoins();
			break;
		case RewardType.Unlock:
			LevelSelectionHandler._instance.UnlockAllLevels();
			break;
		case RewardType.WatchToResume:
			GameManager._instance.Call_VideoSuccessEvent();
			break;
		case RewardType.DoubleReward:
			GameManager._instance.Call_DoubleRewardSuccess();
			break;
		}
	}
}
