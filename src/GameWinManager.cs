/*
 * A victory screen that shows the stage stats, sends the player to the next stage or to other
 * frames, and runs tutorial and end-of-stage discount steps. Unity calls OnEnable before the first
 * Start. PlayFx first disables all four button colliders, and Start then lets setTeachEnable
 * choose which ones the tutorial re-enables. Two coroutines delay the achievement effect by 0.5 s
 * and the stats by 0.7 s. The static helpers move Items.ClearingDiscount through three states: 0
 * means undecided, 1 means show the panel, and destroyClearingDiscount(true) sets 2, after which
 * no new roll happens.
 */
using UnityEngine;
using System.Collections;
using SimpleJson;

public class GameWinManager: MonoBehaviour {
	
	public GameObject achievementFX;
	public UILabel accomplishment;
	public GameObject LevelupButton;
	public GameObject NextButton;
	public GameObject accomplishmentButton;
	public GameObject pubButton;
	public GameObject Tutorial;
	
	public StatsItemManager humanKilled;
	public StatsItemManager tankKilled;
	public StatsItemManager planeKilled;
	public StatsItemManager shipKilled;
	public StatsItemManager goldEarned;
	public StatsItemManager accuracyEarned;

	private GameObject mLightTip;
	public GameObject m_LightTipPrefab;
	public Transform[] m_LightTipTransforms;
	
	void Start () {
		UIEventListener.Get (NextButton).onClick = GotoNextLevel;
		UIEventListener.Get (LevelupButton).onClick = GotoLevelUp;
		UIEventListener.Get (accomplishmentButton).onClick = GotoAcoomplishment;
		UIEventListener.Get (pubButton).onClick = GotoPub;
		
		//First Game
		if (DataCentral.Visitor.StageInfo.Stage == 0) {
			// Stage 0 at tutorial step 0: setTeachEnable(0) leaves only the pub button clickable.
			if(DataCentral.Visitor.Items.TutorialStep==0)
			{
				setTeachEnable(0);
				showTutorial(Tutorial);
			}
		}
		else if(DataCentral.Visitor.StageInfo.Stage == 3)
		{
			// At stage 3, if any weapon of the selected hero is above level 1, Start returns early
			// and also skips showClearingDiscount. Otherwise it grants money equal to
			// wl[0].NextLvCost, sets TutorialStep to 4 and leaves only the level-up button
			// clickable.
			DataCentral.IWeaponItem[] wl =DataCentral.Visitor.Items.HeroWeaponItems(DataCentral.Visitor.Items.SelectedHeroID);
			foreach(DataCentral.IWeaponItem w in wl)
			{
				if(w.Level>1)
				{
					return;
				}
			}
			setTeachEnable(4);
			DataCentral.Visitor.itemManager.GainItemByType(DataCentral.ItemType.Money,wl[0].NextLvCost,"Tutorial",null);
			DataCentral.Visitor.Items.TutorialStep=4;
			showTutorial(Tutorial);
		}
		else
		{
			// Only stages other than 0 and 3 roll for a discount, but the stage 0 path still
			// reaches showClearingDiscount.
			IsShowClearingDiscount();
		} 
		showClearingDiscount();
    }

    public static void initClearingDiscount() //init
    {
        DataCentral.Visitor.Items.ClearingDiscount = 0;
    }

    /// <summary>
    /// Acts only while ClearingDiscount is 0 and the stage is at least 2. Stage 10 always shows
    /// good 2. Otherwise a roll of 0–32 (33 of 100) picks a random shop index, and on the
    /// virtual-joystick device the last two items are left out. The discount level 0–2 is rolled
    /// whenever the outer test passes, even if nothing is shown. For example, at stage 4 a roll of
    /// 50 leaves the state at 0, so the next win rolls again.
    /// </summary>
    public static void IsShowClearingDiscount() //should show?
    {
        if (DataCentral.Visitor.Items.ClearingDiscount == 0 && DataCentral.Visitor.StageInfo.Stage>=2)
        {
            int _randInt = DataCentral.Visitor.random.Next(100);
            if (DataCentral.Visitor.StageInfo.Stage == 10)
            {
                DataCentral.Visitor.Items.ClearingDiscount = 1;
                DataCentral.Visitor.Items.ClearingDiscount_GoodId = 2;
            }
            else if (_randInt < 33)
            {
                int Num = DataCentral.Visitor.Items.ShopItems.Length;
                if (PublicStaticManage.IsANZHI_JOYSTICK)
                    Num -= 2;
                DataCentral.Visitor.Items.ClearingDiscount_GoodId = (byte)DataCentral.Visitor.random.Next(Num);
                DataCentral.Visitor.Items.ClearingDiscount = 1;
            }
            DataCentral.Visitor.Items.ClearingDiscount_Discount = (byte)DataCentral.Visitor.random.Next(3);
        }
    }

