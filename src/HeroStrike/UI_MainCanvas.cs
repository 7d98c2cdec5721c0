/*
 * Runs the main HUD canvas across scenes. Start creates a timer in Gameplay that gates the
 * free-diamond video button. Each frame, Update watches for a scene change and then offers the
 * offline gold reward (Gameplay only) and resizes the layout for the detected device model.
 * Pausing the app in Gameplay collects the offline reward and resuming offers it again. Skill
 * durations count down in coroutines that fire FinishSkill when they run out.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using UnityEngine.UI;
using BaseFramework;
using System.Runtime.InteropServices;
using System;

namespace HeroStrike
{
	public class UI_MainCanvas : MonoBehaviour {
		/// <summary>
		/// Points at the most recently started instance, so other code can call
		/// StartCurrentDuration and the reward methods on it.
		/// </summary>
		public static UI_MainCanvas manager;
		public GameObject BossFaildRewardPanel;
		public GameObject LoadingPanel,OfflineReward;
		public GameObject[] PushItem;
		/// <summary>
		/// Gates FreeDiamondButton. Only Start and the timer callbacks change it.
		/// </summary>
		public bool FreeDiamondIsCanGet;
		public Text GetDiamondTime;
		public GameObject CantWatch;
		UFTimer ufTimer;
		public Image PushIcon;
		Sprite icon;
		public Text DiamondText,ShopDiamondText;
		/// <summary>
		/// Starts null, so the first Update always treats the current scene as newly entered.
		/// </summary>
		string lastScenceName;
		[DllImport("__Internal")]
		private static extern void getShowGameInfo(string language);
		// Use this for initialization
		void Start () {
			manager = this;
			// The video timer and the free-diamond state are set up only when the canvas starts
			// inside the Gameplay scene.
			if(Application.loadedLevelName == "Gameplay")
			{
				FreeDiamondIsCanGet = true;
				CantWatch.SetActive(false);
				// The null check creates the timer only once per instance.
				if(ufTimer == null)
				{
					// Creates a timer of length 300 under the VideoTimer_Map name.
					ufTimer = _Singleton<UFTimerManager>.Instance.CreateTimer(UFTimerName.VideoTimer_Map,300f);
					// The first callback locks the button and shows CantWatch, the second writes
					// the remaining time into GetDiamondTime, and the last unlocks it and clears
					// the text.
					ufTimer.BindingTimerEvent(()=>{
						FreeDiamondIsCanGet = false;
						CantWatch.SetActive(true);
					},()=>{
						GetDiamondTime.text = ufTimer.restTimeInFormat;
					},()=>{

					},()=>{
						FreeDiamondIsCanGet = true;
						CantWatch.SetActive(false);
						GetDiamondTime.text = string.Empty;
					});
					ufTimer.StartTimer();
				}
			}
			// Any exception while reading the diamond count is swallowed, leaving DiamondText as
			// it was.
			try{
				DiamondText.text = MyPlayerManager.GetInstance().diamond.ToString();
			}catch(Exception){
			}
		}
		void OnDestory()
		{
			_Singleton<UFTimerManager>.Instance.RemoveTimer(ufTimer.timerName);
		}
		// Update is called once per frame
		void Update () {
			// The layout work runs once per scene change, not every frame.
			if(lastScenceName != Application.loadedLevelName )
			{
				lastScenceName = Application.loadedLevelName;
				if(Application.loadedLevelName == "Gameplay")
				{
					ShowOfflineReward();
				}
				// Sizes in SetUIOfMode are multiplied, not set, so each entry into Gameplay scales
				// them again from their current values.
				SetUIOfMode();
			}

			// Pressing G downloads a fixed image into PushIcon.
			if(Input.GetKeyDown(KeyCode.G))
			{
					StartCoroutine(GetImageFromUrl("http://is1.mzstatic.com/image/thumb/Purple127/v4/d5/d7/6f/d5d76f5d-44c3-8981-24af-e8645409cbc7/source/512x512bb.jpg"));
			}
		}
		IEnumerator GetImageFromUrl(string iconUrl)
		{
			Debug.Log("   图标网址:"+iconUrl);
			WWW www = new WWW(iconUrl);
			yield return www;
			// Only a download with no error replaces the sprite. It covers the whole texture with
			// its pivot at the centre.
			if(string.IsNullOrEmpty(www.error))
			{
				icon = Sprite.Create(www.texture,new Rect(0,0,www.texture.width,www.texture.height),Vector2.one * 0.5f);
				PushIcon.sprite = icon;
			}
			yield return null;
		}

		//技能持续时间
		public void StartCurrentDuration(GameObject durationText,UsingSkillMenuItem item){
			// Each call starts a separate coroutine, so two calls for one item both subtract from
			// the same currentDuration.
			StartCoroutine(CurrentDuration(durationText,item));
			Debug.Log("开启id" + item.id + "的技能倒计时协程");
		}

		IEnumerator CurrentDuration(GameObject durationText,UsingSkillMenuItem item){
			// The do-while subtracts before testing, so a duration already at 0 still takes one
			// step and then ends.
			do{
				item.currentDuration -= Time.deltaTime ;
				durationText.GetComponent<Text>().text = item.currentDuration.ToString("F1");
				// Advances once per physics step. For example, 1.0 falling by 0.02 per step shows
				// 1.0, 1.0, 0.9 and so on, and stops on the first value below zero.
				yield return new WaitForFixedUpdate ();
			}while(item.currentDuration >= 0);
			// Clears the item's using flags and clamps its duration to 0. It then announces
			// FinishSkill with the item's id under the key "id".
			if(item.currentDuration < 0){
				item.isUsing = false;
				item.isStartIenu = false;
				item.currentDuration = 0;
				EventInfo info = new EventInfo();
				info.eventInteger.Add("id",item.id);
				Debug.Log(item.id + "号技能结束");
				EventManager.TriggerEvent("FinishSkill",info);
			}
			yield return null;
		}

		void OnApplicationPause(bool isPause){
			// Pause handling applies only in the Gameplay scene.
			if(Application.loadedLevelName != "Gameplay")
				return;
			// Pauses and resumes while VungleIsPlaying is set are ignored, so showing an ad
			// neither collects nor re-offers the reward.
			if(VungelSdkScript.vungel.VungleIsPlaying)
				return;
			if(isPause)
			{
				OffLineOkButton();
			}
			else{
				ShowOfflineReward();
			}
		}
		void OnApplicaitonQuit()
		{
			OffLineOkButton();
		}
		public void ShowOfflineReward(){
			if(MyPlayerManager.GetInstance() == null)
				return;
			// Rewards under 10 are not shown. Otherwise the panel displays the value truncated to
			// an int, so 12.7 appears as "12".
			if(MyPlayerManager.GetInstance().CalculateRewardGold() < 10)
				return;
			OfflineReward.SetActive(true);
			OfflineReward.transform.Find("GiftNumber").GetComponent<Text>().text = ((int)MyPlayerManager.GetInstance().CalculateRewardGold()).ToString();	
		}
		public void OffLineOkButton()
		{
			// Collects the reward, hides the panel and then fires StartCheckRewardGold.
			MyPlayerManager.GetInstance().GetOfflineReward();
			OfflineReward.SetActive(false);
			EventManager.TriggerEvent("StartCheckRewardGold",null);
		}
		public void FreeDiamondButton()
		{
			// Shows the "FreeDiamond" Vungle ad, restarts the timer and shows CantWatch. It does
			// not clear FreeDiamondIsCanGet itself.
			if(FreeDiamondIsCanGet)
			{
				Debug.Log("kan");
				VungelSdkScript.vungel.ShowVungleADS("FreeDiamond",15);
				ufTimer.RestartTimer();
				CantWatch.SetActive(true);
			}
			else{
				Debug.Log("bukan");
				return;
			}
		}
		void SetUIOfMode()
		{
			
			// Layout depends on Language.model and the scene. The Main branches change nothing.
			if(Language.model == Model.iphone)
			{
				if(Application.loadedLevelName == "Gameplay")
				{
					for(int i = 0;i < transform.childCount;i ++)
					{
						if(transform.GetChild(i).name == "RewardIcon"||transform.GetChild(i).name == "RefightingBossIcon" || transform.GetChild(i).name == "LuckyboxIcon" || transform.GetChild(i).name == "PowerBar")
							continue;
						// Children named in this list keep their size. Every other child grows by
						// 1.3, so 100×50 becomes 130×65.
						if(transform.GetChild(i).name == "RewardIcon" || transform.GetChild(i).name == "RefightingBossIcon" || transform.GetChild(i).name == "LuckyboxIcon" || transform.GetChild(i).name == "PowerBar" || transform.GetChild(i).name == "CoinBackground" || transform.GetChild(i).name == "DiamondInfo" || transform.GetChild(i).name == "StageBackground" || transform.GetChild(i).name == "MonsterBloodSlider")
							continue;
						else 	
							transform.GetChild(i).GetComponent<RectTransform>().sizeDelta *= 1.3f;	
					}
					// Sets only the height of BigBossRewardPanel and keeps its width.
					transform.Find("BigBossRewardPanel").GetComponent<RectTransform>().sizeDelta = new Vector2(transform.Find("BigBossRewardPanel").GetComponent<RectTransform>().sizeDelta.x,2200);				
				}
				else if(Application.loadedLevelName == "Main")
				{
				}
			}
			else if(Language.model == Model.iphoneX)
			{
				if(Application.loadedLevelName == "Gameplay")
				{
					// The iphoneX branch moves the camera to its own size and position before
					// rescaling the children.
					Camera.main.GetComponent<Camera>().orthographicSize = 11.74f;
					Camera.main.transform.position = new Vector3(0,1.2f,-10);
					for(int i = 0;i < transform.childCount;i ++)
					{
						
						// The four icons keep their scale, and every other child is scaled to
						// 0.88.
						if(transform.GetChild(i).name == "RewardIcon"||transform.GetChild(i).name == "RefightingBossIcon" || transform.GetChild(i).name == "LuckyboxIcon" || transform.GetChild(i).name == "PowerBar")
							continue;
						else 	
							transform.GetChild(i).GetComponent<RectTransform>().localScale = new Vector3(0.88f,0.88f,0);
						// The eight listed names keep their size, and every other child doubles.
						// This continue also skips the menu repositioning below for those names.
						if(transform.GetChild(i).name == "RewardIcon" || transform.GetChild(i).name == "RefightingBossIcon" || transform.GetChild(i).name == "LuckyboxIcon" || transform.GetChild(i).name == "PowerBar" || transform.GetChild(i).name == "CoinBackground" || transform.GetChild(i).name == "DiamondInfo" || transform.GetChild(i).name == "StageBackground" || transform.GetChild(i).name == "MonsterBloodSlider")
							continue;
						else 	
							transform.GetChild(i).GetComponent<RectTransform>().sizeDelta *= 2;
						// The five menus keep their x and are moved to y −240.
						if(transform.GetChild(i).name == "MercenaryMenu" || transform.GetChild(i).name == "QuestMenu" ||transform.GetChild(i).name == "SkillMenu" || transform.GetChild(i).name == "ShopMenu" ||transform.GetChild(i).name == "EnchantMenu")
							transform.GetChild(i).GetComponent<RectTransform>().anchoredPosition = new Vector2(transform.GetChild(i).GetComponent<RectTransform>().anchoredPosition.x,-240);				
					}
					// Find searches only direct children, so each named child must sit directly
					// under this canvas, or the lookup returns null and the access throws.
					transform.Find("MenuButtons").GetComponent<RectTransform>().anchoredPosition = new Vector2(0,-116.55f);				
					transform.Find("MenuPanel").GetComponent<RectTransform>().anchoredPosition = new Vector2(0,-120);				
					transform.Find("UsingSkillMenu").GetComponent<RectTransform>().anchoredPosition = new Vector2(0,-116.55f);				
					transform.Find("CoinBackground").GetComponent<RectTransform>().anchoredPosition = new Vector2(0,820.4999f);				
					transform.Find("DiamondInfo").GetComponent<RectTransform>().anchoredPosition = new Vector2(-316,817.82f);				
					transform.Find("FreeDiamond").GetComponent<RectTransform>().anchoredPosition = new Vector2(-103.35f,-484.1f);				
					transform.Find("FreeDiamond").GetComponent<RectTransform>().sizeDelta = new Vector2(200,130);		
					transform.Find("StageBackground").GetComponent<RectTransform>().anchoredPosition = new Vector2(329,820.5f);				
					transform.Find("MonsterBloodSlider").GetComponent<RectTransform>().anchoredPosition = new Vector2(0,752);				
					transform.Find("RewardIcon").GetComponent<RectTransform>().anchoredPosition = new Vector2(108,-330);				
					transform.Find("RefightingBossIcon").GetComponent<RectTransform>().anchoredPosition = new Vector2(-335.3497f,454.6f);				
					transform.Find("LuckyboxIcon").GetComponent<RectTransform>().anchoredPosition = new Vector2(-95,-316.3f);				
					transform.Find("PowerBar").GetComponent<RectTransform>().anchoredPosition = new Vector2(-41f,83.1f);				
					transform.Find("BigBossRewardPanel").GetComponent<RectTransform>().sizeDelta = new Vector2(transform.Find("BigBossRewardPanel").GetComponent<RectTransform>().sizeDelta.x,2600);				
				}
				else if(Application.loadedLevelName == "Main")
				{
				}
			}
			else if(Language.model == Model.ipad)	
			{
				if(Application.loadedLevelName == "Gameplay")
				{
					// The iPad branch uses a smaller camera size and then doubles every child not
					// in the eight-name list.
					Camera.main.GetComponent<Camera>().orthographicSize = 8.35f;
					for(int i = 0;i < transform.childCount;i ++)
					{
						if(transform.GetChild(i).name == "RewardIcon" || transform.GetChild(i).name == "RefightingBossIcon" || transform.GetChild(i).name == "LuckyboxIcon" || transform.GetChild(i).name == "PowerBar")
							continue;
						if(transform.GetChild(i).name == "RewardIcon" || transform.GetChild(i).name == "RefightingBossIcon" || transform.GetChild(i).name == "LuckyboxIcon" || transform.GetChild(i).name == "PowerBar" || transform.GetChild(i).name == "CoinBackground" || transform.GetChild(i).name == "DiamondInfo" || transform.GetChild(i).name == "StageBackground" || transform.GetChild(i).name == "MonsterBloodSlider")
							continue;
						else 	
							transform.GetChild(i).GetComponent<RectTransform>().sizeDelta *= 2;	
					}
					transform.Find("FreeDiamond").GetComponent<RectTransform>().anchoredPosition = new Vector2(-114.54f,-417);				
					transform.Find("FreeDiamond").GetComponent<RectTransform>().sizeDelta = new Vector2(158.3f,110);		
					transform.Find("BigBossRewardPanel").GetComponent<RectTransform>().sizeDelta = new Vector2(transform.Find("BigBossRewardPanel").GetComponent<RectTransform>().sizeDelta.x,2000);				
				}
				else if(Application.loadedLevelName == "Main")
				{
				}

			}
			// Runs for every model whenever the scene at build index 2 is loaded. It sizes
			// FreeDiamond's Image to match FreeDiamond itself.
			if(Application.loadedLevel == 2)
			{
				transform.Find("FreeDiamond").transform.Find("Image").GetComponent<RectTransform>().sizeDelta = new Vector2(transform.Find("FreeDiamond").GetComponent<RectTransform>().sizeDelta.x,transform.Find("FreeDiamond").GetComponent<RectTransform>().sizeDelta.y);
			}
		}


	}
}
