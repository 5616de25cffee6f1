/*
 * Flies a homing rocket in two phases. For m_LifeTime seconds it drifts along world z, slides
 * sideways and spirals around its start point. After that, it eases its rotation toward a target
 * and accelerates along its own forward direction. A target is picked at Start, and again each
 * frame while none is held. Enemies near the HUD crosshair come first, and within each group,
 * types other than soldier, officer, paraboy and aircraft come first. A trigger contact outside
 * the "Bullets" layer makes the collider solid and starts Boom.
 */
using UnityEngine;
using System.Collections;

public class TruckRocket : BaseShell {
	public float m_LifeTime = 2.0f;
	public float m_MaxSpeed = 10.0f;
	public float m_Acceleration = 0.5f;
	public float arv = 5.0f;

	public enum TruckState {
		LINE,
		BEZIER,
		TRUCK
	}

	protected TruckState m_TruckState = TruckState.BEZIER;

	private Bezier m_Bezier;
	private float m_Time;
	private Transform m_Enemy;
	public float m_FindRange = 100.0f;
	public float attackRatio;
	private float cspeed;
	private Vector3 m_StartPosition;
	private float m_BezierSpeed;
	private float compSpeed;
	private float compAngle;
	private int m_Index;

	public int Index {
		get {
			return m_Index;
		}
		set {
			m_Index = value;
		}
	}
	
	// Use this for initialization
	void Start () {
		m_Transform = transform;
		
		cspeed = 0.2f;
		
		m_StartPosition = m_Transform.position;
		
		compSpeed = 0.2f;
		// compAngle ends between -240 and -180.5 or between 180 and 239.5 degrees per second; the
		// positive side is chosen when a draw from 0 to 99 exceeds 50.
		m_BezierSpeed = Random.Range(0.2f, 0.4f);
		compAngle = Random.Range(0, 100) > 50 ? Random.Range(-480, -360) : Random.Range(360, 480);
		compAngle *= 0.5f;
		
		FindEnemy();
	}
	
	// Update is called once per frame
	void Update () {
		if (m_Time < m_LifeTime) {
			m_Time += Time.deltaTime;
			// compSpeed starts at 0.2, rises by 0.5 per second and is clamped at 1, so the drift
			// reaches 10 units per second after 1.6 seconds.
			compSpeed += Time.deltaTime * 0.5f;
			compSpeed = Mathf.Clamp01(compSpeed);
			m_Transform.position +=  Time.deltaTime * 10 * Vector3.forward * compSpeed;
			m_Transform.Translate(new Vector3(m_BezierSpeed * Time.deltaTime, 0, 0));
			m_Transform.RotateAround(m_StartPosition, Vector3.forward, compAngle * Time.deltaTime);
		} else {
			if (m_Enemy != null) {
				m_Transform.rotation = Quaternion.Lerp(m_Transform.rotation, Quaternion.LookRotation(m_Enemy.position - m_Transform.position), attackRatio * Time.deltaTime);
			} else {
				// While no enemy is found, the rocket keeps flying straight and searches again
				// every frame.
				FindEnemy();
			}
			// cspeed starts at 0.2, rises by 0.4 per second and clamps at 1, so cruise speed of
			// 1.5 times Speed is reached two seconds into this phase.
			cspeed += Time.deltaTime * 0.8f * 0.5f;
			cspeed = Mathf.Clamp01(cspeed);
			// Forward speed here scales with the Speed its emitter set, so a shell with zero speed
			// never moves in this phase.
			m_Transform.position += m_Transform.forward * Speed * cspeed * Time.deltaTime * 1.5f;
		}
	}
	
	private void FindEnemy(){
		FindEnemyNear();
	}
	
