/*
 * Holds the barrel behaviour shared by weapon views. Shoot emits muzzle flash, and BulletTrace
 * emits a trace on every second call. CheckHitEnemy applies the controller's damage to an
 * EnemyHealth on an "enemy"-tagged collider, then picks impact particles by the collider's layer.
 * Init must run before any hit so that m_particleManager is set; subclasses override Shoot,
 * AddGunFire and EmitDirt.
 */
using UnityEngine;

/// <summary>
/// 武器发射的一套逻辑都放到这里，子类必须继承
/// </summary>
public class WeaponView : MonoBehaviour
{
    protected ParticleManager m_particleManager;
    public ParticleSystem[] m_GunFireSystem;
    public ParticleEmitter m_BulletTrace;
    int curIndex = 0;
    public LayerMask m_Mask;

    private WeaponController m_weaponController;

    public WeaponController m_WeaponController
    {
        get { return m_weaponController; }
        set { m_weaponController = value; }
    }

    private int index;
    public int m_index
    {
        get { return index; }
        set { index = value; }
    }

    public void Init()
    {
        m_particleManager = ParticleManager.Instance;
    }

    public virtual void Shoot(int count)
    {//发射子弹
        AddGunFire();
    }

    protected void BulletTrace(Vector3 angle)
    {
        // curIndex counts calls, so calls 0, 2, 4 and so on emit a trace and the odd-numbered
        // calls are skipped.
        if (curIndex++ % 2 == 0)
        {
            m_BulletTrace.transform.localEulerAngles = angle;
            m_BulletTrace.Emit();
        }
    }

    protected virtual void AddGunFire()
    {
        // Muzzle flash runs only above quality level 210, with one particle per system.
        if ((int)QualityManager.GetCurrentQuality() > 210)
        {
            for (int i = 0; i < m_GunFireSystem.Length; i++)
            {
                //子弹粒子系统中，循环加火花特效
                m_GunFireSystem[i].Emit(1);
            }
        }
    }

    protected void CheckHitEnemy(RaycastHit hit)
    {
        //碰到敌人层就掉血，并且加血花的特效
        if (hit.collider.tag == "enemy")
        {
            EnemyHealth enemyHealth = hit.collider.gameObject.GetComponent<EnemyHealth>();
            if (enemyHealth)
            {
                enemyHealth.OnDamage(m_weaponController.damage, 0);
            }
        }

        AddParticle(hit);
    }

    protected void AddParticle(RaycastHit hit)
    {
        int index = hit.collider.gameObject.layer;
        if (index == LayerMask.NameToLayer("blood"))
        {
            m_particleManager.AddBlood(hit);
        }
        if (index == LayerMask.NameToLayer("metal"))
        {
            m_particleManager.AddMetal(hit);
        }
        else if (index == LayerMask.NameToLayer("dust"))
        {
            // Dirt is emitted only above quality 210, while blood, metal and water effects play at
            // any quality.
            if ((int)QualityManager.GetCurrentQuality() > 210)
            {
                EmitDirt(hit);
            }
        }
        else if (index == LayerMask.NameToLayer("water"))
        {
            m_particleManager.AddWater(hit);
        }
    }

    protected virtual void EmitDirt(RaycastHit hit)
    {
        m_particleManager.AddDirt(hit);
    }
}
