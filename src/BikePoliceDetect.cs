/*
 * Stops the player's bike when it enters this trigger and starts enemy firing through the
 * SetAllForLevels component on the object tagged "GameController2".
 */
using UnityEngine;

public class BikePoliceDetect : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider col){
		if (col.gameObject.tag == "PlayerBike") {
			Debug.Log ("in park: " + col.gameObject.name);
			col.transform.GetComponent<BikeControl>().brake = true;
			col.transform.GetComponent<BikeControl>().activeControl = false;
			// Turning off the collider and renderer makes this a one-time checkpoint, so a second
			// entry cannot fire again.
			transform.GetComponent<BoxCollider>().enabled = false;
			transform.GetComponent<MeshRenderer>().enabled = false;
			GameObject.FindWithTag("GameController2").transform.GetComponent<SetAllForLevels>().FiringOn ();
		}
	}
}
