/*
 * Forwards UI button presses to the sign-in, leaderboard, achievement, sharing, rating, purchase
 * and ad singletons, and keeps no state apart from the static reference that Awake sets.
 */
using UnityEngine;

public class BtnAct_AdsRelated : MonoBehaviour {

	public static BtnAct_AdsRelated myScript;

	// Use this for initialization
	void Awake () {
		myScript = this;
	}

	void Start () {
		
	}

	public void Call_Authenticate ()
	{
		PlayGameServicesHandler.Instance.PlayGamesButtonClick();
	}

	public void Call_MoreGames ()
	{
		// Only this call checks its singleton for null, while the other handlers assume theirs
		// exists.
		if (MyAdsManager.myScript != null) {
			MyAdsManager.myScript.Check_MoreGamesLink();
		}
	}

	public void Call_FBLike ()
	{
		Application.OpenURL ("https://www.facebook.com/examplestudio/");
	}

	public void Call_FbShare ()
	{
		FacebookHandler.Instance.Share();
	}

	public void Call_Feedback ()
	{
	}

	public void Call_AchShow ()
	{
		PlayGameServicesHandler.Instance.ShowAcheivements();
	}

	public void Call_LbShow ()
	{
		PlayGameServicesHandler.Instance.ShowLeaderBoard (null);
	}

	public void Call_PromoCode ()
	{
		AdsManager.Instance.ShowPromoPopup ();
	}

	public void Call_RateGame()
	{
		AdsManager.Instance.RateGame ();
	}

	public void Call_PuchaseCheck (int _value)
	{
		Purchaser.Instance.BuyProductID (_value);
	}

	public void Call_FBWithOutId ()
	{
	}
	
	public void Call_RewardVideo (RewardType _videotype)
	{
		AdsManager.Instance.ShowRewardedVideo(_videotype);
	}
	
	/// <summary>
	/// This integer overload is for buttons wired in the inspector, which can pass an int but not
	/// this enum. 0 to 3 map to Coins, Unlock, WatchToResume and DoubleReward, and any other value
	/// shows nothing.
	/// </summary>
	public void Call_RewardVideo (int _videotype)
	{
		switch (_videotype){
		case 0:
			AdsManager.Instance.ShowRewardedVideo(RewardType.Coins);
			break;
		case 1:
			AdsManager.Instance.ShowRewardedVideo(RewardType.Unlock);
			break;
		case 2:
			AdsManager.Instance.ShowRewardedVideo(RewardType.WatchToResume);
			break;
		case 3:
			AdsManager.Instance.ShowRewardedVideo(RewardType.DoubleReward);
			break;
		}
	}
}
