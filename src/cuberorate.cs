/*
 * Keeps cube turned the same way as this object and shows the remaining grenade count on
 * countgernade every frame. gernade spends one grenade and spawns the gernad prefab above one of
 * four points, chosen by the static excavatorselectionscript.bus.
 */
using UnityEngine;

public class cuberorate : MonoBehaviour {

    public GameObject cube;
   public  GameObject clone;
   public GameObject gernad;
   public GameObject gernadepos1;
   public GameObject gernadepos2;
   public GameObject gernadepos3;
   public GameObject gernadepos4;
   int gernade_value = 0;
   public int gernade_Total_value;

   public TextMesh countgernade;
	// Use this for initialization
	void Start () {
        gernade_value = 0;
	
	}
	
	// Update is called once per frame
	void Update () {

        // Only rotation is copied; the cube keeps its own position.
        cube.transform.rotation = transform.rotation;

        countgernade.text = gernade_Total_value.ToString();
	}

    void gernade()
    {
            // With no grenades left the call does nothing, so this method never lowers the count
            // below zero.
            if (gernade_Total_value > 0)
            {
                gernade_Total_value--;
                print("gernade");
               
                // bus values 1 to 4 pick gernadepos1 to gernadepos4, and the grenade appears 5
                // units above that point with its rotation. Any other value still uses up a
                // grenade but spawns nothing.
                if (excavatorselectionscript.bus == 1)
                {
                    clone = (GameObject)Instantiate(gernad, new Vector3(gernadepos1.transform.position.x, gernadepos1.transform.position.y + 5, gernadepos1.transform.position.z), gernadepos1.transform.rotation);
                }
                if (excavatorselectionscript.bus == 2)
                {
                    clone = (GameObject)Instantiate(gernad, new Vector3(gernadepos2.transform.position.x, gernadepos2.transform.position.y + 5, gernadepos2.transform.position.z), gernadepos2.transform.rotation);
                }
                if (excavatorselectionscript.bus == 3)
                {
                    clone = (GameObject)Instantiate(gernad, new Vector3(gernadepos3.transform.position.x, gernadepos3.transform.position.y + 5, gernadepos3.transform.position.z), gernadepos3.transform.rotation);
                }
                if (excavatorselectionscript.bus == 4)
                {
                    clone = (GameObject)Instantiate(gernad, new Vector3(gernadepos4.transform.position.x, gernadepos4.transform.position.y + 5, gernadepos4.transform.position.z), gernadepos4.transform.rotation);
                }

            }
    }
}
