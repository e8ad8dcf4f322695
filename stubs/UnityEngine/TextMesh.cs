// Stand-in for the Unity engine, written for this build: text shown in the 3-D world; it keeps its text.
namespace UnityEngine
{
    public class TextMesh : Component
    {
        public string text = "";
    }
}
