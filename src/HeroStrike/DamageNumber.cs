/*
 * Floating damage label that rises one unit straight up from its spawn point through
 * AnimationUtil.MovePosition and then removes itself; Restart replays the rise when the object is
 * reused.
 */
using UnityEngine;
using System.Collections;

namespace HeroStrike
{
	public class DamageNumber : MonoBehaviour, BaseFramework.IRecycle 
	{
		private BaseFramework.AnimationUtil animationUtil;

		private void Awake()
		{
			animationUtil = GetComponent<BaseFramework.AnimationUtil>();
		}

		private void Start()
		{
			StartCoroutine(Fly());
		}

		private IEnumerator Fly()
		{
			Vector3 startPos = this.transform.position;
			Vector3 finishPos = this.transform.position + new Vector3(0,1,0);
			yield return animationUtil.MovePosition(startPos, finishPos, false);
			BaseFramework.GameObjectUtil.Destroy(this.gameObject);
		}

		public void Restart()
		{
			StartCoroutine(Fly());
		}

		public void Shutdown()
		{
		}

		private void Update()
		{
		}
	}
}
