/*
 * Fairy target whose Explode counts the kill in the player stats, spawns an explosion, raises
 * "FairyKilled", plays the fairy sound if one is set and removes the object.
 */
using UnityEngine;

namespace HeroStrike
{
	public class Fairy : MonoBehaviour 
	{
		public GameObject fairyExplosion;

		private void Start() 
		{
		}

		private void Update () 
		{
		}

		//explode
		public void Explode()
		{
			BaseFramework.Singleton<MyPlayerManager>.GetInstance().UpdateNumEarnFairy();
			BaseFramework.GameObjectUtil.Instantiate(fairyExplosion, this.transform.position, null);
			BaseFramework.EventManager.TriggerEvent("FairyKilled", null);

			if (BaseFramework.Singleton<SoundGame>.GetInstance().fairy != null)
			{
				BaseFramework.Singleton<BaseFramework.SoundManager>.GetInstance().PlayClipAtPoint(BaseFramework.Singleton<SoundGame>.GetInstance().fairy, this.transform.position);
			}
			BaseFramework.GameObjectUtil.Destroy(this.gameObject);
		}
	}
}
