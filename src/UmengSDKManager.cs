/*
 * A thin wrapper over the Umeng analytics library. Initial starts it with the app key and a fixed
 * channel string, and most public methods forward payment, item, level, page and custom-event
 * counts straight to GA or Analytics. Start publishes the instance through the static instance
 * field. OnOpenNewPage is the one method with logic of its own, pairing page end and begin calls
 * around curActivePage.
 */
using UnityEngine;
using Umeng;

public class UmengSDKManager : MonoBehaviour, ISDKManager
{
    private static bool _dontDestroy = true;

    public void Initial()
    {
        UmengSDKInit();
        CheckFirstLaunch();
    }

    private void CheckFirstLaunch()
    {
    }

    private void UmengSDKInit()
    {
        // The channel id is a fixed literal, not a value taken from SDKData.
        Analytics.StartWithAppKeyAndChannelId(SDKData.UMENG_KEY_ANDROID, "taptap");
    }

    #region 友盟数据统计 UMS

    public static UmengSDKManager instance;

    public string curActivePage = string.Empty;

    void Start()
    {
        instance = this;
    }

    //在页面开始
    public void OnOpenNewPage(string newPageName)
    {
        // Reopening the current page is ignored, so the same page is never begun twice in a row
        // without an end.
        if (newPageName == curActivePage)
            return;

        Debug.Log("结束：" + curActivePage + "  开始:" + newPageName);
        // An empty string means no page is open yet, so on the first call only PageBegin runs.
        // Going from "Menu" to "Game" gives PageEnd("Menu") and then PageBegin("Game").
        if (curActivePage != string.Empty)
            PageEnd(curActivePage);
        curActivePage = newPageName;
        PageBegin(curActivePage);
    }

    /// <summary>
    /// 统计付费
    /// </summary>
    public void UmentSDK_Pay(double cash, double diamonds)
    {
        GA.Pay(cash, GA.PaySource.AppStore, diamonds); //付费现金（cash）、充值钻石数（diamonds）和支付渠道等过程，引导用户进行该付费行为，并为后续精细化运营提供数据支持。
    }

    public void UmentSDK_Pay(double cash, string productID, int amount, double price)
    {
        // Unlike the cash-and-diamonds overload, which reports AppStore as the source, this one
        // reports GooglePlay.
        GA.Pay(cash, GA.PaySource.GooglePlay, productID, amount, price);
    }

    /// <summary>
    /// 统计用户购买道具
    /// </summary>
    public void UmengSDK_Buy(string itemName, int number, double price)
    {
        GA.Buy(itemName, number, price); //购买，商户须先在友盟网站创对应的币种后方可键值对购买数量进行统计，us1到us20，quota的数目可自定，但系统之默认设定了20个参量用于记录以该货币为单位的购买数量。
    }

    /// <summary>
    /// 统计用户使用道具
    /// </summary>
    public void UseItems(string itemName, int number, double price)
    {
        GA.Use(itemName, number, price); //使用，使用道具。
    }

    /// <summary>
    /// 统计用户等级
    /// </summary>
    public void OnPlayerLevel(int newLevel)
    {
        GA.SetUserLevel(newLevel);
    }

    /// <summary>
    /// 统计关卡 开始
    /// </summary>
    public void StartLevel(string levelName)
    {
        GA.StartLevel(levelName);
    }

    /// <summary>
    /// 统计关卡 结束
    /// </summary>
    public void FinishLevel(string levelName)
    {
        GA.FinishLevel(levelName);
    }

    /// <summary>
    /// 统计关卡 失败
    /// </summary>
    public void FailLevel(string levelName)
    {
        GA.FailLevel(levelName);
    }

    /// <summary>
    /// 页面统计: 每个页面开始统计时间
    /// </summary>
    public void PageBegin(string pageName)
    {
        Analytics.PageBegin(pageName);
    }

    /// <summary>
    /// 页面统计: 每个页面结束时统计时间
    /// </summary>
    public void PageEnd(string pageName)
    {
        Analytics.PageEnd(pageName);
    }


    /// <summary>
    /// 统计自定义事件
    /// </summary>
    /// <param name="eventId">事件唯一ID</param>
    public void EventCount(string eventId)
    {
        Analytics.Event(eventId);
    }

    /// <summary>
    /// 统计自定义事件 带标签
    /// </summary>
    /// <param name="eventId">事件唯一ID</param>
    /// <param name="label">标签</param>
    public void EventCount(string eventId, string label)
    {
        Analytics.Event(eventId, label);
    }

    //常见事件
    public void BonusCount(int amount, GA.BonusSource source)
    {
        GA.Bonus(amount, source);
    }




    /// <summary>
    /// 统计用户使用道具
    /// </summary>
    public void UmengSDK_USE(string itemName, int number, double price)
    {
        // Makes the same call as UseItems; both forward to GA.Use with identical arguments.
        GA.Use(itemName, number, price); //使用，使用道具。
    }

    #endregion
}
