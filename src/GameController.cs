using UnityEngine;

/// <summary>
/// On "Main Camera" in level scenes. Holds each level's time limit and ends the level when a
/// script sends "GameOverMessage".
/// </summary>
public class GameController : MonoBehaviour {

	/// <summary>
	/// The limit in seconds of each level scene, from scene 4 on.
	/// </summary>
	public static int[] TimerPerlevel = { 120, 90 };
	public static bool IsGameOver;

	static string[] outcomes = { "", "level completed", "time is up", "crashed" };

	void Start () {
		IsGameOver = false;
	}

	/// <summary>
	/// 1 level completed, 2 time is up, 3 crashed.
	/// </summary>
	public void GameOverMessage (int code) {
		IsGameOver = true;
		Debug.Log ("Game over: " + outcomes[code]);
	}
}
