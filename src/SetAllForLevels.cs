/*
 * Sets up each level from the level number stored in PlayerPrefs and runs the even-level escape
 * sequence. Odd levels start on the bike at a bikePosOdd slot; even levels start on foot at a
 * startPos slot with a 15-second detonation countdown. Explosion fires the level's Blast and
 * switches to the blast camera. One second later it kills a player within 55 units or sets
 * isBlased, and a survivor is led through showBlast and ShowAlertText into gun mode. Update turns
 * two enemy kills into Run and a new destination, and shows the countdown and range while istime
 * holds.
 */
using System;
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class SetAllForLevels : MonoBehaviour 
{

    public GameObject showBlastCamera;
    public GameObject girlCamera;    
    public GameObject allPlayerVehicles;
    public GameObject spyPerson,PlayerWithGun;
    public GameObject ManControls, GunControls, bikeControls;
    public Transform FiringThings;
    public Transform L6Transform, L8Transform;
    public Transform[] StartPosFiring, explodeBuildings, StartPosPlayer;
    public GamePlayUIController gpuicScript;
    public Transform miniCam;
    public Transform mainCamera;
    public Transform bike2Char;
    /// <summary>
    /// Enemy count for the level, filled in by SetterForAll; static, so every reader sees the same
    /// value.
    /// </summary>
    public static int totalEnemy;
    /// <summary>
    /// Seconds left before detonation: 15 on every even level, counted down in Update while istime
    /// is true.
    /// </summary>
    float timeToEscape;
    public Transform[] startPos;
    public Transform[] bikePos;
    public Transform[] bikePosOdd;
    public GameObject blast;
    int lvlNo,vehicleNo;
    public Text timeToDetonateText;
    public Text distanceText;
    public Text alertText;
    public GamePlayController gpc;
    /// <summary>
    /// Kill counter that Update watches for exactly 2; both Update and Starter reset it to 0.
    /// </summary>
    static public int enemydown = 0;
    /// <summary>
    /// True only while Explosion is waiting out the countdown; while false, Update hides the timer
    /// and range texts.
    /// </summary>
    bool istime;
    int distance;
    public DestinationChange dc;
    /// <summary>
    /// Set when the player survives the blast by being more than 55 units away; cleared in Awake
    /// because a static field keeps its value across scene loads.
    /// </summary>
    public static bool isBlased;
    void Awake()
    {
        isBlased=false;
        lvlNo=PlayerPrefs.GetInt("LevelNo");
        if(lvlNo==1||lvlNo==3||lvlNo==5||lvlNo==7||lvlNo==9)
        {
            ManControls.SetActive(false);
            bikeControls.SetActive(true);
            PlayerPrefs.SetInt("VehicleNo",0);
            //Initializing the Bike on the initial position.
            GetComponent<BikeSwitch>().CurrentBikeActive(0);
            allPlayerVehicles.gameObject.SetActive(true);
            // Levels 1, 3, 5, 7 and 9 use bikePosOdd slots 0 to 4, so that array needs five
            // entries.
            if(lvlNo==1)
            {
                allPlayerVehicles.transform.position=bikePosOdd[0].transform.position;
                allPlayerVehicles.transform.rotation=bikePosOdd[0].transform.rotation;
            }
            else if(lvlNo==3)
            {
                allPlayerVehicles.transform.position=bikePosOdd[1].transform.position;
                allPlayerVehicles.transform.rotation=bikePosOdd[1].transform.rotation;
            }
            else if(lvlNo==5)
            {
                allPlayerVehicles.transform.position=bikePosOdd[2].transform.position;
                allPlayerVehicles.transform.rotation=bikePosOdd[2].transform.rotation;
            }
            else if(lvlNo==7)
            {
                allPlayerVehicles.transform.position=bikePosOdd[3].transform.position;
                allPlayerVehicles.transform.rotation=bikePosOdd[3].transform.rotation;
            }
            else if(lvlNo==9)
            {
                allPlayerVehicles.transform.position=bikePosOdd[4].transform.position;
                allPlayerVehicles.transform.rotation=bikePosOdd[4].transform.rotation;
            }
        }
        else if(lvlNo==2||lvlNo==4||lvlNo==6||lvlNo==8||lvlNo==10)
        {
           
            allPlayerVehicles.gameObject.SetActive(false);
            spyPerson.SetActive(true);
            timeToDetonateText.gameObject.SetActive(true);
            distanceText.gameObject.SetActive(true);
            miniCam.GetComponent<SmoothFollowMiniMap>().SetTarget(spyPerson.transform);
            // Levels 2, 4, 6, 8 and 10 use startPos slots 0 to 4, and each starts the same
            // 15-second Explosion countdown.
            if(lvlNo==2)
            {
                timeToEscape=15;
                // StartCoroutine runs Explosion up to its first wait at once, so istime is already
                // true when Awake returns.
                StartCoroutine(Explosion(timeToEscape));
                spyPerson.transform.position=startPos[0].transform.position;
                spyPerson.transform.rotation=startPos[0].transform.rotation;
            }
            else if(lvlNo==4)
            {
                timeToEscape=15;
                StartCoroutine(Explosion(timeToEscape));
                spyPerson.transform.position=startPos[1].transform.position;
                spyPerson.transform.rotation=startPos[1].transform.rotation;
            }
            else if(lvlNo==6)
            {
                timeToEscape=15;
                StartCoroutine(Explosion(timeToEscape));
                spyPerson.transform.position=startPos[2].transform.position;
                spyPerson.transform.rotation=startPos[2].transform.rotation;
            }
            else if(lvlNo==8)
            {
                timeToEscape=15;
                StartCoroutine(Explosion(timeToEscape));
                spyPerson.transform.position=startPos[3].transform.position;
                spyPerson.transform.rotation=startPos[3].transform.rotation;
            }
            else if(lvlNo==10)
            {
                timeToEscape=15;
                StartCoroutine(Explosion(timeToEscape));
                spyPerson.transform.position=startPos[4].transform.position;
                spyPerson.transform.rotation=startPos[4].transform.rotation;
            }
        }
    }

    public void Shoot()
    {
        spyPerson.SetActive(false);
        FiringThings.gameObject.SetActive(true);
        PlayerWithGun.gameObject.SetActive(true);
        PlayerWithGun.transform.GetChild(1).gameObject.SetActive(true);
        // The gun character takes the spy's x and z but a fixed height of 5.
        PlayerWithGun.gameObject.transform.position=new Vector3(spyPerson.transform.position.x,5,spyPerson.transform.position.z);
        PlayerWithGun.gameObject.transform.rotation=spyPerson.transform.rotation;
         
        ManControls.SetActive(false);
        GunControls.SetActive(true);
    }

    public void Run()
    {
        spyPerson.SetActive(true);
        gpuicScript.ShowInsText("Now get to your Bike and escape..");
        FiringThings.gameObject.SetActive(false);
        PlayerWithGun.gameObject.SetActive(false);
        PlayerWithGun.transform.GetChild(1).gameObject.SetActive(false);
        ManControls.SetActive(true);
        GunControls.SetActive(false);
    }
    
    void Start()
    {
        miniCam.gameObject.SetActive(true);
        dc = GameObject.FindWithTag("destination").GetComponent<DestinationChange>();
        // The bomb and blast camera are found by tag only on even levels and stay hidden until
        // Explosion shows them.
        if(lvlNo%2==0)
        {
            blast= GameObject.FindWithTag("bomb");
            blast.SetActive(false);
            showBlastCamera= GameObject.FindWithTag("blastCamera");
            showBlastCamera.SetActive(false);
        }
        Starter();
        mainCamera = GameObject.FindWithTag("MainCamera").transform;
        // Resets the level's cash in PlayerPrefs at each level start.
        PlayerPrefs.SetInt("LevelCash", 0);
    }

    public void Starter()
    {
        lvlNo=PlayerPrefs.GetInt("LevelNo");

        enemydown = 0;
    }

    void Update()
    {
        // Range shown to the player is 55 minus the truncated distance to the bomb: 40.7 units
        // gives 55 − 40 = 15. It reaches 0 at the 55-unit kill radius used in Explosion.
        distance = 55 - (int)(Vector3.Distance(blast.transform.position, spyPerson.transform.position));
        // Two kills end the gun phase: the code sets EnemyFiring.isTwoDead, restores on-foot
        // control through Run, resets the counter and moves the destination on.
        if(enemydown==2)
        {
            EnemyFiring.isTwoDead = true;
            Run();
            enemydown = 0;
            dc.SplitDestination3();
        }
        if(Input.GetKeyDown(KeyCode.R))
        {
            Run();
        }
        lvlNo = PlayerPrefs.GetInt("LevelNo");
        vehicleNo = PlayerPrefs.GetInt("CarNo");
        Debug.Log("disssssssssssss:" + Vector3.Distance(blast.transform.position, spyPerson.transform.position).ToString());
        
        if(istime)
        {
            // The countdown stops while TimeController reports a pause; it does not depend on
            // Time.timeScale.
            if(timeToEscape>0 && TimeController.isGamePaused==false)
            {
                timeToEscape -= Time.deltaTime;
                timeToDetonateText.text = "Time To Detonate: " + (int)timeToEscape;
                // Within 55 units the range shows in red; farther away "Safe Now" shows in green.
                // At exactly 55 units the red branch wins.
                if(Vector3.Distance(blast.transform.position,spyPerson.transform.position) <= 55)
                {
                    distanceText.GetComponent<Text>().color = Color.red;
                    distanceText.text = "Range: " + distance;
                }
                else if(Vector3.Distance(blast.transform.position,spyPerson.transform.position) >= 55)
                {
                    distanceText.GetComponent<Text>().color = Color.green;
                    distanceText.text = "Safe Now";
                }
            }
        }
        else
        {
            timeToDetonateText.gameObject.SetActive(false);
            distanceText.gameObject.SetActive(false);
        }
    }

    public void SwitchPersons()
    {
        // Odd levels leave the vehicle; only levels 7 and 9 move the spy, to StartPosPlayer slots
        // 0 and 1, and other odd levels leave it where it is.
        if(lvlNo==1||lvlNo==3||lvlNo==5||lvlNo==7||lvlNo==9)
        {
            //Character switching for the odd number of the levels (Levels where the player gets out of vehicle)
            istime = false;
            allPlayerVehicles.gameObject.SetActive(false);
            spyPerson.gameObject.SetActive(true);
            timeToDetonateText.gameObject.SetActive(false);
            distanceText.gameObject.SetActive(false);
            if(lvlNo==7)
            {
                spyPerson.transform.position=StartPosPlayer[0].transform.position;
                spyPerson.transform.rotation=StartPosPlayer[0].transform.rotation;
            }
            else if(lvlNo==9)
            {
                spyPerson.transform.position=StartPosPlayer[1].transform.position;
                spyPerson.transform.rotation=StartPosPlayer[1].transform.rotation;
            }

            mainCamera.GetComponent<BikeCamera>().enabled=false;
            miniCam.GetComponent<SmoothFollowMiniMap>().SetTarget(spyPerson.transform);
        }
        // Even levels mount the bike at bikePos slots 0 to 4 for levels 2 to 10, hide the spy, and
        // hand the vehicle to the bike camera and minimap.
        if(lvlNo==2||lvlNo==4||lvlNo==6||lvlNo==8||lvlNo==10)
        {
            //Character switching for the even number of the levels (Levels where the player gets on the vehicle)
            allPlayerVehicles.gameObject.SetActive(true);
            PlayerPrefs.SetInt("VehicleNo",0);
            GetComponent<BikeSwitch>().CurrentBikeActive(0);
            mainCamera.transform.gameObject.SetActive(true);
            if(lvlNo==2)
            {
                allPlayerVehicles.transform.position=bikePos[0].transform.position;
                allPlayerVehicles.transform.rotation=bikePos[0].transform.rotation;
            }
            else if(lvlNo==4)
            {
                allPlayerVehicles.transform.position=bikePos[1].transform.position;
                allPlayerVehicles.transform.rotation=bikePos[1].transform.rotation;
            }
            else if(lvlNo==6)
            {
                allPlayerVehicles.transform.position=bikePos[2].transform.position;
                allPlayerVehicles.transform.rotation=bikePos[2].transform.rotation;
            }
            else if(lvlNo==8)
            {
                allPlayerVehicles.transform.position=bikePos[3].transform.position;
                allPlayerVehicles.transform.rotation=bikePos[3].transform.rotation;
            }
            else if(lvlNo==10)
            {
                allPlayerVehicles.transform.position=bikePos[4].transform.position;
                allPlayerVehicles.transform.rotation=bikePos[4].transform.rotation;
            }
            spyPerson.gameObject.SetActive(false);

            mainCamera.GetComponent<BikeCamera>().enabled=true;
            miniCam.GetComponent<SmoothFollowMiniMap>().SetTarget(allPlayerVehicles.transform);
        }
    }

    public void FiringOn()
    {
        // FiringIsOn runs over several seconds while the instruction text appears at once.
        StartCoroutine(FiringIsOn());
        gpuicScript.ShowInsText("Now go on the rooftop and start sniper shooting.");
    }

    public void FiringOff()
    {
        PlayerWithGun.SetActive(false);
        FiringThings.gameObject.SetActive(false);
    }

    /// <summary>
    /// Timeline: controls are hidden after 2 s and the bike character after 3 s. The gun player is
    /// then placed at StartPosFiring slot 0 to 4 for levels 2 to 10, and the camera follows child 2
    /// for 7 s. Child 0 then replaces child 1, and gun controls appear one second later.
    /// </summary>
    IEnumerator FiringIsOn()
    {   
        GamePlayUIController.isBikeSelected=false;
        yield return new WaitForSeconds(2);
        gpuicScript.HideControls();
        yield return new WaitForSeconds(1);
        bike2Char.gameObject.SetActive(false);
        // A zero-length wait still suspends the coroutine until a later frame.
        yield return new WaitForSeconds(0);
        if(lvlNo==2)
        {
            PlayerWithGun.transform.position=StartPosFiring[0].transform.position;
            PlayerWithGun.transform.rotation=StartPosFiring[0].transform.rotation;
        }
        else if(lvlNo==4)
        {
            PlayerWithGun.transform.position=StartPosFiring[1].transform.position;
            PlayerWithGun.transform.rotation=StartPosFiring[1].transform.rotation;
        }
        else if(lvlNo==6)
        {
            PlayerWithGun.transform.position=StartPosFiring[2].transform.position;
            PlayerWithGun.transform.rotation=StartPosFiring[2].transform.rotation;
        }
        else if(lvlNo==8)
        {
            PlayerWithGun.transform.position=StartPosFiring[3].transform.position;
            PlayerWithGun.transform.rotation=StartPosFiring[3].transform.rotation;
        }
        else if(lvlNo==10)
        {
            PlayerWithGun.transform.position=StartPosFiring[4].transform.position;
            PlayerWithGun.transform.rotation=StartPosFiring[4].transform.rotation;
        }
        yield return new WaitForSeconds(0);
        PlayerWithGun.gameObject.SetActive(true);
        PlayerWithGun.transform.GetChild(1).gameObject.SetActive(true);
        mainCamera.GetComponent<SmoothFollow>().SetTarget(PlayerWithGun.transform.GetChild(2).transform);
        // BikeCamera is turned off before SmoothFollow is turned on, so the two scripts do not
        // both move the camera.
        mainCamera.GetComponent<BikeCamera>().enabled=false;
        FiringThings.gameObject.SetActive(true);
        mainCamera.GetComponent<SmoothFollow>().enabled=true;
        yield return new WaitForSeconds(7);
        PlayerWithGun.transform.GetChild(0).gameObject.SetActive(true);
        PlayerWithGun.transform.GetChild(1).gameObject.SetActive(false);
        mainCamera.GetComponent<SmoothFollow>().enabled=false;
        yield return new WaitForSeconds(1);
        gpuicScript.ShowGunControls();
        if(lvlNo==6)
        {
            L6Transform.GetComponent<TurnOnLevelsObjs>().enabled=true;
        }
        else if(lvlNo==8)
        {
            L8Transform.GetComponent<TurnOnLevelsObjs>().enabled=true;
        }
    }

    /// <summary>
    /// time is the escape window in seconds; istime brackets the wait so that Update shows the
    /// countdown only during it.
    /// </summary>
    IEnumerator Explosion(float time)
    {
        istime=true;
        yield return new WaitForSeconds(time);
        istime=false;
        // explodeBuildings slots 0 to 4 belong to levels 2, 4, 6, 8 and 10.
        if(lvlNo==2)
        {
            explodeBuildings[0].GetComponent<Blast>().enabled = true;
        }
        else if(lvlNo==4)
        {
            explodeBuildings[1].GetComponent<Blast>().enabled = true;
        }
        else if(lvlNo==6)
        {
            explodeBuildings[2].GetComponent<Blast>().enabled = true;
        }
        else if(lvlNo==8)
        {
            explodeBuildings[3].GetComponent<Blast>().enabled = true;
        }
        else if(lvlNo==10)
        {
            explodeBuildings[4].GetComponent<Blast>().enabled = true;
        }
        mainCamera.transform.gameObject.SetActive(false);
        girlCamera.SetActive(false);
        showBlastCamera.SetActive(true);
        blast.SetActive(true);
        StartCoroutine(showBlast());
        yield return new WaitForSeconds(1);
        // The check runs one second after the blast appears: a spy at 50 units dies through
        // DeathByExplosion on its PlayerHit, and a spy at 60 units survives and sets isBlased.
        if(Vector3.Distance(blast.transform.position,spyPerson.transform.position)<=55)
        {
            spyPerson.transform.GetComponent<PlayerHit>().DeathByExplosion();
        }
        else
        {
            isBlased=true;
        }
    }

    /// <summary>
    /// Returns to girlCamera after 4 s, and only a surviving player goes on to the alert.
    /// </summary>
    IEnumerator showBlast()
    {
        yield return new WaitForSeconds(4);
        girlCamera.SetActive(true);
        showBlastCamera.SetActive(false);
        if(isBlased)
        {
            StartCoroutine(ShowAlertText());
        }
    }

    /// <summary>
    /// The survivor switches to the gun 12 s after the blast appears; the alert text stays up 10 s
    /// and is then hidden.
    /// </summary>
    IEnumerator ShowAlertText()
    {
        yield return new WaitForSeconds(8);
        if(isBlased)
        {
            Shoot();
        }
        alertText.text = "You have been spotted, kill at least two enemies approaching you.";
        yield return new WaitForSeconds(10);
        alertText.transform.gameObject.SetActive(false);
    }

    /// <summary>
    /// Enemy counts for levels 1 to 10 are 1, 2, 2, 3, 3, 4, 4, 6, 6 and 8; any other level number
    /// leaves totalEnemy unchanged.
    /// </summary>
    public void SetterForAll()
    {
        UnityEngine.Debug.Log("Setting all from setter");
        if(lvlNo==1)
        {
            totalEnemy=1;
        }
        if(lvlNo==2)
        {
            totalEnemy=2;
        }
        if(lvlNo==3)
        {
            totalEnemy=2;
        }
        if(lvlNo==4)
        {
            totalEnemy=3;
        }
        if(lvlNo==5)
        {
            totalEnemy=3;
        }
        if(lvlNo==6)
        {
            totalEnemy=4;
        }
        if(lvlNo==7)
        {
            totalEnemy=4;
        }
        if(lvlNo==8)
        {
            totalEnemy=6;
        }
        if(lvlNo==9)
        {
            totalEnemy=6;
        }
        if(lvlNo==10)
        {
            totalEnemy=8;
        }
    }

}
