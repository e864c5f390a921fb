/*
 * Spins the object about its Y axis at rotationsPerMinute.
 */
using UnityEngine;

public class HelliRotor : MonoBehaviour
{
	public float rotationsPerMinute;
	
	void Start ()
	{
	
	}
	
	void Update ()
	{
		// 360 degrees over 60 seconds gives 6 degrees per second per rpm.
		transform.Rotate(new Vector3(0, 6 * rotationsPerMinute * Time.deltaTime, 0));
	}
}
