// Stand-in for the Unity engine, written for this build: whether a message needs a receiver.
namespace UnityEngine
{
    public enum SendMessageOptions
    {
        RequireReceiver, DontRequireReceiver
    }
}
