using UnityEngine;
using System.Collections;

/// <summary>
/// A grenade that explodes 1.5 s after it appears and hides itself 1.5 s after that.
/// </summary>
public class gernatee : MonoBehaviour {
    public GameObject chunks;
    public GameObject clone;
    public static bool geernadestart;
    /// <summary>
    /// geernadestart is static and shared; chunkstart is each grenade's own, so every grenade
    /// starts its own fuse once.
    /// </summary>
    public bool chunkstart = false;
    public AudioClip blast;
	// Use this for initialization
	void Start () {
        geernadestart = false;
        chunkstart = false;
	}
	
	// Update is called once per frame
	void Update () {


        if (!chunkstart)
        {
            StartCoroutine("chunksstart");
            chunkstart = true;
            // geernadestart stays true for the 1.5 s fuse; charterscript5 removes blocked enemies
            // during that window.
            geernadestart = true;
        }
	}

    IEnumerator chunksstart()
    {
        yield return new WaitForSeconds(1.5f);
        clone = (GameObject)Instantiate(chunks, transform.position, transform.rotation);
        GetComponent<AudioSource>().clip = blast;
        GetComponent<AudioSource>().PlayOneShot(blast);
        // Cleared at the blast, so enemies that reach their stop afterwards are not removed.
        geernadestart = false;
        yield return new WaitForSeconds(1.5f);
        transform.gameObject.SetActive(false);
       
    }
}
