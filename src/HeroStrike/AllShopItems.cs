/*
 * Editor-created asset that keeps the shop's content in four separate lists: images, titles,
 * descriptions and costs.
 */
using System.Collections.Generic;
using UnityEngine;

namespace HeroStrike
{
    [CreateAssetMenu(fileName = "ShopItems", menuName = "HeroStrike/ShopItems", order = 6)]
    public class AllShopItems : ScriptableObject
    {
        public List<Sprite> itemImages;
        public List<string> itemTitles;
        public List<string> itemDescriptions;
        public List<float> itemCosts;
    }
}
