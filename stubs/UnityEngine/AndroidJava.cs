// Stand-in for Unity's Android Java bridge (AndroidJavaObject, AndroidJavaClass; AndroidJNI is in Misc.cs).
// The activity (UnityPlayer.currentActivity) answers each Java method by name with a plain value (getChannel
// from the GAME_CHANNEL setting, default "default") and records every call in AndroidActivity.Calls. Every pay
// request (PaySdk) answers unpaid at once, by UnitySendMessage("Iap", "PayResult_Android", "{\"result\":0}");
// only a test's own call to AndroidActivity.AnswerNextPayPaid() makes the next one answer paid.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>The phone's Java side: the activity that the game's Java calls reach.</summary>
    public static class AndroidActivity
    {
        /// <summary>One Java call: the class (or "currentActivity"), the method and its arguments.</summary>
        public sealed class JavaCall
        {
            public string ClassName { get; }
            public string Method { get; }
            public object[] Args { get; }
            public JavaCall(string className, string method, object[] args)
            {
                ClassName = className;
                Method = method;
                Args = args ?? new object[0];
            }
            public override string ToString() => ClassName + "." + Method + "(" + string.Join(", ", Args.Select(a => a is AndroidJavaObject o ? o.ClassName : a)) + ")";
        }

        public const string ActivityName = "currentActivity";
        public const string PayReceiver = "Iap";
        public const string PayResultMethod = "PayResult_Android";

        /// <summary>Every Java call the game made, in order.</summary>
        public static readonly List<JavaCall> Calls = new List<JavaCall>();

        static bool nextPayPaid;

        /// <summary>The channel name the activity reports, from the GAME_CHANNEL setting.</summary>
        public static string Channel
        {
            get
            {
                string value = Environment.GetEnvironmentVariable("GAME_CHANNEL");
                return string.IsNullOrEmpty(value) ? "default" : value;
            }
        }

        /// <summary>For tests only: the next pay request answers paid ({"result":1}); later ones answer unpaid again.</summary>
        public static void AnswerNextPayPaid() => nextPayPaid = true;

        /// <summary>Forgets the recorded calls and any pending paid answer.</summary>
        public static void Reset()
        {
            Calls.Clear();
            nextPayPaid = false;
        }

        /// <summary>UnityPlayer.UnitySendMessage: calls the method on the named active object, as the Java side does.</summary>
        public static void UnitySendMessage(string objectName, string methodName, string message)
        {
            GameObject target = GameObject.Find(objectName);
            if (target != null) target.SendMessage(methodName, message, SendMessageOptions.DontRequireReceiver);
        }

        internal static object Answer(string className, string method, object[] args)
        {
            Calls.Add(new JavaCall(className, method, args));
            if (className != ActivityName) return null;
            switch (method)
            {
                case "getChannel": return Channel;
                case "getVersionName": return "1.0";
                case "getChinaTencentInfo": return string.Empty;
                case "GetIsMUCH": return false;
                case "isMusicEnabled": return true;
                case "PaySdk":
                    bool paid = nextPayPaid;
                    nextPayPaid = false;
                    UnitySendMessage(PayReceiver, PayResultMethod, paid ? "{\"result\":1}" : "{\"result\":0}");
                    return null;
                default: return null;
            }
        }

        internal static T Convert<T>(object value)
        {
            if (value is T t) return t;
            if (value == null) return default(T);
            try { return (T)System.Convert.ChangeType(value, typeof(T)); }
            catch (InvalidCastException) { return default(T); }
        }
    }

    public class AndroidJavaObject : IDisposable
    {
        internal readonly string ClassName;

        public AndroidJavaObject(string className, params object[] args)
        {
            ClassName = className;
        }

        public void Dispose() { }

        public void Call(string methodName, params object[] args) => AndroidActivity.Answer(ClassName, methodName, args);
        public ReturnType Call<ReturnType>(string methodName, params object[] args) =>
            AndroidActivity.Convert<ReturnType>(AndroidActivity.Answer(ClassName, methodName, args));
        public void CallStatic(string methodName, params object[] args) => AndroidActivity.Answer(ClassName, methodName, args);
        public ReturnType CallStatic<ReturnType>(string methodName, params object[] args) =>
            AndroidActivity.Convert<ReturnType>(AndroidActivity.Answer(ClassName, methodName, args));

        public FieldType GetStatic<FieldType>(string fieldName)
        {
            if (ClassName == "com.unity3d.player.UnityPlayer" && fieldName == AndroidActivity.ActivityName
                && typeof(FieldType) == typeof(AndroidJavaObject))
                return (FieldType)(object)new AndroidJavaObject(AndroidActivity.ActivityName);
            return default(FieldType);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
