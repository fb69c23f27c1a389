/*
 * Drives the in-game HUD and popups for the city- and forest-themed levels. It scales the HUD text
 * to the screen width and polls the mouse button each frame. It hit-tests each press and release
 * against GUITexture screen rects to run pause, resume, retry, home, task-panel, target-panel and
 * exit actions. Other scripts reach it through the static myScript and call GameOn,
 * LevelCompleteIn, LevelFailIn, LevelFailPopUp and TimesUpIn at game events; these fade out
 * controls, hide HUD panels, play sounds and hand the outcome to GameManager. Time.timeScale is
 * the shared pause switch, and the loaded scene name picks between the City and Forest task and
 * dino scripts.
 */
using UnityEngine;
public class PlayArea : MonoBehaviour
{
		/// <summary>
		/// Static handle assigned in Awake; if two instances awake, the later one overwrites it.
		/// </summary>
		public static PlayArea myScript;
		public GUIText Text_Time;
		public GUIText Text_Score;
		public GUIText Text_TargetCount;
		public GUIText Text_TargetDone;
		public GUITexture PausePanel;
		public GUITexture TtlPause;
		public GUITexture Btn_Pause;
		public GUITexture Btn_Resume;
		public GUITexture Btn_Retry;
		public GUITexture Btn_Home;
		public GUITexture Btn_Mg;
		public GUITexture Btn_JoyStic1;
		public GUITexture Btn_JoyStic2;
		public GUITexture Btn_JoyStic3;
		public GUITexture Btn_JoyStic4;
		public GUITexture Btn_Jump;
	
		public GUITexture BlackPNG;
	
		public GUITexture TimePanel;
		public GUITexture ScorePanel;
		public GUITexture TargetPanel;
		public GUITexture Btn_Target;
		public Texture Btn_Target1;
		public Texture Btn_Target2;
		public GUIText Text_Score_Lc;
		public GUIText Text_Total_Lc;
		public GUITexture Btn_Cam;
		public GUITexture Ttl_Lf;
		public GUITexture Panel_Lf;
		public GUITexture StarsAll;
		public GUITexture Btn_Retry_LF;
		public GUITexture Btn_Home_LF;
		public GUITexture Btn_Mg_LF;
		public GUITexture PopUpLevelFail;
		/// <summary>
		/// Press latches for the level-fail buttons: set on press in ButtonEventDown, read and
		/// cleared on release in ButtonEventUp, so an action fires only when both press and release
		/// land on the same button.
		/// </summary>
		bool Is_Btn_Retry_LF;
		bool Is_Btn_Home_LF;
		bool Is_Btn_Mg_LF;
		public GameObject MissionsTask;
		public GUITexture Panel_Task;
		/// <summary>
		/// Set when a press lands on Panel_Task; ButtonEventUp requires it before acting and clears
		/// it on every release.
		/// </summary>
		public bool Is_Panel_Task;
		/// <summary>
		/// Gates the pause button; it becomes true in GameOn or when the task panel is dismissed in
		/// ButtonEventUp.
		/// </summary>
		public bool Is_GameStarted;
		public GUITexture Ttl_TimesUp;
		public GameObject Sound_TimeUp;
		public GameObject Sound_LevelComp;
		public GameObject Sound_LevelComp1;
		public GameObject Sound_LevelComp2;
		public GameObject Sound_LevelFail;

		/// <summary>
		/// Read from PlayerPrefs in Start; a value of 1 hides the target UI.
		/// </summary>
		private float gameMode;
		public GameObject TargetPanelNew;
		public GUITexture TargetBtnHelp;
		public GUIText TargetBtnHelp_Text;

		public GameObject ExitPopUp;
		public GUITexture Btn_YesExit;
		public GUITexture Btn_NoExit;

		public GUIText Help1_Text1;
		public GUIText Help1_Text2;
		public GUIText Intro_Text;

		public GameObject MoreGames;

		/// <summary>
		/// Whether the target panel is slid up; each tap on Btn_Target flips it and picks the
		/// matching y positions and texture.
		/// </summary>
		bool Is_Up;

		public GameObject Text_Congo;

		/// <summary>
		/// Running start delay for the staggered level-fail tweens, reset to 0 on each
		/// LevelFailPopUp call.
		/// </summary>
		private float delay;

