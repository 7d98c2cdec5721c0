using UnityEngine;

namespace HeroStrike
{
    [CreateAssetMenu(fileName = "StageInformation", menuName = "HeroStrike/StageInformation", order = 7)]
    public class StageInformation : ScriptableObject
    {
        public float baseCoinFromNormalMonster = 45;
        public float baseCoinFromBoss = 100;
    }
}
