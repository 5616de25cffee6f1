/*
 * Runs an attack ship that sails along its backward axis from where it started. Past x 23 it loses
 * its collider and health bar and goes to EnemyMissing, and MissOver puts it back at the start for
 * another pass. While moving, a hit from OnShoot after its first 3 s launches a ShipAmmo shell and
 * an effect object. The shell's arrival shakes the camera and calls AttackPlayer. The HUD
 * attack-ship label is shown on enable and hidden on destroy.
 */
using UnityEngine;

public class ShipController : BaseEnemy
{
	public float m_Speed;

    //oringinPos
    public Vector3 m_OriginPos;
    private const float RIGHTPOS = 23f;

    public StatMessenger m_StatMessenger;
    public Renderer mRenderer;

    public ParticleSystem[] mRocketBlastPar;
    public int[] mRocketBlastParIndex;

    public GameObject m_Ammo;
    public GameObject m_Mesh;

    protected override void Awake()
    {
        base.Awake();

        // Awake records the scene position over any inspector value, and SetPathWithOutParent and
        // MissOver return the ship there.
        m_OriginPos = cacheTransform.position;
    }

    protected override void OnEnable()
    {
        base.OnEnable();

        HUDController.Instance.SetAttackShipLable(true);
    }

    void Start()
    {
		
    }

    protected override void Update()
    {
        if (enemyState == ENEMYSTATE.ENEMY_MOVE)
        {
            cacheTransform.position -= cacheTransform.forward*m_Speed*Time.deltaTime;
            // Only x is checked, so a pass ends only when this motion carries x above RIGHTPOS.
            if (cacheTransform.position.x > RIGHTPOS)
            {
                collider.enabled = false;
                m_StatMessenger.SetHealthBarActive(false);
                enemyState = ENEMYSTATE.ENEMY_MISSING;
                EnemyMissing.MissingObject(gameObject, 2f);
            }
        }
    }

    public override void SetPathWithOutParent()
    {
        cacheTransform.position = m_OriginPos;
    }

    public void MissOver()
    {
        collider.enabled = true;
        m_StatMessenger.SetHealthBarActive(true);
        enemyState = ENEMYSTATE.ENEMY_MOVE;
        SetPathWithOutParent();
    }

    public override void DestroyGameObject()
    {
        base.DestroyGameObject();
      
        HUDController.Instance.SetAttackShipLable(false);
    }

    private void Attack()
    {
        // Offset from the ship on world axes: x jitter of ±2, 1 lower, 5 toward -z.
        Vector3 pos = new Vector3(Random.Range(-2f, 2f), -1,-5f);

		ParticleManager.Instance.EmitPartical(mRocketBlastPar, mRocketBlastParIndex);

        GameObject ammmoIns = Instantiate(m_Ammo, pos+cacheTransform.position, Quaternion.identity) as GameObject;
        ammmoIns.GetComponent<ShipAmmo>().ShipAmmoOver += OnShipAmmoOver;

        GameObject exp = Instantiate(m_Mesh, pos + cacheTransform.position, Quaternion.identity) as GameObject;
        exp.transform.parent = this.transform;
    }

    void OnShipAmmoOver()
    {
        // The hit effect uses the ship's x when the shell lands, not when it was fired.
        ParticleManager.Instance.AddPlayerHitPartical(cacheTransform.position.x);
        Camera.main.GetComponent<CF3Camera>().StartShake(1f);
        AttackPlayer();
    }

    public override void OnShoot(bool ishit)
    {
        // No attack within 3 s of its spawn (elapse), and only while moving; a miss fires nothing.
        if (Time.time < elapse + 3)
        {
            return;
        }
        if (enemyState != ENEMYSTATE.ENEMY_MOVE)
        {
            return;
        }
        if (ishit)
        {
            Attack();
        }
    }
}
