/*
 * Handles what the player's car hits and reaches. Damaging collisions hide one heart from
 * playerLife, and losing the last heart starts levelFailed. Traffic cars lose their charterscript2
 * for three seconds. Pedestrians tagged "Enemy" are killed and counted in
 * TimeController.enemyCounter, and hitting a "heli" fails the level. Triggers switch the player
 * from driving to walking ("carDes"), open a garage ("shutter") or complete the level
 * ("garageDes"). State is shared through statics on TimeController, targetpod1, playerControll and
 * carPicker.
 */
using UnityEngine;
using System.Collections;

public class VehicleCollisionDetecter : MonoBehaviour {

	public GameObject[] playerLife;
	public GameObject[] traficCars = new GameObject[] {  };


	int life = 150;
	/// <summary>
	/// Number of hearts still shown; playerLife[lifeCount - 1] is the next to hide.
	/// </summary>
	public int lifeCount =5;
	public Material grayMaterial;
	bool check = true;
	bool isCollided;
	int tag;
	AudioSource audio;
	public AudioClip deathSound;
	public GameObject  carcamera, carControlls,gas, back, left, right, handBrake,cartitlecontrolbutton,carCharacter, joyStick,player,playerCube, carDes ,garageShutter,
	playerHearts, playerDes1 ,playerDes2, btn_Sniper,btn_character, carArrow, sniper, btn_Car;
	void Start () {
		check = true;
		audio = GetComponent<AudioSource> ();
	}

	void Update () {

	}

	void OnCollisionExit(Collision col)
	{
		if (col.collider.tag != "ground") {
			print("its not....");
			isCollided=false;}
	}
	void OnCollisionEnter(Collision col)
	{
		// Tags "car" and "heli" are not excluded, so those collisions cost a heart as well as
		// running their own branches below. Once isCollided is set on the last heart, further hits
		// are ignored until the car leaves a non-"ground" collider.
		if (col.collider.tag != "ground" && col.collider.tag != "indi"  && col.collider.tag != "Enemy" && col.collider.tag != "Done" && isCollided != true) {
			
			Handheld.Vibrate();
			// From three hearts down, child 1 of the selected car is switched on.
			if(lifeCount <= 3)
			{
				carPicker.selectedCar.transform.GetChild(1).gameObject.SetActive(true);
			}
			life--;
			// With 5 hearts, playerLife[4] is hidden and lifeCount becomes 4. With 1 heart,
			// playerLife[0] is hidden, lifeCount stays 1 and the failure path runs.
			playerLife[lifeCount - 1].SetActive(false);
			if(lifeCount > 1)
			{
				lifeCount--;
				TimeController.carLife = lifeCount;
			}
			else
			{
				carPicker.selectedCar.GetComponent<AudioSource>().enabled =true;
				carPicker.selectedCar.transform.GetChild(2).gameObject.SetActive(true);
				
				GameObject.Find ("Paused").GetComponent<BoxCollider>().enabled = false;
				
				btn_Car.SetActive(false);
				StartCoroutine("levelFailed");
						isCollided=true;

			}
			
			
		}

		if (col.collider.tag == "car") {

			col.transform.GetComponentInParent<charterscript2>().enabled =false;
			// Traffic car tags act as 1-based indices into traficCars. Each hit's coroutine gets
			// its own car, so two hits within 3 seconds re-enable both.
			tag = col.collider.GetComponentInParent<charterscript2>().tag;
			print("trafic car collided" + tag);
			StartCoroutine(addCharterScripttoTraficCar(tag));

		} else if(col.collider.tag == "Enemy")
		{

			// Retagging to "Done" keeps this pedestrian from being counted again and, since "Done"
			// is excluded above, from costing a heart.
			col.collider.tag = "Done";
			print ("pedestrian collided ==   "  + col.collider.tag);

			col.transform.GetChild (0).gameObject.SetActive(false);
			col.collider.GetComponent<charterscript2>().enabled =false;
			col.collider.GetComponent<BoxCollider>().enabled =false;
			audio.PlayOneShot(deathSound);
			col.collider.GetComponent<Animation>().CrossFade("death");
			
			TimeController.enemyCounter++;

		}

		else if(col.collider.tag == "heli")
		{
			// Fails the level: the helicopter is drawn with grayMaterial, its two rotor scripts,
			// found by scene object name, stop, and the car's RadarSystem is disabled.
			btn_Car.SetActive(false);
			carPicker.selectedCar.GetComponent<RadarSystem>().enabled =false;
			GameObject.Find("polySurface786").GetComponent<Renderer>().material = grayMaterial;
			GameObject.Find("polySurface342").GetComponent<heliBigFanRotate>().enabled =false;
			GameObject.Find("polySurface785").GetComponent<heliSmallFanRotate>().enabled =false;
		carPicker.selectedCar.transform.GetChild(2).gameObject.SetActive(true);
			StartCoroutine("levelFailed");
		}
		else if(col.collider.tag == "indi")
		{
			print("it is indiCator.......");

			// Hides the player indicator when the car reaches the "indi" collider.
			GameObject.Find("PlayerIndicater").SetActive(false);
		}
	}
	IEnumerator changeCheck()
	{
		yield return new WaitForSeconds(1f);
		check = true;
	}

