/*
 * Shows a buff icon with a countdown while Visitor.Pub.CurrentGirl is set, and hides it otherwise.
 * Each of four girl events starts a flash. Twinkle calls itself again through Invoke every 0.1 s.
 * Its first call enlarges the sprite by 1.3 and shows the particle, and later calls alternate red
 * and white. When the count passes 10, it restores the colours and the saved scale and hides the
 * particle.
 */
using DataCentral;
using SimpleJson;
using UnityEngine;
public class GirlBuff : MonoBehaviour
{
	private GameObject icon;
	private UISprite sprite;
	private UILabel txt;
	public ParticleSystem mBuffParticle;
	private int twinkleCount;
	private float orginScaleX;
	private float orginScaleY;
	private float orginScaleZ;
	private void Start()
	{
		this.sprite = base.GetComponentInChildren<UISprite>();
		this.icon = this.sprite.transform.parent.gameObject;
		this.txt = base.GetComponentInChildren<UILabel>();
		this.SetIconActive(false);
		Visitor.on(VisitEvent.GirlNoHurt, delegate(JsonObject s)
		{
			this.Twinkle();
		});
		Visitor.on(VisitEvent.GirlCrit, delegate(JsonObject s)
		{
			this.Twinkle();
		});
		Visitor.on(VisitEvent.GirlRelive, delegate(JsonObject s)
		{
			this.Twinkle();
		});
		Visitor.on(VisitEvent.GirlMoney, delegate(JsonObject s)
		{
			this.Twinkle();
		});
	}
	private void Twinkle()
	{
		if (!this.mBuffParticle.gameObject.activeSelf)
		{
			this.mBuffParticle.gameObject.SetActive(true);
			this.orginScaleX = this.sprite.transform.localScale.x;
			this.orginScaleY = this.sprite.transform.localScale.y;
			this.orginScaleZ = this.sprite.transform.localScale.z;
			this.sprite.transform.localScale = new Vector3(this.orginScaleX * 1.3f, this.orginScaleY * 1.3f, this.orginScaleZ);
		}
		this.twinkleCount++;
		if (this.twinkleCount % 2 == 0)
		{
			this.sprite.color = Color.white;
			this.txt.color = Color.white;
		}
		else
		{
			this.sprite.color = Color.red;
			this.txt.color = Color.red;
		}
		if (this.twinkleCount <= 10)
		{
			// Counts 1 to 10 reschedule, and the 11th call ends the flash, so a flash lasts about
			// one second.
			base.Invoke("Twinkle", 0.1f);
		}
		else
		{
			this.twinkleCount = 0;
			this.sprite.color = Color.white;
			this.sprite.transform.localScale = Vector3.one;
			this.sprite.transform.localScale = new Vector3(this.orginScaleX, this.orginScaleY, this.orginScaleZ);
			this.txt.color = Color.white;
			this.mBuffParticle.gameObject.SetActive(false);
		}
	}
	private void Update()
	{
		if (Visitor.Pub.CurrentGirl != null)
		{
			this.SetIconActive(true);
			// ID 0 selects sprite "buff_girl_1".
			this.sprite.spriteName = "buff_girl_" + (Visitor.Pub.CurrentGirl.ID + 1);
			this.txt.text = this.IntToTime((int)Visitor.Pub.CurrentGirl.guardTime);
		}
		else
		{
			this.SetIconActive(false);
		}
	}
	private void SetIconActive(bool b)
	{
		// SetActive is called only when the state changes, not every frame.
		if (this.icon.activeInHierarchy != b)
		{
			this.icon.SetActive(b);
		}
	}
	private string IntToTime(int i)
	{
		// Formats seconds as minutes:seconds, padding the seconds: 125 gives "2:05" and 600 gives
		// "10:00".
		int num = i / 60;
		int num2 = i % 60;
		if (num2 < 10)
		{
			return num + ":0" + num2;
		}
		return num + ":" + num2;
	}
}
