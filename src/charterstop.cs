/*
 * Walks a character along pathsGiven's child points until a 3-unit forward ray touches a collider
 * tagged "enemystop", then switches it once into a fixed attacking state. In level 150 the stop
 * instead deactivates this object and enables the charterstop on hammer, handing the walk over.
 * Otherwise it enables facing, the attack animation, one gun effect picked by the int field tag,
 * and the audio source, then raises lifeBarChecker and disables itself so Update no longer runs.
 */
using UnityEngine;

public class charterstop : MonoBehaviour {
    public float speed;
    GameObject playerCar;
    RaycastHit hit;
    Ray ray;
    public GameObject[] Targets;
    public GameObject pathsGiven;
    /// <summary>
    /// This int field hides the inherited string tag, so inside this class tag means this number,
    /// while hit.collider.tag is still the collider's string tag. Values 1 to 10 each pick one gun
    /// component; any other value picks none.
    /// </summary>
    public int tag;
    public static bool lifeBarChecker = false;

    bool isComplete;
    int counter;
    Vector3 frontoffSets;
    bool isCollideWithPoliceCar;

    GameObject temp;
    public GameObject hammer;
    static float timeSpawn;
    // Use this for initialization
    void Start()
    {
        lifeBarChecker = false;
        lifeBarChecker = false;
        timeSpawn = 0;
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

                // Application.loadedLevel is the build-settings index of the loaded scene.
                if (Application.loadedLevel == 150)
                {
                    transform.gameObject.SetActive(false);
                    // Only the component is enabled here; hammer's GameObject must already be
                    // active for that component's Update to run.
                    hammer.GetComponent<charterstop>().enabled = true;
                }
                else
                {  
                transform.gameObject.GetComponent<LookAtTarget>().enabled = true;
                transform.GetComponent<Animation>().CrossFade("attack");
                
				// The number maps one below onto the class suffix: tag 1 enables gunparticles, tag
				// 3 enables gunparticles2, and tag 10 enables gunparticles9. Each of these, as
				// gunparticles shows, spawns its chunks prefab at most once a second through a
				// static gate shared by every gun of that class.
				if(tag == 1){
					transform.gameObject.GetComponent<gunparticles>().enabled = true;
				}
				if(tag == 2){
					transform.gameObject.GetComponent<gunparticles1>().enabled = true;
				}
                if (tag == 3)
                {
                    transform.gameObject.GetComponent<gunparticles2>().enabled = true;
                }
                if (tag == 4)
                {
                    transform.gameObject.GetComponent<gunparticles3>().enabled = true;
                }
                if (tag == 5)
                {
                    transform.gameObject.GetComponent<gunparticles4>().enabled = true;
                }
                if (tag == 6)
                {
                    transform.gameObject.GetComponent<gunparticles5>().enabled = true;
                }
                if (tag == 7)
                {
                    transform.gameObject.GetComponent<gunparticles6>().enabled = true;
                }
                if (tag == 8)
                {
                    transform.gameObject.GetComponent<gunparticles7>().enabled = true;
                }
                if (tag == 9)
                {
                    transform.gameObject.GetComponent<gunparticles8>().enabled = true;
                }
                if (tag == 10)
                {
                    transform.gameObject.GetComponent<gunparticles9>().enabled = true;
                }
                transform.gameObject.GetComponent<AudioSource>().enabled = true;
                lifeBarChecker = true;
                // Disabling this component stops Update, so the attack setup above runs once and
                // the character no longer moves or casts rays.
                transform.gameObject.GetComponent<charterstop>().enabled = false;
                
                }   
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
