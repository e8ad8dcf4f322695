// Stand-in for the Unity engine, written for this build: a mesh, known only by its bounds.
namespace UnityEngine
{
    public class Mesh : Object
    {
        public Bounds bounds = new Bounds(Vector3.zero, Vector3.one);
    }
}
