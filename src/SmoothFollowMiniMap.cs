using UnityEngine;

/// <summary>
/// Keeps the minimap camera above its target.
/// </summary>
public class SmoothFollowMiniMap : MonoBehaviour {

	public Transform target;
	public float height = 60.0f;

	public void SetTarget(Transform t)
	{
		target = t;
	}

	void LateUpdate()
	{
		if (target != null)
		{
			transform.position = target.position + Vector3.up * height;
		}
	}
}
