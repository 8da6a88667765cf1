using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Parking zone. x is the index of the active spot in tpark, and y counts the spots completed in
/// this run.
/// </summary>
public class ParkingInside : MonoBehaviour {
	
	public static bool startDetection = false;
	public GameObject[] tpark;
	public static int parked;
	public static int x, y;
	public static int points;
	private bool onetimeMoney = true;
	private bool once = false;
	public Text putGearText; 
	public Text wayPointsText;
	private bool waysOkay;
	public GameObject Foreground; 
	public GameObject background;
	public GameObject plus;
	public GameObject wayPointsToPark;
	public GamePlayController gpc;
	public static int ways;

	void Awake()
	{
		Foreground.SetActive(false);
		background.SetActive(false);
	}
	

	void Start () {
		
		points = 0;
		wayPointsText.text = string.Empty;
		startDetection = true;
		onetimeMoney = true;
	}

	/// <summary>
	/// While the player is in the zone the bar fills over 2 s; a full bar parks this spot and pays
	/// for it once.
	/// </summary>
	void Update () {
		if (Foreground.activeSelf && onetimeMoney) {
			Foreground.GetComponent<Image>().fillAmount += Time.deltaTime / 2;
			if (Foreground.GetComponent<Image>().fillAmount >= 1) {
				onetimeMoney = false;
				parked = 1;
				StartCoroutine (WWait ());
			}
		}
	}

	/// <summary>
	/// Entering shows an empty fill bar and pauses detection until the player leaves.
	/// </summary>
	void OnTriggerEnter(Collider col)
	{
		if(col.gameObject.tag == "Player")
		{
			print (col.gameObject.name);
			background.gameObject.SetActive(true);
			Foreground.gameObject.SetActive(true);
			startDetection = false;
			Foreground.GetComponent<Image>().fillAmount = 0;

			print ("y is " + y +"point "+points);
		}
	}

	/// <summary>
	/// Leaving the zone restarts the completed count from zero.
	/// </summary>
	void OnTriggerExit(Collider col)
	{
		
		if(col.gameObject.tag == "Player")
		{
			startDetection = true;
			y = 0;
			parked = 0;
			Foreground.SetActive(false);
			background.SetActive(false);
			Foreground.GetComponent<Image>().fillAmount = 0;
		}
	}





	/// <summary>
	/// Each completed spot adds 100 to TotalCash and to points. The plus icon appears after 1 s for
	/// 1 s, then the next spot is set and the bar starts again from empty.
	/// </summary>
	IEnumerator WWait()
	{

		PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") + 100);
		points += 100;
		y++;
		startDetection = true;
		yield return new WaitForSeconds(1);
		plus.gameObject.SetActive(true);
		plus.transform.GetComponent<Animation>().enabled = true;
		yield return new WaitForSeconds(1);
		plus.gameObject.SetActive(false);
		plus.transform.GetComponent<Animation>().enabled = false;
		SetParking ();
		Foreground.GetComponent<Image>().fillAmount = 0;
		parked = 0;
		onetimeMoney = true;

	}

	void SetParking()
	{
		print (x+ " sp x");
		print (y + " sp y");
		// After the last spot, both counters reset and spot 0 is hidden. Otherwise x advances,
		// which needs x + 1 below tpark.Length. For example, with 3 spots, y = 3 ends the run.
		if(y == tpark.Length)
		{	
			print ("Parked");
			y = 0;
			x = 0;
			tpark[x].gameObject.SetActive(false);
		}
		else
		{
		tpark[x].gameObject.SetActive(false);
		tpark[x+1].gameObject.SetActive(true);
		x++;
		print (")");
		}
	}



}
