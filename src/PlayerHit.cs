/*
 * Handles the on-foot player's hits and deaths. Bullets fill the health background and add to a
 * hit count, touching an enemy forces a surrender, and DeathByExplosion plays a death animation;
 * every path ends in gpc.Failed. EnemyFiring.isPlayerDead is the shared guard that keeps a death
 * from starting twice.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;


public class PlayerHit : MonoBehaviour {

	public Image healthBG;

	public GamePlayController gpc;
	public GamePlayUIController gpuic;
	public GameObject player;
	public Transform agentCam;
	private int  maxHit = 100;
	private int perHit;
	// Use this for initialization
	void Start () {

		gpuic = GameObject.FindWithTag ("GameController").transform.GetComponent<GamePlayUIController> ();
	}
	
	// Update is called once per frame
	void Update () {
		// Hits count in steps of 10 and must exceed 100, so the eleventh bullet triggers the
		// death, with failure 2 s later.
		if (perHit > maxHit && !EnemyFiring.isPlayerDead) 
		{
			EnemyFiring.isPlayerDead = true;

			print("You Failed the city ");
			player.GetComponent<Animation>().CrossFade("Death");
			Invoke ("Death", 2);
		}

	}

	void OnCollisionEnter(Collision obj)
	{
		print ("in col" + obj.gameObject.name.ToString ());
		if (obj.gameObject.tag == "Bullet" ) {
			healthBG.fillAmount += 0.1f;
			print ("Bullet Hit Body");
			perHit = perHit + 10;
			Destroy (obj.gameObject);
		}

		if(obj.gameObject.tag == "Enemy" && !EnemyFiring.isPlayerDead)
		{
			StartCoroutine(DeathWWait ());
			
			player.transform.LookAt (obj.transform);
			EnemyFiring.isPlayerDead = true;
			gpuic.HideControls ();
		}
		// Runs after every collision and clears isKinematic 0.01 s later.
		StartCoroutine(WWait());
	}

	public void DeathByExplosion()
	{
		StartCoroutine(WWait ());
		StartCoroutine(DeathWWait2 ());
		StartCoroutine(WWait ());

	}

	IEnumerator WWait()
	{
		print ("in wait");
		yield return new WaitForSeconds(0.01f);
		this.transform.GetComponent<Rigidbody>().isKinematic = false;
	}

	/// <summary>
	/// Enemy contact path: after 0.5 s the body is frozen, HandsUp plays, the HandsUp count in
	/// PlayerPrefs goes up and the camera follow starts. Failure comes 6 s later.
	/// </summary>
	IEnumerator DeathWWait()
	{
		SetAllForLevels.isBlased = false;
		yield return new WaitForSeconds(0.5f);
		transform.GetComponent<Rigidbody>().isKinematic = true;
		player.GetComponent<Animation>().CrossFade("HandsUp");
		PlayerPrefs.SetInt ("HandsUp", PlayerPrefs.GetInt ("HandsUp") + 1);
		agentCam.GetComponent<SmoothFollow>().enabled = true;
		yield return new WaitForSeconds (6f);
		Death ();
	}

	IEnumerator DeathWWait2()
	{
		yield return new WaitForSeconds(0.5f);
		player.GetComponent<Animation>().CrossFade("Death");
		agentCam.GetComponent<SmoothFollow>().enabled = true;
		yield return new WaitForSeconds(6f);
		Death();
	}

	void Death()
	{
		gpc.Failed ("Mission Failed");
	}
}
