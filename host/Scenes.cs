// The game's scenes as the editor would have saved them, built from the project's own classes:
// the objects each scene holds, their serialized values, the prefabs they refer to, and the
// inspector's wiring of buttons, events and animation events. No game behaviour lives here.
using System;
using System.Collections.Generic;
using BaseFramework;
using HeroStrike;
using UnityEngine;
using UnityEngine.UI;
using static HeroStrikeHost.Build;

namespace HeroStrikeHost
{
    /// <summary>
    /// Each scene builder makes its root objects directly in the scene being loaded, while prefabs
    /// go through Build.Prefab so the host keeps them as assets for the game code to spawn from.
    /// </summary>
    static class Scenes
    {
        /// The physics layer of all bullets; bullets do not hit each other.
        public const int BulletLayer = 8;

        /// <summary>
        /// Runs once from the Game constructor, before the host starts and loads scene 0.
        /// </summary>
        public static void Register()
        {
            // Scenes are added in the order of their section numbers, Loading, Main, Gameplay;
            // "Gameplay" is also the name the main menu's play button asks for.
            EngineHost.AddScene("Loading", LoadingScene);
            EngineHost.AddScene("Main", MainScene);
            EngineHost.AddScene("Gameplay", GameplayScene);
            // Setting the layer against itself switches off collisions between any two bullets,
            // hero and mercenary alike, because BulletPrefab puts every bullet on this layer.
            Physics2D.IgnoreLayerCollision(BulletLayer, BulletLayer);
            // The diamond prefab belongs to no scene; it is built once here and registered under
            // this resource path, so a load of "prefabs/Diamond" through the host yields it.
            EngineHost.RegisterResource("prefabs/Diamond", Prefab(DiamondPrefab));
        }

        // ------------------------------------------------------------------ scene 0: Loading

        static void LoadingScene()
        {
            // The loading scene holds only a canvas carrying LoadingSencePanel and one image,
            // whose sprite is loaded by its own name from Sprites/Loading.
            var canvas = Ui("Canvas", null, typeof(LoadingSencePanel));
            Image("Loading", canvas.transform);
        }

        // ------------------------------------------------------------------ scene 1: Main

        static void MainScene()
        {
            // A single root object carries every manager component of the main scene; they are
            // added in this order and each one's fields are filled as it is added.
            var container = Go("ScriptsContainer", null, typeof(ScriptsContainer));
            // Every GameData table is loaded from Resources/Data under its type name;
            // Resources.Load gives null for a missing asset, leaving that field empty.
            var data = container.AddComponent<GameData>();
            data.bulletInformation = Resources.Load<BulletInformation>("Data/BulletInformation");
            data.mercenaryInformation = Resources.Load<MercenaryInformation>("Data/MercenaryInformation");
            data.specialUpgradesInfo = Resources.Load<SpecialMercenaryUpgrade>("Data/SpecialMercenaryUpgrade");
            data.questInformation = Resources.Load<QuestInformation>("Data/QuestInformation");
            data.shopInformation = Resources.Load<ShopInformation>("Data/ShopInformation");
            data.skillInformation = Resources.Load<SkillInformation>("Data/SkillInformation");
            data.stageInformation = Resources.Load<StageInformation>("Data/StageInformation");
            data.monsterInformation = Resources.Load<MonsterInformation>("Data/MonsterInformation");
            container.AddComponent<MyPlayerManager>();
            var sound = container.AddComponent<SoundManager>();
            // Two separate AudioSources sit on the same object, one handed over as the music
            // source and the other as the effects source.
            sound.musicSource = container.AddComponent<AudioSource>();
            sound.sfxSource = container.AddComponent<AudioSource>();
            sound.clickSound = Clip("Click");
            var soundGame = container.AddComponent<SoundGame>();
            soundGame.backgroundMusicNormal = Clip("BackgroundNormal");
            soundGame.backgroundMusicBoss = Clip("BackgroundBoss");
            soundGame.backgroundMusicRare = Clip("BackgroundRare");
            soundGame.bossWarning = Clip("BossWarning");
            soundGame.bulletExplode = Clip("BulletExplode");
            soundGame.bossDead = Clip("BossDead");
            soundGame.coinSound = Clip("Coin");
            soundGame.fairy = Clip("Fairy");
            soundGame.passiveSkill = Clip("PassiveSkill");
            soundGame.skill = Clip("Skill");
            soundGame.jackpot = Clip("Jackpot");
            // GameManager gets its settings asset from the same Data folder as the GameData
            // tables.
            container.AddComponent<GameManager>().gameInformation = Resources.Load<GameInformation>("Data/GameInformation");
            container.AddComponent<PlayerManager>();
            // The item configuration is passed as a raw text asset from Resources/Configs.
            container.AddComponent<SDKController>().itemDataText = Resources.Load<TextAsset>("Configs/ItemsConfig");
            container.AddComponent<TestManager>();
            container.AddComponent<Language>();
            container.AddComponent<VungelSdkScript>();

            // The main menu canvas; its UI_MainCanvas gets its two diamond texts here, while the
            // Gameplay scene builds a separate canvas with its own UI_MainCanvas.
            var canvas = Ui("Canvas", null, typeof(UI_MainCanvas));
            var c = canvas.transform;
            var ui = canvas.GetComponent<UI_MainCanvas>();
            Text("Title", c, "Hero Strike", typeof(SynchronizeUIColor));
            ui.DiamondText = Text("DiamondText", c, "");
            ui.ShopDiamondText = Text("ShopDiamondText", c, "");

            var loading = Ui("LoadingPanel", c, typeof(LoadingPanel));
            // The play button's scene name must equal a name given to AddScene in Register, here
            // the Gameplay scene.
            Button("PlayButton", loading.transform, typeof(Menu_PlayButton), typeof(UIButton)).GetComponent<Menu_PlayButton>().LoadingScene = "Gameplay";

            var chooser = Ui("ChooseCampaign", c, typeof(UICampaignManager));
            var campaigns = chooser.GetComponent<UICampaignManager>();
            // Campaign buttons come from the prefab below, ten to a page, with the locked and
            // next-campaign sprites and the first button position set alongside.
            campaigns.numberItemEachPage = 10;
            campaigns.campaignButton_Prefab = Prefab(CampaignButtonPrefab);
            campaigns.unavailableCampaign = Sprite("CampaignLocked");
            campaigns.highestCampaign = Sprite("CampaignNext");
            campaigns.initialPos = new Vector2(-343, 171.5f);
            // Scroll View, Viewport and Content nest as a UI scroll view does; only Content
            // carries the scroll and animation behaviour components.
            var viewport = Ui("Viewport", Ui("Scroll View", chooser.transform).transform);
            Ui("Content", viewport.transform, typeof(ChooseCampaign_ContentScrollView), typeof(AnimationUtil));
            Button("NextPageButton", chooser.transform, typeof(ChooseCampaign_NextPageButton));
            Button("PrevPageButton", chooser.transform, typeof(ChooseCampaign_PrevPageButton));
            Button("CloseCampaignButton", chooser.transform, typeof(ChooseCampaign_CloseCampaignButton));

            // PopupManager stores GameObjects, not components, so the text and the two buttons are
            // handed over through .gameObject.
            var popup = Ui("Popup", c, typeof(PopupManager)).GetComponent<PopupManager>();
            popup.popupText = Text("PopupText", popup.transform, "").gameObject;
            popup.yesButton = Button("YesButton", popup.transform).gameObject;
            popup.noButton = Button("NoButton", popup.transform).gameObject;
            Button("ResetDataButton", c, typeof(Menu_ResetData));

            // SoundToggle is the only toggle on this canvas; the console's click command flips its
            // isOn and show prints it as on or off.
            Ui("SoundToggle", c, typeof(Toggle), typeof(UIToggle));
            // Entry is a separate root, created after everything else in the scene.
            Go("Entry", null, typeof(Entry));
        }

