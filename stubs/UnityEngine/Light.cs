// Stand-in for the Unity engine, written for this build: a light; it keeps its intensity.
namespace UnityEngine
{
    public class Light : Behaviour
    {
        public float intensity = 1;
    }
}
