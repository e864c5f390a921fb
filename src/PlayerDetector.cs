/*
 * Moves one enemy toward the player once its number matches DetectEnemyNum.enemyTag, switching
 * behaviour by distance. distance is static, so every instance of this class writes the same
 * value.
 */
using UnityEngine;
using UnityStandardAssets.ImageEffects;
public class PlayerDetector : MonoBehaviour {
	public static float distance;
	public  GameObject player;
	public int tag;
	// Use this for initialization
	void Start () {
		distance = 5.0f;
	}
	void Update () {
		if(tag == DetectEnemyNum.enemyTag){ 
			distance = Vector3.Distance(player.transform.position,transform.position);
			transform.GetComponent<LookAtTarget>().enabled = true; 
			// Example: at 3 units it walks 0.05 units per frame toward the player. At 1.5 or less,
			// the player turns to face it and followPlayer is switched off.
			if(distance<=5.5f){
				print ("in the range.....!");
				
				if(distance<=1.5f){

						player.GetComponent<LookAtTarget2>().target=transform;
					player.GetComponent<LookAtTarget2>().enabled = true; 
						transform.GetComponent<followPlayer>().enabled=false;
					 
										}
								else{
				transform.GetComponent<Animation>().CrossFade("walk");
					
					transform.position =Vector3.MoveTowards(transform.position,player.transform.position,0.05f);
					
								}
				
			}
			
			else{
				// Beyond 5.5 units it stops facing the player and hands movement to
				// charterscript2.
				print ("out of the range.....!");
				transform.GetComponent<LookAtTarget>().enabled = false;
				
				
				transform.GetComponent<charterscript2>().enabled =true;
				
				transform.GetComponent<Animation>().CrossFade("walk");
			}
			
		}
	}
}
