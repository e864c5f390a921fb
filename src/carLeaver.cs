/*
 * Reverses the switch that carPicker makes when the player gets into a car. btn_Transformar reads
 * carPicker.carTag to find the occupied car. It shows the health and punch UI, hides the five life
 * icons and the character button, and clears TimeController.isCar. It then puts the player at that
 * car's marker cube and parks the matching dummy car where the driven car stood. Finally it hides
 * the driven car, goes back to the main camera and joystick, and hides the driving controls. If
 * carTag is not 1 to 5, only the UI changes before the branches take place.
 */
using UnityEngine;
using UnityEngine.UI;

public class carLeaver : MonoBehaviour 
{
	/// <summary>
	/// Needs at least five entries, because indexes 0 to 4 are written.
	/// </summary>
	public GameObject[] playerLife;
	/// <summary>
	/// Needs at least two entries, because indexes 0 and 1 are written.
	/// </summary>
	public GameObject[] playerHealth;

	public GameObject dummyCar1;
	public GameObject dummyCar2;
	public GameObject dummyCar3;
	public GameObject dummyCar4;
	public GameObject dummyCar5;
	public GameObject car1;
	public GameObject car2;
	public GameObject car3;
	public GameObject car4;
	public GameObject car5;
	public GameObject carCam;
	public GameObject carControlls;
	public GameObject gas;
	public GameObject back;
	public GameObject left;
	public GameObject right;
	public GameObject handBrake;
	
	public GameObject mainCam;
	public GameObject joyStick;
	public GameObject player;
	public GameObject playerCube1;
	public GameObject playerCube2;
	public GameObject playerCube3;
	public GameObject playerCube4;
	public GameObject playerCube5;

	public GameObject btn_Character;
	public GameObject btn_Punch;
	public GameObject btn_Sniper;

	void Start () 
	{
	}

	void Update () 
	{

	}


