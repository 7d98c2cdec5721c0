using UnityEngine;
using UnityEngine.UI;
using BaseFramework;

public class Gameplay_Joystick : MonoBehaviour {
	// Use this for initialization
	void Start () {	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
