// Stand-in for the Unity engine's Vector3, Quaternion (handed on to System.Numerics), Mathf and Time.
using System;
using NVector3 = System.Numerics.Vector3;
using NQuaternion = System.Numerics.Quaternion;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static readonly Vector3 right = new Vector3(1, 0, 0);
        public static readonly Vector3 up = new Vector3(0, 1, 0);
        public static readonly Vector3 forward = new Vector3(0, 0, 1);

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        public static Vector3 operator *(Vector3 a, float d)
        {
            return new Vector3(a.x * d, a.y * d, a.z * d);
        }

        internal NVector3 ToNumerics()
        {
            return new NVector3(x, y, z);
        }

        public override string ToString()
        {
            return $"({x:F2}, {y:F2}, {z:F2})";
        }
    }

    public struct Quaternion
    {
        NQuaternion value;

        Quaternion(NQuaternion value)
        {
            this.value = value;
        }

        public static readonly Quaternion identity = new Quaternion(NQuaternion.Identity);

        public static Quaternion AngleAxis(float angle, Vector3 axis)
        {
            return new Quaternion(NQuaternion.CreateFromAxisAngle(NVector3.Normalize(axis.ToNumerics()), angle * MathF.PI / 180));
        }

        public static Quaternion Inverse(Quaternion rotation)
        {
            return new Quaternion(NQuaternion.Inverse(rotation.value));
        }

        public static Quaternion operator *(Quaternion a, Quaternion b)
        {
            return new Quaternion(a.value * b.value);
        }

        public static Vector3 operator *(Quaternion rotation, Vector3 point)
        {
            NVector3 turned = NVector3.Transform(point.ToNumerics(), rotation.value);
            return new Vector3(turned.X, turned.Y, turned.Z);
        }
    }

    public static class Mathf
    {
        /// <summary>
        /// A negative maxDelta makes Math.Clamp throw, unlike Unity's MoveTowards, which then moves
        /// away from target; for other values the result matches.
        /// </summary>
        public static float MoveTowards(float current, float target, float maxDelta)
        {
            return Math.Clamp(target, current - maxDelta, current + maxDelta);
        }
    }

    public static class Time
    {
        /// <summary>
        /// This is fixed at 0.02 seconds and never advanced, unlike Unity, which measures deltaTime
        /// each frame.
        /// </summary>
        public static float deltaTime = 0.02f;
        public static float fixedDeltaTime = 0.02f;
    }
}
