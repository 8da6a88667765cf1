using UnityEngine;

public class tyrerotate : MonoBehaviour {
    public float xRotation = 12f;
    public float yRotation = 12f;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // Rotates by a fixed amount each frame, so tyre spin speed follows the frame rate.
        transform.Rotate(xRotation, yRotation, 0);

    }
   
}
