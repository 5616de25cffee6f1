using UnityEngine;

public class LaserController:WeaponController
{
	public LaserController()
	{
	}
	/// <summary>
	/// Init runs in Awake, before the base Start.
	/// </summary>
	void Awake()
	{
		Init();
	}
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
}
