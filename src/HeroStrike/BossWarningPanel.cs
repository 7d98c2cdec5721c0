/*
 * Shows a boss warning for two seconds. On enable it stops the game controller's coroutines and
 * switches the music to the warning clip. It then hides itself, raises GenerateNewLevel and
 * switches to the boss music. SetName fills in the boss name label.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using BaseFramework;

namespace HeroStrike{
public class BossWarningPanel : MonoBehaviour
{
	public GameObject nameText;

    void Awake()
    {
        // Overwrites any Inspector value of nameText with the child that has the name marker, or
        // null if there is no such child.
        AutoFindElementsByType();
    }

    void OnEnable()
    {
        GameController.controller.StopCoroutines();
        // If no warning clip is assigned, the current music keeps playing.
        if (Singleton<SoundGame>.GetInstance().bossWarning != null) {
            Singleton<SoundManager>.GetInstance().ChangeBgMusic(Singleton<SoundGame>.GetInstance().bossWarning);
        }

        StartCoroutine(WaitForDeactive());
    }

    public void SetName(string value) {
        nameText.GetComponent<Text>().text = value;
    }

    IEnumerator WaitForDeactive()
    {
    	// WaitForSeconds follows Time.timeScale, so the two seconds stretch if the game is slowed.
    	yield return new WaitForSeconds(2f);
    	// Close and deactive the panel
    	this.gameObject.SetActive(false);
    	// Then call to generate new level in the game controller
    	EventManager.TriggerEvent("GenerateNewLevel", null);
        // Set after the event fires; if no boss clip is assigned, the warning clip keeps playing.
        if (Singleton<SoundGame>.GetInstance().backgroundMusicBoss != null) {
            Singleton<SoundManager>.GetInstance().ChangeBgMusic(Singleton<SoundGame>.GetInstance().backgroundMusicBoss);
        }
    }

    private void AutoFindElementsByType() {
        nameText = GetElement(typeof(HeroStrikeUI_BossWarningPanel_BossNameText));
    }

    private GameObject GetElement(Type type) {
        if (this.transform.GetComponentInChildren(type, true) != null) 
            return this.transform.GetComponentInChildren(type, true).gameObject;
        else 
            return null;
    }
}
}
