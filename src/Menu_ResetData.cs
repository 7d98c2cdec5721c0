/*
 * A button that asks for confirmation before resetting data. The click opens PopupManager's dialog
 * with the command "ResetData", and Yes reaches ResetData, which flags the reset and fires
 * PlayGame with the Name "Loading".
 */
using UnityEngine;
using UnityEngine.UI;
using BaseFramework;
using HeroStrike;

public class Menu_ResetData : MonoBehaviour {
	// Use this for initialization
	void Start () {	
		Singleton<PopupManager>.GetInstance();
		this.GetComponent<Button>().onClick.AddListener(()=>{OnClickButton();});
		// The name must match the command passed to ShowPopup, so the dialog's Yes reaches
		// ResetData.
		EventManager.StartListening("ResetData", ResetData);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnClickButton()
	{
		Singleton<PopupManager>.GetInstance().ShowPopup(XLocalization.Get("Reset all data?"), "ResetData", null);
	}

	void ResetData(EventInfo info)
	{
		// The flag is set before PlayGame fires, so it is already raised when that event is
		// handled.
		Singleton<MyPlayerManager>.GetInstance().GameIsWillReset = true;
		EventInfo eventInfo = new EventInfo();
		eventInfo.eventString.Add("Name", "Loading");
		EventManager.TriggerEvent("PlayGame", eventInfo);
	}
}