	public void btn_Transformar()
	{
		playerHealth[0].SetActive (true);
		playerHealth[1].SetActive (true);
		btn_Punch.SetActive (true);

		// All five life icons are hidden whatever carLife is. carPicker shows the right number
		// again when a car is entered.
		playerLife[0].SetActive(false);
		playerLife[1].SetActive(false);
		playerLife[2].SetActive(false);
		playerLife[3].SetActive(false);
		playerLife[4].SetActive(false);

			btn_Character.SetActive(false);
			print("button preesed...");
			TimeController.isCar = false;
			// The five branches are the same except for which car, dummy and marker cube they use,
			// and the vertical offset given to the dummy.
			if(carPicker.carTag==1)
			{
				player.transform.position=new Vector3(playerCube1.transform.position.x,playerCube1.transform.position.y,playerCube1.transform.position.z);
				// The dummy takes the driven car's x and z but the player's new y, so it sits at
				// marker height. For example, car1 at (10, 2.4, 5) with the marker at y 1.0 puts
				// the dummy at (10, 1.0, 5).
				dummyCar1.transform.position=new Vector3(car1.transform.position.x,player.transform.position.y,car1.transform.position.z);
				dummyCar1.transform.rotation =car1.transform.rotation;
				car1.SetActive(false);
				mainCam.GetComponent<Camera>().enabled = true;
				// SendMessageUpwards calls SetTar on the main camera object and its parents. With
				// default options it reports an error if no component handles it.
				GameObject.FindWithTag("MainCamera").SendMessageUpwards("SetTar");
				carCam.SetActive(false);
				// Children 1 to 4 of the dummy must each carry tyrerotate, and child 0 is skipped.
				// Turning these off stops wheel rotation on the parked copy.
				dummyCar1.transform.GetChild(1).GetComponent<tyrerotate>().enabled=false;	
				dummyCar1.transform.GetChild(2).GetComponent<tyrerotate>().enabled=false;
				dummyCar1.transform.GetChild(3).GetComponent<tyrerotate>().enabled=false;	
				dummyCar1.transform.GetChild(4).GetComponent<tyrerotate>().enabled=false;
				// The dummy is activated only after it is placed, so it never shows at its old
				// position.
				dummyCar1.SetActive(true);
				joyStick.SetActive(true);
				carControlls.SetActive(false);
				// The Image components are turned off as well as deactivating carControlls, which
				// hides the driving button graphics even if they live outside that object.
				gas.GetComponent<Image>().enabled=false;
				back.GetComponent<Image>().enabled=false;
				handBrake.GetComponent<Image>().enabled=false;
				right.GetComponent<Image>().enabled=false;
				left.GetComponent<Image>().enabled=false;
				// The player is activated last, after the position was set above.
				player.SetActive(true);
			}
			if(carPicker.carTag==2)
			{
				player.transform.position=new Vector3(playerCube2.transform.position.x,playerCube2.transform.position.y,playerCube2.transform.position.z);
				dummyCar2.transform.position=new Vector3(car2.transform.position.x,player.transform.position.y,car2.transform.position.z);
				dummyCar2.transform.rotation =car2.transform.rotation;
				car2.SetActive(false);
				mainCam.GetComponent<Camera>().enabled = true;
				GameObject.FindWithTag("MainCamera").SendMessageUpwards("SetTar");
				carCam.SetActive(false);
				dummyCar2.transform.GetChild(1).GetComponent<tyrerotate>().enabled=false;	
				dummyCar2.transform.GetChild(2).GetComponent<tyrerotate>().enabled=false;
				dummyCar2.transform.GetChild(3).GetComponent<tyrerotate>().enabled=false;	
				dummyCar2.transform.GetChild(4).GetComponent<tyrerotate>().enabled=false;
				dummyCar2.SetActive(true);
				joyStick.SetActive(true);
				carControlls.SetActive(false);
				gas.GetComponent<Image>().enabled=false;
				back.GetComponent<Image>().enabled=false;
				handBrake.GetComponent<Image>().enabled=false;
				right.GetComponent<Image>().enabled=false;
				left.GetComponent<Image>().enabled=false;
				player.SetActive(true);
			}
		if(carPicker.carTag==3)
		{
	player.transform.position=new Vector3(playerCube3.transform.position.x,playerCube3.transform.position.y,playerCube3.transform.position.z);
    // Car 3's dummy is raised 0.6 above the player's height. Car 4 uses +0.797 and car 5 uses
    // −0.183, while cars 1 and 2 use no offset.
    dummyCar3.transform.position=new Vector3(car3.transform.position.x,player.transform.position.y + 0.6f,car3.transform.position.z);
    dummyCar3.transform.rotation =car3.transform.rotation;
    car3.SetActive(false);
    mainCam.GetComponent<Camera>().enabled = true;
    GameObject.FindWithTag("MainCamera").SendMessageUpwards("SetTar");
    carCam.SetActive(false);

    dummyCar3.transform.GetChild(1).GetComponent<tyrerotate>().enabled=false; 
    dummyCar3.transform.GetChild(2).GetComponent<tyrerotate>().enabled=false;
    dummyCar3.transform.GetChild(3).GetComponent<tyrerotate>().enabled=false;
    dummyCar3.transform.GetChild(4).GetComponent<tyrerotate>().enabled=false;
    dummyCar3.SetActive(true);
    joyStick.SetActive(true);
    carControlls.SetActive(false);
    gas.GetComponent<Image>().enabled=false;
    back.GetComponent<Image>().enabled=false;
    handBrake.GetComponent<Image>().enabled=false;
    right.GetComponent<Image>().enabled=false;
    left.GetComponent<Image>().enabled=false;
    player.SetActive(true);
			}
		if(carPicker.carTag==4)
		{
			player.transform.position=new Vector3(playerCube4.transform.position.x,playerCube4.transform.position.y,playerCube4.transform.position.z);
			dummyCar4.transform.position=new Vector3(car4.transform.position.x,player.transform.position.y + 0.797f,car4.transform.position.z);
			dummyCar4.transform.rotation =car4.transform.rotation;
			car4.SetActive(false);
			mainCam.GetComponent<Camera>().enabled = true;
			GameObject.FindWithTag("MainCamera").SendMessageUpwards("SetTar");
			carCam.SetActive(false);
			dummyCar4.transform.GetChild(1).GetComponent<tyrerotate>().enabled=false;	
			dummyCar4.transform.GetChild(2).GetComponent<tyrerotate>().enabled=false;
			dummyCar4.transform.GetChild(3).GetComponent<tyrerotate>().enabled=false;	
			dummyCar4.transform.GetChild(4).GetComponent<tyrerotate>().enabled=false;
			dummyCar4.SetActive(true);
			joyStick.SetActive(true);
			carControlls.SetActive(false);
			gas.GetComponent<Image>().enabled=false;
			back.GetComponent<Image>().enabled=false;
			handBrake.GetComponent<Image>().enabled=false;
			right.GetComponent<Image>().enabled=false;
			left.GetComponent<Image>().enabled=false;
			player.SetActive(true);
		}
		if(carPicker.carTag==5)
		{
			player.transform.position=new Vector3(playerCube5.transform.position.x,playerCube5.transform.position.y,playerCube5.transform.position.z);
			dummyCar5.transform.position=new Vector3(car5.transform.position.x,player.transform.position.y - 0.183f,car5.transform.position.z);
			dummyCar5.transform.rotation =car5.transform.rotation;
			car5.SetActive(false);
			mainCam.GetComponent<Camera>().enabled = true;
			GameObject.FindWithTag("MainCamera").SendMessageUpwards("SetTar");
			carCam.SetActive(false);
			dummyCar5.transform.GetChild(1).GetComponent<tyrerotate>().enabled=false;	
			dummyCar5.transform.GetChild(2).GetComponent<tyrerotate>().enabled=false;	
			dummyCar5.transform.GetChild(3).GetComponent<tyrerotate>().enabled=false;	
			dummyCar5.transform.GetChild(4).GetComponent<tyrerotate>().enabled=false;	
			dummyCar5.SetActive(true);
			joyStick.SetActive(true);
			carControlls.SetActive(false);
			gas.GetComponent<Image>().enabled=false;
			back.GetComponent<Image>().enabled=false;
			handBrake.GetComponent<Image>().enabled=false;
			right.GetComponent<Image>().enabled=false;
			left.GetComponent<Image>().enabled=false;
			player.SetActive(true);
		}
	}
}