        /// <summary>
        /// The campaign button prefab is a root button with an empty Text child; no persistent
        /// listener is wired to it.
        /// </summary>
        static GameObject CampaignButtonPrefab()
        {
            var button = Button("CampaignButton", null, typeof(CampaignButton));
            Text("Text", button.transform, "");
            return button.gameObject;
        }

        /// <summary>
        /// Each of the three clips lasts one second and fires DelectThisGameObject at 1 s, its end,
        /// so the event comes at the same time whichever clip plays; every clip is added under its
        /// own name.
        /// </summary>
        static GameObject DiamondPrefab()
        {
            var diamond = Ui("Diamond", null, typeof(Image), typeof(Animation), typeof(DiamondAniScript));
            var animation = diamond.GetComponent<Animation>();
            foreach (var clip in new[] { "DiamondAni", "DiamondIphoneXAni", "DiamondIpadAni" })
                animation.AddClip(AnimClip(clip, 1f, (1f, "DelectThisGameObject")), clip);
            return diamond;
        }

        // ------------------------------------------------------------------ scene 2: Gameplay

        static void GameplayScene()
        {
            // The MainCamera tag lets Camera.main find this camera, and z -10 puts it in front of
            // the world objects at z 0.
            var camera = Go("Main Camera", null, typeof(Camera));
            camera.tag = "MainCamera";
            camera.transform.position = new Vector3(0, 0, -10);
            // An orthographic size of 9.6 shows 19.2 world units of height, twice the size.
            camera.GetComponent<Camera>().orthographicSize = 9.6f;

            var canvas = Ui("Canvas", null, typeof(UI_MainCanvas), typeof(UIHeroStrikeManager));

            // Both effects are built once and handed to the fairy and coin builders below, which
            // store them as the effect each spawns.
            var explosion = Prefab(() => Explosion("Explosion"));
            var coinEffect = Prefab(() => Explosion("CoinEffect"));

            var controller = Go("GameController", null, typeof(GameController)).GetComponent<GameController>();
            // Each prefab builder runs through Prefab, so its objects become assets rather than
            // part of the Gameplay scene.
            controller.monsterPrefab = Prefab(MonsterPrefab);
            controller.fairyPrefab = Prefab(() => FairyPrefab(explosion));
            controller.coinPrefab = Prefab(() => CoinPrefab(coinEffect));
            // The power points added per click and the speed of their decrease are plain
            // serialized numbers read by GameController.
            controller.addedPowerPointsPerClick = 4;
            controller.decreasePowerPointsSpeed = 8;

            // AllSkillEffects is an empty root, handed to the hero as allSkillEffects.
            var effects = Go("AllSkillEffects", null);
            var mainChar = Go("MainChar", null, typeof(SpriteRenderer), typeof(Animator), typeof(ScheduleForAction), typeof(MainChar));
            mainChar.transform.position = new Vector3(0, -6, 0);
            // The hero's animator controller comes from Resources/Animators/MainChar, whereas the
            // skill 0 prefab builds its controller in code.
            mainChar.GetComponent<Animator>().runtimeAnimatorController = Resources.Load<RuntimeAnimatorController>("Animators/MainChar");
            var hero = mainChar.GetComponent<MainChar>();
            // The hero bullet and the mercenary bullet come from the same builder and differ only
            // in their bullet component.
            hero.bullet = Prefab(() => BulletPrefab<MainCharBullet>("MainCharBullet"));
            hero.secondsPerAttack = 1;
            hero.bulletSpeed = 20;
            hero.allSkillEffects = effects;
            hero.skillPrefabs = new List<GameObject>();
            for (int i = 0; i < 6; i++)
            {
                // Each lambda captures its own copy id, so skill i gets prefab Skill i even if its
                // builder runs after the loop, when i would already be 6; the six prefabs match
                // the six UsingSkill buttons.
                int id = i;
                hero.skillPrefabs.Add(Prefab(() => SkillPrefab(id)));
            }

            var shipObject = Go("Ship", null, typeof(SpriteRenderer), typeof(RoamAroundAPoint), typeof(Ship));
            shipObject.transform.position = new Vector3(0, -3.8f, 0);
            shipObject.GetComponent<SpriteRenderer>().sprite = Sprite("ShipSmall");
            var roam = shipObject.GetComponent<RoamAroundAPoint>();
            roam.roamSpeed = 0.5f;
            roam.roamRadius = 1f;
            var ship = shipObject.GetComponent<Ship>();
            // The ship starts SMALL, and a sprite and a list of character places are given for
            // each of the four sizes.
            ship.size = ShipSize.SMALL;
            ship.smallShip = Sprite("ShipSmall");
            ship.mediumShip = Sprite("ShipMedium");
            ship.bigShip = Sprite("ShipBig");
            ship.hugeShip = Sprite("ShipHuge");
            // Each list holds the ten places from Places, with y rising from 0.4 for the small
            // ship to 0.55 for the huge one.
            ship.characterPosOnSmallShip = Places(0.4f);
            ship.characterPosOnMediumShip = Places(0.45f);
            ship.characterPosOnBigShip = Places(0.5f);
            ship.characterPosOnHugeShip = Places(0.55f);
            // One mercenary bullet prefab is built here and passed to the mercenary prefab.
            var mercenaryBullet = Prefab(() => BulletPrefab<MercenaryBullet>("MercenaryBullet"));
            ship.mercenaryPrefab = Prefab(() => MercenaryPrefab(mercenaryBullet));
            // AllCharacters is a child of the ship, so whatever is put under it moves with the
            // ship as RoamAroundAPoint moves it.
            ship.allCharacters = Go("AllCharacters", shipObject.transform);

            // Both tile prefabs come from one builder and differ only in name; the sprite list
            // holds Background0 to Background7.
            var backgrounds = Go("Backgrounds", null, typeof(GenerateBackgrounds)).GetComponent<GenerateBackgrounds>();
            backgrounds.backgroundPrefab = Prefab(() => BackgroundTile("Background"));
            backgrounds.backgroundFadeInPrefab = Prefab(() => BackgroundTile("BackgroundFadeIn"));
            backgrounds.listBackgroundSprites = new List<Sprite>();
            for (int i = 0; i < 8; i++) backgrounds.listBackgroundSprites.Add(Sprite("Background" + i));
            // Two tiles are also placed in the scene itself under Backgrounds: one at the parent's
            // origin, and one moved to world y 19.85 after parenting, so that value is a world
            // position.
            BackgroundTile("Background").transform.SetParent(backgrounds.transform, false);
            var upper = BackgroundTile("Background");
            upper.transform.SetParent(backgrounds.transform, false);
            upper.transform.position = new Vector3(0, 19.85f, 0);

            // The canvas is filled last, and is given the hero and the controller for the tap
            // area's wiring.
            GameplayCanvas(canvas, mainChar, controller);
        }

