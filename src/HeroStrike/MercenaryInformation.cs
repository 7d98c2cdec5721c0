/*
 * Editor-created asset holding the list of mercenary entries, each describing a boat or a hero.
 */
using System.Collections.Generic;
using UnityEngine;

namespace HeroStrike
{
    [CreateAssetMenu(fileName = "MercenaryInfo", menuName = "HeroStrike/MercenaryInfo", order = 2)]
    public class MercenaryInformation : ScriptableObject
    {
        public List<MercenaryItem> items;
    }
}
