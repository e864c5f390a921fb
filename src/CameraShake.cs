using UnityEngine;

/// <summary>
/// On the main camera: while Shakeduration (seconds, set by bulletCollision) is above 0, the camera
/// is moved by a small random offset each frame; then it is put back where it was.
/// </summary>
public class CameraShake : MonoBehaviour {
	public static float Shakeduration;
	public float shakeAmount = 0.1f;
	Vector3 restPosition;
	bool shaking;

	// Update is called once per frame
	void Update () {
		if(Shakeduration > 0){
			if(!shaking){
				restPosition = transform.localPosition;
				shaking = true;
			}
			transform.localPosition = restPosition + new Vector3(Random.Range(-1f, 1f), Random.Range(-1f, 1f), Random.Range(-1f, 1f)) * shakeAmount;
			Shakeduration -= Time.deltaTime;
		}else if(shaking){
			transform.localPosition = restPosition;
			shaking = false;
		}
	}
}
