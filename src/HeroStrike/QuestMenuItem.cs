/*
 * Drives one quest row built on CommonMenuItem. AutoFindElementsByType adds status, bar, reward
 * and state elements, and setters fill their labels. The inherited buy button claims the reward.
 * SetRewardText both shows and stores the reward value so that OnReward can send it.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using BaseFramework;

namespace HeroStrike
{
    public class QuestMenuItem : CommonMenuItem
    {
        [System.NonSerialized]
        public GameObject statusText;

        [System.NonSerialized]
        public GameObject statusBar;

        [System.NonSerialized]
        public GameObject rewardText;

        [System.NonSerialized]
        public GameObject stateText;

        float rewardValue;

        public QuestMenuItem()
        {
        }

        void Awake()
        {
            base.Awake();
        }

        void Start()
        {
            buyButton.GetComponent<Button>().onClick.AddListener(() => { OnReward(); });

        }

        public void SetStatusText(string text)
        {
            statusText.GetComponent<Text>().text = text;
        }

        public void SetRewardText(float value)
        {
            rewardText.GetComponent<Text>().text = value.ToString("N0");
            // The stored value keeps its fraction while the label is rounded by N0. For example,
            // 1234.6 displays as "1,235" but 1234.6 is what RewardQuest receives.
            rewardValue = value;
        }

        public void SetStateText(string text)
        {
            stateText.GetComponent<Text>().text = text;
        }

        protected override void AutoFindElementsByType()
        {
            base.AutoFindElementsByType();

            statusText = GetElement(typeof(HeroStrikeUI_MenuItem_StatusText));

            statusBar = GetElement(typeof(HeroStrikeUI_MenuItem_StatusBar));

            rewardText = GetElement(typeof(HeroStrikeUI_MenuItem_RewardText));

            stateText = GetElement(typeof(HeroStrikeUI_MenuItem_StateText));
        }

        /// <summary>
        /// Each click raises RewardQuest with "id" and "value", then UpdateGoldSuccessfully with no
        /// payload, in that order.
        /// </summary>
        void OnReward()
        {
            EventInfo eventInfo = new EventInfo();
            eventInfo.eventInteger.Add("id", id);
            eventInfo.eventFloat.Add("value", rewardValue);

            EventManager.TriggerEvent("RewardQuest", eventInfo);
            EventManager.TriggerEvent("UpdateGoldSuccessfully", null);
        }
    }
}
