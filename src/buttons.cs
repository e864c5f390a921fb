/*
 * Shows one of three pages of level-select buttons, chosen by SliderMenu.count (0, 1 or 2), and
 * covers levels 2 to 5 on that page with lock objects unless a saved unlock flag equals 1. Page 0
 * reads the "Suv" keys, page 1 the "Zoom" keys and page 2 the "Boos" keys. Start reads the
 * PlayerPrefs values once. Update reapplies every SetActive call each frame, so a flag saved after
 * Start only shows once the scene loads again. For any other count value nothing is changed, and
 * the last page stays as it was.
 */
using UnityEngine;

public class buttons : MonoBehaviour {

	/// <summary>
	/// The five level buttons shown only on page 0.
	/// </summary>
	public GameObject button00_1 ;
	public GameObject button00_2 ;
	public GameObject button00_3 ;
	public GameObject button00_4 ;
	public GameObject button00_5 ;
	
	/// <summary>
	/// The five level buttons shown only on page 1.
	/// </summary>
	public GameObject button01_1 ;
	public GameObject button01_2 ;
	public GameObject button01_3 ;
	public GameObject button01_4 ;
	public GameObject button01_5 ;
	
	/// <summary>
	/// The five level buttons shown only on page 2.
	/// </summary>
	public GameObject button02_1 ;
	public GameObject button02_2 ;
	public GameObject button02_3 ;
	public GameObject button02_4 ;
	public GameObject button02_5 ;
	
	/// <summary>
	/// Each lock level has a pair of objects per page. On page 0 the pairs are button00 and
	/// button01, the suffix gives the level they cover, and level 1 has no lock.
	/// </summary>
	public GameObject button00_Lock2 ;
	public GameObject button01_Lock2 ;
	
	public GameObject button00_Lock3 ;
	public GameObject button01_Lock3 ;
	
	public GameObject button00_Lock4 ;
	public GameObject button01_Lock4 ;
	
	public GameObject button00_Lock5 ;
	public GameObject button01_Lock5 ;
	//////
	public GameObject button02_Lock2 ;
	/// <summary>
	/// Lock pair for level 2 on page 1.
	/// </summary>
	public GameObject button03_Lock2 ;
	
	public GameObject button02_Lock3 ;
	public GameObject button03_Lock3 ;


	public GameObject button02_Lock4 ;
	public GameObject button03_Lock4 ;


	public GameObject button02_Lock5 ;
	public GameObject button03_Lock5 ;
	//////
	public GameObject button04_Lock2 ;
	/// <summary>
	/// Lock pairs for page 2, released by the LevelOpenBoos keys.
	/// </summary>
	public GameObject button05_Lock2 ;
	public GameObject button04_Lock3 ;
	public GameObject button05_Lock3 ;
	public GameObject button04_Lock4 ;
	public GameObject button05_Lock4 ;
	public GameObject button04_Lock5 ;
	public GameObject button05_Lock5 ;
	
	/// <summary>
	/// Unlock flags from the LevelOpenBoos keys, used on page 2. Only the value 1 opens a level.
	/// </summary>
	private int booslvl1 ;
	private int booslvl2 ;
	private int booslvl3 ;
	private int booslvl4 ;
	private int booslvl5 ;
	
	/// <summary>
	/// Unlock flags from the LevelOpenSuv keys, used on page 0.
	/// </summary>
	private int s_booslvl1 ;
	private int s_booslvl2 ;
	private int s_booslvl3 ;
	private int s_booslvl4 ;
	private int s_booslvl5 ;
	/// <summary>
	/// Unlock flags from the LevelOpenZoom keys, used on page 1.
	/// </summary>
	private int zoomlvl1;
	private int zoomlvl2;
	private int zoomlvl5;
	private int zoomlvl3;
	private int zoomlvl4;
	// Use this for initialization
	void Start () {

	
		
		
		
		// GetInt returns 0 for a key that was never saved, so on a fresh install every lock shows.
		booslvl1 =PlayerPrefs.GetInt("LevelOpenBoos_lvl1") ;
		booslvl2 =PlayerPrefs.GetInt("LevelOpenBoos_lvl2") ;
		booslvl3 =PlayerPrefs.GetInt("LevelOpenBoos_lvl3") ;
		booslvl4 =PlayerPrefs.GetInt("LevelOpenBoos_lvl4") ;
		booslvl5 =PlayerPrefs.GetInt("LevelOpenBoos_lvl5") ;
		
		s_booslvl1 =PlayerPrefs.GetInt("LevelOpenSuv_lvl1") ;
		s_booslvl2 =PlayerPrefs.GetInt("LevelOpenSuv_lvl2") ;
		s_booslvl3 =PlayerPrefs.GetInt("LevelOpenSuv_lvl3") ;
		s_booslvl4 =PlayerPrefs.GetInt("LevelOpenSuv_lvl4") ;
		s_booslvl5 =PlayerPrefs.GetInt("LevelOpenSuv_lvl5") ;
		
		zoomlvl1 = PlayerPrefs.GetInt("LevelOpenZoom_lvl1");
		zoomlvl2 = PlayerPrefs.GetInt("LevelOpenZoom_lvl2");
		zoomlvl3 = PlayerPrefs.GetInt("LevelOpenZoom_lvl3");
		zoomlvl4 = PlayerPrefs.GetInt("LevelOpenZoom_lvl4");
		zoomlvl5 = PlayerPrefs.GetInt("LevelOpenZoom_lvl5");
		
	}
	
