// Stand-in of the game's Android side (its activity and ad service), not rebuilt: it answers the two switches
// from the settings AD_SWITCH and HB_SWITCH and prints every other call.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        /// <summary>Every call made to the Android side, as "method(arguments)".</summary>
        public static readonly List<string> calls = new List<string>();

        public void CallStatic(string methodName, params object[] args)
        {
            string call = methodName + "(" + string.Join(", ", args) + ")";
            calls.Add(call);
            Console.WriteLine("Android: " + call);
        }

        /// <summary>AdSwitch and HbSwitch: 1 and 0 when their setting is unset.</summary>
        public T CallStatic<T>(string methodName, params object[] args)
        {
            string setting = Environment.GetEnvironmentVariable(methodName == "AdSwitch" ? "AD_SWITCH" : "HB_SWITCH");
            return (T)(object)(setting != null ? int.Parse(setting) : methodName == "AdSwitch" ? 1 : 0);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) { }

        public T GetStatic<T>(string fieldName) { return (T)(object)new AndroidJavaObject(); }
    }
}
