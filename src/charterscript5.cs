/*
 * Walks a character back and forth along the child points of pathsGiven, casting a 3-unit forward
 * ray each frame. While the ray touches a collider named "ZoombieStop", the character stops, plays
 * its attack animation and raises the static lifeBarChecker. If a grenade fuse is live at that
 * moment, the character is deactivated two seconds later and the static gernatecount goes up.
 */
using UnityEngine;
using System.Collections;

public class charterscript5 : MonoBehaviour {
	public static float speed = 2f;
	public GameObject playerCar;
	RaycastHit hit;
	Ray ray;

	public GameObject[] Targets;
	public GameObject pathsGiven;

    public static int gernatecount;

	bool isComplete;
	int counter;
	public Vector3 frontoffSets;
	public bool isCollideWithPoliceCar;

	public GameObject temp;
	public static bool lifeBarChecker;
	public static float timeSpawn;
    
	// Use this for initialization
	void Start () {
        // speed is static, so all instances share it, and each Start puts it back to 2.
        speed = 2;
        gernatecount = 0;
        lifeBarChecker = false;
		timeSpawn =0;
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
		if(Physics.Raycast((transform.position + new Vector3(frontoffSets.x, frontoffSets.y, frontoffSets.z)), fwd, out hit, 3)){
			if(hit.collider.name == "ZoombieStop"){
				transform.GetComponent<Animation>().Play("attack");
				// timeSpawn holds the length of the current frame, not a running total.
				timeSpawn = Time.deltaTime;
				lifeBarChecker = true;
                // gernatee sets geernadestart when a grenade starts its fuse and clears it 1.5
                // seconds later when a blast spawns, so only characters stopped during that window
                // die.
                if (gernatee.geernadestart)
                {
                    StartCoroutine("death");
                }
			}
			else
			{
                Move();
                lifeBarChecker = false;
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

    IEnumerator death()
    {

        // death can be started on several frames in a row; the first run to finish deactivates the
        // object, which stops the later runs, so the count rises once per character.
        yield return new WaitForSeconds(2);
        gernatecount++;
        gameObject.SetActive(false);

    }

}
