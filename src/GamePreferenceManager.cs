/*
 * A settings panel that loads sound, music, posture and joystick preferences from MngrPref into
 * NGUI controls and writes each change back. Start sets the music checkbox, places the posture
 * tabs, wires the menu buttons and picks the layout for the current scene. The CheckPosture
 * coroutine then loads the remaining values and only afterwards attaches the change handlers. The
 * flags useJoystickDefault and useJoystickAndroid in PublicStaticManage decide which posture key
 * is read and written, and whether the posture tabs can be clicked. The quit, resume and reset
 * buttons go through DataCentral requests and show an alert when the reply has a "failed" key.
 */
using UnityEngine;
using System.Collections;
using SimpleJson;

public class GamePreferenceManager : MonoBehaviour {

	public TabController postureController;
	public UICheckbox soundChecker;
	public UICheckbox musicChecker;
	public GameObject inGameLayout;
	public GameObject inLobbyLayout;
	public GameObject toMainMenuButton;
	public GameObject continueGameButton;
	public GameObject cleanRecordButton;
	public UICheckbox JoystickChecker;
	public GameObject JoystickClose;
	public GameObject JoystickOpen;
	public UILabel SettingLabel;

	void OnEnable () {
	}

	/// <summary>
	/// When the panel is destroyed, it calls PublicStaticManage to set the joystick and asks it to
	/// show the joystick again, whatever state the checkbox was left in.
	/// </summary>
	void OnDestroy () {
		PublicStaticManage.setJoystick();
		PublicStaticManage.setJoystickShow(true);
	}

	void Start () {
		// Music is read at once, while sound and joystick wait one frame in CheckPosture.
		// onStateChange is only assigned there, so setting isChecked here does not reach SetMusic.
		musicChecker.isChecked = MngrPref.Instance.GetBoolPref(GamePref.Music);
		StartCoroutine(CheckPosture());
		UIEventListener.Get (cleanRecordButton).onClick = AttemptCleanRecord;
		UIEventListener.Get (toMainMenuButton).onClick = ToMainMenu;
		UIEventListener.Get (continueGameButton).onClick = ContinueGame;
		// On either kind of joystick device the joystick checkbox is shown and the posture tabs
		// move to local x = 90. Otherwise the checkbox is hidden and the tabs sit at x = 0. Only x
		// changes, and y and z are kept.
		if (PublicStaticManage.IsJoystickDevice || PublicStaticManage.IsANZHI_JOYSTICK)
		{
			JoystickChecker.gameObject.SetActive(true);
			postureController.gameObject.transform.localPosition = new Vector3(90f, postureController.gameObject.transform.localPosition.y, postureController.gameObject.transform.localPosition.z);
		}
		else
		{
			JoystickChecker.gameObject.SetActive(false);
			postureController.gameObject.transform.localPosition = new Vector3(0f, postureController.gameObject.transform.localPosition.y, postureController.gameObject.transform.localPosition.z);
		}
		SetLayout();
	}

	IEnumerator CheckPosture(){
		// The coroutine resumes after the next frame's Update, so these values are applied after
		// every Start that runs in the first frame.
		yield return null;
		soundChecker.isChecked = MngrPref.Instance.GetBoolPref(GamePref.Sound);
		postureController.tabIndex = getPosture();
		postureController.CheckTab(postureController.tabIndex);
		// Both blocks read the same GamePref.Joystick key into different flags. If both device
		// checks were true, the second block would decide the checkbox and toggles.
		if (PublicStaticManage.IsJoystickDevice)
		{
			PublicStaticManage.useJoystickDefault = MngrPref.Instance.GetBoolPref(GamePref.Joystick);
			JoystickChecker.isChecked = PublicStaticManage.useJoystickDefault;
			JoystickClose.SetActive(!PublicStaticManage.useJoystickDefault);
			JoystickOpen.SetActive(PublicStaticManage.useJoystickDefault);
		}
		if (PublicStaticManage.IsANZHI_JOYSTICK)
		{
			PublicStaticManage.useJoystickAndroid = MngrPref.Instance.GetBoolPref(GamePref.Joystick);
			JoystickChecker.isChecked = PublicStaticManage.useJoystickAndroid;
			JoystickClose.SetActive(!PublicStaticManage.useJoystickAndroid);
			JoystickOpen.SetActive(PublicStaticManage.useJoystickAndroid);
		}
		// Handlers are attached only after the initial values are set, so loading the panel does
		// not write any preference back.
		postureController.onTabSlected += SetPosture;
		soundChecker.onStateChange = SetSound;
		musicChecker.onStateChange = SetMusic;
		if (PublicStaticManage.IsANZHI_JOYSTICK)
			JoystickChecker.onStateChange = SetVirtualJoystick;
		else
			JoystickChecker.onStateChange = SetJoystick;
	}

	/// <summary>
	/// Posture is kept under two keys: JoystickPosture while useJoystickAndroid is on, and Posture
	/// otherwise. SetPosture chooses the key by the same test, so reads and writes stay paired.
	/// </summary>
	private int getPosture(){
		if (PublicStaticManage.useJoystickAndroid)
			return MngrPref.Instance.GetInPref(GamePref.JoystickPosture);
		return MngrPref.Instance.GetInPref(GamePref.Posture);
	}

	void SetPosture(int posture) {
		if (PublicStaticManage.useJoystickAndroid)
			MngrPref.Instance.SetInPref(GamePref.JoystickPosture, posture);
		else
			MngrPref.Instance.SetInPref(GamePref.Posture, posture);
	}

