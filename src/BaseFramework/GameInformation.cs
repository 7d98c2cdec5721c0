/*
 * The game's settings asset: the UI colour, the campaign count and the chosen campaign.
 */
using UnityEngine;

namespace BaseFramework
{
	[CreateAssetMenu(fileName = "GameInformation", menuName = "BaseFramework/GameInformation", order = 1)]
	public class GameInformation : ScriptableObject
	{
		public Color mainColorUI;
		public bool unlockAllCampaigns;
		public int currentCampaign;
		public int numberCampaign;
	}
}
