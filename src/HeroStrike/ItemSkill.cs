/*
 * Serializable skill entry: name, buy price, base index with a per-level delta, sprite and
 * cooldown.
 */
using System;
using UnityEngine;

namespace HeroStrike {
    [Serializable]
    public class ItemSkill
    {
        public string name;
        public float buyPrice;
        public float baseIndex;
        public float deltaIndex;
        public Sprite sprite;
        public float cooldown;
    }
}
