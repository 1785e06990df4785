/*
 * Runs a boss enemy that waits for the player to enter its detection circle and then loops through
 * rest, blink and charge phases, turning around after each charge. Damage through its StatManager
 * never builds up, because health is topped up every frame. Only touching an object tagged
 * "Spikes" makes it die. The alive flag is read by each phase before it starts and is shown to
 * other objects through isAlive. Touching the player knocks them back away from the monster.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PurpleMonster : MonoBehaviour
{

    Vector2 startPosition;
    public bool alerted;
    bool facingRight = false;
    /// <summary>
    /// Makes sure the phase loop is started only once. It is never reset, so the loop keeps running
    /// on its own until the monster dies.
    /// </summary>
    public bool coroutinesEngaged = false;
    Animator anim;
    StatManager statManager;
    Transform detectionCircle;
    public LayerMask playerLayerMask;
    /// <summary>
    /// Health is set to 999 at Start and used as the top-up amount in Update.
    /// </summary>
    float health = 999f;
    
    bool alive = true;
    public float detectionRadius = 6f;

    public Vector2 chargeForce;
    public float runDistance = 35f;

    public float blinkTime = 1.8f;
    public float restTime = 2.7f;
    public float chargeTime = 3f;
    float bufferTime = 0.2f;

    void Start()
    {
        anim = GetComponent<Animator>();
        startPosition = transform.position;
        statManager = GetComponent<StatManager>();
        statManager.flipOnDeath = false;
        statManager.setHealth(health);
        detectionCircle = transform.Find("DetectionCircle");
        chargeForce = new Vector2(10f, 0);
    }


    void Update()
    {
        if (alive)
        {
            if (statManager.health < health)
            {
                // The top-up adds the full 999 to the current value. For example, a hit that
                // leaves 990 becomes 1989, so ordinary damage cannot kill this monster.
                statManager.setHealth(statManager.health + health);
            }
            if (alerted && !coroutinesEngaged)
            {
                coroutinesEngaged = true;
                StartCoroutine(BeAMonster());
            }
            else if (!alerted)
            {
                // Scanning has no check for the player being spoken to, so the monster becomes
                // alerted whenever the player is inside the circle.
                LookForPlayer();
            }
        }
        else
        {
            Die();
        }
    }

    void Die()
    {
        StopCoroutine(BeAMonster());
        anim.SetBool("Dead", true);
        // Removing this component ends its Update and the coroutines it started, so the rest of
        // Die runs only once.
        Destroy(GetComponent<PurpleMonster>());
        foreach (CircleCollider2D c in GetComponents<CircleCollider2D>())
        {
            c.isTrigger = true;
        }
        // Unfreezing rotation lets the body tip over as it falls.
        GetComponent<Rigidbody2D>().freezeRotation = false;
    }

    void LookForPlayer()
    {
        Collider2D closestPlayer = Physics2D.OverlapCircle(detectionCircle.position, detectionRadius, playerLayerMask);
        if (closestPlayer)
        {
            alerted = true;
        }
        else
        {
            alerted = false;
        }
    }

    /// <summary>
    /// One cycle waits 2.9 s for rest, 2.0 s for blink and 3.2 s for the charge, about 8.1 s in all
    /// with the defaults. Rest and Blink only set the animation, so the timing is decided by the
    /// waits here. At the end, the cycle starts a fresh copy of itself.
    /// </summary>
    IEnumerator BeAMonster()
    {
        if (alive)
        {
            StartCoroutine(Rest());
        }
        yield return new WaitForSeconds(restTime + bufferTime);
        if (alive)
        {
            StartCoroutine(Blink());

        }
        yield return new WaitForSeconds(blinkTime + bufferTime);
        if (alive)
        {
            if (!facingRight)
            {
                StartCoroutine(Charge(-1));

            }
            else
            {
                StartCoroutine(Charge(1));

            }
            yield return new WaitForSeconds(chargeTime + bufferTime);
            // The turn happens after a fixed wait, whether or not the Charge coroutine has already
            // stopped.
            ChangeDirection();
        }
        if (alive)
        {
            StartCoroutine(BeAMonster());
        }
    }

    public void OnCollisionEnter2D(Collision2D col)
    {
        if (col.collider.tag == "Spikes")
        {
            // Setting alive to false sends the next Update into Die.
            statManager.setHealth(-44);
            alive = false;
        }
        else if (col.collider.tag == "Player")
        {
            if (facingRight)
            {
                // The knockback pushes the player 1000 units of force in the direction the monster
                // faces and 750 upward.
                col.gameObject.GetComponent<Rigidbody2D>().AddForce(new Vector2(1000, 750));
            }
            else{
                col.gameObject.GetComponent<Rigidbody2D>().AddForce(new Vector2(-1000, 750));

            }
        }
    }
    /// <summary>
    /// Sets the velocity to the full charge vector every 0.1 s for at most 100 steps (10 s), which
    /// also sets vertical velocity to zero. A rightward charge stops once the monster is past its
    /// start x. A leftward charge stops once it is more than runDistance (35) left of the start.
    /// </summary>
    IEnumerator Charge(int direction)
    {
        anim.SetBool("Blinking", false);
        anim.SetBool("Resting", false);
        anim.SetBool("Charging", true);
        int speedIncreases = 100;
        if (direction > 0)
        {
            for (int i = 0; i < speedIncreases; i++)
            {
                GetComponent<Rigidbody2D>().velocity = chargeForce;
                GetComponent<Rigidbody2D>().AddForce(chargeForce);
                yield return new WaitForSeconds(0.1f);
                if (transform.position.x > startPosition.x)
                {
                    break;
                }
            }
        }
        else
        {
            for (int i = 0; i < speedIncreases; i++)
            {
                GetComponent<Rigidbody2D>().velocity = -chargeForce;
                GetComponent<Rigidbody2D>().AddForce(-chargeForce);
                yield return new WaitForSeconds(0.1f);
                if (transform.position.x < startPosition.x - runDistance)
                {
                    break;
                }
            }
        }
    }
    IEnumerator Rest()
    {
        anim.SetBool("Blinking", false);
        anim.SetBool("Charging", false);
        anim.SetBool("Resting", true);
        yield return new WaitForSeconds(restTime);
    }
    IEnumerator Blink()
    {
        anim.SetBool("Charging", false);
        anim.SetBool("Resting", false);
        anim.SetBool("Blinking", true);
        yield return new WaitForSeconds(blinkTime);
    }
    void ChangeDirection()
    {
        facingRight = !facingRight;
        Vector3 theScale = transform.localScale;
        theScale.x *= -1;
        transform.localScale = theScale;
    }
    /// <summary>
    /// Reports only the alive flag, which only a collision with spikes turns false.
    /// </summary>
    public bool isAlive()
    {
        return alive;
    }

}
