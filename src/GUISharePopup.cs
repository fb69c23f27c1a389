/*
 * Runs a share popup with the same press-and-release button scheme, the same iTween show and hide,
 * and the same PlayerPrefs keys as the rating popup. Awake seeds those keys, and Start toggles
 * Is_RateRand once per launch on Menu_New under its own static Is_GameOpen. The "Rate" button here
 * only logs "Share Click" and hides the popup.
 */
using UnityEngine;


public class GUISharePopup : MonoBehaviour
{
    public static GUISharePopup myScript;
    public static bool Is_GameOpen = true;

    public GameObject RatePopup;

    public GUITexture BlackPng;

    public GUITexture Panel;
    public GUITexture Btn_Rate;
    public GUITexture Btn_Cancel;
    public GUITexture Btn_Later;

    bool Is_Btn_Rate;
    bool Is_Btn_Cancel;
    bool Is_Btn_Later;

    public static bool Is_PopUpon;
    public static bool Is_RateLater;

    void Awake()
    {
        myScript = this;
        if (!PlayerPrefs.HasKey(MyGameprefs.Is_RateDone))
        {
            PlayerPrefs.SetString(MyGameprefs.Is_RateDone, "false");
        }
        if (!PlayerPrefs.HasKey(MyGameprefs.Is_RateRand))
        {
            PlayerPrefs.SetString(MyGameprefs.Is_RateRand, "false");
        }

    }

    void Start()
    {
        if (Application.loadedLevelName == "Menu_New" && PlayerPrefs.GetString(MyGameprefs.Is_RateDone) == "false")
        {
            // Is_GameOpen is this class's own static, separate from the one in the rating popup,
            // and it is cleared after the first toggle of the launch.
            if (PlayerPrefs.GetString(MyGameprefs.Is_RateRand) == "true" && Is_GameOpen)
            {
                PlayerPrefs.SetString(MyGameprefs.Is_RateRand, "false");
                Is_GameOpen = false;
            }
            else if (PlayerPrefs.GetString(MyGameprefs.Is_RateRand) == "false" && Is_GameOpen)
            {
                PlayerPrefs.SetString(MyGameprefs.Is_RateRand, "true");
                Is_GameOpen = false;
            }
        }

    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            ButtonEventDown(Input.mousePosition);
        }

        if (Input.GetMouseButtonUp(0))
        {
            ButtonEventUp(Input.mousePosition);
        }
    }

    public void ShowPopUp()
    {
        Is_PopUpon = true;
        iTween.FadeTo(BlackPng.gameObject, iTween.Hash("alpha", 0.4, "time", 0.5, "delay", 0, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(RatePopup, iTween.Hash("x", -1, "y", -1, "time", 0.00f, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutSine));
        // The panel jumps to local (-1,-1), then slides to (0,0) after a 0.2-second delay. The
        // overlay fades to alpha 0.4.
        iTween.MoveTo(RatePopup, iTween.Hash("x", 0, "y", 0, "time", 0.25f, "islocal", true, "delay", 0.2, "easetype", iTween.EaseType.easeOutSine));
        // The Cancel button becomes visible at alpha 0.5 only after 2 seconds.
        iTween.FadeTo(Btn_Cancel.gameObject, iTween.Hash("alpha", 0.5, "time", 0.5, "delay", 2, "easetype", iTween.EaseType.linear));
    }

    public void HidePopUp()
    {
        Is_PopUpon = false;
        iTween.FadeTo(BlackPng.gameObject, iTween.Hash("alpha", 0, "time", 0.5, "delay", 0, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(RatePopup, iTween.Hash("x", 1, "y", 2, "time", 0.25f, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutSine));
    }

    void ButtonEventDown(Vector3 Pos)
    {
        if (Btn_Rate.GetScreenRect().Contains(Pos))
        {
            // Pressing a button dims it to alpha 0.2 and records the press. The release handler
            // needs that record before it acts.
            Btn_Rate.color = new Color(0.5f, 0.5f, 0.5f, 0.2f);
            Is_Btn_Rate = true;
        }

        if (Btn_Cancel.GetScreenRect().Contains(Pos))
        {
            Btn_Cancel.color = new Color(0.5f, 0.5f, 0.5f, 0.2f);
            Is_Btn_Cancel = true;
        }

        if (Btn_Later.GetScreenRect().Contains(Pos))
        {
            Is_Btn_Later = true;
        }
    }

    void ButtonEventUp(Vector3 Pos)
    {
        // Unlike the rating popup, this branch never sets Is_RateDone, so sharing leaves the menu
        // toggle in Start running.
        if (Btn_Rate.GetScreenRect().Contains(Pos) && Is_Btn_Rate)
        {
            print("Share Click");
            HidePopUp();
        }

        if (Btn_Later.GetScreenRect().Contains(Pos) && Is_Btn_Later)
        {
            HidePopUp();
            // Later sets Is_RateLater to true and Cancel sets it to false. Both hide the popup.
            Is_RateLater = true;
        }

        if (Btn_Cancel.GetScreenRect().Contains(Pos) && Is_Btn_Cancel)
        {
            HidePopUp();
            Is_RateLater = false;
        }

        // The pressed flags reset on every release, so each action needs a new press inside the
        // same button.
        Is_Btn_Rate = false;
        Is_Btn_Later = false;
        Btn_Rate.color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
        // Cancel's color is restored only after it was pressed, leaving its delayed fade untouched
        // otherwise.
        if (Is_Btn_Cancel)
        {
            Btn_Cancel.color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
        }
        Is_Btn_Cancel = false;
    }
}
