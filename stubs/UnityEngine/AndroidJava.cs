// Stand-in for the channel SDK's Java side, reached through the Unity engine's Android bridge.
// Each call is written as one line, "SDK> method argument"; it answers nothing, so no payment
// is ever reported as paid.
using System;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        public void Call(string methodName, params object[] args)
        {
            Console.WriteLine("SDK> " + methodName + (args.Length > 0 ? " " + string.Join(" ", args) : ""));
        }

        public void Dispose()
        {
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className)
        {
        }

        /** the current activity: the SDK's side of the bridge */
        public T GetStatic<T>(string fieldName) where T : AndroidJavaObject, new()
        {
            return new T();
        }
    }
}
