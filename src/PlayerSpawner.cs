using UnityEngine;

/// <summary>
/// On GameManager, enabled by GameDialogs.Play in survival mode. At Start it spawns the player's
/// helper units, one at each spawn point.
/// </summary>
public class PlayerSpawner : MonoBehaviour {
	public GameObject[] helpers;
	public Transform[] spawnPoints;

	// Use this for initialization
	void Start () {
		for(int i = 0; i < spawnPoints.Length; i++){
			Instantiate(helpers[i % helpers.Length], spawnPoints[i].position, spawnPoints[i].rotation);
		}
	}
}
