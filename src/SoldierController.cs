/*
 * A foot-soldier enemy steered by a NavAgent. It spawns at a point that depends on the map, walks
 * to a random x on the GameStage.DEFALUT_POS line, and starts shooting once its z is within one
 * unit of that line. The NavAgent reports state changes through ChangeState, which are copied into
 * enemyState, and StateChanged passes each state on to SoldierAnimation. When the death animation
 * finishes, its event destroys the object. While idle short of the line, a new destination is
 * chosen every five seconds; while shooting, the nav mesh agent is off and the soldier faces a
 * fixed 180-degree rotation.
 */
using System;
using UnityEngine;

/// <summary>
/// Soldier enemy moved by a NavAgent toward the GameStage.DEFALUT_POS line, where it stops and
/// switches to shooting.
/// </summary>
public class SoldierController : BaseEnemy
{
	public NavAgent m_NavAgent;
	public SoldierAnimation m_SolderAnimation;
	private int m_SoldierType = 0;
	public ParticleSystem[] m_ParticleS;
	public int[] m_ParticleN;
	private Vector3 m_EndPosition = Vector3.zero;
	private float m_StartMoveTime;
	/// <summary>
	/// Spawn depth used on maps 0 and 2 outside the tutorial.
	/// </summary>
	private const float m_zBeginPosition = - 85;

	void Start ()  
	{
		// SetSpeed multiplies the agent speed by 1.5 on map 1; because it runs in Start and not in
		// EnemyInit, re-inits do not compound it.
		SetSpeed(m_NavAgent.navMeshAgent);
	}

	protected override void OnEnable()
	{
		base.OnEnable();
		m_NavAgent.ChangeState += OnChange;
		m_SolderAnimation.DeadAnimationOver += OnDeadAnimationOver;
	}

	protected override void OnDisable()
	{
		base.OnDisable();
		m_NavAgent.ChangeState -= OnChange;
		m_SolderAnimation.DeadAnimationOver -= OnDeadAnimationOver;
	}

	protected override void EnemyInit()
	{
		base.EnemyInit();
		m_StartMoveTime = 5;
		SetAgentEnable(true);
		m_EndPosition = Vector3.zero;
		m_NavAgent.Reset();
		// While Heroes[2] is locked, the soldier is scaled uniformly by m_SoldierNotVIPScale.
		if (DataCentral.Visitor.Items.Heroes[2].IsLocked)
		{
			transform.localScale = DataCentral.ConstValue.m_SoldierNotVIPScale * Vector3.one;
		}
	}

	protected override void EnemyDead()
	{
		base.EnemyDead();
		SoldierDead();
	}

	protected override void Update ()
	{
		// When time is paused, the whole update, including the base class, is skipped.
		if (Time.timeScale <= 0.0f)
		{
			return;
		}
		base.Update();
		if (m_NavAgent.isNavOff)
		{
			m_NavAgent.CheckCanMove();
		}

		if (enemyState == ENEMYSTATE.ENEMY_IDLE)
		{
			m_NavAgent.navMeshAgent.enabled = true;
			// With the line at z = D, any z up to D + 1 counts as arrived and switches to
			// shooting.
			if (cacheTransform.position.z <= GameStage.DEFALUT_POS + 1.0f)
			{
				ChangeAttack();
				return;
			}
			CheckMove();
			m_StartMoveTime -= Time.deltaTime;
			// When the five-second countdown runs out, a new end point is chosen; SetPoint also
			// sets ENEMY_MOVE, so this idle branch stops until the NavAgent reports another state.
			if (m_StartMoveTime < 0.0f)
			{
				m_StartMoveTime = 5.0f;
				SetPoint(RandomEndPos());
			}
		}
		else if (enemyState == ENEMYSTATE.ENEMY_SHOT)
		{
			LookAtForward();
			// The agent is turned off while shooting so the soldier stays in place, and
			// EnemyReachTarget is called on every shooting frame.
			m_NavAgent.navMeshAgent.enabled = false;
			EnemyReachTarget();
		}
	}

	//随机生成在相机中的点
	public override void SetPathWithOutParent()
	{
		cacheTransform.localPosition = RandomCreatePos();
		SetPoint(RandomEndPos());
	}

	public override void SetPathWithParent()
	{
		GameObject spawnerGameObject = Spawner.GetGameObjectByIndex(BornIndex);
		if (spawnerGameObject.name == "Truck(clone)")
		{
			Vector3 des = Vector3.zero;
			// Random.Range on ints excludes the maximum, so values 51 to 99 (49 of 100) step right
			// and the rest step left by 2 units.
			if(UnityEngine.Random.Range(0, 100) > 50)
			{
				des = new Vector3(cacheTransform.position.x + 2.0f, 0.55f, GameStage.DEFALUT_POS);
			}else
			{
				des = new Vector3(cacheTransform.position.x - 2.0f, 0.55f, GameStage.DEFALUT_POS);
			}
			SetPoint(des);
		}else
		{
			SetPoint(RandomEndPos());
		}
	}

