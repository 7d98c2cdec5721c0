/*
 * Asset holding the achievement list. Both lookups scan the list in order and return the first
 * matching entry's ID, or null when nothing matches.
 */
using System.Collections.Generic;
using UnityEngine;
namespace BaseFramework
{
    [CreateAssetMenu(fileName = "AchievementData", menuName = "Achievement", order = 1)]
    public class AchievementData : ScriptableObject
    {
        public List<Achievement> listAchievements;

        public string GetAchievementIDByName(string name)
        {
            foreach (Achievement achievement in listAchievements)
            {
                if (name.Equals(achievement.name))
                    return achievement.id;
            }
            return null;
        }

        /// <summary>
        /// Only entries for the given platform are considered, so the same name can map to a
        /// different ID on each platform.
        /// </summary>
        public string GetAchievementIDByName(string name, AchievementPlatform platform)
        {
            foreach (Achievement achievement in listAchievements)
            {
                if (achievement.platform == platform && name.Equals(achievement.name))
                    return achievement.id;
            }
            return null;
        }
    }
}
