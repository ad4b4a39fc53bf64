// Stand-in for the game engine (the engine is not here): immediate-mode GUI. Nothing is drawn: each
// call is recorded in Engine.drawn, and buttons answer the host's pointer (GUI pixels, y down).
namespace UnityEngine
{
    public static class GUI
    {
        public static Color color { get; set; } = Color.white;

        // True in the frame of a click inside the rect.
        public static bool Button(Rect rect, string text, GUIStyle style)
        {
            Record("button", rect, text, style.normal.background, style.normal.textColor);
            return Engine.clicked && rect.Contains(Engine.pointer);
        }

        // True while the pointer is held inside the rect.
        public static bool RepeatButton(Rect rect, string text, GUIStyle style)
        {
            Record("repeat button", rect, text, style.normal.background, style.normal.textColor);
            return Input.anyKey && rect.Contains(Engine.pointer);
        }

        public static void Label(Rect rect, string text, GUIStyle style) { Record("label", rect, text, null, style.normal.textColor); }

        public static void DrawTexture(Rect rect, Texture2D image) { Record("texture", rect, null, image, color); }

        static void Record(string kind, Rect rect, string text, Texture2D image, Color c)
        {
            Engine.drawn.Add(new Drawn { kind = kind, rect = rect, text = text, image = image?.name, color = c });
        }
    }

    public class GUIStyle
    {
        public GUIStyleState normal = new GUIStyleState();
        public float fixedWidth, fixedHeight;
        public bool stretchWidth, stretchHeight;
        public int fontSize;
        public Font font;
    }

    public class GUIStyleState
    {
        public Texture2D background;
        public Color textColor;
    }

    public class Font : Object { }
}
