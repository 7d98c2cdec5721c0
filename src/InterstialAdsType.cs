/*
 * The interstitial networks SDKController chooses among.
 */
public enum InterstialAdsType
{
    Admob,
    UnityAds,
    Vungle
}
