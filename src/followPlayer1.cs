/*
 * Moves this object toward player by a fixed per-frame step, writing the gap measured before each
 * step into a static distance shared by all instances.
 */
using UnityEngine;

public class followPlayer1 : MonoBehaviour {
	public GameObject player;
	public int tag;
    private float stepSpeed;
    public static float distance;
	// Use this for initialization
	void Start () {
        // Seeded at 15 until the first Update measures it; tags 1 to 5 set a step of 0.01 to 0.05
        // units, and other tags set none.
        distance = 15;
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
        
	}
}
