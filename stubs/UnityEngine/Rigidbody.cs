// Stand-in for the Unity engine, written for this build: a physical body that keeps the forces added to it.
namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public bool isKinematic;
        public Vector3 addedForce;

        public void AddForce(Vector3 force)
        {
            addedForce += force;
        }

        public void AddForceAtPosition(Vector3 force, Vector3 position)
        {
            addedForce += force;
        }
    }
}
