/*
 * Plays SoundManager's click sound as a sound effect every time the attached Toggle changes value,
 * whether switched on or off.
 */
using UnityEngine;
using UnityEngine.UI;

namespace BaseFramework
{
    public class UIToggle : MonoBehaviour
    {
        // Use this for initialization
        void Start()
        {
            GetComponent<Toggle>().onValueChanged.AddListener((bool isOn) => OnToggleButton());
        }

        void OnToggleButton()
        {
            Singleton<SoundManager>.GetInstance().PlaySfx(Singleton<SoundManager>.GetInstance().clickSound);
        }
    }
}
