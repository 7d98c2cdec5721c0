// Jobs 19-26 (the SDK layer) and the rewarded-video payoffs of jobs 6, 7, 14 and 15, played from
// the start through the host's scenes; then the rules those jobs rest on.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using HeroStrike;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

namespace HeroStrikeTests
{
    /// <summary>
    /// Each test builds its own GameRun in a using statement and drives it with scripted commands
    /// through Run. It then checks log lines, EngineHost state and player values. The counting
    /// helpers match log lines by substring from a start index, so a test takes run.Logs.Count as a
    /// mark before an action and counts only the lines that came after it.
    /// </summary>
    public class SdkTests
    {
        /// <summary>
        /// These lines are found with Contains, not equality. UnityInter ends in "video " with a
        /// space, so it does not match the UnityVideo line, whose placement is rewardedVideo.
        /// </summary>
        const string AdmobInter = "[admob stand-in] playing a blank interstitial";
        const string VungleInter = "[Vungle stand-in] playing a blank ad on YOUR_VUNGLE_DEFAULT_PLACEMENT_ID";
        const string UnityInter = "[Unity Ads stand-in] playing a blank ad on video ";
        const string VungleVideo = "[Vungle stand-in] playing a blank ad on YOUR_VUNGLE_VIDEO_PLACEMENT_ID";
        const string UnityVideo = "[Unity Ads stand-in] playing a blank ad on rewardedVideo";
        const string RateUs = "[Java stand-in] com.zalvinia.rateus.JavaRateus.app_launched";

        static int Count(GameRun run, string part, int from = 0)
        {
            return run.Logs.Skip(from).Count(l => l.Contains(part));
        }

        /// <summary>
        /// Sums the three networks, so a test that does not care which network served an
        /// interstitial can assert on the total.
        /// </summary>
        static int Interstitials(GameRun run, int from = 0)
        {
            return Count(run, AdmobInter, from) + Count(run, VungleInter, from) + Count(run, UnityInter, from);
        }

        /// <summary>
        /// Same idea as Interstitials, covering the two networks that play rewarded videos.
        /// </summary>
        static int Videos(GameRun run, int from = 0)
        {
            return Count(run, VungleVideo, from) + Count(run, UnityVideo, from);
        }

        /// Taps every half second (too slowly to fill the power bar) until the object at path is shown.
        static void TapUntil(GameRun run, string path)
        {
            // At most 600 rounds of a tap and a half-second wait, about 300 s of game time. If the
            // object has still not appeared, the NotNull below fails the test.
            for (int i = 0; i < 600 && GameRun.Find(path) == null; i++) run.Run("tap", "wait 0.5");
            Assert.NotNull(GameRun.Find(path));
        }

        /// The expected lines appear in this order (others may come between).
        static void AssertInOrder(IEnumerable<string> lines, params string[] expected)
        {
            // next is the index of the expected line still being sought, and each equal line moves
            // it on by one. With expected A, B and lines B, A, C, B: the first B is skipped, A
            // sets next to 1, and the last B sets it to 2, so the check passes.
            int next = 0;
            foreach (var line in lines)
                if (next < expected.Length && line == expected[next]) next++;
            // The message names the first expected line that was not found in order, or is empty
            // once all were found.
            Assert.True(next == expected.Length, "missing or out of order: " + (next < expected.Length ? expected[next] : ""));
        }

        /// <summary>
        /// Fetched through GetInstance on every read rather than kept in a field.
        /// </summary>
        static MyPlayerManager Player { get { return MyPlayerManager.GetInstance(); } }

        /// Past the remote parameters (read 3 s after the Main scene woke the SDK controller).
        static GameRun Ready(GameRun run)
        {
            // Returns the same run, so it can be used straight in a using declaration or chained
            // with Run.
            run.Play().Run("wait 2");
            return run;
        }

        // ------------------------------------------------------------------ job 19

