/*
 * Binds a group of checkboxes to an integer preference. On enable, the toggle at the stored index
 * is checked. Each frame, any checked toggle other than the current index is saved and becomes
 * current.
 */
using UnityEngine;

public class GamePrefRadioCheckBox : IgnoreTimeScale
{
    public UICheckbox[] toggles;
    public GamePref pref;
    private int _curState;

    private void OnChecked(int aState)
    {
        MngrPref.Instance.SetInPref(this.pref, aState);
    }

    private void OnEnable()
    {
        this._curState = MngrPref.Instance.GetInPref(this.pref);
        // The stored value must be a valid index into toggles.
        this.toggles[this._curState].isChecked = true;
    }

    private void Start()
    {
    }

    private void Update()
    {
        for (int i = 0; i < this.toggles.Length; i++)
        {
            if (this.toggles[i].isChecked && (i != this._curState))
            {
                this.OnChecked(i);
                this._curState = i;
            }
        }
    }
}
