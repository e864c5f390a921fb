using UnityEngine;

/// <summary>
/// Holds no state or behaviour; attaching it changes nothing.
/// </summary>
public class SparkStateToggle : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
