/*
 * Reloads the first currently loaded scene, by its path, on any click on this UI element.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class LevelReset : MonoBehaviour, IPointerClickHandler
{
	public void OnPointerClick(PointerEventData data)
	{
		SceneManager.LoadScene (SceneManager.GetSceneAt(0).path);
	}

	void Update()
	{

	}
}