        /// <summary>
        /// Ten places 0.5 apart and centred on x 0: i 0 gives -2.25 and i 9 gives 2.25, all at the
        /// given y and z 0.
        /// </summary>
        static List<Vector3> Places(float y)
        {
            var places = new List<Vector3>();
            for (int i = 0; i < 10; i++) places.Add(new Vector3(-2.25f + 0.5f * i, y, 0));
            return places;
        }

        /// <summary>
        /// Builds every UI element of the Gameplay canvas; most panels and popups are deactivated
        /// right after their children are added, so they start hidden.
        /// </summary>
        static void GameplayCanvas(GameObject canvas, GameObject mainChar, GameController controller)
        {
            var c = canvas.transform;
            var ui = canvas.GetComponent<UI_MainCanvas>();

            // The tap area gets two persistent listeners, MainChar.Fire and then
            // GameController.AddPowerPoints; the console's tap command clicks this button by name.
            var tap = Button("TapArea", c, mainChar.GetComponent<MainChar>(), "Fire");
            Wire(tap.onClick, controller, "AddPowerPoints");

            Text("StageText", Ui("StageBackground", c).transform, "", typeof(HeroStrikeUI_StageText));
            Text("CoinText", Ui("CoinBackground", c).transform, "", typeof(HeroStrikeUI_CoinText));
            // This canvas's UI_MainCanvas gets a DiamondText under DiamondInfo here, and its
            // ShopDiamondText later inside the shop menu.
            ui.DiamondText = Text("DiamondText", Ui("DiamondInfo", c).transform, "");
            // The monster health slider is only created here; show prints its value as a bar.
            Ui("MonsterBloodSlider", c, typeof(Slider));
            Text("MonsterNameSlider", c, "");
            Text("MonsterTimeSlider", c, "");
            // Inactive hands back the object it deactivated, so these two images start hidden.
            Inactive(Image("MonsterTimeGround", c).gameObject);
            Inactive(Image("MonsterTimeRed", c).gameObject);
            Ui("AllDamageNumbers", c);

            var power = Ui("PowerBar", c, typeof(Animator), typeof(PowerBar));
            // The power fill starts empty.
            Image("Power", power.transform).fillAmount = 0;
            Ui("PowerFire", power.transform, typeof(Animator));

            var menuButtons = Ui("MenuButtons", c).transform;
            // Each menu button carries its own marker component and gets a Notification image
            // child carrying the matching notification marker.
            MenuButton("EnchantButton", menuButtons, typeof(HeroStrikeUI_EnchantButton), typeof(HeroStrikeUI_Notification_Enchant));
            MenuButton("SkillButton", menuButtons, typeof(HeroStrikeUI_SkillButton), typeof(HeroStrikeUI_Notification_Skill));
            MenuButton("MercenaryButton", menuButtons, typeof(HeroStrikeUI_MercenaryButton), typeof(HeroStrikeUI_Notification_Mercenary));
            MenuButton("QuestButton", menuButtons, typeof(HeroStrikeUI_QuestButton), typeof(HeroStrikeUI_Notification_Quest));
            MenuButton("ReincarnationButton", menuButtons, typeof(HeroStrikeUI_ReincarnationButton), typeof(HeroStrikeUI_Notification_Reincarnation));
            MenuButton("ShopButton", menuButtons, typeof(HeroStrikeUI_ShopButton), typeof(HeroStrikeUI_Notification_Shop));

            // The skill bar: a handle that opens it, the toggle that closes it, and its six buttons.
            var handle = Button("SkillBarButton", c, canvas.GetComponent<UIHeroStrikeManager>(), "OpenUsingSkillMenu", typeof(UsingSkillButton));
            Image("Arrow", handle.transform);
            // This button is separate from the SkillBarButton handle above, and only its marker is
            // set.
            Button("UsingSkillButton", c, typeof(HeroStrikeUI_UsingSkillButton));
            var bar = Ui("UsingSkillMenu", c, typeof(HeroStrikeUI_UsingSkillMenu));
            // Six items with ids 0 to 5, one per skill prefab; each gets the two border sprites, a
            // border image, two timer texts and a shading image that starts empty.
            for (int i = 0; i < 6; i++)
            {
                var item = Button("UsingSkill" + i, bar.transform, typeof(UsingSkillMenuItem)).GetComponent<UsingSkillMenuItem>();
                item.id = i;
                item.enableBorder = Sprite("SkillBorder");
                item.disableBorder = Sprite("SkillBorderDisabled");
                Image("Border", item.transform, typeof(HeroStrikeUI_UsingSkillButton_Border));
                Text("TimeText", item.transform, "", typeof(HeroStrikeUI_UsingSkillButton_TimeText));
                Image("ShaderImage", item.transform, typeof(HeroStrikeUI_UsingSkillButton_ShaderImage)).fillAmount = 0;
                Text("DurationText", item.transform, "", typeof(HeroStrikeUI_UsingSkillButton_DurationText));
            }
            // The bar is deactivated only after its items are built, and while it stays inactive
            // the console's click skips them all.
            Inactive(bar);

            // Each menu gets its own item prefab; items needing more than the shared children pass
            // a parts builder, such as Described for a Description text.
            Menu<UIEnchantMenu>("EnchantMenu", c, typeof(HeroStrikeUI_EnchantMenu), MenuItem<EnchantMenuItem>("EnchantItem"));
            Menu<UISkillMenu>("SkillMenu", c, typeof(HeroStrikeUI_SkillMenu), MenuItem<SkillMenuItem>("SkillItem", Described));
            Menu<UIMercenaryMenu>("MercenaryMenu", c, typeof(HeroStrikeUI_MercenaryMenu), MenuItem<MercenaryMenuItem>("MercenaryItem", MercenaryParts));
            Menu<UIQuestMenu>("QuestMenu", c, typeof(HeroStrikeUI_QuestMenu), MenuItem<QuestMenuItem>("QuestItem", QuestParts));
            var shop = Menu<UIShopMenu>("ShopMenu", c, typeof(HeroStrikeUI_ShopMenu), MenuItem<ShopMenuItem>("ShopItem", ShopParts));
            // ShopDiamondText points at a text inside the shop menu, which starts inactive.
            ui.ShopDiamondText = Text("DiamondText", shop.transform, "", typeof(HeroStrikeUI_Menu_DiamondText));
            // The special-upgrade menu adds avatar, level and name children next to the children
            // every menu has.
            var special = Menu<UISpecialUpgradeInfoMenu>("SpecialUpgradeMenu", c, typeof(HeroStrikeUI_SpecialUpgradeMenu), MenuItem<SpecialUpgradeMenuItem>("SpecialUpgradeItem", Described));
            Image("Avatar", special.transform, typeof(HeroStrikeUI_Menu_Avatar));
            Text("LevelText", special.transform, "", typeof(HeroStrikeUI_Menu_LevelText));
            Text("NameText", special.transform, "", typeof(HeroStrikeUI_Menu_NameText));
            var reincarnation = Ui("ReincarnationMenu", c, typeof(HeroStrikeUI_ReincarnationMenu));
            Text("Title", reincarnation.transform, "Reincarnation");
            // This close button's listener calls SetActive on the menu with false as its argument,
            // so a click hides the menu; the close buttons Menu builds carry only their marker.
            Wire(Button("CloseButton", reincarnation.transform, typeof(HeroStrikeUI_Menu_CloseButton)).onClick, reincarnation, "SetActive", false);
            Inactive(reincarnation);

            var purchased = Ui("PurchasedPopup", c, typeof(PurchasedPopup), typeof(HeroStrikeUI_PurchasedPopup));
            // The purchased and notice popups share the title, description and OK children from
            // PopupParts; only the purchased one adds a cancel button.
            PopupParts(purchased.transform);
            Button("CancelButton", purchased.transform, typeof(HeroStrikeUI_Popup_CancelButton));
            Inactive(purchased);
            var notice = Ui("NoticePopup", c, typeof(NoticePopup), typeof(HeroStrikeUI_NoticePopup));
            PopupParts(notice.transform);
            Inactive(notice);

            var warning = Ui("BossWarningPanel", c, typeof(BossWarningPanel), typeof(HeroStrikeUI_BossWarningPanel));
            Text("Warning", warning.transform, "WARNING");
            Text("BossName", warning.transform, "", typeof(HeroStrikeUI_BossWarningPanel_BossNameText));
            Inactive(warning);

            var normalReward = Ui("NormalBossRewardPanel", c, typeof(NormalBossRewardPanel), typeof(HeroStrikeUI_NormalBossRewardPanel));
            Text("RewardText", normalReward.transform, "");
            Image("Diamond", normalReward.transform);
            Image("Coin", normalReward.transform);
            Inactive(normalReward);

            var bigReward = Ui("BigBossRewardPanel", c, typeof(BigBossRewardPanel), typeof(HeroStrikeUI_BigBossRewardPanel));
            bigReward.GetComponent<BigBossRewardPanel>().listRankSprite = new List<Sprite>();
            // Rank sprites are listed in the order S, A, B, C, D, E, so index 0 holds RankS and
            // index 5 holds RankE.
            foreach (var rank in new[] { "S", "A", "B", "C", "D", "E" }) bigReward.GetComponent<BigBossRewardPanel>().listRankSprite.Add(Sprite("Rank" + rank));
            Image("Rank", bigReward.transform, typeof(HeroStrikeUI_BigBossRewardPanel_Rank));
            Text("RemainTime", bigReward.transform, "", typeof(HeroStrikeUI_BigBossRewardPanel_RemainTime));
            Text("Gold", bigReward.transform, "", typeof(HeroStrikeUI_BigBossRewardPanel_Gold));
            Text("Bonus", bigReward.transform, "", typeof(HeroStrikeUI_BigBossRewardPanel_Bonus));
            Button("RewardButton", bigReward.transform, typeof(HeroStrikeUI_BigBossRewardPanel_RewardButton));
            Inactive(bigReward);

            var refight = Button("RefightingBossIcon", c, typeof(HeroStrikeUI_RefightingBossIcon), typeof(Animation), typeof(BossIconScript));
            // The boss icon's two clips last one second each and carry no events.
            refight.GetComponent<Animation>().AddClip(AnimClip("BossIconBinkAni", 1f), "BossIconBinkAni");
            refight.GetComponent<Animation>().AddClip(AnimClip("BossImageAni", 1f), "BossImageAni");
            Inactive(refight.gameObject);

            var rare = Ui("RareMonsterRewardPanel", c, typeof(RareMonsterRewardPanel), typeof(HeroStrikeUI_RareMonsterRewardPanel));
            Text("Title", rare.transform, "", typeof(HeroStrikeUI_RareMonsterRewardPanel_Title));
            Image("Image", rare.transform, typeof(HeroStrikeUI_RareMonsterRewardPanel_Image));
            Text("MonsterName", rare.transform, "", typeof(HeroStrikeUI_RareMonsterRewardPanel_MonsterName));
            // The watch buttons of the rare monster, mercenary and reward panels each call
            // WatchVungle on their own panel component.
            Button("WatchButton", rare.transform, rare.GetComponent<RareMonsterRewardPanel>(), "WatchVungle", typeof(HeroStrikeUI_RareMonsterRewardPanel_WatchButton));
            Button("CloseButton", rare.transform, typeof(HeroStrikeUI_RareMonsterRewardPanel_CloseButton));
            Inactive(rare);

            var mercenaryReward = Ui("MercenaryRewardPanel", c, typeof(MercenaryRewardPanel), typeof(HeroStrikeUI_MercenaryRewardPanel));
            Text("Title", mercenaryReward.transform, "", typeof(HeroStrikeUI_MercenaryRewardPanel_Title));
            Image("Image", mercenaryReward.transform, typeof(HeroStrikeUI_MercenaryRewardPanel_Image));
            Text("Name", mercenaryReward.transform, "", typeof(HeroStrikeUI_MercenaryRewardPanel_Name));
            Text("Description", mercenaryReward.transform, "", typeof(HeroStrikeUI_MercenaryRewardPanel_Description));
            Text("Coin", mercenaryReward.transform, "", typeof(HeroStrikeUI_MercenaryRewardPanel_Coin));
            Button("WatchButton", mercenaryReward.transform, mercenaryReward.GetComponent<MercenaryRewardPanel>(), "WatchVungle", typeof(HeroStrikeUI_MercenaryRewardPanel_WatchButton));
            Button("CloseButton", mercenaryReward.transform, typeof(HeroStrikeUI_MercenaryRewardPanel_CloseButton));
            Inactive(mercenaryReward);

            var rewardPopup = Ui("RewardPopup", c, typeof(RewardPopup), typeof(HeroStrikeUI_RewardPopup));
            var popup = rewardPopup.GetComponent<RewardPopup>();
            popup.diamondIcon = Sprite("DiamondIcon");
            popup.coinIcon = Sprite("CoinIcon");
            Text("Title", rewardPopup.transform, "", typeof(HeroStrikeUI_RewardPopup_Title));
            var content1 = Ui("Content1", rewardPopup.transform, typeof(HeroStrikeUI_RewardPopup_Content1));
            Image("Shine", content1.transform, typeof(RotateImage));
            Image("GiftIcon", content1.transform, typeof(HeroStrikeUI_RewardPopup_GiftIcon));
            Text("GiftNumber", content1.transform, "", typeof(HeroStrikeUI_RewardPopup_GiftNumber));
            var content2 = Ui("Content2", rewardPopup.transform, typeof(HeroStrikeUI_RewardPopup_Content2));
            Text("Description", content2.transform, "", typeof(HeroStrikeUI_RewardPopup_Description));
            Button("WatchButton", rewardPopup.transform, popup, "WatchVungle", typeof(HeroStrikeUI_RewardPopup_WatchButton));
            // OK closes the reward popup through RewardPopup.Close, while its cancel button
            // carries only its marker.
            Button("OkButton", rewardPopup.transform, popup, "Close", typeof(HeroStrikeUI_RewardPopup_OkButton));
            Button("CancelButton", rewardPopup.transform, typeof(HeroStrikeUI_RewardPopup_CancelButton));
            Inactive(rewardPopup);

            Button("LuckyboxIcon", c, typeof(HeroStrikeUI_LuckyBoxIcon));
            Button("RewardIcon", c, typeof(HeroStrikeUI_RewardButton));

            // The free-diamond button calls FreeDiamondButton on the canvas, and the canvas's
            // CantWatch image and time text sit inside this button.
            var freeDiamond = Button("FreeDiamond", c, ui, "FreeDiamondButton").transform;
            Image("Image", freeDiamond);
            ui.CantWatch = Image("CantWatch", freeDiamond).gameObject;
            ui.GetDiamondTime = Text("GetDiamondTime", freeDiamond, "");

            var offline = Ui("OfflineReward", c);
            Text("Title", offline.transform, "Offline Reward");
            Text("GiftNumber", offline.transform, "");
            Button("OKButton", offline.transform, ui, "OffLineOkButton");
            // Inactive both hides the panel and returns it, so the field is filled and the panel
            // deactivated in one call.
            ui.OfflineReward = Inactive(offline);

            var failed = Ui("BossFaildRewardPanel", c, typeof(BossFaildRewardPanel));
            Text("Text", failed.transform, "Boss Failed");
            ui.BossFaildRewardPanel = Inactive(failed);

            var course = Ui("CoursePanel", c, typeof(CoursePanel)).GetComponent<CoursePanel>();
            course.finger = Image("Finger", course.transform).gameObject;
            course.ClickImage = Image("ClickImage", course.transform).gameObject;
            // Two finger frames, up first and down second.
            course.fingerAni = new[] { Sprite("FingerUp"), Sprite("FingerDown") };
            Text("Hint", course.transform, "Tap the screen to shoot!");

            var push = Ui("Push", c, typeof(Push)).GetComponent<Push>();
            push.GameIcon = Image("GameIcon", push.transform);
            push.NameText = Text("NameText", push.transform, "");
            push.DesText = Text("DesText", push.transform, "");
            Button("PushButton", push.transform, push, "ButtonOnClick");
            // Push gets three fixed GameInfo entries, each with an icon, a name, a description and
            // a store address.
            push.gameInfo = new[]
            {
                new GameInfo { GameIcon = Sprite("PushTowerSiege"), GameName = "Tower Siege", GameDes = "Defend the castle wall against endless waves", GameUrl = "https://play.google.com/store/apps/details?id=com.zalvinia.towersiege" },
                new GameInfo { GameIcon = Sprite("PushSkyRacer"), GameName = "Sky Racer", GameDes = "Race through the clouds", GameUrl = "https://play.google.com/store/apps/details?id=com.zalvinia.skyracer" },
                new GameInfo { GameIcon = Sprite("PushPuzzleIsland"), GameName = "Puzzle Island", GameDes = "Match tiles to rebuild the island", GameUrl = "https://play.google.com/store/apps/details?id=com.zalvinia.puzzleisland" },
            };
            // PushIcon and push.GameIcon refer to the same Image.
            ui.PushIcon = push.GameIcon;

            var alert = Ui("AlertPanel", c, typeof(AlertScript)).GetComponent<AlertScript>();
            var alertPanel = Image("Panel", alert.transform).transform;
            // The yes and no buttons sit under the Panel child and call their methods on the
            // AlertScript of the parent object.
            Button("BtnNo", alertPanel, alert, "BtnNoOnClick");
            Button("BtnYes", alertPanel, alert, "BtnYesOnClick");
            Text("Info", alertPanel, "");
            Text("label", alertPanel, "");
            Inactive(alert.gameObject);

            var toast = Ui("Toast", c, typeof(Image), typeof(ToastScript)).GetComponent<ToastScript>();
            // The toast gets a DestroyTime of 2 and starts hidden.
            toast.DestroyTime = 2f;
            var toastPanel = Ui("Panel", toast.transform).transform;
            Image("Image", toastPanel);
            Text("Info", toastPanel, "");
            Inactive(toast.gameObject);

            var tip = Ui("Tip", c);
            Text("Info", tip.transform, "");
            var close = Button("CloseButton", tip.transform, typeof(TipUI));
            // The tip's close button calls CloseTip on its own TipUI component.
            Wire(close.onClick, close.GetComponent<TipUI>(), "CloseTip");
            Inactive(tip);
        }

