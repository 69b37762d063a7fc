// Stand-in for the Unity engine (UnityEngine.MonoBehaviour): not Unity's code, only what the game calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Scripts: Awake when added to an active object (or when it first becomes active), Start before
    /// the first Update, then Update, FixedUpdate, LateUpdate and OnGUI each frame; OnDestroy when
    /// destroyed. EngineHost runs the frames.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        internal bool awakeCalled;
        internal bool startCalled;

        private static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        internal static MethodInfo FindMethod(Type type, string name)
        {
            lock (methods)
            {
                if (methods.TryGetValue((type, name), out MethodInfo m)) return m;
                for (Type t = type; t != null && t != typeof(MonoBehaviour) && m == null; t = t.BaseType)
                    m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                methods[(type, name)] = m;
                return m;
            }
        }

        /// <summary>Calls a message such as Update by name; false when the script has none.</summary>
        internal bool Message(string name)
        {
            MethodInfo m = FindMethod(GetType(), name);
            if (m == null) return false;
            EngineHost.Guard(() =>
            {
                object result = m.Invoke(this, null);
                if (result is IEnumerator routine) StartCoroutine(routine);
            });
            return true;
        }

        internal void Wake()
        {
            awakeCalled = true;
            Message("Awake");
            if (enabled && !destroyed) Message("OnEnable");
        }

        public Coroutine StartCoroutine(IEnumerator routine) { return EngineHost.StartCoroutine(this, routine, null); }

        public Coroutine StartCoroutine(string methodName)
        {
            MethodInfo m = FindMethod(GetType(), methodName);
            if (m == null) throw new ArgumentException("Coroutine '" + methodName + "' couldn't be started!");
            return EngineHost.StartCoroutine(this, (IEnumerator)m.Invoke(this, null), methodName);
        }

        public void StopCoroutine(string methodName) { EngineHost.StopCoroutine(this, methodName); }

        public void StopCoroutine(IEnumerator routine) { EngineHost.StopCoroutine(this, routine); }

        public void StopAllCoroutines() { EngineHost.StopCoroutine(this, (object)null); }

        public void Invoke(string methodName, float time)
        {
            EngineHost.Later(time, () =>
            {
                if (this == null) return;
                MethodInfo m = FindMethod(GetType(), methodName);
                if (m == null) Debug.LogError("Trying to Invoke method: " + GetType().Name + "." + methodName + " couldn't be called.");
                else m.Invoke(this, null);
            }, this);
        }
    }
}
