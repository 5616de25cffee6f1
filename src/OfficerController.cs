/*
 * Runs an officer enemy on a NavAgent: it spawns at a random point, walks to a random spot on the
 * DEFALUT_POS line, and copies the agent's ChangeState events into enemyState. AddAttackParticle
 * stops the agent and, 0.3 s later, fires sound, blast particles and rockets through
 * OfficerAnimation. Update lets the agent move again through CheckCanMove once the one-second
 * shoot window has passed. Crossing DEFALUT_POS + 1 turns the officer to face 180° and switches it
 * to shooting. The end of the death animation destroys it.
 */
using UnityEngine;

public class OfficerController : BaseEnemy
{
	public OfficerAnimation mOfficerAnim;
	public NavAgent mNavAgent;

    public ParticleSystem[] mRocketBlastPar;
    public int[] mRocketBlastParIndex;

    private bool isHit;



    protected override void OnEnable()
    {
        base.OnEnable();
        // Subscribing here and unsubscribing in OnDisable keeps one handler per enable cycle, so a
        // re-enabled officer never gets each event twice.
        mNavAgent.ChangeState += OnChange;

        mOfficerAnim.DeadAnimationOver += OnDeadAnimationOver;
    }

    protected override void OnDisable()
    {
        base.OnDisable();
        mNavAgent.ChangeState -= OnChange;
 
        mOfficerAnim.DeadAnimationOver -= OnDeadAnimationOver;
    }

    void Start()
    {
        SoldierController.SetSpeed(mNavAgent.navMeshAgent);
    }

    protected override void EnemyInit()
    {
        base.EnemyInit();
       
        // EnemyDead turns the agent off, so each init turns it back on before resetting it.
        SetAgentEnable(true);
        mNavAgent.Reset();

        isOfficer = false;
		
		//1136
		if(!DataCentral.Visitor.itemManager.IsIPad)
		{
			transform.localScale = DataCentral.ConstValue.GetEnemyScale1136()*Vector3.one;
		}
    }

    private void OnChange(ENEMYSTATE state)
    {
        enemyState = state;
    }

    private bool isOfficer { get; set; }

    protected override void EnemyDead()
    {
        base.EnemyDead();
        SetAgentEnable(false);
    }

    protected override void Update()
    {
        base.Update();
        //如果navAgent在攻击状态,需要把它设到没有攻击
		if (mNavAgent.isNavOff && mOfficerAnim.IsShootPlayOver())
        {
            mNavAgent.CheckCanMove();
        }
	
        if (enemyState == ENEMYSTATE.ENEMY_MOVE)
        {
            // The stop line is 1 unit short of the destination's z, so the officer switches to
            // shooting before it arrives.
            if (cacheTransform.position.z < GameStage.DEFALUT_POS + 1)
            {
                cacheTransform.localRotation = Quaternion.Euler(new Vector3(0,180,0));
                enemyState = ENEMYSTATE.ENEMY_SHOT;

                mNavAgent.EndAttack();
            }
        }
    }

    protected override void StateChanged()
    {
        mOfficerAnim.PlayAnimation(enemyState);
    }

    private void OnDeadAnimationOver()
    {
        DestroyGameObject();
    }
	
    private void SetAgentEnable(bool bo)
    {
        mNavAgent.enabled = bo;
        mNavAgent.navMeshAgent.enabled = bo;
    }
    #region
    public override void AddAttackParticle(bool ishit)
    {
        // isHit is one field that AddParticle reads 0.3 s later, so two calls inside that delay
        // both fire with the latest flag.
        isHit = ishit;
        cacheTransform.localRotation = Quaternion.Euler(new Vector3(0,180,0));
        Invoke("AddParticle", 0.3f);
        mOfficerAnim.PlayShootAnimation();
        //停下并播放动画
        if (enemyState != ENEMYSTATE.ENEMY_SHOT)
        {
            enemyState = ENEMYSTATE.ENEMY_SHOT;
            mNavAgent.navMeshAgent.speed = 0;
            mNavAgent.isNavOff = true;
            mNavAgent.destination = RandomEndPos();

            SoundManager.instance.PlaySound(SoundType.OfficerShout,GetVolme());
        }
    }

    private void AddParticle()
    {
        // The enemy may have died during the 0.3 s delay, and then no sound, particles or rockets
        // are produced.
        if (IsEnemyDead())
        {
            return;
        }
		
        SoundManager.instance.PlaySound(SoundType.OfficerFire,GetVolme());
				
		ParticleManager.Instance.EmitPartical(mRocketBlastPar, mRocketBlastParIndex);
       

        mOfficerAnim.AddRocket(isHit);
    }
    #endregion


    public override void SetPathWithOutParent()
    {
        cacheTransform.localPosition = RandomCreatePos();
        SetPoint(RandomEndPos());
    }

    public override void SetPathWithParent()
    {       
        SetPoint(RandomEndPos());
    }

    //start pos
    private Vector3 RandomCreatePos()
    {
        // Maps 0 and 2 spawn at x in [-4, 4], z -86, set as a local position; other maps jitter
        // the GameManager snow point by up to 2 units on x.
        if (GameManager.Instance.mapIndex == 0 || GameManager.Instance.mapIndex == 2)
        {
            return new Vector3(Random.Range(-4f,4f), 0.55f, -86f);
        }
        else
        {
            return GameManager.Instance.GetSnowCreatePoint() + Vector3.right*Random.Range(-2f,2f);      
        }
    }

//end pos
	private Vector3 RandomEndPos()
	{
		float Xpos = Random.Range(-8f, 8f);
		
		return new Vector3(Xpos, 0.55f, GameStage.DEFALUT_POS);
	}
	
    private void SetPoint(Vector3 pos)
    {
        mNavAgent.SetPoint(pos);
        enemyState = ENEMYSTATE.ENEMY_MOVE;
    }
}
