/*
 * Rotates a child Arrow to show the button's state: Open turns it 180 degrees about z, and Close
 * restores zero rotation.
 */
using UnityEngine;
using UnityEngine.UI;
using BaseFramework;

namespace HeroStrike
{
    public class UsingSkillButton : MonoBehaviour
    {
        private GameObject arrow;

        private void Awake()
        {
            // Requires a direct child named Arrow.
            arrow = transform.Find("Arrow").gameObject;
        }

        public void Open()
        {
            arrow.transform.localEulerAngles = new Vector3(0f, 0f, 180f);
        }

        public void Close()
        {
            arrow.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
        }
    }
}
