using UnityEngine;

/// <summary>
/// The level's mission in the forest theme: destroy the level's number of targets.
/// </summary>
public class ForestTaskScript : MonoBehaviour {

	public static ForestTaskScript myScript;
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
		CurrentLevel = PlayerPrefs.GetInt (MyGameprefs.Current2Level, 1);
		TargetCount = LevelTargets [CurrentLevel - 1];
		TargetCountDone = 0;
		gameObject.SetActive (true);
	}

	public void TaskOut ()
	{
		gameObject.SetActive (false);
	}
}
