/*
 * Drives one mercenary row built on CommonMenuItem. AutoFindElementsByType locates the capacity
 * label, purchased button and special-upgrades object by marker component. Start wires the
 * inherited buy button, and a click raises a BuyMercenary event carrying the row's id and cost.
 * Setters rewrite the capacity text, or swap the buy and max buttons for the purchased one.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using BaseFramework;

namespace HeroStrike
{
    public class MercenaryMenuItem : CommonMenuItem
    {
        [System.NonSerialized]
        public GameObject capacityText;

        [System.NonSerialized]
        public GameObject purchasedButton;

        [System.NonSerialized]
        public GameObject specialUpgrades;


        public MercenaryMenuItem()
        {
        }

        void Awake()
        {
            base.Awake();
        }

        void Start()
        {
            buyButton.GetComponent<Button>().onClick.AddListener(() => { OnBuy(); });

        }

        void OnBuy()
        {
            BaseFramework.EventInfo eventInfo = new BaseFramework.EventInfo();
            // The payload holds the cost as a float under "cost" and the id as an integer under
            // "id"; a BuyMercenary listener must read those exact keys.
            eventInfo.eventFloat.Add("cost", itemCost);
            eventInfo.eventInteger.Add("id", id);
            EventManager.TriggerEvent("BuyMercenary", eventInfo);
        }

        protected override void AutoFindElementsByType()
        {
            // The base lookup runs first so the inherited elements are set before the three
            // mercenary-specific ones.
            base.AutoFindElementsByType();

            capacityText = GetElement(typeof(HeroStrikeUI_MenuItem_Capacity));

            purchasedButton = GetElement(typeof(HeroStrikeUI_MenuItem_PurchasedButton));

            specialUpgrades = GetElement(typeof(HeroStrikeUI_MenuItem_SpecialUpgrades));
        }


        public void SetCapacity(int capacity)
        {
            // The label is the localized "Capacity" word, a colon and the number. For example,
            // capacity 3 gives "<localized Capacity>: 3".
            capacityText.GetComponent<Text>().text = XLocalization.Get("Capacity") + ": " + capacity.ToString();
        }

        public void SetCapacity(string text)
        {
            // This overload writes the caller's text verbatim, with no localization or prefix.
            capacityText.GetComponent<Text>().text = text;
        }

        public void VisiblePurchaseButton()
        {
            // Leaves only the purchased button visible. Hiding both maxButton and buyButton means
            // neither can be clicked afterwards.
            purchasedButton.SetActive(true);
            maxButton.SetActive(false);
            buyButton.SetActive(false);
        }
    }
}
