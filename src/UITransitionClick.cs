/*
 * Button that runs one FrameDirector operation on a frame looked up by mName. It disables its own
 * BoxCollider on click and enables it again whenever the object is enabled.
 */
using UnityEngine;

public class UITransitionClick : MonoBehaviour {
	
	private UINormalFrame operationFrame;	
	
	private BoxCollider clickCol;
	
	public FrameOperation operation;
	
	public bool canPlayAppearAnimation; 
	
	public bool canPlayDisappearAnimation; 
	
	public string mName; 
	
	// Use this for initialization
	void Start () {
		
		
		
	}

	void OnEnable () {
		
		ButtonSetActive(true);
	}
	
	public void OnClick()
	{			
		// Turning the collider off first blocks repeat clicks while the transition runs, and it
		// comes back only on the next OnEnable.
		ButtonSetActive(false);
		switch(operation)
		{
		case FrameOperation.Add:
			SetFrame();
			FrameDirector.Instance.AddFrame(operationFrame);
			break;
		case FrameOperation.Pop:
			FrameDirector.Instance.PopFrame();
			break;
		case FrameOperation.Push:
			SetFrame();		
			FrameDirector.Instance.PushFrame(operationFrame);
			break;
		case FrameOperation.Replace:
			SetFrame();
			FrameDirector.Instance.ReplaceFrame(operationFrame);
			break;
		default:
			QualityManager.CFDebugWarnning("Dont know this Operation");
			break;
		}
	}
	
	private void ButtonSetActive(bool isOn)
	{
		if(clickCol == null) {
				clickCol = GetComponent<BoxCollider>();
		}
		clickCol.enabled = isOn;
		
	}
	
	private void SetFrame() 
	{
		// The frame and its animation flags are set on the first lookup only, so later flag
		// changes on this component are not copied.
		if(operationFrame == null) {
			operationFrame = FrameIndexer.Instance.GetFrameByName(mName);
			operationFrame.bCanPlayAppearAnimation = canPlayAppearAnimation; 
			operationFrame.bCanPlayDisappearAnimation = canPlayDisappearAnimation;
	     }
	}
}
