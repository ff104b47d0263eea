// Stand-in for the Unity engine (UnityEngine): only the members the game's scripts call, plus
// EngineLoop, the player loop that runs Awake, Start, Update, OnGUI, Invoke, coroutines and scene
// loads frame by frame. Nothing is rendered; Debug, sounds and Android calls print to the console.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        /// <summary>The first component of that type on an active object, or null.</summary>
        public static Object FindObjectOfType(Type type) =>
            EngineLoop.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).FirstOrDefault(type.IsInstanceOfType);

        /// <summary>
        /// Unity also accepts a Component here and keeps its object; this stub casts to GameObject,
        /// so passing a Component throws InvalidCastException.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) {
            ((GameObject)target).persistent = true;
        }
    }

    public class GameObject : Object
    {
        internal bool active = true, persistent;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name) {
            this.name = name;
            transform = AddComponent<Transform>();
            EngineLoop.objects.Add(this);
        }

        public Transform transform { get; }
        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Only the flag changes; Unity would also call OnEnable or OnDisable, which this stub
        /// never calls.
        /// </summary>
        public void SetActive(bool value) {
            active = value;
        }

        /// <summary>
        /// Unity calls Awake at once on a component added to an active object; here Awake and Start
        /// wait for the next EngineLoop.Frame.
        /// </summary>
        public Component AddComponent(Type type) {
            Component c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Transform parent { get; private set; }

        public void SetParent(Transform p) {
            parent?.children.Remove(this);
            parent = p;
            p?.children.Add(this);
        }

        public Transform FindChild(string n) => children.FirstOrDefault(c => c.name == n);
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;

        public void Invoke(string methodName, float time) {
            EngineLoop.invokes.Add((this, Time.time + time, methodName));
        }

        /// <summary>Runs the routine up to its first yield at once, the rest in later frames; like Unity, an exception is logged and ends that routine only.</summary>
        public void StartCoroutine(IEnumerator routine) {
            try {
                if (routine.MoveNext()) {
                    EngineLoop.routines.Add((this, routine));
                }
            } catch (Exception e) {
                Debug.LogError(e);
            }
        }

        public void StartCoroutine(string methodName) {
            StartCoroutine((IEnumerator)EngineLoop.Call(this, methodName));
        }
    }

    /// <summary>
    /// The player loop. The host names the scenes by level and builds each one's objects in
    /// buildScene; Frame runs one frame of the loaded scene.
    /// </summary>
    public static class EngineLoop
    {
        public static string[] scenes = new string[0];
        public static Action<int> buildScene;
        /// <summary>
        /// Each Frame advances Time.time by this fixed step, whereas Unity uses the real time
        /// between frames.
        /// </summary>
        public static float deltaTime = 0.05f;
        public static bool quit;
        public static List<GameObject> objects = new List<GameObject>();
        public static HashSet<KeyCode> keysUp = new HashSet<KeyCode>();
        internal static float time;
        internal static AsyncOperation loading;
        internal static List<(MonoBehaviour owner, float time, string method)> invokes = new List<(MonoBehaviour, float, string)>();
        internal static List<(MonoBehaviour owner, IEnumerator routine)> routines = new List<(MonoBehaviour, IEnumerator)>();
        internal static List<Action> nextFrame = new List<Action>();

        /// <summary>Calls a parameterless method, private ones too; like Unity, an exception is logged.</summary>
        public static object Call(object target, string method) {
            MethodInfo m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
            try {
                return m?.Invoke(target, null);
            } catch (TargetInvocationException e) {
                Debug.LogError(e.InnerException);
                return null;
            }
        }

        public static void LoadScene(int level) {
            objects.RemoveAll(o => !Root(o).persistent);
            invokes.RemoveAll(i => !objects.Contains(i.owner.gameObject));
            routines.RemoveAll(r => !objects.Contains(r.owner.gameObject));
            Application.loadedLevel = level;
            buildScene(level);
            Debug.Log("Scene loaded: " + scenes[level]);
        }

        public static void Frame() {
            foreach (Action a in Take(nextFrame, _ => true)) {
                a();
            }
            List<MonoBehaviour> live = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour m in live.Where(m => !m.awoken)) {
                m.awoken = true;
                Call(m, "Awake");
            }
            foreach (MonoBehaviour m in live.Where(m => !m.started)) {
                m.started = true;
                Call(m, "Start");
            }
            live.ForEach(m => Call(m, "Update"));
            // Unity may call OnGUI several times a frame, once per GUI event; here it is called
            // once.
            live.ForEach(m => Call(m, "OnGUI"));
            foreach (var i in Take(invokes, i => i.time <= time)) {
                Call(i.owner, i.method);
            }
            // A yielded WWW blocks this frame until its request ends, unlike Unity, which keeps
            // running frames and resumes the routine when the request is done; any other yielded
            // value except an unfinished AsyncOperation resumes on the next frame.
            foreach (var r in Take(routines, r => !(r.routine.Current is AsyncOperation op) || op.isDone)) {
                (r.routine.Current as WWW)?.Wait();
                r.owner.StartCoroutine(r.routine);
            }
            if (loading != null) {
                AsyncOperation op = loading;
                op.progress = Math.Min(0.9f, op.progress + 0.3f);
                if (op.progress >= 0.9f && op.allowSceneActivation) {
                    loading = null;
                    LoadScene(op.level);
                    op.progress = 1f;
                    op.isDone = true;
                }
            }
            keysUp.Clear();
            time += deltaTime;
        }

        public static void Run(float seconds) {
            for (float end = time + seconds; time < end && !quit;) {
                Frame();
            }
        }

        internal static void Later(Action a) {
            nextFrame.Add(a);
        }

        private static List<T> Take<T>(List<T> list, Func<T, bool> due) {
            List<T> taken = list.Where(due).ToList();
            list.RemoveAll(x => taken.Contains(x));
            return taken;
        }

        private static GameObject Root(GameObject o) => o.transform.parent == null ? o : Root(o.transform.parent.gameObject);
    }

    public class AsyncOperation
    {
        internal int level;
        public bool allowSceneActivation = true;
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
    }

    public enum RuntimePlatform { Android, IPhonePlayer }

    public enum SystemLanguage { English }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }
        /// <summary>
        /// Always Android and English here; Unity reports the real platform and the device
        /// language.
        /// </summary>
        public static RuntimePlatform platform => RuntimePlatform.Android;
        public static SystemLanguage systemLanguage => SystemLanguage.English;

        /// <summary>The folder named by the setting UNITY_DATA_PATH, else one under the user's data.</summary>
        public static string persistentDataPath {
            get {
                string p = Environment.GetEnvironmentVariable("UNITY_DATA_PATH");
                p = string.IsNullOrEmpty(p) ? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "unity-data") : p;
                Directory.CreateDirectory(p);
                return p;
            }
        }

        /// <summary>The scene switches at the end of this frame.</summary>
        public static void LoadLevel(int level) {
            EngineLoop.loading = new AsyncOperation { level = level, progress = 0.9f };
        }

        /// <summary>Progress rises each frame and holds at 0.9 while allowSceneActivation is false.</summary>
        public static AsyncOperation LoadLevelAsync(string levelName) {
            return EngineLoop.loading = new AsyncOperation { level = Array.IndexOf(EngineLoop.scenes, levelName) };
        }

        /// <summary>
        /// Unity closes the player; here the flag only makes EngineLoop.Run stop after the current
        /// frame.
        /// </summary>
        public static void Quit() {
            Debug.Log("Application.Quit");
            EngineLoop.quit = true;
        }
    }

    public static class Time
    {
        public static float time => EngineLoop.time;
    }

    public static class Random
    {
        private static System.Random random = new System.Random();

        public static int Range(int min, int max) => random.Next(min, max);
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        public static bool GetKeyUp(KeyCode key) => EngineLoop.keysUp.Contains(key);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) {
            this.x = x;
            this.y = y;
        }

        public override string ToString() => $"({x:F1}, {y:F1})";
    }

    public struct Vector3
    {
        public float x, y, z;
        public static Vector3 zero => new Vector3();
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a) {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color green => new Color(0, 1, 0, 1);
        public static Color red => new Color(1, 0, 0, 1);
        public static Color gray => new Color(0.5f, 0.5f, 0.5f, 1);
    }

    /// <summary>A real HTTP request (POST when data is given), through the standard proxy setting.</summary>
    public class WWW
    {
        private static HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        private readonly Task<(byte[] bytes, string error)> load;

        public WWW(string url, byte[] postData = null) {
            load = Fetch(url, postData);
        }

        public bool isDone => load.IsCompleted;
        public string error => load.Result.error;
        public byte[] bytes => load.Result.bytes;
        public string text => Encoding.UTF8.GetString(bytes);

        internal void Wait() => load.Wait();

        private static async Task<(byte[], string)> Fetch(string url, byte[] postData) {
            try {
                using HttpResponseMessage r = postData == null ? await client.GetAsync(url) : await client.PostAsync(url, new ByteArrayContent(postData));
                return (await r.Content.ReadAsByteArrayAsync(), r.IsSuccessStatusCode ? null : (int)r.StatusCode + " " + r.ReasonPhrase);
            } catch (Exception e) {
                return (new byte[0], e.GetBaseException().Message);
            }
        }
    }

    /// <summary>The Java bridge: the Android side is the host, so each call is printed.</summary>
    public class AndroidJavaObject
    {
        private readonly string path;

        public AndroidJavaObject(string className) {
            path = className;
        }

        /// <summary>
        /// This only works when T is AndroidJavaObject, since a new wrapper for the dotted path is
        /// returned; Unity reads the Java field's value as type T.
        /// </summary>
        public T GetStatic<T>(string fieldName) => (T)(object)new AndroidJavaObject(path + "." + fieldName);

        public void Call(string methodName, params object[] args) {
            Console.WriteLine("Android: " + path + "." + methodName + "(" + string.Join(", ", args) + ")");
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) {
        }
    }

    public class AudioClip : Object
    {
    }

    /// <summary>Prints the clip it would play.</summary>
    public class AudioSource : Component
    {
        public void PlayOneShot(AudioClip clip) => Console.WriteLine("Sound: " + clip.name);
    }
}

namespace UnityEngine.UI
{
    /// <summary>Ads.cs imports this namespace and uses none of its types; this keeps the import valid.</summary>
    public class Text : MonoBehaviour
    {
    }
}
