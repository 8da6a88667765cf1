/*
 * Each frame turns the object to face targetToMove and moves it toward it at speed units per
 * second, stopping on arrival.
 */
using UnityEngine;

public class MoveToTarget : MonoBehaviour {

	public Transform targetToMove;
	int lvlNo;
	public float speed = 1.8f;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		float step = speed * Time.deltaTime;
		transform.LookAt (targetToMove);
		transform.position = Vector3.MoveTowards(transform.position, targetToMove.position, step);
		
	}
}
