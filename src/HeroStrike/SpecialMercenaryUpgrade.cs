using System.Collections.Generic;
using UnityEngine;

namespace HeroStrike
{
    [CreateAssetMenu(fileName = "SpecialUpgradeInfo", menuName = "HeroStrike/SpecialUpgradeInfo", order = 2)]
    public class SpecialMercenaryUpgrade : ScriptableObject
    {
        public List<SpecialUpgradeInfo> lists;

        public SpecialUpgradeInfo FindSpecialUpgradeByKind(SpecialUpgradeKind kind)
        {
            foreach (SpecialUpgradeInfo s in lists)
            {
                if (s.kind == kind)
                {
                    return s;
                }
            }
            return null;
        }
    }
}
