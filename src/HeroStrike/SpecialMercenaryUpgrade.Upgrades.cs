/*
 * Lists the special mercenary upgrades: each raises a related index by a percent and carries
 * display text and an icon. Callers get an entry by its kind through a linear search.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace HeroStrike
{
    [System.Serializable]
    public class SpecialUpgradeInfo
    {
        public SpecialUpgradeKind kind;
        public RelatedIndex relatedIndex;
        public float percent;
        public string name;
        public string description;
        public Sprite sprite;
    }


    [CreateAssetMenu(fileName = "SpecialUpgradeInfo", menuName = "HeroStrike/SpecialUpgradeInfo", order = 3)]
    public partial class SpecialMercenaryUpgrade : ScriptableObject
    {
        public List<SpecialUpgradeInfo> specialUpgrades;


        /// <summary>
        /// Walks the list in order and returns the first entry whose kind matches, so a duplicated
        /// kind hides every later entry. Returns null when no entry matches or the list is empty.
        /// </summary>
        public SpecialUpgradeInfo FindSpecialUpgradeByKind(SpecialUpgradeKind kind)
        {
            foreach(var upgrade in specialUpgrades)
            {
                if(upgrade.kind == kind)
                {
                    return upgrade;
                }
            }

            return null;
        }
    }
}
