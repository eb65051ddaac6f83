// Stand-in for UnityEngine.Resources: a file under Resources.root loads as a TextAsset, a .prefab file as the template it
// describes (Build); a prefab or art path with no file loads as a blank placeholder.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public static class Resources
    {
        public static string root = Path.Combine(AppContext.BaseDirectory, "Resources");
        static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>(StringComparer.OrdinalIgnoreCase);
        static readonly Dictionary<string, Object> blanks = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);

        static string Key(string path) { return path.Replace('\\', '/').Trim('/'); }

        // A prefab file (Resources/<path>.prefab) is the template as the Unity editor holds it, a line each:
        //   PATH: Type Type ...        the object at PATH holds these components ("/" the root, "a/b" the child b of the child a; made when missing; a type named twice on the line: two of it)
        //   PATH off                   the object starts inactive
        //   PATH.member = VALUE ...    a field or property of one of its components: objects and components by PATH, an array by its values, a text or number as written,
        //                              another prefab (a template that the code instantiates) by its Resources path and ".prefab"
        //   PATH.onFinished = PATH.method ARG ...   an NGUI event (a tween's finish): a script's method on the object at PATH, with objects as arguments (a button's onClick too)
        //   # a comment
        // Then each field of a listed component that the editor wires (public or [SerializeField]) and that is still empty gets
        // the child of the field's name with that component (an array gets 10 children, the field's name and an index), unless set to null.
        static GameObject Build(string file, string name)
        {
            var root = new GameObject(name, false);
            var listed = new List<Component>();
            var off = new List<GameObject>();
            var sets = new List<string[]>();
            var empty = new HashSet<(Component, string)>(); // fields the file sets to null: not wired
            foreach (var raw in File.ReadAllLines(file))
            {
                var line = raw.Trim();
                if (line.Length == 0 || line.StartsWith("#")) continue;
                int eq = line.IndexOf(" = "), colon = line.IndexOf(": ");
                if (eq > 0) sets.Add(new[] { line.Substring(0, eq), line.Substring(eq + 3).Trim() });
                else if (line.EndsWith(" off")) off.Add(Find(root, line.Substring(0, line.Length - 4)));
                else if (line.EndsWith(":") || colon > 0)
                {
                    var go = Find(root, line.Substring(0, line.IndexOf(':')));
                    var seen = new List<string>();
                    foreach (var type in line.Substring(line.IndexOf(':') + 1).Split(' ', StringSplitOptions.RemoveEmptyEntries))
                    {
                        listed.Add(seen.Contains(type) ? go.AddComponent(TypeOf(type)) : go.GetComponent(TypeOf(type)) ?? go.AddComponent(TypeOf(type)));
                        seen.Add(type);
                    }
                }
                else throw new FormatException(file + ": " + line);
            }
            foreach (var set in sets)
            {
                int dot = set[0].LastIndexOf('.');
                Set(root, Find(root, set[0].Substring(0, dot)), set[0].Substring(dot + 1), set[1], empty);
            }
            foreach (var c in listed) Wire(c, 2, empty);
            foreach (var go in off) go.SetActive(false);
            return root;
        }

        // The object at a path under the root, made when missing.
        static GameObject Find(GameObject root, string path)
        {
            var t = root.transform;
            foreach (var part in path.Trim().Split('/', StringSplitOptions.RemoveEmptyEntries))
            {
                var next = t.FindDirect(part, false);
                if (next == null) { next = new GameObject(part, false).transform; next.SetParent(t, false); }
                t = next;
            }
            return t.gameObject;
        }

        static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();
        static Type TypeOf(string name)
        {
            if (types.TryGetValue(name, out var type)) return type;
            foreach (var a in AppDomain.CurrentDomain.GetAssemblies())
                if ((type = a.GetType(name) ?? a.GetType("UnityEngine." + name)) != null) return types[name] = type;
            throw new TypeLoadException("prefab component " + name);
        }

        static void Set(GameObject root, GameObject go, string member, string text, HashSet<(Component, string)> empty)
        {
            const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            foreach (var c in go.components)
                for (var t = c.GetType(); t != null; t = t.BaseType)
                {
                    var f = t.GetField(member, all | BindingFlags.DeclaredOnly);
                    var p = f == null ? t.GetProperty(member, all | BindingFlags.DeclaredOnly) : null;
                    if (f == null && (p == null || !p.CanWrite)) continue;
                    var type = f != null ? f.FieldType : p.PropertyType;
                    object value;
                    if (type.IsArray)
                    {
                        var words = text.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                        var arr = Array.CreateInstance(type.GetElementType(), words.Length);
                        for (int i = 0; i < words.Length; i++) arr.SetValue(Value(root, type.GetElementType(), words[i]), i);
                        value = arr;
                    }
                    else value = Value(root, type, text);
                    if (f != null) f.SetValue(c, value); else p.SetValue(c, value);
                    if (value == null) empty.Add((c, member));
                    return;
                }
            throw new MissingMemberException(go.name, member);
        }

        static object Value(GameObject root, Type type, string text)
        {
            if (text == "null") return null;
            if (type == typeof(List<EventDelegate>)) return new List<EventDelegate> { Call(root, text.Split(' ', StringSplitOptions.RemoveEmptyEntries)) };
            if (type == typeof(string)) return text;
            if (text.EndsWith(".prefab")) return Load(text.Substring(0, text.Length - 7), type);
            if (type == typeof(GameObject)) return Find(root, text);
            if (type == typeof(Transform)) return Find(root, text).transform;
            if (typeof(Component).IsAssignableFrom(type)) { var go = Find(root, text); return go.GetComponent(type) ?? go.AddComponent(type); }
            if (type.IsEnum) return Enum.Parse(type, text);
            if (type == typeof(Vector3))
            {
                var v = Array.ConvertAll(text.Split(' ', StringSplitOptions.RemoveEmptyEntries), w => float.Parse(w, CultureInfo.InvariantCulture));
                return new Vector3(v[0], v[1], v[2]);
            }
            return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }

        // An NGUI event: "PATH.method ARG ...", the method (of as many parameters as ARGs) of a script on the object at PATH, with
        // objects (or their components of the parameters' types) as its arguments.
        static EventDelegate Call(GameObject root, string[] words)
        {
            int dot = words[0].LastIndexOf('.');
            var go = Find(root, words[0].Substring(0, dot));
            var e = new EventDelegate { methodName = words[0].Substring(dot + 1) };
            ParameterInfo[] ps = null;
            foreach (var c in go.components)
                for (var t = c is MonoBehaviour ? c.GetType() : null; t != null; t = t.BaseType)
                    if (Array.Find(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly),
                        m => m.Name == e.methodName && m.GetParameters().Length == words.Length - 1) is MethodInfo mi) { e.target = (MonoBehaviour)c; ps = mi.GetParameters(); break; }
            for (int i = 1; i < words.Length; i++)
                e.parameters[i - 1].obj = ps[i - 1].ParameterType == typeof(GameObject) ? Find(root, words[i]) : Find(root, words[i]).GetComponent(ps[i - 1].ParameterType);
            return e;
        }

        static void Wire(Component c, int depth, HashSet<(Component, string)> empty)
        {
            for (var t = c.GetType(); t != null && t.Assembly != typeof(Object).Assembly; t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if ((!f.IsPublic && !f.IsDefined(typeof(SerializeField), false)) || empty.Contains((c, f.Name))) continue;
                    if (f.FieldType.IsArray && Wired(f.FieldType.GetElementType()) && f.GetValue(c) == null)
                    {
                        var arr = Array.CreateInstance(f.FieldType.GetElementType(), 10);
                        for (int i = 0; i < arr.Length; i++) arr.SetValue(Child(c.gameObject, f.Name + i, f.FieldType.GetElementType(), depth, empty), i);
                        f.SetValue(c, arr);
                    }
                    else if (Wired(f.FieldType) && (f.GetValue(c) as Object) == null)
                        f.SetValue(c, Child(c.gameObject, f.Name, f.FieldType, depth, empty));
                }
        }

        static bool Wired(Type type)
        {
            return type == typeof(GameObject) || (typeof(Component).IsAssignableFrom(type) && !type.IsAbstract);
        }

        static Object Child(GameObject parent, string name, Type type, int depth, HashSet<(Component, string)> empty)
        {
            var go = Find(parent, name);
            if (type == typeof(GameObject)) return go;
            if (type == typeof(Transform)) return go.transform;
            var c = go.GetComponent(type);
            if (c != null) return c;
            c = go.AddComponent(type);
            if (depth > 0 && type.Assembly != typeof(Object).Assembly) Wire(c, depth - 1, empty);
            return c;
        }

        internal static void Clear() { prefabs.Clear(); blanks.Clear(); }

        public static Object Load(string path) { return Load(path, null); }
        public static Object Load(string path, Type type)
        {
            var key = Key(path);
            var file = FindFile(key);
            if (file != null && file.EndsWith(".prefab"))
            {
                if (!prefabs.TryGetValue(key, out var g)) prefabs[key] = g = Build(file, key.Substring(key.LastIndexOf('/') + 1));
                if (type == null || type.IsInstanceOfType(g)) return g;
                return typeof(Component).IsAssignableFrom(type) ? g.GetComponent(type) : null;
            }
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
