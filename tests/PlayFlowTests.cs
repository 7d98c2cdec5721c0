// Jobs 4-7 (boss, boss failed, rare monster, fairy) played from the start through the host's
// scenes, then the rules they rest on: MyPlayerManager's level flow and formulas, the boss reward,
// the rating prompt, the stage table, PlayerPrefsX and ItemsData, and the data assets.
using System;
using System.Collections.Generic;
using System.Linq;
using BaseFramework;
using HeroStrike;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace HeroStrikeTests
{
    /// <summary>
    /// Every test here builds a GameRun from saved PlayerPrefs values, plays it into the gameplay
    /// scene and drives it with scripted steps such as "tap", "wait 2.1" and "click path". It then
    /// checks on-screen text, PlayerPrefs and MyPlayerManager fields. The job tests also require
    /// EngineHost.Errors to be empty at the end, so an error logged mid-run fails them even when
    /// every other assert passed.
    /// </summary>
    public class PlayFlowTests
    {
        // ------------------------------------------------------------------ helpers

        static MyPlayerManager Player { get { return MyPlayerManager.GetInstance(); } }

        /// <summary>
        /// Reads as "stage-level", for example "19-10" on the boss wave of stage 19 and "20-1" once
        /// that boss is beaten.
        /// </summary>
        static string StageText { get { return GameRun.TextOf("Canvas/StageBackground/StageText"); } }

        /// <summary>
        /// Bosses carry a red "Boss " prefix, and rare monsters a coloured tag ending in
        /// "&lt;/color&gt; " before their localized name; the job tests match on exactly these
        /// pieces.
        /// </summary>
        static string MonsterName { get { return GameRun.TextOf("Canvas/MonsterNameSlider"); } }

        /// <summary>
        /// Seconds left on the monster timer, parsed from the slider's text; a boss or rare monster
        /// reads between 29 and 30 just after it appears.
        /// </summary>
        static float Timer { get { return float.Parse(GameRun.TextOf("Canvas/MonsterTimeSlider")); } }

        /// <summary>
        /// GameObject.Find skips inactive objects, so a hidden panel and a destroyed one both read
        /// as not shown.
        /// </summary>
        static bool Shown(string path) { return GameObject.Find(path) != null; }

        /// <summary>
        /// The object must be active and carry an Image, since GameObject.Find returns nothing for
        /// inactive objects.
        /// </summary>
        static string SpriteOf(string path) { return GameObject.Find(path).GetComponent<Image>().sprite.name; }

        /// Sprites of the background tiles on screen (the camera sees y -9.6 to 9.6; a tile is 20 high).
        static List<string> VisibleBackgrounds()
        {
            // A tile counts when its centre lies within 19.6 of y 0, which is half the view (9.6)
            // plus half a tile (10), so any tile overlapping the view is listed; inactive tiles
            // are left out.
            return GameObject.Find("Backgrounds").transform.Cast<Transform>()
                .Where(t => t.gameObject.activeSelf && Math.Abs(t.position.y) < 19.6f)
                .Select(t => t.GetComponent<SpriteRenderer>().sprite.name).ToList();
        }

        /// <summary>
        /// Builds the year, then the two-digit month and two-digit day, the same form the rating
        /// prompt writes to LastShowRateTime.
        /// </summary>
        static string Today { get { var now = DateTime.Now; return now.Year.ToString() + now.Month.ToString("D2") + now.Day.ToString("D2"); } }

        /// Saved values; the rare monster and the fairy stay away unless a test asks for them.
        static Dictionary<string, object> Saved(params (string key, object value)[] values)
        {
            // Both rates start at 0 so random rare monsters or fairies cannot change wave counts
            // or rewards; a test that wants them passes the key again, with 100.
            var saved = new Dictionary<string, object> { { "rareMonsterRate", 0 }, { "fairyAppearanceRate", 0 } };
            // A key given twice keeps its last value, since each pair overwrites by key.
            foreach (var (key, value) in values) saved[key] = value;
            return saved;
        }

        /// One shot at the monster; bullet 8 kills any monster of stages 1-20 at once. Waits until
        /// the next wave has come (the kill lands after 0.5 s, the next wave 1.5 s later).
        static void KillWave(GameRun run) { run.Run("tap", "wait 2.1"); }

        // ------------------------------------------------------------------ job 4: boss

        [Fact]
        public void Job4_BossKillPaysRewardAndMovesOn_BigBossAtEvery5th_BackgroundAt10th_PopupAt20th()
        {
            // Starts on wave 9 of stage 19, so the first kill brings the stage-19 boss, whose
            // reward moves play to stage 20; wave 10 of stage 20 is a big boss.
            using var run = new GameRun(saved: Saved(("currentStage", 19), ("currentLevel", 9), ("bulletID", 8))).Play();
            KillWave(run);
            Assert.Equal("19-10", StageText);
            // The warning panel shows the localized boss name from the current stage's monster
            // table.
            Assert.Equal(XLocalization.Get(Player.currentStageMonsters.bossName), GameRun.TextOf("Canvas/BossWarningPanel/BossName"));
            run.Run("wait 2");
            Assert.False(Shown("Canvas/BossWarningPanel"));
            Assert.StartsWith("<color=red>Boss </color>", MonsterName);
            // The boss timer starts from 30 s, so right after the warning it reads between 29 and
            // 30.
            Assert.InRange(Timer, 29f, 30f);

            float coins = Player.coinFloat;
            run.Run("tap", "wait 0.6");
            // Past stage 9 a normal boss pays 100 x stage, here 100 x 19 = 1,900, shown with a
            // thousands separator.
            Assert.Equal("1,900", GameRun.TextOf("Canvas/NormalBossRewardPanel/RewardText"));
            Assert.Equal(coins + 1900, Player.coinFloat);
            run.Run("wait 1.5");
            Assert.Equal("20-1", StageText);
            // The new stage and wave 1 are already saved to PlayerPrefs by the time the stage text
            // changes.
            Assert.Equal(20, PlayerPrefs.GetInt("currentStage"));
            Assert.Equal(1, PlayerPrefs.GetInt("currentLevel"));

            // Nine kills take stage 20 from wave 1 to its boss wave 10.
            for (int wave = 1; wave <= 9; wave++) KillWave(run);
            Assert.Equal("20-10", StageText);
            run.Run("wait 2", "tap", "wait 0.6");
            // The big boss pays 100 x 20 = 2,000 base gold; the time bonus is shown separately and
            // is checked further down.
            Assert.Equal("2,000", GameRun.TextOf("Canvas/BigBossRewardPanel/Gold"));
            Assert.Equal("RankS", SpriteOf("Canvas/BigBossRewardPanel/Rank"));
            // With no rating values saved, the first big-boss reward leaves TodayRateTime at 2 and
            // stores today's date.
            Assert.Equal(2, PlayerPrefs.GetInt("TodayRateTime"));
            Assert.Equal(Today, PlayerPrefs.GetString("LastShowRateTime"));
            // The background changes only when stage 21 begins, not when the reward is paid.
            Assert.DoesNotContain("Background2", VisibleBackgrounds());
            run.Run("wait 1.5");
            Assert.Equal("21-1", StageText);
            Assert.Contains("Background2", VisibleBackgrounds());
            // The popup title for a cleared 20th stage begins with the stage number in red.
            Assert.StartsWith("<color=red>20", GameRun.TextOf("Canvas/RewardPopup/Title"));

            run.Run("wait 2");
            // Two seconds later the panel's time bonus has been filled in and is not zero.
            Assert.NotEqual("0", GameRun.TextOf("Canvas/BigBossRewardPanel/Bonus"));
            coins = Player.coinFloat;
            run.Run("click BigBossRewardPanel/RewardButton");
            Assert.False(Shown("Canvas/BigBossRewardPanel"));
            Assert.Equal("Reward", GameRun.TextOf("Canvas/NoticePopup/Title"));
            // The reward button pays a lucky box of at least GetMinLuckyBox coins, announced in a
            // notice titled Reward.
            Assert.True(Player.coinFloat >= coins + Player.GetMinLuckyBox());

            float diamonds = Player.diamond;
            run.Run("click RewardPopup/WatchButton", "wait 1.5");
            // Watching the video offered on the reward popup adds 10 diamonds once it finishes,
            // 1.5 s later.
            Assert.Equal(diamonds + 10, Player.diamond);
            Assert.Empty(EngineHost.Errors);
        }

        // ------------------------------------------------------------------ job 5: boss failed

        [Fact]
        public void Job5_BossTimeRunsOut_StageLoopsWithoutBoss_RefightIconBringsBossBack()
        {
            // Starts stage 1 on wave 9; bullet 8 could kill the boss in one shot, but no tap is
            // sent until the timer has run out.
            using var run = new GameRun(saved: Saved(("currentLevel", 9), ("bulletID", 8))).Play();
            KillWave(run);
            run.Run("wait 2");
            Assert.StartsWith("<color=red>Boss </color>", MonsterName);

            // The 30 s boss timer runs out: the boss-failed panel and refight icon appear, the
            // stage goes back to wave 1, and bossFailed 1 is saved.
            run.Run("wait 30");
            Assert.True(Shown("Canvas/BossFaildRewardPanel"));
            Assert.True(Shown("Canvas/RefightingBossIcon"));
            Assert.Equal("1-1", StageText);
            Assert.Equal(1, PlayerPrefs.GetInt("bossFailed"));

            // With bossFailed set, nine kills never reach a boss: the stage text stays at 1-1 and
            // every monster is a normal one.
            for (int wave = 1; wave <= 9; wave++) KillWave(run);
            Assert.Equal("1-1", StageText);
            Assert.DoesNotContain("Boss", MonsterName);

            // The icon hides itself and starts the boss wave at once, with the usual warning and a
            // fresh 30 s timer.
            run.Run("click RefightingBossIcon");
            Assert.False(Shown("Canvas/RefightingBossIcon"));
            Assert.True(Shown("Canvas/BossWarningPanel"));
            Assert.Equal("1-10", StageText);
            run.Run("wait 2");
            Assert.StartsWith("<color=red>Boss </color>", MonsterName);
            Assert.InRange(Timer, 29f, 30f);

            run.Run("tap", "wait 0.6");
            // Stage 1 pays 500 + 50 x (1 - 1) = 500, the formula for stages up to 9.
            Assert.Equal("500", GameRun.TextOf("Canvas/NormalBossRewardPanel/RewardText"));
            run.Run("wait 1.5");
            Assert.Equal("2-1", StageText);
            // Beating the boss clears the saved failure, so stage 2 plays its waves normally.
            Assert.Equal(0, PlayerPrefs.GetInt("bossFailed"));
            Assert.Empty(EngineHost.Errors);
        }

        // ------------------------------------------------------------------ job 6: rare monster

        [Fact]
        public void Job6_RareMonsterKillPaysTwoDiamondsOrOpensPanel_TimeoutGoesOn()
        {
            // Seed 3 fixes the random draws so the loop below meets both kill outcomes within 15
            // kills; rareMonsterRate 100 makes the first monster rare.
            using var run = new GameRun(seed: 3, saved: Saved(("rareMonsterRate", 100), ("bulletID", 8))).Play();
            var rareNames = GameData.GetInstance().monsterInformation.listRareMonsters.Select(m => XLocalization.Get(m.name)).ToList();
            Assert.Contains(rareNames, n => MonsterName.EndsWith("</color> " + n));
            Assert.InRange(Timer, 29f, 30f);

            // A rare kill ends in one of two ways. Either 2 diamonds are shown on the normal
            // reward panel with its diamond icon, or the rare-monster panel names the monster and
            // pays no diamonds on the spot. The loop stops once both outcomes have been seen.
            bool diamonds = false, panel = false;
            for (int kill = 0; kill < 15 && !(diamonds && panel); kill++)
            {
                string name = MonsterName;
                float before = Player.diamond;
                run.Run("tap", "wait 0.6");
                if (Shown("Canvas/RareMonsterRewardPanel"))
                {
                    panel = true;
                    Assert.Equal(before, Player.diamond);
                    Assert.EndsWith("</color> " + GameRun.TextOf("Canvas/RareMonsterRewardPanel/MonsterName"), name);
                    run.Run("click RareMonsterRewardPanel/CloseButton");
                    Assert.False(Shown("Canvas/RareMonsterRewardPanel"));
                }
                else
                {
                    diamonds = true;
                    Assert.Equal(before + 2, Player.diamond);
                    Assert.Equal("2", GameRun.TextOf("Canvas/NormalBossRewardPanel/RewardText"));
                    Assert.True(Shown("Canvas/NormalBossRewardPanel/Diamond"));
                }
                // Lets the next monster arrive before the next tap.
                run.Run("wait 1.5");
            }
            Assert.True(diamonds && panel);

            int stage = Player.currentStage, level = Player.currentLevel;
            float diamond = Player.diamond, coins = Player.coinFloat;
            // A rare monster left alone for its 30 s leaves without paying anything, and the stage
            // moves on by one wave.
            run.Run("wait 30.2");
            Assert.Equal(stage + "-" + (level + 1), StageText);
            Assert.Equal(diamond, Player.diamond);
            Assert.Equal(coins, Player.coinFloat);
            Assert.Empty(EngineHost.Errors);
        }

        // ------------------------------------------------------------------ job 7: fairy

        [Fact]
        public void Job7_ShotFairyOpensRewardPopup()
        {
            // fairyAppearanceRate 100 makes a fairy appear as play starts.
            using var run = new GameRun(saved: Saved(("fairyAppearanceRate", 100))).Play();
            var fairy = GameObject.Find("Fairy(Clone)");
            Assert.NotNull(fairy);
            // Taps every 0.1 s, up to 60 times, until the fairy is gone; Unity's == null check
            // turns true once the object is destroyed.
            for (int i = 0; i < 60 && fairy != null; i++) run.Run("tap", "wait 0.1");
            Assert.True(fairy == null);
            run.Run("wait 0.6");

            Assert.Equal(1, Player.numEarnFairy);
            string title = GameRun.TextOf("Canvas/RewardPopup/Title");
            string gift = GameRun.TextOf("Canvas/RewardPopup/Content1/GiftNumber");
            // The fairy gives either 5 diamonds or a coin amount between GetMinLuckyBox and 2.5
            // times it; the 1-coin margins allow for the shown number being rounded.
            if (title.Contains("Diamond"))
            {
                Assert.Equal("x 5", gift);
                Assert.Equal("DiamondIcon", SpriteOf("Canvas/RewardPopup/Content1/GiftIcon"));
            }
            else
            {
                Assert.Contains("Coins", title);
                // Parsed with NumberStyles.Number because the amount is shown with thousands
                // separators.
                Assert.InRange(float.Parse(gift, System.Globalization.NumberStyles.Number), Player.GetMinLuckyBox() - 1, 2.5f * Player.GetMinLuckyBox() + 1);
                Assert.Equal("CoinIcon", SpriteOf("Canvas/RewardPopup/Content1/GiftIcon"));
            }
            // Both outcomes offer a video through the watch button.
            Assert.True(Shown("Canvas/RewardPopup/WatchButton"));
            Assert.Empty(EngineHost.Errors);
        }

        // ------------------------------------------------------------------ rules: level flow

        [Fact]
        public void LevelFlow_WavesThenBossThenNextStage_SavedAsItGoes_FailedBossLoops()
        {
            // Calls NextLevel directly and sets the level, stage and boss flag by hand, so each
            // branch is reached without playing the waves.
            using var run = new GameRun(saved: Saved()).Play();
            var player = Player;

            player.NextLevel();
            Assert.Equal(2, player.currentLevel);
            Assert.Equal(2, PlayerPrefs.GetInt("currentLevel"));
            Assert.Equal("1-2", StageText);

            player.currentLevel = 9;
            player.NextLevel();
            Assert.Equal(10, player.currentLevel);
            // Entering the boss wave marks the boss as failed in memory while the saved value
            // stays 0; the flag is cleared next to play out a win.
            Assert.Equal(1, player.isBossFailed);
            Assert.Equal(0, PlayerPrefs.GetInt("bossFailed"));
            Assert.True(Shown("Canvas/BossWarningPanel"));

            player.isBossFailed = 0;
            player.NextLevel();
            // From wave 10 with no failure, NextLevel moves to the next stage and saves it. It
            // also counts a cleared stage and loads the new stage's monsters with their blood
            // recomputed.
            Assert.Equal((2, 1), (player.currentStage, player.currentLevel));
            Assert.Equal((2, 1), (PlayerPrefs.GetInt("currentStage"), PlayerPrefs.GetInt("currentLevel")));
            Assert.Equal(1, player.clearedStages);
            Assert.Equal(2, player.currentStageMonsters.stageId);
            Assert.Equal(player.GetNormalMonsterBlood(), player.currentNormalBlood);
            Assert.Equal(player.GetBossBlood(), player.currentBossBlood);

            // With the failure flag set, wave 9 loops back to wave 1 of the same stage instead of
            // reaching the boss.
            player.isBossFailed = 1;
            player.currentLevel = 9;
            player.NextLevel();
            Assert.Equal((2, 1), (player.currentStage, player.currentLevel));

            player.isBossFailed = 0;
            // Stage 101 has no table row of its own; the table wraps it to stage id 1.
            player.currentStage = 100;
            player.currentLevel = 10;
            player.NextLevel();
            Assert.Equal(101, player.currentStage);
            Assert.Equal(1, player.currentStageMonsters.stageId);
            Assert.Empty(EngineHost.Errors);
        }

        /// <summary>
        /// A saved failure moves a saved boss wave back to wave 1 and shows the refight icon, while
        /// other waves load as saved. Failed at wave 10 gives wave 1 with the icon, not failed at
        /// 10 loads the boss, and failed at 4 keeps wave 4 with the icon.
        /// </summary>
        [Theory]
        [InlineData(1, 10, 1, true)]
        [InlineData(0, 10, 10, false)]
        [InlineData(1, 4, 4, true)]
        public void LevelFlow_FailedBossAtLoadResumesAtWaveOne(int bossFailed, int savedLevel, int level, bool refightIcon)
        {
            using var run = new GameRun(saved: Saved(("bossFailed", bossFailed), ("currentLevel", savedLevel), ("currentStage", 3))).Play();
            Assert.Equal(level, Player.currentLevel);
            Assert.Equal("3-" + level, StageText);
            Assert.Equal(refightIcon, Shown("Canvas/RefightingBossIcon"));
            Assert.Equal(level == 10, MonsterName.Contains("Boss"));
        }

        // ------------------------------------------------------------------ rules: formulas

        [Fact]
        public void Blood_CompoundsByFallingFactorWithFloor_BossIsMultipleByStage()
        {
            using var run = new GameRun(saved: Saved()).Play();
            var player = Player;
            float baseBlood = GameData.GetInstance().stageInformation.baseNormalBlood;
            // Both helpers set currentStage before asking, since the formulas read the current
            // stage.
            Func<int, float> normal = stage => { player.currentStage = stage; return player.GetNormalMonsterBlood(); };
            Func<int, float> boss = stage => { player.currentStage = stage; return player.GetBossBlood() / player.GetNormalMonsterBlood(); };

            // The asserts pin these per-stage growth factors: 1.5 into stage 2, 1.48 into stage 3,
            // 1.08 into stage 23, and a floor of 1.06 from stage 24 on, seen again at 60. They fit
            // a factor that falls by 0.02 each stage, for example 1.5 - 0.02 x 21 = 1.08 at stage
            // 23.
            Assert.Equal(baseBlood, normal(1));
            Assert.Equal(baseBlood * 1.5f * 1.48f, normal(3), 3);
            Assert.Equal(1.08f, normal(23) / normal(22), 3);
            Assert.Equal(1.06f, normal(24) / normal(23), 3);
            Assert.Equal(1.06f, normal(60) / normal(59), 3);

            // Boss blood as a multiple of normal blood: 10 at stage 7, 15 at stage 15, 20 at stage
            // 50 and 30 at stage 100.
            Assert.Equal(10f, boss(7), 3);
            Assert.Equal(15f, boss(15), 3);
            Assert.Equal(20f, boss(50), 3);
            Assert.Equal(30f, boss(100), 3);
        }

        /// <summary>
        /// Both rows give a minimum of 1,000 x stage and a maximum ten times the minimum, for
        /// example 9,000 and 90,000 at stage 9.
        /// </summary>
        [Theory]
        [InlineData(9, 9000, 90000)]
        [InlineData(10, 10000, 100000)]
        public void LuckyBox_MinAndMaxGrowWithStage(int stage, float min, float max)
        {
            using var run = new GameRun(saved: Saved(("currentStage", stage))).Play();
            Assert.Equal(min, Player.GetMinLuckyBox());
            Assert.Equal(max, Player.GetMaxLuckyBox());
        }

        /// <summary>
        /// Gold is owed at 5 coins per minute per stage of the last claim, not the current stage:
        /// 120 minutes at stage 8 gives 5 x 120 x 8 = 4,800 although the player is at stage 12. The
        /// ranges allow for seconds passing during the run.
        /// </summary>
        [Fact]
        public void OfflineGold_FiveCoinsPerMinutePerStageOfLastClaim_ClaimPaysAndRestartsClock()
        {
            var saved = Saved(("currentStage", 12), ("lastCurrentStageGetReward", 8), ("lastTimeGetReward", DateTime.Now.AddMinutes(-120).ToString()));
            using var run = new GameRun(saved: saved).Play();
            var player = Player;
            Assert.InRange(player.OfflineRewardGold(), 4799f, 4803f);

            float coins = player.coinFloat;
            player.GetOfflineReward();
            Assert.InRange(player.coinFloat - coins, 4799f, 4803f);
            // The claim restarts the clock and saves stage 12 as the rate of the next claim.
            Assert.InRange(player.CalculateRewardGold(), 0f, 1f);
            Assert.Equal(12, PlayerPrefs.GetInt("lastCurrentStageGetReward"));

            // Each claim makes its stage the rate of the next one, in the same session.
            player.currentStage = 15;
            player.lastTimeGetReward = DateTime.Now.AddMinutes(-60).ToString();
            coins = player.coinFloat;
            player.GetReward();
            // The next claim pays at stage 12, 5 x 60 x 12 = 3,600; after it, 60 minutes owe 5 x
            // 60 x 15 = 4,500 at the new stage 15.
            Assert.InRange(player.coinFloat - coins, 3599f, 3602f);
            player.lastTimeGetReward = DateTime.Now.AddMinutes(-60).ToString();
            Assert.InRange(player.CalculateRewardGold(), 4499f, 4502f);
        }

        /// <summary>
        /// Raises MonsterDead as a dead boss with the given seconds left, at wave 10 of the stage.
        /// Stage 5 pays 500 + 50 x 4 = 700 base gold plus a 6,767 bonus and rank S with 29 s left.
        /// Stage 10 pays 100 x 10 = 1,000 plus 2,000 and rank E with 4 s left.
        /// </summary>
        [Theory]
        [InlineData(5, 29f, "RankS", 6767f)]
        [InlineData(10, 4f, "RankE", 2000f)]
        public void BigBoss_BonusByRemainingTime_RankByTime(int stage, float remaining, string rank, float bonus)
        {
            using var run = new GameRun(saved: Saved(("currentStage", stage), ("currentLevel", 10))).Play();
            float gold = stage <= 9 ? 500 + 50 * (stage - 1) : 100 * stage;
            float coins = Player.coinFloat;
            var info = new EventInfo();
            info.eventBool.Add("isBoss", true);
            info.eventFloat.Add("time", remaining);
            EventManager.TriggerEvent("MonsterDead", info);
            Assert.Equal(coins + gold + bonus, Player.coinFloat);
            Assert.Equal(rank, SpriteOf("Canvas/BigBossRewardPanel/Rank"));
            // The panel shows the base gold alone, with thousands separators.
            Assert.Equal(gold.ToString("N0"), GameRun.TextOf("Canvas/BigBossRewardPanel/Gold"));
        }

        /// <summary>
        /// TodayRateTime counts the rating prompts left for the day. On an earlier day with 0 left
        /// it asks and leaves 2, and today with 1 left it asks and leaves 0. Today with 0 left it
        /// does not ask and logs the fixed message checked at the end. Today's date is stored in
        /// every case.
        /// </summary>
        [Theory]
        [InlineData("20000101", 0, true, 2)]
        [InlineData(null, 1, true, 0)]
        [InlineData(null, 0, false, 0)]
        public void BigBoss_RatingAskedOnFirstShowingsEachDay(string lastShow, int timesLeft, bool asked, int timesAfter)
        {
            using var run = new GameRun(saved: Saved(("LastShowRateTime", lastShow ?? Today), ("TodayRateTime", timesLeft))).Play();
            var info = new EventInfo();
            info.eventFloat.Add("gold", 500);
            EventManager.TriggerEvent("RewardBigBoss", info);
            Assert.Equal(timesAfter, PlayerPrefs.GetInt("TodayRateTime"));
            Assert.Equal(Today, PlayerPrefs.GetString("LastShowRateTime"));
            Assert.Equal(!asked, run.Logs.Contains("评论次数不足"));
        }

        // ------------------------------------------------------------------ rules: tables and helpers

        [Fact]
        public void StageTable_IdsPastHundredWrapIntoOneToHundred()
        {
            using var run = new GameRun(saved: Saved()).Play();
            var stages = GameData.GetInstance().stageInformation;
            // Ids past 100 wrap as (id - 1) % 100 + 1, so 101 gives 1, 250 gives 50 and 200 gives
            // 100.
            foreach (var (asked, found) in new[] { (1, 1), (100, 100), (101, 1), (250, 50), (200, 100) })
                Assert.Equal(found, stages.GetMonstersOfStage(asked).stageId);
        }

        /// <summary>
        /// Strings with commas, quotes, colons and an empty entry come back unchanged. A saved
        /// array comes back at its saved length even when another length is asked for, while an
        /// unsaved key returns the asked length filled with the given default.
        /// </summary>
        [Fact]
        public void PlayerPrefsX_ArraysRoundTrip_UnsavedKeyGivesDefaults()
        {
            using var run = new GameRun(saved: Saved()).Play();
            PlayerPrefsX.SetIntArray("ints", new[] { 3, 0, -7 });
            PlayerPrefsX.SetStringArray("strings", new[] { "a,b", "", "say \"hi\"", "12:30:00" });
            Assert.Equal(new[] { 3, 0, -7 }, PlayerPrefsX.GetIntArray("ints", 0, 6));
            Assert.Equal(new[] { "a,b", "", "say \"hi\"", "12:30:00" }, PlayerPrefsX.GetStringArray("strings", "x", 2));
            Assert.Equal(new[] { 5, 5, 5 }, PlayerPrefsX.GetIntArray("none", 5, 3));
            Assert.Equal(new[] { "", "" }, PlayerPrefsX.GetStringArray("none", string.Empty, 2));
        }

        /// <summary>
        /// ItemsData.Initial reads SDKController's item text: an Item1 entry is parsed into ID,
        /// display name, currency count, price and an empty description, while an Item9 entry makes
        /// it throw ArgumentException.
        /// </summary>
        [Fact]
        public void ItemsData_ParsesConfigText_UnknownItemNameThrows()
        {
            using var run = new GameRun(saved: Saved()).Play();
            const string item = "<Item name=\"{0}\"><ItemID>pack_1</ItemID><DisplayName>Pack</DisplayName>" +
                "<CurrencyNumber>250</CurrencyNumber><Price>1.99</Price><Description/></Item>";
            SDKController.Instance.itemDataText = new TextAsset("<ItemsData>" + string.Format(item, "Item1") + "</ItemsData>");
            ItemsData.Initial();
            var unit = Assert.Single(ItemsData.itemsInfo).Value;
            Assert.Equal(("pack_1", "Pack", 250, 1.99, ""), (unit.itemID, unit.displayName, unit.currencyNumber, unit.price, unit.description));

            SDKController.Instance.itemDataText = new TextAsset("<ItemsData>" + string.Format(item, "Item9") + "</ItemsData>");
            Assert.Throws<ArgumentException>(() => ItemsData.Initial());
        }

        /// <summary>
        /// Checks that the loaded assets agree: one sprite per bullet entry, and rare monsters
        /// found again by id as the same object. For each of stages 1 to 100, every normal monster
        /// and the boss must be found by name with an animator; a failure message names the stage
        /// and the monster.
        /// </summary>
        [Fact]
        public void Data_EveryAssetLoads_EveryStageWavesFindTheirMonsters()
        {
            using var run = new GameRun(saved: Saved()).Play();
            var data = GameData.GetInstance();
            Assert.NotEmpty(data.bulletInformation.allBulletData.bulletData);
            Assert.Equal(data.bulletInformation.allBulletData.bulletData.Count, data.bulletInformation.allBulletData.bulletSprites.Count);
            Assert.NotEmpty(data.mercenaryInformation.items);
            Assert.NotEmpty(data.specialUpgradesInfo.specialUpgrades);
            Assert.NotEmpty(data.questInformation.items);
            Assert.NotEmpty(data.shopInformation.items);
            Assert.NotEmpty(data.skillInformation.items);
            Assert.NotEmpty(data.monsterInformation.listRareMonsters);
            foreach (var rare in data.monsterInformation.listRareMonsters)
                Assert.Same(rare, data.monsterInformation.GetRareMonsterByID(rare.id));

            var monsters = data.monsterInformation;
            for (int stage = 1; stage <= 100; stage++)
            {
                var stageMonsters = data.stageInformation.GetMonstersOfStage(stage);
                Assert.Equal(stage, stageMonsters.stageId);
                Assert.NotEmpty(stageMonsters.normalMonsterIds);
                foreach (var normal in stageMonsters.normalMonsterIds)
                {
                    Assert.True(monsters.GetMonsterByName(normal.name) != null, stage + ": " + normal.name);
                    Assert.NotNull(monsters.GetMonsterAnimator(normal.name, normal.level));
                }
                Assert.True(monsters.GetMonsterByName(stageMonsters.bossName) != null, stage + ": " + stageMonsters.bossName);
                Assert.NotNull(monsters.GetMonsterAnimator(stageMonsters.bossName));
            }
        }
    }
}
