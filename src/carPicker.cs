/*
 * Moves the player into a car when its CharacterController touches a collider tagged "car". The
 * car number comes from the parent charterscript2 and is stored in the static carTag, which
 * carLeaver reads to undo the switch. The matching drivable car is placed on the touched object's
 * pose and the dummy is hidden. The view switches to the car camera and driving controls, the
 * car's RadarSystem is enabled, and this player object is deactivated. Last, the life icons are
 * shown to match TimeController.carLife.
 */
using UnityEngine;
using UnityEngine.UI;

public class carPicker : MonoBehaviour 
{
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
	/// <summary>
	/// Static so carLeaver can tell which car is occupied. Only values 1 to 5 have branches.
	/// </summary>
	public static int carTag;
	public GameObject joyStick;
	public GameObject btn_Character;
	public GameObject btn_Punch;
	public GameObject btn_Sniper;
	/// <summary>
	/// Static reference to the car now being driven; the carLife 2 branch below uses it.
	/// </summary>
	public static GameObject selectedCar;
	public GameObject[] playerLife;
	public GameObject[] playerHealth;

	void Start ()
	{

	}

	void Update () 
	{

	}

	void OnControllerColliderHit(ControllerColliderHit hit)
	{
		if(hit.collider.tag=="car")
		{
			playerHealth[0].SetActive (false);
			playerHealth[1].SetActive (false);
			// On the first entry into a given car its charterscript2 is still enabled, so carLife
			// resets to 5 and the script is turned off. On later entries into that car the script
			// is already off, so carLife carries over.
			if(hit.transform.GetComponentInParent<charterscript2>().enabled)
			{
				TimeController.carLife = 5;
				hit.transform.GetComponentInParent<charterscript2>().enabled =false;
			}
			btn_Character.SetActive (true);
			btn_Punch.SetActive (false);
			// This reads the integer tag member of charterscript2, not the GameObject's string
			// tag, since it is assigned to an int.
			carTag=hit.transform.GetComponentInParent<charterscript2>().tag;
			TimeController.isCar = true;
			if(carTag==1)
			{
				selectedCar = car1;
				
				// The pose comes from the touched collider's transform, which may be a child of
				// the dummy car rather than its root.
				car1.transform.position=new Vector3(hit.transform.position.x,hit.transform.position.y,hit.transform.position.z);
				car1.transform.rotation=hit.transform.rotation;
				dummyCar1.SetActive(false);
				mainCam.GetComponent<Camera>().enabled = false;
				carCam.SetActive(true);
				car1.SetActive(true);
				joyStick.SetActive(false);
				carControlls.SetActive(true);
				gas.GetComponent<Image>().enabled=true;
				back.GetComponent<Image>().enabled=true;
				handBrake.GetComponent<Image>().enabled=true;
				right.GetComponent<Image>().enabled=true;
				left.GetComponent<Image>().enabled=true;
				// Deactivating the player stops further collision callbacks, but the rest of this
				// method still runs within the current call.
				this.gameObject.SetActive(false);
				car1.GetComponent<RadarSystem>().enabled = true;
			}
			if(carTag==2)
			{
				selectedCar = car2;
				car2.transform.position=new Vector3(hit.transform.position.x,hit.transform.position.y,hit.transform.position.z);
				car2.transform.rotation=hit.transform.rotation;

				dummyCar2.SetActive(false);
				mainCam.GetComponent<Camera>().enabled = false;
				carCam.SetActive(true);
				car2.SetActive(true);
				joyStick.SetActive(false);

				carControlls.SetActive(true);
				gas.GetComponent<Image>().enabled=true;
				back.GetComponent<Image>().enabled=true;
				handBrake.GetComponent<Image>().enabled=true;
				right.GetComponent<Image>().enabled=true;
				left.GetComponent<Image>().enabled=true;
				this.gameObject.SetActive(false);
				car2.GetComponent<RadarSystem>().enabled = true;
			}
			if(carTag==3)
			{
				selectedCar = car3;
				car3.transform.position=new Vector3(hit.transform.position.x,hit.transform.position.y,hit.transform.position.z);
				car3.transform.rotation=hit.transform.rotation;
				dummyCar3.SetActive(false);
				mainCam.GetComponent<Camera>().enabled = false;
				carCam.SetActive(true);
				car3.SetActive(true);
				joyStick.SetActive(false);
				carControlls.SetActive(true);
				gas.GetComponent<Image>().enabled=true;
				back.GetComponent<Image>().enabled=true;
				handBrake.GetComponent<Image>().enabled=true;
				right.GetComponent<Image>().enabled=true;
				left.GetComponent<Image>().enabled=true;
				this.gameObject.SetActive(false);
				car3.GetComponent<RadarSystem>().enabled = true;
			}
			if(carTag==4)
			{
				selectedCar = car4;
				car4.transform.position=new Vector3(hit.transform.position.x,hit.transform.position.y,hit.transform.position.z);
				car4.transform.rotation=hit.transform.rotation;

				dummyCar4.SetActive(false);
				mainCam.GetComponent<Camera>().enabled = false;
				carCam.SetActive(true);
				car4.SetActive(true);
				joyStick.SetActive(false);


				carControlls.SetActive(true);
				gas.GetComponent<Image>().enabled=true;
				back.GetComponent<Image>().enabled=true;
				handBrake.GetComponent<Image>().enabled=true;
				right.GetComponent<Image>().enabled=true;
				left.GetComponent<Image>().enabled=true;
				this.gameObject.SetActive(false);
				car4.GetComponent<RadarSystem>().enabled = true;
			}
			if(carTag==5)
			{
				selectedCar = car5;
				car5.transform.position=new Vector3(hit.transform.position.x,hit.transform.position.y,hit.transform.position.z);
				car5.transform.rotation=hit.transform.rotation;

				dummyCar5.SetActive(false);
				mainCam.GetComponent<Camera>().enabled = false;
				carCam.SetActive(true);
				car5.SetActive(true);
				joyStick.SetActive(false);
			
				carControlls.SetActive(true);
				gas.GetComponent<Image>().enabled=true;
				back.GetComponent<Image>().enabled=true;
				handBrake.GetComponent<Image>().enabled=true;
				right.GetComponent<Image>().enabled=true;
				left.GetComponent<Image>().enabled=true;
				this.gameObject.SetActive(false);
				car5.GetComponent<RadarSystem>().enabled = true;
			}
			print ("car tag = "+carTag);

			// Icons fill from the end of the array, so carLife n shows the last n entries. For
			// example, carLife 3 shows indices 2, 3 and 4. carLeaver hid all five, so values
			// outside 1 to 5 show none.
			if(TimeController.carLife == 5)
			{
				print ("a gaya he....");
				playerLife[0].SetActive(true);
				playerLife[1].SetActive(true);
				playerLife[2].SetActive(true);
				playerLife[3].SetActive(true);
				playerLife[4].SetActive(true);
			}
			if(TimeController.carLife == 4)
			{
				playerLife[1].SetActive(true);
				playerLife[2].SetActive(true);
				playerLife[3].SetActive(true);
				playerLife[4].SetActive(true);
			}
			if(TimeController.carLife == 3)
			{
				playerLife[2].SetActive(true);
				playerLife[3].SetActive(true);
				playerLife[4].SetActive(true);
			}
			if(TimeController.carLife == 2)
			{
				playerLife[3].SetActive(true);
				playerLife[4].SetActive(true);

				// At two lives, child 1 of the driven car is also shown. selectedCar is set only
				// in the tag branches above.
				selectedCar.transform.GetChild(1).gameObject.SetActive(true);
			}
			if(TimeController.carLife == 1)
			{

				playerLife[4].SetActive(true);

			}
		}
		
	}
}
