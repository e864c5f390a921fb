/*
 * Keeps a private score and plays a head-shot popup: each head shot adds 300, puts the popup back
 * at its start, shows it and tweens it upward before hiding it.
 */
using UnityEngine;

public class ScoreCalculator : MonoBehaviour {
	int Score;
	public GameObject HeadShotScore;
	Vector3 StartPosition;
	// Use this for initialization
	
	void Start () {
		// Saved once so every popup starts from the same local position, even if an earlier tween
		// never finished.
		StartPosition = HeadShotScore.transform.localPosition;
	}

	public void ScoreCalculate()
	{
	}
	public void ScoreCalculateHeadShot()
	{
		Score = Score + 300;
		HeadShotScore.transform.localPosition = StartPosition;
		HeadShotScore.SetActive (true);
		// The tween lasts two seconds, then iTween sends "Disappear" to this object.
		iTween.MoveTo (HeadShotScore, iTween.Hash("y",15.25125f, "islocal", true,"time", 2.0f, "easetype", iTween.EaseType.easeInOutSine,"oncomplete","Disappear" , "oncompletetarget", this.transform.gameObject));
	}
	void OnGUI()
	{
	}
	void Disappear()
	{
		HeadShotScore.SetActive (false);
	}



}
