/*
 * Schedules its own GameObject for destruction m_Delay seconds after Start, and plays the explode
 * sound at offsetVolume when m_IsBoom is set.
 */
using System;
using UnityEngine;
public class DestroyObj : MonoBehaviour
{
	public bool m_IsBoom;
	public float m_Delay;
	private float imp_dir;
	public float offsetVolume
	{
		get
		{
			return this.imp_dir;
		}
		set
		{
			this.imp_dir = value;
		}
	}
	private void Start()
	{
		UnityEngine.Object.Destroy(base.gameObject, this.m_Delay);
		if (this.m_IsBoom)
		{
			SoundManager.instance.PlaySound(SoundType.MeshExplode, this.offsetVolume);
		}
	}
}
