/*
 * Publishes this object's distance to player into one of fifteen static slots, so other code can
 * read each distance without a reference to the object. The slot is picked every frame by the tag
 * number on the charterscript2 component of this same object.
 */
using UnityEngine;

public class distanceMeter : MonoBehaviour {

    /// <summary>
    /// Every instance shares all fifteen slots; if two objects carry the same tag number, the one
    /// whose Update runs last in a frame sets the value.
    /// </summary>
    public static float distance1;
    public static float distance2;
    public static float distance3;
    public static float distance4;
    public static float distance5;
    public static float distance6;
    public static float distance7;
    public static float distance8;
    public static float distance9;
    public static float distance10;
    public static float distance11;
    public static float distance12;
    public static float distance13;
    public static float distance14;
    public static float distance15;
    public GameObject player;
	// Use this for initialization
	void Start () {
        // Only distance1 is seeded, at 20 units; the other slots keep the default 0 until their
        // object's first Update.
        distance1 = 20f;
	}
	
	// Update is called once per frame
	void Update () {
        // Each branch looks up charterscript2 again, so up to fifteen lookups run per frame, and
        // without that component the first .tag read throws. Tag 4 writes distance4; a number
        // outside 1 to 15 writes no slot.
        if (gameObject.GetComponent<charterscript2>().tag == 1)
        {
            distance1 = Vector3.Distance(player.transform.position, transform.position);
        }
        if (gameObject.GetComponent<charterscript2>().tag == 2)
        {
            distance2 = Vector3.Distance(player.transform.position, transform.position);
        }
        if (gameObject.GetComponent<charterscript2>().tag == 3)
        {
            distance3 = Vector3.Distance(player.transform.position, transform.position);
        }
        if (gameObject.GetComponent<charterscript2>().tag == 4)
        {
            distance4 = Vector3.Distance(player.transform.position, transform.position);
        }
        if (gameObject.GetComponent<charterscript2>().tag == 5)
        {
            distance5 = Vector3.Distance(player.transform.position, transform.position);
        }
        if (gameObject.GetComponent<charterscript2>().tag == 6)
        {
            distance6 = Vector3.Distance(player.transform.position, transform.position);
        }
        if (gameObject.GetComponent<charterscript2>().tag == 7)
        {
            distance7 = Vector3.Distance(player.transform.position, transform.position);
        }
        if (gameObject.GetComponent<charterscript2>().tag == 8)
        {
            distance8 = Vector3.Distance(player.transform.position, transform.position);
        }
        if (gameObject.GetComponent<charterscript2>().tag == 9)
        {
            distance9 = Vector3.Distance(player.transform.position, transform.position);
        }
        if (gameObject.GetComponent<charterscript2>().tag == 10)
        {
            distance10 = Vector3.Distance(player.transform.position, transform.position);
        }
        if (gameObject.GetComponent<charterscript2>().tag == 11)
        {
            distance11 = Vector3.Distance(player.transform.position, transform.position);
        }
        if (gameObject.GetComponent<charterscript2>().tag == 12)
        {
            distance12 = Vector3.Distance(player.transform.position, transform.position);
        }
        if (gameObject.GetComponent<charterscript2>().tag == 13)
        {
            distance13 = Vector3.Distance(player.transform.position, transform.position);
        }
        if (gameObject.GetComponent<charterscript2>().tag == 14)
        {
            distance14 = Vector3.Distance(player.transform.position, transform.position);
        }
        if (gameObject.GetComponent<charterscript2>().tag == 15)
        {
            distance15 = Vector3.Distance(player.transform.position, transform.position);
        }
	}
}
