/*
 * Decides when the discount popup appears by counting awakenings in a static field that survives
 * scene loads. It fills the popup with the discount text, two cached prices and the coin balance.
 */
using UnityEngine;
using UnityEngine.UI;

public class DiscountPopup : MonoBehaviour {

#region Reference declaration

		public GameObject MyPopup;
		public Text OldPrice;
		public Text DiscountPrice;
		public Text MatterExternal;
		public Text Avail_Cash;
		public static int FirstTimeshow = 0;
#endregion

#region Button Act

			void Awake(){
				Debug.Log("timeshow::"+FirstTimeshow);
				if (AdsManager.Instance && AdsManager.Instance.isDiscountOn) {
					// Trace: the first wake shows the popup at 0 and leaves the counter at 2.
					// Later wakes hide it at 2, 3 and 4 and count up to 5, which shows it again,
					// so it appears on wakes 1, 5, 9 and so on.
					if (FirstTimeshow == 0) {
						Show_Discount();
						FirstTimeshow = 1;
				    }else if(FirstTimeshow >= 5) {
						Show_Discount();
						FirstTimeshow = 1;
					}else{
						Debug.Log("timeshow::"+FirstTimeshow);
						MyPopup.SetActive(false);
					}
					FirstTimeshow++;
					SetDetails ();
				}
			}
			void OnEnable(){
				Updatu_Coins ();
			}

			public void Show_Discount()
			{
				if (PlayerPrefs.GetInt (MyGameprefs.UnLckLevels1) <= 20 && PlayerPrefs.GetInt (MyGameprefs.UnLckLevels2) <= 10) {
					MyPopup.SetActive(true);
				}
				SetDetails ();
			}

			public void Hide_Discount()
			{
				MyPopup.SetActive(false);
			}

			public void SetDetails()
			{
				MatterExternal.text = AdsManager.Instance.discountDescription;
				OldPrice.text = PlayerPrefs.GetString (AdsManager.Instance.productIds [0].id, "Buy");
				DiscountPrice.text = PlayerPrefs.GetString(AdsManager.Instance.productIds[9].id, "Buy");
			}

			public void Updatu_Coins()
			{
				Avail_Cash.text = ""+PlayerPrefs.GetInt(MyAdsManager.TotalCoins);
			}

#endregion
}
