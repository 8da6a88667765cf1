// Stand-in for the bike kit (outside code): the bike's controls and its chase camera, written from
// their callers.
using UnityEngine;

public class BikeControl : MonoBehaviour
{
	public bool brake;
	public bool activeControl = true;
}

public class BikeCamera : MonoBehaviour
{
	public Transform target;
	public float distance = 8, height = 3;
	public float accelForward;

	/// <summary>Keeps the forward input that the camera's controls hand the bike.</summary>
	public void BikeAccelForward(float amount) => accelForward = amount;

	/// <summary>Follows its target from behind and above.</summary>
	void LateUpdate()
	{
		if (target != null)
		{
			transform.position = target.position - target.forward * distance + Vector3.up * height;
			transform.LookAt(target);
		}
	}
}
