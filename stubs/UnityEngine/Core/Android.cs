// Stand-in for the Unity engine: the Android Java bridge. There is no Android here: calls do nothing and return defaults.
using System;

namespace UnityEngine
{
    public delegate void AndroidJavaRunnable();

    public class AndroidJavaObject : IDisposable
    {
        public AndroidJavaObject(string className, params object[] args) { ClassName = className; }
        internal AndroidJavaObject() { }
        internal string ClassName { get; set; }
        public void Call(string methodName, params object[] args) { }
        public T Call<T>(string methodName, params object[] args) => default;
        public void CallStatic(string methodName, params object[] args) { }
        public T CallStatic<T>(string methodName, params object[] args) => default;
        public T Get<T>(string fieldName) => default;
        public void Set<T>(string fieldName, T val) { }
        public T GetStatic<T>(string fieldName) => default;
        public void SetStatic<T>(string fieldName, T val) { }
        public IntPtr GetRawObject() => IntPtr.Zero;
        public IntPtr GetRawClass() => IntPtr.Zero;
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) { ClassName = className; }
    }

    public class AndroidJavaProxy
    {
        public readonly AndroidJavaClass javaInterface;
        public AndroidJavaProxy(string javaInterface) { this.javaInterface = new AndroidJavaClass(javaInterface); }
        public AndroidJavaProxy(AndroidJavaClass javaInterface) { this.javaInterface = javaInterface; }
        /// <summary>
        /// Returns null, where Unity's base Invoke finds a C# method of the same name on the proxy
        /// by reflection and calls it.
        /// </summary>
        public virtual AndroidJavaObject Invoke(string methodName, object[] args) => null;
        public virtual AndroidJavaObject Invoke(string methodName, AndroidJavaObject[] javaArgs) => null;
        public virtual bool equals(AndroidJavaObject obj) => false;
        public virtual int hashCode() => GetHashCode();
        public virtual string toString() => GetType().Name;
    }

}
