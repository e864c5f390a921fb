/*
 * Runs one fighting character every frame. It targets the nearest object tagged attackTag, and
 * non-helpers also track the nearest object tagged attackCastleTag. When close enough it steers
 * toward either one. Within the agent's stopping distance it faces the target, sets the Attacking
 * animator flag and drains the target's health over time. When lives drop below 1 it spawns
 * dieEffect under GameManager, counts a non-helper's death in ScoreMeter and TimeController, and
 * destroys itself.
 */
using UnityEngine;
using UnityEngine.UI;


// Generic code for shooter characters (Towers and enemies).

public class Shooter : MonoBehaviour
{

    GameObject[] Targets;
    GameObject castle;
    public GameObject dieEffect;                 // What should be shown if our target dies.
    /// <summary>
    /// On death this is passed to ScoreMeter.addScore. It holds the current target's name while
    /// attacking, or the castle's name after ApplyDamage. It starts null, and a null name scores
    /// nothing.
    /// </summary>
    [HideInInspector]
    public string targetName;
    public string attackTag;                      // What target should we attack.
    /// <summary>
    /// Tag searched by findClosestCastle.
    /// </summary>
    public string attackCastleTag;
    public float minAttackDistance;               // Attack on targets only if they are closer to this character than this distance.
    /// <summary>
    /// The castle is approached only when nearer than this.
    /// </summary>
    public float castleStoppingDistance;
    public float damage;                          // Amount of damage we do per second.
    public float lives;                           // Character's hitpoints.
    
    [Space(10)]
    public bool isMayPlayerisTank;
    /// <summary>
    /// Helpers skip castle tracking and castle attacks, and their deaths are not scored.
    /// </summary>
    public bool amIPlayerHelper;             

    [Space(10)]
    private float startLives;                     // Used for lives display.


    private GameObject health;                    // Gameobject which is a parent of "Healthbar" gameobject.
    private GameObject healthbar;                 // Gameobject which is used to display character's lives.
    private GameObject gameManager;               // Give them score for killing enemy
    private NavMeshAgent agent;                   // Character's movement component.

    private Animator[] animators;                 // Character's animator(s) component (they can have several animators e.g. The Ninja).

    [HideInInspector]
    public Transform currentTarget;
    [HideInInspector]
    public Transform castleAttackPosition;

   
   
    /// <summary>
    /// Needs a child "Health" with a child "Healthbar" that holds a Slider, plus a scene object
    /// named GameManager with ScoreMeter. Making lives the slider maximum makes the bar start full.
    /// </summary>
    void Start() {
        agent = this.gameObject.GetComponent<NavMeshAgent>();
        animators = this.gameObject.GetComponentsInChildren<Animator>();
        health = transform.Find("Health").gameObject;
        healthbar = health.transform.Find("Healthbar").gameObject;
        health.SetActive(false);
        healthbar.GetComponent<Slider>().maxValue = lives;
        startLives = lives;
        findClosestCastle();
       gameManager = GameObject.Find("GameManager");
        targetName = null;
        
    }

