// Stand-in for the Unity engine, written for this build: how a move is measured.
namespace UnityEngine
{
    public enum Space
    {
        World, Self
    }
}
