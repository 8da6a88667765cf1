/*
 * Makes a building collapse by giving every child a Rigidbody, so each piece falls under physics,
 * then hides the whole object after five seconds.
 */
using UnityEngine;
using System.Collections;

public class Blast : MonoBehaviour {

	public GameObject parent;
	public GameObject[] childs;
	// Use this for initialization
	void Start () {
		parent = transform.gameObject;
		childs = new GameObject[parent.transform.childCount];
		for(int i = 0;i<parent.transform.childCount;i++) {
			childs [i] = parent.transform.GetChild (i).gameObject;
			childs [i].gameObject.AddComponent <Rigidbody>();
			childs [i].transform.GetComponent <Rigidbody>().mass = 10;
			// One timer starts per child, and the first to finish hides the parent; with no
			// children no timer starts and the object stays visible.
			StartCoroutine (TurnOffBuilding ());
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	IEnumerator TurnOffBuilding() {
		yield return new WaitForSeconds (5f);
		parent.SetActive (false);
	}
}
