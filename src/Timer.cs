/*
 * Measures level time from Time.timeSinceLevelLoad, minus the total time spent paused. Update uses
 * Toggle as a tick that fires every timeDelay seconds. On frames when it does not fire, the whole
 * seconds go to the TextMesh on the "TimerDisplay" object. Start must find that object before the
 * first Update.
 */
using UnityEngine;



public class Timer : MonoBehaviour {

	private double start = -1, startTime=-1, seconds=-1,start_paused_seconds=-1, paused_seconds=-1;
	private bool isStarted, isPaused;
	private float timeDelay;
	private GameObject TimeForDisplay;
	private TextMesh TM;
	public void reset () {
		isStarted = false;
		start_paused_seconds = 0;
		paused_seconds = 0;
		isPaused = false;
		start = Time.timeSinceLevelLoad;
		startTime = 0;
	}
	
	// Update is called once per frame
	void Update () {
		if (this.Toggle ()) {
		} else {
			int _seconds = (int)seconds;
			TM.text = _seconds + "Seconds";
		}
	}

	public void Start()
	{
		TimeForDisplay = GameObject.Find ("TimerDisplay");
		TM = TimeForDisplay.GetComponent<TextMesh> ();
		this.reset ();
		startTime = 0;
		start = Time.timeSinceLevelLoad;
		isStarted = true;
		isPaused = false;
	}
	public void pause()
	{
		start_paused_seconds = Time.timeSinceLevelLoad;
		isPaused = true;
	}
	public void resume()
	{
		isPaused = false;
		// Adds the length of the pause just ended: pausing at 10 s and resuming at 14 s adds 4, so
		// at 20 s the elapsed time is 20 - start - 4.
		paused_seconds += Time.timeSinceLevelLoad - start_paused_seconds;
	}

	public void SetTimeDuration(float t)
	{
		timeDelay = t;
	}

	public void Increment(float t)
	{
		start += t;
		// Moving start past the current time would make elapsed time negative, so the timer
		// restarts from now instead.
		if (start > Time.timeSinceLevelLoad) {
			this.reset();
		}
	}

	public void Decrement(float t)
	{
		start -= t;
		if (start < 0) {
			this.reset();
		
		}
	}

	public int GetElapsedTime()
	{
		// While paused, the last value computed before the pause is returned unchanged.
		if (!isPaused) {
			seconds = Time.timeSinceLevelLoad - start - paused_seconds;
			return (int)seconds;
		}
		return (int)seconds;
	}

	public float GetElapsedSeconds()
	{
		if (!isPaused) {
			seconds = Time.timeSinceLevelLoad - start - paused_seconds;
			return (float)seconds;
		}
		return (float)seconds;
	}

	public bool Toggle()
	{
		if (!isPaused) {
			seconds = Time.timeSinceLevelLoad - start - paused_seconds;
			// Fires once at least timeDelay seconds have passed since the last tick. With
			// timeDelay 5 and a tick at 5 s, the next fires at 10 s. A timeDelay of 0 fires on
			// every unpaused frame.
			if (seconds - startTime >= timeDelay) {
				startTime = seconds;
				return true;
			}
			return false;
		}
		return false;
	}
}
