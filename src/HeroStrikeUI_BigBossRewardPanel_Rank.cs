using UnityEngine;
using UnityEngine.UI;

public class HeroStrikeUI_BigBossRewardPanel_Rank : MonoBehaviour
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
