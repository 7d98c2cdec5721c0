/*
 * Drives one monster on screen. On Awake it finds shared UI objects by name. Start fills the
 * health bar and name label, sets up a 30-second countdown for bosses and rare monsters, and
 * subscribes to hit, pause, resume, refight and coin-click events. Hit events carry no target, so
 * every listening monster takes the damage, and hero shots also show a floating number. Zero
 * health raises "MonsterDead" once, while a timed monster whose countdown falls below zero raises
 * "BossFailed" or "RareFailed" instead; either ending destroys the object.
 */
using UnityEngine;
using UnityEngine.UI;

namespace HeroStrike
{
	public class Monster : MonoBehaviour 
	{
		#region Define variables
		public int id;
		public string name;
		public float blood;
		public int level;
		public bool isBoss;
		public bool isRare;
		public GameObject damageNumberPrefab;

		private float currentTime;
		private GameObject monsterBloodSlider;
		private GameObject monsterNameSlider;
		private GameObject monsterTimeSlider;
		private GameObject allDamageNumbers;
		private GameObject monsterTimeGround;
		private GameObject monsterTimeRed;
		private RoamBetween2Points roamBetween2Points;
		private float originalY;
		private float currentBlood;
		private bool isStop;
		private bool isDead;
		/// <summary>
		/// Countdown length in seconds for boss and rare monsters.
		/// </summary>
		private float time = 30;

		#endregion

		#region Define Unity's events

		private void Awake()
		{
			//Find objects which are used to show status of monster.
			monsterTimeSlider = GameObject.Find("MonsterTimeSlider");
			// These objects must be siblings of MonsterTimeSlider. Transform.Find returns null for
			// a missing name, and reading .gameObject from that null then throws.
			monsterTimeGround = monsterTimeSlider.transform.parent.Find("MonsterTimeGround").gameObject;
			monsterTimeRed = monsterTimeSlider.transform.parent.Find("MonsterTimeRed").gameObject;
			monsterBloodSlider = GameObject.Find("MonsterBloodSlider");
			monsterNameSlider = GameObject.Find("MonsterNameSlider");
			allDamageNumbers = GameObject.Find("AllDamageNumbers");

			roamBetween2Points = GetComponent<RoamBetween2Points>();
		}

		private void Start() 
		{
			#region init all the variables
			isStop = false;
			isDead = false;

			currentBlood = blood;
			// This is always 1 here because currentBlood was just set to blood; blood must be
			// non-zero, since 0/0 gives NaN.
			monsterBloodSlider.GetComponent<Slider>().value = currentBlood / blood;

			monsterNameSlider.GetComponent<Text>().supportRichText = true;
			if (isBoss)
			{
				// Rich-text tags colour the prefix: a level 12 boss reads "Boss Lv.12" followed by
				// its name, with "Boss" in red and the level in yellow.
				monsterNameSlider.GetComponent<Text>().text = "<color=red>Boss </color><color=#FFCE00FF>Lv." + level + "</color> " + name;
			}
			else
			{
				monsterNameSlider.GetComponent<Text>().text = "<color=#FFCE00FF>Lv." + level + "</color> " + name;
			}

			if (isBoss || isRare)
			{
				currentTime = time;
				monsterTimeSlider.GetComponent<Text>().text = currentTime.ToString("F1");

				monsterTimeGround.SetActive(true);
				monsterTimeRed.SetActive(false);
			}
			else
			{
				monsterTimeSlider.GetComponent<Text>().text = string.Empty;

				monsterTimeGround.SetActive(false);
				monsterTimeRed.SetActive(false);
			}

			originalY = this.transform.position.y;
			roamBetween2Points.StartRoam();
			#endregion

			#region listen the event: hitBullet,pauseAnimation,resumeAnimation,refightingWithBoss
			//listen the event of hitting bullet
			BaseFramework.EventManager.StartListening("HitBullet", BeHitted);
			//listen the event continuosly for laser
			BaseFramework.EventManager.StartListening("HitContinuosly", BeHitted);
			//listen the event of pausing animation
			BaseFramework.EventManager.StartListening("PauseAnimation", Pause);
			//listen the event of resuming animation
			BaseFramework.EventManager.StartListening("ResumeAnimation", Resume);
			//listen the event of refighting with boss
			BaseFramework.EventManager.StartListening("RefightingWithBoss", ForceDead);
			//listen the event of coin clicking
			BaseFramework.EventManager.StartListening("CoinClickMonster", CallForGenerateCoin);
			#endregion
		}

