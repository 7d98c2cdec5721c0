/*
 * Base shooter that keeps a ScheduleForAction's interval equal to secondsPerAttack, both in Start
 * and whenever SetAttackSpeed is called, and leaves Fire for subclasses to spawn bullets.
 */
using UnityEngine;

namespace HeroStrike
{
	public class CommonCharacter : MonoBehaviour 
	{
		public GameObject bullet;
		public float secondsPerAttack;

		protected Animator animator;
		protected ScheduleForAction scheduleForAction;

		protected void Awake()
		{
			scheduleForAction = GetComponent<ScheduleForAction>();
			animator = GetComponent<Animator>();
		}

		protected void Start() 
		{
			scheduleForAction.intervalTime = secondsPerAttack;
		}

		public void SetAttackSpeed(float seconds)
		{
			secondsPerAttack = seconds;
			scheduleForAction.intervalTime = secondsPerAttack;
		}

		public virtual void Fire()
		{
		}
	}
}
