/*
 * Records the object's position, rotation, the level timer and health once per frame while the
 * game runs, and lets a slider rewind to any recorded frame. Update appends to four parallel lists
 * that stay the same length, with finalIndex as their count. OnValueChangeTimeSlider copies one
 * frame back into the transform and into the shared static timer and health. OnBtnTimePlay drops
 * the frames after the chosen one and resumes play. Start must run before Update, since it creates
 * the lists.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class moveControl : MonoBehaviour {

    public float timer;
    public Slider timeSlider;
    public GameObject failDialog;
    public GameObject btnPaly;
    List<float> TimeRecord;
    List<int> Health;
    List<Vector3> listPosition;
    List<Quaternion> listRotation;
    int finalIndex;
    int startIndex;
    public static bool prs = false;
    public static bool once = false;
    public static bool prslftbtn = false;
    int timeSlideValue = 0;

    // Use this for initialization
    void Start () {
        listPosition = new List<Vector3>();
        listRotation = new List<Quaternion>();
        TimeRecord = new List<float>();
        Health = new List<int>();

        once = true;
        
    }
	
	// Update is called once per frame
	void Update ()
    {
        // Nothing is recorded while time is stopped or before play starts, so paused frames never
        // enter the history.
        if (Time.timeScale != 0 && GamePlayUIController.isStart)
        {
            if (timer <= 0)
            {
                startIndex++;
            }

            timer -= Time.deltaTime;
            listPosition.Add(transform.position);
            listRotation.Add(transform.rotation);

            TimeRecord.Add(TimeController.timeToCompleteLevel);
            Health.Add(HurdleDetection.health);
            finalIndex++;
            // The last ten recorded frames are kept out of the slider's range: with 50 frames, the
            // max and the value both become 40.
            timeSlider.maxValue = finalIndex-10;
            timeSlider.value = finalIndex-10;

        }
    }
    
    public void lftprs()
    {
        if (timeSlider != null)
        {
            timeSlider.gameObject.SetActive(true);
        }
        
        btnPaly.gameObject.SetActive(true);
        failDialog.SetActive(false);
    }

    public void OnValueChangeTimeSlider()
    {
        // Restoring happens only while startIndex differs from finalIndex; startIndex grows each
        // frame once timer is at or below zero.
        if (finalIndex != startIndex)
        {
            Debug.Log("mc " + timeSlider.value.ToString());
            transform.rotation = listRotation[(int)timeSlider.value];
            transform.position = listPosition[(int)timeSlider.value];

            TimeController.timeToCompleteLevel = TimeRecord[(int)timeSlider.value];
            HurdleDetection.health = Health[(int)timeSlider.value];
        }
    }

    
    public void OnBtnTimePlay()
    {
        // Resumes play at normal speed; the frames after the rewound one are dropped, so recording
        // continues from the rewound state.
        Time.timeScale = 1;
        if (timeSlider != null)
        {
            // For slider value 40 with 50 frames, keep is 41, so RemoveRange(41, 9) leaves frames
            // 0 to 40 and finalIndex becomes 41.
            int keep = (int)timeSlider.value + 1;
            listPosition.RemoveRange(keep, finalIndex - keep);
            listRotation.RemoveRange(keep, finalIndex - keep);
            TimeRecord.RemoveRange(keep, finalIndex - keep);
            Health.RemoveRange(keep, finalIndex - keep);
            startIndex -= finalIndex - keep;
            finalIndex = keep;
            timeSlider.gameObject.SetActive(false);
        }
        btnPaly.gameObject.SetActive(false);
        GameObject.FindWithTag("GameController").transform.GetComponent<GamePlayUIController>().ShowControls();
       once = false;
    }

}
