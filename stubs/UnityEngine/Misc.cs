// Stand-in for assorted UnityEngine types: attributes, Application, Screen, Input, Camera, audio/animation/particles, colliders, assets, layers, physics and Android JNI.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    // ---- attributes ----
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0;
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
    }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }

    // ---- application / screen ----
    public enum RuntimePlatform
    {
        OSXEditor = 0, WindowsEditor = 7, Android = 11
    }

    public static class Application
    {
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.WindowsEditor;
        public static bool isQuitRequested;
        public static bool isPlaying { get { return true; } }
        public static string dataPath { get; set; } = AppContext.BaseDirectory;
        public static void Quit() { isQuitRequested = true; }
        public static void LoadLevel(int index) { }
        public static void OpenURL(string url) { }
        public static void CaptureScreenshot(string filename) { System.IO.File.WriteAllBytes(filename, new byte[0]); } // a blank shot: nothing is rendered
    }

    public static class Screen
    {
        public static int width { get; set; } = 1280;
        public static int height { get; set; } = 720;
    }

    // ---- input ----
    public enum KeyCode
    {
        Escape = 27
    }
    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) { return Engine.keysNow.Contains(key); }
    }

    // ---- camera ----
    public sealed class Camera : Behaviour
    {
        public Color backgroundColor { get; set; } = new Color(0.19f, 0.3f, 0.47f, 0f);
        public float aspect { get { return (float)Screen.width / Screen.height; } }
        public float orthographicSize { get; set; } = 5f;   // world units from the view's centre to its top

        public static Camera main
        {
            get
            {
                Camera first = null;
                foreach (var go in Engine.SceneObjects())
                {
                    if (!go.activeInHierarchy) continue;
                    var c = go.GetComponent<Camera>();
                    if (c == null || !c.enabled) continue;
                    if (go.tag == "MainCamera") return c;
                    if (first == null) first = c;
                }
                return first;
            }
        }

        public Vector3 WorldToViewportPoint(Vector3 p)
        {
            var l = Quaternion.Inverse(transform.rotation) * (p - transform.position);
            return new Vector3(0.5f + l.x / (2f * orthographicSize * aspect), 0.5f + l.y / (2f * orthographicSize), l.z);
        }
        public Vector3 ViewportToWorldPoint(Vector3 v)
        {
            var l = new Vector3((v.x - 0.5f) * 2f * orthographicSize * aspect, (v.y - 0.5f) * 2f * orthographicSize, v.z);
            return transform.position + transform.rotation * l;
        }
        public Vector3 WorldToScreenPoint(Vector3 p) { var v = WorldToViewportPoint(p); return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z); }
        public Vector3 ScreenToWorldPoint(Vector3 s) { return ViewportToWorldPoint(new Vector3(s.x / Screen.width, s.y / Screen.height, s.z)); }
    }

    // ---- audio ----
    public sealed class AudioClip : Object
    {
    }
    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public void Play() { }
        public void PlayDelayed(float delay) { Play(); }
        public void Stop() { }
        public void PlayOneShot(AudioClip c, float volumeScale) { }
    }

    // ---- animation / particles ----
    public sealed class Animator : Behaviour
    {
        public void Play(string stateName) { }
    }
    public sealed class ParticleSystem : Component
    {
        public struct Particle
        {
            public Vector3 position { get; set; }
            public Vector3 velocity { get; set; }
            public float size { get; set; }
            public float remainingLifetime { get; set; }
        }
        readonly List<Particle> live = new List<Particle>();
        public float startLifetime { get; set; } = 5f;
        public float startSize { get; set; } = 1f;
        public void Play() { }
        public void Stop() { }
        public void Emit(int count)
        {
            for (int i = 0; i < count; i++)
                live.Add(new Particle { position = transform.position, size = startSize, remainingLifetime = startLifetime });
        }
        public int GetParticles(Particle[] particles)
        {
            int n = Math.Min(particles.Length, live.Count);
            for (int i = 0; i < n; i++) particles[i] = live[i];
            return n;
        }
        public void SetParticles(Particle[] particles, int size)
        {
            live.Clear();
            for (int i = 0; i < size && i < particles.Length; i++) live.Add(particles[i]);
        }
    }

    // ---- physics / rendering data holders ----
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
    }
    public sealed class BoxCollider : Collider
    {
        public Vector3 size { get; set; } = Vector3.one;
    }
    public sealed class SphereCollider : Collider
    {
        public float radius { get; set; } = 0.5f;
    }
    public static class Physics
    {
        public static void IgnoreCollision(Collider collider1, Collider collider2) { }
    }
    public struct LayerMask
    {
        static readonly List<string> names = new List<string> { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };
        public static int NameToLayer(string layerName)
        {
            if (string.IsNullOrEmpty(layerName)) return -1;
            int i = names.IndexOf(layerName);
            if (i >= 0) return i;
            if (names.Count < 8) names.AddRange(new string[8 - names.Count]);
            if (names.Count >= 32) return -1;
            names.Add(layerName);
            return names.Count - 1;
        }
    }

    public class Renderer : Component { }
    public class Texture : Object { }
    public sealed class Texture2D : Texture
    {
        internal byte[] data = new byte[0];
        public Texture2D() { }
        public byte[] EncodeToPNG() { return data; }
        public bool LoadImage(byte[] bytes) { data = bytes ?? new byte[0]; return true; }
    }
    public sealed class TextAsset : Object
    {
        readonly string content;
        public TextAsset() : this("") { }
        public TextAsset(string text) { content = text ?? ""; }
        public override string ToString() { return content; }
    }

    // ---- Android JNI (no Java here: calls do nothing) ----
    public class AndroidJavaObject : IDisposable
    {
        public AndroidJavaObject(string className, params object[] args) { }
        public void Call(string methodName, params object[] args) { }
        public T Call<T>(string methodName, params object[] args) { return default(T); }
        public T GetStatic<T>(string fieldName) { return default(T); }
        public void Dispose() { }
    }
    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
