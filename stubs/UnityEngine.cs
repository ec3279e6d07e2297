// Plain stand-in for the Unity engine, which is not rebuilt here: only what the BOMB scripts and the example call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class SerializeField : Attribute { }

    public class Component { }

    public class MonoBehaviour : Component
    {
        internal bool started;
    }

    public class Transform : Component
    {
        public Vector3 position;
    }

    public class Light : Component
    {
        public Color color;
    }

    public class AudioSource : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class Animator : Component
    {
        public string state;
        public void Play(string name) => state = name;
    }

    public class Material
    {
        readonly Dictionary<string, Color> colors = new();
        public void SetColor(string name, Color color) => colors[name] = color;
        public Color GetColor(string name) => colors.GetValueOrDefault(name);
    }

    public class GameObject
    {
        internal readonly List<Component> components = new();
        public bool activeSelf { get; private set; } = true;
        /// <summary>
        /// Unity's new GameObject also gets a Transform; here the component list starts empty.
        /// </summary>
        public GameObject() => SceneManagement.SceneManager.objects.Add(this);
        public void SetActive(bool value) => activeSelf = value;
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            // Unity calls Awake on an added script; this stub never calls Awake.
            var component = new T();
            components.Add(component);
            return component;
        }
    }

    public record struct Color(float r, float g, float b, float a = 1)
    {
        public static Color green => new(0, 1, 0);

        public static Color Lerp(Color x, Color y, float t)
        {
            t = Math.Clamp(t, 0, 1);
            return new(x.r + (y.r - x.r) * t, x.g + (y.g - x.g) * t, x.b + (y.b - x.b) * t, x.a + (y.a - x.a) * t);
        }
    }

    public record struct Vector3(float x, float y, float z)
    {
        public static float Distance(Vector3 p, Vector3 q) => System.Numerics.Vector3.Distance(new(p.x, p.y, p.z), new(q.x, q.y, q.z));
    }

    public static class Mathf
    {
        public static float Floor(float f) => MathF.Floor(f);
    }

    public static class Random
    {
        static readonly System.Random random = new();
        /// <summary>
        /// Unity's Random.value can return 1; NextSingle stays below 1.
        /// </summary>
        public static float value => random.NextSingle();
    }

    public static class Time
    {
        public static float deltaTime;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static readonly Dictionary<string, Action> builders = new();
        internal static readonly List<GameObject> objects = new();

        public static void LoadScene(string name)
        {
            // Unity finishes LoadScene on the next frame; here the old objects go and the builder
            // runs at once.
            objects.Clear();
            builders[name]();
        }

        // Each script on an active GameObject gets Start once, before its first Update.
        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            foreach (var o in objects.ToArray())
            {
                foreach (var script in o.components.OfType<MonoBehaviour>().Where(s => o.activeSelf))
                {
                    if (!script.started)
                    {
                        script.started = true;
                        Call(script, "Start");
                    }
                    Call(script, "Update");
                }
            }
        }

        static void Call(object script, string name) => script.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, null);
    }
}
