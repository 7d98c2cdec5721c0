/*
 * Decides when to offer the rate-us prompt and opens it through an Android Java class. The rated
 * flag and a per-day check counter live in PlayerPrefs, so both survive restarts. Rate stores a
 * callback, which OnRateFinished fires before setting the rated flag.
 */
using UnityEngine;
using System;

public class RateManagerAndroid : MonoBehaviour, IRateManager
{
    public bool AlreadyRate
    {
        set
        {
            if (value == true)
            {
                PlayerPrefs.SetInt("ZSAlreadyRate", 1);
            }
            else
            {
                PlayerPrefs.SetInt("ZSAlreadyRate", 0);
            }
        }
        get
        {
            return PlayerPrefs.GetInt("ZSAlreadyRate", 0) == 1 ? true : false;
        }
    }

    public event System.Action<bool> onRateEvent;

    #region IRateManager

    public void Initial()
    {
    }

    public bool NeedToShowRate()
    {
        if (AlreadyRate == true)
        {
            return false;
        }

        int daliyTimes;
        DateTime now = DateTime.Today;
        // The key is "ShowRateTimes" plus the string form of today's date, so each day starts a
        // fresh count at 0.
        daliyTimes = PlayerPrefs.GetInt("ShowRateTimes" + now, 0);

        // The check itself counts as a showing. With a limit of 2, the first two calls of a day
        // see counts 0 and 1 and return true, and the third sees 2 and returns false.
        OnShowRate();

        if (daliyTimes < SDKData.SHOW_RATE_TIME_EVERYDAY)
        {
            return true;
        }
        return false;
    }

    public void OnShowRate()
    {
        int daliyTimes;
        DateTime now = DateTime.Today;
        daliyTimes = PlayerPrefs.GetInt("ShowRateTimes" + now, 0);
        PlayerPrefs.SetInt("ShowRateTimes" + now, daliyTimes + 1);
    }

    public void Rate(Action<bool> callback)
    {
        // Only one callback is held, so a second Rate call replaces the first.
        onRateEvent = callback;

        using (AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        using (AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
        using (AndroidJavaObject rateUs = new AndroidJavaObject("com.zalvinia.rateus.JavaRateus"))
        {
            rateUs.CallStatic("app_launched", activity);
        }
    }

    public void OnRateFinished(string str)
    {
        if (onRateEvent != null)
        {
            onRateEvent(true);

        }
        AlreadyRate = true;
    }
    #endregion
}
