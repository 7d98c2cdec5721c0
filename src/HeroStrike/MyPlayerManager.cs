/*
 * Holds the player's saved progress as a singleton. Initialize loads every value from PlayerPrefs,
 * using new-player defaults where nothing is saved, and then rebuilds the current stage's monster
 * data and health. Each mutator writes its own key back at once and usually fires an EventManager
 * event so listeners refresh. Level flow runs through NextLevel: waves 1 to 9 are normal, wave 10
 * is the boss, and passing it moves on to the next stage. The currency, upgrade and achievement
 * fields set here are the same ones the Check…Noti methods read to decide the red-dot hints.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using BaseFramework;


namespace HeroStrike
{
    /// <summary>
    /// 游戏中保存玩家进度的单例模式类
    /// </summary>
    public class MyPlayerManager : Singleton<MyPlayerManager>
    {
        /// <summary>
        /// 当前关卡
        /// </summary>
        public int currentStage;
        /// <summary>
        /// Wave inside the stage, from 1 to 10; 10 is the boss wave, and NextLevel rolls 11 over
        /// into wave 1 of the next stage.
        /// </summary>
        public int currentLevel;

        /// <summary>
        /// 当前子弹的类型编号，0-9
        /// </summary>
        public int currentBulletId;
        /// <summary>
        /// 当前子弹等级，0-9
        /// </summary>
        public int currentBulletLevel;

        /// <summary>
        /// 拥有的金币------------------Float
        /// </summary>
		public float coinFloat;

        /// <summary>
        /// 拥有的钻石------------------Float
        /// </summary>
		public float diamond;

        /// <summary>
        /// 标记游戏是否需要进行重置
        /// </summary>
        public bool GameIsWillReset;

        /// <summary>
        /// 使用的技能
        /// </summary>
        public int[] usingSkills;
        /// <summary>
        /// 技能的等级
        /// </summary>
        public int[] skillLevels;
        /// <summary>
        /// 技能回复时间
        /// </summary>
        public string[] skillDeadlines;

        /// <summary>
        /// 英雄的数组
        /// </summary>
        public int[] mercenaryLevels;

        /// <summary>
        /// 成就对应的完成次数
        /// </summary>
        public int[] questCompleted;

        /// <summary>
        /// 先前的boss状态
        /// </summary>
        public int isBossFailed;

        /// <summary>
        /// 是否连接Facebook
        /// </summary>
        public int linkFacebook;
        /// <summary>
        /// 是否分享Twitter
        /// </summary>
        public int shareTwitter;

        /// <summary>
        /// Short date string (DateTime "d" format) of the day that timePlayInDay belongs to; a
        /// different string means a new day has started.
        /// </summary>
        public string lastDateDay;
        /// <summary>
        /// 每日游玩时间统计
        /// </summary>
        public float timePlayInDay;
        /// <summary>
        /// 击杀怪兽总数
        /// </summary>
        public float monsterKills;
        /// <summary>
        /// 清除关卡总数
        /// </summary>
        public float clearedStages;
        /// <summary>
        /// 赚到金币总数
        /// </summary>
        public float earnGold;
        /// <summary>
        /// 击杀Boss总数
        /// </summary>
        public float bossKills;
        /// <summary>
        /// 使用的自由魔法次数
        /// </summary>
        public float useEnergyWaves;
        /// <summary>
        /// 触发暴击子弹命中总数
        /// </summary>
        public float numCriticalHits;
        /// <summary>
        /// 出现小精灵总数
        /// </summary>
        public float numEarnFairy;
        /// <summary>
        /// 佣兵升级总级数
        /// </summary>
        public float totalMercenaryLevels;
        public int IsWatched;
        /// <summary>
        /// 是否购买自动点击
        /// </summary>
        public int hasBuyAutoClick;
        /// <summary>
        /// 是否购买重置冷却时间
        /// </summary>
        public int hasBuyResetSkillCountdown;

        /// <summary>
        /// 出金币暴击的概率
        /// </summary>
        public float jackpotRate;

        /// <summary>
        /// 暴击概率
        /// </summary>
        public float criticalRate;
        /// <summary>
        /// 稀有怪出现概率
        /// </summary>
        public float rareMonsterRate;
        /// <summary>
        /// 小精灵出现概率
        /// </summary>
        public float fairyAppearanceRate;
        /// <summary>
        /// 离线奖励时间记录
        /// </summary>
        public string lastTimeGetReward;
        /// <summary>
        /// 记录上次点领取奖励能获得多少奖励
        /// </summary>
        public int lastCurrentStageGetReward;

        //怪物参数相关
        /// <summary>
        /// 当前关卡的怪物信息
        /// </summary>
        public StageMonsters currentStageMonsters;
        /// <summary>
        /// 当前阶段的mob血量
        /// </summary>
        public float currentNormalBlood;
        /// <summary>
        /// 当前阶段的boss血量
        /// </summary>
        public float currentBossBlood;


        /// <summary>
        /// Public entry that reruns Initialize, so every field matches whatever PlayerPrefs holds
        /// at that moment.
        /// </summary>
        public void ResetInit()
        {
            Initialize();
        }

		/// <summary>
		/// The defaults here define a new player: stage 1, wave 1, bullet 0 at level 1, 10000
		/// coins, 20 diamonds, six skill slots, 24 mercenaries and 12 quests.
		/// </summary>
		protected override void Initialize ()
        {
            //获取之前boss状态
            isBossFailed = PlayerPrefs.GetInt("bossFailed", 0);

            currentStage = PlayerPrefs.GetInt("currentStage", 1);
            currentLevel = PlayerPrefs.GetInt("currentLevel", 1);
            
            currentBulletId = PlayerPrefs.GetInt("bulletID", 0);
            currentBulletLevel = PlayerPrefs.GetInt("bulletLevel", 1);

            coinFloat = PlayerPrefs.GetFloat("coinFloat", 10000f);

            //获取技能
            usingSkills = PlayerPrefsX.GetIntArray("usingSkills", 0, 6);
            skillLevels = PlayerPrefsX.GetIntArray("skillLevels", 0, 6);
            skillDeadlines = PlayerPrefsX.GetStringArray("skillDeadlines", string.Empty,6);

            //佣兵部分
            mercenaryLevels = PlayerPrefsX.GetIntArray("mercenaryLevels", 0, 24);
            // The first mercenary always counts as owned at level 1, so GetNewestMercenary finds
            // at least index 0.
            if (mercenaryLevels[0] == 0)
            {
                mercenaryLevels[0] = 1;
            }

            questCompleted = PlayerPrefsX.GetIntArray("questCompleted", 0, 12);

            diamond = PlayerPrefs.GetFloat("diamond", 20f);

			// The diamond labels are refreshed only when the main canvas text exists;
			// UpdateDiamond and AddDiamond write them without this check.
			if(UI_MainCanvas.manager.DiamondText != null)
			{
				UI_MainCanvas.manager.DiamondText.text = ""+diamond;
				UI_MainCanvas.manager.ShopDiamondText.text = ""+diamond;
			}

			linkFacebook = PlayerPrefs.GetInt("linkFacebook",0);
			shareTwitter = PlayerPrefs.GetInt("shareTwitter",0);

			//获取成就进度

			lastDateDay = PlayerPrefs.GetString("lastDateDay",DateTime.Now.ToString("d"));
			// The key spelled timePlayerInDay is shared with UpdateTimePlay, so both places must
			// keep the same spelling.
			timePlayInDay = PlayerPrefs.GetFloat("timePlayerInDay",0f);
			// A stored day that differs from today starts a fresh daily total and clears the tier
			// of quest 0, which CheckQuestNoti tests against daily play time.
			if(!lastDateDay.Equals(DateTime.Now.ToString("d")))
			{
				lastDateDay =  DateTime.Now.ToString("d");
				timePlayInDay = 0f;
				PlayerPrefs.SetString("lastDateDay",lastDateDay);
				PlayerPrefs.SetFloat("timePlayerInDay",0f);
				//删除游戏时间的成就进度
				questCompleted[0] = 0;
				PlayerPrefsX.SetIntArray("questCompleted", questCompleted);
			}

			monsterKills = PlayerPrefs.GetFloat("monsterKills",0f);
			clearedStages = PlayerPrefs.GetFloat("clearedStages",0f);
			earnGold = PlayerPrefs.GetFloat("earnGold",0f);
			bossKills = PlayerPrefs.GetFloat("bossKills",0f);
			useEnergyWaves = PlayerPrefs.GetFloat("useEnergyWaves",0f);
			numCriticalHits = PlayerPrefs.GetFloat("numCriticalHits",0f);
			numEarnFairy = PlayerPrefs.GetFloat("numEarnFairy",0f);
			totalMercenaryLevels = PlayerPrefs.GetFloat("totalMercenaryLevels",0f);

			hasBuyAutoClick = PlayerPrefs.GetInt("hasBuyAutoClick",0);
			hasBuyResetSkillCountdown = PlayerPrefs.GetInt("hasBuyResetSkillCountdown",0);

			jackpotRate = PlayerPrefs.GetFloat("jackpotRate",5);
			criticalRate = PlayerPrefs.GetInt("criticalRate",5);
			rareMonsterRate = PlayerPrefs.GetInt("rareMonsterRate",2);
			fairyAppearanceRate = PlayerPrefs.GetInt("fairyAppearanceRate",1);

			// With no saved claim time the default is now, so a first launch owes zero offline
			// coins.
			lastTimeGetReward = PlayerPrefs.GetString("lastTimeGetReward",DateTime.Now.ToString());
			lastCurrentStageGetReward = PlayerPrefs.GetInt("lastCurrentStageGetReward",1);

			//重新计算怪物信息
			currentStageMonsters =  GameData.GetInstance().stageInformation.GetMonstersOfStage(currentStage);
			Debug.Log("获取currentStageMonsters,currentStage为"+currentStage);
			// Health depends on currentStage, so it can only be computed after the stage has been
			// loaded above.
			currentNormalBlood = GetNormalMonsterBlood();
			currentBossBlood = GetBossBlood();

            // A boss that was failed and saved at wave 10 is not respawned on load; play resumes
            // at wave 1 of the same stage.
            if (isBossFailed == 1 && currentLevel == 10)
            {
                currentLevel = 1;
            }
        }

        /// <summary>
        /// 获取普通怪血量
        /// </summary>
        /// <returns>The normal monster blood.</returns>
        public float GetNormalMonsterBlood()
        {
            // Compounds the base health once for every stage after the first. The factor starts at
            // 1.5 and drops by 0.02 each stage, with a floor of 1.06. Stage 1 returns the base;
            // stage 3 returns base × 1.5 × 1.48 = base × 2.22. From the 23rd step on the factor
            // stays at 1.06. The loop runs currentStage − 1 times, so its cost grows with the
            // stage.
            float baseBlood = GameData.GetInstance().stageInformation.baseNormalBlood;
			float baseChanges = 1.5f;
			float targetMonsterBlood = baseBlood;
			float factor = baseChanges;
			for (int i = 1; i < currentStage; i++)
			{
				targetMonsterBlood = targetMonsterBlood * factor;
				factor = factor - 0.02f;

				if(factor < 1.06f)
				{
					factor = 1.06f;   
				}
			}
			
			return targetMonsterBlood;
        }

        /// <summary>
        /// 获取Boss的血量
        /// </summary>
        /// <returns>The boss blood.</returns>
        public float GetBossBlood()
		{
			// Boss health is a multiple of normal health, tested from the rarest divisor down:
			// stage 100 gives ×30, stage 50 gives ×20 (divisible by 10 but not by 100), stage 15
			// gives ×15 and stage 7 gives ×10.
			if(currentStage % 100 == 0 )
			{
				return GetNormalMonsterBlood() * 30f;
			}
			else if(currentStage % 10 == 0)
			{
				return GetNormalMonsterBlood() * 20f;
			}
			else if(currentStage % 5 == 0)
			{
				return GetNormalMonsterBlood() * 15f;
			}
			else
			{
				return GetNormalMonsterBlood() * 10f;
			}
		}

        /// <summary>
        /// 设置boss状态
        /// </summary>
        /// <param name="bossFailed">If set to <c>true</c> boss failed.</param>
        public void SetBossFailed(bool bossFailed)
        {
            // A failure reports the stage to Umeng and opens the boss-failed reward panel; either
            // way the flag is saved so that Initialize can restore it.
            if (bossFailed)
            {
                isBossFailed = 1;

				//事件集成
				UmengSDKManager.instance.FailLevel(""+currentStage);

                UI_MainCanvas.manager.BossFaildRewardPanel.SetActive(true);
            }
            else
            {
                isBossFailed = 0;
            }
            PlayerPrefs.SetInt("bossFailed", isBossFailed);
        }

		//获取幸运盒子里的最小数目
		public float GetMinLuckyBox()
		{
			float coins;
			// Below stage 10 the minimum grows by 500 per stage from 5000 (stage 5: 5000 + 4 × 500
			// = 7000). From stage 10 on it is stage × 1000 (stage 12: 12000). The two formulas
			// meet smoothly, since stage 9 gives 9000.
			if( BaseFramework.Singleton<MyPlayerManager>.GetInstance().currentStage >= 10 )
			{
				coins =  currentStage * 1000;
			}
			else
			{
				coins =  5000 + (currentStage-1) * 500;
			}
			return coins;
		}
		//获取幸运盒子里的最大数目
		public float GetMaxLuckyBox()
		{
			float coins;
			// Same shape at ten times the scale: stage 5 gives 50000 + 4 × 5000 = 70000, and stage
			// 12 gives 120000.
			if( BaseFramework.Singleton<MyPlayerManager>.GetInstance().currentStage >= 10 )
			{
				coins =  BaseFramework.Singleton<MyPlayerManager>.GetInstance().currentStage * 10000;
			}
			else
			{
				coins = 50000 + (BaseFramework.Singleton<MyPlayerManager>.GetInstance().currentStage-1) * 5000;
			}
			return coins;
		}

		/// <summary>
		/// 重新挑战当前关卡
		/// </summary>
		public void RestartStage()
		{
			// Going back to wave 1 keeps the stage. GenerateNewLevel spawns the wave before the
			// values are saved, and UpdateStage is raised last so listeners read the new level.
			currentLevel = 1;

			EventManager.TriggerEvent("GenerateNewLevel", null);

			PlayerPrefs.SetInt("currentLevel", currentLevel);
			PlayerPrefs.SetInt("currentStage", currentStage);

			EventManager.TriggerEvent ("UpdateStage", null);
		}

		/// <summary>
		/// 重新挑战Boss
		/// </summary>
		public void RefightingWithBoss()
		{
			// Forcing level 10 puts the player straight onto the boss wave of the current stage,
			// which Umeng records as a level start.
			currentLevel = 10;

			//事件集成
			UmengSDKManager.instance.StartLevel(""+currentStage);

			EventManager.TriggerEvent("GenerateBossLevel", null);

			PlayerPrefs.SetInt("currentLevel", currentLevel);
			PlayerPrefs.SetInt("currentStage", currentStage);

			EventManager.TriggerEvent ("UpdateStage", null);
		}

        /// <summary>
        /// 进入下一关
        /// </summary>
        public void NextLevel()
        {
            // After the increment, 11 means the boss wave was passed, 1 to 9 are normal waves, and
            // exactly 10 decides between the boss and a loop back to wave 1.
            currentLevel++;
            if (currentLevel > 10)
            {
				//章节
				if(currentStage%10 == 0)
				{
					EventManager.TriggerEvent("EndCampaign",null);

					if(currentStage % 20 == 0)
					{
						EventInfo end20pass = new EventInfo();
						end20pass.eventInteger.Add("stage",currentStage);
						EventManager.TriggerEvent("RewardEnd20XStage",end20pass);
					}
				}

                currentLevel = 1;
                // The stage advances only after the campaign checks, so those checks and the
                // FinishLevel report (currentStage − 1) both refer to the stage just cleared.
                currentStage++;
                UpdateClearedStage();
				//通关成功事件埋点
				UmengSDKManager.instance.FinishLevel(""+(currentStage-1));

				//统计玩家等级
				UmengSDKManager.instance.OnPlayerLevel(currentStage);

				// Monster layouts repeat every 100 stages: stage 100 maps to 100, 101 to 1 and 250
				// to 50. Health still uses the unwrapped currentStage, so every later cycle is
				// tougher.
				int stage = currentStage % 100 == 0 ? 100 : currentStage % 100;
				currentStageMonsters = GameData.GetInstance().stageInformation.GetMonstersOfStage(stage);
				currentNormalBlood = GetNormalMonsterBlood();
				currentBossBlood = GetBossBlood();

                EventManager.TriggerEvent("GenerateNewLevel", null);
            }
            else if (currentLevel < 10)
            {
                EventManager.TriggerEvent("GenerateNewLevel", null);
            }
            else
            {
                // When the boss flag is already set, wave 10 skips the boss and loops the stage
                // back to wave 1, so normal waves can be played again.
                if (isBossFailed == 1)
                {
                    currentLevel = 1;
                    EventManager.TriggerEvent("GenerateNewLevel", null);
                }
                else
                {
                    // The flag is raised before the boss spawns and is not saved here; it stays 1
                    // in memory until SetBossFailed(false) or NextStage clears it.
                    isBossFailed = 1;
                    EventManager.TriggerEvent("GenerateBossLevel", null);
					//事件集成
					UmengSDKManager.instance.StartLevel(""+currentStage);
                }

            }

            // Both values are saved on every path, and UpdateStage comes last so the UI reads the
            // final level.
            PlayerPrefs.SetInt("currentLevel", currentLevel);
            PlayerPrefs.SetInt("currentStage", currentStage);

            EventManager.TriggerEvent ("UpdateStage", null);
        }

        /// <summary>
        /// 子弹类型的更新方法
        /// </summary>
        /// <param name="id">Identifier.</param>
		public void UpdateBulletId(int id)
        {
			currentBulletId = id;
			PlayerPrefs.SetInt("bulletID", id);
        }

        /// <summary>
        /// 子弹等级的更新方法
        /// </summary>
        /// <param name="level">Level.</param>
		public void UpdateBulletLevel(int level)
        {
			currentBulletLevel = level;
			PlayerPrefs.SetInt("bulletLevel", level);
        }

		//升级技能的方法
		public void UpgradeSkillLevel (int id)
		{
			// The id indexes the six-slot array loaded in Initialize, and the whole array is saved
			// on each upgrade.
			skillLevels [id]++;
			PlayerPrefsX.SetIntArray ("skillLevels", skillLevels);
			EventManager.TriggerEvent ("UpgradeSkillLevelSuccessfully", null);
		}

		//重置技能的冷却时间
		public void ResetSkillsCooldown()
		{
			for(int i = 0 ; i < skillDeadlines.Length ; i++)
			{
				skillDeadlines [i] = string.Empty;
			}
			PlayerPrefsX.SetStringArray ("skillDeadlines", skillDeadlines);
		}

        //升级子弹的方法 
		public void UpgradeBullet()
        {
            // Levels run 0 to 9 within a bullet id. Stepping up from 9 reaches 10, which wraps to
            // level 0 of the next id, so id 2 level 9 becomes id 3 level 0.
            currentBulletLevel++;
            if (currentBulletLevel == 10)
            {
                currentBulletLevel = 0;
                currentBulletId++;
            }

            // Each setter saves its own key, so the pair in PlayerPrefs matches memory after this.
            UpdateBulletId(currentBulletId);
            UpdateBulletLevel(currentBulletLevel);

            EventManager.TriggerEvent("BuyBulletSuccessfully", null);
        }

		//使用技能的方法（参数是用哪个技能和技能的持续时间）
		public void UsingSkill (int id, float duration)
		{
			// The deadline is now plus cooldown plus duration plus one second; a 60 s cooldown
			// with a 30 s duration gives 91 s ahead, stored with its date.
			usingSkills [id] = 1;
			//进行技能冷却的时间的计算
			DateTime deadline = DateTime.Now.AddSeconds (GameData.GetInstance().skillInformation.items[id].cooldown + duration + 1f);
			skillDeadlines [id] = deadline.ToString ();
			PlayerPrefsX.SetStringArray ("skillDeadlines", skillDeadlines);
		}

		//技能结束的方法
		public void FinishSkill (int id)
		{
			// Only the in-use flag is cleared; the deadline that UsingSkill set keeps running.
			usingSkills [id] = 0;
		}

		//获得金钱的方法
        public void GetReward()
        {
            // A claim pays everything accrued since the last claim, counts it toward earnGold
            // through AddCoinFloat and restarts the clock. Notice_RewardGold carries the amount to
            // listeners.
            float addedCoin = CalculateRewardGold();
			AddCoinFloat(addedCoin);

            lastTimeGetReward = DateTime.Now.ToString();
            PlayerPrefs.SetString("lastTimeGetReward", lastTimeGetReward);
            // The current stage is the next rate basis.
            lastCurrentStageGetReward = currentStage;
            PlayerPrefs.SetInt("lastCurrentStageGetReward", currentStage);

			EventInfo getReward = new EventInfo ();
			getReward.eventFloat.Add("addedCoin",addedCoin);

			EventManager.TriggerEvent("Notice_RewardGold",getReward);
        }

		//离线奖励
		public void GetOfflineReward()
		{
			// The same claim as GetReward, but without the notice event.
			float addedCoin = CalculateRewardGold();
			AddCoinFloat(addedCoin);

			lastTimeGetReward = DateTime.Now.ToString();
			PlayerPrefs.SetString("lastTimeGetReward", lastTimeGetReward);
			lastCurrentStageGetReward = currentStage;
			PlayerPrefs.SetInt("lastCurrentStageGetReward", currentStage);
		}

        //计算获奖励的方法
        public float CalculateRewardGold()
        {
            // Pays 50 / 10 = 5 coins per elapsed minute per stage, using the stage saved at the
            // last claim: 120 minutes at stage 8 gives 120 × 50 × 8 / 10 = 4800. The time string
            // round-trips through DateTime.ToString and DateTime.Parse, so both must run under the
            // same culture.
            DateTime lastTimeGetCoin = DateTime.Parse(lastTimeGetReward);
			return (float)(DateTime.Now - lastTimeGetCoin).TotalMinutes * 50f * lastCurrentStageGetReward / 10f;
        }

		//计算
		public float OfflineRewardGold()
		{
			// Returns the same amount CalculateRewardGold would, without paying it or moving the
			// clock.
			DateTime lastTimeGetCoin = DateTime.Parse(lastTimeGetReward);
			return (float)(DateTime.Now - lastTimeGetCoin).TotalMinutes * 50f * lastCurrentStageGetReward / 10f;
		}

		//实时更新游玩时间
		public void UpdateTimePlay(float addedTime)
		{
			// Crossing into a new day restarts the daily total with just the added time instead of
			// adding it to yesterday's; the total is saved on every call.
			if(!lastDateDay.Equals(DateTime.Now.ToString("d")))
			{
				lastDateDay =  DateTime.Now.ToString("d");
				timePlayInDay = addedTime;
				PlayerPrefs.SetString("lastDateDay",lastDateDay);
			}
			else
			{
				timePlayInDay = timePlayInDay + addedTime;
			}

			PlayerPrefs.SetFloat("timePlayerInDay",timePlayInDay);
		}

		//升级大金币出现的概率
		public void UpdateJackpotRate(float newRate)
		{
			jackpotRate = newRate;
			PlayerPrefs.SetFloat("jackpotRate",jackpotRate);
		}

		//奖励成就
		public void RewardQuest(int id,float value)
		{
			// Moves quest id to its next tier, which CheckQuestNoti then tests against. The
			// diamond total is saved as it stands.
			questCompleted[id]++;
			PlayerPrefsX.SetIntArray ("questCompleted", questCompleted );
			PlayerPrefs.SetFloat("diamond",diamond);
			EventManager.TriggerEvent("RewardQuestSuccessfully", null);
		}

		//购买自动点击
		public void BuyAutoClick()
		{
			// A purchase is one stored charge: buying sets 1 and using sets it back to 0, so two
			// buys before a use still leave one charge.
			hasBuyAutoClick = 1;
			PlayerPrefs.SetInt("hasBuyAutoClick",1);
		}
		//使用自动点击
		public void UseAutoClick()
		{
			hasBuyAutoClick = 0;
			PlayerPrefs.SetInt("hasBuyAutoClick",0);
		}

		//购买重置技能冷却
		public void BuyResetSkillCountdown()
		{
			// Works like the auto-click flag: one stored charge, set to 1 by buying and back to 0
			// by using.
			hasBuyResetSkillCountdown = 1;
			PlayerPrefs.SetInt("hasBuyResetSkillCountdown",1);
		}
		//使用重置技能冷却
		public void UseResetSkillCountdown()
		{
			hasBuyResetSkillCountdown = 0;
			PlayerPrefs.SetInt("hasBuyResetSkillCountdown",0);
		}

		//当前武器的攻击力获取
		//用当前子弹Id和当前子弹等级去找到当前子弹攻击等级
		public float CalculateCurrentDamage()
		{
			//当前子弹等级为0，实际等级为完成0-10级的子弹
			float baseDamage;
			float deltaDamage;
			// Level 0 stands for the finished previous bullet: id 3 level 0 uses bullet 2's base +
			// 9 × delta, one step above bullet 2 level 9 (base + 8 × delta). Other levels give
			// base + (level − 1) × delta, so level 1 is the plain base.
			if(currentBulletLevel !=0)
			{
				baseDamage = GameData.GetInstance().bulletInformation.allBulletData.bulletData[currentBulletId].baseDamage;
				deltaDamage = GameData.GetInstance().bulletInformation.allBulletData.bulletData[currentBulletId].deltaDamage;
				return baseDamage + (currentBulletLevel-1)*deltaDamage;
			}
			else
			{
				baseDamage = GameData.GetInstance().bulletInformation.allBulletData.bulletData[currentBulletId-1].baseDamage;
				deltaDamage = GameData.GetInstance().bulletInformation.allBulletData.bulletData[currentBulletId-1].deltaDamage;
				return baseDamage + 9*deltaDamage;
			}
		}

		#region 货币相关

		//更新金币的方法,悬浮显示
		public void UpdateCoinFloat (float coin)
		{
			// Sets an absolute amount and, unlike AddCoinFloat, leaves earnGold unchanged.
			coinFloat = coin;
			PlayerPrefs.SetFloat ("coinFloat", coinFloat);
			EventManager.TriggerEvent ("UpdateGoldSuccessfully", null);
		}

        /// <summary>
        /// 更新钻石的值
        /// </summary>
        /// <param name="value"></param>
		public void UpdateDiamond(float value)
		{
			// Overwrites the balance and both labels; AddDiamond is the relative version.
			diamond = value;
			UI_MainCanvas.manager.DiamondText.text = ""+diamond;
			UI_MainCanvas.manager.ShopDiamondText.text = "" + diamond;
			PlayerPrefs.SetFloat("diamond",diamond);
			EventManager.TriggerEvent("UpdateDiamondSuccessfully", null);
		}

        /// <summary>
        /// 在原来钻石的基础上增加钻石
        /// </summary>
        /// <param name="value"></param>
        public void AddDiamond(float value)
        {
            diamond = diamond + value;
            UI_MainCanvas.manager.DiamondText.text = "" + diamond;
            UI_MainCanvas.manager.ShopDiamondText.text = "" + diamond;

            // Only gains open the reward panel; a negative value spends without it.
            if (value > 0)
            {
                EventInfo rewardInfo = new EventInfo();
                rewardInfo.eventFloat.Add("reward", value);
                EventManager.TriggerEvent("RewardDiamondPanel", rewardInfo);
            }

            PlayerPrefs.SetFloat("diamond", diamond);
            EventManager.TriggerEvent("UpdateDiamondSuccessfully", null);
        }

        /// <summary>
        /// 增加金币数目
        /// </summary>
        /// <param name="addedCoin">Added coin.</param>
		public void AddCoinFloat (float addedCoin)
		{
			// Spending passes a negative amount. Only positive amounts raise earnGold, so the
			// earned-gold quest counter never goes down.
			coinFloat += addedCoin;
			//记录获得的金币总数
			if (addedCoin > 0)
			{
				earnGold += addedCoin;
				PlayerPrefs.SetFloat("earnGold",earnGold);
            }

			PlayerPrefs.SetFloat ("coinFloat", coinFloat);


			EventManager.TriggerEvent ("UpdateGoldSuccessfully", null);
		}

        #endregion

        #region Mercenary

        /// <summary>
        /// 升级佣兵的方法，这个方法还要用到佣兵面板当中
        /// </summary>
        /// <param name="id">佣兵对应的id</param>
        /// <param name="numLevel">增加的等级数</param>
		public void UpgradeMercenaryLevel (int id,int numLevel =1)
		{
			//增加总佣兵升级等级
			UpdateTotalMercenaryLevels(numLevel);

			mercenaryLevels [id]+=numLevel;
			PlayerPrefsX.SetIntArray ("mercenaryLevels", mercenaryLevels );
			EventManager.TriggerEvent ("BuyMercenarySuccessfully", null);

            // A level of exactly 1 means the mercenary was just hired (from 0 with numLevel 1) and
            // raises NewMercenary; any other level counts as an upgrade.
            if(mercenaryLevels[id]==1)
            {
                EventInfo info = new EventInfo();
                info.eventInteger.Add("id", id);
                EventManager.TriggerEvent("NewMercenary", info);
            }
            else
            {
                EventInfo info = new EventInfo();
                info.eventInteger.Add("id", id);
                info.eventInteger.Add("level", mercenaryLevels[id]);

                EventManager.TriggerEvent("UpgradeMercenary", info);

                // The milestone fires only when the new level lands exactly on a multiple of 50; a
                // jump of 5 from 48 to 53 passes it without the event.
                if(mercenaryLevels[id] % 50 == 0)
                {
                    EventManager.TriggerEvent("RewardMercenary", info);

                }

            }


        }

		//关卡信息相关
		public void NextStage ()
		{
			// Moves up one stage and clears the boss flag, without touching currentLevel or the
			// monster data that NextLevel refreshes.
			currentStage++;
			SetBossFailed (false);
			PlayerPrefs.SetInt ("currentStage", currentStage);
		}


		//根据序号获取最新开发的佣兵
		public int GetNewestMercenary ()
		{
			// Returns the index just before the first unhired (zero) slot, so [1, 3, 0, …] gives
			// 1. With every slot hired it returns the array length.
			for (int i = 0; i < mercenaryLevels.Length; i++) {
				if (mercenaryLevels [i] == 0) {
					return i - 1;
				}
			}
			return mercenaryLevels.Length;
		}

		//判断强化的红点提示
		public bool CheckEnchantNoti ()
		{
			List<BulletDetails> bulletDetailsList = GameData.GetInstance().bulletInformation.allBulletData.bulletData;
			int id = currentBulletId;
			// Simulates the next UpgradeBullet step, including the wrap from level 9 to the next
			// id, and compares coins with that bullet entry's cost. Past the last bullet there is
			// nothing to buy, so it returns false.
			int level = currentBulletLevel + 1;
			if (level == 10) {
				level = 0;
				id++;
			}

            if (id < bulletDetailsList.Count) {
                float newCurrentCost = bulletDetailsList[id].cost;
                if (coinFloat >= newCurrentCost)
                {
                    return true;
                }
                return false;
            }
            return false;

        }

		//判断雇佣佣兵的红点提示
		public bool CheckMercenaryNoti ()
		{
			// The next mercenary to hire sits in the slot after the newest one, and its hire cost
			// decides the hint.
			int id = GetNewestMercenary () + 1;
			List<MercenaryItem> mercenaryItemData = GameData.GetInstance().mercenaryInformation.items;
			if (id < mercenaryItemData.Count) {
				float currentCost = mercenaryItemData[id].hireCost;
                if (coinFloat >= currentCost)
				{
					return true;
				}
				return false;
			}
			return false;
		}

		//判断技能的红点提示
		public bool CheckSkillNoti ()
		{
			List<SkillItem> skillDetailsList = GameData.GetInstance().skillInformation.items;
			// Levels are read from PlayerPrefs rather than skillLevels; they agree because
			// UpgradeSkillLevel saves on every change. Each skill's next cost is (level + 1) ×
			// baseCost, so level 2 with base 100 costs 300.
			int[] savedSkillLevels = PlayerPrefsX.GetIntArray("skillLevels",0,6);
			for(int i = 0; i < skillDetailsList.Count; i++)
			{
				float currentCost = (savedSkillLevels[i] + 1) * skillDetailsList[i].baseCost;
                if (coinFloat >= currentCost) {
					return true;
				}
			}
			return false;
		}


		//判断成就的红点提示
		public bool CheckQuestNoti ()
		{
			List<QuestItem> questDetailList = GameData.GetInstance().questInformation.items;
			for (int i = 0; i < questDetailList.Count; i++)
			{
				QuestItem questItem = questDetailList [i];
				//找到对应的关卡
				int level = questCompleted [i];

				if (level < questItem.levelChallenges.Count)
				{
					float totalNum = questItem.levelChallenges[level];

					switch(i)
					{
						// Quest 0's tier target is in minutes of daily play time.
						case 0:
							if(timePlayInDay / 60f >= totalNum)
							{
								return true;
							}

							break;
						case 1:
							if (monsterKills >= totalNum)
							{
								return true;
							}

							break;
						case 2:
							if (clearedStages >= totalNum)
							{
								return true;
							}
							break;
						case 3:
							if (earnGold >= totalNum)
							{
								return true;
							}
							break;
						case 4:
							if (bossKills >= totalNum)
							{
								return true;
							}
							break;
						case 5:
							if (useEnergyWaves >= totalNum)
							{
								return true;
							}
							break;
						case 6:
							if (numCriticalHits >= totalNum)
                            {
								return true;
							}
							break;
						case 7:
							if (numEarnFairy >= totalNum)
							{
								return true;
							}
							break;
						case 8:
							if (totalMercenaryLevels >= totalNum)
							{
								return true;
							}
							break;
						// Quest 9 compares the bullet id reached, not a counter.
						case 9:
							if (currentBulletId >= totalNum)
							{
								return true;
							}
							break;
					}
				}
			}

			return false;
		}

		//判断钻石购买处的红点提示
		public bool CheckShopNoti ()
		{
			List<ShopItem> shopItemList = GameData.GetInstance().shopInformation.items;
			for (int i = 0; i < shopItemList.Count; i++)
			{
				// Only items sold for diamonds count, and one affordable item is enough to show
				// the hint.
				BuyType buyType = shopItemList[i].buyType;
				//钻石购买模式
				if (buyType == BuyType.Diamond)
				{
					float currentCost = shopItemList[i].cost;
					if (diamond >= currentCost)
					{
						return true;
					}
				}
			}

			return false;
		}

		public void UpdateMonsterKill ()
		{
			// Each counter is a float that gains one per call and is saved with SetFloat under its
			// own key.
			monsterKills++;
			PlayerPrefs.SetFloat ("monsterKills", monsterKills);
		}

		public void UpdateClearedStage ()
		{
			clearedStages++;
			PlayerPrefs.SetFloat ("clearedStages", clearedStages);
		}

		public void UpdateBossKills ()
		{
			bossKills++;
			PlayerPrefs.SetFloat ("bossKills", bossKills);
		}

		public void UpdateNumUseEnergyWaves ()
		{
			useEnergyWaves++;
			PlayerPrefs.SetFloat ("useEnergyWaves", useEnergyWaves);
		}

		public void UpdateNumCriticalHits ()
		{
			numCriticalHits++;
			PlayerPrefs.SetFloat ("numCriticalHits", numCriticalHits);
		}

		public void UpdateNumEarnFairy ()
		{
			numEarnFairy++;
			PlayerPrefs.SetFloat ("numEarnFairy", numEarnFairy);
		}

		public void UpdateTotalMercenaryLevels (int numLevel = 1)
		{
			totalMercenaryLevels += numLevel;
			PlayerPrefs.SetFloat ("totalMercenaryLevels", totalMercenaryLevels);
		}

		#endregion
	}
}
