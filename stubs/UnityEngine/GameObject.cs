// Stand-in for UnityEngine.GameObject: components, activation, tags/layers, Find and messages over the stand-in scene.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelf0 = true;
        internal bool inScene;
        Transform _transform;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, true) { }
        public GameObject(string name, params Type[] components) : this(name, true)
        {
            foreach (var t in components) AddComponent(t);
        }
        internal GameObject(string name, bool live)
        {
            this.name = name;
            _transform = new Transform();
            _transform.gameObject = this;
            components.Add(_transform);
            if (live) Engine.AddToScene(this);
        }

        public Transform transform { get { return _transform; } }
        public GameObject gameObject { get { return this; } }
        public string tag { get; set; } = "Untagged";
        public int layer { get; set; }
        public bool activeSelf { get { return activeSelf0; } }
        public bool activeInHierarchy
        {
            get { var p = _transform.parent; return activeSelf0 && (p == null || p.gameObject.activeInHierarchy); }
        }
        public void SetActive(bool value)
        {
            if (activeSelf0 == value) return;
            activeSelf0 = value;
            Engine.Refresh(this);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            foreach (RequireComponent rc in type.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (var req in new[] { rc.m_Type0 })
                    if (req != null && GetComponent(req) == null && !req.IsAbstract) AddComponent(req);
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            if (inScene && c is MonoBehaviour mb) { Engine.Register(mb); Engine.RefreshOne(mb); }
            return c;
        }

        public T GetComponent<T>() { foreach (var c in components) if (c is T t && !c.destroyed) return t; return default(T); }
        public Component GetComponent(Type type) { foreach (var c in components) if (type.IsInstanceOfType(c) && !c.destroyed) return c; return null; }
        public T[] GetComponents<T>() { var l = new List<T>(); GetComponents(l); return l.ToArray(); }
        public void GetComponents<T>(List<T> results) { results.Clear(); foreach (var c in components) if (c is T t && !c.destroyed) results.Add(t); }

        public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }
        public T GetComponentInChildren<T>(bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy) return default(T);
            var own = GetComponent<T>();
            if (own != null) return own;
            foreach (var ch in transform.children)
            {
                var r = ch.gameObject.GetComponentInChildren<T>(includeInactive);
                if (r != null) return r;
            }
            return default(T);
        }
        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            var all = new List<Component>(); Collect(all, typeof(T), includeInactive);
            return all.ConvertAll(c => (T)(object)c).ToArray();
        }
        void Collect(List<Component> into, Type type, bool includeInactive)
        {
            if (!includeInactive && !activeSelf0) return;
            if (!includeInactive && transform.parent != null && !transform.parent.gameObject.activeInHierarchy) return;
            foreach (var c in components) if (type.IsInstanceOfType(c) && !c.destroyed) into.Add(c);
            foreach (var ch in transform.children.ToArray()) ch.gameObject.Collect(into, type, includeInactive);
        }

        // ---- messages ----
        public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            if (!Deliver(methodName, value) && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }
        internal bool Deliver(string methodName, object value)
        {
            if (destroyed || !activeInHierarchy) return false;
            bool any = false;
            foreach (var c in components.ToArray())
            {
                if (!(c is MonoBehaviour) || c.destroyed) continue;
                var mi = Engine.FindMessage(c.GetType(), methodName, value);
                if (mi == null) continue;
                any = true;
                Engine.Call(c, mi, mi.GetParameters().Length == 0 ? null : new[] { value });
            }
            return any;
        }

        // ---- scene queries ----
        public static GameObject Find(string name)
        {
            if (name == null) return null;
            var parts = name.Trim('/').Split('/');
            bool rootOnly = name.StartsWith("/");
            foreach (var go in Engine.SceneObjects())
            {
                if (go.name != parts[0] || !go.activeInHierarchy) continue;
                if (rootOnly && go.transform.parent != null) continue;
                var t = go.transform;
                for (int i = 1; i < parts.Length && t != null; i++) t = t.FindDirect(parts[i], true);
                if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
            }
            return null;
        }
    }
}
