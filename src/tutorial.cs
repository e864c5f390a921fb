using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Holds scene references only, and Start and Update do nothing.
/// </summary>
public class tutorial : MonoBehaviour
{
    public GameObject player;
    public GameObject enemystart;
    public GameObject gernade;
    public GameObject btnnext;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
