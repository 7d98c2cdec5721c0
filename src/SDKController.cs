/*
 * Central entry point the game uses for ads, purchases, rating, sharing and music muting. Awake
 * creates one persistent GameObject per SDK manager, loads item data and initializes every SDK.
 * Three seconds later it reads remote parameters from DGParamManager into the public flags and
 * chance tables. Interstitial and rewarded-video requests check each network's readiness, pick at
 * random among the ready ones and ask the rest to reload. A recorded purchase stops interstitials
 * only.
 */
using BaseFramework;
using System;
using System.Collections.Generic;
using UnityEngine;

public class SDKController : _Singleton<SDKController>
{
    #region SDKs

    /// <summary>
    /// All of these are set in Awake, and every public method below dereferences them, so none may
    /// be called before Awake has run.
    /// </summary>
    VungleSDKManager _vungle;
    IAdMobSDKManager _admob;
    ShareSDKManager _share;
    UnityAdsManager _unityAds;
    IPurchasing _iap;
    IRateManager _rate;
    IGameCenter _gameCenter;
    public UmengSDKManager _umeng;

    #endregion

    #region 新接口

    /// <summary>
    /// GetAdsPlayChance overwrites these from remote parameters three seconds after Awake. Reads
    /// before then see the values the fields started with.
    /// </summary>
    public bool verifyMode;
    public bool shareMini;
    public bool showBanner;
    public int interCount;

    /// <summary>
    /// Filled from remote parameters, with -1 passed to GetParam_Int as the fallback for each
    /// network.
    /// </summary>
    Dictionary<VideoAdsType, int> videoChance;
    Dictionary<InterstialAdsType, int> interstitialChance;

    Dictionary<VideoAdsType, int> defaultVideoChance;
    Dictionary<InterstialAdsType, int> defaultInterstitialChance;
    #endregion

    /// <summary>
    /// ItemsData parses this during Awake, so it must already be assigned, for example in the
    /// Inspector, when the component wakes.
    /// </summary>
    public TextAsset itemDataText;

    #region 广告初始化

    /// <summary>
    /// True when either video network can play: Vungle queried with index 0, or the Unity Ads
    /// rewarded zone. IsVideo makes the same check.
    /// </summary>
    public bool videoIsReady
    {
        get
        {
            var vungle = _vungle.AdsVideoIsAvailable(0);
            var unity = _unityAds.IsReady(SDKData.UNITY_VIDEO_ZONEID);
            return vungle || unity;
        }
    }


    /// <summary>
    /// Ignores AlreadyPurchase, so it can be true even when ShowInterAds would return without
    /// showing anything.
    /// </summary>
    public bool interIsReady
    {
        get
        {
            var admob = _admob.InterAdsIsReady();
            var vungle = _vungle.AdsVideoIsAvailable(1);
            var unity = _unityAds.IsReady(SDKData.UNITY_INTER_ZONEID);
            return admob || vungle || unity;
        }
    }

    #endregion

    #region Initial

