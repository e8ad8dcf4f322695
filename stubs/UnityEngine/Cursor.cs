// Stand-in for the Unity engine, written for this build: the mouse cursor's lock.
namespace UnityEngine
{
    public static class Cursor
    {
        public static CursorLockMode lockState;
    }
}
