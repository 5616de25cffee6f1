/*
 * Runs the in-game tutorial while the saved step is 0. StartTurorial builds the tutorial prefab
 * under the HUD, subscribes to its two events and pauses the stage. The prefab's
 * TutorialController then drives the steps and calls back here. A HUD button event rings that
 * button with a flashing tip and leaves only it enabled. A tutorial button event changes the ammo,
 * hides the tip, or at GoodLuck gives the HUD back and unsubscribes.
 */
using UnityEngine;

public class TutorialManager : MonoBehaviour {

    /// <summary>
    /// Set in Awake. The static methods use it, so they must run after this component has awoken.
    /// </summary>
    public static TutorialManager Instance;

    public GameObject m_TutorialObj;            //  教程prefab;
    private GameObject m_LightTip;              //  红色闪烁光圈实例
    public GameObject m_LightTipPrefab;         //  红色闪烁光圈
    public Transform[] m_LightTipTransforms;     //  每个需要添加光圈的btn路径

    public Transform m_JoyCannonButton;  //  摇杆发射

	// Use this for initialization
    void Awake() {
        Instance = this;
    }

    public static void StartTurorial()
    {
        if(GetNeedTurorial())
        {
            Instance.TutorialInit();
        }
    }

    public static bool GetNeedTurorial()
    {
        // Only step 0 counts as needing the tutorial, and the pub tutorial's Start moves the step
        // past 0 the first time it runs.
        return DataCentral.Visitor.Items.TutorialStep == 0;
    }

    //  第一轮游戏结束后的提示；
    public void OnNextRound()
    {
        if(!GetNeedTurorial())
        {
            return;
        }

        HUDController.Instance.SetBtnEnable(false);
        // Relies on m_TutorialObj holding a TutorialController, as set up by TutorialInit.
        m_TutorialObj.GetComponent<TutorialController>().OnNextRound();
        
    }

    void TutorialInit()
    {
        GameObject tur = Resources.Load("Game/Tutorial",typeof(GameObject )) as GameObject;
        m_TutorialObj = Instantiate(tur,Vector3.zero,Quaternion.identity) as GameObject;
        // Parented under NewHUDPanel, then reset to zero position, unit scale and no rotation in
        // that panel's local space.
        m_TutorialObj.transform.parent = GameObject.Find("NewHUDPanel").transform;
        m_TutorialObj.transform.localPosition = Vector3.zero;
        m_TutorialObj.transform.localScale = Vector3.one;
        m_TutorialObj.transform.localRotation = Quaternion.identity;

        //  添加教程回调函数；
        AddTutorialDelegate(); 

        // The tip is built once per tutorial and stays hidden until SetLightTipPos shows it.
        m_LightTip = Instantiate(m_LightTipPrefab,Vector3.zero,Quaternion.Euler(new Vector3(270,0,0))) as GameObject;
        m_LightTip.SetActive(false);
        DataCentral.Visitor.StageInfo.PauseGame(null);
    }
     
    void OnHUDBtnTutorial(HUDBTNNAME hb)
    {
        // The enum value is both the index into m_LightTipTransforms and the HUD button number, so
        // the two orders must match.
        SetLightTipPos((int)hb);
        HUDController.Instance.SetBtnEnable(false);
        HUDController.Instance.SetSignelBtnEnable(true,(int)hb);
    }
     
    //  隐藏光圈
    public void HideLightTip()
    {
        m_LightTip.SetActive(false);
    }

    //  设置光圈的位置; 
    public void SetLightTipPos(int index)
    {
        m_LightTip.SetActive(true);
        float s;

        if(PublicStaticManage.useJoystickAndroid && index == 1)
        {
            // With the Android joystick, index 1 rings the joystick cannon button instead of the
            // entry in m_LightTipTransforms.
            m_LightTip.transform.position = m_JoyCannonButton.position - m_JoyCannonButton.position.z * Vector3.forward;
            // Scale is the target's x scale over 147, so a button scaled 294 gives s = 2 and a tip
            // scale of (2, 0, 2).
            s = m_JoyCannonButton.localScale.x / 147;
        }
        else
        {
            m_LightTip.transform.position = m_LightTipTransforms[index].position - m_LightTipTransforms[index].position.z * Vector3.forward;
            
            s = m_LightTipTransforms[index].localScale.x / 147;       
        }
        
        m_LightTip.transform.localScale = new Vector3(s,0,s);
        // Whatever z the target had, the tip ends at z = -120.
        m_LightTip.transform.position = new Vector3(m_LightTip.transform.position.x, m_LightTip.transform.position.y, -120);
    }
    
    void OnTutorialBtnClick(TutorialName tutorial)
    {
        switch(tutorial)
        {
            case TutorialName.GunFire:
                {
                    // GunFire empties the ammo and GunScroll restores it.
                    HUDController.Instance.SetEmptyOfAmmo();
                    break;
                }
            case TutorialName.GunScroll:
                {
                    HUDController.Instance.ResumeOfAmmo();
                    break;
                }
            case TutorialName.LevelUp:
                {
                    HideLightTip();
                    break;
                }
            case TutorialName.GoodLuck:
                {
                    // On the last step the HUD is handed back and both handlers are detached, so
                    // later TutorialController events no longer reach this manager.
                    HUDController.Instance.SetBtnEnable(true);
                    RemoveTutorialDelegate();
                    break;
                }
            default:
                break;
        }
    }

    void AddTutorialDelegate()
    {
        TutorialController turController = m_TutorialObj.GetComponent<TutorialController>();
        // Adds the same method groups that RemoveTutorialDelegate takes off again.
        turController.HUDBtnClick += OnHUDBtnTutorial;
        turController.TutorialBtnClick += OnTutorialBtnClick;
    }

    void RemoveTutorialDelegate()
    {
        TutorialController turController = m_TutorialObj.GetComponent<TutorialController>();
        turController.HUDBtnClick -= OnHUDBtnTutorial;
        turController.TutorialBtnClick -= OnTutorialBtnClick;
    }
}
