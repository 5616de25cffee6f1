using System;
using UnityEngine;


public static class QualityManager 
{
    public static bool isShowToast=false;
    public static bool enableExchange=false;
    public enum Quality 
    {
        Lowest = 100,
        Poor = 190,
        Low = 200,
        Medium = 210,
        High = 300,
        Highest = 500,
    }
    
    private static Quality mCurrentQuality =  Quality.Highest;

    public static void SetQuality ()
    {
        AutoDetectQuality ();
        ApplyAndSetQuality ();
    }

    static void AutoDetectQuality ()
    {
        mCurrentQuality =   Quality.High;
    }

    static void ApplyAndSetQuality ()
    {
    }

    public static Quality GetCurrentQuality ()
    {
        return mCurrentQuality;
    }

    public static void CFDebug(object message) 
    {
#if UNITY_EDITOR
        UnityEngine.Debug.Log(message);        
#endif
    }

    public static void CFDebugError(object message)
    {
#if UNITY_EDITOR
        UnityEngine.Debug.LogError(message);
#endif
    }
    public static void CFDebugWarnning(object message)
    {
#if UNITY_EDITOR
        UnityEngine.Debug.LogWarning(message);
#endif
    }
    public static void CFDebugWarnning(object message, UnityEngine.Object context)
    {
#if UNITY_EDITOR
        UnityEngine.Debug.LogWarning(message, context);
#endif
    }

    public static bool IsEditor()
    {
        if (Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.WindowsEditor)
        {
            return true;
        }

        return false;
    }
}
