using UnityEngine;

public class ButtonClickEvent : MonoBehaviour
{
    public GameObject eventReceiver;
    public string CallWhenFinished;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnClick()
    {
        // The named method is called on the receiver and on all its children.
        eventReceiver.BroadcastMessage(CallWhenFinished);
    }

}
