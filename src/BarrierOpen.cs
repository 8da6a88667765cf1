/*
 * Opens a barrier while the object tagged "Player" is inside this trigger and closes it when the
 * player leaves, by playing the "BarrierOpen" clip forward or backward.
 */
using UnityEngine;

public class BarrierOpen : MonoBehaviour {

	public Animation barrierAnim;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider col){
		if (col.gameObject.tag == "Player") {
			barrierAnim.GetComponent<Animation>() ["BarrierOpen"].speed = 1;
			barrierAnim.GetComponent<Animation>().Play("BarrierOpen");
		}
	}

	void OnTriggerExit(Collider col){
		if (col.gameObject.tag == "Player") {
			barrierAnim.GetComponent<Animation>() ["BarrierOpen"].speed = -1;
			// Starting at the clip's end with speed -1 plays the opening in reverse, so the
			// barrier swings shut from fully open.
			barrierAnim.GetComponent<Animation>() ["BarrierOpen"].time = barrierAnim.GetComponent<Animation>() ["BarrierOpen"].length;
			barrierAnim.GetComponent<Animation>().Play("BarrierOpen");
		}
	}
	
}
