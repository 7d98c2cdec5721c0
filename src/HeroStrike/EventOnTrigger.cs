/*
 * Raises its TriggerEvent with the other collider when a collider enters this object's trigger, so
 * the inspector can wire what happens on a hit (a bullet's or the fairy's Explode).
 */
using UnityEngine;

namespace HeroStrike
{
	public class EventOnTrigger : MonoBehaviour
	{
		public TriggerEvent onTriggerEnter;

		private void OnTriggerEnter2D(Collider2D other)
		{
			onTriggerEnter.Invoke(other);
		}
	}
}
