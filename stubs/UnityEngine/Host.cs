// Stand-in only, not Unity API: the host's part of the Unity stand-in. It registers the scenes
// that the host builds, loads them, runs the frame loop, holds keys, clicks buttons and keeps the
// prefs file.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Host
    {
        /// <summary>Seconds a frame lasts at a time scale of 1.</summary>
        public const float Step = 0.02f;

        const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        class Timer
        {
            internal MonoBehaviour owner;
            internal double due;
            internal float repeat;
            internal string method;
            internal IEnumerator routine;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<GameObject> destroyQueue = new List<GameObject>();
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        internal static string sceneName, pendingScene;
        internal static Action afterUpdate;
        static readonly List<Timer> timers = new List<Timer>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static bool building;
        static double now;

        /// <summary>Set by Application.Quit: the host's run ends.</summary>
        public static bool HasQuit { get; internal set; }

        /// <summary>The code that builds a scene: it makes the scene's objects and prefabs.</summary>
        public static void Register(string scene, Action build) { scenes[scene] = build; }

        /// <summary>Keeps the PlayerPrefs in this file from now on, loading what it holds; null keeps them in memory.</summary>
        public static void KeepPrefs(string path) { PlayerPrefs.Keep(path); }

        /// <summary>Marks an object made by a scene's code as a prefab: out of the scene until instantiated.</summary>
        public static GameObject Prefab(GameObject go)
        {
            go.prefab = true;
            foreach (Transform child in go.transform.children)
                Prefab(child.gameObject);
            return go;
        }

        /// <summary>Loads the scene and runs its first frame, before which a player can't act.</summary>
        public static void Load(string scene)
        {
            HasQuit = false;
            keys.Clear();
            SceneManager.LoadScene(scene);
            EndFrame();
            Run(Step);
        }

        public static void Run(float seconds)
        {
            for (int frame = 0; frame < Math.Round(seconds / Step) && !HasQuit; frame++)
            {
                // Every frame lasts exactly Step scaled by Time.timeScale, whereas in Unity
                // deltaTime follows the real time a frame took.
                Time.deltaTime = Step * Time.timeScale;
                now += Time.deltaTime;
                foreach (Behaviour b in Running().Where(b => !b.started).ToList())
                {
                    if (Runs(b))
                    {
                        b.started = true;
                        Message(b, "Start");
                    }
                }
                // Only Start and Update are sent each frame; Unity also sends FixedUpdate,
                // LateUpdate and its other per-frame messages, which no script receives here.
                foreach (Behaviour b in Running().Where(b => b.started).ToList())
                {
                    if (Runs(b))
                        Message(b, "Update");
                }
                foreach (Timer timer in timers.Where(t => t.due <= now + 1e-6).ToList())
                    Fire(timer);
                if (afterUpdate != null)
                    afterUpdate();
                EndFrame();
            }
        }

        public static void Hold(KeyCode key, float seconds)
        {
            keys.Add(key);
            Run(seconds);
            keys.Remove(key);
        }

        /// <summary>
        /// Clicks the active Button of that name; refused (false) when there is none, it is not
        /// interactable, or the scene has no EventSystem.
        /// </summary>
        public static bool Click(string name)
        {
            GameObject go = GameObject.Find(name);
            Button button = go == null ? null : go.GetComponent<Button>();
            if (button == null || !button.interactable || !EventSystem.current)
                return false;
            EventSystem.current.currentSelectedGameObject = go;
            Call(() => button.onClick.Invoke());
            EndFrame();
            return true;
        }

        /// <summary>
        /// Sends a message to the components of the active object of that name, as an animation
        /// event does; false when nothing receives it.
        /// </summary>
        public static bool Send(string name, string method, object value)
        {
            GameObject go = GameObject.Find(name);
            bool received = false;
            foreach (Component c in go == null ? new Component[0] : go.components.ToArray())
            {
                Type[] types = value == null ? Type.EmptyTypes : new[] { value.GetType() };
                MethodInfo m = c.GetType().GetMethod(method, Flags, null, types, null);
                if (m != null)
                {
                    received = true;
                    Call(() => m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, value == null ? null : new[] { value }, null));
                }
            }
            EndFrame();
            return received;
        }

        static IEnumerable<Behaviour> Running() { return objects.Where(go => go.Live).SelectMany(go => go.components).OfType<Behaviour>(); }

        static bool Runs(Behaviour b) { return b.enabled && !b.destroyed && b.gameObject.Live; }

        static void Call(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                Debug.Log(e.GetType().Name + ": " + e.Message);
            }
        }

        internal static void Message(Component c, string method)
        {
            // Only a method with no parameters is found, and its return value is dropped, so an
            // IEnumerator Start never runs its body here, unlike Unity, which runs such a Start as
            // a coroutine.
            MethodInfo m = c.GetType().GetMethod(method, Flags, null, Type.EmptyTypes, null);
            if (m != null)
                Call(() => m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, null, null));
        }

        internal static void Wake(Component c)
        {
            if (building)
                return;
            if (!c.awoken)
            {
                c.awoken = true;
                Message(c, "Awake");
            }
            Behaviour b = c as Behaviour;
            if (b != null && Runs(b))
                Message(b, "OnEnable");
        }

        /// <summary>Sends the messages of an object that has just become active, or inactive, with its children.</summary>
        internal static void Propagate(GameObject go, bool on)
        {
            foreach (Component c in go.components.ToList())
            {
                if (on)
                    Wake(c);
                else
                {
                    Behaviour b = c as Behaviour;
                    if (b != null && b.enabled && b.awoken)
                        Message(b, "OnDisable");
                    timers.RemoveAll(t => t.owner == c && t.routine != null);
                }
            }
            foreach (Transform child in go.transform.children.ToList())
            {
                if (child.gameObject.activeSelf)
                    Propagate(child.gameObject, on);
            }
        }

        internal static void Schedule(MonoBehaviour owner, float delay, float repeat, string method)
        {
            timers.Add(new Timer { owner = owner, due = now + delay, repeat = repeat, method = method });
        }

        internal static void StartRoutine(MonoBehaviour owner, IEnumerator routine)
        {
            Timer timer = new Timer { owner = owner, routine = routine };
            timers.Add(timer);
            Resume(timer);
        }

        static void Fire(Timer timer)
        {
            if (timer.owner.destroyed || !timers.Contains(timer))
                timers.Remove(timer);
            else if (timer.routine != null)
                Resume(timer);
            else
            {
                if (timer.repeat > 0)
                    timer.due += timer.repeat;
                else
                    timers.Remove(timer);
                MethodInfo m = timer.owner.GetType().GetMethod(timer.method, Flags, null, Type.EmptyTypes, null);
                if (m == null)
                    Debug.Log("Trying to Invoke method: " + timer.owner.GetType().Name + "." + timer.method + " couldn't be called.");
                else
                    Call(() => m.Invoke(timer.owner, BindingFlags.DoNotWrapExceptions, null, null, null));
            }
        }

        static void Resume(Timer timer)
        {
            bool more = false;
            Call(() => more = timer.routine.MoveNext());
            if (!more)
            {
                timers.Remove(timer);
                return;
            }
            WaitForSeconds wait = timer.routine.Current as WaitForSeconds;
            // Any other yield, null included, resumes at the current time, so a routine started
            // during Start or Update is resumed again in that same frame's timer pass, while Unity
            // waits for the next frame.
            timer.due = now + (wait == null ? 0 : wait.seconds);
        }

        /// <summary>Destroys what was destroyed this frame, then swaps the scene if one was loaded.</summary>
        static void EndFrame()
        {
            foreach (GameObject go in destroyQueue.ToList())
            {
                if (go.Live)
                    Propagate(go, false);
                if (go.transform.parent != null)
                    go.transform.parent.children.Remove(go.transform);
                Mark(go);
            }
            destroyQueue.Clear();
            if (pendingScene != null)
                Swap();
        }

        static void Mark(GameObject go)
        {
            // No OnDestroy message is sent to the components, unlike Unity, which sends it to the
            // scripts of a destroyed object that had been awoken.
            go.destroyed = true;
            objects.Remove(go);
            foreach (Component c in go.components)
                c.destroyed = true;
            foreach (Transform child in go.transform.children)
                Mark(child.gameObject);
        }

        static void Swap()
        {
            string scene = pendingScene;
            pendingScene = null;
            if (!scenes.ContainsKey(scene))
            {
                Debug.Log("Scene '" + scene + "' couldn't be loaded: it is not registered.");
                return;
            }
            List<GameObject> old = objects.ToList();
            foreach (GameObject go in old.Where(o => o.Live && o.transform.parent == null))
                Propagate(go, false);
            foreach (GameObject go in old)
                Mark(go);
            timers.Clear();
            sceneName = scene;
            building = true;
            try
            {
                scenes[scene]();
            }
            finally
            {
                building = false;
            }
            foreach (GameObject go in objects.Where(o => o.Live && o.transform.parent == null).ToList())
                Propagate(go, true);
            EndFrame();
        }
    }
}
