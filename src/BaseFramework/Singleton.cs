/*
 * Base for the scene's manager components. GetInstance returns the one instance found in the loaded
 * scenes (it creates none; null when there is none) and runs its Initialize once, on the call that
 * finds it. A kept instance that has been destroyed is looked up again.
 */
using UnityEngine;

namespace BaseFramework
{
	public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
	{
		private static T instance;

		public static T GetInstance()
		{
			if (instance == null)
			{
				instance = FindObjectOfType<T>();
				if (instance != null)
				{
					(instance as Singleton<T>).Initialize();
				}
			}
			return instance;
		}

		protected virtual void Initialize()
		{
		}
	}
}
