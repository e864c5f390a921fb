using UnityEngine;

public class targetpod1 : MonoBehaviour
{
    /// <summary>
    /// Static and separate from targetpod's counter, so each class is steered on its own. Start
    /// resets it to 1.
    /// </summary>
    public static int targetCounter = 1;
    public GameObject target1, target2, target3, target4;

    // Start is called before the first frame update
    void Start()
    {
        targetCounter = 1;
    }

    // Update is called once per frame
    void Update()
    {
        // Any value other than 1 to 3 leaves the pod at its last facing.
        if (targetCounter == 1)
        {
            transform.LookAt(target1.transform);
        }
        else if(targetCounter==2)
        {
            transform.LookAt(target2.transform);
        }
        else if (targetCounter == 3)
        {
            transform.LookAt(target3.transform);
        }
    }
}
