/*
 * Steps a sprite through frames named btn04_eff_1, _2 and so on every 0.1 seconds, and destroys
 * its object once the count passes 3.
 */
using UnityEngine;

public class HUDButtonFlash : MonoBehaviour 
{
    private int flashCount;
    public UISprite sprite;

    void Start() {

        flashCount = 0;
        Invoke("flash", 0.1f);
    }

    void Update() {

    }

    void flash()
    {
        flashCount++;
        if (flashCount > 3)
            Object.Destroy(gameObject);
        sprite.spriteName = "btn04_eff_"+flashCount;
        Invoke("flash", 0.1f);
    }
}
