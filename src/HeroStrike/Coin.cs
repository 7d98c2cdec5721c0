/*
 * Coin that waits a random 0.3 to 0.5 seconds, then flies through MoveToTarget to the object named
 * "MainChar". It plays a pickup sound unless VungleIsPlaying reports true, then removes itself and
 * spawns a pickup effect at its last position. Restart runs the same sequence again when the
 * object is reused.
 */
using UnityEngine;
using System.Collections;
using System;

namespace HeroStrike
{
	public class Coin : MonoBehaviour, BaseFramework.IRecycle 
	{
		public GameObject coinEffect;
		private MoveToTarget moveToTargetComponent;

		private void Awake()
		{
			moveToTargetComponent = GetComponent<MoveToTarget>();
			// The target is looked up only once, on Awake, so an object with that exact name must
			// exist before any coin is created.
			moveToTargetComponent.target = GameObject.Find("MainChar");
		}

		private void Start()
		{
			StartCoroutine(WaitForMovingToTarget());
		}

		//move to main character
		private IEnumerator WaitForMovingToTarget()
		{
			yield return new WaitForSeconds(UnityEngine.Random.Range(0.3f, 0.5f));

			//after moving to main Character, destroy itself.
			yield return moveToTargetComponent.StartMoveToTarget();
			//play sound of collecting coin
			if (BaseFramework.Singleton<SoundGame>.GetInstance().coinSound != null && (!VungelSdkScript.vungel.VungleIsPlaying))
			{
				BaseFramework.Singleton<BaseFramework.SoundManager>.GetInstance().PlayClipAtPoint(BaseFramework.Singleton<SoundGame>.GetInstance().coinSound, this.transform.position, 0.3f);
			}
			BaseFramework.GameObjectUtil.Destroy(this.gameObject);
			//generate clicked coin effect
			BaseFramework.GameObjectUtil.Instantiate(coinEffect, this.transform.position, null);
		}

		public void Restart()
		{
			StartCoroutine(WaitForMovingToTarget());
		}

		public void Shutdown()
		{
		}

		private void Update()
		{
		}
	}
}
