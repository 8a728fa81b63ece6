// Stand-in for the Unity engine, which can't be had here: what the scripts, the example and the tests call, and the host's part.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class SerializeFieldAttribute : Attribute
    {
    }

    public class CreateAssetMenuAttribute : Attribute
    {
        public string fileName;
        public string menuName;
        public int order;
    }

    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y) => Set(x, y);

        public void Set(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 Reflect(Vector2 direction, Vector2 normal)
        {
            float dot = direction.x * normal.x + direction.y * normal.y;
            return new Vector2(direction.x - 2 * dot * normal.x, direction.y - 2 * dot * normal.y);
        }

        public static Vector2 operator *(Vector2 v, float f) => new Vector2(v.x * f, v.y * f);

        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y);

        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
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

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        public static Vector3 operator *(Vector3 v, float f) => new Vector3(v.x * f, v.y * f, v.z * f);
    }

    public struct Quaternion
    {
    }

    public struct Color
    {
        public static Color red, yellow;
    }

    public static class Mathf
    {
        public static int FloorToInt(float f) => (int)Math.Floor(f);
    }

    public static class Random
    {
        public static int Range(int minInclusive, int maxExclusive) => System.Random.Shared.Next(minInclusive, maxExclusive);
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public static class Input
    {
        public static Dictionary<string, float> axes = new Dictionary<string, float>();

        /// <summary>
        /// An axis that was never set reads 0 here, whereas Unity throws an ArgumentException for
        /// an axis that is not set up.
        /// </summary>
        public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);

        public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration)
        {
        }
    }

    public class Object
    {
        /// <summary>
        /// Here only GameObjects leave the scene, and they leave at once. Unity also destroys
        /// components and delays the removal to the end of the frame.
        /// </summary>
        public static void Destroy(Object obj) => Engine.scene.Remove(obj as GameObject);

        /// <summary>
        /// Unity runs Awake on the copy's scripts right away, which this stub never does.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = new GameObject(original.name) { tag = original.tag };
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (Component component in original.components)
            {
                Component clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            return copy;
        }
    }

    public class GameObject : Object
    {
        public string name;
        public string tag = "Untagged";
        public Transform transform = new Transform();
        internal List<Component> components = new List<Component>();

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            Engine.scene.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>
        /// A message that has no receiver is silently ignored here, whereas Unity's default
        /// SendMessage reports an error.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (MonoBehaviour script in components.OfType<MonoBehaviour>())
            {
                Engine.Call(script, methodName, value);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public bool CompareTag(string tag) => gameObject.tag == tag;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform
    {
        public Vector3 position;
        public Quaternion rotation;
        /// <summary>
        /// This stub always gives straight up, whatever the rotation, whereas Unity turns the axis
        /// with the transform.
        /// </summary>
        public Vector3 up => new Vector3(0, 1);

        public void Translate(Vector3 translation) => position += translation;
    }

    public class MonoBehaviour : Component
    {
    }

    public class Collider2D : Component
    {
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject, new() => new T();
    }

    public class Sprite : Object
    {
    }

    public class Collision2D
    {
        public Collider2D collider;
        public ContactPoint2D[] contacts;
    }

    public struct ContactPoint2D
    {
        public Vector2 normal;
    }

    // The host's part: the scene, a frame, and the physics engine's collision.
    public static class Engine
    {
        public static List<GameObject> scene = new List<GameObject>();
        static HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();

        public static void PlayFrame()
        {
            MonoBehaviour[] scripts = scene.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray();
            foreach (MonoBehaviour script in scripts.Where(started.Add))
            {
                Call(script, "Start", null);
            }
            foreach (MonoBehaviour script in scripts)
            {
                Call(script, "Update", null);
            }
        }

        // The normal is the one that a sees.
        public static void Collide(GameObject a, GameObject b, Vector2 normal)
        {
            Hit(a, b, normal);
            Hit(b, a, normal * -1);
        }

        static void Hit(GameObject self, GameObject other, Vector2 normal)
        {
            self.SendMessage("OnCollisionEnter2D", new Collision2D { collider = other.GetComponent<Collider2D>(), contacts = new[] { new ContactPoint2D { normal = normal } } });
        }

        internal static void Call(MonoBehaviour script, string methodName, object value)
        {
            MethodInfo method = script.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(script, method.GetParameters().Length == 0 ? null : new[] { value });
        }
    }
}
