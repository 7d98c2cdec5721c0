/*
 * Serializable event type that passes a Collider2D, so trigger handlers can be wired up in the
 * Inspector.
 */
using UnityEngine.Events;
using UnityEngine;
using System;

namespace HeroStrike
{
	[Serializable]
	public class TriggerEvent : UnityEvent<Collider2D>
	{
		
	}
}
