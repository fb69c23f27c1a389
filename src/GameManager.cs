/*
 * Runs the end states of one level: it keeps the current state, opens the complete, fail,
 * extra-life and pause pages, and adds the level score to the saved TotalScore. It also hands off
 * to ads, rating, sharing, the leaderboard and achievements. The loaded scene, "1_CityTheme" or
 * another, picks the level key and the score source, DinoCollider or DinoCollider_F. Once
 * LevelComplete or LevelFail is set, the end-state methods ignore further calls, so a level ends
 * only once. Ad and leaderboard work runs one second after the page opens, through Invoke.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour {

#region UI Reference declaration
		public static GameManager _instance;
		public e_GAMESTATE m_GameState;
		public GameObject mg_LC,mg_LF,mg_Life,mg_Pause;

				/*UI Reference*/
				public Text Text_Score,Text_TotalScore;
				public Text[] Text_TotalCoins;
				public GameObject mg_BtnDbleReward;
				private int currentLoadedLevel=0;
#endregion

#region Primary Part

		void Awake(){
			_instance = this;

				}
				void Update(){
						// Pressing L runs the same completion path the game uses.
						if(Input.GetKeyDown(KeyCode.L)){
							Call_LC();
						}
				}

		void Start(){
				AdsManager.Instance.SetStatus(ReachedPage.InGame,0);
			m_GameState = e_GAMESTATE.Ingame;

			if (MyAdsManager.myScript) {
				if(Application.loadedLevelName == "1_CityTheme")
				{
				MyAdsManager.myScript.IngameAd(PlayerPrefs.GetInt(MyGameprefs.Current1Level));
				}else {
				MyAdsManager.myScript.IngameAd(PlayerPrefs.GetInt(MyGameprefs.Current2Level));
				}
			}
			// The level number is cached so Call_LCAd can pass it to the rating and sharing
			// dialogs.
			if(Application.loadedLevelName == "1_CityTheme")
			{
				currentLoadedLevel = PlayerPrefs.GetInt(MyGameprefs.Current1Level);
			}else
			{
				currentLoadedLevel = PlayerPrefs.GetInt(MyGameprefs.Current2Level);
			}
				}

#endregion

