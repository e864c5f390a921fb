using UnityEngine;

[AddComponentMenu("NGUI/Examples/Look At Target")]
public class LookAtTarget : MonoBehaviour
{
	public int level;
	/// <summary>
	/// Object that will be looked at.
	/// </summary>

	public Transform target;

	/// <summary>
	/// Speed of the rotation.
	/// </summary>

	public float speed = 8f;

	Transform mTrans;

	void Start () { mTrans = transform;
	}

	void LateUpdate ()
	{

		if (target != null)
		{
			Vector3 dir = target.position - mTrans.position;
			float mag = dir.magnitude;

			// Skipped when the positions nearly coincide, because LookRotation needs a non-zero
			// direction.
			if (mag > 0.001f)
			{
				Quaternion targetRot = Quaternion.LookRotation(dir);
				// Clamp01 caps the blend at 1. With speed 8 and a 0.05 s frame, 0.4 of the
				// remaining turn is made.
				mTrans.rotation = Quaternion.Slerp(mTrans.rotation, targetRot, Mathf.Clamp01(speed * Time.deltaTime));
			}
		}
	}
}
