using System.Collections;
using System.Collections.Generic;

using UnityEngine;

/// <summary>
/// Drives the close-range fight: reads PlayerDetector.distance and DetectEnemyNum.enemyTag, runs
/// enemy and player reactions, and kills the current enemy after three hits.
/// </summary>
public class enemyDetector : MonoBehaviour {

public TextMesh eneCounter;
public GameObject[] Enemies = new GameObject[0];
/// <summary>
/// Static, so one gate is shared by every detector instance; a new punch or kick lands only while
/// it is true.
/// </summary>
public static bool canPunch=true ;
public static bool canPunch2=true ;
public GameObject player;
public static bool enemyCanAct ;
public static bool isPoliceActivated ;
public static bool isPoliceDead ;
public static bool aniController;
public GameObject chunks;
public GameObject effect;
public GameObject characterParts;
public GameObject effect2;
public GameObject clone1;
public GameObject clone2;


public static int  enemyLifeCount  ;
private bool enemyActing;

private AudioSource audio;

public Material newMaterial;  
  
public AudioClip reactSound;
public AudioClip punchSound;
public AudioClip deathSound;
   
    
    /// <summary>
    /// Resets all shared statics so a reloaded level does not inherit fight state from the previous
    /// run.
    /// </summary>
    void Start () {
     audio  = GetComponent<AudioSource>();
     isPoliceDead = false;
     isPoliceActivated = false;
     
	 canPunch = true;
     canPunch2 = false;
     
     enemyCanAct = false;
     enemyLifeCount = 0;
     aniController = false;

	}
    
