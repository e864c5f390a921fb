/*
 * Moves this object toward player by a fixed step each frame and, once within 1.5 units, turns
 * player's LookAtTarget2 onto it.
 */
using UnityEngine;

public class followPlayer : MonoBehaviour {
	public GameObject player;
	public int tag;
    private float stepSpeed;
    public static float distance;
	// Use this for initialization
	void Start () {
        distance = 5;
        // Tags 1 to 5 give steps of 0.01 to 0.05 units per frame, not scaled by frame time; any
        // other tag leaves the step at 0.
        if (tag == 1)
        {
            stepSpeed = 0.01f;
        }
        else if (tag == 2)
        {
            stepSpeed = 0.02f;
        }
        else if (tag == 3)
        {
            stepSpeed = 0.03f;
        }
        else if (tag == 4)
        {
            stepSpeed = 0.04f;
        }
        else if(tag == 5)
        {
            stepSpeed = 0.05f;
        }
	}
	
	// Update is called once per frame
	void Update () {

        distance = Vector3.Distance(player.transform.position, transform.position);
		transform.position = Vector3.MoveTowards(transform.position, player.transform.position, stepSpeed);
        if (distance <= 1.5f)
        {
            player.GetComponent<LookAtTarget2>().target = transform;
            player.GetComponent<LookAtTarget2>().enabled = true;
        }
	}
}
