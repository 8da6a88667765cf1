using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Casts four 2.5-unit downward rays and sets a flag when a ray hits a GPlane-tagged collider.
/// downOffSet needs at least 4 entries.
/// </summary>
public class OffTrackDetection : MonoBehaviour {
	
	RaycastHit[] hit = new RaycastHit[4];
	Vector3 down;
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
		// five is cleared only when all four flags are set, and the pause button sets it again.
		if (one && two && three && four && five) {
			five = false;
		}

		// A miss never clears a flag. Only a left-button press resets all four.
		if (moveControl.prslftbtn) {
			one = two = three = four = false;
		}
		down = transform.TransformDirection(Vector3.down);
		Debug.DrawRay(transform.localPosition + new Vector3(downOffSet[0].x, downOffSet[0].y, downOffSet[0].z),  down, Color.red);
		if(Physics.Raycast(transform.localPosition,  down, out hit[0], 2.5f))
		{
			if(hit[0].collider.tag == "GPlane")
			{
				one = true;
			}
		}
		else {
				 
		}

		Debug.DrawRay (transform.localPosition + new Vector3 (downOffSet [1].x, downOffSet [1].y, downOffSet [1].z), down, Color.red);
		if (Physics.Raycast (transform.localPosition, down, out hit [1], 2.5f)) {
			if (hit [1].collider.tag == "GPlane") {
					two = true;
			}
		} else {
				 
		}
		Debug.DrawRay(transform.localPosition + new Vector3(downOffSet[2].x, downOffSet[2].y, downOffSet[2].z),  down, Color.red);
		if(Physics.Raycast(transform.localPosition,  down, out hit[2], 2.5f))
		{
			if(hit[2].collider.tag == "GPlane")
			{
					three = true;
			}
		}

		else {
				 
		}

		Debug.DrawRay(transform.localPosition + new Vector3(downOffSet[3].x, downOffSet[3].y, downOffSet[3].z),  down, Color.red);
		if(Physics.Raycast(transform.localPosition,  down, out hit[3], 2.5f))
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
