// Stand-in for the engine's Android Java bridge: every construction and call is printed ("java: ...") and kept in Calls; no Java runs.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        public static readonly List<(AndroidJavaObject target, string method, object[] args)> Calls = new List<(AndroidJavaObject, string, object[])>();

        public readonly string className;
        string description;

        public AndroidJavaObject(string className, params object[] args) : this(className)
        {
            description = className + "(" + Show(args) + ")";
            Record(this, "new", args);
        }

        internal AndroidJavaObject(string className)
        {
            this.className = className;
            description = className;
        }

        public void Call(string methodName, params object[] args)
        {
            Record(this, methodName, args);
        }

        public T Call<T>(string methodName, params object[] args)
        {
            Record(this, methodName, args);
            return Result<T>(methodName);
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            Record(this, methodName, args);
            return Result<T>(methodName);
        }

        public T GetStatic<T>(string fieldName)
        {
            Record(this, fieldName, new object[0]);
            return Result<T>(fieldName);
        }

        /// <summary>
        /// No Java runs here. An object result is a new bridge object named after the member plus
        /// "()". A bool result is always true, and any other type gets its default, such as 0 or
        /// null. Unity returns the Java member's actual value.
        /// </summary>
        T Result<T>(string member)
        {
            if (typeof(T) == typeof(AndroidJavaObject))
            {
                return (T)(object)new AndroidJavaObject(member + "()");
            }
            if (typeof(T) == typeof(bool))
            {
                return (T)(object)true;
            }
            return default(T);
        }

        static void Record(AndroidJavaObject target, string member, object[] args)
        {
            Calls.Add((target, member, args));
            Engine.Print("java: " + (member == "new" ? target.description : target.className + "." + member + "(" + Show(args) + ")"));
        }

        static string Show(object[] args)
        {
            return string.Join(", ", args.Select(a => a is AndroidJavaObject ? ((AndroidJavaObject)a).description : a is AndroidJavaProxy ? ((AndroidJavaProxy)a).javaInterface : a is string ? "\"" + a + "\"" : System.Convert.ToString(a, System.Globalization.CultureInfo.InvariantCulture)));
        }

        public override string ToString()
        {
            return description;
        }
    }
}
