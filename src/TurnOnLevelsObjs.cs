using UnityEngine;

/// <summary>
/// Switches its level's objects on when it is enabled.
/// </summary>
public class TurnOnLevelsObjs : MonoBehaviour {

	public GameObject[] levelObjs;

	void OnEnable()
	{
		foreach (GameObject obj in levelObjs)
		{
			obj.SetActive(true);
		}
	}
}
