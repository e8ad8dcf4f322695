// Stand-in for the Unity engine, written for this build: how fog thickens.
namespace UnityEngine
{
    public enum FogMode
    {
        Linear, Exponential, ExponentialSquared
    }
}
