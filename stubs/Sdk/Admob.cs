// Stands in for the admob plug-in (AdMob banners and interstitials) that AdMobSDKManagerAndroid
// drives. No ad network can be reached here, so the ads are blank: an interstitial that is asked
// for loads for a while and then is ready (onAdLoaded); showing it plays a blank ad for a while
// (onAdOpened, then onAdClosed) and uses it up, so it must be loaded again; showing when none is
// ready shows nothing. A banner that is shown loads for a while and then reports onAdLoaded.
using System;
using UnityEngine;
using SdkStandIns;

namespace admob
{
    /// <summary>The event names raised through the event handlers.</summary>
    public static class AdmobEvent
    {
        public const string onAdLoaded = "onAdLoaded";
        public const string onAdOpened = "onAdOpened";
        public const string onAdClosed = "onAdClosed";
    }

    public static class AdPosition
    {
        public const int TOP_CENTER = 1;
    }

    public sealed class AdSize
    {
        public static readonly AdSize Banner = new AdSize("Banner 320x50");

        readonly string description;

        AdSize(string description) { this.description = description; }

        public override string ToString() { return description; }
    }

    public sealed class Admob
    {
        static Admob instance;

        public static Admob Instance()
        {
            if (instance == null)
                instance = new Admob();
            return instance;
        }

        public event Action<string, string> interstitialEventHandler;
        public event Action<string, string> bannerEventHandler;

        string bannerId;
        string interstitialId;

        bool interstitialLoading;
        bool interstitialReady;
        bool interstitialShowing;

        Admob() { }

        public void initAdmob(string bannerId, string interstitialId)
        {
            if (bannerId == this.bannerId && interstitialId == this.interstitialId)
                return;
            this.bannerId = bannerId;
            this.interstitialId = interstitialId;
            Debug.Log("[admob stand-in] init: banner unit " + bannerId + ", interstitial unit " + interstitialId);
        }

        public void loadInterstitial()
        {
            if (interstitialReady || interstitialLoading)
                return;
            interstitialLoading = true;
            string unit = interstitialId;
            SdkRunner.After(SdkRunner.LoadDelay, () =>
            {
                interstitialLoading = false;
                interstitialReady = true;
                Debug.Log("[admob stand-in] interstitial loaded (" + unit + ")");
                Raise(interstitialEventHandler, AdmobEvent.onAdLoaded, "");
            });
        }

        public bool isInterstitialReady()
        {
            return interstitialReady;
        }

        public void showInterstitial()
        {
            if (!interstitialReady || interstitialShowing)
            {
                Debug.Log("[admob stand-in] showInterstitial: no interstitial ready, nothing shown");
                return;
            }
            interstitialReady = false;
            interstitialShowing = true;
            Debug.Log("[admob stand-in] playing a blank interstitial for " + SdkRunner.AdLength + " s");
            Raise(interstitialEventHandler, AdmobEvent.onAdOpened, "");
            SdkRunner.After(SdkRunner.AdLength, () =>
            {
                interstitialShowing = false;
                Debug.Log("[admob stand-in] interstitial closed");
                Raise(interstitialEventHandler, AdmobEvent.onAdClosed, "");
            });
        }

        public void showBannerRelative(AdSize size, int position, int marginY, string name)
        {
            Debug.Log("[admob stand-in] showing blank banner " + name + " (" + size + ", position " + position + ", marginY " + marginY + ", unit " + bannerId + ")");
            SdkRunner.After(SdkRunner.LoadDelay, () => Raise(bannerEventHandler, AdmobEvent.onAdLoaded, ""));
        }

        public void removeBanner(string name)
        {
            Debug.Log("[admob stand-in] banner " + name + " removed");
        }

        static void Raise(Action<string, string> handler, string eventName, string msg)
        {
            if (handler != null)
                handler(eventName, msg);
        }
    }
}
