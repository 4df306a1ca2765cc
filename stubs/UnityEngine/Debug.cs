// Stand-in for Unity's UnityEngine.Debug: the log goes to the console while logEnabled is set.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        public static bool logEnabled = true;

        public static void Log(object message)
        {
            if (logEnabled)
            {
                Console.WriteLine(message);
            }
        }
    }
}
