/*
 * Stores on/off and integer settings in PlayerPrefs as ints (1 or 0 for booleans) and mirrors the
 * booleans in public fields. It is a lazily found or created singleton on the scene-surviving
 * GameManager-tagged object, the same object MngrGameState uses. On Start, LoadPrefs writes each
 * missing boolean key from the field defaults, and UpdateBuffer then reads them back. Setters
 * notify per-setting delegates that scene objects subscribe to. Every level load clears those
 * delegates.
 */
using UnityEngine;

public class MngrPref : MonoBehaviour {
	public bool soundOn = true;
	public bool musicOn = true;
	public bool joystickOn = true;
	public bool hFlipOn = false;
	public bool vFlipOn = false;

	
	const string Tag = "GameManager";
	private static MngrPref _instance;
	
	//property
	public static MngrPref Instance {
		get{
			// Lookup goes by tag, so whatever object carries the GameManager tag receives this
			// component.
			if (_instance == null){
				GameObject go = GameObject.FindGameObjectWithTag(Tag);
				if(go==null)
				{
					QualityManager.CFDebug("MngrAudio: Create MngrAudio");
					go = new GameObject("-GameManager");
					go.tag = Tag;
				}
				_instance = go.GetComponent<MngrPref>();
				if (_instance == null){
					_instance = go.AddComponent<MngrPref>();
				}
			}
			return _instance;
		}
	}
	
	void OnApplicationQuit()
	{
		_instance = null;
	}
	
	void Awake()
	{
		//执行时Awake在Start的前面(在第一帧时)
		DontDestroyOnLoad(gameObject);
	}
	
	#region
	// Use this for initialization
	void Start () 
	{
		LoadPrefs();
		UpdateBuffer();
	}
	
	// Update is called once per frame
	void Update ()
	{	
	}
	
	//关于游戏的音乐及音效设置等方案
	void LoadPrefs()
	{
		//读取音效开关
		if (!PlayerPrefs.HasKey(GamePref.Sound.ToString())){
			// Only missing keys are written, so a stored choice survives and the field values act
			// as first-run defaults.
			SetBoolPref (GamePref.Sound, soundOn);
		}
		//读取音乐开关
		if (!PlayerPrefs.HasKey(GamePref.Music.ToString())){
			SetBoolPref (GamePref.Music, musicOn);
		}
		//读取摇杆开关
		if(!PlayerPrefs.HasKey(GamePref.Joystick.ToString())){
			SetBoolPref(GamePref.Joystick, joystickOn);
		}
		if(!PlayerPrefs.HasKey(GamePref.HorizontalFlip.ToString())){
			SetBoolPref(GamePref.HorizontalFlip, hFlipOn);
		}
		if(!PlayerPrefs.HasKey(GamePref.VerticalFlip.ToString())){
			SetBoolPref(GamePref.VerticalFlip, vFlipOn);
		}
	}
	
	void UpdateBuffer()
	{
		// Sound and Joystick are read without a key check. A missing Joystick key falls back to
		// the platform default in GetBoolPref.
		soundOn = GetBoolPref (GamePref.Sound);
		if (PlayerPrefs.HasKey(GamePref.Music.ToString()))
			musicOn = GetBoolPref (GamePref.Music);
		joystickOn = GetBoolPref (GamePref.Joystick);
		if (PlayerPrefs.HasKey(GamePref.HorizontalFlip.ToString()))
			hFlipOn = GetBoolPref (GamePref.HorizontalFlip);
		if (PlayerPrefs.HasKey(GamePref.VerticalFlip.ToString()))
			vFlipOn = GetBoolPref (GamePref.VerticalFlip);
	}
	#endregion

