using UnityEngine;

/// <summary>
/// Grapeshot weapon.
/// </summary>
public class Grapeshot : WeaponController
{
	public Animation grapeAni;
	
	// Update is called once per frame
	void Update ()
	{
	}
}
