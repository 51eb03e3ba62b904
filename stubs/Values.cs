// Stand-in for Unity's value types and static services (Vector2, Vector3, Color, Mathf, Random, Time,
// Debug, Application, Screen, Input, the yield instructions and the inspector attributes).
using System;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static implicit operator Vector3(Vector2 v)
        {
            return new Vector3(v.x, v.y, 0);
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z = 0)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    /// <summary>
    /// Components are stored as given, without clamping.
    /// </summary>
    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a = 1f)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static bool operator ==(Color lhs, Color rhs)
        {
            // Compares exactly; Unity's Color equality counts colors within a tiny tolerance of
            // each other as equal.
            return lhs.r == rhs.r && lhs.g == rhs.g && lhs.b == rhs.b && lhs.a == rhs.a;
        }

        public static bool operator !=(Color lhs, Color rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(object other)
        {
            return other is Color c && this == c;
        }

        public override int GetHashCode()
        {
            return (r, g, b, a).GetHashCode();
        }

        public override string ToString()
        {
            return string.Format("RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
        }
    }

    public static class Mathf
    {
        public static float Pow(float f, float p)
        {
            return (float)Math.Pow(f, p);
        }

        public static float Sin(float f)
        {
            return (float)Math.Sin(f);
        }
    }

    public static class Random
    {
        private static System.Random generator = new System.Random();

        public static void InitState(int seed)
        {
            // The same seed gives a different sequence than Unity's own generator, since
            // System.Random uses another algorithm.
            generator = new System.Random(seed);
        }

        /// <summary>
        /// The upper bound is excluded.
        /// </summary>
        public static int Range(int minInclusive, int maxExclusive)
        {
            return maxExclusive <= minInclusive ? minInclusive : generator.Next(minInclusive, maxExclusive);
        }

        /// <summary>
        /// Both bounds are included.
        /// </summary>
        public static float Range(float minInclusive, float maxInclusive)
        {
            return minInclusive + (maxInclusive - minInclusive) * value;
        }

        /// <summary>
        /// From 0 to 1, both included.
        /// </summary>
        public static float value
        {
            get { return generator.Next(0, 16777217) / 16777216f; }
        }
    }

    public static class Time
    {
        public static float deltaTime
        {
            get { return Engine.FrameTime; }
        }
    }

    public static class Debug
    {
        /// <summary>
        /// The game's console: written to standard error, apart from what the screen shows.
        /// </summary>
        public static void Log(object message)
        {
            Console.Error.WriteLine("log: " + message);
        }

        public static void LogError(object message)
        {
            Console.Error.WriteLine("error: " + message);
        }
    }

    public static class Application
    {
        public static bool isEditor
        {
            // Fixed to false; Unity returns true while the game runs inside the Unity Editor.
            get { return false; }
        }

        /// <summary>
        /// The folder the host chooses for the game's files.
        /// </summary>
        public static string persistentDataPath { get; set; } = "data";
    }

    public static class Screen
    {
        /// <summary>
        /// Both sizes are fixed at 1920 by 1080; Unity reports the size of the actual screen or
        /// window.
        /// </summary>
        public static int width
        {
            get { return 1920; }
        }

        public static int height
        {
            get { return 1080; }
        }
    }

    public static class Input
    {
        private static readonly bool[] held = new bool[3];
        private static readonly bool[] down = new bool[3];

        public static bool GetMouseButton(int button)
        {
            return held[button];
        }

        public static bool GetMouseButtonDown(int button)
        {
            return down[button];
        }

        /// <summary>
        /// The host presses a button; it counts as pressed down in the next frame.
        /// </summary>
        public static void Press(int button)
        {
            down[button] = !held[button];
            held[button] = true;
        }

        public static void Release(int button)
        {
            held[button] = false;
            down[button] = false;
        }

        internal static void EndFrame()
        {
            Array.Clear(down, 0, down.Length);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    /// <summary>
    /// Runs on the same simulated clock as WaitForSeconds.
    /// </summary>
    public class WaitForSecondsRealtime
    {
        internal readonly float seconds;

        public WaitForSecondsRealtime(float time)
        {
            seconds = time;
        }
    }

    public sealed class WaitForEndOfFrame
    {
    }

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public sealed class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public readonly string header;

        public HeaderAttribute(string header)
        {
            this.header = header;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SpaceAttribute : Attribute
    {
        public readonly float height;

        public SpaceAttribute(float height = 8)
        {
            this.height = height;
        }
    }
}
