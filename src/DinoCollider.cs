using UnityEngine;

/// <summary>
/// The dinosaur's collider: each target it touches counts once for 10 points and one task target.
/// </summary>
public class DinoCollider : MonoBehaviour {

	public static DinoCollider myScript;
	public int ScoreInGame;
	public GUIText Text_ScoreInGame;
	public bool Is_LevelComplete;

	void Awake () {
		myScript = this;
	}

	void OnCollisionEnter (Collision Obj)
	{
		if (Obj.gameObject.tag == "Target") {
			// Retagged so that the same target never counts twice.
			Obj.gameObject.tag = "Untagged";
			ScoreInGame += 10;
			Text_ScoreInGame.text = ScoreInGame.ToString ();
			CityTaskScript.myScript.TargetCountDone++;
			if (CityTaskScript.myScript.TargetCountDone >= CityTaskScript.myScript.TargetCount) {
				Is_LevelComplete = true;
			}
		}
	}
}
