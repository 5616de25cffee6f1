/*
 * Handles the Escape key in the Lobby scene. The key is ignored while any of several overlay
 * panels exists. Otherwise it pops the current frame, or on the root frame starts the quit flow.
 * Every scene load calls DataCentral.Visitor.clear(), and loading the Game scene also tells the
 * stage data the stage has loaded.
 */
using UnityEngine;

public class InputKeyManager : MonoBehaviour {

	private static InputKeyManager _Instance;
	public static InputKeyManager Instance { 
		get {
			if ( _Instance == null ) {
				// GameObject.Find only returns active objects; if none named "-InputManager" is
				// found, GetComponent is called on null and throws.
				_Instance = GameObject.Find ( "-InputManager" ).GetComponent<InputKeyManager>();
			}	
			return _Instance;
		}
	}
	private GameObject GUIQuitPanel;
	
	void Update () {		
        if (Application.loadedLevelName == "Lobby") {
            if (Input.GetKeyUp(KeyCode.Escape)) {
                // Because GameObject.Find skips inactive objects, these panels only block the key
                // while they are active.
                if( GameObject.Find( "Panel-Share(Clone)" ) != null || 
                    GameObject.Find( "Panel-Unlock-SMS(Clone)" ) != null || 
                    GameObject.Find( "Panel-Alert(Clone)" ) != null || 
                    GameObject.Find( "Panel-Alert-SMS(Clone)" ) != null ||
                    GameObject.Find( "Panel-Alert-SMS-Big(Clone)" ) != null ||
                    GameObject.Find( "Panel-Exit-Joy(Clone)" ) != null ||
                    GameObject.Find( "Panel-Login-Joy(Clone)" ) != null ||
                    GameObject.Find( "Tutorial_Pub(Clone)") != null ) {
                    return;
                }
                if (IsRootFrame()) {
                    PopQuitMenu();
                } else {
                    FrameDirector.Instance.PopFrame();
                }
            }
        } else if( Application.loadedLevelName == "Game" ) {
        }
        UpdateDevice();
	}
	
	void Start()
	{
	}
	
	void UpdateDevice()
	{
	}
	
    private bool IsRootFrame()
    {
        var frame = FrameDirector.Instance.FrameCount;
        // A count of exactly one means only the root frame is open, so Escape starts quitting
        // instead of popping.
        return 1 == frame;
    }
	private void PopQuitMenu()
	{
        if( PublicStaticManage.useJoystickAndroid ) {
            // The exit panel is created once under the GUI root and afterwards only reactivated.
            if( GUIQuitPanel == null ) {
                GUIQuitPanel = NGUITools.AddChild(HierarchyManager.Instance.GUIroot, Resources.Load("Frame/Panel-Exit-Joy") as GameObject);
            }
            if (!GUIQuitPanel.activeSelf) {
                GUIQuitPanel.SetActive(true);
            }
        } else {
            // Without the joystick, the current Android activity's onExit is called through JNI
            // with a title string. The record is saved only if the data layer reports start as
            // completed.
            AndroidJavaClass unityPlayerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject obj = unityPlayerClass.GetStatic<AndroidJavaObject>("currentActivity");
            obj.Call("onExit", "火线要塞");

            if(DataCentral.Visitor.IsStartCompleted())
            {
                QualityManager.CFDebug("onExit Save");
                DataCentral.Visitor.request(DataCentral.VisitEvent.SaveRecord, null);
            }
        }
	}
	
	void OnLevelWasLoaded( int level ) {
        QualityManager.CFDebug("===========================清除eventmap==============================");
        DataCentral.Visitor.clear();
        if (Application.loadedLevelName == "Game" ) {
            QualityManager.CFDebug("+++++++++++++++++++++game was loaded");
            DataCentral.Visitor.StageInfo.StageLoaded();
        }
	}
}
