// Stand-in for the Unity engine, written for this build: a loaded scene.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }
}
