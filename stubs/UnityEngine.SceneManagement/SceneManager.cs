// Stand-in for Unity's UnityEngine.SceneManagement.SceneManager: scenes are built in code by the
// host, which registers a builder for each build index. A load clears the scene at the end of the
// frame and runs the builder.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        static readonly Dictionary<int, Action> builders = new Dictionary<int, Action>();

        public static void Register(int sceneBuildIndex, Action build)
        {
            builders[sceneBuildIndex] = build;
        }

        public static void LoadSceneAsync(int sceneBuildIndex)
        {
            Host.Load(builders[sceneBuildIndex]);
        }
    }
}
