/*
 * The player's saved framework data: the best campaign cleared, and the reset that clears every
 * saved value.
 */
using UnityEngine;

namespace BaseFramework
{
	public class PlayerManager : Singleton<PlayerManager>
	{
		public int bestCampaign;

		protected override void Initialize()
		{
			bestCampaign = PlayerPrefs.GetInt("bestCampaign", 0);
		}

		public void ResetData()
		{
			PlayerPrefs.DeleteAll();
			bestCampaign = 0;
		}
	}
}
