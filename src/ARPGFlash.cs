/*
 * Pulses the alpha of the UISprite on this object: Start makes it fully transparent and schedules
 * flash, which changes the alpha and then schedules itself again every 0.1 seconds.
 */
using UnityEngine;

public class ARPGFlash : MonoBehaviour 
{
    private int flashCount;
    private UISprite guiSprite;
    private float alpha;
    private float inverte=1;
    // Use this for initialization
	void Start () 
    {
        flashCount=0;

        guiSprite = gameObject.GetComponent<UISprite>();

        //设置alpha值
        alpha = 0;
        inverte = 0.4f;

        guiSprite.color = new Color(guiSprite.color.r, guiSprite.color.g, guiSprite.color.b, alpha);
        Invoke("flash", 0.1f);
	}


	// Update is called once per frame
	void Update () 
    {
	
	}

    void flash()
    {
        // Alpha rises 0.4 per tick from 0 up to about 1.2, then falls 0.2 per tick down to about
        // -1, then rises again, while the red, green and blue channels stay unchanged.
        alpha += 1.0f * inverte;
        if (alpha >= 1.2f)
            inverte = -0.2f;
        if (alpha <= -1f)
            inverte = 0.4f;
        guiSprite.color = new Color(guiSprite.color.r, guiSprite.color.g, guiSprite.color.b, alpha);
        Invoke("flash", 0.1f);
    }
}
