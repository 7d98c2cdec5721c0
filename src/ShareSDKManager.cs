/*
 * Wraps the ShareSDK component for sharing. Initial registers the app keys, wires the three result
 * handlers and then starts the SDK, so ssdk must be assigned first. Share stores the caller's
 * callback and opens the platform picker with content that points at the app URL and an image
 * cached under persistentDataPath. The share result handler records a per-day flag in PlayerPrefs
 * on success and reports true or false to the stored callback. CanGetReward and OnShareSuccess
 * read and write a per-day flag under an AlreadyShare key prefix.
 */
using System.Collections;
using cn.sharesdk.unity3d;
using UnityEngine;
using System;
using System.IO;

public class ShareSDKManager : MonoBehaviour, ISDKManager
{
    private ShareSDK _ssdk;

    public ShareSDK ssdk
    {
        get
        {
            return _ssdk;
        }
        set
        {
            _ssdk =value; 
        }
    }

    public void Initial()
    {
        SDKController.SDKLog("初始化","Share");
        // Runs first; the handler assignments and InitShareSDKAtAwake below dereference ssdk with
        // no null check of their own.
        RegisterShareSDKKey();
        ssdk.authHandler = OnAuthResultHandler;
        ssdk.shareHandler = OnShareResultHandler;
        ssdk.showUserHandler = OnGetUserInfoResultHandler;
        ssdk.InitShareSDKAtAwake(SDKData.SHARE_KEY);
    }

    private void RegisterShareSDKKey()
    {
        if (ssdk == null)
        {
            Debug.LogError("ShareSDK为空");
            return;
        }

        // The same key and secret pair is written to both the wechat and wechatMoments entries.
        ssdk.devInfo.wechat.AppId = SDKData.SHARE_WECHAT_KEY;
        ssdk.devInfo.wechat.AppSecret = SDKData.SHARE_WECHAT_SECRET;
        ssdk.devInfo.wechatMoments.AppId = SDKData.SHARE_WECHAT_KEY;
        ssdk.devInfo.wechatMoments.AppSecret = SDKData.SHARE_WECHAT_SECRET;
        ssdk.devInfo.facebook.ConsumerKey = SDKData.SHARE_FACEBOOK_KEY;
        ssdk.devInfo.facebook.ConsumerSecret = SDKData.SHARE_FACEBOOK_SECRET;
    }


    public bool CanGetReward()
    {
        DateTime nowDateTime = System.DateTime.Today;
        // The key joins the prefix with the current-culture string of DateTime.Today, so each
        // calendar day gets a fresh key. A missing key reads as the default 0, meaning not shared
        // yet today.
        bool alreadyShareToday = PlayerPrefs.GetInt("AlreadyShare" + nowDateTime, 0) == 1 ? true : false;
        return !alreadyShareToday;
    }

    public void OnShareSuccess()
    {
        DateTime nowDateTime = System.DateTime.Today;
        // Marks today under the same AlreadyShare key that CanGetReward reads, so that method
        // returns false until the date changes.
        PlayerPrefs.SetInt("AlreadyShare" + nowDateTime, 1);
    }

    public static event Action<bool> OnShareFinishEvent; 

    public void Share(Action<bool> callBack)
    {
        SDKController.SDKLog("调用分享", "Share");
        // Plain assignment replaces any earlier callback, so only the latest Share caller is
        // notified. The field is static and therefore shared by all instances.
        OnShareFinishEvent = callBack;
        SharePlatformList();
    }

