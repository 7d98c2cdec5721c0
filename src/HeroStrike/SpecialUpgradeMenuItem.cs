using System;
using UnityEngine;
using UnityEngine.UI;
using BaseFramework;

namespace HeroStrike
{
    public class SpecialUpgradeMenuItem : CommonMenuItem
    {
        [System.NonSerialized]
        public GameObject descriptionText;
        
        bool NameAddTime = false;

        public SpecialUpgradeMenuItem()
        {
        }

        void Awake()
        {
            base.Awake();
        }

        void Start()
        {
        }

        protected override void AutoFindElementsByType()
        {
            base.AutoFindElementsByType();

            descriptionText = GetElement(typeof(HeroStrikeUI_MenuItem_Description));
        }

        public void SetDescription(string text)
        {
            if (XLocalization.language == "Chinese")
            {
                descriptionText.GetComponent<Text>().font  = Resources.Load("Fonts/方正像素12") as Font;
                if (!NameAddTime)
                {
                    descriptionText.GetComponent<Text>().fontSize += 10;
                    NameAddTime = true;
                }
                    
            }

            descriptionText.GetComponent<Text>().text = text;
        }
    }
}
