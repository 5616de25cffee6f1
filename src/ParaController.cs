/*
 * Glides a parachutist in a straight line down to height 0.55, then switches to ENEMY_TURN. That
 * state plays the landing clip, reports the target reached, despawns the parent and asks GameStage
 * to place a soldier of the same Model at the landing point.
 */
using UnityEngine;

public class ParaController : BaseEnemy 
{
    public Animation mAnim;
	private float m_Speed = 2f;
    Vector3 m_Direction;

    protected override void Update()
    {
        if (enemyState == ENEMYSTATE.ENEMY_MOVE)
        {
			cacheTransform.position += m_Direction*m_Speed*Time.deltaTime;
			
			// The end point's y is 0.55, so this fires as the glide reaches landing height.
			if (cacheTransform.position.y < 0.55f)
			{
				enemyState = ENEMYSTATE.ENEMY_TURN;
			}
        }
    }
	
	protected override void EnemyInit()
    {
        base.EnemyInit();
		//1136
		if(!DataCentral.Visitor.itemManager.IsIPad)
		{
			transform.localScale = 1.5f*Vector3.one;
		}
	}

    protected override void StateChanged()
    {
        if (enemyState == ENEMYSTATE.ENEMY_TURN)
        {
            mAnim.CrossFade("land on", 0.01f);
            TurnSoldierWithRemove();
        }
        else if(enemyState == ENEMYSTATE.ENEMY_DEAD || enemyState == ENEMYSTATE.ENEMY_BOOMDEAD)
        {
            mAnim.CrossFade("landdie",0.01f);
        }
	}

    public override void SetPathWithParent()
    {
		Vector3 EndPos = cacheTransform.position;
		
		EndPos.y = 0.55f;
		// The int overload of Random.Range returns 18 or 19, so the landing point is that many
		// units back on z, with x kept at -12 or more.
		EndPos.z -= Random.Range(18,20);
		
		if(EndPos.x < -12f)
		{
			EndPos.x = -12f;
		}
		
		m_Direction = (EndPos - cacheTransform.position).normalized;
    }

    private void TurnSoldierWithRemove()
    {
        EnemyReachTarget();
        Spawner.SpawnerDestroy(cacheTransform.parent.gameObject, Model.Index);
        GameObject.Find("EnemyCreate").GetComponent<GameStage>().ParaTurnSolider(Model, cacheTransform.position);
    }
}
