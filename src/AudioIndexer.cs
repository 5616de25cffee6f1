/*
 * Scene singleton that holds the UI sound clips and mirrors the sound preference onto NGUI's
 * volume.
 */
using UnityEngine;

public class AudioIndexer : MonoBehaviour
{

    public AudioClip frameSwitch;
    public AudioClip levelUp;
    public AudioClip buySuccess;
    public AudioClip buyFail;
    public AudioClip achievementGet;
    public AudioClip winEffect;
    public AudioClip loseEffect;

    private static AudioIndexer _instance;
    public static AudioIndexer Instance
    {
        get 
        {
            if (_instance == null)
            {
                // Looks up the scene object named "-AudioIndexer" on first access and caches its
                // component.
                _instance = GameObject.Find("-AudioIndexer").GetComponent<AudioIndexer>();
            }
            return _instance;
        }
    }

    // Use this for initialization
    void Start()
    {
        // Loads the clips from Resources, which overwrites anything assigned in the inspector.
        LoadAudio();
        // Subscribes to the preference toggle so that turning sound on or off sets NGUI volume to
        // 1 or 0.
        MngrPref.Instance.OnSoundTurn += OnSoundTurn;

    }

    void OnSoundTurn(bool playsound)
    {
        if (playsound)
            NGUITools.soundVolume = 1;
        else
            NGUITools.soundVolume = 0;
    }

    private void LoadAudio()
    {
        frameSwitch = Resources.Load("Audio/UI_InterfaceSwitch") as AudioClip;
        levelUp = Resources.Load("Audio/UI_LevelUp") as AudioClip;
        buySuccess = Resources.Load("Audio/UI_BuySuccess") as AudioClip;
        buyFail = Resources.Load("Audio/UI_BuyFail") as AudioClip;
        achievementGet = Resources.Load("Audio/UI_AchievementGet") as AudioClip;
        winEffect = Resources.Load("Audio/UI_Win") as AudioClip;
        loseEffect = Resources.Load("Audio/UI_Lose") as AudioClip;
    }

    // Update is called once per frame
    void Update()
    {
    }
}