    private void SharePlatformList()
    {
        string text = string.Empty;
        string title = string.Empty;
        string url = SDKData.APP_URL_ANDROID;
        ShareContent content = new ShareContent();
        content.SetText(text + url);
        // The content takes a file path, so the image is cached as a file. It is written once and
        // reused for as long as that file exists.
        string imagePath = Application.persistentDataPath + "/" + SDKData.SHARE_IMAGE_NAME;// you can pass an image path with content.
        if (!File.Exists(imagePath))
        {
            string assetName = string.Empty;
            try
            {
                // Cuts the name at its first dot to get the Resources asset name; for example,
                // "share.png" gives "share". A name with no dot makes IndexOf return -1 and
                // Substring throw, which is caught and logged.
                assetName = SDKData.SHARE_IMAGE_NAME.Substring(0, SDKData.SHARE_IMAGE_NAME.IndexOf("."));
            }
            catch
            {
                Debug.LogError("错误的图片名=> " + SDKData.SHARE_IMAGE_NAME + "请在SDKData中重新设置");
            }
            var texture = Resources.Load(assetName) as Texture2D;
            File.WriteAllBytes(imagePath, texture.EncodeToPNG());
        }
        content.SetImagePath(imagePath);
        content.SetTitle(title);
        content.SetTitleUrl(url);
        content.SetSite("Mob-ShareSDK");
        content.SetSiteUrl(url);
        content.SetUrl(url);
        content.SetComment("test description");
        content.SetMusicUrl("http://mp3.mwap8.com/destdir/Music/2009/20090601/ZuiXuanMinZuFeng20090601119.mp3");
        content.SetContentType(2);
        // Opens the platform picker; the outcome arrives later through the OnShareResultHandler
        // that Initial wired up.
        ssdk.ShowPlatformList(null, content, 100, 100);
    }

    void OnAuthResultHandler(int reqID, ResponseState state, PlatformType type, Hashtable result)
    {
  
        if (state == ResponseState.Success)
        {
            print("authorize success !Platform :" + type);
        }
        else if (state == ResponseState.Fail)
        {
            // Only logs. On failure it reads the stack and msg entries from the result table.
            print("fail! throwable stack = " + result["stack"] + "; error msg = " + result["msg"]);
        }
        else if (state == ResponseState.Cancel)
        {
            print("cancel !");
        }
    }

    void OnGetUserInfoResultHandler(int reqID, ResponseState state, PlatformType type, Hashtable result)
    {
        if (state == ResponseState.Success)
        {
            print("get user info result :");
            print("Get userInfo success !Platform :" + type);
        }
        else if (state == ResponseState.Fail)
        {
            print("fail! throwable stack = " + result["stack"] + "; error msg = " + result["msg"]);
  
        }
        else if (state == ResponseState.Cancel)
        {
            print("cancel !");
        }
    }

    /// <summary>
    /// Maps the share outcome to the Share callback: Success gives true, Fail and Cancel give
    /// false, and any other state calls nothing.
    /// </summary>
    void OnShareResultHandler(int reqID, ResponseState state, PlatformType type, Hashtable result)
    {
        SDKController.SDKLog("分享回调" + state.ToString(), "Share");
        if (state == ResponseState.Success)
        {
            // The check means repeat successes on the same day skip the write, so the flag is set
            // at most once per date.
            if (!IsTodayAlreadyShare())
            {
                SetTodayShareState();
            }
            if (OnShareFinishEvent!=null)
            {
                OnShareFinishEvent(true);
            }
        }
        else if (state == ResponseState.Fail)
        {
            if (OnShareFinishEvent != null)
            {
                OnShareFinishEvent(false);
            }
        }
        else if (state == ResponseState.Cancel)
        {
            if (OnShareFinishEvent != null)
            {
                OnShareFinishEvent(false);
            }
        }
    }

    bool IsTodayAlreadyShare()
    {
        // The key is the text of DateTime.Today followed by shareKeySuffix; the default 0 means no
        // share is recorded for today.
        var shareState = PlayerPrefs.GetInt(System.DateTime.Today.ToString() + shareKeySuffix, 0);
        if (shareState == 0)
            return false;
        else
            return true;

    }

    private static bool _dontDestroy = true;

    private void SetTodayShareState()
    {
        PlayerPrefs.SetInt(System.DateTime.Today.ToString() + shareKeySuffix, 1);
    }

    /// <summary>
    /// IsTodayAlreadyShare and SetTodayShareState both use this suffix, so changing it makes both
    /// read and write a different key.
    /// </summary>
    private string shareKeySuffix = "_ZombieShare";
}
