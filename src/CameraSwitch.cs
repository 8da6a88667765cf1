using UnityEngine;
using UnityEngine.UI;

public class CameraSwitch : MonoBehaviour
{
	public GameObject[] objects;                    // Array of objects to switch between.
	public Text text;                        // Text display for the name of the selected object.


	private int m_CurrentActiveObject;              // The index number of the currently active object.


	/// <summary>
	/// Requires a non-empty objects array; the index starts at 0, so the first object's name is
	/// shown.
	/// </summary>
	void OnEnable()
	{
		// Set the text based on the currently actve object.
		text.text = objects[m_CurrentActiveObject].name;
	}


	public void NextCamera()
	{
		// Determine which is the new active object based on the last.
		int newObjectIndex = m_CurrentActiveObject + 1 >= objects.Length ? 0 : m_CurrentActiveObject + 1;

		//Loop through all objects and only activate the one with the same index number as the new.
		for(int i = 0; i < objects.Length; i++)
		{
			// Exactly one object is left active; every other one is switched off.
			objects[i].SetActive (i == newObjectIndex);
		}

		//Set the current active object to the new active object.
		m_CurrentActiveObject = newObjectIndex;

		//Set the text to the name of the new active object.
		text.text = objects[m_CurrentActiveObject].name;
	}
}
