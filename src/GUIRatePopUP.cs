/*
 * Drives a rate-the-game popup. Awake publishes the instance in the static myScript and seeds two
 * PlayerPrefs string flags. On the Menu_New scene, while rating is not done, Start flips
 * Is_RateRand once per launch. ShowPopUp and HidePopUp animate the dim overlay and the panel with
 * iTween. Update sends mouse presses and releases to a two-step scheme: a button acts only if both
 * the press and the release land inside it.
 */
using UnityEngine;


public class GUIRatePopUP : MonoBehaviour
{
    public static GUIRatePopUP myScript;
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
        // The flags are stored as the strings "true" and "false" and compared as literals
        // everywhere.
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
            // Is_GameOpen is static, so it survives scene reloads. Is_RateRand therefore toggles
            // once per launch: "false" becomes "true" on one launch and goes back on the next.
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
        // The zero-time move snaps the panel to local (-1,-1), and the next tween slides it to
        // (0,0) after 0.2 seconds.
        iTween.MoveTo(RatePopup, iTween.Hash("x", -1, "y", -1, "time", 0.00f, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutSine));
        iTween.MoveTo(RatePopup, iTween.Hash("x", 0, "y", 0, "time", 0.25f, "islocal", true, "delay", 0.2, "easetype", iTween.EaseType.easeOutSine));
        // Cancel fades to alpha 0.5 only after a 2-second delay.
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
            // A pressed button dims to alpha 0.2 until its release restores 0.5. Later gets no
            // tint.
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
        // Is_Btn_Rate must already be set by the press, so a drag that starts outside and ends on
        // the button does nothing.
        if (Btn_Rate.GetScreenRect().Contains(Pos) && Is_Btn_Rate)
        {
            Application.OpenURL("https://market.android.com/details?id=com.example.dinosaursimulator2015");
            HidePopUp();
            // Once Is_RateDone is "true", Start no longer toggles Is_RateRand.
            PlayerPrefs.SetString(MyGameprefs.Is_RateDone, "true");           
        }

        if (Btn_Later.GetScreenRect().Contains(Pos) && Is_Btn_Later)
        {
            HidePopUp();
            Is_RateLater = true;
        }

        if (Btn_Cancel.GetScreenRect().Contains(Pos) && Is_Btn_Cancel)
        {
            HidePopUp();
            Is_RateLater = false;
        }

        // Every release clears all the pressed flags, wherever the release lands.
        Is_Btn_Rate = false;
        Is_Btn_Later = false;
        Btn_Rate.color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
        // Cancel's color is reset only if it was pressed, so otherwise its delayed fade is left
        // alone.
        if (Is_Btn_Cancel)
        {
            Btn_Cancel.color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
        }
        Is_Btn_Cancel = false;
    }
}
