/*
 * Empty component that UICommonMenu looks up to find a menu's close button.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class HeroStrikeUI_Menu_CloseButton : MonoBehaviour {

	void Start () {
	}
	
	void Update () {
	}
}
