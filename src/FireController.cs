/*
 * Fires arrows when the attack animation nears the end of a loop. The shoot coroutine spawns a
 * visual arrow and a physics arrow at arrowSpawner, and flags the next LateUpdate to push the
 * physics arrow toward the Shooter component's current target. The shooting flag blocks further
 * shots until fireRate seconds pass. Tank shooters also need a forward raycast hit that is not
 * tagged gunShop, and they record in the static behiendTheHouse whether that check blocked the
 * shot.
 */
using UnityEngine;
using System.Collections;

public class FireController : MonoBehaviour
{
	public GameObject 	arrow;
	public Transform 	arrowSpawner;
	public GameObject	animationArrow;
	
	public float 		fireRate;
	public bool 		amITank;
	
	private bool 		shooting;
	private bool 		addArrowForce; 		// this bool decides when to activate the force
	
	private GameObject 	newArrow;
	private GameObject	bullet;
	private float		shootingForce;			
	
	private Animator 	animator;
	
	private RaycastHit 	hit;
	private	RaycastHit 	lefthit;
	private	RaycastHit	ritehit;
	private RaycastHit	backhit;
	private Ray 		ray;
	
	[HideInInspector]
	public Vector3		frontoffSets;
	[HideInInspector]
	public Vector3		leftoffSets;
	[HideInInspector]
	public Vector3 		riteoffSets;
	[HideInInspector]
	public Vector3 		backoffSets;
	
	/// <summary>
	/// Shared by every FireController. Start resets it, and a tank raycast that misses leaves it
	/// unchanged.
	/// </summary>
	public static bool behiendTheHouse = false;
	
	
	void Start()
	{
		behiendTheHouse = false;
		animator = GetComponent<Animator>();
	}

	void Update ()
	{

		if (amITank)
		{
			Vector3 fwd = arrowSpawner.TransformDirection(Vector3.forward * 10);
			Debug.DrawRay (arrowSpawner.position + new Vector3(frontoffSets.x, frontoffSets.y, frontoffSets.z), fwd, Color.red);
			if (Physics.Raycast (arrowSpawner.position + new Vector3(frontoffSets.x, frontoffSets.y, frontoffSets.z), fwd, out hit, 10))
			{
				// normalizedTime % 1 is the fraction of the current animation loop, so 0.95 means
				// the last 5% of each cycle.
				if (animator.GetBool("Attacking") && animator.GetCurrentAnimatorStateInfo(0).normalizedTime % 1 >= .95f && !shooting && hit.collider.tag != "gunShop")
				{
					behiendTheHouse = false;
					StartCoroutine(shoot());
				}
				else
					behiendTheHouse = true;
			}
		}
		else
		{
			if(animator.GetBool("Attacking"))
				if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime % 1 >= .95f && !shooting)
				{
					StartCoroutine(shoot());
				}
		}
	}

	void LateUpdate()
	{
		if (addArrowForce && gameObject != null && GetComponent<Shooter>().currentTarget != null && newArrow != null && arrowSpawner != null)
		{
			shootingForce = Vector3.Distance (transform.position, GetComponent<Shooter>().currentTarget.transform.position);
			// The local force is (0, 12d + 45dy, 105d), where d is the distance to the target and
			// dy is the target's height above this shooter. For example, d = 10 and dy = 2 give
			// (0, 210, 1050), which is then turned into world space by this transform's rotation.
			newArrow.GetComponent<Rigidbody>().AddForce(transform.TransformDirection(new Vector3(0, shootingForce*12 + (GetComponent<Shooter>().currentTarget.transform.position.y - transform.position.y)*45 , shootingForce*105)));
			addArrowForce = false;
		}
	}
	
	IEnumerator shoot()
	{
		shooting = true;
		bullet = Instantiate(animationArrow, arrowSpawner.position, arrowSpawner.rotation) as GameObject;
		bullet.GetComponent<bulletCollision> ().arrowOwner = gameObject;
		newArrow = Instantiate(arrow, arrowSpawner.position, arrowSpawner.rotation) as GameObject;
		newArrow.GetComponent<Arrow> ().arrowOwner = gameObject;
		
		addArrowForce = true;
		//has to be after arrow has spawned 
		yield return new WaitForSeconds(fireRate);
		shooting = false;
	}
}
