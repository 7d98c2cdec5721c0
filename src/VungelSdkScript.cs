/*
 * Rewarded videos for the game's rewards. ShowVungleADS plays a video through SDKController and,
 * when the view is reported finished, pays what the tag names: coins for CoinRewardPopup and
 * MercenaryReward, diamonds for DiamondRewardPopup, RareMonsterReward and FreeDiamond, and a lucky
 * box for LuckyBox. VungleIsPlaying is true while a video plays.
 */
using BaseFramework;
using HeroStrike;
using UnityEngine;

public class VungelSdkScript : MonoBehaviour
{
    public static VungelSdkScript vungel;

    public bool VungleIsPlaying;

    void Awake()
    {
        vungel = this;
    }

    public void ShowVungleADS(string tag, float number)
    {
        if (!SDKController.Instance.IsVideo())
        {
            SDKController.SDKLog("no video ready for " + tag, "Video");
            return;
        }
        VungleIsPlaying = true;
        SDKController.Instance.ShowVideoAds((bool finished) =>
        {
            VungleIsPlaying = false;
            if (finished)
            {
                Pay(tag, number);
            }
        });
    }

    void Pay(string tag, float number)
    {
        EventInfo info = new EventInfo();
        info.eventFloat.Add("number", number);
        switch (tag)
        {
            case "CoinRewardPopup":
            case "MercenaryReward":
                EventManager.TriggerEvent("WatchVideo_AddCoin", info);
                break;
            case "DiamondRewardPopup":
            case "RareMonsterReward":
            case "FreeDiamond":
                EventManager.TriggerEvent("WatchVideo_AddDiamond", info);
                break;
            case "LuckyBox":
                float addedCoin;
                bool isJackpot = GameController.controller.OpenLuckyBox(out addedCoin);
                EventInfo data = new EventInfo();
                data.eventFloat.Add("addedCoin", addedCoin);
                data.eventString.Add("title", "Reward");
                data.eventBool.Add("isJackpot", isJackpot);
                EventManager.TriggerEvent("Notice_LuckyBox", data);
                break;
        }
    }
}
