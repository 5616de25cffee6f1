/*
 * This starts the data layer, then asynchronously loads either the Game scene for new players or
 * the Lobby for others. Each frame it mirrors the load progress onto a slider and a percentage
 * label. On Android, when the logo flag is off and the SDK is not the base one, it reads the
 * channel from the current activity. For one SDK, channels containing neither "WO" nor "ALL" hide
 * the loading visuals and show the logo instead.
 */
using UnityEngine;
using System.Collections;

public class SceneLoader : MonoBehaviour {

  private AsyncOperation _loadProceess;

  public UILabel progress;
  public UISlider progressBar;
  public GameObject foreground;
  public GameObject progressground;
  public GameObject logo;

  void Awake() {
  }

  // Use this for initialization
  void Start () {
		DataCentral.Visitor.start ();

    // GetSceneName reads player data, so it is called only after Visitor.start; the handle is kept
    // so Update can poll it.
    _loadProceess = Application.LoadLevelAsync(GetSceneName());
    Localization.instance.currentLanguage = "Simplified";

    if (PublicStaticManage.IsChangeLogo == false && PublicStaticManage.sdkId != SdkID.ChinaBase) {
      AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
      AndroidJavaObject currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
      string channel = currentActivity.Call<string>("getChannel");
      if (PublicStaticManage.sdkId == SdkID.ChinaYou2Pay && channel.IndexOf("WO") == -1 && channel.IndexOf("ALL") == -1) {
        foreground.SetActive(false);
        progressground.SetActive(false);
        logo.SetActive(true);
      }
    }
  }
  
  // Update is called once per frame
  void Update () 
  {
    if(_loadProceess != null) {
      progressBar.sliderValue = _loadProceess.progress;
      // Example: progress 0.456 becomes "46%", because "n0" formats with no decimal places.
      progress.text = (_loadProceess.progress * 100).ToString("n0") + "%";
    } else {
      QualityManager.CFDebugWarnning ("cant find _loadProceess");
    }
	}

  string GetSceneName() {
    if (DataCentral.Visitor.Items.IsNewPlayer) {
      return "Game";
    } else {
      return "Lobby";
    }
  }

  /// <summary>
  /// This loads the Lobby regardless of player state, then yields until the operation completes
  /// before logging.
  /// </summary>
  IEnumerator Load()
  {
    QualityManager.CFDebug("Loading Start");
    _loadProceess = Application.LoadLevelAsync("Lobby");
    yield return _loadProceess;

    QualityManager.CFDebug("Loading complete");
  }
}