	void Update () {
	// Out of range ends the fight: attacks stop and the hit count drops back to 0, so hits must be
	// landed in one close-range bout. A reaction cut short here reopens the punch for the next bout.
	if ( PlayerDetector.distance >=1.5f  ){
    bar2.playerHealth = false;
    enemyCanAct =  false;
    transform.GetComponent<LookAtTarget2>().enabled = false;
    enemyLifeCount =0;
    StopAllCoroutines();
    enemyActing = false;
    canPunch = true;
    DetectEnemyNum.anicontroller =true;
    }

// enemyActing holds while an enemyAction runs, so one enemy attack is started per idle cycle
// rather than one per frame.
if(enemyCanAct == false && PlayerDetector.distance <1.5f && !enemyActing ){
    enemyActing = true;
    StartCoroutine ("enemyAction");
    
    
}else if (  enemyCanAct==true ){
    StopCoroutine ("enemyAction");
    enemyActing = false;
}


// enemyTag is used 1-based; a value of 0 would index -1 and throw.
if(Enemies[DetectEnemyNum.enemyTag-1] !=null ){


	// Hit 1 repaints the first mesh under the enemy's first child, hit 2 the second, as visible
	// damage.
	if( enemyLifeCount ==1){

       if (Enemies[DetectEnemyNum.enemyTag-1].transform.GetChild(0).transform.GetChild(0).gameObject != null )
       {      Enemies[DetectEnemyNum.enemyTag-1].transform.GetChild(0).transform.GetChild(0).
                                 GetComponent<MeshRenderer>().material=newMaterial;  

       }else {

			enemyLifeCount =2;
		}
	}

	

	if( enemyLifeCount ==2){

       if (Enemies[DetectEnemyNum.enemyTag-1].transform.GetChild(0).transform.GetChild(1).gameObject != null )
       {       Enemies[DetectEnemyNum.enemyTag-1].transform.GetChild(0).transform.GetChild(1).
                                 GetComponent<MeshRenderer>().material=newMaterial;  

       }else {
		enemyLifeCount =3;
		
		}
	}

		
	// Third hit: the enemy's PlayerDetector writes the real distance over the forced 5 before the
	// next range check, so the death coroutine runs on; its end sets 5 again to close the fight.
	if(enemyLifeCount == 3 ){
// reset the variables 
	PlayerDetector.distance =5.0f;
	enemyLifeCount =0;
    StopCoroutine ("enemyReact");
    enemyCanAct = true;

Enemies[DetectEnemyNum.enemyTag-1].transform.GetChild(0).gameObject.SetActive(false);
   StopCoroutine ("enemyReact");
   StopCoroutine ("enemyAction");
   StopCoroutine ("playerReact");
StartCoroutine ("enemyDeath");

}
}
    // enemies life count finish

}// Update 


//BUTTON FUNCTIONS

public void btn_Punch()
{


aniController = true;
player.GetComponent<Animation>().CrossFade("action") ;
enemyCanAct = true;

// The animation plays on every press, but damage counts only in range and when the previous react
// has finished.
if(PlayerDetector.distance <= 1.5f && canPunch == true  )
{

canPunch = false;
audio.PlayOneShot(punchSound);

// Only the punch spawns the hit effect; the kick plays sound and reaction without it.
chunks = (GameObject) Instantiate(effect, Enemies[DetectEnemyNum.enemyTag-1].transform.position, Enemies[DetectEnemyNum.enemyTag-1].transform.rotation);

player.GetComponent<Animation>().CrossFade("action") ;
StartCoroutine ("enemyReact");
print("distance = "+ PlayerDetector.distance);
}

print("Punch working...."); 

}
public void btn_Kick()
{
aniController = true;

player.GetComponent<Animation>().CrossFade("kick");
enemyCanAct = true;


if(PlayerDetector.distance <= 1.5f && canPunch == true  )
{

canPunch = false;
audio.PlayOneShot(punchSound); 
player.GetComponent<Animation>().CrossFade("kick") ;
StartCoroutine ("enemyReact");
print("distance = "+ PlayerDetector.distance);
}

print("Punch working...."); 
}






// ENEMY ANIMATIONS
IEnumerator enemyReact() {
// The hit is counted at once; canPunch reopens about 2.15 s later, so at most one hit per
// reaction.
enemyLifeCount +=1;
yield return new WaitForSeconds(0.15f);
audio.PlayOneShot(reactSound);
Enemies[DetectEnemyNum.enemyTag-1].GetComponent<Animation>().CrossFade("react");
yield return new WaitForSeconds(2f);
enemyCanAct = false;
   canPunch =true ; // char has play one punch
}

/// <summary>
/// The enemy swings 1 s after engaging; the player reacts only if no punch or kick set enemyCanAct
/// in the meantime.
/// </summary>
IEnumerator enemyAction() {

 bar2.playerHealth = true;
 yield return new WaitForSeconds(1f);

audio.PlayOneShot(punchSound);
Enemies[DetectEnemyNum.enemyTag-1].GetComponent<Animation>().CrossFade("action");
yield return new WaitForSeconds(0.1f);

if(enemyCanAct == false )
{

StartCoroutine ("playerReact");

}


enemyCanAct =true ;
enemyActing = false;
bar2.playerHealth = false;

 }

IEnumerator playerReact() {
yield return new WaitForSeconds(0.1f);
player.GetComponent<Animation>().CrossFade("react");
yield return new WaitForSeconds(0.1f);
audio.PlayOneShot(reactSound);
yield return new WaitForSeconds(2f);
 player.GetComponent<Animation>().CrossFade("idle");
enemyCanAct = false;

}

/// <summary>
/// The zero wait still defers the rest to a later frame.
/// </summary>
IEnumerator enemyDeath()
{
 
 
      TimeController.enemyCounter +=1;
yield return new WaitForSeconds(0f);

    
audio.PlayOneShot(deathSound);

Destroy(Enemies[DetectEnemyNum.enemyTag-1]); // destroy character
                                      // now instantiate the body parts 

clone2 = (GameObject) Instantiate(effect2, transform.position, transform.rotation);

clone1 = (GameObject)  Instantiate(characterParts, transform.position, transform.rotation);

Destroy (clone2 , 1.0f );// delete only effect not character parts
Destroy (clone1 , 2.0f );// delete only the body parts

Enemies[DetectEnemyNum.enemyTag-1].GetComponent<BoxCollider>().enabled =false;

                                      

  yield return new WaitForSeconds(1f);
 Destroy(Enemies[DetectEnemyNum.enemyTag-1].gameObject);
 bar2.playerHealth = false;

      
 // Resets to the first slot, so the next fight targets Enemies[0].
 DetectEnemyNum.enemyTag =1;
   DetectEnemyNum.anicontroller =true;
 PlayerDetector.distance = 5.0f;

}// end IEnumetor

IEnumerator delay()
    {
        yield return new WaitForSeconds(3f); 
        
    }
   
IEnumerator levelComplete()
    { 
        
    yield return new WaitForSeconds(1f);
    Time.timeScale = 0;

    GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Success();//Here you call the function.
   
  
    }
    
    
    public void btnReleased(){}
    
 }
