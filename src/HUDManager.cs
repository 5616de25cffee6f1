/*
 * Shows or hides HUD parts through NGUITools: one overload switches every child of this object,
 * and the other switches a single given object and skips null.
 */
using UnityEngine;
using DataCentral;

public class HUDManager : MonoBehaviour {

    public GameObject HUD;
    public bool Visibility = true;

    // Use this for initialization
    void Start () 
    {

    }
	
    // Update is called once per frame
    void Update ()
    {
    
    }

    void SetVisibility_HUD(bool visibility)
    {
        GameObject HudContainer = gameObject;
        NGUITools.SetActiveChildren(HudContainer, visibility);

    }

    void SetVisibility_HUD(GameObject gameObject, bool visibility)
    {
        if (gameObject == null)
            return;

        NGUITools.SetActive(gameObject, visibility);
    }

}
