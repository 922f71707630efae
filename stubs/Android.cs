// Stand-in for the phone's Java side (not Unity's code): AndroidJavaClass/AndroidJavaObject record the activity's calls and never answer by themselves.
using System;
using System.Globalization;

namespace UnityEngine
{
    public class AndroidJavaException : Exception
    {
        public AndroidJavaException(string message) : base(message) { }
    }

    public class AndroidJavaObject : IDisposable
    {
        internal readonly string className;
        internal string description;

        /// <summary>
        /// Arguments are dropped here, whereas Unity passes them to the Java constructor.
        /// </summary>
        public AndroidJavaObject(string className, params object[] args) { this.className = className; }

        public void Call(string methodName, params object[] args) { Call<object>(methodName, args); }

        public T Call<T>(string methodName, params object[] args)
        {
            if (className == "android.content.pm.PackageManager" && methodName == "getLaunchIntentForPackage")
            {
                string package = (string)args[0];
                if (!Host.InstalledApps.Contains(package)) return default(T);
                return (T)(object)new AndroidJavaObject("android.content.Intent") { description = "Intent(" + package + ")" };
            }
            // Other objects return default without calling anything, where Unity would invoke the
            // Java method.
            if (className != "com.unity3d.player.UnityPlayerActivity") return default(T);
            if (methodName == "startActivity" && args.Length > 0 && args[0] == null)
                throw new AndroidJavaException("java.lang.NullPointerException");
            string[] texts = new string[args.Length];
            for (int i = 0; i < args.Length; i++) texts[i] = args[i] == null ? "null" : Convert.ToString(args[i], CultureInfo.InvariantCulture);
            string call = methodName + "(" + string.Join(", ", texts) + ")";
            Host.AndroidCalls.Add(call);
            StandInLoop.Print("Android: " + call);
            if (methodName == "getPackageManager") return (T)(object)new AndroidJavaObject("android.content.pm.PackageManager");
            return default(T);
        }

        /// <summary>
        /// Frees nothing in this stub, while Unity's Dispose releases the Java object reference.
        /// </summary>
        public void Dispose() { }

        public override string ToString() { return description ?? className; }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }

        public T GetStatic<T>(string fieldName)
        {
            if (className == "com.unity3d.player.UnityPlayer" && fieldName == "currentActivity")
                return (T)(object)new AndroidJavaObject("com.unity3d.player.UnityPlayerActivity");
            return default(T);
        }
    }
}
