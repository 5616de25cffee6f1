/*
 * Keeps one persistent object named Iap. If Awake finds none, it instantiates the prefab, names
 * it, starts local player authentication and keeps it across scene loads.
 */
using System;
using UnityEngine;
public class IapLoading : MonoBehaviour
{
	public GameObject mIapPrefab;
	private GameObject mIapManager;
	private void Awake()
	{
		this.mIapManager = GameObject.Find("Iap");
		if (null == this.mIapManager)
		{
			this.mIapManager = (UnityEngine.Object.Instantiate(this.mIapPrefab, Vector3.zero, Quaternion.identity) as GameObject);
			this.mIapManager.name = "Iap";
			this.mIapManager.GetComponent<Iap>().AuthenticateLocalPlayer();
			UnityEngine.Object.DontDestroyOnLoad(this.mIapManager);
		}
	}
}
