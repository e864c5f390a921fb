using UnityEngine;
using System.Collections;

/// <summary>
/// Spawns chunks at position once a second while enabled.
/// </summary>
public class gunparticles : MonoBehaviour {
    public GameObject chunks;
    public GameObject clone;
    public GameObject position;
    public static bool playerlife;
    /// <summary>
    /// check is static, so every instance shares one gate and all instances together fire at most
    /// once per cooldown.
    /// </summary>
    public static bool check = true;
	// Use this for initialization
	void Start () {
       check = true;
        playerlife = false;
    }

	// Update is called once per frame
	void Update () {
        if (check)
        {
            clone = (GameObject)Instantiate(chunks, position.transform.position, position.transform.rotation);
            check = false;

            // After 1 second particleStart3 sets check back to true, allowing the next shot.
            StartCoroutine("particleStart3");
        }

	}
    // Deactivating or destroying this gun stops particleStart3 mid-cooldown, so the shared
    // gate is reopened whenever the gun is disabled.
    void OnDisable()
    {
        check = true;
    }
    IEnumerator particleStart3()
    {
        yield return new WaitForSeconds(1);
        check = true;

    }
    IEnumerator particleStart2()
    {
        yield return new WaitForSeconds(.1f);

        clone = (GameObject)Instantiate(chunks, position.transform.position, position.transform.rotation);

      



    }
    IEnumerator particleStart()
    {

        // A loop bound with <= runs 101 times, one spawn every 0.5 s.
        for (int i = 0; i <= 100; i++)
        {
            yield return new WaitForSeconds(.5f);
        print("fireeeeeee");
        clone = (GameObject)Instantiate(chunks, position.transform.position, position.transform.rotation);
        }

    }
}
