/*
 * Casts four downward rays of up to 2.5 units from offset points on the object and latches a flag
 * for each ray that hits a collider tagged GPlane. The flags are cleared only while
 * moveControl.prslftbtn is set. The static five is raised by Start and by the pause handler, and
 * falls once all four ground flags are true.
 */
using UnityEngine;
using UnityEngine.UI;

public class OffTrackDetection : MonoBehaviour {
	
	RaycastHit[] hit = new RaycastHit[4];
	Vector3 down;
	/// <summary>
	/// Needs at least four entries; each offset is turned by the object's rotation before the ray
	/// is cast.
	/// </summary>
	public Vector3[] downOffSet;
	public bool	one;
	public bool two;
	public bool three ;
	public bool four ;
	public static bool five = false;
	
	void Start () {
	
		five = true;
	}

	void Update () {
		if (one && two && three && four && five) {
			five = false;
		}

		if (moveControl.prslftbtn) {
			one = two = three = four = false;
		}
		down = transform.TransformDirection(Vector3.down);
		Debug.DrawRay(transform.position + transform.TransformDirection(downOffSet[0]),  down, Color.red);
		if(Physics.Raycast(transform.position + transform.TransformDirection(downOffSet[0]),  down, out hit[0], 2.5f))
		{
			if(hit[0].collider.tag == "GPlane")
			{
				one = true;
			}
		}
		else {
				 
		}

		Debug.DrawRay (transform.position + transform.TransformDirection(downOffSet[1]), down, Color.red);
		if (Physics.Raycast (transform.position + transform.TransformDirection(downOffSet[1]), down, out hit [1], 2.5f)) {
			if (hit [1].collider.tag == "GPlane") {
					two = true;
			}
		} else {
				 
		}
		Debug.DrawRay(transform.position + transform.TransformDirection(downOffSet[2]),  down, Color.red);
		if(Physics.Raycast(transform.position + transform.TransformDirection(downOffSet[2]),  down, out hit[2], 2.5f))
		{
			if(hit[2].collider.tag == "GPlane")
			{
					three = true;
			}
		}

		else {
				 
		}

		Debug.DrawRay(transform.position + transform.TransformDirection(downOffSet[3]),  down, Color.red);
		if(Physics.Raycast(transform.position + transform.TransformDirection(downOffSet[3]),  down, out hit[3], 2.5f))
		{
			if(hit[3].collider.tag == "GPlane")
			{
					four = true;
			}
		}

		else {
				 
		}
	}
}
