/*
 * Drives a walking enemy that patrols back and forth around its spawn x, chases the player once it
 * is found inside a detection circle, and plays a death state when its StatManager reports it
 * dead. The alerted flag is the shared switch. ScanForPlayer sets it during patrol, ChasePlayer
 * clears it when the player leaves the circle, and Update reads it to choose between patrolling or
 * returning to its post and chasing. The object needs a Rigidbody2D, an Animator, a StatManager,
 * box and circle colliders, and a child named "DetectionCircle".
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;



public class EnemyDragon : MonoBehaviour {

    /// <summary>
    /// Starts false while walkDirection starts at -5 (moving left), and Flip always toggles both
    /// together, so the two stay in agreement.
    /// </summary>
    [HideInInspector]
    public bool facingRight;
    public float moveForce = 365f;
    public float maxSpeed = 10f;
    public float jumpForce = 500f;

    Animator anim;
    public bool alerted;
    public Vector2 startPosition;
    public float walkDirection;
    public float walkRadius;
    public float distanceBuffer;
    public float detectionRadius;
    public LayerMask playerLayerMask;
    Transform DetectionCircle;
    StatManager statManager;


    // Use this for initialization
    void Start()
    {
        startPosition = transform.position;
        walkDirection = -5f;
        // Sets the first walking velocity at once, keeping whatever vertical velocity the body
        // already has.
        GetComponent<Rigidbody2D>().velocity = new Vector2(walkDirection, GetComponent<Rigidbody2D>().velocity.y);

        //randomize everything to create unique patrol
        walkRadius = Random.value * 4f + 2.5f;
        // The walk radius above is random, between 2.5 and 6.5. The buffer adds a small band past
        // the radius, so that the return-to-post state starts only once the enemy has clearly
        // overshot the turning point.
        distanceBuffer = 0.1f;
        detectionRadius = 6.3f;
        // The circle's centre is this child's position, not the enemy's own position.
        DetectionCircle = transform.Find("DetectionCircle");
        anim = GetComponent<Animator>();
        statManager = GetComponent<StatManager>();
    }


    void Update () {
        if (statManager.isAlive)
        {
            // Example: with start x 10, radius 4 and buffer 0.1, any x outside 5.9 to 14.1 sends
            // the enemy back toward its post, and any x inside that range lets it patrol.
            if (!alerted)
            {
                //check if in radius
                if (transform.position.x > startPosition.x + walkRadius + distanceBuffer || transform.position.x < startPosition.x - walkRadius - distanceBuffer)
                {
                    if (!alerted)
                    {
                        // The coroutine does all its work before its first yield, so it acts in
                        // this same frame. It is started again on every frame that the enemy stays
                        // outside the zone.
                        StartCoroutine(ReturnToPost());
                    }
                    
                }
                else
                {
                    Patrol();
                }
            } else
            {
                
                // While alerted, the radius check is skipped, so a chase can lead the enemy far
                // from its post.
                ChasePlayer();
            }
        } else
        {
            anim.SetBool("Dead", true);
            // Switching both colliders to triggers stops the body from blocking anything once it
            // is dead.
            GetComponent<BoxCollider2D>().isTrigger = true;
            GetComponent<CircleCollider2D>().isTrigger = true;
        }
    }


    void FixedUpdate () {
	}

    /// <summary>
    /// Turns only when the enemy is past the radius and still heading outward, so it flips once per
    /// overshoot and not on every frame it spends out there.
    /// </summary>
    void Patrol()
    {
        //walk a little closer to the middle of the route
        if (transform.position.x < startPosition.x - walkRadius && walkDirection < 0){
            Flip();
        } else if (transform.position.x > startPosition.x + walkRadius && walkDirection > 0)
        {
            Flip();
        }

        // Setting the velocity directly each frame replaces any horizontal speed left over from
        // forces, such as those applied during a chase.
        GetComponent<Rigidbody2D>().velocity = new Vector2(walkDirection, GetComponent<Rigidbody2D>().velocity.y);
        // The player is looked for only while patrolling, so an enemy that is returning to its
        // post cannot become alerted.
        ScanForPlayer();
        
    }

    /// <summary>
    /// Mirrors the sprite by negating its x scale and reverses the patrol direction, so the sprite,
    /// facingRight and walkDirection change together.
    /// </summary>
    void Flip()
    {
        facingRight = !facingRight;
        Vector3 theScale = transform.localScale;
        theScale.x *= -1;
        transform.localScale = theScale;
        walkDirection *= -1;
    }

    void ScanForPlayer()
    {

        Collider2D closestPlayer = Physics2D.OverlapCircle(DetectionCircle.position, detectionRadius, playerLayerMask);
        // A player who is being spoken to is ignored. The found collider must carry a MovePlayer
        // component, or reading it throws.
        if (closestPlayer && !closestPlayer.GetComponent<MovePlayer>().beingSpokenTo)
        {
            alerted = true;
            anim.SetBool("Alerted", true);
        } else
        {
            alerted = false;
            anim.SetBool("Alerted", false);
        }
    }

    /// <summary>
    /// Pushes with a constant force of 16 toward the player on each frame. If the player has
    /// exactly the same x, no force is applied. When the circle comes up empty, the alert ends, and
    /// the next Update goes back to patrolling or returning to the post.
    /// </summary>
    void ChasePlayer()
    {
        Collider2D closestPlayer = Physics2D.OverlapCircle(DetectionCircle.position, detectionRadius, playerLayerMask);

        if (closestPlayer)
        {
            //Player to the right indicates right is positive and vice versa
            if (closestPlayer.transform.position.x > transform.position.x)
            {
                GetComponent<Rigidbody2D>().AddForce(new Vector2(16f, 0));
                //flip if we're facing the wrong way
                if (!facingRight)
                {
                    Flip();
                }
            }
            else if (closestPlayer.transform.position.x < transform.position.x)
            {
                GetComponent<Rigidbody2D>().AddForce(new Vector2(-16f, 0));
                //flip if we're facing the wrong way
                if (facingRight)
                {
                    Flip();
                }
            }
        } else
        {
            alerted = false;
            anim.SetBool("Alerted", false);
        }
    }

    /// <summary>
    /// Points the enemy toward the middle of its route at the speed of walkDirection and turns it
    /// to face that way. All the work happens before the single yield, so the coroutine then ends.
    /// </summary>
    IEnumerator ReturnToPost()
    {
        //walk a little closer to the middle of the route
        if (transform.position.x > startPosition.x + walkRadius + distanceBuffer)
        {
            GetComponent<Rigidbody2D>().AddForce(new Vector2(-10f, 0));
            GetComponent<Rigidbody2D>().velocity = new Vector2(-Mathf.Abs(walkDirection), GetComponent<Rigidbody2D>().velocity.y);
            if (facingRight)
            {
                Flip();
            }
        }
        else if (transform.position.x < startPosition.x - walkRadius - distanceBuffer)
        {
            GetComponent<Rigidbody2D>().AddForce(new Vector2(10f, 0));
            GetComponent<Rigidbody2D>().velocity = new Vector2(Mathf.Abs(walkDirection), GetComponent<Rigidbody2D>().velocity.y);
            if (!facingRight)
            {
                Flip();
            }
        }


        yield return new WaitForSeconds(0.01f);
    }

    /// <summary>
    /// Flips the enemy when its horizontal velocity points the opposite way from the way it faces.
    /// At zero velocity it leaves the facing unchanged.
    /// </summary>
    void CorrectDirection()
    {
        if (GetComponent<Rigidbody2D>().velocity.x < 0 && facingRight)
        {
            Flip();
        }else if (GetComponent<Rigidbody2D>().velocity.x > 0 && !facingRight)
        {
            Flip();
        }
    }
}
