using UnityEngine;

public class LaserController:WeaponController
{
	public LaserController()
	{
	}
	// Update is called once per frame
	void Update ()
	{
	}
}
