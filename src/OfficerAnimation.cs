/*
 * Maps enemy states to clips on the legacy Animation component and raises DeadAnimationOver
 * DeadTime seconds after a death clip starts. It also keeps a one-second shooting window and
 * spawns a rocket at each mRocketTransforms pose. OfficerController listens for the event and
 * polls IsShootPlayOver.
 */
using UnityEngine;
using System.Collections;

public class OfficerAnimation : MonoBehaviour
{
	//各动作混合时间
	private const float ANIM_TRANS_TIME = 0.1f;
	
	public event EventHandler DeadAnimationOver;
	public delegate void EventHandler();
	public float DeadTime = 1.5f;
	
	//开枪停的时间
	public float m_ShootTimer;
    public bool isOfficer;

    public Transform[] mRocketTransforms;
    public GameObject mRocketPrefab;

	
	void Awake()
	{
		
	}
	
	//动画消息回调
	public void PlayAnimation(ENEMYSTATE enemystate)
	{
		switch (enemystate)
		{
		case ENEMYSTATE.ENEMY_MOVE:
			animation.CrossFade("run",ANIM_TRANS_TIME);
			break;
			
		case ENEMYSTATE.ENEMY_SHOT:
                // Officers idle in the shot state; other units play the shot clip at once, with no
                // blend.
                if (isOfficer)
                {
			        animation.CrossFade("idle",ANIM_TRANS_TIME);
                }else
                {
                    animation.Play("shot");
                }
			break;
			
		case ENEMYSTATE.ENEMY_DEAD:
			animation.CrossFade("die",ANIM_TRANS_TIME);
			StartCoroutine(EnemyDead());
			break;
			
		case ENEMYSTATE.ENEMY_BOOMDEAD:
			animation.CrossFade("boom",ANIM_TRANS_TIME);			
			StartCoroutine(EnemyDead());
			break;
			
		default:
			break;
		} 
	}
	
	
	
	
	public IEnumerator EnemyDead()
	{
		yield return new WaitForSeconds(DeadTime);
		if (DeadAnimationOver != null)
        {
			DeadAnimationOver();
        }
	}

	public void PlayShootAnimation()
	{
        animation.CrossFade("shot", ANIM_TRANS_TIME);
		// IsShootPlayOver turns true only after this window: a call at Time.time 10 reports true
		// after 11.
		m_ShootTimer = Time.time + 1f;
	}
	
	public bool IsShootPlayOver()
	{
		return Time.time > m_ShootTimer;
	}

    public void AddRocket(bool isHit)
    {
        foreach (Transform trans in mRocketTransforms)
        {
            GameObject rocket = Instantiate(mRocketPrefab, trans.position, trans.rotation) as GameObject;
            // The flag is set right after Instantiate and before the rocket's Start and Update
            // run, so it decides whether that rocket explodes when it lands.
            rocket.GetComponentInChildren<EnemyRocket>().IsHitEnemy = isHit;
        }
    }
}
