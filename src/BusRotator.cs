using UnityEngine;

public class BusRotator : MonoBehaviour {

	public float rotationSpeed = 0.5f;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// The rotation is in degrees per frame, not per second, so spin speed follows frame rate.
		transform.Rotate (0,rotationSpeed,0);
	}
}
