/*
 * A rare-monster reward dialog whose title, image, name, watch and close controls are found by
 * marker component in Awake. Each enable makes the watch button visible again. The close button
 * grants 2 diamonds through MyPlayerManager and hides the panel. WatchVungle instead passes
 * "RareMonsterReward" and 30 to VungelSdkScript and hides the panel without that grant.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using BaseFramework;

namespace HeroStrike
{
    public class RareMonsterRewardPanel : MonoBehaviour
    {
        GameObject title;
        GameObject image;
        GameObject monsterName;
        GameObject watchButton;
        GameObject closeButton;

        // Use this for initialization
        void Awake()
        {
            AutoFindElementsByType();
        }

        void Start()
        {
            title.GetComponent<Text>().supportRichText = true;


            // The close button goes through OnClose to Close, so the diamond grant happens on
            // every press.
            closeButton.GetComponent<Button>().onClick.AddListener(() => { OnClose(); });
        }

        void OnEnable()
        {
            // Resets the watch button to visible on each activation, whatever state an earlier
            // showing left it in.
            watchButton.SetActive(true);
        }

        public void SetupWatchVideoButton(string eventWhenSuccess, EventInfo info)
        {
        }

        // Update is called once per frame
        void Update()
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

        public void SetMonsterName(string value)
        {
            monsterName.GetComponent<Text>().text = value;
        }

        void AutoFindElementsByType()
        {
            title = GetElement(typeof(HeroStrikeUI_RareMonsterRewardPanel_Title));

            image = GetElement(typeof(HeroStrikeUI_RareMonsterRewardPanel_Image));

            monsterName = GetElement(typeof(HeroStrikeUI_RareMonsterRewardPanel_MonsterName));

            watchButton = GetElement(typeof(HeroStrikeUI_RareMonsterRewardPanel_WatchButton));

            closeButton = GetElement(typeof(HeroStrikeUI_RareMonsterRewardPanel_CloseButton));
        }

        GameObject GetElement(Type type)
        {
            if (transform.GetComponentInChildren(type, true) != null)
            {
                return transform.GetComponentInChildren(type, true).gameObject;
            }
            return null;
        }

        void OnClose()      //按下⾸頁的關閉鈕
        {
            Close();
        }

        public void Close()     //真正使⽤到關閉介⾯
        {
            // Every call adds 2 diamonds before hiding, so two calls add 4.
            MyPlayerManager.GetInstance().AddDiamond(2);
            gameObject.SetActive(false);
        }

        public void WatchVungle()
        {
            Debug.Log("播放广告");
            // 30 is passed as the amount argument. This path does not call Close, so the 2-diamond
            // grant is skipped.
            VungelSdkScript.vungel.ShowVungleADS("RareMonsterReward",30);
            gameObject.SetActive(false);
        }
    }
}
