// Stand-in for the rest of the Unity API the game calls: particles, the navigation agent, immediate-mode
// GUI (nothing is drawn), device and network information, the JNI version, and the Unity 4 shortcut
// properties (component.rigidbody, gameObject.renderer, ...) that answer GetComponent of their type.
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public int particleCount { get; private set; }
        public void Play(bool withChildren = true)
        {
            foreach (ParticleSystem p in withChildren ? GetComponentsInChildren<ParticleSystem>() : new[] { this }) p.isPlaying = true;
        }
        public void Emit(int count) => particleCount += count;
        public void Clear() => particleCount = 0;
    }

    public class ParticleEmitter : Component
    {
        public int particleCount { get; private set; }
        public void Emit() => particleCount++;
    }

    /// <summary>No navigation mesh: each frame, while enabled, the agent walks straight toward its
    /// destination at its speed (stopping there) and faces the way it walks; no path, no avoidance.</summary>
    public class NavMeshAgent : Behaviour
    {
        Vector3 target;
        bool hasPath;
        public Vector3 destination { get => hasPath ? target : transform.position; set { target = value; hasPath = true; } }
        public float speed { get; set; } = 3.5f;
        public bool SetDestination(Vector3 target) { destination = target; return true; }

        internal void Move()
        {
            if (!hasPath) return;
            Vector3 from = transform.position, way = destination - from;
            transform.position = Vector3.MoveTowards(from, destination, speed * Time.deltaTime);
            way.y = 0f;
            if (way.sqrMagnitude > 1e-6f) transform.rotation = Quaternion.LookRotation(way);
        }
    }

    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
    public class GUIStyle { public TextAnchor alignment { get; set; } }
    public sealed class GUILayoutOption { }

    public static class GUI
    {
        public static void Box(Rect position, string text) { }
        public static void Label(Rect position, string text) { }
    }

    public static class GUILayout
    {
        public static void BeginArea(Rect screenRect) { }
        public static void EndArea() { }
        public static void BeginHorizontal(params GUILayoutOption[] options) { }
        public static void EndHorizontal() { }
        public static void FlexibleSpace() { }
        public static void Label(string text, GUIStyle style, params GUILayoutOption[] options) { }
        public static GUILayoutOption ExpandHeight(bool expand) => new GUILayoutOption();
    }

    /// <summary>The device: its name is the machine's; its identifier a hash of that name; settable by the host.</summary>
    public static class SystemInfo
    {
        public static string deviceName { get; set; } = Environment.MachineName;
        public static string deviceModel { get; set; } = "Stand-in player";
        public static string deviceUniqueIdentifier { get; set; } =
            string.Concat(SHA1.HashData(Encoding.UTF8.GetBytes(Environment.MachineName)).Select(b => b.ToString("x2")));
    }

    public struct NetworkPlayer { public string ipAddress => "127.0.0.1"; }
    public static class Network { public static NetworkPlayer player => new NetworkPlayer(); }

    public static class AndroidJNI
    {
        /// <summary>The JNI version of Android's VM (JNI_VERSION_1_6).</summary>
        public static int GetVersion() => 0x00010006;
    }

    public partial class Component
    {
        public Animation animation => GetComponent<Animation>();
        public AudioSource audio => GetComponent<AudioSource>();
        public Collider collider => GetComponent<Collider>();
        public Renderer renderer => GetComponent<Renderer>();
        public Rigidbody rigidbody => GetComponent<Rigidbody>();
    }

    public partial class GameObject
    {
        public Renderer renderer => GetComponent<Renderer>();
        public Rigidbody rigidbody => GetComponent<Rigidbody>();
    }
}
