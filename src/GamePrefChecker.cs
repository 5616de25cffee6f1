/*
 * Binds a checkbox to a boolean preference. On enable, it loads the stored value into the checkbox
 * and subscribes, so later toggles write the new state back through MngrPref.
 */
using UnityEngine;

public class GamePrefChecker : MonoBehaviour
{
    public GamePref pref;
    private UICheckbox _box;

    private void HandleCheckBox(bool aChecked)
    {
        MngrPref.Instance.SetBoolPref(this.pref, aChecked);
    }

    private void OnEnable()
    {
        this._box = base.gameObject.GetComponent<UICheckbox>();
        this._box.isChecked = MngrPref.Instance.GetBoolPref(this.pref);
        this._box.onStateChange += new UICheckbox.OnStateChange(this.HandleCheckBox);
    }

    private void Update()
    {
    }
}
