/*
 * Each frame, enables or disables this object's AudioSource to match SoundManager's sound setting.
 */
using UnityEngine;

public class SoundPlayOnAwake : MonoBehaviour {
	void Update () {
		if(audio.enabled != SoundManager.instance.isSoundOpen){
			audio.enabled = SoundManager.instance.isSoundOpen;
		} 		
	}
	
}
