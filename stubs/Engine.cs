// Stand-in for the Unity engine's objects and frame loop: only what the game's scripts call.
// Engine.Run and Engine.Clear are this stand-in's own; Unity has no such calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
    public class Object {
        public static T[] FindObjectsOfType<T>() {
            return Engine._Objects.Where(o => o.activeSelf).SelectMany(o => o.GetComponents<T>()).ToArray();
        }
    }

    public class GameObject : Object {
        public string name;
        public Transform transform = new Transform();
        public bool activeSelf = true;
        internal List<Component> _Components = new List<Component>();

        public GameObject(string name) {
            this.name = name;
            transform.gameObject = this;
            _Components.Add(transform);
            Engine._Objects.Add(this);
        }

        /// <summary>
        /// Activating wakes only behaviours not yet awoken; unlike Unity, this stub sends no
        /// OnEnable or OnDisable.
        /// </summary>
        public void SetActive(bool value) {
            activeSelf = value;
            if (value) {
                foreach (Behaviour b in GetComponents<Behaviour>()) {
                    b.Wake();
                }
            }
        }

        public T AddComponent<T>() where T : Component, new() {
            T component = new T();
            component.gameObject = this;
            _Components.Add(component);
            if (activeSelf && component is Behaviour) {
                (component as Behaviour).Wake();
            }
            return component;
        }

        public T GetComponent<T>() {
            return GetComponents<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>() {
            return _Components.OfType<T>().ToArray();
        }

        // Calls the method of that name, public or private, on every script of this object.
        public void SendMessage(string methodName, object value) {
            bool received = false;
            foreach (MonoBehaviour b in GetComponents<MonoBehaviour>()) {
                received |= b.Call(methodName, value);
            }
            if (!received) {
                Debug.Log("SendMessage " + methodName + " has no receiver!");
            }
        }

        public static GameObject Find(string name) {
            return Engine._Objects.Find(o => o.activeSelf && o.name == name);
        }
    }

    public class Component : Object {
        public GameObject gameObject;

        public Transform transform {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>() {
            return gameObject.GetComponent<T>();
        }

        public T[] GetComponents<T>() {
            return gameObject.GetComponents<T>();
        }
    }

    public class Transform : Component {
        public Vector3 position;

        /// <summary>
        /// Only the position moves here, while Unity's RotateAround also turns the transform's
        /// rotation.
        /// </summary>
        public void RotateAround(Vector3 point, Vector3 axis, float angle) {
            // Rodrigues' rotation of the offset from point about the unit axis.
            float a = angle * (float)Math.PI / 180f;
            float length = (float)Math.Sqrt(axis.x * axis.x + axis.y * axis.y + axis.z * axis.z);
            Vector3 k = axis * (1f / length);
            Vector3 v = position - point;
            Vector3 cross = new Vector3(k.y * v.z - k.z * v.y, k.z * v.x - k.x * v.z, k.x * v.y - k.y * v.x);
            float dot = k.x * v.x + k.y * v.y + k.z * v.z;
            position = point + v * (float)Math.Cos(a) + cross * (float)Math.Sin(a) + k * (dot * (1f - (float)Math.Cos(a)));
        }
    }

    public class Behaviour : Component {
        public bool enabled = true;
        bool _Awoken;
        internal bool _Started;

        internal void Wake() {
            if (!_Awoken) {
                _Awoken = true;
                Call("Awake", null);
            }
        }

        internal bool Call(string methodName, object value) {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            if (method == null) {
                return false;
            }
            ParameterInfo[] parameters = method.GetParameters();
            object[] args = parameters.Length == 0 ? null : new object[] { Convert.ChangeType(value, parameters[0].ParameterType) };
            method.Invoke(this, args);
            return true;
        }
    }

    public class MonoBehaviour : Behaviour {
        class Routine {
            public IEnumerator Body;
            public string Name;
            public float Until;
        }
        List<Routine> _Routines = new List<Routine>();
        List<KeyValuePair<string, float>> _Invokes = new List<KeyValuePair<string, float>>();

        public void StartCoroutine(IEnumerator routine) {
            Step(new Routine { Body = routine });
        }

        public void StartCoroutine(string methodName) {
            IEnumerator body = (IEnumerator)GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).Invoke(this, null);
            Step(new Routine { Body = body, Name = methodName });
        }

        // Stops only the coroutines that were started by that name.
        public void StopCoroutine(string methodName) {
            _Routines.RemoveAll(r => r.Name == methodName);
        }

        public void Invoke(string methodName, float time) {
            _Invokes.Add(new KeyValuePair<string, float>(methodName, Time.time + time));
        }

        /// <summary>
        /// A yield that is not WaitForSeconds resumes at the next Tick with no wait, which can come
        /// in the same frame the coroutine started. In Unity a yield of null waits for the next
        /// frame, and a yielded IEnumerator runs as a nested coroutine.
        /// </summary>
        void Step(Routine routine) {
            _Routines.Remove(routine);
            if (routine.Body.MoveNext()) {
                WaitForSeconds wait = routine.Body.Current as WaitForSeconds;
                routine.Until = Time.time + (wait == null ? 0f : wait.seconds);
                _Routines.Add(routine);
            }
        }

        internal void Tick() {
            foreach (Routine routine in _Routines.ToArray()) {
                if (_Routines.Contains(routine) && Time.time >= routine.Until) {
                    Step(routine);
                }
            }
            foreach (KeyValuePair<string, float> invoke in _Invokes.ToArray()) {
                if (Time.time >= invoke.Value) {
                    _Invokes.Remove(invoke);
                    Call(invoke.Key, null);
                }
            }
        }
    }

    public class WaitForSeconds {
        public float seconds;

        public WaitForSeconds(float seconds) {
            this.seconds = seconds;
        }
    }

    public static class Engine {
        internal static List<GameObject> _Objects = new List<GameObject>();

        public static void Clear() {
            _Objects.Clear();
            Time.time = 0f;
            Time.deltaTime = 0f;
            Time.timeScale = 1f;
            Time.realtimeSinceStartup = 0f;
            Time._FixedTime = 0f;
        }

        // Advances the game in frames of 1/60 s, in Unity's order of messages.
        public static void Run(float seconds) {
            for (int frame = 0; frame < Math.Round(seconds * 60f); frame++) {
                Time.realtimeSinceStartup += 1f / 60f;
                Time.deltaTime = Time.timeScale / 60f;
                Time.time += Time.deltaTime;
                foreach (Behaviour b in Live()) {
                    if (!b._Started) {
                        b._Started = true;
                        b.Call("Start", null);
                    }
                }
                while (Time._FixedTime + 0.02f <= Time.time) {
                    Time._FixedTime += 0.02f;
                    Send("FixedUpdate");
                }
                Send("Update");
                foreach (MonoBehaviour b in Live().OfType<MonoBehaviour>()) {
                    b.Tick();
                }
                Send("LateUpdate");
            }
        }

        static Behaviour[] Live() {
            return _Objects.ToArray().Where(o => o.activeSelf).SelectMany(o => o.GetComponents<Behaviour>()).Where(b => b.enabled).ToArray();
        }

        static void Send(string message) {
            foreach (Behaviour b in Live()) {
                if (b._Started) {
                    b.Call(message, null);
                }
            }
        }
    }
}
