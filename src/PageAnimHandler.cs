using UnityEngine;

/// <summary>
/// On each in-game page: tweening in shows the page and tweening out hides it.
/// </summary>
public class PageAnimHandler : MonoBehaviour {

	public void Call_TweenIn ()
	{
		gameObject.SetActive (true);
	}

	public void Call_TweenOut ()
	{
		gameObject.SetActive (false);
	}
}
