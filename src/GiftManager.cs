/*
 * A new-player gift panel. OK starts an Android purchase tagged NewPlayer_Gift, and Close destroys
 * the panel. Both paths then show the login gift while IsFirstLogin is set. The purchase result
 * arrives as the "ALVOZOUpdate" message, which is only listened for while the panel is enabled.
 * alvozoUpdate then buys the item through DataCentral, marks the gift as bought and saves the pay
 * data.
 */
using UnityEngine;
using SimpleJson;

public class GiftManager : MonoBehaviour {
    public GameObject OkButton;
    public GameObject CloseButton;
    private bool isClick;
    

	// Use this for initialization
	void Start () {
        UIEventListener.Get(OkButton).onClick = OkPanel;
        UIEventListener.Get(CloseButton).onClick = ClosePanel;
        // LevelEvent with "-3" is sent with 0 on open, 1 on close and 2 on a successful buy.
        PublicStaticManage.LevelEvent(0, "-3");
	}

    void OnEnable()
    {
        Messenger.AddListener("ALVOZOUpdate", alvozoUpdate);
    }
    void OnDisable()
    {
        Messenger.RemoveListener("ALVOZOUpdate", alvozoUpdate);
    }
	// Update is called once per frame
	void Update () {
	
	}

    void OkPanel(GameObject go)
    {
        // isClick ties the next payment message to this panel; alvozoUpdate ignores any message
        // while it is false.
        isClick = true;
        PublicStaticManage.payItemId = PayItemID.NewPlayer_Gift;
        PublicStaticManage.AndroidBuyItem();
    }

    void ClosePanel(GameObject go)
    {
        Object.Destroy(this.gameObject);
        showLoginGift();
        PublicStaticManage.LevelEvent(1, "-3");
    }

    private void showLoginGift()
    {
        // The flag is cleared before the login panel is added, so it appears at most once while
        // IsFirstLogin stays false.
        if (PublicStaticManage.IsFirstLogin)
        {
            PublicStaticManage.IsFirstLogin = false;
            GameObject _gift = NGUITools.AddChild(HierarchyManager.Instance.GUIroot, Resources.Load("Frame/Panel-Login") as GameObject);
            _gift.SetActive(true);
        }
    }

    //call back
    private void alvozoUpdate()
    {
        QualityManager.CFDebug("PublicStaticManage.isCall" + PublicStaticManage.isPaySucceeded);
        // Three guards run in order: payment succeeded, the click came from this panel (cleared so
        // a repeated message cannot run twice), and the item id matches.
        if (!PublicStaticManage.isPaySucceeded)
            return;
        QualityManager.CFDebug("GiftManager -> alvozoUpdate!!!");
        if (isClick)
        {
            isClick = false;
        }
        else
        {
            return;
        }
        if (PublicStaticManage.payItemId != PayItemID.NewPlayer_Gift)
        {
            return;
        }
        DataCentral.IItemVisitor iv = DataCentral.Visitor.Items;
        int itemType = 32;
        int payType = 2;
        int count = -1;
        // The server result is only logged. The lines after this run without waiting for it, so
        // the gift is marked bought and the panel is destroyed whatever the reply.
        iv.BuyItem(itemType, (DataCentral.PaymentMethod)payType, count, delegate(JsonObject jb)
        {
            object _s;
            if (jb.TryGetValue("success", out _s))
            {
                QualityManager.CFDebug("buy seccuss!");
                PublicStaticManage.LevelEvent(2, "-3");
            }
            else
            {
                QualityManager.CFDebug("failed:" + (string)jb["failed"]);
            }
        });
        PublicStaticManage.IsBuyNewPlayerGift = true;
        Object.Destroy(this.gameObject);
        showLoginGift();
        PublicStaticManage.savePayData();

    }
}
