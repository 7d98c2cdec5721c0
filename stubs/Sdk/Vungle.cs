// Stands in for the Vungle video-ad plug-in (the static Vungle class and its finished-event
// arguments) that VungleSDKManager drives. No ad network can be reached here, so the ads are blank:
// a placement of those given to init loads for a while and then is playable (adPlayableEvent true);
// playAd on a playable placement raises onAdStartedEvent, plays a blank ad for a while, then raises
// onAdFinishedEvent with a completed view, and the placement must be loaded again. Playing a
// placement that is not playable, or while an ad is playing, does nothing.
using System;
using System.Collections.Generic;
using UnityEngine;
using SdkStandIns;

public sealed class AdFinishedEventArgs
{
    /// <summary>True when the ad was watched to its end (the blank ad always is).</summary>
    public bool IsCompletedView { get; internal set; }
}

public static class Vungle
{
    public static event Action<string> onAdStartedEvent;
    public static event Action<string, AdFinishedEventArgs> onAdFinishedEvent;
    public static event Action<string, bool> adPlayableEvent;

    enum State { NotLoaded, Loading, Playable }

    static string appId;
    static readonly Dictionary<string, State> placements = new Dictionary<string, State>();
    static bool playing;

    public static void init(string appId, string[] placementIds)
    {
        Vungle.appId = appId;
        foreach (var id in placementIds)
        {
            if (!placements.ContainsKey(id))
                placements[id] = State.NotLoaded;
        }
        Debug.Log("[Vungle stand-in] init: app " + appId + ", placements " + string.Join(", ", placementIds));
    }

    public static void loadAd(string placement)
    {
        State state;
        if (string.IsNullOrEmpty(appId) || placement == null || !placements.TryGetValue(placement, out state))
        {
            Debug.LogWarning("[Vungle stand-in] loadAd: placement " + placement + " was not given to init");
            return;
        }
        if (state != State.NotLoaded)
            return;
        placements[placement] = State.Loading;
        SdkRunner.After(SdkRunner.LoadDelay, () =>
        {
            placements[placement] = State.Playable;
            Debug.Log("[Vungle stand-in] placement " + placement + " loaded");
            var handler = adPlayableEvent;
            if (handler != null)
                handler(placement, true);
        });
    }

    public static bool isAdvertAvailable(string placement)
    {
        State state;
        return placement != null && placements.TryGetValue(placement, out state) && state == State.Playable && !playing;
    }

    public static void playAd(string placement)
    {
        playAd(null, placement);
    }

    public static void playAd(Dictionary<string, object> options, string placement)
    {
        if (!isAdvertAvailable(placement))
        {
            Debug.Log("[Vungle stand-in] playAd: placement " + placement + " is not playable, nothing shown");
            return;
        }
        placements[placement] = State.NotLoaded;
        playing = true;
        string optionText = string.Empty;
        if (options != null)
        {
            foreach (var pair in options)
                optionText += " " + pair.Key + "=" + pair.Value;
        }
        Debug.Log("[Vungle stand-in] playing a blank ad on " + placement + " for " + SdkRunner.AdLength + " s" +
                  (optionText.Length > 0 ? " (options:" + optionText + ")" : ""));
        var startedHandler = onAdStartedEvent;
        if (startedHandler != null)
            startedHandler(placement);
        SdkRunner.After(SdkRunner.AdLength, () =>
        {
            playing = false;
            Debug.Log("[Vungle stand-in] ad on " + placement + " finished (completed view)");
            var finishedHandler = onAdFinishedEvent;
            if (finishedHandler != null)
                finishedHandler(placement, new AdFinishedEventArgs { IsCompletedView = true });
        });
    }
}
