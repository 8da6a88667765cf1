using UnityEngine;

/// <summary>
/// Counts the level's time while the game runs; isGamePaused follows GamePlayUIController.isTime.
/// </summary>
public class TimeController : MonoBehaviour {

	public static float timeToCompleteLevel;
	public static bool isGamePaused;

	void Start()
	{
		timeToCompleteLevel = 0;
	}

	void Update()
	{
		isGamePaused = !GamePlayUIController.isTime;
		if (!isGamePaused)
		{
			timeToCompleteLevel += Time.deltaTime;
		}
	}
}
