/*
 * Fills a cross-promotion panel with another game's icon, name and description, and opens that
 * game's page when the button is pressed. When Language.PushInitIsOk is set, the data comes from
 * the iOS side through the __Internal functions and Language.language. Otherwise a random entry of
 * the inspector-set gameInfo array is shown with localized text and its own URL. Show and click
 * counts go to Umeng, tagged with the chosen index.
 */
using System;
using System.Collections.Generic;
using HeroStrike;
using UnityEngine;
using UnityEngine.UI;
using System.Runtime.InteropServices;

[Serializable]
public class GameInfo
{
	public Sprite GameIcon;
	public string GameUrl;
	public string GameName;
	public string GameDes;
}
public class Push : MonoBehaviour {

	public GameInfo[] gameInfo;

	public Image GameIcon;

	public Text NameText;

	public Text DesText;

	private string gameUrl;

	/// <summary>
	/// Only the fallback path in OnEnable sets this, and the Umeng tags use whatever value it
	/// holds.
	/// </summary>
	private int gameIndex;
    #region IOS接口调用

	[DllImport("__Internal")]
    private static extern void getShowGameInfo(string language);

    //跳转游戏页面
    [DllImport("__Internal")]
    private static extern void jumpPushGame(string gameId);
    #endregion
    void Start () {
        // Chinese text switches both labels to a pixel font loaded from Resources.
        if (Language.language.Lan == "zh")
        {
            NameText.font = Resources.Load("Fonts/方正像素12") as Font;
            DesText.font = Resources.Load("Fonts/方正像素12") as Font;
        }
	}

    private void Awake()
    {
       
    }

    void OnEnable()
	{
        if (Language.PushInitIsOk)
        {
            Debug.Log("获取信息");
            // With no fetched icon yet, the native side is asked for data in the current language;
            // otherwise the stored data is shown at once.
            if (Language.language.PushGameIcon == null)
            {
                getShowGameInfo(Language.language.Lan);
            }
            else
            {
                SetPushItemInfo();
            }
        }
        else
        {
            // Random.Range with ints excludes the upper bound, so every index of gameInfo can come
            // up; the array must not be empty.
            gameIndex = UnityEngine.Random.Range(0, gameInfo.Length);
            GameIcon.sprite = gameInfo[gameIndex].GameIcon;
            gameUrl = gameInfo[gameIndex].GameUrl;
            NameText.text = XLocalization.Get(gameInfo[gameIndex].GameName);
            DesText.text = XLocalization.Get(gameInfo[gameIndex].GameDes);
            UmengSDKManager.instance.EventCount("GamePush" + gameIndex, "Show");
        }
	}

	void OnDisable()
	{
		
	}

    //赋值信息
    public void SetPushItemInfo()
    {
        GameIcon.sprite = Language.language.PushGameIcon;
        NameText.text = Language.language.PushGameInfos.trackName;

        string des = Language.language.PushGameInfos.description;
        Debug.Log("游戏名字:" + Language.language.PushGameInfos.trackName + " 描述：" + Language.language.PushGameInfos.description + " 游戏ID：" + Language.language.PushGameInfos.gameId);

        if (Language.language.Lan == "zh")
        {
            // Chinese descriptions are cut to 15 characters and others to 30. If the last kept
            // character is punctuation or a quote, it is dropped before the ellipsis, so a
            // 20-character text with a comma at index 14 becomes its first 14 characters plus
            // "...".
            if (Language.language.PushGameInfos.description.Length > 15)
            {
                des = Language.language.PushGameInfos.description.Substring(0, 15);
                if (des[14] == ',' || des[14] == '，' || des[14] == '？' || des[14] == '?' || des[14] == '.' || des[14] == '。' || des[14] == ';' || des[14] == '；' || des[14] == '\"' || des[14] == '“' || des[14] == '”')
                {
                    des = des.Remove(14);
                }
                des = des + "...";
            }
        }
        else
        {
            if (Language.language.PushGameInfos.description.Length > 30)
            {
                des = Language.language.PushGameInfos.description.Substring(0, 30);
                if (des[29] == ',' || des[29] == '，' || des[29] == '？' || des[29] == '?' || des[29] == '.' || des[29] == '。' || des[29] == ';' || des[29] == '；' || des[29] == '\"' || des[29] == '“' || des[29] == '”')
                {
                    des = des.Remove(29);
                }
                des = des + "...";
            }
        }

        DesText.text = des;

    }

	public void ButtonOnClick()
	{
        // Native data jumps to the store by game id; the fallback opens the URL of the entry
        // picked in OnEnable.
        if (Language.PushInitIsOk)
        {
            jumpPushGame(Language.language.PushGameInfos.gameId);
        }
        else
        {
            Application.OpenURL(gameUrl);
        }
		UmengSDKManager.instance.EventCount("GamePush"+gameIndex,"Click");
	}
}