    /// <summary>
    /// The panel is parented under the object named "Anchor", with its local position, rotation and
    /// scale reset to the identity.
    /// </summary>
    public static void showClearingDiscount()
    {
        if (DataCentral.Visitor.Items.ClearingDiscount == 1)
        {
            GameObject go = Resources.Load("UI/winLose/ClearingDiscount", typeof(GameObject)) as GameObject;
            GameObject obj = Object.Instantiate(go, Vector3.zero, Quaternion.identity) as GameObject;
            obj.transform.parent = GameObject.Find("Anchor").transform;
            obj.transform.localPosition = new Vector3(0, 0, 0);
            obj.transform.localScale = Vector3.one;
            obj.transform.localRotation = Quaternion.identity;
        }
    }

    /// <summary>
    /// Looks up the panel by its Unity clone name. With _is false, only the panel is removed and
    /// the state stays 1, so showClearingDiscount would create it again.
    /// </summary>
    public static void destroyClearingDiscount(bool _is)
    {
        GameObject obj = GameObject.Find("ClearingDiscount(Clone)");
        if (obj != null)
        {
            Object.Destroy(obj);
        }
        if (_is)
        {
            DataCentral.Visitor.Items.ClearingDiscount = 2;
        }
    }
    

    /// <summary>
    /// Removes any existing tutorial instance first. Object.Destroy is deferred to the end of the
    /// frame, so the old one still exists until then. The new one sits at local z -100 under
    /// fatherObj.
    /// </summary>
    public static void showTutorial(GameObject fatherObj)
    {
        GameObject _objOld = GameObject.Find("Tutorial_Pub(Clone)");
        if (_objOld != null) {
            Object.Destroy(_objOld);
        }
        GameObject go = Resources.Load("Game/Tutorial_Pub", typeof(GameObject)) as GameObject;
        GameObject obj = Object.Instantiate(go, Vector3.zero, Quaternion.identity) as GameObject;
        obj.transform.parent = fatherObj.transform;
        obj.transform.localPosition = new Vector3(0, 0, -100);
        obj.transform.localScale = Vector3.one;
        obj.transform.localRotation = Quaternion.identity;
    }
    
    /// <summary>
    /// Runs on every enable, so the sound and both delayed coroutines repeat each time the screen
    /// is shown.
    /// </summary>
    void OnEnable () {
        PlayFx();
        StartCoroutine(InitContent());
        StartCoroutine(PlayNewAchievementFx());
	}
	
	IEnumerator PlayNewAchievementFx(){
        yield return new WaitForSeconds(0.5f);
        if(DataCentral.Visitor.Achievements.CompletedCount>0)
           achievementFX.SetActive (true);
        else
            achievementFX.SetActive (false);
	}
	
	void Update () {
		
	}
	
	IEnumerator InitContent(){
        yield return new WaitForSeconds(0.7f);
        humanKilled.InitContent(StatsType.Human, DataCentral.Visitor.StageInfo.HumanKilled);
        tankKilled.InitContent(StatsType.Tank, DataCentral.Visitor.StageInfo.VehicleKilled);
        planeKilled.InitContent(StatsType.Plane, DataCentral.Visitor.StageInfo.TransportKilled);
        shipKilled.InitContent(StatsType.Ship, DataCentral.Visitor.StageInfo.ShipKilled);
        goldEarned.InitContent(StatsType.Gold, DataCentral.Visitor.StageInfo.Credit);
        // MissRate is scaled by 100 and truncated; for example, 0.756 becomes 75.
        accuracyEarned.InitContent(StatsType.Accuracy, (int)(DataCentral.Visitor.StageInfo.MissRate*100));
        accomplishment.text = Localization.instance.Get("lblWinMission")+DataCentral.Visitor.Achievements.CompletedCount.ToString();
	}

