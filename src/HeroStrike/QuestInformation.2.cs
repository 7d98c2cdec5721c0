/*
 * Holds an editor-created asset that lists the game's quest entries.
 */
using System.Collections.Generic;
using UnityEngine;

namespace HeroStrike
{
	[CreateAssetMenu(fileName = "QuestInfo", menuName = "HeroStrike/QuestInfo", order = 4)]
	public class QuestInformation : ScriptableObject
	{
		public List<QuestItem> items;
	}
}
