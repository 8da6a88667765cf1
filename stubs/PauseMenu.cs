// Stand-in for the sample pause menu that SceneAndURLLoader, MenuSceneLoader, CameraSwitch and
// LevelReset come with, written from its caller.
using UnityEngine;

public class PauseMenu : MonoBehaviour
{
	/// <summary>Turns the menu off and time back on.</summary>
	public void MenuOff()
	{
		gameObject.SetActive(false);
		Time.timeScale = 1;
	}
}
