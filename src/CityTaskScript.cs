using UnityEngine;

/// <summary>
/// The level's mission in the city theme: destroy the level's number of targets.
/// </summary>
public class CityTaskScript : MonoBehaviour {

	public static CityTaskScript myScript;
	/// <summary>Target count per level: level N uses entry N-1.</summary>
	public int[] LevelTargets;
	public int CurrentLevel;
	public int TargetCount;
	public int TargetCountDone;

	void Awake () {
		myScript = this;
	}

	public void TaskIn ()
	{
		CurrentLevel = PlayerPrefs.GetInt (MyGameprefs.Current1Level, 1);
		TargetCount = LevelTargets [CurrentLevel - 1];
		TargetCountDone = 0;
		gameObject.SetActive (true);
	}

	public void TaskOut ()
	{
		gameObject.SetActive (false);
	}
}
