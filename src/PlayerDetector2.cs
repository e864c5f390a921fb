/*
 * Turns this object's LookAtTarget on only while its number equals DetectEnemyNum.enemyTag2, and
 * updates the shared static distance only then.
 */
using UnityEngine;
using UnityStandardAssets.ImageEffects;
public class PlayerDetector2 : MonoBehaviour {
	public static float distance;
	public  GameObject player;
	public int tag;
	// Use this for initialization
	void Start () {
		distance = 5.0f;
	}

	void Update () {

		if (tag == DetectEnemyNum.enemyTag2) {

			distance = Vector3.Distance(player.transform.position,transform.position);
			transform.GetComponent<LookAtTarget>().enabled = true;
		}else {
			transform.GetComponent<LookAtTarget>().enabled = false;
			
		}
	}
}
