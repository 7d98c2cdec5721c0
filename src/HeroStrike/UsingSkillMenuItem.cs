/*
 * Runs one skill button's cycle. While idle, each frame reads the player's level and deadline for
 * this skill and either locks the button, shows an mm:ss cooldown with a proportional overlay, or
 * enables it. A click disables the button and raises "UseSkill". A matching "StartUsingSkill"
 * event loads the duration and sets isUsing, after which Update hands durationText and this
 * component to the main canvas manager once. CurrentDuration counts that duration down, clears
 * both flags and raises "FinishSkill", which returns the button to the per-frame status check.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using BaseFramework;
using System;

namespace HeroStrike
{
    public class UsingSkillMenuItem : MonoBehaviour
    {
        /// <summary>
        /// The same index selects the skill's player level and deadline and is the "id" matched in
        /// incoming events and sent in outgoing ones.
        /// </summary>
        public int id; //Index into the skill tables

        [Header("Border sprites")]
        public Sprite enableBorder;
        public Sprite disableBorder;

        private GameObject border;          //Border
        private GameObject timeText;        //Time text
        private GameObject shaderImage;     //UseringSkillButton_ShaderImage
        private GameObject durationText;

        private Button buttonComponent;
        private float cooldownTime; //Cool down
        private int skillLevel; //Skill level
        private DateTime skillDeadline;

        public bool isUsing;//check if player currect is using this skill
        public float currentDuration;//currect time leff used to end this skill   
        /// <summary>
        /// Set once the countdown has been handed off. While it is true, Update neither hands it
        /// off again nor runs CheckStatus.
        /// </summary>
        public bool isStartIenu;

        void Awake()
        {
            // Children are looked up in Awake so the references exist before Start, CheckStatus or
            // any event handler uses them.
            AutoFindElementsByType();
            buttonComponent = this.GetComponent<Button>();
        }

        
        void Start()
        {            
            isUsing = false;
            isStartIenu = false;

            // Read once here; it is the divisor for the overlay fill in CheckStatus.
            cooldownTime = Singleton<GameData>.GetInstance().skillInformation.items[id].cooldown;

            this.buttonComponent.onClick.AddListener(delegate
            {
                OnUse();
            });
            // Every button receives this event, and StartUsingSkill keeps only the one whose id
            // matches.
            EventManager.StartListening("StartUsingSkill", StartUsingSkill);
        }

        // Update is called once per frame
        void Update()
        {
            // The first frame after isUsing turns on starts the countdown exactly once. Idle
            // frames refresh the button from player data.
            if ( (isUsing == true) && (isStartIenu == false) )
            {
                isStartIenu = true;
                UI_MainCanvas.manager.StartCurrentDuration(this.durationText,this);       
            }
            else if ((isUsing == false) && (isStartIenu == false))
            {
                CheckStatus();
            }
            
        }

        IEnumerator CurrentDuration()
        {
            do
            {
                // The body runs at least once, and the loop ends only when the value drops below
                // zero, so the check after it always passes.
                currentDuration -= Time.deltaTime;
                this.durationText.GetComponent<Text>().text = currentDuration.ToString("F1");
                yield return new WaitForFixedUpdate();
            } while (currentDuration >= 0);

            if(currentDuration < 0)
            {
                isUsing = false;
                isStartIenu = false;
                // Clamped so a negative remainder does not persist.
                currentDuration = 0;

                {
                    EventInfo info = new EventInfo();
                    info.eventInteger.Add("id",id);
                    EventManager.TriggerEvent("FinishSkill", info);
                }
            }
            yield return null;
        }

        public void CheckStatus()
        {
            skillLevel = Singleton<MyPlayerManager>.GetInstance().skillLevels[id];
            // With no stored deadline, the default DateTime, the earliest representable value, is
            // used, so the current time is always later and the skill counts as ready.
            if (string.Compare(Singleton<MyPlayerManager>.GetInstance().skillDeadlines[id], string.Empty) != 0) {
                skillDeadline = DateTime.Parse(Singleton<MyPlayerManager>.GetInstance().skillDeadlines[id]);
            }
            else {
                skillDeadline = new DateTime();
            }

            durationText.SetActive(false);

            if (skillLevel <= 0)
            {
                this.buttonComponent.enabled = false;
                this.border.GetComponent<Image>().sprite = this.disableBorder;
                this.timeText.SetActive(false);
            }
            else
            {
                int comparison = DateTime.Compare(DateTime.Now, skillDeadline);
                // A result of 0 or less means now is at or before the deadline, so the skill is
                // still cooling down.
                if(0 >= comparison)
                {
                    this.buttonComponent.enabled = false;
                    this.border.GetComponent<Image>().sprite = this.disableBorder;
                    this.timeText.SetActive(true);

                    TimeSpan timeSpan = skillDeadline - DateTime.Now;
                    // Only the minute and second parts are shown, so hours are dropped; 90 seconds
                    // left gives "01:30".
                    this.timeText.GetComponent<Text>().text = timeSpan.Minutes.ToString("D2") + ":" + timeSpan.Seconds.ToString("D2");

                    // The fill is the remaining share of the cooldown: 45 seconds left of a
                    // 60-second cooldown gives 0.75.
                    shaderImage.GetComponent<Image>().fillAmount = (float)timeSpan.TotalSeconds / cooldownTime;
                }
                else
                {
                    this.buttonComponent.enabled = true;
                    this.border.GetComponent<Image>().sprite = this.enableBorder;
                    this.timeText.SetActive(false);
                    shaderImage.GetComponent<Image>().fillAmount = 0;
                }       
            }
        }

        void AutoFindElementsByType()
        {
            this.border = GetElement(typeof(HeroStrikeUI_UsingSkillButton_Border));
            this.timeText = GetElement(typeof(HeroStrikeUI_UsingSkillButton_TimeText));
            this.shaderImage = GetElement(typeof(HeroStrikeUI_UsingSkillButton_ShaderImage));
            this.durationText = GetElement(typeof(HeroStrikeUI_UsingSkillButton_DurationText));
        }

        GameObject GetElement(Type type)
        {
            // The search includes inactive children and returns the first match's GameObject, or
            // null if there is none.
            if (this.transform.GetComponentInChildren(type, true) != null)
            {
                return this.transform.GetComponentInChildren(type, true).gameObject;
            }
            return null;
        }

        void OnUse()
        {
            // Disabling the button on click blocks repeat presses; later idle frames set its state
            // again through CheckStatus.
            this.buttonComponent.enabled = false;

            {
                EventInfo info = new EventInfo();
                info.eventInteger.Add("id", id);
                EventManager.TriggerEvent("UseSkill", info);
            }
        }

        void StartUsingSkill(EventInfo info)
        {
            float duration;
            int skillId;

            // A missing key leaves the out value at 0, so a missing id compares as 0 and a missing
            // duration as 0.
            info.eventInteger.TryGetValue("id", out skillId);
            info.eventFloat.TryGetValue("duration", out duration);

            if (skillId == id)
            {
                currentDuration = duration;
                isUsing = true;
                this.durationText.GetComponent<Text>().text = currentDuration.ToString("F1");
                durationText.SetActive(true);
            }
        }
    }

}