    void Awake()
    {
        GameObject vungleMangerObj = new GameObject("VungleSDKManager");
        vungleMangerObj.AddComponent<VungleSDKManager>();
        DontDestroyOnLoad(vungleMangerObj);
        _vungle = vungleMangerObj.GetComponent<VungleSDKManager>();

        GameObject admobMangerObj = new GameObject("AdmobSDKManager");
        admobMangerObj.AddComponent<AdMobSDKManagerAndroid>();
        DontDestroyOnLoad(admobMangerObj);
        _admob = admobMangerObj.GetComponent<AdMobSDKManagerAndroid>();

        GameObject unityAdsObj = new GameObject("UnityAdsManager");
        unityAdsObj.AddComponent<UnityAdsManager>();
        DontDestroyOnLoad(unityAdsObj);
        _unityAds = unityAdsObj.GetComponent<UnityAdsManager>();

        GameObject shareSDKObj = new GameObject("ShareSDKManager");
        DontDestroyOnLoad(shareSDKObj);
        _share = shareSDKObj.AddComponent<ShareSDKManager>();
        // The ShareSDK plugin component sits on the same object and is handed to ShareSDKManager
        // through ssdk before Initial calls its Initial.
        _share.ssdk = shareSDKObj.AddComponent<cn.sharesdk.unity3d.ShareSDK>();

        GameObject umengSDKObj = new GameObject("UmengSDKManager");
        _umeng = umengSDKObj.AddComponent<UmengSDKManager>();
        DontDestroyOnLoad(umengSDKObj);

        GameObject purchaseObj = new GameObject("IAPPurchasing");
        _iap = purchaseObj.AddComponent<IAPPurchasingAndroid>();
        DontDestroyOnLoad(purchaseObj);

        GameObject rateObj = new GameObject("RateManager");
        _rate = rateObj.AddComponent<RateManagerAndroid>();
        DontDestroyOnLoad(rateObj);

        Initial();

        InitDefaultChance();

        // Invoke finds the method by its name string. Renaming GetAdsPlayChance without updating
        // this string stops remote parameters loading, with no compile error.
        Invoke("GetAdsPlayChance", 3);
    }
    public bool IsVideo()
    {
        var vungle = _vungle.AdsVideoIsAvailable(0);
        var unity = _unityAds.IsReady(SDKData.UNITY_VIDEO_ZONEID);

        if (vungle || unity)
        {
            return true;
        }
        return false;
    }

    public void GetShowType()
    {

    }

    void InitDefaultChance()
    {
        //设置默认值
        defaultVideoChance = new Dictionary<VideoAdsType, int>();
        defaultVideoChance.Add(VideoAdsType.UnityAds, 1);
        defaultVideoChance.Add(VideoAdsType.Vungle, 1);

        defaultInterstitialChance = new Dictionary<InterstialAdsType, int>();
        defaultInterstitialChance.Add(InterstialAdsType.Admob, 1);
        defaultInterstitialChance.Add(InterstialAdsType.UnityAds, 1);
        defaultInterstitialChance.Add(InterstialAdsType.Vungle, 1);
    }

    void GetAdsPlayChance()
    {
        // Each flag is true only when its parameter equals exactly 1. A value of -1, 0 or any
        // other number gives false.
        verifyMode = (_Singleton<DGParamManager>.Instance.GetParam_Int(DGParamsType.VerifyMode, -1) == 1);
        shareMini = (_Singleton<DGParamManager>.Instance.GetParam_Int(DGParamsType.MiniProgram, -1) == 1);
        showBanner = (_Singleton<DGParamManager>.Instance.GetParam_Int(DGParamsType.ShowBanner, -1) == 1);
        interCount = _Singleton<DGParamManager>.Instance.GetParam_Int(DGParamsType.InterCount, -1);



        //视频
        videoChance = new Dictionary<VideoAdsType, int>();
        videoChance.Add(VideoAdsType.UnityAds, _Singleton<DGParamManager>.Instance.GetParam_Int(DGParamsType.Video_UnityAds, -1));
        videoChance.Add(VideoAdsType.Vungle, _Singleton<DGParamManager>.Instance.GetParam_Int(DGParamsType.Video_Vungle, -1));

        //插屏
        interstitialChance = new Dictionary<InterstialAdsType, int>();

        interstitialChance.Add(InterstialAdsType.UnityAds, _Singleton<DGParamManager>.Instance.GetParam_Int(DGParamsType.Inter_UnityAds, -1));
        interstitialChance.Add(InterstialAdsType.Admob, _Singleton<DGParamManager>.Instance.GetParam_Int(DGParamsType.Inter_Admob, -1));
        interstitialChance.Add(InterstialAdsType.Vungle, _Singleton<DGParamManager>.Instance.GetParam_Int(DGParamsType.Inter_Vungle, -1));



        // The test switch overrides only the banner flag and interCount, after the remote values
        // are read. The chance tables keep their remote values.
        if (TestManager.SKIP_ADS)
        {
            showBanner = false;
            interCount = 0;
        }
    }

