// Stand-in for UnityEngine.Resources: files under Resources.root load as TextAssets; host-placed templates via Put; blank placeholders otherwise.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        public static string root = Path.Combine(AppContext.BaseDirectory, "Resources");
        static readonly Dictionary<string, Object> placed = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);
        static readonly Dictionary<string, Object> blanks = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);

        static string Key(string path) { return path.Replace('\\', '/').Trim('/'); }

        // Places a prefab as the Unity editor holds one: an object with these components, and, for each of their
        // fields that the editor would wire (public or [SerializeField]) and that is still empty, a child holding
        // that object or component (arrays get arrayLength children). Returns the template to adjust.
        public static GameObject PutPrefab(string path, int arrayLength, params Type[] components)
        {
            var go = new GameObject(path.Substring(path.LastIndexOf('/') + 1), false);
            foreach (var type in components) Wire(go.AddComponent(type), arrayLength, 2);
            placed[Key(path)] = go;
            return go;
        }

        public static GameObject PutPrefab(string path, params Type[] components) { return PutPrefab(path, 10, components); }

        static void Wire(Component c, int arrayLength, int depth)
        {
            for (var t = c.GetType(); t != null && t.Assembly != typeof(Object).Assembly; t = t.BaseType)
                foreach (var f in t.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly))
                {
                    if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), false)) continue;
                    if (f.FieldType.IsArray && Wired(f.FieldType.GetElementType()) && f.GetValue(c) == null)
                    {
                        var arr = Array.CreateInstance(f.FieldType.GetElementType(), arrayLength);
                        for (int i = 0; i < arrayLength; i++) arr.SetValue(Child(c.gameObject, f.Name + i, f.FieldType.GetElementType(), arrayLength, depth), i);
                        f.SetValue(c, arr);
                    }
                    else if (Wired(f.FieldType) && (f.GetValue(c) as Object) == null)
                        f.SetValue(c, Child(c.gameObject, f.Name, f.FieldType, arrayLength, depth));
                }
        }

        static bool Wired(Type type)
        {
            return type == typeof(GameObject) || (typeof(Component).IsAssignableFrom(type) && !type.IsAbstract);
        }

        static Object Child(GameObject parent, string name, Type type, int arrayLength, int depth)
        {
            var go = new GameObject(name, false);
            go.transform.SetParent(parent.transform, false);
            if (type == typeof(GameObject)) return go;
            if (type == typeof(Transform)) return go.transform;
            var c = go.AddComponent(type);
            if (depth > 0 && type.Assembly != typeof(Object).Assembly) Wire(c, arrayLength, depth - 1);
            return c;
        }

        internal static void Clear() { placed.Clear(); blanks.Clear(); }

        public static Object Load(string path) { return Load(path, null); }
        public static Object Load(string path, Type type)
        {
            var key = Key(path);
            if (placed.TryGetValue(key, out var obj))
            {
                if (type == null || type.IsInstanceOfType(obj)) return obj;
                if (obj is GameObject g && typeof(Component).IsAssignableFrom(type)) return g.GetComponent(type);
                return null;
            }
            var file = FindFile(key);
            if (file != null && (type == null || type == typeof(Object) || type == typeof(TextAsset)))
                return new TextAsset(File.ReadAllText(file)) { name = Path.GetFileNameWithoutExtension(file) };
            if (type == null) type = Guess(key);
            var bkey = type.FullName + ":" + key;
            if (blanks.TryGetValue(bkey, out var blank)) return blank;
            blank = MakeBlank(type, key.Substring(key.LastIndexOf('/') + 1));
            if (blank != null) blanks[bkey] = blank;
            return blank;
        }

        static string FindFile(string key)
        {
            int slash = key.LastIndexOf('/');
            var dir = Path.Combine(root, slash < 0 ? "" : key.Substring(0, slash));
            var leaf = key.Substring(slash + 1);
            if (!Directory.Exists(dir)) return null;
            foreach (var f in Directory.GetFiles(dir))
                if (!f.EndsWith(".meta") && string.Equals(Path.GetFileNameWithoutExtension(f), leaf, StringComparison.OrdinalIgnoreCase)) return f;
            return null;
        }

        // Untyped Load of a missing path: the folder name tells what the callers expect.
        static Type Guess(string key)
        {
            var folder = key.Contains("/") ? key.Substring(0, key.LastIndexOf('/')).ToLowerInvariant() : "";
            if (folder.Contains("sound") || folder.Contains("audio") || folder.Contains("music")) return typeof(AudioClip);
            if (folder.Contains("texture") || folder.Contains("image")) return typeof(Texture2D);
            if (folder.Contains("json") || folder.Contains("text") || folder.Contains("data")) return typeof(TextAsset);
            return typeof(GameObject);
        }

        static Object MakeBlank(Type type, string name)
        {
            if (type == typeof(GameObject) || type == typeof(Object))
            {
                var go = new GameObject(name, false);
                return go;
            }
            if (typeof(Component).IsAssignableFrom(type))
            {
                if (type.IsAbstract) return null;
                var go = new GameObject(name, false);
                return go.AddComponent(type);
            }
            if (type.IsAbstract || type.GetConstructor(Type.EmptyTypes) == null) return null;
            var o = (Object)Activator.CreateInstance(type);
            o.name = name;
            return o;
        }
    }
}
