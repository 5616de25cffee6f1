/*
 * Publishes two parameterless events, one for continuing after a win and one for retrying after a
 * loss. Each private handler raises its event only when someone has subscribed.
 */
using UnityEngine;

/// <summary>
/// 结算界面。
/// 监听事件。
/// </summary>
public class Settlement : MonoBehaviour {

	/// <summary>
	/// 定义一个事件
	/// </summary>
    public delegate void EventHandler();   
    public event EventHandler WinContinueClick;
    public event EventHandler LoseAgainClick;

	/// <summary>
	/// 触发事件{Invoke(调用)}
	/// </summary>
    private void OnContinueClick()
    {
        if( WinContinueClick != null )
        {
            WinContinueClick();
        }
    }

    private void OnAgainClick()
    {
        if (LoseAgainClick != null)
        {
            LoseAgainClick();
        }
    }
}
