using UnityEngine;
using System.Collections;

public class heliCrash : MonoBehaviour {
   
   public GameObject fighter;
    
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	  void OnControllerColliderHit(ControllerColliderHit hit)
    {

        // Only a CharacterController move into a "crash" collider fires this, and only in build
        // scene 4.
        if (hit.collider.tag =="crash" && Application.loadedLevel == 4) {
            fighter.SetActive(false);
                    StartCoroutine ("Dai_Fail");
        }
    }
    
    
    
     IEnumerator Dai_Fail()
    { 
        
    yield return new WaitForSeconds(1f);
    // The 1 s wait runs before time is frozen; with timeScale 0, scaled waits would never finish.
    Time.timeScale = 0;

    GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Failed();//Here you call the function.
     
    }
    
    
}
