/*
 * Runs a vehicle selection screen in which exnumber, kept between 1 and 4, tracks the choice on
 * show. Each frame, Update compares the saved "myCash" value with that choice's price to set sel
 * and the lock and price display. It then shows the matching model object and copies the choice
 * into the static bus. Last, it turns mouse clicks on colliders into stepping the choice or
 * loading a scene.
 */
using UnityEngine;

public class excavatorselectionscript : MonoBehaviour
{
	Ray ray;
	RaycastHit hit;
	int exnumber;
	public GameObject textLocked;
	public GameObject prizeObj;

	public GameObject red;
	public GameObject yellow;
	public GameObject left;
	public GameObject right;
public GameObject three;
public GameObject four;
	public static bool sel;
	public TextMesh prices;
	public TextMesh totalSCore;
	bool isChanged;
	/// <summary>
	/// Static, so it keeps the last choice number (1 to 4) after a scene load; Start sets it back
	/// to 1.
	/// </summary>
	public static int bus = 1;
	void Start()
	{
		Time.timeScale = 1;
bus=1;
		sel = false;
		
		exnumber = 1;
		// Cash is read only here for display, while the unlock checks in Update read it again
		// every frame.
		totalSCore.text = "" + PlayerPrefs.GetInt ("myCash").ToString()+ "";
	}// start
	void Update ()
	{
	    if(Input.GetKeyUp(KeyCode.Escape)) {
	        if(Application.platform == RuntimePlatform.Android){

Application.LoadLevel(Application.loadedLevel - 1);
	            
	        }
	    }// system navigate
		// Unlocking only compares cash with the price and deducts nothing. With 500 cash, choice 2
		// (300) is selectable, while choice 3 shows "1000 $" with sel false.
		if (exnumber == 1) {
			textLocked.SetActive (false);
			sel = true;
			prizeObj.SetActive (false);
		} else if (exnumber == 2) {
				if (PlayerPrefs.GetInt ("myCash") >= 300) {
					textLocked.SetActive (false);
					sel = true;
			prizeObj.SetActive (false);
				
				 

				} else {
					textLocked.SetActive (true);
					prices.text = "300 $";
			prizeObj.SetActive (true);
					sel = false;
				}
		} else if (exnumber == 3) {
			if (PlayerPrefs.GetInt ("myCash") >= 1000) {
					textLocked.SetActive (false);
					sel = true;
				prizeObj.SetActive (false);
			} else {
					textLocked.SetActive (true);
					prices.text = "1000 $";
					prizeObj.SetActive (true);
					sel = false;
				}
		} else if (exnumber == 4) {
			if (PlayerPrefs.GetInt ("myCash") >= 2000) {
					textLocked.SetActive (false);
					sel = true;
				prizeObj.SetActive (false);
			} else {
					textLocked.SetActive (true);
					prices.text = "2000 $";
					prizeObj.SetActive (true);
					sel = false;
				}
		}
		
		
		
		PlayerPrefs.SetInt ("choice", 1);
		
		
		Debug.Log("update");

if (exnumber == 1) {
	yellow.SetActive (true);
	three.SetActive (false);
	four.SetActive (false);
	
	red.SetActive (false);
	bus =1;
	Debug.Log("left click"+bus+"xx");
	prices.text=" ";
}
else if (exnumber == 2) {
	yellow.SetActive (false);
	bus =2;
	three.SetActive (false);
	four.SetActive (false);
	red.SetActive (true);
	Debug.Log("left click"+bus+"yy");
}else if (exnumber == 3) {
	yellow.SetActive (false);
	bus =3;
	three.SetActive (true);
	
	red.SetActive (false);
	four.SetActive (false);
	Debug.Log("left click"+bus+"yy");
}else if (exnumber == 4) {
	yellow.SetActive (false);
	bus =4;
	three.SetActive(false);
	red.SetActive (false);
	four.SetActive (true);
	Debug.Log("left click"+bus+"yy");
}
		
		
		// The click code runs only when the ray hits a collider. The bounds checks keep exnumber
		// within 1 to 4 when the left object raises it or the right object lowers it.
		ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		if (Physics.Raycast (ray, out hit)) {
			if (Input.GetMouseButtonDown (0)) {
				Debug.Log (hit.collider.name);
				if (hit.collider.gameObject ==left) {
					Debug.Log("left click"+bus+"");
					if (exnumber < 4) {
						
						
						exnumber++;
						
						
						
					}
					
				}
				
				
				if (hit.collider.gameObject ==right) {
					if (exnumber>1) {
		Debug.Log("rite click"+bus+"");	
						exnumber--;
					}
					
				}
				
				
				
				// Because sel is required, a locked choice cannot move on to the next scene.
				if (hit.collider.name == "Select" && sel == true) {
					
					
					Application.LoadLevel (Application.loadedLevel + 1);
					 
				}
				
				if (hit.collider.name == "Back") {
				
					Application.LoadLevel (Application.loadedLevel - 1);
				
				}
				
			
			}
		}
	}
	
}
