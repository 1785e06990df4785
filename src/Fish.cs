/*
 * Moves a collectible up and down around its spawn height and ties it to a three-switch puzzle. On
 * each frame it reads the icon index of the objects named SwitchLeft, SwitchMiddle and
 * SwitchRight. When they read 2, 1 and 4, it starts a one-time slide to the right. When the player
 * touches it, the player is told the fish was acquired, and the fish is moved far out of view.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Fish : MonoBehaviour {

    public Vector2 startPosition;
    public float travelRadius = 0.8f;
    public float moveSpeed = 0.02f;

    /// <summary>
    /// Records which way the bob is heading. Update reverses it only after the fish passes a limit,
    /// so the motion swings between start y minus and plus travelRadius.
    /// </summary>
    bool goingDown;
    Vector3 moveVelocity;
    GameObject switchLeft;
    GameObject switchMiddle;
    GameObject switchRight;
    /// <summary>
    /// The switch indices needed to solve the puzzle.
    /// </summary>
    int answerLeft = 2;
    int answerMiddle = 1;
    int answerRight = 4;

    bool revealed;
    public float maxRevealDistance = 10f;

    void Start () {
        startPosition = transform.position;
        moveVelocity = new Vector3(0f, moveSpeed, 0f);
        // Mirrors the sprite once at spawn.
        Vector3 theScale = transform.localScale;
        theScale.x *= -1;
        transform.localScale = theScale;
        switchLeft = GameObject.Find("SwitchLeft");
        switchMiddle = GameObject.Find("SwitchMiddle");
        switchRight = GameObject.Find("SwitchRight");
    }
	
	void Update () {
        if (goingDown)
        {
            if (transform.position.y < startPosition.y - travelRadius)
            {
                goingDown = false;
                moveSpeed = Mathf.Abs(moveSpeed);
            }
        }
        else
        {
            if (transform.position.y > startPosition.y + travelRadius)
            {
                goingDown = true;
                moveSpeed = -Mathf.Abs(moveSpeed);
            }
        }
        // The movement is a fixed amount per frame, not scaled by frame time. At 0.02 per frame
        // and 60 fps, that is about 1.2 units a second.
        moveVelocity.y = moveSpeed;
        transform.position += moveVelocity;

        //Solve the puzzle
        int left = switchLeft.GetComponent<Switch>().getIndex();
        int middle = switchMiddle.GetComponent<Switch>().getIndex();
        int right = switchRight.GetComponent<Switch>().getIndex();
        // The revealed flag makes the slide start only once, even though the switches are checked
        // on every frame.
        if (left == answerLeft && right == answerRight && middle == answerMiddle && !revealed)
        {
            StartCoroutine(Reveal());
            revealed = true;
        }
    }
    /// <summary>
    /// Moves the fish 0.1 units every 0.02 s until it is maxRevealDistance right of its start. With
    /// 10, that is 100 steps, about 2 s. Bobbing continues at the same time.
    /// </summary>
    IEnumerator Reveal()
    {
        while (transform.position.x < startPosition.x + maxRevealDistance)
        {
            transform.position = transform.position + new Vector3(.1f, 0f, 0f);
            yield return new WaitForSeconds(.02f);
        }
        yield return new WaitForSeconds(.01f);
    }
    
    public void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Player")
        {
            col.GetComponent<MovePlayer>().AquireFish() ;
            // The fish is moved 7000 units up instead of being destroyed, so its Update keeps
            // running.
            transform.position = startPosition + new Vector2(0f, 7000f);
        }
        
        
    }

    

}
