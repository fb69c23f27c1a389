using UnityEngine;

/// <summary>
/// The dinosaur: idles when the level ends.
/// </summary>
public class DinoCtrl_F : MonoBehaviour {

	public static DinoCtrl_F myScript;

	void Awake () {
		myScript = this;
	}

	public void MakeIdle ()
	{
		GetComponent<Animation> ().CrossFade ("Idle");
	}
}
