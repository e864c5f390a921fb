/*
 * Tracks player health as a row of playerhealth objects that HealthReduce hides one by one. When
 * none are left, it raises the failed flags and shows the mission-failed dialog. While failed,
 * Update turns clicks on the dialog's three buttons into scene loads. isGameOver and
 * isGamecomplete are static, so they persist across scene loads and are reset in Start.
 */
using UnityEngine;

public class PlayerHealthScript : MonoBehaviour {

	public Transform[] playerhealth;
	/// <summary>
	/// Held as a float but used as an index, so it is cast to int.
	/// </summary>
	float playerHealthCounter;
	GameObject[] Enemies;

	bool isFailedGame=false;

	bool isDestroy=false;
	public GameObject dia_missionFailed;

	public GameObject spnr;

	public Camera Cam;
	RaycastHit  hit;

	

	int i =10;
	public AudioClip buttonClick;

	public GameObject button_level;
	public GameObject button_rest;
	public GameObject button_main;
	
	public static bool isGameOver=false;
	
	public static bool isGamecomplete=false;
	bool adsCheck1=false;
	// Use this for initialization
	void Start () {
		isGamecomplete = false;
		isGameOver = false;
		adsCheck1=false;
		AudioListener.volume = 1;
	}

	// Update is called once per frame

	void Update () {

		// The tagged enemy list is refreshed every frame.
		Enemies = GameObject.FindGameObjectsWithTag ("Enemy");




		// Clicks are only handled after the mission has failed.
		if (isFailedGame) {
		
		Ray ray= Cam.ScreenPointToRay(Input.mousePosition);
		
		if(Input.GetMouseButtonDown(0))
		{
			if(Physics.Raycast (ray, out hit) )
			{
			GetComponent<AudioSource>().PlayOneShot(buttonClick);
			if(hit.collider.gameObject==button_level)
			{
			// Each button restores normal time before loading a scene.
			Time.timeScale = 1;
			// Scene 2 is the level select; button_rest reloads the current scene, and button_main
			// loads scene 0.
			Application.LoadLevel(2);
			
			}
			if(hit.collider.gameObject==button_rest)
			{
			Time.timeScale = 1;
			Application.LoadLevel(Application.loadedLevel);
			
			}
			if(hit.collider.gameObject==button_main)
			{
			Time.timeScale = 1;

			Application.LoadLevel(0);
			
			}
		}
		}
		}
		
	}

	/// <summary>
	/// Each hit hides the next health entry; with none left the mission has failed.
	/// </summary>
	public void HealthReduce(){
		// Example with 3 entries: hits one to three hide entries 0 to 2, and the third hit also
		// sets the failed state.
		if (playerHealthCounter < playerhealth.Length) {
			playerhealth[(int)playerHealthCounter].gameObject.SetActive(false);
			playerHealthCounter++;
		}
		if (playerHealthCounter >= playerhealth.Length) {
			isFailedGame = true;
			isGameOver = true;
			dia_missionFailed.SetActive(true);
		}
	}

}
