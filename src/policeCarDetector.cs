/*
 * Each frame casts a 10-unit ray forward from this object and disables charterscript2 on itself or
 * a parent when the nearest hit carries the police tag.
 */
using UnityEngine;

public class policeCarDetector : MonoBehaviour {
	RaycastHit hit;
	RaycastHit lefthit;
	RaycastHit ritehit;
	RaycastHit backhit;
	Ray ray;
	public Vector3 frontoffSets=new Vector3(0,0,0f);
	public Vector3 leftoffSets=new Vector3(0,0,0f);
	public Vector3 riteoffSets=new Vector3(0,0,0f);
	public Vector3 backoffSets=new Vector3(0,0,0f);
	void Start ()
	{
	
	}

	void Update ()
	{
	
			// The offset is added in world space, not rotated with the object; nothing here
			// re-enables charterscript2.
			Vector3 fwd = transform.TransformDirection (Vector3.forward*10);
			Debug.DrawRay (transform.position + new Vector3(frontoffSets.x,frontoffSets.y, frontoffSets.z), fwd, Color.red);

			if (Physics.Raycast (transform.position + new Vector3(frontoffSets.x,frontoffSets.y, frontoffSets.z), fwd, out hit, 10f))
			{
					if(hit.collider.tag=="police")
					{
							GetComponentInParent<charterscript2>().enabled=false;
					}
				
			}
	}
}
