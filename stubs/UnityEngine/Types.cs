// A stand-in for the Unity engine, not the engine itself: its value types and static services.
// The host sets Screen and Input; the engine clears one-step input after each step.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 zero { get { return new Vector2(0, 0); } }
        public float magnitude { get { return MathF.Sqrt(x * x + y * y); } }
        public Vector2 normalized { get { return magnitude > 1e-5f ? this / magnitude : zero; } }
        public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
        public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
        public static Vector2 operator -(Vector2 a) { return new Vector2(-a.x, -a.y); }
        public static Vector2 operator *(Vector2 a, Vector2 b) { return new Vector2(a.x * b.x, a.y * b.y); }
        public static Vector2 operator /(Vector2 a, Vector2 b) { return new Vector2(a.x / b.x, a.y / b.y); }
        public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
        public static Vector2 operator *(float d, Vector2 a) { return a * d; }
        public static Vector2 operator /(Vector2 a, float d) { return new Vector2(a.x / d, a.y / d); }
        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
        public override string ToString() { return FormattableString.Invariant($"({x:0.00}, {y:0.00})"); }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
        public static Vector3 right { get { return new Vector3(1, 0, 0); } }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public override string ToString() { return FormattableString.Invariant($"({x:0.00}, {y:0.00}, {z:0.00})"); }
    }

    // Only turns about z are kept. The all-zero value counts as no turn, as the scripts use it.
    public struct Quaternion
    {
        public float x, y, z, w;
        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
        public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }
        internal float Angle { get { return 2 * MathF.Atan2(z, w) * 180 / MathF.PI; } }
        internal static Quaternion AboutZ(float degrees)
        {
            float half = degrees * MathF.PI / 360;
            return new Quaternion(0, 0, MathF.Sin(half), MathF.Cos(half));
        }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public static class Time
    {
        /// <summary>
        /// Unlike Unity, where these are read-only and advanced by the engine, they are plain
        /// fields here. deltaTime stays 0.02 s unless it is set.
        /// </summary>
        public static float deltaTime = 0.02f, fixedDeltaTime = 0.02f, time;
    }

    public static class Mathf
    {
        public static float Floor(float f) { return MathF.Floor(f); }
        public static float Abs(float f) { return MathF.Abs(f); }
        public static float Min(float a, float b) { return MathF.Min(a, b); }
        /// <summary>
        /// Math.Clamp throws when min is above max, and Unity's Mathf.Clamp does not.
        /// </summary>
        public static float Clamp(float value, float min, float max) { return Math.Clamp(value, min, max); }
    }

    public static class Screen
    {
        public static int width = 1280, height = 720;
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public enum KeyCode { Space = 32 }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    public enum TouchPhase { Began }

    public static class Input
    {
        public static float scrollWheel;
        public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        public static readonly List<Touch> touches = new List<Touch>();

        /// <summary>
        /// Any other axis name gives 0 here, while Unity reads the axes set up in its input
        /// settings.
        /// </summary>
        public static float GetAxis(string axisName) { return axisName == "Mouse ScrollWheel" ? scrollWheel : 0; }
        public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
        public static int touchCount { get { return touches.Count; } }
        public static Touch GetTouch(int index) { return touches[index]; }

        internal static void Clear()
        {
            scrollWheel = 0;
            keysDown.Clear();
            touches.Clear();
        }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        /// <summary>
        /// Values are kept only in memory and cannot be read back here, while Unity saves them
        /// between runs.
        /// </summary>
        public static void SetInt(string key, int value) { ints[key] = value; }
    }

    public static class LayerMask
    {
        static readonly string[] layers = { "Default", "Item" };
        public static int NameToLayer(string layerName) { return Array.IndexOf(layers, layerName); }
        /// <summary>
        /// A name with no layer gives -1, and 1 &lt;&lt; -1 sets bit 31. Unity's GetMask skips such
        /// names.
        /// </summary>
        public static int GetMask(params string[] layerNames) { return layerNames.Aggregate(0, (mask, n) => mask | 1 << NameToLayer(n)); }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }
}
