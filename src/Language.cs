/*
 * Device facts the UI reads: the device model, the language code ("zh" or "en") and the
 * cross-promoted game's info that the iOS side fills in when PushInitIsOk.
 */
using System;
using UnityEngine;

[Serializable]
public class PushGameInfo
{
    public string trackName;
    public string description;
    public string gameId;
}

public class Language : MonoBehaviour
{
    public static Language language;
    public static Model model;
    public static bool PushInitIsOk;

    public string Lan;
    public Sprite PushGameIcon;
    public PushGameInfo PushGameInfos;

    void Awake()
    {
        language = this;
        Lan = Application.systemLanguage == SystemLanguage.English ? "en" : "zh";
    }
}
