// Stand-in for the Unity engine, not Unity's code: scenes of the build list, loaded by the host at
// the end of the frame.
using System;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        internal Scene(string name, int buildIndex)
        {
            this.name = name;
            this.buildIndex = buildIndex;
        }

        public string name { get; }

        public int buildIndex { get; }

        public bool isLoaded
        {
            get { return name != null; }
        }
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene()
        {
            return Host.cenaAtiva;
        }

        public static void LoadScene(string sceneName)
        {
            int indice = Array.IndexOf(Host.buildList, sceneName);
            if (indice < 0)
            {
                throw new ArgumentException("not in the scene build list: " + sceneName);
            }
            LoadScene(indice);
        }

        public static void LoadScene(int sceneBuildIndex)
        {
            Host.cenaPedida = sceneBuildIndex;
        }
    }
}