        static void MenuButton(string name, Transform parent, Type marker, Type notification)
        {
            // A menu button has no persistent listener; only its marker and the notification child
            // are set.
            var button = Button(name, parent, marker);
            Image("Notification", button.transform, notification);
        }

        static void PopupParts(Transform popup)
        {
            // Builds the title, description and OK children that both the purchased and notice
            // popups have.
            Text("Title", popup, "", typeof(HeroStrikeUI_Popup_Title));
            Text("Description", popup, "", typeof(HeroStrikeUI_Popup_Description));
            Button("OKButton", popup, typeof(HeroStrikeUI_Popup_OKButton));
        }

        /// A menu: its close button and a scroll view whose content holds the generated items.
        static GameObject Menu<T>(string name, Transform parent, Type marker, GameObject itemPrefab) where T : UICommonMenu
        {
            // Every menu gets the same base (0, -100, 0) and step (0, -200, 0), and a title of its
            // name without "Menu", so "ShopMenu" shows "Shop"; items go under Scroll
            // View/Viewport/Content/Items.
            var menu = Ui(name, parent, typeof(T), marker);
            var component = menu.GetComponent<T>();
            component.menuItemPrefab = itemPrefab;
            component.basePosition = new Vector3(0, -100, 0);
            component.deltaPosition = new Vector3(0, -200, 0);
            Text("Title", menu.transform, name.Replace("Menu", ""));
            Button("CloseButton", menu.transform, typeof(HeroStrikeUI_Menu_CloseButton));
            var viewport = Ui("Viewport", Ui("Scroll View", menu.transform).transform);
            var content = Ui("Content", viewport.transform, typeof(HeroStrikeUI_Menu_Content));
            Ui("Items", content.transform, typeof(HeroStrikeUI_Menu_Items));
            // Every menu starts hidden.
            return Inactive(menu);
        }

