/*
 * Editor-created asset holding the normal and rare monster lists, with linear lookups by name or
 * by id that return null when nothing matches.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace HeroStrike
{
    [CreateAssetMenu(fileName = "MonsterInfo", menuName = "HeroStrike/MonsterInfo", order = 8)]
    public class MonsterInformation : ScriptableObject
    {
        public List<MonsterDetails> listMonsters;
        public List<RareMonsterDetails> listRareMonsters;

        public MonsterDetails GetMonsterByName(string name)
        {
            foreach (MonsterDetails monster in listMonsters)
            {
                // string.Equals compares ordinally and is case-sensitive, and the first match in
                // list order wins.
                if (monster.name.Equals(name))
                {
                    return monster;
                }
            }
            return null;
        }

        /// <summary>
        /// Indexes the named monster's controller list by level; bosses pass no level and get the
        /// first controller.
        /// </summary>
        public RuntimeAnimatorController GetMonsterAnimator(string name, int level = 0)
        {
            MonsterDetails monster = GetMonsterByName(name);
            return monster.listAnimatorController[level];
        }

        public RareMonsterDetails GetRareMonsterByID(int id)
        {
            foreach (RareMonsterDetails monster in listRareMonsters)
            {
                if (monster.id == id)
                {
                    return monster;
                }
            }
            return null;
        }
    }
    
}
