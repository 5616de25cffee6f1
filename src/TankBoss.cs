/*
 * A boss tank that drives forward at mSpeed until z drops below -100, then attacks with a pattern
 * chosen by its remaining HP. The high-health pattern fires two rockets and both cannon particle
 * sets; the middle one plays "Open" and fires rockets, the upper cannon and the gun. At low
 * health, once at its stop line, the boss charges: it opens, moves with iTween to z -110, shakes
 * the camera and closes, then moves back to z -100, killing other enemies in its lane. EnemyBeHit
 * switches materials to a damaged look at the 70% and 30% thresholds and on death, and EnemyInit
 * restores them.
 */
using UnityEngine;
using System.Collections;

public class TankBoss : BaseEnemy
{
	public float mSpeed;
	public Animation mAnimation;

	public ParticleSystem[] mCannonSystems;
	public int[] mCannonSystemsNums;
	
	public ParticleSystem[] mSCannonSystems;
	public int[] mSCannonSystemsNums;
	
	public ParticleSystem[] mGunSystems;
	public int[] mGunSystemsNums;

	public Transform[] mRocketTransforms;
	public GameObject mRocketPrefab;
	
	/// <summary>
	/// True while a charge is running; HitPlayer ignores calls until BackOver clears it.
	/// </summary>
	bool mCanAttackPlayer;

	public float mOpenTime;
	public float mForwardTime;
	public float mCloseTime;
	public float mBackTime;

	public iTween.EaseType mEaseType;

	public Material[] mTankMaterials;
	public Texture mTankHurtTexture;
	public Transform[] mTankTransforms;
	public GameObject mBoomPrefab;
	public Texture mTankInitTexture;

	bool hurt1 = false;
	bool hurt2 = false;
	bool isDead = false;
	/// <summary>
	/// Set false after the first second-pattern attack and not reset in EnemyInit, so that pattern
	/// plays "Open" only once per object.
	/// </summary>
	bool canplay = true;
	
	protected override void EnemyInit()
	{
		base.EnemyInit();
		hurt1 = false;
		hurt2 = false;
		isDead = false;

		foreach (Material material in mTankMaterials)
		{
			material.mainTexture = mTankInitTexture;
			// 150/255 is about 0.59, a mid-grey tint; the damaged look uses 60/255, about 0.24.
			material.SetColor("_Color", new Color(150.0f/255, 150.0f/255, 150.0f/255, 1.0f));

		}
	
	}

	protected override void Update ()
	{
		base.Update();
		if (enemyState == ENEMYSTATE.ENEMY_IDLE)
		{
			cacheTransform.position += cacheTransform.forward * Time.deltaTime * mSpeed;
			if (cacheTransform.position.z < -100.0f)
			{
				// Reaching the line both reports arrival and switches to shooting, so this moving
				// branch stops running.
				EnemyReachTarget();
				enemyState = ENEMYSTATE.ENEMY_SHOT;
			}
		}
	}

	//override
	public override void AddAttackParticle(bool callWithinGame)
	{
		// With MaxHP 1000: health 800 uses the first pattern, 500 the second, and 200
		// charges only once the boss is at z <= -100. Otherwise it uses the second pattern.
		if (Model.HP > Model.MaxHP * 0.7f)
		{
			StartCoroutine(AttackPlayerFirst());
		}
		else if (Model.HP > Model.MaxHP * 0.3f)
		{
			StartCoroutine(AttackPlayerSecond());
		} else if (cacheTransform.position.z <= -100.0f)
		{
			HitPlayer();
		} else
		{
			StartCoroutine(AttackPlayerSecond());
		}
	}

	public override void SetPathWithOutParent()
	{
		cacheTransform.position = new Vector3(0, 0.55f, -80);
	}

	/// <summary>
	/// Each step is 0.5 seconds apart; the last wait ends the coroutine with nothing after it.
	/// </summary>
	IEnumerator AttackPlayerFirst()
	{
		EmitRocket(0);
		EmitRocket(1);
		yield return new WaitForSeconds(0.5f);
		EmitUpCannonParticle();
		yield return new WaitForSeconds(0.5f);
		EmitDownCannonParticle();
		yield return new WaitForSeconds(0.5f);
	}

	IEnumerator AttackPlayerSecond()
	{
		if (canplay)
		{
		mAnimation.Play("Open");
		}
		canplay=false;
		EmitRocket(0);
		EmitRocket(1);
		yield return new WaitForSeconds(0.5f);
		EmitUpCannonParticle();
	
		yield return new WaitForSeconds(0.5f);
			EmitGunParticle();
	}

	private void EmitRocket(int pIndex)
	{
		GameObject.Instantiate(mRocketPrefab, mRocketTransforms[pIndex].position, mRocketTransforms[pIndex].rotation);
	}

