/*
 * Turns this object by minus one degree about its z axis every 0.05 seconds, using a coroutine
 * started once in Start.
 */
using UnityEngine;
using System.Collections;

public class RotationBall : MonoBehaviour {

	void Start () {
       StartCoroutine( RotateBall());
	}
	
	void Update () {
	}

    IEnumerator RotateBall()
    {
        while (true)
        {
            yield return new WaitForSeconds(0.05f);
            transform.Rotate(-Vector3.forward);
        }
    }
}
