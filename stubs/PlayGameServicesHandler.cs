// Plain stand-in for the games sign-in service with its achievements and leaderboard: the
// sign-in button toggles a flag, and what would be shown or sent is logged.
using UnityEngine;

public class PlayGameServicesHandler : MonoBehaviour
{
	public static PlayGameServicesHandler Instance;

	bool signedIn;

	void Awake()
	{
		Instance = this;
		DontDestroyOnLoad(gameObject);
	}

	public void PlayGamesButtonClick()
	{
		signedIn = !signedIn;
		Debug.Log(signedIn ? "Games: signed in" : "Games: signed out");
	}

	public bool IsSignedIn()
	{
		return signedIn;
	}

	public void ShowAcheivements()
	{
		Debug.Log(signedIn ? "Games: achievements shown" : "Games: not signed in");
	}

	public void ShowLeaderBoard(string id)
	{
		Debug.Log(signedIn ? "Games: leaderboard shown" : "Games: not signed in");
	}

	public void PushScoreToLeaderBoard(int score, string id)
	{
		Debug.Log("Games: score " + score + " sent to the leaderboard");
	}

	public void UnlockAchievement(int number)
	{
		Debug.Log("Games: achievement " + number + " unlocked");
	}
}