	#region method
	public bool GetBoolPref(GamePref quryPref){
		if(PlayerPrefs.HasKey(quryPref.ToString())){
			int returnNum = PlayerPrefs.GetInt(quryPref.ToString());
			if(returnNum == 0){
				return false;
			} else {
				return true;
			}
		} else {
			// If forceStick is set it always wins; otherwise the default control, the Android
			// joystick flag, is returned and also copied to defaultStick.
			if ( quryPref == GamePref.Joystick){
				if (PublicStaticManage.forceStick) {
					return PublicStaticManage.forceStick;
				}
				PublicStaticManage.defaultStick = PublicStaticManage.useJoystickAndroid;
				return PublicStaticManage.useJoystickAndroid;
			} else 
			{
				// A missing non-joystick key is created as 1 and reported as true, so reading a
				// preference can also write it.
				PlayerPrefs.SetInt (quryPref.ToString(), 1);
				return true;
			}
		}
	}
	
	public void SetBoolPref(GamePref pref, bool val){
		QualityManager.CFDebug("MngrAudio: Handle GamePref: " + pref.ToString() + val);
		if (val){
			PlayerPrefs.SetInt(pref.ToString(), 1);
		} else {
			PlayerPrefs.SetInt(pref.ToString(), 0);
		}
		switch(pref){
		case GamePref.Music:
			if(OnMusicTurn != null){
				OnMusicTurn(val);
			}
			break;
		case GamePref.Sound:
			if(OnSoundTurn != null){
				OnSoundTurn(val);
			}
			break;
		case GamePref.Joystick:
			if (OnJoystickTurn != null) {
				OnJoystickTurn(val);
			}
			break;
		case GamePref.HorizontalFlip:
			if (OnHorizontalFlip != null) {
				OnHorizontalFlip(val);
			}
			break;
		case GamePref.VerticalFlip:
			if (OnVerticalFlip != null) {
				OnVerticalFlip(val);
			}
			break;
		default:
			break;
		}
		// Listeners run before the fields are refreshed. A handler that reads soundOn or similar
		// fields during its callback still sees the old value, while GetBoolPref already returns
		// the new one.
		UpdateBuffer();
	}

	/// <summary>
	/// Listeners are notified before the value is stored. Only Posture and JoystickPosture have
	/// delegates; other keys are just written.
	/// </summary>
	public void SetInPref(GamePref pref, int val){
		switch(pref){
		case GamePref.Posture:
			if (OnPostureChange != null) {
				OnPostureChange(val);
			}
			break;
		case GamePref.JoystickPosture:
			if (OnJoystickPostureChange != null) {
				OnJoystickPostureChange(val);
			}
			break;
		}
		QualityManager.CFDebug (pref.ToString () + " " + val);
		PlayerPrefs.SetInt(pref.ToString(), val);
	}

	public int GetInPref(GamePref quryPref){
		if(!PlayerPrefs.HasKey(quryPref.ToString())){
			// A missing integer preference is created with the value 2 and returned as 2.
			PlayerPrefs.SetInt(quryPref.ToString(), 2);
			}
		return PlayerPrefs.GetInt(quryPref.ToString());
	}
		

	//-------------------------------------------------------
	//响应关卡加载时间
	void OnLevelWasLoaded (int level) {
		// All delegates are cleared on every level load, so objects in the new scene must
		// subscribe again, as MusicObserver does in Start.
		QualityManager.CFDebug("**************** OnLevelWasLoaded");
		//清除监听事件
		OnSoundTurn = null;
		OnMusicTurn = null;
		OnJoystickTurn = null;
		OnHorizontalFlip = null;
		OnVerticalFlip = null;
		OnPostureChange = null;
		OnJoystickPostureChange = null;
	}
	#endregion
	#region Event Declere
	public delegate void BoolPrefHandler(bool value);
	public BoolPrefHandler OnSoundTurn;
	public BoolPrefHandler OnMusicTurn;
	public BoolPrefHandler OnJoystickTurn;
	public BoolPrefHandler OnHorizontalFlip;
	public BoolPrefHandler OnVerticalFlip;
	public delegate void IntPrefHandler(int num);

	public IntPrefHandler OnJoystickPostureChange;
	public IntPrefHandler OnPostureChange;

	#endregion 
	public GameObject eventReceiver;
}
