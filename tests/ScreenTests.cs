// Jobs 14-18 and 27-31 of JOBS.md, played from the start through the host's scenes, then the rules
// they rest on.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text.RegularExpressions;
using BaseFramework;
using HeroStrike;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace HeroStrikeTests
{
    /// <summary>
    /// Plays the menus, popups, loading screen and campaign screen through GameRun. Tests that call
    /// Play start in gameplay, and the rest step 1.1 s into the first scene before acting.
    /// </summary>
    public class ScreenTests
    {
        // ------------------------------------------------------------------ helpers

        /// An object by path from an active root, inactive ones below it included.
        static GameObject Child(string path)
        {
            // Split with a count of 2 cuts only at the first slash, so the rest of the path stays
            // whole for Transform.Find. GameObject.Find sees active objects only, so the root must
            // be active; Transform.Find below it also reaches inactive children, which is how
            // hidden panels are switched on here.
            var parts = path.Split('/', 2);
            var root = GameObject.Find(parts[0]);
            // Gives null when the child is missing, for example after a Tip panel has destroyed
            // itself.
            return parts.Length == 1 ? root : root.transform.Find(parts[1])?.gameObject;
        }

        /// <summary>
        /// Counts as shown only when the object exists and is active along with all its parents.
        /// </summary>
        static bool Shown(string path) { var go = Child(path); return go != null && go.activeInHierarchy; }

        /// <summary>
        /// Strips rich-text tags and turns line breaks into spaces, so a coloured, wrapped message
        /// compares as one plain sentence.
        /// </summary>
        static string Plain(string path) { return Regex.Replace(GameRun.TextOf(path), "<[^>]*>", "").Replace("\n", " "); }

        static MyPlayerManager Player { get { return MyPlayerManager.GetInstance(); } }

        /// Saved values of a player at stage 20 who last claimed the idle gold two hours ago.
        static Dictionary<string, object> TwoHoursAway()
        {
            // At 5 coins per minute per stage this owes 5 x 120 x 20 = 12,000, well over the 2,000
            // needed for the reward icon at stage 20.
            return new Dictionary<string, object>
            {
                { "currentStage", 20 }, { "lastCurrentStageGetReward", 20 },
                { "lastTimeGetReward", DateTime.Now.AddMinutes(-120).ToString() },
            };
        }

        // ------------------------------------------------------------------ jobs

        [Fact]
        public void Job14_LuckyBoxIconAsksForAVideo()
        {
            // OK closes the popup and starts a video; no diamonds are paid while it plays.
            using var run = new GameRun().Play();
            float diamonds = Player.diamond;
            run.Run("click LuckyboxIcon");
            Assert.StartsWith("Do you want to get a Lucky Box by watching video?", Plain("Canvas/PurchasedPopup/Description"));
            run.Run("click PurchasedPopup/OKButton");
            Assert.False(Shown("Canvas/PurchasedPopup"));
            Assert.True(VungelSdkScript.vungel.VungleIsPlaying);
            Assert.Equal(diamonds, Player.diamond);
            Assert.Empty(EngineHost.Errors);
        }

        [Fact]
        public void Job15_FreeDiamondCountsDownFiveMinutes()
        {
            // The free diamond is locked for five minutes from the start: 60 s later it reads
            // 04:00, and a click while it is locked plays no video. After 60 + 2 + 238 = 300 s the
            // lock and text clear, and a click starts a video and restarts the count at 05:00.
            using var run = new GameRun().Play();
            Assert.Equal("05:00", GameRun.TextOf("Canvas/FreeDiamond/GetDiamondTime"));
            Assert.True(Shown("Canvas/FreeDiamond/CantWatch"));
            run.Run("wait 60");
            Assert.Equal("04:00", GameRun.TextOf("Canvas/FreeDiamond/GetDiamondTime"));
            float diamonds = Player.diamond;
            run.Run("click FreeDiamond", "wait 2");
            Assert.Equal("03:58", GameRun.TextOf("Canvas/FreeDiamond/GetDiamondTime"));
            Assert.False(VungelSdkScript.vungel.VungleIsPlaying);
            Assert.Equal(diamonds, Player.diamond);
            run.Run("wait 238");
            Assert.False(Shown("Canvas/FreeDiamond/CantWatch"));
            Assert.Equal("", GameRun.TextOf("Canvas/FreeDiamond/GetDiamondTime"));
            run.Run("click FreeDiamond");
            Assert.True(VungelSdkScript.vungel.VungleIsPlaying);
            Assert.True(Shown("Canvas/FreeDiamond/CantWatch"));
            Assert.Equal("05:00", GameRun.TextOf("Canvas/FreeDiamond/GetDiamondTime"));
            Assert.Empty(EngineHost.Errors);
        }

        [Fact]
        public void Job16_OfflineGoldPopupPaysOnOk()
        {
            using var run = new GameRun(saved: TwoHoursAway()).Play();
            // 120 minutes x 50 x stage 20 / 10, and the few seconds the launch took.
            int shown = int.Parse(GameRun.TextOf("Canvas/OfflineReward/GiftNumber"));
            // The 100-coin range is one extra minute at 100 coins a minute for stage 20.
            Assert.InRange(shown, 12000, 12100);
            float coins = Player.coinFloat;
            run.Run("click OfflineReward/OKButton");
            Assert.False(Shown("Canvas/OfflineReward"));
            Assert.InRange(Player.coinFloat - coins, 12000f, 12100f);
            Assert.Empty(EngineHost.Errors);
        }

        [Fact]
        public void Job17_EveryMenuClosesWithItsCloseButton()
        {
            using var run = new GameRun().Play();
            run.Run("click ReincarnationButton");
            Assert.True(Shown("Canvas/ReincarnationMenu"));
            run.Run("click ReincarnationMenu/CloseButton");
            Assert.False(Shown("Canvas/ReincarnationMenu"));
            // Each menu opens from its "<name>Button" and closes from "<name>Menu/CloseButton".
            foreach (var menu in new[] { "Enchant", "Skill", "Mercenary", "Quest", "Shop" })
            {
                run.Run("click " + menu + "Button");
                Assert.True(Shown("Canvas/" + menu + "Menu"), menu);
                run.Run("click " + menu + "Menu/CloseButton");
                Assert.False(Shown("Canvas/" + menu + "Menu"), menu);
            }
            Assert.Empty(EngineHost.Errors);
        }

        [Fact]
        public void Job18_DebugKeysGrantRatingRewardAndFetchIcon()
        {
            using var run = new GameRun().Play();
            float diamonds = Player.diamond;
            // Key R grants the rating reward of 199 diamonds, shown on the reward popup without a
            // watch button.
            run.Run("key R");
            Assert.Equal(diamonds + 199, Player.diamond);
            Assert.Equal("x 199", GameRun.TextOf("Canvas/RewardPopup/Content1/GiftNumber"));
            Assert.False(Shown("Canvas/RewardPopup/WatchButton"));
            run.Run("click RewardPopup/CancelButton");
            Assert.False(Shown("Canvas/RewardPopup"));

            var icon = GameRun.Find("Canvas/Push/GameIcon").GetComponent<Image>();
            var before = icon.sprite;
            // Key G starts the icon download. The loop steps 0.1 s at a time until the request is
            // logged or 20 s of real time pass, measured with a Stopwatch rather than game time.
            run.Run("key G");
            var clock = Stopwatch.StartNew();
            while (!run.Logs.Any(l => l.StartsWith("WWW http://is1.mzstatic.com/")) && clock.Elapsed < TimeSpan.FromSeconds(20))
                run.Run("wait 0.1");
            run.Run("wait 0.1");
            Assert.Contains(run.Logs, l => l.StartsWith("WWW http://is1.mzstatic.com/"));
            Assert.Same(before, icon.sprite);     // a failed download leaves the icon as it was
            Assert.Empty(EngineHost.Errors);
        }

        [Fact]
        public void Job27_CampaignChooserPagesAndEntersAnOpenCampaign()
        {
            using var run = new GameRun(saved: new Dictionary<string, object> { { "bestCampaign", 4 } });
            run.Run("wait 1.1");
            var content = GameRun.Find("Canvas/ChooseCampaign/Scroll View/Viewport/Content").transform;
            // There are 23 campaign buttons, ten to a 1080-wide page: buttons 7 and 17 sit at the
            // same spot on pages one and two, 2 x 171.5 to the right of -343.
            Assert.Equal(23, content.childCount);
            var buttons = Enumerable.Range(0, 23).Select(i => content.GetChild(i)).ToList();
            Assert.Equal("8", buttons[7].GetComponentInChildren<Text>().text);
            Assert.Equal(new Vector3(-343 + 2 * 171.5f, 0, 0), buttons[7].localPosition);
            Assert.Equal(new Vector3(1080 - 343 + 2 * 171.5f, 0, 0), buttons[17].localPosition);
            // Campaign 4, the best reached, is open; campaign 5 is the next one and campaign 6 is
            // locked.
            Assert.Equal("CampaignButton", buttons[3].GetComponent<Image>().sprite.name);
            Assert.Equal("CampaignNext", buttons[4].GetComponent<Image>().sprite.name);
            Assert.Equal("CampaignLocked", buttons[5].GetComponent<Image>().sprite.name);
            run.Run("click NextPageButton", "wait 0.55");
            // Next page slides the content left by one page width within 0.55 s.
            Assert.Equal(-1080f, content.localPosition.x, 2);
            // The button at index 2 starts campaign 3 in the Gameplay scene, the index plus one.
            run.Run("click CampaignButton(Clone)[2]");
            Assert.Equal("Gameplay", EngineHost.SceneName);
            Assert.Equal(3, GameManager.GetInstance().gameInformation.currentCampaign);
            Assert.Empty(EngineHost.Errors);
        }

        [Fact]
        public void Job28_PopupYesRaisesItsCommandWithItsData()
        {
            using var run = new GameRun();
            run.Run("wait 1.1");
            Assert.False(Shown("Canvas/Popup"));
            var info = new EventInfo();
            info.eventString.Add("Name", "Loading");
            // Yes raises the popup's command, PlayGame, with the event data, whose Name picks the
            // scene to load.
            PopupManager.GetInstance().ShowPopup("Start over?", "PlayGame", info);
            Assert.Equal("Start over?", GameRun.TextOf("Canvas/Popup/PopupText"));
            run.Run("click Popup/YesButton");
            Assert.Equal("Loading", EngineHost.SceneName);
            Assert.Empty(EngineHost.Errors);
        }

        [Fact]
        public void Job29_ClickSoundsAndUIColour()
        {
            using var run = new GameRun();
            run.Run("wait 1.1");
            var sfx = SoundManager.GetInstance().sfxSource;
            Assert.False(sfx.isPlaying);
            run.Run("click PlayButton");
            // A button click plays the click sound on the shared sfx source.
            Assert.True(sfx.isPlaying);
            var colour = GameManager.GetInstance().gameInformation.mainColorUI;
            Assert.Equal(new Color(1, 0.807843f, 0, 1), colour);
            // The title's text colour is set from gameInformation.mainColorUI.
            Assert.Equal(colour, GameRun.Find("Canvas/Title").GetComponent<Text>().color);
            Assert.Empty(EngineHost.Errors);
        }

        [Fact]
        public void Job29_AchievementIdsByNameAndPlatform()
        {
            var data = ScriptableObject.CreateInstance<AchievementData>();
            data.listAchievements = new List<Achievement>
            {
                new Achievement { name = "FirstBoss", id = "gc.boss", platform = AchievementPlatform.GameCenter },
                new Achievement { name = "FirstBoss", id = "gp.boss", platform = AchievementPlatform.GooglePlay },
                new Achievement { name = "Stage10", id = "gp.stage10", platform = AchievementPlatform.GooglePlay },
            };
            // Without a platform, the first entry with the name wins whatever its platform. With a
            // platform, both the name and the platform must match, and no match returns null.
            Assert.Equal("gc.boss", data.GetAchievementIDByName("FirstBoss"));
            Assert.Equal("gp.stage10", data.GetAchievementIDByName("Stage10"));
            Assert.Null(data.GetAchievementIDByName("Unknown"));
            Assert.Equal("gp.boss", data.GetAchievementIDByName("FirstBoss", AchievementPlatform.GooglePlay));
            Assert.Equal("gc.boss", data.GetAchievementIDByName("FirstBoss", AchievementPlatform.GameCenter));
            Assert.Null(data.GetAchievementIDByName("Stage10", AchievementPlatform.GameCenter));
        }

        [Fact]
        public void Job30_LoadingScreenFitsTheScreenAndAPendingResetClearsTheSave()
        {
            using var run = new GameRun(saved: new Dictionary<string, object> { { "currentStage", 5 }, { "coinFloat", 1e6f } });
            run.Run("wait 0.1");
            // On the default screen the loading image is sized to 1128.1 x 1567.3.
            Assert.Equal(new Vector2(1128.1f, 1567.3f), GameRun.Find("Canvas/Loading").GetComponent<RectTransform>().sizeDelta);
            run.Run("wait 1", "click ResetDataButton");
            Assert.Equal("Reset all data?", GameRun.TextOf("Canvas/Popup/PopupText"));
            // Choosing No leaves GameIsWillReset false. Yes sends a reset through the Loading
            // scene, which wipes the save and lands in Gameplay at 1-1 with the flag cleared.
            run.Run("click Popup/NoButton");
            Assert.False(Shown("Canvas/Popup"));
            Assert.False(Player.GameIsWillReset);
            run.Run("click ResetDataButton", "click Popup/YesButton");
            Assert.Equal("Loading", EngineHost.SceneName);
            run.Run("wait 1.2");
            Assert.Equal("Gameplay", EngineHost.SceneName);
            Assert.Equal("1-1", GameRun.TextOf("Canvas/StageBackground/StageText"));
            Assert.False(Player.GameIsWillReset);

            // A fresh start from the wiped save shows the starting 10,000 coins and 20 diamonds,
            // so the reset was saved and not only held in memory.
            run.Restart();
            run.Play();
            Assert.Equal("1-1", GameRun.TextOf("Canvas/StageBackground/StageText"));
            Assert.Equal((10000f, 20f), (Player.coinFloat, Player.diamond));
            Assert.Empty(EngineHost.Errors);
        }

        [Fact]
        public void Job31_PanelsShowAndCloseThemselves()
        {
            using var run = new GameRun().Play();
            Assert.False(Shown("Canvas/AlertPanel"));
            // The alert panel is switched on by hand and given a frame before AlertScript.alert is
            // used.
            Child("Canvas/AlertPanel").SetActive(true);
            run.Run("wait 0.1");
            AlertScript.alert.SetPanelUI("Notice", "No video right now");
            Assert.Equal("No video right now", GameRun.TextOf("Canvas/AlertPanel/Panel/Info"));
            run.Run("click AlertPanel/Panel/BtnYes");
            Assert.False(Shown("Canvas/AlertPanel"));

            Child("Canvas/Toast").SetActive(true);
            // The toast hides itself about 2 s after it is shown: it is still up at 1.9 s and gone
            // by 2.1 s.
            run.Run("wait 1.9");
            Assert.True(Shown("Canvas/Toast"));
            run.Run("wait 0.2");
            Assert.False(Shown("Canvas/Toast"));

            Child("Canvas/Tip").SetActive(true);
            // Closing the tip destroys it rather than hiding it, so Child finds nothing.
            run.Run("click Tip/CloseButton", "wait 0.1");
            Assert.Null(Child("Canvas/Tip"));
            Assert.Empty(EngineHost.Errors);
        }

        [Fact]
        public void Job31_IconsAndEffectsAnimate()
        {
            // A saved boss failure shows the refight icon with its animation playing.
            using var run = new GameRun(saved: new Dictionary<string, object> { { "bossFailed", 1 } }).Play();
            Assert.True(Shown("Canvas/RefightingBossIcon"));
            Assert.True(GameRun.Find("Canvas/RefightingBossIcon").GetComponent<Animation>().isPlaying);

            // Key R also spawns a diamond effect on the canvas, gone within 1.1 s, and spins the
            // popup's shine.
            run.Run("key R");
            Assert.NotNull(GameRun.Find("Canvas/Diamond(Clone)"));
            var shine = GameRun.Find("Canvas/RewardPopup/Content1/Shine").transform;
            float angle = shine.eulerAngles.z;
            run.Run("wait 0.1");
            Assert.NotEqual(angle, shine.eulerAngles.z);
            run.Run("wait 1");
            Assert.Null(GameRun.Find("Canvas/Diamond(Clone)"));
            Assert.Empty(EngineHost.Errors);
        }

        [Fact]
        public void Job31_FairyPathBackgroundsAndOffScreenRemoval()
        {
            using var run = new GameRun(saved: new Dictionary<string, object> { { "fairyAppearanceRate", 100 } }).Play();
            var fairy = GameRun.Find("Fairy(Clone)");
            run.Run("wait 1");
            // From (-10, 1.5) towards (10, 2.5) at 3 units a second.
            Assert.InRange(fairy.transform.position.x, -7.5f, -6f);
            // Direction (20, 1) scaled to 3 units gives about (-7.0, 1.65) after 1 s.
            Assert.InRange(fairy.transform.position.y, 1.6f, 1.75f);
            run.Run("wait 5");
            // At 3 units a second the fairy is past x 8 after 6 s and is removed once it leaves
            // the screen; left unshot, it earns nothing.
            Assert.True(fairy != null && fairy.transform.position.x > 8f);
            run.Run("wait 1");
            Assert.True(fairy == null);
            Assert.Equal(0f, Player.numEarnFairy);

            // Mercenary shots that miss fly off the top and are put away there.
            var bullets = new List<GameObject>();
            for (int i = 0; i < 100; i++)
            {
                run.Run("wait 0.1");
                foreach (var b in EngineHost.Objects().Where(o => o.name == "MercenaryBullet(Clone)"))
                {
                    // A bullet still active above 11.7 fails the check, and one put away above
                    // 11.5 must be seen at least once.
                    Assert.False(b.activeSelf && b.transform.position.y > 11.7f, "a bullet went on above the screen");
                    if (!bullets.Contains(b)) bullets.Add(b);
                }
            }
            Assert.Contains(bullets, b => !b.activeSelf && b.transform.position.y > 11.5f);

            // The top tile passes below y 0 after about 40 s: a new one is stacked above it.
            var tiles = GameRun.Find("Backgrounds").transform;
            Assert.Equal(2, tiles.childCount);
            run.Run("wait 25");
            Assert.Equal(3, tiles.childCount);
            // The new tile sits about 19.85 above the one below it, just under one tile height of
            // 20.
            Assert.InRange(tiles.GetChild(2).position.y - tiles.GetChild(1).position.y, 19.8f, 19.9f);
            Assert.Empty(EngineHost.Errors);
        }

        // ------------------------------------------------------------------ rules

        [Fact]
        public void LuckyBoxCancelClosesWithoutAVideo()
        {
            using var run = new GameRun().Play();
            // Cancel closes the popup without starting a video.
            run.Run("click LuckyboxIcon", "click PurchasedPopup/CancelButton");
            Assert.False(Shown("Canvas/PurchasedPopup"));
            Assert.False(VungelSdkScript.vungel.VungleIsPlaying);
        }

        /// <summary>
        /// The icon needs a stage past 10 and more than 1,000 x stage / 10 coins owed at the last
        /// claim's stage. At stage 20, 5 x 120 x 20 = 12,000 shows it, while 5 x 10 x 20 = 1,000
        /// and 5 x 120 x 2 = 1,200 stay under the 2,000 needed.
        /// </summary>
        [Theory]
        [InlineData(20, 20, 120, true)]
        [InlineData(10, 10, 120, false)]     // stage 10 and below: no reward icon
        [InlineData(20, 20, 10, false)]      // 1,000 coins, not above 1000 x 20 / 10
        [InlineData(20, 2, 120, false)]      // paid at the rate of the stage of the last claim
        public void RewardIconShowsPastStageTenWhenEnoughGoldIsOwed(int stage, int lastStage, int minutes, bool shown)
        {
            using var run = new GameRun(saved: new Dictionary<string, object>
            {
                { "currentStage", stage }, { "lastCurrentStageGetReward", lastStage },
                { "lastTimeGetReward", DateTime.Now.AddMinutes(-minutes).ToString() },
            }).Play();
            Assert.Equal(shown, Shown("Canvas/RewardIcon"));
        }

        [Fact]
        public void RewardIconPaysWithANoticeAndRestartsTheClock()
        {
            using var run = new GameRun(saved: TwoHoursAway()).Play();
            float coins = Player.coinFloat;
            run.Run("click RewardIcon");
            Assert.InRange(Player.coinFloat - coins, 12000f, 12100f);
            // The notice gives the paid amount with a thousands separator; the pattern allows for
            // the few extra seconds owed.
            Assert.Matches(@"^You've been rewarded\s+12,0\d\d Golds!$", Plain("Canvas/NoticePopup/Description"));
            Assert.False(Shown("Canvas/RewardIcon"));
            // The clock restarts, and stage 20 becomes the rate of the next claim.
            Assert.InRange(Player.CalculateRewardGold(), 0f, 10f);
            Assert.Equal(20, PlayerPrefs.GetInt("lastCurrentStageGetReward"));
        }

        [Fact]
        public void PauseClaimsTheOfflineGoldAndResumeShowsWhatIsOwed()
        {
            using var run = new GameRun(saved: TwoHoursAway()).Play();
            float coins = Player.coinFloat;
            // A video takes the player away too: no claim while it plays.
            run.Run("click LuckyboxIcon", "click PurchasedPopup/OKButton", "pause", "resume");
            Assert.Equal(coins, Player.coinFloat);
            // Coming back from the video still shows the owed gold in the offline popup without
            // paying it.
            Assert.True(Shown("Canvas/OfflineReward"));
            // Once the video's notice is closed, a pause claims the 12,000 owed and hides the
            // popup.
            run.Run("wait 3", "click NoticePopup/OKButton");
            coins = Player.coinFloat;
            run.Run("pause");
            Assert.InRange(Player.coinFloat - coins, 12000f, 12100f);
            Assert.False(Shown("Canvas/OfflineReward"));
            run.Run("resume");
            Assert.False(Shown("Canvas/OfflineReward"));     // under 10 coins owed
            run.Run("pause");
            // Moving the claim time back 60 minutes while paused owes 5 x 60 x 20 = 6,000 on
            // resume.
            Player.lastTimeGetReward = DateTime.Now.AddMinutes(-60).ToString();
            run.Run("resume");
            Assert.True(Shown("Canvas/OfflineReward"));
            Assert.InRange(int.Parse(GameRun.TextOf("Canvas/OfflineReward/GiftNumber")), 6000, 6100);
            Assert.Empty(EngineHost.Errors);
        }

        [Fact]
        public void SpecialUpgradeMenuClosesBackToTheMercenaryMenu()
        {
            using var run = new GameRun().Play();
            // Clicking the first mercenary's image swaps the mercenary menu for the special
            // upgrade menu. Closing it brings the mercenary menu back, and opening another menu
            // hides the mercenary menu.
            run.Run("click MercenaryButton", "click MercenaryItem(Clone)[0]/Image");
            Assert.True(Shown("Canvas/SpecialUpgradeMenu"));
            Assert.False(Shown("Canvas/MercenaryMenu"));
            run.Run("click SpecialUpgradeMenu/CloseButton");
            Assert.False(Shown("Canvas/SpecialUpgradeMenu"));
            Assert.True(Shown("Canvas/MercenaryMenu"));
            run.Run("click EnchantButton");
            Assert.False(Shown("Canvas/MercenaryMenu"));
            Assert.True(Shown("Canvas/EnchantMenu"));
        }

        [Fact]
        public void CampaignChooserKeepsLockedCampaignsAndPageBoundsAndClosesToMenu()
        {
            using var run = new GameRun(saved: new Dictionary<string, object> { { "bestCampaign", 4 } });
            run.Run("wait 1.1");
            var content = GameRun.Find("Canvas/ChooseCampaign/Scroll View/Viewport/Content").transform;
            // Campaign 6 is locked, so clicking it stays in Main with currentCampaign still 1.
            run.Run("click CampaignButton(Clone)[5]");
            Assert.Equal("Main", EngineHost.SceneName);
            Assert.Equal(1, GameManager.GetInstance().gameInformation.currentCampaign);
            // Previous on the first page does not move past x 0. Pressed part way through the
            // slide back, the content is seen between -1000 and -100.
            run.Run("click PrevPageButton");
            Assert.Equal(0f, content.localPosition.x);
            run.Run("click NextPageButton", "wait 0.5");
            Assert.Equal(-1080f, content.localPosition.x, 2);
            run.Run("click PrevPageButton", "wait 0.2");
            Assert.InRange(content.localPosition.x, -1000f, -100f);
            // Closing reloads the Main scene: the old content is destroyed, and the new one starts
            // at page one.
            run.Run("click CloseCampaignButton");
            Assert.Equal("Main", EngineHost.SceneName);
            Assert.True(content == null);
            Assert.Equal(0f, GameRun.Find("Canvas/ChooseCampaign/Scroll View/Viewport/Content").transform.localPosition.x);
            Assert.Empty(EngineHost.Errors);
        }

        [Fact]
        public void ButtonsPlayTheirOwnSoundAndTogglesTheClick()
        {
            using var run = new GameRun();
            run.Run("wait 1.1");
            var sfx = SoundManager.GetInstance().sfxSource;
            // A button's own sound clip replaces the default click, so with a 0.2 s clip the
            // source is quiet again after 0.3 s. Each click on the sound toggle also plays a
            // sound.
            GameRun.Find("Canvas/LoadingPanel/PlayButton").GetComponent<UIButton>().buttonSound = new AudioClip { length = 0.2f };
            run.Run("click PlayButton");
            Assert.True(sfx.isPlaying);
            run.Run("wait 0.3");
            Assert.False(sfx.isPlaying);     // its own short sound, not the one-second click
            run.Run("click SoundToggle");
            Assert.True(sfx.isPlaying);
            run.Run("click SoundToggle", "wait 0.5");
            Assert.True(sfx.isPlaying);
        }

        [Theory]
        [InlineData(1536, 2048, 814.7f, 1217.9f)]    // 4:3
        [InlineData(1125, 2436, 1301.4f, 1938.9f)]   // 19.5:9 and longer
        [InlineData(1000, 1000, 100f, 100f)]         // no rule for a square: left as built
        public void LoadingScreenSizeFollowsTheAspect(int width, int height, float x, float y)
        {
            using var run = new GameRun();
            // The screen size is set before any frame runs, so the Loading scene sizes its image
            // for that screen.
            EngineHost.Configure(run.Data, "com.zalvinia.taphero.google", width, height, SystemLanguage.English);
            run.Run("wait 0.1");
            Assert.Equal(new Vector2(x, y), GameRun.Find("Canvas/Loading").GetComponent<RectTransform>().sizeDelta);
        }

        [Fact]
        public void LoadingAgainWithoutAPendingResetKeepsTheSave()
        {
            using var run = new GameRun(saved: new Dictionary<string, object> { { "currentStage", 5 }, { "coinFloat", 1e6f } }).Play();
            // Loading again without a pending reset returns to gameplay at the saved stage 5, wave
            // 1, with the coins untouched.
            SceneManager.LoadScene("Loading");
            run.Run("wait 1.2");
            Assert.Equal("Gameplay", EngineHost.SceneName);
            Assert.Equal("5-1", GameRun.TextOf("Canvas/StageBackground/StageText"));
            Assert.Equal(1e6f, Player.coinFloat);
        }

        [Fact]
        public void AlertNoAlsoCloses()
        {
            using var run = new GameRun().Play();
            Child("Canvas/AlertPanel").SetActive(true);
            // BtnNo closes the panel just as BtnYes does.
            run.Run("click AlertPanel/Panel/BtnNo");
            Assert.False(Shown("Canvas/AlertPanel"));
        }

        [Fact]
        public void BackgroundSpriteFollowsTheWorldOfTheStage()
        {
            // Stage 95 is world 9; eight sprites cycle, so sprite 1.
            using var run = new GameRun(saved: new Dictionary<string, object> { { "currentStage", 95 } }).Play();
            // Every tile, not only the one on screen, uses the stage's sprite.
            foreach (Transform tile in GameRun.Find("Backgrounds").transform)
                Assert.Equal("Background1", tile.GetComponent<SpriteRenderer>().sprite.name);
        }
    }
}
