/*
 * Fires a volley of rigidbody bullets for one barrel, angled by a random offset whose quadrant
 * depends on m_index. Each bullet reports its raycast hit back through the BulletHit event to
 * CheckHitEnemy. It places and plays dirt particles at hits. While enabled, it retints one dirt
 * system on each "MapIndexChanged" message.
 */
using UnityEngine;

/// <summary>
/// Gatlin view.
/// </summary>
public class GatlinView : WeaponView
{
	public Animation gatlinAni;
	public GameObject gatlinBullet;
	public float fireSpeed;
	public Transform tempBlood;
	float anchorX, anchorY;
	float offset = 1;
	public GameObject tempDirtObject;
	
	public ParticleSystem [] m_Dirt;
	public ParticleEmitter m_BulletTraceBlue;
	
	// Use this for initialization
	void Start ()
	{
		Init ();
		anchorX = anchorY = 0;
	}
	
	void OnEnable() {
		Messenger.AddListener("MapIndexChanged", ChangeMaterial);
	}
	
	void OnDisable() {
		Messenger.RemoveListener("MapIndexChanged", ChangeMaterial);
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	
	public override void Shoot(int count) 
	{
		base.Shoot (count);
		// One offset is drawn per call, so every bullet in the volley shares the same angle, and
		// only the first bullet requests a trace.
		RandomAnchor();
		for (int i = 0; i < count; i++)
		{
			GameObject bullet = Instantiate(gatlinBullet, transform.position, transform.rotation) as GameObject;
			bullet.transform.eulerAngles = new Vector3(bullet.transform.eulerAngles.x + anchorX, bullet.transform.eulerAngles.y + anchorY, bullet.transform.eulerAngles.z);
			bullet.rigidbody.velocity = bullet.transform.forward * fireSpeed ;
			
			// GatlinBullet raises this event on its first raycast hit, then clears the event and
			// destroys itself, so the handler runs at most once per bullet.
			bullet.GetComponent<GatlinBullet>().BulletHit += new GatlinBullet.EventHandler(OnBulletHitEnemy);
			if(i==0)
			{
				BulletTrace(new Vector3(anchorX, anchorY, 0));
			}
			
		}
		
		gatlinAni.Play();
	}
	
	private void RandomAnchor() {
		//随机一块偏移区域
		switch (m_index) {
		case 0:
			// With offset 1, the quadrants are: index 0 gives x and y between -1 and 0; index 1
			// gives x between -1 and 0 and y between 0 and 1; index 2 gives x between 0 and 1 and
			// y between -2 and -1; index 3 gives x between 0 and 1 and y between 1 and 2. Any
			// other index keeps the previous values.
			anchorX = Random.Range(-offset, 0);
			anchorY = Random.Range(-offset, 0);
			break;
		case 1:
			anchorX = Random.Range(-offset, 0);
			anchorY = Random.Range(0, offset);
			break;
		case 2:
			anchorX = Random.Range(-offset, 0) + offset;
			anchorY = Random.Range(-offset, 0) - offset;
			break;
		case 3:
			anchorX = Random.Range(-offset, 0) + offset;
			anchorY = Random.Range(0, offset) + offset;
			break;
		default:
			break;
		}
	}
	
	protected void BulletTraceBlue(Vector3 angle) {
		m_BulletTraceBlue.transform.localEulerAngles = angle;
		m_BulletTraceBlue.Emit();
	}
	
	void OnBulletHitEnemy(RaycastHit raycastHit) {
		CheckHitEnemy(raycastHit);
	}
	
	protected override void AddGunFire(){
		if (m_index == 2 || m_index == 3) {
			return;
		}
		
		base.AddGunFire();
	}
	
	protected override void EmitDirt(RaycastHit hit) 
	{
		tempDirtObject.transform.position = hit.point + Vector3.up * 0.3f;
		tempDirtObject.transform.rotation = Quaternion.FromToRotation(Vector3.up, hit.normal);
		 
		foreach (ParticleSystem ps in m_Dirt)
		{
			ps.Play();
		}
	}
	
	public void ChangeMaterial() {
		m_Dirt[1].renderer.material.SetColor("_TintColor", ParticleManager.Instance.GetDirtColor());
	}
}
