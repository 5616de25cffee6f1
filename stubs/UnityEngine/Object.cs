// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component, Transform,
// Behaviour, MonoBehaviour). Plain: a scene is the list of live GameObjects; messages are called by
// name through reflection, as Unity does. No rendering, no physics. Classes are partial so that the
// stand-in's other files add the members their callers need.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public partial class Object
    {
        internal bool destroyed;
        internal bool persistent;
        public virtual string name { get; set; }

        public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
        public static bool operator ==(Object a, Object b)
        {
            bool an = !a, bn = !b;
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => o is Object other ? this == other : o == null && !this;
        public override int GetHashCode() => base.GetHashCode();
        public override string ToString() => name;
        /// <summary>
        /// Gives the object's runtime hash code, which .NET does not promise to be unique, whereas
        /// Unity gives every live object its own instance ID.
        /// </summary>
        public int GetInstanceID() => base.GetHashCode();

        public static void Destroy(Object obj) => Destroy(obj, 0f);
        public static void Destroy(Object obj, float t)
        {
            if (!obj) return;
            Scene.destroyQueue.Add((obj, Time.time + t));
        }
        public static void DestroyImmediate(Object obj) => Scene.DestroyNow(obj);
        public static void DontDestroyOnLoad(Object obj)
        {
            if (obj is Component c) obj = c.gameObject;
            if (obj is GameObject go) go.transform.root.gameObject.persistent = true;
        }

        public static Object Instantiate(Object original) => Scene.Clone(original);
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            Object copy = Scene.Clone(original);
            Transform t = copy is GameObject g ? g.transform : (copy as Component)?.transform;
            if (t != null) { t.position = position; t.rotation = rotation; }
            return copy;
        }
        public static T Instantiate<T>(T original) where T : Object => (T)Instantiate((Object)original);

        public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));
        public static Object FindObjectOfType(Type type) => FindObjectsOfType(type).FirstOrDefault();
        /// <summary>
        /// Only components are searched, so asking for typeof(GameObject) gives an empty array in
        /// this stub, whereas Unity returns every active GameObject.
        /// </summary>
        public static Object[] FindObjectsOfType(Type type) =>
            Scene.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components)
                .Where(c => type.IsInstanceOfType(c)).Cast<Object>().ToArray();
    }

    public partial class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool isAsset;
        bool activeSelfValue = true;
        public Transform transform { get; }
        public string tag { get; set; } = "Untagged";
        public int layer { get; set; }

        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.gameObject = this;
            components.Add(transform);
            Scene.objects.Add(this);
        }
        public GameObject(string name, params Type[] components) : this(name)
        {
            foreach (Type t in components) AddComponent(t);
        }

        public GameObject gameObject => this;
        public bool activeSelf => activeSelfValue;
        public bool activeInHierarchy => !destroyed && !isAsset && activeSelfValue
            && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public bool active { get => activeInHierarchy; set => SetActive(value); }

        public void SetActive(bool value)
        {
            if (value == activeSelfValue) return;
            List<Behaviour> before = Scene.ActiveBehaviours(this);
            activeSelfValue = value;
            Scene.ChangedActivity(this, before);
        }

        public Component AddComponent(Type type)
        {
            // Components named by RequireComponent are not added here, because that attribute
            // drops its type in this stub; Unity adds the required components too.
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            if (activeInHierarchy) Scene.Wake(c);
            return c;
        }
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component GetComponent(Type type) => components.FirstOrDefault(c => c && type.IsInstanceOfType(c));
        public Component GetComponent(string type) => components.FirstOrDefault(c => c && c.GetType().Name == type);
        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        public Component[] GetComponents(Type type) => components.Where(c => c && type.IsInstanceOfType(c)).ToArray();
        public T[] GetComponents<T>() => components.Where(c => c && c is T).Cast<T>().ToArray();
        public Component GetComponentInChildren(Type type) => transform.GetComponentInChildren(type);
        public T GetComponentInChildren<T>() => transform.GetComponentInChildren<T>();
        public Component[] GetComponentsInChildren(Type type) => transform.GetComponentsInChildren(type);
        public Component[] GetComponentsInChildren(Type type, bool includeInactive) => transform.GetComponentsInChildren(type, includeInactive);
        public T[] GetComponentsInChildren<T>() => transform.GetComponentsInChildren<T>();
        public T[] GetComponentsInChildren<T>(bool includeInactive) => transform.GetComponentsInChildren<T>(includeInactive);

        public void SendMessage(string methodName) => SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
        public void SendMessage(string methodName, object value) => SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
        public void SendMessage(string methodName, SendMessageOptions options) => SendMessage(methodName, null, options);
        /// <summary>
        /// The options argument is ignored, so a message that no component answers passes silently
        /// here, while Unity logs an error for RequireReceiver.
        /// </summary>
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour m && m.gameObject.activeInHierarchy) Scene.Call(m, methodName, value);
        }
        public void SendMessageUpwards(string methodName) => SendMessageUpwards(methodName, null);
        public void SendMessageUpwards(string methodName, object value) => SendMessageUpwards(methodName, value, SendMessageOptions.RequireReceiver);
        public void SendMessageUpwards(string methodName, object value, SendMessageOptions options)
        {
            for (Transform t = transform; t != null; t = t.parent) t.gameObject.SendMessage(methodName, value, options);
        }
        public void BroadcastMessage(string methodName) => BroadcastMessage(methodName, null);
        public void BroadcastMessage(string methodName, object value) => BroadcastMessage(methodName, value, SendMessageOptions.RequireReceiver);
        public void BroadcastMessage(string methodName, SendMessageOptions options) => BroadcastMessage(methodName, null, options);
        public void BroadcastMessage(string methodName, object value, SendMessageOptions options)
        {
            if (!activeInHierarchy) return;
            SendMessage(methodName, value, options);
            foreach (Transform child in transform.children.ToArray()) child.gameObject.BroadcastMessage(methodName, value, options);
        }

        /// <summary>
        /// This is a plain string comparison, so a tag that is not defined gives false here,
        /// whereas Unity raises an error for a tag the project does not define.
        /// </summary>
        public bool CompareTag(string value) => tag == value;

        /// <summary>Finds an active object by name, or by a path of names from a root ("UI/Panel/Button").</summary>
        public static GameObject Find(string name)
        {
            string[] path = name.Trim('/').Split('/');
            foreach (GameObject g in Scene.objects.ToArray())
            {
                if (!g.activeInHierarchy || g.name != path[path.Length - 1]) continue;
                Transform t = g.transform;
                int i = path.Length - 1;
                while (i > 0 && t.parent != null && t.parent.name == path[i - 1]) { t = t.parent; i--; }
                if (i == 0 && (!name.StartsWith("/") || t.parent == null)) return g;
            }
            return null;
        }
        public static GameObject FindWithTag(string tag) => FindGameObjectWithTag(tag);
        public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            Scene.objects.Where(g => g.activeInHierarchy && g.tag == tag).ToArray();
    }

    public partial class Component : Object
    {
        GameObject owner;
        public GameObject gameObject
        {
            get => owner;
            internal set { owner = value; name = value.name; }
        }
        /// <summary>As Unity: a component's name is its GameObject's name.</summary>
        public override string name { get => owner != null ? owner.name : base.name; set { if (owner != null) owner.name = value; else base.name = value; } }
        public Transform transform => owner.transform;
        public string tag { get => owner.tag; set => owner.tag = value; }

        public Component GetComponent(Type type) => owner.GetComponent(type);
        public T GetComponent<T>() => owner.GetComponent<T>();
        public Component GetComponent(string type) => owner.GetComponent(type);
        public Component[] GetComponents(Type type) => owner.GetComponents(type);
        public T[] GetComponents<T>() => owner.GetComponents<T>();
        public Component GetComponentInChildren(Type type) => owner.GetComponentInChildren(type);
        public T GetComponentInChildren<T>() => owner.GetComponentInChildren<T>();
        public Component[] GetComponentsInChildren(Type type) => owner.GetComponentsInChildren(type);
        public Component[] GetComponentsInChildren(Type type, bool includeInactive) => owner.GetComponentsInChildren(type, includeInactive);
        public T[] GetComponentsInChildren<T>() => owner.GetComponentsInChildren<T>();
        public T[] GetComponentsInChildren<T>(bool includeInactive) => owner.GetComponentsInChildren<T>(includeInactive);
        public bool CompareTag(string value) => owner.tag == value;

        public void SendMessage(string methodName) => owner.SendMessage(methodName);
        public void SendMessage(string methodName, object value) => owner.SendMessage(methodName, value);
        public void SendMessage(string methodName, object value, SendMessageOptions options) => owner.SendMessage(methodName, value, options);
        public void SendMessageUpwards(string methodName) => owner.SendMessageUpwards(methodName);
        public void SendMessageUpwards(string methodName, object value) => owner.SendMessageUpwards(methodName, value);
        public void SendMessageUpwards(string methodName, object value, SendMessageOptions options) => owner.SendMessageUpwards(methodName, value, options);
        public void BroadcastMessage(string methodName) => owner.BroadcastMessage(methodName);
        public void BroadcastMessage(string methodName, object value) => owner.BroadcastMessage(methodName, value);
        public void BroadcastMessage(string methodName, object value, SendMessageOptions options) => owner.BroadcastMessage(methodName, value, options);
    }

    public partial class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentValue;
        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = Vector3.one;

        public Transform parent
        {
            get => parentValue;
            set => SetParent(value, true);
        }
        public void SetParent(Transform value) => SetParent(value, true);
        public void SetParent(Transform value, bool worldPositionStays)
        {
            Vector3 p = position; Quaternion r = rotation;
            List<Behaviour> before = Scene.ActiveBehaviours(gameObject);
            parentValue?.children.Remove(this);
            parentValue = value;
            value?.children.Add(this);
            if (worldPositionStays) { position = p; rotation = r; }
            Scene.ChangedActivity(gameObject, before);
        }
        public Transform root => parentValue == null ? this : parentValue.root;
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();

        public Vector3 lossyScale => parentValue == null ? localScale : Vector3.Scale(parentValue.lossyScale, localScale);
        public Vector3 position
        {
            get => parentValue == null ? localPosition : parentValue.TransformPoint(localPosition);
            set => localPosition = parentValue == null ? value : parentValue.InverseTransformPoint(value);
        }
        public Quaternion rotation
        {
            get => parentValue == null ? localRotation : parentValue.rotation * localRotation;
            set => localRotation = parentValue == null ? value : Quaternion.Inverse(parentValue.rotation) * value;
        }
        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }
        public Vector3 forward { get => rotation * Vector3.forward; set => rotation = Quaternion.LookRotation(value); }
        public Vector3 right { get => rotation * Vector3.right; set => rotation = Quaternion.FromToRotation(Vector3.right, value); }
        public Vector3 up { get => rotation * Vector3.up; set => rotation = Quaternion.FromToRotation(Vector3.up, value); }

        public Vector3 TransformPoint(Vector3 p) => position + rotation * Vector3.Scale(lossyScale, p);
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 local = Quaternion.Inverse(rotation) * (p - position);
            Vector3 s = lossyScale;
            return new Vector3(s.x == 0 ? 0 : local.x / s.x, s.y == 0 ? 0 : local.y / s.y, s.z == 0 ? 0 : local.z / s.z);
        }
        public Vector3 TransformDirection(Vector3 d) => rotation * d;
        public Vector3 InverseTransformDirection(Vector3 d) => Quaternion.Inverse(rotation) * d;

        public void Translate(Vector3 d) => Translate(d, Space.Self);
        public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));
        public void Translate(float x, float y, float z, Space relativeTo) => Translate(new Vector3(x, y, z), relativeTo);
        public void Translate(Vector3 d, Space relativeTo) => position += relativeTo == Space.Self ? rotation * d : d;
        public void Rotate(Vector3 euler) => Rotate(euler, Space.Self);
        public void Rotate(float x, float y, float z) => Rotate(new Vector3(x, y, z));
        public void Rotate(Vector3 euler, Space relativeTo)
        {
            Quaternion q = Quaternion.Euler(euler);
            if (relativeTo == Space.Self) localRotation = localRotation * q; else rotation = q * rotation;
        }
        public void Rotate(Vector3 axis, float angle) => rotation = rotation * Quaternion.AngleAxis(angle, axis);
        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion q = Quaternion.AngleAxis(angle, axis);
            position = point + q * (position - point);
            rotation = q * rotation;
        }
        public void LookAt(Transform target) => LookAt(target.position);
        public void LookAt(Vector3 worldPosition)
        {
            Vector3 d = worldPosition - position;
            if (d.sqrMagnitude > 0) rotation = Quaternion.LookRotation(d);
        }

        public Transform Find(string path)
        {
            Transform t = this;
            foreach (string part in path.Split('/'))
            {
                t = t.children.FirstOrDefault(c => c.name == part);
                if (t == null) return null;
            }
            return t;
        }
        public Transform FindChild(string path) => Find(path);
        public bool IsChildOf(Transform p) { for (Transform t = this; t != null; t = t.parent) if (t == p) return true; return false; }
        public void DetachChildren() { foreach (Transform c in children.ToArray()) c.parent = null; }

        internal IEnumerable<Transform> SelfAndDescendants(bool includeInactive)
        {
            if (!includeInactive && !gameObject.activeInHierarchy) yield break;
            yield return this;
            foreach (Transform c in children.ToArray())
                foreach (Transform d in c.SelfAndDescendants(includeInactive)) yield return d;
        }
        public new Component GetComponentInChildren(Type type) => GetComponentsInChildren(type).FirstOrDefault();
        public new T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();
        public new Component[] GetComponentsInChildren(Type type) => GetComponentsInChildren(type, false);
        public new Component[] GetComponentsInChildren(Type type, bool includeInactive) =>
            SelfAndDescendants(includeInactive).SelectMany(t => t.gameObject.GetComponents(type)).ToArray();
        public new T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);
        public new T[] GetComponentsInChildren<T>(bool includeInactive) =>
            SelfAndDescendants(includeInactive).SelectMany(t => t.gameObject.GetComponents<T>()).ToArray();
    }

    public enum Space { World, Self }

    public partial class Behaviour : Component
    {
        bool enabledValue = true;
        public bool enabled
        {
            get => enabledValue;
            set
            {
                if (value == enabledValue) return;
                List<Behaviour> before = Scene.ActiveBehaviours(gameObject);
                enabledValue = value;
                Scene.ChangedActivity(gameObject, before);
            }
        }
        public bool isActiveAndEnabled => enabledValue && gameObject != null && gameObject.activeInHierarchy;
    }

    public partial class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        internal readonly List<Scene.Routine> routines = new List<Scene.Routine>();
        internal readonly List<Scene.Invocation> invocations = new List<Scene.Invocation>();
        public bool useGUILayout { get; set; } = true;

        public void Invoke(string methodName, float time) =>
            invocations.Add(new Scene.Invocation { method = methodName, at = Time.time + time, repeat = -1 });
        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            invocations.Add(new Scene.Invocation { method = methodName, at = Time.time + time, repeat = repeatRate });
        public void CancelInvoke() => invocations.Clear();
        public void CancelInvoke(string methodName) => invocations.RemoveAll(i => i.method == methodName);
        public bool IsInvoking() => invocations.Count > 0;
        public bool IsInvoking(string methodName) => invocations.Any(i => i.method == methodName);

        /// <summary>
        /// This starts even when the GameObject is inactive; Unity refuses, logs an error and
        /// returns null.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var r = new Scene.Routine { owner = this, body = routine };
            routines.Add(r);
            Scene.Advance(r);
            return r.handle;
        }
        public Coroutine StartCoroutine(string methodName) => StartCoroutine(methodName, null);
        public Coroutine StartCoroutine(string methodName, object value)
        {
            var body = Scene.Call(this, methodName, value, false) as IEnumerator;
            if (body == null) return null;
            Coroutine c = StartCoroutine(body);
            if (c != null) c.methodName = methodName;
            return c;
        }
        public void StopCoroutine(string methodName) => routines.RemoveAll(r => r.handle.methodName == methodName);
        public void StopCoroutine(IEnumerator routine) => routines.RemoveAll(r => r.body == routine);
        public void StopCoroutine(Coroutine routine) => routines.RemoveAll(r => r.handle == routine);
        public void StopAllCoroutines() => routines.Clear();

        public static void print(object message) => Debug.Log(message);
    }

    public class YieldInstruction { }
    public sealed class Coroutine : YieldInstruction
    {
        internal bool done;
        internal string methodName;
    }
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitForFixedUpdate : YieldInstruction { }

    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute { public RequireComponent(Type type) { } }
    [AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menu) { } }
}