        /// A menu item prefab with the marker children CommonMenuItem looks up, plus its own.
        static GameObject MenuItem<T>(string name, Action<Transform> parts = null) where T : CommonMenuItem
        {
            // The shared children are built first and the parts builder runs last, which matters:
            // MercenaryParts finds the Image child only because it already exists by then.
            return Prefab(() =>
            {
                var item = Ui(name, null, typeof(T));
                var menuItem = item.GetComponent<T>();
                menuItem.enableBuyButton = Sprite("BuyButton");
                menuItem.enableBuyButton2 = Sprite("BuyButtonNew");
                menuItem.disableBuyButton = Sprite("BuyButtonDisabled");
                // The current colour is white and the other one is a grey of 0.6 in each channel.
                menuItem.currentColor = Color.white;
                menuItem.notCurrentColor = new Color(0.6f, 0.6f, 0.6f);
                var t = item.transform;
                Image("ItemBackground", t, typeof(HeroStrikeUI_MenuItem_ItemBackground));
                Image("Image", t, typeof(HeroStrikeUI_MenuItem_Image));
                Text("NameText", t, "", typeof(HeroStrikeUI_MenuItem_NameText));
                Text("DamageText", t, "", typeof(HeroStrikeUI_MenuItem_DamageText));
                Text("DeltaText", t, "", typeof(HeroStrikeUI_MenuItem_DeltaText));
                var buy = Button("BuyButton", t, typeof(HeroStrikeUI_MenuItem_BuyButton));
                Text("CostText", buy.transform, "", typeof(HeroStrikeUI_MenuItem_CostText));
                var max = Image("MaxButton", t, typeof(HeroStrikeUI_MenuItem_MaxButton));
                Text("Text", max.transform, "MAX");
                // MaxButton and its MAX text start hidden.
                Inactive(max.gameObject);
                parts?.Invoke(t);
                return item;
            });
        }