		private void Awake ()
		{
				myScript = this;
				// LevelCompleteIn and LevelFailIn switch this music source off, so it is switched
				// back on here if it is disabled when the scene starts.
				if (!GameObject.Find ("Sound_PlayArea").GetComponent<AudioSource> ().enabled) {
						GameObject.Find ("Sound_PlayArea").GetComponent<AudioSource> ().enabled = true;
				}
		}

		void Start ()
		{
				// Sizes use integer division of the screen width: on a 1280-pixel screen, time and
				// score get 32 and the target texts get 42 (1280 / 30 = 42.67, truncated).
				Text_Time.fontSize = Screen.width / 40;
				Text_Score.fontSize = Screen.width / 40;
				Text_TargetCount.fontSize = Screen.width / 30;
				Text_TargetDone.fontSize = Screen.width / 30;
		
				// This test reads gameMode from GameTimerHandler, not the local field, which is
				// loaded from PlayerPrefs a few lines below.
				if (GameTimerHandler.myScript.gameMode == 1) {
						iTween.FadeTo (Btn_JoyStic1.gameObject, iTween.Hash ("alpha", .75, "time", .2, "delay", .5, "easetype", iTween.EaseType.linear));
						iTween.FadeTo (Btn_JoyStic2.gameObject, iTween.Hash ("alpha", .75, "time", .2, "delay", .5, "easetype", iTween.EaseType.linear));
				}
		
				// In game mode 1 the target panel, texts and button are hidden. Deactivating
				// Btn_Target also makes the tap handler ignore it, because that handler checks
				// activeInHierarchy.
				gameMode = PlayerPrefs.GetInt (MyGameprefs.GameMode);
				if (gameMode == 1) {
						TargetPanel.enabled = false;
						Text_TargetCount.text = string.Empty;
						Text_TargetDone.text = string.Empty;
						Text_TargetCount.enabled = false;
						Btn_Target.gameObject.SetActive (false);
				}
				// One entry per Unity layer (32 in all); a 0 entry leaves that layer at the
				// camera's far clip plane, so only layers 10 to 12 are culled beyond 50 units.
				float[] cullDistances=new float[32];
				cullDistances [10] = 50;
				cullDistances [11] = 50;
				cullDistances [12] = 50;

				Camera.main.layerCullDistances = cullDistances;
				
				// The label text comes from a languageSetup lookup by key; the null checks let a
				// scene omit these labels.
				if (TargetBtnHelp_Text != null)
					TargetBtnHelp_Text.text = languageSetup.myScript.getTxtFromXml ("taparrow");

				// Both the target tap and the task-panel release store "true" once the hint has
				// been handled, so on later starts the label stays fully transparent.
				if (PlayerPrefs.GetString (MyGameprefs.Is_TargetHelpNeed) == "true" && TargetBtnHelp_Text != null) {
						TargetBtnHelp_Text.color = new Color (0, 0, 0, 0);
				}

				if (Help1_Text1 != null && Help1_Text2 != null) {
						Help1_Text1.text = languageSetup.myScript.getTxtFromXml ("helpmove");
						Help1_Text2.text = languageSetup.myScript.getTxtFromXml ("helpjump");
				}

				if (Intro_Text != null) {
						Intro_Text.text = "Ever wondered what a dinosaur would do in 2017?\nTake a short intro to know a dinosaur's first steps in 2017.\nThis is just the beginning!\nMany more adventures await you in this city!!\nTip : Cause destruction to earn points!";
				}

				if (Text_Congo != null) {
						Text_Congo.GetComponent<GUIText> ().text = "Good! You've taken baby steps!\nKeep playing to explore other dinosaurs,\nthemes and many more deadly challenges.";
						Text_Congo.GetComponent<GUIText> ().text = languageSetup.myScript.getTxtFromXml ("afterintro");
				}
		}
	
