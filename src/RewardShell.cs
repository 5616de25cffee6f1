/*
 * Runs a reward sprite through three phases in Update. First it blinks for m_Anitimer seconds.
 * Then it flies in m_MoveTime seconds to the object named m_DestionName. On arrival it destroys
 * the objects passed to SetObjs and fades out before destroying itself.
 */
using DataCentral;
using System;
using UnityEngine;
public class RewardShell : MonoBehaviour
{
	private UISprite mSprite;
	public Vector3 m_Destination;
	public float m_MoveTime;
	public float m_Anitimer = 1f;
	private Vector3 m_Velocity;
	private float m_Speed;
	private float m_DelayTime;
	public string m_DestionName;
	private Transform m_FlyDestTran;
	public ItemType _type;
	public float delayTime;
	private GameObject[] mObjs;
	private void Start()
	{
		this.mSprite = base.GetComponent<UISprite>();
		this.m_FlyDestTran = GameObject.Find(this.m_DestionName).transform;
		// The target is converted into the parent's local space, because the movement below
		// changes localPosition.
		this.m_Destination = base.transform.parent.InverseTransformPoint(this.m_FlyDestTran.position);
		this.m_Velocity = (this.m_Destination - base.transform.localPosition).normalized;
		// Constant speed that covers the distance in m_MoveTime; 300 units in 0.5 s gives 600 per
		// second.
		this.m_Speed = Vector3.Distance(base.transform.localPosition, this.m_Destination) / this.m_MoveTime;
	}
	private void Update()
	{
		if (this.m_Anitimer > 0f)
		{
			this.m_Anitimer -= Time.deltaTime;
			this.m_DelayTime += Time.deltaTime;
			if (this.m_DelayTime > 0.1f)
			{
				this.m_DelayTime = 0f;
				// Toggles alpha between 0 and 1 every 0.1 s, and alpha ends at 1 when the timer
				// runs out.
				this.mSprite.alpha = ((this.mSprite.alpha != 0f) ? 0 : 1);
			}
			if (this.m_Anitimer <= 0f)
			{
				this.mSprite.alpha = 1f;
			}
		}
		else if (this.m_MoveTime > 0f)
		{
			base.transform.localPosition += this.m_Velocity * this.m_Speed * Time.deltaTime;
			this.m_MoveTime -= Time.deltaTime;
			if (this.m_MoveTime <= 0f)
			{
				this.delayTime = 3f;
				if (this.mObjs != null)
				{
					GameObject[] array = this.mObjs;
					for (int i = 0; i < array.Length; i++)
					{
						GameObject gameObject = array[i];
						if (null != gameObject)
						{
							UnityEngine.Object.Destroy(gameObject);
						}
					}
				}
			}
		}
		else
		{
			this.delayTime -= Time.deltaTime;
			if (this.delayTime <= 0f)
			{
				UnityEngine.Object.Destroy(base.gameObject);
			}
			else
			{
				// With delayTime starting at 3, alpha stays 1 for two seconds and fades over the
				// last one.
				float num = Mathf.Clamp01(this.delayTime);
				this.mSprite.alpha = num;
			}
		}
	}
	public void SetObjs(GameObject[] go)
	{
		this.mObjs = go;
	}
}