        static void Described(Transform item)
        {
            // Adds a Description text; skill, special-upgrade and shop items use it.
            Text("Description", item, "", typeof(HeroStrikeUI_MenuItem_Description));
        }

        static void MercenaryParts(Transform item)
        {
            // Find gets the direct child named Image that MenuItem added and gives it a Button, so
            // show lists it as a button and click can press it.
            item.Find("Image").gameObject.AddComponent<Button>();
            Text("Capacity", item, "", typeof(HeroStrikeUI_MenuItem_Capacity));
            // The PurchasedButton image is deactivated and its transform used as the parent of the
            // OWNED text in one expression.
            Text("Text", Inactive(Image("PurchasedButton", item, typeof(HeroStrikeUI_MenuItem_PurchasedButton)).gameObject).transform, "OWNED");
            var upgrades = Ui("SpecialUpgrades", item, typeof(HeroStrikeUI_MenuItem_SpecialUpgrades), typeof(UISpecialUpgrade)).GetComponent<UISpecialUpgrade>();
            // The special-upgrade icon is its own prefab, built while the mercenary item prefab is
            // built, with a step of 40 along x.
            upgrades.specialUpgradePrefab = Prefab(() => Image("SpecialUpgradeIcon", null, typeof(SpecialUpgradeIcon)).gameObject);
            upgrades.deltaPosition = new Vector3(40, 0, 0);
        }

