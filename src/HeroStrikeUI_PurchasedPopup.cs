/*
 * Component with no state; its Start and Update methods do nothing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class HeroStrikeUI_PurchasedPopup : MonoBehaviour {

	void Start () {
	}
	
	void Update () {
	}
}
