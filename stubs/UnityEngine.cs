// Stand-in for the Unity engine and its UI button, with a small player loop and no renderer.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
    public class Object {
        public string name;

        public static implicit operator bool (Object o) { return o != null; }
    }

    public class GameObject : Object {
        internal static List<GameObject> all = new List<GameObject>();
        List<Component> components = new List<Component>();
        public bool activeSelf = true;
        public Transform transform;

        public GameObject (string name) {
            this.name = name;
            all.Add(this);
            transform = AddComponent<Transform>();
        }

        public bool activeInHierarchy {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive (bool value) { activeSelf = value; }

        public static GameObject Find (string name) {
            return all.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        }

        public T AddComponent<T> () where T : Component, new() {
            T component = new T { name = name, gameObject = this };
            components.Add(component);
            return component;
        }

        internal IEnumerable<T> GetComponents<T> () { return components.OfType<T>(); }

        public T GetComponent<T> () { return GetComponents<T>().FirstOrDefault(); }

        public T[] GetComponentsInChildren<T> (bool includeInactive = false) {
            if (!includeInactive && !activeInHierarchy) return new T[0];
            return GetComponents<T>().Concat(transform.children.SelectMany(c => c.GetComponentsInChildren<T>(includeInactive))).ToArray();
        }
    }

    public class Component : Object {
        public GameObject gameObject;

        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T> () { return gameObject.GetComponent<T>(); }

        public T[] GetComponentsInChildren<T> (bool includeInactive = false) { return gameObject.GetComponentsInChildren<T>(includeInactive); }
    }

    public class Behaviour : Component {
        public bool enabled = true;
    }

    public class Renderer : Behaviour { }

    public class Collider : Behaviour { }

    public class Animator : Behaviour {
        public string state;

        /// <summary>
        /// Only records the state name, and nothing is animated, unlike Unity, where Play starts
        /// the named state.
        /// </summary>
        public void Play (string stateName) { state = stateName; }
    }

    public class Camera : Behaviour {
        public static Camera main {
            // Returns the first Camera on any object and throws when there is none. Unity's
            // Camera.main looks for an enabled camera tagged MainCamera and gives null when none
            // is found.
            get { return GameObject.all.Select(o => o.GetComponent<Camera>()).First(c => c); }
        }
    }

    public class Transform : Component, IEnumerable {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Transform parent;
        internal List<Transform> children = new List<Transform>();

        public Vector3 forward { get { return rotation * Vector3.forward; } }

        public void SetParent (Transform newParent) {
            parent = newParent;
            // The child is not taken out of an earlier parent's list, unlike Unity, where
            // SetParent moves it.
            newParent.children.Add(this);
        }

        public void LookAt (Vector3 target, Vector3 up) {
            rotation = Quaternion.LookRotation(target + position * -1, up);
        }

        public IEnumerator GetEnumerator () { return children.GetEnumerator(); }
    }

    public struct Vector3 {
        public float x, y, z;

        public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
        public static Vector3 up { get { return new Vector3(0, 1, 0); } }
        /// <summary>
        /// A zero vector gives NaN here, while Unity returns the zero vector.
        /// </summary>
        public Vector3 normalized { get { return this * (1 / MathF.Sqrt(x * x + y * y + z * z)); } }

        public static Vector3 Cross (Vector3 a, Vector3 b) {
            return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
        }

        public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator * (Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

        public override string ToString () { return string.Format("({0:F2}, {1:F2}, {2:F2})", x, y, z); }
    }

    // Kept as the axes that right, up and forward turn into.
    public struct Quaternion {
        Vector3 right, up, forward;

        public static Quaternion identity { get { return LookRotation(Vector3.forward, Vector3.up); } }

        public static Quaternion LookRotation (Vector3 forward, Vector3 upwards) {
            Vector3 f = forward.normalized, r = Vector3.Cross(upwards, f).normalized;
            return new Quaternion { right = r, up = Vector3.Cross(f, r), forward = f };
        }

        public static Vector3 operator * (Quaternion q, Vector3 v) { return q.right * v.x + q.up * v.y + q.forward * v.z; }
    }

    public class MonoBehaviour : Behaviour {
        internal bool started;
        List<(string name, IEnumerator routine)> routines = new List<(string, IEnumerator)>();

        public void StartCoroutine (IEnumerator routine) { Begin(null, routine); }

        public void StartCoroutine (string methodName) { Begin(methodName, (IEnumerator)Call(methodName)); }

        public void StopCoroutine (string methodName) { routines.RemoveAll(r => r.name == methodName); }

        void Begin (string name, IEnumerator routine) {
            if (routine.MoveNext()) routines.Add((name, routine));
        }

        internal object Call (string methodName) {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return method == null ? null : method.Invoke(this, null);
        }

        internal void StepCoroutines () {
            foreach (var r in routines.ToList()) {
                WaitForSeconds wait = r.routine.Current as WaitForSeconds;
                if (!routines.Contains(r) || wait != null && Time.time < wait.until) continue;
                if (!r.routine.MoveNext()) routines.Remove(r);
            }
        }
    }

    public class WaitForSeconds {
        internal float until;

        public WaitForSeconds (float seconds) { until = Time.time + seconds; }
    }

    public static class Time {
        public static float deltaTime, time;
    }

    public enum TouchPhase { Began, Stationary, Ended }

    public struct Touch {
        public TouchPhase phase;
    }

    public static class Input {
        public static List<Touch> touches = new List<Touch>();

        public static int touchCount { get { return touches.Count; } }

        public static Touch GetTouch (int index) { return touches[index]; }
    }

    public static class Debug {
        public static void Log (object message) { Console.WriteLine(message); }
    }

    public static class ScreenCapture {
        /// <summary>
        /// Writes an empty file at once, where Unity writes the captured image as a PNG at the end
        /// of the frame.
        /// </summary>
        public static void CaptureScreenshot (string filename) { File.WriteAllBytes(filename, new byte[0]); }
    }

    // Start once, then Update, then coroutines; a touch that Began is Stationary the next frame.
    public static class PlayerLoop {
        public static void NewScene () {
            GameObject.all.Clear();
            Input.touches.Clear();
        }

        public static void Frame (float deltaTime) {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            List<MonoBehaviour> scripts = GameObject.all.Where(o => o.activeInHierarchy)
                .SelectMany(o => o.GetComponents<MonoBehaviour>()).Where(s => s.enabled).ToList();
            foreach (MonoBehaviour script in scripts.Where(s => !s.started)) {
                script.started = true;
                script.Call("Start");
            }
            foreach (MonoBehaviour script in scripts) script.Call("Update");
            // Only enabled scripts on active objects get their coroutines stepped. So a disabled
            // script's coroutines pause here, while Unity keeps running them until the object is
            // deactivated, which stops them.
            foreach (MonoBehaviour script in scripts) script.StepCoroutines();
            Input.touches.RemoveAll(t => t.phase == TouchPhase.Ended);
            for (int i = 0; i < Input.touches.Count; i++) Input.touches[i] = new Touch { phase = TouchPhase.Stationary };
        }
    }
}

namespace UnityEngine.UI {
    public class Button : MonoBehaviour {
        public bool interactable = true;
    }
}
