using UnityEngine;
using System.Collections;

public class bar2 : MonoBehaviour {
	public static bool barstop=false ;
	

	public static bool gamepaused;
	public static bool playerHealth;

	
	// Use this for initialization
	void Start () {
		
		playerHealth = false;
	
		gamepaused = false;
		
		charterstop.lifeBarChecker = false ;
		
				
		
		barstop = false;
				
		transform.localScale = new Vector3(0.73191f, 1f, 0.005145343f) ;
		
		CharterScript.lifeBarChecker = false ;
		
		charterscript5.lifeBarChecker = false;
		

	
		
	}
	
	// Update is called once per frame
	void Update () {
	if (playerHealth) {
			// A drain of 0.0003 per frame empties the 0.73191 bar in about 2440 frames, roughly 41
			// s at 60 fps.
			transform.localScale+= new Vector3( -0.0003f , 0 , 0);
		}

		if(transform.localScale.x <=0 && !barstop){
			
			// Clearing playerHealth stops further draining; barstop starts lvlfailed only once.
			playerHealth =false;
			barstop = true;
			StartCoroutine("lvlfailed");
		}
		
		
	}
	

	
	IEnumerator lvlfailed(){
		
		yield return new WaitForSeconds(0.1f);
		// Needs the MainCamera-tagged object to carry GameDialogs. The dialog is shown before time
		// is frozen.
		GameObject.FindWithTag("MainCamera").gameObject.GetComponent<GameDialogs>().Dia_Failed();
		Time.timeScale = 0f;
	}
	
}
