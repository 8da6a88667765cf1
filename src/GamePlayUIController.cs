/*
 * Drives the in-game HUD for a level. It reads level, control and cash values from PlayerPrefs,
 * sets day or night lighting, and chooses whether bike, gun or on-foot agent controls are shown.
 * Awake sets the lighting and resets shared static state through AllStaticZero. Start then sets
 * the level's bomb or fire object and the selection flags, and Starter hides and re-shows the
 * controls, so ShowControls runs only after those flags are set. The pause, resume, restart, next
 * level and main menu handlers are called from UI buttons; they change Time.timeScale together
 * with the panels and banner ads.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class GamePlayUIController : MonoBehaviour
 {
	 private int lvlNo, unLockedLvl;
	 private int carNo;
	 private int controlNo;
	/// <summary>
	/// Shared static selection flags. ShowControls checks isBikeSelected first, then isGunSelected,
	/// and otherwise falls back to agent controls.
	/// </summary>
	public static bool isBikeSelected = false;
	 public static bool isGunSelected = false;
	//make a color class
	[System.Serializable]
	public class AmbientColors
	{
		[System.Serializable]
		public class ColorDay
		{
			public float r1;
			public float b1;
			public float g1;
			public float a1;
		}
		[System.Serializable]
		public class ColorNight
		{
			public float r2;
			public float b2;
			public float g2;
			public float a2;

		}
		
		/// <summary>
		/// Inspector values for the day and night ambient light. The fields are passed to Color by
		/// name, so their r, b, g, a declaration order does not matter.
		/// </summary>
		public ColorDay colorDay;
		public ColorNight colorNight;
	}
	
	#pragma warning disable 0414
	private int l;
	
	
	public AmbientColors ambientColors;
	public GameObject bomb, fire;
	public GameObject agentControls;
	public GameObject arrowLeft;
	public GameObject arrowRight;
	public GameObject steer;
	public GameObject gameControls;
	public GameObject gunControls;
	public GameObject bikeControls;
	public Material daySky;
	public Material nightSky;
	public GameObject[] rewindBtn;
	public GameObject allPanels;
	public GameObject miniMapObjs;
	public GameObject lvlsImages;
	public GamePlayController gpc;
	public AudioClip clip;	
	public AudioSource audioSource;
	public TimeController tc;
	public SetAllForLevels scriptSetAll;
	public Text missionText;
	public Text insText;
	public Text cashText;
	public Text targetCountText;
	public bool isMissionTyping = false;
	public bool isPaused = false;
	public bool isPressed = false;
	public static bool isTime = false;
	public static bool isRewind = false; 
	public static bool isStart = false;
	
	public AudioClip btnPress;
	public string  mission1;
	public GameObject directionalLight;
	public GameObject envLights;

	void Awake()
	{
		MoPubAds.loadAd(MoPubAds._interstitialOnGpEndId);
		MoPubAds.hideBanner();

		lvlNo = PlayerPrefs.GetInt("LevelNo");
		PlayerPrefs.SetInt("Mode",0);
		
		// Mode is written as 0 just above, so this read returns 0 and the day branch runs:
		// directional light on, environment lights off, day skybox and day ambient colour.
		if (PlayerPrefs.GetInt("Mode") == 1) {
			directionalLight.gameObject.SetActive(false);
			envLights.gameObject.SetActive(true);
			RenderSettings.skybox = nightSky;
			RenderSettings.ambientLight = new Color (ambientColors.colorNight.r2, ambientColors.colorNight.g2, ambientColors.colorNight.b2, ambientColors.colorNight.a2);
		} else if (PlayerPrefs.GetInt ("Mode") == 0) {
			directionalLight.gameObject.SetActive(true);
			envLights.gameObject.SetActive(false);
			RenderSettings.skybox = daySky;
			RenderSettings.ambientLight = new Color (ambientColors.colorDay.r1, ambientColors.colorDay.g1, ambientColors.colorDay.b1, ambientColors.colorDay.a1);
		}

		// Resets the shared statics before Start, so the level begins with 100 health and zero
		// enemy counts.
		AllStaticZero();

	}

	void Start()
	{


		// Even levels show fire and clear both flags, so ShowControls falls through to agent
		// controls. Odd levels show the bomb and turn on bike mode, while isGunSelected keeps the
		// false value set in Awake. Example: level 4 gets agent controls and level 3 gets bike
		// controls.
		if(lvlNo % 2 == 0)
		{
			bomb.SetActive(false);
			fire.SetActive(true);
			isBikeSelected = false;
			isGunSelected = false;
		}
		if(lvlNo % 2 != 0)
		{
			bomb.SetActive(true);
			fire.SetActive(false);
			isBikeSelected = true;
		}

		MoPubAds.hideBanner();

		Starter ();
	}

	
	/// <summary>
	/// Rereads the prefs and rebuilds the visible controls from the current selection flags.
	/// HideControls runs first so that only the chosen set stays on. It then raises the shared
	/// isTime and isStart flags.
	/// </summary>
	public void Starter()
	{
		lvlNo = PlayerPrefs.GetInt("LevelNo");
		unLockedLvl = PlayerPrefs.GetInt("unLockedLevel");
		controlNo = PlayerPrefs.GetInt("Controls");

		HideControls();
		ShowControls();

		isTime = true;
		isStart = true;

	}
	
	
	
	void Update()
	{
		lvlNo = PlayerPrefs.GetInt("LevelNo");
		carNo = PlayerPrefs.GetInt("CarNo");
		unLockedLvl = PlayerPrefs.GetInt("unLockedLevel");
		// Runs every frame. LevelNo must be at least 1 and no larger than the number of children
		// under lvlsImages, because level 1 maps to child 0.
		lvlsImages.transform.GetChild(lvlNo - 1).gameObject.SetActive(true);

		if (!moveControl.once) {
			rewindBtn [0].SetActive (false);
			rewindBtn [1].SetActive (false);
		}

		// Escape pauses only when the game is not already paused; resuming is left to the resume
		// button.
		if(!isPaused && Input.GetKeyUp(KeyCode.Escape))
		{
			OnButtonPause();
		}
		cashText.text = PlayerPrefs.GetInt ("TotalCash").ToString ();
		// enemydown is shown against a fixed target of two.
		targetCountText.text = "Targets: "+ SetAllForLevels.enemydown.ToString()+ " /2";
		if (isRewind) {
			OnRewind ();
		}

	}



	/// <summary>
	/// timeScale is put back to 1 because pause sets it to 0, and the value is global across
	/// scenes.
	/// </summary>
	public void OnButtonMainMenu()
	{
		GetComponent<AudioSource>().PlayOneShot(btnPress);
		Time.timeScale = 1;
		Application.LoadLevel("Main_Menu");
	}

	public void OnBtnOk()
	{
		
	}
	
	/// <summary>
	/// Toggles the first child of the first child of the first child of the object tagged
	/// PlayerBike. isPressed holds the current state, so each press flips it.
	/// </summary>
	public void OnBtnLightPress()
	{

		if(!isPressed)
		{
			GameObject.FindWithTag("PlayerBike").transform.GetChild(0).transform.GetChild(0).transform.GetChild(0).gameObject.SetActive(true);
			isPressed = true;
		}
		else if(isPressed)
		{
			GameObject.FindWithTag("PlayerBike").transform.GetChild(0).transform.GetChild(0).transform.GetChild(0).gameObject.SetActive(false);
			isPressed = false;
		}
		
	}
	public void OnRewind()
	{

	}

	/// <summary>
	/// Shows the message for 2 seconds of scaled time, after which InsWait clears and hides it; the
	/// wait does not advance while timeScale is 0.
	/// </summary>
	public void ShowInsText(string ins)
	{
		insText.gameObject.SetActive (true);
		insText.text = ins.ToString ();
		StartCoroutine (InsWait ());
	}
	IEnumerator InsWait()
	{
		yield return new WaitForSeconds (2f);
		insText.text = string.Empty;
		insText.gameObject.SetActive (false);

	}

	/// <summary>
	/// Level 10 counts as the last level: it goes to level selection without changing LevelNo. Any
	/// other level raises LevelNo by one (e.g. 3 to 4) and loads Objective_Scene. It also hides the
	/// first ten children of allPanels, so at least ten must exist, and resets time and the shared
	/// statics.
	/// </summary>
	public void OnButtonNextLevel()
	{
		if (lvlNo != 10) {
			PlayerPrefs.SetInt ("LevelNo", PlayerPrefs.GetInt ("LevelNo") + 1);
			GetComponent<AudioSource>().PlayOneShot(btnPress);
			Application.LoadLevel ("Objective_Scene");
			for (int i = 0; i < 10; i++) {
				allPanels.transform.GetChild(i).gameObject.SetActive(false);
			}
			Time.timeScale = 1;
			AllStaticZero ();
		} else Application.LoadLevel ("Level_Selection");
	}
	
	/// <summary>
	/// Freezes gameplay with timeScale 0, opens panel 0 and replays the TweenPosition on its first
	/// two children from the start. It also shows the banner, hides the controls and sets
	/// OffTrackDetection.five back to true.
	/// </summary>
	public void OnButtonPause()
	{
		GetComponent<AudioSource>().PlayOneShot(btnPress);
		OffTrackDetection.five = true;
		Time.timeScale = 0;
		isPaused = true;
		isTime = false;
		allPanels.transform.GetChild(0).gameObject.SetActive(true);
		allPanels.transform.GetChild(0).transform.GetChild (0).transform.GetComponent<TweenPosition> ().enabled = true;
		allPanels.transform.GetChild(0).transform.GetChild (0).transform.GetComponent<TweenPosition> ().ResetToBeginning ();
		allPanels.transform.GetChild(0).transform.GetChild (0).transform.GetComponent<TweenPosition> ().Play();
		allPanels.transform.GetChild(0).transform.GetChild (1).transform.GetComponent<TweenPosition> ().enabled = true;
		allPanels.transform.GetChild(0).transform.GetChild (1).transform.GetComponent<TweenPosition> ().ResetToBeginning ();
		allPanels.transform.GetChild(0).transform.GetChild (1).transform.GetComponent<TweenPosition> ().Play();
		MoPubAds.showBanner();
		HideControls ();
	}
	
	/// <summary>
	/// Undoes OnButtonPause. ShowControls rebuilds whichever control set the flags select; in bike
	/// mode that goes through the delayed ShowControl coroutine.
	/// </summary>
	public void OnButtonResumeLevel()
	{
		GetComponent<AudioSource>().PlayOneShot(btnPress);
		Time.timeScale = 1;
		isPaused = false;
		isTime = true;
		allPanels.transform.GetChild(0).gameObject.SetActive(false);
		MoPubAds.hideBanner();
		
		ShowControls();

	}
	
	/// <summary>
	/// Reloads Objective_Scene with the statics reset and shows the interstitial whose id was
	/// loaded in Awake.
	/// </summary>
	public void OnButtonRestartLevel()
	{
		Application.LoadLevel("Objective_Scene");
		AllStaticZero ();
		MoPubAds.showAd (MoPubAds._interstitialOnGpEndId);
		GetComponent<AudioSource>().PlayOneShot(btnPress);
	}
    /// <summary>
    /// Puts shared static state back to level-start values: bike mode on, gun off, player alive and
    /// unseen, enemy counts zero and bike health 100. Start may then override the bike and gun
    /// flags by level parity.
    /// </summary>
    public void AllStaticZero()
    {
		EnemyFiring.isTwoDead = false;
		SetAllForLevels.enemydown = 0;
		SetAllForLevels.totalEnemy = 0;
        isBikeSelected = true;
        isGunSelected = false;
        EnemyFiring.isPlayerDead = false;
        EnemyFiring.isPlayerinSight = false;
        HurdleDetection.health = 100;
        l = 0;
    }

	public void ShowControls()
	{	
		if (isBikeSelected) {
			StartCoroutine (ShowControl ());
		}
		else if (isGunSelected)
		{
			ShowGunControls();
		} else ShowAgentControls();

	}

	/// <summary>
	/// Bike controls appear in two steps on scaled time. After 0.2 s the arrows replace the
	/// steering wheel, and the accelerometer and steering scripts on this object are turned off.
	/// 1.5 s later the agent controls are hidden and the minimap is shown, 1.7 s in total.
	/// </summary>
	IEnumerator ShowControl()
	{
		MoPubAds.hideBanner();
		yield return new WaitForSeconds (0.2f);
		arrowLeft.gameObject.SetActive (true);
		arrowRight.gameObject.SetActive (true);
		steer.gameObject.SetActive (false);
		GetComponent<accelerometerController> ().enabled = false;
		GetComponent<SteeringWheelCanvas> ().enabled = false;

		gameControls.gameObject.SetActive(true);
		bikeControls.gameObject.SetActive(true);
		yield return new WaitForSeconds (1.5f);

		agentControls.gameObject.SetActive (false);
		miniMapObjs.gameObject.SetActive(true);
		
	}

	/// <summary>
	/// Turns off the gun, agent, general and minimap groups; bikeControls keeps whatever state it
	/// had.
	/// </summary>
	public void HideControls()
	{
		gunControls.gameObject.SetActive(false);
		agentControls.gameObject.SetActive(false);
		gameControls.gameObject.SetActive(false);
		miniMapObjs.gameObject.SetActive(false);

		
	}

	public void ShowGunControls()
	{
		agentControls.gameObject.SetActive (false);
		gameControls.gameObject.SetActive(true);
		gunControls.gameObject.SetActive(true);
		bikeControls.gameObject.SetActive(false);
		
	}
	
	/// <summary>
	/// On-foot mode: agent and general controls plus the minimap, with the gun and bike sets off.
	/// </summary>
	public void ShowAgentControls()
	{
		agentControls.gameObject.SetActive (true);
		gameControls.gameObject.SetActive(true);
		gunControls.gameObject.SetActive(false);
		bikeControls.gameObject.SetActive(false);
		miniMapObjs.SetActive(true);
		
	}


	
}
