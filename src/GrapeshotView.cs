/*
 * Fires one projectile per shot. On its hit, it damages every EnemyHealth inside a sphere whose
 * radius is half the weapon's attack value, and adds a blood or metal effect near each damaged
 * enemy. It also adds one dust or water effect at the impact point.
 */
using UnityEngine;

/// <summary>
/// Grapeshot view.
/// </summary>
public class GrapeshotView : WeaponView
{
	public GameObject m_Bullet;
	public float fireSpeed;
	
	// Use this for initialization
	void Start ()
	{
		Init ();
	}
	
	protected override void AddGunFire() {
		// This replaces the base quality check: on every shot the first system emits one particle
		// and the second emits twenty, so at least two systems must be assigned.
		m_GunFireSystem[0].Emit(1);
		m_GunFireSystem[1].Emit(20);
	}
	
	public override void Shoot(int count)
	{
		base.Shoot (count);
		GameObject bullet = Instantiate(m_Bullet, transform.position, transform.rotation) as GameObject;
		
		bullet.GetComponent<GatlinBullet>().BulletHit += new GatlinBullet.EventHandler(OnBulletHitEnemy);
		bullet.rigidbody.velocity = bullet.transform.forward * fireSpeed;
	}
	
	private void AddEnemyParticle(RaycastHit raycastHit, Vector3 pos) {
		int index = raycastHit.collider.gameObject.layer;
		if (index == LayerMask.NameToLayer("blood")) {
			m_particleManager.AddBlood(pos, raycastHit);
			
		}else if (index == LayerMask.NameToLayer("metal")) {
			m_particleManager.AddMetal(pos, raycastHit);
		}
	}
	
	private void AddEnvironmentParticle(RaycastHit raycastHit) {
		int index = raycastHit.collider.gameObject.layer;
		if (index == LayerMask.NameToLayer("dust")) {
			m_particleManager.AddGrapShot(0, raycastHit);
		}else if (index == LayerMask.NameToLayer("water")) {
			m_particleManager.AddGrapShot(1, raycastHit);
		}
	}
	
	void OnBulletHitEnemy(RaycastHit raycastHit) {
		// For example, an attack of 6 gives a blast radius of 3. Colliders whose objects lack
		// EnemyHealth are passed over.
		Collider[] colliders = Physics.OverlapSphere(raycastHit.point, m_WeaponController.WeaponInfo.attack / 2f);
		for (int i = 0; i < colliders.Length; i++) {
			EnemyHealth enemyHealth = colliders[i].gameObject.GetComponent<EnemyHealth>();
			if(enemyHealth)
			{
				enemyHealth.OnDamage(m_WeaponController.damage, 0);
				Vector3 pos = enemyHealth.transform.position;
				pos.y += Random.Range(0.3f, 0.8f);
				pos.x += Random.Range(-0.1f, 0.1f);
				
				AddEnemyParticle(raycastHit, pos);
			}
		}
		
		AddEnvironmentParticle(raycastHit);
	}
}
