/*
 * Casts a 13-unit ray along the local right axis each frame. On a hit with a "crash"-tagged
 * collider it sets TimeController.heliIsCrashed and calls Dead. Dead spawns Effect at heli's pose,
 * passes on heli's velocity with a random spin, and destroys heli.
 */
using UnityEngine;

public class rightRaycast : MonoBehaviour {

	private RaycastHit hit ;
	private RaycastHit lefthit;
	private RaycastHit ritehit ;
	private RaycastHit backhit ;
	private Ray ray;
	public GameObject Effect;
	public GameObject heli;
	public GameObject Cam;
	public Vector3 frontoffSets ;
	public Vector3 leftoffSets;
	public Vector3 riteoffSets ;
	public Vector3 backoffSets;
	
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// The direction has length 13, so DrawRay shows the full reach of the cast.
		Vector3 fwd = transform.TransformDirection(Vector3.right * 13) ;


		Debug.DrawRay(transform.position+ new Vector3( frontoffSets.x , frontoffSets.y , frontoffSets.z ) , fwd, Color.red);
		if(Physics.Raycast(transform.position+ new Vector3( frontoffSets.x , frontoffSets.y , frontoffSets.z ) , fwd,out hit , 13) ) 
		{



			
				if(hit.collider.tag=="crash")
				{

					TimeController.heliIsCrashed = true ;
					Dead();


				}
							
		
				
			
		}

		
		
		
	}

	void Dead(){

		if(Effect && heli){

			GameObject explotionObject = (GameObject)Instantiate(Effect , heli.transform.position , heli.transform.rotation) ;

			if(heli.GetComponent<Rigidbody>() && explotionObject.GetComponent<Rigidbody>()){

				explotionObject.GetComponent<Rigidbody>().velocity = heli.GetComponent<Rigidbody>().velocity ;
				// Each Euler component is 0 to 360 degrees. The integer Range gives 100 to 1999,
				// since its upper bound is exclusive.
				explotionObject.GetComponent<Rigidbody>().AddTorque(Random.rotation.eulerAngles * Random.Range(100 , 2000));

			}

		}

		Destroy(heli.gameObject);

	}
}
