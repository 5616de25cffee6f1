/*
 * Mutes or restores every child AudioSource according to the music preference and follows MngrPref
 * changes.
 */
using UnityEngine;

public class MusicObserver : MonoBehaviour {
	AudioSource[] _musics;
	float[] _volumes;

	// Use this for initialization
	void Start () {
		_musics = gameObject.GetComponentsInChildren<AudioSource>();
		// Starting volumes are saved so that re-enabling music restores each source's own level.
		_volumes = new float[_musics.Length];
		for(int i = 0; i < _musics.Length; i++) {
			_volumes[i] = _musics[i].volume;
		}
		MngrPref.Instance.OnMusicTurn += SetMusics;
		SetMusics(MngrPref.Instance.GetBoolPref(GamePref.Music));
	}
	
	// Update is called once per frame
	void Update () {
	    	
	}
	//切换_musics的播放
	void SetMusics(bool val){
		for(int i = 0; i < _musics.Length; i++) {
			// A destroyed source ends the loop, so the sources after it keep their current volume.
			if (_musics[i] == null) {
				QualityManager.CFDebugWarnning("MusicObserver: _musics is null");
				break;
			}
			if (val){
				_musics[i].volume = _volumes[i];
			}
			else {
				_musics[i].volume = 0.0f;
			}
		}
	}

}
