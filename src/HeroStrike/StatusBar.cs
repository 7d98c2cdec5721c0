/*
 * Sets a Slider's value and colors its fill image: maxColor at 1 or above, normalColor below.
 */
using UnityEngine;
using UnityEngine.UI;

namespace HeroStrike
{
    public class StatusBar : MonoBehaviour
    {
        public Color normalColor;
        public Color maxColor;

        public GameObject fill;

        public void SetValue(float value)       //更新进度条
        {
            GetComponent<Slider>().value = value;

            // The Slider clamps its value to its own range, but this test uses the raw argument.
            // So 1.3 picks maxColor, while 0.99 stays normalColor.
            if (value >= 1)
            {
                fill.GetComponent<Image>().color = maxColor;
            }
            else
            {
                fill.GetComponent<Image>().color = normalColor;
            }
        }
    }
}
