/*
 * Component that only holds a public LoadingScene string, editable in the inspector.
 */
using UnityEngine;

namespace BaseFramework
{
	public class Menu_PlayButton : MonoBehaviour {
		public string LoadingScene = string.Empty;
	}
}
