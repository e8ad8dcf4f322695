// Stand-in for the Unity engine, written for this build: the kinds of GUI event; a host may run a layout pass before the repaint.
namespace UnityEngine
{
    public enum EventType
    {
        Layout, Repaint
    }
}
