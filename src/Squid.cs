/*
 * Drives a walking enemy that patrols around its spawn x, returns when it overshoots, chases the
 * player once it is found inside a detection circle, and plays a death state when its StatManager
 * reports it dead. ScanForPlayer and ChasePlayer set and clear the alerted flag, and Update uses
 * it to choose between patrolling or returning and chasing. Health 43 is pushed into the
 * StatManager at Start. The object needs a Rigidbody2D, an Animator, a box collider and a child
 * named "DetectionCircle".
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Squid : MonoBehaviour {

    /// <summary>
    /// Starts false while walkDirection starts at -5 (moving left), and Flip always toggles both.
    /// </summary>
    [HideInInspector]
    public bool facingRight;
    public float moveForce = 365f;
    public float maxSpeed = 10f;
    public float jumpForce = 500f;
    /// <summary>
    /// Pushed into the StatManager at Start, so this value sets the starting health.
    /// </summary>
    float health = 43;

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
        // Starts the walk at once, keeping the current vertical velocity.
        GetComponent<Rigidbody2D>().velocity = new Vector2(walkDirection, GetComponent<Rigidbody2D>().velocity.y);

        //randomize everything to create unique patrol
        walkRadius = Random.value * 3f + 1.5f;
        // The walk radius above is random, between 1.5 and 4.5. The buffer adds a 0.1 band past it
        // before the return-to-post state starts.
        distanceBuffer = 0.1f;
        detectionRadius = 10f;
        DetectionCircle = transform.Find("DetectionCircle");
        anim = GetComponent<Animator>();
        statManager = GetComponent<StatManager>();
        statManager.setHealth(health);
    }


    void Update()
    {
        if (statManager.isAlive)
        {
            // Example: with start x 0, radius 3 and buffer 0.1, any x outside -3.1 to 3.1 sends
            // the squid back toward its post, and any x inside lets it patrol.
            if (!alerted)
            {
                //check if in radius
                if (transform.position.x > startPosition.x + walkRadius + distanceBuffer || transform.position.x < startPosition.x - walkRadius - distanceBuffer)
                {
                    if (!alerted)
                    {
                        // All the coroutine's work happens before its only yield, so it acts in
                        // this frame. It is started again on every frame spent outside the zone.
                        StartCoroutine(ReturnToPost());
                    }

                }
                else
                {
                    Patrol();
                }
            }
            else
            {
                // This branch is only reached when the flag is already true. Setting the animator
                // flag here keeps the alerted animation on during every frame of the chase.
                alerted = true;
                anim.SetBool("Alerted", true);
                ChasePlayer();
            }
        }
        else
        {
            anim.SetBool("Dead", true);
            // Only the box collider becomes a trigger, so other bodies can pass through the dead
            // squid.
            GetComponent<BoxCollider2D>().isTrigger = true;
        }
    }


    void FixedUpdate()
    {
    }

    /// <summary>
    /// Turns only when the squid is beyond the radius and still heading outward, so it flips once
    /// per overshoot.
    /// </summary>
    void Patrol()
    {
        //walk a little closer to the middle of the route
        if (transform.position.x < startPosition.x - walkRadius && walkDirection < 0)
        {
            Flip();
        }
        else if (transform.position.x > startPosition.x + walkRadius && walkDirection > 0)
        {
            Flip();
        }

        // Setting the velocity directly replaces any horizontal speed left from chase forces.
        GetComponent<Rigidbody2D>().velocity = new Vector2(walkDirection, GetComponent<Rigidbody2D>().velocity.y);
        // Scanning only happens during patrol, so the squid cannot become alerted while it is
        // returning to its post.
        ScanForPlayer();

    }

    /// <summary>
    /// Negates the x scale to mirror the sprite and reverses walkDirection, keeping both in step
    /// with facingRight.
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
        // A player who is being spoken to is ignored. The collider found must carry a MovePlayer
        // component, or reading it throws.
        if (closestPlayer && !closestPlayer.GetComponent<MovePlayer>().beingSpokenTo)
        {
            alerted = true;
            anim.SetBool("Alerted", true);
        }
        else
        {
            alerted = false;
            anim.SetBool("Alerted", false);
        }
    }

    /// <summary>
    /// The alert continues while the player stays in the circle, even if a conversation starts,
    /// because that check is made only when scanning.
    /// </summary>
    void ChasePlayer()
    {
        Collider2D closestPlayer = Physics2D.OverlapCircle(DetectionCircle.position, detectionRadius, playerLayerMask);

        if (closestPlayer)
        {
            //Player to the right indicates right is positive and vice versa
            if (closestPlayer.transform.position.x > transform.position.x)
            {
                // A constant force of 16 is added every frame with no speed limit here, so the
                // squid speeds up for as long as the chase lasts.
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
        }
        else
        {
            // Clearing the alert sends the next Update back to patrolling or returning to its
            // post.
            alerted = false;
            anim.SetBool("Alerted", false);
        }
    }

    /// <summary>
    /// Heads the squid back toward the middle of its route at the speed of walkDirection and turns
    /// it to face that way. Everything happens before the single yield.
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
    /// Flips the squid when its horizontal velocity points against its facing. At zero velocity,
    /// nothing changes.
    /// </summary>
    void CorrectDirection()
    {
        if (GetComponent<Rigidbody2D>().velocity.x < 0 && facingRight)
        {
            Flip();
        }
        else if (GetComponent<Rigidbody2D>().velocity.x > 0 && !facingRight)
        {
            Flip();
        }
    }
}
