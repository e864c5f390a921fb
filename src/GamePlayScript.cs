/*
 * Builds an inactive template object carrying a Timer and clones it through gametime with a
 * duration of 12. It then calls Start on the template's own Timer.
 */
using UnityEngine;

public class GamePlayScript : MonoBehaviour
{
	GameObject timer;
	Timer t;
	
	void Start ()
	{
		timer = new GameObject("timerForgame");
		t= timer.AddComponent<Timer>();
		timer.SetActive(false);
		gametime(12);
		t.Start();
	}
	
	void Update ()
	{
	}
	
	Timer gametime(int t)
	{
		
		GameObject b = (GameObject)Instantiate(timer,Vector3.zero, Quaternion.identity);
		b.SetActive(true);
		Timer a= b.GetComponent<Timer>();
		a.SetTimeDuration(t);
		return a;
	}
}
