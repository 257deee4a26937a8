// Stand-in for the Unity engine: the members that src/ and the start call. The start (example/) sets
// Input for each frame and loads the scene that LoadScene asks for when the frame ends.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public struct Vector3(float x, float y, float z = 0)
    {
        public float x = x, y = y, z = z;
        public static Vector3 up => new Vector3(0, 1);
        public static Vector3 right => new Vector3(1, 0);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public override string ToString() => $"({x}, {y}, {z})";
    }

    public struct Quaternion
    {
    }

    public class Object
    {
        public string name;

        /// <summary>
        /// Unity copies the original's components and whole transform; here the clone gets only the
        /// name with (Clone) and the position, its scale stays (0, 0, 0) and the rotation is
        /// ignored.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject clone = new GameObject(original.name + "(Clone)");
            clone.transform.position = position;
            return clone;
        }
    }

    public class GameObject : Object
    {
        public readonly Transform transform = new();
        public readonly List<Component> components = new();
        public readonly List<GameObject> children = new();

        public GameObject(string name)
        {
            this.name = name;
            SceneManager.Objects.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponentsInChildren<T>() => components.OfType<T>().Concat(children.SelectMany(c => c.GetComponentsInChildren<T>())).ToArray();
    }

    public class Transform
    {
        public Vector3 position;
        public Quaternion rotation;
        public Vector3 localScale;
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();
    }

    public class MonoBehaviour : Component
    {
    }

    public class Camera : Component
    {
        public float orthographicSize;
    }

    public class Sprite : Object
    {
    }

    public enum KeyCode
    {
        Space,
        N,
        B
    }

    public static class Input
    {
        public static readonly HashSet<string> Keys = new();
        public static readonly Dictionary<string, float> Axes = new();
        public static float GetAxis(string axisName) => Axes.GetValueOrDefault(axisName);
        public static bool GetKeyDown(string name) => Keys.Contains(name);
        /// <summary>
        /// Here this is the same as GetKey, while Unity's GetKeyDown is true only in the frame the
        /// key goes down.
        /// </summary>
        public static bool GetKeyDown(KeyCode key) => GetKey(key);
        public static bool GetKey(KeyCode key) => Keys.Contains(key.ToString().ToLower());
    }

    public class WWW(string url) : IDisposable
    {
        /// <summary>
        /// Reads a local file at once, while Unity's WWW fetches the URL in the background.
        /// </summary>
        public readonly string text = File.ReadAllText(url.Substring("file:///".Length));
        public void Dispose() { }
    }
}

namespace UnityEngine.Events
{
    public class UnityEvent
    {
        Action listeners;
        public void AddListener(Action call) => listeners += call;
        public void Invoke() => listeners?.Invoke();
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static string Requested;
        public static readonly List<GameObject> Objects = new();
        public static void LoadScene(string sceneName) => Requested = sceneName;
    }
}

namespace UnityEngine.UI
{
    public class Button : Component
    {
        public readonly UnityEvent onClick = new();
    }

    public class InputField : Component
    {
        public string text = "";
    }

    public class Text : Component
    {
        public string text = "";
    }

    public class Image : Component
    {
        public Sprite sprite;
    }
}
