/*
 * Shows a pressed-state sprite only while this object is held down; Start assigns pressedSprite to
 * the target and hides it.
 */
using UnityEngine;

public class UIAddImageButton : MonoBehaviour {
	public UISprite target;
	public string pressedSprite;

	// Use this for initialization
	void Start () {
		if (target == null) target = gameObject.GetComponent<UISprite>();
		target.spriteName = pressedSprite;
		if (target.gameObject == gameObject) target.enabled = false;
		else target.gameObject.SetActive(false);
	}
	
	void OnPress (bool isPressed)
	{
		if (enabled && target != null)
		{	
			// When the sprite shares this GameObject, only the component toggles, because
			// deactivating the object would stop OnPress.
			if (target.gameObject == gameObject) target.enabled = isPressed;
			else target.gameObject.SetActive(isPressed);
			target.MakePixelPerfect();
		}
	}
}
