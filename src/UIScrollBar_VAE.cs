using UnityEngine;

/// <summary>
/// The HUD's gun ammo bar: a scroll bar whose value mScroll (0 empty to 1 full) HUDController sets
/// from the gun's bullets over its capacity.
/// </summary>
public class UIScrollBar_VAE : MonoBehaviour
{
    public float mScroll;
}
