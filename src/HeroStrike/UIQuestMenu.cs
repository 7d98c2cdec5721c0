/*
 * Shows the player's quests as a list whose rows display the current phase's image, reward,
 * progress bar and claim state. Loading takes the quest list from game data, finds UI elements and
 * creates one row per quest once; the row index doubles as the quest id. UpdateItemState reads the
 * player's completed-phase counter for that quest to pick the phase's goal. It then compares a
 * player statistic against that goal, choosing the statistic by the quest's index. A
 * reward-claimed event refreshes all rows so they reflect the player's updated counters.
 */
using UnityEngine;
using UnityEngine.UI;
using BaseFramework;

namespace HeroStrike
{
    public class UIQuestMenu : UICommonMenu
    {
        /// <summary>
        /// Set by Loading and indexed by row id, so Loading must run before rows are built or
        /// refreshed.
        /// </summary>
        private QuestInformation questInfo;

		private void Awake()
		{
            base.Awake();
        }

        private void Start()
        {
            closeButton.GetComponent<Button>().onClick.AddListener(() => { OnCloseMenu(); });
            // A claim refreshes every row, not only the claimed one.
            EventManager.StartListening("RewardQuestSuccessfully", UpdateAllItemStates);
        }

        private void Update()
        {
        }

        public void Loading()
        {
            questInfo = Singleton<GameData>.GetInstance().questInformation;
            AutoFindElementsByType();
            GenerateItems();
        }

        protected override void GenerateItems()
        {
            // Rows are built once; later Loading calls keep the existing rows as they are.
            if (allItems.transform.childCount == 0)
            {
                // Content height equals the row spacing times the quest count, so every row fits
                // in the scroll area.
                content.GetComponent<RectTransform>().sizeDelta = new Vector2(content.GetComponent<RectTransform>().sizeDelta.x, Mathf.Abs(deltaPosition.y) * questInfo.items.Count);
                for (int i = 0; i < questInfo.items.Count; i++)
                {
                    QuestItem item = questInfo.items[i];
                    GameObject newMenuItem = GameObjectUtil.Instantiate(menuItemPrefab, Vector3.zero, null);
                    // The id indexes both questInfo.items and the player's questCompleted array.
                    // It also selects which statistic the switch in UpdateItemState reads.
                    newMenuItem.GetComponent<QuestMenuItem>().id =  i;
                    newMenuItem.transform.SetParent(allItems.transform, false);
                    newMenuItem.transform.localPosition = basePosition + i * deltaPosition;
                    newMenuItem.GetComponent<QuestMenuItem>().SetNameText(XLocalization.Get(item.name));
                    UpdateItemState(newMenuItem, i);
                }
            }
        }

        public void UpdateAllItemStates(EventInfo info = null)
        {
            foreach (Transform item in allItems.transform)
            {
                int id = item.GetComponent<QuestMenuItem>().id;
                UpdateItemState(item.gameObject, id);
            }
        }

