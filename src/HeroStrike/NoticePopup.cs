/*
 * A one-button notice dialog. Awake finds the title, description and OK button through marker
 * components on children. Start turns on rich text and wires OK, and callers fill the two texts.
 * Pressing OK raises CloseMenu with no payload and hides the dialog.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using BaseFramework;


namespace HeroStrike
{
    public class NoticePopup : MonoBehaviour
    {
        GameObject title;
        GameObject description;
        GameObject okButton;

        // Use this for initialization
        void Awake()
        {
            AutoFindElementsByType();
        }

        void Start()
        {
            okButton.GetComponent<Button>().onClick.AddListener(() => { OnAccept(); });
            // Rich text lets callers pass markup such as color tags in both the title and the
            // description.
            description.GetComponent<Text>().supportRichText = true;
            title.GetComponent<Text>().supportRichText = true;
        }

        // Update is called once per frame
        void Update()
        {

        }

        public void SetTitle(string titleText)
        {
            title.GetComponent<Text>().text = titleText;
        }

        public void SetDescription(string descriptionText)
        {
            description.GetComponent<Text>().text = descriptionText;
        }

        void OnAccept()
        {
            EventManager.TriggerEvent("CloseMenu", null);
            gameObject.SetActive(false);
        }

        void AutoFindElementsByType()
        {
            title = GetElement(typeof(HeroStrikeUI_Popup_Title));

            description = GetElement(typeof(HeroStrikeUI_Popup_Description));

            okButton = GetElement(typeof(HeroStrikeUI_Popup_OKButton));

        }

        GameObject GetElement(Type type)
        {
            // GetComponentInChildren with includeInactive true also searches hidden children and
            // the object itself, and takes the first match. Null is returned when no child carries
            // the marker.
            if (transform.GetComponentInChildren(type, true) != null)
            {
                return transform.GetComponentInChildren(type, true).gameObject;
            }
            return null;
        }
    }
}