	/// <summary>
	/// Gotos the next level.
	/// </summary>
	private void GotoNextLevel(GameObject go) {
        // The joystick is hidden before advancing. Stage 0 with the virtual joystick shows an
        // operation toast, and stages 2 and 5 show a share toast when QualityManager allows it.
        PublicStaticManage.setJoystickShow(false);
        if (DataCentral.Visitor.StageInfo.Stage == 0 && PublicStaticManage.useJoystickAndroid)
        {
            PublicStaticManage.showToast(Localization.instance.Get("lblOperationInfo"));
        }
        if (DataCentral.Visitor.StageInfo.Stage == 2 || DataCentral.Visitor.StageInfo.Stage == 5)
        {
            if (QualityManager.isShowToast)
                PublicStaticManage.showToast(Localization.instance.Get("lblGameShareInfo"));
        }
        // In the demo build at stage 11 or later, the game quits to Loading and the toast is sent
        // through the current Android activity's showToast method. That call does not wait for the
        // QuitGame reply. Otherwise NextGame(-1) is requested, and a failure is only logged.
        if (PublicStaticManage.isDemoVersion && DataCentral.Visitor.StageInfo.Stage >= 11)
        {
            DataCentral.Visitor.StageInfo.QuitGame(delegate(JsonObject obj)
            {
                Application.LoadLevelAsync("Loading");
            });
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            jo.Call("showToast", new object[] { Localization.instance.Get("lblAndroidDemo") });
        }
        else
        {
            DataCentral.Visitor.StageInfo.NextGame(-1, delegate(JsonObject obj)
            {
                if (obj.ContainsKey("failed"))
                {
                    QualityManager.CFDebugWarnning("Can not start game:" + obj["failed"].ToString());

                }
                else
                {
                    FrameDirector.Instance.PopFrame();
                }
            });
        }
	}
	
	void PlayFx() {
		setAllEnable ();
		NGUITools.PlaySound(AudioIndexer.Instance.winEffect);
	}
	
	void GotoLevelUp(GameObject go) {
		setAllEnable ();
		FrameDirector.Instance.PushFrame(FrameIndexer.Instance.LevelUpFrame);
	}
	
	void GotoAcoomplishment(GameObject go) {
		setAllEnable ();
		FrameDirector.Instance.PushFrame(FrameIndexer.Instance.QuestFrame);
	}
	
	void GotoPub(GameObject go) {
		setAllEnable ();
		FrameDirector.Instance.PushFrame(FrameIndexer.Instance.PubFrame);
	}
	
	private void setAllEnable(){
		LevelupButton.GetComponent<BoxCollider> ().enabled = false;
		NextButton.GetComponent<BoxCollider> ().enabled = false;
		accomplishmentButton.GetComponent<BoxCollider> ().enabled = false;
		pubButton.GetComponent<BoxCollider> ().enabled = false;
	}
	
	/// <summary>
	/// A value of 0 leaves only the pub button clickable, 4 leaves only the level-up button, and
	/// any other value enables both. Next and accomplishment are always disabled.
	/// </summary>
	private void setTeachEnable(byte Tutorial){
		LevelupButton.GetComponent<BoxCollider> ().enabled = Tutorial!=0;
		NextButton.GetComponent<BoxCollider> ().enabled = false;
		accomplishmentButton.GetComponent<BoxCollider> ().enabled = false;
		pubButton.GetComponent<BoxCollider> ().enabled = Tutorial!=4;
	}

	/// <summary>
	/// The tip is created rotated 270° about x and kept hidden until SetLightTipPos places it.
	/// mLightTip must exist before the other two methods run.
	/// </summary>
	void InitLightTip()
	{
		mLightTip = Instantiate (m_LightTipPrefab, Vector3.zero, Quaternion.Euler (new Vector3 (270, 0, 0))) as GameObject;
		HideLightTip ();
	}

	void HideLightTip()
	{
		mLightTip.SetActive (false);
	}

	void SetLightTipPos(int lightID)
	{
		mLightTip.SetActive (true);
		// This z subtraction is overwritten by the final line, which fixes z at -120. Only x and y
		// follow the target.
		mLightTip.transform.position = m_LightTipTransforms [lightID].position - m_LightTipTransforms [lightID].position.z * Vector3.forward;
		// Scale comes from the target's x scale divided by 147; for example, 294 gives 2. y scale
		// is always 0.
		float scale = m_LightTipTransforms [lightID].localScale.x / 147f;
		mLightTip.transform.localScale = new Vector3 (scale, 0, scale);
		mLightTip.transform.position = new Vector3 (mLightTip.transform.position.x, mLightTip.transform.position.y, -120);
	}

	
}
