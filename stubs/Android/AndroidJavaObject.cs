// Stand-in for the Unity engine's Android bridge (AndroidJavaObject, AndroidJavaClass,
// AndroidJavaProxy): not Unity's code. A Java class is answered by the stand-in C# class of the same
// full name in this assembly (see the com.* folders); calls go to its static members by name.
using System;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        internal readonly string className;

        public AndroidJavaObject(string className) { this.className = className; }

        /// <summary>No Java reference is held here, so there is nothing to release.</summary>
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        private readonly Type type;

        public AndroidJavaClass(string className) : base(className)
        {
            type = typeof(AndroidJavaClass).Assembly.GetType(className);
            if (type == null) throw new Exception("java.lang.ClassNotFoundException: " + className);
        }

        public T CallStatic<T>(string methodName, params object[] args) { return (T)Call(methodName, args); }

        public void CallStatic(string methodName, params object[] args) { Call(methodName, args); }

        public T GetStatic<T>(string fieldName)
        {
            MemberInfo member = type.GetMember(fieldName, BindingFlags.Public | BindingFlags.Static).FirstOrDefault();
            if (member is FieldInfo f) return (T)f.GetValue(null);
            if (member is PropertyInfo p) return (T)p.GetValue(null);
            throw new Exception("java.lang.NoSuchFieldError: " + className + "." + fieldName);
        }

        private object Call(string methodName, object[] args)
        {
            MethodInfo m = type.GetMethods(BindingFlags.Public | BindingFlags.Static)
                .FirstOrDefault(x => x.Name == methodName && x.GetParameters().Length == args.Length);
            if (m == null) throw new Exception("java.lang.NoSuchMethodError: " + className + "." + methodName);
            return m.Invoke(null, args);
        }
    }

    public class AndroidJavaProxy
    {
        public AndroidJavaProxy(string javaInterface) { }
    }
}
