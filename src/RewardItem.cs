/*
 * Moves the object at m_Speed along m_Velocity, which points up by default or at the target given
 * to SetDestion. After m_TotalTime seconds it raises RewardDestroy with its index and destroys
 * itself.
 */
using System;
using UnityEngine;
public class RewardItem : MonoBehaviour
{
	public float m_Speed;
	public float m_TotalTime;
	private float m_ActiveTime;
	private Vector3 m_Velocity = Vector3.up;
	private Transform mTransform;
	private RewardItem.EventHandler HandlerRewardDestroy;
	private int mindex;
	public int index
	{
		get
		{
			return this.mindex;
		}
		set
		{
			this.mindex = value;
		}
	}
	public event RewardItem.EventHandler RewardDestroy
	{
		add
		{
			this.HandlerRewardDestroy = (RewardItem.EventHandler)Delegate.Combine(this.HandlerRewardDestroy, value);
		}
		remove
		{
			this.HandlerRewardDestroy = (RewardItem.EventHandler)Delegate.Remove(this.HandlerRewardDestroy, value);
		}
	}
	private void Start()
	{
		this.mTransform = base.transform;
		this.m_ActiveTime = this.m_TotalTime;
	}
	private void Update()
	{
		this.m_ActiveTime -= Time.deltaTime;
		if (this.m_ActiveTime <= 0f)
		{
			if (this.HandlerRewardDestroy != null)
			{
				this.HandlerRewardDestroy.Invoke(this.index);
			}
			UnityEngine.Object.Destroy(base.gameObject);
		}
		this.mTransform.localPosition += this.m_Velocity * Time.deltaTime * this.m_Speed;
	}
	public void SetDestion(Vector3 des)
	{
		// Reads mTransform, which Start assigns, so this must be called after Start has run.
		this.m_Velocity = (des - this.mTransform.position).normalized;
	}
	public delegate void EventHandler(int index);
}
