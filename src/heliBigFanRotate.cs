using UnityEngine;

public class heliBigFanRotate : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Turns 25 degrees per frame, not per second, so at 60 fps this is 1500 degrees a second.
        transform.Rotate(0, 25, 0);
    }
}
