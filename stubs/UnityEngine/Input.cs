// Stand-in for Unity's UnityEngine.Input: the host presses and releases keys; a press counts as
// down in the frame that follows it only. Keys go by name, a KeyCode by its name in lower case.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        static readonly Dictionary<string, int> pressedFrame = new Dictionary<string, int>();
        static readonly HashSet<string> held = new HashSet<string>();

        public static void Press(string name)
        {
            held.Add(name);
            pressedFrame[name] = Time.frameCount;
        }

        public static void Press(KeyCode key)
        {
            Press(Name(key));
        }

        public static void Release(KeyCode key)
        {
            held.Remove(Name(key));
        }

        public static bool GetKey(KeyCode key)
        {
            return held.Contains(Name(key));
        }

        public static bool GetKeyDown(string name)
        {
            return pressedFrame.TryGetValue(name, out int frame) && frame == Time.frameCount;
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return GetKeyDown(Name(key));
        }

        static string Name(KeyCode key)
        {
            return key.ToString().ToLowerInvariant();
        }
    }
}
