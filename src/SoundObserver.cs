using UnityEngine;

/// <summary>
/// This mutes and restores every UIButtonSound under this object. Awake caches those components and
/// their original volumes and subscribes to the sound-toggle event, and Start applies the stored
/// sound preference.
/// </summary>
public class SoundObserver : MonoBehaviour {
  private UIButtonSound[] _uiButtonSounds;
  private float[] _originalVolumes;

  void Awake() {
    _uiButtonSounds = GetComponentsInChildren<UIButtonSound>();
    _originalVolumes = new float[_uiButtonSounds.Length];
    for (int i=0; i<_uiButtonSounds.Length; i++) {
      // The cached volumes are what SetSounds restores, so each button keeps its own level across
      // toggles.
      _originalVolumes[i] = _uiButtonSounds[i].volume;
    }
    MngrPref.Instance.OnSoundTurn += SetSounds;
  }

  // Use this for initialization
  void Start () {
    SetSounds(MngrPref.Instance.GetBoolPref(GamePref.Sound));
  }

  // Update is called once per frame
  void Update () {
  
  }

  void SetSounds(bool value) {
    QualityManager.CFDebug("SoundObserver" + value.ToString()) ;
    for (int i = 0; i < _uiButtonSounds.Length; i++) {
      if (value) {
        _uiButtonSounds[i].volume = _originalVolumes[i];
      } else {
        // Buttons added after Awake are not in the array and keep their volume.
        _uiButtonSounds[i].volume = 0;
      }
    }
  }

}
