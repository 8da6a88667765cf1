/*
 * Drives a trigger zone whose effect depends on the level number. On odd levels (1, 3, 5, 7, 9), a
 * bike entering the zone is braked and released from the camera, then swapped for the on-foot
 * character two seconds later. On those levels a walking player entering it enables the bomb-plant
 * button instead. On even levels (2 to 10), the bike arriving wins the level, and the walking
 * player entering it switches onto the bike. placeBomb maps the level to a bomb index and runs a
 * timed plant sequence that ends in a win.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PlayerMovement : MonoBehaviour {

    public Transform[] bomb;
    public GameObject ManControls, bikeControls;
    public SetAllForLevels setAll;
    public GameObject person, personRef;
    public GamePlayController gpc;
    public GamePlayUIController gpuic;
    public DestinationChange dc;
    public GameObject bikeRef;
    public Button bombPlant;
    Transform mainCam;
    /// <summary>
    /// Level number cached once in Start from PlayerPrefs; every branch in this class selects on
    /// it, and a value outside 1 to 10 matches none of them.
    /// </summary>
    int lvlNo;
    // Use this for initialization
    void Start () 
    {
        lvlNo=PlayerPrefs.GetInt("LevelNo");
        // Hides every bomb; BombPlant can index up to 4 on level 9, so the array must hold at
        // least five entries.
        for(int i=0;i<bomb.Length;i++)
        {
            bomb[i].gameObject.SetActive(false);
        }
        mainCam=GameObject.FindWithTag("MainCamera").transform;
        // Replaces any Inspector value of gpuic with the component found on the object tagged
        // GameController.
        gpuic= GameObject.FindWithTag("GameController").transform.GetComponent<GamePlayUIController>();
    }
    void Update()
    {
    }

    void OnTriggerEnter(Collider col)
    {
        if(lvlNo==1||lvlNo==3||lvlNo==5||lvlNo==7||lvlNo==9)
        {
            if(col.gameObject.tag=="PlayerBike")
            {
                // Brakes the bike: negative forward acceleration plus drag 3 bring it to a stop,
                // and BikeParkFirst later restores drag 0.01 and acceleration 0.
                mainCam.GetComponent<BikeCamera>().BikeAccelForward(-1f);
                col.transform.GetComponent<Rigidbody>().drag=3f;
                // With no target the camera stops following the bike while the character
                // dismounts.
                mainCam.GetComponent<BikeCamera>().target=null;
                GamePlayUIController.isBikeSelected=false;
                StartCoroutine(BikeParkFirst(col.transform));
            }
            if(col.gameObject.tag=="Player")
            {
                print("OnTriggerEnter");
                dc.SplitDestination2();
                ManControls.SetActive(false);
                bombPlant.interactable=true;
                person.GetComponent<Animation>().CrossFade("idle");
            }
        }
        if(lvlNo==2||lvlNo==4||lvlNo==6||lvlNo==8||lvlNo==10)
        {
            if(col.gameObject.tag=="PlayerBike")
            {
                gpc.Win();
                print("Winnnnnnnn");
            }
            if(col.gameObject.tag=="Player")
            {
                GamePlayUIController.isBikeSelected=true;
                gpuic.ShowControls();
                dc.SplitDestination();;
                setAll.SwitchPersons();
                bikeRef.SetActive(false);
            }
        }
    }

    /// <summary>
    /// The two-second wait lets the braking set up in OnTriggerEnter take effect before controls
    /// and characters are switched.
    /// </summary>
    IEnumerator BikeParkFirst(Transform col)
    {
        yield return new WaitForSeconds(2f);
        bikeControls.SetActive(false);
        ManControls.SetActive(true);
        dc.SplitDestination();;
        setAll.SwitchPersons();
        col.transform.GetComponent<Rigidbody>().drag=0.01f;
        mainCam.GetComponent<BikeCamera>().BikeAccelForward(0f);
    }

    public void placeBomb()
    {
        // Planting is refused while the static EnemyFiring flags report the player seen or dead;
        // on even levels no branch matches, so nothing starts.
        if(EnemyFiring.isPlayerinSight==false&&EnemyFiring.isPlayerDead==false)
        {
            if(lvlNo==1)
            {
                StartCoroutine(BombPlant(0));
            }
            else if(lvlNo==3)
            {
                StartCoroutine(BombPlant(1));
            }
            else if(lvlNo==5)
            {
                StartCoroutine(BombPlant(2));
            }
            else if(lvlNo==7)
            {
                StartCoroutine(BombPlant(3));
            }
            else if(lvlNo==9)
            {
                StartCoroutine(BombPlant(4));
            }
        }
    }

    /// <summary>
    /// Timeline from the call: after 0.5 s the live character is swapped for personRef playing
    /// bombPlant, after 3 s more bomb[bombNo] appears, and after 4 s more the level is won, 7.5 s
    /// in total.
    /// </summary>
    IEnumerator BombPlant(int bombNo)
        {
            yield return new WaitForSeconds(0.5f);
            person.SetActive(false);
            personRef.SetActive(true);
            personRef.transform.GetComponent<Animation>().CrossFade("bombPlant");
            yield return new WaitForSeconds(3f);
            bomb[bombNo].gameObject.SetActive(true);
            yield return new WaitForSeconds(4f);
            gpc.Win();
        }
}
