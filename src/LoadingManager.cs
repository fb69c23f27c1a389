using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The Loading scene's script: opens the scene that the previous scene named in SceneName.
/// </summary>
public class LoadingManager : MonoBehaviour {

	public static string SceneName;

	void Start () {
		SceneManager.LoadScene (SceneName);
	}
}
