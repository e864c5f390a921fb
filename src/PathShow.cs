/*
 * Draws editor gizmo lines through the child transforms of this object, in the order
 * GetComponentsInChildren returns them.
 */
using UnityEngine;

public class PathShow : MonoBehaviour {
	
	public Transform[] AllPaths;
	public Color Cgizmoz;
	
	void OnDrawGizmos () {
		AllPaths = transform.GetComponentsInChildren<Transform>();
		
		for(int i=0;i<AllPaths.Length; i++){
			// Index 0 is this object's own transform, so lines start between the second and third
			// entries.
			if(i>1 && AllPaths[i] != transform){
				int prevPathId = i-1;
				Gizmos.DrawLine(AllPaths[prevPathId].position,AllPaths[i].position);
			}
			
		}
	}
	
}
