// Stand-in for the Unity engine, written for this build: a 2-D image; its pixels are not kept.
namespace UnityEngine
{
    public class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
        }
    }
}
