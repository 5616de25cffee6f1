using System;
using UnityEngine;

public class BetaRestrict : MonoBehaviour
{
    public UILabel betaWarning;
    public GameObject startMenu;

	// Use this for initialization
	void Start ()
	{
        var restrictTime = new DateTime(2013, 08, 01);
        // After the fixed cutoff on the local clock, the start menu is hidden and the notice
        // shown.
        if (DateTime.Now.Ticks - restrictTime.Ticks > 0)
        {
            betaWarning.gameObject.SetActive(true);
            betaWarning.text = "感谢您参与末日防御试玩测试\n 继续使用请下载完整版";
            startMenu.SetActive(false);
        }
	}

    // Update is called once per frame
	void Update () {
	
	}
}
