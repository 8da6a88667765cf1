/*
 * Trigger zone that sets the shared EnemyFiring.isPlayerinSight flag when a Player-tagged collider
 * enters, and hides its own GameObject once EnemyFiring.isTwoDead becomes true.
 */
using UnityEngine;
using UnityEngine.UI;
using Holoville.HOTween.Examples;
using Holoville.HOTween;

public class EnemyDetect : MonoBehaviour 
{
    void Start ()
    {}

    void Update()
    {
        if(EnemyFiring.isTwoDead)
        {
            // Deactivating the GameObject also stops this script's Update and trigger callbacks.
            transform.gameObject.SetActive(false);
        }
    }

    void OnTriggerEnter(Collider col)
    {
        if(col.gameObject.tag == "Player" && !EnemyFiring.isTwoDead)
        {
            EnemyFiring.isPlayerinSight = true;
        }
    }

    void OnTriggerExit(Collider col)
    {
        if(col.gameObject.tag == "Player")
        {
        
        }
    }
}
