/*
 * Drives a vehicle back and forth along the child waypoints of pathsGiven until a 3-unit forward
 * ray hits a collider named "housestop". At that point it disables its own script and the four
 * tyrerotate scripts. It then activates three enemies, switches them from charterscript2 to
 * charterstop, and crossfades each to "run".
 */
using UnityEngine;

public class charterhummerstop : MonoBehaviour {
	public float speed;
	private GameObject playerCar;
	private RaycastHit hit;
	private Ray ray;
	public GameObject[] Targets;
	public GameObject pathsGiven;
	private bool isComplete=false;
	private int counter;
	private Vector3 frontoffSets;
	private bool isCollideWithPoliceCar;
	private GameObject temp;
	public GameObject tyre1;
	public GameObject tyre2;
	public GameObject tyre3;
	public GameObject tyre4;
	public GameObject enemy22 ;
	public GameObject enemy33 ;
	public GameObject enemy44 ;
	private static float timeSpawn=0;
	
	/// <summary>
	/// Static, so it is shared by every instance. It is cleared in Start and whenever the ray hits
	/// anything other than "housestop".
	/// </summary>
	public static bool lifeBarChecker =false;
	
	// Use this for initialization
	void Start () {

		lifeBarChecker =false;

		lifeBarChecker =false;
		timeSpawn=0;
		
		

		// Waypoint order follows child order. pathsGiven needs at least one child, because Move
		// indexes Targets from 0.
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
		// The offset is added in world space, not rotated with the vehicle.
		if(Physics.Raycast(transform.position+ new Vector3( frontoffSets.x , frontoffSets.y , frontoffSets.z ) , fwd,out hit , 3) ) 
		{
			
			 if((hit.collider.name =="housestop") ){
				
				

				// Disabling this component stops Update, so the switch-over runs only once.
				this.transform.gameObject.GetComponent<charterhummerstop>().enabled = false ;
				tyre1.gameObject.GetComponent<tyrerotate>().enabled = false ;
				tyre2.gameObject.GetComponent<tyrerotate>().enabled = false ;
				tyre3.gameObject.GetComponent<tyrerotate>().enabled = false ;
				tyre4.gameObject.GetComponent<tyrerotate>().enabled = false ;

				enemy22.SetActive(true);
				enemy33.SetActive(true);
				enemy44.SetActive(true);

				
				enemy22.GetComponent<charterscript2>().enabled = false ; 
				enemy22.GetComponent<charterstop>().enabled = true ;
				enemy22.GetComponent<Animation>().CrossFade("run") ;

				
				enemy33.GetComponent<charterscript2>().enabled = false ; 
				enemy33.GetComponent<charterstop>().enabled = true ;
				enemy33.GetComponent<Animation>().CrossFade("run") ;

				
				enemy44.GetComponent<charterscript2>().enabled = false ; 
				enemy44.GetComponent<charterstop>().enabled = true ;
				enemy44.GetComponent<Animation>().CrossFade("run") ;
				
				
				
			}
			else
			{
				
				Move ();
				
				
				lifeBarChecker =false;
				
			}
		}
		else
		{
			Move ();
		}
		
		
		
	}
	public void Move () 
	{
		if(!isCollideWithPoliceCar)
		{
			
			transform.position = Vector3.MoveTowards(transform.position , Targets[counter].transform.position , speed * Time.deltaTime);
			
			
			
			// Uses the vehicle's own height for the look target, so it turns only around the
			// vertical axis.
			Vector3 lookAT = new Vector3(Targets[counter].transform.position.x , transform.position.y , Targets[counter].transform.position.z) ;
			transform.LookAt(lookAT);
			
			
			
			
			// This walks the path as a ping-pong. With three waypoints the counter goes 0, 1, 2;
			// reaching 2 sets isComplete; it then goes back to 1 and 0, where isComplete clears,
			// and starts upward again.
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
}
