/*
 * Runs the in-game menus and the end-of-level dialogs. On each click, Update casts a ray from Cam
 * through the pointer and acts on the name of the collider it hits. The public methods serve the
 * same buttons, and the Dia_ calls show the success, failure, time-up, game-over and pause panels.
 * Each end dialog shows an interstitial ad, mutes audio, sets TimeController.isGamePaused, shows
 * its panel over allBG and hides the fighter and on-screen controls. Static flags here and in bar,
 * TimeController and playerControll carry pause and restart state to other scripts.
 */
using UnityEngine;

public class GameDialogs : MonoBehaviour
{
	
	int cash;
		
	public GameObject success;
	public GameObject failed;
	public GameObject timesup;
	public GameObject gameover;
	public GameObject paused;
	public GameObject allBG;
	public GameObject btn_Shoot;
	public GameObject fighter;
	
	public GameObject gameManager;
	
	
	public  GameObject joyStick;
	public GameObject MD;
	public GameObject btn_Paused;
	
	public Camera Cam;
	private RaycastHit hit;
	
	
	/// <summary>
	/// Cleared at the start of every Update and set only by Btn_Restart, just before the scene
	/// reloads.
	/// </summary>
	public static bool restartcar;
	
	/// <summary>
	/// Lets Pause show its Chartboost ad once; Start sets it back to true.
	/// </summary>
	public static bool adschkr=true;
	public static bool refillChecker;
	public GameObject loading;
	
	public bool isServivalMode=false;
	
	void Start ()
	{
		
		// Requests the interstitial early so that ShowAdd has one to display when a dialog opens.
		GoogleMobileAdsDemoScript.RequestInterstitial();
		adschkr=true;
		refillChecker=false;
		Time.timeScale = 1f;

	}
	
	void Update ()
	{
		restartcar=false;
		
		Ray ray = Cam.ScreenPointToRay (Input.mousePosition);
		
		if (Input.GetMouseButtonDown (0))
		{
			if (Physics.Raycast (ray, out hit))
			{
				if (hit.collider.gameObject.name == "Button_refill")
				{
					// Resumes play without closing the pause panel, and raises refillChecker for
					// the scripts that read it.
					bar.gamepaused=false;
					Time.timeScale = 1f;
					refillChecker=true;
					print("refill");
					
					TimeController.isGamePaused = false;
				}
				
				
				if (hit.collider.gameObject.name == "Button_resume")
				{
				
					transform.GetComponent<TimeController>().enabled = true;
					Dia_Paused (false);
					TimeController.isGamePaused = false;
					Time.timeScale=1f;
					AudioListener.volume=1;
					
											
				}
				
				if (hit.collider.gameObject.name == "Button_restart")
				{
					AudioListener.volume=1;
					playerControll.gunCanSelectable=false;
					Application.LoadLevel (Application.loadedLevel);
				}
				
				if (hit.collider.gameObject.name == "Button_main")
				{
					AudioListener.volume=1;
					playerControll.gunCanSelectable=false;
					Application.LoadLevel(0);
				}
				// Moves to the next scene by build index and shows the loading object while it
				// loads.
				if(hit.collider.gameObject.name =="Button_next")
				{
					AudioListener.volume=1;
					loading.SetActive(true);
					playerControll.gunCanSelectable=false;
					Application.LoadLevel(Application.loadedLevel+1);
				}
				if(hit.collider.gameObject.name =="Button_Exit")
				{
					AudioListener.volume=1;
					Time.timeScale=1f;
				}
				
				
				// The same start-up as Play, but it does not enable the enemy or player spawners.
				if (hit.collider.gameObject.name == "play")
				{
					fighter.SetActive(true);
					AudioListener.volume=1;
					MD.SetActive (false);
					GameObject.FindWithTag ("MainCamera").GetComponent<TimeController> ().enabled = true;
					fighter.GetComponent<RadarSystem> ().enabled = true;
					joyStick.SetActive (true);
					btn_Shoot.SetActive (true);
				}
				
				
				if (hit.collider.gameObject.name == "home")
				{
					AudioListener.volume=1;
					Application.LoadLevel(0);
				}
				
			}
		}
	}
	
