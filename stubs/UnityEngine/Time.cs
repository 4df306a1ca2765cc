// Stand-in for Unity's UnityEngine.Time, advanced by Host.Frame.
namespace UnityEngine
{
    public static class Time
    {
        static double now;

        public static float time
        {
            get { return (float)now; }
            internal set { now = value; }
        }

        public static float deltaTime { get; internal set; }

        public static int frameCount { get; internal set; }
    }
}
