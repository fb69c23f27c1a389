/*
 * Runs the level countdown while PlayArea reports the game started, and each frame decides, for
 * the city and forest scenes, between level complete, a time-up offer and level fail. When time
 * runs out without completion, the first expiry calls TimesUpIn and sets mb_ResumeDone, and a
 * later expiry calls GameManager.Call_LF. Neither happens while the state is Life, LevelFail or
 * LevelComplete. Reaching the target count early, outside gameMode 1, freezes the clock through
 * tempLevelComplete. Is_LevelCompleteCalled lets LevelCompleteIn run only once. The remaining time
 * is written as mm:ss to this object's GUIText.
 */
using UnityEngine;

public class GameTimerHandler : MonoBehaviour {

	public static GameTimerHandler myScript;
	
	[SerializeField]
	public float mf_LevelCompleteTimer = 180;
	float _fColorChangeTime = 1f,_fColorChangeTimeCu = 1f;
	
	
	float waitTimer;

	bool isColorChange;
	int colorVal;
	
	[SerializeField]
	Color BaseColor;
	
	[SerializeField]
	Color AlertColor;

    int min;
    int sec;

    public GameObject Obj;
    public GameObject Dinos;
    public bool Is_LevelFail;
    bool Is_LevelCompleteCalled;
    bool tempLevelComplete;

    public float gameMode;

    public bool mb_ResumeDone;

	// Use this for initialization
	void Awake () {
		myScript = this;
	}
	void Start () {
        // This replaces the inspector value with 360 seconds. The first text is "00:00" because
        // min and sec are still 0 until the first Update.
        mf_LevelCompleteTimer = 360;
        gameObject.GetComponent<GUIText>().text = min.ToString("00") + ":" + (sec).ToString("00");
	}
	
	// Update is called once per frame
	void Update () {
        // The decrement can carry the timer one frame's deltaTime below zero. The display rounds
        // that back up to zero.
        if (mf_LevelCompleteTimer > 0 && PlayArea.myScript.Is_GameStarted && !tempLevelComplete)
        {
         mf_LevelCompleteTimer -= Time.deltaTime;   
        }

        // Scenes other than these two only count down and update the display.
        if (Application.loadedLevelName == "1_CityTheme")
        {
            // The time-up branch is checked before target completion. Is_LevelCompleteCalled makes
            // the complete call fire only once.
            if (mf_LevelCompleteTimer <= 0 && !Is_LevelFail)
            {
                if (DinoCollider.myScript.Is_LevelComplete && !Is_LevelCompleteCalled)
                {
                    Obj.GetComponent<PlayArea>().LevelCompleteIn();
                    Debug.Log("---- Setting Score");
                    Is_LevelCompleteCalled = true;
                }
                else if (!DinoCollider.myScript.Is_LevelComplete && !Is_LevelCompleteCalled)
                {
                    // On time-up without completion, the total shown is the saved TotalScore,
                    // unchanged.
                    PlayArea.myScript.Text_Total_Lc.text = (PlayerPrefs.GetInt(MyGameprefs.TotalScore)).ToString();
                    if (GameManager._instance.m_GameState != GameManager.e_GAMESTATE.Life && GameManager._instance.m_GameState != GameManager.e_GAMESTATE.LevelFail && GameManager._instance.m_GameState != GameManager.e_GAMESTATE.LevelComplete)
                    {
                        // mb_ResumeDone stays true, so any later expiry that reaches this point
                        // goes to Call_LF instead of the time-up offer.
                        if (!mb_ResumeDone)
                        {
                            Obj.GetComponent<PlayArea>().TimesUpIn();
                            mb_ResumeDone = true;
                        }
                        else
                        {
                            GameManager._instance.Call_LF();
                        }
                    }

                }
            }
            else if (CityTaskScript.myScript.TargetCountDone == CityTaskScript.myScript.TargetCount && !Is_LevelFail && gameMode != 1)
            {
                // The clock freezes as soon as the targets are met, even before DinoCollider flags
                // completion. The level then waits on that flag.
                tempLevelComplete = true;
                if (DinoCollider.myScript.Is_LevelComplete && !Is_LevelCompleteCalled)
                {
                    Obj.GetComponent<PlayArea>().LevelCompleteIn();
                    PlayArea.myScript.Text_Total_Lc.text = (PlayerPrefs.GetInt(MyGameprefs.TotalScore)).ToString();
                    Is_LevelCompleteCalled = true;
                }
            }
        }
        if (Application.loadedLevelName == "2_ForestTheme")
        {
            if (mf_LevelCompleteTimer <= 0 && !Is_LevelFail)
            {
                if (DinoCollider_F.myScript.Is_LevelComplete && !Is_LevelCompleteCalled)
                {
                    // Forest time-up stores the level score in LevelScore, and LevelCompleteIn
                    // credits it to TotalScore once. For example, 40 on a total of 100 gives 140.
                    PlayerPrefs.SetInt(MyGameprefs.LevelScore, DinoCollider_F.myScript.ScoreInGame);
                    Obj.GetComponent<PlayArea>().LevelCompleteIn();
                    PlayArea.myScript.Text_Total_Lc.text = (PlayerPrefs.GetInt(MyGameprefs.TotalScore)).ToString();
                    Is_LevelCompleteCalled = true;

                }
                else if (!DinoCollider_F.myScript.Is_LevelComplete && !Is_LevelCompleteCalled)
                {
                    // The level score is saved even on a fail path, before the time-up offer or
                    // Call_LF.
                    PlayerPrefs.SetInt(MyGameprefs.LevelScore, DinoCollider_F.myScript.ScoreInGame);
                    PlayArea.myScript.Text_Total_Lc.text = (PlayerPrefs.GetInt(MyGameprefs.TotalScore)).ToString();
                    if (GameManager._instance.m_GameState != GameManager.e_GAMESTATE.Life && GameManager._instance.m_GameState != GameManager.e_GAMESTATE.LevelFail && GameManager._instance.m_GameState != GameManager.e_GAMESTATE.LevelComplete)
                    {
                        if (!mb_ResumeDone)
                        {
                            Obj.GetComponent<PlayArea>().TimesUpIn();
                            mb_ResumeDone = true;
                        }
                        else
                        {
                            GameManager._instance.Call_LF();
                        }
                    }
                }
            }

            else if (ForestTaskScript.myScript.TargetCountDone == ForestTaskScript.myScript.TargetCount && !Is_LevelFail && gameMode != 1)
            {
                // This freezes the countdown as in the city branch, and the completion call is
                // again guarded by Is_LevelCompleteCalled.
                tempLevelComplete = true;

                if (DinoCollider_F.myScript.Is_LevelComplete && !Is_LevelCompleteCalled)
                {
                    Obj.GetComponent<PlayArea>().LevelCompleteIn();
                    PlayerPrefs.SetInt(MyGameprefs.LevelScore, DinoCollider_F.myScript.ScoreInGame);
                    PlayArea.myScript.Text_Total_Lc.text = (PlayerPrefs.GetInt(MyGameprefs.TotalScore)).ToString();
                    Is_LevelCompleteCalled = true;
                }
            }
        }

        // For example, 75.3 seconds rounds up to 76, giving 1 minute 16 and the text "01:16". A
        // timer of -0.02 rounds to 0 and shows "00:00".
        min = Mathf.CeilToInt(mf_LevelCompleteTimer) / 60;
        sec = Mathf.CeilToInt(mf_LevelCompleteTimer) % 60;
        
        

        gameObject.GetComponent<GUIText>().text = min.ToString("00") + ":" + (sec).ToString("00");
	}
}
