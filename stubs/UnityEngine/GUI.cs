// Stand-in for the Unity engine, written for this build: immediate-mode GUI that records what is drawn and answers the host's clicks.
namespace UnityEngine
{
    public static class GUI
    {
        public static int depth;
        public static Color color = Color.white;

        static void Record(string kind, Rect rect, string text)
        {
            Engine.Drawn.Add(new Engine.Item { Kind = kind, Rect = rect, Text = text });
        }

        public static bool Button(Rect position, string text)
        {
            Record("Button", position, text);
            // A queued click goes to the first button drawn over it and is then cleared; Unity
            // needs a press and a release.
            if (Engine.click.HasValue && position.Contains(Engine.click.Value))
            {
                Engine.click = null;
                return true;
            }
            return false;
        }

        public static bool Button(Rect position, string text, GUIStyle style)
        {
            return Button(position, text);
        }

        public static void Label(Rect position, string text)
        {
            Record("Label", position, text);
        }

        public static void Label(Rect position, string text, GUIStyle style)
        {
            Label(position, text);
        }

        public static void DrawTexture(Rect position, Texture image)
        {
            if (image != null)
            {
                Record("Texture", position, image.name);
            }
        }
    }
}
