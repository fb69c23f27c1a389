/*
 * Shows a first-run help overlay. Start uses the PlayerPrefs key "HelpShown" (0 until dismissed)
 * and the static _popUpshown to choose between showing help with time paused and hiding it to show
 * the task panel. In Update, the first mouse click while "HelpShown" is 0 dismisses the help and
 * stores 1.
 */
using UnityEngine;

public class HelpPopUp : MonoBehaviour {

    static bool _popUpshown;
    public GameObject _popupTexture;
	
	public static bool _helpIsDisplayed;
    float prevTimeScale;
    public GUITexture _taskPanel;
    public GUITexture TargetHelp;

    void OnEnable()
    {
        // OnEnable runs before Start, so the key exists by the time Start and Update read it.
        if (!PlayerPrefs.HasKey("HelpShown"))
        {
            PlayerPrefs.SetInt("HelpShown",0);
        }


    }

    // Use this for initialization
    void Start()
    {
        
        // _popUpshown is static and set after the first display in this app session. Later loads
        // skip the help, and in GameMode 1 they call PlayArea.GameOn instead.
        if (_popUpshown)
        {
            if (PlayerPrefs.GetInt(MyGameprefs.GameMode) == 1) { PlayArea.myScript.GameOn(); print("game on popup"); }
            else{
            _helpIsDisplayed = false;
            prevTimeScale = Time.timeScale;
            _taskPanel.enabled = true;
            _popupTexture.SetActive(false);
            print("this is nopopup");
            }
        }
        else
        {
            if (PlayerPrefs.GetInt("HelpShown") == 0)
            {
                _popUpshown = true;
                _helpIsDisplayed = true;
                _taskPanel.enabled = false;
                // A time scale of 0 pauses timed gameplay. Update still runs, so the dismissing
                // click is still read.
                Time.timeScale = 0;
                print("this is Help");
            }
            else
            {
                _popupTexture.SetActive(false);
            _taskPanel.enabled = true;
            }
           
        }
    }

    // Update is called once per frame
    void Update()
    {

        if (Input.GetMouseButtonDown(0))
        {
            if (PlayerPrefs.GetInt("HelpShown") == 0)
            {
                _taskPanel.enabled = true;
                _popupTexture.SetActive(false);
                _helpIsDisplayed = false;
                // Storing 1 makes later Start calls hide the help, and later clicks here do
                // nothing.
                PlayerPrefs.SetInt("HelpShown", 1);
            }
            
        }
     
    }

    void After()
    {

        _helpIsDisplayed = false;
    }

    public void ShowTargetBtnHelp()
    {
        TargetHelp.color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
    }
}
