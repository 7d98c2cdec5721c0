using UnityEngine;
using UnityEngine.UI;
using GooglePlayGames;
using GooglePlayGames.BasicApi;

namespace BaseFramework{
	public class Menu_Leaderboard : MonoBehaviour {
		
	}
}
