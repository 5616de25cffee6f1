/*
 * Queues achievement records and shows them one at a time on a banner that slides in and then out
 * again. Each frame, Update starts a new display when the queue has records and nothing is
 * playing. After 2.5 real seconds the banner slides back out, and after 4 seconds playing ends. If
 * the queue is empty at that point, the playOver handlers run. Real time and ignoreTimeScale keep
 * the sequence running when the time scale is paused.
 */
using UnityEngine;
using SimpleJson;
using System.Collections;

public class Achievement : MonoBehaviour {
	
	public delegate void EventHandler();
	private EventHandler _PlayOver;
	
	public event EventHandler playOver{
		add{
			_PlayOver += value;
		}
		remove{
			_PlayOver -= value;
		}
	}
	
	private bool mIsPlaying;
	public GameObject m_AchievementObj;
	public UISprite m_MedalSprite;
	public UILabel m_DescriptionLabel;
	/// <summary>
	/// Real-time timestamp taken when the current record started showing, used by the 2.5 s and 4 s
	/// checks.
	/// </summary>
	private float time;
	
	public ArrayList m_AchievementList = new ArrayList();

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if(m_AchievementList.Count>0){
			ShowAchievement();
		}
		if(mIsPlaying){
			// This is true on every frame from 2.5 s to 4 s, so the slide-out tween is begun again
			// on each of those frames.
			if(Time.realtimeSinceStartup>time+2.5f){
				PlayBack();
			}
			
			if(Time.realtimeSinceStartup > time+4f){
				OnAchievementPlayOver();
			}
		}
	}
	
	void ShowAchievement(){
		if(mIsPlaying){
			return;
		}
		mIsPlaying = true;
		time = Time.realtimeSinceStartup;
		TweenPosition tp = TweenPosition.Begin(m_AchievementObj,1,new Vector3(0,-60,0));
		tp.ignoreTimeScale = true;
		JsonObject jo = (JsonObject)m_AchievementList[0];
		object name,icon;
		// If either key is missing, the banner keeps the previous record's text and sprite, but
		// the record is still dequeued below.
		if(jo.TryGetValue("name",out name) && jo.TryGetValue("icon",out icon)){
			string n = (string)name;
			m_DescriptionLabel.text = Localization.instance.Get("lblMissionLeft")+"[FFFF00]" + n + "[-]"+Localization.instance.Get("lblMissionRight");
			string i = (string)icon;
			m_MedalSprite.spriteName = i;
		}
		m_AchievementList.RemoveAt(0);
	}
	
	void PlayBack(){
		TweenPosition tp = TweenPosition.Begin(m_AchievementObj,0.5f,new Vector3(0,65,0));
		tp.ignoreTimeScale = true;
	}
	
	void OnAchievementPlayOver(){
		mIsPlaying = false;
		// If records remain, the next Update calls ShowAchievement with mIsPlaying now false, so
		// the banner restarts without firing playOver.
		if(m_AchievementList.Count<=0){
			_PlayOver();
		}
	}
}
