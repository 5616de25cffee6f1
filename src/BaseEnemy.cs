/*
 * Base behaviour for enemies. It forwards hits from the sibling EnemyHealth to the Model visitor
 * and moves the enemy through move, dead and explosion states. InitWithSpwan runs after Awake:
 * EnemyInit resets the per-spawn state, then SetPath places the enemy and records the camera
 * distance that GetVolme scales sound by. Death arrives through DrapItem/EnemyDied or
 * ScreenBoomDead. EnemyDead then starts the EnemyBoom effect, and DestroyGameObject removes the
 * model and hands the parent node to Spawner. Subclasses hook in through StateChanged, EnemyBeHit,
 * PlayerBeHit, AddAttackParticle and the two SetPath overrides.
 */
using UnityEngine;
using System.Collections;


/// <summary>
///  所有敌人的共用元件
///  无状态,数据由EnemyData管理,敌人死亡,或者失效是调用DataCentral.Remove.通过Spawner节点管理,如果下一个Spawner中只剩下这一个敌人,这退销毁此节点,并且调用下个节点的ArriveTarget
///  显示，动画由gameObject,和Controller管理
///  逻辑由BaseEnemy和Controller管理
/// </summary>
public class BaseEnemy : MonoBehaviour
{
    public delegate void EventHandler();
    /// <summary>
    /// Raised by both EnemyDead and CallDead, so one enemy that dies and is then destroyed through
    /// DestroyGameObject invokes its listeners twice.
    /// </summary>
    public EventHandler Dead;
    public EventHandler Init;

    public GameObject Trigger;  //先让玩家触发trigger,在有机器人执行动作.防止跳过机器人动作

    public EnemyBoom m_Boom;
    public GameObject m_Obj;//模型

    
    public EnemyType m_EnemyType;

    public float m_ShootDelay = 0;//射击后内置时间
    protected const float BOSS_TANK_TRIGGER_POSITION = -98f;    //触发坦克出现的位置 

    private ENEMYSTATE m_State;

    protected float distance;
 
    /// <summary>
    /// Makes EnemyReachTarget report to the model only once per spawn; EnemyInit clears it.
    /// </summary>
    private bool hasRiched = false;


    /// <summary>
    /// Time of the last EnemyInit; OnShoot ignores calls until three seconds after it.
    /// </summary>
    protected float elapse;


    protected int m_BornIndex = 0;   //敌人出现的speed节点

    private int nSelfIndex;
    /// <summary>
    /// Weapon type of the most recent hit, -1 until the first one. DrapItem hands it to EnemyDied,
    /// where only 0 gives ENEMY_DEAD and every other value, -1 included, gives ENEMY_BOOMDEAD.
    /// </summary>
    private int m_HitType;

    private DataCentral.IEnemyVisitor model;

    private Transform m_Tran;

    public DataCentral.IEnemyVisitor Model
    {
        get
        {
            return model;
        }
        set
        {
            model = value;
        }
    }

    protected Transform cacheTransform
    {
        get
        {
            return m_Tran;
        }
        private set
        {
            m_Tran = value;
        }
    }

    /// <summary>
    /// Caches the transform before any spawn call; cacheTransform is read by SetPath, Update and
    /// the reward drops.
    /// </summary>
    protected virtual void Awake()
    {
        cacheTransform = transform;
        m_HitType = -1;
    }

    protected virtual void OnEnable()
    {
        // Needs an EnemyHealth on the same object. Removing a newly built delegate in OnDisable
        // still works because delegates compare equal by target and method, so a disabled enemy
        // stops receiving hits.
        GetComponent<EnemyHealth>().OnHit += new EnemyHealth.EventHandler(this.OnHit);

    }

    protected virtual void OnDisable()
    {
        GetComponent<EnemyHealth>().OnHit -= new EnemyHealth.EventHandler(this.OnHit);
    }
    
    

    /// <summary>
    /// EnemyInit must run first, because SetPath may destroy the enemy and must then see a live
    /// state and a reset model.
    /// </summary>
    public void InitWithSpwan()
    {
        EnemyInit();
        SetPath();
    }

    public int BornIndex
    {
        get { return m_BornIndex; }
        set { m_BornIndex = value; }
    }

    protected virtual void EnemyInit()
    {
        if(m_Obj != null)
            m_Obj.SetActive(true);

        if (Trigger != null)
            Trigger.SetActive(false);

        hasRiched = false;
        // Assigned to the field rather than the property, because the property setter refuses
        // changes once the previous life ended dead.
        m_State = ENEMYSTATE.ENEMY_MOVE;

        collider.enabled = true;
        StateChanged();
        if (m_Boom != null)
        {
            m_Boom.enabled = false;
        }

        if (Init != null)
        {
            Init();
        }
        elapse = Time.time;
    }

