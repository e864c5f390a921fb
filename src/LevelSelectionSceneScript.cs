/*
 * Runs the level-select screen: it reads the unlocked-level count from PlayerPrefs, shows a lock
 * over every level past that count, and turns mouse clicks into scene loads or a "level locked"
 * dialog. Start must run first, because unlockedLevels decides which clicks load a scene. The
 * IsShowLevelLockDialogue flag ties the click handlers together: while it is true, level pictures
 * and the back button ignore clicks until the dialog's first child is clicked.
 */
using UnityEngine;

public class LevelSelectionSceneScript : MonoBehaviour {	

	public AudioClip sound_touch;
	private RaycastHit hit;
	int totalLevels=20;
	public GameObject[] LevelPictures;
	public GameObject levelLockedDialogue;
	public GameObject[] Locks;
	public GameObject Backbutton;
	public GameObject loading;
	int unlockedLevels;
	int selectedLevel;
	bool IsShowLevelLockDialogue=false;
	// Use this for initialization
	void Start () {
		// On first run the "levels" key is missing or 0, so it is set to 1 and the first level is
		// always playable.
		if(PlayerPrefs.GetInt("levels", 0) == 0){
			PlayerPrefs.SetInt("levels", 1);
		}
		unlockedLevels=PlayerPrefs.GetInt("levels");
		LevelLockDisplay(unlockedLevels);
	}
	
	// Update is called once per frame
	void Update () {
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		
		if(Input.GetMouseButtonDown(0))
		{

			if(Physics.Raycast (ray, out hit))
			{
				for(int i=0;i<LevelPictures.Length;i++){
					// The picture's array index is passed on, so the order of LevelPictures must
					// match level order.
					if(hit.collider.gameObject==LevelPictures[i].gameObject && IsShowLevelLockDialogue==false){
						CheckLevelLocked(i);
					}
				}
				// Child 0 of the dialog acts as its close button; clicking it clears the flag so
				// pictures and back respond again.
				if(hit.collider.gameObject==levelLockedDialogue.transform.GetChild(0).gameObject){
					Debug.Log("dissappear");
					GetComponent<AudioSource>().PlayOneShot(sound_touch);
					IsShowLevelLockDialogue=false;
					levelLockedDialogue.transform.GetChild(0).gameObject.SetActive(false);
					levelLockedDialogue.SetActive(false);
				}

				if(hit.collider.gameObject==Backbutton && IsShowLevelLockDialogue==false){
					GetComponent<AudioSource>().PlayOneShot(sound_touch);
					// Goes to the previous scene in build order.
					Application.LoadLevel(Application.loadedLevel-1);
				}
			}
			
		}
	}
	public void sound_click(){
		GetComponent<AudioSource>().PlayOneShot(sound_touch);
	}
	public void CheckLevelLocked(int temp){
		GetComponent<AudioSource>().PlayOneShot(sound_touch);
		// Indices below the unlocked count are playable: with unlockedLevels 3, pictures 0 to 2
		// load and picture 3 shows the dialog.
		if(temp<unlockedLevels){
			PlayerPrefs.Save();
			loading.SetActive(true);
			// Level scenes are offset by three in build order, so picture 0 loads scene 3.
			Application.LoadLevel(temp+3);
		}else{
			levelLockedDialogue.SetActive(true);
			IsShowLevelLockDialogue=true;
			levelLockedDialogue.transform.GetChild(0).gameObject.SetActive(true);
		}
	}
	public void LevelLockDisplay(int temp){
		// Starts at the unlocked count, so with 2 unlocked, Locks[2] onward are shown.
		for(int i=temp;i<Locks.Length;i++){
			Locks[i].SetActive(true);
		}
	}
}
