// Stand-in for the Unity engine: vectors, quaternion, colour, Mathf, Random and Time, with only the members
// that the game's scripts call.
using System;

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

        public static Vector2 Lerp(Vector2 a, Vector2 b, float t)
        {
            return (Vector2)Vector3.Lerp(a, b, t);
        }

        public static implicit operator Vector2(Vector3 v)
        {
            return new Vector2(v.x, v.y);
        }

        public static implicit operator Vector3(Vector2 v)
        {
            return new Vector3(v.x, v.y, 0);
        }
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

        internal float this[int axis]
        {
            // Any axis other than 0 or 1 gives z here, where Unity throws for an index outside 0
            // to 2.
            get { return axis == 0 ? x : axis == 1 ? y : z; }
        }

        /// <summary>From a to b by t, with t clamped to 0..1.</summary>
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            return a + (new Vector3(b.x - a.x, b.y - a.y, b.z - a.z) * t);
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator *(Vector3 v, float f)
        {
            return new Vector3(v.x * f, v.y * f, v.z * f);
        }

        public override string ToString()
        {
            return FormattableString.Invariant($"({x:0.##}, {y:0.##}, {z:0.##})");
        }
    }

    public struct Quaternion
    {
        public static Quaternion identity { get; } = new Quaternion();
    }

    public struct Color
    {
        public static Color cyan { get; } = new Color();
    }

    public static class Mathf
    {
        public const float Infinity = float.PositiveInfinity;
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static float Range(float min, float max)
        {
            // max is never returned here, since NextDouble stays below 1; Unity's float Range
            // includes max.
            return min + (float)random.NextDouble() * (max - min);
        }

        /// <summary>min included, max excluded.</summary>
        public static int Range(int min, int max)
        {
            return max > min ? random.Next(min, max) : min;
        }
    }

    public static class Time
    {
        public static float deltaTime
        {
            // This is a fixed 0.02 s, unlike Unity, which gives the measured time of the last
            // frame.
            get { return Player.frameTime; }
        }
    }
}
