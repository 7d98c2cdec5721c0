/*
 * Hero projectile that rolls its own damage when given a bullet id and level. It reads the base
 * damage from the player manager, varies it by up to 10% either way and scales it by the skill
 * multiplier, then rolls for a critical hit. Explode adds a sound before the shared hit logic. The
 * shooter must set addedCriticalChance and xDamageSkill before SetBulletID, because the roll reads
 * them.
 */
using UnityEngine;

namespace HeroStrike
{
	public class MainCharBullet : CommonBullet, BaseFramework.IRecycle
	{
		[System.NonSerialized]
		public int currentBulletId;
		[System.NonSerialized]
		public int currentBulletLevel;
		[System.NonSerialized]
		public int addedCriticalChance;
		[System.NonSerialized]
		public float xDamageSkill = 1;

		private void Start() 
		{
		}

		private void Update () 
		{
		}

		public void SetBulletID(int id, int level)
		{
			currentBulletId = id;
			currentBulletLevel = level;

			// With level 0 the sprite index is id - 1, so id must then be at least 1.
			if (level != 0)
			{
				spriteRenderer.sprite = BaseFramework.Singleton<GameData>.GetInstance().bulletInformation.allBulletData.bulletSprites[id];
			}
			else
			{
				spriteRenderer.sprite = BaseFramework.Singleton<GameData>.GetInstance().bulletInformation.allBulletData.bulletSprites[id - 1];
			}

			//CalculateCurrentDamage and xDamageSkill
			float currentDamage = BaseFramework.Singleton<MyPlayerManager>.GetInstance().CalculateCurrentDamage();
			damage = Random.Range(0.9f * currentDamage, 1.1f * currentDamage);
			damage *= xDamageSkill;

			//Calculate critical chance
			int roll = Random.Range(0, 100);
			if (roll < BaseFramework.Singleton<MyPlayerManager>.GetInstance().criticalRate + addedCriticalChance)
			{
				isCritical = true;
				float xCritical = Random.Range(3.5f, 6.0f);
				damage *= xCritical;

				BaseFramework.Singleton<MyPlayerManager>.GetInstance().UpdateNumCriticalHits();
			}
			else
			{
				isCritical = false;
			}
		}

		public override void Explode(Collider2D coll)
		{
			if (BaseFramework.Singleton<SoundGame>.GetInstance().bulletExplode != null)
			{
				BaseFramework.Singleton<BaseFramework.SoundManager>.GetInstance().PlayClipAtPoint(BaseFramework.Singleton<SoundGame>.GetInstance().bulletExplode, this.transform.position, 0.3f);
			}
			base.Explode(coll);
		}

		public void Restart()
		{
			isCritical = false;
		}

		public void Shutdown()
		{
			
		}
	}
}