		private void Update () 
		{
			// Pausing freezes the countdown as well as the animation.
			if (!isStop)
			{
				//update the boss's timer
				if (isBoss || isRare)
				{
					currentTime -= Time.deltaTime;
					monsterTimeSlider.GetComponent<Text>().text = currentTime.ToString("F1");

					monsterTimeGround.SetActive(true);
					monsterTimeRed.SetActive(false);
					// In the last five seconds the red overlay blinks, because (currentTime*10)
					// mod 5 repeats every 0.5 seconds. At 4.37 s the value is 3.7, so red shows;
					// at 4.25 s it is 2.5, so red is off. That makes red visible for about 0.2 s
					// of every 0.5 s.
					if (currentTime <= 5)
					{
						float fmod = (currentTime * 10.0f) % 5.0f;
						if (fmod > 3)
						{
							monsterTimeRed.SetActive(true);
						}
						else if (fmod < 3)
						{
							monsterTimeRed.SetActive(false);
						}
					}

					//as time runs out and fighting with boss failed
					if (currentTime < 0)
					{
						monsterTimeGround.SetActive(false);
						monsterTimeRed.SetActive(false);

						if (isBoss)
						{
							BossFailed();
						}
						else if (isRare)
						{
							RareFailed();
						}
					}
				}
			}
		}

		private void OnDestroy()
		{
			// Takes off the listeners Start added, so destroyed monsters do not pile up on the events.
			BaseFramework.EventManager.StopListening("HitBullet", BeHitted);
			BaseFramework.EventManager.StopListening("HitContinuosly", BeHitted);
			BaseFramework.EventManager.StopListening("PauseAnimation", Pause);
			BaseFramework.EventManager.StopListening("ResumeAnimation", Resume);
			BaseFramework.EventManager.StopListening("RefightingWithBoss", ForceDead);
			BaseFramework.EventManager.StopListening("CoinClickMonster", CallForGenerateCoin);
		}

		#endregion

		#region Define methods

		//hitted by bullet
		private void BeHitted(BaseFramework.EventInfo info)
		{
			float damage;
			Vector3 bulletPos;
			bool isMainCharBullet = false;
			bool isCritical;

			// Missing keys leave zero damage, a zero position and false flags, so such an event
			// only refreshes the bar.
			info.eventFloat.TryGetValue("damage", out damage);
			info.eventVector3.TryGetValue("position", out bulletPos);
			info.eventBool.TryGetValue("isMainCharBullet", out isMainCharBullet);
			info.eventBool.TryGetValue("isCritical", out isCritical);

			// Health may drop below zero; the Slider clamps the resulting negative ratio to its
			// minimum.
			currentBlood -= damage;

			//generate a text to show how many damages of hitting bullet.
			if (isMainCharBullet)
			{
				GenerateDamageNumber(damage, bulletPos, isCritical);
			}
				
			// isDead keeps later hits, which can still arrive before the object is gone, from
			// raising MonsterDead a second time.
			if (currentBlood <= 0 && !isDead)
			{
				Dead();
			}

			monsterBloodSlider.GetComponent<Slider>().value = currentBlood / blood;
		}

