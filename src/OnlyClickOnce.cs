/*
 * Disables this object's BoxCollider on click so it takes no further clicks, and re-enables it
 * each time the object is enabled.
 */
using DataCentral;
using UnityEngine;

public class OnlyClickOnce : MonoBehaviour
{
    private BoxCollider SelfUI;


    void OnEnable()
    {

        ButtonSetActive(true);


    }

    public void OnClick()
    {

        ButtonSetActive(false);


    }

    void ButtonSetActive(bool enabled)
    {

        GetComponent<BoxCollider>().enabled = enabled;

    }

}