	private void EmitGunParticle()
	{
		ParticleManager.Instance.EmitPartical(mGunSystems, mGunSystemsNums);
	}

	private void EmitUpCannonParticle()
	{
		ParticleManager.Instance.EmitPartical(mCannonSystems, mCannonSystemsNums);
	}

	private void EmitDownCannonParticle()
	{
		ParticleManager.Instance.EmitPartical(mSCannonSystems, mSCannonSystemsNums);
	}

	private void HitPlayer()
	{
		if(mCanAttackPlayer)
			return;
		mCanAttackPlayer = true;
		mAnimation.Play("Open");
		EmitUpCannonParticle();
		EmitDownCannonParticle();
		// OpenOver follows after mOpenTime, while HitEnemy fires after a fixed second regardless
		// of it.
		Invoke("OpenOver", mOpenTime);
		Invoke("HitEnemy", 1.0f);
	}

	private void OpenOver()
	{
		Vector3 l_TargetPosition = new Vector3(transform.position.x, transform.position.y, -110.0f);
		// iTween calls "OnForwardOver" by message name when the forward move ends, which chains
		// into the close and the return.
		iTween.MoveTo(gameObject, iTween.Hash( "position", l_TargetPosition, "time", mForwardTime, 
		                                      "easetype", mEaseType, "oncomplete", "OnForwardOver"));
		EmitGunParticle();
	}

	private void OnForwardOver()
	{
		Camera.main.GetComponent<CF3Camera>().StartShake(1.0f);
		mAnimation.Play("Close");
		Invoke("CloseOver", mCloseTime);
	}

	private void CloseOver()
	{
		Vector3 l_TargetPosition = new Vector3(transform.position.x, transform.position.y, -100.0f);
		iTween.MoveTo(gameObject, iTween.Hash( "position", l_TargetPosition, "time", mBackTime, 
		                                      "easetype", mEaseType, "oncomplete", "BackOver"));
	}

	private void BackOver()
	{
		mCanAttackPlayer = false;
	}

	private void TankHurt(int pIndex)
	{
		mTankMaterials[pIndex].mainTexture = mTankHurtTexture;
		mTankMaterials[pIndex].SetColor("_Color", new Color(60.0f/255, 60.0f/255, 60.0f/255, 1.0f));
	}

	protected override void EnemyBeHit()
	{
		// The else-if means a single hit that drops HP from above 70% to below 30% sets only the
		// first stage. With MaxHP 1000, a hit to 650 sets hurt1, and the next hit to 250 sets
		// hurt2.
		if (Model.HP <= Model.MaxHP * 0.7f && !hurt1)
		{
			hurt1 = true;
			GameObject.Instantiate(mBoomPrefab, mTankTransforms[0].position, Quaternion.identity);
			TankHurt(0);
		} else if (Model.HP <= Model.MaxHP * 0.3f && !hurt2)
		{
			hurt2 = true;
			GameObject.Instantiate(mBoomPrefab, mTankTransforms[1].position, Quaternion.identity);
			GameObject.Instantiate(mBoomPrefab, mTankTransforms[2].position, Quaternion.identity);
			TankHurt(1);
		}
		if (Model.HP <= 0)
		{
			// Destroying the iTween components stops any charge in progress, so its oncomplete
			// callbacks never run.
			iTween[] iTweens = gameObject.GetComponentsInChildren<iTween>();
			if (iTweens != null && iTweens.Length > 0)
			{
				foreach (iTween tween in iTweens)
				{
					Destroy(tween);
				}
			}
			if (!isDead)                                      
			{
				isDead = true;
				foreach (Material material in mTankMaterials)
				{
					material.mainTexture = mTankHurtTexture;   
					material.SetColor("_Color", new Color(60.0f/255, 60.0f/255, 60.0f/255, 1.0f));

				}
			}

		}
	}

	private void HitEnemy()
	{
		GameObject[] enemys = GameObject.FindGameObjectsWithTag("enemy");
		if (enemys != null && enemys.Length > 0)
		{
			foreach (GameObject enemy in enemys)
			{
				// In the lane means within 3 units in x and past z -102, beyond the boss's rest
				// line; dead enemies and other bosses are skipped.
				if (Mathf.Abs(transform.position.x - enemy.transform.position.x) < 3.0f)
				{
					if (enemy.transform.position.z < -102.0f)
					{
						BaseEnemy baseEnemy = enemy.GetComponent<BaseEnemy>();
						if (baseEnemy != null && !baseEnemy.IsEnemyDead() && baseEnemy.m_EnemyType != EnemyType.ENEMY_TANKBOSS)
						{
							baseEnemy.EnemyDied(0);
						}
					}
				}
			}
		}
	}
}
