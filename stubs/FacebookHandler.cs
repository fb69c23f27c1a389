// Plain stand-in for social sharing: sharing only logs.
using UnityEngine;

public class FacebookHandler : MonoBehaviour
{
	public static FacebookHandler Instance;

	void Awake()
	{
		Instance = this;
		DontDestroyOnLoad(gameObject);
	}

	public void Share()
	{
		Debug.Log("Facebook: share");
	}
}
