/*
 * Walks a character back and forth along the child points of pathsGiven, casting a 1-unit forward
 * ray each frame to decide whether to keep walking. When the ray meets a collider named
 * "stopGirl", walking stops, the attack animation plays, and girldeath plays comondogirl's death
 * animation and then shows btns. The static checker limits this sequence to one run across all
 * instances until a Start resets it.
 */
using UnityEngine;
using System.Collections;

public class charterscript4 : MonoBehaviour {
	public float speed;
	public GameObject playerCar;
	RaycastHit hit;
	Ray ray;
	public GameObject[] Targets;
	public GameObject pathsGiven;

    public static bool lifeBarChecker = false;
	bool isComplete;
	int counter;
	public Vector3 frontoffSets;
	public bool isCollideWithPoliceCar;
	public GameObject temp;
	public static float timeSpawn;
	public GameObject comondogirl;
	public static bool checker;
    public GameObject finalzombie;
    public GameObject btns;
	// Use this for initialization
	void Start () {
		checker = false;
        lifeBarChecker = false;
		timeSpawn = 0;
		// Waypoints are pathsGiven's direct children in hierarchy order; with no children Targets
		// is empty and Move's Targets[0] throws.
		Targets = new GameObject[pathsGiven.transform.childCount];
		for(int i = 0; i < pathsGiven.transform.childCount; i++){
			Targets[i] = pathsGiven.transform.GetChild(i).gameObject;
		}
		counter = 0;
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 fwd = transform.TransformDirection(Vector3.forward);
		Debug.DrawRay((transform.position + new Vector3(frontoffSets.x, frontoffSets.y, frontoffSets.z)), fwd, Color.red);
		// The ray origin adds frontoffSets as a world-space offset that does not turn with the
		// character.
		if(Physics.Raycast((transform.position + new Vector3(frontoffSets.x, frontoffSets.y, frontoffSets.z)), fwd, out hit, 1)){
			if(hit.collider.name == "stopGirl"){
				if(!checker){
					transform.GetComponent<Animation>().CrossFade("attack");
					checker = true ;
					StartCoroutine("girldeath");
		        }
			}
			else
			{
                Move();
                lifeBarChecker=false;
			}
		}
		else
		{
            Move();
		}
	}

	public void Move(){
		if(!isCollideWithPoliceCar){
			transform.position = Vector3.MoveTowards(transform.position, Targets[counter].transform.position, speed * Time.deltaTime);
            Vector3 targetPostition = new Vector3(Targets[counter].transform.position.x,
                   transform.position.y,
                   Targets[counter].transform.position.z);
            transform.LookAt(targetPostition);
			// Reaching a point within 0.1 units advances the index; at the last point isComplete
			// flips and the walk reverses. With three points the order is 0, 1, 2, 1, 0, 1, 2 and
			// so on.
			if(Vector3.Distance(Targets[counter].transform.position, transform.position) < 0.1f && !isComplete){
				if(counter == Targets.Length -1){
					isComplete = true;
				}else{
					counter++;
				}
			}else if(isComplete && Vector3.Distance(Targets[counter].transform.position, transform.position) < 0.1f){
				if(counter > 0) counter--;
				if(counter == 0){
					isComplete = false;
				}

			}
		}else{	

		}
	}
	void OnCollisionEnter(Collision col){
		
	}

    IEnumerator girldeath()
    {

        print("ok");
        // The attack gets 1 second before the girl's death animation starts, and btns appears 2
        // seconds after that.
        yield return new WaitForSeconds(1);
        transform.GetComponent<Animation>().CrossFade("idle");
        comondogirl.GetComponent<Animation>().CrossFade("death");
        yield return new WaitForSeconds(2);

        print("ok2");
        btns.SetActive(true);

    }




}
