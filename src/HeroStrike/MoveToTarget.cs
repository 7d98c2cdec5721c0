/*
 * Moves the object from where it is to a target over a coroutine, which the caller must start with
 * StartCoroutine. The end point is the target's position at the start, or a random point near it,
 * so the path does not follow a target that moves later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace HeroStrike
{
    public class MoveToTarget : MonoBehaviour
    {
        public GameObject target;
        public float speed;
        public bool moveExactlyToTarget;

        private float tPos;
        private bool isFinish;

        private void Start()
        {
            isFinish = false;
        }

        public IEnumerator StartMoveToTarget()
        {
            Vector3 startPoint = transform.position;
            Vector3 endPoint;
            if (moveExactlyToTarget)
            {
                endPoint = target.transform.position;
            }
            else
            {
                // Adds a random offset of up to 0.5 units on the x/y plane around the target.
                endPoint = (Vector3)(Random.insideUnitCircle * 0.5f) + target.transform.position;
            }
            tPos = 0f;
            isFinish = false;
            while (tPos < 1)
            {
                // Each frame adds the fraction of the distance covered, which keeps the speed
                // constant. At a distance of 4 and a speed of 2, the move takes 2 seconds.
                tPos += Time.deltaTime * speed / (endPoint - startPoint).magnitude;
                Vector3 newPosition = Vector3.Lerp(startPoint, endPoint, tPos);

                transform.position = newPosition;

                yield return false;
            }
            isFinish = true;
        }


    }
}
