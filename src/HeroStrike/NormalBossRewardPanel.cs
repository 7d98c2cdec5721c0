/*
 * A timed reward banner. Awake finds the children named RewardText, Diamond and Coin by name, so
 * those names must exist. Each time the object is enabled it resets the icon to coin and starts a
 * two-second countdown that disables it again. SetRewardText and SetImage let the caller fill in
 * the text and pick the diamond icon.
 */
using UnityEngine;
using UnityEngine.UI;

namespace HeroStrike
{
    public class NormalBossRewardPanel : MonoBehaviour
    {
        GameObject rewardText;
        GameObject DiamondImage;
        GameObject CoinImage;

        private void Awake()
        {
            rewardText = transform.Find("RewardText").gameObject;
            DiamondImage = transform.Find("Diamond").gameObject;
            CoinImage = transform.Find("Coin").gameObject;
        }

        private void OnEnable()
        {
            // OnEnable runs on every activation, so each showing gets its own two-second timer.
            // Because of the coin reset below, SetImage(true) must be called after activation: a
            // diamond choice made while inactive is overwritten here.
            StartCoroutine(WaitForDisappear());
            DiamondImage.SetActive(false);
            CoinImage.SetActive(true);
        }

        System.Collections.IEnumerator WaitForDisappear()
        {
            yield return new WaitForSeconds(2);
            gameObject.SetActive(false);
        }

        /// <summary>
        /// 设置显示内容
        /// </summary>
        public void SetRewardText(string text)
        {
            rewardText.GetComponent<Text>().text = text;
        }

        /// <summary>
        /// 设置显示图片类型
        /// </summary>
        public void SetImage(bool isDiamond)
        {
            if (isDiamond)
            {
                DiamondImage.SetActive(true);
                CoinImage.SetActive(false);
                // The diamond branch also spawns the prefab loaded from Resources path
                // "prefabs/Diamond" under the object named Canvas, once per call.
                Instantiate(Resources.Load("prefabs/Diamond") as GameObject, GameObject.Find("Canvas").transform);
            }
            else
            {
                DiamondImage.SetActive(false);
                CoinImage.SetActive(true);
            }

        }

    }
}
