/*
 * Singleton holding references to the game's configuration assets; GameController reads stage coin
 * bases, skill indexes and monster lists through GetInstance().
 */
using UnityEngine;

namespace HeroStrike
{
    public class GameData : BaseFramework.Singleton<GameData>
    {
        public BulletInformation bulletInformation;
        public MercenaryInformation mercenaryInformation;
        public SpecialMercenaryUpgrade specialUpgradesInfo;
        public QuestInformation questInformation;
        public ShopInformation shopInformation;
        public SkillInformation skillInformation;
        public StageInformation stageInformation;
        
        public MonsterInformation monsterInformation;

        protected override void Initialize()
        {
        }
    }
}