        [Fact]
        public void TestPanelButtonsReachEachSdk()
        {
            // Ready has already waited out the remote parameters before the 测试 panel is opened.
            using var run = Ready(new GameRun());
            run.Run("gui 测试");
            foreach (var label in new[] { "隐藏", "跳过广告", "日志", "Banner", "插屏", "视频", "评论", "IAP", "Share", "LeaderBoard", "Admob" })
                Assert.Contains(label, EngineHost.GuiLabels);
            // The panel has two Vungle buttons and two UnityAds buttons; the second of each is
            // reached below with the "#2" suffix.
            Assert.Equal(2, EngineHost.GuiLabels.Count(l => l == "Vungle"));

            // Each network's own interstitial and video.
            Assert.DoesNotContain("no OnGUI button", run.Run("gui Admob", "gui Vungle", "gui UnityAds", "wait 1.5", "gui Vungle #2", "wait 1.5", "gui UnityAds #2", "wait 2.5"));
            // Each of the five network-specific ad lines appears exactly once.
            foreach (var ad in new[] { AdmobInter, VungleInter, UnityInter, VungleVideo, UnityVideo })
                Assert.Equal(1, Count(run, ad));

            // Only lines logged after this mark count for the panel's generic buttons.
            int mark = run.Logs.Count;
            string printed = run.Run("gui Banner", "gui 插屏", "wait 1.2", "gui 视频", "gui 评论", "gui IAP", "gui Share", "gui LeaderBoard", "wait 1.5");
            Assert.DoesNotContain("no OnGUI button", printed);
            Assert.Equal(1, Count(run, "[admob stand-in] showing blank banner defaultBanner", mark));
            // The generic 插屏 and 视频 buttons are checked across networks, because the network that
            // serves them is not fixed.
            Assert.Equal(1, Interstitials(run, mark));
            Assert.Equal(1, Videos(run, mark));
            Assert.Equal(1, Count(run, RateUs, mark));
            // A purchase from the panel ends in one failure line for the panel's product.
            Assert.Equal(1, Count(run, "[IAP stand-in] purchase of item1_diamonds_100 failed", mark));
            Assert.Equal(1, Count(run, "[ShareSDK stand-in] shared to WeChat", mark));
            Assert.Empty(EngineHost.Errors);
        }

        [Fact]
        public void TestPanelSwitchesSkipAdsSilenceLogsAndHide()
        {
            // Runs without Play or Ready. 跳过广告 is pressed in the Main scene, and after 3 s
            // Gameplay is loaded with the banner off and interCount at 0. Contrast the Ready-style
            // run below, where the banner is on and interCount is 3.
            using var run = new GameRun();
            run.Run("wait 1.2", "gui 测试", "gui 跳过广告", "wait 3");
            Assert.Equal("Gameplay", EngineHost.SceneName);
            Assert.False(SDKController.Instance.showBanner);
            Assert.Equal(0, SDKController.Instance.interCount);

            // The first press of 日志 stops the "-----SDK LOG-----" lines without stopping the
            // interstitial. The second press brings them back for the video.
            run.Run("gui 日志");
            int mark = run.Logs.Count;
            run.Run("gui 插屏", "wait 1.5");
            Assert.Equal(1, Interstitials(run, mark));
            Assert.Equal(0, Count(run, "-----SDK LOG-----", mark));
            run.Run("gui 日志", "gui 视频");
            Assert.NotEqual(0, Count(run, "-----SDK LOG-----", mark));

            // Pressing 测试 again collapses the panel to its own button. 隐藏 then removes every OnGUI
            // button, so 测试 can no longer be pressed.
            run.Run("gui 测试", "wait 0.1");
            Assert.Equal(new[] { "测试" }, EngineHost.GuiLabels);
            run.Run("gui 测试", "gui 隐藏", "wait 0.1");
            Assert.Empty(EngineHost.GuiLabels);
            Assert.Contains("no OnGUI button", run.Run("gui 测试"));
        }

        // ------------------------------------------------------------------ job 20

