/*
 * Alternates the target sprite between two names every half second; Swap reschedules itself with
 * Invoke, and the first swap runs 0.5 s after Start.
 */
using UnityEngine;
using DataCentral;

public class PubButtonFream : MonoBehaviour
{

    public UIImageButton pubIcon;
    private float time = 0.5f;

    void Start()
    {
         Invoke("Swap", time);
    }

    void Update()
    {
    }

    void Swap()
    {
        pubIcon.target.spriteName = pubIcon.target.spriteName == "bar_botton_a" ? "bar_botton_b" : "bar_botton_a"; // 切换图片
        Invoke("Swap", time);
    }
}
