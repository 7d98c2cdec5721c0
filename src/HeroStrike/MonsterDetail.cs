/*
 * Serializable monster entries holding a name, an id and animator controllers; the rare variant
 * adds a preview image, and GameController uses a rare entry's first controller.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace HeroStrike
{
    [Serializable]
    public class MonsterDetails
    {
        /// <summary>
        /// name of monster in MonsterInformation.MonsterNames
        /// </summary>
        public string name;
        public int id;
        public List<RuntimeAnimatorController> listAnimatorController;
    }

    [Serializable]
    public class RareMonsterDetails : MonsterDetails
    {
        public Sprite previewImage;
    }
}
