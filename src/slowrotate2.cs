using UnityEngine;

public class slowrotate2 : MonoBehaviour
{
    public float rotateSpeed;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Scaled by deltaTime, so rotateSpeed is in degrees per second about Y.
        transform.Rotate(new Vector3(0, rotateSpeed * Time.deltaTime, 0)); 
    }
}
