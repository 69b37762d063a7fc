// Stand-in for the Unity engine (UnityEngine.Object): not Unity's code, only what the game calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Base of everything the engine owns. A destroyed object compares equal to null, as in Unity;
    /// Destroy takes effect at the end of the frame.
    /// </summary>
    public class Object
    {
        internal bool destroyed;
        internal bool destroyQueued;
        private string _name = "";

        public virtual string name { get { return _name; } set { _name = value; } }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = ReferenceEquals(a, null) || a.destroyed;
            bool bNull = ReferenceEquals(b, null) || b.destroyed;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static implicit operator bool(Object o) { return o != null; }

        public override bool Equals(object other) { return other is Object o ? this == o : other == null && destroyed; }

        public override int GetHashCode() { return base.GetHashCode(); }

        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }

        public static void Destroy(Object obj, float t)
        {
            if (obj == null) return;
            if (t <= 0f) EngineHost.QueueDestroy(obj);
            else EngineHost.Later(t, () => EngineHost.QueueDestroy(obj));
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go != null) go.transform.root.gameObject.dontDestroyOnLoad = true;
        }

        public static Object Instantiate(Object original) { return Instantiate(original, null); }

        public static Object Instantiate(Object original, Transform parent)
        {
            if (ReferenceEquals(original, null) || original.destroyed)
                throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            // Any other Object, a ScriptableObject for instance, throws here, while Unity copies
            // those as well.
            if (source == null) throw new ArgumentException("Only GameObjects and Components can be instantiated here.");
            GameObject clone = Cloner.Clone(source, parent);
            if (original is Component c) return clone.GetComponent(c.GetType());
            return clone;
        }

        public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original, null); }

        public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Instantiate((Object)original, parent); }

        /// <summary>Copies a GameObject tree as Instantiate does: serialized fields only, references inside the tree remapped.</summary>
        private static class Cloner
        {
            public static GameObject Clone(GameObject source, Transform parent)
            {
                var map = new Dictionary<Object, Object>();
                var pairs = new List<KeyValuePair<Component, Component>>();
                GameObject root = CloneNode(source, map, pairs);
                root.name = source.name + "(Clone)";
                if (parent != null) root.transform.SetParent(parent, false);
                foreach (var pair in pairs) CopyFields(pair.Key, pair.Value, map);
                root.Activate();
                return root;
            }

            private static GameObject CloneNode(GameObject source, Dictionary<Object, Object> map, List<KeyValuePair<Component, Component>> pairs)
            {
                var go = new GameObject(source.name, true);
                go.tag = source.tag;
                go.activeSelfValue = source.activeSelf;
                map[source] = go;
                foreach (Component c in source.components)
                {
                    Component copy;
                    if (c is Transform)
                    {
                        if (c is RectTransform && !(go.transform is RectTransform)) go.UseRectTransform();
                        copy = go.transform;
                    }
                    else
                    {
                        copy = (Component)Activator.CreateInstance(c.GetType(), true);
                        go.Attach(copy);
                    }
                    map[c] = copy;
                    pairs.Add(new KeyValuePair<Component, Component>(c, copy));
                }
                foreach (Transform child in source.transform.children)
                {
                    GameObject childCopy = CloneNode(child.gameObject, map, pairs);
                    childCopy.transform.SetParent(go.transform, false);
                }
                return go;
            }

            private static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
            {
                for (Type t = from.GetType(); t != null && t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    bool engineType = t.Assembly == typeof(Object).Assembly;
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute))) continue;
                        if (!engineType && !f.IsPublic && !f.IsDefined(typeof(SerializeField))) continue;
                        if (engineType && f.Name == "parentValue") continue;
                        if (engineType && f.Name == "children") continue;
                        object value = f.GetValue(from);
                        // The clone's UnityEvent starts empty, so even the persistent listeners
                        // Unity would copy are dropped.
                        if (value is Events.UnityEventBase) value = Activator.CreateInstance(value.GetType());
                        // Values other than Objects and arrays or lists of Objects are set as they
                        // are, so other arrays, other lists and plain class instances are shared
                        // with the original, where Unity's serialization gives the clone its own
                        // copies, and fields Unity never serializes, such as dictionaries, take
                        // the original's value instead of their initial one.
                        f.SetValue(to, Remap(value, map));
                    }
                }
                if (from is Behaviour b) ((Behaviour)to).enabled = b.enabled;
            }

            private static object Remap(object value, Dictionary<Object, Object> map)
            {
                if (value is Object o) return map.TryGetValue(o, out Object mapped) ? mapped : o;
                if (value is Array array && typeof(Object).IsAssignableFrom(array.GetType().GetElementType()))
                {
                    Array copy = (Array)array.Clone();
                    for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
                    return copy;
                }
                if (value is IList list && value.GetType().IsGenericType && typeof(Object).IsAssignableFrom(value.GetType().GetGenericArguments()[0]))
                {
                    IList copy = (IList)Activator.CreateInstance(value.GetType());
                    foreach (object item in list) copy.Add(Remap(item, map));
                    return copy;
                }
                return value;
            }
        }
    }
}
