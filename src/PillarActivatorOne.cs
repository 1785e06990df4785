/*
 * Acts as a one-hit trigger for the object named "rising_pillar1". Each time its StatManager
 * reports it dead, it restores its health, drops itself 2 units and raises the pillar 2.5 units. A
 * coroutine then lowers the pillar 0.5 units every 0.1 s until it is back at or below its start
 * height, then returns the activator to its place.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PillarActivatorOne : MonoBehaviour {

    StatManager statManager;
    Transform pillar;
    Vector2 pillarStartPosition;
    Vector2 startPosition;
    float health = 1;

	void Start () {
        statManager = GetComponent<StatManager>();
        statManager.setHealth(health);
        statManager.flipOnDeath = false;
        pillar = GameObject.Find("rising_pillar1").transform;
        pillarStartPosition = pillar.position;
        startPosition = transform.position;
    }


    void Update () {
        if (!statManager.isAlive)
        {
            // Restoring health at once means one hit triggers this only once. Another hit during
            // the rise raises the pillar again and starts a second lowering coroutine.
            statManager.setHealth(health);
            transform.Translate(0, -2, 0);
            pillar.Translate(0f, 2.5f, 0f);
            StartCoroutine(ResetPillar());
        }
        
	}

    IEnumerator ResetPillar()
    {
        while (pillar.position.y > pillarStartPosition.y)
        {
            pillar.Translate(0, -0.5f, 0);
            yield return new WaitForSeconds(0.1f);
        }
        yield return new WaitForSeconds(0.1f);
        transform.position = startPosition;

    }
}
