/*
 * Controls an enemy that stands still until the player enters its detection circle, then runs at a
 * fixed speed toward the player and faces them. The alerted flag passes control between scanning
 * and chasing. When its StatManager reports it dead, the enemy stops acting and its circle
 * collider becomes a trigger.
 */
using UnityEngine;

public class Knight : MonoBehaviour {

    StatManager statManager;
    public bool alerted;
    Animator anim;
    public LayerMask playerLayerMask;
    Transform DetectionCircle;
    /// <summary>
    /// Pushed into the StatManager at Start, so this value sets the starting health.
    /// </summary>
    float health = 52;
    public float moveSpeed = 3f;
    /// <summary>
    /// The sprite is assumed to face right at spawn, and Flip keeps this flag in step with the
    /// mirrored scale.
    /// </summary>
    bool facingRight = true;
    float walkDirection = 7f; 
    public float detectionRadius = 13f;

	void Start () {
        statManager = GetComponent<StatManager>();
        statManager.setHealth(health);
        DetectionCircle = transform.Find("DetectionCircle");
        anim = GetComponent<Animator>();
    }
	

	void Update () {
        if (statManager.isAlive)
        {
            if (!alerted)
            {
                // Scanning only happens while not alerted. Once alerted, only ChasePlayer can
                // clear the alert.
                ScanForPlayer();
            }
            else
            {
                ChasePlayer();
            }
        } else
        {
            // Making the collider a trigger lets other bodies pass through the dead enemy.
            GetComponent<CircleCollider2D>().isTrigger = true;
        }
    }

    void ChasePlayer()
    {
        // The player is tracked while inside the circle, even if they are being spoken to, because
        // that check is made only when the alert starts.
        Collider2D closestPlayer = Physics2D.OverlapCircle(DetectionCircle.position, detectionRadius, playerLayerMask);

        if (closestPlayer)
        {
            //Player to the right indicates right is positive and vice versa
            if (closestPlayer.transform.position.x > transform.position.x)
            {
                GetComponent<Rigidbody2D>().AddForce(new Vector2(16f, 0));
                // The velocity is set directly right after the force, so the horizontal speed
                // toward the player is fixed at moveSpeed (3 by default).
                GetComponent<Rigidbody2D>().velocity = new Vector2(moveSpeed, GetComponent<Rigidbody2D>().velocity.y);
                //flip if we're facing the wrong way
                if (!facingRight)
                {
                    Flip();
                }
            }
            else if (closestPlayer.transform.position.x < transform.position.x)
            {
                GetComponent<Rigidbody2D>().AddForce(new Vector2(-16f, 0));
                GetComponent<Rigidbody2D>().velocity = new Vector2(-moveSpeed, GetComponent<Rigidbody2D>().velocity.y);
                //flip if we're facing the wrong way
                if (facingRight)
                {
                    Flip();
                }
            }
        }
        else
        {
            alerted = false;
            // Losing the player ends the attack animation, and the next frame goes back to
            // scanning.
            anim.SetBool("Attacking", false);
        }
    }

    void ScanForPlayer()
    {
        Collider2D closestPlayer = Physics2D.OverlapCircle(DetectionCircle.position, detectionRadius, playerLayerMask);
        if (closestPlayer && !closestPlayer.GetComponent<MovePlayer>().beingSpokenTo)
        {
            alerted = true;
            anim.SetBool("Attacking", true);
        }
        else
        {
            alerted = false;
            anim.SetBool("Attacking", false);
        }
    }

    void Flip()
    {
        facingRight = !facingRight;
        Vector3 theScale = transform.localScale;
        theScale.x *= -1;
        transform.localScale = theScale;
        walkDirection *= -1;
    }
}
