/*
 * A help panel that fills its labels from numbered localization keys and destroys its own
 * GameObject when back is clicked or Escape is released.
 */
using UnityEngine;
using DataCentral;


public class PubHelpManage : MonoBehaviour
{

    public GameObject back;

    public UILabel[] labels;
    public UISprite[] sprites;

    void Start()
    {
        UIEventListener.Get(back).onClick = closeUI;
        for (byte i = 0; i < labels.Length; i++)
        {
            // Key numbers start at 2, so labels[0] gets lblSMSInfoAboutP6C2 and labels[1] gets
            // lblSMSInfoAboutP6C3.
            labels[i].text = Localization.instance.Get("lblSMSInfoAboutP6C" + (i + 2));
        }
    }

    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            Destroy(this.gameObject);
        }
    }

    void closeUI(GameObject button)
    {
        Destroy(this.gameObject);
    }
}
