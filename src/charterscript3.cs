/*
 * Walks a character back and forth along the child waypoints of pathsGiven until a 3-unit forward
 * ray hits a collider named "stopGirl". While the ray stays on that collider, Move is not called,
 * so the character stands still. The attack animation plays unless charterscript4.checker is set.
 * The static checker lets attacksoldier start only once for all instances in the scene. That
 * coroutine plays a timed sequence: gun sound, chunk objects, blood, death sound and animation on
 * zoombieMota, and finally bgbuttons.
 */
using UnityEngine;
using System.Collections;

public class charterscript3 : MonoBehaviour {
	public float speed;
	public GameObject playerCar;
	private RaycastHit hit;
	private Ray ray;
	public GameObject[] Targets;
	public GameObject pathsGiven;
	private bool isComplete=false;
	private int counter;
	public Vector3 frontoffSets;
	public bool isCollideWithPoliceCar;
	public GameObject temp;
	public static float timeSpawn=0;
	/// <summary>
	/// Shared by all instances; set before the coroutine starts so later frames of contact do not
	/// start it again.
	/// </summary>
	public static bool checker;

	public static bool lifeBarChecker =false;
	
	public GameObject chunks1 ;
	public GameObject chunks2 ;
	public GameObject chunks3 ;
	public GameObject chunks4 ;
	
	public GameObject chunks5 ;
	public GameObject chunks6 ;
	public GameObject chunks7 ;
	public GameObject chunks8 ;
	
	public GameObject chunks9 ;
	public GameObject chunks10 ;

	public GameObject zombieblood ;
	public GameObject zoombieMota ;

	public GameObject gunsound;
	public AudioClip zoombiedeath;
	public GameObject bgbuttons;


	// Use this for initialization
	void Start () {
	// Statics keep their values across scene loads, so both flags are reset here.
	checker = false;
		lifeBarChecker =false;
		
		lifeBarChecker =false;
		timeSpawn=0;
		
		
		
		Targets = new GameObject[pathsGiven.transform.childCount];
		for(int i = 0 ; i < pathsGiven.transform.childCount ; i++)
		{
			Targets[i] = pathsGiven.transform.GetChild(i).gameObject;
		}
		counter = 0;
		
	}
	
	// Update is called once per frame
	void Update () {



		Vector3 fwd = transform.TransformDirection(Vector3.forward) ;
		
		Debug.DrawRay(transform.position+ new Vector3( frontoffSets.x , frontoffSets.y , frontoffSets.z ) , fwd, Color.red);
		if(Physics.Raycast(transform.position+ new Vector3( frontoffSets.x , frontoffSets.y , frontoffSets.z ) , fwd,out hit , 3) ) 
		{
			
			if((hit.collider.name =="stopGirl") ){

				// Skips the attack animation while charterscript4's static checker is set.
				if(!charterscript4.checker){
				
				transform.GetComponent<Animation>().CrossFade("attack") ;
					}
				if(!checker){
					checker =true;
			
				
					StartCoroutine("attacksoldier");
				}
				
				
				
				
			}
			else
			{
				
				Move ();
				
				
				// Any hit other than "stopGirl" keeps walking and clears the shared flag.
				lifeBarChecker =false;
				
			}
		}
		else
		{


			Move ();


		}
		
		
		
		
	}
	/// <summary>
	/// Same ping-pong walk as the other waypoint scripts: the counter rises to the last waypoint
	/// and then falls back to 0.
	/// </summary>
	public void Move () 
	{
		if(!isCollideWithPoliceCar)
		{
			
			transform.position = Vector3.MoveTowards(transform.position , Targets[counter].transform.position , speed * Time.deltaTime);
			
			
			
			Vector3 lookAT = new Vector3(Targets[counter].transform.position.x , transform.position.y , Targets[counter].transform.position.z) ;
			transform.LookAt(lookAT);
			
			
			
			
			if( ( Vector3.Distance(Targets[counter].transform.position , transform.position) < 0.1f) && !isComplete )
			{
				
				if(counter == Targets.Length -1)
				{
					isComplete = true;
					
					
					
					
				}
				else
				{
					counter++;
				}
				
			}
			else if( isComplete && ( Vector3.Distance(Targets[counter].transform.position , transform.position) < 0.1f) )
			{
				
				if(counter > 0) counter--;
				if(counter == 0)
				{
					isComplete = false;
				}
				
			}
		}
		
		else
		{
		
			
		}
	}
	
	
	void OnCollisionEnter (Collision col){
	
	}
	
	
	
	
	
	/// <summary>
	/// Timeline from start: chunks1 at 1.0 s, then one more chunk every 0.2 s up to chunks10 at 2.8
	/// s. Blood appears at 1.6 s and the death sound and animation at 1.8 s. bgbuttons appears at
	/// 4.3 s. WaitForSeconds uses scaled time, so a timeScale of 0 pauses the sequence.
	/// </summary>
	IEnumerator attacksoldier(){

		
		yield return new WaitForSeconds(1);
		gunsound.SetActive(true);
		chunks1.SetActive(true);
		yield return new WaitForSeconds(0.2f);
		chunks2.SetActive(true);
		yield return new WaitForSeconds(0.2f);
		chunks3.SetActive(true);
		yield return new WaitForSeconds(0.2f);
		chunks4.SetActive(true);
		zombieblood.SetActive(true);
		yield return new WaitForSeconds(0.2f);
		chunks5.SetActive(true);
		
		GetComponent<AudioSource>().clip = zoombiedeath ;
		GetComponent<AudioSource>().PlayOneShot(zoombiedeath);
		
		zoombieMota.GetComponent<Animation>().CrossFade("death") ;
		yield return new WaitForSeconds(0.2f);
		chunks6.SetActive(true);
		yield return new WaitForSeconds(0.2f);
		chunks7.SetActive(true);
		yield return new WaitForSeconds(0.2f);
		chunks8.SetActive(true);
		yield return new WaitForSeconds(0.2f);
		chunks9.SetActive(true);
		yield return new WaitForSeconds(0.2f);
		chunks10.SetActive(true);
		gunsound.SetActive(false);

		yield return new WaitForSeconds(1.5f);
		bgbuttons.SetActive(true);
	}
	
}
