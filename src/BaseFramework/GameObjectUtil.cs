/*
 * Instantiates and destroys through a pool for objects that carry IRecycle: Destroy shuts such an
 * object down and deactivates it, and a later Instantiate of the same prefab reactivates it and
 * restarts it instead of cloning. Other objects are plainly instantiated and destroyed.
 */
using System.Collections.Generic;
using UnityEngine;

namespace BaseFramework
{
	public static class GameObjectUtil
	{
		private static Dictionary<GameObject, List<GameObject>> pools = new Dictionary<GameObject, List<GameObject>>();
		private static Dictionary<GameObject, GameObject> prefabOf = new Dictionary<GameObject, GameObject>();

		public static GameObject Instantiate(GameObject prefab, Vector3 position, Transform parent = null)
		{
			GameObject instance = null;
			List<GameObject> pool;
			if (pools.TryGetValue(prefab, out pool))
			{
				pool.RemoveAll(o => o == null);
				if (pool.Count > 0)
				{
					instance = pool[0];
					pool.RemoveAt(0);
				}
			}

			if (instance != null)
			{
				instance.transform.SetParent(parent, false);
				instance.transform.position = position;
				instance.SetActive(true);
				foreach (IRecycle recycle in instance.GetComponents<IRecycle>())
				{
					recycle.Restart();
				}
				return instance;
			}

			instance = Object.Instantiate(prefab, parent);
			instance.transform.position = position;
			if (instance.GetComponents<IRecycle>().Length > 0)
			{
				prefabOf[instance] = prefab;
			}
			return instance;
		}

		public static void Destroy(GameObject gameObject)
		{
			IRecycle[] recycles = gameObject.GetComponents<IRecycle>();
			if (recycles.Length == 0)
			{
				Object.Destroy(gameObject);
				return;
			}
			if (!gameObject.activeSelf)
			{
				return;
			}

			foreach (IRecycle recycle in recycles)
			{
				recycle.Shutdown();
			}
			gameObject.SetActive(false);

			GameObject prefab;
			if (prefabOf.TryGetValue(gameObject, out prefab))
			{
				if (!pools.ContainsKey(prefab))
				{
					pools[prefab] = new List<GameObject>();
				}
				pools[prefab].Add(gameObject);
			}
		}
	}
}
