using System.Collections.Generic;
using UnityEngine;

namespace HeroStrike
{
    public partial class SkillInformation : ScriptableObject
    {
    }
}
