// Stand-in for the Unity engine, not Unity's code: the values, components and services that the game's
// scripts call. What a screen, speaker or browser would show is printed instead, one line each.
using System;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }

        public float magnitude { get { return (float)Math.Sqrt(x * x + y * y); } }

        public void Normalize()
        {
            // Here a vector becomes zero only when its length is exactly zero; Unity's Normalize
            // already gives zero below a small epsilon.
            float length = magnitude;
            x = length > 0 ? x / length : 0;
            y = length > 0 ? y / length : 0;
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 zero { get { return new Vector3(); } }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
    }

    /// <summary>Holds a rotation as Euler angles; no rotation maths.</summary>
    public struct Quaternion
    {
        internal Vector3 euler;

        public static Quaternion identity { get { return new Quaternion(); } }
    }

    public static class Mathf
    {
        public static float Floor(float f) { return (float)Math.Floor(f); }
    }

    public static class Random
    {
        static readonly System.Random generator = new System.Random();

        /// <summary>max is excluded; min when max is not above min.</summary>
        public static int Range(int min, int max) { return max > min ? generator.Next(min, max) : min; }
    }

    public static class Time
    {
        /// <summary>
        /// Fixed at 0.02 seconds for every frame in this stub, whereas Unity's deltaTime is the
        /// measured length of the last frame and varies.
        /// </summary>
        public static float deltaTime { get { return 0.02f; } }
        public static float time { get; internal set; }
    }

    public enum TouchPhase { Began, Ended }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    public static class Input
    {
        public static Touch[] touches { get; internal set; } = new Touch[0];
        public static Touch GetTouch(int index) { return touches[index]; }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class Application
    {
        public static void OpenURL(string url) { Console.WriteLine("Browser opens " + url); }

        /// <summary>Saves PlayerPrefs and ends the frame loop.</summary>
        public static void Quit()
        {
            PlayerPrefs.Save();
            Host.Quitting = true;
        }
    }

    public class Camera : Behaviour { }
    public class Rigidbody : Component { }
    public class Material : Object { }

    public class MeshRenderer : Component
    {
        public Material material;
    }

    public class Animator : Behaviour
    {
        public void SetTrigger(string trigger) { Console.WriteLine(gameObject.name + " animates " + trigger); }
    }

    public class AudioSource : Behaviour
    {
        public void Play() { Console.WriteLine(gameObject.name + " plays its sound"); }
    }
}