	// Update is called once per frame
	void Update () {
		
		// Every branch sets the state of every button and lock, so switching pages leaves nothing
		// from the previous page visible.
		if(SliderMenu.count ==0){
			
			button00_1.SetActive(true);
			button00_2.SetActive(true);
			button00_3.SetActive(true);
			button00_4.SetActive(true);
			button00_5.SetActive(true);
			
			button01_1.SetActive(false);
			button01_2.SetActive(false);
			button01_3.SetActive(false);
			button01_4.SetActive(false);
			button01_5.SetActive(false);
			
			button02_1.SetActive(false);
			button02_2.SetActive(false);
			button02_3.SetActive(false);
			button02_4.SetActive(false);
			button02_5.SetActive(false);
			
			// All locks for this page are turned on first and then turned off below for each
			// unlocked level. Rendering happens after Update, so the order causes no visible
			// flicker. Reversing it would leave every lock shown.
			button00_Lock2.SetActive(true);
			button01_Lock2.SetActive(true);
			
			button00_Lock3.SetActive(true);
			button01_Lock3.SetActive(true);
			
			button00_Lock4.SetActive(true);
			button01_Lock4.SetActive(true);
			
			button00_Lock5.SetActive(true);
			button01_Lock5.SetActive(true);
			//////
			button02_Lock2.SetActive(false);
			button03_Lock2.SetActive(false);
			
			button02_Lock3.SetActive(false);
			button03_Lock3.SetActive(false);
			
			button02_Lock4.SetActive(false);
			button03_Lock4.SetActive(false);
			
			button02_Lock5.SetActive(false);
			button03_Lock5.SetActive(false);
			//////
			button04_Lock2.SetActive(false);
			button05_Lock2.SetActive(false);
			
			button04_Lock3.SetActive(false);
			button05_Lock3.SetActive(false);
			
			button04_Lock4.SetActive(false);
			button05_Lock4.SetActive(false);
			
			button04_Lock5.SetActive(false);
			button05_Lock5.SetActive(false);
		
			
			// Key level N removes the lock on level N+1. For example, LevelOpenSuv_lvl1 = 1 opens
			// level 2, and LevelOpenSuv_lvl3 = 1 on its own opens only level 4.
			if(s_booslvl1==1){
				
				button00_Lock2.SetActive(false);
				button01_Lock2.SetActive(false);
			}
			
			if(s_booslvl2==1){
				
				button00_Lock3.SetActive(false);
				button01_Lock3.SetActive(false);
			}
			
			if(s_booslvl3==1){
				
				button00_Lock4.SetActive(false);
				button01_Lock4.SetActive(false);
			}
			
			
			if(s_booslvl4==1){
				
				button00_Lock5.SetActive(false);
				button01_Lock5.SetActive(false);
				
			}
			
			
				
			
		}else if(SliderMenu.count ==1){
			
			// Page 1 follows the same pattern with button01 buttons and the button02/button03 lock
			// pairs.
			button00_1.SetActive(false);
			button00_2.SetActive(false);
			button00_3.SetActive(false);
			button00_4.SetActive(false);
			button00_5.SetActive(false);
			
			button01_1.SetActive(true);
			button01_2.SetActive(true);
			button01_3.SetActive(true);
			button01_4.SetActive(true);
			button01_5.SetActive(true);
			
			button02_1.SetActive(false);
			button02_2.SetActive(false);
			button02_3.SetActive(false);
			button02_4.SetActive(false);
			button02_5.SetActive(false);
			
			button00_Lock2.SetActive(false);
			button01_Lock2.SetActive(false);
			
			button00_Lock3.SetActive(false);
			button01_Lock3.SetActive(false);
			
			button00_Lock4.SetActive(false);
			button01_Lock4.SetActive(false);
			
			button00_Lock5.SetActive(false);
			button01_Lock5.SetActive(false);
			//////
			button02_Lock2.SetActive(true);
			button03_Lock2.SetActive(true);
			
			button02_Lock3.SetActive(true);
			button03_Lock3.SetActive(true);
			
			
			button02_Lock4.SetActive(true);
			button03_Lock4.SetActive(true);
			
			
			button02_Lock5.SetActive(true);
			button03_Lock5.SetActive(true);
			//////
			button04_Lock2.SetActive(false);
			button05_Lock2.SetActive(false);
			
			button04_Lock3.SetActive(false);
			button05_Lock3.SetActive(false);
			
			button04_Lock4.SetActive(false);
			button05_Lock4.SetActive(false);
			
			button04_Lock5.SetActive(false);
			button05_Lock5.SetActive(false);
			
			
			// zoomlvl1 to zoomlvl4 release locks 2 to 5 on this page.
			if(zoomlvl1==1){
				
				button02_Lock2.SetActive(false);
				button03_Lock2.SetActive(false);
			}
			
			if(zoomlvl2==1){
				
				button02_Lock3.SetActive(false);
				button03_Lock3.SetActive(false);
			}
			
			if(zoomlvl3==1){
				
				button02_Lock4.SetActive(false);
				button03_Lock4.SetActive(false);
			}
			
			
			if(zoomlvl4==1){
				
				button02_Lock5.SetActive(false);
				button03_Lock5.SetActive(false);
				
			}
			
			
		}else if(SliderMenu.count ==2){
			
			// Page 2 shows button02 buttons and the button04/button05 lock pairs.
			button00_1.SetActive(false);
			button00_2.SetActive(false);
			button00_3.SetActive(false);
			button00_4.SetActive(false);
			button00_5.SetActive(false);
			
			button01_1.SetActive(false);
			button01_2.SetActive(false);
			button01_3.SetActive(false);
			button01_4.SetActive(false);
			button01_5.SetActive(false);
			
			button02_1.SetActive(true);
			button02_2.SetActive(true);
			button02_3.SetActive(true);
			button02_4.SetActive(true);
			button02_5.SetActive(true);
			
			button00_Lock2.SetActive(false);
			button01_Lock2.SetActive(false);
			
			button00_Lock3.SetActive(false);
			button01_Lock3.SetActive(false);
			
			button00_Lock4.SetActive(false);
			button01_Lock4.SetActive(false);
			
			button00_Lock5.SetActive(false);
			button01_Lock5.SetActive(false);
			//////
			button02_Lock2.SetActive(false);
			button03_Lock2.SetActive(false);
			
			button02_Lock3.SetActive(false);
			button03_Lock3.SetActive(false);
			
			button02_Lock4.SetActive(false);
			button03_Lock4.SetActive(false);
			
			button02_Lock5.SetActive(false);
			button03_Lock5.SetActive(false);
			//////
			button04_Lock2.SetActive(true);
			button05_Lock2.SetActive(true);
			
			button04_Lock3.SetActive(true);
			button05_Lock3.SetActive(true);
			
			button04_Lock4.SetActive(true);
			button05_Lock4.SetActive(true);
			
			button04_Lock5.SetActive(true);
			button05_Lock5.SetActive(true);
			
			
			// booslvl1 to booslvl4 release locks 2 to 5 on page 2.
			if(booslvl1==1){
				
				button04_Lock2.SetActive(false);
				button05_Lock2.SetActive(false);
			}
			
			if(booslvl2==1){
				
				button04_Lock3.SetActive(false);
				button05_Lock3.SetActive(false);
			}
			
			if(booslvl3==1){
				
				button04_Lock4.SetActive(false);
				button05_Lock4.SetActive(false);
			}
			
			
			if(booslvl4==1){
				
				button04_Lock5.SetActive(false);
				button05_Lock5.SetActive(false);
				
			}
		
				
			
			
		}

	}
}
