using UnityEngine;

public class heliSmallFanRotate : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Turns 30 degrees about X per frame, so at 60 fps this is 1800 degrees a second.
        transform.Rotate(30, 0, 0);
    }
}
