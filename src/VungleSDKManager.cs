/*
 * Drives the Vungle ad SDK with two placements from SDKData.placementsID: index 0 is handled as
 * the rewarded video and index 1 as the interstitial. Initial starts the SDK and loads the video.
 * The Play methods store a static callback, play only if the placement is available, and mute
 * audio through SDKController. The event handlers are subscribed in OnEnable and removed in
 * OnDisable. They reload placements when an ad starts or becomes unplayable, and when an ad
 * finishes they restore audio and call the stored callback.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class VungleSDKManager : MonoBehaviour, ISDKManager
{
    public void Initial()
    {
        SDKController.SDKLog("初始化","Vungle");
        Vungle.init(SDKData.VUNGLE_KEY_ANDROID, SDKData.placementsID);
        SDKController.SDKLog("加载vungle视频", "Vungle");
        Vungle.loadAd(SDKData.placementsID[0]);
    }



    public bool AdsVideoIsAvailable(int index = 0)
    {
        // The index selects the placement, so placementsID needs at least two entries because
        // interstitials use index 1.
        return Vungle.isAdvertAvailable(SDKData.placementsID[index]);
    }

    public static event Action<bool> _AdFinishedEvent;
    public void PlayVideoAds(Action<bool> callBack = null)
    {
        SDKController.SDKLog("调用播放视频", "Vungle");
        // Plain assignment replaces any earlier callback. If no ad is available, the callback
        // stays stored but this method neither plays nor calls it.
        _AdFinishedEvent = callBack;
        if (AdsVideoIsAvailable(0))
        {
            Vungle.playAd(SDKData.placementsID[0]);
            _Singleton<SDKController>.Instance.TempCloseAudio();

        }
    }

    public static event Action onInterCloseEvent;
    public void PlayInterAd(Action callBack = null)
    {
        SDKController.SDKLog("调用播放插屏", "Vungle");
        onInterCloseEvent = callBack;
        var options = new Dictionary<string, object>();
        options["orientation"] = true;
        if (AdsVideoIsAvailable(1))
        {
            Vungle.playAd(options, SDKData.placementsID[1]);
            _Singleton<SDKController>.Instance.TempCloseAudio();
        }
    }

    public void LoadInterAd()
    {
        SDKController.SDKLog("加载插屏", "Vungle");
        Vungle.loadAd(SDKData.placementsID[1]);
    }

    void OnEnable()
    {
        Vungle.onAdStartedEvent += onAdStartedEvent;
        Vungle.onAdFinishedEvent += onAdFinishedEvent;
        Vungle.adPlayableEvent += adPlayableEvent;
    }

    void OnDisable()
    {
        Vungle.onAdStartedEvent -= onAdStartedEvent;
        Vungle.onAdFinishedEvent -= onAdFinishedEvent;
        Vungle.adPlayableEvent -= adPlayableEvent;
    }


    void onAdStartedEvent(string placementID)
    {
        // Loading the next video as soon as one starts keeps a fresh ad queued for the following
        // call.
        if (placementID== SDKData.placementsID[0])
        {
            SDKController.SDKLog("加载vungle视频", "Vungle");
            Vungle.loadAd(SDKData.placementsID[0]);
        }
        SDKController.SDKLog("播放广告" + placementID, "Vungle");
    }

    void onAdFinishedEvent(string placementID, AdFinishedEventArgs arg)
    {
        if (placementID == SDKData.placementsID[0])
        {
            if (_AdFinishedEvent != null)
            {
                // Passes whether the view was completed, so the caller gets true only for a fully
                // watched video.
                _AdFinishedEvent(arg.IsCompletedView);
            }
        }
        else
        {
            // Any placement other than index 0 counts as the interstitial; it is reloaded before
            // the close callback runs.
            LoadInterAd();
            if (onInterCloseEvent != null)
            {
                onInterCloseEvent();
            }
        }
        // Restores audio after every finish, pairing with TempCloseAudio in both Play methods.
        _Singleton<SDKController>.Instance.RecoverAudio();
    }

    void adPlayableEvent(string placementID, bool playable)
    {
        if (placementID == SDKData.placementsID[0])
        {
            // Any playable-state change for the video also triggers an interstitial load, whether
            // or not the video is playable.
            LoadInterAd();
        }

        if (placementID== SDKData.placementsID[0]&&!playable)
        {
            SDKController.SDKLog("加载vungle视频", "Vungle");
            Vungle.loadAd(SDKData.placementsID[0]);
        }

        if (placementID == SDKData.placementsID[1] && !playable)
        {
            LoadInterAd();
        }

        SDKController.SDKLog("初始化回调"+placementID+"  "+playable, "Vungle");
    }
}
