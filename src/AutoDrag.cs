/*
 * Scrolls a draggable panel upward by a fixed step every frame while both autoScroll and the
 * panel's enabled state allow it. It hooks into the panel's MngrPanel enable and disable callbacks
 * to start scrolling again or to stop and reset it.
 */
using UnityEngine;

public class AutoDrag : MonoBehaviour
{

    public bool autoScroll;
    private UIDraggablePanel scrollPanel;
    private float restrictTimer;
    private Vector3 moveVector = new Vector3(0, 1, 0);
    private bool autoScrollFlag = true;

    // Use this for initialization
    void Start()
    {
    }

    void LateUpdate()
    {
        if (!autoScrollFlag || !autoScroll)
            return;

        // Skips moving while the panel is being pulled back inside its bounds.
        if (scrollPanel.RestrictWithinBounds(true))
        {
            return;
        }

        restrictTimer = Mathf.Clamp01(restrictTimer + Time.deltaTime);
        // Moves one unit per frame, so the scroll speed depends on frame rate.
        scrollPanel.MoveRelative(moveVector);

    }

    void OnEnable()
    {
        scrollPanel = base.GetComponent<UIDraggablePanel>();
        if (scrollPanel==null)
        {
            QualityManager.CFDebugError("AutoDrag: Can not find Draggable Panel");
        }   
        scrollPanel.gameObject.GetComponent<MngrPanel>().EnableHandler = OnPanelEnable;
        scrollPanel.gameObject.GetComponent<MngrPanel>().DisableHandler = OnPanelDisable;
    }

    void OnPanelEnable()
    {
        QualityManager.CFDebug("Enabled");
        autoScrollFlag = true;
    }

    void OnPanelDisable()
    {
        QualityManager.CFDebug("Disable");
        // Snaps the panel back to its start before scrolling stops.
        scrollPanel.ResetPosition();
        autoScrollFlag = false;
    }

}
