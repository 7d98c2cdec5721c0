/*
 * Helper shooter whose damage, attack interval and bullet speed come from its data entry at index
 * id for its level. Start reads that entry, applies the interval and listens for upgrade and
 * attack-speed boost events. Fire spawns a MercenaryBullet one unit above the helper, using the
 * entry's sprite and explosion and the cached damage. The boost divides the interval by four and
 * is remembered, so an upgrade keeps it. id and level must be set before Start runs.
 */
using UnityEngine;

namespace HeroStrike
{
	public class Mercenary : CommonCharacter 
	{
		[System.NonSerialized]
		public int id;
		[System.NonSerialized]
		public int level;

		private float currentDamage;
		private float currentSecondsPerAttack;
		private float currentBulletSpeed;
		private MercenaryItem mercenaryInfo;

		private bool isIncreasedASBySkill;

		private void Awake()
		{
			base.Awake();
		}

		private void Start()
		{
			base.Start();

			isIncreasedASBySkill = false;
			mercenaryInfo = BaseFramework.Singleton<GameData>.GetInstance().mercenaryInformation.items[id];

			BaseFramework.EventManager.StartListening("UpgradeMercenary", UpgradeLevel);
			mercenaryInfo.CalculateAllIndexes(level, out currentDamage, out currentSecondsPerAttack, out currentBulletSpeed);
			SetAttackSpeed(currentSecondsPerAttack);
			BaseFramework.EventManager.StartListening("IncreaseMercenaryAS", IncreaseMercenaryAS);
			BaseFramework.EventManager.StartListening("NormalMercenaryAS", NormalMercenaryAS);
		}

		public override void Fire()
		{
			//play the fire animation
			animator.SetTrigger("fire");

			GameObject newBullet = BaseFramework.GameObjectUtil.Instantiate(bullet, this.transform.position + new Vector3(0,1,0), null);
			newBullet.GetComponent<MercenaryBullet>().SetBulletSpeed(currentBulletSpeed);
			newBullet.GetComponent<MercenaryBullet>().SetSprite(mercenaryInfo.bullet);
			newBullet.GetComponent<MercenaryBullet>().bulletExplosion = mercenaryInfo.explosion;
			newBullet.GetComponent<MercenaryBullet>().SetDamage(currentDamage);
		}

		public void SetAnimatorController(RuntimeAnimatorController animatorController)
		{
			animator.runtimeAnimatorController = animatorController;
		}

		//increase level
		private void UpgradeLevel(BaseFramework.EventInfo info)
		{
			// Missing keys leave _id and _level at 0.
			int _id;
			info.eventInteger.TryGetValue("id", out _id);
			int _level;
			info.eventInteger.TryGetValue("level", out _level);

			// Every helper recomputes on any upgrade event, but only the one whose id matches
			// takes the new level; the others recompute with their current level.
			if (id == _id)
			{
				level = _level;
			}

			mercenaryInfo.CalculateAllIndexes(level, out currentDamage, out currentSecondsPerAttack, out currentBulletSpeed);

			if (isIncreasedASBySkill)
			{
				// For example, a 2-second interval becomes 0.5 seconds while the boost is on.
				SetAttackSpeed(currentSecondsPerAttack / 4.0f);
			}
			else
			{
				SetAttackSpeed(currentSecondsPerAttack);
			}
		}

		//increase AS
		private void IncreaseMercenaryAS(BaseFramework.EventInfo info)
		{
			isIncreasedASBySkill = true;
			SetAttackSpeed(currentSecondsPerAttack / 4.0f);
		}

		private void NormalMercenaryAS(BaseFramework.EventInfo info)
		{
			isIncreasedASBySkill = false;
			SetAttackSpeed(currentSecondsPerAttack);
		}
	}
}
