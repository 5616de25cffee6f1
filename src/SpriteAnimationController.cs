/*
 * This watches a child UISpriteAnimation. On the first frame it is no longer playing after an
 * enable, it fires onFinished, then optionally hides the sprite or destroys this object. OnEnable
 * resets the animation and the flag so that re-enabling replays it. OnDisable re-shows a hidden
 * sprite.
 */
using UnityEngine;

public class SpriteAnimationController : MonoBehaviour {
  public delegate void OnFinished();

  public bool disableAfterPlay;
  public bool destroyAfterPlay;
  public OnFinished onFinished;

  UISpriteAnimation _animation;
  UISprite _sprite;
  bool _finished;

  void OnEnable() {
    _sprite = GetComponentInChildren<UISprite>();
    _animation = GetComponentInChildren<UISpriteAnimation>();
    _animation.Reset();
    _finished = false;
  }

  // Update is called once per frame
  void Update () {
    // _finished makes the callback and the cleanup run once per enable, not on every idle frame.
    if (!_finished && !_animation.isPlaying) {
      _finished = true;
      if (onFinished != null) onFinished.Invoke();
      if (disableAfterPlay) _sprite.enabled = false;
      if (destroyAfterPlay) Object.Destroy(this.gameObject);
    }
  }

  void OnDisable() {
    if (!_sprite.enabled) _sprite.enabled = true;
  }
}
