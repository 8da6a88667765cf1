/*
 * Saves a numbered screenshot on Return, keeping the counter in PlayerPrefs between sessions.
 */
using UnityEngine;

public class ScreenCap : MonoBehaviour {

	// Update is called once per frame
	void Update () 
    {
	    if(Input.GetKeyDown(KeyCode.Return))
        {
            Application.CaptureScreenshot("Screen" + PlayerPrefs.GetInt("Screen") +  ".png",9);
            PlayerPrefs.SetInt("Screen",PlayerPrefs.GetInt("Screen")+1);
        }
	}
}
