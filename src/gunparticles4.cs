/*
 * Spawns the chunks prefab at the position object's pose about once per second. Update closes the
 * static check gate on each spawn, and particleStart3 reopens it after one second. Because check
 * is static, every instance of this class shares that one gate, so in a frame only the first
 * instance to see it open spawns.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class gunparticles4 : MonoBehaviour
{
    public GameObject chunks;
    public static bool check = true;
    public GameObject clone;
    public GameObject position;
    public static bool playerlife;

    void Start()
    {
        // Static fields keep their values across scene loads, so both are reset here when the
        // object starts.
        check = true;
        playerlife = false;
    }

    // Update is called once per frame
    void Update()
    {

        if (check == true)
        {
            clone = Instantiate(chunks, position.transform.position, position.transform.rotation);

            check = false;
            // Started by name, so renaming particleStart3 requires changing this string too; a
            // spawn at t=0 reopens the gate near t=1.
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

        yield return new WaitForSeconds(0.1f);
        clone = Instantiate(chunks, position.transform.position, position.transform.rotation);

    }
    IEnumerator particleStart()
    {
        // Runs 101 times (i from 0 to 100), giving about 101 spawns over roughly 50 seconds.
        for (int i = 0; i <= 100; i++)
        {
            yield return new WaitForSeconds(0.5f);
            print("fireeeeeee");
            clone = Instantiate(chunks, position.transform.position, position.transform.rotation);
        }
    }
}