        [Fact]
        public void AdsPickAReadyNetworkAndTheRestReload()
        {
            // Right after Play the banner is still off. It turns on, with interCount 3 and
            // verifyMode false, only after the 2 s wait.
            using var run = new GameRun().Play();
            Assert.False(SDKController.Instance.showBanner);
            run.Run("wait 2");
            Assert.True(SDKController.Instance.showBanner);
            Assert.Equal(3, SDKController.Instance.interCount);
            Assert.False(SDKController.Instance.verifyMode);

            // Each pick uses a network up: three calls in a row reach the three networks, a fourth
            // finds none ready and has them reload, so the next round finds all three again.
            var firstPicks = new HashSet<string>();
            int closed = 0;
            // Eight rounds give a randomly chosen first network many chances to differ. firstPicks
            // keeps the first "playing a blank" line of each round.
            for (int round = 0; round < 8; round++)
            {
                int mark = run.Logs.Count;
                // Four calls with nothing closing in between. Three reach the three networks and
                // the fourth logs 无可用插屏广告, as asserted next.
                for (int i = 0; i < 4; i++) SDKController.Instance.ShowInterAds(() => closed++);
                foreach (var ad in new[] { AdmobInter, VungleInter, UnityInter })
                    Assert.Equal(1, Count(run, ad, mark));
                Assert.Equal(1, Count(run, "无可用插屏广告", mark));
                firstPicks.Add(run.Logs.Skip(mark).First(l => l.Contains("playing a blank")));
                // The wait lets the shown ads close and the networks reload. The AdMob load is
                // heard once per round.
                run.Run("wait 2.5");
                Assert.Equal(1, Count(run, "插屏 onAdLoaded", mark));     // AdMob's handler hears each load once
                // Only the three shown interstitials add to closed, so it reads 3 after round 0
                // and 24 after round 7.
                Assert.Equal(3 * (round + 1), closed);                     // each shown interstitial calls back as it closes
            }
            Assert.True(firstPicks.Count > 1, "the first pick was always the same network");

            // A null callback is accepted, and one video is all that the whole run has played.
            SDKController.Instance.ShowVideoAds(null);
            Assert.Equal(1, Videos(run));
            Assert.Empty(EngineHost.Errors);
        }

        [Fact]
        public void RecordedPurchaseStopsInterstitialsOnly()
        {
            // OnPurchaseSuccess is called directly to record a purchase. After that the panel's
            // interstitial plays nothing, while its video still plays.
            using var run = Ready(new GameRun());
            GameObject.Find("IAPPurchasing").GetComponent<IAPPurchasingAndroid>().OnPurchaseSuccess();
            run.Run("gui 测试", "gui 插屏", "gui 视频", "wait 1.5");
            Assert.Equal(0, Interstitials(run));
            Assert.Equal(1, Videos(run));

            // The record outlives Restart: the next interstitial request is refused again and
            // 购买去除广告 is logged.
            run.Restart();
            Ready(run).Run("gui 测试", "gui 插屏");
            Assert.Equal(0, Interstitials(run));
            Assert.Contains(run.Logs, l => l.Contains("购买去除广告"));
        }

        // ------------------------------------------------------------------ job 21

        [Fact]
        public void PurchaseIsAnsweredUnpaidAndGrantsNothing()
        {
            using var run = Ready(new GameRun());
            // The store starts with a single product.
            Assert.Contains(run.Logs, l => l.Contains("[IAP stand-in] initializing the store with 1 products"));
            float diamonds = Player.diamond;
            bool? answer = null;
            // The callback gets false within a second. Diamonds and the ZSAlreadyPurchase pref
            // stay as they were.
            SDKController.Instance.PurchaseItem(ItemName.Item1, paid => answer = paid);
            run.Run("wait 1");
            Assert.False(answer);
            Assert.Contains(run.Logs, l => l.Contains("[IAP stand-in] purchase of item1_diamonds_100: no payment can be made here"));
            Assert.Equal(diamonds, Player.diamond);
            Assert.Equal(0, PlayerPrefs.GetInt("ZSAlreadyPurchase", 0));
            Assert.Empty(EngineHost.Errors);
        }

        [Fact]
        public void ReceiptTheValidatorCannotVerifyIsRefused()
        {
            using var run = Ready(new GameRun());
            // ProductDefinition, Product and PurchaseEventArgs are built with their non-public
            // instance constructors through Activator.CreateInstance. The product carries a JSON
            // receipt that the validator cannot verify.
            var iap = GameObject.Find("IAPPurchasing").GetComponent<IAPPurchasingAndroid>();
            bool? answer = null;
            iap.OnBuyProductEvent += paid => answer = paid;
            const BindingFlags inner = BindingFlags.NonPublic | BindingFlags.Instance;
            object Make(Type type, params object[] args) => Activator.CreateInstance(type, inner, null, args, null);
            var definition = Make(typeof(ProductDefinition), "item1_diamonds_100", ProductType.Consumable);
            var product = Make(typeof(Product), definition, "{\"forged\":true}");
            // ProcessPurchase must report false through OnBuyProductEvent and leave
            // AlreadyPurchase false.
            iap.ProcessPurchase((PurchaseEventArgs)Make(typeof(PurchaseEventArgs), product));
            Assert.False(answer);
            Assert.False(iap.AlreadyPurchase);
        }

