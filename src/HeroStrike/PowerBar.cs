/*
 * Shows the game controller's power level as a filled image and toggles a fire animation. Awake
 * caches the object named GameController and the children Power and PowerFire. Start subscribes to
 * the UsingAutoFire and EndAutoFire events. Update copies the power ratio into the fill every
 * frame.
 */
using UnityEngine;
using UnityEngine.UI;
using BaseFramework;
using UnityEngine.Events;

namespace HeroStrike
{
    public class PowerBar : MonoBehaviour
    {
        GameObject power;
        GameObject powerFire;

        GameController gameController;

        // Use this for initialization
        void Awake()
        {
            gameController = GameObject.Find("GameController").GetComponent<GameController>();

            powerFire = transform.Find("PowerFire").gameObject;
            power = transform.Find("Power").gameObject;
        }

        private void Start()
        {
            EventManager.StartListening("UsingAutoFire", AutoFire);
            EventManager.StartListening("EndAutoFire", EndAutoFire);
        }

        // Update is called once per frame
        void Update()
        {
            // The fill is powerPoints divided by maxPowerPoints, recomputed each frame.
            // Image.fillAmount is clamped to the 0–1 range.
            power.GetComponent<Image>().fillAmount = gameController.powerPoints / gameController.maxPowerPoints;
        }

        void AutoFire(EventInfo info)
        {
            // The PowerFire child's Animator and this object's own Animator get the same "fire"
            // bool, so the two stay in step. EndAutoFire clears both.
            powerFire.GetComponent<Animator>().SetBool("fire", true);
            GetComponent<Animator>().SetBool("fire", true);
        }

        void EndAutoFire(EventInfo info)
        {
            powerFire.GetComponent<Animator>().SetBool("fire", false);
            GetComponent<Animator>().SetBool("fire", false);
        }
    }
}