		void Update ()
		{
				// Input is ignored while the rating popup is open; on touch devices, Unity reports
				// a single touch as mouse button 0 by default.
				if (!GUIRatePopUP.Is_PopUpon) {
						if (Input.GetMouseButtonDown (0)) {
								ButtonEventDown (Input.mousePosition);
						}

						if (Input.GetMouseButtonUp (0)) {
								ButtonEventUp (Input.mousePosition);
						}
				}
			
				// Refreshed every frame as done over total, for example "3 / 10"; any scene other
				// than 1_CityTheme reads ForestTaskScript, so that script's myScript must exist
				// there.
				if (Application.loadedLevelName == "1_CityTheme") {
						Text_TargetCount.text = string.Empty + CityTaskScript.myScript.TargetCountDone + " / " + CityTaskScript.myScript.TargetCount;
				} else {
						Text_TargetCount.text = string.Empty + ForestTaskScript.myScript.TargetCountDone + " / " + ForestTaskScript.myScript.TargetCount;
				}
		}

		/// <summary>
		/// Each button is tested on its own with no else, so overlapping rects can fire several
		/// actions from one press. The pause, resume, retry and home buttons act only at alpha 0.5
		/// or more, so once LevelCompleteIn or LevelFailIn fades them to 0 they ignore taps.
		/// </summary>
		void ButtonEventDown (Vector3 Pos)
		{
				// While the help popup is displayed, every press is dropped.
				if (HelpPopUp._helpIsDisplayed)
						return;
				
				if (Btn_Pause.GetScreenRect ().Contains (Pos) && Is_GameStarted) {
						if (Btn_Pause.color.a >= 0.5f) {
								GameManager._instance.m_GameState = GameManager.e_GAMESTATE.Pause;
								PauseIn ();
								// The freeze is deferred one second, so anything Call_Pause starts
								// can run before timeScale reaches 0; Resume cancels it if tapped
								// sooner.
								Invoke ("TimeOff", 1.0F);
						}
				}
				if (Btn_Resume.GetScreenRect ().Contains (Pos)) {
						if (Btn_Resume.color.a >= 0.5f) {
								// Time.timeScale is global and survives scene loads, so it is
								// reset to 1 before resuming or leaving the scene, and a freeze
								// still scheduled by the pause tap is called off.
								Time.timeScale = 1;
								CancelInvoke ("TimeOff");
								PauseOut ();
						}
				}
				if (Btn_Retry.GetScreenRect ().Contains (Pos)) {
						if (Btn_Retry.color.a >= 0.5f) {
								Time.timeScale = 1;
								// Retry reloads the current scene through the Loading scene, which
								// reads LoadingManager.SceneName.
								LoadingManager.SceneName = Application.loadedLevelName;
								Application.LoadLevel ("Loading");
						}
				}
				if (Btn_Home.GetScreenRect ().Contains (Pos)) {
						if (Btn_Home.color.a >= 0.5f) {
								Time.timeScale = 1;
				
								// FromGame is set to "false" here, while the level-fail retry
								// button stores "LF" instead.
								PlayerPrefs.SetString (MyGameprefs.FromGame, "false");
								LoadingManager.SceneName = "Menu_New";
								Application.LoadLevel ("Loading");
						}
				}
		
				// Only records the press; the task panel is acted on in ButtonEventUp.
				if (Panel_Task.GetScreenRect ().Contains (Pos)) {
						Is_Panel_Task = true;
				}	
		
				// Level-fail buttons dim to alpha 0.2 while held; ButtonEventUp restores them to
				// 0.5.
				if (Btn_Retry_LF.GetScreenRect ().Contains (Pos)) {
						Is_Btn_Retry_LF = true;
						Btn_Retry_LF.color = new Color (0.5f, 0.5f, 0.5f, 0.2f);
				}
				if (Btn_Home_LF.GetScreenRect ().Contains (Pos)) {
						Is_Btn_Home_LF = true;
						Btn_Home_LF.color = new Color (0.5f, 0.5f, 0.5f, 0.2f);
				}

				// Sliding up moves TargetPanelNew to local y 0 and the button to 0.78; sliding
				// down returns them to 0.2 and 0.92. Either tap hides the hint and stores
				// Is_TargetHelpNeed as "true", so Start and ButtonEventUp will not show it again.
				if (Btn_Target.GetScreenRect ().Contains (Pos) && Btn_Target.gameObject.activeInHierarchy) {
						if (!Is_Up) {
								iTween.MoveTo (TargetPanelNew, iTween.Hash ("y", 0, "time", 0.5f, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeInOutSine));  
								iTween.MoveTo (Btn_Target.gameObject, iTween.Hash ("y", .78, "time", 0.5f, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeInOutSine));
								Btn_Target.texture = Btn_Target2;
								Is_Up = true;
						} else {
								iTween.MoveTo (TargetPanelNew, iTween.Hash ("y", 0.2, "time", 0.5f, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeInOutSine));  
								iTween.MoveTo (Btn_Target.gameObject, iTween.Hash ("y", .92, "time", 0.5f, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeInOutSine));
								Btn_Target.texture = Btn_Target1;
								Is_Up = false;
						}
						TargetBtnHelp.color = new Color (.5f, .5f, .5f, 0);
						if (TargetBtnHelp_Text != null)
								TargetBtnHelp_Text.color = new Color (0f, 0f, 0f, 0f);

						PlayerPrefs.SetString (MyGameprefs.Is_TargetHelpNeed, "true");
				}

				// Yes zeroes GameTimerHandler's level-complete timer after closing the popup,
				// while No only closes it; both restore timeScale to 1 through ExitPopUp_Out.
				if (Btn_YesExit.GetScreenRect ().Contains (Pos)) {
						ExitPopUp_Out ();
						GameTimerHandler.myScript.mf_LevelCompleteTimer = 0.0f;
				}
				if (Btn_NoExit.GetScreenRect ().Contains (Pos)) {
						ExitPopUp_Out ();
				}
		
		}

