// Stand-in for the Unity engine, written for this build: what a CharacterController bumped into (this engine reports no such bumps).
namespace UnityEngine
{
    public class ControllerColliderHit
    {
        public CharacterController controller { get; }
        public Collider collider { get; }
        public Vector3 point { get; }
        public Vector3 moveDirection { get; }
    }
}
