/*
 * A debug overlay drawn with immediate-mode GUI on a grid of buttons. Start rescales the grid from
 * the screen width, and GUIButton turns a row and column into a rectangle. A toggle at row 0,
 * column 9 opens the test panel. Its buttons flip static flags such as SKIP_ADS and
 * SDKData.USE_SDK_LOG, or call the SDKController singleton's ad, rate, purchase, share and
 * leaderboard methods with empty callbacks.
 */
using UnityEngine;

public class TestManager : _Singleton<TestManager>
{
    private static float coef = 0.04f;
    private static float startPos_x = 50f;
    private static float startPos_y = 50f;

    private static float buttonSize_Width = 100f;
    private static float buttonSize_Height = 60f;
    
    private static float interval_x = 20f;
    private static float interval_y = 20f;
    
    private static bool TEST = false, HIDE = false;
    
    public static bool SKIP_ADS = false;
    
    public static bool LOG_VECTOR = false;

    private void Start()
    {
        // Every size is a multiple of Screen.width times coef, and both margins use the width. At
        // 1000 pixels wide the margins are 40, buttons are 80 by 48, and the gaps are 16.
        startPos_x = Screen.width * 1f * coef;
        startPos_y = Screen.width * 1f * coef;
        buttonSize_Width = Screen.width * 2f * coef;
        buttonSize_Height = Screen.width * 1.2f * coef;
        interval_x = Screen.width * 0.4f * coef;
        interval_y = Screen.width * 0.4f * coef;
    }

    private void OnGUI()
    {
        // This class only ever sets HIDE to true. Once the hide button is pressed, the whole
        // overlay, including the test toggle, stays gone for the rest of the run.
        if (HIDE) return;

        if (GUIButton(0, 9, "测试"))
            TEST = !TEST;
		
        if (TEST)
        {
            if (GUIButton(1, 9, "隐藏"))
                HIDE = true;

            if (GUIButton(2, 9, "跳过广告"))
                SKIP_ADS = !SKIP_ADS;
			
            if (GUIButton(3, 9, "日志"))
                SDKData.USE_SDK_LOG = !SDKData.USE_SDK_LOG;


            if (GUIButton(0, 0, "Banner"))
                _Singleton<SDKController>.Instance.ShowBannerAd();
            if (GUIButton(0, 1, "插屏"))
                _Singleton<SDKController>.Instance.ShowInterAds(null);
            if (GUIButton(0, 2, "视频"))
                _Singleton<SDKController>.Instance.ShowVideoAds(delegate(bool success) { }, false);
            if (GUIButton(1, 0, "评论"))
                _Singleton<SDKController>.Instance.ShowRate(delegate(bool success) { });

            if (GUIButton(1, 1, "IAP"))
                _Singleton<SDKController>.Instance.PurchaseItem(ItemName.Item1, delegate(bool success) { });
            if (GUIButton(1, 2, "Share"))
                _Singleton<SDKController>.Instance.Share(delegate(bool success) { });
            if (GUIButton(1, 3, "LeaderBoard"))
                _Singleton<SDKController>.Instance.ShowLeaderBoard();
            
            
            if (GUIButton(2, 0, "Admob"))
            {
                _Singleton<SDKController>.Instance.ShowInterAd_Admob();
            }
            if (GUIButton(2, 1, "Vungle"))
            {
                _Singleton<SDKController>.Instance.ShowInterAd_Vungle();
            }
            if (GUIButton(2, 2, "UnityAds"))
            {
                _Singleton<SDKController>.Instance.ShowInterAd_UnityAds();
            }

            if (GUIButton(2, 3, "Vungle"))
            {
                _Singleton<SDKController>.Instance.ShowVideoAd_Vungle();
            }
            if (GUIButton(2, 4, "UnityAds"))
            {
                _Singleton<SDKController>.Instance.ShowVideoAd_UnityAds();
            }   
        }
    }

    /// <summary>
    /// Arguments are row then column, and the rectangle's left edge is startPos_x + (interval_x +
    /// width) * x. With the 1000-pixel sizes, row 1, column 2 lands at (40 + 96 * 2, 40 + 64 * 1) =
    /// (232, 104).
    /// </summary>
    private static bool GUIButton(int y, int x, string text)
    {
        return GUI.Button(new Rect(startPos_x + (interval_x + buttonSize_Width) * x,
            startPos_y + (interval_y + buttonSize_Height) * y, buttonSize_Width, buttonSize_Height), text);
    }
}
