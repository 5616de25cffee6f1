/*
 * Shows the localized about text, then asks the current Android activity for its channel name and
 * swaps in an alternate about text for one SDK and channel combination.
 */
using UnityEngine;

public class AboutLabel : MonoBehaviour {

    public UILabel label;
	// Use this for initialization
	void Start () {
        label.text = Localization.instance.Get("cntAbout");

        AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        // Calls a Java method named getChannel on the running Unity activity through JNI, so this
        // only works on an Android build.
        string channelName = currentActivity.Call<string>("getChannel");

       if (PublicStaticManage.sdkId == SdkID.ChinaYou2Pay && channelName.IndexOf("CT") != -1)
       {
          
           label.text = Localization.instance.Get("cntAboutCT");
       }

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
