/*
 * Steers an enemy with a NavMeshAgent toward the point given to SetPoint and reports state changes
 * through ChangeState. CheckCanMove casts a ray ahead and either reports ENEMY_SHOT behind another
 * enemy or resumes toward destination with ENEMY_MOVE. Past z = -104, OnTriggerEnter records walls
 * beside obstacles and sidesteps once, or halts when both sides are blocked. CanNotMove and
 * EndAttack switch the agent off; Reset clears the wall flags and switches it back on.
 */
using UnityEngine;
/// <summary>
/// nav寻路器
/// </summary>
public class NavAgent : MonoBehaviour
{
    /// <summary>
    /// Wall flags stay set until Reset; topWall marks that the one sidestep has been used.
    /// </summary>
    private bool topWall = false;

    private bool leftWall = false;

    private bool rightWall = false;

    /// <summary>
    /// desPosition is the last SetPoint target; destination is where CanMove resumes, saved by
    /// CanNotMove or by the both-walls case.
    /// </summary>
    private Vector3 desPosition;

    public Vector3 destination;
 
    private Transform m_Tran;

    public OfficerController m_Controller;

    public delegate void EventHandler(ENEMYSTATE state);
    public event EventHandler ChangeState;

    private UnityEngine.NavMeshAgent m_navMeshAgent;
    
    public UnityEngine.NavMeshAgent navMeshAgent
    {
        get { return m_navMeshAgent; }
        set { m_navMeshAgent = value; }
    }

    public  bool  isNavOff
    {
        get; set;
    }
    
    void Awake()
    {
        navMeshAgent = GetComponent<UnityEngine.NavMeshAgent>();
        m_Tran = transform;
    }

    void Start()
    {

    }

    void LaterUpdate()
    {
    }

    void Change(ENEMYSTATE state)
    {
        if (ChangeState != null)
            ChangeState(state);
    }

    public void CanNotMove()
    {
        isNavOff = true;
        // Saved before the agent is disabled so CanMove can resume toward it.
        destination =  m_navMeshAgent.destination;
        m_navMeshAgent.enabled = false;
    }
    

    public void EndAttack()
    {
        isNavOff = false;
        enabled = false;
        m_navMeshAgent.enabled = false;
    }
		
	//检查前方是否挡住
	public bool CheckCanMove(){

		RaycastHit hit;

		// One-unit ray from half a unit above the origin; only objects tagged "enemy" or
		// "enemyTrigger" block.
		if (Physics.Raycast (m_Tran.position + new Vector3 (0, 0.5f, 0), m_Tran.forward, out hit,1.0f)) {
			if(hit.collider.tag  == "enemy" || hit.collider.tag == "enemyTrigger"){

				Change( ENEMYSTATE.ENEMY_SHOT);

				return false;
			}
				else{

					CanMove();
					return true;
				}
		} else {
		
			CanMove ();
			return true;	
		}

	}
    private void CanMove()
    {
        isNavOff = false;
        m_navMeshAgent.enabled = true;
        m_navMeshAgent.SetDestination(destination);
        Change(ENEMYSTATE.ENEMY_MOVE);
        // Restores normal speed after a sidestep at 1.5.
        m_navMeshAgent.speed = 1.0f;
    }

    void OnTriggerEnter(Collider collider)//检查是否有挡住
    {
        if (transform.position.z > -104)//触发器的位置
        {
            return;
        }
        if (collider.gameObject.tag == "tankTrigger")
        {
            return;
        }
        
        if (collider.gameObject.layer == LayerMask.NameToLayer ("metal")) //如果是场景的话
        {
            return;
        }

        if (!m_navMeshAgent.enabled)
        {
            return;
        }

        Vector3 v = collider.transform.position;

        // Only obstacles with a lower z than the enemy are recorded. An enemy at x 2 meeting an
        // obstacle at x 3 sets leftWall.
        if (m_Tran.position.z > v.z)
        {
            if (m_Tran.position.x <= v.x)
            {
                leftWall = true;
            }
            else
            {
                rightWall = true;
            }
        }

        if (!topWall)
        {
            Vector3 dest = desPosition;

            topWall = true;
            // Sidestep is one unit from desPosition, clamped to ±10. If both flags are already
            // set, the two steps cancel: dest.x 0 becomes -1, then 0.
            if (leftWall)
            {
                dest.x--;
                if (dest.x < -10)
                {
                    dest.x = -10;
                }
                m_navMeshAgent.SetDestination(dest);
                m_navMeshAgent.speed = 1.5f;
            }
            if (rightWall)
            {
                dest.x++;
                if(dest.x > 10)
                {
                    dest.x = 10;
                }

                m_navMeshAgent.SetDestination(dest);
                m_navMeshAgent.speed = 1.5f;
            }
        }
        else if (rightWall && leftWall)
        {
            // With both sides blocked, the enemy stops and turns to 180°. Above z = -108.5 it
            // stores a resume point at its own x clamped to ±8; otherwise it reports ENEMY_SHOT.
            m_navMeshAgent.SetDestination(m_Tran.position);
            //只是看起来在发射子弹,其实并没有
            m_Tran.localRotation = Quaternion.Euler(new Vector3( 0.0f,180.0f,0.0f) );
            if (m_Tran.position.z > -108.5f)
            {
                Vector3 des = desPosition;
                des.x = m_Tran.position.x;
                des.x = Mathf.Clamp(des.x, -8f, 8f);
                destination = des;
                isNavOff = true;
            }
            else
            {
                ChangeState(ENEMYSTATE.ENEMY_SHOT);
            }
        }
    }

    public void SetPoint(Vector3 vec3)
    {
        if (m_navMeshAgent.enabled)
        {
            m_navMeshAgent.SetDestination(vec3);
        }
        // Stored even while the agent is off, so later sidesteps still start from the latest
        // target.
        desPosition = vec3;
    }

    //重置
    public void Reset()
    {
        topWall = false;
        leftWall = false;

        rightWall = false;
        isNavOff = false;
        m_navMeshAgent.enabled = true;
    }
}
