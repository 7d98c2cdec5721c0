using UnityEngine;
using UnityEngine.UI;

public class HeroStrikeUI_MercenaryMenu : MonoBehaviour
{

	// Use this for initialization
	void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}
}
