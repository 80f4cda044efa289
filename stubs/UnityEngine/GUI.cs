// Stand-in for the Unity engine (not Unity itself): immediate-mode GUI with nothing drawn. What the
// scripts' OnGUI shows is kept in Engine.Windows and Engine.Labels for the host to read.
namespace UnityEngine;

public static class GUI
{
    public delegate void WindowFunction(int id);

    /// <summary>Runs the window's function and keeps its title.</summary>
    public static Rect Window(int id, Rect clientRect, WindowFunction func, string text, GUIStyle style)
    {
        Engine.Windows.Add(text);
        func(id);
        return clientRect;
    }

    public static void Label(Rect position, string text, GUIStyle style) => Engine.Labels.Add(text);
}

public static class GUILayoutUtility
{
    /// <summary>Room for the content on one line, at 7 pixels a character and 20 high.</summary>
    public static Rect GetRect(GUIContent content, GUIStyle style) => new(0, 0, 7 * (content.text ?? "").Length, 20);
}

public class GUIContent
{
    public string text;
    public GUIContent(string text) => this.text = text;
}

public class GUIStyle
{
    public RectOffset padding = new();
    public GUIStyleState normal = new();

    /// <summary>A style named by the skin, such as "label".</summary>
    public static implicit operator GUIStyle(string str) => new();
}

public class GUIStyleState
{
    public Texture2D background;
}

public class RectOffset
{
    public int left, right, top, bottom;
}