	private void FindEnemyNear() {
		GameObject[] enemies = GameObject.FindGameObjectsWithTag("enemy");
		
		Camera cam = Camera.main;
		
		ArrayList onscreenEnemys = new ArrayList();
		ArrayList onscreenEnemysMesh = new ArrayList();
		ArrayList outscreenEnemys = new ArrayList();
		ArrayList outscreenEnemysMesh = new ArrayList();
		
		//filter
		foreach (GameObject go in enemies)
		{
			BaseEnemy enemy = go.GetComponent<BaseEnemy>();
			if (enemy.Model.HP <= 0)
				continue;
			
			Vector3 relation = HUDController.Instance.mScopeCenterWillBeGui - cam.WorldToScreenPoint(go.transform.position);
			// Near means within m_FindRange pixels of the crosshair on both axes. For example,
			// with a range of 100, an enemy 80 pixels right and 120 pixels below the crosshair
			// goes into the far group.
			if (Mathf.Abs(relation.x) < m_FindRange && Mathf.Abs(relation.y) < m_FindRange) {
				if (GetIsMesh(go))
					onscreenEnemysMesh.Add(go);
				else
					onscreenEnemys.Add(go);
			} else {
				if (GetIsMesh(go))
					outscreenEnemysMesh.Add(go);
				else
					outscreenEnemys.Add(go);
			}
		}
		// The order is near preferred types, then near listed types, then far preferred types,
		// then far listed types. A random member of the first non-empty group wins, and if all
		// groups are empty the current target is left unchanged.
		if (onscreenEnemysMesh.Count > 0) {
			m_Enemy = ((GameObject)onscreenEnemysMesh[Random.Range(0, onscreenEnemysMesh.Count)]).transform;
		}
		else if(onscreenEnemys.Count > 0) {
			m_Enemy = ((GameObject)onscreenEnemys[Random.Range(0, onscreenEnemys.Count)]).transform;
		}
		else if(outscreenEnemysMesh.Count > 0) {
			m_Enemy = ((GameObject)outscreenEnemysMesh[Random.Range(0, outscreenEnemysMesh.Count)]).transform;
		}
		else if(outscreenEnemys.Count > 0) {
			m_Enemy = ((GameObject)outscreenEnemys[Random.Range(0, outscreenEnemys.Count)]).transform;
		}
	}
	
	private void FindEnemyFormArrayList(ArrayList a, ArrayList b) {
		ArrayList operateArray = a.Count > 0 ? a : b;
		GameObject tempEnemy = FindMesh(operateArray);
		if (tempEnemy == null) {
			
			int target = Random.Range(0, operateArray.Count);
			m_Enemy = ((GameObject)operateArray[target]).transform;
		} else {
			m_Enemy = tempEnemy.transform;
		}
	}
	
	private bool GetIsMesh(GameObject target) {
		BaseEnemy tempEnemy = target.GetComponent<BaseEnemy>();
		// Returns true for every enemy type except the four listed.
		if (tempEnemy.m_EnemyType != EnemyType.ENEMY_SOLDIER && tempEnemy.m_EnemyType != EnemyType.ENEMY_OFFICER && tempEnemy.m_EnemyType != EnemyType.ENEMY_PARABOY && tempEnemy.m_EnemyType != EnemyType.ENEMY_AIRCRAFT)
			return true;
		
		return false;
	}
	
	private GameObject FindMesh(ArrayList array) {
		for (int i = 0; i < array.Count; i++) {
			GameObject temp = (GameObject)array[i];
			BaseEnemy targetEnemy = temp.GetComponent<BaseEnemy>();
			if (targetEnemy.m_EnemyType != EnemyType.ENEMY_SOLDIER && targetEnemy.m_EnemyType != EnemyType.ENEMY_OFFICER && targetEnemy.m_EnemyType != EnemyType.ENEMY_PARABOY) {
				if (targetEnemy.m_EnemyType == EnemyType.ENEMY_AIRCRAFT) {
					if (targetEnemy.transform.position.x < - 15) {
						break;
					} else {
						return temp;
					}
				}
				return temp;
			}
		}
		return null;
	}
	
	void OnTriggerEnter(Collider other) {
		if (other.gameObject.layer == LayerMask.NameToLayer("Bullets")) {
			return;
		}
		
		collider.isTrigger = false;
		StartCoroutine(Boom(false));
	}
}
