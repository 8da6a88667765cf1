using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Ends the level: Win shows the level-complete panel and unlocks the next level, Failed shows the
/// fail panel with its reason. Both stop time.
/// </summary>
public class GamePlayController : MonoBehaviour {

	public GameObject levelCompletePanel;
	public GameObject failPanel;
	public Text failText;
	public GamePlayUIController gpuic;

	public void Win()
	{
		levelCompletePanel.SetActive(true);
		Time.timeScale = 0;
		if (PlayerPrefs.GetInt("unLockedLevel") < PlayerPrefs.GetInt("LevelNo") + 1)
		{
			PlayerPrefs.SetInt("unLockedLevel", PlayerPrefs.GetInt("LevelNo") + 1);
		}
	}

	public void Failed(string reason)
	{
		failPanel.SetActive(true);
		failText.text = reason;
		gpuic.HideControls();
		Time.timeScale = 0;
	}
}
