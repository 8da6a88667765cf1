using UnityEngine;

/// <summary>
/// Shows the chosen vehicle and hides the others.
/// </summary>
public class BikeSwitch : MonoBehaviour {

	public GameObject[] vehicles;

	public void CurrentBikeActive(int n)
	{
		for (int i = 0; i < vehicles.Length; i++)
		{
			vehicles[i].SetActive(i == n);
		}
	}
}
