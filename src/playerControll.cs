/*
 * Switches numbered enemy objects between two component setups: charterscript2 on with the walk
 * animation, or charterstop on with the run animation, and can also hand groups of them to
 * followPlayer and LookAtTarget. Update polls distanceMeter's static distances in a few scenes,
 * while the trigger callbacks react to tagged activator volumes that this object touches; the two
 * paths act on the same components independently of each other. The checkN flags remember which
 * enemies Update has already engaged, so each switch fires once per approach. The static flags
 * puaseHandler and gunCanSelectable are shared with other scripts, and a named indicator object is
 * hidden on contact.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class playerControll : MonoBehaviour {
	public GameObject car;
	public GameObject carCharacter;
	public GameObject collissionDetecter;
	public GameObject carControlls;
	public GameObject gas;
	public GameObject back;
	public GameObject left;
	public GameObject right;
	public GameObject handBrake;
	public GameObject carCamera;
	public GameObject joyStick;
	public GameObject playerDes;
	public GameObject playerDes2;
	public GameObject sniper;
	public GameObject leftDoor;
	public GameObject rightDoor;
	public GameObject playerHearts;			//indicate the player health
	public GameObject btn_Sniper;					//using to get or Back Sniper gun
	public GameObject carDes2;
	public GameObject btn_character;
	public GameObject carArrow;
	public GameObject[] sniperUI=new GameObject[0];		//use to Cross haire image and sattlite animation
	public GameObject characterUI;					//use to show the character img when player near to tractor, pickup or helicopter
	public GameObject heliJoy1;
	public GameObject heliJoy2;
	
	/// <summary>
	/// Enemy objects set in the Inspector; the number links each one to distanceMeter.distanceN, to
	/// checkN and, on release, to a gunparticles component. Update uses ene1 to ene9 without
	/// testing them, so those must be assigned in its scenes; the trigger handlers test each
	/// reference first.
	/// </summary>
	public GameObject ene1;
	public GameObject ene2;
	public GameObject ene3;
	public GameObject ene4;
	public GameObject ene5;
	public GameObject ene6;
	public GameObject ene7;
	public GameObject ene8;
	public GameObject ene9;
	public GameObject ene10;
	public GameObject ene11;
	public GameObject ene12;
	public GameObject ene13;
	public GameObject ene14;
	public GameObject ene15;
	
	/// <summary>
	/// Per-enemy arming flags for Update: true means the enemy may be engaged once its distance
	/// drops to 5, false means it is engaged and waits for its distance to reach 10 before
	/// re-arming. All start true, so every enemy starts armed.
	/// </summary>
	public bool check1=true;
	public bool check2=true;
	public bool check3=true;
	public bool check4=true;
	public bool check5=true;
	public bool check6=true;
	public bool check7=true;
	public bool check8=true;
	public bool check9=true;
	public bool check10=true;
	public bool check11=true;
	public bool check12=true;
	public bool check13=true;
	public bool check14=true;
	public bool check15=true;
	
	public GameObject gun1;
	public GameObject gun2;
	public GameObject gun3;
	public GameObject btn_gun1;
	public GameObject btn_gun2;
	public GameObject btn_gun3;
	
	public GameObject gunDetails;
	/// <summary>
	/// Static, so one value is shared by every instance and readable from other scripts;
	/// canGunSelectable sets it to true after its one-second wait.
	/// </summary>
	public static bool gunCanSelectable;
	public GameObject playerIndi;
	public GameObject playerIndi2;
	
	public static bool puaseHandler=true;					//using to stop the Applicaiton.
	
	
		// Use this for initialization
		void Start ()
		{
				// Static fields keep their values across scene loads, so each start of this
				// component resets the pause flag and TimeController's selected gun instead of
				// inheriting them from the previous scene.
				puaseHandler=true;
				TimeController.gunSelected=0;
				
			
		}

		
		// Update is called once per frame
		
		void Update ()
		{
				// Application.loadedLevel is the build index of the loaded scene. Only indexes 5,
				// 8 and 9 get the full engage and release logic; 3, 4, 6, 7, 10, 11 and 12 get the
				// reduced branch below, and any other index does nothing here.
				if(Application.loadedLevel==9||Application.loadedLevel==8 || Application.loadedLevel==5)
				{
						// Engage and release use different thresholds, 5 and 10, so an enemy near
						// one value does not flip every frame. Example: distance1 goes 12, 4, 7,
						// 10.5; at 4 check1 is true, so ene1 is engaged and check1 becomes false;
						// at 7 neither branch matches; at 10.5 the release branch runs and check1
						// is true again.
						if(distanceMeter.distance1<=5f && check1==true)
						{
								check1=false;
								// Disabling charterscript2 and enabling charterstop together keeps
								// only one of the two active; every release path flips both back.
								// CrossFade needs clips named run and walk on the enemy's
								// Animation component.
								ene1.GetComponent<charterscript2>().enabled=false;
								ene1.GetComponent<charterstop>().enabled=true;
								ene1.GetComponent<Animation>().CrossFade("run");
						}
						if(distanceMeter.distance2<=5f && check2==true)
						{
								check2=false;
								
								ene2.GetComponent<charterscript2>().enabled=false;
								ene2.GetComponent<charterstop>().enabled=true;
								ene2.GetComponent<Animation>().CrossFade("run");
								
						}
						if(distanceMeter.distance3<=5f && check3==true)
						{
								check3=false;
								ene3.GetComponent<charterscript2>().enabled=false;
								ene3.GetComponent<charterstop>().enabled=true;
								ene3.GetComponent<Animation>().CrossFade("run");
						}
						if(distanceMeter.distance4<=5f && check4==true)
						{
								check4=false;
								ene4.GetComponent<charterscript2>().enabled=false;
								ene4.GetComponent<charterstop>().enabled=true;
								ene4.GetComponent<Animation>().CrossFade("run");
						}
						if(distanceMeter.distance5<=5f && check5==true)
						{
								check5=false;
								ene5.GetComponent<charterscript2>().enabled=false;
								ene5.GetComponent<charterstop>().enabled=true;
								ene5.GetComponent<Animation>().CrossFade("run");
						}
						if(distanceMeter.distance6<=5f && check6==true)
						{
								check6=false;
								ene6.GetComponent<charterscript2>().enabled=false;
								ene6.GetComponent<charterstop>().enabled=true;
								ene6.GetComponent<Animation>().CrossFade("run");
								
						}
						if(distanceMeter.distance7<=5f && check7==true)
						{
								check7=false;
								ene7.GetComponent<charterscript2>().enabled=false;
								ene7.GetComponent<charterstop>().enabled=true;
								ene7.GetComponent<Animation>().CrossFade("run");
								
						}
						if(distanceMeter.distance8<=5f && check8==true)
						{
								check8=false;
								ene8.GetComponent<charterscript2>().enabled=false;
								ene8.GetComponent<charterstop>().enabled=true;
								ene8.GetComponent<Animation>().CrossFade("run");
								
						}
						if(distanceMeter.distance9<=5f && check9==true)
						{
								check9=false;
								ene9.GetComponent<charterscript2>().enabled=false;
								ene9.GetComponent<charterstop>().enabled=true;
								ene9.GetComponent<Animation>().CrossFade("run");
								
						}
						
						
						
						// distance 10
						if(distanceMeter.distance1>=10f && check1==false)
						{
								// Re-arming the flag here lets the engage branch fire again on the
								// next approach. The trigger handlers never touch these flags, so
								// they can switch an enemy while its flag still says engaged.
								check1=true;
								ene1.GetComponent<charterscript2>().enabled=true;
								ene1.GetComponent<charterstop>().enabled=false;
								// Each enemy is paired with its own gunparticles variant, the
								// same one as in OnTriggerExit. Changing a type on one side only
								// leaves that enemy's effects running after release.
								ene1.gameObject.GetComponent<gunparticles>().enabled=false;
								// The engage branches never enable the gunparticles component or
								// the AudioSource, but release always switches both off, whatever
								// turned them on.
								ene1.gameObject.GetComponent<AudioSource>().enabled=false;
								ene1.GetComponent<Animation>().CrossFade("walk");
								
						}
						if(distanceMeter.distance2>=10f && check2==false)
						{
								check2=true;
								ene2.GetComponent<charterscript2>().enabled=true;
								ene2.GetComponent<charterstop>().enabled=false;
								// Enemy N pairs with the gunparticles numbered N minus one, so
								// ene2 uses gunparticles1 and ene9 gunparticles8, while ene1 uses
								// the unnumbered gunparticles.
								ene2.gameObject.GetComponent<gunparticles1>().enabled=false;
								ene2.gameObject.GetComponent<AudioSource>().enabled=false;
								ene2.GetComponent<Animation>().CrossFade("walk");
								
						}
						if(distanceMeter.distance3>=10f && check3==false)
						{
								check3=true;
								ene3.GetComponent<charterscript2>().enabled=true;
								ene3.GetComponent<charterstop>().enabled=false;
								ene3.gameObject.GetComponent<gunparticles2>().enabled=false;
								ene3.gameObject.GetComponent<AudioSource>().enabled=false;
								ene3.GetComponent<Animation>().CrossFade("walk");
						}
						if(distanceMeter.distance4>=10f && check4==false)
						{
								check4=true;
								ene4.GetComponent<charterscript2>().enabled=true;
								ene4.GetComponent<charterstop>().enabled=false;
								ene4.gameObject.GetComponent<gunparticles3>().enabled=false;
								ene4.gameObject.GetComponent<AudioSource>().enabled=false;
								ene4.GetComponent<Animation>().CrossFade("walk");
						}
						if(distanceMeter.distance5>=10f && check5==false)
						{
								check5=true;
								ene5.GetComponent<charterscript2>().enabled=true;
								ene5.GetComponent<charterstop>().enabled=false;
								ene5.gameObject.GetComponent<gunparticles4>().enabled=false;
								ene5.gameObject.GetComponent<AudioSource>().enabled=false;
								ene5.GetComponent<Animation>().CrossFade("walk");
						}
						if(distanceMeter.distance6>=10f && check6==false)
						{
								check6=true;
								ene6.GetComponent<charterscript2>().enabled=true;
								ene6.GetComponent<charterstop>().enabled=false;
								ene6.gameObject.GetComponent<gunparticles5>().enabled=false;
								ene6.gameObject.GetComponent<AudioSource>().enabled=false;
								ene6.GetComponent<Animation>().CrossFade("walk");
						}
						if(distanceMeter.distance7>=10f && check7==false)
						{
								check7=true;
								ene7.GetComponent<charterscript2>().enabled=true;
								ene7.GetComponent<charterstop>().enabled=false;
								ene7.gameObject.GetComponent<gunparticles6>().enabled=false;
								ene7.gameObject.GetComponent<AudioSource>().enabled=false;
								ene7.GetComponent<Animation>().CrossFade("walk");
						}
						if(distanceMeter.distance8>=10f && check8==false)
						{
								check8=true;
								ene8.GetComponent<charterscript2>().enabled=true;
								ene8.GetComponent<charterstop>().enabled=false;
								ene8.gameObject.GetComponent<gunparticles7>().enabled=false;
								ene8.gameObject.GetComponent<AudioSource>().enabled=false;
								ene8.GetComponent<Animation>().CrossFade("walk");
						}
						if(distanceMeter.distance9>=10f && check9==false)
						{
								check9=true;
								ene9.GetComponent<charterscript2>().enabled=true;
								ene9.GetComponent<charterstop>().enabled=false;
								ene9.gameObject.GetComponent<gunparticles8>().enabled=false;
								ene9.gameObject.GetComponent<AudioSource>().enabled=false;
								ene9.GetComponent<Animation>().CrossFade("walk");
						}
				}
				else if(Application.loadedLevel==3 || Application.loadedLevel==4 || Application.loadedLevel==6 || Application.loadedLevel==7 || 
				        Application.loadedLevel==10 || Application.loadedLevel==11 || Application.loadedLevel==12)
				{
					// These scenes compare only distance1, with a 5.5 threshold, and merely clear
					// check1; nothing in this branch sets it back to true, so it happens at most
					// once while this component lives.
					if(distanceMeter.distance1<=5.5 && check1==true)
					{
						check1 = false;
					}
				}
		
		}

		/// <summary>
		/// Unity calls this when a trigger contact between this object and another collider ends.
		/// Leaving an enemyActivator zone restores ene1 to ene5 to the walk setup and silences
		/// their effects; enemyActivator2 does the same for ene6 to ene10. Other tags are ignored.
		/// </summary>
		void OnTriggerExit(Collider col)
		{
		
				// The tag belongs to the other collider's GameObject; the checks are separate ifs,
				// but a GameObject has one tag, so at most one block runs.
				if(col.GetComponent<Collider>().tag=="enemyActivator")
				{
			
			
						// A UnityEngine.Object reference converts to false when unassigned or
						// destroyed, so enemies that were destroyed or left empty in a scene are
						// skipped instead of throwing.
						if (ene1)
						{
								ene1.GetComponent<charterscript2> ().enabled = true;
								ene1.GetComponent<charterstop> ().enabled = false;
								ene1.gameObject.GetComponent<gunparticles>().enabled=false;
								ene1.gameObject.GetComponent<AudioSource>().enabled=false;
								ene1.GetComponent<Animation>().CrossFade("walk");
						}
				 
						if (ene2)
						{
								ene2.GetComponent<charterscript2> ().enabled = true;
								ene2.GetComponent<charterstop> ().enabled = false;
								ene2.gameObject.GetComponent<gunparticles1>().enabled=false;
								ene2.gameObject.GetComponent<AudioSource>().enabled=false;
								ene2.GetComponent<Animation>().CrossFade("walk");
						}
				
						if (ene3)
						{
								ene3.GetComponent<charterscript2> ().enabled = true;
								ene3.GetComponent<charterstop> ().enabled = false;
								ene3.gameObject.GetComponent<gunparticles2>().enabled=false;
								ene3.gameObject.GetComponent<AudioSource>().enabled=false;
								ene3.GetComponent<Animation>().CrossFade("walk");
						}
				
						if (ene4)
						{
								ene4.GetComponent<charterscript2> ().enabled = true;
								ene4.GetComponent<charterstop> ().enabled = false;
								ene4.gameObject.GetComponent<gunparticles3>().enabled=false;
								ene4.gameObject.GetComponent<AudioSource>().enabled=false;
								ene4.GetComponent<Animation>().CrossFade("walk");
						}
				
						if (ene5)
						{
								ene5.GetComponent<charterscript2> ().enabled = true;
								ene5.GetComponent<charterstop> ().enabled = false;
								
								ene5.gameObject.GetComponent<gunparticles4>().enabled=false;
								ene5.gameObject.GetComponent<AudioSource>().enabled=false;
								ene5.GetComponent<Animation>().CrossFade("walk");
						}
				}
		
		
		
				if(col.GetComponent<Collider>().tag=="enemyActivator2")
				{
			
						if (ene6)
						{
								ene6.GetComponent<charterscript2> ().enabled = true;
								ene6.GetComponent<charterstop> ().enabled = false;
								ene6.gameObject.GetComponent<gunparticles5>().enabled=false;
								ene6.gameObject.GetComponent<AudioSource>().enabled=false;
								ene6.GetComponent<Animation>().CrossFade("walk");
						}
				 
						if (ene7)
						{
								ene7.GetComponent<charterscript2> ().enabled = true;
								ene7.GetComponent<charterstop> ().enabled = false;
								ene7.gameObject.GetComponent<gunparticles6>().enabled=false;
								ene7.gameObject.GetComponent<AudioSource>().enabled=false;
								ene7.GetComponent<Animation>().CrossFade("walk");
						}
				
						if (ene8)
						{
								ene8.GetComponent<charterscript2> ().enabled = true;
								ene8.GetComponent<charterstop> ().enabled = false;
								ene8.gameObject.GetComponent<gunparticles7>().enabled=false;
								ene8.gameObject.GetComponent<AudioSource>().enabled=false;
								ene8.GetComponent<Animation>().CrossFade("walk");
						}
				
						if (ene9)
						{
								ene9.GetComponent<charterscript2> ().enabled = true;
								ene9.GetComponent<charterstop> ().enabled = false;
								ene9.gameObject.GetComponent<gunparticles8>().enabled=false;
								ene9.gameObject.GetComponent<AudioSource>().enabled=false;
								ene9.GetComponent<Animation>().CrossFade("walk");
						}
				
						if (ene10)
						{
								ene10.GetComponent<charterscript2> ().enabled = true;
								ene10.GetComponent<charterstop> ().enabled = false;
								ene10.gameObject.GetComponent<gunparticles9>().enabled=false;
								ene10.gameObject.GetComponent<AudioSource>().enabled=false;
								ene10.GetComponent<Animation>().CrossFade("walk");
						}
				
				}
		
		}
		
		/// <summary>
		/// Enter and exit are not mirror images: enemyActivator engages only ene1 and ene5 while
		/// its exit releases ene1 to ene5, and enemyActivator1, 3, 4 and 5 have no exit branch
		/// here, so enemies they engage stay that way until Update's release or another zone's
		/// exit.
		/// </summary>
		void OnTriggerEnter(Collider col)
		{
				if(col.GetComponent<Collider>().tag=="enemyActivator")
				{
						if (ene1)
						{
								ene1.GetComponent<charterscript2> ().enabled = false;
								ene1.GetComponent<charterstop> ().enabled = true;
								ene1.GetComponent<Animation>().CrossFade("run");
						}
				 
								
		 
						// ene5 is also engaged by enemyActivator2, and ene6 by both
						// enemyActivator1 and enemyActivator2; setting the same enabled values
						// again on an engaged enemy leaves its components as they were.
						if (ene5)
						{
								ene5.GetComponent<charterscript2> ().enabled = false;
								ene5.GetComponent<charterstop> ().enabled = true;
								ene5.GetComponent<Animation>().CrossFade("run");
						}
				}
		
				if(col.GetComponent<Collider>().tag=="enemyActivator1")
				{
						if (ene3)
						{
								ene3.GetComponent<charterscript2> ().enabled = false;
								ene3.GetComponent<charterstop> ().enabled = true;
								ene3.GetComponent<Animation>().CrossFade("run");
						}
						if (ene6)
						{
								ene6.GetComponent<charterscript2> ().enabled = false;
								ene6.GetComponent<charterstop> ().enabled = true;
								ene6.GetComponent<Animation>().CrossFade("run");
						}
				
						if (ene4)
						{
								ene4.GetComponent<charterscript2> ().enabled = false;
								ene4.GetComponent<charterstop> ().enabled = true;
								ene4.GetComponent<Animation>().CrossFade("run");
						}
				}
		
		
		
				if(col.GetComponent<Collider>().tag=="enemyActivator2")
				{
				
						if (ene5)
						{
								ene5.GetComponent<charterscript2> ().enabled = false;
								ene5.GetComponent<charterstop> ().enabled = true;
								ene5.GetComponent<Animation>().CrossFade("run");
						}
				
						if (ene6)
						{
								ene6.GetComponent<charterscript2> ().enabled = false;
								ene6.GetComponent<charterstop> ().enabled = true;
								ene6.GetComponent<Animation>().CrossFade("run");
						}
				
				}
				if(col.GetComponent<Collider>().tag=="enemyActivator3")
				{
				
						if (ene7)
						{
								ene7.GetComponent<charterscript2> ().enabled = false;
								ene7.GetComponent<charterstop> ().enabled = true;
								ene7.GetComponent<Animation>().CrossFade("run");
						}
				
				}
				if(col.GetComponent<Collider>().tag=="enemyActivator4")
				{
			
						if (ene8)
						{
								ene8.GetComponent<charterscript2> ().enabled = false;
								ene8.GetComponent<charterstop> ().enabled = true;
								ene8.GetComponent<Animation>().CrossFade("run");
						}
				
				}
				if(col.GetComponent<Collider>().tag=="enemyActivator5")
				{
				
						if (ene9)
						{
						
								ene9.GetComponent<charterscript2> ().enabled = false;
								ene9.GetComponent<charterstop> ().enabled = true;
								ene9.GetComponent<Animation>().CrossFade("run");
						}
				
				}
		
		
		
				// activeEne zones take a group off charterscript2 and turn on followPlayer and
				// LookAtTarget with the walk clip: activeEne covers ene1 to ene5, activeEne2 ene6
				// to ene10, activeEne3 ene11 to ene15. charterstop is left as it was, and no
				// release path in this class turns followPlayer or LookAtTarget off.
				if(col.GetComponent<Collider>().tag=="activeEne")
				{
						// The shared DetectEnemyNum.enemyTag is set to 1 before the null checks,
						// so it changes even when no enemy of the group is assigned.
						DetectEnemyNum.enemyTag=1;
						if (ene1)
						{
								ene1.GetComponent<charterscript2> ().enabled = false;
								ene1.GetComponent<followPlayer>().enabled = true;
								ene1.GetComponent<LookAtTarget>().enabled = true;
								ene1.GetComponent<Animation>().CrossFade("walk");
						}
				
						if (ene2)
						{
								ene2.GetComponent<charterscript2> ().enabled = false;
								ene2.GetComponent<followPlayer>().enabled = true;
								ene2.GetComponent<LookAtTarget>().enabled = true;
								ene2.GetComponent<Animation>().CrossFade("walk");
						}
				
						if (ene3)
						{
								ene3.GetComponent<charterscript2> ().enabled = false;
								ene3.GetComponent<followPlayer>().enabled = true;
								ene3.GetComponent<LookAtTarget>().enabled = true;
								ene3.GetComponent<Animation>().CrossFade("walk");
						}
				
						if (ene4)
						{
								ene4.GetComponent<charterscript2> ().enabled = false;
								ene4.GetComponent<followPlayer>().enabled = true;
								ene4.GetComponent<LookAtTarget>().enabled = true;
								ene4.GetComponent<Animation>().CrossFade("walk");
						}
				
						if (ene5)
						{
								ene5.GetComponent<charterscript2> ().enabled = false;
								ene5.GetComponent<followPlayer>().enabled = true;
								ene5.GetComponent<LookAtTarget>().enabled = true;
								ene5.GetComponent<Animation>().CrossFade("walk");
						}
				}
		
		
				if(col.GetComponent<Collider>().tag=="activeEne2")
				{
						DetectEnemyNum.enemyTag=1;
						if (ene6)
						{
								ene6.GetComponent<charterscript2> ().enabled = false;
								ene6.GetComponent<followPlayer>().enabled = true;
								ene6.GetComponent<LookAtTarget>().enabled = true;
								ene6.GetComponent<Animation>().CrossFade("walk");
						}
				
						if (ene7)
						{
								ene7.GetComponent<charterscript2> ().enabled = false;
								ene7.GetComponent<followPlayer>().enabled = true;
								ene7.GetComponent<LookAtTarget>().enabled = true;
								ene7.GetComponent<Animation>().CrossFade("walk");
						}
				
						if (ene8)
						{
								ene8.GetComponent<charterscript2> ().enabled = false;
								ene8.GetComponent<followPlayer>().enabled = true;
								ene8.GetComponent<LookAtTarget>().enabled = true;
								ene8.GetComponent<Animation>().CrossFade("walk");
						}
				
						if (ene9)
						{
								ene9.GetComponent<charterscript2> ().enabled = false;
								ene9.GetComponent<followPlayer>().enabled = true;
								ene9.GetComponent<LookAtTarget>().enabled = true;
								ene9.GetComponent<Animation>().CrossFade("walk");
						}
						if (ene10)
						{
								ene10.GetComponent<charterscript2> ().enabled = false;
								ene10.GetComponent<followPlayer>().enabled = true;
								ene10.GetComponent<LookAtTarget>().enabled = true;
								ene10.GetComponent<Animation>().CrossFade("walk");
						}
				}
				if(col.GetComponent<Collider>().tag=="activeEne3")
				{
						DetectEnemyNum.enemyTag=1;
						if (ene11)
						{
								ene11.GetComponent<charterscript2> ().enabled = false;
								ene11.GetComponent<followPlayer>().enabled = true;
								ene11.GetComponent<LookAtTarget>().enabled = true;
								ene11.GetComponent<Animation>().CrossFade("walk");
						}
				
						if (ene12)
						{
								ene12.GetComponent<charterscript2> ().enabled = false;
								ene12.GetComponent<followPlayer>().enabled = true;
								ene12.GetComponent<LookAtTarget>().enabled = true;
								ene12.GetComponent<Animation>().CrossFade("walk");
						}
				
						if (ene13)
						{
								ene13.GetComponent<charterscript2> ().enabled = false;
								ene13.GetComponent<followPlayer>().enabled = true;
								ene13.GetComponent<LookAtTarget>().enabled = true;
								ene13.GetComponent<Animation>().CrossFade("walk");
						}
				
						if (ene14)
						{
								ene14.GetComponent<charterscript2> ().enabled = false;
								ene14.GetComponent<followPlayer>().enabled = true;
								ene14.GetComponent<LookAtTarget>().enabled = true;
								ene14.GetComponent<Animation>().CrossFade("walk");
						}
						if (ene15)
						{
								ene15.GetComponent<charterscript2> ().enabled = false;
								ene15.GetComponent<followPlayer>().enabled = true;
								ene15.GetComponent<LookAtTarget>().enabled = true;
								ene15.GetComponent<Animation>().CrossFade("walk");
						}
			
				}
		}
	
	
		/// <summary>
		/// Unity raises this only while a CharacterController on this object collides during a
		/// Move. GameObject.Find matches an exact name among active objects only.
		/// </summary>
		void OnControllerColliderHit(ControllerColliderHit hit)
		{
				if(hit.collider.tag=="indi")
				{
						print("it is indiCator.......");
						GameObject.Find("PlayerIndicater"). SetActive(false);	
				
				}
		}
		/// <summary>
		/// Runs only when started with StartCoroutine. WaitForSeconds counts scaled time, so with
		/// Time.timeScale at 0 the flag is never set; after one second it turns the shared static
		/// on, and nothing here sets it back to false.
		/// </summary>
		IEnumerator canGunSelectable()
		{
				yield return new WaitForSeconds (1f);
				gunCanSelectable = true;
		}	


}