	public void ShowAdd()
	{
		
		GoogleMobileAdsDemoScript.ShowInterstitial();
		if(btn_Paused)
		{
			btn_Paused.SetActive(false);
		}
		
	}
	
	public void Pause()
	{
		if(adschkr)
		{
		AdNetwork.showChartboost("Default");
		adschkr=false;
		}
		Dia_Paused(true);
	}
	public void Home()
	{
		AudioListener.volume=1;
		Application.LoadLevel(0);
	}
	public void Play()
	{
		gameManager.GetComponent<EnemySpawner>().enabled=true;
		
		// Survival mode also spawns players; the enemy spawner runs in every mode.
		if(isServivalMode)
		{
			gameManager.GetComponent<PlayerSpawner>().enabled=true;			
		}
		
		fighter.SetActive(true);
		AudioListener.volume=1;
		MD.SetActive (false);
		GameObject.FindWithTag ("MainCamera").GetComponent<TimeController> ().enabled = true;
		fighter.GetComponent<RadarSystem> ().enabled = true;
		joyStick.SetActive (true);
		btn_Shoot.SetActive (true);
	}
	public void Dia_Success ()
	{
		ShowAdd();
		AudioListener.volume=0;
		TimeController.isGamePaused = true;
		// Adds 100 to the stored cash on each success. A missing myCash key reads as 0.
		PlayerPrefs.SetInt ("myCash", PlayerPrefs.GetInt ("myCash") + 100);
		success.SetActive (true);
		allBG.SetActive (true);
		DisableVehControls (false);
		
		// "levels", the unlocked count that the level selections read, is stored as loadedLevel - 1
		// and only ever raised, so replaying an earlier level never lowers it.
		if (PlayerPrefs.GetInt ("levels") < Application.loadedLevel - 1)
		{
			PlayerPrefs.SetInt ("levels", Application.loadedLevel - 1);
		}
		
		int i = PlayerPrefs.GetInt ("levels");

		print ("levels..... = " + i);
		
	}
	
	
	public void Dia_Failed ()
	{
		ShowAdd();
		AudioListener.volume=0;
		TimeController.isGamePaused = true;
		failed.SetActive (true);
		allBG.SetActive (true);
		DisableVehControls (false);
	}
	
	/// <summary>
	/// Always sets timeScale to 0, even when a is false; callers that resume must set timeScale
	/// back to 1 afterwards, as Btn_Resume does. The bar's paused flag follows a.
	/// </summary>
	public void Dia_Paused (bool a)
	{
		AudioListener.volume=0;
		bar.gamepaused=a;
		Time.timeScale=0f;
	
		paused.SetActive (a);
		allBG.SetActive (a);
		DisableVehControls (!a);
	}
	
	public void Dia_GameOver ()
	{
		ShowAdd();
		AudioListener.volume=0;
		TimeController.isGamePaused = true;
		gameover.SetActive (true);
		allBG.SetActive (true);
		DisableVehControls (false);
	}
	
	public void Dia_TimesUp ()
	{
		ShowAdd();
	
		AudioListener.volume=0;
		TimeController.isGamePaused = true;
		timesup.SetActive (true);
		allBG.SetActive (true);
		DisableVehControls (false);
	}
	
	/// <summary>
	/// Sets the fighter, joystick and shoot button active when a is true and hides them when it is
	/// false. Dia_Paused passes the inverse of its own flag.
	/// </summary>
	public void DisableVehControls (bool a)
	{
		fighter.SetActive (a);
		joyStick.SetActive (a);
		btn_Shoot.SetActive (a);
	}
	
	public void Btn_Main ()
	{
		Application.LoadLevel (0);
	}
	public void Btn_Restart()
	{
		restartcar=true;
		Application.LoadLevel (Application.loadedLevel);
		
		loading.SetActive(true);
		
			
	}
	public void Btn_Next()
	{
		// Always loads scene index 2, unlike Button_next, which steps to the following scene.
		Application.LoadLevel(2);
		print("Application");
	}
	
	public void Btn_Resume ()
	{
		
		Dia_Paused (false);
		TimeController.isGamePaused = false;
		Time.timeScale=1f;
		AudioListener.volume=1;
		
	}
}
