/*
 * Runs the main menu: it shows the coin total, starts the menu music, sets store prices and the
 * menu ad, and tracks sign-in through the button's sprite. It turns button names into page
 * switches through UI_Handler. Two static indices remember which page opened the packs or
 * free-coins page, so the back buttons return there.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuHandler : MonoBehaviour {
		
	#region UI Reference declaration

		public static MenuHandler _instance;
		public Text[] Text_TotalCoins;

			public static int _iPackIndex ,_iFreeIndex;
			public Text[] Text_InAppCost;

		private int UnlockedLevels;

		public GameObject Btn_Rate,_SignInBtn;
		public Sprite SignOut,SignIN;


	#endregion

	#region Primary Part

		void Awake()
		{
			_instance = this;
			// The sum of both themes' unlocked counts is passed to MenuAd in Start.
			UnlockedLevels = PlayerPrefs.GetInt(MyGameprefs.UnLckLevels1) + PlayerPrefs.GetInt(MyGameprefs.UnLckLevels2);
		}

		// Use this for initialization
		void Start () {
			UpdateCoins ();
			if (SoundManager._instance) {
				SoundManager._instance.Sound_MenuBG.Play();	
			}
				
				if (MyAdsManager.myScript) {
				// The rate button is hidden once AdsManager reports the game rated. This step and
				// the price and ad setup run only when MyAdsManager exists.
				if (AdsManager.Instance.IsRated) {
					Btn_Rate.SetActive(false);
				}
						for (int i=0; i<Text_InAppCost.Length; i++) {
								// Label i is given the price of in-app item i, so the order of the
								// labels decides which item each one shows.
								MyAdsManager.myScript.Set_InAppPrice (Text_InAppCost [i],i);
						}
				MyAdsManager.myScript.MenuAd(UnlockedLevels);
				}
			if(AdsManager.Instance){
				AdsManager.Instance.SetStatus(ReachedPage.Menu,0);
			}

			// Sign-in is checked once after one second, and then CheckSignInText repeats the check
			// every two seconds, starting three seconds later.
			Invoke("CheckSignin",1);
					}

		public void CheckSignin()
		{
			// Both checks set the same sprite, SignOut when signed in and SignIN otherwise, and
			// only CheckSignin starts the repeat.
			if (PlayGameServicesHandler.Instance.IsSignedIn())
			{
				_SignInBtn.GetComponent<Image>().sprite=SignOut;
			}else{
				_SignInBtn.GetComponent<Image>().sprite=SignIN;
			}
			InvokeRepeating("CheckSignInText",3,2);
		}

		private void CheckSignInText()
		{
			if (PlayGameServicesHandler.Instance.IsSignedIn())
			{
				_SignInBtn.GetComponent<Image>().sprite=SignOut;
			}else{
				_SignInBtn.GetComponent<Image>().sprite=SignIN;
			}
		}

#endregion

#region Button Calls
		public void OnBtnClick(string Btn_Name)
		{
				if (SoundManager._instance) {
						SoundManager._instance.Sound_Btn.Play();
				}

				switch (Btn_Name)
				{
				case "Btn_BonusClaim":
					PlayerPrefs.SetInt(MyGameprefs.WelcomeBonus,1);
						// Sets TotalScore to 500 rather than adding to it, so any earlier balance
						// is replaced.
						PlayerPrefs.SetInt(MyGameprefs.TotalScore,500);
						UpdateCoins ();
						if (MyAdsManager.myScript) {
								MyAdsManager.myScript.ShowToastMsg("Congratulations.. you received Bonus 500 coins");
						}
						UI_Handler._instance.Enable_UIObj(1);
					break;
				case "Btn_Play":
						UI_Handler._instance.Enable_UIObj(4);
					break;
				case"Btn_Settings":
						UI_Handler._instance.Enable_UIObj(2);
					break;
				case"Btn_Store":
						UI_Handler._instance.Enable_UIObj(3);
					break;
				case "Btn_Packs":
						// Each packs button stores its own page number, from 1 to 6, and
						// Check_EnablePage reopens that page on Btn_PacksBack.
						_iPackIndex = 1;
						UI_Handler._instance.Enable_UIObj(7);
					break;
				case "Btn_FreeCoins":
						// _iFreeIndex of 0, 1 or 2 marks which page opened free coins, and
						// Btn_FreeBack reads it.
						_iFreeIndex = 0;
					UI_Handler._instance.Enable_UIObj(8);
					break;
				case "Set_Back":
						UI_Handler._instance.Enable_UIObj(1);
					break;
				case "Btn_PacksSet":
						_iPackIndex = 2;
						UI_Handler._instance.Enable_UIObj(7);
					break;
				case "Btn_PacksStore":
						_iPackIndex = 3;
						UI_Handler._instance.Enable_UIObj(7);
					break;
				case "Btn_Home":
						UI_Handler._instance.Enable_UIObj(1);
					break;
				case "Btn_PacksTheme":
						_iPackIndex = 4;
						UI_Handler._instance.Enable_UIObj(7);
					break;
				case "Btn_City":
					Debug.Log("---- City Levels");
						UI_Handler._instance.Enable_UIObj(5);
					break;
				case "Btn_Forest":
					Debug.Log("---- Forest Levels");
						UI_Handler._instance.Enable_UIObj(6);
					break;
				case "Btn_LSBack":
						UI_Handler._instance.Enable_UIObj(4);
					break;
				case "Btn_PacksLS1":
						_iPackIndex = 5;
						UI_Handler._instance.Enable_UIObj(7);
					break;
				case "Btn_PacksLS2":
						_iPackIndex = 6;
						UI_Handler._instance.Enable_UIObj(7);
					break;
				case "Btn_PacksBack":
						Check_EnablePage();
					break;
			case "Btn_FreeCoins1":
				_iFreeIndex = 1;
				UI_Handler._instance.Enable_UIObj(8);
				break;
			case "Btn_FreeCoins2":
				_iFreeIndex = 2;
				UI_Handler._instance.Enable_UIObj(8);
				break;
			case "Btn_FreeBack":
					// Index 0 goes back to 4. Like Btn_PacksLS1 and 2, indices 1 and 2 go back to
					// the city and forest levels, 5 and 6.
					UI_Handler._instance.Enable_UIObj(4 + _iFreeIndex);
					break;
			case "Btn_Rate":
				UI_Handler._instance.Enable_UIObj(9);
				break;
			case "Btn_RateYes":
				UI_Handler._instance.Enable_UIObj(10);
				break;
			case "Btn_RateNo":
				UI_Handler._instance.Enable_UIObj(1);
				break;

				}
		}
	private void Check_EnablePage()
		{
				// Index n reopens page n, and an index outside 1 to 6, such as the default 0
				// before any packs button is pressed, opens nothing.
				switch (_iPackIndex) {
				case 1:
						UI_Handler._instance.Enable_UIObj(1);
						break;
				case 2:
						UI_Handler._instance.Enable_UIObj(2);
						break;
				case 3:
						UI_Handler._instance.Enable_UIObj(3);
						break;
				case 4:
						UI_Handler._instance.Enable_UIObj(4);
						break;
				case 5:
						UI_Handler._instance.Enable_UIObj(5);
						break;
				case 6:
						UI_Handler._instance.Enable_UIObj(6);
						break;
				}
		}
		public void UpdateCoins()
		{
				Debug.Log ("---- Total Coins:::: " + PlayerPrefs.GetInt (MyGameprefs.TotalScore));
				// The coin labels show TotalScore, the same key the level screens add scores to.
				for (int i=0; i<Text_TotalCoins.Length; i++) {
						Text_TotalCoins[i].text = ""+PlayerPrefs.GetInt(MyGameprefs.TotalScore);
				}
		}
#endregion

}
