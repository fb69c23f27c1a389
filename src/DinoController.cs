using UnityEngine;

/// <summary>
/// The dinosaur: idles when the level ends.
/// </summary>
public class DinoController : MonoBehaviour {

	public static DinoController myScript;

	void Awake () {
		myScript = this;
	}

	public void MakeIdle ()
	{
		GetComponent<Animation> ().CrossFade ("Idle");
	}
}