#region Level Complete,Fail, Life & Pause
		public void Call_LC()
		{	
			// This guard stops a second trigger from adding the score to TotalScore again.
			if (m_GameState != e_GAMESTATE.LevelComplete && m_GameState != e_GAMESTATE.LevelFail) {
				m_GameState = e_GAMESTATE.LevelComplete;
				Debug.Log ("---- LC HERE");
				mg_LC.GetComponent<PageAnimHandler> ().Call_TweenIn ();
				if (Application.loadedLevelName == "1_CityTheme") {
					Text_Score.text = DinoCollider.myScript.Text_ScoreInGame.text;
					Debug.Log ("----Score Ingame:::: " + DinoCollider.myScript.ScoreInGame + "&&&& OLD Score" + PlayerPrefs.GetInt (MyGameprefs.TotalScore));
				// TotalScore is cumulative: a score of 40 on top of a saved 100 stores 140, which
				// the total and coin labels then show.
				PlayerPrefs.SetInt(MyGameprefs.TotalScore,DinoCollider.myScript.ScoreInGame + PlayerPrefs.GetInt(MyGameprefs.TotalScore));
				} else {
					Text_Score.text = DinoCollider_F.myScript.Text_ScoreInGame.text;
				PlayerPrefs.SetInt(MyGameprefs.TotalScore,DinoCollider_F.myScript.ScoreInGame + PlayerPrefs.GetInt(MyGameprefs.TotalScore));
				}
				Text_TotalScore.text = ""+PlayerPrefs.GetInt(MyGameprefs.TotalScore);
				UpdateCoins ();
				Check_AchievementUnlock ();
				Invoke("Call_LCAd",1);
			}
		}

		private void Call_LCAd()
		{		
			if (AdsManager.Instance) {		
				AdsManager.Instance.SetStatusWithDelay (ReachedPage.LevelComplete, AdsManager.Instance.levelCompleteAdDelay,0);
				    AdsManager.Instance.ShowRateDialog(currentLoadedLevel);
					AdsManager.Instance.ShowShareDialog(currentLoadedLevel);
				}
				if(PlayGameServicesHandler.Instance)
				{
					PlayGameServicesHandler.Instance.PushScoreToLeaderBoard(PlayerPrefs.GetInt(MyGameprefs.TotalScore),null);
				}

					if(MyAdsManager.myScript)
					{
						MyAdsManager.myScript.CheckAch_Unlock();
					}
		}

	public void Check_AchievementUnlock()
		{
			// Each check uses exact equality, so an UnLckLevels1 of 8 unlocks achievement 3 while
			// 9 unlocks nothing. The dinosaur strings match only as whole values.
			if (PlayerPrefs.GetInt (MyGameprefs.UnLckLevels1) == 3) {
				PlayGameServicesHandler.Instance.UnlockAchievement(1);
			}
			if (PlayerPrefs.GetString (MyGameprefs.UnlockedDinos) == "11000") {
				PlayGameServicesHandler.Instance.UnlockAchievement(2);
			}
			
			if (PlayerPrefs.GetInt (MyGameprefs.UnLckLevels1) == 8) {
				PlayGameServicesHandler.Instance.UnlockAchievement(3);
			}
			if (PlayerPrefs.GetInt (MyGameprefs.UnLckLevels2) == 6) {
				PlayGameServicesHandler.Instance.UnlockAchievement(4);
			}
			if (PlayerPrefs.GetString (MyGameprefs.UnlockedDinos) == "11100") {
				PlayGameServicesHandler.Instance.UnlockAchievement(5);
			}
			
			if (PlayerPrefs.GetInt (MyGameprefs.UnLckLevels1) == 13) {
				PlayGameServicesHandler.Instance.UnlockAchievement(6);
			}
			if (PlayerPrefs.GetInt (MyGameprefs.UnLckLevels1) == 21) {
				PlayGameServicesHandler.Instance.UnlockAchievement(7);
			}
			if (PlayerPrefs.GetString (MyGameprefs.UnlockedDinos) == "11110") {
				PlayGameServicesHandler.Instance.UnlockAchievement(8);
			}
			
			// 25 and 10 are the counts that UnlockAllLevels in LevelSelectionHandler writes, so
			// unlocking all levels meets this check at the next completion.
			if (PlayerPrefs.GetInt (MyGameprefs.UnLckLevels1) == 25 && PlayerPrefs.GetInt (MyGameprefs.UnLckLevels2) == 10) {
				PlayGameServicesHandler.Instance.UnlockAchievement(9);
			}
			
			if (PlayerPrefs.GetInt (MyGameprefs.UnLckLevels1) == 25 && PlayerPrefs.GetInt (MyGameprefs.UnLckLevels2) == 10 && PlayerPrefs.GetString (MyGameprefs.UnlockedDinos) == "11111") {
				PlayGameServicesHandler.Instance.UnlockAchievement(10);
			}
	}

		public void Call_LF()
		{		
				if (m_GameState != e_GAMESTATE.LevelComplete && m_GameState != e_GAMESTATE.LevelFail) {
			m_GameState = e_GAMESTATE.LevelFail;
			mg_LF.GetComponent<PageAnimHandler>().Call_TweenIn();
			UpdateCoins ();
					Invoke("Call_LFAd",1);
		}
		}
		

		private void Call_LFAd()
		{
				if (AdsManager.Instance) {
					AdsManager.Instance.SetStatusWithDelay (ReachedPage.LevelFail, AdsManager.Instance.levelFailAdDelay, 0);
				}
		}

		public void Call_Life()
		{
				if (m_GameState != e_GAMESTATE.LevelComplete && m_GameState != e_GAMESTATE.LevelFail) {
			// Life is not an end state, so the level can still complete or fail while this page is
			// open.
			m_GameState = e_GAMESTATE.Life;
			mg_Life.GetComponent<PageAnimHandler>().Call_TweenIn();
			UpdateCoins ();
				}
		}

		public void Call_Pause()
		{
				if (m_GameState != e_GAMESTATE.LevelComplete && m_GameState != e_GAMESTATE.LevelFail) {
			m_GameState = e_GAMESTATE.Pause;
			mg_Pause.SetActive(true);
			mg_Pause.GetComponent<PageAnimHandler>().Call_TweenIn();
				}
		}
