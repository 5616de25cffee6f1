// Stand-in for the Unity player's loop: the host steps the game one frame at a time with
// PlayerLoop.Step(deltaTime). Each frame runs, as Unity does: pending Starts, FixedUpdate (once a
// frame here) and Update, due Invokes,
// coroutines, LateUpdate, then the destroys and any level load that is due.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        /// <summary>Advances the game by one frame of the given length in seconds.</summary>
        public static void Step(float deltaTime) => Scene.Step(deltaTime);

        /// <summary>Empties the scene and restarts the clock, as a fresh start of the player.</summary>
        public static void Reset() => Scene.Reset();

        /// <summary>Exceptions thrown by the game's messages; Unity logs them and goes on, and so does this.</summary>
        public static List<Exception> Exceptions => Scene.exceptions;
    }

    internal static class Scene
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(Object obj, float at)> destroyQueue = new List<(Object, float)>();
        internal static readonly List<Exception> exceptions = new List<Exception>();
        internal static AsyncOperation pendingLoad;

        internal sealed class Invocation { public string method; public float at; public float repeat; }
        internal sealed class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public Func<bool> ready = () => true;
            public readonly Coroutine handle = new Coroutine();
        }

        internal static void Reset()
        {
            // The old scene's objects are destroyed as a level change does (OnDisable, OnDestroy; references the
            // game keeps to them compare == null), and so are the assets the host placed with Resources.Place.
            foreach (GameObject g in objects.ToArray())
                if (g.transform.parent == null) DestroyNow(g);
            Resources.ClearPlaced();
            objects.Clear(); destroyQueue.Clear(); exceptions.Clear(); pendingLoad = null;
            Time.Reset();
            Input.Reset();
            Application.loadedLevelName = string.Empty;
        }

        static IEnumerable<MonoBehaviour> Live() =>
            objects.ToArray().Where(g => g.activeInHierarchy).SelectMany(g => g.components.ToArray()).OfType<MonoBehaviour>();

        internal static void Step(float deltaTime)
        {
            Time.Advance(deltaTime);
            foreach (MonoBehaviour m in Live().ToArray())
                if (!m.started && m.isActiveAndEnabled) { m.started = true; Call(m, "Start", null); }
            foreach (MonoBehaviour m in Live().ToArray())
                if (m.started && m.isActiveAndEnabled) { Call(m, "FixedUpdate", null); Call(m, "Update", null); }
            foreach (NavMeshAgent a in Object.FindObjectsOfType(typeof(NavMeshAgent))) if (a.enabled) a.Move();
            foreach (MonoBehaviour m in Live().ToArray())
                foreach (Invocation i in m.invocations.ToArray())
                {
                    if (!m || !m.gameObject.activeInHierarchy || Time.time < i.at || !m.invocations.Contains(i)) continue;
                    if (i.repeat < 0) m.invocations.Remove(i); else i.at += Math.Max(i.repeat, Time.deltaTime);
                    Call(m, i.method, null);
                }
            foreach (MonoBehaviour m in Live().ToArray())
                foreach (Routine r in m.routines.ToArray())
                    if (m.routines.Contains(r) && r.ready()) Advance(r);
            foreach (MonoBehaviour m in Live().ToArray())
                if (m.started && m.isActiveAndEnabled) Call(m, "LateUpdate", null);
            foreach (var d in destroyQueue.ToArray())
                if (Time.time >= d.at) { destroyQueue.Remove(d); DestroyNow(d.obj); }
            if (pendingLoad != null) pendingLoad.Tick();
        }

        internal static void Advance(Routine r)
        {
            try
            {
                if (!r.body.MoveNext()) { Finish(r); return; }
            }
            catch (Exception e) { Report(e); Finish(r); return; }
            object y = r.body.Current;
            int frame = Time.frameCount;
            switch (y)
            {
                case WaitForSeconds w: float at = Time.time + w.seconds; r.ready = () => Time.time >= at; break;
                case Coroutine c: r.ready = () => c.done; break;
                case AsyncOperation op: r.ready = () => op.isDone; break;
                case CustomYieldInstruction cy: r.ready = () => !cy.keepWaiting; break;
                case IEnumerator nested: Coroutine inner = r.owner.StartCoroutine(nested); r.ready = () => inner.done; break;
                // Anything else, null included, resumes on the next frame's coroutine pass.
                // WaitForEndOfFrame and WaitForFixedUpdate land here too, so they wait a whole
                // frame instead of resuming at the end of the same frame or after the next
                // FixedUpdate as in Unity.
                default: r.ready = () => Time.frameCount > frame; break;
            }
        }

        static void Finish(Routine r) { r.handle.done = true; r.owner.routines.Remove(r); }

        internal static void Report(Exception e)
        {
            if (e is TargetInvocationException t && t.InnerException != null) e = t.InnerException;
            exceptions.Add(e);
            // Exceptions go to the standard error stream, while Unity sends them to its console
            // through Debug.LogException.
            Console.Error.WriteLine(e);
        }

        static MethodInfo Find(Type type, string name, object value)
        {
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                MethodInfo[] ms = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(m => m.Name == name && m.GetParameters().Length <= 1).ToArray();
                MethodInfo best = ms.FirstOrDefault(m => m.GetParameters().Length == (value == null ? 0 : 1)
                    && (value == null || m.GetParameters()[0].ParameterType.IsInstanceOfType(value)))
                    ?? ms.FirstOrDefault();
                if (best != null) return best;
            }
            return null;
        }

        /// <summary>Calls a message by name; a message that returns IEnumerator runs as a coroutine.</summary>
        internal static object Call(MonoBehaviour m, string name, object value, bool asRoutine = true)
        {
            MethodInfo method = Find(m.GetType(), name, value);
            if (method == null) return null;
            ParameterInfo[] ps = method.GetParameters();
            object[] args = ps.Length == 0 ? null
                : new[] { value ?? (ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null) };
            try
            {
                object result = method.Invoke(m, args);
                if (asRoutine && result is IEnumerator e) { m.StartCoroutine(e); return null; }
                return result;
            }
            catch (Exception e) { Report(e); return null; }
        }

        internal static void Wake(Component c)
        {
            if (c is MonoBehaviour m && !m.awoken)
            {
                m.awoken = true;
                Call(m, "Awake", null);
                if (m.isActiveAndEnabled) Call(m, "OnEnable", null);
            }
        }

        internal static List<Behaviour> ActiveBehaviours(GameObject go) =>
            go.transform.SelfAndDescendants(true).SelectMany(t => t.gameObject.components).OfType<Behaviour>()
                .Where(b => b.isActiveAndEnabled).ToList();

        internal static void ChangedActivity(GameObject go, List<Behaviour> before)
        {
            foreach (Transform t in go.transform.SelfAndDescendants(false).ToArray())
                foreach (MonoBehaviour m in t.gameObject.components.OfType<MonoBehaviour>().ToArray())
                    if (!m.awoken) Wake(m);
                    else if (m.isActiveAndEnabled && !before.Contains(m)) Call(m, "OnEnable", null);
            foreach (Behaviour b in before)
                if (!b.isActiveAndEnabled && b is MonoBehaviour m)
                {
                    if (!m.gameObject.activeInHierarchy) m.routines.Clear();
                    Call(m, "OnDisable", null);
                }
        }

        internal static void DestroyNow(Object obj)
        {
            if (!obj) return;
            if (obj is GameObject g)
            {
                foreach (Transform c in g.transform.children.ToArray()) DestroyNow(c.gameObject);
                foreach (Component c in g.components.ToArray()) DestroyNow(c);
                g.destroyed = true;
                g.transform.parent?.children.Remove(g.transform);
                objects.Remove(g);
            }
            else if (obj is Component c)
            {
                if (c is MonoBehaviour m)
                {
                    if (m.isActiveAndEnabled) Call(m, "OnDisable", null);
                    if (m.awoken) Call(m, "OnDestroy", null);
                    m.routines.Clear(); m.invocations.Clear();
                }
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
            else obj.destroyed = true;
        }

        /// <summary>Copies an object and its hierarchy; references inside the copied hierarchy point at the copies.</summary>
        internal static Object Clone(Object original)
        {
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            // Anything that is neither a GameObject nor a Component, such as a Material, comes
            // back as the very same object, whereas Unity's Instantiate returns a new copy.
            if (source == null) return original;
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject copy = CloneTree(source, null, map);
            copy.name = source.name + "(Clone)";
            foreach (var pair in map.ToArray())
                if (pair.Value is Component c && !(c is Transform)) Remap(c, map);
            foreach (Transform t in copy.transform.SelfAndDescendants(false).ToArray())
                foreach (Component c in t.gameObject.components.ToArray()) Wake(c);
            return original is GameObject ? copy : (Object)map[original];
        }

        static GameObject CloneTree(GameObject source, Transform parent, Dictionary<object, object> map)
        {
            var g = new GameObject(source.name) { tag = source.tag, layer = source.layer };
            g.SetActiveSilently(source.activeSelf);
            map[source] = g; map[source.transform] = g.transform;
            g.transform.SetParentSilently(parent);
            g.transform.localPosition = source.transform.localPosition;
            g.transform.localRotation = source.transform.localRotation;
            g.transform.localScale = source.transform.localScale;
            foreach (Component c in source.components)
            {
                if (c is Transform) continue;
                // MemberwiseClone copies every field, private unserialized ones included, and
                // Remap then rewrites them all; Unity copies only serialized fields and leaves the
                // rest at the values a new instance of the class gets.
                var nc = (Component)c.ShallowCopy();
                nc.destroyed = false;
                if (nc is MonoBehaviour m) { m.awoken = false; m.started = false; m.routines.Clear(); m.invocations.Clear(); }
                nc.gameObject = g;
                g.components.Add(nc);
                map[c] = nc;
            }
            foreach (Transform child in source.transform.children) CloneTree(child.gameObject, g.transform, map);
            return g;
        }

        static void Remap(Component c, Dictionary<object, object> map)
        {
            for (Type t = c.GetType(); t != null && t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.FieldType.IsValueType) continue;
                    object v = f.GetValue(c);
                    if (v != null && map.TryGetValue(v, out object nv)) f.SetValue(c, nv);
                    else if (v is IList list && !(v is Array) && f.FieldType.IsGenericType)
                    {
                        var copy = (IList)Activator.CreateInstance(v.GetType());
                        foreach (object e in list) copy.Add(e != null && map.TryGetValue(e, out object ne) ? ne : e);
                        f.SetValue(c, copy);
                    }
                    else if (v is Array a && !f.FieldType.GetElementType().IsValueType)
                    {
                        var copy = (Array)a.Clone();
                        for (int i = 0; i < copy.Length; i++)
                            if (copy.GetValue(i) is object e && map.TryGetValue(e, out object ne)) copy.SetValue(ne, i);
                        f.SetValue(c, copy);
                    }
                }
        }
    }

    public partial class Object
    {
        internal object ShallowCopy() => MemberwiseClone();
    }

    public partial class GameObject
    {
        internal void SetActiveSilently(bool value) => activeSelfValue = value;
    }

    public partial class Transform
    {
        internal void SetParentSilently(Transform value)
        {
            parentValue?.children.Remove(this);
            parentValue = value;
            value?.children.Add(this);
        }
    }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public void Reset() { }
    }

    public class AsyncOperation : YieldInstruction
    {
        internal string level;
        internal int frames;
        public bool isDone { get; private set; }
        public float progress { get; private set; }
        public bool allowSceneActivation { get; set; } = true;
        public int priority { get; set; }

        /// <summary>
        /// Loading always takes a fixed count of frames: with 10, the load activates on the
        /// eleventh Tick once allowSceneActivation is true, whereas in Unity the time depends on
        /// the scene being loaded.
        /// </summary>
        internal const int FramesToLoad = 10;
        internal void MarkDone() { progress = 1f; isDone = true; }

        internal void Tick()
        {
            frames++;
            // Progress climbs to 1 even while allowSceneActivation is false, whereas Unity holds
            // it at 0.9 until activation is allowed.
            progress = Math.Min(1f, frames / (float)FramesToLoad);
            if (frames <= FramesToLoad || !allowSceneActivation) return;
            Scene.pendingLoad = null;
            foreach (GameObject g in Scene.objects.ToArray())
                if (g.transform.parent == null && !g.persistent) Scene.DestroyNow(g);
            Application.FinishLoad(level);
            progress = 1f;
            isDone = true;
            foreach (GameObject g in Scene.objects.ToArray())
                if (g.activeInHierarchy)
                    foreach (MonoBehaviour m in g.components.OfType<MonoBehaviour>().ToArray())
                        Scene.Call(m, "OnLevelWasLoaded", Application.loadedLevel);
        }
    }
}
