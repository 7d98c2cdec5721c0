using System.Collections.Generic;
using UnityEngine;

namespace HeroStrike
{
    [CreateAssetMenu(fileName = "Skill", menuName = "HeroStrike/Skill", order = 5)]
    public class SkillInformation : ScriptableObject
    {
        public List<ItemSkill> items;
    }
}
