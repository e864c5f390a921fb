/*
 * Moves an object back and forth along pathsGiven's child points while a 3-unit forward ray stays
 * clear of anything tagged "enemystop". On the first such hit the component disables itself, so
 * the object stops where it is and no further Update or Move runs unless something enables it
 * again. Hits on other colliders do not stop it; they clear the shared lifeBarChecker.
 */
using UnityEngine;

public class charterstopbike : MonoBehaviour
{
    public float speed;
    GameObject playerCar;
    RaycastHit hit;
    Ray ray;
    public GameObject[] Targets;
    public GameObject pathsGiven;
    public static bool lifeBarChecker = false;

    bool isComplete;
    int counter;
    Vector3 frontoffSets;
    bool isCollideWithPoliceCar;

    GameObject temp;
    static float timeSpawn;
    // Use this for initialization
    void Start()
    {
        lifeBarChecker = false;
        lifeBarChecker = false;
        timeSpawn = 0;
        // Waypoints are pathsGiven's direct children in hierarchy order; at least one is needed,
        // since Move reads Targets[counter] starting at index 0.
        Targets = new GameObject[pathsGiven.transform.childCount];
        for (int i = 0; i < pathsGiven.transform.childCount; i++)
        {
            Targets[i] = pathsGiven.transform.GetChild(i).gameObject;
        }
        counter = 0;
    }

    // Update is called once per frame
    void Update()
    {
        Vector3 fwd = transform.TransformDirection(Vector3.forward);
        Debug.DrawRay((transform.position + new Vector3(frontoffSets.x, frontoffSets.y, frontoffSets.z)), fwd, Color.red);
        if (Physics.Raycast((transform.position + new Vector3(frontoffSets.x, frontoffSets.y, frontoffSets.z)), fwd, out hit, 3))
        {
            if (hit.collider.tag == "enemystop")
            {
                transform.gameObject.GetComponent<charterstopbike>().enabled = false;            
            }
            else
            {
                Move();
                lifeBarChecker = false;
            }
        }
        else
        {
            Move();
        }
    }



    public void Move()
    {
        if (!isCollideWithPoliceCar)
        {
            transform.position = Vector3.MoveTowards(transform.position, Targets[counter].transform.position, speed * Time.deltaTime);
            Vector3 targetPostition = new Vector3(Targets[counter].transform.position.x,
                   transform.position.y,
                   Targets[counter].transform.position.z);
            transform.LookAt(targetPostition);
            if (Vector3.Distance(Targets[counter].transform.position, transform.position) < 0.1f && !isComplete)
            {

                if (counter == Targets.Length - 1)
                {
                    isComplete = true;
                }
                else
                {
                    counter++;
                }
            }
            else if (isComplete && Vector3.Distance(Targets[counter].transform.position, transform.position) < 0.1f)
            {
                if (counter > 0) counter--;
                if (counter == 0)
                {
                    isComplete = false;
                }

            }
        }
        else
        {


        }
    }
    void OnCollisionEnter(Collision col)
    {

    }
}
