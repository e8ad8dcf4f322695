// Stand-in for the Unity engine, written for this build: the mesh an object shows.
namespace UnityEngine
{
    public class MeshFilter : Component
    {
        public Mesh mesh = new Mesh();
    }
}
