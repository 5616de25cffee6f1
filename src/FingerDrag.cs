/*
 * Moves the object right along local x at MoveSpeed for a set time, waits one second, then snaps
 * it back to local zero and repeats. Timing uses real time, so it ignores the time scale.
 */
using UnityEngine;

public class FingerDrag : MonoBehaviour
{
	private float _startRT;
	private float _endRT;
	private float m_realTimeRoundingError;
	private float m_realTimeRoundingTimer;
	public float MoveSpeed;
	
	//露出需要存活的时间
	private float m_ShouYouExistTime;
	private float m_Friger;
	
	private float m_ShouYouExistTimer;
	private float m_FrigerTimer;
    void OnEnable() 
	{
		_startRT = Time.realtimeSinceStartup;
	}

	float GetDeletTime() 
	{
		_endRT = Time.realtimeSinceStartup;
		float currentDeletTime = _endRT - _startRT;
		m_realTimeRoundingError = m_realTimeRoundingError + Mathf.Max(0.0f, currentDeletTime);
		// Rounds the accumulated time to whole milliseconds and carries the remainder forward. For
		// example, 0.0167 gives 0.017 and leaves -0.0003 for the next frame.
		m_realTimeRoundingTimer = 0.001f * Mathf.Round(m_realTimeRoundingError * 1000.0f);
		m_realTimeRoundingError = m_realTimeRoundingError - m_realTimeRoundingTimer;
		_startRT = _endRT;
		return m_realTimeRoundingTimer;
	}
	
	
	void Start() 
	{
		
		// This is the travel time for 160 units at MoveSpeed; a MoveSpeed of 80 gives 2 seconds.
		m_ShouYouExistTime=160/MoveSpeed;
		m_Friger=1;
		
		m_ShouYouExistTimer=m_ShouYouExistTime;
		m_FrigerTimer=m_Friger;
		
	}
	void Update() 
	{		
		float deletTime=GetDeletTime();
		m_ShouYouExistTimer=m_ShouYouExistTimer-deletTime;
		if(m_ShouYouExistTimer>0){		
			transform.localPosition=transform.localPosition+deletTime*MoveSpeed*Vector3.right;
		}
		else{
			m_FrigerTimer=m_FrigerTimer-deletTime;
			if(m_FrigerTimer<=0){
				transform.localPosition=Vector3.zero;
				m_ShouYouExistTimer=m_ShouYouExistTime;
				m_FrigerTimer=m_Friger;
			}
		}
	}
}
