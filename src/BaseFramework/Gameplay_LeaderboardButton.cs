using UnityEngine;
using UnityEngine.UI;
using GooglePlayGames;
using GooglePlayGames.BasicApi;

namespace BaseFramework{
	public class Gameplay_LeaderboardButton : MonoBehaviour {
	}
}
