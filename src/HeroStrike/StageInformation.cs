/*
 * Asset holding base gold per normal monster and per boss, which GameController scales by stage.
 */
using UnityEngine;

namespace HeroStrike
{
    public partial class StageInformation : ScriptableObject
    {
        public float baseCoinFromNormalMonster = 45;
        public float baseCoinFromBoss = 100;
    }
}
