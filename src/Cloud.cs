/*
 * A component whose Start and Update are empty, so it adds no behaviour.
 */
using UnityEngine;

public class Cloud : MonoBehaviour {

	void Start () {

    }
	
	void Update ()
    {

    }
}
