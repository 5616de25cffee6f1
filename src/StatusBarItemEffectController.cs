/*
 * Plays a one-shot scale pulse. The TweenScale stays disabled until Play restarts it forward; when
 * it finishes, the scale goes back to the tween's from value and the tween is disabled again.
 */
using UnityEngine;

public class StatusBarItemEffectController : MonoBehaviour {

	public TweenScale tweener;
	void OnEnable()
	{
		tweener = GetComponent<TweenScale>();
	}

	// Use this for initialization
	void Start () {
		tweener.enabled = false;
	}

	public void Play(){
		tweener.enabled = true;
		// Captured before Reset so the finish callback can restore it.
		Vector3 originScale = tweener.from;
		tweener.Reset ();
		tweener.Play (true);
		tweener.onFinished = delegate(UITweener tween) {
			tweener.transform.localScale = originScale;
			tweener.enabled = false;
		};
	}
	// Update is called once per frame
	void Update () {
	
	}
}
