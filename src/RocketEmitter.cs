/*
 * While enabled, listens for "Rocket Fire" and spawns shells by m_Type. A grenade is aimed at
 * whatever the crosshair ray hits, a line rocket follows this object's rotation, and a truck
 * volley puts one rocket at each launch point, tagged with its slot. Every shell receives speed,
 * attack and price through SetShell, and a "play cross" message follows every fire, whatever the
 * type.
 */
using UnityEngine;

public class RocketEmitter : MonoBehaviour {
	public GameObject RocketPrefab;//载体 炮弹
	public Transform[] RocketTransform;
	
	public RocketType m_Type;
	
	public int m_TruckNum;
	
	public float ProjectileSpeed = 50.0f;
	
	void OnEnable() {						
		Messenger<DataCentral.IWeapon>.AddListener("Rocket Fire", OnFire);//添加委托
	}

	void OnDisable() {
		Messenger<DataCentral.IWeapon>.RemoveListener("Rocket Fire", OnFire);
	}
	
	public void OnFire(DataCentral.IWeapon weaponInfo) {
		if (m_Type == RocketType.MS_GENEADE) {//手雷
			// Grenades and line rockets use only the first launch point.
			LaunchProjectile(RocketTransform[0].position, RocketPrefab, ProjectileSpeed, weaponInfo);
		} else if (m_Type == RocketType.MS_LINEROCKET) {
			Quaternion bulletRotation = transform.rotation;//子弹角度
			GameObject tempRocket = Instantiate(RocketPrefab, RocketTransform[0].position, bulletRotation) as GameObject;//生成RocketPrefab对象
			
			SetShell(weaponInfo, tempRocket);
		} else if (m_Type == RocketType.MS_TRUCKROCKET) {
			for (int i = 0; i < RocketTransform.Length; i++) {
				GameObject tempRocket = Instantiate(RocketPrefab, RocketTransform[i].position, Quaternion.identity) as GameObject;
				
				SetShell(weaponInfo, tempRocket);
				
				TruckRocket rocket = tempRocket.GetComponent<TruckRocket>();
				
				rocket.Index = i;
			}
		}
		Messenger.Invoke("play cross");
	}
	
	public void LaunchProjectile(Vector3 start, GameObject prefab, float initVelocity, DataCentral.IWeapon weaponInfo)
		{
			GameObject grenade = Instantiate(prefab, start, Quaternion.identity) as GameObject;
			grenade.name = "Grenade";
			// The ray goes through the screen centre plus the crosshair offset that GunRoation
			// publishes to HUDController.
			Ray ray = Camera.main.ScreenPointToRay(new Vector3(Screen.width * 0.5f, Screen.height * 0.5f, 0) + HUDController.Instance.scopeCenterWillBe);
			RaycastHit hit;
			if (Physics.Raycast(ray.origin, ray.direction, out hit)) {
				grenade.rigidbody.velocity = (hit.point - start).normalized * initVelocity;
			} else  {
				// With nothing hit, the grenade aims at a point 40 units deep at 55 percent of
				// screen height, slightly above centre, still shifted by the crosshair offset.
				grenade.rigidbody.velocity = (Camera.main.ScreenToWorldPoint(new Vector3(Screen.width * 0.5f, Screen.height * 0.55f, 40) + HUDController.Instance.scopeCenterWillBe) - start).normalized * initVelocity;
			}
			SetShell(weaponInfo, grenade);
		}
	
	private void SetShell(DataCentral.IWeapon weaponInfo, GameObject tempRocket) 
	{
		BaseShell shell = tempRocket.GetComponent<BaseShell>();
		shell.SetShell(ProjectileSpeed, weaponInfo.attack, weaponInfo.RocketPrice);
	}
}
