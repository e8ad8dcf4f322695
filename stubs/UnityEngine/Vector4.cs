// Stand-in for the Unity engine, written for this build: a plain four-component vector struct.
namespace UnityEngine
{
    public struct Vector4
    {
    }
}
