// Stand-in for the Unity engine, which cannot run here: only the members the scripts call, kept in
// memory. There is no renderer, physics or audio device; Engine.cs does the host's part.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using N = System.Numerics;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        /// <summary>False when the object is null or destroyed, as in Unity.</summary>
        public static implicit operator bool(Object obj) => obj != null && !obj.destroyed;

        public override string ToString() => name;

        /// <summary>
        /// Destruction takes effect at once here, while Unity's Destroy waits until the current
        /// frame's Update loop is done.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject gameObject)
            {
                gameObject.components.ForEach(component => component.destroyed = true);
                Engine.scene.Remove(gameObject);
            }
            obj.destroyed = true;
        }

        /// <summary>Copies the object and its components, placed at the given position and rotation.</summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // A component passed as original throws an InvalidCastException here, while Unity's
            // Instantiate also accepts a component and copies its GameObject.
            GameObject source = (GameObject)original;
            GameObject copy = new GameObject(source.name + "(Clone)") { tag = source.tag, active = source.active };
            foreach (Component component in source.components.Skip(1))
            {
                Component clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                // The clone's scripts get Awake and Start only at the next Engine.Play, while
                // Unity sends Awake to an active clone during Instantiate.
                if (clone is MonoBehaviour script)
                    script.awoken = script.started = false;
                copy.components.Add(clone);
            }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            copy.transform.localScale = source.transform.localScale;
            return copy;
        }

        /// <summary>The live components of active objects, in an array of the asked element type.</summary>
        public static Object[] FindObjectsOfType(Type type)
        {
            Object[] found = Engine.scene.Where(g => g.active).SelectMany(g => g.components).Where(type.IsInstanceOfType).ToArray();
            Array result = Array.CreateInstance(type, found.Length);
            Array.Copy(found, result, found.Length);
            return (Object[])result;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            AddComponent(typeof(Transform));
            Engine.scene.Add(this);
        }

        public Transform transform => (Transform)components[0];

        public GameObject gameObject => this;

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(required.type) == null)
                    AddComponent(required.type);
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

        /// <summary>
        /// A tag that matches no object, defined or not, gives null in this stub, while Unity
        /// throws for a tag that is not defined.
        /// </summary>
        public static GameObject FindWithTag(string tag) => Engine.scene.FirstOrDefault(g => g.active && g.tag == tag);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public Transform transform => gameObject.transform;

        public Renderer renderer => (Renderer)GetComponent(typeof(Renderer));

        public AudioSource audio => (AudioSource)GetComponent(typeof(AudioSource));

        /// <summary>Its GameObject's.</summary>
        public bool active { get => gameObject.active; set => gameObject.active = value; }

        public Component GetComponent(Type type) => gameObject.GetComponent(type);
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        /// <summary>Runs to the first yield at once; Engine.Frame resumes it.</summary>
        public void StartCoroutine(IEnumerator routine) => Engine.Run(this, routine);
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = new Quaternion(N.Quaternion.Identity);
        public Vector3 localScale = new Vector3(1, 1, 1);

        /// <summary>Turns by euler degrees about the local axes, in the order Z, X, Y.</summary>
        public void Rotate(Vector3 eulers)
        {
            const float toRadians = MathF.PI / 180;
            rotation = new Quaternion(rotation.q * N.Quaternion.CreateFromYawPitchRoll(eulers.y * toRadians, eulers.x * toRadians, eulers.z * toRadians));
        }

        public Vector3 TransformPoint(Vector3 point) => new Vector3(position.v + N.Vector3.Transform(localScale.v * point.v, rotation.q));
    }

    public class Camera : Behaviour
    {
    }

    public class Light : Behaviour
    {
    }

    /// <summary>There is no audio device: Play only marks the source as playing.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public float volume = 1;
        public bool mute;

        public bool isPlaying { get; private set; }

        /// <summary>
        /// isPlaying stays true from here on, while in Unity it turns false once a clip that does
        /// not loop has ended.
        /// </summary>
        public void Play() => isPlaying = true;
    }

    public class AudioClip : Object
    {
        public float length;
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class Material : Object
    {
        public Color color = Color.white;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }

    public class Sprite : Object
    {
    }

    public class TextMesh : Component
    {
        public string text = string.Empty;
    }

    public class Collision
    {
        public GameObject gameObject;
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color green => new Color(0, 1, 0);
        public static Color white => new Color(1, 1, 1);
        public static Color red => new Color(1, 0, 0);

        public override string ToString() => $"RGBA({r:F3}, {g:F3}, {b:F3}, {a:F3})";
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

        internal Vector3(N.Vector3 v) : this(v.X, v.Y, v.Z)
        {
        }

        internal N.Vector3 v => new N.Vector3(x, y, z);

        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.v * d);

        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.v - b.v);

        public static float Distance(Vector3 a, Vector3 b) => N.Vector3.Distance(a.v, b.v);
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        internal Quaternion(N.Quaternion q)
        {
            x = q.X;
            y = q.Y;
            z = q.Z;
            w = q.W;
        }

        internal N.Quaternion q => new N.Quaternion(x, y, z, w);

        /// <summary>The rotation that turns +Z to forward, with +Y kept up (left-handed, as Unity).</summary>
        public static Quaternion LookRotation(Vector3 forward)
        {
            N.Vector3 zAxis = N.Vector3.Normalize(forward.v);
            N.Vector3 xAxis = N.Vector3.Normalize(N.Vector3.Cross(N.Vector3.UnitY, zAxis));
            N.Vector3 yAxis = N.Vector3.Cross(zAxis, xAxis);
            return new Quaternion(N.Quaternion.CreateFromRotationMatrix(new N.Matrix4x4(
                xAxis.X, xAxis.Y, xAxis.Z, 0, yAxis.X, yAxis.Y, yAxis.Z, 0, zAxis.X, zAxis.Y, zAxis.Z, 0, 0, 0, 0, 1)));
        }

        public static Quaternion Slerp(Quaternion a, Quaternion b, float t) => new Quaternion(N.Quaternion.Slerp(a.q, b.q, Math.Clamp(t, 0, 1)));
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    /// <summary>Kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0) => values.GetValueOrDefault(key) is int value ? value : defaultValue;

        public static void SetInt(string key, int value) => values[key] = value;

        public static float GetFloat(string key, float defaultValue = 0) => values.GetValueOrDefault(key) is float value ? value : defaultValue;

        public static void SetFloat(string key, float value) => values[key] = value;

        public static string GetString(string key, string defaultValue = "") => values.GetValueOrDefault(key) is string value ? value : defaultValue;

        public static void SetString(string key, string value) => values[key] = value;

        public static void DeleteAll() => values.Clear();
    }

    public static class Debug
    {
        public static void LogError(object message) => Console.Error.WriteLine(message);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        internal readonly Type type;

        public RequireComponent(Type type) => this.type = type;
    }
}
