using UnityEngine;

/// <summary>
/// A castle that Shooter attacks: attackers lower Life, and when it falls to 0 the game over dialog
/// shows, once.
/// </summary>
public class PlayerHealthSystem : MonoBehaviour {
	public float Life = 100f;
	bool isGameOver;

	// Update is called once per frame
	void Update () {
		if(Life <= 0 && !isGameOver){
			isGameOver = true;
			GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_GameOver();
		}
	}
}
