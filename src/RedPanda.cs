/*
 * Keeps an object fixed at its spawn point until the object named "purple monster" reports it is
 * no longer alive. It then hands the object to the physics engine so it can fall. When the player
 * touches it, the player is told the monster was acquired, and the object is frozen and moved 1000
 * units up.
 */
using UnityEngine;

public class RedPanda : MonoBehaviour {

    bool bossIsDefeated;
    Vector2 startPosition;

	void Start () {
        startPosition = transform.position;
    }
	

	void Update () {
        // The check below assigns the result as well as testing it. Once the flag is true, the
        // early return skips the name lookup on every later frame.
        if (bossIsDefeated)
        {
            return;
        }else if (bossIsDefeated = !GameObject.Find("purple monster").GetComponent<PurpleMonster>().isAlive())
        {
            GetComponent<Rigidbody2D>().isKinematic = false;
        }
        else
        {
            // Resetting the position every frame keeps the object in place while the boss is
            // alive.
            transform.position = startPosition;
        }
	}

    public void OnCollisionEnter2D(Collision2D col)
    {
        if (col.collider.tag == "Player")
        {
            col.gameObject.GetComponent<MovePlayer>().AquireMonster();
            GetComponent<Rigidbody2D>().isKinematic = true;
            // Making the body kinematic first stops gravity from pulling it back down from its new
            // height.
            transform.position = startPosition + new Vector2(0f, 1000f);
        }
    }


}
