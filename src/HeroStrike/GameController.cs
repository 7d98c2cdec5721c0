/*
 * Drives the main battle loop: it spawns each monster and the occasional fairy, turns kills and
 * coin taps into gold and diamonds, and runs the click-powered auto-fire meter. Most work arrives
 * as named events registered in Start, which read values from EventInfo dictionaries and call
 * MyPlayerManager to change saved player state. A kill pays out, then a 1.5 second coroutine asks
 * the player manager for the next level. GenerateNewLevel runs once at Start and again on each
 * GenerateNewLevel event. Skill events are paired by id, so each effect raised when a skill starts
 * has a matching event when it finishes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using System;
using BaseFramework;
using static Umeng.GA;

namespace HeroStrike 
{
    public class GameController : MonoBehaviour
    {
        /// <summary>
        /// Set to the running instance in Start, so it stays null until this component's Start has
        /// run; other scripts reach the controller through it.
        /// </summary>
        public static GameController controller;

        [Header("Prefab")]
        /// <summary>
        /// Defines a prefab of monster
        /// </summary>
        public GameObject monsterPrefab;
        /// <summary>
        /// Only one fairy is tracked at a time, through currentFairy.
        /// </summary>
        public GameObject fairyPrefab;

        public GameObject PushPrefab;

        /// <summary>
        /// Defines a prefab of coin
        /// </summary>
        public GameObject coinPrefab;

        /// <summary>
        /// Defines how much powerpoints will be added after a click
        /// </summary>
        public float addedPowerPointsPerClick;

        /// <summary>
        /// Defines the total power points player can have
        /// </summary>
        [NonSerialized] public float maxPowerPoints = 100f;

        /// <summary>
        /// Defines how fast the points are decreasing after a while if player is not clicking screen
        /// </summary>
        public float decreasePowerPointsSpeed;

        /// <summary>
        /// Current meter value, kept between 0 and maxPowerPoints by AddPowerPoints and Update; it
        /// is not serialized, so it starts at 0 on every run.
        /// </summary>
        [NonSerialized] public float powerPoints;

        /// <summary>
        /// Seconds of play accumulated since Start; lastTimeUpdate marks when play time was last
        /// saved, so saves go out in 10 second steps.
        /// </summary>
        private float timePlay;

        private float lastTimeUpdate;

        /// <summary>
        /// True while auto-fire runs, whether it came from a full meter or the shop item; while
        /// set, clicks add no points and the meter does not drain.
        /// </summary>
        private bool isUsingAutoFire;

        /// <summary>
        /// Seconds of auto-fire left; Update counts it down and sets it back to 0 when auto-fire
        /// ends, so the next full meter adds 5 to zero.
        /// </summary>
        private float currentAutoFireTime;

        /// <summary>
        /// A new fairy is rolled only while this is null, which for a Unity object also holds once
        /// it has been destroyed.
        /// </summary>
        private GameObject currentFairy;

        private GameObject currentPush;

        // Start is called before the first frame update
        void Start()
        {
            controller = this;
            timePlay = 0;
            lastTimeUpdate = 0;
            isUsingAutoFire = false;

            // The first monster spawns directly, before any listener is registered; later monsters
            // come from the GenerateNewLevel event.
            GenerateNewLevel();

            // Each handler reads its values from the EventInfo dictionaries; a key missing from a
            // dictionary leaves the read value at its default, 0 or false.
            EventManager.StartListening("BuyBullet", BuyBullet);
            EventManager.StartListening("BuyMercenary", BuyMercenary);
            EventManager.StartListening("RewardQuest", RewardQuest);
            EventManager.StartListening("ConfirmToBuyItemInShop", BuyItemInShop);
            EventManager.StartListening("BuyDiamondInShop", BuyDiamondInShop);
            EventManager.StartListening("BuySkill", BuySkill);
            EventManager.StartListening("UseSkill", UseSkill);
            EventManager.StartListening("FinishSkill", FinishSkill);
            EventManager.StartListening("MonsterDead", MonsterDead);
            
            // A failed boss restarts the stage, while a failed rare monster moves on to the next
            // level with no delay.
            EventManager.StartListening("BossFailed", RestartStage);
            EventManager.StartListening("RareFailed", CallForNextLevel);
            EventManager.StartListening("GenerateNewLevel", GenerateNewLevel);
            
            EventManager.StartListening("OpenRewardBigBoss", OpenRewardBigBoss);
            
            EventManager.StartListening("RefightingWithBoss", RefightingWithBoss);

            EventManager.StartListening("CoinClick", CoinClick);

            EventManager.StartListening("FairyKilled", FairyKilled);

            EventManager.StartListening("WatchVideo_AddCoin", WatchVideo_AddCoin);
            EventManager.StartListening("WatchVideo_AddDiamond", WatchVideo_AddDiamond);
        }

        void Update()
        {
            timePlay += Time.deltaTime;

            // Each save sends exactly 10 seconds even if slightly more has passed, because
            // lastTimeUpdate jumps to the current time rather than advancing by 10.
            if (timePlay - lastTimeUpdate >= 10f)
            {
                lastTimeUpdate = timePlay;
                //Save the play time after 10 seconds
                MyPlayerManager.GetInstance().UpdateTimePlay(10f);
            }

            if (!isUsingAutoFire)
            {
                // Without auto-fire the meter drains at decreasePowerPointsSpeed per second and is
                // clamped at 0; for example, 50 points at 10 per second empty in 5 seconds.
                if (powerPoints > 0)
                {
                    powerPoints -= decreasePowerPointsSpeed * Time.deltaTime;
                    if (powerPoints < 0)
                    {
                        powerPoints = 0;
                    }
                }
            }
            else
            {
                // During auto-fire the meter is frozen and only the remaining time counts down; at
                // zero, EndAutoFire is raised and both the meter and the timer start again from 0.
                currentAutoFireTime -= Time.deltaTime;
                if (currentAutoFireTime <= 0)
                {
                    currentAutoFireTime = 0;
                    EventManager.TriggerEvent("EndAutoFire");
                    powerPoints = 0;
                    isUsingAutoFire = false;
                }
            }
        }

        /// <summary>
        /// Video reward handlers add whatever number the event carries, as coins here and as
        /// diamonds below.
        /// </summary>
        private void WatchVideo_AddCoin(EventInfo info)
        {
            info.eventFloat.TryGetValue("number", out float value);
            MyPlayerManager.GetInstance().AddCoinFloat(value);
        }

        private void WatchVideo_AddDiamond(EventInfo info)
        {
            info.eventFloat.TryGetValue("number", out float value);
            MyPlayerManager.GetInstance().AddDiamond(value);
        }

        /// <summary>
        /// Purchase handlers deduct the cost the event carries and then upgrade; no balance check
        /// happens here, so the sender decides whether the player can afford it.
        /// </summary>
        private void BuyBullet(EventInfo info)
        {
            info.eventFloat.TryGetValue("cost", out float gold);
            MyPlayerManager.GetInstance().AddCoinFloat(-gold);

            MyPlayerManager.GetInstance().UpgradeBullet();
        }

        /// <summary>
        /// Raises the mercenary with the given id by one level after paying the gold cost.
        /// </summary>
        private void BuyMercenary(EventInfo info)
        {
            info.eventFloat.TryGetValue("cost", out float gold);
            info.eventInteger.TryGetValue("id", out int id);
            MyPlayerManager.GetInstance().AddCoinFloat(-gold);
            MyPlayerManager.GetInstance().UpgradeMercenaryLevel(id, 1);
        }

        /// <summary>
        /// The diamond value is credited here and is also passed to RewardQuest along with the
        /// quest id.
        /// </summary>
        private void RewardQuest(EventInfo info)
        {
            info.eventInteger.TryGetValue("id", out int questId);
            info.eventFloat.TryGetValue("value", out float diamond);
            MyPlayerManager.GetInstance().AddDiamond(diamond);
            MyPlayerManager.GetInstance().RewardQuest(questId, diamond);
        }

        /// <summary>
        /// Show reward gold values when defeating boss of big stage
        /// </summary>
        /// <param name="info"></param>
        private void OpenRewardBigBoss(EventInfo info)
        {
            // OpenLuckyBox already credits the coins, so this only reports the amount, and whether
            // it was a jackpot, to the lucky box notice.
            bool isJackpot = OpenLuckyBox(out float addedCoin);

            EventInfo data = new EventInfo();
            data.eventFloat.Add("addedCoin", addedCoin);
            data.eventString.Add("title", "Reward");
            data.eventBool.Add("isJackpot", isJackpot);
            EventManager.TriggerEvent("Notice_LuckyBox", data);
        }

        /// <summary>
        /// Update amount of diamond after player has bought items with money
        /// </summary>
        /// <param name="info"></param>
        private void BuyItemInShop(EventInfo info)
        {
            info.eventInteger.TryGetValue("id", out int id);
            info.eventFloat.TryGetValue("cost", out float cost);
            // Shop items are paid in diamonds, deducted before the item takes effect; an id
            // outside 0 to 3 only deducts the cost.
            MyPlayerManager.GetInstance().AddDiamond(-cost);

            switch (id)
            {
                case 0: //lucky bag
                    bool isJackpot = OpenLuckyBox(out float addedCoin);
                    EventInfo data = new EventInfo();
                    data.eventFloat.Add("addedCoin", addedCoin);
                    data.eventString.Add("title", "Purchase Completed");
                    data.eventBool.Add("isJackpot", isJackpot);
                    EventManager.TriggerEvent("Notice_LuckyBox", data);
                    // Each case also reports the item use to the analytics SDK with a label, a
                    // count and a value.
                    UmengSDKManager.instance.UmengSDK_USE("幸运礼袋", 1, 15d);
                    break;
                case 1: //gold based on number of play hours
                    // Pays the same amount as a lucky box jackpot, which is the player manager's
                    // maximum lucky box value.
                    float goldAdded = MyPlayerManager.GetInstance().GetMaxLuckyBox();
                    MyPlayerManager.GetInstance().AddCoinFloat(goldAdded);
                    EventInfo goldData = new EventInfo();
                    goldData.eventFloat.Add("addedCoin", goldAdded);
                    EventManager.TriggerEvent("Notice_BuyGold", goldData);
                    UmengSDKManager.instance.UmengSDK_USE("购买金币", 1, 100d);
                    break;
                case 2:
                    MyPlayerManager.GetInstance().ResetSkillsCooldown();
                    UmengSDKManager.instance.UmengSDK_USE("重置技能cd", 1, 20d);
                    break;
                case 3:
                    // The shop item empties the meter and starts a fixed 60 seconds of auto-fire,
                    // replacing any countdown already running.
                    powerPoints = 0;
                    EventManager.TriggerEvent("UsingAutoFireItem");
                    UmengSDKManager.instance.UmengSDK_USE("自动开火", 1, 20d);

                    isUsingAutoFire = true;
                    currentAutoFireTime = 60;
                    break;
            }
        }

        private void BuyDiamondInShop(EventInfo info)
        {
            info.eventFloat.TryGetValue("addedDiamond", out float addedDiamond);
            MyPlayerManager.GetInstance().AddDiamond(addedDiamond);
        }

        public bool OpenLuckyBox(out float addedCoin)
        {
            float finalValue;
            bool isJackpot;

            // Random.Range with ints excludes the upper bound, so roll is 0 to 99 and a
            // jackpotRate of 5 gives a 5% jackpot chance.
            int roll = UnityEngine.Random.Range(0, 100);
            if (roll < MyPlayerManager.GetInstance().jackpotRate)
            {
                finalValue = MyPlayerManager.GetInstance().GetMaxLuckyBox();
                isJackpot = true;

                if (SoundGame.GetInstance().jackpot != null)
                    SoundManager.GetInstance().PlayClipAtPoint(SoundGame.GetInstance().jackpot, Vector3.zero);
            }
            else
            {
                // Non-jackpot coins land anywhere between the minimum and 2.5 times the minimum,
                // for example 100 to 250 for a minimum of 100.
                finalValue = UnityEngine.Random.Range(MyPlayerManager.GetInstance().GetMinLuckyBox(), MyPlayerManager.GetInstance().GetMinLuckyBox() * 2.5f);
                isJackpot = false;
            }

            addedCoin = finalValue;

            // The coins are credited here, so callers only need to display addedCoin.
            MyPlayerManager.GetInstance().AddCoinFloat(addedCoin);

            return isJackpot;
        }

        private void BuySkill(EventInfo info)
        {
            info.eventInteger.TryGetValue("id", out int id);
            info.eventFloat.TryGetValue("cost", out float price);
            // Gold is deducted before the skill level rises; the same id selects the skill entry.
            MyPlayerManager.GetInstance().AddCoinFloat(-price);

            MyPlayerManager.GetInstance().UpgradeSkillLevel(id);
        }

        /// <summary>
        /// Calculate skill effects
        /// </summary>
        /// <param name="info"></param>
        private void UseSkill(EventInfo info)
        {
            info.eventInteger.TryGetValue("id", out int id);
            // skillLevels is indexed by id, so the id must be a valid skill index.
            int level = MyPlayerManager.GetInstance().skillLevels[id];
            float duration;
            // Skill 0 always lasts 3 seconds; other skills grow linearly with level, for example
            // base 10 and delta 2 at level 4 give 10 + 2 × 3 = 16 seconds.
            if (id == 0)
            {
                duration = 3f;
            }
            else
            {
                duration = GameData.GetInstance().skillInformation.items[id].baseIndex + GameData.GetInstance().skillInformation.items[id].deltaIndex * (level - 1);
            }
            EventInfo data = new EventInfo();
            data.eventFloat.Add("duration", duration);
            data.eventInteger.Add("id", id);
            // Listeners hear about the skill before the player manager records it; each case below
            // then raises the effect that FinishSkill reverses for the same id.
            EventManager.TriggerEvent("StartUsingSkill", data);

            MyPlayerManager.GetInstance().UsingSkill(id, duration);

            switch (id)
            {
                case 0: //energy waves
                    MyPlayerManager.GetInstance().UpdateNumUseEnergyWaves();
                    if (SoundGame.GetInstance().skill != null)
                        SoundManager.GetInstance().PlayClipAtPoint(SoundGame.GetInstance().skill, Vector3.zero);
                    break;
                case 1: //attack by chance
                    EventInfo newData = new EventInfo();
                    // Skill 1 adds a fixed 30 to critical chance for its duration, whatever the
                    // skill's level.
                    newData.eventInteger.Add("addedChance", 30);
                    EventManager.TriggerEvent("IncreaseCriticalChance", newData);
                    //Referesh effect of critical chance
                    if (SoundGame.GetInstance().passiveSkill != null)
                        SoundManager.GetInstance().PlayClipAtPoint(SoundGame.GetInstance().passiveSkill, Vector3.zero);
                    break;
                case 2: //increase damage
                    EventManager.TriggerEvent("IncreaseDamage");
                    if (SoundGame.GetInstance().passiveSkill != null)
                        SoundManager.GetInstance().PlayClipAtPoint(SoundGame.GetInstance().passiveSkill, Vector3.zero);
                    break;
                case 3:
                    EventManager.TriggerEvent("IncreaseMercenaryAS");
                    if (SoundGame.GetInstance().passiveSkill != null)
                        SoundManager.GetInstance().PlayClipAtPoint(SoundGame.GetInstance().passiveSkill, Vector3.zero);
                    break;
                case 4:
                    // Skill 4 pauses animations and plays no sound.
                    EventManager.TriggerEvent("PauseAnimation");
                    break;
                case 5:
                    EventManager.TriggerEvent("UsingCoinClick");
                    if (SoundGame.GetInstance().passiveSkill != null)
                        SoundManager.GetInstance().PlayClipAtPoint(SoundGame.GetInstance().passiveSkill, Vector3.zero);
                    break;
            }
        }

        /// <summary>
        /// Update to MyPlayerManager when cooldown is 0
        /// </summary>
        /// <param name="info"></param>
        private void FinishSkill(EventInfo info)
        {
            info.eventInteger.TryGetValue("id", out int id);
            // Each id raises the counterpart of the event UseSkill raised for it; skill 0 has no
            // lasting effect to reverse.
            MyPlayerManager.GetInstance().FinishSkill(id);

            switch (id)
            {
                case 0:
                    break;
                case 1:
                    EventManager.TriggerEvent("NormalCriticalChance");
                    break;
                case 2:
                    EventManager.TriggerEvent("NormalDamage");
                    break;
                case 3:
                    EventManager.TriggerEvent("NormalMercenaryAS");
                    break;
                case 4:
                    EventManager.TriggerEvent("ResumeAnimation");
                    break;
                case 5:
                    EventManager.TriggerEvent("EndCoinClick");
                    break;
            }
        }

        public void AddPowerPoints()
        {
            // Clicks add nothing while auto-fire is running.
            if (!isUsingAutoFire)
            {
                powerPoints += addedPowerPointsPerClick;

                if (powerPoints > maxPowerPoints)
                {
                    powerPoints = maxPowerPoints;
                }
                // Reaching the cap starts auto-fire; for example, with a cap of 100, 7 points per
                // click and no drain, the fifteenth click lifts 98 to 105, which is clamped to 100
                // and triggers it.
                if (powerPoints >= maxPowerPoints)
                {
                    EventManager.TriggerEvent("UsingAutoFire");

                    //After autofire is done, power points will be 0
                    isUsingAutoFire = true;
                    // The timer is 0 after any earlier auto-fire has ended, so this gives 5
                    // seconds; Update empties the meter when the time runs out.
                    currentAutoFireTime += 5;
                }
            }
        }

        #region func for boss
        /// <summary>
        /// <see cref="MyPlayerManager"/>
        /// </summary>
        /// <param name="info"></param>
        private void RestartStage(EventInfo info)
        {
            // Marks the boss as failed before restarting; MonsterDead later reads isBossFailed to
            // decide whether a boss kill counts.
            MyPlayerManager.GetInstance().SetBossFailed(true);
            MyPlayerManager.GetInstance().RestartStage();
        }
        #endregion

        private void MonsterDead(EventInfo info)
        {
            info.eventInteger.TryGetValue("id", out int id);
            info.eventBool.TryGetValue("isRare", out bool isRare);
            info.eventVector3.TryGetValue("position", out Vector3 position);
            info.eventBool.TryGetValue("isBoss", out bool isBoss);
            info.eventFloat.TryGetValue("time", out float remainingTime);

            int level = MyPlayerManager.GetInstance().currentLevel;
            int stage = MyPlayerManager.GetInstance().currentStage;

            float goldFromNormalMonster = GameData.GetInstance().stageInformation.baseCoinFromNormalMonster;
            float goldFromBoss = GameData.GetInstance().stageInformation.baseCoinFromBoss;

            // Every kill is counted, boss or not, before the gold is worked out.
            MyPlayerManager.GetInstance().UpdateMonsterKill();

            float gold;
            if (!isBoss)
            {
                // Normal gold grows by 25 per stage up to stage 9, then by 50 per stage from 450;
                // with the default base of 45, stage 9 pays 245 and stage 10 pays 500.
                if (stage <= 9)
                {
                    gold = goldFromNormalMonster + 25 * (stage - 1);
                }
                else
                {
                    gold = 450 + ((stage - 9) * 50);
                }

                if (isRare)
                {
                    // The int range gives 0 to 9, so 3 rolls in 10 reward the rare monster by id
                    // and the rest pay 2 diamonds.
                    int roll = UnityEngine.Random.Range(0, 10);
                    //30% to get free monster
                    if (roll < 3)
                    {
                        EventInfo data = new EventInfo();
                        data.eventInteger.Add("id", id);
                        EventManager.TriggerEvent("RewardRareMonster", data);
                    }
                    else
                    {
                        //diamond to get
                        MyPlayerManager.GetInstance().AddDiamond(2);
                        UmengSDKManager.instance.BonusCount(2, BonusSource.稀有怪物奖励);
                    }
                }
            }
            else
            {
                // A boss beaten on the first try counts as a boss kill; a boss beaten after a
                // failure does not count and clears the flag instead.
                if (MyPlayerManager.GetInstance().isBossFailed == 0)
                {
                    MyPlayerManager.GetInstance().UpdateBossKills();
                } else if (MyPlayerManager.GetInstance().isBossFailed == 1)
                {
                    MyPlayerManager.GetInstance().isBossFailed = 0;
                }
                //boss give more gold
                if (stage <= 9)
                {
                    // Up to stage 9, boss gold rises by 50 per stage, for example 300 at stage 5
                    // with the default base of 100.
                    gold = goldFromBoss + 50 * (stage - 1);
                }
                else
                {
                    // From stage 10 on it is simply 100 per stage, so stage 10 pays 1000.
                    gold = 100 * stage;
                }

                //Generate bonus gold if it's boss in big stage
                if (stage % 5 == 0)
                {
                    // Every fifth stage pays a bonus of remainingTime / 3 times the gold, but
                    // never less than twice the gold: 12 seconds left on 300 gold gives 4 × 300 =
                    // 1200, while 3 seconds left gives 600.
                    float bonusGold = 0;

                    //Calculate bonus gold
                    if (remainingTime / 3f >= 2)
                    {
                        bonusGold = remainingTime / 3f * gold;
                    }
                    else
                    {
                        bonusGold = 2 * gold;
                    }

                    // The bonus is rounded to whole gold and paid here, on top of the base gold
                    // paid after this branch.
                    bonusGold = Mathf.Round(bonusGold);
                    MyPlayerManager.GetInstance().AddCoinFloat(bonusGold);

                    MyPlayerManager.GetInstance().SetBossFailed(false);

                    EventInfo data = new EventInfo();
                    data.eventFloat.Add("gold", gold);
                    data.eventFloat.Add("remainingTime", remainingTime);
                    data.eventFloat.Add("bonus", bonusGold);
                    EventManager.TriggerEvent("RewardBigBoss", data);
                }
                else
                {
                    EventInfo data = new EventInfo();
                    data.eventFloat.Add("reward", gold);
                    EventManager.TriggerEvent("RewardNormalBoss", data);
                }
                
                // Switches back to the normal background track after any boss kill; the null check
                // looks at the boss track.
                if (SoundGame.GetInstance().backgroundMusicBoss != null)
                    SoundManager.GetInstance().ChangeBgMusic(SoundGame.GetInstance().backgroundMusicNormal);
            }
            // One coin is spawned per 10 gold, rounded up, so 245 gold gives 25; GenerateCoin caps
            // this at 50, so 1000 gold also shows 50.
            GenerateCoin(position, (int)Mathf.Ceil(gold / 10));
            MyPlayerManager.GetInstance().AddCoinFloat(gold);
            
            // The next level is requested after 1.5 seconds; starting the coroutine by name lets
            // StopCoroutines cancel it.
            StartCoroutine("WaitForNextLevel", 1.5f);
        }

        /// <summary>
        /// Effect when killing boss
        /// </summary>
        private void GenerateStarAni()
        {
        }

        private void GenerateCoin(Vector3 pos, int number)
        {
            // At most 50 coins spawn per call; each is pushed in a random direction that never
            // points downward, scaled by 400.
            if (number > 50)
            {
                number = 50;
            }
            for (int i = 0; i < number; i++)
            {
                GameObject coin = GameObjectUtil.Instantiate(coinPrefab, pos, null);
                Vector2 dir = new Vector2(UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(0f, 1f));
                Vector2 force = dir * 400;
                // The coin prefab must carry a Rigidbody2D for this push to work.
                coin.GetComponent<Rigidbody2D>().AddForce(force);
            }
        }

        /// <summary>
        /// A coin tap pays the same as a normal monster kill at the current stage, using the stage
        /// formula from MonsterDead.
        /// </summary>
        private void CoinClick(EventInfo info)
        {
            info.eventVector3.TryGetValue("position", out Vector3 position);
            int stage = MyPlayerManager.GetInstance().currentStage;
            float goldFromNormalMonster = GameData.GetInstance().stageInformation.baseCoinFromNormalMonster;
            float gold;
            if (stage <= 9)
            {
                gold = goldFromNormalMonster + 25 * (stage - 1);
            }
            else
            {
                gold = 450 + ((stage - 9) * 50);
            }
            GenerateCoin(position, (int)Mathf.Ceil(gold / 10));
            MyPlayerManager.GetInstance().AddCoinFloat(gold);
        }

        #region coroutine for next boss and next stage
        void CallForNextLevel(EventInfo info)
        {
            // A failed rare monster moves on to the next level without the post-kill delay.
            StartCoroutine("WaitForNextLevel", 0f);
        }

        public void StopCoroutines()
        {
            // Stopping by name only affects coroutines that were started by name, which is why
            // both starts pass the string.
            StopCoroutine("WaitForNextLevel");
        }

        IEnumerator WaitForNextLevel(float time)
        {
            yield return new WaitForSeconds(time);
            // The player manager advances the level; this method does not spawn the next monster.
            MyPlayerManager.GetInstance().NextLevel();
        }

        private void GenerateNewLevel(EventInfo info = null)
        {
            int level = MyPlayerManager.GetInstance().currentLevel;
            int stage = MyPlayerManager.GetInstance().currentStage;

            List<NormalMonsterInfo> normalMonsters = MyPlayerManager.GetInstance().currentStageMonsters.normalMonsterIds;
            string bossName = MyPlayerManager.GetInstance().currentStageMonsters.bossName;
            GameObject newMonster = GameObjectUtil.Instantiate(monsterPrefab, new Vector3(0, 5.25f), null);
            // Only level 10 spawns a boss; any other level spawns a normal or a rare monster.
            if (level != 10)
            {
                // Monster level scales with both stage and level, for example stage 5 at level 3
                // gives ceil(5 × 1.03) = 6.
                newMonster.GetComponent<Monster>().level = Mathf.CeilToInt(stage * (1 + level / 100f));
                newMonster.GetComponent<Monster>().isBoss = false;
                // Health varies from 60% to 140% of the stage's normal value, then rises another
                // 3% after stage 20.
                newMonster.GetComponent<Monster>().blood = UnityEngine.Random.Range(MyPlayerManager.GetInstance().currentNormalBlood * 0.6f, MyPlayerManager.GetInstance().currentNormalBlood * 1.4f);

                //After stage 20, blood will increase 3% higher than normal
                if (stage > 20)
                {
                    newMonster.GetComponent<Monster>().blood *= 1.03f;
                }

                // rareMonsterRate acts as a percentage: a rate of 10 makes 10 of every 100 rolls
                // rare.
                int roll = UnityEngine.Random.Range(0, 100);
                if (roll < MyPlayerManager.GetInstance().rareMonsterRate)
                {
                    //random rare monster from list
                    RareMonsterDetails chosenMonster = GameData.GetInstance().monsterInformation.listRareMonsters[
                        UnityEngine.Random.Range(0, GameData.GetInstance().monsterInformation.listRareMonsters.Count)];
                    newMonster.GetComponent<Monster>().id = chosenMonster.id;
                    newMonster.GetComponent<Monster>().name = XLocalization.Get(chosenMonster.name);
                    // Rare monsters always use their first animator controller.
                    newMonster.GetComponent<Animator>().runtimeAnimatorController = chosenMonster.listAnimatorController[0];
                    newMonster.GetComponent<Monster>().isRare = true;
                }
                else
                {
                    //random normal monster from list
                    int randomID = UnityEngine.Random.Range(0, normalMonsters.Count);
                    NormalMonsterInfo randomMonster = normalMonsters[randomID];
                    // Normal monsters come from the current stage's list, and each entry's level
                    // chooses which animator controller is used.
                    newMonster.GetComponent<Animator>().runtimeAnimatorController = GameData.GetInstance().monsterInformation.GetMonsterAnimator(randomMonster.name, randomMonster.level);
                    newMonster.GetComponent<Monster>().name = XLocalization.Get(randomMonster.name);
                    newMonster.GetComponent<Monster>().isRare = false;
                }
            }
            else
            {
                newMonster.GetComponent<Monster>().blood = MyPlayerManager.GetInstance().currentBossBlood;
                
                //After stage 20 then boss's blood increases more compared to normal monster
                if (stage > 20)
                {
                    newMonster.GetComponent<Monster>().blood *= 1.03f;
                }
                newMonster.GetComponent<Monster>().name = XLocalization.Get(bossName);
                newMonster.GetComponent<Monster>().isBoss = true;
                //when defeating, level factor will cause problems. Default is 3 times
                newMonster.GetComponent<Monster>().level = stage * 3;
                newMonster.GetComponent<Animator>().runtimeAnimatorController = GameData.GetInstance().monsterInformation.GetMonsterAnimator(bossName);
                
            }

            //This is for spawning fairy
            if (currentFairy == null)
            {
                // While no fairy is present, each new level rolls fairyAppearanceRate as a percent
                // chance; the fairy spawns at x = -10, y = 0.
                int roll = UnityEngine.Random.Range(0, 100);
                if (roll < MyPlayerManager.GetInstance().fairyAppearanceRate)
                {
                    currentFairy = GameObjectUtil.Instantiate(fairyPrefab, new Vector3(-10, 0), null);
                }
            }
        }

        /// <summary>
        /// Refighting with boss from the beginning stage
        /// </summary>
        /// <param name="info"></param>
        private void RefightingWithBoss(EventInfo info = null)
        {
            MyPlayerManager.GetInstance().RefightingWithBoss();
        }

        private void FairyKilled(EventInfo info)
        {
            // The int range gives 0 or 1, so diamonds and coins are equally likely: 5 diamonds, or
            // coins in the same minimum to 2.5 times minimum range as a lucky box; the reward is
            // only announced here, and nothing is credited.
            int roll = UnityEngine.Random.Range(0, 2);
            EventInfo data = new EventInfo();

            //Diamond or coin
            if (roll == 0)
            {
                data.eventBool.Add("isDiamond", true);
                data.eventFloat.Add("numberOfGift", 5);
            }
            else
            {
                data.eventBool.Add("isDiamond", false);
                float finalValue = UnityEngine.Random.Range(MyPlayerManager.GetInstance().GetMinLuckyBox(), 2.5f * MyPlayerManager.GetInstance().GetMinLuckyBox());
                data.eventFloat.Add("numberOfGift", finalValue);
            }
            // The reward notice is raised half a second later.
            StartCoroutine(WaitForShowFairyReward(data));
        }

        private IEnumerator WaitForShowFairyReward(EventInfo giftInfo)
        {
            yield return new WaitForSeconds(0.5f);
            EventManager.TriggerEvent("ShowFairyReward", giftInfo);
        }
        #endregion
    }
}
