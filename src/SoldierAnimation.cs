/*
 * Plays a soldier's legacy animation clips by enemy state and raises DeadAnimationOver DeadTime
 * seconds after a death clip starts. For SoliderType.Soldier the run and shot clip names are
 * rolled at random on Awake and again on each OnDisable, so a reused soldier can pick different
 * clips. Other types use the fixed "run" and "shot".
 */
using UnityEngine;
using System.Collections;

public class SoldierAnimation : MonoBehaviour
{
	public event EventHandler DeadAnimationOver;
	public delegate void EventHandler();
	public float DeadTime = 1.5f;
    public SoliderType mSoliderType;

	//各动作混合时间
	private const float ANIM_TRANS_TIME = 0.1f;
    private string m_RandomRun = "run01";
    private string m_RandomShoot = "shot01";//(0,100) shot02:30%,shot03:30%,shot01:40%
	
	void Awake()
	{
        RandomRun();
        RandomShoot();
	}

    void OnDisable()
    {
        RandomRun();
        RandomShoot();
    } 

   
    void RandomRun()
    {
        if (mSoliderType == SoliderType.Soldier)
        {
            // The int Range(1, 100) yields 1–99, so 51–99 (49 values) pick run02 and 1–50 (50
            // values) pick run01.
            if (UnityEngine.Random.Range(1, 100) > 50)
            {
                m_RandomRun = "run02";
            }
            else
            {
                m_RandomRun = "run01";
            }
        }
        else
        {
            m_RandomRun = "run";
        }
    }

    void RandomShoot()
    {
        if (mSoliderType == SoliderType.Soldier)
        {
            // On the same 1–99 range, 71–99 give shot02, 41–70 shot03 and 1–40 shot01; for
            // example, 55 gives shot03.
            int index = UnityEngine.Random.Range(1, 100);

            if (index > 70)
            {
                m_RandomShoot = "shot02";
            }
            else if (index > 40)
            {
                m_RandomShoot = "shot03";
            }
            else
            {
                m_RandomShoot = "shot01";
            }
        }
        else
        {
            m_RandomShoot = "shot";
        }
    }
	//动画消息回调
	public void PlayAnimation(ENEMYSTATE enemystate)
	{
		switch (enemystate)
		{
		case ENEMYSTATE.ENEMY_MOVE:
			animation.CrossFade(m_RandomRun,ANIM_TRANS_TIME);
			break;
		case ENEMYSTATE.ENEMY_SHOT:
                // Soldier-type units idle here and play their rolled shot clip only through
                // PlayShootAnimation; other types play their shot clip here directly.
                if (mSoliderType == SoliderType.Soldier)
                {
				    animation.CrossFade("idle",ANIM_TRANS_TIME);
                }
                else
                {
                    animation.Play(m_RandomShoot);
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
			DeadAnimationOver();
	}
	
    public void PlayShootAnimation()
    {
        // The 0.01 s blend is much shorter than ANIM_TRANS_TIME, so the shot cuts in almost at
        // once.
        animation.CrossFade(m_RandomShoot, 0.01f);
    }
}
