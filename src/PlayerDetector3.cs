using UnityEngine;
using System.Collections;

public class PlayerDetector3 : MonoBehaviour
{
		public static float distance;
		public GameObject player;
		public int tag;
		// Use this for initialization
		void Start ()
		{
				distance = 5.0f;
		}
		void Update ()
		{ 
			distance = Vector3.Distance (player.transform.position, transform.position);
			// Within 6 units levelFial starts once; disabling this script stops Update but not the
			// coroutine.
			if (distance <= 6f) {
				StartCoroutine ("levelFial");
				enabled = false;
			}
		}
		IEnumerator levelFial ()
		{
			// One second later "hit" is sent up from the main camera. After 10 more seconds, time
			// freezes and the failure dialog opens.
			yield return new WaitForSeconds (1);
			GameObject.FindWithTag ("MainCamera").SendMessageUpwards ("hit");	
			yield return new WaitForSeconds (10);
			Time.timeScale = 0;
			GameObject.FindWithTag ("MainCamera").GetComponent<GameDialogs> ().Dia_Failed ();
		}
}
