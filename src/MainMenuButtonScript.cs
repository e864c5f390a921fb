/*
 * Main menu: Start initializes the ad SDKs, shows an interstitial and requests a banner and
 * another interstitial. Update then handles the Android back key and clicks on menu sprites. A
 * click is found by raycasting from cam and matching the hit by collider name or by the referenced
 * GameObject. Escape opens an exit dialog that hides play, fb and moreapps. "no" closes it and
 * restores them, and "yes" quits.
 */
using UnityEngine;
using System.Collections;

public class MainMenuButtonScript : MonoBehaviour {

	private Ray ray;
	private RaycastHit hit;
	
	public Camera cam;

	public GameObject dialogexit;
	public GameObject fb;
	public GameObject play;
	public GameObject moreapps;
	public GameObject yes;
	public GameObject no;
	// Use this for initialization
	void Start () {
		GoogleMobileAds.Api.MobileAds.Initialize(AdNetworkID_Android.appId); 		
		AdNetworkID_Android.LoadAdNetworks();
		GoogleMobileAdsDemoScript.RequestBanner ();
		HeyzapAds.start(AdNetworkID_Android.HEYZAP_PUBLISHER_ID, 0);
		HZInterstitialAd.fetch("default");
		HZInterstitialAd.show("default");		
		GoogleMobileAdsDemoScript.RequestInterstitial ();

	}
	
	// Update is called once per frame
	void Update () {

		// On Android the back key opens the exit dialog in place of leaving at once, with an
		// interstitial shown first.
		if (Input.GetKeyUp(KeyCode.Escape) && Application.platform ==  RuntimePlatform.Android)
		{
			GoogleMobileAdsDemoScript.ShowInterstitial ();
			dialogexit.SetActive(true);
			fb.SetActive(false);
			play.SetActive(false);
			moreapps.SetActive(false);
			
		}

		ray = cam.ScreenPointToRay(Input.mousePosition);
		
		// The raycast runs every frame, but actions only fire on the frame the button goes down.
		if(Physics.Raycast (ray, out hit) && Input.GetMouseButtonDown(0)){
			
			Debug.Log (hit.collider.name);
			
			if(hit.collider.name=="play"){
				// Grays the sprite as press feedback; changecolor turns it back to white after 0.2
				// seconds.
				hit.collider.gameObject.GetComponent<SpriteRenderer>().color=Color.gray;
				StartCoroutine(changecolor(hit.collider.gameObject));
				Application.LoadLevel(2);
			}
			
			// Matching by name or by reference lets either way of setting up the button work.
			if(hit.collider.name=="moreapps" || hit.collider.gameObject == moreapps ){
				Debug.Log("more");
					AdNetwork.moreAppsLink();
			}

			if(hit.collider.name=="feedback" || hit.collider.gameObject == fb ){
				Debug.Log("more2");
				AdNetwork.SendFeedbackMail();

			}


			
			if(hit.collider.name=="exit"){
				hit.collider.gameObject.GetComponent<SpriteRenderer>().color=Color.gray;
				StartCoroutine(changecolor(hit.collider.gameObject));
			}

			if(hit.collider.gameObject==yes){


				Application.Quit();
			}
			if(hit.collider.gameObject==no){
				Debug.Log ("quit");
				dialogexit.SetActive(false);
				fb.SetActive(true);
				play.SetActive(true);
				moreapps.SetActive(true);
				// Requests a fresh interstitial so another one is ready if the dialog is opened
				// again.
				GoogleMobileAdsDemoScript.RequestInterstitial ();
			}
		}
	}
	IEnumerator changecolor(GameObject gob){
		yield return new WaitForSeconds(0.2f);
		gob.GetComponent<SpriteRenderer>().color=Color.white;
		
	}
}
