/*
 * Clicking pushes the settings frame held by FrameIndexer through FrameDirector.
 */
using UnityEngine;

public class UIFrameClick : MonoBehaviour {
	
	private BoxCollider CLICKCol;
	
	// Use this for initialization
	void Start () {
	}
	
    void OnClick()
    {
        FrameDirector.Instance.PushFrame(FrameIndexer.Instance.SettingFrame);
    }
}
