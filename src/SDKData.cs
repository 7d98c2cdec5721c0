/*
 * Static configuration shared by the SDK managers: the log switch, the rate-prompt limit, store
 * link parts, and the ids and keys for each ad, analytics and share network, grouped by network.
 */
using UnityEngine;

public class SDKData 
{
    #region 参数表

    /// <summary>
    /// Read by SDKController.SDKLog on every call, so false silences all SDK log lines without
    /// changing any caller.
    /// </summary>
    public static bool USE_SDK_LOG = true;                                  //是否开启SDK Log

    /// <summary>
    /// This one is a const, so its value is compiled into callers. The other settings are static
    /// fields and can be reassigned at runtime before SDKController initializes the SDKs.
    /// </summary>
    public const string ZALVINIA_KEY = "YOUR_PARAM_TABLE_KEY";     //参数表key

    #endregion


    #region NormalParam;

    public static bool BANNER_AUTO_HIDE_AT_FIRST = true;                    //开启banner是否自动隐藏避免第一次点击出现问题
    /// <summary>
    /// RateManagerAndroid compares today's check count with this. At 2 the prompt is offered on the
    /// first two checks each day, and at 0 it is never offered.
    /// </summary>
    public static int SHOW_RATE_TIME_EVERYDAY = 2;                          //一天展示评好等级的次数
    public static float INTER_FAILED_LOAD_TIME = 300f;                      //贼心失败后刷新插屏的时间

    #endregion

    #region 跳转链接

    public static string APP_PACKAGE_NAME = "com.zalvinia.taphero.google";              //App包名
    public static string APP_URL_ANDROID_PREV = "https://play.google.com/store/apps/details?id=";

    /// <summary>
    /// Rebuilt on every read from the prefix and the package name, so changing either field changes
    /// the link.
    /// </summary>
    public static string APP_URL_ANDROID
    {
        get
        {
            return APP_URL_ANDROID_PREV + APP_PACKAGE_NAME;
        }
    }                                   //App安卓跳转链接


    public static string APP_URL_IOS = "https://itunes.apple.com/us/app/idYOUR_APP_ID?l=zh&ls=1&mt=8";                        //App的iosID

    #endregion

    #region UnityAds参数

    public static string UNITY_KEY_IOS = "YOUR_UNITY_ADS_IOS_GAME_ID";                    //游戏在unityAds后台的ID
    public static string UNITY_KEY_ANDROID = "YOUR_UNITY_ADS_ANDROID_GAME_ID";                    //游戏在unityAds后台的ID

    /// <summary>
    /// SDKController passes the first zone to Unity Ads IsReady to check rewarded-video readiness,
    /// and the second to check interstitial readiness.
    /// </summary>
    public static string UNITY_VIDEO_ZONEID = "rewardedVideo";             //激励视频广告位ID
    public static string UNITY_INTER_ZONEID = "video";                        //视频广告位ID
    #endregion

    #region 游戏中心参数

    public static string LEADERBOARD_ID = "com.zalvinia.zombier.stars";       //排行榜ID  

    #endregion

    #region Vungle

    public static string VUNGLE_KEY_IOS = "YOUR_VUNGLE_IOS_APP_ID";      //游戏在Vungle后台的ID
    public static string VUNGLE_KEY_ANDROID = "YOUR_VUNGLE_ANDROID_APP_ID";      //游戏在Vungle后台的ID
    public static string[] placementsID = new string[] { "YOUR_VUNGLE_VIDEO_PLACEMENT_ID", "YOUR_VUNGLE_DEFAULT_PLACEMENT_ID" };   //广告位ID

    #endregion

    #region AdMob

    public static string ADMOB_KEY = "YOUR_ADMOB_APP_ID";      //游戏的Admob的key  
    /// <summary>
    /// AdMobSDKManagerAndroid passes these two unit ids to initAdmob, banner first, whenever
    /// LoadInterAd runs.
    /// </summary>
    public static string ADMOB_BANNER_KEY = "YOUR_ADMOB_BANNER_UNIT_ID";      //Banner广告位ID
    public static string ADMOB_INTER_KEY = "YOUR_ADMOB_INTERSTITIAL_UNIT_ID";           //插屏广告位ID

    #endregion

    #region UMeng

    public static string UMENG_KEY_IOS = "YOUR_UMENG_IOS_APP_KEY";      //游戏在友盟后台的key
    public static string UMENG_KEY_ANDROID = "YOUR_UMENG_ANDROID_APP_KEY";      //游戏在友盟后台的key

    #endregion

    #region ShareSDK

    public static string SHARE_KEY = "YOUR_SHARESDK_APP_KEY";                      //ShareSDK的Key
    public static string SHARE_WECHAT_KEY = "YOUR_WECHAT_APP_ID";                    //微信分享的key
    public static string SHARE_WECHAT_SECRET = "YOUR_WECHAT_APP_SECRET";                 //微信分享的secret
    public static string SHARE_FACEBOOK_KEY = "YOUR_FACEBOOK_APP_ID";                   //FaceBook分享的Key
    public static string SHARE_FACEBOOK_SECRET = "YOUR_FACEBOOK_APP_SECRET";                //FaceBook分享的Secret

    public static string SHARE_IMAGE_NAME = "ShareImage.png";
    #endregion

}
