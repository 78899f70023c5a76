// Stand-in for the Unity engine: values, input, time, preferences, sound, sprites, UI and TMPro types that the
// scripts in src/ use. Only the members that they call, and what the host needs to set input and read sound.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 zero => new Vector2(0, 0);
        public float magnitude => (float)Math.Sqrt(x * x + y * y);
        public Vector2 normalized => magnitude > 1e-5f ? this * (1 / magnitude) : zero;

        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);

        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);

        public static Vector2 operator *(float d, Vector2 a) => a * d;
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    }

    public struct Quaternion
    {
        public static Quaternion identity => new Quaternion();
    }

    public struct Bounds
    {
        public Bounds(Vector3 center, Vector3 size)
        {
            this.center = center;
            this.size = size;
        }

        public Vector3 center { get; }
        public Vector3 size { get; }
        public Vector3 min => new Vector3(center.x - size.x / 2, center.y - size.y / 2, center.z - size.z / 2);
        public Vector3 max => new Vector3(center.x + size.x / 2, center.y + size.y / 2, center.z + size.z / 2);

        public bool Intersects(Bounds other) =>
            min.x <= other.max.x && max.x >= other.min.x && min.y <= other.max.y && max.y >= other.min.y;
    }

    public static class Mathf
    {
        public static float Abs(float f) => Math.Abs(f);
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime => 0.02f * timeScale;
    }

    public enum KeyCode
    {
        Escape
    }

    public static class Input
    {
        private static readonly HashSet<string> _pressed = new HashSet<string>();

        /// <summary>
        /// Held by the host: -1, 0 or 1.
        /// </summary>
        public static float Horizontal;

        /// <summary>
        /// Pressed by the host for the next frame: a button name such as "Jump", or a key name such as "Escape".
        /// </summary>
        public static void Press(string name) => _pressed.Add(name);

        internal static void Clear() => _pressed.Clear();

        public static bool GetButtonDown(string buttonName) => _pressed.Contains(buttonName);

        public static bool GetKeyUp(KeyCode key) => _pressed.Contains(key.ToString());

        public static float GetAxisRaw(string axisName) => axisName == "Horizontal" ? Horizontal : 0;
    }

    public static class PlayerPrefs
    {
        private static Dictionary<string, int> _values;

        private static string FilePath => Environment.GetEnvironmentVariable("PLAYERPREFS_FILE")
            ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".brick-game-prefs");

        private static Dictionary<string, int> Values => _values ??= File.Exists(FilePath)
            ? File.ReadAllLines(FilePath).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue) => Values.TryGetValue(key, out var value) ? value : defaultValue;

        public static void SetInt(string key, int value) => Values[key] = value;

        public static void Save() => File.WriteAllLines(FilePath, Values.Select(p => p.Key + "\t" + p.Value));

        internal static void Reload() => _values = null;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static bool QuitRequested { get; internal set; }

        public static void Quit() => QuitRequested = true;
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        public AudioClip clip;

        public void Play()
        {
            if (!AudioListener.pause)
            {
                Console.WriteLine("sound: " + clip?.name);
            }
        }
    }

    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public class ScriptableObject : Object
    {
    }

    public class SerializeField : Attribute
    {
    }

    public class CreateAssetMenu : Attribute
    {
    }
}

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Sprite sprite;
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Component
    {
        public string text;
    }
}
