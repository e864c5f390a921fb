/*
 * Destroys its own GameObject three seconds after Start runs.
 */
using UnityEngine;

public class destroy : MonoBehaviour
{

	void Start () 
	{
	
		Destroy (this.gameObject,3);
	}
	

	void Update ()
	{
	
	}
}
