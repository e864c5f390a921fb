/*
 * After a delay set in the inspector, this activates the Md object and disables the TimeController
 * on the main camera. It works as a one-shot coroutine started from Start.
 */
using UnityEngine;
using System.Collections;

public class LevelStart : MonoBehaviour {

	public	GameObject Md,ene1,ene2,ene3,ene4,ene5,ene6,ene7,ene8,ene9,ene10,ene11,ene12,ene13;

	AudioSource audio;
	public AudioClip reactSound;
	public AudioClip punchSound;
	public AudioClip deathSound;

	public float levelStartTime;

	bool check = true;
	void Start () {

		audio=GetComponent<AudioSource>();

		check = true;

		StartCoroutine("levelStart");	
		
	}
	
	// Update is called once per frame
	void Update () {
	 	
	}
	IEnumerator levelStart(){

		// Md stays inactive and TimeController stays enabled until levelStartTime seconds pass.
		yield return new WaitForSeconds(levelStartTime);

		Md.SetActive(true);
		GameObject.FindWithTag("MainCamera").GetComponent<TimeController>().enabled=false;
	
	}


}