        static void QuestParts(Transform item)
        {
            Text("StatusText", item, "", typeof(HeroStrikeUI_MenuItem_StatusText));
            // StatusBar also carries a Slider, so show prints it as a bar; its fill image, a white
            // normal colour and a yellow max colour are set.
            var bar = Ui("StatusBar", item, typeof(HeroStrikeUI_MenuItem_StatusBar), typeof(Slider), typeof(StatusBar)).GetComponent<StatusBar>();
            bar.fill = Image("Fill", bar.transform).gameObject;
            bar.normalColor = Color.white;
            bar.maxColor = Color.yellow;
            Text("RewardText", item, "", typeof(HeroStrikeUI_MenuItem_RewardText));
            Text("StateText", item, "", typeof(HeroStrikeUI_MenuItem_StateText));
        }

        static void ShopParts(Transform item)
        {
            // Shop items reuse Described before adding their own diamond icon, use button and IAP
            // text.
            Described(item);
            Image("DiamondIcon", item, typeof(HeroStrikeUI_MenuItem_DiamondIcon));
            Button("UseButton", item, typeof(HeroStrikeUI_MenuItem_UseButton));
            Text("IAPText", item, "", typeof(HeroStrikeUI_MenuItem_IAPText));
        }

        // ------------------------------------------------------------------ world prefabs

        static GameObject MonsterPrefab()
        {
            // The monster roams between two points 2 units apart at y 5.25, with delay and speed
            // both 1.
            var monster = Go("Monster", null, typeof(SpriteRenderer), typeof(Animator), typeof(RoamBetween2Points), typeof(BoxCollider2D), typeof(Monster));
            monster.GetComponent<SpriteRenderer>().sprite = Sprite("Monster");
            var roam = monster.GetComponent<RoamBetween2Points>();
            roam.point1 = new Vector3(-1, 5.25f, 0);
            roam.point2 = new Vector3(1, 5.25f, 0);
            roam.delay = 1;
            roam.roamSpeed = 1;
            var collider = monster.GetComponent<BoxCollider2D>();
            collider.size = new Vector2(3, 3);
            // A 3 by 3 trigger collider is what bullet triggers report contact with.
            collider.isTrigger = true;
            // Damage numbers are UI objects with a Text, built as their own prefab inside the
            // monster's builder.
            monster.GetComponent<Monster>().damageNumberPrefab = Prefab(() => Ui("DamageNumber", null, typeof(Text), typeof(AnimationUtil), typeof(DamageNumber)));
            return monster;
        }

        /// An effect that plays once and removes itself at the end of its clip.
        static GameObject Explosion(string name)
        {
            // The clip lasts 0.4 and calls Destroy at 0.4, its last moment; the controller and the
            // clip take the effect's name, so Explosion and CoinEffect each get their own.
            var effect = Go(name, null, typeof(SpriteRenderer), typeof(Animator), typeof(SelfDestroy));
            effect.GetComponent<Animator>().runtimeAnimatorController = Controller(name, AnimClip(name, 0.4f, (0.4f, "Destroy")));
            return effect;
        }

