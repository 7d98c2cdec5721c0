/*
 * Wraps the admob plugin for AdMob banners and interstitials behind IAdMobSDKManager. Initial runs
 * LoadInterAd only once per process. That call gets the plugin instance, initializes it with the
 * unit ids from SDKData, subscribes the event handlers and requests an interstitial. Every other
 * method uses ad, so Initial or LoadInterAd has to run first. Banner readiness comes only from
 * plugin events.
 */
using UnityEngine;
using admob;

public class AdMobSDKManagerAndroid : MonoBehaviour, IAdMobSDKManager
{
    private Admob ad;

    /// <summary>
    /// Static, so one flag covers every instance for the life of the process.
    /// </summary>
    private static bool alreadyInitial = false;

    private bool bannerIsLoaded = false;

    public event System.Action<bool> onInterCloseEvent;

    /// <summary>
    /// The callback of the last ShowAd_Inter, called when its interstitial closes.
    /// </summary>
    private System.Action _InterClosedEvent;

    #region IInterAdsHandler

    public bool InterAdsIsReady()
    {
        return ad.isInterstitialReady();
    }

    #endregion


    public void Initial()
    {
        SDKController.SDKLog("初始化", "Admob");
        if (!alreadyInitial)
        {
            LoadInterAd();
            alreadyInitial = true;
        }
    }

    public void LoadInterAd()
    {
        ad = Admob.Instance();
        ad.initAdmob(SDKData.ADMOB_BANNER_KEY, SDKData.ADMOB_INTER_KEY);

        // SDKController calls this whenever no interstitial is ready, so the handlers are
        // taken off before they are subscribed: each plugin event reaches them once.
        ad.interstitialEventHandler -= onInterstitialEvent;
        ad.interstitialEventHandler += onInterstitialEvent;
        ad.bannerEventHandler -= onBannerEvent;
        ad.bannerEventHandler += onBannerEvent;

        ad.loadInterstitial();
    }

    public bool BannerAdsIsReady()
    {
        return bannerIsLoaded;
    }

    public void ShowAd_Banner()
    {
        SDKController.SDKLog("调用显示Banner", "Admob");
        ad.showBannerRelative(AdSize.Banner, AdPosition.TOP_CENTER, 0, "defaultBanner");
    }

    public void ShowAd_Inter(System.Action callback = null)
    {
        SDKController.SDKLog("调用显示插屏", "Admob");
        _InterClosedEvent = callback;
        if (ad.isInterstitialReady())
        {
            SDKController.SDKLog("显示插屏", "Admob");
            ad.showInterstitial();
        }
        else
        {
            SDKController.SDKLog("加载插屏", "Admob");
            ad.loadInterstitial();
            ad.showInterstitial();
        }
    }

    public void CloseAd_Banner()
    {
        ad.removeBanner("defaultBanner");
    }

    #region AdmobEvent
    void onInterstitialEvent(string eventName, string msg)
    {
        SDKController.SDKLog("插屏 " + eventName + " " + msg, "Admob");
        if (eventName == AdmobEvent.onAdClosed)
        {
            if (_InterClosedEvent != null)
            {
                _InterClosedEvent();
            }
            if (onInterCloseEvent != null)
            {
                onInterCloseEvent(true);
            }
        }
    }

    void onBannerEvent(string eventName, string msg)
    {
        SDKController.SDKLog("Banner " + eventName + " " + msg, "Admob");
        // Only onAdLoaded marks the banner ready, and any other banner event clears the flag.
        if (eventName == AdmobEvent.onAdLoaded)
        {
            bannerIsLoaded = true;
        }
        else
        {
            bannerIsLoaded = false;
        }
    }

    #endregion


}
