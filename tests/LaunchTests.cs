// Jobs 1-3: launch with saved progress, tap attack, a kill paying coins and moving the waves on.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using HeroStrike;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace HeroStrikeTests
{
    public class LaunchTests
    {
        static Monster CurrentMonster() { return Object.FindObjectOfType<Monster>(); }

        static float Blood() { return GameRun.Find("Canvas/MonsterBloodSlider").GetComponent<Slider>().value; }

        [Fact]
        public void LaunchGoesThroughTheScenesAndShowsTheSavedProgress()
        {
            using var run = new GameRun(saved: new Dictionary<string, object>
            {
                { "currentStage", 7 }, { "currentLevel", 4 }, { "coinFloat", 12345f }, { "diamond", 77f }, { "bulletID", 2 }, { "bulletLevel", 3 },
                { "jackpotRate", 12f },
            });
            Assert.Equal("Loading", EngineHost.SceneName);
            run.Run("wait 1.1");
            Assert.Equal("Main", EngineHost.SceneName);
            run.Play();

            Assert.Equal("7-4", GameRun.TextOf("Canvas/StageBackground/StageText"));
            Assert.Equal("77", GameRun.TextOf("Canvas/DiamondInfo/DiamondText"));
            run.Run("wait 1");
            Assert.Equal(12345f.ToString("N0"), GameRun.TextOf("Canvas/CoinBackground/CoinText"));
            Assert.Equal(2, MyPlayerManager.GetInstance().currentBulletId);
            Assert.Equal(3, MyPlayerManager.GetInstance().currentBulletLevel);
            Assert.Equal(12f, MyPlayerManager.GetInstance().jackpotRate);

            var monster = CurrentMonster();
            Assert.Equal(8, monster.level);
            Assert.StartsWith("Lv.8 ", Regex(GameRun.TextOf("Canvas/MonsterNameSlider")));
            Assert.EndsWith(monster.name, GameRun.TextOf("Canvas/MonsterNameSlider"));
            Assert.Equal(1f, Blood());
            Assert.Empty(EngineHost.Errors);
        }

        static string Regex(string rich) { return System.Text.RegularExpressions.Regex.Replace(rich, "<[^>]*>", ""); }

        [Fact]
        public void TutorialFingerShowsOnTheFirstLaunchOnly()
        {
            using var run = new GameRun().Play();
            Assert.NotNull(GameRun.Find("Canvas/CoursePanel"));
            run.Restart();
            run.Play();
            Assert.Null(GameRun.Find("Canvas/CoursePanel"));
        }

        [Fact]
        public void EachTapFiresAHitThatShowsItsDamageAndFillsThePowerBar()
        {
            using var run = new GameRun().Play();
            run.Run("tap");
            var power = GameRun.Find("Canvas/PowerBar/Power").GetComponent<Image>();
            Assert.True(power.fillAmount > 0);
            run.Run("wait 0.7");

            Assert.True(Blood() < 1f);
            var number = GameRun.Find("Canvas/AllDamageNumbers").GetComponentInChildren<Text>();
            float damage = float.Parse(number.text);
            Assert.InRange(damage, 9, 11);
            Assert.Equal(Color.white, number.color);
            Assert.Empty(EngineHost.Errors);
        }

        [Fact]
        public void CriticalHitsShowTheirDamageInRed()
        {
            using var run = new GameRun(saved: new Dictionary<string, object> { { "criticalRate", 100 } }).Play();
            run.Run("tap", "wait 0.7");

            var number = GameRun.Find("Canvas/AllDamageNumbers").GetComponentInChildren<Text>();
            Assert.Equal(Color.red, number.color);
            Assert.Equal(70, number.fontSize);
            Assert.True(float.Parse(number.text) >= 3.5f * 9);
        }

        [Fact]
        public void AFullPowerBarFiresByItselfForAWhile()
        {
            using var run = new GameRun().Play();
            run.Run("tap 30");
            float kills = MyPlayerManager.GetInstance().monsterKills;

            run.Run("wait 4");
            Assert.True(MyPlayerManager.GetInstance().monsterKills > kills + 1, "auto-fire kills without taps");
            run.Run("wait 2");
            Assert.Equal(0f, GameController.controller.powerPoints);
            float after = MyPlayerManager.GetInstance().monsterKills;
            run.Run("wait 4");
            Assert.Equal(after, MyPlayerManager.GetInstance().monsterKills);
        }

        [Fact]
        public void AKillPaysCoinsThatFlyToTheHeroAndTheNextWaveComes()
        {
            using var run = new GameRun().Play();
            var first = CurrentMonster();
            while (first != null) run.Run("tap");
            Assert.Equal(10250f, MyPlayerManager.GetInstance().coinFloat);
            var coins = EngineHost.Objects().Where(o => o.activeInHierarchy && o.GetComponent<Coin>() != null).ToList();
            Assert.Equal(25, coins.Count);

            run.Run("wait 1.6");
            Assert.Equal("1-2", GameRun.TextOf("Canvas/StageBackground/StageText"));
            Assert.NotNull(CurrentMonster());
            Assert.False(CurrentMonster().isBoss);
            Assert.Equal(1f, Blood());
            run.Run("wait 1");
            Assert.DoesNotContain(coins, c => c != null && c.activeInHierarchy);

            // The killed monster's listeners went with it: only the live one still hears hits.
            var events = (IDictionary)typeof(BaseFramework.EventManager).GetField("events", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            var calls = (IEnumerable<System.Delegate>)typeof(UnityEngine.Events.UnityEventBase).GetField("m_Calls", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(events["HitBullet"]);
            Assert.Single(calls, d => d.Target is Monster);
            Assert.Empty(EngineHost.Errors);
        }

        [Fact]
        public void AfterWaveNineComesTheBoss()
        {
            using var run = new GameRun(saved: new Dictionary<string, object> { { "currentLevel", 9 } }).Play();
            var monster = CurrentMonster();
            while (monster != null) run.Run("tap");
            run.Run("wait 1.6");
            Assert.Equal("1-10", GameRun.TextOf("Canvas/StageBackground/StageText"));
            Assert.NotNull(GameRun.Find("Canvas/BossWarningPanel"));

            run.Run("wait 2.1");
            Assert.True(CurrentMonster().isBoss);
            Assert.StartsWith("Boss Lv.3 ", Regex(GameRun.TextOf("Canvas/MonsterNameSlider")));
            Assert.InRange(float.Parse(GameRun.TextOf("Canvas/MonsterTimeSlider")), 29f, 30f);
        }
    }
}