		private void GenerateDamageNumber(float damage, Vector3 position, bool isCritical)
		{
			GameObject damageNumber = BaseFramework.GameObjectUtil.Instantiate(damageNumberPrefab, position, null);
			// With worldPositionStays false the parenting keeps local values, so the world
			// position is set again to put the number at the hit point.
			damageNumber.transform.SetParent(allDamageNumbers.transform, false);
			damageNumber.transform.position = position;
			//change Damage into string and round it
			damageNumber.GetComponent<Text>().text = Mathf.Round(damage).ToString();
			//if it is critical, change the color and fontsize of text.
			if (isCritical)
			{
				damageNumber.GetComponent<Text>().color = Color.red;
				damageNumber.GetComponent<Text>().fontSize = 70;
			}
			else
			{
				damageNumber.GetComponent<Text>().color = Color.white;
				damageNumber.GetComponent<Text>().fontSize = 40;
			}
		}

		//dead
		private void Dead()
		{
			isDead = true;

			//play boss dead sound
			if (isBoss)
			{
				if (BaseFramework.Singleton<SoundGame>.GetInstance().bossDead != null)
				{
					BaseFramework.Singleton<BaseFramework.SoundManager>.GetInstance().PlayClipAtPoint(BaseFramework.Singleton<SoundGame>.GetInstance().bossDead, Vector3.zero);
				}
				BaseFramework.Singleton<MyPlayerManager>.GetInstance().SetBossFailed(false);
			}

			//trigger the event of monsterDead
			BaseFramework.EventInfo info = new BaseFramework.EventInfo();
			info.eventInteger.Add("id", id);
			info.eventVector3.Add("position", this.transform.position);
			info.eventBool.Add("isBoss", isBoss);
			info.eventBool.Add("isRare", isRare);
			// The remaining countdown is sent with the event; for ordinary monsters it is the
			// default 0, because it is never set.
			info.eventFloat.Add("time", currentTime);
			BaseFramework.EventManager.TriggerEvent("MonsterDead", info);

			BaseFramework.GameObjectUtil.Destroy(this.gameObject);
		}

		private void ForceDead(BaseFramework.EventInfo info)
		{
			// Removes the monster without raising MonsterDead, so that event's listeners are not
			// told.
			BaseFramework.GameObjectUtil.Destroy(this.gameObject);
		}

		//fail with boss
		private void BossFailed()
		{
			//trigger the event of bossFailed
			BaseFramework.EventManager.TriggerEvent("BossFailed", null);
			BaseFramework.GameObjectUtil.Destroy(this.gameObject);
		}

		//fail with rare
		private void RareFailed()
		{
			//trigger the event of rareFailed
			BaseFramework.EventManager.TriggerEvent("RareFailed", null);
			BaseFramework.GameObjectUtil.Destroy(this.gameObject);
		}

		//pause
		private void Pause(BaseFramework.EventInfo info)
		{
			isStop = true;
			this.GetComponent<Animator>().enabled = false;
			// Greys the sprite to 40% brightness while paused; Resume restores full white.
			this.GetComponent<SpriteRenderer>().color = new Color(0.4f, 0.4f, 0.4f);

			roamBetween2Points.StopRoam();
		}

		//resume
		private void Resume(BaseFramework.EventInfo info)
		{
			if (isStop)
			{
				isStop = false;
				this.GetComponent<Animator>().enabled = true;
				this.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1);

				roamBetween2Points.StartRoam();
			}
		}

		//send a event to call for generating coin which is caused from coin click item
		private void CallForGenerateCoin(BaseFramework.EventInfo info)
		{
			BaseFramework.EventInfo newInfo = new BaseFramework.EventInfo();
			newInfo.eventVector3.Add("position", this.transform.position);
			// Re-broadcasts this monster's position as "CoinClick"; MainChar raises
			// "CoinClickMonster" on each shot in coin-click mode.
			BaseFramework.EventManager.TriggerEvent("CoinClick", newInfo);
		}
		#endregion
	}
}
