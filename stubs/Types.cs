// Stand-in for Unity's value types, Random, Debug, the inspector attributes, the 2D physics
// components (values only: physics is not simulated), meshes, audio and the Android Java bridge.
// Sprite, Material and AudioClip are named blank placeholders.
using System;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero => default;
        public static Vector3 forward => new Vector3(0, 0, 1);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public override string ToString() => $"({x}, {y}, {z})";
    }

    public struct Quaternion
    {
        public Vector3 eulerAngles;
        public static Quaternion identity => default;
        public static Quaternion Euler(Vector3 euler) => new Quaternion { eulerAngles = euler };
    }

    public struct Color
    {
        public float r, g, b, a;
        public static Color white => new Color { r = 1, g = 1, b = 1, a = 1 };
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static int Range(int minInclusive, int maxExclusive) => random.Next(minInclusive, maxExclusive);
        public static float Range(float minInclusive, float maxInclusive) => minInclusive + (float)random.NextDouble() * (maxInclusive - minInclusive);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message) => Console.WriteLine("warning: " + message);
    }

    public class SerializeField : Attribute { }
    public class HideInInspector : Attribute { }
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public class Sprite : Object { }
    public class Material : Object { }
    public class AudioClip : Object { }

    public class MeshRenderer : Component
    {
        public Material material;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public void Play() => Debug.Log("play " + clip.name);
        public void Stop() => Debug.Log("stop " + clip.name);
        public void PlayOneShot(AudioClip clip) => Debug.Log("play " + clip.name);
    }

    public class Collider2D : Behaviour { }

    public enum RigidbodyConstraints2D { None = 0, FreezePosition = 3 }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public RigidbodyConstraints2D constraints;
    }

    public struct JointMotor2D
    {
        public float motorSpeed, maxMotorTorque;
    }

    public class WheelJoint2D : Behaviour
    {
        public JointMotor2D motor;
    }

    /// <summary>Stands for a Java object; the only one here is the activity, which logs each call.</summary>
    public class AndroidJavaObject
    {
        public void Call(string methodName, params object[] args) => Debug.Log("activity " + methodName + "(" + string.Join(", ", args) + ")");
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) { }
        public T GetStatic<T>(string fieldName) => (T)(object)new AndroidJavaObject();
    }
}
