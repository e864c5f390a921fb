using UnityEngine;

public class targetpod : MonoBehaviour
{
    /// <summary>
    /// Static, so every targetpod shares one counter, and Start resets it to 1.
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
        // Any value other than 1 or 2 leaves the pod at its last facing.
        if (targetCounter == 1)
        {
            transform.LookAt(target1.transform);
        }
        else if(targetCounter==2)
        {
            transform.LookAt(target2.transform);
        }
    }
}
