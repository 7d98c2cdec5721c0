/*
 * Drives one special-upgrade row built on CommonMenuItem that adds only a description label.
 * SetDescription switches the label's font for Chinese before writing the text.
 */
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
        
        /// <summary>
        /// Limits the size bump to once per item; without it, every Chinese SetDescription would
        /// add another 10 points.
        /// </summary>
        bool descriptionFontEnlarged = false;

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
                // The language must equal "Chinese" exactly. The font is loaded from Resources on
                // every call, and switching to another language later leaves this font and the
                // larger size in place.
                descriptionText.GetComponent<Text>().font  = Resources.Load("Fonts/方正像素12") as Font;
                if (!descriptionFontEnlarged)
                {
                    descriptionText.GetComponent<Text>().fontSize += 10;
                    descriptionFontEnlarged = true;
                }
                    
            }

            descriptionText.GetComponent<Text>().text = text;
        }
    }
}