        // ------------------------------------------------------------------ job 22

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void ShareCallbackAndDayStateFollowTheAnswer(bool platformKeyed)
        {
            using var run = Ready(new GameRun());
            // When platformKeyed is false, the ShareSDK component's devInfo is swapped for a fresh
            // DevInfoSet before sharing.
            if (!platformKeyed)
                GameObject.Find("ShareSDKManager").GetComponent<cn.sharesdk.unity3d.ShareSDK>().devInfo = new cn.sharesdk.unity3d.DevInfoSet();
            bool? answer = null;
            SDKController.Instance.Share(ok => answer = ok);
            run.Run("wait 1");
            Assert.Equal(platformKeyed, answer);
            // The day flag's key is DateTime.Today.ToString() plus "_ZombieShare", so its text
            // follows the current culture's date format. It is 1 only when the share succeeded.
            Assert.Equal(platformKeyed ? 1 : 0, PlayerPrefs.GetInt(DateTime.Today.ToString() + "_ZombieShare", 0));
            // The shared content carries the game's store page link in both cases.
            Assert.Contains(run.Logs, l => l.Contains("url=\"https://play.google.com/store/apps/details?id=com.zalvinia.taphero.google\""));
        }

        // ------------------------------------------------------------------ job 23

        [Fact]
        public void RatePromptedTwiceADayUntilRated()
        {
            using (var run = Ready(new GameRun()))
            {
                // The first two calls show the rate prompt and the third shows an interstitial.
                // After that, NeedToShowRate is false.
                for (int i = 0; i < 3; i++) SDKController.Instance.ShowRateOrInterAd();
                Assert.Equal(2, Count(run, RateUs));
                Assert.Equal(1, Interstitials(run));
                Assert.False(SDKController.Instance.NeedToShowRate());
            }
            // A fresh run for the rated case. Once OnRateFinished("ok") has been received, the
            // same call goes straight to an interstitial.
            using (var run = Ready(new GameRun()))
            {
                // The rate-us plug-in answers through OnRateFinished once the player has rated.
                GameObject.Find("RateManager").GetComponent<RateManagerAndroid>().OnRateFinished("ok");
                SDKController.Instance.ShowRateOrInterAd();
                Assert.Equal(0, Count(run, RateUs));
                Assert.Equal(1, Interstitials(run));
            }
        }

        // ------------------------------------------------------------------ job 24

        [Fact]
        public void AnalyticsReachUmeng()
        {
            // The saved data starts the player at level 10 with bulletID 3.
            using var run = new GameRun(saved: new Dictionary<string, object> { { "currentLevel", 10 }, { "bulletID", 3 } }).Play();
            // Waits up to 60 s for the boss icon. The loop below then taps up to 300 times until
            // currentStage leaves 1.
            for (int i = 0; i < 60 && GameRun.Find("Canvas/RefightingBossIcon") == null; i++) run.Run("wait 1");
            run.Run("click RefightingBossIcon");
            for (int i = 0; i < 300 && Player.currentStage == 1; i++) run.Run("tap");
            // A shop purchase that ends with the purchase popup's OK button.
            run.Run("key R", "click ShopButton", "click ShopItem(Clone)[0]/BuyButton", "click PurchasedPopup/OKButton");
            // Shop is opened twice in a row and then Stage.
            UmengSDKManager.instance.OnOpenNewPage("Shop");
            UmengSDKManager.instance.OnOpenNewPage("Shop");
            UmengSDKManager.instance.OnOpenNewPage("Stage");

            // Substring(17) strips the 17-character prefix matched by StartsWith.
            var umeng = run.Logs.Where(l => l.StartsWith("[Umeng stand-in] ")).Select(l => l.Substring(17)).ToList();
            AssertInOrder(umeng, "StartWithAppKeyAndChannelId(YOUR_UMENG_ANDROID_APP_KEY, taptap)",
                "GA.FailLevel(1)", "GA.StartLevel(1)", "GA.FinishLevel(1)", "GA.SetUserLevel(2)",
                "GA.Bonus(199, 评论奖励)", "GA.Use(幸运礼袋, 1, 15)", "PageBegin(Shop)", "PageEnd(Shop)", "PageBegin(Stage)");
            // The repeated Shop open must not begin a second page.
            Assert.Single(umeng, "PageBegin(Shop)");
            Assert.Empty(EngineHost.Errors);
        }

