/*
 * Shows the reward screen after a big boss. Callers set the remaining time, bonus and gold. On
 * each enable the reward button is hidden and a coroutine counts the time down to zero while
 * counting the bonus up from zero, then shows the button. Clicking it hides the panel and raises
 * OpenRewardBigBoss. The UI parts are found in Awake by marker components on children.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using BaseFramework;

namespace HeroStrike{

public class BigBossRewardPanel : MonoBehaviour
{
    public List<Sprite> listRankSprite;

    private GameObject rank; 
    private GameObject remainingTimeText;
    private GameObject goldText;
    private GameObject bonusText;
    private GameObject rewardButton;

    private float remainingTime;
    private float bonus;
    /// <summary>
    /// Length of the count animation in seconds.
    /// </summary>
    private float timeToRunText = 2;


    void Awake()
    {
        AutoFindElementsByType();
    }

    // Start is called before the first frame update
    void Start()
    {
        rewardButton.GetComponent<Button>().onClick.AddListener(()=> {
            OnReward();
        });
    }

    void OnEnable()
    {
        // Awake runs before OnEnable, so rewardButton is already found here.
        rewardButton.SetActive(false);
        StartCoroutine(RunText());
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    IEnumerator RunText()
    {
        float tPos = 0;
        // remainingTime and bonus are read on every frame of the loop, so values set during this
        // pause are still used.
        yield return new WaitForSeconds(1.5f);
        while (tPos < 1) {
            // With timeToRunText 2 at 60 fps, each frame adds about 0.0083, so the loop runs about
            // 120 frames. Lerp clamps t to 0..1, so the last frame shows exactly "0.0s" and the
            // full bonus.
            tPos += Time.deltaTime / timeToRunText;
            float currentRemainingTime = Mathf.Lerp(remainingTime, 0, tPos);
            float currentBonus = Mathf.Lerp(0, bonus, tPos);

            remainingTimeText.GetComponent<Text>().text = currentRemainingTime.ToString("F1") + "s";
            bonusText.GetComponent<Text>().text = currentBonus.ToString("N0");
            // Yielding any value other than a yield instruction waits one frame, the same as yield
            // return null.
            yield return false;
        }
        rewardButton.SetActive(true);
    }

    /// <summary>
    /// Needs at least six sprites in listRankSprite. For example, 22 seconds is above 20 but not
    /// above 25, so it picks index 1; exactly 25 also gets index 1, and 5 or less gets index 5.
    /// </summary>
    public void CheckRank() 
    {
        if (remainingTime > 25) {
            rank.GetComponent<Image>().sprite = listRankSprite[0];
        }
        else if (remainingTime > 20) {
            rank.GetComponent<Image>().sprite = listRankSprite[1];
        }
        else if (remainingTime > 15) {
            rank.GetComponent<Image>().sprite = listRankSprite[2];
        }
        else if (remainingTime > 10) {
            rank.GetComponent<Image>().sprite = listRankSprite[3];
        }
        else if (remainingTime > 5) {
            rank.GetComponent<Image>().sprite = listRankSprite[4];
        }
        else {
            rank.GetComponent<Image>().sprite = listRankSprite[5];
        }
    }

    public void SetRemainingTime(float value) 
    {
        remainingTime = value;
        // Shown with one decimal, so 12.34 becomes "12.3s".
        remainingTimeText.GetComponent<Text>().text = value.ToString("F1") + "s";
    }

    public void SetBonus(float value)
    {
        bonus = value;
        // Only the stored value changes here; the label starts at "0" because RunText counts up
        // from zero.
        bonusText.GetComponent<Text>().text = "0";
    }

    public void SetGold(float value) 
    {
        goldText.GetComponent<Text>().text = value.ToString("N0");
    }

    private void AutoFindElementsByType() {
        remainingTimeText = GetElement(typeof(HeroStrikeUI_BigBossRewardPanel_RemainTime));
        bonusText = GetElement(typeof(HeroStrikeUI_BigBossRewardPanel_Bonus));
        goldText = GetElement(typeof(HeroStrikeUI_BigBossRewardPanel_Gold));
        rewardButton = GetElement(typeof(HeroStrikeUI_BigBossRewardPanel_RewardButton));
        rank = GetElement(typeof(HeroStrikeUI_BigBossRewardPanel_Rank));
    }

    /// <summary>
    /// Searches this object and its children, inactive ones included, and returns the first match,
    /// or null if there is none.
    /// </summary>
    private GameObject GetElement(Type type) {
        if (this.transform.GetComponentInChildren(type, true) != null) 
            return this.transform.GetComponentInChildren(type, true).gameObject;
        else 
            return null;
    }

    void OnReward()
    {
        // Hides the panel before raising the event, so listeners see it inactive.
        this.gameObject.SetActive(false);
        EventManager.TriggerEvent("OpenRewardBigBoss", null);
    }

}

}
