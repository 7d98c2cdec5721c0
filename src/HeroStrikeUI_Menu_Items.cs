/*
 * Empty component that UICommonMenu looks up to find the parent of the menu items.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class HeroStrikeUI_Menu_Items : MonoBehaviour {

	void Start () {
	}
	
	void Update () {
	}
}