		/// <summary>
		/// Moves the popup to position 0, 0, 0 and freezes time; ExitPopUp_Out undoes both by
		/// moving it to x -1.5 and restoring timeScale to 1.
		/// </summary>
		public void ExitPopUp_In ()
		{
				ExitPopUp.transform.position = new Vector3 (0, 0, 0);
				Time.timeScale = 0;
		}

		public void ExitPopUp_Out ()
		{
				ExitPopUp.transform.position = new Vector3 (-1.5f, 0, 0);
				Time.timeScale = 1;
		}
	
		/// <summary>
		/// Unfreezes time, enables the pause button and dismisses the task panel for the current
		/// theme. It fades the first two joysticks to alpha 0.75 after 0.5 seconds. The "total / "
		/// text it writes is replaced by Update on the next frame.
		/// </summary>
		public void GameOn ()
		{
				Time.timeScale = 1;
				Is_GameStarted = true;
		
				if (Application.loadedLevelName == "1_CityTheme") {
						MissionsTask.GetComponent<CityTaskScript> ().TaskOut ();
				} else if (Application.loadedLevelName == "2_ForestTheme") {
						MissionsTask.GetComponent<ForestTaskScript> ().TaskOut ();
				}
		
				iTween.FadeTo (Btn_JoyStic1.gameObject, iTween.Hash ("alpha", .75, "time", .2, "delay", .5, "easetype", iTween.EaseType.linear));
				iTween.FadeTo (Btn_JoyStic2.gameObject, iTween.Hash ("alpha", .75, "time", .2, "delay", .5, "easetype", iTween.EaseType.linear));
				
				if (Application.loadedLevelName == "1_CityTheme") {
						Text_TargetCount.text = string.Empty + CityTaskScript.myScript.TargetCount + " / ";
				} else if (Application.loadedLevelName == "2_ForestTheme") {
						Text_TargetCount.text = string.Empty + ForestTaskScript.myScript.TargetCount + " / ";
				}
				print ("Game On");
		}

