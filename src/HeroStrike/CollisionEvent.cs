using UnityEngine.Events;
using UnityEngine;
using System;

namespace HeroStrike
{
	//Collision has OnCollisionEnter2D(Collision2D) as its event function.
	[Serializable]
	public class CollisionEvent : UnityEvent<Collision2D>
	{
	}
}
