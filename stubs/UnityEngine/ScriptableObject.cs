// Stand-in for the Unity engine, written for this build: data objects that live outside scenes.
namespace UnityEngine
{
    public class ScriptableObject : Object
    {
    }
}
