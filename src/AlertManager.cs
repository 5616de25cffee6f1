/*
 * Lazily created singleton that builds an alert panel from a Resources prefab under the GUI root.
 * It shows either a one-button or a two-button layout and wires the given click delegates. Every
 * built-in button handler ends in SetAlertPanelActive, which destroys the panel. Unity's == treats
 * a destroyed object as null, so the next InitContent call rebuilds it. shopModeFromPay selects
 * the SMS prefab and is consumed only when a new panel is built.
 */
using System;
using UnityEngine;

public class AlertManager : MonoBehaviour
{
    GameObject Alert;
    GameObject AlertDoubleButton;
    GameObject AlertDoubleButtonCancel;
    GameObject AlertSingleButton;
    UILabel label;

    private static AlertManager _instance;
    private bool shopModeFromPay;
    private bool popUpSMSPayTips;

    public static AlertManager Instance
    {
        get
        {
            if (_instance == null)
            {
                // Creates a hidden-named GameObject and attaches a new AlertManager to it the
                // first time Instance is read.
                _instance = new GameObject("-AlertManager").AddComponent<AlertManager>();
            }
            return _instance;
        }
    }


    public void OnApplicationQuit()
    {
        // Clears the static reference so a stale destroyed instance is not returned after
        // quitting.
        _instance = null;
    }

    public void InitPanel()
    {
        // The prefab choice and the flag reset only happen when no panel exists. If a panel is
        // still alive, shopModeFromPay stays set for the next build.
        if (Alert == null)
        {
            if (shopModeFromPay)
            {
                shopModeFromPay = false;
         
                if (popUpSMSPayTips)
                {
                    popUpSMSPayTips = false;
                    Alert = NGUITools.AddChild(HierarchyManager.Instance.GUIroot, Resources.Load("UI/Share/Panel-Alert-SMS-Big") as GameObject);            
                }
                else
                {
                    Alert = NGUITools.AddChild(HierarchyManager.Instance.GUIroot, Resources.Load("UI/Share/Panel-Alert-SMS") as GameObject);
                }      
            }
            else
            {
                Alert = NGUITools.AddChild(HierarchyManager.Instance.GUIroot, Resources.Load("UI/Share/Panel-Alert") as GameObject);
            }

            Alert.transform.localPosition = new Vector3(0, 0, -300);

            // These child names must exist in every alert prefab; the label and button fields are
            // re-found each time a panel is built.
            label = ToolBox.FindGameObjectInChildren(Alert, "Message").GetComponent<UILabel>();
            AlertDoubleButton = ToolBox.FindGameObjectInChildren(Alert, "DoubleYesButton");
            AlertDoubleButtonCancel = ToolBox.FindGameObjectInChildren(Alert, "DoubleCancelButton");
            AlertSingleButton = ToolBox.FindGameObjectInChildren(Alert, "SingleYesButton");

        }
        Alert.SetActive(true);
    }

    public void NeedDiamond()
    {
        string info = Localization.instance.Get("lblNeedDiamond");
        InitContent(Localization.instance.Get("lblCharge"), Localization.instance.Get("lblCancel"), info, JumpToCharge, CancelAlert);
    }

    public void InitContent(DataCentral.EventResultID resultID)
    {
            // Ignores resultID and always shows the same localized toast instead of the panel.
            PublicStaticManage.showToast(Localization.instance.Get("lblSMSNeedMoney"));
    }

    public void InitContent(string info)
    {
        InitContent(Localization.instance.Get("lblYes"), info, CancelAlert);
    }

    public void InitContent(string lblBTN, string info, UIEventListener.VoidDelegate BTNFunc)
    {
        InitPanel();
        SetButtonLayout(false);

        UILabel tempLabel = ToolBox.FindGameObjectInChildren(AlertSingleButton, "Label").GetComponent<UILabel>();
        tempLabel.text = lblBTN;
        label.text = info;

        // Replaces, rather than adds to, any earlier click delegate on the reused button.
        UIEventListener.Get(AlertSingleButton.gameObject).onClick = BTNFunc;
    }

    public void InitContent(string lblYes, string lblCancel, string info, UIEventListener.VoidDelegate BTNFunc, UIEventListener.VoidDelegate BTN2Func)
    {
        InitPanel();
        SetButtonLayout(true);

        UILabel tempLabel = ToolBox.FindGameObjectInChildren(AlertDoubleButton, "Label").GetComponent<UILabel>();
        UILabel tempLabel2 = ToolBox.FindGameObjectInChildren(AlertDoubleButtonCancel, "Label").GetComponent<UILabel>();
        tempLabel.text = lblYes;
        label.text = info;
        tempLabel2.text = lblCancel;

        UIEventListener.Get(AlertDoubleButton.gameObject).onClick = BTNFunc;
        UIEventListener.Get(AlertDoubleButtonCancel.gameObject).onClick = BTN2Func;
    }

    public void InitContent_Pay(string info)
    {
        // The flag must be set before InitContent runs InitPanel so the SMS prefab is chosen. The
        // labels are swapped on purpose: the left "yes" button shows Cancel and calls CancelAlert,
        // while the right button shows Yes and calls GotoAndroidPay.
        shopModeFromPay = true;
        PublicStaticManage.setJoystickShow(false);
        InitContent(Localization.instance.Get("lblCancel"), Localization.instance.Get("lblYes"), info, CancelAlert, GotoAndroidPay);
    }

    public void SetAlertPanelActive(bool isActive)
    {
        Alert.SetActive(isActive);
        
        // Destroys the panel whatever isActive is; the destroy takes effect at the end of the
        // frame.
        UnityEngine.Object.Destroy(Alert);
    }

    void SetButtonLayout(bool isDouble)
    {
        if (isDouble)
        {
            AlertDoubleButton.SetActive(true);
            AlertDoubleButtonCancel.SetActive(true);
            AlertSingleButton.SetActive(false);
        }
        else
        {
            AlertDoubleButton.SetActive(false);
            AlertDoubleButtonCancel.SetActive(false);
            AlertSingleButton.SetActive(true);
        }
    }

    /// <summary>
    /// Charge
    /// </summary>
    /// <param name="tObj"></param>
    public void GoToCharge(GameObject tObj)
    {

        // Switches the frame tab, then closes the alert.
        FrameIndexer.Instance.Tab.CheckTab(2);
        SetAlertPanelActive(false);
    }

    public void GoToShop(GameObject tObj)
    {
        FrameIndexer.Instance.Tab.CheckTab(1);
        SetAlertPanelActive(false); 
    }

    public void JumpToCharge(GameObject tObj)
    {
        FrameDirector.Instance.PushFrame(FrameIndexer.Instance.ChargeFrame);
        SetAlertPanelActive(false);
        // Closes the alert before telling GameWinManager to tear down its clearing discount.
        GameWinManager.destroyClearingDiscount(false);
    }

    public void CancelAlert(GameObject tObj)
    {
        if(PublicStaticManage.isPaying)
        {
            PublicStaticManage.isPaying = false;
        }      
        // Restores the joystick that InitContent_Pay hid.
        PublicStaticManage.setJoystickShow(true);
        SetAlertPanelActive(false);
    }

    public void GotoAndroidPay(GameObject tObj)
    {
        if (PublicStaticManage.isPaying)
        {
            PublicStaticManage.isPaying = false;
        }
    }

}
