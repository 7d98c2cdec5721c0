/*
 * Moves the object back and forth between random points on the segment from point1 to point2 at
 * roamSpeed, pausing for delay after each move, until StopRoam is called.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace HeroStrike {

public class RoamBetween2Points : MonoBehaviour
{
    public Vector3 point1;
    public Vector3 point2;
    public float delay;
    public float roamSpeed;

    private Vector3 normalDistanceVector;
    private float magnitude;


    // Start is called before the first frame update
    void Start()
    {
        // Computed in Start. If StartRoam runs before Start, both are zero and every target is
        // point1.
        normalDistanceVector = (point2 - point1).normalized;
        magnitude = (point2 - point1).magnitude;
    }

    public void StartRoam()
    {
        StartCoroutine(Roam());
    }

    public void StopRoam()
    {
        StopAllCoroutines();
    }

    IEnumerator Roam()
    {
        // For point1 (0,0,0) and point2 (4,0,0), magnitude is 4, so the target is some x from 0 to
        // 4 on that line.
        Vector3 randomPoint = point1 + normalDistanceVector * UnityEngine.Random.Range(0.0f, magnitude);
        float distance = (randomPoint - transform.position).magnitude;

        Vector3 startPosition = transform.position;
        float tPos = 0;
        while (tPos < 1) {
            // Dividing by distance keeps the speed constant: for a distance of 2 and roamSpeed 1,
            // tPos reaches 1 after about 2 seconds.
            tPos += roamSpeed * Time.deltaTime / distance;
            transform.position = Vector3.Lerp(startPosition, randomPoint, tPos);
            yield return false;
        }

        yield return new WaitForSeconds(delay);
        // Each trip starts the next in a new coroutine; StopAllCoroutines in StopRoam stops the
        // current one and ends the chain.
        StartCoroutine(Roam());
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}

}
