/*
 * Keeps a screen-space health bar in step with a BaseEnemy. Awake finds the enemy on this object
 * or its parent and subscribes to its Init and Dead events. Start loads the "HealthBar" resource,
 * parents an instance under the "HUDPlane" object and scales it from the "blood" child. Each frame
 * the bar gets HP as a fraction of MaxHP and the blood point's screen position; it is hidden on
 * death or when HP reaches zero, and shown again on Init.
 */
using UnityEngine;

public class StatMessenger : MonoBehaviour
{
	float controlbarTotalHealth;
	float controlbarCurrentHealth;
	
	BaseEnemy enemyBase;
	
	Camera m_Camera;
	
	HealthBar healthBar;
	
	GameObject bloodPrefab;
	
	Transform bloodPoint;
	
	GameObject HUDPlane;
	GameObject healthBarobj;

	void Awake ()
	{
		enemyBase = GetComponent<BaseEnemy>();
		if (enemyBase == null)
		{
			enemyBase = transform.parent.GetComponent<BaseEnemy>();
		}
		enemyBase.Init += OnInit;
		enemyBase.Dead += OnDead;
	}

	void Start ()
	{
		// MaxHP is read once here. Current health starts equal to it, so the bar is only updated
		// once HP first differs.
		controlbarTotalHealth = enemyBase.Model.MaxHP;
		controlbarCurrentHealth = controlbarTotalHealth;
		HUDPlane = GameObject.Find("HUDPlane");
		bloodPrefab = Resources.Load("HealthBar") as GameObject;
		bloodPoint = FindChild("blood");
		healthBarobj = Instantiate(bloodPrefab, bloodPrefab.transform.localPosition, bloodPrefab.transform.localRotation) as GameObject;
		healthBarobj.transform.parent = HUDPlane.transform;
		m_Camera = Camera.main;
		healthBarobj.transform.localScale = bloodPoint.transform.localScale * 0.15f;
		healthBar = healthBarobj.GetComponent<HealthBar>();
		if (healthBar == null)
		{
			QualityManager.CFDebugError("StatMessenger: Cant not get healthBar");
		}
	}

	private void OnInit()
	{
		// This extra Dead handler is added on every Init and removed again by ShutDownHealthBar.
		enemyBase.Dead += ShutDownHealthBar;
		if (healthBarobj != null)
		{
			healthBarobj.SetActive(true);
		}
	}

	private void OnDead()
	{
		ShutDownHealthBar();
	}

	void Update ()
	{
		UpdateValue_HealthBar();
		UpdatePosition_HealthBar();
		UpdateScale_HealthBar();
	}

	void OnDestroy()
	{
	}

	void UpdateValue_HealthBar()
	{
		if (healthBar == null)
		{
			return;
		}
		if (controlbarCurrentHealth != enemyBase.Model.HP)
		{
			controlbarCurrentHealth = enemyBase.Model.HP;
			// With MaxHP 200 and HP 50 the bar shows 0.25.
			float percent = controlbarCurrentHealth / controlbarTotalHealth;
			healthBar.UpdateValue(percent);
			if (controlbarCurrentHealth <= 0)
			{
				ShutDownHealthBar();
			}
		}
	}

	void UpdatePosition_HealthBar()
	{
		if (healthBar == null) 
		{
			return;
		}
		Vector3 pos = m_Camera.WorldToScreenPoint(bloodPoint.position);
		// Moves the origin from the bottom-left corner to the screen centre: on a 1920 by 1080
		// screen, (960, 540) becomes (0, 0).
		pos.x -= Screen.width * 0.5f;
		pos.y -= Screen.height * 0.5f;
		healthBar.UpdatePosition(new Vector2(pos.x, pos.y));

	}

	void UpdateScale_HealthBar()
	{
		if (healthBar == null) 
		{
			return;
		}
	}

	void ShutDownHealthBar()
	{
		enemyBase.Dead -= ShutDownHealthBar;
		healthBarobj.SetActive(false);
	}

	Transform FindChild(string childName)
	{
		Transform transform = this.transform;
		// Only direct children are searched, and null is returned when no child has the name.
		foreach (Transform tans in transform)
		{
			if (tans.gameObject.name == childName)
			{
				return tans;
			}
		}
		return null;
	}

	public void SetHealthBarActive(bool tvalue)
	{
		healthBarobj.SetActive(tvalue);
		// Disabling the component also stops Update from moving and refilling the bar.
		enabled = tvalue;
	}
}
