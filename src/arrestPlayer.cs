/*
 * Casts a 1-unit ray forward from frontoffSets each frame, and when it hits the "Player" it sets
 * enemyDetector.canPunch2. The first detection also disables the parent's CharacterController,
 * enables LookAtTarget and crossfades to "idle". Because anicontroller is static, that first
 * detection uses it up for every instance until a Start resets it.
 */
using UnityEngine;

public class arrestPlayer : MonoBehaviour {
	RaycastHit hit, lefthit ,ritehit, backhit;
	Ray ray;


	public Vector3 frontoffSets;
	public Vector3 leftoffSets;
	public Vector3 riteoffSets;
	public Vector3 backoffSets;

	public static bool enemyDetected;
	public static bool anicontroller = true;
	void Start () {
		anicontroller = true;
	}

	void Update()
	{
		Vector3 fwd = transform.TransformDirection (Vector3.forward*1);
		Debug.DrawRay (transform.position+new Vector3(frontoffSets.x,frontoffSets.y,frontoffSets.z),fwd, Color.red);
			if(Physics.Raycast(transform.position+new Vector3(frontoffSets.x,frontoffSets.y,frontoffSets.z), fwd, out hit, 1f ))
		{
			if(hit.collider.tag == "Player")
			{
				print("its Player....");
				enemyDetector.canPunch2 =true;
				if(anicontroller)
				{
					transform.GetComponentInParent<CharacterController>().enabled=false;
					transform.GetComponentInParent<LookAtTarget>().enabled=true;
					transform.GetComponentInParent<Animation>().CrossFade("idle");
					anicontroller = false;
				}

			}
		
		}
		
	}
}
