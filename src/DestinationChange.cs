using UnityEngine;

/// <summary>
/// Shows one destination marker at a time: after a switch between bike and foot, at the bomb spot,
/// and back to the bike after the shooting.
/// </summary>
public class DestinationChange : MonoBehaviour {

	public GameObject[] destinations;

	public void SplitDestination()
	{
		ShowOnly(0);
	}

	public void SplitDestination2()
	{
		ShowOnly(1);
	}

	public void SplitDestination3()
	{
		ShowOnly(2);
	}

	void ShowOnly(int n)
	{
		for (int i = 0; i < destinations.Length; i++)
		{
			destinations[i].SetActive(i == n);
		}
	}
}
