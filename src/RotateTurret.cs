/*
 * Turns an enemy toward the player and fires on a timer while the player is closer than Dis. Each
 * frame Update yaws the object toward the player and counts shootDuration down. When the countdown
 * expires, animationComplete stops further counting and EnemyShoot starts a coroutine chosen by
 * enemyValue. That coroutine plays the animations, spawns bullets and finally clears
 * animationComplete so counting resumes. The starting shootDuration is saved in Awake and restored
 * on every shot.
 */
using UnityEngine;
using System.Collections;

public class RotateTurret : MonoBehaviour 
{
	public Transform player;
    public float shootDuration;
    public GameObject EnemyBulletPrefeb;
    public GameObject EnemyBulletDefault;
    public GameObject BulletPos;
    
    private Vector3 deltaPos;
    
    public int enemyValue;
    /// <summary>
    /// Inspector value of shootDuration captured in Awake and used to restart the countdown after
    /// each shot.
    /// </summary>
    private float InitailshootDuration;
    /// <summary>
    /// True from the start of a shot sequence until its coroutine ends; while true, Update does not
    /// count down, so Update never starts a second sequence over a running one.
    /// </summary>
    bool animationComplete=false;
    bool lastBullet=false;
    public float Dis;
    void Awake()
    {
    InitailshootDuration =shootDuration;

    Debug.Log("Awake");
    }

    void BulletInstaniate()
    {
         // Hides the control panel found by its Canvas path before the bullets are spawned.
         GameObject.Find("Canvas/Control Panel").SetActive(false);
        
         // Two bullets spawn at BulletPos: the prefab takes the muzzle's rotation, the default
         // bullet takes world identity rotation.
         GameObject  Bullet1 =(GameObject)Instantiate(EnemyBulletPrefeb,BulletPos.transform.position,BulletPos.transform.rotation);
         
         GameObject  Bullet2=(GameObject)Instantiate(EnemyBulletDefault,BulletPos.transform.position,Quaternion.identity);
         
       
       
    }
   
    
    
   
    void HideCollider()
     {
     }

   void ShowCollider()
     {
        transform.FindChild("Head").GetComponent<BoxCollider>().enabled=true;
     }
    
     void EnemyShoot()
     {
         if(enemyValue==1)
         {
            StartCoroutine( waitEnemyForShootEnemyValue1());
         }
         else if(enemyValue==2)
         {   
             Debug.Log("2");
           
             GetComponent<Animation>().CrossFade("shoot",1,PlayMode.StopAll);
            StartCoroutine( waitEnemyForShootEnemyValue2());
         }
     }

     IEnumerator waitEnemyForShootEnemyValue2()
     {
        
        // Waits two full lengths of the shoot clip before firing; a 1.5 s clip gives 3 s.
        yield return new WaitForSeconds(GetComponent<Animation>()["shoot"].length*2);
        ShowCollider();
        BulletInstaniate();

        GetComponent<Animation>().CrossFade("shoot",1,PlayMode.StopAll);
        
        // The 4 s and 2 s waits together put 6 s between firing and the reload animation.
        yield return new WaitForSeconds(4);
      
        yield return new WaitForSeconds(2);
      
       

        GetComponent<Animation>().CrossFade("reloadStand",1,PlayMode.StopAll);
       

         yield return new WaitForSeconds(GetComponent<Animation>()["reloadStand"].length*2);
        
        GetComponent<Animation>().CrossFade("sit",1,PlayMode.StopAll);
       GetComponent<Animation>().CrossFade("reloadStand",1,PlayMode.StopAll);

        Debug.Log("2");
         
        HideCollider();
        animationComplete=false;


     }


      /// <summary>
      /// Same timeline as the enemyValue 2 sequence, except the first wait uses the Aiming clip
      /// length and the turret returns to Aiming at the end.
      /// </summary>
      IEnumerator waitEnemyForShootEnemyValue1()
     {
        yield return new WaitForSeconds(GetComponent<Animation>()["Aiming"].length*2);
   
        ShowCollider();
        BulletInstaniate();
        
        GetComponent<Animation>().CrossFade("shoot",1,PlayMode.StopAll);
        
        yield return new WaitForSeconds(4);
        
        yield return new WaitForSeconds(2);

        GetComponent<Animation>().CrossFade("reloadStand",1,PlayMode.StopAll);

         yield return new WaitForSeconds(GetComponent<Animation>()["reloadStand"].length*2);
         
         
        GetComponent<Animation>().CrossFade("Aiming",1,PlayMode.StopAll);
        animationComplete=false;
     }
   
	void Start() 
    {
        if(player == null)
        {
            player = GameObject.Find("Player").transform;
        }
	}

	// Update is called once per frame
	void Update () 
    {
        if(player == null)
        {
            return;
        }
        
        // Beyond Dis the turret neither turns nor counts down, so the shot timer holds its current
        // value until the player comes back in range.
        if(Vector3.Distance(player.transform.position, transform.position) >= Dis)
        {
            return;
        }
        
		deltaPos = player.position - transform.position;
		
		// Zeroing y limits the rotation to yaw, so the turret does not tilt toward a player above
		// or below it.
		deltaPos = new Vector3(deltaPos.x, 0, deltaPos.z);
		
        Quaternion newRot = Quaternion.LookRotation(deltaPos, transform.up);
      
        // Slerp by deltaTime times 8 closes a fraction of the remaining angle each frame, about
        // 13% at 60 fps, so the turn eases in rather than snapping.
        transform.rotation = Quaternion.Slerp(transform.rotation, newRot, Time.deltaTime * 8);
        
        // A time scale of 0 counts as paused, and the countdown does not advance then.
        if(Time.timeScale !=0 && animationComplete==false)
        {
             
            shootDuration-=Time.deltaTime;
            
            if(shootDuration<=0)
            {
             
              animationComplete=true;
              shootDuration=InitailshootDuration;
                 
                EnemyShoot();
            }
           
        }
    

        

        
		
	}
}
