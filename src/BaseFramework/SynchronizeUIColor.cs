/*
 * Paints this object's Text and Image, whichever exist, with the game's main UI colour once at
 * start, skipping any that are missing.
 */
using UnityEngine;
using UnityEngine.UI;

namespace BaseFramework{
	public class SynchronizeUIColor : MonoBehaviour {
		private Text text;
		private Image image;

		/// <summary>
		/// Lookups happen in Awake, so they are ready before Start uses them.
		/// </summary>
		void Awake () {
			text = GetComponent<Text>();
			image = GetComponent<Image>();
		}

		void Start()
		{
			if (text != null)
			{
				text.color = Singleton<GameManager>.GetInstance().gameInformation.mainColorUI;
			}
			if (image != null)
			{
				image.color = Singleton<GameManager>.GetInstance().gameInformation.mainColorUI;
			}
		}
	}
}
