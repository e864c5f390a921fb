using UnityEngine;

public class cuberotatecamera : MonoBehaviour
{
	public static bool tyreR = false;

	// Use this for initialization
	void Start () {
		// Resets the static flag on each load, because static values outlive scene reloads.
		tyreR = false;
	}
	
	// Update is called once per frame
	void Update () {
		// Turns 0.8 degrees a frame, not scaled by deltaTime, so the turning speed follows the
		// frame rate.
		transform.Rotate(0,0.8f,0);
	}
}
