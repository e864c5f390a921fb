using UnityEngine;

/// <summary>
/// The plain patrol walker: walks back and forth over the children of pathsGiven, with no stop of
/// its own. charterstop, charterstopbike and charterscript4 are its variants.
/// </summary>
public class charterscript2 : MonoBehaviour {
	public float speed;
	public GameObject[] Targets;
	public GameObject pathsGiven;
	/// <summary>
	/// The number of this walker, which carPicker, VehicleCollisionDetecter and distanceMeter read.
	/// This int hides Component.tag inside this class.
	/// </summary>
	public int tag;
	bool isComplete;
	int counter;

	// Use this for initialization
	void Start () {
		Targets = new GameObject[pathsGiven.transform.childCount];
		for(int i = 0; i < pathsGiven.transform.childCount; i++){
			Targets[i] = pathsGiven.transform.GetChild(i).gameObject;
		}
		counter = 0;
	}
	
	// Update is called once per frame
	void Update () {
		Move();
	}

	public void Move(){
		transform.position = Vector3.MoveTowards(transform.position, Targets[counter].transform.position, speed * Time.deltaTime);
		Vector3 targetPostition = new Vector3(Targets[counter].transform.position.x,
		       transform.position.y,
		       Targets[counter].transform.position.z);
		transform.LookAt(targetPostition);
		// Within 0.1 units the walker takes the next target, or turns back after the last one and
		// sets out again after the first.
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
	}
}
