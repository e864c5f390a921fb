/*
 * Runs per-scene rules for a level. Start resets the shared static flags and takes the time limit
 * for the loaded scene index. Each frame it shows the kill count and, for certain scene indices,
 * spawns one extra enemy wave and later completes the level. It also counts the time limit down
 * while not paused. Other scripts read and write its static fields, such as enemyCounter (raised
 * when a pedestrian is hit) and carLife.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine.UI;
using UnityEngine;

public class TimeController : MonoBehaviour {

	//3min, 3min,1min40sec,1min30sec
	private int[] timeToCompleteLevels = new int[] { 180, 180,100,90 , 500000, 500000, 500000, 500000, 100, 500000, 100, 500000, 110, 500000, 500000, 110, 500000, 500000, 15000, 1000, 1000, 1000};
	/// <summary>
	/// Time limits in seconds, indexed by scene build index, so the loaded scene index must be
	/// below 22; scene 2, for example, gets 100 seconds.
	/// </summary>
	public TextMesh timeTM, policeTime;
	public RectTransform EnemyKilled;
	public float timeToCompleteLevel;

	/// <summary>
	/// Statics outlive scene loads, which is why Start resets every one of them on each level.
	/// </summary>
	public static int carLife = 5;

	public static bool isTimeOver, isGamePaused, gunIsSelected, isCar, isSniper, activeEnemies, heliIsCrashed;

	public static int enemyCounter, gunSelected;
	private GameObject gameManager;
	public Camera cam;
	private RaycastHit hit;
	private Ray ray;

	public GameObject maincamera;
	private bool check1, check2, check3;
	void Start()
	{

		gameManager = GameObject.Find("GameManager");
		enemyCounter = 0;
		carLife = 5;
		isCar = false;
		isSniper = false;
		heliIsCrashed = false;
		activeEnemies = false;
		gunSelected = 0;
		gunIsSelected = false;

		// Taken from the table by scene index; it is a float so Update can subtract frame times
		// from it.
		timeToCompleteLevel = timeToCompleteLevels[Application.loadedLevel];
		isTimeOver = false;
		isGamePaused = false;
		check1 = check2 = check3 = false;
	}
	/// <summary>
	/// Waits one second, then shows the failure dialog on the main camera's GameDialogs.
	/// </summary>
	IEnumerator Dai_Fail()
	{
		print ("it is called......");
		yield return new WaitForSeconds (1f);
		GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Failed();
	}

	void Update () 
	{

		// Refreshed every frame from the static counter that other scripts increment.
		EnemyKilled.GetComponent<Text> ().text = enemyCounter.ToString ();

		if (Application.loadedLevel == 4 && enemyCounter >= 5) {
			StartCoroutine ("levelComplete");
		}
	
		if (Application.loadedLevel == 5 && enemyCounter >= 10) {
			StartCoroutine ("levelComplete");
		}

		if (Application.loadedLevel == 6) {
			// check1 makes the extra wave spawn only once per level. In each level that has both,
			// the completion count equals the wave trigger plus the wave size: scene 6 spawns 5 at
			// 10 kills and completes at 15.
			if (enemyCounter >= 10 && check1 == false) {
				check1=true;		
				gameManager.GetComponent<EnemySpawner>().reSpawnEnemies(5);
			}
			if (enemyCounter >= 15) {
				StartCoroutine ("levelComplete");
			}

		}
		// Same pattern: 10 kills plus 7 respawned gives the 17 needed.
		if (Application.loadedLevel == 7) {
			if (enemyCounter >= 10 && check1 == false) {
				check1=true;
				gameManager.GetComponent<EnemySpawner>().reSpawnEnemies(7);
			}
		
			if (enemyCounter >= 17) {
				StartCoroutine ("levelComplete");
			}

		}
		// Scenes 8, 10, 12 and 15 only get the extra wave here; no kill-count completion is
		// started for them in this method.
		if (Application.loadedLevel == 8 && enemyCounter >= 15 && check1 == false) {
			check1 = true;
			gameManager.GetComponent<EnemySpawner>().reSpawnEnemies(5);
		}
		// 15 kills plus 7 respawned gives 22.
		if (Application.loadedLevel == 9) {
			if (enemyCounter >= 15 && check1 == false) {
				check1=true;
				gameManager.GetComponent<EnemySpawner>().reSpawnEnemies(7);
			}
			if (enemyCounter >= 22) {
				StartCoroutine ("levelComplete");
			}
		}
		if (Application.loadedLevel == 10 && enemyCounter >= 15 && check1 == false) {
			check1=true;
			gameManager.GetComponent<EnemySpawner>().reSpawnEnemies(9);
		}
		// 15 plus 10 gives 25.
		if (Application.loadedLevel == 11) {
			if (enemyCounter >= 15 && check1 == false) {
			check1=true;
				gameManager.GetComponent<EnemySpawner>().reSpawnEnemies(10);
			}
			if (enemyCounter >= 25) {
				StartCoroutine ("levelComplete");
			}

		}
		if (Application.loadedLevel == 12 && enemyCounter >= 15 && check1 == false) {
			check1=true;
			gameManager.GetComponent<EnemySpawner>().reSpawnEnemies(10);
		}

		// 15 plus 11 gives 26.
		if (Application.loadedLevel == 13) {
			if (enemyCounter >= 15 && check1 == false) {
				check1=true;
				gameManager.GetComponent<EnemySpawner>().reSpawnEnemies(11);
			}
		
			if (enemyCounter >= 26) {
				StartCoroutine ("levelComplete");
			}


		}

		// 15 plus 12 gives 27.
		if (Application.loadedLevel == 14) {
			if (enemyCounter >= 15 && check1 == false) {
				check1=true;
				gameManager.GetComponent<EnemySpawner>().reSpawnEnemies(12);
			}
			
			if (enemyCounter >= 27) {
				StartCoroutine ("levelComplete");
			}

		}
		if (Application.loadedLevel == 15 && enemyCounter >= 15 && check1 == false) {
			check1=true;
			gameManager.GetComponent<EnemySpawner>().reSpawnEnemies(12);
		}
		// 15 plus 14 gives 29.
		if (Application.loadedLevel == 16) {
			if (enemyCounter >= 15 && check1 == false) {
				check1=true;
				gameManager.GetComponent<EnemySpawner>().reSpawnEnemies(14);
			}
			
			if (enemyCounter >= 29) {
				StartCoroutine ("levelComplete");
			}
		}

		// 15 plus 15 gives 30.
		if (Application.loadedLevel == 17) {
			if (enemyCounter >= 15 && check1 == false) {
				check1 = true;
				gameManager.GetComponent<EnemySpawner> ().reSpawnEnemies (15);
			}
			if (enemyCounter >= 30) {
				StartCoroutine ("levelComplete");
			}
		}

		// heliIsCrashed is cleared once Dai_Fail starts, so the failure dialog opens once.
		if (heliIsCrashed) {
			StartCoroutine("Dai_Fail");
			heliIsCrashed = false;
		}

		if (playerControll.gunCanSelectable) {
		}
			

			// On Android, Escape loads scene 2; on other platforms the key does nothing here.
			if (Input.GetKeyUp (KeyCode.Escape)) {

			if (Application.platform == RuntimePlatform.Android) {
				Application.LoadLevel (2);
			}
			}
		ray = cam.ScreenPointToRay (Input.mousePosition);
		if (Input.GetMouseButtonDown (0) )
			{
			if (Physics.Raycast (ray, out hit)) {
			}
			}

			// The countdown stops once it goes negative and is held while isGamePaused is set.
			if (timeToCompleteLevel >= 0) 
			{
				if(!isGamePaused)
			    timeToCompleteLevel -= Time.deltaTime; 
			}

			// isTimeOver makes the success dialog open only on the first frame after the limit
			// runs out.
			if (timeToCompleteLevel < 0 && isTimeOver != true )
			{
			
				maincamera.GetComponent<GameDialogs>().Dia_Success();
				isTimeOver=true;
			}
		
		}

	/// <summary>
	/// Waits t seconds, then shows the times-up dialog.
	/// </summary>
	IEnumerator Delay(float t)
	{
		yield return new WaitForSeconds (t);
		GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_TimesUp();
	}

	/// <summary>
	/// After half a second it freezes game time via timeScale 0 before showing the success dialog.
	/// </summary>
	IEnumerator levelComplete()
	{
		yield return new WaitForSeconds (.5f);
		Time.timeScale = 0;
		GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Success();
	}
}
