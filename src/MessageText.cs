/*
 * Types a fixed sentence into a TextMesh one character at a time with a typing sound. It then
 * hides the text two seconds after the last character. Each run of the WriteText coroutine shows
 * one prefix and starts the next run, so the counter field carries progress between runs.
 */
using UnityEngine;
using System.Collections;

public class MessageText : MonoBehaviour {

	public TextMesh TM;

	string[] Message;
	int counter;

	public AudioClip typeWriterSound;
	// Use this for initialization
	void Start () {

		// Each entry is the next prefix of the sentence; 26 entries at 0.1 s each give about 2.6 s
		// of typing.
		Message = new string[]{"R","Re","Res","Resc","Rescu","Rescue","Rescue ","Rescue t","Rescue th","Rescue the","Rescue the ",
			"Rescue the A","Rescue the Ar","Rescue the Are","Rescue the Area","Rescue the Area ","Rescue the Area f","Rescue the Area fr",
			"Rescue the Area fro","Rescue the Area from","Rescue the Area from ","Rescue the Area from E","Rescue the Area from En",
			"Rescue the Area from Ene","Rescue the Area from Enem","Rescue the Area from Enemy"};
		StartCoroutine("WriteText");

	}
	
	// Update is called once per frame
	void Update () {
		
	}
		
	IEnumerator WriteText(){

		yield return new WaitForSeconds(0.1f);


		if(counter<Message.Length){

			TM.text=Message[counter];
			counter++;
			GetComponent<AudioSource>().PlayOneShot(typeWriterSound);
			Debug.Log("writing text");
			// Starts a new instance in place of looping; the chain ends when counter reaches
			// Message.Length.
			StartCoroutine("WriteText");
		}else{
			// The full sentence stays up for 2 seconds before TM's object is deactivated.
			yield return new WaitForSeconds(2);
			StopCoroutine("WriteText");
			TM.gameObject.SetActive(false);
		}
	}

}
