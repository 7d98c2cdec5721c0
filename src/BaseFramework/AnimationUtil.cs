/*
 * Moves its object between two points over `duration` seconds, world or local, as a coroutine the
 * caller starts or yields.
 */
using System.Collections;
using UnityEngine;

namespace BaseFramework
{
	public class AnimationUtil : MonoBehaviour
	{
		public float duration = 0.5f;

		public IEnumerator MovePosition(Vector3 from, Vector3 to, bool isLocal)
		{
			float t = 0;
			while (t < 1)
			{
				t += Time.deltaTime / duration;
				Vector3 position = Vector3.Lerp(from, to, t);
				if (isLocal)
				{
					transform.localPosition = position;
				}
				else
				{
					transform.position = position;
				}
				yield return null;
			}
		}
	}
}
