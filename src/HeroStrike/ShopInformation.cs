/*
 * Defines the goods sold in the shop, each with its price, icon, purchase type and the quantity
 * granted, collected in one editor-created asset.
 */
using System.Collections.Generic;
using UnityEngine;

namespace HeroStrike
{
    [System.Serializable]
    public class ShopItem
    {
        public string name;
        public ItemKind itemKind;
        public Sprite image;
        public float cost;
        public string description;
        public BuyType buyType;
        public float quantity;
    }


    [CreateAssetMenu(fileName = "ShopInfo", menuName = "HeroStrike/ShopInfo", order = 5)]
    public class ShopInformation : ScriptableObject
    {
        public List<ShopItem> items;
    }
}
