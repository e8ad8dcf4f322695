// Stand-in for the Unity engine, written for this build: what an Animator state hands its scripts.
namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
    }
}
