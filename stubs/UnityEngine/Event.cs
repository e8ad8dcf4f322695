// Stand-in for the Unity engine, written for this build: the GUI event that OnGUI is handling; the frame loop runs one OnGUI pass a frame, the repaint.
namespace UnityEngine
{
    public class Event
    {
        public static Event current = new Event();

        public EventType type;
    }
}
