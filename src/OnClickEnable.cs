/*
 * On click, activates Target if it is set. When both eventReceiver and callWhenFinished are set,
 * it sends that message with this component as argument, and a missing handler is ignored.
 */
using UnityEngine;

public class OnClickEnable : MonoBehaviour
{
    public GameObject Target;
    public GameObject eventReceiver = null;
    public string callWhenFinished = null;

    void Start()
    {
    }

    void Update()
    {
    }

    void OnClick()
    {
        if (Target != null)
        {
            Target.SetActive(true);
        }
        if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
        {
            eventReceiver.SendMessage(callWhenFinished, this, SendMessageOptions.DontRequireReceiver);
        }
    }
}
