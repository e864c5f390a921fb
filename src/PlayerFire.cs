/*
 * A projectile that moves forward and removes itself after five seconds. On touching an "Enemy" or
 * "DummyPlayer" trigger it damages that object's Shooter and is destroyed.
 */
using UnityEngine;

public class PlayerFire : MonoBehaviour {
		public float damage;
		// Use this for initialization
		void Start ()
		{
				Destroy (gameObject, 5.0f);
		
		}
	
		// Update is called once per frame
		void Update ()
		{
				// Moves 10 units along its local forward axis each frame, so speed depends on
				// frame rate.
				transform.Translate (Vector3.forward * 10f);
		}
		void OnTriggerEnter (Collider other)
		{
				if (other.gameObject.tag == "Enemy" || other.gameObject.tag == "DummyPlayer") {
						print ("hurra!");
			// Objects with these tags must carry a Shooter; player helpers take no damage, but the
			// bullet is still destroyed.
			if (!other.GetComponent<Shooter> ().amIPlayerHelper) {
				other.GetComponent<Shooter> ().ApplyDamage (damage);
			}
			Destroy (gameObject);
				}
		}
}
