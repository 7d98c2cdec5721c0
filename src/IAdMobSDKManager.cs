/*
 * The banner and interstitial ad network as SDKController uses it.
 */
public interface IAdMobSDKManager : ISDKManager
{
    bool InterAdsIsReady();
    void LoadInterAd();
    void ShowAd_Inter(System.Action callback = null);
    void ShowAd_Banner();
    void CloseAd_Banner();
}