#endregion

#region Buttons Action
		public void OnBtn_Click(string Btn_Name)
		{
					if (SoundManager._instance) {
				SoundManager._instance.Sound_Btn.Play();
			}

				switch(Btn_Name)
				{
				case "Btn_LCNext":
					// Theme 1 returns to menu page 5 and any other theme to page 6. These are the
					// indices MenuHandler passes to Enable_UIObj for its city and forest buttons.
					if (PlayerPrefs.GetInt(MyGameprefs.SelecteTheme) == 1) {
						MyGameprefs.si_EnablePageIndex = 5;
					}else
					{
					MyGameprefs.si_EnablePageIndex = 6;
					}
					// LoadScene finishes on the next frame, so setting SceneName after the call
					// still reaches the Loading scene.
					SceneManager.LoadScene("Loading");
					LoadingManager.SceneName = "Menu_New";
						break;
				case "Btn_Resume":
				// Resuming from the extra-life page runs the same path as a successful rewarded
				// video.
				Call_VideoSuccessEvent();
					break;
				case "Btn_CancelLife":
					mg_Life.GetComponent<PageAnimHandler>().Call_TweenOut();
				PlayArea.myScript.LevelFailIn();
					break;
				case "Btn_Home":
					// Time.timeScale is global and persists across scene loads, so it is reset
					// before leaving a level that may be paused.
					Time.timeScale = 1f;
					SceneManager.LoadScene("Loading");
					LoadingManager.SceneName = "Menu_New";
					MyGameprefs.si_EnablePageIndex = 1;
					break;
				case "Btn_Retry":
					Time.timeScale = 1f;
					SceneManager.LoadScene("Loading");
					LoadingManager.SceneName = "Upgrade";
						break;
				case "Btn_PauseResume":
					m_GameState = e_GAMESTATE.Ingame;
					Time.timeScale = 1f;
					// Cancels PlayArea's pending TimeOff invoke so it does not run after resuming.
					PlayArea.myScript.CancelInvoke("TimeOff");
					mg_Pause.SetActive(false);
					break;
				}
		}

		public void UpdateCoins()
		{
				for (int i=0; i<Text_TotalCoins.Length; i++) {
						// The coin labels show TotalScore, the same key Call_LC adds scores to.
						Text_TotalCoins[i].text = ""+PlayerPrefs.GetInt(MyGameprefs.TotalScore);
				}

		}

		public void Call_VideoSuccessEvent()
		{
		m_GameState = e_GAMESTATE.Ingame;
				mg_Life.GetComponent<PageAnimHandler>().Call_TweenOut();
				// Sets the level timer back to 15 so play continues. The state returns to Ingame
				// without passing the end-state guard.
				GameTimerHandler.myScript.mf_LevelCompleteTimer = 15;
		}

		public void Call_DoubleRewardSuccess()
		{
				mg_BtnDbleReward.SetActive (false);
				if (Application.loadedLevelName == "1_CityTheme") {
						Text_Score.text = (DinoCollider.myScript.ScoreInGame * 2).ToString ();
			// The label shows double, and adding the score once more makes TotalScore hold it
			// twice, since Call_LC already added it once: 40 on 100 gives 140, then 180.
			PlayerPrefs.SetInt(MyGameprefs.TotalScore,DinoCollider.myScript.ScoreInGame + PlayerPrefs.GetInt(MyGameprefs.TotalScore));
				} else {
						Text_Score.text = (DinoCollider_F.myScript.ScoreInGame * 2).ToString ();
			PlayerPrefs.SetInt(MyGameprefs.TotalScore,DinoCollider_F.myScript.ScoreInGame + PlayerPrefs.GetInt(MyGameprefs.TotalScore));
				}
				Text_TotalScore.text = ""+PlayerPrefs.GetInt(MyGameprefs.TotalScore);
				UpdateCoins ();
				}

#endregion

#region GameState
		/*E_STATE*/
		public enum e_GAMESTATE
		{
			None,
			Ingame,
			Pause,
			Life,
			LevelFail,
			LevelComplete
		}

#endregion
}
