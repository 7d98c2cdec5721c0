/*
 * Component with no state; its Start and Update methods do nothing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class HeroStrikeUI_MenuItem_UseButton : MonoBehaviour {

	void Start () {
	}
	
	void Update () {
	}
}