	void SetSound(bool state) {
		QualityManager.CFDebug("state = " + state);
		MngrPref.Instance.SetBoolPref(GamePref.Sound, state);
	}

	void SetMusic(bool state) {
		MngrPref.Instance.SetBoolPref(GamePref.Music, state);
	}

	/// <summary>
	/// Order matters here: the flag and toggles change first, then setTabsBox_Joystick reads the
	/// new flag, and the preference is saved last. IsShowJoystickHelp is consumed later by
	/// ContinueGame.
	/// </summary>
	void SetJoystick(bool state) {
		QualityManager.CFDebug("state = " + state);
		PublicStaticManage.useJoystickDefault = state;
		JoystickClose.SetActive(!PublicStaticManage.useJoystickDefault);
		JoystickOpen.SetActive(PublicStaticManage.useJoystickDefault);
		PublicStaticManage.IsShowJoystickHelp = state;
		setTabsBox_Joystick();
		MngrPref.Instance.SetBoolPref(GamePref.Joystick, state);
	}

	void SetVirtualJoystick(bool state) {
		QualityManager.CFDebug("state = " + state);
		PublicStaticManage.useJoystickAndroid = state;
		JoystickClose.SetActive(!PublicStaticManage.useJoystickAndroid);
		JoystickOpen.SetActive(PublicStaticManage.useJoystickAndroid);
		setTabsBox_Joystick();
		MngrPref.Instance.SetBoolPref(GamePref.Joystick, state);
	}

	/// <summary>
	/// Disables or enables every BoxCollider under the posture tabs, following the flag for this
	/// device type, and greys the label when a joystick is in use. With the virtual joystick on,
	/// the tab is forced to 2 and saved to JoystickPosture. With it off, the stored Posture is
	/// reloaded and written back unchanged.
	/// </summary>
	private void setTabsBox_Joystick(){
		BoxCollider[] boxes = postureController.GetComponentsInChildren<BoxCollider>();
		foreach (BoxCollider box in boxes)
		{
			if (PublicStaticManage.IsANZHI_JOYSTICK)
				box.enabled = !PublicStaticManage.useJoystickAndroid;
			else
				box.enabled = !PublicStaticManage.useJoystickDefault;
		}
		if (PublicStaticManage.useJoystickDefault || PublicStaticManage.useJoystickAndroid)
			SettingLabel.color = Color.gray;
		else
			SettingLabel.color = new Color(0.57254905f, 0.7529412f, 0.8901961f);
		if (!PublicStaticManage.useJoystickAndroid)
			postureController.tabIndex = getPosture();
		else
			postureController.tabIndex = 2;
		postureController.CheckTab(postureController.tabIndex);
		SetPosture(postureController.tabIndex);
	}

	/// <summary>
	/// In any scene other than Lobby or Game, both layouts are left as they are.
	/// </summary>
	void SetLayout() {
		if (Application.loadedLevelName == "Lobby")
		{
			inGameLayout.SetActive(false);
			inLobbyLayout.SetActive(true);
		}
		else if (Application.loadedLevelName == "Game")
		{
			inGameLayout.SetActive(true);
			inLobbyLayout.SetActive(false);
		}
	}

	void ToMainMenu(GameObject go) {
		// If the reply has "failed", its text is shown in an alert with a lblYes button. Otherwise
		// the Loading scene is loaded asynchronously.
		DataCentral.Visitor.StageInfo.QuitGame(delegate(JsonObject obj)
		{
			if (obj.ContainsKey("failed"))
			{
				AlertManager.Instance.InitContent(Localization.instance.Get("lblYes"), obj["failed"].ToString(), AlertManager.Instance.CancelAlert);
			}
			else
			{
				Application.LoadLevelAsync("Loading");
			}
		});
	}

	void ContinueGame(GameObject go) {
		DataCentral.Visitor.StageInfo.ResumeGame(delegate(JsonObject obj)
		{
			if (obj.ContainsKey("failed"))
			{
				AlertManager.Instance.InitContent(Localization.instance.Get("lblYes"), obj["failed"].ToString(), AlertManager.Instance.CancelAlert);
			}
			else
			{
				// On a successful resume, this frame is popped. If SetJoystick turned the joystick
				// on, the help prefab is added once and the flag is cleared.
				FrameDirector.Instance.PopFrame();
				if (PublicStaticManage.IsShowJoystickHelp)
				{
					PublicStaticManage.IsShowJoystickHelp = false;
					GameObject help = NGUITools.AddChild(HierarchyManager.Instance.GUIroot, Resources.Load("Game/MUCHHelp") as GameObject);
					help.SetActive(true);
				}
			}
		});
	}

	/// <summary>
	/// Only asks for confirmation; ConfirmCleanRecord runs the reset if the user confirms.
	/// </summary>
	void AttemptCleanRecord(GameObject go) {
		AlertManager.Instance.InitContent(Localization.instance.Get("lblYes"), Localization.instance.Get("lblCancel"), Localization.instance.Get("lblSettingInfo"), ConfirmCleanRecord, AlertManager.Instance.CancelAlert);
	}

	void ConfirmCleanRecord(GameObject go) {
		DataCentral.Visitor.request(DataCentral.VisitEvent.ResetRecord, delegate(JsonObject obj)
		{
			// The alert is closed only on "success"; on any other reply this callback leaves it
			// open.
			if (obj.ContainsKey("success"))
			{
				AlertManager.Instance.SetAlertPanelActive(false);
			}
		});
	}
}
