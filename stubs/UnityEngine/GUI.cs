// Stand-in for the game engine (UnityEngine): immediate-mode GUI, styles, textures, sprites and the UI kit's Image and Text.
namespace UnityEngine
{
    // Draws are recorded in Host.Drawn; a control is used when the host's click lies inside it.
    public static class GUI
    {
        public static int depth;
        public static Color backgroundColor;

        static void Draw(string what, Rect where) => Host.Drawn.Add((what, where));
        static bool Clicked(Rect where) => Host.click is Vector2 p && where.Contains(p);

        public static bool Button(Rect position, Texture image)
        {
            Draw(image.name, position);
            return Clicked(position);
        }

        public static void Label(Rect position, string text, GUIStyle style) => Draw(text, position);
        public static void Label(Rect position, Texture image) => Draw(image.name, position);
        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect) => Draw(image.name, position);

        public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue)
        {
            Draw("Slider", position);
            return Clicked(position) ? leftValue + (Host.click.Value.x - position.x) / position.width * (rightValue - leftValue) : value;
        }
    }

    public class GUIStyle
    {
        public int fontSize;
        public Font font;
        public GUIStyleState normal = new GUIStyleState();
    }

    public class GUIStyleState
    {
        public Color textColor;
    }

    public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }

    // Art is not shipped: textures, sprites and fonts are blank placeholders with a name.
    public class Texture : Object { }
    public class Sprite : Object { }
    public class Font : Object { }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Text : Behaviour
    {
        public string text = "";
    }
}
