// Stand-in for Unity's plain engine types that the game's scripts call: Vector3, Time, Random,
// Debug, Screen, SleepTimeout and PlayerPrefs (kept as key=value lines in PlayerPrefs.txt in the
// working folder, so saved values outlast the program).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
    public struct Vector3 {
        public float x, y, z;
        public static readonly Vector3 zero = new Vector3(0f, 0f, 0f);
        public static readonly Vector3 up = new Vector3(0f, 1f, 0f);
        public static readonly Vector3 right = new Vector3(1f, 0f, 0f);

        public Vector3(float x, float y, float z) {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b) {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        public static Vector3 operator *(Vector3 a, float d) {
            return new Vector3(a.x * d, a.y * d, a.z * d);
        }

        public static float Distance(Vector3 a, Vector3 b) {
            Vector3 d = a - b;
            return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
        }
    }

    public static class Time {
        /// <summary>
        /// Nothing in this stub advances these fields, unlike Unity, where the engine updates them
        /// every frame.
        /// </summary>
        public static float time;
        public static float deltaTime;
        public static float timeScale = 1f;
        public static float realtimeSinceStartup;
        internal static float _FixedTime;
    }

    public static class Random {
        static System.Random _Random = new System.Random();

        public static int Range(int min, int max) {
            return _Random.Next(min, max);
        }

        public static float Range(float min, float max) {
            return min + (float)_Random.NextDouble() * (max - min);
        }
    }

    public static class Debug {
        public static void Log(object message) {
            Console.WriteLine(message);
        }
    }

    public static class SleepTimeout {
        public const int NeverSleep = -1;
    }

    public static class Screen {
        /// <summary>
        /// A plain field here, so setting it only stores the number, unlike Unity, where it
        /// controls when a handheld device's screen dims.
        /// </summary>
        public static int sleepTimeout;
    }

    public static class PlayerPrefs {
        const string FileName = "PlayerPrefs.txt";
        static Dictionary<string, int> _Values;

        static Dictionary<string, int> Values {
            get {
                if (_Values == null) {
                    _Values = new Dictionary<string, int>();
                    if (System.IO.File.Exists(FileName)) {
                        foreach (string line in System.IO.File.ReadAllLines(FileName)) {
                            string[] pair = line.Split('=');
                            _Values[pair[0]] = int.Parse(pair[1]);
                        }
                    }
                }
                return _Values;
            }
        }

        public static int GetInt(string key, int defaultValue) {
            int value;
            return Values.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value) {
            Values[key] = value;
        }

        public static void DeleteAll() {
            Values.Clear();
        }

        public static void Save() {
            System.IO.File.WriteAllLines(FileName, Values.Select(p => p.Key + "=" + p.Value));
        }
    }
}
