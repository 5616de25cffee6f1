/*
 * On start, hides the meet, diamonds and diamond-icon objects and shows meetLabel, skipping any
 * reference left unassigned.
 */
using UnityEngine;
using DataCentral;

public class PubChanceManage : MonoBehaviour
{

    public UILabel meet;
    public UILabel diamonds;
    public UISprite diamondIcon;
    public UILabel meetLabel;

    void Start()
    {
        if (meet != null)
        {
            meet.gameObject.SetActive(false);
        }
        if (diamonds != null)
        {
            diamonds.gameObject.SetActive(false);
        }
        if (diamondIcon != null)
        {
            diamondIcon.gameObject.SetActive(false);
        }
        if (meetLabel != null)
        {
            meetLabel.gameObject.SetActive(true);
        }
    }

    void Update()
    {
    }
}
