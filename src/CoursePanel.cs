/*
 * Shows a tutorial hand that swaps between two sprites every 0.2 seconds, showing the click marker
 * on every other swap. A saved flag hides the panel on every launch after the first.
 */
using UnityEngine;
using UnityEngine.UI;


public class CoursePanel : MonoBehaviour {
	public GameObject finger;
	public GameObject ClickImage;
	public Sprite[] fingerAni;

	float time=0;
	float ClickTime= 0;
	int fingerIndex;

	// Use this for initialization
	void Start () {
		// SetActive(false) does not stop the rest of Start, so the flag is still written and the
		// click image hidden.
		if(PlayerPrefs.GetInt("FirstPlayGame",0)==1)
		{
			this.gameObject.SetActive(false);
		}
		PlayerPrefs.SetInt("FirstPlayGame",1);
		ClickImage.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
		setFingerAni();
	}

	public void setFingerAni()
	{
		// time starts at 0, so the first Update swaps straight to sprite 1.
		time -= Time.deltaTime;
		if(time <= 0)
		{
			if(fingerIndex == 0)
			{
				time = 0.2f;
				finger.GetComponent<Image>().sprite = fingerAni[1];
				fingerIndex = 1;
				ClickImage.SetActive(false);
			}
			else
			{
				time = 0.2f;
				finger.GetComponent<Image>().sprite = fingerAni[0];
				fingerIndex = 0;
				ClickImage.SetActive(true);
			}
		}
	}
}
