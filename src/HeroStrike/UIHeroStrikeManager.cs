/*
 * Drives the main game screen's UI. On Awake it finds every button, menu, popup, panel and
 * notification badge under the UI_MainCanvas by component type. On Start it loads the menus, wires
 * the button clicks, sets the initial badges and stage text, starts a repeating reward-gold check,
 * and subscribes handlers to named EventManager events. Menus open through one path that first
 * hides all menu panels, and event handlers read their arguments from an EventInfo's keyed values
 * and pass them to the matching popup or panel component. Every frame the coin text steps toward
 * the player's actual coin count.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using BaseFramework;
using static Umeng.GA;
using UnityEngine;
using UnityEngine.UI;

namespace HeroStrike
{
    /*
     * This script controls buttons and auto load UI in the UI_MainCanvas.
     */
    public class UIHeroStrikeManager : MonoBehaviour
    {
        /// <summary>
        /// Root object of the UI_MainCanvas found in AutoFindElementsByType; GetElement searches
        /// only beneath it, so it must be set before any other lookup.
        /// </summary>
        [Header("Hero Strike UI Elements")]
        private GameObject canvas;

        /// <summary>
        /// Main menu buttons, wired in Start to their Open methods; any of them may be null when
        /// the canvas has no matching element, and the wiring checks for that.
        /// </summary>
        private GameObject enchantButton;
        private GameObject skillButton;
        private GameObject mercenaryButton;
        private GameObject questButton;
        private GameObject reincarnationButton;
        private GameObject shopButton;

        /// <summary>
        /// Menu panels that CloseMenu hides together; Start calls Loading on five of them with no
        /// null check, so those five must exist under the canvas.
        /// </summary>
        private GameObject enchantMenu;
        private GameObject skillMenu;
        private GameObject mercenaryMenu;
        private GameObject questMenu;
        private GameObject reincarnationMenu;
        private GameObject specialUpgradeInfoMenu;
        private GameObject shopMenu;

        /// <summary>
        /// Shared popups reused by several handlers, which use them without null checks.
        /// </summary>
        private GameObject purchasedPopup;
        private GameObject noticePopup;

        /// <summary>
        /// The using-skill button and menu are shown and hidden together by OpenUsingSkillMenu.
        /// </summary>
        private GameObject usingSkillButton;
        private GameObject usingSkillMenu;
        /// <summary>
        /// Visibility is set by CheckDiamondDependentItems.
        /// </summary>
        private GameObject luckyBoxIcon;
        /// <summary>
        /// Shown or hidden every ten seconds by the CheckRewardGold coroutine and hidden by
        /// NoticeRewardGold once a reward is granted.
        /// </summary>
        private GameObject rewardIcon;

        private GameObject stageText;
        private GameObject coinText;

        /// <summary>
        /// Boss panels filled and shown by the GenerateBossLevel, RewardNormalBoss,
        /// RewardDiamondPanel and RewardBigBoss handlers.
        /// </summary>
        private GameObject bossWarningPanel;
        private GameObject normalBossRewardPanel;
        private GameObject bigBossRewardPanel;

        /// <summary>
        /// Shown when a boss fight fails, or at start when the player manager still reports
        /// isBossFailed as 1; clicking it hides it again.
        /// </summary>
        private GameObject refightingBossIcon;

        private GameObject rareMonsterRewardPanel;
        private GameObject mercenaryRewardPanel;
        private GameObject rewardPopup;

        /// <summary>
        /// Red-dot badges; four are recomputed by CheckGoldDependentItems and shopNoti by
        /// CheckDiamondDependentItems.
        /// </summary>
        private GameObject enchantNoti;
        private GameObject skillNoti;
        private GameObject mercenaryNoti;
        private GameObject questNoti;
        private GameObject reincarnationNoti;
        private GameObject shopNoti;

        /// <summary>
        /// Coin value currently displayed, which CountTextCoinsToExactNumber moves toward the
        /// player's real coinFloat each frame.
        /// </summary>
        private float currentCoin;
        
        private void Awake()
        {
            // Runs before Start, so every reference Start uses has already been looked up.
            AutoFindElementsByType();
        }
        private void Start()
        {
            //Loading Data;
            enchantMenu.GetComponent<UIEnchantMenu>().Loading();
            mercenaryMenu.GetComponent<UIMercenaryMenu>().Loading();
            skillMenu.GetComponent<UISkillMenu>().Loading();
            questMenu.GetComponent<UIQuestMenu>().Loading();
            shopMenu.GetComponent<UIShopMenu>().Loading();

            //Setup Button
            //Main Menu
            if (enchantButton != null)
                enchantButton.GetComponent<Button>().onClick.AddListener(() => OpenEnchantMenu());
            if (skillButton != null)
                skillButton.GetComponent<Button>().onClick.AddListener(() => OpenSkillMenu());
            if (mercenaryButton != null)
                mercenaryButton.GetComponent<Button>().onClick.AddListener(() => OpenMercenaryMenu());
            if (questButton != null)
                questButton.GetComponent<Button>().onClick.AddListener(() => OpenQuestMenu());
            if (reincarnationButton != null)
                reincarnationButton.GetComponent<Button>().onClick.AddListener(() => OpenReincarnationMenu());
            if (shopButton != null)
                shopButton.GetComponent<Button>().onClick.AddListener(() => OpenShopMenu());

            //Use Skill Button
            if (usingSkillButton != null)
            {
                usingSkillButton.GetComponent<Button>().onClick.AddListener(() => OpenUsingSkillMenu());
                // The using-skill button starts hidden and becomes visible only while
                // OpenUsingSkillMenu has the menu open.
                usingSkillButton.SetActive(false);
            }
            
            //At Main Screen
            if (luckyBoxIcon != null)
            {
                // Opens the purchase popup directly with id 7 and cost 10, the same popup path the
                // BuyItemInShop event takes with values read from the event.
                luckyBoxIcon.GetComponent<Button>().onClick.AddListener(()=>ShowPurchasePopup(7, 10));
            }
            
            if (rewardIcon != null)
            {
                // Claiming goes through the player manager; the icon is hidden later, when the
                // Notice_RewardGold event reaches NoticeRewardGold.
                rewardIcon.GetComponent<Button>().onClick.AddListener(()=>MyPlayerManager.GetInstance().GetReward());
            }
            
            if (refightingBossIcon != null)
            {
                refightingBossIcon.GetComponent<Button>().onClick.AddListener(() =>
                {
                    // The icon hides itself before raising the event, so a second click cannot
                    // raise it again until a later BossFailed event shows the icon once more.
                    refightingBossIcon.SetActive(false);
                    EventManager.TriggerEvent("RefightingWithBoss");
                });
            }
            //Check dependent items
            CheckDiamondDependentItems();
            // Badges and stage text are computed once here, before the listeners below exist;
            // after that, only the events keep them current.
            CheckGoldDependentItems();
            CheckQuest();
            UpdateStageText();
            
            // Started by name so that StartCheckRewardGold can stop it by the same name.
            StartCoroutine("CheckRewardGold");

            if (MyPlayerManager.GetInstance().isBossFailed == 1)
            {
                ShowRefightingWithBossIcon();
            }
            //Update Coin Text
            if (coinText != null)
            {
                coinText.SetActive(true);
                // Seeding the displayed value with the real one keeps the counter from animating
                // up from zero on the first frame.
                currentCoin = MyPlayerManager.GetInstance().coinFloat;
                coinText.GetComponent<Text>().text =
                    MyPlayerManager.GetInstance().coinFloat.ToString("N0");
            }

            // Handlers take an optional EventInfo so that the same methods serve both as event
            // callbacks and as direct calls.
            EventManager.StartListening("CloseMenu", CloseMenu);
            EventManager.StartListening("OpenMercenaryMenu",OpenMercenaryMenu);
            EventManager.StartListening("OpenSpecialUpgradeInfoMenu", OpenSpecialUpgradeInfoMenu);
            // The method group resolves to the EventInfo overload of ShowPurchasePopup, which
            // reads id and cost from the event.
            EventManager.StartListening("BuyItemInShop", ShowPurchasePopup);
            EventManager.StartListening("Notice_LuckyBox", NoticeLuckyBox);
            EventManager.StartListening("Notice_BuyGold", NoticeBuyGold);

            EventManager.StartListening("UpdateDiamondSuccessfully",CheckDiamondDependentItems);
            EventManager.StartListening("UpdateGoldSuccessfully",CheckGoldDependentItems);
            
            EventManager.StartListening("CheckQuest",CheckQuest);
            
            EventManager.StartListening("Notice_RewardGold",NoticeRewardGold);
            
            EventManager.StartListening("UpdateStage",UpdateStageText);
            
            EventManager.StartListening("GenerateBossLevel", ShowBossWarningPanel);
            EventManager.StartListening("RewardNormalBoss",ShowNormalBossRewardPanel);
            EventManager.StartListening("RewardDiamondPanel",ShowDiamondRewardPanel);
            EventManager.StartListening("RewardBigBoss",ShowBigBossRewardPanel);
            EventManager.StartListening("BossFailed",ShowRefightingWithBossIcon);
            
            EventManager.StartListening("RewardRareMonster", ShowRareMonsterRewardPanel);
            EventManager.StartListening("NewMercenary",ShowMercenaryRewardPanel);
            // NewMercenary and RewardMercenary share one handler, which tells them apart by
            // whether the event carries a "level" value.
            EventManager.StartListening("RewardMercenary",ShowMercenaryRewardPanel);
            
            EventManager.StartListening("ShowFairyReward",ShowFairyRewardPopup);
            EventManager.StartListening("RewardEnd20XStage",ShowLevel20XRewardPopup);

            EventManager.StartListening("StartCheckRewardGold", StartCheckRewardGold);
        }

        /// <summary>
        /// Restarts the reward-gold loop so the check runs at once instead of waiting for the next
        /// ten-second tick. Stopping first keeps a single loop running, because StopCoroutine with
        /// a string stops every coroutine of that name that this component started by string.
        /// </summary>
        public void StartCheckRewardGold(EventInfo info = null)
        {
            StopCoroutine("CheckRewardGold");
            StartCoroutine("CheckRewardGold");
            Debug.Log("开启协程");
        }

        private void Update()
        {
            if (coinText != null)
            {
                // Called every frame, so the displayed coins catch up with the real value over
                // successive frames rather than jumping.
                CountTextCoinsToExactNumber(coinText.GetComponent<Text>(), 128f);
            }

            
            if (Input.GetKeyDown(KeyCode.R))
            {
                RateRewardDiamond();
                
            }
        }

        private void OpenEnchantMenu()
        {
            // Every Open method hides all menu panels first, so at most one menu panel is visible
            // at a time.
            CloseMenu();
            if(enchantMenu != null)
            {
                enchantMenu.SetActive(true);
                // Item states are refreshed after activation so that the opened menu reflects
                // current gold and upgrades.
                enchantMenu.GetComponent<UIEnchantMenu>().UpdateAllItemStates();
            }
        }
        
        private void OpenSkillMenu()
        {
            CloseMenu();
            if (skillMenu != null)
            {
                skillMenu.SetActive(true);
                skillMenu.GetComponent<UISkillMenu>().UpdateAllItemStates();
            }
        }
        
        private void OpenMercenaryMenu(EventInfo info = null)
        {
            CloseMenu();
            if (mercenaryMenu != null)
            {
                mercenaryMenu.SetActive(true);
                mercenaryMenu.GetComponent<UIMercenaryMenu>().UpdateAllItemStates();
            }
        }
        
        private void OpenQuestMenu()
        {
            CloseMenu();
            if (questMenu != null)
            {
                questMenu.SetActive(true);
                questMenu.GetComponent<UIQuestMenu>().UpdateAllItemStates();
            }
        }
        
        private void OpenReincarnationMenu()
        {
            CloseMenu();
            if (reincarnationMenu != null)
            {
                // Unlike the other menus, the reincarnation menu is only shown, with no item
                // refresh.
                reincarnationMenu.SetActive(true);
            }
        }
        
        private void OpenShopMenu()
        {
            CloseMenu();
            if (shopMenu != null)
            {
                shopMenu.SetActive(true);
                shopMenu.GetComponent<UIShopMenu>().UpdateAllItemStates();
            }
        }

        private void OpenSpecialUpgradeInfoMenu(EventInfo info = null)
        {
            // The id stays 0 when no event is passed, such as on a direct call, or when the event
            // has no "id".
            int id = 0;
            CloseMenu();
            if (info!=null)
            {
                info.eventInteger.TryGetValue("id", out id);
                
            }
            
            if (specialUpgradeInfoMenu != null)
            {
                specialUpgradeInfoMenu.SetActive(true);
                // GenerateItems runs before UpdateInfo for the same id, so the info update applies
                // to freshly built items.
                specialUpgradeInfoMenu.GetComponent<UISpecialUpgradeInfoMenu>().GenerateItems(id);
                specialUpgradeInfoMenu.GetComponent<UISpecialUpgradeInfoMenu>().UpdateInfo(id);
            }

        }

        public void OpenUsingSkillMenu()
        {
            // Works as a toggle. Opening shows the menu and its button and hides four badges;
            // closing recomputes those badges and hides both again.
            CloseMenu();
            if (usingSkillMenu != null)
            {
                if (!usingSkillMenu.activeSelf)
                {
                    usingSkillMenu.SetActive(true);
                    usingSkillButton.SetActive(true);
                    // The shop and reincarnation badges are left as they are; only these four are
                    // hidden while the skill menu is open.
                    enchantNoti.SetActive(false);
                    skillNoti.SetActive(false);
                    mercenaryNoti.SetActive(false);
                    questNoti.SetActive(false);
                }
                else
                {
                    // The badges are recomputed from current gold before closing, to restore the
                    // ones hidden on open.
                    CheckGoldDependentItems();
                    usingSkillMenu.SetActive(false);
                    usingSkillButton.SetActive(false);
                }
            }
        }

        private void ShowPurchasePopup(EventInfo info = null)
        {
            // Reads id and cost from the event, and a missing key leaves its default. Unlike most
            // handlers here, this one dereferences info, so it expects an EventInfo.
            int id;
            info.eventInteger.TryGetValue("id", out id);
            float cost;
            info.eventFloat.TryGetValue("cost", out cost);
            
            CloseMenu();

            purchasedPopup.SetActive(true);
            // Cost and id are set before UpdateButtonFunction and UpdateContent, so those two
            // calls read the new values.
            purchasedPopup.GetComponent<PurchasedPopup>().SetCost(cost);
            purchasedPopup.GetComponent<PurchasedPopup>().SetId(id);
            purchasedPopup.GetComponent<PurchasedPopup>().UpdateButtonFunction();
            purchasedPopup.GetComponent<PurchasedPopup>().UpdateContent();


        }
        
        /// <summary>
        /// Direct-call overload used by the lucky box icon; it runs the same popup steps as the
        /// event version.
        /// </summary>
        private void ShowPurchasePopup(int id , float cost)
        {

            CloseMenu();

            purchasedPopup.SetActive(true);
            purchasedPopup.GetComponent<PurchasedPopup>().SetCost(cost);
            purchasedPopup.GetComponent<PurchasedPopup>().SetId(id);
            purchasedPopup.GetComponent<PurchasedPopup>().UpdateButtonFunction();
            purchasedPopup.GetComponent<PurchasedPopup>().UpdateContent();


        }

        private void NoticeLuckyBox(EventInfo info = null)
        {
            float addedCoin;
            // Reads addedCoin, a localization key for the title, and isJackpot from the event; the
            // flag chooses between the two layouts below.
            info.eventFloat.TryGetValue("addedCoin", out addedCoin);
            string title;
            info.eventString.TryGetValue("title", out title);
            bool isJackpot;
            info.eventBool.TryGetValue("isJackpot", out isJackpot);
            
            noticePopup.SetActive(true);

            if (!isJackpot)
            {
                // Normal result: a localized title from the event key, and the amount formatted
                // with thousands separators in gold-coloured rich text, so 12345 shows as 12,345.
                noticePopup.GetComponent<NoticePopup>()
                    .SetTitle(XLocalization.Get(title));

                noticePopup.GetComponent<NoticePopup>()
                    .SetDescription(XLocalization.Get("You've got") + " <color=#FFCE00FF>" +
                                    addedCoin.ToString("N0") + XLocalization.Get("Golds") + "</color>!");
            }
            else
            {
                // Jackpot result: a fixed red title, and a description that adds a line about the
                // gold's worth in diamonds.
                noticePopup.GetComponent<NoticePopup>()
                    .SetTitle("<color=red>"+XLocalization.Get("JACKPOT!!!!!!!!!!!!!!")+"</color>");

                noticePopup.GetComponent<NoticePopup>()
                    .SetDescription(XLocalization.Get("You've got") + " <color=red>" +
                                    addedCoin.ToString("N0") + XLocalization.Get("Golds") + "</color> "+
                                    XLocalization.Get("that worth about 100 Diamonds!!"));
            }
        }
        /// <summary>
        /// Builds a purchase-confirmation notice from the event's addedCoin, using the same popup
        /// as the other notices.
        /// </summary>
        private void NoticeBuyGold(EventInfo info = null)
        {
            float addedCoin;
            info.eventFloat.TryGetValue("addedCoin", out addedCoin);

            noticePopup.SetActive(true);

            noticePopup.GetComponent<NoticePopup>()
                .SetTitle(XLocalization.Get("Purchase Completed"));

            noticePopup.GetComponent<NoticePopup>()
                .SetDescription(XLocalization.Get("You've bought") +
                                " <color=#FFCE00FF>" +
                                addedCoin.ToString("N0") +
                                XLocalization.Get("Golds") + "</color>!");
        }

        /// <summary>
        /// Shows the reward amount on a new line of the description, with a space before the
        /// currency word.
        /// </summary>
        private void NoticeRewardGold(EventInfo info = null)
        {
            float addedCoin;
            info.eventFloat.TryGetValue("addedCoin", out addedCoin);

            noticePopup.SetActive(true);

            noticePopup.GetComponent<NoticePopup>()
                .SetTitle(XLocalization.Get("Reward"));

            noticePopup.GetComponent<NoticePopup>()
                .SetDescription(XLocalization.Get("You've been rewarded") +
                                "\n <color=#FFCE00FF>" +
                                addedCoin.ToString("N0") +
                                " "+XLocalization.Get("Golds") + "</color>!");
            // The reward icon is hidden once claimed; the CheckRewardGold loop may show it again
            // on a later tick.
            rewardIcon.SetActive(false);
        }

        /// <summary>
        /// Closes menus so the warning is not covered, then shows the localized boss name of the
        /// current stage.
        /// </summary>
        private void ShowBossWarningPanel(EventInfo info = null)
        {
            CloseMenu();
            bossWarningPanel.SetActive(true);
            bossWarningPanel.GetComponent<BossWarningPanel>()
                .SetName(XLocalization.Get(MyPlayerManager.GetInstance().currentStageMonsters.bossName));
        }

        /// <summary>
        /// Only shows the icon; clicking it is what hides it and raises RefightingWithBoss.
        /// </summary>
        private void ShowRefightingWithBossIcon(EventInfo info = null)
        {
            refightingBossIcon.SetActive(true);
        }
        
        /// <summary>
        /// Normal boss reward: the same panel as the diamond reward, with SetImage(false) choosing
        /// the non-diamond image.
        /// </summary>
        private void ShowNormalBossRewardPanel(EventInfo info = null)
        {
            float reward;
            info.eventFloat.TryGetValue("reward", out reward);
            normalBossRewardPanel.SetActive(true);
            normalBossRewardPanel.GetComponent<NormalBossRewardPanel>().SetRewardText(reward.ToString("N0"));
            normalBossRewardPanel.GetComponent<NormalBossRewardPanel>().SetImage(false);
        }
        /// <summary>
        /// Reuses the normal boss panel, with SetImage(true) choosing the diamond image.
        /// </summary>
        private void ShowDiamondRewardPanel(EventInfo info = null)
        {
            float reward;
            info.eventFloat.TryGetValue("reward", out reward);
            normalBossRewardPanel.SetActive(true);
            normalBossRewardPanel.GetComponent<NormalBossRewardPanel>().SetRewardText(reward.ToString("N0"));
            normalBossRewardPanel.GetComponent<NormalBossRewardPanel>().SetImage(true);
        }

        /// <summary>
        /// Looks up the rare monster by the event id for its preview image and localized name.
        /// </summary>
        private void ShowRareMonsterRewardPanel(EventInfo info = null)
        {
            CloseMenu();
            int id;
            info.eventInteger.TryGetValue("id", out id);

            RareMonsterDetails rareMonsterDetails =
                GameData.GetInstance().monsterInformation.GetRareMonsterByID(id);
            
            rareMonsterRewardPanel.SetActive(true);
            rareMonsterRewardPanel.GetComponent<RareMonsterRewardPanel>()
                .SetTitle("<color=#FFCE00FF>"+ XLocalization.Get("Rare Monster")+"</color> "+XLocalization.Get("killed")+"!!!");
            rareMonsterRewardPanel.GetComponent<RareMonsterRewardPanel>().SetImage(rareMonsterDetails.previewImage);
            rareMonsterRewardPanel.GetComponent<RareMonsterRewardPanel>()
                .SetMonsterName(XLocalization.Get(rareMonsterDetails.name));
            
            EventInfo eventInfo= new EventInfo();
            // The watch-video button always offers 10 diamonds here, whatever monster was killed.
            eventInfo.eventFloat.Add("number",10);
            
            rareMonsterRewardPanel.GetComponent<RareMonsterRewardPanel>()
                .SetupWatchVideoButton("WatchVideo_AddDiamond",eventInfo);
            
            
        }

        /// <summary>
        /// Builds the mercenary panel from the mercenary item indexed by the event's id, so the id
        /// must be a valid index into items.
        /// </summary>
        private void ShowMercenaryRewardPanel(EventInfo info = null)
        {
            CloseMenu();
            int id;
            info.eventInteger.TryGetValue("id", out id);

            int level;
            // isLevelUp is true only when the event carries a "level" value; that flag chooses the
            // level-up text over the new-hire text.
            bool isLevelUp = info.eventInteger.TryGetValue("level", out level);

            MercenaryItem myMercenaryItem = GameData.GetInstance().mercenaryInformation.items[id];
            
            mercenaryRewardPanel.SetActive(true);
            mercenaryRewardPanel.GetComponent<MercenaryRewardPanel>().SetImage(myMercenaryItem.sprite);
            mercenaryRewardPanel.GetComponent<MercenaryRewardPanel>()
                .SetName(XLocalization.Get(myMercenaryItem.name));

            // The coin offer is 30% of the hire cost; for example, a hire cost of 1000 gives 300,
            // and that value is both shown and sent as "number" with the watch-video event.
            var reward = myMercenaryItem.hireCost * 0.3f;
            mercenaryRewardPanel.GetComponent<MercenaryRewardPanel>().SetCoin(reward);

            EventInfo eventInfo= new EventInfo();
            eventInfo.eventFloat.Add("number",reward);
            
            mercenaryRewardPanel.GetComponent<MercenaryRewardPanel>()
                .SetupWatchVideoButton("WatchVideo_AddCoin",eventInfo);

            if (isLevelUp)
            {
                mercenaryRewardPanel.GetComponent<MercenaryRewardPanel>()
                    .SetTitle("Level <color=#FFCE00FF>"+ level +"</color>!!!");
                mercenaryRewardPanel.GetComponent<MercenaryRewardPanel>()
                    .SetDescription("\""+XLocalization.Get("I can't control myself...")+"\n"+ XLocalization.Get("Can anyone stop me"));
            }
            else
            {
                mercenaryRewardPanel.GetComponent<MercenaryRewardPanel>()
                    .SetTitle(XLocalization.Get("Mercenary!!"));
                mercenaryRewardPanel.GetComponent<MercenaryRewardPanel>()
                    .SetDescription(XLocalization.Get("Hired well-known mercenary. You must watch a video to earn support fund"));
            }
        }

        /// <summary>
        /// Fills the big boss panel with gold, remaining time and bonus, then lets it compute the
        /// rank from those values. It also decides whether to show the native rating prompt.
        /// </summary>
        private void ShowBigBossRewardPanel(EventInfo info = null)
        {
            CloseMenu();
            float gold;
            info.eventFloat.TryGetValue("gold", out gold);
            float remainingTime;
            info.eventFloat.TryGetValue("remainingTime", out remainingTime);
            float bonus;
            info.eventFloat.TryGetValue("bonus", out bonus);
            
            bigBossRewardPanel.SetActive(true);
            bigBossRewardPanel.GetComponent<BigBossRewardPanel>().SetRemainingTime(remainingTime);
            bigBossRewardPanel.GetComponent<BigBossRewardPanel>().SetBonus(bonus);
            bigBossRewardPanel.GetComponent<BigBossRewardPanel>().SetGold(gold);
            bigBossRewardPanel.GetComponent<BigBossRewardPanel>().CheckRank();
            
            // Day key built from the year, two-digit month and two-digit day, so it changes
            // exactly when the local calendar date does.
            string today = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString("D2") + DateTime.Now.Day.ToString("D2");
            
            // The counter is reset to 3 whenever the stored day differs from today. The stored day
            // is written only when a prompt is shown, so a day with no prompt yet always starts
            // from 3.
            if (PlayerPrefs.GetString("LastShowRateTime", "null") != today)
            {
                PlayerPrefs.SetInt("TodayRateTime", 3);
            }

            // Trace for one day: the first prompt resets to 3 and leaves 2, the next two leave 1
            // and 0, and a fourth call finds 0, so at most three prompts appear per day.
            int timesLeft = PlayerPrefs.GetInt("TodayRateTime", 0);

            if (timesLeft > 0)
            {
                // When the native side reports that rating is unavailable, only a log is written
                // and the daily counter is not used up.
                if (isCanRate())
                {
                    string controlMessages = XLocalization.Get("message");

                    string btnYes = XLocalization.Get("btnYes");

                    string btnNO = XLocalization.Get("btnNO");

                    rateWithTip(controlMessages, btnYes, btnNO);
                
                    // The counter is decremented and the date stored only after a prompt was
                    // actually requested.
                    timesLeft--;
                    PlayerPrefs.SetInt("TodayRateTime", timesLeft);
                    
                    PlayerPrefs.SetString("LastShowRateTime", today);
                }
                else
                {
                    Debug.Log("不可评论");
                }
            }
            else
            {
                Debug.Log("评论次数不足");
            }
            
        }

        /// <summary>
        /// Fills the reward popup for a fairy gift. isDiamond chooses the icon, the title wording
        /// and which watch-video event is wired, and numberOfGift is passed on as "number".
        /// </summary>
        private void ShowFairyRewardPopup(EventInfo info = null)
        {
            bool isDiamond;
            info.eventBool.TryGetValue("isDiamond", out isDiamond);
            
            float numberOfGift;
            info.eventFloat.TryGetValue("numberOfGift", out numberOfGift);
            
            rewardPopup.SetActive(true);
            rewardPopup.GetComponent<RewardPopup>().SetWatchButtonActive();
            rewardPopup.GetComponent<RewardPopup>().VisibleFairyReward();
            rewardPopup.GetComponent<RewardPopup>().SetGiftIcon(isDiamond);
            rewardPopup.GetComponent<RewardPopup>().SetGiftNumber(numberOfGift,isDiamond);
            
            if (isDiamond)
            {
                EventInfo eventInfo= new EventInfo();
                eventInfo.eventFloat.Add("number",numberOfGift);
                
                rewardPopup.GetComponent<RewardPopup>().SetTitle(XLocalization.Get("Watch a video to get")+" <color=red>"+XLocalization.Get("Diamond")+"</color>!!");
                rewardPopup.GetComponent<RewardPopup>()
                    .SetupWatchVideoButton("WatchVideo_AddDiamond",eventInfo);
            }
            else
            {
                EventInfo eventInfo= new EventInfo();
                eventInfo.eventFloat.Add("number",numberOfGift);
                
                rewardPopup.GetComponent<RewardPopup>().SetTitle(XLocalization.Get("Watch a video to get")+" <color=red>"+XLocalization.Get("Coins")+"</color>!!");
                rewardPopup.GetComponent<RewardPopup>()
                    .SetupWatchVideoButton("WatchVideo_AddCoin",eventInfo);
            }
            
        }
        
        
        ///rate
        [DllImport("__Internal")]

        private static extern bool isCanRate();

        /// <summary>
        /// Native functions resolved from the player binary itself through "__Internal", the form
        /// Unity uses for statically linked plugins such as on iOS; isCanRate gates the prompt that
        /// rateWithTip shows.
        /// </summary>
        [DllImport("__Internal")]

        private static extern bool rateWithTip(string message, string btnYes, string btnNO);

        /// <summary>
        /// Grants 199 diamonds at once and shows them in the reward popup with an OK button, not
        /// the watch-video button used by the gift popups.
        /// </summary>
        public void RateRewardDiamond()
        {
            MyPlayerManager.GetInstance().AddDiamond(199);
            // Reports the same 199-diamond grant to the analytics manager, with a source tag.
            UmengSDKManager.instance.BonusCount(199,BonusSource.评论奖励);
            
            rewardPopup.SetActive(true);
            rewardPopup.GetComponent<RewardPopup>().VisibleFairyReward();
            rewardPopup.GetComponent<RewardPopup>().SetGiftIcon(true);
            rewardPopup.GetComponent<RewardPopup>().SetGiftNumber(199,true);
            // The OK button takes the place of the watch-video button, because the diamonds were
            // already added above.
            rewardPopup.GetComponent<RewardPopup>().SetOkButtonActive();
            rewardPopup.GetComponent<RewardPopup>().SetTitle(XLocalization.Get("Reward"));

        }
        
        /// <summary>
        /// Stage-clear reward popup; the stage number from the event appears only in the title.
        /// </summary>
        private void ShowLevel20XRewardPopup(EventInfo info = null)
        {
            int stage;
            info.eventInteger.TryGetValue("stage", out stage);
            
            rewardPopup.SetActive(true);
            rewardPopup.GetComponent<RewardPopup>().SetWatchButtonActive();
            rewardPopup.GetComponent<RewardPopup>().VisibleLevelReward();
            // Shows a fixed 10 diamonds, matching the 10 sent as "number" with the watch-video
            // event below.
            rewardPopup.GetComponent<RewardPopup>().SetGiftNumber(10, true);
            rewardPopup.GetComponent<RewardPopup>().SetTitle("<color=red>"+stage.ToString()+XLocalization.Get("Stages")+"</color>"+XLocalization.Get("Clear")+"!!!");
            rewardPopup.GetComponent<RewardPopup>().SetDescription(XLocalization.Get("Found Diamonds after the stage. I must watch a video to earn Diamonds"));

            EventInfo eventInfo= new EventInfo();
            eventInfo.eventFloat.Add("number",10);
            
            rewardPopup.GetComponent<RewardPopup>().SetupWatchVideoButton("WatchVideo_AddDiamond",eventInfo);

        }
        
        /// <summary>
        /// Hides the seven menu panels. Popups, reward panels and the using-skill menu are left as
        /// they are, and it also serves as the handler for the CloseMenu event.
        /// </summary>
        private void CloseMenu(EventInfo info= null)
        {
            if (enchantMenu != null)
            {
                enchantMenu.SetActive(false);
            }
            
            if (skillMenu != null)
            {
                skillMenu.SetActive(false);
            }
            
            if (mercenaryMenu != null)
            {
                mercenaryMenu.SetActive(false);
            }
            
            if (questMenu != null)
            {
                questMenu.SetActive(false);
            }
            
            if (reincarnationMenu != null)
            {
                reincarnationMenu.SetActive(false);
            }
            
            if (shopMenu != null)
            {
                shopMenu.SetActive(false);
            }
            
            if (specialUpgradeInfoMenu != null)
            {
                specialUpgradeInfoMenu.SetActive(false);
            }

            
        }

        private void CheckDiamondDependentItems(EventInfo info = null)
        {
            float myDiamond = MyPlayerManager.GetInstance().diamond;
            //Check Show Lucky Box Icon
            if (myDiamond >= 0)
            {
                // The lucky box icon is shown when the diamond count is zero or more, and hidden
                // otherwise.
                luckyBoxIcon.SetActive(true);
            }
            else
            {
                luckyBoxIcon.SetActive(false);
            }

            //Check show Shop Notification
            bool isShowShopNoti = MyPlayerManager.GetInstance().CheckShopNoti();
            // Whether the shop badge shows is decided by the player manager; this only mirrors its
            // answer.
            if (isShowShopNoti)
            {
                shopNoti.SetActive(true);
            }
            else
            {
                shopNoti.SetActive(false);
            }
        }
        
        /// <summary>
        /// Mirrors four player-manager checks onto the enchant, mercenary, skill and quest badges.
        /// It runs on UpdateGoldSuccessfully and when the using-skill menu closes.
        /// </summary>
        private void CheckGoldDependentItems(EventInfo info = null)
        {
            bool isShowEnchantNoti = MyPlayerManager.GetInstance().CheckEnchantNoti();
            bool isShowMercenaryNoti = MyPlayerManager.GetInstance().CheckMercenaryNoti();
            bool isShowSkillNoti = MyPlayerManager.GetInstance().CheckSkillNoti();
            
            if (isShowEnchantNoti)
            {
                enchantNoti.SetActive(true);
            }
            else
            {
                enchantNoti.SetActive(false);
            }

            if (isShowMercenaryNoti)
            {
                mercenaryNoti.SetActive(true);
            }
            else
            {
                mercenaryNoti.SetActive(false);
            }
            
            if (isShowSkillNoti)
            {
                skillNoti.SetActive(true);
            }
            else
            {
                skillNoti.SetActive(false);
            }

            //Checkt Quest Notification
            bool isShowQuestNoti = MyPlayerManager.GetInstance().CheckQuestNoti();
            if (isShowQuestNoti)
            {
                questNoti.SetActive(true);
            }
            else
            {
                questNoti.SetActive(false);
            }
        }

        private void CheckQuest(EventInfo info = null)
        {
            
        }

        /// <summary>
        /// Polls every ten seconds whether the reward icon should show. Each pass schedules a new
        /// coroutine and then ends, so only one pass is pending at a time.
        /// </summary>
        private IEnumerator CheckRewardGold()
        {
            // The icon shows only past stage 10, and when the pending reward exceeds 100 times the
            // stage; for example, at stage 25 the reward must be above 2500.
            if (MyPlayerManager.GetInstance().CalculateRewardGold() >
                1000 * MyPlayerManager.GetInstance().currentStage / 10 &&
                MyPlayerManager.GetInstance().currentStage > 10)
            {
                rewardIcon.SetActive(true);
            }
            else
            {
                rewardIcon.SetActive(false);
            }

            yield return new WaitForSeconds(10f);

            // Restarting by name keeps the chain stoppable by StartCheckRewardGold's
            // StopCoroutine("CheckRewardGold").
            StartCoroutine("CheckRewardGold");
        }

        private IEnumerator showOfflineReward()
        {
            yield return null;
        }

        /// <summary>
        /// Shows the current stage and level joined by a dash, so stage 12, level 3 shows as
        /// "12-3".
        /// </summary>
        private void UpdateStageText(EventInfo info = null)
        {
            stageText.GetComponent<Text>().text = MyPlayerManager.GetInstance().currentStage + "-"+MyPlayerManager.GetInstance().currentLevel;
        }


        /// <summary>
        /// Every reference is found by its marker component type instead of by name or inspector
        /// assignment. An element whose marker is absent becomes null.
        /// </summary>
        private void AutoFindElementsByType()
        {
            // A UI_MainCanvas must be in the scene at Awake, otherwise reading gameObject from the
            // failed lookup throws and no element is found.
            canvas = FindObjectOfType<UI_MainCanvas>().gameObject;

            enchantButton = GetElement(typeof(HeroStrikeUI_EnchantButton));
            skillButton = GetElement(typeof(HeroStrikeUI_SkillButton));
            mercenaryButton =GetElement(typeof(HeroStrikeUI_MercenaryButton));
            questButton =GetElement(typeof(HeroStrikeUI_QuestButton));
            reincarnationButton =GetElement(typeof(HeroStrikeUI_ReincarnationButton));
            shopButton =GetElement(typeof(HeroStrikeUI_ShopButton));

            enchantMenu =GetElement(typeof(HeroStrikeUI_EnchantMenu));
            skillMenu =GetElement(typeof(HeroStrikeUI_SkillMenu));
            mercenaryMenu =GetElement(typeof(HeroStrikeUI_MercenaryMenu));
            questMenu =GetElement(typeof(HeroStrikeUI_QuestMenu));
            reincarnationMenu =GetElement(typeof(HeroStrikeUI_ReincarnationMenu));
            shopMenu =GetElement(typeof(HeroStrikeUI_ShopMenu));
            specialUpgradeInfoMenu =GetElement(typeof(HeroStrikeUI_SpecialUpgradeMenu));

            purchasedPopup =GetElement(typeof(HeroStrikeUI_PurchasedPopup));
            noticePopup =GetElement(typeof(HeroStrikeUI_NoticePopup));

            usingSkillButton =GetElement(typeof(HeroStrikeUI_UsingSkillButton));
            usingSkillMenu =GetElement(typeof(HeroStrikeUI_UsingSkillMenu));
            luckyBoxIcon =GetElement(typeof(HeroStrikeUI_LuckyBoxIcon));
            rewardIcon = GetElement(typeof(HeroStrikeUI_RewardButton));

            stageText =GetElement(typeof(HeroStrikeUI_StageText));

            bossWarningPanel = GetElement(typeof(HeroStrikeUI_BossWarningPanel));
            normalBossRewardPanel = GetElement(typeof(HeroStrikeUI_NormalBossRewardPanel));
            bigBossRewardPanel = GetElement(typeof(HeroStrikeUI_BigBossRewardPanel));

            refightingBossIcon = GetElement(typeof(HeroStrikeUI_RefightingBossIcon));

            rareMonsterRewardPanel = GetElement(typeof(HeroStrikeUI_RareMonsterRewardPanel));
            mercenaryRewardPanel =GetElement(typeof(HeroStrikeUI_MercenaryRewardPanel));
            rewardPopup = GetElement(typeof(HeroStrikeUI_RewardPopup));

            coinText = GetElement(typeof(HeroStrikeUI_CoinText));

            enchantNoti =GetElement(typeof(HeroStrikeUI_Notification_Enchant));
            skillNoti =GetElement(typeof(HeroStrikeUI_Notification_Skill));
            mercenaryNoti =GetElement(typeof(HeroStrikeUI_Notification_Mercenary));
            questNoti =GetElement(typeof(HeroStrikeUI_Notification_Quest));
            reincarnationNoti =GetElement(typeof(HeroStrikeUI_Notification_Reincarnation));
            shopNoti =GetElement(typeof(HeroStrikeUI_Notification_Shop));
        }

        /// <summary>
        /// Searches the canvas hierarchy, including inactive objects because of the true flag, for
        /// the given component type. It returns that object's GameObject or null; when several
        /// match, only one is returned.
        /// </summary>
        private GameObject GetElement(Type type)
        {
            if (canvas.transform.GetComponentInChildren(type, true)!=null)
            {
                return canvas.transform.GetComponentInChildren(type,true).gameObject;
            }
            else return null;
        }

        /// <summary>
        /// Moves the displayed coin value toward the real one: a decrease snaps at once, while an
        /// increase steps by a hundredth of the gap, at least 168 per frame. The speed argument is
        /// replaced by that computed step whenever the count rises.
        /// </summary>
        private void CountTextCoinsToExactNumber(Text textObject, float speed)
        {
            if(textObject!=null)
            {
                float exactNumber = MyPlayerManager.GetInstance().coinFloat;
                // Spending is shown immediately; only gains are animated.
                if(exactNumber<currentCoin)
                {
                    currentCoin = exactNumber;
                }
                else if(exactNumber>currentCoin)
                {
                    // Example: displayed 1000, real 51000 gives a gap of 50000 and a step of 500.
                    // The step is then raised to 503 by the rule below, so the display reads 1503.
                    speed = (exactNumber-currentCoin)/100;
                    if(speed<168)
                    {
                        speed = 168;
                    }

                    // A step that is a whole multiple of 10 gets 3 added, so 500 becomes 503 while
                    // 168 is left as it is.
                    if(speed%10==0)
                    {
                        speed = speed+3;
                    }

                    // The last step is clamped so the display never overshoots; for example, at
                    // 4900 with a real 5000 and a step of 168, the display lands exactly on 5000.
                    if(currentCoin+speed>exactNumber)
                    {
                        currentCoin = exactNumber;
                    }
                    else
                    {
                        currentCoin += speed;
                    }
                }
                textObject.text = currentCoin.ToString("N0");
            }
        }
    }
}