        // ------------------------------------------------------------------ job 25

        [Fact]
        public void PushShowsAGameAndOpensItsPage()
        {
            using var run = new GameRun().Play();
            var push = GameObject.Find("Canvas/Push").GetComponent<Push>();
            // The test finds which gameInfo entry the Push panel chose by its name text. It then
            // checks that the description and icon come from that same entry.
            int shown = Array.FindIndex(push.gameInfo, g => g.GameName == GameRun.TextOf("Canvas/Push/NameText"));
            Assert.True(shown >= 0);
            Assert.Equal(push.gameInfo[shown].GameDes, GameRun.TextOf("Canvas/Push/DesText"));
            Assert.Same(push.gameInfo[shown].GameIcon, GameObject.Find("Canvas/Push/GameIcon").GetComponent<Image>().sprite);
            // The Show event names the entry by its index in gameInfo.
            Assert.Contains(run.Logs, l => l == "[Umeng stand-in] Event(GamePush" + shown + ", Show)");

            run.Run("click PushButton");
            // Clicking opens the entry's GameUrl and logs a Click event with the same index.
            Assert.Contains(run.Logs, l => l == "Application.OpenURL: " + push.gameInfo[shown].GameUrl);
            Assert.Contains(run.Logs, l => l == "[Umeng stand-in] Event(GamePush" + shown + ", Click)");
        }

        // ------------------------------------------------------------------ job 26

        [Fact]
        public void EntryMenuAsksForDemoScenesNotInTheBuild()
        {
            using var run = new GameRun();
            // At 1.2 s the run is still in Main, where the entry menu's buttons are drawn.
            run.Run("wait 1.2");
            Assert.Equal("Main", EngineHost.SceneName);
            Assert.DoesNotContain("no OnGUI button", run.Run("gui AnalyticsEntry", "gui Push", "gui Social"));
            // Each of the three buttons asks for a scene missing from the build and gets the
            // engine's load error. The menu then stays in Main.
            foreach (var scene in new[] { "AnalyticsEntry", "PushDemo", "SocialDemo" })
                Assert.Contains(run.Logs, l => l.StartsWith("Scene '" + scene + "' couldn't be loaded because it has not been added to the build settings"));
            Assert.Equal("Main", EngineHost.SceneName);
            // The move to Gameplay still happens on its own, by about 2.7 s.
            run.Run("wait 1.5");
            Assert.Equal("Gameplay", EngineHost.SceneName);
        }

        // ------------------------------------------------------------------ payoffs (jobs 6, 7, 14, 15)

        [Fact]
        public void RareMonsterWatchPays30Diamonds()
        {
            // rareMonsterRate 100 is saved before Play, and TapUntil waits for the reward panel to
            // appear.
            using var run = new GameRun(saved: new Dictionary<string, object> { { "rareMonsterRate", 100 }, { "bulletID", 3 } }).Play();
            TapUntil(run, "Canvas/RareMonsterRewardPanel");
            float diamonds = Player.diamond;
            // Watching closes the panel and starts a Vungle video. Once it stops 1.5 s later, 30
            // diamonds are added and shown.
            run.Run("click RareMonsterRewardPanel/WatchButton");
            Assert.Null(GameRun.Find("Canvas/RareMonsterRewardPanel"));
            Assert.True(VungelSdkScript.vungel.VungleIsPlaying);
            run.Run("wait 1.5");
            Assert.False(VungelSdkScript.vungel.VungleIsPlaying);
            Assert.Equal(diamonds + 30, Player.diamond);
            Assert.Equal((diamonds + 30).ToString(), GameRun.TextOf("Canvas/DiamondInfo/DiamondText"));
            Assert.Empty(EngineHost.Errors);
        }

