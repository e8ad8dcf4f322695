// Stand-in for the Unity engine, written for this build: what draws an object; nothing is drawn, its bounds come from its mesh and transform.
namespace UnityEngine
{
    public class Renderer : Component
    {
        public bool enabled = true;

        public Bounds bounds
        {
            get
            {
                MeshFilter filter = GetComponent<MeshFilter>();
                Bounds local = filter != null ? filter.mesh.bounds : new Bounds(Vector3.zero, Vector3.one);
                return new Bounds(transform.TransformPoint(local.center), Vector3.Scale(local.size, Collider.Abs(transform.lossyScale)));
            }
        }
    }
}
