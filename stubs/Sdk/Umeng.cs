// Stands in for the Umeng analytics plug-in (Umeng.Analytics and Umeng.GA) that UmengSDKManager and
// the game call. No analytics server can be reached here: each call logs itself with its arguments.
// GA is a static class with nested enums; the game's files that say `using Umeng.GA;` need
// `using static Umeng.GA;` to reach the bare BonusSource.
using UnityEngine;

namespace Umeng
{
    public static class Analytics
    {
        public static void StartWithAppKeyAndChannelId(string appKey, string channelId)
        {
            Log("StartWithAppKeyAndChannelId(" + appKey + ", " + channelId + ")");
        }

        public static void PageBegin(string pageName)
        {
            Log("PageBegin(" + pageName + ")");
        }

        public static void PageEnd(string pageName)
        {
            Log("PageEnd(" + pageName + ")");
        }

        public static void Event(string eventId)
        {
            Log("Event(" + eventId + ")");
        }

        public static void Event(string eventId, string label)
        {
            Log("Event(" + eventId + ", " + label + ")");
        }

        internal static void Log(string call)
        {
            Debug.Log("[Umeng stand-in] " + call);
        }
    }

    public static class GA
    {
        public enum PaySource
        {
            AppStore,
            GooglePlay
        }

        public enum BonusSource
        {
            稀有怪物奖励,
            评论奖励
        }

        public static void Pay(double cash, PaySource source, double coin)
        {
            Analytics.Log("GA.Pay(" + cash + ", " + source + ", " + coin + ")");
        }

        public static void Pay(double cash, PaySource source, string item, int amount, double price)
        {
            Analytics.Log("GA.Pay(" + cash + ", " + source + ", " + item + ", " + amount + ", " + price + ")");
        }

        public static void Buy(string item, int amount, double price)
        {
            Analytics.Log("GA.Buy(" + item + ", " + amount + ", " + price + ")");
        }

        public static void Use(string item, int amount, double price)
        {
            Analytics.Log("GA.Use(" + item + ", " + amount + ", " + price + ")");
        }

        public static void SetUserLevel(int level)
        {
            Analytics.Log("GA.SetUserLevel(" + level + ")");
        }

        public static void StartLevel(string level)
        {
            Analytics.Log("GA.StartLevel(" + level + ")");
        }

        public static void FinishLevel(string level)
        {
            Analytics.Log("GA.FinishLevel(" + level + ")");
        }

        public static void FailLevel(string level)
        {
            Analytics.Log("GA.FailLevel(" + level + ")");
        }

        public static void Bonus(double coin, BonusSource source)
        {
            Analytics.Log("GA.Bonus(" + coin + ", " + source + ")");
        }
    }
}