	protected override void StateChanged()
	{
		m_SolderAnimation.PlayAnimation(enemyState);
	}

	//override
	public override  void AddAttackParticle(bool callWithinGame)
	{
		for (int kIndex = 0; kIndex < m_ParticleS.Length; ++kIndex)
		{
			m_ParticleS[kIndex].Play();
		}
		m_SolderAnimation.PlayShootAnimation();
		if (callWithinGame)
		{
			SoundManager.instance.PlaySound(SoundType.SoldierFire, GetVolme(0));
		}
	}

	protected override void PlayerBeHit()
	{
		SoundManager.instance.PlaySound(SoundType.PlayerBeGunHit);
	}

	public override void OnShoot(bool callWithinGame)
	{
		// Fires only in ENEMY_SHOT; the damage call is delayed by m_ShootDelay and made only when
		// callWithinGame is true, while the effects play either way.
		if (enemyState != ENEMYSTATE.ENEMY_SHOT)
			return;
		if (callWithinGame)
		{
			Invoke("AttackPlayer", m_ShootDelay);
		}
		AddAttackParticle(callWithinGame);
	}

	private void OnChange(ENEMYSTATE state)
	{
		enemyState = state;
	}

	public void CreateSoldierFormPara()
	{
		// After EnemyInit, the same agent setup is repeated and an end point is picked at once,
		// putting the soldier straight into ENEMY_MOVE.
		EnemyInit();
		SetAgentEnable(true);
		m_EndPosition = Vector3.zero;
		m_NavAgent.Reset();
		SetPoint(RandomEndPos());
	}

	private void SoldierDead()
	{
		SetAgentEnable(false);
	}

	private void SetAgentEnable(bool enable)
	{
		m_NavAgent.enabled = enable;
		m_NavAgent.navMeshAgent.enabled = enable;
	}

	private void LookAtForward()
	{
		if (cacheTransform.localRotation != Quaternion.Euler(new Vector3(0.0f, 180.0f, 0.0f)))
		{
			cacheTransform.localRotation = Quaternion.Euler(new Vector3(0.0f, 180.0f, 0.0f));
		}
		
	}

	private void ChangeAttack()
	{
		enemyState = ENEMYSTATE.ENEMY_SHOT;
		m_NavAgent.EndAttack();
	}

	private void CheckMove()
	{
	
	}

	private void OnDeadAnimationOver()
	{
		DestroyGameObject();
	}

	public static void SetSpeed(NavMeshAgent agent)
	{
		if (GameManager.Instance.mapIndex == 1)
		{
			agent.speed *= 1.5f;
		}
	}

	private Vector3 RandomCreatePos()
	{
		if (GameManager.Instance.mapIndex == 0)
		{
			float x = UnityEngine.Random.Range(-8.0f, 8.0f);
			if (TutorialManager.GetNeedTurorial())
			{
				// In the tutorial, x is narrowed to plus or minus 6 and z is an integer from -100
				// to -86, because the int Range excludes -85.
				return new Vector3(UnityEngine.Random.Range(-6.0f, 6.0f), 0.55f, UnityEngine.Random.Range(-100, -85));
			} else
			{
				return new Vector3(x, 0.55f, m_zBeginPosition);
			}
		} else if(GameManager.Instance.mapIndex == 2)
		{
			float x = UnityEngine.Random.Range(-12.0f, 12.0f);
			return new Vector3(x, 0.55f, m_zBeginPosition);
		}
		else
		{
			// Any map other than 0 and 2 spawns at the snow create point, shifted up to 3 units
			// along x.
			return GameManager.Instance.GetSnowCreatePoint() + UnityEngine.Vector3.right * UnityEngine.Random.Range(-3.0f, 3.0f);
		}
	}

	private Vector3 RandomEndPos()
	{
		float range;
		// The end x lies within plus or minus 6 on map 1 and plus or minus 8 elsewhere, always on
		// the DEFALUT_POS line.
		if (GameManager.Instance.mapIndex == 1)
		{
			range = 6.0f;
		} else
		{
			range = 8.0f;
		}

		float x = UnityEngine.Random.Range(-range, range);
		return new Vector3(x, 0.55f, GameStage.DEFALUT_POS);
	}

	public void SetPoint(Vector3 des)
	{
		m_NavAgent.SetPoint(des);
		enemyState = ENEMYSTATE.ENEMY_MOVE;
	}
}
