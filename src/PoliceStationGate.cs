/*
 * Opens the gate by playing its StationGateOpen clip when an object tagged PCar enters this
 * trigger, and plays the same clip backwards to close it when that object leaves.
 */
using UnityEngine;
using System.Collections;

public class PoliceStationGate : MonoBehaviour {

	public GameObject gate;
    public Animation anim1;
  
    // Use this for initialization
    void Start () 
    {
        // Set from the gate in Start, so it replaces whatever was assigned in the Inspector.
        anim1=gate.transform.GetComponent<Animation>();
    }
    // Update is called once per frame
    void Update () {

    }

    void OnTriggerEnter(Collider col)
    {
        if(col.gameObject.tag=="PCar")
        {
            
            anim1.GetComponent<Animation>()["StationGateOpen"].speed=1f;
            anim1.GetComponent<Animation>().Play("StationGateOpen");
        }
    }

    void OnTriggerExit(Collider col)
    {
        if(col.gameObject.tag=="PCar")
        {
            anim1.GetComponent<Animation>()["StationGateOpen"].speed=-1f;
            // Reverse playback has to begin at the clip's end; starting from time 0 at speed -1
            // would leave nothing to play.
            anim1.GetComponent<Animation>()["StationGateOpen"].time=anim1.GetComponent<Animation>()["StationGateOpen"].length;
            anim1.GetComponent<Animation>().Play("StationGateOpen");
        }
    }

    IEnumerator WWait()
    {
        yield return new WaitForSeconds(2.5f);
    }
}
