// Stand-in for the Unity engine, written for this build: a sound, known by its name.
namespace UnityEngine
{
    public class AudioClip : Object
    {
    }
}
