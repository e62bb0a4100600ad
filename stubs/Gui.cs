// Stand-in for the Unity engine's immediate-mode GUI (UnityEngine), in place of a renderer: each
// draw is recorded in Engine.drawn with its text or texture name, rect and rotation, and a button
// is pressed when the host's click of this frame lies in its rect.
namespace UnityEngine
{
    public static class GUI
    {
        public static GUISkin skin;
        public static Matrix4x4 matrix;

        public static void Label(Rect position, string text, GUIStyle style) => Engine.Draw("label " + text, position);
        public static void Box(Rect position, string text) => Engine.Draw("box " + text, position);
        public static void DrawTexture(Rect position, Texture image) => Engine.Draw("texture " + image?.name, position);

        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect) =>
            DrawTexture(position, image);

        public static bool Button(Rect position, Texture image)
        {
            Engine.Draw("button " + image?.name, position);
            return Engine.click is Vector2 click && position.Contains(click);
        }
    }

    public static class GUIUtility
    {
        public static void RotateAroundPivot(float angle, Vector2 pivotPoint)
        {
            GUI.matrix.angle += angle;
            GUI.matrix.pivot = pivotPoint;
        }
    }

    public class GUIStyle
    {
        public GUIStyleState normal = new GUIStyleState();
    }

    public class GUIStyleState
    {
        public Color textColor;
    }

    public class GUISkin : Object { }
    public class Texture : Object { }
    public class Texture2D : Texture { }
    public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }
}
