/*
 * Shrinks this health bar along x while any active object tagged "chunks" exists, flashes a blood
 * overlay during that time, and deactivates the bar once its width drops below zero. Start resets
 * the shared static flags and the full width, because static fields keep their values across scene
 * loads. Update sets healtbtnchecker on the first damage frame, and healthbtn reads it to allow
 * one refill.
 */
using UnityEngine;
using System.Collections;

public class bar : MonoBehaviour {
	
	/// <summary>
	/// Copy of the scale taken after this frame's shrink, used only for the below-zero test.
	/// </summary>
	private Vector3 zz;
	public GameObject btnhealth;
	public static bool healtbtnchecker;
	public static bool barstop=false ;
	public GameObject bloodscreen ;
	/// <summary>
	/// Guards c_bloodscreen so it starts once per period of chunks being present; the else branch
	/// of Update clears it.
	/// </summary>
	public static bool bloodchecker ;

	public static bool gamepaused;
	public static bool onblood;

	public GameObject player1;
	public GameObject player2;
	public GameObject player3;
	public GameObject player4;

	// Use this for initialization
	void Start () {
	
		gamepaused = false;

		charterstop.lifeBarChecker = false ;

		onblood = false;



		barstop = false;

		bloodchecker = false;

		healtbtnchecker = false;
	
		// Full width is 0.73191. At 0.003 per frame it goes below zero on frame 244 (after 243
		// frames it is still 0.00291).
		transform.localScale = new Vector3(0.73191f, 1f, 0.005145343f) ;

		CharterScript.lifeBarChecker = false ;

		charterscript5.lifeBarChecker = false;

	




	}
	
	// Update is called once per frame
	void Update () {
	if(GameObject.FindWithTag("chunks")){

			print("Fire On");
		}
		else{
			
			print("Fire Off");
		}


		// While charterstop's static flag stays set, the attack coroutine is started by name on
		// every frame.
		if(charterstop.lifeBarChecker)
		{

			StartCoroutine("attack");

		}



		print("Player Life  "+gunparticles.playerlife);

		// FindWithTag returns null when no active object has the tag, so this reads as "any chunks
		// present".
		if(GameObject.FindWithTag("chunks")){

			// Only build indices 3 to 18 drain the bar. Other scenes still flash the overlay but
			// keep the width.
			if(Application.loadedLevel == 3){
				transform.localScale+= new Vector3( -0.003f , 0 , 0);
			}
			
			if(Application.loadedLevel == 4){
				transform.localScale+= new Vector3( -0.003f , 0 , 0);
			}

			if(Application.loadedLevel == 5){
				transform.localScale+= new Vector3( -0.003f , 0 , 0);
			}
			
			if(Application.loadedLevel == 6){
				transform.localScale+= new Vector3( -0.003f , 0 , 0);
			}

			if(Application.loadedLevel == 7){
				transform.localScale+= new Vector3( -0.003f , 0 , 0);
			}
			
			if(Application.loadedLevel == 8){
				transform.localScale+= new Vector3( -0.003f , 0 , 0);
			}

			if(Application.loadedLevel == 9){
				transform.localScale+= new Vector3( -0.003f , 0 , 0);
			}
							
			if(Application.loadedLevel == 10){
				transform.localScale+= new Vector3( -0.003f , 0 , 0);
			}

			if(Application.loadedLevel == 11){
				transform.localScale+= new Vector3( -0.003f , 0 , 0);
			}
							
			if(Application.loadedLevel == 12){
				transform.localScale+= new Vector3( -0.003f , 0 , 0);
			}

			if(Application.loadedLevel == 13){
				transform.localScale+= new Vector3( -0.003f , 0 , 0);
			}
							
			if(Application.loadedLevel == 14){
				transform.localScale+= new Vector3( -0.003f , 0 , 0);
			}

			if(Application.loadedLevel == 15){
				transform.localScale+= new Vector3( -0.003f , 0 , 0);
			}
							
			if(Application.loadedLevel == 16){
				transform.localScale+= new Vector3( -0.003f , 0 , 0);
			}

			if(Application.loadedLevel == 17){
				transform.localScale+= new Vector3( -0.003f , 0 , 0);
			}
							
			if(Application.loadedLevel == 18){
				transform.localScale+= new Vector3( -0.003f , 0 , 0);
			}

			if(bloodchecker==false){
			StartCoroutine("c_bloodscreen");
			bloodchecker = true;
			}
		
			zz = transform.localScale ;
			healtbtnchecker =true;
 
			// The test is strict, so a width of exactly 0 keeps the bar active. Deactivating the
			// object also stops its Update.
			if(zz.x < 0){
				barstop =true;
				transform.gameObject.SetActive(false);
				print("ok");
			}
		
		}


		else{
		
			

			// Hides the overlay, stops the string-started coroutine, and clears the guard so the
			// next contact restarts flashing.
			bloodscreen.SetActive(false) ;
		
		StopCoroutine("c_bloodscreen");
		bloodchecker = false;
		
		}
	}
	

	/// <summary>
	/// Refill works only after damage, which sets healtbtnchecker. The button hides itself after one use.
	/// </summary>
	void healthbtn(){
		print("btnpress");
		if (healtbtnchecker) {
					
				// Restores the same full width that Start sets.
				transform.localScale = new Vector3 (0.73191f, 1f, 0.005145343f);
				btnhealth.SetActive(false);
				
			}
	
			}



	IEnumerator c_bloodscreen(){
		
		int x=0;
		
		// Runs for 151 on/off cycles of 0.4 s, about 60.4 s, unless Update stops it earlier.
		while(x<=150){
			
			bloodscreen.SetActive(true);
			yield return new WaitForSeconds(0.2f);
			bloodscreen.SetActive(false);
			yield return new WaitForSeconds(0.2f);
			print("blood screen");
			x++;
			
		}
		
		
		
		
	}


	IEnumerator attack(){


		yield return new WaitForSeconds(0.4f);


	}

	
}
