/*
 * Holds bullet data as plain serializable lists: sprites, plus each bullet's name, cost, base
 * damage and damage step, embedded in an editor asset.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace HeroStrike
{
    [Serializable]
    public class BulletDetails
    {
        public string name;
        public float cost;

        public float baseDamage;
        public float deltaDamage;
    }

    [Serializable]
    public class AllBulletData
    {
        public List<Sprite> bulletSprites;
        public List<BulletDetails> bulletData;
    }
}
