/*
 * Tracks bike health as a static value shared with other scripts, shows it in a fill bar and fails
 * the level when health runs out or the bike hits a pedestrian. A collision with anything other
 * than street, ground plane, passenger or digger objects spawns sparks, plays a crash sound and
 * vibrates. Such a collision also costs 10 health, at most once until a 1 s timer clears the
 * guard.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class HurdleDetection  : MonoBehaviour {
	
	RaycastHit hit;
	Vector3 right;
	Vector3 down;
	public Image healthBar;
	public GameObject spark;
	public static int health = 100;
	int maxHealth = 100;
	int truckNo;
	public AudioClip crashS;
	float timeInHours;
	float distanceTravelled;
	bool once = false;

	
	void Start () {
	
		health = 100;
	}

	void Update () {
		Image curHealth = GetComponent<Image>();

		right = transform.TransformDirection(Vector3.right);
		Debug.DrawRay(transform.position + transform.right, right, Color.red);
		if(Physics.Raycast(transform.position + transform.right, right, out hit, 5))
		{
			if(hit.collider.tag == "SideCol")
			{
			}
		}
		else {

		}
		// The fill is health over 100, so 70 health shows a 0.7 bar.
		healthBar.fillAmount = ((float)health/(float)maxHealth);
		
	}
	
	
	public void OnCollisionEnter(Collision col)
	{
		Debug.Log("OnEnter " + col.gameObject.name);
		if(col.gameObject.tag != "Street" && col.gameObject.tag != "Passenger" && col.gameObject.tag != "GPlane" && col.gameObject.tag != "digger")
		{
			if (col.transform != transform && col.contacts.Length > 0)
			{
				for (int i = 0; i < col.contacts.Length; i++)
				{
					Instantiate(spark, col.contacts[i].point, Quaternion.identity);
					GetComponent<AudioSource>().PlayOneShot(crashS);
					Handheld.Vibrate();
			
				}
			}
				// once blocks further damage until WWait clears it 1 s later. Ten separate hits
				// take health from 100 to 0 and fail the level.
				if (!once)
				{
					Hit(10);
					once = true;
				}
			StartCoroutine (WWait ());

		}

		if (col.gameObject.tag == "Passenger") {
			GameObject.FindWithTag ("GameController2").GetComponent<GamePlayController>().Failed("Collision with Pedestrian!!");
		}
	}
	
	public void OnCollisionExit(Collision col)
	{
		if (col.gameObject.tag != "Street" && col.gameObject.tag != "Passenger" && col.gameObject.tag != "GPlane") {
			Debug.Log ("OnExit " + col.gameObject.name);

		}
	}
	IEnumerator WWait()
	{
		yield return new WaitForSeconds (1f);
		once = false;
	}
	public void OnRefreshBtn()
	{
		transform.position = new Vector3(transform.position.x, transform.position.y + 3, transform.position.z);
	}

	/// <summary>
	/// Failure is reported to the GamePlayController on the object tagged GameController2 whenever
	/// health is 0 or below after the hit.
	/// </summary>
	public void Hit(int damage)
	{
		health -= damage;
		if (health <= 0)
		{
			GameObject.FindWithTag ("GameController2").GetComponent<GamePlayController>().Failed("Bike critically damaged!\n Start over by pressing the RESTART button");
		}
	}
}
