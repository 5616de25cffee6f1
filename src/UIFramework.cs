/*
 * Declares shared UI types: a status message pairing a Transform with item types, generic and
 * frame delegates, and enums for frame operations, frame kinds and parameter types.
 */
using UnityEngine;

public struct StatusItemMessage
{
    public Transform Target;

    public DataCentral.ItemType[] Items;
}

public delegate void Callback<T>(T arg);

public delegate void FrameFinishedHandler();

/// <summary>
/// 关闭界面操作.当前界面 添加新界面 压入新界面 替换当前界面
/// </summary>
public enum FrameOperation
{
    Pop, Add, Push, Replace
}

/// <summary>
/// 界面类型
/// </summary>
public enum FrameType
{
    Start,
    Back,
    Game,
    BackPause
}

public enum ParamType
{
    None,
    String,
    Single,
    Int,
    Bool
}

public delegate void FrameTurnEvent(UIFrame frame);
