/*
 * The rewarded-video networks SDKController chooses among.
 */
public enum VideoAdsType
{
    UnityAds,
    Vungle
}
