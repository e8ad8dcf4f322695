// Stand-in for the Unity engine, written for this build: the stages of a touch.
namespace UnityEngine
{
    public enum TouchPhase
    {
        Began, Moved, Stationary, Ended, Canceled
    }
}
