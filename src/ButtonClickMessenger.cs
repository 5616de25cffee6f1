/*
 * Turns a click into a BroadcastMessage to eventReceiver and its children. The inspector string
 * param is converted to the type chosen in paramType.
 */
using System;
using UnityEngine;

public class ButtonClickMessenger : MonoBehaviour {

    public ParamType paramType;

    public string param;
    public GameObject eventReceiver;
    public string methodName;
    // Use this for initialization
	void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnClick()
    {
        switch (paramType)
        {
            case ParamType.None:
                eventReceiver.BroadcastMessage(methodName);
                break;
            case ParamType.Int:
                // Convert.ToInt32 throws on text that is not an integer.
                eventReceiver.BroadcastMessage(methodName, Convert.ToInt32(param));
                break;
            case ParamType.Single:
                // Convert.ToSingle parses with the current culture, so the decimal separator
                // depends on the device locale.
                eventReceiver.BroadcastMessage(methodName, Convert.ToSingle(param));

                break;
            case ParamType.Bool:
                // Accepts "True" or "False" in any case and throws otherwise.
                eventReceiver.BroadcastMessage(methodName, Convert.ToBoolean(param));
                break;
            case ParamType.String:
                eventReceiver.BroadcastMessage(methodName, param);
                break;
            default:
                QualityManager.CFDebugWarnning("Dont Know this paramType", this);
                break;
        }
    }
}
