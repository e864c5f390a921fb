using UnityEngine;

/// <summary>
/// Sits on the player beside enemyDetector and picks the enemy that fights: while anicontroller is
/// true, enemyTag and enemyTag2 become the 1-based number of the nearest enemy still alive in
/// enemyDetector's Enemies. enemyDetector sets anicontroller again when the fight is out of range
/// and after a kill.
/// </summary>
public class DetectEnemyNum : MonoBehaviour {
	public static int enemyTag = 1;
	public static int enemyTag2 = 1;
	public static bool anicontroller = true;

	// Use this for initialization
	void Start () {
		// These statics outlive scene loads, so they are reset when the player starts.
		enemyTag = 1;
		enemyTag2 = 1;
		anicontroller = true;
	}
	
	// Update is called once per frame
	void Update () {
		if(anicontroller){
			GameObject[] Enemies = GetComponent<enemyDetector>().Enemies;
			float nearest = Mathf.Infinity;
			for(int i = 0; i < Enemies.Length; i++){
				// Destroyed enemies test false, so only the living ones are candidates.
				if(Enemies[i] && Vector3.Distance(transform.position, Enemies[i].transform.position) < nearest){
					nearest = Vector3.Distance(transform.position, Enemies[i].transform.position);
					enemyTag = i + 1;
					enemyTag2 = i + 1;
					anicontroller = false;
				}
			}
		}
	}
}
