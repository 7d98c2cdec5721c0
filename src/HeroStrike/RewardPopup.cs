/*
 * A reward dialog with two alternative content areas and a choice between an OK and a watch
 * button. Awake finds nine children by marker component. Callers pick content with
 * VisibleFairyReward or VisibleLevelReward, pick a button, and set the title, description, icon
 * and amount. SetGiftNumber records the amount and whether it is coin or diamond. WatchVungle
 * later sends those to VungelSdkScript as a placement string and amount. Cancel only hides the
 * popup.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using BaseFramework;

namespace HeroStrike
{
    public class RewardPopup : MonoBehaviour
    {
        GameObject title;
        GameObject giftIcon;
        GameObject giftNumber;
        GameObject watchButton;
        GameObject OkButton;
        GameObject cancelButton;
        GameObject description;

        GameObject content1;    //圖騰rewardPopup
        GameObject content2;    //ShopAdvertisement

        /// <summary>
        /// Both sprites are assigned in the Inspector; SetGiftIcon chooses between them.
        /// </summary>
        public Sprite diamondIcon;
        public Sprite coinIcon;

        /// <summary>
        /// These are set only by SetGiftNumber. Until then giftType is null and giftNum 0, so
        /// WatchVungle would send "RewardPopup" and 0.
        /// </summary>
        string giftType;
        float giftNum;

        // Use this for initialization
        void Awake()
        {
            AutoFindElementsByType();
        }

        void Start()
        {
            title.GetComponent<Text>().supportRichText = true;
            description.GetComponent<Text>().supportRichText = true;

            cancelButton.GetComponent<Button>().onClick.AddListener(() => { OnCancel(); });
        }

        void OnEnable()
        {
            // The watch button reappears on each activation and overrides an earlier
            // SetOkButtonActive, so call that after enabling when OK is wanted.
            watchButton.SetActive(true);
        }

        public void SetupWatchVideoButton(string eventWhenSuccess, EventInfo info)
        {
        }


        // Update is called once per frame
        void Update()
        {

        }

        /// <summary>
        /// The content pair and the button pair below work alike: each call shows one of the two
        /// and hides the other.
        /// </summary>
        public void VisibleFairyReward()
        {
            content1.SetActive(true);
            content2.SetActive(false);
        }

        public void VisibleLevelReward()
        {
            content1.SetActive(false);
            content2.SetActive(true);
        }

        public void SetOkButtonActive()
        {
            OkButton.SetActive(true);
            watchButton.SetActive(false);
        }

        public void SetWatchButtonActive()
        {
            OkButton.SetActive(false);
            watchButton.SetActive(true);
        }

        public void SetTitle(string value)
        {
            title.GetComponent<Text>().text = value;
        }

        public void SetDescription(string value)
        {
            description.GetComponent<Text>().text = value;
        }

        public void SetGiftIcon(bool isDiamond)
        {
            // SetGiftIcon and SetGiftNumber take the flag separately. Pass the same isDiamond to
            // both to keep the icon, label and giftType consistent.
            if (isDiamond)
            {
                giftIcon.GetComponent<Image>().sprite = diamondIcon;
            }
            else
            {
                giftIcon.GetComponent<Image>().sprite = coinIcon;
            }
        }


        public void SetGiftNumber(float number, bool isDiamond)
        {
            giftNum = number;

            // Coins show plain N0 and diamonds get an "x " prefix. For example, 1500 coins show
            // "1,500" and 3 diamonds show "x 3".
            if (!isDiamond)
            {
                giftNumber.GetComponent<Text>().text = number.ToString("N0");
                giftType = "Coin";
            }
            else
            {
                giftNumber.GetComponent<Text>().text = "x " + number.ToString("N0");
                giftType = "Diamond";
            }

        }

        void AutoFindElementsByType()
        {
            title = GetElement(typeof(HeroStrikeUI_RewardPopup_Title));

            giftIcon = GetElement(typeof(HeroStrikeUI_RewardPopup_GiftIcon));

            giftNumber = GetElement(typeof(HeroStrikeUI_RewardPopup_GiftNumber));

            watchButton = GetElement(typeof(HeroStrikeUI_RewardPopup_WatchButton));

            OkButton = GetElement(typeof(HeroStrikeUI_RewardPopup_OkButton));

            cancelButton = GetElement(typeof(HeroStrikeUI_RewardPopup_CancelButton));

            content1 = GetElement(typeof(HeroStrikeUI_RewardPopup_Content1));

            content2 = GetElement(typeof(HeroStrikeUI_RewardPopup_Content2));

            description = GetElement(typeof(HeroStrikeUI_RewardPopup_Description));
        }

        GameObject GetElement(Type type)
        {
            if (transform.GetComponentInChildren(type, true) != null)
            {
                return transform.GetComponentInChildren(type, true).gameObject;
            }
            return null;
        }

        void OnCancel()//按下取⾲其關閉上層視窗
        {
            Close();
        }

        public void WatchVungle()
        {
            // The placement string is giftType plus "RewardPopup", for example
            // "DiamondRewardPopup". Unlike Close, this leaves the popup visible.
            VungelSdkScript.vungel.ShowVungleADS(giftType + "RewardPopup",giftNum);
            
        }

        public void Close()
        {
            gameObject.SetActive(false);

        }
    }
}
