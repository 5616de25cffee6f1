/*
 * On OnClick, destroys the game object of FrameIndexer.Instance.misGun.
 */
using UnityEngine;

public class alvozo001 : MonoBehaviour {

    void OnClick()
    {
        Destroy(FrameIndexer.Instance.misGun.gameObject);
    }
}
