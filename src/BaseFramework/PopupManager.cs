/*
 * Drives one shared yes/no dialog. ShowPopup displays text and remembers a command name with its
 * event data. Yes hides the dialog and fires that command as an event, while No only hides it.
 */
using UnityEngine;
using UnityEngine.UI;

namespace BaseFramework
{
	public class PopupManager : Singleton<PopupManager>
	{
		private string command;
		public GameObject popupText;
		public GameObject yesButton;
		public GameObject noButton;
		private EventInfo attachEventInfo;

		protected override void Initialize ()
		{
			// The dialog stays hidden until the first ShowPopup.
			gameObject.SetActive(false);
			yesButton.GetComponent<Button>().onClick.AddListener(()=>{OnYesButton();});
			noButton.GetComponent<Button>().onClick.AddListener(()=>{OnNoButton();});
		}

		public void ShowPopup(string text, string command, EventInfo eventInfo)
		{
			gameObject.SetActive(true);
			popupText.GetComponent<Text>().text = text;
			// Only one pending command is kept, so a second ShowPopup before an answer replaces
			// the first.
			this.command = command;
			attachEventInfo = eventInfo;
		}

		private void OnYesButton()
		{	
			gameObject.SetActive(false);
			EventManager.TriggerEvent(command, attachEventInfo);
		}

		private void OnNoButton()
		{
			gameObject.SetActive(false);
		}
	}
}
