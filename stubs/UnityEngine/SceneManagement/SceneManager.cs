// Stand-in for the Unity engine, written for this build: scene loads, done at the end of the frame; the host builds the new scene in sceneLoaded.
using System;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        static string active = "";
        static string pending;

        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene()
        {
            return new Scene { name = active };
        }

        public static void LoadScene(string sceneName)
        {
            pending = sceneName;
        }

        internal static void FinishLoad()
        {
            if (pending == null)
            {
                return;
            }
            string name = pending;
            pending = null;
            foreach (GameObject go in Engine.objects.ToArray())
            {
                if (go.transform.parent == null && !go.keepOnLoad)
                {
                    Engine.DestroyNow(go);
                }
            }
            active = name;
            if (sceneLoaded != null)
            {
                sceneLoaded(GetActiveScene(), LoadSceneMode.Single);
            }
        }

        internal static void Reset()
        {
            active = "";
            pending = null;
            sceneLoaded = null;
        }
    }
}
