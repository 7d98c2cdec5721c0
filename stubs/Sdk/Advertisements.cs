// Stands in for the Unity Ads package (UnityEngine.Advertisements) that UnityAdsManager drives.
// No ad network can be reached here, so the ads are blank: after Initialize the game's placements
// load for a while and then are ready; Show plays a blank ad for a while and answers Finished
// through the result callback; a shown placement is not ready until it has loaded again, which it
// starts by itself once the ad ends, as the service refills its cache. Showing a placement that is
// not ready answers Failed.
using System;
using System.Collections.Generic;
using SdkStandIns;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        /// <summary>
        /// The placements the service holds for the game (set up on its dashboard, not in the
        /// project's code): "video", the default one, and "rewardedVideo".
        /// </summary>
        const string DefaultPlacement = "video";
        static readonly string[] Placements = { "video", "rewardedVideo" };

        static readonly HashSet<string> loading = new HashSet<string>();
        static readonly HashSet<string> ready = new HashSet<string>();
        static bool initialized;
        static bool showing;

        public static bool isSupported { get { return true; } }

        public static bool isInitialized { get { return initialized; } }

        public static bool isShowing { get { return showing; } }

        public static void Initialize(string gameId, bool testMode)
        {
            if (initialized)
                return;
            initialized = true;
            Debug.Log("[Unity Ads stand-in] initialize: game " + gameId + ", test mode " + testMode);
            foreach (var placement in Placements)
                Load(placement);
        }

        public static bool IsReady(string placementId)
        {
            return ready.Contains(placementId ?? DefaultPlacement);
        }

        public static void Show(string placementId, ShowOptions showOptions)
        {
            string placement = placementId ?? DefaultPlacement;
            Action<ShowResult> callback = showOptions != null ? showOptions.resultCallback : null;
            if (showing || !ready.Contains(placement))
            {
                Debug.Log("[Unity Ads stand-in] show: placement " + placement + " is not ready, answering Failed");
                SdkRunner.After(0f, () => { if (callback != null) callback(ShowResult.Failed); });
                return;
            }
            ready.Remove(placement);
            showing = true;
            Debug.Log("[Unity Ads stand-in] playing a blank ad on " + placement + " for " + SdkRunner.AdLength + " s");
            SdkRunner.After(SdkRunner.AdLength, () =>
            {
                showing = false;
                Debug.Log("[Unity Ads stand-in] ad on " + placement + " finished");
                Load(placement);
                if (callback != null)
                    callback(ShowResult.Finished);
            });
        }

        static void Load(string placement)
        {
            if (ready.Contains(placement) || !loading.Add(placement))
                return;
            SdkRunner.After(SdkRunner.LoadDelay, () =>
            {
                loading.Remove(placement);
                ready.Add(placement);
                Debug.Log("[Unity Ads stand-in] placement " + placement + " ready");
            });
        }
    }
}
