/*
 * Editor-created asset that wraps the serializable bullet tables so they can be assigned in the
 * inspector.
 */
using UnityEngine;

namespace HeroStrike
{
    [CreateAssetMenu(fileName = "BulletInfo", menuName = "HeroStrike/BulletInfo", order = 1)]
    public class BulletInformation : ScriptableObject
    {
        public AllBulletData allBulletData;
    }
}
