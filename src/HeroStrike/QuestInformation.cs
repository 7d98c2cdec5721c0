/*
 * Holds an editor-created asset that lists the game's quest entries.
 */
using System.Collections.Generic;
using UnityEngine;

namespace HeroStrike
{
    [CreateAssetMenu(fileName = "QuestInfo", menuName = "HeroStrike/QuestInfo", order = 6)]
    public class QuestInformation : ScriptableObject
    {
        public List <QuestItem> items;
    }

    [System.Serializable]
    public class QuestItem
    {
        /// <summary>
        /// 0 - Complete x stages
        /// 1 - Kill x monsters
        /// 2 - Click x times
        /// 3 - Defeat x bosses
        /// 4 - Collect x golds
        /// 5 - Reach level x
        /// 6 - Update a gun to level x
        /// 7 - Hire a(n) (elvish archer): Sprite x
        /// </summary>
        public string name;
        public List<float> levelChallenges;
        public List<Sprite> images;
        /// <summary>
        /// Rewards after left button completitions each x
        /// </summary>
        public List<float> rewards;
        
    }
}