    void Initial()
    {
        // Item data must load first, because the purchase manager's Initial builds its product
        // list from ItemsData.itemsInfo.
        ItemsData.Initial();
        _vungle.Initial();
        _admob.Initial();
        _unityAds.Initial();
        _umeng.Initial();
        _iap.Initial();
        _rate.Initial();
        _share.Initial();
    }

    public int GetDisplayType()
    {
        return 0;
    }
    #endregion

    #region 调用接口

    public void ShowRate(Action<bool> callBack)
    {
        _rate.Rate(callBack);
    }

    /// <summary>
    /// When both networks are ready, one is chosen by coin flip. Otherwise each branch runs on its
    /// own, showing a ready network and re-initializing an unready one. With neither ready, both
    /// re-initialize and callback is never called.
    /// </summary>
    public void ShowVideoAds(Action<bool> callback, bool showTips = false)
    {
        var vungle = _vungle.AdsVideoIsAvailable(0);
        var unity = _unityAds.IsReady(SDKData.UNITY_VIDEO_ZONEID);

        if (vungle && unity)
        {
            // The integer overload of Random.Range excludes its maximum, so r is 0 or 1 with equal
            // odds.
            int r = UnityEngine.Random.Range(0, 2);
            if (r == 0)
            {
                _vungle.PlayVideoAds(callback);
                SDKController.SDKLog("显示广告", "Vungle");
            }
            else if (r == 1)
            {
                _unityAds.ShowVideoAds(callback);
                SDKController.SDKLog("显示广告", "UnityAds");
            }
        }
        else
        {
            if (vungle)
            {
                _vungle.PlayVideoAds(callback);
                SDKController.SDKLog("显示广告", "Vungle");
            }
            else
            {
                _vungle.Initial();
            }

            if (unity)
            {
                _unityAds.ShowVideoAds(callback);
                SDKController.SDKLog("显示广告", "UnityAds");
            }
            else
            {
                _unityAds.Initial();
            }
        }
    }

    /// <summary>
    /// Returns the rate manager's answer, and the call also adds one to today's prompt count
    /// there.
    /// </summary>
    public bool NeedToShowRate()
    {
        return _rate.NeedToShowRate();
    }

    public void ShowRateOrInterAd()
    {
        // Unless the player has already rated, this check also adds to today's prompt count,
        // whichever branch follows.
        if (_rate.NeedToShowRate())
        {
            _rate.Rate((bool succrss) =>
            {
            });
        }
        else
        {
            ShowInterAds(null);
        }
    }

    /// <summary>
    /// 展示插屏广告（整体插屏随机展示一方的插屏广告，没有则不展示）
    /// </summary>
    public void ShowInterAds(Action callBack = null)
    {
        // Every purchase that ProcessPurchase accepts sets this flag, whatever the item. callBack
        // is not invoked on this early return or when no network is ready.
        if (_iap.AlreadyPurchase)
        {
            SDKLog("购买去除广告", string.Empty);
            return;
        }

        var admob = _admob.InterAdsIsReady();
        var vungle = _vungle.AdsVideoIsAvailable(1);
        var unity = _unityAds.IsReady(SDKData.UNITY_INTER_ZONEID);

        SDKLog("插屏广告加载情况 :" + admob + "   " + vungle + "   " + unity, string.Empty);

        // Codes are 1 for AdMob, 2 for Vungle and 3 for Unity Ads, and only networks ready right
        // now are listed.
        List<int> interList = new List<int>();

        if (admob)
        {
            interList.Add(1);
        }
        else
        {
            // Networks that are not ready are asked to reload (Unity Ads through Initial), so they
            // may be ready on a later call. This call never waits for them.
            _admob.LoadInterAd();
        }

        if (vungle)
        {
            interList.Add(2);
        }
        else
        {
            _vungle.LoadInterAd();
        }

        if (unity)
        {
            interList.Add(3);
        }
        else
        {
            _unityAds.Initial();
        }

        if (interList.Count == 0)
        {
            SDKLog("无可用插屏广告", string.Empty);
            return;
        }

        // Example: with AdMob and Unity Ads ready, interList is [1, 3]. Range(0, 2) yields index 0
        // or 1, so each network shows with probability one half.
        int random = interList[UnityEngine.Random.Range(0, interList.Count)];
        SDKLog("显示插屏:" + random, string.Empty);

        if (random == 1)
        {
            _admob.ShowAd_Inter(callBack);
        }
        else if (random == 2)
        {
            _vungle.PlayInterAd(callBack);
        }
        else if (random == 3)
        {
            _unityAds.ShowInterAds(callBack);
        }
    }

