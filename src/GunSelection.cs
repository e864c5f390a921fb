/*
 * Gun selection screen. The left and right buttons step through the Guns array, keeping one gun
 * visible at a time. The buy button unlocks the shown gun when the stored score is high enough,
 * and other buttons load the next scene or scene 0. On Android, a native exit dialog is created at
 * Start and shown on the back key. Unlocks are stored per index in PlayerPrefs as "Gun" + index =
 * 1, and each frame Update reads that key for temp, the index the buy button acts on.
 */
using UnityEngine;

public class GunSelection : MonoBehaviour
{
		private RaycastHit hit;

		public TextMesh txTotalSocre;
		public GameObject Locked;
		public GameObject[] Guns;
		public GameObject right;
		public GameObject left;
		public GameObject Select;
		public GameObject buyButton;
		public GameObject backButton;
		public AudioClip buttonClick;

		private int Currentindex;
		private bool IscurrentGunLocked;
		private int Totalscore;
		private int[] gunPoints;
	
		private int temp;
		AndroidJavaClass exitClass;
		AndroidJavaObject exitClassObject;

		void Start ()
		{
		if (Application.platform == RuntimePlatform.Android) {
			this.exitClass = new AndroidJavaClass ("com.unity.exitdialog.MainActivity");
			this.exitClassObject = this.exitClass.CallStatic<AndroidJavaObject> ("instance");
			this.exitClassObject.Call ("CreateExitDialog");
		}
		Time.timeScale = 1f;
		this.txTotalSocre.text = "Total Score = " + PlayerPrefs.GetInt ("Score").ToString ();
		this.Totalscore = PlayerPrefs.GetInt ("Score");
		this.gunPoints = new int[]{
			0,
			2500
		};
		this.IscurrentGunLocked = false;
		this.Currentindex = 0;
		// temp is still 0 here, so the first gun is always marked unlocked.
		PlayerPrefs.SetInt ("Gun" + this.temp, 1);
	}
	
	void Update ()
	{

		if (Input.GetKeyUp (KeyCode.Escape) && Application.platform == RuntimePlatform.Android) { 
			this.exitClassObject.Call ("ShowExitDialog");
		}


		Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		if (Input.GetMouseButtonDown (0)) {

			if (Physics.Raycast (ray, out hit)) {
				GetComponent<AudioSource> ().PlayOneShot (buttonClick);
				if (hit.collider.gameObject == left) {
					// Records the last arrow pressed: 0 for left, 1 for right.
					PlayerPrefs.SetInt ("Gun Pass", 0);
					if (Currentindex > 0) {
						Guns [Currentindex].SetActive (false);
						Currentindex--;
						Guns [Currentindex].SetActive (true);
						temp = Currentindex;
					}
				}

				if (hit.collider.gameObject == right) {
					PlayerPrefs.SetInt ("Gun Pass", 1);
					if (Currentindex < Guns.Length - 1) {
						Guns [Currentindex].SetActive (false);
						Currentindex++;
						Guns [Currentindex].SetActive (true);
						if (Currentindex > 0) {
							temp = Currentindex;
						}
					}
				}

				if (hit.collider.gameObject == Select) {
					Application.LoadLevel (Application.loadedLevel + 1);
				}

				if (hit.collider.gameObject == buyButton) {
					CheckLocked (temp);
					Debug.Log (temp);
				}
				
				if (hit.collider.gameObject == backButton) {
					Application.LoadLevel(0);
				}

		}
		}
		if (PlayerPrefs.GetInt ("Gun" + temp) == 1)
	{
			Locked.SetActive (false);
			IscurrentGunLocked = false;
		} else {
			IscurrentGunLocked = true;
		}
	}

	void CheckLocked(int current)
	{
		// Needs strictly more points than the cost and never unlocks index 0. A score of 3000
		// unlocks gun 1 at 2500, while exactly 2500 does not. Points are not deducted.
		if(Totalscore> gunPoints[current] && current>0)
		{
			Debug.Log ("here");
			IscurrentGunLocked = false;
			PlayerPrefs.SetInt("Gun" + temp,1);
		}
		else
		{
			IscurrentGunLocked = true;
		}
	}
	}
