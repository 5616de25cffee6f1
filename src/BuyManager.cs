/*
 * Every frame, copies the shared event receiver from MngrPref, which BuyEvent sets on click, onto
 * each ButtonClickEvent on the buy and quick-buy buttons.
 */
using UnityEngine;

public class BuyManager : MonoBehaviour
{
    public GameObject buy;
    public GameObject QuickBuy;
    private GameObject receiver;

    // Use this for initialization
    void Start()
    {

    }

    void OnEnable()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        receiver = MngrPref.Instance.eventReceiver;
        if (receiver == null)
        {
            // While no receiver is set, this logs an error every frame and leaves the old targets
            // in place.
            QualityManager.CFDebugError("BuyManager: eventReceiver is null");
            return;
        }
        foreach (ButtonClickEvent bce in buy.GetComponents<ButtonClickEvent>())
        {
            bce.eventReceiver = receiver;
        }
        foreach (ButtonClickEvent bce in QuickBuy.GetComponents<ButtonClickEvent>())
        {
            bce.eventReceiver = receiver;
        }
    }
}
