/*
 * A confirm-purchase dialog keyed by an integer id. Callers set the id and cost, then call
 * UpdateContent to build the localized question and UpdateButtonFunction to bind OK. On OK, id 7
 * is handed to VungelSdkScript and every other id raises ConfirmToBuyItemInShop with the id and
 * cost. Cancel raises CloseMenu and hides the dialog. Awake finds the title, description and both
 * buttons by marker component.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using BaseFramework;


namespace HeroStrike
{
    public class PurchasedPopup : MonoBehaviour
    {
        GameObject title;
        GameObject description;
        GameObject cancelButton;
        GameObject okButton;

        /// <summary>
        /// The default id 0 selects the first description case. NonSerialized keeps both values out
        /// of the Inspector and saved scene data.
        /// </summary>
        [System.NonSerialized]
        public int id = 0;
        [System.NonSerialized]
        public float cost = 0;

        // Use this for initialization
        void Awake()
        {
            AutoFindElementsByType();
        }

        void Start()
        {
            // Only cancel is wired here; OK stays unbound until UpdateButtonFunction runs.
            cancelButton.GetComponent<Button>().onClick.AddListener(() => { OnCancel(); });
            description.GetComponent<Text>().supportRichText = true;
        }

        public void SetTitle(string titleText)
        {
            title.GetComponent<Text>().text = titleText;
        }

        public void SetDescription(string descriptionText)
        {
            description.GetComponent<Text>().text = descriptionText;
        }

        public void SetId(int value)
        {
            id = value;
        }

        public void SetCost(float value)
        {
            cost = value;
        }

        public void UpdateButtonFunction()
        {
            // Clearing first means repeated calls leave exactly one OnAccept handler instead of
            // stacking several that would each raise the event.
            okButton.GetComponent<Button>().onClick.RemoveAllListeners();
            okButton.GetComponent<Button>().onClick.AddListener(() => { OnAccept(); });
        }

        public void UpdateContent()
        {
            // Both bounds come from MyPlayerManager and use N0, which adds group separators and
            // drops decimals. For example, 1234567 becomes "1,234,567" in a comma-grouping
            // culture.
            string minLuckyBox = MyPlayerManager.GetInstance().GetMinLuckyBox().ToString("N0");
            string maxLuckyBox = MyPlayerManager.GetInstance().GetMaxLuckyBox().ToString("N0");
            // Only ids 0, 1, 2, 3 and 7 set a description; any other id leaves the previous text
            // in place. Ids 0, 1 and 7 embed color tags, which rely on supportRichText set in
            // Start.
            switch (id)
            {
                case 0:
                    SetDescription(XLocalization.Get("Do you want to buy a") +
                         " <color=red>" + XLocalization.Get("Lucky Box") +
                         "</color> " + XLocalization.Get("with 15 Diamonds?") +
                         "\n(" + minLuckyBox + " ~ " + maxLuckyBox + ")");
                    break;
                case 1:
                    // Id 1 offers the maximum lucky-box amount as gold, tinted by the hex color
                    // tag. The localized "Golds" follows the number with no space between them.
                    SetDescription(XLocalization.Get("Do you want to buy") +
                         " <color=#FFCE00FF>" + maxLuckyBox + XLocalization.Get("Golds") +
                         "</color> " + XLocalization.Get("with 100 Diamonds?"));
                    break;
                case 2:
                    SetDescription(XLocalization.Get("Do you want to buy a Cool-Time reset item?"));
                    break;
                case 3:
                    SetDescription(XLocalization.Get("Do you want to buy a Auto-Fire item?"));
                    break;
                case 7:
                    SetDescription(XLocalization.Get("Do you want to get a") +
                         " <color=red>" + XLocalization.Get("Lucky Box") +
                         "</color> " + XLocalization.Get("by watching video?") +
                         "\n(" + minLuckyBox + " ~ " + maxLuckyBox + ")");
                    break;
            }
        }

        void AutoFindElementsByType()
        {
            title = GetElement(typeof(HeroStrikeUI_Popup_Title));

            description = GetElement(typeof(HeroStrikeUI_Popup_Description));

            cancelButton = GetElement(typeof(HeroStrikeUI_Popup_CancelButton));

            okButton = GetElement(typeof(HeroStrikeUI_Popup_OKButton));
        }

        GameObject GetElement(Type type)
        {
            if (transform.GetComponentInChildren(type, true) != null)
            {
                return transform.GetComponentInChildren(type, true).gameObject;
            }
            return null;
        }

        void OnCancel()
        {
            EventManager.TriggerEvent("CloseMenu", null);
            gameObject.SetActive(false);
        }

        void OnAccept()
        {
            // Id 7 passes "LuckyBox" and 0 to ShowVungleADS and raises no shop event. Other ids
            // hide the popup first, then send the stored id and cost, which are whatever SetId and
            // SetCost last set.
            if (id == 7)
            {
                VungelSdkScript.vungel.ShowVungleADS("LuckyBox",0);     
                gameObject.SetActive(false);
            }
            else
            {

                gameObject.SetActive(false);
                EventInfo eventInfo = new EventInfo();
                eventInfo.eventInteger.Add("id", id);
                eventInfo.eventFloat.Add("cost", cost);
                EventManager.TriggerEvent("ConfirmToBuyItemInShop", eventInfo);
            }
        }
    }
}
