/*
 * Holds an icon index from 0 to 4 that is shown by the animators of two child panels. Each time
 * its StatManager reports it dead, the index moves to the next icon and its health is restored, so
 * each hit turns the switch one step. Other objects read the current value through getIndex.
 */
using UnityEngine;

public class Switch : MonoBehaviour {

    int index;
    GameObject panelWall;
    GameObject panelFloor;
    StatManager statManager;
    int numberOfIcons = 5;
    float health = 1;

	void Start ()
    {
        panelWall = transform.Find("panel_wall").gameObject;
        panelFloor = transform.Find("panel_floor").gameObject;
        statManager = GetComponent<StatManager>();
        statManager.setHealth(health);
        statManager.flipOnDeath = false;
        // Random.value lies between 0 and 1 inclusive, so the start index is 1 to 4. It is 0 only
        // when the value is exactly 1, where 5 % 5 gives 0. For example, 0.6 gives 3.4, which
        // truncates to 3.
        index = (((int)(Random.value * 4 + 1)) % numberOfIcons);
        panelWall.GetComponent<Animator>().SetInteger("Index", index);
        panelFloor.GetComponent<Animator>().SetInteger("Index", index);
    }

    void Update()
    {
        if (!statManager.isAlive)
        {
            switchToNextIcon();
            // Restoring health after the advance means each hit moves the index only one step.
            statManager.setHealth(health);
        }
    }

    public void switchToNextIcon()
    {
        // The index wraps around, so from 4 the next index is 0.
        index = (index + 1) % numberOfIcons;
        panelWall.GetComponent<Animator>().SetInteger("Index", index);
        panelFloor.GetComponent<Animator>().SetInteger("Index", index);
    }
    public int getIndex()
    {
        return index;
    }
    
}
