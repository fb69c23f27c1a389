/*
 * Starts every level in mission mode: by scene name, it calls TaskIn on the city or forest task
 * component on TaskObj. Other scenes get only the log line.
 */
using UnityEngine;

public class GamePlayScript : MonoBehaviour {
    public GameObject TaskObj;


	void Start () {
        MissionMode();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void ArcadeMode()
    {
        print("Game In Arcade Mode");
        // Arcade mode gives 600 seconds (ten minutes) and starts play directly.
        GameTimerHandler.myScript.mf_LevelCompleteTimer = 600;
        PlayArea.myScript.Is_GameStarted = true;
    }

    void MissionMode()
    {
        print("Game In Misson Mode");
        if (Application.loadedLevelName == "1_CityTheme")
        {
            TaskObj.GetComponent<CityTaskScript>().TaskIn();
        }

        if (Application.loadedLevelName == "2_ForestTheme")
        {
            TaskObj.GetComponent<ForestTaskScript>().TaskIn();
            print("This is theme base");
        }

    }

}
