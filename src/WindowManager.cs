/*
 * Swaps a modal backdrop in for the main UI when a first-level window opens and back when it
 * closes, toggling each one only if its state differs; second-level handlers do nothing.
 */
using UnityEngine;

public class WindowManager : MonoBehaviour
{

    public GameObject Modal;
    public GameObject ui;
    void Start()
    {

    }

    void Update()
    {

    }

    void OnLevelOneWindowOpen()
    {
        if (!Modal.activeSelf)
            Modal.SetActive(true);
        if (ui.activeSelf)
            ui.SetActive(false);
    }

    void OnLevelOneWindowClosed()
    {
        if (Modal.activeSelf)
            Modal.SetActive(false);
        if (!ui.activeSelf)
            ui.SetActive(true);
    }

    void OnLevelTwoWindowOpen()
    {

    }

    void OnLevelTwoWindowClosed()
    {

    }
}
