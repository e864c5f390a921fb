using UnityEngine;

/// <summary>
/// The projectile that FireController pushes. It removes itself after 5 seconds, and when it
/// touches anything other than the unit that fired it.
/// </summary>
public class Arrow : MonoBehaviour {
	[HideInInspector]
	public GameObject arrowOwner;

	void Start () {
		Destroy(gameObject, 5.0f);
	}

	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject != arrowOwner)
		{
			Destroy(gameObject);
		}
	}
}
