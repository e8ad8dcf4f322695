// Stand-in for the Unity engine, written for this build: one finger on the screen.
namespace UnityEngine
{
    public struct Touch
    {
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; }
        public TouchPhase phase { get; set; }
        public int fingerId { get; set; }
    }
}
