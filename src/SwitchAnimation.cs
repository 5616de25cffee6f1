/*
 * Cross-fades the referenced Animation to the clip at the given index, looked up by the clip's
 * name.
 */
using UnityEngine;

public class SwitchAnimation : MonoBehaviour {
	
	public Animation mainCharAnimation;
	public AnimationClip[] animationClips;

	public void playAnimation(int i){
		
		mainCharAnimation.CrossFade(animationClips[i].name);
	}
}
