// Stand-in for the Unity engine: saved prefs, resources (the art is missing: blank placeholders), JSON, rendering
// components that draw nothing, the camera, and the phone's Java side (every call is printed; calls that answer get the default).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization.Metadata;

namespace UnityEngine
{
    // kept in memory: every start is a fresh install
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();
        public static void SetInt(string key, int value) => values[key] = value;
        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out int v) ? v : defaultValue;
    }

    public class Sprite : Object { }
    public class Texture : Object { }

    public static class Resources
    {
        // a GameObject is the prefab the host registered under the path; art is a blank placeholder named by it
        public static T Load<T>(string path) where T : Object
        {
            if (typeof(T) == typeof(GameObject)) return Engine.prefabs.TryGetValue(path, out GameObject p) ? (T)(Object)p : null;
            // Never null for art, unlike Unity, where a path with no asset gives null.
            T art = (T)Activator.CreateInstance(typeof(T));
            art.name = path;
            return art;
        }
    }

    public static class Application
    {
        public static string persistentDataPath { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), "persistentData");
    }

    // public fields only
    public static class JsonUtility
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions
        {
            IncludeFields = true,
            TypeInfoResolver = new DefaultJsonTypeInfoResolver
            {
                Modifiers =
                {
                    t =>
                    {
                        if (t.Kind != JsonTypeInfoKind.Object) return;
                        foreach (var p in t.Properties.Where(p => !(p.AttributeProvider is FieldInfo)).ToList()) t.Properties.Remove(p);
                    }
                }
            }
        };
        public static string ToJson(object obj) => JsonSerializer.Serialize(obj, obj.GetType(), options);
        public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, options);
    }

    public class Material
    {
        public Color color = Color.white;
        public Texture mainTexture;
        /// <summary>
        /// The property name is ignored and mainTexture is always set, unlike Unity, which sets the
        /// named shader property.
        /// </summary>
        public void SetTexture(string name, Texture value) => mainTexture = value;
        public override string ToString() => $"Material({color}, {mainTexture?.name})";
    }

    public class MeshRenderer : Component
    {
        public Material[] materials = { new Material() };
        public Material material { get => materials[0]; set => materials[0] = value; }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying;
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class Animation : Component
    {
        public int played;
        public void Play() => played++;
    }

    public class Camera : Component
    {
        public static Camera main => Engine.objects.Find(o => o.CompareTag("MainCamera") && o.activeInHierarchy && o.GetComponent<Camera>())?.GetComponent<Camera>();
    }

    public class AndroidJavaObject
    {
        readonly string className;
        public AndroidJavaObject(string className) { this.className = className; }
        public void Call(string methodName, params object[] args) => Console.WriteLine($"[Android] {className}.{methodName}({string.Join(", ", args)})");
        public T Call<T>(string methodName, params object[] args)
        {
            Call(methodName, args);
            return default;
        }
        /// <summary>
        /// Gives a new object named after the field, so asking for any T that is not an
        /// AndroidJavaObject throws InvalidCastException, unlike Unity, which reads the Java field.
        /// </summary>
        public T GetStatic<T>(string fieldName) => (T)(object)new AndroidJavaObject(className + "." + fieldName);
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
