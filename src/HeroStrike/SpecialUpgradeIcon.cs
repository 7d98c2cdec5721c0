/*
 * Marks an upgrade icon as on or off by changing only the alpha of its Image color, keeping red,
 * green and blue.
 */
using UnityEngine;
using UnityEngine.UI;

namespace HeroStrike
{
    public class SpecialUpgradeIcon : MonoBehaviour
    {
        public void Active()
        {
            Color tmpColor = GetComponent<Image>().color;

            // Active sets alpha 1 and Inactive sets 0.5; repeated calls set the same value again.
            GetComponent<Image>().color = new Color(tmpColor.r, tmpColor.g, tmpColor.b, 1.0f);
        }

        public void Inactive()
        {
            Color tmpColor = GetComponent<Image>().color;

            GetComponent<Image>().color = new Color(tmpColor.r, tmpColor.g, tmpColor.b, 0.5f);
        }
    }
}
