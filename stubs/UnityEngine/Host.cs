// Stand-in for the Unity engine: the host's frame loop and scene loading, time, prefs, input, and
// what leaves the program (sounds, links, analytics, quitting, scene loads), written to standard
// output one line each. The browser, the app store and the analytics service are not rebuilt.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        internal class Pending
        {
            public MonoBehaviour target;
            public string method;
            public double due;
        }

        internal static List<Pending> invokes = new List<Pending>();
        internal static double now;
        internal static string pendingScene;

        // The builder of each scene, by the name SceneManager.LoadScene takes.
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        // Every line the game has written, for the tests to read.
        public static readonly List<string> Lines = new List<string>();
        public static bool quit;

        public static void Print(string line)
        {
            Lines.Add(line);
            Console.WriteLine(line);
        }

        // Runs one frame of the given length in seconds, as the engine's player loop does.
        public static void Frame(float seconds)
        {
            Time.unscaledDeltaTime = seconds;
            Time.deltaTime = seconds * Time.timeScale;
            now += Time.deltaTime;
            List<MonoBehaviour> behaviours = GameObject.all.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
            foreach (MonoBehaviour b in behaviours.Where(b => Runs(b) && !b.awoken))
            {
                b.awoken = true;
                Call(b, "Awake");
            }
            foreach (MonoBehaviour b in behaviours.Where(b => Runs(b) && !b.started))
            {
                b.started = true;
                Call(b, "Start");
            }
            if (Time.timeScale > 0)
            {
                Each(behaviours, "FixedUpdate");
            }
            Each(behaviours, "Update");
            foreach (Pending p in invokes.Where(p => p.due <= now).OrderBy(p => p.due).ToList())
            {
                invokes.Remove(p);
                Call(p.target, p.method);
            }
            Each(behaviours, "LateUpdate");
            for (int i = 0; i < Input.touches.Length; i++)
            {
                Input.touches[i].deltaPosition = new Vector2(0, 0);
            }
            if (pendingScene != null)
            {
                string scene = pendingScene;
                pendingScene = null;
                foreach (GameObject g in GameObject.all.Where(g => !g.kept))
                {
                    g.dropped = true;
                }
                GameObject.all.RemoveAll(g => g.dropped);
                invokes.RemoveAll(p => !p.target);
                Scenes[scene]();
                Print("scene loaded: " + scene);
            }
        }

        // Drops every object, pending call, pref and input: a fresh start of the game.
        public static void Reset()
        {
            foreach (GameObject g in GameObject.all)
            {
                g.dropped = true;
            }
            GameObject.all.Clear();
            invokes.Clear();
            Lines.Clear();
            PlayerPrefs.DeleteAll();
            pendingScene = null;
            quit = false;
            Time.timeScale = 1;
            AudioListener.pause = false;
            AudioListener.volume = 1;
            Input.touches = new Touch[0];
            Input.acceleration = Vector3.zero;
        }

        static bool Runs(MonoBehaviour b)
        {
            return b && b.enabled && b.gameObject.activeInHierarchy;
        }

        static void Each(List<MonoBehaviour> behaviours, string method)
        {
            foreach (MonoBehaviour b in behaviours.Where(Runs))
            {
                Call(b, method);
            }
        }

        // Calls a script's message by name, public or private; an exception is logged and the game
        // goes on, as in the engine.
        internal static void Call(MonoBehaviour b, string method, params object[] args)
        {
            MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null)
            {
                return;
            }
            try
            {
                m.Invoke(b, m.GetParameters().Length == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                Print("exception in " + b.GetType().Name + "." + method + ": " + e.InnerException.Message);
            }
        }
    }

    public static class Time
    {
        public static float deltaTime, unscaledDeltaTime;
        public static float timeScale = 1;
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key)
        {
            return ints.GetValueOrDefault(key);
        }

        public static void SetInt(string key, int value)
        {
            ints[key] = value;
        }

        public static void DeleteAll()
        {
            ints.Clear();
        }
    }

    public static class Application
    {
        public static int targetFrameRate;

        public static void OpenURL(string url)
        {
            Host.Print("url opened: " + url);
        }

        public static void Quit()
        {
            Host.Print("application quit");
            Host.quit = true;
        }
    }

    public static class QualitySettings
    {
        public static int vSyncCount;
    }

    public struct Touch
    {
        public Vector2 position, deltaPosition;
    }

    // Set by the host from the device's screen and sensors.
    public static class Input
    {
        public static Touch[] touches = new Touch[0];
        public static Vector3 acceleration;

        public static int touchCount { get { return touches.Length; } }

        public static Touch GetTouch(int index)
        {
            return touches[index];
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // Loads after the frame, as in the engine.
        public static void LoadScene(string sceneName)
        {
            Host.pendingScene = sceneName;
        }
    }
}

namespace UnityEngine.Analytics
{
    public static class AnalyticsEvent
    {
        public static void Custom(string customEventName, IDictionary<string, object> eventData)
        {
            Host.Print("analytics: " + customEventName + " " + string.Join(" ", eventData.Select(kv => kv.Key + "=" + kv.Value)));
        }
    }
}