        static GameObject CoinPrefab(GameObject effect)
        {
            var coin = Go("Coin", null, typeof(SpriteRenderer), typeof(Rigidbody2D), typeof(MoveToTarget), typeof(Coin));
            coin.GetComponent<SpriteRenderer>().sprite = Sprite("Coin");
            // The coin moves at speed 12 and spawns the shared coin effect prefab.
            coin.GetComponent<MoveToTarget>().speed = 12;
            coin.GetComponent<Coin>().coinEffect = effect;
            return coin;
        }

        static GameObject FairyPrefab(GameObject explosion)
        {
            var fairy = Go("Fairy", null, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(Rigidbody2D), typeof(MovingAlongPath), typeof(SelfDestroy), typeof(EventOnTrigger), typeof(Fairy));
            fairy.GetComponent<SpriteRenderer>().sprite = Sprite("Fairy");
            // A kinematic body is not moved by physics forces, leaving the fairy's motion to
            // MovingAlongPath.
            fairy.GetComponent<Rigidbody2D>().isKinematic = true;
            var collider = fairy.GetComponent<BoxCollider2D>();
            collider.size = new Vector2(1.2f, 1.2f);
            collider.isTrigger = true;
            var path = fairy.GetComponent<MovingAlongPath>();
            // A two-point path from (-10, 1.5) to (10, 2.5), started at once and neither looped
            // nor closed; at its end the wired event calls SelfDestroy.Destroy.
            path.points = new List<Vector3> { new Vector3(-10, 1.5f, 0), new Vector3(10, 2.5f, 0) };
            path.moveWhenStart = true;
            path.loop = false;
            path.closure = false;
            path.speed = 3;
            Wire(path.eventAtEnd, fairy.GetComponent<SelfDestroy>(), "Destroy");
            var trigger = fairy.GetComponent<EventOnTrigger>();
            // Entering a trigger calls Fairy.Explode, and the fairy holds the explosion prefab for
            // it.
            Wire(trigger.onTriggerEnter, fairy.GetComponent<Fairy>(), "Explode");
            fairy.GetComponent<Fairy>().fairyExplosion = explosion;
            return fairy;
        }

        static GameObject BulletPrefab<T>(string name) where T : CommonBullet
        {
            var bullet = Go(name, null, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(Rigidbody2D), typeof(MoveAlongDirection), typeof(SelfDestroy), typeof(EventOnTrigger), typeof(T));
            // This is the layer Register sets to ignore itself, so bullets pass through one
            // another.
            bullet.layer = BulletLayer;
            // Unity reports trigger contacts only when one of the two colliders has a Rigidbody2D,
            // and the monster has none, so this kinematic body is what makes bullet hits register.
            bullet.GetComponent<Rigidbody2D>().isKinematic = true;
            var collider = bullet.GetComponent<BoxCollider2D>();
            collider.size = new Vector2(0.5f, 0.5f);
            collider.isTrigger = true;
            // Bullets move straight up and are removed once they leave the screen.
            bullet.GetComponent<MoveAlongDirection>().direction = new Vector2(0, 1);
            bullet.GetComponent<SelfDestroy>().destroyWhenOutOfScreen = true;
            var trigger = bullet.GetComponent<EventOnTrigger>();
            // A trigger contact calls Explode on the bullet component T, MainCharBullet or
            // MercenaryBullet.
            Wire(trigger.onTriggerEnter, bullet.GetComponent<T>(), "Explode");
            return bullet;
        }

        static GameObject MercenaryPrefab(GameObject bullet)
        {
            var mercenary = Go("Mercenary", null, typeof(SpriteRenderer), typeof(Animator), typeof(ScheduleForAction), typeof(Mercenary));
            var schedule = mercenary.GetComponent<ScheduleForAction>();
            // ScheduleForAction's action event calls Mercenary.Fire; every mercenary shares the
            // one bullet prefab and attacks once per second.
            Wire(schedule.action, mercenary.GetComponent<Mercenary>(), "Fire");
            mercenary.GetComponent<Mercenary>().bullet = bullet;
            mercenary.GetComponent<Mercenary>().secondsPerAttack = 1;
            return mercenary;
        }

        static GameObject SkillPrefab(int id)
        {
            var skill = Go("Skill" + id, null, typeof(SpriteRenderer), typeof(Animator), typeof(SkillEffect));
            var animator = skill.GetComponent<Animator>();
            // Only skill 0 gets Skill0 and SelfDestroy and a controller built in code: EnergyWave
            // lasts 1 with Impact at 0.3, disappear lasts 0.5 with Destroy at its end; skills 1 to
            // 5 load Animators/Skill1 to Skill5.
            if (id == 0)
            {
                skill.AddComponent<Skill0>();
                skill.AddComponent<SelfDestroy>();
                animator.runtimeAnimatorController = Controller("EnergyWave",
                    AnimClip("EnergyWave", 1f, (0.3f, "Impact")),
                    AnimClip("disappear", 0.5f, (0.5f, "Destroy")));
            }
            else animator.runtimeAnimatorController = Resources.Load<RuntimeAnimatorController>("Animators/Skill" + id);
            return skill;
        }

        static GameObject BackgroundTile(string name)
        {
            var tile = Go(name, null, typeof(SpriteRenderer), typeof(MoveAlongDirection), typeof(SelfDestroy));
            // A tile is scaled 10.8 by 20, shows Background0 whatever its name, and moves down at
            // speed 0.5.
            tile.transform.localScale = new Vector3(10.8f, 20f, 1);
            tile.GetComponent<SpriteRenderer>().sprite = Sprite("Background0");
            var move = tile.GetComponent<MoveAlongDirection>();
            move.direction = new Vector2(0, -1);
            move.speed = 0.5f;
            return tile;
        }
    }
}
