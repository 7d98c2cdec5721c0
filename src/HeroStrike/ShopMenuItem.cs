/*
 * Drives one shop row built on CommonMenuItem, with buy and use buttons. When the iapText element
 * is inactive, buy raises BuyItemInShop with the id and cost. When it is active, buy raises one of
 * BuyType1 to BuyType3, chosen by id. Use raises UseItemInShop with the id. The visibility helpers
 * swap the buy button for the use button.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using BaseFramework;


namespace HeroStrike
{
    public class ShopMenuItem : CommonMenuItem
    {
        [System.NonSerialized]
        public GameObject descriptionText;

        [System.NonSerialized]
        public GameObject diamondIcon;

        [System.NonSerialized]
        public GameObject useButton;

        [System.NonSerialized]
        public GameObject iapText;

        public ShopMenuItem()
        {
        }

        void Awake()
        {
            base.Awake();
        }

        void Start()
        {
            buyButton.GetComponent<Button>().onClick.AddListener(() => { OnBuy(); });

            // Start needs a UseButton marker under the row; only VisibleUseButton checks for null.
            useButton.GetComponent<Button>().onClick.AddListener(() => { OnUse(); });
        }

        void OnEnable()
        {
            Debug.Log("生成按鈕");
        }

        public void SetDescription(string text)
        {
            descriptionText.GetComponent<Text>().text = text;
        }

        // Update is called once per frame
        void Update()
        {

        }

        public void VisibleUseButton()
        {
            // The null check lets rows without a use button still hide their buy button.
            if (useButton != null)
            {
                useButton.SetActive(true);
            }

            buyButton.SetActive(false);
        }

        public void InvisibleUseButton()
        {
            // Unlike VisibleUseButton, this requires the use button to exist.
            useButton.SetActive(false);
        }

        protected override void AutoFindElementsByType()
        {
            base.AutoFindElementsByType();

            descriptionText = GetElement(typeof(HeroStrikeUI_MenuItem_Description));

            diamondIcon = GetElement(typeof(HeroStrikeUI_MenuItem_DiamondIcon));

            useButton = GetElement(typeof(HeroStrikeUI_MenuItem_UseButton));

            iapText = GetElement(typeof(HeroStrikeUI_MenuItem_IAPText));
        }

        void OnBuy()
        {
            // activeSelf reads only the iapText object's own flag and ignores its parents.
            // Inactive means a priced purchase sent with id and cost.
            if (!iapText.activeSelf)
            {
                EventInfo eventInfo = new EventInfo();
                eventInfo.eventInteger.Add("id", id);
                eventInfo.eventFloat.Add("cost", itemCost);

                EventManager.TriggerEvent("BuyItemInShop", eventInfo);
            }       //购买钻⽯
            else
            {
                // Ids 4, 5 and 6 map to BuyType1, BuyType2 and BuyType3 with no payload. Any other
                // id with iapText active raises nothing.
                if (id == 4)
                {
                    EventManager.TriggerEvent("BuyType1", null);
                }
                else if (id == 5)
                {
                    EventManager.TriggerEvent("BuyType2", null);
                }
                else if (id == 6)
                {
                    EventManager.TriggerEvent("BuyType3", null);
                }
            }
        }

        void OnUse()
        {
            EventInfo eventInfo = new EventInfo();
            eventInfo.eventInteger.Add("id", id);

            EventManager.TriggerEvent("UseItemInShop", eventInfo);
        }
    }
}
