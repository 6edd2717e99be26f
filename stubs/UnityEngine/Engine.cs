// Stand-in of the Unity engine, not the engine: the frame loop and the engine's static services.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
    /// <summary>The player loop: the player and the tests run the game one frame at a time.</summary>
    public static class Engine
    {
        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public double resumeAt;
            public int frame;
        }
        internal static readonly List<Routine> routines = new List<Routine>();
        static int frameCount;

        /// <summary>One frame: Start where not yet run, Update, the coroutines that are due, then OnAnimatorIK.</summary>
        public static void Frame(float seconds)
        {
            frameCount++;
            Time.deltaTime = seconds;
            Time.now += seconds;
            Each(c => !c.started, c =>
            {
                c.started = true;
                if (c.Call("Start") is IEnumerator routine) ((MonoBehaviour)c).StartCoroutine(routine);
            });
            Each(c => c.started, c => c.Call("Update"));
            foreach (Routine r in routines.ToArray())
            {
                if (routines.Contains(r) && r.frame != frameCount && Time.now >= r.resumeAt) Step(r);
            }
            Each(c => c.GetComponent<Animator>() != null, c => c.Call("OnAnimatorIK", 0));
            Input.down = null;
        }

        /// <summary>Calls each live component of an active object that is due, as the objects stand at that moment.</summary>
        static void Each(Func<Component, bool> due, Action<Component> call)
        {
            foreach (Component c in GameObject.all.ToArray().SelectMany(g => g.components.ToArray()).ToArray())
            {
                if (c.gameObject.activeSelf && !c.destroyed && due(c)) call(c);
            }
        }

        internal static void Step(Routine r)
        {
            r.frame = frameCount;
            bool more;
            try
            {
                more = r.body.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogError(e);
                more = false;
            }
            if (!more)
            {
                routines.Remove(r);
                return;
            }
            WaitForSeconds wait = r.body.Current as WaitForSeconds;
            // Any yield other than WaitForSeconds, including a nested coroutine, resumes next
            // frame here, while Unity waits for a nested coroutine to finish.
            r.resumeAt = wait == null ? 0 : Time.now + wait.seconds;
        }

        /// <summary>A new world, as a fresh launch of the game: no objects, no saved data, sound on, time 0.</summary>
        public static void Reset()
        {
            foreach (GameObject g in GameObject.all.ToArray()) Object.Destroy(g);
            routines.Clear();
            PlayerPrefs.DeleteAll();
            AudioListener.volume = 1f;
            Time.now = 0;
            Input.down = null;
            AndroidJavaObject.calls.Clear();
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Time
    {
        internal static double now;
        public static float deltaTime { get; internal set; }
    }

    /// <summary>
    /// Only T is defined, unlike Unity's KeyCode, which names every key.
    /// </summary>
    public enum KeyCode { T }

    public static class Input
    {
        internal static KeyCode? down;
        /// <summary>The key is down during the next frame.</summary>
        public static void Press(KeyCode key) { down = key; }
        public static bool GetKeyDown(KeyCode key) { return down == key; }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static int Range(int minInclusive, int maxExclusive) { return random.Next(minInclusive, maxExclusive); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Held in memory only, so values vanish when the process exits, while Unity's PlayerPrefs
        /// persist between launches.
        /// </summary>
        static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
        public static int Count { get { return prefs.Count; } }
        public static string GetString(string key) { return prefs.TryGetValue(key, out object v) && v is string ? (string)v : ""; }
        public static void SetString(string key, string value) { prefs[key] = value; }
        public static int GetInt(string key) { return prefs.TryGetValue(key, out object v) && v is int ? (int)v : 0; }
        public static void SetInt(string key, int value) { prefs[key] = value; }
        public static void DeleteAll() { prefs.Clear(); }
    }

    /// <summary>
    /// Only two languages here, unlike Unity's SystemLanguage.
    /// </summary>
    public enum SystemLanguage { English, ChineseSimplified }

    public static class Application
    {
        /// <summary>
        /// A settable field fixed at English, while Unity reports the device's language read-only.
        /// </summary>
        public static SystemLanguage systemLanguage = SystemLanguage.English;
    }

    public static class AudioListener
    {
        public static float volume = 1f;
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z); }
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public static Quaternion identity { get { return new Quaternion { w = 1 }; } }
    }

    public class SerializeField : Attribute { }
    public class HideInInspector : Attribute { }
    public class ExecuteInEditMode : Attribute { }
    public class ContextMenu : Attribute
    {
        public ContextMenu(string itemName) { }
    }
}
