// Stands in for Unity's Android Java bridge (AndroidJavaClass, AndroidJavaObject) that
// RateManagerAndroid uses to open the Java rate-us plug-in. There is no Java VM here: each object
// names the Java class or field it stands for, and each call logs the Java call it stands in for;
// Dispose logs the release of the Java reference.
using System;
using System.Linq;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        /// <summary>What the object is on the Java side: a class name or a field read.</summary>
        readonly string javaName;

        public AndroidJavaObject(string className, params object[] args)
        {
            javaName = className;
            Debug.Log("[Java stand-in] new " + className + "(" + Describe(args) + ")");
        }

        protected AndroidJavaObject(string javaName, bool quiet)
        {
            this.javaName = javaName;
        }

        public void CallStatic(string methodName, params object[] args)
        {
            Debug.Log("[Java stand-in] " + javaName + "." + methodName + "(" + Describe(args) + ")");
        }

        public void Dispose()
        {
            Debug.Log("[Java stand-in] release " + javaName);
        }

        public override string ToString()
        {
            return javaName;
        }

        static string Describe(object[] args)
        {
            if (args == null)
                return string.Empty;
            return string.Join(", ", args.Select(a => a == null ? "null" : a.ToString()));
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className, true)
        {
            Debug.Log("[Java stand-in] class " + className);
        }

        public T GetStatic<T>(string fieldName)
        {
            string field = ToString() + "." + fieldName;
            Debug.Log("[Java stand-in] read static " + field);
            if (typeof(T) == typeof(AndroidJavaObject))
                return (T)(object)new FieldObject(field);
            return default(T);
        }

        /// <summary>The object a static field holds on the Java side.</summary>
        sealed class FieldObject : AndroidJavaObject
        {
            public FieldObject(string field) : base(field, true) { }
        }
    }
}
