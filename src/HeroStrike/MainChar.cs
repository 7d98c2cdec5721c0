/*
 * Hero shooter that spawns a MainCharBullet on each Fire and passes it the current skill bonuses,
 * so the bullet rolls its damage with them. Global events toggle those bonuses, auto-fire and the
 * coin-click mode. UsingSkill spawns a skill effect under a shared parent. Auto-fire is a
 * self-restarting coroutine that runs until EndAutoFire clears the flag and stops all coroutines.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using BaseFramework;

namespace HeroStrike
{
	public class MainChar : CommonCharacter
	{
		public float bulletSpeed;
		public List<GameObject> skillPrefabs;
		public GameObject allSkillEffects;
		private bool isAutoFire;
		private bool isCoinClick;

		//increase critical chance
		private int addedCriticalChance;
		//increase damage
		private float xDamageSkill;

		private void Awake()
		{
			base.Awake();
		}

		private void Start () 
		{
			base.Start();
			isAutoFire = false;
			// These are the neutral values; the skill events below switch them to 30 and 2 and
			// back.
			addedCriticalChance = 0;
			xDamageSkill = 1;

			//listen the event of using skill
			EventManager.StartListening("StartUsingSkill", UsingSkill);
			//listen the event of using autofire
			EventManager.StartListening("UsingAutoFire", AutoFire);
			//listen the event of using autofire item
			EventManager.StartListening("UsingAutoFireItem", AutoFire);
			//listen the event of ending autofire
			EventManager.StartListening("EndAutoFire", EndAutoFire);
			//listen the event of increasing critical chance
			EventManager.StartListening("IncreaseCriticalChance", IncreaseCriticalChance);
			//listen the event of normal critical chance
			EventManager.StartListening("NormalCriticalChance", NormalCriticalChance);
			//listen the event of increasing damage
			EventManager.StartListening("IncreaseDamage", IncreaseDamage);
			//listen the event of normal damage
			EventManager.StartListening("NormalDamage", NormalDamage);
			//listen the event of using coin click item
			EventManager.StartListening("UsingCoinClick", UsingCoinClick);
			//listen the event of ending conclick item
			EventManager.StartListening("EndCoinClick", EndCoinClick);
		}

		public override void Fire()
		{
			int id = Singleton<MyPlayerManager>.GetInstance().currentBulletId;
			int level = Singleton<MyPlayerManager>.GetInstance().currentBulletLevel;

			//play the fire animation
			animator.SetTrigger("fire");

			// The bonuses are copied onto the bullet before SetBulletID, because that call rolls
			// damage and critical chance from them; values set afterwards would not affect this
			// shot.
			GameObject bulletObject = GameObjectUtil.Instantiate(bullet, this.transform.position, null);
			bulletObject.GetComponent<MainCharBullet>().addedCriticalChance = addedCriticalChance;
			bulletObject.GetComponent<MainCharBullet>().xDamageSkill = xDamageSkill;
			bulletObject.GetComponent<MainCharBullet>().SetBulletID(id, level);
			bulletObject.GetComponent<MainCharBullet>().SetBulletSpeed(bulletSpeed);

			// In coin-click mode every shot also asks each listening monster to drop a coin at its
			// position.
			if (isCoinClick)
			{
				EventManager.TriggerEvent("CoinClickMonster", null);
			}
		}

		public void UsingSkill(EventInfo info)
		{
			int id;
			// A missing key leaves id at 0, which selects the first skill prefab; the id must be a
			// valid index into skillPrefabs.
			info.eventInteger.TryGetValue("id", out id);

			//generate new skill effect
			if (skillPrefabs[id] != null)
			{
				GameObject skillEffect = GameObjectUtil.Instantiate(skillPrefabs[id], Vector3.zero, null);
				//set the parent of new skill effect
				skillEffect.transform.SetParent(allSkillEffects.transform, false);
				skillEffect.transform.position = this.transform.position;
				//pass the id of skill to skill effect
				skillEffect.GetComponent<SkillEffect>().id = id;
			}
		}

		private void AutoFire(EventInfo info)
		{
			// Every AutoFire event starts its own coroutine chain, so two events before
			// EndAutoFire give two chains firing side by side.
			isAutoFire = true;
			StartCoroutine(FireContinuosly());
		}

		//autofire continuosly
		private IEnumerator FireContinuosly()
		{
			// Each pass fires once, waits 0.05 seconds and starts a fresh copy of itself, giving
			// about 20 shots a second while isAutoFire stays true.
			if (isAutoFire)
			{
				Fire();
				yield return new WaitForSeconds(0.05f);
				StartCoroutine(FireContinuosly());
			}
		}

		private void EndAutoFire(EventInfo info)
		{
			isAutoFire = false;
			StopAllCoroutines();
		}

		private void IncreaseCriticalChance(EventInfo info)
		{
			addedCriticalChance = 30;
		}

		private void NormalCriticalChance(EventInfo info)
		{
			addedCriticalChance = 0;
		}

		private void IncreaseDamage(EventInfo info)
		{
			xDamageSkill = 2;
		}

		private void NormalDamage(EventInfo info)
		{
			xDamageSkill = 1;
		}

		private void UsingCoinClick(EventInfo info)
		{
			isCoinClick = true;
		}

		private void EndCoinClick(EventInfo info)
		{
			isCoinClick = false;
		}
	}
}
