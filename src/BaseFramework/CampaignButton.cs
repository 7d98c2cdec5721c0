/*
 * Makes a button enter the campaign numbered by id. A click plays the click sound, stores id as
 * the current campaign and fires EnterMap, but only if that campaign is open.
 */
using UnityEngine;
using UnityEngine.UI;
using BaseFramework;

namespace BaseFramework
{
	public class CampaignButton : MonoBehaviour
	{
		public int id;

		// Use this for initialization
		void Start ()
		{
			this.GetComponent<Button>().onClick.AddListener(()=>{OnEnterGame();});
		}

		void OnEnterGame()
		{
			if (Singleton<GameManager>.GetInstance().gameInformation.unlockAllCampaigns == true)
			{
				EnterGame();
				return;
			}
			// Open means id is at most bestCampaign + 1, so bestCampaign 3 admits ids up to 4 and
			// ignores 5.
			if (id <= Singleton<PlayerManager>.GetInstance().bestCampaign + 1)
				EnterGame();
		}

		void EnterGame()
		{
			Singleton<SoundManager>.GetInstance().PlayClickSound();
			Singleton<GameManager>.GetInstance().gameInformation.currentCampaign = id;
			EventManager.TriggerEvent("EnterMap", null);
		}
	}
}
