/*
 * A mercenary reward dialog. Awake finds seven children by marker component, and Start enables
 * rich text on the title and wires the close button. Each enable shows the watch button again.
 * Setters fill the title, image, name, description and coin amount. SetCoin also stores the amount
 * that WatchVungle passes to VungelSdkScript along with "MercenaryReward".
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using BaseFramework;

public class MercenaryRewardPanel : MonoBehaviour
{
    GameObject title;
    GameObject image;
    GameObject mercenaryName;
    GameObject description;
    GameObject coin;
    GameObject watchButton;
    GameObject closeButton;
    
    /// <summary>
    /// Holds the raw amount from SetCoin, and is 0 until SetCoin is called.
    /// </summary>
    float CoinNum;

    // Use this for initialization
    void Awake()
    {
        AutoFindElementsByType();
    }

    void Start()
    {
        title.GetComponent<Text>().supportRichText = true;


        closeButton.GetComponent<Button>().onClick.AddListener(() => { OnClose(); });
    }

    void OnEnable()
    {
        watchButton.SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void SetupWatchVideoButton(string eventWhenSuccess, EventInfo info)
    {
    }

    public void SetTitle(string value)
    {
        title.GetComponent<Text>().text = value;
    }

    public void SetImage(Sprite sprite)
    {
        image.GetComponent<Image>().sprite = sprite;
    }

    public void SetName(string value)
    {
        mercenaryName.GetComponent<Text>().text = value;
    }

    public void SetDescription(string value)
    {
        description.GetComponent<Text>().text = value;
    }

    public void SetCoin(float value)
    {
        // The label is rounded by N0 while the stored value keeps its fraction. For example,
        // 2500.4 shows "2,500" but 2500.4 is sent.
        coin.GetComponent<Text>().text = value.ToString("N0");
        CoinNum = value;
    }

    void AutoFindElementsByType()
    {
        title = GetElement(typeof(HeroStrikeUI_MercenaryRewardPanel_Title));

        image = GetElement(typeof(HeroStrikeUI_MercenaryRewardPanel_Image));

        mercenaryName = GetElement(typeof(HeroStrikeUI_MercenaryRewardPanel_Name));

        description = GetElement(typeof(HeroStrikeUI_MercenaryRewardPanel_Description));

        coin = GetElement(typeof(HeroStrikeUI_MercenaryRewardPanel_Coin));

        watchButton = GetElement(typeof(HeroStrikeUI_MercenaryRewardPanel_WatchButton));

        closeButton = GetElement(typeof(HeroStrikeUI_MercenaryRewardPanel_CloseButton));
    }

    GameObject GetElement(Type type)
    {
        // includeInactive true lets the lookup find children that start hidden. The first match in
        // hierarchy order is used.
        if (transform.GetComponentInChildren(type, true) != null)
        {
            return transform.GetComponentInChildren(type, true).gameObject;
        }
        return null;
    }

    public void WatchVungle()
    {
        // Unlike the rare-monster panel, this leaves the panel visible after the call.
        VungelSdkScript.vungel.ShowVungleADS("MercenaryReward",CoinNum);
    }

    public void OnClose()
    {
        // Only hides the panel; unlike RareMonsterRewardPanel.Close, no diamonds are added.
        gameObject.SetActive(false);
    }
}
