// Stand-in of the Unity engine, not the engine: the build-settings scenes, whose objects the player makes in code.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
        public int buildIndex;
    }

    public static class SceneManager
    {
        static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
        static Scene active = new Scene { buildIndex = -1 };

        /// <summary>The build settings: each scene's name, in build order, with what makes its objects.</summary>
        public static void SetBuildScenes(params KeyValuePair<string, Action>[] buildScenes)
        {
            scenes.Clear();
            scenes.AddRange(buildScenes);
        }

        public static int sceneCountInBuildSettings { get { return scenes.Count; } }
        public static Scene GetActiveScene() { return active; }
        public static void LoadScene(string sceneName) { LoadScene(scenes.FindIndex(s => s.Key == sceneName), sceneName); }
        public static void LoadScene(int sceneBuildIndex) { LoadScene(sceneBuildIndex, sceneBuildIndex.ToString()); }

        /// <summary>Destroys the objects not kept by DontDestroyOnLoad, then makes the scene's objects.</summary>
        static void LoadScene(int index, string asked)
        {
            if (index < 0 || index >= scenes.Count)
            {
                Debug.LogError("Scene '" + asked + "' couldn't be loaded because it has not been added to the build settings");
                return;
            }
            foreach (GameObject g in GameObject.all.ToArray())
            {
                if (!g.keep) Object.Destroy(g);
            }
            active = new Scene { name = scenes[index].Key, buildIndex = index };
            scenes[index].Value();
        }
    }
}
