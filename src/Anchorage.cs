/*
 * Each frame, places this UI object over a 3D anchor by projecting the anchor to screen pixels and
 * shifting the origin to screen center, 100 pixels higher.
 */
using UnityEngine;

public class Anchorage : MonoBehaviour {

    public GameObject anchorObject;

    public Camera gameCam; 
	void OnEnable () {

	}

	void Start () {
      
	}

    void Update()
    {
            Vector3 pos = gameCam.WorldToScreenPoint(anchorObject.transform.position);
            pos.x -= Screen.width * 0.5f;
            // On an 800x480 screen, an anchor at pixel (500, 300) becomes local (100, 160).
            pos.y -= Screen.height * 0.5f - 100;

            this.gameObject.transform.localPosition = new Vector3(pos.x, pos.y, gameObject.transform.localPosition.z);
    }
}
