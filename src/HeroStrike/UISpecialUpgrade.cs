/*
 * Lays out a row of special-upgrade icons for one mercenary and lights up those whose level
 * thresholds have been reached. AddSpecialUpgradeIcon places each new icon one deltaPosition step
 * after the previous one and takes its sprite from game data by kind. CheckStatesOfIcons resets
 * every icon to inactive and then activates icons in list order by level.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using BaseFramework;

namespace HeroStrike
{
    public class UISpecialUpgrade : MonoBehaviour
    {
        public GameObject specialUpgradePrefab;
        public Vector3 basePosition;
        public Vector3 deltaPosition;

        /// <summary>
        /// Created in Awake, so icons can be added only after this component has awoken. The list
        /// keeps the order in which icons were added.
        /// </summary>
        List<GameObject> allSpecialUpgradeIcons;

        private void Awake()
        {
            allSpecialUpgradeIcons = new List<GameObject>();
        }

        public void AddSpecialUpgradeIcon(SpecialUpgradeKind kind)
        {
            int count = allSpecialUpgradeIcons.Count;
            GameObject newSpecialUpgradeIcon = GameObjectUtil.Instantiate(specialUpgradePrefab, Vector3.zero, null);
            newSpecialUpgradeIcon.transform.SetParent(this.transform, false);
            // The icon's place comes from how many already exist. For example, the third icon sits
            // at basePosition plus two deltaPosition steps.
            newSpecialUpgradeIcon.transform.localPosition = basePosition + count * deltaPosition;
            newSpecialUpgradeIcon.GetComponent<Image>().sprite =  Singleton<GameData>.GetInstance().specialUpgradesInfo.FindSpecialUpgradeByKind(kind).sprite;
            allSpecialUpgradeIcons.Add(newSpecialUpgradeIcon);
        }

        public void CheckStatesOfIcons(int level)
        {
            foreach (GameObject icon in allSpecialUpgradeIcons)
            {
                icon.GetComponent<SpecialUpgradeIcon>().Inactive();
            }

            // Thresholds 20, 50, 100, 200, 400, 600, 800 and 1000 map to icons 0 to 7; for
            // example, level 150 activates the first three. Each reached threshold expects an icon
            // at that index.
            if (level >= 20)
            {
                allSpecialUpgradeIcons[0].GetComponent<SpecialUpgradeIcon>().Active();
            }
            if (level >= 50)
            {
                allSpecialUpgradeIcons[1].GetComponent<SpecialUpgradeIcon>().Active();
            }
            if (level >= 100)
            {
                allSpecialUpgradeIcons[2].GetComponent<SpecialUpgradeIcon>().Active();
            }
            if (level >= 200)
            {
                allSpecialUpgradeIcons[3].GetComponent<SpecialUpgradeIcon>().Active();
            }
            if (level >= 400)
            {
                allSpecialUpgradeIcons[4].GetComponent<SpecialUpgradeIcon>().Active();
            }
            if (level >= 600)
            {
                allSpecialUpgradeIcons[5].GetComponent<SpecialUpgradeIcon>().Active();
            }
            if (level >= 800)
            {
                allSpecialUpgradeIcons[6].GetComponent<SpecialUpgradeIcon>().Active();
            }
            if (level >= 1000)
            {
                allSpecialUpgradeIcons[7].GetComponent<SpecialUpgradeIcon>().Active();
            }
        }
    }
}
