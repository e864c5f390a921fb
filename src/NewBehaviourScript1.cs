/*
 * Creates a NewBehaviourScript holder in Start and logs its first list entry when Return is
 * pressed.
 */
using UnityEngine;
using System.Collections;

public class NewBehaviourScript1 : MonoBehaviour {

	 public  NewBehaviourScript newBeh;
		int m;
	void Start () {

		newBeh = new NewBehaviourScript("Tarin And velo in love");
	}
	// Update is called once per frame
	void Update(){

		if(Input.GetKeyDown(KeyCode.Return)){
			Debug.Log(newBeh.arrayList[0]);

		}
	}
	void GetList (ArrayList arraylist)
	{
		// Logs entries 0 through m-1, so the list must hold at least m items.
		for(int i =0;i<m;i++){
			Debug.Log(arraylist[i].ToString());  
			}
	}
}
