using UnityEngine;

public class tyrerotate : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Turns 9 degrees about X per frame, so at 60 fps this is 540 degrees a second.
        transform.Rotate(9, 0, 0);
    }
}
