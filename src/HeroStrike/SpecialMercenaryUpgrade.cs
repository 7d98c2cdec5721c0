/*
 * Asset holding the special upgrade definitions from which mercenary level bonuses are looked up.
 */
using System.Collections.Generic;
using UnityEngine;

namespace HeroStrike
{
    public partial class SpecialMercenaryUpgrade : ScriptableObject
    {
        public List<SpecialUpgradeInfo> lists;
    }
}
