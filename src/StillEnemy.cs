/*
 * Drives an enemy that closes in on the object tagged "Player" and shoots at it once close. Each
 * frame it snaps to "scene" ground and faces the player. While farther than farDist it walks
 * toward the player with the spark off and its audio stopped. Otherwise it plays "Fire_standing",
 * the shooting clip and the spark. Whenever it is inside farDist and no hit is pending, Decrease
 * removes one unit of player health three seconds later.
 */
using UnityEngine;
using System.Collections;

public class StillEnemy : MonoBehaviour {

	public float Speed = 3;

	public Transform Myself;
	public float farDist;
	public string animationPlay;
	public AudioClip[] footstepSound;
	public Vector3 targetPosition;
	public int timethink;
	public Transform Target;
	public float distanceLimit;
	RaycastHit hit;
	bool isHit;
	PlayerHealthScript PHS;
	public Transform fireSpark;

	public bool fireSparkCheck;

	public AudioClip enemyshootingSound;
	public AudioClip playerHitSound;

	int timeSpark;

	public bool isPlayerStationary;

	void Start () {
		isHit = false;
		Target = GameObject.FindGameObjectWithTag ("Player").transform;
		PHS = FindObjectOfType (typeof(PlayerHealthScript)) as PlayerHealthScript;
		Myself.GetComponent<Animation>().CrossFade (animationPlay, .3f);
	}
	
	// Update is called once per frame
	void Update () {
			// The target's x and z with this enemy's own height, so LookAt only turns the enemy
			// about the vertical axis.
			Vector3 lookAt = new Vector3 (Target.position.x, transform.position.y, Target.position.z);
			Myself.GetComponent<Animation>().CrossFade (animationPlay, .3f);
			if (timethink <= 0) {
				targetPosition = new Vector3 (Random.Range (-200, 200), 0, Random.Range (-200, 200));
				timethink = Random.Range (100, 500);
			} else {
				timethink--;
			}

			// Only ground tagged "scene" within 10 units below moves the enemy, which then sits
			// just above the hit point.
			if (Physics.Raycast (transform.position, -Vector3.up, out hit, 10f)) {
				if(hit.collider.tag == "scene")
				{
					transform.position = hit.point + Vector3.up * 0.1f * Time.deltaTime;
				}
			}

			if (CalculateDistance (transform.position, Target.position) > farDist) {
				transform.GetComponent<Animation>().Play(animationPlay);
			
				if(fireSpark)
					fireSpark.gameObject.SetActive (false);
			
				// The step is a fixed 0.9 units per second toward the player's real position,
				// including its height.
				transform.position = Vector3.MoveTowards (transform.position, Target.position, .9f * Time.deltaTime);
				transform.LookAt (lookAt);
				GetComponent<AudioSource>().Stop();
			} 
			else {
				//attack
					transform.GetComponent<Animation>().Play("Fire_standing");
					// The clip is only (re)started once the previous one has finished, so the shot
					// sound is not restarted every frame.
					if(!GetComponent<AudioSource>().isPlaying)
						if(GetComponent<Animation>().isPlaying)
						{
							GetComponent<AudioSource>().clip=enemyshootingSound;
							GetComponent<AudioSource>().Play();
							Debug.Log("Out Side");
						if(fireSpark)
							fireSpark.gameObject.SetActive (true);
						}
				transform.LookAt (lookAt);

			 }

		// Uses strict "<" while the branch above uses ">", so at exactly farDist the enemy fires
		// but causes no damage.
		if (CalculateDistance (transform.position, Target.position) < farDist && !isHit) {
			Debug.Log("Enter in the Area");

			StartCoroutine("Decrease");
			// Stays true until Decrease finishes, so at most one health reduction is pending and
			// damage lands at most every 3 seconds.
			isHit=true;
				}
	}


	public float CalculateDistance(Vector3 position,Vector3 target)
	
	{
		
		return Vector3.Distance (position, target); //Calculate the Distance between two Object

	}

	/// <summary>
	/// Waits 3 seconds, calls HealthReduce, then clears isHit so Update can schedule the next hit.
	/// </summary>
	IEnumerator Decrease ()
	{
		yield return new WaitForSeconds(3f);
		PHS.HealthReduce();
		isHit=false;
	}
}
