using UnityEngine;

/// <summary>
/// Writes its own distance to the player into the static distance1 every frame.
/// </summary>
public class distanceMeter4 : MonoBehaviour {
    public GameObject player;
    public static float distance1;
	// Use this for initialization
	void Start () {
        // Starts at 20 so the value is not near before the first measurement.
        distance1 = 20f;
	}
	
	// Update is called once per frame
	void Update () {
        distance1 = Vector3.Distance(player.transform.position, transform.position);
	}
}