        [Fact]
        public void FairyRewardWatchPaysTheGift()
        {
            using var run = new GameRun(saved: new Dictionary<string, object> { { "fairyAppearanceRate", 100 }, { "bulletID", 3 } }).Play();
            TapUntil(run, "Canvas/RewardPopup");
            // Waits 3 s before reading the popup text.
            run.Run("wait 3");
            bool isDiamond = GameRun.TextOf("Canvas/RewardPopup/Title").Contains("Diamond");
            // The gift amount is parsed from text such as "x 1,250" by removing "x " and the
            // commas, giving 1250.
            float gift = float.Parse(GameRun.TextOf("Canvas/RewardPopup/Content1/GiftNumber").Replace("x ", "").Replace(",", ""));
            float coins = Player.coinFloat, diamonds = Player.diamond;
            run.Run("click RewardPopup/WatchButton", "wait 1.5");
            // The title decides the currency. Only that currency grows by the gift, and coins are
            // compared at precision 0.
            Assert.Equal(isDiamond ? diamonds + gift : diamonds, Player.diamond);
            Assert.Equal(isDiamond ? coins : coins + gift, Player.coinFloat, 0);
            Assert.Empty(EngineHost.Errors);
        }

        [Fact]
        public void LuckyBoxIconVideoOpensALuckyBox()
        {
            using var run = new GameRun().Play();
            float coins = Player.coinFloat;
            run.Run("click LuckyboxIcon");
            // The popup must offer the lucky box for a video.
            Assert.Contains("by watching video", GameRun.TextOf("Canvas/PurchasedPopup/Description"));
            run.Run("click PurchasedPopup/OKButton", "wait 1.5");
            Assert.Null(GameRun.Find("Canvas/PurchasedPopup"));
            float added = Player.coinFloat - coins;
            // The coins gained must fall between GetMinLuckyBox and GetMaxLuckyBox. The notice
            // shows them with N0 then "Golds", e.g. 1234 as "1,234Golds" under a comma-grouping
            // culture.
            Assert.InRange(added, Player.GetMinLuckyBox(), Player.GetMaxLuckyBox());
            Assert.Contains(added.ToString("N0") + "Golds", GameRun.TextOf("Canvas/NoticePopup/Description"));
            // The diamond count must read exactly 20 afterwards.
            Assert.Equal(20f, Player.diamond);
            Assert.Empty(EngineHost.Errors);
        }

        [Fact]
        public void FreeDiamondAfterTheCountdownPays15AndRestartsIt()
        {
            using var run = new GameRun().Play();
            // While the countdown runs, a click plays no video.
            run.Run("click FreeDiamond", "wait 1.5");
            Assert.Equal(0, Videos(run));
            // After 301 s the countdown label is empty and a click pays.
            run.Run("wait 301");
            Assert.Equal("", GameRun.TextOf("Canvas/FreeDiamond/GetDiamondTime"));
            float diamonds = Player.diamond;
            run.Run("click FreeDiamond", "wait 1.5");
            Assert.Equal(diamonds + 15, Player.diamond);
            // The countdown restarts: 1.5 s later it reads 04:5x, and CantWatch is shown.
            Assert.StartsWith("04:5", GameRun.TextOf("Canvas/FreeDiamond/GetDiamondTime"));
            Assert.NotNull(GameRun.Find("Canvas/FreeDiamond/CantWatch"));
            Assert.Empty(EngineHost.Errors);
        }

        [Fact]
        public void WatchWithNoVideoReadyPaysNothing()
        {
            using var run = Ready(new GameRun());
            // The panel's second Vungle and UnityAds buttons play each network's video, so neither
            // has a video ready for the lucky box.
            run.Run("gui 测试", "gui Vungle #2", "gui UnityAds #2");
            float coins = Player.coinFloat;
            // With no video ready, the lucky box plays nothing, shows no notice and adds no coins.
            // The video count stays at the two played from the panel.
            run.Run("click LuckyboxIcon", "click PurchasedPopup/OKButton", "wait 1.5");
            Assert.False(VungelSdkScript.vungel.VungleIsPlaying);
            Assert.Null(GameRun.Find("Canvas/NoticePopup"));
            Assert.Equal(coins, Player.coinFloat);
            Assert.Equal(2, Videos(run));
        }
    }
}
