/*
 * Moves a landing vehicle in a straight line until its z passes m_AttTarget. It holds still
 * whenever an object named LandingController is within 2 units ahead. At the line it plays the
 * Stop clip, and when the clip's length has counted down it calls EnemyReachTarget. When the hatch
 * finishes, a living vehicle loses its collider and health bar and goes to EnemyMissing; MissOver
 * then destroys it. Spawn slots come from GameStage.GetEmptyPos and are reactivated on destroy.
 */
using UnityEngine;

public class LandingController : BaseEnemy 
{
    public	Animation						mAnim;

    public Transform m_AttTarget;
    float m_StopedTime = 0;
    public Transform m_HatchTrans;
    Vector3 m_Direction;
    public float m_Speed = 2f;

    Transform par;
    StatMessenger mStatMsg;

	protected override void EnemyInit () 
    {
        base.EnemyInit();
        m_StopedTime = 0;
       
        // With the Stop state's speed at 0 the clip stays on its first frame until Update raises
        // the speed at the target line.
        mAnim.Play();
        // stop to play
        mAnim["Stop"].speed = 0;
        m_Direction = cacheTransform.forward;
	}

    void Start()
    {
        mStatMsg = GetComponentInChildren<StatMessenger>();
    }

    protected override void Update()
    {
        if (enemyState == ENEMYSTATE.ENEMY_MOVE)
        {
            if (!CheckRayCast())
            {
                cacheTransform.position += m_Speed * Time.deltaTime * m_Direction;
            }

            if (cacheTransform.position.z < m_AttTarget.position.z)
            {          
                mAnim.Play();
                mAnim["Stop"].speed = 1.0f;
                // Switching to ENEMY_CREATE ends the move branch, so this runs once and the
                // countdown lasts exactly one Stop clip.
                m_StopedTime = mAnim["Stop"].length;
                enemyState = ENEMYSTATE.ENEMY_CREATE;
            }
        }
        else if(enemyState == ENEMYSTATE.ENEMY_CREATE)
        {
            // The > 0 guard makes EnemyReachTarget fire only on the frame the timer first reaches
            // zero or below.
            if (m_StopedTime > 0)
            {
                m_StopedTime -= Time.deltaTime;
                if (m_StopedTime <= 0)
                {
                    EnemyReachTarget();
                }
            }
        }
        else if (enemyState == ENEMYSTATE.ENEMY_STOP)
        {
            if (!CheckRayCast())
            {
                enemyState = ENEMYSTATE.ENEMY_MOVE;
            }
            enemyState = ENEMYSTATE.ENEMY_MOVE;
        }
    }

    public override void EnemyHatchOver()
    {
        base.EnemyHatchOver();

        // A vehicle killed during the hatch keeps its collider and health bar; only a living one
        // is sent missing.
        if (IsEnemyDead())
        {
            return;
        }
   
        collider.enabled = false;
        EnemyMissing.MissingObject(gameObject, 2.0f);
        mStatMsg.SetHealthBarActive(false);
    }

    void MissOver()
    {
        mStatMsg.SetHealthBarActive(true);
        DestroyGameObject();
    }

    /// <summary>
    /// 检测与敌机的距离
    /// </summary>
    protected bool CheckRayCast()
    {
        RaycastHit hit;
        float  distance = Time.deltaTime *m_Speed;
        // distance is zero while game time is frozen, which skips the raycast; the ray starts 0.5
        // above the pivot and reaches 2 units forward.
        if (distance > 0
            && Physics.Raycast(cacheTransform.position + new Vector3(0, 0.5f, 0), cacheTransform.forward, out hit, 2.0f))
        {
            if (hit.collider.gameObject.name == "LandingController")
            {
                return true;
            }
            return false;
        }

        return false;
    }

    public override Vector3 GetHatchPos()
    {
        return m_HatchTrans.position;
    }
    public override void SetPathWithParent()
    {       
        cacheTransform.position = new Vector3(cacheTransform.position.x, 0.55f, cacheTransform.position.z);
    
        
        // Only spawns more than 15 units off centre are steered: the new heading points at x in
        // [14, 15] on the target's z line, so from x = 20 the vehicle angles toward about x 14.5.
        if (Mathf.Abs(cacheTransform.position.x) > 15f)
        {
            Vector3 pos = new Vector3(Random.Range(14, 15.0f),cacheTransform.position.y, m_AttTarget.position.z);
            m_Direction = pos - cacheTransform.position;
            m_Direction = m_Direction.normalized;
        }
    }   

    public override void SetPathWithOutParent()
    {      
        GameStage mGameStage = GameObject.Find("EnemyCreate").GetComponent<GameStage>();

        par = mGameStage.GetEmptyPos();
        cacheTransform.position = par.position + Random.Range(-1f, 1f)*new Vector3(1f, 0f, 0f);

    }
    public override void DestroyGameObject()
    {
        if (par != null)
        {
            // Reactivates the slot transform taken in SetPathWithOutParent before the base destroy
            // runs.
            par.gameObject.SetActive(true);
        }
        base.DestroyGameObject();
    }
}
