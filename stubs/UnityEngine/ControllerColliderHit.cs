// Stand-in for the Unity engine, written for this build: what a CharacterController bumped into (this engine reports no such bumps).
namespace UnityEngine
{
    public class ControllerColliderHit
    {
        public CharacterController controller { get; internal set; }
        public Collider collider { get; internal set; }
        public Vector3 point { get; internal set; }
        public Vector3 moveDirection { get; internal set; }
    }
}
