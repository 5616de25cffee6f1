/*
 * Drives the start screen. Awake prepares the payment SDK and hides the first button. Start
 * applies session setup: the demo badge, the launch event, the first-time login tip and Android
 * sound setting, the first-launch jump to the hero frame, and the channel-gated more button.
 * OnEnable and OnDisable pair up the key listener and the ads. Several steps call into the Android
 * activity through AndroidJavaClass, so they rely on running on an Android player.
 */
using UnityEngine;
using System.Collections;

public class StartManager : MonoBehaviour {

	public GameObject achievementFX;
	public GameObject pubButton;
	public GameObject moreButton;
	public GameObject Demo;
	public GameObject[] buttons;
	public GameObject ChoseGun;
	private int amp = 6;
	void Start () 
	{
			//免费版修改
			if(PublicStaticManage.isDemoVersion){
				Demo.SetActive(true);
			}
			
		  PublicStaticManage.LevelEvent(0,"-2"); //酷推首发事件,每次启动游戏执行
		  //如果第一次进来展示tips界面，渠道不区分免费版收费版
		  if(!PublicStaticManage.isTipShown){
		
		  		// The flag is static, so the tip and the sound sync run at most once per session,
		  		// even if the start screen loads again.
		  		PublicStaticManage.isTipShown = true;
		  		if(!PublicStaticManage.hideLoginTip){
			  		GameObject LoginTip = NGUITools.AddChild(HierarchyManager.Instance.GUIroot,Resources.Load("Frame/Panel-Login-Joy") as GameObject);
			  		LoginTip.SetActive(true);
			  	}
			  	if(PublicStaticManage.sdkId == SdkID.ChinaBase){
					  AndroidJavaClass  jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
				      AndroidJavaObject myObject = jc.GetStatic<AndroidJavaObject>("currentActivity");
				      // Reads the host activity's music setting, passing the SDK id as an int, and
				      // copies that single value into both the Sound and Music prefs.
				      bool isSound = myObject.Call<bool>("isMusicEnabled",(int)PublicStaticManage.sdkId);
				      MngrPref.Instance.SetBoolPref(GamePref.Sound, isSound);
					  MngrPref.Instance.SetBoolPref(GamePref.Music, isSound);
			  	}
		  		
		  }
		  
		  if(PublicStaticManage.isFirstStart){
		  	PublicStaticManage.isFirstStart = false;
		  	// Clearing the static flag first means only the first Start of a session opens the
		  	// hero frame; gotoHero runs about 0.01 s later.
		  	Invoke("gotoHero",0.01f);//首次启动从角色界面打开
		  }
		  //请您先隐藏"更多游戏"功能,后面可以用
		  if(PublicStaticManage.sdkId != SdkID.ChinaYou2Pay){
		    moreButton.SetActive(false);
		  }
		  moreButton.SetActive(false);
		  AndroidJavaClass  jc1 = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
          AndroidJavaObject myObject1 = jc1.GetStatic<AndroidJavaObject>("currentActivity");
          string ChannelName = myObject1.Call<string> ("getChannel");

				// The more button is shown and wired only when the SDK is ChinaYou2Pay and the
				// channel string from the activity contains "CT"; in every other case it stays
				// hidden.
				if(PublicStaticManage.sdkId == SdkID.ChinaYou2Pay && ChannelName.IndexOf("CT") != -1){
					moreButton.SetActive(true);
					if(moreButton != null){
						
						UIEventListener.Get(moreButton).onClick = gotoMore;
						
					}
				}
	}
	void gotoMore(GameObject go){
    	Application.OpenURL("http://www.play.cn");
   }
	void  gotoHero(){
		
		 // Reuses the transition component on buttons[6], retargeting it to push "heroFrame"
		 // before simulating its click, so buttons must hold at least seven entries.
		 UITransitionClick heroButton = buttons[6].GetComponent<UITransitionClick>();
         heroButton.operation =  FrameOperation.Push;
         heroButton.mName = "heroFrame";
         heroButton.OnClick();
        
	}
	void Awake () 
	{
		PublicStaticManage.goInitPaySdk();
		if(!object.ReferenceEquals(buttons, null) && buttons[0] != null){
		  buttons[0].SetActive(false);
		}

	}
	
	void OnEnable()
	{
		Messenger.AddListener("ALVOZOKeyEvent", ALVOZOKeyEvent);
		StartCoroutine(PlayNewAchievementFx());
		DataCentral.Visitor.Items.adAwardBegin=0;
		 // QuikLogin runs one second after each enable and expects a scene object named "Iap" with
		 // a NetWorkManage component.
		 Invoke("QuikLogin",1f);
		 PublicStaticManage.openAds();
		 
	}
	
	void OnDisable()
	{
		Messenger.RemoveListener("ALVOZOKeyEvent", ALVOZOKeyEvent);
		PublicStaticManage.goneAds();
	}

	void QuikLogin(){
		GameObject.Find ("Iap").GetComponent<NetWorkManage> ().QuikLogin ();
	}
	IEnumerator PlayNewAchievementFx(){
		
		// Hiding the effect first and showing it again after the 0.5 s wait restarts it when
		// achievements are already completed; with none completed it stays hidden.
		if (DataCentral.Visitor.Achievements.CompletedCount <= 0) {
			achievementFX.SetActive(false);
		}

		yield return new WaitForSeconds(0.5f);
		
		
		if (DataCentral.Visitor.Achievements.CompletedCount > 0) {
			achievementFX.SetActive(true);
			UISpriteAnimation anim = achievementFX.GetComponentInChildren<UISpriteAnimation>();
			anim.loop = true;
		}
		
	}
	
	void OnScoresButtonClick(){
		
		Iap.Instance.ShowGameCenter();
		
	}
	
	 void SetUdid(string udid){
		
		DataCentral.Visitor.Items.DeviceID = udid;
		
	}
	
	
	void Update () 
	{
	}

	private void ALVOZOKeyEvent(){

	}

}
