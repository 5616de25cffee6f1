// Stand-in for Unity's Time, Application, Debug, PlayerPrefs, Resources and Screen. The data and
// persistent paths come from the environment variables GAME_DATA_PATH and GAME_PERSISTENT_DATA_PATH,
// defaulting to folders under the system temp folder. PlayerPrefs persist in a file there.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float timeScale { get; set; } = 1f;
        /// <summary>
        /// Real time moves only when Advance steps a frame, unlike Unity, where it reads the clock
        /// and keeps running between frames.
        /// </summary>
        public static float realtimeSinceStartup { get; private set; }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        /// <summary>
        /// Fixed time equals the scaled frame time here, unlike Unity, which steps it in
        /// fixedDeltaTime increments.
        /// </summary>
        public static float fixedTime => time;
        public static int frameCount { get; private set; }
        public static float timeSinceLevelLoad => time - levelLoadTime;
        static float levelLoadTime;

        internal static void Advance(float dt)
        {
            frameCount++;
            unscaledDeltaTime = dt;
            realtimeSinceStartup += dt;
            deltaTime = dt * timeScale;
            time += deltaTime;
        }
        internal static void LevelLoaded() => levelLoadTime = time;
        internal static void Reset()
        {
            time = deltaTime = unscaledDeltaTime = realtimeSinceStartup = levelLoadTime = 0f;
            timeScale = 1f;
            frameCount = 0;
        }
    }

    public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android }

    public static class Application
    {
        static readonly List<string> levels = new List<string>();
        public static string loadedLevelName { get; internal set; } = string.Empty;
        /// <summary>
        /// The index is the order in which levels were first loaded, with -1 before any load,
        /// unlike Unity, which gives the build index.
        /// </summary>
        public static int loadedLevel => levels.IndexOf(loadedLevelName);
        public static bool isLoadingLevel => Scene.pendingLoad != null;
        public static bool isPlaying => true;
        public static int targetFrameRate { get; set; } = -1;
        public static bool runInBackground { get; set; }
        /// <summary>The player this stands in for is the Android build.</summary>
        public static RuntimePlatform platform => RuntimePlatform.Android;
        public static string dataPath => Folder("GAME_DATA_PATH", "data");
        public static string persistentDataPath => Folder("GAME_PERSISTENT_DATA_PATH", "persistent");
        /// <summary>What the game asked the player to do outside itself: Quit, OpenURL.</summary>
        public static readonly List<string> Requests = new List<string>();

        static string Folder(string variable, string fallback)
        {
            string path = Environment.GetEnvironmentVariable(variable);
            if (string.IsNullOrEmpty(path)) path = Path.Combine(Path.GetTempPath(), "Game", fallback);
            Directory.CreateDirectory(path);
            return path;
        }

        public static void LoadLevel(string name)
        {
            AsyncOperation op = LoadLevelAsync(name);
            op.frames = AsyncOperation.FramesToLoad;
        }
        public static AsyncOperation LoadLevelAsync(string name)
        {
            var op = new AsyncOperation { level = name };
            Scene.pendingLoad = op;
            return op;
        }
        internal static void FinishLoad(string name)
        {
            if (!levels.Contains(name)) levels.Add(name);
            loadedLevelName = name;
            Time.LevelLoaded();
        }
        /// <summary>
        /// Quit and OpenURL only record the request, unlike Unity, which quits the player or opens
        /// the link.
        /// </summary>
        public static void Quit() => Requests.Add("Quit");
        public static void OpenURL(string url) => Requests.Add(url);
        /// <summary>
        /// The empty body writes no file, unlike Unity, which saves a PNG image.
        /// </summary>
        public static void CaptureScreenshot(string filename) { }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.Error.WriteLine(message);
        public static void LogException(Exception exception) => Console.Error.WriteLine(exception);
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;
        static string File => Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");

        static Dictionary<string, string> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, string>();
                if (System.IO.File.Exists(File))
                    foreach (string line in System.IO.File.ReadAllLines(File))
                    {
                        int tab = line.IndexOf('\t');
                        if (tab > 0) values[Uri.UnescapeDataString(line.Substring(0, tab))] = Uri.UnescapeDataString(line.Substring(tab + 1));
                    }
                return values;
            }
        }
        /// <summary>
        /// Every change is written to the file at once, unlike Unity, which writes to disk on Save
        /// or on quitting.
        /// </summary>
        static void Set(string key, string value) { Values[key] = value; Save(); }
        public static void Save() =>
            System.IO.File.WriteAllLines(File, Values.Select(p => Uri.EscapeDataString(p.Key) + "\t" + Uri.EscapeDataString(p.Value)));
        /// <summary>Drops what was read, so the next read comes from the file again (as after a restart).</summary>
        public static void Reload() => values = null;

        public static bool HasKey(string key) => Values.ContainsKey(key);
        public static void DeleteKey(string key) { Values.Remove(key); Save(); }
        public static void DeleteAll() { Values.Clear(); Save(); }
        public static void SetInt(string key, int value) => Set(key, value.ToString());
        public static void SetFloat(string key, float value) => Set(key, value.ToString("R", System.Globalization.CultureInfo.InvariantCulture));
        public static void SetString(string key, string value) => Set(key, value);
        public static int GetInt(string key) => GetInt(key, 0);
        public static int GetInt(string key, int defaultValue) => Values.TryGetValue(key, out string v) && int.TryParse(v, out int i) ? i : defaultValue;
        public static float GetFloat(string key) => GetFloat(key, 0f);
        public static float GetFloat(string key, float defaultValue) =>
            Values.TryGetValue(key, out string v) && float.TryParse(v, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float f) ? f : defaultValue;
        public static string GetString(string key) => GetString(key, string.Empty);
        public static string GetString(string key, string defaultValue) => Values.TryGetValue(key, out string v) ? v : defaultValue;
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> placed = new Dictionary<string, Object>();
        /// <summary>Host: places an asset at a path, standing for what the build ships there.</summary>
        public static void Place(string path, Object asset) => placed[path] = asset;
        internal static void ClearPlaced() => placed.Clear();

        /// <summary>No asset is shipped: a load answers the asset the host placed at the path (if of the asked
        /// kind), else a blank placeholder of the asked kind, named by its path.</summary>
        public static Object Load(string path) => placed.TryGetValue(path, out Object a) ? a : Load(path, typeof(GameObject));
        public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));
        public static Object Load(string path, Type type)
        {
            if (placed.TryGetValue(path, out Object a) && type.IsInstanceOfType(a)) return a;
            // A path with nothing placed gives a blank asset in this stub, unlike Unity, which
            // returns null.
            string name = path.Substring(path.LastIndexOf('/') + 1);
            if (type == typeof(GameObject) || type == typeof(Object))
            {
                var prefab = new GameObject(name);
                prefab.isAsset = true;
                Scene.objects.Remove(prefab);
                return prefab;
            }
            var asset = (Object)Activator.CreateInstance(type, true);
            asset.name = name;
            return asset;
        }
        public static AsyncOperation UnloadUnusedAssets() { var op = new AsyncOperation(); op.MarkDone(); return op; }
    }

    public static class Screen
    {
        public static int width { get; set; } = 960;
        public static int height { get; set; } = 640;
        public static int sleepTimeout { get; set; }
    }
}
