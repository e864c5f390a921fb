/*
 * Each frame casts a 13-unit ray along the object's local left axis, starting at its position plus
 * frontoffSets; hitting a collider tagged "crash" sets TimeController's shared crash flag, then
 * destroys heli, first spawning Effect at heli's pose with heli's velocity and a random spin.
 */
using UnityEngine;

public class leftRaycast : MonoBehaviour
{
    RaycastHit hit;
    RaycastHit lefthit;
    RaycastHit ritehit;
    RaycastHit backhit;
    Ray ray;
    public GameObject Effect;
    public GameObject heli;
    public Vector3 frontoffSets;
    public Vector3 leftoffSets;
    public Vector3 riteoffSets;
    public Vector3 backoffSets;
    void Start()
    {    
    }

    void Update()
    {
        // TransformDirection ignores scale, so the drawn line is 13 units long, matching the 13f
        // cast distance below.
        Vector3 fwd = transform.TransformDirection(Vector3.left * 13);
        Debug.DrawRay(transform.position + new Vector3(frontoffSets.x, frontoffSets.y, frontoffSets.z), fwd, Color.red);
        if (Physics.Raycast(transform.position + new Vector3(frontoffSets.x, frontoffSets.y, frontoffSets.z), fwd, out hit, 13f))
        {
            if (hit.collider.tag == "crash")
            {
                TimeController.heliIsCrashed = true;
                Dead();
                
            }
        }
    }
    void Dead()
    {
        if (Effect && heli)
        {
            var clone = (GameObject)Instantiate(Effect, heli.transform.position, heli.transform.rotation);

            // add force to the debris
            if (heli.GetComponent<Rigidbody>() && clone.GetComponent<Rigidbody>())
            {
                clone.GetComponent<Rigidbody>().velocity = heli.GetComponent<Rigidbody>().velocity;
                // Random.Range with ints excludes the maximum, so the torque vector is scaled by
                // 100 to 1999.
                clone.GetComponent<Rigidbody>().AddTorque(Random.rotation.eulerAngles * Random.Range(100, 2000));
            }
        }
        Destroy(heli.gameObject);
        

    }
}
