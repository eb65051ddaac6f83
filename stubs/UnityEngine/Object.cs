// Stand-in for UnityEngine.Object: identity, Unity null semantics, Destroy and Instantiate (deep copy with reference remapping).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        static int nextId;
        internal int id = ++nextId;
        internal bool destroyed;
        string _name = "";

        public virtual string name { get { return _name; } set { _name = value; } }

        static bool Dead(Object o) { return (object)o == null || o.destroyed; }

        public static bool operator ==(Object a, Object b)
        {
            bool an = Dead(a), bn = Dead(b);
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object other)
        {
            if (other == null) return destroyed;
            return other is Object o && this == o;
        }
        public override int GetHashCode() { return id; }
        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t) { if (!Dead(obj)) Engine.ScheduleDestroy(obj, t); }
        public static void DontDestroyOnLoad(Object target) { }

        public static Object Instantiate(Object original) { return Clone(original, null); }
        public static Object Instantiate(Object original, Transform parent) { return Clone(original, parent); }

        // ---- cloning ----
        static Object Clone(Object original, Transform parent)
        {
            if (Dead(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject srcGo = original as GameObject ?? (original as Component)?.gameObject;
            if (srcGo == null)
            {
                var copy = (Object)original.MemberwiseClone();
                copy.id = ++nextId;
                copy.name = original.name + "(Clone)";
                return copy;
            }
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            var cloneGo = CloneTree(srcGo, map);
            cloneGo.name = srcGo.name + "(Clone)";
            foreach (var pair in new List<KeyValuePair<object, object>>(map))
                if (pair.Key is Component sc) CopyFields(sc, (Component)pair.Value, map);
            if (parent != null) cloneGo.transform.SetParent(parent, false);
            Engine.AddToScene(cloneGo);
            return original is GameObject ? cloneGo : (Object)map[original];
        }

        static GameObject CloneTree(GameObject src, Dictionary<object, object> map)
        {
            var go = new GameObject(src.name, false);
            go.activeSelf0 = src.activeSelf0; go.tag = src.tag; go.layer = src.layer;
            map[src] = go;
            var st = src.transform; var t = go.transform;
            t.localPosition = st.localPosition; t.localRotation = st.localRotation; t.localScale = st.localScale;
            map[st] = t;
            foreach (var c in src.components)
            {
                if (c is Transform) continue;
                var type = c.GetType();
                Component nc;
                try { nc = (Component)Activator.CreateInstance(type, true); }
                catch (MissingMethodException) { nc = (Component)System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type); }
                nc.gameObject = go;
                if (nc is Behaviour nb && c is Behaviour ob) nb.enabled0 = ob.enabled0;
                go.components.Add(nc);
                map[c] = nc;
            }
            foreach (var child in st.children)
                CloneTree(child.gameObject, map).transform.SetParentRaw(t);
            return go;
        }

        static readonly Dictionary<Type, List<FieldInfo>> fieldCache = new Dictionary<Type, List<FieldInfo>>();
        internal static List<FieldInfo> UserFields(Type type)
        {
            if (fieldCache.TryGetValue(type, out var list)) return list;
            list = new List<FieldInfo>();
            for (var t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object) && t != typeof(object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    list.Add(f);
            fieldCache[type] = list;
            return list;
        }

        static void CopyFields(Component src, Component dst, Dictionary<object, object> map)
        {
            if (src is Transform) return;
            foreach (var f in UserFields(src.GetType()))
            {
                if (f.IsNotSerialized) continue;
                object v = f.GetValue(src);
                if (v is Delegate) continue; // delegates are not serialized by Unity: keep the fresh value
                if (v is IDictionary || (v != null && !(v is IList) && !(v is string) && v is IEnumerable && f.GetValue(dst) != null)) continue;
                f.SetValue(dst, MapValue(v, map));
            }
        }

        static object MapValue(object v, Dictionary<object, object> map)
        {
            if (v == null || v is string || v.GetType().IsPrimitive || v.GetType().IsEnum) return v;
            if (v is Object o) return map.TryGetValue(o, out var m) ? m : v;
            if (map.TryGetValue(v, out var done)) return done;
            var type = v.GetType();
            if (v is Array arr)
            {
                var na = Array.CreateInstance(type.GetElementType(), arr.Length);
                map[v] = na;
                for (int i = 0; i < arr.Length; i++) na.SetValue(MapValue(arr.GetValue(i), map), i);
                return na;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                var nl = (IList)Activator.CreateInstance(type);
                map[v] = nl;
                foreach (var e in (IList)v) nl.Add(MapValue(e, map));
                return nl;
            }
            if (type.IsClass && type.IsSerializable && !(v is Delegate) && type.GetConstructor(Type.EmptyTypes) != null)
            {
                var n = Activator.CreateInstance(type);
                map[v] = n;
                for (var t = type; t != null && t != typeof(object); t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        f.SetValue(n, MapValue(f.GetValue(v), map));
                return n;
            }
            return v;
        }
    }
}
