/*
 * A tank enemy whose movement depends on GameManager.Instance.mapIndex. On maps 0 and 2 it drives
 * straight forward at m_MoveSpeed until its z drops below DConstNum.DEPTH_CONTROLLER. On map 1 it
 * follows m_Spline through waypoints scattered around the stage's spline root. Update runs a small
 * state loop: ENEMY_MOVE moves, ENEMY_STOP (set from outside) becomes ENEMY_SHOT, and ENEMY_SHOT
 * returns to ENEMY_MOVE once CanMove is true and a short forward raycast finds no other enemy. On
 * map 1 an attack pauses the spline for three to five seconds, and reaching the spline's end stops
 * the tank for good and turns the tower toward the camera.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class NewTankController : BaseEnemy {
	public GameObject m_TowerObj;
	public Transform m_Tower;
	/// <summary>
	/// Captured once in Awake, this is both the rest rotation restored on init and the offset
	/// multiplied into every look rotation.
	/// </summary>
	private Quaternion m_BeginTowerRot;
	private Quaternion m_EndTowerRot;
	public GameObject m_ChooseTrans;
	public SplineInterpolator m_Spline;
	private bool m_CanMove;
	public ParticleSystem[] m_ParticleS;
	public int[] m_ParticleN;
	public float m_MoveSpeed;
	public bool m_IsVip = false;
	/// <summary>
	/// Set by OnEnd and cleared in EnemyInit; while true, Update keeps turning the tower toward the
	/// camera even for a non-VIP tank.
	/// </summary>
	private bool m_AutoMove = false;

	protected override void Awake()
	{
		base.Awake();
		m_BeginTowerRot = m_Tower.rotation;
	}

	protected override void OnEnable()
	{
		base.OnEnable();
		if (GameManager.Instance.mapIndex == 1)
		{
			// OnDisable removes the handler under the same map check, so subscribe and unsubscribe
			// stay paired.
			m_Spline.EndCallBack += OnEnd;
		}
	}

	protected override void OnDisable()
	{
		base.OnDisable();
		if (GameManager.Instance.mapIndex == 1)
		{
			m_Spline.EndCallBack -= OnEnd;
		}
	}

	protected override void EnemyInit()
	{
		base.EnemyInit();
		m_AutoMove = false;
		// Clears particles left over from before, since EnemyInit resets the same object for
		// another run.
		foreach (ParticleSystem particle in m_ParticleS)
		{
			particle.Clear();
		}
		if (GameManager.Instance.mapIndex == 1 && Trigger != null && !Trigger.activeInHierarchy)
		{
			Trigger.SetActive(true);
		}
		m_TowerObj.SetActive(true);
		m_Tower.rotation = m_BeginTowerRot;
		m_CanMove = true;
	}

	void OnCurrentIdChange()
	{
		m_CanMove = false;
		enemyState = ENEMYSTATE.ENEMY_SHOT;
		// Invoke is by method name; the random 3 to 5 seconds is how long the tank stands still to
		// fire before AttackOver restarts the spline.
		Invoke("AttackOver", UnityEngine.Random.Range(3f, 5f));
	}

	private void OnEnd()
	{
		m_CanMove = false;
		m_Spline.enabled = false;
		enemyState = ENEMYSTATE.ENEMY_SHOT;
		m_AutoMove = true;
	}

	private void AttackOver()
	{
		// A tank killed during the pause must not restart its spline.
		if (IsEnemyDead())
		{
			return;
		}
		enemyState = ENEMYSTATE.ENEMY_MOVE;
		m_Spline.enabled = true;
		m_CanMove = true;
	}

	public bool CanMove {
		get{ return m_CanMove;}
		set{ m_CanMove = value;}
	}

	private void SetWayPoints()
	{
		// GetTransforms returns children sorted by name, so waypoints and stage points pair up in
		// name order; a length mismatch is only logged, and the loop below still indexes stageTs
		// by the waypoint count.
		Transform[] wayPonits = GetTransforms(m_ChooseTrans);
		Transform[] stageTs = GetTransforms(GameManager.Instance.GetChooseSplineRoot());

		if (wayPonits.Length != stageTs.Length)
		{
			QualityManager.CFDebugError("Tank Point Error" + wayPonits.Length + "ChooseTs" + stageTs.Length);
		}

		// The tank starts exactly on the first stage point, without the jitter the waypoints get.
		cacheTransform.position = stageTs[0].position;

		for (int i = 0; i < wayPonits.Length; i++)
		{
			// Each waypoint gets up to 2 units of random offset in x and z, so a stage point at
			// (5, 0, -50) may become (6.3, 0, -51.2) and tanks on one route do not overlap.
			wayPonits[i].position = stageTs[i].position + new Vector3(UnityEngine.Random.Range(-2.0f, 2.0f), 0.0f, UnityEngine.Random.Range(-2.0f, 2.0f));
		}
	}

	protected override void Update ()
	{
		base.Update();
		if (m_IsVip || m_AutoMove)
		{
			LookAtPlayer();
		}

		if (enemyState == ENEMYSTATE.ENEMY_MOVE)
		{
			// On map 1 the spline component does the moving, so this branch only drives maps 0 and
			// 2.
			if (GameManager.Instance.mapIndex == 0 || GameManager.Instance.mapIndex == 2)
			{
				cacheTransform.position += cacheTransform.forward * Time.deltaTime * m_MoveSpeed;
				// Past this depth the tank parks: ENEMY_SHOT with CanMove false, so the shot
				// branch never sends it moving again.
				if (cacheTransform.position.z < DConstNum.DEPTH_CONTROLLER)
				{
					enemyState = ENEMYSTATE.ENEMY_SHOT;
					CanMove = false;
				}
			}

		} else if (enemyState == ENEMYSTATE.ENEMY_STOP)
		{
			// A stop is turned into shooting on the next frame, and on map 1 the spline is paused
			// as well.
			enemyState = ENEMYSTATE.ENEMY_SHOT;
			if (GameManager.Instance.mapIndex == 1)
			{
				m_Spline.enabled = false;
			}
		}else if (enemyState == ENEMYSTATE.ENEMY_SHOT)
		{
			if (CanMove)
			{
				// CheckCanMove is false only when a collider tagged enemy, enemyTrigger or
				// tankTrigger lies within 2 units ahead; any other hit, or none, allows moving.
				if (CheckCanMove())
				{
					if (GameManager.Instance.mapIndex == 1)
					{
						m_Spline.enabled = true;
					}
					enemyState = ENEMYSTATE.ENEMY_MOVE;
				}
			}
		}

	}

	private void LookAtPlayer()
	{
		Vector3 cameraPos = UnityEngine.Camera.main.transform.position;
		// Flattening the camera to the tank's height keeps the aim direction horizontal, so the
		// tower only turns about its vertical axis.
		cameraPos.y = cacheTransform.position.y;
		m_EndTowerRot = Quaternion.LookRotation(m_Tower.position - cameraPos) * m_BeginTowerRot;
		if (IsLookAtPlayerOver())
		{
			return;
		}
		// Lerp by Time.deltaTime covers a fraction of the remaining turn each frame, so the tower
		// slows as it closes in and stops once within 5 degrees.
		m_Tower.rotation = Quaternion.Lerp(m_Tower.rotation, m_EndTowerRot, Time.deltaTime);
	}

	public bool IsLookAtPlayerOver()
	{
		// Only the yaw angles are compared; a difference under 5 degrees counts as aimed.
		float angle =  Mathf.Abs(m_EndTowerRot.eulerAngles.y - m_Tower.rotation.eulerAngles.y);
		return (angle < 5.0f); 
	}

	//enemy shoot paritle
	public override  void AddAttackParticle(bool callWithinGame)
	{
		// On map 1, firing while still moving triggers the three-to-five-second pause.
		if (GameManager.Instance.mapIndex == 1)
		{
			if (enemyState != ENEMYSTATE.ENEMY_SHOT)
			{
				OnCurrentIdChange();
			}
		}
		// The muzzle particles and fire sound follow half a second after the attack call.
		Invoke("EmitParticle", 0.5f);
	}

	private void EmitParticle()
	{
		ParticleManager.Instance.EmitPartical(m_ParticleS, m_ParticleN);
		SoundManager.instance.PlaySound(SoundType.TankFire, GetVolme(0.2f));
	}

	protected override void PlayerBeHit()
	{
		Camera.main.GetComponent<CF3Camera>().StartShake(1.0f);
		ParticleManager.Instance.AddPlayerHitPartical();
		SoundManager.instance.PlaySound(SoundType.PlayerBeCannonHit);
	}

	private bool CheckCanMove()
	{
		RaycastHit hitInfo;
		if (Physics.Raycast(cacheTransform.position, cacheTransform.forward, out hitInfo, 2.0f))
		{
			if (hitInfo.collider.tag == "enemy" || hitInfo.collider.tag == "enemyTrigger" || hitInfo.collider.tag == "tankTrigger")
			{
				return false;
			}else
			{
				return true;
			}
		}
		return true;
	}

	#region SplineMove
	public override void SetPathWithOutParent()
	{
		if (GameManager.Instance.mapIndex == 0 || GameManager.Instance.mapIndex == 2)
		{
			// On maps 0 and 2 the tank spawns at a random x from -10 to 10 at z -90, with the
			// spline off.
			cacheTransform.position = new Vector3(UnityEngine.Random.Range(-10.0f, 10.0f), 0.55f, -90.0f);
			m_Spline.enabled = false;
		}else
		{
			m_Spline.enabled = true;
			m_Spline.ResetTime();
			SetWayPoints();
		}
	}

	public override void SetPathWithParent ()
	{
		if (GameManager.Instance.mapIndex == 1)
		{
			m_Spline.enabled = true;
			m_Spline.ResetTime();
			SetWayPoints();
		}else
		{
			m_Spline.enabled = false;
		}
	}
	#endregion

	// helper method to get array from list
	private Transform[] GetTransforms(GameObject gameObject)
	{
		// Returns null for a null object. GetComponentsInChildren includes the root's own
		// Transform, which is removed, and the rest are sorted with string.CompareTo, so "p10"
		// sorts before "p2".
		if(gameObject != null)
		{
			List<Component> components = new List<Component>(gameObject.GetComponentsInChildren(typeof(Transform)));
			List<Transform> transforms = components.ConvertAll<Transform>(delegate(Component component){return (Transform) component;});
			transforms.Remove(gameObject.transform);
			transforms.Sort(delegate(Transform first, Transform second) {return first.name.CompareTo(second.name);});
			
			return transforms.ToArray();
		}
		return null;
	}
}