		/// <summary>
		/// The task-panel block repeats GameOn's steps, but only when the press also started on the
		/// panel, the panel is active and the stored game mode is not 1.
		/// </summary>
		void ButtonEventUp (Vector3 Pos)
		{
				if (HelpPopUp._helpIsDisplayed)
						return;
				
				if (Panel_Task.GetScreenRect ().Contains (Pos) && Is_Panel_Task && Panel_Task.gameObject.activeInHierarchy && PlayerPrefs.GetInt (MyGameprefs.GameMode) != 1) {
						// The hint shows once when the flag is "false", which is then flipped to
						// "true"; it also shows whenever the Is_GameNew key is absent, whatever
						// the flag.
						if (PlayerPrefs.GetString (MyGameprefs.Is_TargetHelpNeed) == "false") {
								TargetBtnHelp.color = new Color (.5f, .5f, .5f, .5f);
								if (TargetBtnHelp_Text != null)
										TargetBtnHelp_Text.color = new Color (1, 1, 1, 1);
								PlayerPrefs.SetString (MyGameprefs.Is_TargetHelpNeed, "true");
						}
						if (!PlayerPrefs.HasKey (MyGameprefs.Is_GameNew)) {
								TargetBtnHelp.color = new Color (.5f, .5f, .5f, .5f);
								if (TargetBtnHelp_Text != null)
										TargetBtnHelp_Text.color = new Color (1, 1, 1, 1);
								
						}
			
						if (!HelpPopUp._helpIsDisplayed) {
								Time.timeScale = 1;
								Is_GameStarted = true;
				
								if (Application.loadedLevelName == "1_CityTheme") {
										MissionsTask.GetComponent<CityTaskScript> ().TaskOut ();
								} else if (Application.loadedLevelName == "2_ForestTheme") {
										MissionsTask.GetComponent<ForestTaskScript> ().TaskOut ();
								}
				
								iTween.FadeTo (Btn_JoyStic1.gameObject, iTween.Hash ("alpha", .75, "time", .2, "delay", .5, "easetype", iTween.EaseType.linear));
								iTween.FadeTo (Btn_JoyStic2.gameObject, iTween.Hash ("alpha", .75, "time", .2, "delay", .5, "easetype", iTween.EaseType.linear));
						}
						if (Application.loadedLevelName == "1_CityTheme") {
								Text_TargetCount.text = string.Empty + CityTaskScript.myScript.TargetCount + " / ";
						} else if (Application.loadedLevelName == "2_ForestTheme") {
								Text_TargetCount.text = string.Empty + ForestTaskScript.myScript.TargetCount + " / ";
						}
				}
				// Cleared on every release, so a later release cannot dismiss the panel without a
				// fresh press on it.
				Is_Panel_Task = false;

		
				// Both buttons load Menu_New through Loading; retry differs only in storing
				// FromGame as "LF" first.
				if (Btn_Retry_LF.GetScreenRect ().Contains (Pos) && Is_Btn_Retry_LF) {
						PlayerPrefs.SetString (MyGameprefs.FromGame, "LF");
						LoadingManager.SceneName = "Menu_New";
						Application.LoadLevel ("Loading");
				}
				if (Btn_Home_LF.GetScreenRect ().Contains (Pos) && Is_Btn_Home_LF) {
						LoadingManager.SceneName = "Menu_New";
						Application.LoadLevel ("Loading");
				}
		
		
				// The latches and tints reset on every release, whether or not an action fired.
				Is_Btn_Retry_LF = false;
				Btn_Retry_LF.color = new Color (0.5f, 0.5f, 0.5f, .5f);
		
				Is_Btn_Home_LF = false;
				Btn_Home_LF.color = new Color (0.5f, 0.5f, 0.5f, .5f);
		}
		void PauseIn ()
		{
				GameManager._instance.Call_Pause ();
		}
		void PauseOut ()
		{
		}
		/// <summary>
		/// Invoked by name from the pause tap and cancelled by the same name in resume, so renaming
		/// it needs both strings changed.
		/// </summary>
		void TimeOff ()
		{
				Time.timeScale = 0;
		}
		/// <summary>
		/// Mutes the music, plays the win sound and idles the dino for the theme. It fades the
		/// controls to 0, slides the target panel down and hides the HUD. It then reports to
		/// GameManager and updates the unlocked-level count.
		/// </summary>
		public void LevelCompleteIn ()
		{
				if (GameObject.Find ("Sound_PlayArea").GetComponent<AudioSource> ().enabled) {
						GameObject.Find ("Sound_PlayArea").GetComponent<AudioSource> ().enabled = false;
				}
				Sound_LevelComp.GetComponent<AudioSource> ().Play ();

				if (Application.loadedLevelName == "1_CityTheme") {
						DinoController.myScript.MakeIdle ();
				} else {
						DinoCtrl_F.myScript.MakeIdle ();
				}

				iTween.FadeTo (Btn_Pause.gameObject, iTween.Hash ("alpha", 0, "time", .2, "delay", 0, "easetype", iTween.EaseType.linear));
				iTween.FadeTo (Btn_Target.gameObject, iTween.Hash ("alpha", 0, "time", .2, "delay", 0, "easetype", iTween.EaseType.linear));
				iTween.FadeTo (Btn_JoyStic1.gameObject, iTween.Hash ("alpha", 0, "time", .2, "delay", 0, "easetype", iTween.EaseType.linear));
				iTween.FadeTo (Btn_JoyStic2.gameObject, iTween.Hash ("alpha", 0, "time", .2, "delay", 0, "easetype", iTween.EaseType.linear));
				iTween.FadeTo (Btn_JoyStic3.gameObject, iTween.Hash ("alpha", 0, "time", .2, "delay", 0, "easetype", iTween.EaseType.linear));
				iTween.FadeTo (Btn_JoyStic4.gameObject, iTween.Hash ("alpha", 0, "time", .2, "delay", 0, "easetype", iTween.EaseType.linear));
				iTween.FadeTo (Btn_Cam.gameObject, iTween.Hash ("alpha", 0, "time", .2, "delay", 0, "easetype", iTween.EaseType.linear));
				iTween.MoveTo (TargetPanelNew, iTween.Hash ("y", 0.2, "time", 0.5f, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeInOutSine));  

				// Only the first two joysticks are deactivated; the third and fourth are faded but
				// stay active.
				Btn_JoyStic1.gameObject.SetActive (false);
				Btn_JoyStic2.gameObject.SetActive (false);

				TimePanel.enabled = false;
				ScorePanel.enabled = false;
				TargetPanel.enabled = false;

				Text_Time.enabled = false;
				Text_Score.enabled = false;
				Text_TargetCount.enabled = false;
				Text_TargetDone.enabled = false;

		

				GameManager._instance.Call_LC ();
		
				// Runs after Call_LC, so it uses the task script's CurrentLevel as it stands at
				// that point.
				CheckUnLocks ();
				TargetBtnHelp.color = new Color (.5f, .5f, .5f, 0);
				if (TargetBtnHelp_Text != null)
						TargetBtnHelp_Text.color = new Color (0f, 0f, 0f, 0f);
		
		}
		void levelCompleteAdd ()
		{
		}
		void levelFailAdd ()
		{
		}

