using UnityEngine;
using UnityEngine.UI;

public class OnPerfectParkColor : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// The spot turns green while parked is exactly 1 and yellow otherwise. The object named
		// REF also stops its animation.
		if (ParkingInside.parked == 1)
		{
			transform.GetComponent<SpriteRenderer>().color = Color.green;
			if(transform.name == "REF"){
				transform.GetComponent<Animation>().enabled = false;
			}
		}
		else 	transform.GetComponent<SpriteRenderer>().color = Color.yellow;
	}
}
