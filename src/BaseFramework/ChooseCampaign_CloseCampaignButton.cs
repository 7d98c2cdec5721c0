/*
 * Declares an empty MonoBehaviour; attaching it adds no fields or behaviour.
 */
using UnityEngine;
using UnityEngine.UI;

namespace BaseFramework{
	public class ChooseCampaign_CloseCampaignButton : MonoBehaviour {
	}
}