    protected virtual void Update()
    {   
		// Trigger stays hidden until the enemy's z drops below -98; after that it is active and
		// the check stops.
		if(Trigger != null && !Trigger.activeInHierarchy){
		
			//每引入一个新的speed,reward坦克都会出来
		    if(cacheTransform.position.z < BOSS_TANK_TRIGGER_POSITION){
		        Trigger.SetActive(true);
		    }
		}
    }

    #region enemystate
    public ENEMYSTATE enemyState
    {
        get { return m_State; }
        set
        {
            // Once the state is ENEMY_DEAD or ENEMY_BOOMDEAD, every later assignment is dropped
            // and StateChanged is not raised.
            if( IsEnemyDead()){ //enemy is dead, no more msg
                return;
            }
      
            if (value != m_State)
            {
                m_State = value;
                StateChanged();
            }
        }
    }

    public bool IsEnemyDead()
    {
        return ( enemyState == ENEMYSTATE.ENEMY_DEAD || enemyState == ENEMYSTATE.ENEMY_BOOMDEAD ) ;
    }

    #endregion

    protected virtual void StateChanged()
    {

    }

    public int BornSpeed
    {
        get { return nSelfIndex; }
        set { nSelfIndex = value; }
    }

    protected void EnemyReachTarget()
    {
        if (hasRiched)
        {
            return;
        }
        hasRiched = true;
         
        Model.ReachTarget((result) => {});
    }

    private void EnemyBoom()
    {
        // Ships and the tank boss keep their model visible while a four-round coroutine explosion
        // plays. Every other type hides the model and gets a single explosion. Volume follows the
        // current camera distance.
        if (IsEnemyDead() && m_Boom != null)
        {
            collider.enabled = false;
            if (m_EnemyType == EnemyType.ENEMY_SHIP)
            {
                StartCoroutine(m_Boom.ShipBoom( GetVolme(0.0f)));
            }
            else if (m_EnemyType == EnemyType.ENEMY_TANKBOSS)
            {
                StartCoroutine(m_Boom.BossBoom( GetVolme(0.0f)));
            }
            else
            {
                m_Obj.SetActive(false);
                m_Boom.Boom( GetVolme(0.0f));
            }

            
            enemyState = ENEMYSTATE.ENEMY_EXP;

        }
    }

    public void OnBoomOver()
    {
        // Skips objects already deactivated, so an enemy already handed back to Spawner is not
        // removed a second time.
        if (gameObject.activeInHierarchy)
        {
            DestroyGameObject();
        }
    }

    void OnHit(int weaponType,int hit)
    {
        m_HitType = weaponType;
 
        Model.BeHit(weaponType, (float)hit, (result) => { });
 
        EnemyBeHit();
    }

    protected virtual void EnemyBeHit()
    {

    }

    public void EnemyDied(int hittype)
    {
        if (hittype == 0)
        {
            enemyState = ENEMYSTATE.ENEMY_DEAD;
        }
        else
        {
            enemyState = ENEMYSTATE.ENEMY_BOOMDEAD;
        }
 

        EnemyDead();
    }

    protected virtual void EnemyDead()
    {
       
        collider.enabled = false;
        EnemyBoom();

        if (Dead != null)
            Dead();
 
        // Enemies without an EnemyBoom only get a sound, 0.3 louder than the distance volume; with
        // GetVolme at 0.9 it is played at 1.2.
        if(m_Boom == null)
            SoundManager.instance.PlaySound(SoundType.SoldierDead,GetVolme(0.0f) + 0.3f);	 
                  
    }


    public virtual void OnShoot(bool hasAttackParticle)
    { 
        if(Time.time < elapse + 3f)	//敌人出现3秒内,不攻击
            return ;
        if (hasAttackParticle)
        {
            
            // Damage lands after m_ShootDelay, while the attack particle below is added at once.
            Invoke("AttackPlayer", m_ShootDelay);
        }

        AddAttackParticle(hasAttackParticle);
    }

    protected virtual void AttackPlayer()
    {
        // The player is told which enemy hit it by index, with zero damage.
        DataCentral.Visitor.PlayerModel.BeHit(Model.Index, (float)0, null); 
		
        PlayerBeHit(); 
    }

    protected virtual void PlayerBeHit()
    {
 
    }
    
    public virtual void AddAttackParticle(bool bHaveAtkParticle)
    {
    }

    

    public virtual Vector3 GetHatchPos()
    {
        if(m_EnemyType == EnemyType.ENEMY_OFFICER ||
            m_EnemyType == EnemyType.ENEMY_PARABOY ||
            m_EnemyType == EnemyType.ENEMY_SOLDIER ||
            m_EnemyType == EnemyType.ENEMY_TANK ||
            m_EnemyType == EnemyType.ENEMY_TANKBOSS)
        {
            // Listed types only log the error; the current position is still returned as the hatch
            // point.
            QualityManager.CFDebugError("enemy can not hatch" + m_EnemyType);
        }

        return cacheTransform.position;
    }


    public virtual void CanNotHatch()
    {
        
    }

