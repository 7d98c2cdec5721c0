using UnityEngine;
using UnityEngine.Advertisements;
using System;

public class UnityAdsManager : MonoBehaviour, ISDKManager
{
    public bool enableTestMode;
    public bool showInfoLogs, showDebugLogs;
    public bool showWarningLogs = true;
    public bool showErrorLogs = true;

    public void Initial()
    {
        string id = null;
        #if UNITY_ANDROID
            id = SDKData.UNITY_KEY_ANDROID;
        #endif

        if (!Advertisement.isSupported)
        {
            Debug.LogWarning("Unity Ads is not supported on the current runtime platform.");
        }
        else if (Advertisement.isInitialized)
        {
            Debug.LogWarning("Unity Ads is already initialized.");
        }
        else if (string.IsNullOrEmpty(id))
        {
            Debug.LogError("The game ID value is not set. A valid game ID is required to initialize Unity Ads.");
        }
        else
        {
            if (enableTestMode && !Debug.isDebugBuild)
            {
                Debug.LogWarning("Development Build must be enabled in Build Settings to enable test mode for Unity Ads.");
            }
            var enableTestModeState = Debug.isDebugBuild && enableTestMode;
            Debug.Log(string.Format("Precheck done. Initializing Unity Ads for game ID {0} with test mode {1}...",
                id, enableTestModeState ? "enabled" : "disabled"));
            
            
            SDKController.SDKLog("初始化","UnityAds");
            Advertisement.Initialize(id, enableTestModeState);
        }
    }

    public static bool isShowing { get { return Advertisement.isShowing; } }
    public static bool isSupported { get { return Advertisement.isSupported; } }
    public static bool isInitialized{ get { return Advertisement.isInitialized; } }


    public bool IsReady()
    {
        return IsReady(null);
    }

    public bool IsReady(string zoneID)
    {
        if (string.IsNullOrEmpty(zoneID))
            zoneID = null;

        return Advertisement.IsReady(zoneID);
    }


    public static event Action<bool> _AdFinishedEvent;
    public void ShowVideoAds(Action<bool> callBack = null)
    {
        SDKController.SDKLog("调用显示视频广告", "UnityAds");
        _AdFinishedEvent = callBack;
        string zone = SDKData.UNITY_VIDEO_ZONEID;
        if (Advertisement.IsReady(zone))
        {
            SDKController.SDKLog("显示广告:成功"+zone, "UnityAds");
            var options = new ShowOptions { resultCallback = VideoAdsShowResultHandler };
            Advertisement.Show(zone, options);
            _Singleton<SDKController>.Instance.TempCloseAudio();
        }

    }

    public static event Action onInterCloseEvent;

    public void ShowInterAds(Action callBack = null)
    {
        SDKController.SDKLog("调用显示插屏广告", "UnityAds");
        onInterCloseEvent = callBack;
        string zone = SDKData.UNITY_INTER_ZONEID;
        if (Advertisement.IsReady(zone))
        {
            SDKController.SDKLog("显示广告:成功" + zone, "UnityAds");
            var options = new ShowOptions { resultCallback = InterAdsShowResultHandler };
            Advertisement.Show(zone, options);
            _Singleton<SDKController>.Instance.TempCloseAudio();
        }
    }

    private static void VideoAdsShowResultHandler(ShowResult result)
    {
        SDKController.SDKLog("显示广告回调"+result.ToString(), "UnityAds");
        _Singleton<SDKController>.Instance.RecoverAudio();
        switch (result)
        {
            case ShowResult.Finished:
                if (_AdFinishedEvent!=null)
                {
                    _AdFinishedEvent(true);
                }
                break;
            case ShowResult.Skipped:
                if (_AdFinishedEvent != null)
                {
                    _AdFinishedEvent(false);
                }
                break;
            case ShowResult.Failed:
                if (_AdFinishedEvent != null)
                {
                    _AdFinishedEvent(false);
                }
                break;
        }

    }

    private static void InterAdsShowResultHandler(ShowResult result)
    {
        SDKController.SDKLog("显示广告回调" + result.ToString(), "UnityAds");
        _Singleton<SDKController>.Instance.RecoverAudio();
        if (onInterCloseEvent!=null)
        {
            onInterCloseEvent();
        }
    }
}
