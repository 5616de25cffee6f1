/*
 * A tank enemy that does not drive itself. Each frame it turns its turret toward the main camera
 * and switches to ENEMY_SHOT once the turret's yaw is within 5 degrees of the target.
 * AddAttackParticle emits one tower particle only while the turret is aimed. Both path setters
 * call TankInit to re-enable the particle pool, collider and component, which relies on EnemyInit
 * having cached the collider and rest rotation first. Destruction goes through the spawner of the
 * parent object rather than destroying the tank.
 */
using System;
using UnityEngine;

public class TankController : BaseEnemy
{
    const float m_zBeginPosition = -104.0f;
    public float m_MoveSpeed;
    public GameObject m_ParticlePool;
    private BoxCollider m_Collider;
    public Transform m_Tower;
    private Quaternion m_BeginTowerRot;
    private Quaternion m_EndTowerRot;
    public ParticleSystem m_TowerParticle;
    bool m_IsVip;

    /// <summary>
    /// The rest rotation is taken from the tower's current rotation on each init.
    /// </summary>
    protected override void EnemyInit()
    {
        base.EnemyInit();
        // The boom component starts off on each init.
        m_Boom.enabled = false;
        m_Collider = GetComponent<BoxCollider>();
        m_BeginTowerRot = m_Tower.rotation;
    }

    void Start()
    {

    }

    protected override void Update()
    {
        base.Update();
        LookAtPlayer();
    }

    void TankInit()
    {
        m_ParticlePool.SetActive(true);
        enabled = true;
        m_Collider.enabled = true;
        // Restores the rest rotation cached in EnemyInit, so each run starts aiming from the same
        // pose.
        m_Tower.rotation = m_BeginTowerRot;
    }

    private void LookAtPlayer()
    {
        Vector3 cameraPos = UnityEngine.Camera.main.transform.position;
        cameraPos.y = cacheTransform.position.y;
        // The aim direction runs from the camera, flattened to the tank's height, to the tower,
        // and is combined with the rest rotation so the model's built-in offset is kept.
        m_EndTowerRot = Quaternion.LookRotation(m_Tower.position - cameraPos) * m_BeginTowerRot;
        // Each frame the turret covers a Time.deltaTime fraction of the remaining turn.
        m_Tower.rotation = Quaternion.Lerp(m_Tower.rotation, m_EndTowerRot, Time.deltaTime);
        if (IsLookAtPlayerOver())
        {
            // Set on every frame the turret is aimed, so any other state is overwritten while it
            // stays on target.
            enemyState = ENEMYSTATE.ENEMY_SHOT;
        }
    }

    public bool IsLookAtPlayerOver()
    {
        float angle = Mathf.Abs(m_EndTowerRot.eulerAngles.y - m_Tower.rotation.eulerAngles.y);

        return (angle < 5.0f);
    }

    public override void AddAttackParticle(bool callWithinGame)
    {
        if (!IsLookAtPlayerOver())
        {
            return;
        }

        // Exactly one particle per attack call, and only when the turret is aimed.
        m_TowerParticle.Emit(1);
        return;
    }


    private bool CheckCanMove()
    {
        RaycastHit hitInfo;
        if (Physics.Raycast(cacheTransform.position, cacheTransform.forward, out hitInfo, 2.0f))
        {
            if (hitInfo.collider.tag == "enemy" || hitInfo.collider.tag == "enemyTrigger" || hitInfo.collider.tag == "tankTrigger")
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        return true;
    }

#region SplineMove
    public override void SetPathWithParent()
    {
        TankInit();
    }

    public override void SetPathWithOutParent()
    {
        TankInit();
        // Without a parent, the tank is placed at a random x from -10 to 10 at z -90.
        cacheTransform.position = new Vector3(UnityEngine.Random.Range(-10.0f, 10.0f), 0.55f, -90.0f);
    }
#endregion

    #region combine with boom
    /// <summary>
    /// Order matters: disable updates, raise Dead, hand the parent and start position to the
    /// spawner, then remove the attribute and hide the particles. Requires cacheTransform to have a
    /// parent.
    /// </summary>
    public override void DestroyGameObject()
    {
        enabled = false;
        CallDead();
        Spawner.SpawnerDestroyWithObstacle(cacheTransform.parent.gameObject, Model.Index);
        Model.Remove(true, null);
        m_ParticlePool.SetActive(false);
    }
    #endregion
}
