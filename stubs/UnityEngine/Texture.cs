// Stand-in for the Unity engine, written for this build: an image, known by its name.
namespace UnityEngine
{
    public class Texture : Object
    {
    }
}