    /// <summary>
    /// Targets are refreshed first, so the death check and the attacks use this frame's nearest
    /// objects.
    /// </summary>
    void Update()
    {
        if (!amIPlayerHelper)
        {
            findClosestCastle();
        }
        findCurrentTarget();

        // Destroy takes effect after the frame ends, so the rest of Update still runs this frame.
        if (lives < 1f){
            // Instantiate dieEffect with a particle effect if character should die.
            if (!amIPlayerHelper)
            {
                
                gameManager.GetComponent<ScoreMeter>().addScore(targetName);
              
                 TimeController.enemyCounter++;
               
            }
            if (isMayPlayerisTank)
            {
                // The death effect is raised 2 units above the character's position.
                Vector3 dieEffectPosition = new Vector3(transform.position.x, transform.position.y + 2, transform.position.z);
                GameObject Effect = Instantiate(dieEffect, dieEffectPosition, transform.rotation) as GameObject;
                Effect.transform.parent = GameObject.Find("GameManager").transform;
                Destroy(this.gameObject);
            }
            else
            {
                Vector3 dieEffectPosition = new Vector3(transform.position.x, transform.position.y , transform.position.z);
                GameObject Effect = Instantiate(dieEffect, dieEffectPosition, transform.rotation) as GameObject;
                Effect.transform.parent = GameObject.Find("GameManager").transform;
                Destroy(this.gameObject);
            }
            
        }

        if (lives != startLives) {
            health.SetActive(true);               // Show lives/health bar of the character.
            // The bar looks at the point that mirrors the camera through the character. Example:
            // character at (0,0,0) and camera at (0,5,-10) give (0,-5,10), so the bar's forward
            // axis points away from the camera.
            health.transform.LookAt(2 * transform.position - Camera.main.transform.position);
            healthbar.GetComponent<Slider>().value = lives;
        }
      
        if (currentTarget != null) {
            if (Vector3.Distance(transform.position, currentTarget.transform.position) < minAttackDistance)
            {

              
                // Only characters with more than 1 life keep steering.
                if (lives > 1) {
                    agent.SetDestination(currentTarget.position);
                }

                // This check and the one below split on stoppingDistance, so each frame either
                // attacks or clears Attacking.
                if (Vector3.Distance(currentTarget.position, transform.position) <= agent.stoppingDistance) {

                    var targetRotation = currentTarget.position;    // Keep target at character's level so it doesn't tilt its rotation.
                    targetRotation.y = transform.position.y;

                    transform.LookAt(targetRotation);
                    foreach (Animator animator in animators) {

                    targetName = currentTarget.name;
                    animator.SetBool("Attacking", true);
                    }
                    // Damage is per second. Example: damage 10 at 60 fps removes about 0.167 lives
                    // per frame. The target must have a Shooter component.
                    currentTarget.gameObject.GetComponent<Shooter>().lives -= Time.deltaTime * damage;    // Apply damage.
                }



                if (Vector3.Distance(currentTarget.position, transform.position) > agent.stoppingDistance) {
                    foreach (Animator animator in animators) {
                        animator.SetBool("Attacking", false);
                    }
                }
            }


        }
        if (!amIPlayerHelper && castleAttackPosition != null)
        {
            if (Vector3.Distance(transform.position, castleAttackPosition.transform.position) < castleStoppingDistance)
            {


                if (lives > 1)
                {
                    agent.SetDestination(castleAttackPosition.position);
                }

                if (Vector3.Distance(castleAttackPosition.position, transform.position) <= agent.stoppingDistance)
                {

                    var targetRotation = castleAttackPosition.position;    // Keep target at character's level so it doesn't tilt its rotation.
                    targetRotation.y = transform.position.y;

                    transform.LookAt(targetRotation);
                    foreach (Animator animator in animators)
                    {
                        animator.SetBool("Attacking", true);
                    }
                    // Castle damage is scaled by 0.005, so damage 10 removes 0.05 Life per second.
                    if (!FireController.behiendTheHouse)
                        castleAttackPosition.gameObject.GetComponent<PlayerHealthSystem>().Life -= Time.deltaTime * (damage * 0.005f);    // Apply damage
                }



                if (Vector3.Distance(castleAttackPosition.position, transform.position) > agent.stoppingDistance)
                {
                    foreach (Animator animator in animators)
                    {
                        animator.SetBool("Attacking", false);
                    }
                }
            }

        }
    }




    /// <summary>
    /// Keeps the current target unless it is missing, destroyed (Unity treats that as false) or
    /// more than 52 units away. Only in that case does the loop replace it with the nearest tagged
    /// object.
    /// </summary>
    void findCurrentTarget()
    {
        Targets = GameObject.FindGameObjectsWithTag(attackTag);     // Find all objects that we could attack on.

        
 
       
        float distance = Mathf.Infinity;
        bool retarget = !currentTarget || currentTarget && Vector3.Distance(transform.position, currentTarget.transform.position) > 52;
        foreach (GameObject enemy in Targets)
        {
            if (Vector3.Distance(transform.position, enemy.transform.position) < distance && enemy != null)
            {
                
                distance = Vector3.Distance(transform.position, enemy.transform.position);       // Measure distance. 
                if (retarget)
                    currentTarget = enemy.transform;                                                    // Make the closest object our current target.
                
            }
        }


      
    }

    /// <summary>
    /// While castle is unset, each nearer candidate overwrites castleAttackPosition, which leaves
    /// the nearest one. A set castle overrides the search.
    /// </summary>
    void findClosestCastle()
    {
        GameObject[] castles = GameObject.FindGameObjectsWithTag(attackCastleTag);
        float distance = Mathf.Infinity;
        foreach (GameObject candidate in castles)
        {
            if (Vector3.Distance(transform.position, candidate.transform.position) < distance && candidate != null)
            {
                distance = Vector3.Distance(transform.position, candidate.transform.position);
                
                if (!castle || castle && Vector3.Distance(transform.position, castle.transform.position) > 52)
                    castleAttackPosition = candidate.transform;

                



                
            }

            

        }
        if (castle != null)
        {
            castleAttackPosition = castle.transform;
            
        }
    }
    /// <summary>
    /// Lives drop at once, but death is handled on the next Update.
    /// </summary>
    public void ApplyDamage(float dam)
    {
        lives -= dam;
        targetName = castleAttackPosition.name;
    }
}
