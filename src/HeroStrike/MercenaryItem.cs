using System;
using System.Collections.Generic;
using UnityEngine;

namespace HeroStrike {
    [Serializable]
    public class MercenaryItem
    {
        //Common thing for both boat and hero
        public string name;
        public MercenaryItemType type;
        public float hireCost;
        public Sprite sprite;

        [Header("Boat")]
        public ShipSize boatSize;
        public int capacity;

        [Header("Hero")]
        //Animation of hero and monsters when startup
        public RuntimeAnimatorController animatorController;
        //There are no real bullet, it just an image
        public Sprite bullet;
        //effect when shooting
        public GameObject explosion;
        public float upgradeCost;
        public float baseDamage;
        public float deltaDamage;
        //a seconds per attack
        public float secondsPerAttack;
        //that is bullet speed
        public float bulletSpeed;
        public int numLevel = 1000;

        //what are special upgrades
        public List<SpecialUpgradeKind> upgradeList;

        /// <summary>
        /// Calculate all value of indexes for setting to hero/boat at Hang of Mercenary
        /// </summary>
        /// <param name="level">current level of mercenary</param>
        /// <param name="currentDamage">current damage of mercenary (not mining)</param>
        /// <param name="currentSecondsPerAttack">current speed of mercenary</param>
        /// <param name="currentBulletSpeed">current bullet speed of mercenary</param>
        public void CalculateAllIndexes(int level, out float currentDamage,
            out float currentSecondsPerAttack, out float currentBulletSpeed)
        {
            float crtDamage = baseDamage + (level - 1) * deltaDamage;
            float crtSecondsPerAttack = secondsPerAttack;
            float crtBulletSpeed = bulletSpeed;

            //Percentage effect
            float addedDamagePercent = 0f;
            float addedASPercent = 0f;
            float addedBSPercent = 0f;

            //Special upgrades unlock at levels 20, 50, 100, 200, 400, 600, 800 and 1000

            if (level >= 20)
            {
                ActiveSpecialUpgrades(0, ref addedDamagePercent, ref addedASPercent, ref addedBSPercent);
            }
            if (level >= 50)
            {
                ActiveSpecialUpgrades(1, ref addedDamagePercent, ref addedASPercent, ref addedBSPercent); 
            }
            if (level >= 100)
            {
                ActiveSpecialUpgrades(2, ref addedDamagePercent, ref addedASPercent, ref addedBSPercent);
            }
            if (level >= 200)
            {
                ActiveSpecialUpgrades(3, ref addedDamagePercent, ref addedASPercent, ref addedBSPercent);
            }
            if (level >= 400)
            {
                ActiveSpecialUpgrades(4, ref addedDamagePercent, ref addedASPercent, ref addedBSPercent);
            }
            if (level >= 600)
            {
                ActiveSpecialUpgrades(5, ref addedDamagePercent, ref addedASPercent, ref addedBSPercent);
            }
            if (level >= 800)
            {
                ActiveSpecialUpgrades(6, ref addedDamagePercent, ref addedASPercent, ref addedBSPercent);
            }
            if (level >= 1000)
            {
                ActiveSpecialUpgrades(7, ref addedDamagePercent, ref addedASPercent, ref addedBSPercent);
            }

            currentDamage = crtDamage * (100f + addedDamagePercent) / 100f;
            currentSecondsPerAttack = crtSecondsPerAttack / ((100f + addedASPercent) / 100f);
            currentBulletSpeed = crtBulletSpeed * (100f + addedBSPercent) / 100f;
        }

        /// <summary>
        /// Calculate addedPercent about damage, AS or BulletSpeed
        /// </summary>
        /// <param name="upgradeID">ID of upgrade (out of 8 upgrades)</param>
        /// <param name="addedDamagePercent"></param>
        /// <param name="addedASPercent"></param>
        /// <param name="addedBSPercent"></param>
        private void ActiveSpecialUpgrades(int upgradeID, ref float addedDamagePercent, ref float addedASPercent, ref float addedBSPercent)
        {
            SpecialUpgradeKind kind = upgradeList[upgradeID];
            SpecialUpgradeInfo info = GameData.GetInstance().specialUpgradesInfo.FindSpecialUpgradeByKind(kind);
            if (info.relatedIndex == RelatedIndex.ATTACK_SPEED)
            {
                addedASPercent += info.percent;
            }
            else if (info.relatedIndex == RelatedIndex.BULLET_SPEED)
            {
                addedBSPercent += info.percent;
            }
            else if (info.relatedIndex == RelatedIndex.DAMAGE)
            {
                addedDamagePercent += info.percent;
            }
        }
    }
}
