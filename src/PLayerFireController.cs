/*
 * Spawns a bullet and an ignition effect at the bulletSpawner's position and rotation. The clones
 * are kept in inspector-hidden public fields so other code can reach the latest pair.
 */
using UnityEngine;

public class PLayerFireController : MonoBehaviour {

	public GameObject bullet;
	public GameObject ignition;
	public Transform bulletSpawner;
	[HideInInspector]
	public GameObject bulletClone;
	[HideInInspector]
	public GameObject ignitionClone;

	void Start () {
	}

	void Update () {
	}

	void Shoot(){
		bulletClone = Instantiate(bullet, bulletSpawner.position, bulletSpawner.rotation) as GameObject;
		ignitionClone = Instantiate(ignition, bulletSpawner.position, bulletSpawner.rotation) as GameObject;
	}
}
