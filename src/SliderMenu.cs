using UnityEngine;

/// <summary>
/// Turns the pages of the paged level menu: count (0 to 2) is the page that buttons shows. A click
/// on next shows the following page, on previous the one before.
/// </summary>
public class SliderMenu : MonoBehaviour {
	public static int count;
	public GameObject next;
	public GameObject previous;
	RaycastHit hit;

	// Use this for initialization
	void Start () {
		count = 0;
	}
	
	// Update is called once per frame
	void Update () {
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		if(Input.GetMouseButtonDown(0) && Physics.Raycast(ray, out hit)){
			if(hit.collider.gameObject == next && count < 2){
				count++;
			}
			if(hit.collider.gameObject == previous && count > 0){
				count--;
			}
		}
	}
}
