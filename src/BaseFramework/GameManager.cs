/*
 * Holds the game's settings and moves between scenes: "PlayGame" loads the scene named in its
 * Name (Gameplay when empty), "EnterMap" loads Gameplay and "Menu" loads Main.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace BaseFramework
{
	public class GameManager : Singleton<GameManager>
	{
		public GameInformation gameInformation;

		void Start()
		{
			EventManager.StartListening("PlayGame", PlayGame);
			EventManager.StartListening("EnterMap", EnterMap);
			EventManager.StartListening("Menu", Menu);
		}

		void PlayGame(EventInfo info)
		{
			string sceneName = string.Empty;
			if (info != null)
			{
				info.eventString.TryGetValue("Name", out sceneName);
			}
			SceneManager.LoadScene(string.IsNullOrEmpty(sceneName) ? "Gameplay" : sceneName);
		}

		void EnterMap(EventInfo info)
		{
			SceneManager.LoadScene("Gameplay");
		}

		void Menu(EventInfo info)
		{
			SceneManager.LoadScene("Main");
		}
	}
}
