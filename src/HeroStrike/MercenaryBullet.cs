/*
 * Helper projectile whose damage is set directly by the firing Mercenary instead of being rolled.
 */
using UnityEngine;

namespace HeroStrike
{
	public class MercenaryBullet : CommonBullet 
	{
		private void Start() 
		{
		}

		private void Update () 
		{
		}

		public void SetDamage(float value)
		{
			damage = value;
		}
	}
}
