/*
 * Empty component that UICommonMenu looks up to find a menu's scroll content.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class HeroStrikeUI_Menu_Content : MonoBehaviour {

	void Start () {
	}
	
	void Update () {
	}
}
