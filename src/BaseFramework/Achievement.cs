/*
 * Serializable entry pairing an achievement name with its ID on one platform.
 */
using System;
using UnityEngine;

namespace BaseFramework
{
    [Serializable]
    public class Achievement
    {
        public string name;
        public string id;

        public AchievementPlatform platform;
    }
}
