// Stand-in for the Unity engine, written for this build: how the cursor is held.
namespace UnityEngine
{
    public enum CursorLockMode
    {
        None, Locked, Confined
    }
}
