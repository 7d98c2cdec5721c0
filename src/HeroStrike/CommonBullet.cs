 /*
  * Base behaviour for projectiles. On Awake it caches the movement and sprite components, and
  * shooters then set its speed and sprite. Explode broadcasts a "HitBullet" event with the damage,
  * position, critical flag and whether the hero fired it. It then spawns an optional explosion and
  * removes itself. Subclasses must set damage and isCritical before the hit.
  */
 using UnityEngine;

namespace HeroStrike
{
	public class CommonBullet : MonoBehaviour 
	{
		public float speed;
		public GameObject bulletExplosion;
		protected SpriteRenderer spriteRenderer;
		protected MoveAlongDirection moveAlongDirection;
		protected float damage;
		protected bool isCritical;

		private void Awake()
		{
			moveAlongDirection = GetComponent<MoveAlongDirection>();
			spriteRenderer = GetComponent<SpriteRenderer>();
		}

		private void Start() 
		{
			isCritical = false;
		}

		private void Update () 
		{
		}

		/// <summary>
		/// Keeps the stored speed and the movement component in step, so it needs Awake to have run
		/// first.
		/// </summary>
		public void SetBulletSpeed(float value)
		{
			speed = value;
			moveAlongDirection.speed = value;
		}

		public void SetSprite(Sprite sprite)
		{
			spriteRenderer.sprite = sprite;
		}

		//common logic for the bullet when it explodes
		public virtual void Explode(Collider2D coll)
		{
			//trigger the event of hitting bullet
			BaseFramework.EventInfo info = new BaseFramework.EventInfo();
			info.eventFloat.Add("damage", damage);
			info.eventVector3.Add("position", this.transform.position);
			info.eventBool.Add("isCritical", isCritical);

			// Monster shows a floating damage number only when this flag is true, so helper shots
			// hit silently.
			if (this is MainCharBullet)
			{
				info.eventBool.Add("isMainCharBullet", true);
			}
			else
			{
				info.eventBool.Add("isMainCharBullet", false);
			}

			BaseFramework.EventManager.TriggerEvent("HitBullet", info);
			
			if (bulletExplosion != null)
			{
				BaseFramework.GameObjectUtil.Instantiate(bulletExplosion, this.transform.position, null);
			}

			BaseFramework.GameObjectUtil.Destroy(this.gameObject);
		}
	}
}
