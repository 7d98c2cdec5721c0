/*
 * Drives one skill row built on CommonMenuItem. It adds a description label and enables rich text
 * on the name and description. A buy click raises BuySkill with cost and id, followed by
 * UpdateGoldSuccessfully with no payload.
 */
using UnityEngine;
using UnityEngine.UI;
using BaseFramework;

namespace HeroStrike
{
    public class SkillMenuItem : CommonMenuItem
    {
        GameObject descriptionText;

        public SkillMenuItem()
        {
        }

        void Awake()
        {
            base.Awake();
        }

        void Start()
        {
            // nameText comes from the base lookup; rich text lets both labels carry color and
            // other markup tags.
            nameText.GetComponent<Text>().supportRichText = true;
            descriptionText.GetComponent<Text>().supportRichText = true;

            buyButton.GetComponent<Button>().onClick.AddListener(() => { OnBuy(); });

        }

        public void SetDescription(string text)
        {
            descriptionText.GetComponent<Text>().text = text;
        }

        // Update is called once per frame
        void Update()
        {

        }

        protected override void AutoFindElementsByType()
        {
            base.AutoFindElementsByType();

            // The description field is private here, so only SetDescription changes it from
            // outside.
            descriptionText = GetElement(typeof(HeroStrikeUI_MenuItem_Description));
        }


        void OnBuy()
        {
            EventInfo eventInfo = new EventInfo();
            eventInfo.eventFloat.Add("cost", itemCost);
            eventInfo.eventInteger.Add("id", id);

            EventManager.TriggerEvent("BuySkill", eventInfo);

            EventManager.TriggerEvent("UpdateGoldSuccessfully", null);
        }
    }
}
