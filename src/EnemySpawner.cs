using UnityEngine;

/// <summary>
/// On GameManager, disabled until GameDialogs.Play enables it. At Start it spawns its wave, one
/// enemy at each spawn point; reSpawnEnemies spawns more at the spawn points in turn.
/// </summary>
public class EnemySpawner : MonoBehaviour {
	public GameObject[] enemies;
	public Transform[] spawnPoints;
	int spawned;

	// Use this for initialization
	void Start () {
		reSpawnEnemies(spawnPoints.Length);
	}

	/// <summary>
	/// TimeController calls this when a level's kill count is reached. The prefabs and the spawn
	/// points are taken in turn.
	/// </summary>
	public void reSpawnEnemies(int n){
		for(int i = 0; i < n; i++){
			Transform point = spawnPoints[spawned % spawnPoints.Length];
			Instantiate(enemies[spawned % enemies.Length], point.position, point.rotation);
			spawned++;
		}
	}
}
