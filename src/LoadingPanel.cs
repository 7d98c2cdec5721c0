/*
 * After one real-time second, reads the target scene from the Menu_PlayButton on the child
 * "PlayButton" and raises PlayGame with that scene under the key "Name".
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using BaseFramework;


public class LoadingPanel : MonoBehaviour {

	void Start () {
		// Started by name, so it can also be stopped by name with StopCoroutine.
		StartCoroutine("startLoadAsy");
	}

    public IEnumerator startLoadAsy()
    {
        // Real time ignores Time.timeScale, so the wait stays one second even when the game is
        // paused.
        yield return new WaitForSecondsRealtime(1f);
		
		Menu_PlayButton playButton=transform.Find("PlayButton").GetComponent<Menu_PlayButton>();
		// Stays empty if the child has no Menu_PlayButton.
		string sceneName=string.Empty;
		if(playButton!=null){
			sceneName=playButton.LoadingScene;
		}
		
		EventInfo eventInfo=new EventInfo();
		eventInfo.eventString.Add("Name", sceneName);
		EventManager.TriggerEvent("PlayGame",eventInfo);
		
        yield return null;
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
