using UnityEngine;
using UnityEngine.UI;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;

namespace BaseFramework{
	public class Menu_GameCenter : MonoBehaviour {
	}
}
