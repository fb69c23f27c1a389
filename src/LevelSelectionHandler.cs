/*
 * Shows the lock state of two level lists, one per theme, and scrolls each list to its highest
 * unlocked level. It starts an unlocked level when tapped and hides the unlock-all buttons once
 * everything is unlocked. Unlock counts come from PlayerPrefs, are seeded to 1 in Awake, and are
 * cached in Start before the grid, buttons and scroll position are set from them.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelSelectionHandler : MonoBehaviour {

#region Reference Variable declaration

		public static LevelSelectionHandler _instance;
		/*Level Objs*/
		[Header("Level Obj's")]
		public GameObject[] mg_T1Levels;
		public GameObject[] mg_T2Levels;
		public Sprite[] LevelLockState;

		/// <summary>
		/// These are one-based counts, and each must lie between 1 and the length of its array.
		/// </summary>
		[HideInInspector]public int mi_T1UnlockedLevels,mi_T2UnlockedLevels;

		/*UnLock Btns*/
		[Header("Unlock Btns")]
		public GameObject[] mg_BtnUnlockall;
		public GameObject mg_UnlockAllDinos;
		public GameObject mg_AllUnlock;

		/*Scroll*/
		[Header("Scroll Contents")]
		public ScrollRect _scrRect1;
		public ScrollRect _scrRect2;
		public RectTransform _T1contentRect,_T2contentRect;

		public static bool Is_AllLevels,Is_AllDinos;
#endregion

#region Primary Part

				void Awake(){
						_instance = this;
						if (!PlayerPrefs.HasKey(MyGameprefs.UnLckLevels1)) {
								PlayerPrefs.SetInt(MyGameprefs.UnLckLevels1,1);
						}
			
						if (!PlayerPrefs.HasKey(MyGameprefs.UnLckLevels2)) {
								PlayerPrefs.SetInt(MyGameprefs.UnLckLevels2,1);
						}
						}

		void Start () {
			mi_T1UnlockedLevels = PlayerPrefs.GetInt (MyGameprefs.UnLckLevels1);
			mi_T2UnlockedLevels = PlayerPrefs.GetInt (MyGameprefs.UnLckLevels2);
			Check_LevelLocks ();
						Check_UnlockBtnVisibility ();
						Set_LevelPosition ();
				}

		private void Set_LevelPosition()
		{
				// Layout is forced first so the level objects have current positions. Each content
				// rect is then shifted by the target level's offset from the scroll rect: with the
				// content at 0 and the level 600 units right of the scroll rect's origin, the
				// content moves to -600 and brings that level to the origin.
				Canvas.ForceUpdateCanvases ();
						//Set Level position to the Unlocked One
						_T1contentRect.anchoredPosition = (Vector2)_scrRect1.transform.InverseTransformPoint (_T1contentRect.position)
								                                - (Vector2)_scrRect1.transform.InverseTransformPoint (mg_T1Levels [mi_T1UnlockedLevels - 1].transform.position);
						// The count minus 1 is the index, so a count of 1 targets the first level.
						_T2contentRect.anchoredPosition = (Vector2)_scrRect2.transform.InverseTransformPoint (_T2contentRect.position)
								                                - (Vector2)_scrRect2.transform.InverseTransformPoint (mg_T2Levels [mi_T2UnlockedLevels - 1].transform.position);
		}

		private void Check_LevelLocks()
		{
				// Every level is first drawn locked, with sprite 0 and its label hidden, and then
				// the first N levels are redrawn with sprite 1 and the label shown.
				for (int i=0; i<mg_T1Levels.Length; i++) {
						mg_T1Levels [i].GetComponent<Image> ().sprite = LevelLockState [0];
						mg_T1Levels [i].GetComponentInChildren<Text>().enabled = false;
				}
				for (int i=0; i<mi_T1UnlockedLevels; i++) {
						mg_T1Levels [i].GetComponent<Image> ().sprite = LevelLockState [1];
						mg_T1Levels [i].GetComponentInChildren<Text>().enabled = true;
				}

				for (int i=0; i<mg_T2Levels.Length; i++) {
						mg_T2Levels [i].GetComponent<Image> ().sprite = LevelLockState [0];
						mg_T2Levels [i].GetComponentInChildren<Text>().enabled = false;
				}
				for (int i=0; i<mi_T2UnlockedLevels; i++) {
						mg_T2Levels [i].GetComponent<Image> ().sprite = LevelLockState [1];
						mg_T2Levels [i].GetComponentInChildren<Text>().enabled = true;
				}
		}

#endregion

#region Button Act
		public void Btn_T1LevelClick (int _num)
		{
				if (SoundManager._instance) {
						SoundManager._instance.Sound_Btn.Play();
				}
				// _num is one-based like the count, so with 3 unlocked, levels 1 to 3 start and
				// level 4 only logs.
				if (_num <= PlayerPrefs.GetInt (MyGameprefs.UnLckLevels1)) {
						Debug.Log ("---- This is Unlocked Level : " + _num);
						// The theme and level are saved before loading, and GameManager reads them
						// in the level scene.
						PlayerPrefs.SetInt (MyGameprefs.SelecteTheme, 1);
						PlayerPrefs.SetInt (MyGameprefs.Current1Level, _num);
						SceneManager.LoadScene ("Loading");
						LoadingManager.SceneName = "Upgrade";
				} else {
						Debug.Log ("---- This is Locked Level : " + _num); 
				}

		}

		public void Btn_T2LevelClick (int _num)
		{
				if (SoundManager._instance) {
						SoundManager._instance.Sound_Btn.Play();
				}
				if (_num <= PlayerPrefs.GetInt (MyGameprefs.UnLckLevels2)) {
						Debug.Log ("---- This is Unlocked Level : " + _num);
						PlayerPrefs.SetInt (MyGameprefs.SelecteTheme, 2);
						PlayerPrefs.SetInt (MyGameprefs.Current2Level, _num);
						SceneManager.LoadScene ("Loading");
						LoadingManager.SceneName = "Upgrade";
				} else {
						Debug.Log ("---- This is Locked Level: " + _num); 
				}

		}

	public void Check_UnlockBtnVisibility ()
		{
		if (PlayerPrefs.GetInt(MyGameprefs.UnLckLevels1) == 25 && PlayerPrefs.GetInt(MyGameprefs.UnLckLevels2) == 10) {
						for (int i=0; i<mg_BtnUnlockall.Length; i++) {
								mg_BtnUnlockall [i].SetActive (false);
								Is_AllLevels = true;
						}
				}

				// The dinosaur unlock state is read as one whole string, and only exactly "11111"
				// hides the button.
				if (PlayerPrefs.GetString (MyGameprefs.UnlockedDinos) == "11111") {
						mg_UnlockAllDinos.SetActive (false);
						Is_AllDinos = true;
				}

				// Both flags are static, so a value set on an earlier visit still counts here.
				if (Is_AllLevels && Is_AllDinos) {
						mg_AllUnlock.SetActive (false);
				}

		}

		public void UnlockAllLevels()
		{
		// Only the saved counts change here. The cached counts, the grid and the buttons are
		// refreshed only when Start runs in a new instance.
		PlayerPrefs.SetInt (MyGameprefs.UnLckLevels1, 25);
		PlayerPrefs.SetInt (MyGameprefs.UnLckLevels2, 10);
		}

#endregion
}
