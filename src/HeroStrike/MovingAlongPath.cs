/*
 * Moves an object along a path of points set in the inspector, segment by segment. It can pause at
 * corners, turn to face each new segment and loop. In the editor it seeds the path with the
 * object's position and draws the path as gizmos. In play mode, Start builds an expanded point
 * list, and MovingRoutine walks it by calling Move for each segment and Rotate at corners. When a
 * pass ends, the routine either starts again or fires eventAtEnd.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using BaseFramework;

namespace HeroStrike {
    /// <summary>
    /// Unity cannot serialize a generic UnityEvent directly, so this subclass fixes the argument to
    /// a Vector3 and lets the event appear in the inspector.
    /// </summary>
    [System.Serializable]
    public class BeginEvent : UnityEvent<Vector3>
    {
    }
    /// <summary>
    /// Makes Start and Update run in the editor, so a new path gets its first point from the
    /// object's current position.
    /// </summary>
    [ExecuteInEditMode]
    public class MovingAlongPath : MonoBehaviour
    {
        [Space]
        public bool moveWhenStart;
        public bool closure = true;
        public bool loop = true;
        public bool localMovement;
        public bool reverse;
        public float speed = 3f;              // the speed at which the object moves
        public float rotationTime = 0.3f;     // the time to rotate between pairs of path points
        public float delayAtCorner = 0f;
        public bool rotateAtCorner;
        [Header("Points along Path")]
        public List<Vector3> points = new List<Vector3>();
        [Header("Event")]
        public UnityEvent eventAtEnd;

        /// <summary>
        /// The path used at runtime, built from points in Start. The authored list is left as it
        /// is, and the gizmos draw that.
        /// </summary>
        private List<Vector3> myPoints;
        private float tPos;
        private float tAngle;
        private Vector3 originalScale;
        private Vector3 originalRotation;

        private void Start()
        {
            if (!Application.isPlaying)
            {
                if (points.Count == 0)
                {
                    points.Add(localMovement ? transform.localPosition : transform.position);
                }
            }
            else
            {
                myPoints = new List<Vector3>(points);
                // Reverse goes out and back: A, B, C becomes A, B, C, B, A. It takes priority over
                // closure, which only appends the first point: A, B, C, A.
                if (reverse)
                {
                    if (points.Count >= 2)
                    {
                        for (int i = points.Count - 2; i >= 0; i--)
                        {
                            myPoints.Add(points[i]);
                        }
                    }
                }
                else if (closure && points.Count > 0)
                {
                    myPoints.Add(points[0]);
                }
                // Saved so a looping path without closure can undo any flips and turns before its
                // next pass.
                originalScale = transform.localScale;
                originalRotation = transform.eulerAngles;
                if (moveWhenStart)
                {
                    StartMove();
                }
            }
        }

        /// <summary>
        /// Only valid in play mode once Start has built myPoints. Call it from outside when
        /// moveWhenStart is off.
        /// </summary>
        public void StartMove()
        {
            StartCoroutine(MovingRoutine());
        }

        private void Update()
        {
            if (!Application.isPlaying)
            {
                if (points.Count == 0)
                {
                    points.Add(localMovement ? transform.localPosition : transform.position);
                }
            }
        }

        void OnDrawGizmosSelected()
        {
            Gizmos.color = Color.yellow;
            if (points.Count >= 2)
            {
                for (int i = 0; i < points.Count - 1; i++)
                {
                    if (!localMovement)
                    {
                        Gizmos.DrawLine(points[i], points[i + 1]);
                    }
                    else
                    {
                        // Local points are turned into world space through the parent, so this
                        // branch needs the object to have a parent.
                        Vector3 pos1 = transform.parent.TransformPoint(points[i]);
                        Vector3 pos2 = transform.parent.TransformPoint(points[i + 1]);
                        Gizmos.DrawLine(pos1, pos2);
                    }
                }
                if (!reverse && closure)
                {
                    if (!localMovement)
                    {
                        Gizmos.DrawLine(points[points.Count - 1], points[0]);
                    }
                    else
                    {
                        Vector3 pos1 = transform.parent.TransformPoint(points[points.Count - 1]);
                        Vector3 pos2 = transform.parent.TransformPoint(points[0]);
                        Gizmos.DrawLine(pos1, pos2);
                    }
                }
            }
        }

        IEnumerator Move(Vector3 pos1, Vector3 pos2, float speed)
        {
            // tPos is a field, not a local, so it carries the progress along the segment from
            // frame to frame.
            while (tPos < 1)
            {
                tPos += Time.deltaTime * speed / (pos2 - pos1).magnitude;
                // Vector3.Lerp clamps t to 1, so the last step lands exactly on pos2 even when
                // tPos goes past it.
                Vector3 newPosition = Vector3.Lerp(pos1, pos2, tPos);
                if (localMovement)
                {
                    transform.localPosition = newPosition;
                }
                else
                {
                    transform.position = newPosition;
                }
                yield return false;
            }
            // Resetting here lets the next segment start from its beginning.
            tPos = 0;
        }

        IEnumerator MovingRoutine()
        {
            int numPoint = myPoints.Count;
            for (int i = 0; i < numPoint - 1; i++)
            {
                // Turns before every segment except the first, by the angle between the incoming
                // and outgoing directions, and only then moves.
                if (rotateAtCorner && i > 0)
                {
                    float angle = MathUtil.CalculateAngleBetweenTwoVectors((myPoints[i] - myPoints[i - 1]), (myPoints[i + 1] - myPoints[i]));
                    yield return Rotate(transform.eulerAngles.z, angle);
                    Debug.Log("abc");
                }
                yield return Move(myPoints[i], myPoints[i + 1], speed);
                // The pause follows every segment, including the last one.
                yield return new WaitForSeconds(delayAtCorner);
            }
            if (loop)
            {
                if (rotateAtCorner)
                {
                    if (closure)
                    {
                        // With closure, the object turns from the last segment's direction to the
                        // first one's before the next pass. This needs at least two points.
                        float angle = MathUtil.CalculateAngleBetweenTwoVectors((myPoints[numPoint - 1] - myPoints[numPoint - 2]), (myPoints[1] - myPoints[0]));
                        yield return Rotate(transform.eulerAngles.z, angle);
                    }
                    else
                    {
                        // Without closure, the object's scale and rotation go back to their
                        // starting values, which undoes any flip made at a corner.
                        transform.localScale = originalScale;
                        transform.eulerAngles = originalRotation;
                    }
                }
                // Each pass ends by starting a fresh coroutine instead of looping in place.
                StartCoroutine(MovingRoutine());
            }
            else
            {
                if(eventAtEnd != null)
                {
                    eventAtEnd.Invoke();
                }
            }
        }

        IEnumerator Rotate(float startAngle, float angle)
        {
            // A 0° turn does nothing. A 180° turn mirrors the x scale at once instead of turning.
            // Any other angle is animated on the z axis.
            if(angle != 0 && angle != 180)
            {
                while (tAngle < 1)
                {
                    // Completes in rotationTime seconds: at 0.3 seconds and 60 frames per second,
                    // that is about 18 frames.
                    tAngle += Time.deltaTime / rotationTime;
                    float newAngle = Mathf.Lerp(startAngle, startAngle + angle, tAngle);
                    transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, newAngle);
                    yield return false;
                }
                // Reset so the next corner starts its turn from the beginning.
                tAngle = 0;
            }
            else if(angle == 180)
            {
                transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, transform.localScale.z);
            }
        }
    }
}
