using UnityEngine;

public class LaserView:WeaponView
{
	public LaserScope m_LaserScope;
	
	public LaserView()
	{
	}
	// Use this for initialization
	void Start ()
	{	
		Init();	
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	/// <summary>
	/// Each shot turns the beam on; LaserScope turns it off after its onceTime.
	/// </summary>
	public override void Shoot(int bullets)
	{
		base.Shoot (bullets);	
		SetLine(true);
	}
	
	void SetLine(bool state)
	{
		m_LaserScope.SetActive(state);
	}
}
