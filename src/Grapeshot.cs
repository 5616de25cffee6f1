using UnityEngine;

/// <summary>
/// Grapeshot weapon.
/// </summary>
public class Grapeshot : WeaponController
{
	public Animation grapeAni;
	
	// Use this for initialization
	void Awake()
	{
		Init();
	}		
	
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
}
