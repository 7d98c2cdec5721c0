// Stands in for the ShareSDK plug-in (cn.sharesdk.unity3d: the ShareSDK component, ShareContent,
// the response states and platform types) that ShareSDKManager drives. No share target can be
// reached here. ShowPlatformList logs the content it would share and, a moment later, answers
// through shareHandler as the platform list would once the first offered platform that has its
// keys in devInfo is picked and the post goes out: Success for that platform. It answers Fail when
// InitShareSDKAtAwake gave no app key, or when no offered platform has its keys.
using System;
using System.Collections;
using System.Text;
using UnityEngine;
using SdkStandIns;

namespace cn.sharesdk.unity3d
{
    public enum ResponseState
    {
        Success,
        Fail,
        Cancel
    }

    public enum PlatformType
    {
        Unknown,
        WeChat,
        WeChatMoments,
        Facebook
    }

    public delegate void ResponseHandler(int reqID, ResponseState state, PlatformType type, Hashtable result);

    /// <summary>A platform keyed by an app id and secret.</summary>
    public class AppIdDevInfo
    {
        public string AppId;
        public string AppSecret;

        internal bool HasKeys { get { return !string.IsNullOrEmpty(AppId) && !string.IsNullOrEmpty(AppSecret); } }
    }

    /// <summary>A platform keyed by a consumer key and secret.</summary>
    public class ConsumerDevInfo
    {
        public string ConsumerKey;
        public string ConsumerSecret;

        internal bool HasKeys { get { return !string.IsNullOrEmpty(ConsumerKey) && !string.IsNullOrEmpty(ConsumerSecret); } }
    }

    /// <summary>The keys of each platform.</summary>
    public class DevInfoSet
    {
        public AppIdDevInfo wechat = new AppIdDevInfo();
        public AppIdDevInfo wechatMoments = new AppIdDevInfo();
        public ConsumerDevInfo facebook = new ConsumerDevInfo();

        internal bool HasKeys(PlatformType type)
        {
            switch (type)
            {
                case PlatformType.WeChat: return wechat != null && wechat.HasKeys;
                case PlatformType.WeChatMoments: return wechatMoments != null && wechatMoments.HasKeys;
                case PlatformType.Facebook: return facebook != null && facebook.HasKeys;
                default: return false;
            }
        }
    }

    public class ShareContent
    {
        string text, imagePath, title, titleUrl, site, siteUrl, url, comment, musicUrl;
        int contentType;

        public void SetText(string value) { text = value; }
        public void SetImagePath(string value) { imagePath = value; }
        public void SetTitle(string value) { title = value; }
        public void SetTitleUrl(string value) { titleUrl = value; }
        public void SetSite(string value) { site = value; }
        public void SetSiteUrl(string value) { siteUrl = value; }
        public void SetUrl(string value) { url = value; }
        public void SetComment(string value) { comment = value; }
        public void SetMusicUrl(string value) { musicUrl = value; }
        public void SetContentType(int value) { contentType = value; }

        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("text=\"").Append(text).Append('"');
            sb.Append(", imagePath=\"").Append(imagePath).Append('"');
            sb.Append(", title=\"").Append(title).Append('"');
            sb.Append(", titleUrl=\"").Append(titleUrl).Append('"');
            sb.Append(", site=\"").Append(site).Append('"');
            sb.Append(", siteUrl=\"").Append(siteUrl).Append('"');
            sb.Append(", url=\"").Append(url).Append('"');
            sb.Append(", comment=\"").Append(comment).Append('"');
            sb.Append(", musicUrl=\"").Append(musicUrl).Append('"');
            sb.Append(", contentType=").Append(contentType);
            return sb.ToString();
        }
    }

    public class ShareSDK : MonoBehaviour
    {
        /// <summary>Platforms offered when ShowPlatformList is given none, in list order.</summary>
        static readonly PlatformType[] AllPlatforms = { PlatformType.WeChat, PlatformType.WeChatMoments, PlatformType.Facebook };

        public DevInfoSet devInfo = new DevInfoSet();

        public ResponseHandler authHandler;
        public ResponseHandler shareHandler;
        public ResponseHandler showUserHandler;

        string appKey;
        int lastReqID;

        public void InitShareSDKAtAwake(string appKey)
        {
            this.appKey = appKey;
            Debug.Log("[ShareSDK stand-in] init with app key " + appKey);
        }

        public void ShowPlatformList(PlatformType[] platforms, ShareContent content, int x, int y)
        {
            int reqID = ++lastReqID;
            PlatformType[] offered = platforms != null && platforms.Length > 0 ? platforms : AllPlatforms;

            ResponseState state;
            PlatformType picked = PlatformType.Unknown;
            var result = new Hashtable();
            if (string.IsNullOrEmpty(appKey))
            {
                state = ResponseState.Fail;
                result["msg"] = "ShareSDK has no app key (InitShareSDKAtAwake not called)";
            }
            else
            {
                foreach (var type in offered)
                {
                    if (devInfo != null && devInfo.HasKeys(type))
                    {
                        picked = type;
                        break;
                    }
                }
                if (picked == PlatformType.Unknown)
                {
                    state = ResponseState.Fail;
                    result["msg"] = "no offered platform has its keys in devInfo";
                }
                else
                {
                    state = ResponseState.Success;
                }
            }

            Debug.Log("[ShareSDK stand-in] platform list at (" + x + ", " + y + ") offers " + string.Join(", ", offered) +
                      "; content: " + (content != null ? content.ToString() : "none"));
            if (state == ResponseState.Success)
                Debug.Log("[ShareSDK stand-in] shared to " + picked);
            else
                Debug.Log("[ShareSDK stand-in] share failed: " + result["msg"]);

            SdkRunner.After(SdkRunner.ReplyDelay, () =>
            {
                var handler = shareHandler;
                if (handler != null)
                    handler(reqID, state, picked, result);
            });
        }
    }
}
