/*
 * Moves a truck enemy along its forward axis until its z falls below a target for the current map,
 * then calls EnemyReachTarget. In the stop state it waits until nothing blocking is within two
 * units ahead. Spawn points come from a jittered birth point or from a random spot on a line
 * chosen by map.
 */
using UnityEngine;

/// <summary>
/// 运钞车控制器
/// </summary>
public class TruckController : BaseEnemy
{
    public GameObject Avatar;
    public Transform BirthAni;
    public float[] TargetZ;
    public float Speed = 3;

    private float targetZ;
    public MeshRenderer[] BodyRenderer; 
    private StatMessenger m_msgTruckXZ;

    ///<summary>
    ///Called on create
    ///</summary>
    protected override void Awake()
    {
        base.Awake();

        m_msgTruckXZ = GetComponentInChildren<StatMessenger>();
    }

    /// <summary>
    /// Init this enemy state
    /// </summary>
    protected override void EnemyInit()
    {
        base.EnemyInit();

        Avatar.SetActive(true);
        
        // TargetZ needs an entry for every mapIndex in use. Otherwise this indexing throws.
        targetZ = TargetZ[GameManager.Instance.mapIndex];
    }
    
    /// <summary>
    /// Called Monobehaviour
    /// </summary>
    private void Start () 
    {

	}
	
    /// <summary>
    /// Called every frame
    /// </summary>
    protected override void Update () 
    {
        base.Update();

        if(enemyState == ENEMYSTATE.ENEMY_MOVE)
        {
            cacheTransform.position += Speed * Time.deltaTime * cacheTransform.forward;

            // The check expects travel toward decreasing z. The state changes before
            // EnemyReachTarget runs, so the move branch stops repeating.
            if (cacheTransform.position.z < targetZ)
            {
                enemyState = ENEMYSTATE.ENEMY_CREATE;
                EnemyReachTarget();
            }
        }
        else if (enemyState == ENEMYSTATE.ENEMY_STOP)
        {
            if (CheckCanMove())
            {
                enemyState = ENEMYSTATE.ENEMY_MOVE;
            }
        }
    }
    
    public override void EnemyHatchOver()
    {
        base.EnemyHatchOver();

        // A dead truck gets only the base handling. A live one is passed to EnemyMissing with
        // 2.0f, and its collider and health bar are turned off.
        if (IsEnemyDead())
            return;         /**< 退出 */

        EnemyMissing.MissingObject(gameObject, 2.0f);
        collider.enabled = false;

        m_msgTruckXZ.SetHealthBarActive(false);
    }

    private void MissOver()
    {
        // Turns the health bar back on, which undoes EnemyHatchOver, before the object is
        // destroyed.
        m_msgTruckXZ.SetHealthBarActive(true);
         
        DestroyGameObject();
    }

    /// <summary>
    /// Get the enemy reset pos
    /// </summary>
    public override Vector3 GetHatchPos()
    {
        // Adds up to 0.3 on x and z. For example, a birth point at (1,0,5) can give (1.2,0,4.9).
        return BirthAni.position + new Vector3(Random.Range(-0.3f, 0.3f), 0, Random.Range(-0.3f, 0.3f));
    }

  
    /// <summary>
    /// Check can move
    /// </summary>
    public bool CheckCanMove()
    {
        RaycastHit hit;

        // Only a hit tagged enemy, enemyTrigger or tankTrigger blocks. Any other hit, or no hit,
        // allows movement.
        if (Physics.Raycast(cacheTransform.position, cacheTransform.forward, out hit, 2.0f))
        {
            if (hit.collider.tag == "enemy" || hit.collider.tag == "enemyTrigger" || hit.collider.tag == "tankTrigger")
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        else
        {
            return true;
        }
    }

    /// <summary>
    /// Keep the current position at ground height
    /// </summary>
    public override void SetPathWithParent()
    {
        cacheTransform.position = new Vector3(cacheTransform.position.x, 0.55f, cacheTransform.position.z);
    }

    /// <summary>
    /// Random create enemy bety two any pos
    /// </summary>
    public override void SetPathWithOutParent()
    {
        cacheTransform.position = RandomCreatePos();
    }
    
    /// <summary>
    /// Randomly cretate element on enemy birth
    /// </summary>
    /// <returns></returns>
    private Vector3 RandomCreatePos()
    {
        // Maps 0 and 2 spawn with x between -8 and 8 at z -88. Every other map uses x between -3
        // and 6 at z -80.
        if (GameManager.Instance.mapIndex == 0 || GameManager.Instance.mapIndex == 2)
            return new Vector3(Random.Range(-8f, 8f), 0.55f, -88);

        else return new Vector3(Random.Range(-3f, 6f), 0.55f, -80);
    }
}
