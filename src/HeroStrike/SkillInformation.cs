/*
 * Defines the skills shown to the player and collects them in one editor-created asset. Each skill
 * has a base cost, a base index that grows by a delta, and a cooldown.
 */
using System.Collections.Generic;
using UnityEngine;

namespace HeroStrike
{
	[System.Serializable]
	public class SkillItem
	{
		public string name;
		public float baseCost;
		public string description;
		public float baseIndex;
		public float deltaIndex;
		public string indexUnit;
		public Sprite sprite;
        public float cooldown;
	}


	[CreateAssetMenu(fileName = "SkillInfo", menuName = "HeroStrike/SkillInfo", order = 5)]
	public class SkillInformation : ScriptableObject
	{
		public List<SkillItem> items;
	}
}
