/*
 * Plays a sound on every click of this object's Button. It uses buttonSound if one is assigned,
 * otherwise SoundManager's clickSound.
 */
using UnityEngine;
using UnityEngine.UI;

namespace BaseFramework{
	public class UIButton : MonoBehaviour {

		public AudioClip buttonSound;

		// Use this for initialization 
		void Start () {	
			this.GetComponent<Button>().onClick.AddListener(()=>{OnClickButton();});
		}

		void OnClickButton()
		{
			if (buttonSound == null)
				Singleton<SoundManager>.GetInstance().PlaySfx(Singleton<SoundManager>.GetInstance().clickSound);
			else
				Singleton<SoundManager>.GetInstance().PlaySfx(buttonSound);
		}
	}
}
