// Stand-in for the Unity engine, written for this build: a font, known by its name.
namespace UnityEngine
{
    public class Font : Object
    {
    }
}
