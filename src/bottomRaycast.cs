/*
 * Each frame casts a ray 1.5 units down from this object, shifted by frontoffSets, and reacts to
 * what it meets. A "crash" collider sets TimeController.heliIsCrashed and runs Dead, which spawns
 * an explosion and destroys the helicopter. A "heliPad" collider turns the helicopter to match
 * directioncube, sets the shared sniper flag, clears the car flag and swaps the joysticks for the
 * sniper UI.
 */
using UnityEngine;
using System.Collections;

public class bottomRaycast : MonoBehaviour 
{
	RaycastHit hit;
	RaycastHit lefthit;
	RaycastHit ritehit;
	RaycastHit backhit;
	Ray ray;

	public Vector3 frontoffSets;
	public Vector3 leftoffSets;
	public Vector3 riteoffSets;
	public Vector3 backoffSets;

	public GameObject Effect;
	public GameObject heli;

	public GameObject sniper;
	public GameObject joy1;
	public GameObject joy2;
	public GameObject heliUI;
	public GameObject btn_heli;
	public GameObject btn_sniper;
	public GameObject helicube;
	public GameObject heliDes;
	public GameObject helides2;
	public GameObject sniperUI;
	public GameObject directioncube;

	void Start () 
	{
	}
	
	void Update ()
	{
		// TransformDirection turns local down into world space, so the ray tilts with the object.
		// The 1.5 here only sizes the debug line; the cast range is the separate 1.5f argument.
		Vector3 forward = transform.TransformDirection(Vector3.down * 1.5f);
		Debug.DrawRay(transform.position + new Vector3 (frontoffSets.x,frontoffSets.y,frontoffSets.z), forward, Color.red);
		if (Physics.Raycast(transform.position + new Vector3 (frontoffSets.x,frontoffSets.y,frontoffSets.z), forward, out hit, 1.5f))
		{
			if(hit.collider.tag=="crash")
			{
				TimeController.heliIsCrashed = true;
				Dead ();
			}
			else if(hit.collider.tag=="heliPad")
			{
				// Retagging the pad makes this branch fire once, because later casts no longer see
				// "heliPad".
				hit.collider.tag = "done";
				heli.transform.rotation = directioncube.transform.rotation;
				TimeController.isSniper = true;
				TimeController.isCar = false;

				print("it is heliPad......");
				sniperUI.SetActive(true);
				joy1.SetActive(false);
				joy2.SetActive(false);
				btn_heli.SetActive(true);
				btn_heli.SetActive(false);
				sniper.SetActive(true);
			}
		}

	}

	IEnumerator Dai_Fail()
	{
		print("it is called......");

		yield return new WaitForSeconds (1);
		Time.timeScale = 0;
		GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Failed();
	}

	void Dead()	 
	{
		if(Effect && heli)
		{
			GameObject temp_explosion = (GameObject)Instantiate(Effect,heli.transform.position,heli.transform.rotation);
			if(heli.GetComponent<Rigidbody>() && temp_explosion.GetComponent<Rigidbody>())
			{
				// The explosion keeps the helicopter's velocity and gets a random spin. If either
				// object lacks a Rigidbody, it just appears in place.
				temp_explosion.GetComponent<Rigidbody>().velocity = heli.GetComponent<Rigidbody>().velocity;
				temp_explosion.GetComponent<Rigidbody>().AddTorque(Random.rotation.eulerAngles * Random.Range(100,2000));
			}
	
		}
		// The helicopter is destroyed even when no explosion was spawned.
		Destroy (heli.gameObject);
	}
}
