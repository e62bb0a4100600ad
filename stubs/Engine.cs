// Stand-in for the Unity engine's player loop (UnityEngine): the host registers a scene builder for
// each build index, feeds input and runs frames of 0.02 s; the scripts' messages (Awake, Start,
// FixedUpdate, Update, OnGUI) are found by name, as the engine finds them. What OnGUI draws is
// recorded for the host to print, in place of a renderer.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static readonly List<(string what, Rect rect, float angle)> drawn = new List<(string, Rect, float)>();
        public static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
        public static readonly List<Touch> touches = new List<Touch>();
        public static Vector2? click;
        public static bool quit;
        static bool inGui;

        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static int pendingLevel = -1;
        static bool pendingShown;
        static float fixedTime, clock;
        static int frame;
        static readonly List<(MonoBehaviour owner, IEnumerator routine, float due, int frame)> routines = new List<(MonoBehaviour, IEnumerator, float, int)>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

        // Replaces the running scene with the one that builder `level` makes.
        public static void Load(int level)
        {
            objects.Clear();
            routines.Clear();
            destroyQueue.Clear();
            pendingLevel = -1;
            pendingShown = false;
            Time.timeSinceLevelLoad = 0;
            Application.loadedLevel = level;
            scenes[level]();
        }

        // A finger put down, or moved, at a screen point (pixels from the bottom left).
        public static void Touch(int id, Vector2 position)
        {
            int i = touches.FindIndex(t => t.fingerId == id);
            if (i < 0)
                touches.Add(new Touch { fingerId = id, position = position, phase = TouchPhase.Began });
            else
                touches[i] = new Touch { fingerId = id, position = position, phase = TouchPhase.Moved };
        }

        public static void Lift(int id)
        {
            int i = touches.FindIndex(t => t.fingerId == id);
            if (i < 0)
                throw new ArgumentException("no finger " + id + " is down");
            touches[i] = new Touch { fingerId = id, position = touches[i].position, phase = TouchPhase.Ended };
        }

        public static void Frame()
        {
            // A level load lets the scene run one more frame, in which no game time passes (so no
            // coroutine of the old scene wakes), then replaces it.
            bool loadingFrame = pendingLevel >= 0 && !pendingShown;
            if (pendingLevel >= 0)
                if (pendingShown)
                    Load(pendingLevel);
                else
                    pendingShown = true;
            frame++;
            Time.deltaTime = loadingFrame ? 0 : Time.fixedDeltaTime * Time.timeScale;
            Time.timeSinceLevelLoad += Time.deltaTime;
            clock += Time.deltaTime;
            foreach (MonoBehaviour b in Behaviours())
                if (!b.awake)
                {
                    b.awake = true;
                    Call(b, "Awake");
                }
            foreach (MonoBehaviour b in Behaviours())
                if (!b.started)
                {
                    b.started = true;
                    if (Call(b, "Start") is IEnumerator routine)
                        Advance(b, routine);
                }
            for (fixedTime += Time.deltaTime; fixedTime >= Time.fixedDeltaTime; fixedTime -= Time.fixedDeltaTime)
            {
                Send("FixedUpdate");
                foreach (GameObject g in objects.ToArray())
                    if (g.active && g.rigidbody)
                        g.transform.position += g.rigidbody.velocity * Time.fixedDeltaTime;
            }
            Send("Update");
            var due = routines.FindAll(r => r.due <= clock && r.frame < frame);
            routines.RemoveAll(due.Contains);
            foreach (var r in due)
                Advance(r.owner, r.routine);
            drawn.Clear();
            GUI.matrix = default;
            inGui = true;
            Send("OnGUI");
            inGui = false;
            foreach (Object o in destroyQueue)
            {
                o.destroyed = true;
                if (o is GameObject g)
                {
                    objects.Remove(g);
                    g.components.ForEach(c => c.destroyed = true);
                    routines.RemoveAll(r => r.owner.gameObject == g);
                }
            }
            destroyQueue.Clear();
            down.Clear();
            click = null;
            touches.RemoveAll(t => t.phase == TouchPhase.Ended);
            for (int i = 0; i < touches.Count; i++)
                touches[i] = new Touch { fingerId = touches[i].fingerId, position = touches[i].position, phase = TouchPhase.Stationary };
        }

        // Clears what a run keeps between scenes: saved values, input, time scale, sound pause and quitting.
        public static void Reset()
        {
            PlayerPrefs.values.Clear();
            held.Clear();
            down.Clear();
            touches.Clear();
            click = null;
            Input.acceleration = Vector3.zero;
            Time.timeScale = 1;
            AudioListener.pause = false;
            quit = false;
        }

        // GUI calls draw only while OnGUI runs, as in the engine; elsewhere they throw.
        internal static void Draw(string what, Rect rect)
        {
            if (!inGui)
                throw new ArgumentException("GUI drawn outside OnGUI: " + what);
            drawn.Add((what, rect, GUI.matrix.angle));
        }

        // Runs a coroutine to its next yield; a WaitForSeconds holds it for that much scaled time.
        internal static void Advance(MonoBehaviour owner, IEnumerator routine)
        {
            try
            {
                if (routine.MoveNext())
                    routines.Add((owner, routine, clock + ((routine.Current as WaitForSeconds)?.seconds ?? 0), frame));
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }
        }

        static List<MonoBehaviour> Behaviours()
        {
            var list = new List<MonoBehaviour>();
            foreach (GameObject g in objects.ToArray())
                if (g.active)
                    foreach (Component c in g.GetComponents(typeof(MonoBehaviour)))
                        list.Add((MonoBehaviour)c);
            return list;
        }

        static void Send(string message)
        {
            foreach (MonoBehaviour b in Behaviours())
                if (b.started && b.gameObject.active && !b.destroyed)
                    Call(b, message);
        }

        // An exception in a script is printed and the frame goes on, as in the engine's console.
        internal static object Call(MonoBehaviour b, string message, params object[] args)
        {
            Type type = b.GetType();
            if (!messages.TryGetValue((type, message), out MethodInfo method))
                messages[(type, message)] = method = type.GetMethod(message, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            try
            {
                return method?.Invoke(b, method.GetParameters().Length == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine(e.InnerException);
                return null;
            }
        }
    }

    public static class Time
    {
        /// <summary>
        /// A constant here; in Unity fixedDeltaTime is a settable property, 0.02 by default.
        /// </summary>
        public const float fixedDeltaTime = 0.02f;
        /// <summary>
        /// Frame sets deltaTime to fixedDeltaTime times timeScale, or 0 on a loading frame, rather
        /// than the measured frame time Unity gives.
        /// </summary>
        public static float deltaTime, timeScale = 1, timeSinceLevelLoad;
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }
        public static int levelCount => Engine.scenes.Count;
        public static bool isLoadingLevel => Engine.pendingLevel >= 0;
        public static void LoadLevel(int index) => Engine.pendingLevel = index;
        public static void Quit() => Engine.quit = true;

        // Nothing goes to the network: the address is printed.
        public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
    }

    public static class Input
    {
        public static Vector3 acceleration;
        public static Touch[] touches => Engine.touches.ToArray();
        public static bool GetKey(KeyCode key) => Engine.held.Contains(key) || Engine.down.Contains(key);
        public static bool GetKeyDown(KeyCode key) => Engine.down.Contains(key);
        public static bool GetKeyDown(string name) => Enum.TryParse(name, true, out KeyCode key) && GetKeyDown(key);
        /// <summary>
        /// Here only "Jump", read from Space, gives anything, and it gives 1 at once with no
        /// smoothing; every other name gives 0, whereas Unity reads the input manager's axes and
        /// throws for a name it does not define.
        /// </summary>
        public static float GetAxis(string axisName) => axisName == "Jump" && GetKey(KeyCode.Space) ? 1 : 0;
    }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public TouchPhase phase;
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public enum KeyCode
    {
        None, Space, Return, Escape, PageUp, PageDown, LeftShift, RightShift,
        Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, F1, F2, F3, F4, F5, F6, F12,
        B, C, E, H, I, M, N, P, R, T, V
    }

    public static class Screen
    {
        /// <summary>
        /// A fixed 1280 x 720 screen, where Unity reports the real window.
        /// </summary>
        public static int width = 1280, height = 720, sleepTimeout;
        public static bool showCursor = true, lockCursor;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in memory and Engine.Reset clears them; Unity's PlayerPrefs are saved
        /// between runs.
        /// </summary>
        public static readonly SortedDictionary<string, int> values = new SortedDictionary<string, int>();
        public static int GetInt(string key) => values.TryGetValue(key, out int value) ? value : 0;
        public static void SetInt(string key, int value) => values[key] = value;
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    public static class Debug
    {
        /// <summary>
        /// Prints instead of pausing the editor.
        /// </summary>
        public static void Break() => Console.WriteLine("Debug.Break");
    }

    public static class Random
    {
        static readonly System.Random generator = new System.Random();
        public static int Range(int min, int max) => generator.Next(min, max);
        /// <summary>
        /// NextDouble is below 1, so max is never returned here; Unity's float Range can return
        /// max.
        /// </summary>
        public static float Range(float min, float max) => min + (float)generator.NextDouble() * (max - min);
    }

    public class WaitForSeconds
    {
        public readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
}
