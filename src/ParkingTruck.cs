/*
 * When the object tagged vanplayer enters this trigger, its rigidbody is made kinematic and the
 * truck's front and back are snapped to their reset poses. After 1.2 s of scaled time the level is
 * won through gpc.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ParkingTruck : MonoBehaviour {

	public GameObject resetPosFront;
	public GameObject resetPosBack;
	public GameObject truckFront;
	public GameObject truckBack;
	public GamePlayController gpc;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter(Collider col)
	{
		print (col.gameObject.name+" in col");
		if(col.gameObject.tag == "vanplayer")
		{
			print (col.gameObject.name+ " in if");
			// With isKinematic set, physics stops moving the van while the truck parts are
			// repositioned.
			GameObject.FindWithTag("vanplayer").GetComponent<Rigidbody>().isKinematic = true;
			truckFront.gameObject.transform.position = resetPosFront.transform.position;
			truckFront.gameObject.transform.rotation = resetPosFront.transform.rotation;
			truckBack.gameObject.transform.position = resetPosBack.transform.position;
			truckBack.gameObject.transform.rotation = resetPosBack.transform.rotation;
			StartCoroutine (WWait ());
		}
	}

	IEnumerator WWait()
	{
		yield return new WaitForSeconds(1.2f);
		gpc.Win();
		yield return new WaitForSeconds(3.2f);
	}
}