    public virtual void DestroyGameObject()
    {
         
        // Order matters: listeners run first, then the model is removed, then Spawner receives the
        // parent node and the index read from the model.
        CallDead();
        Model.Remove(true, null);
        Spawner.SpawnerDestroy(cacheTransform.parent.gameObject,Model.Index);
       
    }

    public void DestroyWithLose()
    {
        CallDead();
        Spawner.SpawnerDestroy(cacheTransform.parent.gameObject,Model.Index);
    }

    public void ScreenBoomDead()
    {
        // A second screen blast, or one hitting an enemy already dying, does nothing because the
        // collider is already off.
        if (IsEnemyDead() || !collider.enabled)
            return;

        // Reports a weapon-type-3 hit with zero damage to the model before the delayed death.
        OnHit(3, 0);
        collider.enabled = false;
        StartCoroutine(ScreenBoomDeadDelay());
    }

    IEnumerator ScreenBoomDeadDelay()
    {
        // Random delay of up to 0.4 s in the tutorial and 0.2 s otherwise, so enemies caught by
        // one blast do not all explode in the same frame.
        if (TutorialManager.GetNeedTurorial())
        {
            yield return new WaitForSeconds(Random.Range(0.0f, 0.4f));
        }
        else
        {
            yield return new WaitForSeconds(Random.Range(0.0f, 0.2f));
        }
        

        // Dies as a blast death directly, without going through EnemyDied or DrapItem.
        enemyState = ENEMYSTATE.ENEMY_BOOMDEAD;

        EnemyDead();
    }

    protected void CallDead()
    {
        if (Dead != null)
            Dead();
    }


    protected float GetVolme(float offset = 0.0f)
    {
        // Current distance divided by the distance recorded in SetPath: spawned 40 units from the
        // camera and now 10 away gives 1 - 0.25 = 0.75. Anything farther than the spawn distance
        // clamps to 0.
        return Mathf.Clamp01(1.0f - GetDistance() /distance + offset );
    }

    public void DrapItem(DataCentral.ItemType dwCoinType)
    {
        DrapItem(dwCoinType, 0);
    }

    public void DrapItem(DataCentral.ItemType dwCoinType, int nOtherType)
    {
        // The kill happens before the reward, and the reward appears at the screen point two units
        // above the enemy.
        EnemyDied(m_HitType);

        //reward
        Vector3 v = Camera.main.WorldToScreenPoint(cacheTransform.position + Vector3.up*2.0f);

        // The shine flag is consumed by the first drop that sees it, so only that drop plays the
        // money effect.
        if(CF3Camera.mIsMoneyShine)
        {
            RewardManager.SharedInstance.AddReward(v, dwCoinType, nOtherType, true);

            CF3Camera.mIsMoneyShine = false;

            Camera.main.GetComponent<CF3Camera>().PlayAddMoneySys(cacheTransform.position + Vector3.up*2.0f);
        }
        else
        {
            RewardManager.SharedInstance.AddReward(v, dwCoinType, nOtherType, false);
        }
    }

    public void DrapBuffItem(int nItemId)
    {
        Vector3 v = Camera.main.WorldToScreenPoint(cacheTransform.position + Vector3.up*2.0f);
        RewardManager.SharedInstance.AddBuffReward(v, nItemId);
        if(CF3Camera.mIsMoneyShine)
        {
            CF3Camera.mIsMoneyShine = false;

            Camera.main.GetComponent<CF3Camera>().PlayAddMoneySys(cacheTransform.position + Vector3.up*2.0f);
        }
    }

    /// <summary>
    /// Returns early when HP is zero or less; nothing follows the check either way.
    /// </summary>
    public virtual void EnemyHatchOver()
    {
        //在孵化结束后
        if (Model.HP <= 0)
        {
            return;
        }
    }
	
    protected void SetPath()
    {

        // BornIndex -1 means no parent node. Otherwise the enemy starts at the hatch position of
        // the BaseEnemy under the Spawner object with that index.
        if (BornIndex != -1)
        {
            BaseEnemy b = Spawner.GetGameObjectByIndex(BornIndex).GetComponentInChildren<BaseEnemy>();
            cacheTransform.position = b.GetHatchPos();
            SetPathWithParent();

            // A paraboy that hatches left of x = -15 is destroyed at once.
            if (cacheTransform.position.x < -15f
                && m_EnemyType == EnemyType.ENEMY_PARABOY)
            {
                DestroyGameObject();
            }
        }
		else{	//没有父节点
			SetPathWithOutParent();
		}

        // Baseline for GetVolme, measured after positioning.
        distance = Vector3.Distance(cacheTransform.position, Camera.main.transform.position);
    }


    protected float GetDistance()
    {
        return Vector3.Distance(cacheTransform.position, Camera.main.transform.position);
    }

    public virtual void SetPathWithOutParent()
    {
    }

    public virtual void SetPathWithParent()
    {
    }
} 
