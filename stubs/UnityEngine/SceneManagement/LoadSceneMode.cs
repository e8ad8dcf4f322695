// Stand-in for the Unity engine, written for this build: how a scene is loaded.
namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single,
        Additive
    }
}