    /// <summary>
    /// Goes straight to AdMob. Neither showBanner nor AlreadyPurchase is checked here, so the
    /// caller decides.
    /// </summary>
    public void ShowBannerAd()
    {
        _admob.ShowAd_Banner();
    }

    public void HideBannerAd()
    {
        _admob.CloseAd_Banner();
    }



    /// <summary>
    /// 内购，外部传入ItemID即包名
    /// </summary>
    /// <param name="itemID">包名</param>
    public void PurchaseItem(ItemName itemName, Action<bool> callBack)
    {
        // Throws KeyNotFoundException when itemName had no entry in the XML. A later purchase call
        // replaces the callback held by the IAP manager.
        string itemID = ItemsData.itemsInfo[itemName].itemID;
        _iap.OnPurchaseItem(itemID, callBack);
    }

    /// <summary>
    /// 分享
    /// </summary>
    public void Share(Action<bool> callBack)
    {
        _share.Share(callBack);
    }


    /// <summary>
    /// 屏蔽了GameCenter
    /// </summary>
    public void ShowLeaderBoard()
    {
    }

    /// <summary>
    /// 屏蔽了GameCenter
    /// </summary>
    public void ReportScore(string leaderBoardID, long score, Action<bool> callBack)
    {
    }
    #endregion

    #region 测试调用

    /// <summary>
    /// These test calls skip the readiness and purchase checks and reach each network directly.
    /// </summary>
    public void ShowInterAd_UnityAds()
    {
        _unityAds.ShowInterAds();
    }

    public void ShowInterAd_Admob()
    {
        _admob.ShowAd_Inter();
    }

    public void ShowInterAd_Vungle()
    {
        _vungle.PlayInterAd();
    }

    public void ShowVideoAd_Vungle()
    {
        _vungle.PlayVideoAds();
    }

    public void ShowVideoAd_UnityAds()
    {
        _unityAds.ShowVideoAds();
    }

    #endregion

    #region Tools

    public static void SDKLog(string message, string label = "")
    {
        if (SDKData.USE_SDK_LOG)
        {
            // The label is wrapped in 【】 only when it is non-empty, then the local time is
            // appended. For example, SDKLog("ok", "IAP") logs "-----SDK LOG-----: 【IAP】ok"
            // followed by the time.
            if (label != string.Empty) label = "【" + label + "】";
            Debug.Log("-----SDK LOG-----: " + label + message + "   " + System.DateTime.Now);
        }
    }



    /// <summary>
    /// Mutes only SoundManager's musicSource. RecoverAudio unmutes it unconditionally, even if it
    /// was already muted before TempCloseAudio.
    /// </summary>
    public void TempCloseAudio()
    {
        Singleton<SoundManager>.GetInstance().musicSource.mute = true;
    }

    public void RecoverAudio()
    {
        Singleton<SoundManager>.GetInstance().musicSource.mute = false;
    }

    #endregion




}