	void OnTriggerEnter(Collider col)
	{
			// targetpod1.targetCounter steps from 1 to 2 when no gun is selected, or to 3 with
			// playerDes2 shown when one is. Scenes 5, 6, 10, 11, 15 and 16 always enable the
			// sniper button and select the gun. Scenes 4, 9 and 14 do so only if a gun was already
			// selected.
			if (col.GetComponent<Collider>().tag == "carDes") {

				if(targetpod1.targetCounter == 1 && TimeController.gunIsSelected == false)
				{
					targetpod1.targetCounter =2;

					if(Application.loadedLevel == 5 || Application.loadedLevel == 6 || Application.loadedLevel == 10|| Application.loadedLevel == 11 || Application.loadedLevel == 15 || Application.loadedLevel == 16)
					{
						playerDes1.SetActive(true);
					}
				}
				else if(targetpod1.targetCounter == 1 && TimeController.gunIsSelected == true)
				{
					playerDes2.SetActive(true);
					targetpod1.targetCounter =3;
				}

			if(Application.loadedLevel == 4 && TimeController.gunIsSelected == true || Application.loadedLevel == 9 && TimeController.gunIsSelected == true || Application.loadedLevel == 14 && TimeController.gunIsSelected == true)
			{
				btn_Sniper.SetActive(true);

				TimeController.activeEnemies = true;
			}

			if(Application.loadedLevel == 5 || Application.loadedLevel == 6 || Application.loadedLevel == 10|| Application.loadedLevel == 11 || Application.loadedLevel == 15 || Application.loadedLevel == 16)
			{
				TimeController.activeEnemies = true;
				btn_Sniper.SetActive(true);
				TimeController.gunIsSelected = true;
			}
				playerControll.puaseHandler =true;
				carArrow.SetActive(false);
			playerHearts.SetActive(false);
				GameObject.Find("carDestination").SetActive(false);
				// Making the car kinematic parks it before control passes to the on-foot player
				// placed at playerCube's position.
				GetComponent <Rigidbody>().isKinematic =true;
				player.transform.position = new Vector3(playerCube.transform.position.x,playerCube.transform.position.y,playerCube.transform.position.z);
				joyStick.SetActive(true);
				carCharacter.SetActive(false);
				player.SetActive(true);
				GameObject.FindWithTag("MainCamera").GetComponent<Camera>().enabled = true;
				carControlls.SetActive (false);
				carcamera.SetActive(false);
			gas.GetComponent<UnityEngine.UI.Image>().enabled =false;
			back.GetComponent<UnityEngine.UI.Image>().enabled =false;
			handBrake.GetComponent<UnityEngine.UI.Image>().enabled =false;
			right.GetComponent<UnityEngine.UI.Image>().enabled =false;
			left.GetComponent<UnityEngine.UI.Image>().enabled =false;

		}
		else if (col.GetComponent<Collider>().tag == "shutter"){
			print("shuter");

			// The trigger object is deactivated, so the garage animation plays only once.
			col.GetComponent<Collider>().gameObject.SetActive(false);
			garageShutter.GetComponent<Animation>().Play();
		}

		else if (col.GetComponent<Collider>().tag == "garageDes") {
					print("shuter");
					carDes.SetActive(false);
					carControlls.SetActive(false);
			gas.GetComponent<UnityEngine.UI.Image>().enabled =false;
			back.GetComponent<UnityEngine.UI.Image>().enabled =false;
			handBrake.GetComponent<UnityEngine.UI.Image>().enabled =false;
			right.GetComponent<UnityEngine.UI.Image>().enabled =false;
			left.GetComponent<UnityEngine.UI.Image>().enabled =false;
			GetComponent<Rigidbody>().isKinematic =true;
					StartCoroutine("levelComplete");
				}
	}
	/// <summary>
	/// After a short wait it switches from the car camera to the main camera and sends "hit" upward
	/// with this car's first child. It then parks the car and hides the driving controls. Ten
	/// seconds later it freezes game time and opens the failure dialog.
	/// </summary>
	IEnumerator levelFailed()

	{
		yield return new WaitForSeconds(0.02f);
		carcamera.SetActive(false);
		GameObject.FindWithTag("MainCamera").GetComponent<Camera>().enabled =true;
		GameObject.FindWithTag("MainCamera").SendMessageUpwards("hit",gameObject.transform.GetChild(0));
		GetComponent<Rigidbody>().isKinematic =true;
		carControlls.SetActive(false);
		gas.GetComponent<UnityEngine.UI.Image>().enabled =false;
		back.GetComponent<UnityEngine.UI.Image>().enabled =false;
		handBrake.GetComponent<UnityEngine.UI.Image>().enabled =false;
		right.GetComponent<UnityEngine.UI.Image>().enabled =false;
		left.GetComponent<UnityEngine.UI.Image>().enabled =false;
		cartitlecontrolbutton.SetActive(false);
		yield return new WaitForSeconds(10f);
		Time.timeScale = 0;
		GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Failed();
		Debug.Log ("Bhai g dobara start karo");

	}

	IEnumerator levelComplete()
	{
		yield return new WaitForSeconds(1f);
				GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Success();
	}
	IEnumerator addCharterScripttoTraficCar(int tag)
	{
		yield return new WaitForSeconds(3);
		// Subtracting 1 means traffic car tags start at 1, so tag 1 re-enables traficCars[0].
		traficCars[tag-1].GetComponent<charterscript2>().enabled=true ;
	}
}
