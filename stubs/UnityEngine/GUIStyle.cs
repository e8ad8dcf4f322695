// Stand-in for the Unity engine, written for this build: the look of GUI text; kept, not rendered.
using System;

namespace UnityEngine
{
    [Serializable]
    public class GUIStyle
    {
        public int fontSize;
        public bool wordWrap;
        public Font font;
        public TextAnchor alignment;
        public GUIStyleState normal = new GUIStyleState();
    }
}
