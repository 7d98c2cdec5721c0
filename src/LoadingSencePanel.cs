using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using BaseFramework;
using System;
using UnityEngine.SceneManagement;
using HeroStrike;
public class LoadingSencePanel : MonoBehaviour
{


	void Start()
	{

		float aspect=Screen.height/(float)Screen.width;
		aspect = (float)System.Math.Round(aspect, 2);
		Debug.Log("aspect为"+aspect);

		if (aspect==1.6f)
		{
			//  16:10	Mobile			Apple iPad, iPad Mini, Asus Transformer Pad tablet
			//标准1128.1：1567.3
			transform.Find("Loading").GetComponent<RectTransform>().sizeDelta = new Vector2(1128.1f, 1567.3f);
		}
		else if (aspect==1.78f)
		{


			Debug.Log("设置iphone坐标");
			//	16:9			HD video, HDTV, TV (widescreen), LCD monitor, Plasma TV, notebook/laptop
			//标准1128.1：1567.3
			transform .Find("Loading").GetComponent<RectTransform>().sizeDelta = new Vector2(1128.1f, 1567.3f);
		}
		else if (aspect==1.5f)
		{
			//  3:2				Mobile			Blackberry, Nokia, Palm devices
			//标准1128.1：1567.3
			transform.Find("Loading").GetComponent<RectTransform>().sizeDelta = new Vector2(1128.1f, 1567.3f);
		}
		else if (aspect==1.33f)
		{
			//	4:3				Standard definition, VGA, iPad 1 and 2, iPad Mini
			transform.Find("Loading").GetComponent<RectTransform>().sizeDelta = new Vector2(814.7f, 1217.9f);
		}
		else if (aspect==1.67f)
		{
			//  5:3				T3 Evo Android Tablet
			//标准1128.1：1567.3
			transform.Find("Loading").GetComponent<RectTransform>().sizeDelta = new Vector2(1128.1f, 1567.3f);
		}
		else if (aspect==1.25f)
		{
			//  5:4				"Square" monitor
			transform.Find("Loading").GetComponent<RectTransform>().sizeDelta = new Vector2(814.7f, 1217.9f);
		}
		else if (aspect>=2.17f)
		{
			//  19:9	 Mobile		iPhoneX 
			//  20:9	 Mobile		Samsung s8 / s8 Plus
			//	x:y				Other		
			
			transform.Find("Loading").GetComponent<RectTransform>().sizeDelta = new Vector2(1301.4f, 1938.9f);
		}


		//加载当前场景
		StartCoroutine("startLoadAsy");
		}
	/// <summary>
	/// 加载下个场景
	/// </summary>
	/// <returns></returns>
	public IEnumerator startLoadAsy()
    {
        yield return new WaitForSecondsRealtime(1f);
        if (Singleton<MyPlayerManager>.GetInstance() != null)
        {
            if (Singleton<MyPlayerManager>.GetInstance().GameIsWillReset)
            {
                Singleton<MyPlayerManager>.GetInstance().GameIsWillReset = false;
                Singleton<BaseFramework.PlayerManager>.GetInstance().ResetData();
                Debug.Log("重置");
                MyPlayerManager.GetInstance().ResetInit();
                EventInfo eventInfo = new EventInfo();
                eventInfo.eventString.Add("Name", string.Empty);
                EventManager.TriggerEvent("PlayGame", eventInfo);
            }
            else
            {
                EventInfo eventInfo = new EventInfo();
                eventInfo.eventString.Add("Name", string.Empty);
                EventManager.TriggerEvent("PlayGame", eventInfo);
            }
        }
        else
        {
            SceneManager.LoadScene("Main");
        }
        yield return null;
    }
	
	// Update is called once per frame
	void Update()
	{

	}
}