        private void UpdateItemState(GameObject item, int id)
        {
            QuestItem questItem = questInfo.items[id];
            QuestMenuItem questMenuItem = item.GetComponent<QuestMenuItem>();
            // currentPhase counts the phases already completed for this quest. It indexes the
            // per-phase images, rewards and goals.
            int currentPhase = Singleton<MyPlayerManager>.GetInstance().questCompleted[id];
            // Past the last image or reward, the first entry is reused. For example, with 3 images
            // and phase 3, image 0 is shown.
            if (currentPhase < questItem.images.Count)
            {
                questMenuItem.SetImage(questItem.images[currentPhase]);
            }
            else
            {
                questMenuItem.SetImage(questItem.images[0]);
            }

            if (currentPhase < questItem.rewards.Count)
            {
                questMenuItem.SetRewardText(questItem.rewards[currentPhase]);
            }
            else
            {
                questMenuItem.SetRewardText(questItem.rewards[0]);
            }

            // A phase at or past the goal count means every phase is finished, which the else
            // branch handles.
            if (currentPhase < questItem.levelChallenges.Count)
            {
                float maxValue = questItem.levelChallenges[currentPhase];
                float progress = 0;
                // The quest's position in the list decides which player statistic measures it.
                // Reordering the quest data therefore changes which counter each row tracks.
                switch (id)
                {
                    case 0:
                        // The day's play-time value is divided by 60 and truncated. For example, a
                        // stored 754 gives 12, so a goal of 30 shows 12/30 and progress 0.4.
                        int timePlayed = (int)(Singleton<MyPlayerManager>.GetInstance().timePlayInDay / 60f);
                        questMenuItem.SetStatusText(timePlayed.ToString() + "/" + MathUtil.ReadLongNumber(maxValue));
                        // timePlayed is an int but maxValue is a float, so this is floating-point
                        // division and keeps the fraction.
                        progress = timePlayed / maxValue;
                        questMenuItem.statusBar.GetComponent<StatusBar>().SetValue(progress);
                        break;
                    case 1:
                        float monsterKilled = Singleton<MyPlayerManager>.GetInstance().monsterKills;
                        progress = monsterKilled / maxValue;
                        questMenuItem.statusBar.GetComponent<StatusBar>().SetValue(progress);
                        // Once the ratio reaches 1, the goal is printed on both sides instead of
                        // the actual count, so an overshoot reads like a filled goal.
                        if (progress < 1)
                        {
                            // N0 prints the count with group separators and no decimals.
                            questMenuItem.SetStatusText(monsterKilled.ToString("N0") + "/" + MathUtil.ReadLongNumber(maxValue));
                        }
                        else
                        {
                            questMenuItem.SetStatusText(MathUtil.ReadLongNumber(maxValue) + "/" + MathUtil.ReadLongNumber(maxValue));
                        }
                        break;
                    case 2:
                        float stagesCleared = Singleton<MyPlayerManager>.GetInstance().clearedStages;
                        progress = stagesCleared / maxValue;
                        questMenuItem.statusBar.GetComponent<StatusBar>().SetValue(progress);
                        if (progress < 1)
                        {
                            questMenuItem.SetStatusText(stagesCleared.ToString("N0") + "/" + MathUtil.ReadLongNumber(maxValue));
                        }
                        else
                        {
                            questMenuItem.SetStatusText(MathUtil.ReadLongNumber(maxValue) + "/" + MathUtil.ReadLongNumber(maxValue));
                        }
                        break;
                    case 3:
                        float goldEarned = Singleton<MyPlayerManager>.GetInstance().earnGold;
                        progress = goldEarned / maxValue;
                        questMenuItem.statusBar.GetComponent<StatusBar>().SetValue(progress);
                        if (progress < 1)
                        {
                            questMenuItem.SetStatusText(goldEarned.ToString("N0") + "/" + MathUtil.ReadLongNumber(maxValue));
                        }
                        else
                        {
                            questMenuItem.SetStatusText(MathUtil.ReadLongNumber(maxValue) + "/" + MathUtil.ReadLongNumber(maxValue));
                        }
                        break;
                    case 4:
                        float bossKilled = Singleton<MyPlayerManager>.GetInstance().bossKills;
                        progress = bossKilled / maxValue;
                        questMenuItem.statusBar.GetComponent<StatusBar>().SetValue(progress);
                        if (progress < 1)
                        {
                            questMenuItem.SetStatusText(bossKilled.ToString("N0") + "/" + MathUtil.ReadLongNumber(maxValue));
                        }
                        else
                        {
                            questMenuItem.SetStatusText(MathUtil.ReadLongNumber(maxValue) + "/" + MathUtil.ReadLongNumber(maxValue));
                        }
                        break;
                    case 5:
                        float energyWaveUsed = Singleton<MyPlayerManager>.GetInstance().useEnergyWaves;
                        progress = energyWaveUsed / maxValue;
                        questMenuItem.statusBar.GetComponent<StatusBar>().SetValue(progress);
                        if (progress < 1)
                        {
                            questMenuItem.SetStatusText(energyWaveUsed.ToString("N0") + "/" + MathUtil.ReadLongNumber(maxValue));
                        }
                        else
                        {
                            questMenuItem.SetStatusText(MathUtil.ReadLongNumber(maxValue) + "/" + MathUtil.ReadLongNumber(maxValue));
                        }
                        break;
                    case 6:
                        float totalCritHit = Singleton<MyPlayerManager>.GetInstance().numCriticalHits;
                        progress = totalCritHit / maxValue;
                        questMenuItem.statusBar.GetComponent<StatusBar>().SetValue(progress);
                        if (progress < 1)
                        {
                            questMenuItem.SetStatusText(totalCritHit.ToString("N0") + "/" + MathUtil.ReadLongNumber(maxValue));
                        }
                        else
                        {
                            questMenuItem.SetStatusText(MathUtil.ReadLongNumber(maxValue) + "/" + MathUtil.ReadLongNumber(maxValue));
                        }
                        break;
                    case 7:
                        float fairyEarned = Singleton<MyPlayerManager>.GetInstance().numEarnFairy;
                        progress = fairyEarned / maxValue;
                        questMenuItem.statusBar.GetComponent<StatusBar>().SetValue(progress);
                        if (progress < 1)
                        {
                            questMenuItem.SetStatusText(fairyEarned.ToString("N0") + "/" + MathUtil.ReadLongNumber(maxValue));
                        }
                        else
                        {
                            questMenuItem.SetStatusText(MathUtil.ReadLongNumber(maxValue) + "/" + MathUtil.ReadLongNumber(maxValue));
                        }
                        break;
                    case 8:
                        float totalLevel = Singleton<MyPlayerManager>.GetInstance().totalMercenaryLevels;
                        progress = totalLevel / maxValue;
                        questMenuItem.statusBar.GetComponent<StatusBar>().SetValue(progress);
                        if (progress < 1)
                        {
                            questMenuItem.SetStatusText(totalLevel.ToString("N0") + "/" + MathUtil.ReadLongNumber(maxValue));
                        }
                        else
                        {
                            questMenuItem.SetStatusText(MathUtil.ReadLongNumber(maxValue) + "/" + MathUtil.ReadLongNumber(maxValue));
                        }
                        break;
                    case 9:
                        // The current bullet id is compared with the goal directly. Unlike the
                        // other cases, its status text shows the raw id even after the goal is
                        // passed.
                        float currentBullet = Singleton<MyPlayerManager>.GetInstance().currentBulletId;
                        questMenuItem.SetStatusText(currentBullet.ToString() + "/" + MathUtil.ReadLongNumber(maxValue));
                        progress = currentBullet / maxValue;
                        questMenuItem.statusBar.GetComponent<StatusBar>().SetValue(progress); 
                        break;
                    // Any index beyond 9 leaves progress at 0, so that row stays in the Doing
                    // state.
                    default:
                        break;

                }
                // A ratio below 1 keeps the phase in progress with the button disabled. Reaching 1
                // makes the reward claimable, enabled with false.
                if (progress < 1)
                {
                    questMenuItem.DisableBuyButton();
                    questMenuItem.SetStateText(XLocalization.Get("Doing"));
                }
                else
                {
                    questMenuItem.EnableBuyButton(false);
                    questMenuItem.SetStateText(XLocalization.Get("Get Reward"));
                }
            }
            else
            {
                // Every phase is finished: the bar is drawn full, the status reads Done, and the
                // row switches to its max-state button.
                questMenuItem.statusBar.GetComponent<StatusBar>().SetValue(1f);
                questMenuItem.SetStatusText(XLocalization.Get("Done"));
                questMenuItem.VisibleMaxButton();
            }
        }

        private void OnCloseMenu()
        {
            EventManager.TriggerEvent("CloseMenu", null);
        }
    }
}
