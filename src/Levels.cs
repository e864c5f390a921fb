/*
 * Drives a level menu whose unlocked entries are the first N items in the levels and locked
 * arrays, where N comes from the "levels" PlayerPrefs key. A clicked collider's name is used
 * directly as the scene to load, and the back button goes to the previous build index. On Android
 * it creates a native exit dialog through a Java class and shows it when Escape is released.
 */
using UnityEngine;

public class Levels : MonoBehaviour {

	public GameObject[] levels;
	public GameObject[] locked;

	int unlockedLevels;
	public GameObject loading;

	public AudioClip buttonsound;

	RaycastHit  hit;

	AndroidJavaClass exitClass;
	AndroidJavaObject exitClassObject;

	public GameObject buttonBack;

	// Use this for initialization
	void Start () {
		if (Application.platform == RuntimePlatform.Android)
		{
			
			// exitClassObject is only assigned here, which is why the Escape handler also checks
			// for Android.
			exitClass = new AndroidJavaClass("com.unity.exitdialog.MainActivity");
			exitClassObject = exitClass.CallStatic<AndroidJavaObject> ("instance");
			
			exitClassObject.Call ("CreateExitDialog");
			
		}

		if(PlayerPrefs.GetInt("levels", 0) == 0){
			PlayerPrefs.SetInt("levels", 1);
		}

		unlockedLevels=PlayerPrefs.GetInt("levels");

		// Both arrays must hold at least unlockedLevels entries. Locked levels keep their
		// colliders disabled, so raycasts cannot hit them.
		for(int i =0;i<unlockedLevels;i++){
			levels[i].GetComponent<BoxCollider>().enabled=true;
			locked[i].SetActive(false);
		}

	}
	
	// Update is called once per frame
	void Update () {

		Ray ray= Camera.main.ScreenPointToRay(Input.mousePosition);
		if(Input.GetMouseButtonDown(0))
		{
			
			
			// The click sound plays on every press, even when nothing is hit.
			GetComponent<AudioSource>().PlayOneShot(buttonsound);
			
			if(Physics.Raycast (ray, out hit))
			{
				if(hit.collider.gameObject == buttonBack){
					Application.LoadLevel(Application.loadedLevel-1);
				}else{
				loading.SetActive(true);
				// Each level object's name must match a scene name in the build.
				Application.LoadLevel(hit.collider.name);
				Debug.Log(hit.collider.name);
			}
		}
		}
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			
		}

		if (Input.GetKeyUp(KeyCode.Escape) && Application.platform ==  RuntimePlatform.Android)
		{
			
			exitClassObject.Call ("ShowExitDialog");
		}

	}
}
