/*
 * Runs a suicide-bomber enemy: a NavMeshAgent walks it from a random spawn toward a random point
 * past the stage's defence line, and Update blows it up once its z reaches GameStage.DEFALUT_POS -
 * 1.5. The blast disables the collider, hides the mesh, hands the explosion to mEnemyBoom with the
 * enemy's volume and shakes the main camera. BoomOver undoes the hiding and destroys the enemy.
 */
using UnityEngine;

public class BoomSolider : BaseEnemy
{
    public NavMeshAgent agent;
    public Animation mAnim;
	public EnemyBoom mEnemyBoom;
    public GameObject m_Mesh;

	protected override void EnemyInit () 
    {
        base.EnemyInit();
		// Update switches this component off when the soldier explodes, so init has to turn it
		// back on or Update never runs for the next life.
		enabled = true; 
		
		if(!DataCentral.Visitor.itemManager.IsIPad)
		{
			transform.localScale = DataCentral.ConstValue.GetEnemyScale1136()*Vector3.one;
		}
    }

    protected override void Update()
    {
		if (Time.timeScale <= 0)
		{
			return;
		}
        base.Update();

        if (enemyState == ENEMYSTATE.ENEMY_MOVE)
        {
            if (cacheTransform.position.z <= GameStage.DEFALUT_POS - 1.5f)
            {
				// Disabling first stops any later Update call, so Boom and EnemyReachTarget each
				// run once per life.
				enabled = false;
                Boom();
                EnemyReachTarget();
            }
            else
            {
                mAnim.CrossFade("run",0.1f);
            }
        }
    }

    public override void SetPathWithOutParent()
    {
        cacheTransform.position = RandomCreatePos();
        SetDes();
    }

    public override void SetPathWithParent()
    {
        // Only the height is reset to 0; the x and z the parent gave it are kept.
        cacheTransform.position = new Vector3(cacheTransform.position.x, 0, cacheTransform.position.z);
        SetDes();
    }

    void SetDes()
    {
        agent.SetDestination(RandomEndPos());
    }

    //start pos
    private Vector3 RandomCreatePos()
    {
        // Maps 0 and 2 spawn on a fixed row at z -90 with x in [-6, 6]; other maps jitter the
        // GameManager snow point by up to 3 units on x.
        if (GameManager.Instance.mapIndex == 0 || GameManager.Instance.mapIndex == 2)
        {
            return new Vector3(Random.Range(-6f, 6f), 0f, -90f);
        }
        else
        {
            return GameManager.Instance.GetSnowCreatePoint() + Vector3.right * Random.Range(-3f, 3f);
        }
    }

	//end pos
	private Vector3 RandomEndPos()
	{
        if (GameManager.Instance.mapIndex == 0 || GameManager.Instance.mapIndex == 2)
        {
		    float Xpos = Random.Range(-6f, 6f);
		
		    // The destination lies 0.5 beyond the trigger line at DEFALUT_POS - 1.5, so the agent
		    // crosses that line before it stops.
		    return new Vector3(Xpos, 0.55f, GameStage.DEFALUT_POS - 2f);
        }else
        {
            float Xpos = Random.Range(-4f, 4f);

            return new Vector3(Xpos, 0.55f, GameStage.DEFALUT_POS - 2f);
        }
	}

    void Boom()
    {
        collider.enabled = false;

        mEnemyBoom.enabled = true;
        m_Mesh.SetActive(false);
        mEnemyBoom.Boom(GetVolme());

        Camera.main.GetComponent<CF3Camera>().StartShake(0.8f);
    }

    void BoomOver()
    {
        // Restores the collider and mesh that Boom turned off, then hands the object to
        // DestroyGameObject.
        collider.enabled = true;
        m_Mesh.SetActive(true);
        DestroyGameObject();
    }
}