		/// <summary>
		/// Repeats LevelCompleteIn's teardown with the fail sound, a fade-in of PopUpLevelFail, a
		/// faster 0.25-second panel slide and Call_LF. It does not check unlocks.
		/// </summary>
		public void LevelFailIn ()
		{
				if (GameObject.Find ("Sound_PlayArea").GetComponent<AudioSource> ().enabled) {
						GameObject.Find ("Sound_PlayArea").GetComponent<AudioSource> ().enabled = false;
				}
				Sound_LevelFail.GetComponent<AudioSource> ().Play ();
				if (Application.loadedLevelName == "1_CityTheme") {

						DinoController.myScript.MakeIdle ();

				} else {
						DinoCtrl_F.myScript.MakeIdle ();
				}

				TargetBtnHelp.color = new Color (.5f, .5f, .5f, 0);
				if (TargetBtnHelp_Text != null)
						TargetBtnHelp_Text.color = new Color (0f, 0f, 0f, 0f);
		
				iTween.FadeTo (PopUpLevelFail.gameObject, iTween.Hash ("alpha", 1, "time", .2, "delay", 0, "easetype", iTween.EaseType.linear));
				iTween.FadeTo (Btn_Pause.gameObject, iTween.Hash ("alpha", 0, "time", .2, "delay", 0, "easetype", iTween.EaseType.linear));
				iTween.FadeTo (Btn_Target.gameObject, iTween.Hash ("alpha", 0, "time", .2, "delay", 0, "easetype", iTween.EaseType.linear));
				iTween.FadeTo (Btn_JoyStic1.gameObject, iTween.Hash ("alpha", 0, "time", .2, "delay", 0, "easetype", iTween.EaseType.linear));
				iTween.FadeTo (Btn_JoyStic2.gameObject, iTween.Hash ("alpha", 0, "time", .2, "delay", 0, "easetype", iTween.EaseType.linear));
				iTween.FadeTo (Btn_JoyStic3.gameObject, iTween.Hash ("alpha", 0, "time", .2, "delay", 0, "easetype", iTween.EaseType.linear));
				iTween.FadeTo (Btn_JoyStic4.gameObject, iTween.Hash ("alpha", 0, "time", .2, "delay", 0, "easetype", iTween.EaseType.linear));
				iTween.FadeTo (Btn_Cam.gameObject, iTween.Hash ("alpha", 0, "time", .2, "delay", 0, "easetype", iTween.EaseType.linear));
				iTween.MoveTo (TargetPanelNew, iTween.Hash ("y", 0.2, "time", 0.25f, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeInOutSine));  
		
				Btn_JoyStic1.gameObject.SetActive (false);
				Btn_JoyStic2.gameObject.SetActive (false);

				TimePanel.enabled = false;
				ScorePanel.enabled = false;
				TargetPanel.enabled = false;

				Text_Time.enabled = false;
				Text_Score.enabled = false;
				Text_TargetCount.enabled = false;
				Text_TargetDone.enabled = false;
		
				GameManager._instance.Call_LF ();
				print ("---- MY Coins:::: " + PlayerPrefs.GetInt (MyGameprefs.TotalScore));

				TargetBtnHelp.color = new Color (.5f, .5f, .5f, 0);
				if (TargetBtnHelp_Text != null)
						TargetBtnHelp_Text.color = new Color (0f, 0f, 0f, 0f);
		}
		/// <summary>
		/// Each step starts 0.4 seconds after the previous one: the panel fades at 0, the title
		/// moves at 0.4, the stars fade at 0.8, and the three buttons move together to y 0.23 at
		/// 1.2. Each tween lasts 0.35 seconds, so it ends before the next begins. MoreGames is
		/// activated at once rather than after the sequence.
		/// </summary>
		public void LevelFailPopUp ()
		{
		
				Sound_LevelComp1.GetComponent<AudioSource> ().Play ();
				Sound_LevelComp2.GetComponent<AudioSource> ().Play ();
				print ("Level Fail Popup");
				delay = 0;
		
				iTween.FadeTo (BlackPNG.gameObject, iTween.Hash ("alpha", 0, "time", .2, "delay", 0, "easetype", iTween.EaseType.linear));
		
				iTween.FadeTo (Panel_Lf.gameObject, iTween.Hash ("alpha", 1, "time", 0.35, "delay", delay, "easetype", iTween.EaseType.easeInOutExpo));
				delay += .4f;
				iTween.MoveTo (Ttl_Lf.gameObject, iTween.Hash ("y", .58, "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeInOutExpo));
				delay += .4f;
				iTween.FadeTo (StarsAll.gameObject, iTween.Hash ("alpha", 1, "time", 0.35, "delay", delay, "easetype", iTween.EaseType.easeInOutExpo));
				delay += .4f;
				iTween.MoveTo (Btn_Home_LF.gameObject, iTween.Hash ("y", .23, "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeInOutExpo));
				iTween.MoveTo (Btn_Retry_LF.gameObject, iTween.Hash ("y", .23, "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeInOutExpo));
				iTween.MoveTo (Btn_Mg_LF.gameObject, iTween.Hash ("y", .23, "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeInOutExpo));
		
				MoreGames.SetActive (true);

		}
		/// <summary>
		/// Plays the time-up sound and hands the rest to GameManager.Call_Life.
		/// </summary>
		public void TimesUpIn ()
		{
				Sound_TimeUp.GetComponent<AudioSource> ().Play ();
				GameManager._instance.Call_Life ();
		}
	
		/// <summary>
		/// Raises the unlock count only when the current level has reached it. For example, with
		/// CurrentLevel 5 and UnLckLevels1 at 5, the count becomes Current1Level + 1, while
		/// replaying level 3 leaves it unchanged. The new value comes from the Current1Level pref,
		/// not CurrentLevel, so the two must agree; the forest branch uses UnLckLevels2 and
		/// Current2Level.
		/// </summary>
		void CheckUnLocks ()
		{

				if (Application.loadedLevelName == "1_CityTheme") {
						if (CityTaskScript.myScript.CurrentLevel >= PlayerPrefs.GetInt (MyGameprefs.UnLckLevels1)) {
								PlayerPrefs.SetInt (MyGameprefs.UnLckLevels1, PlayerPrefs.GetInt (MyGameprefs.Current1Level) + 1);
								print ("CheckUnLocks " + CityTaskScript.myScript.CurrentLevel);  
								print ("Unlocked in city " + PlayerPrefs.GetInt (MyGameprefs.UnLckLevels1));
						}
				} else {
						if (ForestTaskScript.myScript.CurrentLevel >= PlayerPrefs.GetInt (MyGameprefs.UnLckLevels2)) {
								PlayerPrefs.SetInt (MyGameprefs.UnLckLevels2, PlayerPrefs.GetInt (MyGameprefs.Current2Level) + 1);
								print ("CheckUnLocks " + ForestTaskScript.myScript.CurrentLevel);  
						}
				}
		
		}
		void Check_UnLckAllPopUps ()
		{
				if (Application.loadedLevelName == "1_CityTheme") {
						if (CityTaskScript.myScript.CurrentLevel == 3 || CityTaskScript.myScript.CurrentLevel == 6 || CityTaskScript.myScript.CurrentLevel == 9 || CityTaskScript.myScript.CurrentLevel == 14) {
								if (PlayerPrefs.GetInt (MyGameprefs.UnLckLevels1) > 24 && PlayerPrefs.GetInt (MyGameprefs.UnLckLevels2) <= 9) {
								}
						}
						if (CityTaskScript.myScript.CurrentLevel == 4 || CityTaskScript.myScript.CurrentLevel == 7 || CityTaskScript.myScript.CurrentLevel == 11 || CityTaskScript.myScript.CurrentLevel == 15 || CityTaskScript.myScript.CurrentLevel == 19 || CityTaskScript.myScript.CurrentLevel == 23) {
								if (PlayerPrefs.GetString (MyGameprefs.UnLckDino2) == "false" || PlayerPrefs.GetString (MyGameprefs.UnLckDino3) == "false" || PlayerPrefs.GetString (MyGameprefs.UnLckDino4) == "false" || PlayerPrefs.GetString (MyGameprefs.UnLckDino5) == "false") {
								}
						}
						if (CityTaskScript.myScript.CurrentLevel == 2 || CityTaskScript.myScript.CurrentLevel == 5 || CityTaskScript.myScript.CurrentLevel == 10) {
								if (PlayerPrefs.GetString (MyGameprefs.Is_RateDone) == "false") {
								}
						}
				}
				if (Application.loadedLevelName == "2_ForestTheme") {
						if (ForestTaskScript.myScript.CurrentLevel == 3) {
								if (PlayerPrefs.GetInt (MyGameprefs.UnLckLevels1) > 24 && PlayerPrefs.GetInt (MyGameprefs.UnLckLevels2) <= 9) {
								}
						}
						if (ForestTaskScript.myScript.CurrentLevel == 4) {
								if (PlayerPrefs.GetString (MyGameprefs.UnLckDino2) == "false" || PlayerPrefs.GetString (MyGameprefs.UnLckDino3) == "false" || PlayerPrefs.GetString (MyGameprefs.UnLckDino4) == "false" || PlayerPrefs.GetString (MyGameprefs.UnLckDino5) == "false") {
								}
						}
						if (ForestTaskScript.myScript.CurrentLevel == 6) {
								if (PlayerPrefs.GetInt (MyGameprefs.UnLckLevels1) > 24 && PlayerPrefs.GetInt (MyGameprefs.UnLckLevels2) <= 9) {
								}
						}
						if (ForestTaskScript.myScript.CurrentLevel == 7) {
								if (PlayerPrefs.GetString (MyGameprefs.UnLckDino2) == "false" || PlayerPrefs.GetString (MyGameprefs.UnLckDino3) == "false" || PlayerPrefs.GetString (MyGameprefs.UnLckDino4) == "false" || PlayerPrefs.GetString (MyGameprefs.UnLckDino5) == "false") {
								}
						}
						if (ForestTaskScript.myScript.CurrentLevel == 9) {
								if (PlayerPrefs.GetInt (MyGameprefs.UnLckLevels1) > 24 && PlayerPrefs.GetInt (MyGameprefs.UnLckLevels2) <= 9) {
								}
						}
						if (ForestTaskScript.myScript.CurrentLevel == 2 || ForestTaskScript.myScript.CurrentLevel == 5 || ForestTaskScript.myScript.CurrentLevel == 10) {
								if (PlayerPrefs.GetString (MyGameprefs.Is_RateDone) == "false") {
								}
						}
				}
		}
}
