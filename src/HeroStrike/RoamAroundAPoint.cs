/*
 * Once StartRoam is called, the object wanders around the spot where it stood, heading for one
 * random target at a time without end.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace HeroStrike
{
    public class RoamAroundAPoint : MonoBehaviour
    {

        public float roamSpeed;
        public float roamRadius;

        private Vector3 centerPos;


        void Start()
        {

		}



		/// <summary>
		/// Each call captures a new centre and starts one more roaming loop.
		/// </summary>
		public void StartRoam()
        {
            centerPos = this.transform.position;
            StartCoroutine(RoamAround());
        }

        IEnumerator RoamAround()
        {
            // insideUnitCircle gives an XY point, so targets keep the centre's z. Each frame moves
            // a roamSpeed × deltaTime fraction of the way, and within 0.3 units a new coroutine
            // picks the next target a frame later.
            Vector3 randomInCircle = Random.insideUnitCircle * roamRadius;
            Vector3 randomPosition = centerPos + randomInCircle;
            float distance = (transform.position - randomPosition).magnitude;
            while (distance > 0.3f) 
            {
                transform.position = Vector3.Lerp(transform.position, randomPosition, roamSpeed * Time.deltaTime);
                distance = (transform.position - randomPosition).magnitude;
                yield return false;
            }

            yield return false;
            StartCoroutine(RoamAround());


        }
        

        void Update()
        {

        }



    }
}
