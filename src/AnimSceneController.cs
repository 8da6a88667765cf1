/*
 * Sets up a briefing scene from the saved level number, then hands off to the gameplay scene.
 * Awake reads "LevelNo" from PlayerPrefs and stores a day or night "Mode". It applies the matching
 * skybox, light and ambient colour, and points the SmoothFollow camera at one of two reference
 * transforms. About 2.75 seconds after Start, Starter opens the mission panel and types the
 * level's text one character per step, playing a sound for each. OnButtonOK stops the typing,
 * starts the fade and loads "Game_Play", while Update moves the fade panel's alpha every frame
 * according to isFade.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityStandardAssets.SceneUtils;

public class AnimSceneController : MonoBehaviour
{
	/// <summary>
	/// Holds the day and night ambient colours as separate float fields; Awake passes them to Color
	/// by component name, so they are read as Color channels.
	/// </summary>
	public AmbientColors ambientColors;// Using serializable class for custom datatype
    public GameObject directionalLight;
	public Material daySky;
	public Material nightSky;
	public GameObject mainCamera;
    public Transform camRef1;
    public Transform camRef2;
    public GameObject missionPanel;
	public GameObject fadePanel;
	public GameObject loadingPanel;
	public Text missionText;
	public string mission1;
	public AudioClip clip;
	public AudioClip btnPress;
	/// <summary>
	/// Set once missionOne runs out of characters; MissionCorutine stops scheduling itself when it
	/// sees true.
	/// </summary>
	public bool isMissionTyping;
	/// <summary>
	/// While true, Update raises the fade panel's alpha, otherwise lowers it; StartFade toggles it.
	/// </summary>
	public bool isFade;

	// Using serializable class for custom datatype
	[System.Serializable]
	public class AmbientColors
	{
	
		public ColorDay colorDay;
		public ColorNight colorNight;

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
	}

    

    /// <summary>
    /// Level number from PlayerPrefs; GetInt gives 0 when the key is missing, which selects day
    /// mode, no camera target and no mission text.
    /// </summary>
    int lvlNo;

	void Awake()

	{
        lvlNo = PlayerPrefs.GetInt("LevelNo");

        // Levels 4, 6, 8 and 10 are night levels; every other value, including 0, is day.
        if(lvlNo==4 || lvlNo==6 || lvlNo==8 || lvlNo==10)
        {
            PlayerPrefs.SetInt("Mode", 1);
        }
        else
        {
            PlayerPrefs.SetInt("Mode", 0);
        }

        // Reads back the value just written, so exactly one of these two branches runs.
        if (PlayerPrefs.GetInt("Mode") == 1)
        {
            directionalLight.gameObject.SetActive(false);
            RenderSettings.skybox = nightSky;// Change sky to night mode
            RenderSettings.ambientLight = new Color(ambientColors.colorNight.r2, ambientColors.colorNight.g2, ambientColors.colorNight.b2, ambientColors.colorNight.a2);
        }
        else if (PlayerPrefs.GetInt("Mode") == 0)
        {
            directionalLight.gameObject.SetActive(true);
            RenderSettings.skybox = daySky;// Change sky to day mode
            RenderSettings.ambientLight = new Color(ambientColors.colorDay.r1, ambientColors.colorDay.g1, ambientColors.colorDay.b1, ambientColors.colorDay.a1);
        }

        lvlNo = PlayerPrefs.GetInt("LevelNo");

        // Level values outside 1 to 10 leave the camera target unchanged.
        if (lvlNo == 1 || lvlNo == 2 || lvlNo == 5 || lvlNo == 6 || lvlNo == 9)
        {
            mainCamera.transform.GetComponent<SmoothFollow>().SetTarget(camRef1);
            
        }
        else if (lvlNo == 3 || lvlNo == 4 || lvlNo == 7 || lvlNo == 8 || lvlNo == 10)
        {
            mainCamera.transform.GetComponent<SmoothFollow>().SetTarget(camRef2);
        }
    }



	void Start()
	{
        lvlNo = PlayerPrefs.GetInt("LevelNo");
        
		// Restores normal time in case a previous scene left the game paused or slowed.
		Time.timeScale = 1;

		StartCoroutine(CamSwitch());


	}

	IEnumerator CamSwitch()
	{
		// Together with the Invoke delay, the panel opens about 2.75 seconds after Start; both
		// delays run on scaled time.
		yield return new WaitForSeconds(0.75f);
		Invoke("Starter", 2.0f);
	}

	// Mission start
	public void Starter()
	{
		missionPanel.SetActive(true);
		missionText.gameObject.SetActive(true);


        // Odd levels get the plant-the-bomb briefing and even levels the escape briefing; any
        // other value opens the panel with no text.
        if (lvlNo == 1)
        {
            mission1 = "Your mission is to enter into enemy's territory very cautiously as a police spy and plant a bomb near the highlighted spot!";
            StartMissionMessage(0.1f, mission1);
        }

        if (lvlNo == 2)
        {
            mission1 = "Bomb is about to explode, move away from it and look out for the enemies in the area. Eliminate them if they get engaged!";
            StartMissionMessage(0.1f, mission1);
        }

        if (lvlNo == 3)
        {
            mission1 = "Your mission is to enter into enemy's territory very cautiously as a police spy and plant a bomb near the highlighted spot";
            StartMissionMessage(0.1f, mission1);
        }

        if (lvlNo == 4)
        {
            mission1 = "Bomb is about to explode, move away from it and look out for the enemies in the area. Eliminate them if they get engaged!";
            StartMissionMessage(0.1f, mission1);
        }

        if (lvlNo == 5)
        {
            mission1 = "Your mission is to enter into enemy's territory very cautiously as a police spy and plant a bomb near the highlighted spot";
            StartMissionMessage(0.1f, mission1);
        }

        if (lvlNo == 6)
        {
            mission1 = "Bomb is about to explode, move away from it and look out for the enemies in the area. Eliminate them if they get engaged!";
            StartMissionMessage(0.1f, mission1);
        }

        if (lvlNo == 7)
        {
            mission1 = "Your mission is to enter into enemy's territory very cautiously as a police spy and plant a bomb near the highlighted spot";
            StartMissionMessage(0.1f, mission1);
        }

        if (lvlNo == 8)
        {
            mission1 = "Bomb is about to explode, move away from it and look out for the enemies in the area. Eliminate them if they get engaged!";
            StartMissionMessage(0.1f, mission1);
        }

        if (lvlNo == 9)
        {
            mission1 = "Your mission is to enter into enemy's territory very cautiously as a police spy and plant a bomb near the highlighted spot";
            StartMissionMessage(0.1f, mission1);
        }

        if (lvlNo == 10)
        {
            mission1 = "Bomb is about to explode, move away from it and look out for the enemies in the area. Eliminate them if they get engaged!";
            StartMissionMessage(0.1f, mission1);
        }
	}

	public void StartMissionMessage(float showtime,string str) {

		// Stops any earlier typing chain, so two chains never append characters at the same time.
		StopAllCoroutines ();
		isMissionTyping = false;
		StartCoroutine (MissionCorutine (showtime,str));
	}

	/// <summary>
	/// Each run waits t seconds, plays the clip, appends one character and starts a fresh copy of
	/// itself; with t of 0.1, a 120-character briefing takes about 12 seconds. The chain ends on
	/// the step after the last character, once isMissionTyping has become true.
	/// </summary>
	IEnumerator MissionCorutine(float t,string str) {
		if(!isMissionTyping){
			yield return new WaitForSeconds (t);		
			GetComponent<AudioSource> ().PlayOneShot (clip);
			missionOne (str);
			StartCoroutine (MissionCorutine (t,str));
		}
	}

	public void missionOne(string st) {
		// l is a field that keeps its value across calls and is not reset here, so it counts the
		// characters already typed.
		if (l < st.Length) {
			missionText.text = missionText.text + mission1 [l];
			l++;
		}else{
			isMissionTyping = true;
		}
	}

	/// <summary>
	/// Index of the next character to append.
	/// </summary>
	int l = 0;

	public void OnButtonOK() {
		GetComponent<AudioSource> ().PlayOneShot (btnPress);
		Time.timeScale = 1;
		// Ends the typing chain before the text is cleared, so no more characters arrive
		// afterwards.
		StopAllCoroutines ();
		missionText.text = string.Empty;
		missionPanel.SetActive(false);
		missionText.gameObject.SetActive(false);

		OnFade ();
		loadingPanel.SetActive (true);
		Application.LoadLevel ("Game_Play");
	
	}

	void Update()
	{
		if (isFade) {
			// Adds 0.075 alpha per frame until it reaches 1, about 14 frames from clear; the
			// fade-out branch removes 0.05 per frame, about 20 frames from opaque.
			if (fadePanel.transform.GetComponent<Image> ().color.a < 1) {
				fadePanel.transform.GetComponent<Image> ().color = fadePanel.transform.GetComponent<Image> ().color + new Color (0, 0, 0, 0.075f);
			}
		} else {
			if (fadePanel.transform.GetComponent<Image> ().color.a > 0) {
				fadePanel.transform.GetComponent<Image> ().color = fadePanel.transform.GetComponent<Image> ().color - new Color (0, 0, 0, 0.05f);
			}
		}

	}

	public void OnFade() {
		StartCoroutine (StartFade ());
	}

	IEnumerator StartFade() {
		// Fades toward opaque for 0.55 seconds, back toward clear for 0.9 seconds, then hides the
		// panel.
		fadePanel.gameObject.SetActive (true);
		isFade = true;
		yield return new WaitForSeconds (0.55f);
		isFade = false;
		yield return new WaitForSeconds (0.9f);
		fadePanel.gameObject.SetActive (false);
	}
}
